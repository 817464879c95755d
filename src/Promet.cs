/*
 * Shows booked turnover totals for the current year in a read-only grid, read from a central SQL
 * Server. Each toolbar button first pings the server address from settings. It then builds a query
 * against motprem or MOtpremDiskont, chosen by the combo box text, binds the result to dgPromet
 * and formats the first row with two decimals. The monthly button returns one row of twelve month
 * columns, and the date button returns one row with a single Promet sum between the two picked
 * dates. Both queries share the kon connection and filter by the value handed to the constructor.
 */
using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Net.NetworkInformation;
using System.Net;

namespace WelviLio
{
    public class Promet : Form
    {
        string brojSkladista;
        /// <summary>
        /// The configured connection string is concatenated directly with the server setting, so it
        /// must end with a semicolon for the server key to parse; the timeout is 20 seconds. It is
        /// never opened here because SqlDataAdapter.Fill opens a closed connection and closes it
        /// again itself.
        /// </summary>
        SqlConnection kon = new SqlConnection(ConfigurationManager.ConnectionStrings["BELROVO12"].ConnectionString + "server=" + Properties.Settings.Default.CentralniServer +
                                                     "; connection timeout=20;");

        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripButton btnPrometPoMj;
        private DataGridView dgPromet;
        private ToolStripComboBox tsVrsta;
        private ToolStripSeparator toolStripSeparator1;
        private DateTimePicker dtOd;
        private DateTimePicker dtDo;
        private Label label1;
        private ToolStripButton btnPromDat;
        private Label label2;

        public Promet(string brojSkladista)
        {
            InitializeComponent();
            this.brojSkladista = brojSkladista;
        }

        /// <summary>
        /// Loads the current year's booked turnover by month for the selected kind; the server
        /// check, query choice and error handling mirror btnPromDat_Click.
        /// </summary>
        private void btnPrometPoMj_Click(object sender, EventArgs e)
        {
            Ping pPing = new Ping();
            // The CentralniServer setting must be a literal IP address, since IPAddress.Parse
            // throws on a host name. The ping blocks the UI thread until it answers or times out.
            if (pPing.Send(IPAddress.Parse(Properties.Settings.Default.CentralniServer)).Status == IPStatus.Success)
            {
                // Keeps cmd assigned on every path. If the combo text matches neither case, cmd
                // has no connection or text, so Fill throws and the catch shows the message.
                SqlCommand cmd = new SqlCommand();
                switch (tsVrsta.Text)
                {
                    case "Žiralni":
                        // Each column sums IznosOtprem only for rows whose datumotprem falls in
                        // that month, giving one row of twelve totals. Example: entries of 100 and
                        // 50 in March and 20 in May give 150 under '3. Mjesec', 20 under '5.
                        // Mjesec' and 0 elsewhere. If no rows match at all, every column is NULL.
                        // The year comes from the client clock.
                        cmd = new SqlCommand(@"select SUM(CASE month(datumotprem) WHEN 1 THEN IznosOtprem ELSE 0 END) AS '1. Mjesec',
                                            SUM(CASE month(datumotprem) WHEN 2 THEN IznosOtprem ELSE 0 END) AS '2. Mjesec',
                                            SUM(CASE month(datumotprem) WHEN 3 THEN IznosOtprem ELSE 0 END) AS '3. Mjesec',
                                            SUM(CASE month(datumotprem) WHEN 4 THEN IznosOtprem ELSE 0 END) AS '4. Mjesec',
                                            SUM(CASE month(datumotprem) WHEN 5 THEN IznosOtprem ELSE 0 END) AS '5. Mjesec',
                                            SUM(CASE month(datumotprem) WHEN 6 THEN IznosOtprem ELSE 0 END) AS '6. Mjesec',
                                            SUM(CASE month(datumotprem) WHEN 7 THEN IznosOtprem ELSE 0 END) AS '7. Mjesec',
                                            SUM(CASE month(datumotprem) WHEN 8 THEN IznosOtprem ELSE 0 END) AS '8. Mjesec',
                                            SUM(CASE month(datumotprem) WHEN 9 THEN IznosOtprem ELSE 0 END) AS '9. Mjesec',
                                            SUM(CASE month(datumotprem) WHEN 10 THEN IznosOtprem ELSE 0 END) AS '10. Mjesec',
                                            SUM(CASE month(datumotprem) WHEN 11 THEN IznosOtprem ELSE 0 END) AS '11. Mjesec',
                                            SUM(CASE month(datumotprem) WHEN 12 THEN IznosOtprem ELSE 0 END) AS '12. Mjesec'
                                            from motprem where godinaknj = " + DateTime.Now.Year.ToString() +
                                             " and Knjižen = 1 and brojsklad = 2 and trgputnik = @trgputnik", kon);
                        break;

                    case "Diskontni":
                        // Same twelve-column pivot as the first case, read from MOtpremDiskont
                        // instead of motprem.
                        cmd = new SqlCommand(@"select SUM(CASE month(datumotprem) WHEN 1 THEN IznosOtprem ELSE 0 END) AS '1. Mjesec',
                                            SUM(CASE month(datumotprem) WHEN 2 THEN IznosOtprem ELSE 0 END) AS '2. Mjesec',
                                            SUM(CASE month(datumotprem) WHEN 3 THEN IznosOtprem ELSE 0 END) AS '3. Mjesec',
                                            SUM(CASE month(datumotprem) WHEN 4 THEN IznosOtprem ELSE 0 END) AS '4. Mjesec',
                                            SUM(CASE month(datumotprem) WHEN 5 THEN IznosOtprem ELSE 0 END) AS '5. Mjesec',
                                            SUM(CASE month(datumotprem) WHEN 6 THEN IznosOtprem ELSE 0 END) AS '6. Mjesec',
                                            SUM(CASE month(datumotprem) WHEN 7 THEN IznosOtprem ELSE 0 END) AS '7. Mjesec',
                                            SUM(CASE month(datumotprem) WHEN 8 THEN IznosOtprem ELSE 0 END) AS '8. Mjesec',
                                            SUM(CASE month(datumotprem) WHEN 9 THEN IznosOtprem ELSE 0 END) AS '9. Mjesec',
                                            SUM(CASE month(datumotprem) WHEN 10 THEN IznosOtprem ELSE 0 END) AS '10. Mjesec',
                                            SUM(CASE month(datumotprem) WHEN 11 THEN IznosOtprem ELSE 0 END) AS '11. Mjesec',
                                            SUM(CASE month(datumotprem) WHEN 12 THEN IznosOtprem ELSE 0 END) AS '12. Mjesec'
                                            from MOtpremDiskont where godinaknj = " + DateTime.Now.Year.ToString() +
                                             " and Knjižen = 1 and brojsklad = 2 and trgputnik = @trgputnik", kon);
                        break;
                }
                // Added after the switch so both query variants get the same parameter.
                cmd.Parameters.AddWithValue("@trgputnik", (object)brojSkladista ?? DBNull.Value);
                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    // The rows produced by the new binding carry no N2 style, so SrediBrojeve has
                    // to run after this.
                    dgPromet.DataSource = dt;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Greška Query: " + ex.Message);
                }
                // Runs even when the query failed; the grid then still holds the previous result,
                // which is simply reformatted.
                SrediBrojeve();
            }
            else
                MessageBox.Show("1. Provjerite da li imate internet konekciju! \n" +
                                       "2. Provjerite da li je Belrovo konekcija pokrenuta! \n" +
                                       "3. Moguće je da je Centralni Server ostao bez interneta! \n\n" +
                                       " Pokušajte ponovo...",
                                       "Upozorenje",
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Applies the grouped two-decimal format (N2) to every cell of the first row only; both
        /// queries yield a single row, so that covers the whole result. Returns early on an empty
        /// grid, and because user-added rows are disabled there is no placeholder row to skip.
        /// </summary>
        private void SrediBrojeve()
        {
            if (dgPromet.Rows.Count == 0)
                return;

            DataGridViewCellStyle dgvW = new DataGridViewCellStyle();
            dgvW.Format = "N2";

            foreach (DataGridViewCell cell in dgPromet.Rows[0].Cells)
            {
                cell.Style = dgvW;
            }
        }

        /// <summary>
        /// Header clicks can reorder rows, so the format is reapplied to whichever row is now
        /// first.
        /// </summary>
        private void dgPromet_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.SrediBrojeve();
        }

