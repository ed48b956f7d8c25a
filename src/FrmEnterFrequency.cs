using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar.Validator;

namespace SmithChart
{
    /// <summary>
    /// Asks the frequency of a datapoint clicked on the chart. OK returns DialogResult.OK with
    /// DFrequency in Hz; Cancel returns DialogResult.Cancel and the caller drops the point.
    /// </summary>
    public class FrmEnterFrequency
        : Form
    {
        private IContainer components;
        private GroupBox groupBox1;
        private TextBox textBox1;
        private ComboBox comboBox1;
        private Button button1;
        private Button button2;
        private Highlighter highlighter1;

        /// <summary>Frequenz des Datenpunktes in Hz.</summary>
        public double DFrequency;

        public FrmEnterFrequency()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            double value;

            if (textBox1.TextLength == 0)
            {
                MessageBox.Show(Smith_Chart.Settings.Default.MessageFieldMustContainAValue, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBox1.Focus();
                return;
            }
            if (!GlobalFunctions.CheckKomma(textBox1.Text, out value, NumberStyles.AllowDecimalPoint))
            {
                textBox1.Focus();
                return;
            }

            // Einheit: Hz, kHz, MHz, GHz
            DFrequency = value * Math.Pow(1000, comboBox1.SelectedIndex);

            DialogResult = DialogResult.OK;
            Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.textBox1 = new TextBox();
            this.comboBox1 = new ComboBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.highlighter1 = new Highlighter();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.highlighter1.SetHighlightOnFocus(this.textBox1, true);
            this.textBox1.Location = new Point(13, 20);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(88, 20);
            this.textBox1.TabIndex = 0;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] { "Hz", "kHz", "MHz", "GHz" });
            this.comboBox1.Location = new Point(107, 20);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(70, 22);
            this.comboBox1.TabIndex = 1;
            this.comboBox1.SelectedIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(186, 56);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Frequency";
            // 
            // button1
            // 
            this.button1.Image = Smith_Chart.Properties.Resources.OK_20x20;
            this.button1.ImageAlign = ContentAlignment.MiddleLeft;
            this.button1.Location = new Point(20, 80);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 27);
            this.button1.TabIndex = 1;
            this.button1.Text = "OK";
            this.button1.TextAlign = ContentAlignment.MiddleRight;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Image = Smith_Chart.Properties.Resources.Cancel_20x20;
            this.button2.ImageAlign = ContentAlignment.MiddleLeft;
            this.button2.Location = new Point(115, 80);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 27);
            this.button2.TabIndex = 2;
            this.button2.Text = "Cancel";
            this.button2.TextAlign = ContentAlignment.MiddleRight;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // highlighter1
            // 
            this.highlighter1.ContainerControl = this;
            this.highlighter1.FocusHighlightColor = eHighlightColor.Green;
            this.highlighter1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // FrmEnterFrequency
            // 
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.AutoScaleDimensions = new SizeF(6F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(210, 120);
            this.ControlBox = false;
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.DataBindings.Add(new Binding("Font", Smith_Chart.Settings.Default, "FontGlobal", true, DataSourceUpdateMode.OnPropertyChanged));
            this.Font = Smith_Chart.Settings.Default.FontGlobal;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEnterFrequency";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Datapoint frequency";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
