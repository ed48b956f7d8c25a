namespace SmithChart
{
    partial class FrmS21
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmS21));
            this.SuspendLayout();
            // 
            // FrmS21
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(382, 411);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Font", Smith_Chart.Settings.Default, "FontGlobal", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DoubleBuffered = true;
            this.Font = Smith_Chart.Settings.Default.FontGlobal;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmS21";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "S21";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.S21Window_FormClosing);
            this.Load += new System.EventHandler(this.S21Window_Load);
            this.SizeChanged += new System.EventHandler(this.S21Window_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmS21Window_Paint);
            this.Resize += new System.EventHandler(this.FrmS21_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