        /// <summary>
        /// Sums booked turnover of the selected kind between the two picked dates.
        /// </summary>
        private void btnPromDat_Click(object sender, EventArgs e)
        {
            Ping pPing = new Ping();
            if (pPing.Send(IPAddress.Parse(Properties.Settings.Default.CentralniServer)).Status == IPStatus.Success)
            {
                SqlCommand cmd = new SqlCommand();
                switch (tsVrsta.Text)
                {
                    case "Žiralni":
                        // isnull turns a sum over no rows into 0, so the grid shows Promet 0
                        // rather than NULL. between includes both ends, and the godinaknj test
                        // keeps only current-year rows, so a range reaching into last year counts
                        // only its current-year part.
                        cmd = new SqlCommand(@"select isnull(sum(iznosotprem), 0) as Promet from motprem where datumotprem
                                            between @od and @do" +
                                              " and godinaknj = " + DateTime.Now.Year.ToString() +
                                             " and Knjižen = 1 and brojsklad = 2 and trgputnik = @trgputnik", kon);
                        break;

                    case "Diskontni":
                        cmd = new SqlCommand(@"select isnull(sum(iznosotprem), 0) as Promet from MOtpremDiskont where datumotprem
                                            between @od and @do" +
                                              " and godinaknj = " + DateTime.Now.Year.ToString() +
                                             " and Knjižen = 1 and brojsklad = 2 and trgputnik = @trgputnik", kon);
                        break;
                }
                // .Date drops the time of day the pickers carry, so both bounds are midnight. A
                // start after the end makes between match nothing and yields 0.
                cmd.Parameters.AddWithValue("@od", dtOd.Value.Date);
                cmd.Parameters.AddWithValue("@do", dtDo.Value.Date);
                cmd.Parameters.AddWithValue("@trgputnik", (object)brojSkladista ?? DBNull.Value);

                try
                {
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    dgPromet.DataSource = dt;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Greška Query: " + ex.Message);
                }
                SrediBrojeve();
            }
            else
                MessageBox.Show("1. Provjerite da li imate internet konekciju! \n" +
                                       "2. Provjerite da li je Belrovo konekcija pokrenuta! \n" +
                                       "3. Moguće je da je Centralni Server ostao bez interneta! \n\n" +
                                       " Pokušajte ponovo...",
                                       "Upozorenje",
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Warning);
        }

