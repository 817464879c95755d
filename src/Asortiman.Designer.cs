namespace WelviLio
{
    partial class Asortiman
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtSifra = new System.Windows.Forms.TextBox();
            this.dgAsortiman = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgAsortiman)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Šifra kupca:";
            // 
            // txtSifra
            // 
            this.txtSifra.Location = new System.Drawing.Point(86, 12);
            this.txtSifra.Name = "txtSifra";
            this.txtSifra.Size = new System.Drawing.Size(80, 20);
            this.txtSifra.TabIndex = 1;
            this.txtSifra.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtSifra.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSifra_KeyDown);
            // 
            // dgAsortiman
            // 
            this.dgAsortiman.AllowUserToAddRows = false;
            this.dgAsortiman.AllowUserToDeleteRows = false;
            this.dgAsortiman.AllowUserToResizeRows = false;
            this.dgAsortiman.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgAsortiman.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgAsortiman.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dgAsortiman.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgAsortiman.Location = new System.Drawing.Point(12, 41);
            this.dgAsortiman.Name = "dgAsortiman";
            this.dgAsortiman.ReadOnly = true;
            this.dgAsortiman.RowHeadersVisible = false;
            this.dgAsortiman.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgAsortiman.Size = new System.Drawing.Size(760, 389);
            this.dgAsortiman.TabIndex = 2;
            // 
            // Asortiman
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 442);
            this.Controls.Add(this.dgAsortiman);
            this.Controls.Add(this.txtSifra);
            this.Controls.Add(this.label1);
            this.Name = "Asortiman";
            this.Text = "Asortiman kupaca";
            ((System.ComponentModel.ISupportInitialize)(this.dgAsortiman)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSifra;
        private System.Windows.Forms.DataGridView dgAsortiman;
    }
}
