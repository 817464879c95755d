/*
 * Lists the order headers of one warehouse from the local database and shows the item lines of the
 * chosen header in a second grid. On load, btnSve fills dgZaglavlja with the newest headers, and
 * clicking a row or pressing Enter runs prikaziStavke to fill dgStavke. Edit, delete and copy act
 * on the selected header; a background worker sends unsent orders to the central server, and its
 * completion handler then marks them as sent locally. Every database step opens the shared kon,
 * runs, and closes it, each inside its own try that shows a message box and lets the method go on.
 * Header cells are read by index in the order of the header query's select list: 0 Broj, 1
 * BrojSkladišta, 2 ŠifraKupca, 6 Prebačena, 7 NačinPlaćanja, 8 Napomena.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Net.NetworkInformation;
using System.Net;
using System.Data;

namespace WelviLio
{
    public partial class Narudzbe : Form
    {
        /// <summary>
        /// Local connection shared by every method except the send worker. The timeout suffix is
        /// appended straight after the configured string, which begins it with a space and no
        /// separator, so that string must already end with ';' for the result to parse.
        /// </summary>
        SqlConnection kon = new SqlConnection(ConfigurationManager.ConnectionStrings["belrovoNar"].ConnectionString + " connection timeout=10;");
        /// <summary>
        /// Central connection, used only by pozadinac_DoWork. The server comes from
        /// CentralniServer, the same setting that btnPrebaci parses as an IP address, so it must
        /// hold an IP literal.
        /// </summary>
        SqlConnection kon2 = new SqlConnection(ConfigurationManager.ConnectionStrings["BELROVO12"].ConnectionString + "server=" + Properties.Settings.Default.CentralniServer + "; connection timeout=15;");
        /// <summary>
        /// rezultatKverija and rezultatKverija2 carry row counts as strings between a database step
        /// and the message that reports it, and null means the step did not complete. The same pair
        /// is used by the delete path and by the send worker and its completion handler.
        /// brojSkladista filters every local query, and IPAdresa is used as the linked-server name
        /// when sending.
        /// </summary>
        String rezultatKverija, rezultatKverija2, brojSkladista, operater, imeIpr, IPAdresa;
        /// <summary>
        /// The four identity values are kept for the status bar, for the warehouse filters and for
        /// passing on to Nova.
        /// </summary>
        public Narudzbe(string brojSkladista, string operater, string imeIpr, string IPAdresa)
        {
            InitializeComponent();
            // Mono lays a ToolStripTextBox out 0 px wide: keep the designed width
            txtSifra.TextBox.MinimumSize = new System.Drawing.Size(60, 0);
            this.brojSkladista = brojSkladista;
            this.operater = operater;
            this.imeIpr = imeIpr;
            this.IPAdresa = IPAdresa;        
        }

        /// <summary>
        /// Clicking btnSve fills the header grid before the status text is set.
        /// </summary>
        private void Narudzbe_Load(object sender, EventArgs e)
        {
            btnSve.PerformClick();
            lblStatus.Text = "Operater: " + operater + " - " + imeIpr + " ; Skladište: " + brojSkladista;
        }

        private void btnKupci_Click(object sender, EventArgs e)
        {
            Kupci noviEkran = new Kupci();
            noviEkran.ShowDialog(this); 
        }

        /// <summary>
        /// Runs on every text change, so each keystroke issues one query. The label is cleared
        /// first, so a code with no match leaves it empty. If the connection fails to open, the
        /// message is shown and the query step then fails too, which shows a second message.
        /// </summary>
        private void txtSifra_TextChanged(object sender, EventArgs e)
        {
            /*Dohvat Kupca sa šifre*/
            lblOdabrKupac.Text = "";
            try
            {
                kon.Open();
            }
            catch (Exception greska)
            {
                MessageBox.Show("Greška: " + greska.Message);
            }
            try
            {
                // Inner join: a customer whose pttbrojkom has no row in pttmjesta is not shown. If
                // several rows match, the loop leaves the last one on the label.
                SqlCommand cmd = new SqlCommand("select imekomit1, pttmjesta.mjestokom as Grad from komitent join pttmjesta on komitent.pttbrojkom=pttmjesta.pttbrojkom where sifkomit = @sifra", kon);
                cmd.Parameters.AddWithValue("@sifra", txtSifra.Text);
                SqlDataReader reader = null;
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    lblOdabrKupac.Text = ";      Kupac: " + reader["imekomit1"].ToString() + " - " + reader["Grad"].ToString();
                }
                reader.Dispose();
            }
            catch (Exception greska)
            {
                MessageBox.Show(greska.Message);
            }
            try
            {
                kon.Close();
            }
            catch (Exception greska)
            {
                MessageBox.Show(greska.Message);
            }
        }

        /// <summary>
        /// With an empty code box, shows every header of the current calendar year for this
        /// warehouse. With a code, shows all of that customer's headers in any year. Newest numbers
        /// come first in both cases.
        /// </summary>
        private void btnPrikazi_Click(object sender, EventArgs e)
        {
            /*Prikaži sve narudžbe za dotičnog kupca*/
            SqlCommand cmd;
            if (txtSifra.Text == "")
            {
                // The current year number is concatenated into the text; only the warehouse goes
                // in as a parameter.
                cmd = new SqlCommand("select Broj, brojsklad as BrojSkladišta, sifkomit as ŠifraKupca, imekomit1 as Kupac, pttmjesta.mjestokom as Grad, Datum, opis1 as Prebačena, opis2 as NačinPlaćanja, tnakraju as Napomena from mnarkup join komitent on mnarkup.šifrakom=komitent.sifkomit join pttmjesta on komitent.pttbrojkom=pttmjesta.pttbrojkom where godinaknj = " + DateTime.Now.Year + " and brojsklad = @sklad order by broj desc",kon);
            }
            else
            {
                cmd = new SqlCommand("select Broj, brojsklad as BrojSkladišta, sifkomit as ŠifraKupca, imekomit1 as Kupac, pttmjesta.mjestokom as Grad, Datum, opis1 as Prebačena, opis2 as NačinPlaćanja, tnakraju as Napomena from mnarkup join komitent on mnarkup.šifrakom=komitent.sifkomit join pttmjesta on komitent.pttbrojkom=pttmjesta.pttbrojkom where šifrakom = @sifra and brojsklad = @sklad order by broj desc", kon);
                cmd.Parameters.AddWithValue("@sifra", txtSifra.Text);
            }
            // Added after the branch because both query texts use @sklad.
            cmd.Parameters.AddWithValue("@sklad", brojSkladista);
            try
            {
                kon.Open();
            }
            catch (Exception greska)
            {
                MessageBox.Show("Greška spajanja Zag: " + greska.Message);
            }
            try
            {
                SqlDataAdapter ad = new SqlDataAdapter(cmd);
                DataTable t = new DataTable();
                ad.Fill(t);
                dgZaglavlja.DataSource = t;
            }
            catch (Exception greska)
            {
                MessageBox.Show("Greška Query: " + greska.Message);
            }
            try
            {
                kon.Close();
            }
            catch (Exception greska)
            {
                MessageBox.Show("Greška prekida: " + greska.Message);
            }
        }

        /// <summary>
        /// Blocks letters and punctuation at the keyboard. Digits, symbols and control keys such as
        /// Backspace still pass: '-' is dash punctuation and is rejected, while '+' is a math
        /// symbol and gets through.
        /// </summary>
        private void txtSifra_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsLetter(e.KeyChar) | Char.IsPunctuation(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Loads the items of the selected header into dgStavke. btnSve leaves no cell selected, so
        /// when the current cell is unselected the first row is selected here before its cells are
        /// read.
        /// </summary>
        private void prikaziStavke()
        {
            if (dgZaglavlja.Rows.Count != 0 && dgZaglavlja.CurrentCell.Selected == false)
            {
                dgZaglavlja.Rows[0].Selected = true;
            }
            // With no header rows, number and warehouse stay "0", and the query for order 0
            // normally leaves the item grid empty.
            string broj = "0";
            string sklad = "0";
            if (dgZaglavlja.Rows.Count != 0)
            {
                broj = dgZaglavlja.SelectedCells[0].Value.ToString();
                sklad = dgZaglavlja.SelectedCells[1].Value.ToString();
            }
            SqlCommand cmd = new SqlCommand("select siframat as Oznaka, BarCode, Naziv, Količina from mnarkups join sifmat on mnarkups.siframat=sifmat.šiframat where brojsklad = @sklad and broj = @broj",kon);
            cmd.Parameters.AddWithValue("@sklad", sklad);
            cmd.Parameters.AddWithValue("@broj", broj);
            try
            {
                kon.Open();
            }
            catch (Exception greska)
            {
                MessageBox.Show("Greška spajanja: " + greska.Message);
            }
            try
            {
                SqlDataAdapter ad = new SqlDataAdapter(cmd);
                DataTable t = new DataTable();
                ad.Fill(t);
                dgStavke.DataSource = t;
            }
            catch (Exception greska)
            {
                MessageBox.Show("Greška Query: " + greska.Message);
            }
            try
            {
                kon.Close();
            }
            catch (Exception greska)
            {
                MessageBox.Show("Greška prekida: " + greska.Message);
            }
            // Numbers the row headers from 1 after binding, so the third item shows "3".
            foreach (DataGridViewRow row in dgStavke.Rows)
            {
                row.HeaderCell.Value = string.Format("{0}", row.Index + 1);
            }
        }

        /// <summary>
        /// Enter reloads the items of the selected header.
        /// </summary>
        private void dgZaglavlja_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                prikaziStavke();
            }
        }

        private void btnNova_Click(object sender, EventArgs e)
        {
            Nova novi = new Nova(brojSkladista,operater, imeIpr, IPAdresa);
            novi.ShowDialog();
        }

        /// <summary>
        /// Only headers whose Prebačena cell is exactly "NE" can be edited; "DA" or any other value
        /// stops here.
        /// </summary>
        private void btnIzmjeni_Click(object sender, EventArgs e)
        {
            if (dgZaglavlja.Rows.Count != 0)
            {
                if (dgZaglavlja.SelectedCells[6].Value.ToString() != "NE")
                {
                    MessageBox.Show("Narudžba je poslana i ne može se mjenjati!", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Nova is filled from the selected header: number, customer code, note and
                // payment. The customer fields and the create button are locked while the item
                // panels are enabled, and osvjeziStavke runs after these fields are set and before
                // the dialog opens.
                Nova novi = new Nova(brojSkladista, operater, imeIpr, IPAdresa);
                novi.lblBrojDok.Text = dgZaglavlja.SelectedCells[0].Value.ToString();
                novi.txtSifra.Text = dgZaglavlja.SelectedCells[2].Value.ToString();
                novi.txtNapomena.Text = dgZaglavlja.SelectedCells[8].Value.ToString();
                novi.tsPlacanje.Text = dgZaglavlja.SelectedCells[7].Value.ToString();
                novi.txtSifra.Enabled = false;
                novi.btnKupci.Enabled = false;
                novi.btnNapravi.Enabled = false;
                novi.panel1.Enabled = true;
                novi.panel2.Enabled = true;
                novi.osvjeziStavke();
                novi.ShowDialog();
            }
        }

        /// <summary>
        /// Uses the same "NE" guard as edit, then asks for confirmation before deleting.
        /// </summary>
        private void btnIzbrisi_Click(object sender, EventArgs e)
        {
            if (dgZaglavlja.Rows.Count != 0)
            {
                if (dgZaglavlja.SelectedCells[6].Value.ToString() != "NE")
                {
                    MessageBox.Show("Narudžba je poslana i ne može se brisati!", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (MessageBox.Show("Jeste li sigurni da zelite obrisati narudžbu?", "Upozorenje", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        kon.Open();
                    }
                    catch (Exception greska)
                    {
                        MessageBox.Show("Greška: " + greska.Message);
                    }
                    try
                    {
                        // Both deletes filter on the form's warehouse rather than the row's
                        // warehouse cell. Items are deleted before the header, so if the item
                        // delete throws, the header is left in place.
                        SqlCommand obrisiStavke = new SqlCommand("delete from mnarkups where brojsklad = @sklad and broj = @broj", kon);
                        obrisiStavke.Parameters.AddWithValue("@sklad", brojSkladista);
                        obrisiStavke.Parameters.AddWithValue("@broj", dgZaglavlja.SelectedCells[0].Value.ToString());
                        SqlCommand obrisiZag = new SqlCommand("delete from mnarkup where brojsklad = @sklad and broj = @broj", kon);
                        obrisiZag.Parameters.AddWithValue("@sklad", brojSkladista);
                        obrisiZag.Parameters.AddWithValue("@broj", dgZaglavlja.SelectedCells[0].Value.ToString());
                        rezultatKverija = obrisiStavke.ExecuteNonQuery().ToString();
                        rezultatKverija2 = obrisiZag.ExecuteNonQuery().ToString();
                    }
                    catch (Exception greska) { MessageBox.Show(greska.Message); }
                    try
                    {
                        kon.Close();
                    }
                    catch (Exception greska) { MessageBox.Show(greska.Message); }
                    // The message appears only when the header delete returned a count. For
                    // example, 1 header and 4 items give "Obrisana 1 narudžba sa 4 stavki".
                    if (rezultatKverija2 != null) MessageBox.Show("Obrisana " + rezultatKverija2 + " narudžba sa " + rezultatKverija + " stavki");
                    // Reset because the send path shares these fields and tests them for null.
                    rezultatKverija = null;
                    rezultatKverija2 = null;
                    // Reloads the list, then shows the items of its first row, which prikaziStavke
                    // selects.
                    btnSve.PerformClick();
                    prikaziStavke();
                }
            }
        }

        /// <summary>
        /// Shows the 15 highest-numbered headers of this warehouse, from any year.
        /// </summary>
        private void btnSve_Click(object sender, EventArgs e)
        {
            SqlCommand cmd = new SqlCommand("select top 15 Broj, brojsklad as BrojSkladišta, sifkomit as ŠifraKupca, imekomit1 as Kupac, pttmjesta.mjestokom as Grad, Datum, opis1 as Prebačena, opis2 as NačinPlaćanja, tnakraju as Napomena from mnarkup join komitent on mnarkup.šifrakom=komitent.sifkomit join pttmjesta on komitent.pttbrojkom=pttmjesta.pttbrojkom where brojsklad = @sklad order by broj desc", kon);
            cmd.Parameters.AddWithValue("@sklad", brojSkladista);
            try
            {
                kon.Open();
            }
            catch (Exception greska)
            {
                MessageBox.Show("Greška spajanja: " + greska.Message);
            }
            try
            {
                SqlDataAdapter ad = new SqlDataAdapter(cmd);
                DataTable t = new DataTable();
                ad.Fill(t);
                dgZaglavlja.DataSource = t;
            }
            catch (Exception greska)
            {
                MessageBox.Show("Greška Query: " + greska.Message);
            }
            try
            {
                kon.Close();
            }
            catch (Exception greska)
            {
                MessageBox.Show("Greška prekida: " + greska.Message);
            }
            // Skipped on an empty result, where there is no current cell. Otherwise the current
            // cell is deselected so no row looks chosen, and Napomena, at column 8, is set to fill
            // the remaining width.
            if (dgZaglavlja.Rows.Count != 0)
            {
                dgZaglavlja.CurrentCell.Selected = false;
                dgZaglavlja.Columns[8].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
        }

        private void btnPrebaci_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Jeste li sigurni da želite poslati narudžbu u Centralu?", "Pitanje", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // The ping runs on the UI thread and blocks it until a reply or a timeout.
                // IPAddress.Parse throws if the setting is not an IP literal.
                Ping p = new Ping();
                PingReply r;
                r = p.Send(IPAddress.Parse(Properties.Settings.Default.CentralniServer));
                if (r.Status == IPStatus.Success)
                {
                    // The button is disabled so the worker cannot be started again while busy,
                    // since RunWorkerAsync throws in that case. The marquee style runs until the
                    // completion handler resets it.
                    btnPrebaci.Enabled = false;
                    pbProgres.Style = ProgressBarStyle.Marquee;
                    pozadinac.RunWorkerAsync();
                }
                else
                {
                    MessageBox.Show("1. Provjerite da li imate internet konekciju! \n2. Provjerite da li je Belrovo konekcija pokrenuta! \n3. Moguće je da je Centralni Server ostao bez interneta! \n\n Pokušajte ponovo...", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread against the central database. It pulls rows from the local
        /// tables through the linked server named by IPAdresa.
        /// </summary>
        private void pozadinac_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                kon2.Open();
            }
            catch (Exception greska)
            {
                MessageBox.Show("Greška: " + greska.Message);
            }
            // Doubling ']' lets the name sit inside brackets, so "a]b" becomes "[a]]b]". A null
            // name becomes empty.
            string server = (IPAdresa ?? "").Replace("]", "]]");
            // Both selects take every matching remote row, with no warehouse filter. The header
            // copy uses select *, so column order must match between the two mnarkup tables. The
            // item insert names only source columns and fills the target by position.
            SqlCommand cmd = new SqlCommand("insert into mnarkup select * from [" + server + "].belrovoNar.dbo.mnarkup where opis1 = 'NE'", kon2);
            SqlCommand cmd1 = new SqlCommand("insert into mnarkups select brojpoduzeca, broj, godinaknj, brojsklad, siframat, količina, datumisp, operater, proknjizen, storniran, naziv, isporuceno from [" + server + "].belrovoNar.dbo.mnarkups where proknjizen = 0", kon2);
            try
            {
                // Both inserts share one transaction: they commit together, or on an exception
                // nothing is committed, and closing the connection rolls the open transaction
                // back. A failed Open also ends up here, because BeginTransaction throws on a
                // closed connection.
                SqlTransaction transakcija = kon2.BeginTransaction();
                cmd.Transaction = transakcija;
                cmd1.Transaction = transakcija;
                // The row counts are stored as strings for pozadinac_RunWorkerCompleted, which
                // runs on the UI thread.
                rezultatKverija = cmd.ExecuteNonQuery().ToString();
                rezultatKverija2 = cmd1.ExecuteNonQuery().ToString();
                transakcija.Commit();
            }
            catch (Exception greska) { rezultatKverija = rezultatKverija2 = null; MessageBox.Show("Greška: " + greska.Message); }
            try
            {
                kon2.Close();
            }
            catch (Exception greska)
            {
                MessageBox.Show(greska.Message);
            }
        }

        private void pozadinac_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Either null means the central copy failed, so nothing is marked locally.
            if (rezultatKverija == null | rezultatKverija2 == null)
            {
                MessageBox.Show("Nije poslano");
            }
            else
            {
                try
                {
                    kon.Open();
                }
                catch (Exception greska)
                {
                    MessageBox.Show("Greška: " + greska.Message);
                }
                try
                {
                    // Marks this warehouse's items as booked and its headers as 'DA', so they are
                    // not picked up by the next send and can no longer be edited or deleted. The
                    // success message below is shown even if these updates fail.
                    SqlCommand cmd = new SqlCommand("update mnarkups set proknjizen = 1 where proknjizen = 0 and brojsklad = @sklad", kon);
                    cmd.Parameters.AddWithValue("@sklad", brojSkladista);
                    SqlCommand cmd2 = new SqlCommand("update mnarkup set opis1 = 'DA' where opis1 = 'NE' and brojsklad = @sklad", kon);
                    cmd2.Parameters.AddWithValue("@sklad", brojSkladista);
                    cmd.ExecuteNonQuery();
                    cmd2.ExecuteNonQuery();
                }
                catch (Exception greska) { MessageBox.Show(greska.Message); }
                try
                {
                    kon.Close();
                }
                catch (Exception greska) { MessageBox.Show(greska.Message); }
                // For example, 2 headers with 7 items give "Poslana 2 sa 7 stavki!".
                MessageBox.Show("Poslana " + rezultatKverija + " sa " + rezultatKverija2 + " stavki!");
                rezultatKverija = null;
                rezultatKverija2 = null;
            }
            // Runs on both outcomes: the progress bar and the button are restored and the list is
            // reloaded.
            pbProgres.Style = ProgressBarStyle.Blocks;
            btnPrebaci.Enabled = true;
            btnSve.PerformClick();
        }

        /// <summary>
        /// Double-click goes through btnIzmjeni, so the same "NE" guard applies.
        /// </summary>
        private void dgZaglavlja_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgZaglavlja.Rows.Count != 0)
            {
                btnIzmjeni.PerformClick();
            }
        }

        private void dgZaglavlja_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dgZaglavlja.Rows.Count != 0)
            {
                prikaziStavke();
            }
        }

        private void miAsort_Click(object sender, EventArgs e)
        {
            Asortiman asrt = new Asortiman();
            asrt.ShowDialog();
        }

        /// <summary>
        /// A right-click on a data row selects that row before the context menu opens, so the menu
        /// acts on the clicked row. Column header clicks, which have RowIndex -1, are ignored.
        /// </summary>
        private void dgZaglavlja_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.RowIndex != -1)
                {
                    dgZaglavlja.Rows[e.RowIndex].Selected = true;
                }
                
            }
        }

        /// <summary>
        /// The menu items delegate to the toolbar buttons, so the same guards and confirmations
        /// apply.
        /// </summary>
        private void miIzmjeni_Click(object sender, EventArgs e)
        {
            btnIzmjeni.PerformClick();
        }

        private void miIzbrisi_Click(object sender, EventArgs e)
        {
            btnIzbrisi.PerformClick();
        }

        /// <summary>
        /// Copies the selected order as a new order in this warehouse. The counts start at "0", so
        /// a failed step shows 0 in the final message.
        /// </summary>
        private void miNapraviIstu_Click(object sender, EventArgs e)
        {
            string brojZag;
            string brojSt;
            brojZag = "0";
            brojSt = "0";
            try
            {
                kon.Open();
            }
            catch (Exception greska)
            {
                MessageBox.Show("Greska spajanja:" + greska.Message);
            }
            try
            {
                // The new header number is max(broj)+1 for the warehouse. The copy gets today's
                // date and opis1 'NE', and its other columns are copied by position. For example,
                // with max 120, copying order 97 creates header 121.
                SqlCommand zagNovi = new SqlCommand("declare @slobodna int select @slobodna = max(broj) + 1 from mnarkup where brojsklad = @sklad insert into mnarkup select brojpoduzeca, @slobodna as broj, godinaknj, brojsklad, šifrakom, CONVERT(date, getdate()), 'NE', opis2, tnakraju, TrgPutnik, NačinPlaćanja, Zavrsena from mnarkup where brojsklad = @sklad and broj = @broj",kon);
                zagNovi.Parameters.AddWithValue("@sklad", brojSkladista);
                // Takes the row from SelectedRows and passes the cell value as is. With no
                // selected row this throws inside the try and shows a message.
                zagNovi.Parameters.AddWithValue("@broj", dgZaglavlja.SelectedRows[0].Cells[0].Value);
                // Reads max(broj) again, which after the header insert is the new number (121 in
                // the example). Order 97's items are copied under it with proknjizen and storniran
                // set to 0. This works only because the header command runs first; the two
                // commands are not in a transaction.
                SqlCommand stNovi = new SqlCommand("declare @trenutna int select @trenutna = max(broj) from mnarkup where brojsklad = @sklad insert into mnarkups (BrojPoduzeca, Broj, GodinaKnj, BrojSklad, SifraMat, Količina, DatumIsp, Operater, Proknjizen, Storniran, Naziv, Isporuceno) select brojpoduzeca, @trenutna as broj, godinaknj, brojsklad, siframat, količina, datumisp, operater, 0, 0, naziv, isporuceno from mnarkups where brojsklad = @sklad and broj = @broj",kon);
                stNovi.Parameters.AddWithValue("@sklad", brojSkladista);
                stNovi.Parameters.AddWithValue("@broj", dgZaglavlja.SelectedRows[0].Cells[0].Value);
                brojZag = zagNovi.ExecuteNonQuery().ToString();
                brojSt = stNovi.ExecuteNonQuery().ToString();
            }
            catch (Exception greska)
            {
                MessageBox.Show(greska.Message);
            }
            try
            {
                kon.Close();
            }
            catch (Exception greska)
            {
                MessageBox.Show(greska.Message);
            }
            MessageBox.Show("Napravljena " + brojZag + " kopija narudžbe sa " + brojSt + " stavki.", "Narudžbe", MessageBoxButtons.OK, MessageBoxIcon.Information);
            btnSve.PerformClick();
        }

        /// <summary>
        /// Opens Promet for this form's warehouse.
        /// </summary>
        private void prometToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Promet pr = new Promet(brojSkladista);
            pr.ShowDialog();
                 
        }
    }
}