        private void Promet_Load(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, grid, date pickers and labels, and wires both button clicks and the
        /// header click to their handlers. tsVrsta starts as "Žiralni", so a first click uses the
        /// motprem queries. The grid is read-only with full-row selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new ToolStrip();
            this.tsVrsta = new ToolStripComboBox();
            this.btnPrometPoMj = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnPromDat = new ToolStripButton();
            this.dgPromet = new DataGridView();
            this.dtOd = new DateTimePicker();
            this.dtDo = new DateTimePicker();
            this.label1 = new Label();
            this.label2 = new Label();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPromet)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = Color.LightSteelBlue;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.tsVrsta,
            this.btnPrometPoMj,
            this.toolStripSeparator1,
            this.btnPromDat});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(784, 40);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsVrsta
            // 
            this.tsVrsta.Items.AddRange(new object[] {
            "Žiralni",
            "Diskontni"});
            this.tsVrsta.Name = "tsVrsta";
            this.tsVrsta.Size = new Size(80, 40);
            this.tsVrsta.Text = "Žiralni";
            // 
            // btnPrometPoMj
            // 
            this.btnPrometPoMj.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.btnPrometPoMj.Image = WelviLio.Properties.Resources._1371231017_Money1;
            this.btnPrometPoMj.ImageTransparentColor = Color.Magenta;
            this.btnPrometPoMj.Name = "btnPrometPoMj";
            this.btnPrometPoMj.Size = new Size(108, 37);
            this.btnPrometPoMj.Text = "Promet po mj";
            this.btnPrometPoMj.Click += new EventHandler(this.btnPrometPoMj_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.ForeColor = SystemColors.ControlText;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 40);
            // 
            // btnPromDat
            // 
            this.btnPromDat.Alignment = ToolStripItemAlignment.Right;
            this.btnPromDat.Image = WelviLio.Properties.Resources._1371299967_Business;
            this.btnPromDat.ImageTransparentColor = Color.Magenta;
            this.btnPromDat.Name = "btnPromDat";
            this.btnPromDat.Size = new Size(128, 37);
            this.btnPromDat.Text = "Promet po datumu";
            this.btnPromDat.Click += new EventHandler(this.btnPromDat_Click);
            // 
            // dgPromet
            // 
            this.dgPromet.AllowUserToAddRows = false;
            this.dgPromet.AllowUserToDeleteRows = false;
            this.dgPromet.AllowUserToResizeColumns = false;
            this.dgPromet.AllowUserToResizeRows = false;
            this.dgPromet.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.dgPromet.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgPromet.BackgroundColor = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dgPromet.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgPromet.Location = new Point(12, 43);
            this.dgPromet.MultiSelect = false;
            this.dgPromet.Name = "dgPromet";
            this.dgPromet.ReadOnly = true;
            this.dgPromet.RowHeadersVisible = false;
            this.dgPromet.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgPromet.Size = new Size(760, 387);
            this.dgPromet.TabIndex = 2;
            this.dgPromet.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dgPromet_ColumnHeaderMouseClick);
            // 
            // dtOd
            // 
            this.dtOd.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.dtOd.Format = DateTimePickerFormat.Short;
            this.dtOd.Location = new Point(409, 12);
            this.dtOd.Name = "dtOd";
            this.dtOd.Size = new Size(101, 20);
            this.dtOd.TabIndex = 3;
            // 
            // dtDo
            // 
            this.dtDo.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.dtDo.Format = DateTimePickerFormat.Short;
            this.dtDo.Location = new Point(541, 12);
            this.dtDo.Name = "dtDo";
            this.dtDo.Size = new Size(101, 20);
            this.dtDo.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.LightSteelBlue;
            this.label1.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new Point(331, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(77, 17);
            this.label1.TabIndex = 5;
            this.label1.Text = "Od datuma:";
            // 
            // label2
            // 
            this.label2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.LightSteelBlue;
            this.label2.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new Point(512, 12);
            this.label2.Name = "label2";
            this.label2.Size = new Size(28, 17);
            this.label2.TabIndex = 6;
            this.label2.Text = "Do:";
            // 
            // Promet
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 442);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtDo);
            this.Controls.Add(this.dtOd);
            this.Controls.Add(this.dgPromet);
            this.Controls.Add(this.toolStrip1);
            this.Name = "Promet";
            this.Text = "Promet";
            this.Load += new EventHandler(this.Promet_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPromet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
