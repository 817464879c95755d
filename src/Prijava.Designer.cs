namespace WelviLio
{
    partial class Prijava
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Prijava));
            this.label1 = new System.Windows.Forms.Label();
            this.btnPrijava = new System.Windows.Forms.Button();
            this.btnAzur = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pozadinac = new System.ComponentModel.BackgroundWorker();
            this.pbProgres = new System.Windows.Forms.ProgressBar();
            this.cbPutnici = new System.Windows.Forms.ComboBox();
            this.lblSink = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label1.Location = new System.Drawing.Point(95, 150);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Ime operatera:";
            // 
            // btnPrijava
            // 
            this.btnPrijava.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnPrijava.Location = new System.Drawing.Point(99, 232);
            this.btnPrijava.Name = "btnPrijava";
            this.btnPrijava.Size = new System.Drawing.Size(266, 35);
            this.btnPrijava.TabIndex = 2;
            this.btnPrijava.Text = "Narudžbe";
            this.btnPrijava.UseVisualStyleBackColor = true;
            this.btnPrijava.Click += new System.EventHandler(this.btnPrijava_Click);
            // 
            // btnAzur
            // 
            this.btnAzur.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnAzur.Location = new System.Drawing.Point(99, 282);
            this.btnAzur.Name = "btnAzur";
            this.btnAzur.Size = new System.Drawing.Size(266, 35);
            this.btnAzur.TabIndex = 3;
            this.btnAzur.Text = "Ažuriraj bazu";
            this.btnAzur.UseVisualStyleBackColor = true;
            this.btnAzur.Click += new System.EventHandler(this.btnAzur_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::WelviLio.Properties.Resources.BELROVO_logo;
            this.pictureBox1.Location = new System.Drawing.Point(104, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(256, 136);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // pozadinac
            // 
            this.pozadinac.WorkerReportsProgress = true;
            this.pozadinac.DoWork += new System.ComponentModel.DoWorkEventHandler(this.pozadinac_DoWork);
            this.pozadinac.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.pozadinac_ProgressChanged);
            this.pozadinac.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.pozadinac_RunWorkerCompleted);
            // 
            // pbProgres
            // 
            this.pbProgres.Location = new System.Drawing.Point(99, 232);
            this.pbProgres.Maximum = 5;
            this.pbProgres.Name = "pbProgres";
            this.pbProgres.Size = new System.Drawing.Size(266, 35);
            this.pbProgres.Step = 1;
            this.pbProgres.TabIndex = 5;
            this.pbProgres.Visible = false;
            // 
            // cbPutnici
            // 
            this.cbPutnici.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPutnici.Enabled = false;
            this.cbPutnici.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cbPutnici.FormattingEnabled = true;
            this.cbPutnici.Location = new System.Drawing.Point(99, 182);
            this.cbPutnici.Name = "cbPutnici";
            this.cbPutnici.Size = new System.Drawing.Size(266, 33);
            this.cbPutnici.TabIndex = 6;
            this.cbPutnici.SelectedIndexChanged += new System.EventHandler(this.cbPutnici_SelectedIndexChanged);
            // 
            // lblSink
            // 
            this.lblSink.AutoSize = true;
            this.lblSink.Location = new System.Drawing.Point(96, 218);
            this.lblSink.Name = "lblSink";
            this.lblSink.Size = new System.Drawing.Size(0, 13);
            this.lblSink.TabIndex = 7;
            // 
            // Prijava
            // 
            this.AcceptButton = this.btnPrijava;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 332);
            this.Controls.Add(this.lblSink);
            this.Controls.Add(this.cbPutnici);
            this.Controls.Add(this.pbProgres);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnAzur);
            this.Controls.Add(this.btnPrijava);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Prijava";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Prijava";
            this.Load += new System.EventHandler(this.Prijava_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnPrijava;
        private System.Windows.Forms.Button btnAzur;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.ComponentModel.BackgroundWorker pozadinac;
        private System.Windows.Forms.ProgressBar pbProgres;
        private System.Windows.Forms.ComboBox cbPutnici;
        private System.Windows.Forms.Label lblSink;
    }
}
