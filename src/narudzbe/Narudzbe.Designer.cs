namespace WelviLio
{
    partial class Narudzbe
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Narudzbe));
            this.dgStavke = new System.Windows.Forms.DataGridView();
            this.dgZaglavlja = new System.Windows.Forms.DataGridView();
            this.narDesni = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miNapraviIstu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.miIzmjeni = new System.Windows.Forms.ToolStripMenuItem();
            this.miIzbrisi = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblOdabrKupac = new System.Windows.Forms.ToolStripStatusLabel();
            this.pozadinac = new System.ComponentModel.BackgroundWorker();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.miAsort = new System.Windows.Forms.ToolStripMenuItem();
            this.prometToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnNova = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnIzmjeni = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnIzbrisi = new System.Windows.Forms.ToolStripButton();
            this.pbProgres = new System.Windows.Forms.ToolStripProgressBar();
            this.btnPrebaci = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.txtSifra = new System.Windows.Forms.ToolStripTextBox();
            this.btnPrikazi = new System.Windows.Forms.ToolStripButton();
            this.btnKupci = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSve = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgStavke)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgZaglavlja)).BeginInit();
            this.narDesni.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgStavke
            // 
            this.dgStavke.AllowUserToAddRows = false;
            this.dgStavke.AllowUserToDeleteRows = false;
            this.dgStavke.AllowUserToResizeRows = false;
            this.dgStavke.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgStavke.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgStavke.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dgStavke.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgStavke.Location = new System.Drawing.Point(12, 310);
            this.dgStavke.Name = "dgStavke";
            this.dgStavke.ReadOnly = true;
            this.dgStavke.RowHeadersWidth = 50;
            this.dgStavke.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgStavke.Size = new System.Drawing.Size(860, 227);
            this.dgStavke.TabIndex = 2;
            // 
            // dgZaglavlja
            // 
            this.dgZaglavlja.AllowUserToAddRows = false;
            this.dgZaglavlja.AllowUserToDeleteRows = false;
            this.dgZaglavlja.AllowUserToResizeColumns = false;
            this.dgZaglavlja.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.dgZaglavlja.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgZaglavlja.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgZaglavlja.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgZaglavlja.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dgZaglavlja.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgZaglavlja.ContextMenuStrip = this.narDesni;
            this.dgZaglavlja.Location = new System.Drawing.Point(12, 73);
            this.dgZaglavlja.MultiSelect = false;
            this.dgZaglavlja.Name = "dgZaglavlja";
            this.dgZaglavlja.ReadOnly = true;
            this.dgZaglavlja.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgZaglavlja.Size = new System.Drawing.Size(860, 231);
            this.dgZaglavlja.TabIndex = 0;
            this.dgZaglavlja.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgZaglavlja_CellDoubleClick);
            this.dgZaglavlja.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgZaglavlja_CellMouseClick);
            this.dgZaglavlja.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgZaglavlja_CellMouseDown);
            this.dgZaglavlja.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgZaglavlja_KeyDown);
            // 
            // narDesni
            // 
            this.narDesni.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNapraviIstu,
            this.toolStripMenuItem1,
            this.miIzmjeni,
            this.miIzbrisi});
            this.narDesni.Name = "narDesni";
            this.narDesni.Size = new System.Drawing.Size(191, 76);
            // 
            // miNapraviIstu
            // 
            this.miNapraviIstu.Image = global::WelviLio.Properties.Resources._1369329400_Copy;
            this.miNapraviIstu.Name = "miNapraviIstu";
            this.miNapraviIstu.Size = new System.Drawing.Size(190, 22);
            this.miNapraviIstu.Text = "Napravi istu narudžbu";
            this.miNapraviIstu.Click += new System.EventHandler(this.miNapraviIstu_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(187, 6);
            // 
            // miIzmjeni
            // 
            this.miIzmjeni.Image = global::WelviLio.Properties.Resources._1368548656_Edit;
            this.miIzmjeni.Name = "miIzmjeni";
            this.miIzmjeni.Size = new System.Drawing.Size(190, 22);
            this.miIzmjeni.Text = "Izmjeni";
            this.miIzmjeni.Click += new System.EventHandler(this.miIzmjeni_Click);
            // 
            // miIzbrisi
            // 
            this.miIzbrisi.Image = global::WelviLio.Properties.Resources._1368549156_Delete;
            this.miIzbrisi.Name = "miIzbrisi";
            this.miIzbrisi.Size = new System.Drawing.Size(190, 22);
            this.miIzbrisi.Text = "Izbriši";
            this.miIzbrisi.Click += new System.EventHandler(this.miIzbrisi_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus,
            this.lblOdabrKupac});
            this.statusStrip1.Location = new System.Drawing.Point(0, 540);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(884, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(118, 17);
            this.lblStatus.Text = "toolStripStatusLabel1";
            // 
            // lblOdabrKupac
            // 
            this.lblOdabrKupac.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lblOdabrKupac.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblOdabrKupac.Name = "lblOdabrKupac";
            this.lblOdabrKupac.Size = new System.Drawing.Size(12, 17);
            this.lblOdabrKupac.Text = "-";
            // 
            // pozadinac
            // 
            this.pozadinac.DoWork += new System.ComponentModel.DoWorkEventHandler(this.pozadinac_DoWork);
            this.pozadinac.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.pozadinac_RunWorkerCompleted);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAsort,
            this.prometToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(884, 24);
            this.menuStrip1.TabIndex = 24;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // miAsort
            // 
            this.miAsort.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.miAsort.Name = "miAsort";
            this.miAsort.Size = new System.Drawing.Size(115, 20);
            this.miAsort.Text = "Asortiman kupaca";
            this.miAsort.Click += new System.EventHandler(this.miAsort_Click);
            // 
            // prometToolStripMenuItem
            // 
            this.prometToolStripMenuItem.Name = "prometToolStripMenuItem";
            this.prometToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.prometToolStripMenuItem.Text = "Promet";
            this.prometToolStripMenuItem.Click += new System.EventHandler(this.prometToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNova,
            this.toolStripSeparator1,
            this.btnIzmjeni,
            this.toolStripSeparator2,
            this.btnIzbrisi,
            this.pbProgres,
            this.btnPrebaci,
            this.toolStripSeparator3,
            this.txtSifra,
            this.btnPrikazi,
            this.btnKupci,
            this.toolStripSeparator4,
            this.btnSve,
            this.toolStripSeparator5,
            this.toolStripSeparator6});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(884, 46);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnNova
            // 
            this.btnNova.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnNova.Image = ((System.Drawing.Image)(resources.GetObject("btnNova.Image")));
            this.btnNova.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNova.Name = "btnNova";
            this.btnNova.Size = new System.Drawing.Size(135, 43);
            this.btnNova.Text = "Nova narudžba";
            this.btnNova.Click += new System.EventHandler(this.btnNova_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 46);
            // 
            // btnIzmjeni
            // 
            this.btnIzmjeni.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnIzmjeni.Image = ((System.Drawing.Image)(resources.GetObject("btnIzmjeni.Image")));
            this.btnIzmjeni.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnIzmjeni.Name = "btnIzmjeni";
            this.btnIzmjeni.Size = new System.Drawing.Size(77, 43);
            this.btnIzmjeni.Text = "Izmjeni";
            this.btnIzmjeni.Click += new System.EventHandler(this.btnIzmjeni_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 46);
            // 
            // btnIzbrisi
            // 
            this.btnIzbrisi.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnIzbrisi.Image = ((System.Drawing.Image)(resources.GetObject("btnIzbrisi.Image")));
            this.btnIzbrisi.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnIzbrisi.Name = "btnIzbrisi";
            this.btnIzbrisi.Size = new System.Drawing.Size(68, 43);
            this.btnIzbrisi.Text = "Izbriši";
            this.btnIzbrisi.Click += new System.EventHandler(this.btnIzbrisi_Click);
            // 
            // pbProgres
            // 
            this.pbProgres.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.pbProgres.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.pbProgres.Name = "pbProgres";
            this.pbProgres.Size = new System.Drawing.Size(100, 43);
            // 
            // btnPrebaci
            // 
            this.btnPrebaci.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnPrebaci.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnPrebaci.Image = ((System.Drawing.Image)(resources.GetObject("btnPrebaci.Image")));
            this.btnPrebaci.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrebaci.Name = "btnPrebaci";
            this.btnPrebaci.Size = new System.Drawing.Size(168, 43);
            this.btnPrebaci.Text = "Prebaci neprebačene";
            this.btnPrebaci.Click += new System.EventHandler(this.btnPrebaci_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 46);
            // 
            // txtSifra
            // 
            this.txtSifra.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.txtSifra.Margin = new System.Windows.Forms.Padding(1, 16, 1, 0);
            this.txtSifra.Name = "txtSifra";
            this.txtSifra.Size = new System.Drawing.Size(60, 30);
            this.txtSifra.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtSifra.TextChanged += new System.EventHandler(this.txtSifra_TextChanged);
            this.txtSifra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSifra_KeyPress);
            // 
            // btnPrikazi
            // 
            this.btnPrikazi.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnPrikazi.Image = ((System.Drawing.Image)(resources.GetObject("btnPrikazi.Image")));
            this.btnPrikazi.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrikazi.Name = "btnPrikazi";
            this.btnPrikazi.Size = new System.Drawing.Size(61, 43);
            this.btnPrikazi.Text = "Prikaži";
            this.btnPrikazi.Click += new System.EventHandler(this.btnPrikazi_Click);
            // 
            // btnKupci
            // 
            this.btnKupci.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnKupci.Image = ((System.Drawing.Image)(resources.GetObject("btnKupci.Image")));
            this.btnKupci.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnKupci.Name = "btnKupci";
            this.btnKupci.Size = new System.Drawing.Size(57, 43);
            this.btnKupci.Text = "Kupci";
            this.btnKupci.Click += new System.EventHandler(this.btnKupci_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 46);
            // 
            // btnSve
            // 
            this.btnSve.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnSve.Image = ((System.Drawing.Image)(resources.GetObject("btnSve.Image")));
            this.btnSve.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSve.Name = "btnSve";
            this.btnSve.Size = new System.Drawing.Size(81, 43);
            this.btnSve.Text = "Prikaži sve";
            this.btnSve.Click += new System.EventHandler(this.btnSve_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 46);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 46);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(552, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 26;
            this.label1.Text = "Kupac:";
            // 
            // Narudzbe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 562);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.dgZaglavlja);
            this.Controls.Add(this.dgStavke);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(800, 540);
            this.Name = "Narudzbe";
            this.Text = "Narudzbe";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Narudzbe_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgStavke)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgZaglavlja)).EndInit();
            this.narDesni.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.DataGridView dgZaglavlja;
        private System.ComponentModel.BackgroundWorker pozadinac;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        public System.Windows.Forms.DataGridView dgStavke;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miAsort;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnNova;
        private System.Windows.Forms.ToolStripButton btnIzmjeni;
        private System.Windows.Forms.ToolStripButton btnIzbrisi;
        private System.Windows.Forms.ToolStripProgressBar pbProgres;
        private System.Windows.Forms.ToolStripButton btnPrebaci;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnPrikazi;
        public System.Windows.Forms.ToolStripTextBox txtSifra;
        private System.Windows.Forms.ToolStripStatusLabel lblOdabrKupac;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripButton btnKupci;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        public System.Windows.Forms.ToolStripButton btnSve;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ContextMenuStrip narDesni;
        private System.Windows.Forms.ToolStripMenuItem miIzmjeni;
        private System.Windows.Forms.ToolStripMenuItem miIzbrisi;
        private System.Windows.Forms.ToolStripMenuItem miNapraviIstu;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem prometToolStripMenuItem;
    }
}
