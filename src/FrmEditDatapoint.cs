using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar.Validator;

namespace SmithChart
{
    /// <summary>
    /// Edits R, X and the frequency of CArrayList.Datapoint[index]. The caller recalculates the
    /// circuit afterwards.
    /// </summary>
    public class FrmEditDatapoint
        : Form
    {
        private IContainer components;
        private GroupBox groupBox1;
        private TextBox textBox1;
        private Label label1;
        private GroupBox groupBox2;
        private TextBox textBox2;
        private Label label2;
        private GroupBox groupBox3;
        private TextBox textBox3;
        private ComboBox comboBox1;
        private Button button1;
        private Button button2;
        private Highlighter highlighter1;

        private readonly int iIndex;

        public FrmEditDatapoint(int index)
        {
            InitializeComponent();

            iIndex = index;
            Datapoint dp = (Datapoint)CArrayList.Datapoint[index];
            Text = string.Format(CultureInfo.InvariantCulture, "Edit datapoint DP {0}", dp.IndexOfDP + 1);
            textBox1.Text = dp.R.ToString(CultureInfo.InvariantCulture);
            textBox2.Text = dp.X.ToString(CultureInfo.InvariantCulture);

            // The frequency is shown in the largest unit that keeps it >= 1 (Hz, kHz, MHz, GHz).
            int unit = 0;
            while (unit < 3 && dp.Frequency >= Math.Pow(1000, unit + 1))
                unit++;
            comboBox1.SelectedIndex = unit;
            textBox3.Text = (dp.Frequency / Math.Pow(1000, unit)).ToString(CultureInfo.InvariantCulture);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            double r, x, freq;
            const NumberStyles signed = NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint;

            foreach (TextBox tb in new[] { textBox1, textBox2, textBox3 })
            {
                if (tb.TextLength == 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageFieldMustContainAValue, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tb.Focus();
                    return;
                }
            }
            if (!GlobalFunctions.CheckKomma(textBox1.Text, out r, NumberStyles.AllowDecimalPoint))
            {
                textBox1.Focus();
                return;
            }
            if (!GlobalFunctions.CheckKomma(textBox2.Text, out x, signed))
            {
                textBox2.Focus();
                return;
            }
            if (!GlobalFunctions.CheckKomma(textBox3.Text, out freq, NumberStyles.AllowDecimalPoint))
            {
                textBox3.Focus();
                return;
            }

            Datapoint dp = (Datapoint)CArrayList.Datapoint[iIndex];
            dp.R = r;
            dp.X = x;
            dp.U = SmithMath.U(r / Element.Z0, x / Element.Z0);
            dp.V = SmithMath.V(r / Element.Z0, x / Element.Z0);
            // Einheit: Hz, kHz, MHz, GHz
            dp.Frequency = freq * Math.Pow(1000, comboBox1.SelectedIndex);

            SmithGlobals.SmithNeedToBeSaved = true;

            Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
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
            this.label1 = new Label();
            this.groupBox2 = new GroupBox();
            this.textBox2 = new TextBox();
            this.label2 = new Label();
            this.groupBox3 = new GroupBox();
            this.textBox3 = new TextBox();
            this.comboBox1 = new ComboBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.highlighter1 = new Highlighter();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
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
            // label1
            // 
            this.label1.Location = new Point(107, 23);
            this.label1.Name = "label1";
            this.label1.Size = new Size(70, 20);
            this.label1.Text = "Ω";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(186, 56);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "R";
            // 
            // textBox2
            // 
            this.highlighter1.SetHighlightOnFocus(this.textBox2, true);
            this.textBox2.Location = new Point(13, 20);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(88, 20);
            this.textBox2.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new Point(107, 23);
            this.label2.Name = "label2";
            this.label2.Size = new Size(70, 20);
            this.label2.Text = "Ω";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.textBox2);
            this.groupBox2.Location = new Point(12, 76);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(186, 56);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "X";
            // 
            // textBox3
            // 
            this.highlighter1.SetHighlightOnFocus(this.textBox3, true);
            this.textBox3.Location = new Point(13, 20);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Size(88, 20);
            this.textBox3.TabIndex = 0;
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
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.comboBox1);
            this.groupBox3.Controls.Add(this.textBox3);
            this.groupBox3.Location = new Point(12, 140);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(186, 56);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Frequency";
            // 
            // button1
            // 
            this.button1.Image = Smith_Chart.Properties.Resources.OK_20x20;
            this.button1.ImageAlign = ContentAlignment.MiddleLeft;
            this.button1.Location = new Point(20, 208);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 27);
            this.button1.TabIndex = 3;
            this.button1.Text = "OK";
            this.button1.TextAlign = ContentAlignment.MiddleRight;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Image = Smith_Chart.Properties.Resources.Cancel_20x20;
            this.button2.ImageAlign = ContentAlignment.MiddleLeft;
            this.button2.Location = new Point(115, 208);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 27);
            this.button2.TabIndex = 4;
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
            // FrmEditDatapoint
            // 
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.AutoScaleDimensions = new SizeF(6F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(210, 248);
            this.ControlBox = false;
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.DataBindings.Add(new Binding("Font", Smith_Chart.Settings.Default, "FontGlobal", true, DataSourceUpdateMode.OnPropertyChanged));
            this.Font = Smith_Chart.Settings.Default.FontGlobal;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEditDatapoint";
            this.ShowInTaskbar = false;
            // The caller sets Location (right of the chart window).
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Edit datapoint";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
