namespace WelviLio
{
	using System.Windows.Forms;
	using System.Drawing;
	partial class Nova :  Form
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(Nova));
			this.label3=new System.Windows.Forms.Label();
			this.panel1=new System.Windows.Forms.Panel();
			this.btnAsort=new System.Windows.Forms.Button();
			this.btnSve=new System.Windows.Forms.Button();
			this.dgProiz=new System.Windows.Forms.DataGridView();
			this.label2=new System.Windows.Forms.Label();
			this.cbSifraBC=new System.Windows.Forms.CheckBox();
			this.txtNaziv=new System.Windows.Forms.TextBox();
			this.txtSifraBC=new System.Windows.Forms.TextBox();
			this.dgSifar=new System.Windows.Forms.DataGridView();
			this.statusStrip1=new System.Windows.Forms.StatusStrip();
			this.lblStatus=new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel1=new System.Windows.Forms.ToolStripStatusLabel();
			this.lblBrojDok=new System.Windows.Forms.ToolStripStatusLabel();
			this.dgSpisak=new System.Windows.Forms.DataGridView();
			this.label4=new System.Windows.Forms.Label();
			this.btnIzmjeni=new System.Windows.Forms.Button();
			this.btnObrisi=new System.Windows.Forms.Button();
			this.txtKolic=new System.Windows.Forms.TextBox();
			this.lblIznos=new System.Windows.Forms.Label();
			this.txtRabat=new System.Windows.Forms.NumericUpDown();
			this.label6=new System.Windows.Forms.Label();
			this.panel2=new System.Windows.Forms.Panel();
			this.lblBrStav=new System.Windows.Forms.Label();
			this.toolStrip1=new System.Windows.Forms.ToolStrip();
			this.txtSifra=new System.Windows.Forms.ToolStripTextBox();
			this.btnKupci=new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1=new System.Windows.Forms.ToolStripSeparator();
			this.tsPlacanje=new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator2=new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel1=new System.Windows.Forms.ToolStripLabel();
			this.txtNapomena=new System.Windows.Forms.ToolStripTextBox();
			this.toolStripSeparator3=new System.Windows.Forms.ToolStripSeparator();
			this.btnNapravi=new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4=new System.Windows.Forms.ToolStripSeparator();
			this.btnExport=new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6=new System.Windows.Forms.ToolStripSeparator();
			this.btnPosalji=new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5=new System.Windows.Forms.ToolStripSeparator();
			this.label1=new System.Windows.Forms.Label();
			this.txtNapNaz=new System.Windows.Forms.TextBox();
			this.label5=new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgProiz)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgSifar)).BeginInit();
			this.statusStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgSpisak)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRabat)).BeginInit();
			this.panel2.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.AutoSize=true;
			this.label3.BackColor=Color.LightSteelBlue;
			this.label3.Location=new System.Drawing.Point(10,2);
			this.label3.Name="label3";
			this.label3.Size=new System.Drawing.Size(80,13);
			this.label3.TabIndex=21;
			this.label3.Text="Oznaka kupca:";
			// 
			// panel1
			// 
			this.panel1.Anchor=((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left)
			            | AnchorStyles.Right))));
			this.panel1.BackColor=Color.LightSlateGray;
			this.panel1.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.btnAsort);
			this.panel1.Controls.Add(this.btnSve);
			this.panel1.Controls.Add(this.dgProiz);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.cbSifraBC);
			this.panel1.Controls.Add(this.txtNaziv);
			this.panel1.Controls.Add(this.txtSifraBC);
			this.panel1.Controls.Add(this.dgSifar);
			this.panel1.Enabled=false;
			this.panel1.Location=new System.Drawing.Point(12,45);
			this.panel1.Name="panel1";
			this.panel1.Size=new System.Drawing.Size(860,201);
			this.panel1.TabIndex=25;
			// 
			// btnAsort
			// 
			this.btnAsort.Anchor=((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.btnAsort.Location=new System.Drawing.Point(676,5);
			this.btnAsort.Name="btnAsort";
			this.btnAsort.Size=new System.Drawing.Size(75,23);
			this.btnAsort.TabIndex=31;
			this.btnAsort.Text="Asortiman";
			this.btnAsort.UseVisualStyleBackColor=true;
			this.btnAsort.Click+=new System.EventHandler(this.btnAsort_Click);
			// 
			// btnSve
			// 
			this.btnSve.Anchor=((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.btnSve.Location=new System.Drawing.Point(595,5);
			this.btnSve.Name="btnSve";
			this.btnSve.Size=new System.Drawing.Size(75,23);
			this.btnSve.TabIndex=30;
			this.btnSve.Text="Prikaži sve";
			this.btnSve.UseVisualStyleBackColor=true;
			this.btnSve.Click+=new System.EventHandler(this.btnSve_Click);
			// 
			// dgProiz
			// 
			this.dgProiz.AllowUserToAddRows=false;
			this.dgProiz.AllowUserToDeleteRows=false;
			this.dgProiz.AllowUserToResizeColumns=false;
			this.dgProiz.AllowUserToResizeRows=false;
			this.dgProiz.Anchor=((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.dgProiz.AutoSizeColumnsMode=System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
			this.dgProiz.BackgroundColor=Color.FromArgb(224,224,224);
			this.dgProiz.ColumnHeadersHeightSizeMode=System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgProiz.Location=new System.Drawing.Point(595,33);
			this.dgProiz.MultiSelect=false;
			this.dgProiz.Name="dgProiz";
			this.dgProiz.ReadOnly=true;
			this.dgProiz.RowHeadersVisible=false;
			this.dgProiz.SelectionMode=System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgProiz.Size=new System.Drawing.Size(257,163);
			this.dgProiz.TabIndex=29;
			this.dgProiz.CellClick+=new System.Windows.Forms.DataGridViewCellEventHandler(this.dgProiz_CellClick);
			// 
			// label2
			// 
			this.label2.Anchor=((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.label2.AutoSize=true;
			this.label2.BackColor=Color.LightSlateGray;
			this.label2.Font=new System.Drawing.Font("Segoe UI",9F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(238)));
			this.label2.ForeColor=Color.White;
			this.label2.Location=new System.Drawing.Point(817,0);
			this.label2.Name="label2";
			this.label2.Size=new System.Drawing.Size(38,15);
			this.label2.TabIndex=26;
			this.label2.Text="Artikli";
			// 
			// cbSifraBC
			// 
			this.cbSifraBC.AutoSize=true;
			this.cbSifraBC.Font=new System.Drawing.Font("Segoe UI",9.75F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(238)));
			this.cbSifraBC.ForeColor=Color.White;
			this.cbSifraBC.Location=new System.Drawing.Point(145,7);
			this.cbSifraBC.Name="cbSifraBC";
			this.cbSifraBC.Size=new System.Drawing.Size(181,21);
			this.cbSifraBC.TabIndex=28;
			this.cbSifraBC.Text="Traži po BC (inače po šifri)";
			this.cbSifraBC.UseVisualStyleBackColor=true;
			// 
			// txtNaziv
			// 
			this.txtNaziv.Anchor=((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left)
			            | AnchorStyles.Right))));
			this.txtNaziv.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtNaziv.Font=new System.Drawing.Font("Microsoft Sans Serif",11F);
			this.txtNaziv.Location=new System.Drawing.Point(328,4);
			this.txtNaziv.Name="txtNaziv";
			this.txtNaziv.Size=new System.Drawing.Size(261,24);
			this.txtNaziv.TabIndex=27;
			this.txtNaziv.TextAlign=System.Windows.Forms.HorizontalAlignment.Center;
			this.txtNaziv.KeyDown+=new System.Windows.Forms.KeyEventHandler(this.txtNaziv_KeyDown);
			// 
			// txtSifraBC
			// 
			this.txtSifraBC.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSifraBC.Font=new System.Drawing.Font("Microsoft Sans Serif",11F);
			this.txtSifraBC.Location=new System.Drawing.Point(4,4);
			this.txtSifraBC.Name="txtSifraBC";
			this.txtSifraBC.Size=new System.Drawing.Size(134,24);
			this.txtSifraBC.TabIndex=26;
			this.txtSifraBC.TextAlign=System.Windows.Forms.HorizontalAlignment.Center;
			this.txtSifraBC.KeyDown+=new System.Windows.Forms.KeyEventHandler(this.txtSifraBC_KeyDown);
			// 
			// dgSifar
			// 
			this.dgSifar.AllowUserToAddRows=false;
			this.dgSifar.AllowUserToDeleteRows=false;
			this.dgSifar.AllowUserToResizeColumns=false;
			this.dgSifar.AllowUserToResizeRows=false;
			this.dgSifar.Anchor=((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left)
			            | AnchorStyles.Right))));
			this.dgSifar.BackgroundColor=Color.FromArgb(224,224,224);
			this.dgSifar.ColumnHeadersHeightSizeMode=System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgSifar.Location=new System.Drawing.Point(4,33);
			this.dgSifar.MultiSelect=false;
			this.dgSifar.Name="dgSifar";
			this.dgSifar.ReadOnly=true;
			this.dgSifar.RowHeadersVisible=false;
			this.dgSifar.SelectionMode=System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgSifar.Size=new System.Drawing.Size(585,163);
			this.dgSifar.TabIndex=0;
			this.dgSifar.CellDoubleClick+=new System.Windows.Forms.DataGridViewCellEventHandler(this.dgSifar_CellDoubleClick);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.lblStatus,
			this.toolStripStatusLabel1,
			this.lblBrojDok});
			this.statusStrip1.Location=new System.Drawing.Point(0,490);
			this.statusStrip1.Name="statusStrip1";
			this.statusStrip1.Size=new System.Drawing.Size(884,22);
			this.statusStrip1.TabIndex=33;
			this.statusStrip1.Text="statusStrip1";
			// 
			// lblStatus
			// 
			this.lblStatus.Name="lblStatus";
			this.lblStatus.Size=new System.Drawing.Size(12,17);
			this.lblStatus.Text="-";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name="toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size=new System.Drawing.Size(83,17);
			this.toolStripStatusLabel1.Text="Broj narudžbe:";
			// 
			// lblBrojDok
			// 
			this.lblBrojDok.Name="lblBrojDok";
			this.lblBrojDok.Size=new System.Drawing.Size(12,17);
			this.lblBrojDok.Text="-";
			// 
			// dgSpisak
			// 
			this.dgSpisak.AllowUserToAddRows=false;
			this.dgSpisak.AllowUserToDeleteRows=false;
			this.dgSpisak.AllowUserToResizeColumns=false;
			this.dgSpisak.AllowUserToResizeRows=false;
			this.dgSpisak.Anchor=((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
			            | AnchorStyles.Left)
			            | AnchorStyles.Right)));
			this.dgSpisak.AutoSizeColumnsMode=System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
			this.dgSpisak.BackgroundColor=Color.FromArgb(224,224,224);
			this.dgSpisak.ColumnHeadersHeightSizeMode=System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgSpisak.Location=new System.Drawing.Point(4,3);
			this.dgSpisak.Name="dgSpisak";
			this.dgSpisak.ReadOnly=true;
			this.dgSpisak.RowHeadersVisible=false;
			this.dgSpisak.SelectionMode=System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgSpisak.Size=new System.Drawing.Size(585,227);
			this.dgSpisak.TabIndex=0;
			this.dgSpisak.KeyDown+=new System.Windows.Forms.KeyEventHandler(this.dgSpisak_KeyDown);
			// 
			// label4
			// 
			this.label4.Anchor=((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.label4.AutoSize=true;
			this.label4.BackColor=Color.LightSlateGray;
			this.label4.Font=new System.Drawing.Font("Segoe UI",9F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(238)));
			this.label4.ForeColor=Color.White;
			this.label4.Location=new System.Drawing.Point(763,0);
			this.label4.Name="label4";
			this.label4.Size=new System.Drawing.Size(92,15);
			this.label4.TabIndex=29;
			this.label4.Text="Spisak narudžbe";
			// 
			// btnIzmjeni
			// 
			this.btnIzmjeni.Anchor=((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.btnIzmjeni.Font=new System.Drawing.Font("Microsoft Sans Serif",11F);
			this.btnIzmjeni.Location=new System.Drawing.Point(722,87);
			this.btnIzmjeni.Name="btnIzmjeni";
			this.btnIzmjeni.Size=new System.Drawing.Size(130,31);
			this.btnIzmjeni.TabIndex=30;
			this.btnIzmjeni.Text="Izmjeni";
			this.btnIzmjeni.UseVisualStyleBackColor=true;
			this.btnIzmjeni.Click+=new System.EventHandler(this.btnIzmjeni_Click);
			// 
			// btnObrisi
			// 
			this.btnObrisi.Anchor=((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.btnObrisi.Font=new System.Drawing.Font("Microsoft Sans Serif",11F);
			this.btnObrisi.Location=new System.Drawing.Point(722,20);
			this.btnObrisi.Name="btnObrisi";
			this.btnObrisi.Size=new System.Drawing.Size(130,31);
			this.btnObrisi.TabIndex=31;
			this.btnObrisi.Text="Obriši";
			this.btnObrisi.UseVisualStyleBackColor=true;
			this.btnObrisi.Click+=new System.EventHandler(this.btnObrisi_Click);
			// 
			// txtKolic
			// 
			this.txtKolic.Anchor=((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.txtKolic.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtKolic.Font=new System.Drawing.Font("Microsoft Sans Serif",11F);
			this.txtKolic.Location=new System.Drawing.Point(722,57);
			this.txtKolic.Name="txtKolic";
			this.txtKolic.Size=new System.Drawing.Size(130,24);
			this.txtKolic.TabIndex=29;
			this.txtKolic.Text="1";
			this.txtKolic.TextAlign=System.Windows.Forms.HorizontalAlignment.Center;
			this.txtKolic.KeyPress+=new System.Windows.Forms.KeyPressEventHandler(this.txtKolic_KeyPress);
			this.txtKolic.Leave+=new System.EventHandler(this.txtKolic_Leave);
			// 
			// lblIznos
			// 
			this.lblIznos.Anchor=((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.lblIznos.AutoSize=true;
			this.lblIznos.Font=new System.Drawing.Font("Segoe UI",9.75F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(238)));
			this.lblIznos.ForeColor=Color.White;
			this.lblIznos.Location=new System.Drawing.Point(595,210);
			this.lblIznos.Name="lblIznos";
			this.lblIznos.Size=new System.Drawing.Size(15,17);
			this.lblIznos.TabIndex=34;
			this.lblIznos.Text="0";
			// 
			// txtRabat
			// 
			this.txtRabat.Anchor=((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.txtRabat.Location=new System.Drawing.Point(646,190);
			this.txtRabat.Name="txtRabat";
			this.txtRabat.Size=new System.Drawing.Size(52,20);
			this.txtRabat.TabIndex=35;
			this.txtRabat.TextAlign=System.Windows.Forms.HorizontalAlignment.Center;
			this.txtRabat.ValueChanged+=new System.EventHandler(this.txtRabat_ValueChanged);
			// 
			// label6
			// 
			this.label6.Anchor=((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.label6.AutoSize=true;
			this.label6.Font=new System.Drawing.Font("Segoe UI",9.75F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(238)));
			this.label6.ForeColor=Color.White;
			this.label6.Location=new System.Drawing.Point(595,191);
			this.label6.Name="label6";
			this.label6.Size=new System.Drawing.Size(45,17);
			this.label6.TabIndex=36;
			this.label6.Text="Rabat:";
			// 
			// panel2
			// 
			this.panel2.Anchor=((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
			            | AnchorStyles.Left)
			            | AnchorStyles.Right)));
			this.panel2.BackColor=Color.LightSlateGray;
			this.panel2.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.label5);
			this.panel2.Controls.Add(this.txtNapNaz);
			this.panel2.Controls.Add(this.lblBrStav);
			this.panel2.Controls.Add(this.label6);
			this.panel2.Controls.Add(this.txtRabat);
			this.panel2.Controls.Add(this.lblIznos);
			this.panel2.Controls.Add(this.txtKolic);
			this.panel2.Controls.Add(this.btnObrisi);
			this.panel2.Controls.Add(this.btnIzmjeni);
			this.panel2.Controls.Add(this.label4);
			this.panel2.Controls.Add(this.dgSpisak);
			this.panel2.Enabled=false;
			this.panel2.Location=new System.Drawing.Point(12,252);
			this.panel2.Name="panel2";
			this.panel2.Size=new System.Drawing.Size(860,235);
			this.panel2.TabIndex=26;
			// 
			// lblBrStav
			// 
			this.lblBrStav.Anchor=((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.lblBrStav.AutoSize=true;
			this.lblBrStav.Font=new System.Drawing.Font("Segoe UI",9.75F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(238)));
			this.lblBrStav.ForeColor=Color.White;
			this.lblBrStav.Location=new System.Drawing.Point(595,167);
			this.lblBrStav.Name="lblBrStav";
			this.lblBrStav.Size=new System.Drawing.Size(13,17);
			this.lblBrStav.TabIndex=37;
			this.lblBrStav.Text="-";
			// 
			// toolStrip1
			// 
			this.toolStrip1.AutoSize=false;
			this.toolStrip1.BackColor=Color.LightSteelBlue;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.txtSifra,
			this.btnKupci,
			this.toolStripSeparator1,
			this.tsPlacanje,
			this.toolStripSeparator2,
			this.toolStripLabel1,
			this.txtNapomena,
			this.toolStripSeparator3,
			this.btnNapravi,
			this.toolStripSeparator4,
			this.btnExport,
			this.toolStripSeparator6,
			this.btnPosalji,
			this.toolStripSeparator5});
			this.toolStrip1.Location=new System.Drawing.Point(0,0);
			this.toolStrip1.Name="toolStrip1";
			this.toolStrip1.RenderMode=System.Windows.Forms.ToolStripRenderMode.System;
			this.toolStrip1.Size=new System.Drawing.Size(884,42);
			this.toolStrip1.TabIndex=34;
			this.toolStrip1.Text="toolStrip1";
			// 
			// txtSifra
			// 
			this.txtSifra.Margin=new System.Windows.Forms.Padding(1,14,1,0);
			this.txtSifra.Name="txtSifra";
			this.txtSifra.Size=new System.Drawing.Size(84,28);
			this.txtSifra.TextBoxTextAlign=System.Windows.Forms.HorizontalAlignment.Center;
			this.txtSifra.KeyPress+=new System.Windows.Forms.KeyPressEventHandler(this.txtSifra_KeyPress);
			this.txtSifra.TextChanged+=new System.EventHandler(this.txtSifra_TextChanged);
			// 
			// btnKupci
			// 
			this.btnKupci.Image = ((System.Drawing.Image)(resources.GetObject("btnKupci.Image")));
			this.btnKupci.ImageTransparentColor=Color.Magenta;
			this.btnKupci.Name="btnKupci";
			this.btnKupci.Size=new System.Drawing.Size(57,39);
			this.btnKupci.Text="Kupci";
			this.btnKupci.Click+=new System.EventHandler(this.btnKupci_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name="toolStripSeparator1";
			this.toolStripSeparator1.Size=new System.Drawing.Size(6,42);
			// 
			// tsPlacanje
			// 
			this.tsPlacanje.Items.AddRange(new object[] {
			"Žiralno",
			"Diskontno"});
			this.tsPlacanje.Margin=new System.Windows.Forms.Padding(1,14,1,0);
			this.tsPlacanje.Name="tsPlacanje";
			this.tsPlacanje.Size=new System.Drawing.Size(80,28);
			this.tsPlacanje.Text="Žiralno";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name="toolStripSeparator2";
			this.toolStripSeparator2.Size=new System.Drawing.Size(6,42);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name="toolStripLabel1";
			this.toolStripLabel1.Size=new System.Drawing.Size(69,39);
			this.toolStripLabel1.Text="Napomena:";
			// 
			// txtNapomena
			// 
			this.txtNapomena.MaxLength=100;
			this.txtNapomena.Name="txtNapomena";
			this.txtNapomena.Size=new System.Drawing.Size(140,42);
			this.txtNapomena.Enter+=new System.EventHandler(this.txtNapomena_Enter);
			this.txtNapomena.Leave+=new System.EventHandler(this.txtNapomena_Leave);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name="toolStripSeparator3";
			this.toolStripSeparator3.Size=new System.Drawing.Size(6,42);
			// 
			// btnNapravi
			// 
			this.btnNapravi.Font=new System.Drawing.Font("Segoe UI Semibold",11.25F,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((byte)(238)));
			this.btnNapravi.Image = ((System.Drawing.Image)(resources.GetObject("btnNapravi.Image")));
			this.btnNapravi.ImageTransparentColor=Color.Magenta;
			this.btnNapravi.Name="btnNapravi";
			this.btnNapravi.Size=new System.Drawing.Size(84,39);
			this.btnNapravi.Text="Napravi";
			this.btnNapravi.Click+=new System.EventHandler(this.btnNapravi_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name="toolStripSeparator4";
			this.toolStripSeparator4.Size=new System.Drawing.Size(6,42);
			// 
			// btnExport
			// 
			this.btnExport.Alignment=System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnExport.Image = ((System.Drawing.Image)(resources.GetObject("btnExport.Image")));
			this.btnExport.ImageTransparentColor=Color.Magenta;
			this.btnExport.Name="btnExport";
			this.btnExport.Size=new System.Drawing.Size(103,39);
			this.btnExport.Text="Pošalji na mail";
			this.btnExport.Click+=new System.EventHandler(this.btnExport_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Alignment=System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator6.Name="toolStripSeparator6";
			this.toolStripSeparator6.Size=new System.Drawing.Size(6,42);
			// 
			// btnPosalji
			// 
			this.btnPosalji.Alignment=System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnPosalji.Image = ((System.Drawing.Image)(resources.GetObject("btnPosalji.Image")));
			this.btnPosalji.ImageTransparentColor=Color.Magenta;
			this.btnPosalji.Name="btnPosalji";
			this.btnPosalji.Size=new System.Drawing.Size(111,39);
			this.btnPosalji.Text="Pošalji na server";
			this.btnPosalji.Click+=new System.EventHandler(this.btnPosalji_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Alignment=System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator5.Name="toolStripSeparator5";
			this.toolStripSeparator5.Size=new System.Drawing.Size(6,42);
			// 
			// label1
			// 
			this.label1.AutoSize=true;
			this.label1.BackColor=Color.LightSteelBlue;
			this.label1.Location=new System.Drawing.Point(174,2);
			this.label1.Name="label1";
			this.label1.Size=new System.Drawing.Size(51,13);
			this.label1.TabIndex=35;
			this.label1.Text="Plaćanje:";
			// 
			// txtNapNaz
			// 
			this.txtNapNaz.Anchor=((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.txtNapNaz.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtNapNaz.Font=new System.Drawing.Font("Microsoft Sans Serif",11F);
			this.txtNapNaz.Location=new System.Drawing.Point(722,143);
			this.txtNapNaz.MaxLength=4;
			this.txtNapNaz.Name="txtNapNaz";
			this.txtNapNaz.Size=new System.Drawing.Size(130,24);
			this.txtNapNaz.TabIndex=38;
			this.txtNapNaz.TextAlign=System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label5
			// 
			this.label5.Anchor=((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.label5.AutoSize=true;
			this.label5.BackColor=Color.LightSlateGray;
			this.label5.Font=new System.Drawing.Font("Segoe UI",9F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(238)));
			this.label5.ForeColor=Color.White;
			this.label5.Location=new System.Drawing.Point(719,125);
			this.label5.Name="label5";
			this.label5.Size=new System.Drawing.Size(118,15);
			this.label5.TabIndex=39;
			this.label5.Text="Napomena za artikal:";
			// 
			// Nova
			// 
			this.AutoScaleDimensions=new System.Drawing.SizeF(6F,13F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize=new System.Drawing.Size(884,512);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name="Nova";
			this.Text="Nova";
			this.WindowState=System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing+=new System.Windows.Forms.FormClosingEventHandler(this.Nova_FormClosing);
			this.FormClosed+=new System.Windows.Forms.FormClosedEventHandler(this.Nova_FormClosed);
			this.Load+=new System.EventHandler(this.Nova_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgProiz)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgSifar)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgSpisak)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRabat)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
