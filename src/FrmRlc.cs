/*
 * Collects R, L and C values with their units and appends one RLC component, plus a matching
 * datapoint, to the shared chart lists. On OK, button1_Click checks each text box in turn for an
 * empty entry, a parse failure and a negative value, then scales each value by its combo-box unit.
 * The start point is the end of the last component, or the start datapoint when there are no
 * components. RlcEnd turns that start point into the end impedance at the start datapoint's
 * frequency. The new element goes into CArrayList.Components, a user datapoint at its end goes
 * into CArrayList.Datapoint, and the chart is flagged as unsaved; ActualPart.ActualElement holds
 * RlcTyp only while the element is built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar.Validator;

namespace SmithChart
{
    /// <summary>
    /// RlcTyp and RlcEnd are virtual and pictureBox1 is protected, so a derived form can change the
    /// stored type, the end-point formula and the picture while reusing all the input handling
    /// below.
    /// </summary>
    public class FrmRlc
        : Form
    {
        /// <summary>Stands for a zero entry: the smallest normal float, whose reciprocal still fits a float.</summary>
        private const float SmallestNormalFloat = 1.17549435E-38f;
        private IContainer components;
        protected PictureBox pictureBox1;
        private TextBox textBox1;
        private TextBox textBox2;
        private TextBox textBox3;
        private GroupBox groupBox1;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private ComboBox comboBox3;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Button button1;
        private Button button2;
        private Button button3;
        private Highlighter highlighter1;

        public FrmRlc()
        {
            InitializeComponent();
        }




        /// <summary>
        /// Cancel clears the element marker and closes without touching CArrayList.
        /// </summary>
        private void button2_Click(System.Object sender, EventArgs e)
        {
            ActualPart.ActualElement = Element.NOELEMENT;

            Close();
        }

        private void button1_Click(System.Object sender, EventArgs e)
        {

            // Unit multipliers start at 1 and are replaced by the combo-box selection; a selected
            // index outside 0–2 leaves the 1 in place.
            double actR = 1;
            double actL = 1;
            double actC = 1;
            double tst;
            CComplex Z;

            //Reset Colors
            textBox1.BackColor = SystemColors.Control;
            textBox2.BackColor = SystemColors.Control;
            textBox3.BackColor = SystemColors.Control;


            // Checks run field by field in R, L, C order and stop at the first failure, focusing
            // that box; nothing is added to the chart until every check passes.
            if (textBox1.TextLength == 0)
            {
                MessageBox.Show(Smith_Chart.Settings.Default.MessageFieldMustContainAValue, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBox1.Focus();
                return;
            }
            
            if (textBox2.TextLength == 0)
            {
                MessageBox.Show(Smith_Chart.Settings.Default.MessageFieldMustContainAValue, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBox2.Focus();
                return;
            }
            if (textBox3.TextLength == 0)
            {
                MessageBox.Show(Smith_Chart.Settings.Default.MessageFieldMustContainAValue, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBox3.Focus();
                return;
            }

            double testDouble;
            // AllowDecimalPoint with invariant info accepts only digits and a '.', so a sign, a
            // thousands separator or an exponent makes the parse fail here.
            if (double.TryParse(textBox1.Text, NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo, out testDouble) == false)
            {
                MessageBox.Show(Smith_Chart.Settings.Default.MessageOnlyNumbersAreAllowed, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBox1.Focus();
                return;
            }
            if (double.TryParse(textBox2.Text, NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo, out testDouble) == false)
            {
                MessageBox.Show(Smith_Chart.Settings.Default.MessageOnlyNumbersAreAllowed, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBox2.Focus();
                return;
            }
            if (double.TryParse(textBox3.Text, NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo, out testDouble) == false)
            {
                MessageBox.Show(Smith_Chart.Settings.Default.MessageOnlyNumbersAreAllowed, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBox3.Focus();
                return;
            }



            // A second pass converts each text again and rejects negatives; the value from the
            // TryParse above is not reused.
            tst = Convert.ToDouble(textBox1.Text.ToString(CultureInfo.CurrentCulture), NumberFormatInfo.InvariantInfo);
            if (tst < 0)
            {
                MessageBox.Show("Value must be > or equal 0", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBox1.Focus();
                return;
            }
            tst = Convert.ToDouble(textBox2.Text.ToString(CultureInfo.CurrentCulture), NumberFormatInfo.InvariantInfo);
            if (tst < 0)
            {
                MessageBox.Show("Value must be > or equal 0", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBox2.Focus();
                return;
            }
            tst = Convert.ToDouble(textBox3.Text.ToString(CultureInfo.CurrentCulture), NumberFormatInfo.InvariantInfo);
            if (tst < 0)
            {
                MessageBox.Show("Value must be > or equal 0", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBox3.Focus();
                return;
            }

            tst = Convert.ToDouble(textBox1.Text.ToString(CultureInfo.CurrentCulture), NumberFormatInfo.InvariantInfo);
            // A zero entry is replaced, also in the text box, by the smallest normal float, so the
            // unit switch below still applies and its reciprocal stays finite.
            if (tst == 0)
            {
                tst = SmallestNormalFloat;
                textBox1.Text =  SmallestNormalFloat.ToString(CultureInfo.CurrentCulture);
            }
            if (tst > 0)
            {
                // Cases 0, 1 and 2 match the Ω, kΩ and MΩ items added in frmRLC_Load, so that item
                // order and these cases must change together.
                switch (comboBox1.SelectedIndex)
                {
                    case 0:
                        actR = 1;
                        break;
                    case 1:
                        actR = 1000;
                        break;
                    case 2:
                        actR = 1000000;
                        break;
                }
            }
            tst = Convert.ToDouble(textBox2.Text.ToString(CultureInfo.CurrentCulture), NumberFormatInfo.InvariantInfo);
            if (tst == 0)
            {
                tst = SmallestNormalFloat;
                textBox2.Text = SmallestNormalFloat.ToString(CultureInfo.CurrentCulture);
            }

            if (tst > 0)
            {
                // Cases follow the pH, nH and uH items set in InitializeComponent; for example, 10
                // with nH gives actL = 1E-9 × 10 ≈ 1E-8 H further down.
                switch (comboBox2.SelectedIndex)
                {
                    case 0:
                        actL = 1E-12f;
                        break;

                    case 1:
                        actL = 1E-9f;
                        break;

                    case 2:
                        actL = 1E-6f;
                        break;
                }
            }
            tst = Convert.ToDouble(textBox3.Text.ToString(CultureInfo.CurrentCulture), NumberFormatInfo.InvariantInfo);
            if (tst == 0)
            {
                tst = SmallestNormalFloat;
                textBox3.Text = SmallestNormalFloat.ToString(CultureInfo.CurrentCulture);
            }
            if (tst > 0)
            {
                // Cases follow the pF, nF and uF items; for example, 4.7 with pF later gives actC
                // ≈ 4.7E-12 F.
                switch (comboBox3.SelectedIndex)
                {
                    case 0:
                        actC = 1E-12f;
                        break;

                    case 1:
                        actC = 1E-9f;
                        break;

                    case 2:
                        actC = 1E-6f;
                        break;
                }
            }


            Element tmpElement = new Element();

            // This is set to the element's Typ while the component is built and returns to 99 once
            // it is added.
            ActualPart.ActualElement = RlcTyp; // set actual element to RLC serie

            // The final value is multiplier × entry narrowed to float; for example, 2.2 with kΩ
            // gives 2200.
            actR = (float)(actR * Convert.ToDouble(textBox1.Text.ToString(CultureInfo.CurrentCulture), NumberFormatInfo.InvariantInfo));
            if (actR == 0)
            {
                actR = SmallestNormalFloat;
            }
            tmpElement.RValueRLC = actR;
            // The zero check catches float underflow: a zero entry in pH becomes 1E-12 ×
            // 1.17549435E-38 ≈ 1.2E-50, which is below the float range, so the cast gives 0 and
            // the smallest normal float is put back.
            actL = (float)(actL * Convert.ToDouble(textBox2.Text.ToString(CultureInfo.CurrentCulture), NumberFormatInfo.InvariantInfo));
            if (actL == 0)
            {
                actL = SmallestNormalFloat;
            }
            tmpElement.LValueRLC = actL;
            actC = (float)(actC * Convert.ToDouble(textBox3.Text.ToString(CultureInfo.CurrentCulture), NumberFormatInfo.InvariantInfo));
            if (actC == 0)
            {
                actC = SmallestNormalFloat;
            }
            tmpElement.CValueRLC = actC;

            var tx = 0.0;
            var ty = 0.0;

            // The start datapoint gives the first start point, and the end of the last component
            // overrides it whenever components exist, so each new element continues from the
            // previous one.
            if (CArrayList.Datapoint.Count > 0)
            {
                Datapoint tmpDatapoint = (Datapoint)CArrayList.Datapoint[GlobalFunctions.FindStartDatapointNumber()];
                ActualPart.BeginR = (float)tmpDatapoint.R;
                ActualPart.BeginX = (float)tmpDatapoint.X;

                tx = tmpDatapoint.R;
                ty = tmpDatapoint.X;
            }

            if (CArrayList.Components.Count > 0)
            {	// If component already exist
                Element element = (Element)CArrayList.Components[CArrayList.Components.Count - 1];
                ActualPart.BeginR = (float)element.Rend;
                ActualPart.BeginX = (float)element.Xend;

                tx = element.Rend;
                ty = element.Xend;
            }

            tmpElement.Rbegin = ActualPart.BeginR;
            tmpElement.Xbegin = ActualPart.BeginX;

            // The start datapoint is indexed without a count check, so at least one datapoint must
            // exist when OK is pressed; the fresh Datapoint is replaced at once by the list entry.
            Datapoint tmpDatapoint1 = new Datapoint();
            tmpDatapoint1 = (Datapoint)CArrayList.Datapoint[GlobalFunctions.FindStartDatapointNumber()];
            // The end point is computed at the angular frequency ω = 2π·f of the start datapoint.
            Z = RlcEnd(new CComplex(tx, ty), 2 * System.Math.PI * tmpDatapoint1.Frequency, actR, actL, actC);

            tmpElement.Rend = Z.x;
            tmpElement.Xend = Z.y;
            tmpElement.Typ = RlcTyp;  // serie RLC
            // This is read before the new datapoint is added, so it is the index of the current
            // last datapoint; with 3 datapoints it is 2, and the datapoint added below gets
            // IndexOfDP 3.
            tmpElement.PosInSchematic = CArrayList.Datapoint.Count - 1;

            SmithGlobals.SmithNeedToBeSaved = true;

            CArrayList.Components.Add(tmpElement);

            // The marker is cleared only after the element is in the list.
            ActualPart.ActualElement = Element.NOELEMENT;

            // The end of the element is also stored as a user datapoint at the start datapoint's
            // frequency.
            Datapoint tmpDatapoint2 = new Datapoint();

            tmpDatapoint2.R = tmpElement.Rend;
            tmpDatapoint2.X = tmpElement.Xend;
            tmpDatapoint2.IndexOfDP = CArrayList.Datapoint.Count;
            tmpDatapoint2.IsRealDP = 0;//0->User DP's
            tmpDatapoint2.Frequency = ((Datapoint)CArrayList.Datapoint[GlobalFunctions.FindStartDatapointNumber()]).Frequency;
            CArrayList.Datapoint.Add(tmpDatapoint2);

            Refresh();
            Invalidate();

            SmithGlobals.SmithNeedToBeSaved = true;

            Close();

        }

        /// <summary>
        /// Typ of the element this dialog adds: 13, a parallel R-L-C put in series
        /// (FrmRlcParallel adds Typ 12).
        /// </summary>
        internal virtual int RlcTyp
        {
            get { return 13; }
        }

        /// <summary>
        /// End point of the element from the start point z at the angular frequency w.
        /// </summary>
        internal virtual CComplex RlcEnd(CComplex z, double w, double r, double l, double c)
        {
            // The net susceptance is B = ωC − 1/(ωL). For example, ωC = 0.02 and 1/(ωL) = 0.01
            // give B = 0.01. The component's impedance 1/(1/R + jB) is added to the start point;
            // for example, R = 50 with B = 0 adds 50 + j0.
            CComplex actY = CComplex.CDiv(new CComplex(1, 0), new CComplex(1 / r, w * c - 1 / (w * l)));
            // This is plain complex addition; for example, a start of 25 + j10 plus 50 + j0 gives
            // 75 + j10.
            return CComplex.CAdd(z, actY);
        }

        /// <summary>
        /// Only the R units are filled here, because the L and C lists come from
        /// InitializeComponent. The defaults are Ω, nH and pF, and Clear keeps the R list at three
        /// items if Load runs again.
        /// </summary>
        private void frmRLC_Load(System.Object sender, EventArgs e)
        {
            //Units for R
            comboBox1.Items.Clear();
            comboBox1.Items.Add($"{"Ω"}");
            comboBox1.Items.Add($"{"kΩ"}");
            comboBox1.Items.Add($"{"MΩ"}");
            comboBox1.SelectedIndex = 0;

            comboBox2.SelectedIndex = 1;
            comboBox3.SelectedIndex = 0;
        }

        /// <summary>
        /// Opens the compiled HTML help file, whose name is built from the version setting, at a
        /// topic ID passed as a string.
        /// </summary>
        private void button3_Click(System.Object sender, EventArgs e)
        {
            Help.ShowHelp(this, "Help V" + Smith_Chart.Settings.Default.SmithVersion+ ".chm", HelpNavigator.TopicId, 1017.ToString(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Disposes the designer container when disposing explicitly, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton makes Enter run OK, ControlBox is off so only the buttons close the dialog,
        /// and the form font is bound to the FontGlobal setting so setting changes apply while the
        /// dialog is open.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmRlc));
            this.textBox1 = new TextBox();
            this.textBox2 = new TextBox();
            this.textBox3 = new TextBox();
            this.groupBox1 = new GroupBox();
            this.comboBox1 = new ComboBox();
            this.comboBox2 = new ComboBox();
            this.comboBox3 = new ComboBox();
            this.groupBox2 = new GroupBox();
            this.groupBox3 = new GroupBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.pictureBox1 = new PictureBox();
            this.button3 = new Button();
            this.highlighter1 = new Highlighter();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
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
            // textBox2
            // 
            this.highlighter1.SetHighlightOnFocus(this.textBox2, true);
            this.textBox2.Location = new Point(13, 20);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(88, 20);
            this.textBox2.TabIndex = 0;
            // 
            // textBox3
            // 
            this.highlighter1.SetHighlightOnFocus(this.textBox3, true);
            this.textBox3.Location = new Point(13, 20);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Size(88, 20);
            this.textBox3.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Location = new Point(88, 23);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(186, 56);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "R";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new Point(107, 20);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(70, 22);
            this.comboBox1.TabIndex = 1;
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] { "pH", "nH", "uH" });
            this.comboBox2.Location = new Point(107, 19);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new Size(70, 22);
            this.comboBox2.TabIndex = 1;
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Items.AddRange(new object[] { "pF", "nF", "uF" });
            this.comboBox3.Location = new Point(107, 19);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new Size(70, 22);
            this.comboBox3.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboBox2);
            this.groupBox2.Controls.Add(this.textBox2);
            this.groupBox2.Location = new Point(88, 90);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(186, 56);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "L";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.comboBox3);
            this.groupBox3.Controls.Add(this.textBox3);
            this.groupBox3.Location = new Point(88, 165);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(186, 56);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "C";
            // 
            // button1
            // 
            this.button1.Image = (Image)resources.GetObject("button1.Image");
            this.button1.ImageAlign = ContentAlignment.MiddleLeft;
            this.button1.Location = new Point(33, 239);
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
            this.button2.Image = (Image)resources.GetObject("button2.Image");
            this.button2.ImageAlign = ContentAlignment.MiddleLeft;
            this.button2.Location = new Point(115, 239);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 27);
            this.button2.TabIndex = 4;
            this.button2.Text = "Cancel";
            this.button2.TextAlign = ContentAlignment.MiddleRight;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Smith_Chart.Properties.Resources.RLCP_BUTTON;
            this.pictureBox1.Location = new Point(12, 101);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(66, 54);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // button3
            // 
            this.button3.Image = (Image)resources.GetObject("button3.Image");
            this.button3.ImageAlign = ContentAlignment.MiddleLeft;
            this.button3.Location = new Point(199, 239);
            this.button3.Name = "button3";
            this.button3.Size = new Size(75, 27);
            this.button3.TabIndex = 5;
            this.button3.Text = "Help";
            this.button3.TextAlign = ContentAlignment.MiddleRight;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // highlighter1
            // 
            this.highlighter1.ContainerControl = this;
            this.highlighter1.FocusHighlightColor = eHighlightColor.Green;
            this.highlighter1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // FrmRlc
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new SizeF(6F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(287, 304);
            this.ControlBox = false;
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pictureBox1);
            this.DataBindings.Add(new Binding("Font", Smith_Chart.Settings.Default, "FontGlobal", true, DataSourceUpdateMode.OnPropertyChanged));
            this.Font = Smith_Chart.Settings.Default.FontGlobal;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRLC";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "RLC Series";
            this.Load += new EventHandler(this.frmRLC_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
