namespace SmithChart
{
    partial class FrmS12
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmS12));
            this.SuspendLayout();
            // 
            // FrmS12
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
            this.Name = "FrmS12";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "S12";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.S12Window_FormClosing);
            this.Load += new System.EventHandler(this.S12Window_Load);
            this.SizeChanged += new System.EventHandler(this.S12Window_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmS12Window_Paint);
            this.Resize += new System.EventHandler(this.FrmS12_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
