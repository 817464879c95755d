namespace WelviLio
{
    partial class Kupci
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
            this.dgKupci = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgKupci)).BeginInit();
            this.SuspendLayout();
            // 
            // dgKupci
            // 
            this.dgKupci.AllowUserToAddRows = false;
            this.dgKupci.AllowUserToDeleteRows = false;
            this.dgKupci.AllowUserToResizeRows = false;
            this.dgKupci.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgKupci.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dgKupci.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgKupci.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgKupci.MultiSelect = false;
            this.dgKupci.Name = "dgKupci";
            this.dgKupci.ReadOnly = true;
            this.dgKupci.RowHeadersVisible = false;
            this.dgKupci.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgKupci.TabIndex = 0;
            this.dgKupci.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgKupci_CellDoubleClick);
            this.dgKupci.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgKupci_KeyDown);
            // 
            // Kupci
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.dgKupci);
            this.Name = "Kupci";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Kupci";
            this.Load += new System.EventHandler(this.Kupci_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgKupci)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgKupci;
    }
}
