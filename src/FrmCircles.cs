/*
 * A Windows Forms dialog with one tab each for Q, gain, VSWR, stability and noise-figure circle
 * settings on a Smith chart. Ticking or unticking a Q checkbox adds or removes its label text in
 * the shared CArrayList.Q collection and then raises UpdateEvent, so subscribers can redraw from
 * the updated list. The VSWR select and clear buttons only change checkbox states here, and the
 * two plane buttons write SmithGlobals.StabilityType. UpdateView fills the S-parameter and noise
 * boxes with default values, but only while no Smith chart file is open.
 */
using DevComponents.DotNetBar.Validator;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SmithChart
{
    public partial class FrmCircles : Form
    {

        //----------------------------------------------------------------------------------
        private SendDataPointToOverviewDelegate _sendDataPointToOverviewCallback;
        /// <summary>
        /// Plain get/set wrapper over the backing field, so the owner of this form can assign,
        /// replace or clear (with null) the callback.
        /// </summary>
        public SendDataPointToOverviewDelegate SendDataPointToOverviewCallback
        {
            get { return _sendDataPointToOverviewCallback; }
            set { _sendDataPointToOverviewCallback = value; }
        }

        private int iSelectedIndex;
        private SNoisePara noisePara;
        private string text;
        private bool bNormalizedTemp;
        private bool bPolarTemp;
        private double fValue, fValue2;
        private CComplex center;
        private double fRadius;

        private IContainer components;
        private TabControl tabControl1;
        private TabPage tabPageQ;
        private TabPage tabPageGain;
        private TabPage tabPageVSWR;
        private TabPage tabPageStability;
        private TabPage tabPageNoiseFigure;
        private Button button1;
        private Button button2;
        private Button button3;
        private GroupBox groupBox2;
        private ListBox listBox1;
        private Button button8;
        private Button button7;
        private Button button6;
        private GroupBox groupBox1;
        private Button buttonQSelectall;
        private CheckBox checkBoxQ02;
        private CheckBox checkBoxQ05;
        private CheckBox checkBoxQ1;
        private CheckBox checkBoxQ2;
        private CheckBox checkBoxQ5;
        private CheckBox checkBoxQ10;
        private RadioButton radioButton3;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private Button button5;
        private Button button4;
        private GroupBox groupBox3;
        private ListBox listBox2;
        private Button button11;
        private Button button12;
        private Button button13;
        private GroupBox groupBox4;
        private Button button14;
        private Button button15;
        private CheckBox checkBoxVSWR12;
        private CheckBox checkBoxVSWR15;
        private CheckBox checkBoxVSWR2;
        private CheckBox checkBoxVSWR3;
        private CheckBox checkBoxVSWR5;
        private CheckBox checkBoxVSWR10;
        private GroupBox groupBox5;
        private Button btnOutputPlane;
        private Button btnInputPlane;
        private GroupBox groupBox6;
        private GroupBox groupBox15;
        private RadioButton rbStabilityS22Carth;
        private RadioButton rbStabilityS22Polar;
        private GroupBox gBS22Magnitude;
        private GroupBox groupBox12;
        private RadioButton rbStabilityS21Carth;
        private GroupBox gBS21Angle;
        private TextBox textBox5;
        private RadioButton rbStabilityS21Polar;
        private GroupBox gBS21Magnitude;
        private TextBox textBox6;
        private GroupBox groupBox7;
        private RadioButton rbStabilityS12Carthesian;
        private TextBox textBox3;
        private RadioButton rbStabilityS12Polar;
        private RadioButton rbS11StabilityCarth;
        private GroupBox gBS11Angle;
        private TextBox textBox2;
        private RadioButton rbStabilityS11Polar;
        private GroupBox gBS11Magnitude;
        private TextBox textBox1;
        private GroupBox groupBox18;
        private Button btnImportSParameter;
        private GroupBox groupBox8;
        private GroupBox groupBox9;
        private GroupBox groupBox11;
        private GroupBox groupBox10;
        private GroupBox groupBox16;
        private TextBox tb_R_NOISE;
        private RadioButton btnCartesian;
        private GroupBox groupBox14;
        private TextBox tb_R_NF_MIN_SECOND;
        private RadioButton btnPolar;
        private GroupBox groupBox13;
        private TextBox tb_R_NF_MIN_FIRST;
        private TextBox tbMinimumNoiseFigure;
        private GroupBox groupBox17;
        private TextBox tb_IDC_NF;
        private RadioButton btnNotNormalized;
        private RadioButton btnNormalized;
        private GroupBox groupBox19;
        private Button button16;
        private Button button17;
        private ListBox listBox3;
        private ListBox listBox4;
        private TextBox textBox4;
        private GroupBox gBS12Magnitude;
        private GroupBox gBS12Angle;
        private GroupBox gBS22Angle;
        private Button button18;
        private GroupBox groupBox22;
        private GroupBox groupBox23;
        private TextBox textBox8;
        private RadioButton rbGainS22Carth;
        private RadioButton rbGainS22Polar;
        private GroupBox groupBox24;
        private TextBox textBox9;
        private GroupBox groupBox25;
        private RadioButton rbGainS21Carth;
        private GroupBox groupBox26;
        private TextBox textBox10;
        private RadioButton rbGainS21Polar;
        private GroupBox groupBox27;
        private TextBox textBox11;
        private GroupBox groupBox28;
        private GroupBox groupBox29;
        private TextBox textBox12;
        private GroupBox groupBox30;
        private TextBox textBox13;
        private RadioButton rbGainS12Carth;
        private RadioButton rbGainS12Polar;
        private GroupBox groupBox31;
        private RadioButton rbGainS11Carth;
        private GroupBox groupBox32;
        private TextBox textBox14;
        private RadioButton rbGainS11Polar;
        private GroupBox groupBox33;
        private TextBox textBox15;
        private GroupBox groupBox21;
        private TextBox textBox16;
        private TextBox textBox17;
        private GroupBox groupBox35;
        private Button button9;
        private GroupBox groupBox34;
        private Button btnImportSParams;
        private GroupBox groupBox36;
        private GroupBox groupBox38;
        private TextBox textBox18;
        private GroupBox groupBox37;
        private TextBox textBoxK;
        private GroupBox groupBox39;
        private TextBox textBox19;
        private TextBox Magnitude;
        private TextBox textBox7;
        private GroupBox groupBox40;
        private TextBox textBoxFrequency;
        private GroupBox groupBox41;
        private TextBox textBoxFrequency2;
        private RadioButton rbGainS22dB;
        private RadioButton rbGainS21dB;
        private RadioButton rbGainS12dB;
        private RadioButton rbGainS11dB;
        private RadioButton rbStabilityS22dB;
        private RadioButton rbStabilityS21dB;
        private RadioButton rbStabilityS12dB;
        private RadioButton rbStabilityS11dB;
        private RadioButton radioButton20;
        private GroupBox groupBox42;
        private GroupBox groupBox43;
        private GroupBox groupBox44;
        private GroupBox groupBox45;
        private GroupBox groupBox49;
        private GroupBox groupBox46;
        private GroupBox groupBox48;
        private GroupBox groupBox50;
        private GroupBox groupBox47;
        private GroupBox groupBox20;
        private GroupBox groupBox51;
        private TextBox textBoxFrequency3;
        private PictureBox pictureBox1;
        /// <summary>
        /// DevComponents validator highlighter component, created along with the other designer
        /// controls.
        /// </summary>
        private Highlighter highlighter1;
        public Button buttonQClearAll;

        /// <summary>
        /// Raised through Notify with this form as the sender, after a Q selection has been stored
        /// in CArrayList.Q.
        /// </summary>
        public event UpdateHandler UpdateEvent; // − Declaring the Event.

        public void UpdateView(object sender)
        {// − Defining the Listner.
            // Defaults are written only when no chart file is open, so values that came from an
            // opened file are not overwritten by this refresh.
            if (!CFile.BSmithChartFileOpen)
            {

                // Values are formatted with the current culture so the decimal separator matches
                // the user's locale, e.g. 0.641 shows as "0,641" where a comma is the decimal
                // mark; the trailing InvariantCulture argument is not referenced by the "{0}"
                // format and has no effect. On the gain tab, textBox15 and textBox14 hold the S11
                // magnitude and angle.
                this.textBox15.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                "{0}", 0.641, System.Globalization.CultureInfo.InvariantCulture);
                this.textBox14.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", -171);


                // S12 on the gain tab: magnitude 0.057 at 16.3 degrees.
                this.textBox13.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", 0.057);
                this.textBox12.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", 16.3);


                // S21 on the gain tab: magnitude 5.89 at 9.6 degrees.
                this.textBox11.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", 5.89);
                this.textBox10.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", 9.6);

                // S22 on the gain tab: magnitude 0.572 at -95.7 degrees.
                this.textBox9.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", 0.572);
                this.textBox8.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", -95.7);


                // Polar mode is selected for all four gain parameters because the defaults above
                // are magnitude/angle pairs.
                rbGainS11Polar.Checked = true;
                rbGainS12Polar.Checked = true;
                rbGainS21Polar.Checked = true;
                rbGainS22Polar.Checked = true;


                // Stability Scattering
                this.textBox1.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", 0.648);
                this.textBox2.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", -171);

                this.textBox4.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", 0.057);
                this.textBox3.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", 16.3);


                this.textBox6.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", 5.89);
                this.textBox5.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", 9.6);

                this.Magnitude.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", 0.572);
                this.textBox7.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", -95.7);


                // Polar mode again matches the magnitude/angle defaults just written.
                rbStabilityS11Polar.Checked = true;
                rbStabilityS12Polar.Checked = true;
                rbStabilityS21Polar.Checked = true;
                rbStabilityS22Polar.Checked = true;


                // Noise defaults: minimum noise figure 1.9, optimum reflection 0.58 at 151
                // degrees, noise resistance 0.8, plus the value 2 for the tb_IDC_NF box.
                this.tbMinimumNoiseFigure.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", 1.9);
                this.tb_R_NF_MIN_FIRST.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", 0.58);
                this.tb_R_NF_MIN_SECOND.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", 151);
                this.tb_R_NOISE.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", 0.8);
                this.tb_IDC_NF.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", 2);


                // Selects polar, normalized entry for the noise values, consistent with the
                // 0.58/151 pair above being a magnitude and an angle.
                btnPolar.Checked = true;
                btnNormalized.Checked = true;
                rbStabilityS21Polar.Checked = true;
                rbStabilityS22Polar.Checked = true;
            }
        }

        /// <summary>
        /// Working copies of the four scattering parameters, each built from its re/im Temp pair
        /// when the form object is constructed.
        /// </summary>
        private CComplex s11 = new CComplex(s11reTemp, s11imTemp),
                         s12 = new CComplex(s12reTemp, s12imTemp),
                         s21 = new CComplex(s21reTemp, s21imTemp),
                         s22 = new CComplex(s22reTemp, s22imTemp);

        /// <summary>
        /// Starts true, matching the polar radio buttons that UpdateView selects by default.
        /// </summary>
        private bool bPolar = true;

        /// <summary>
        /// fNFmin and fRnoise match the 1.9 and 0.8 defaults shown in the text boxes. fRNFminRe/Im
        /// are the Cartesian form of the 0.58 at 151 degrees default: 0.58·cos151° ≈ -0.5073 and
        /// 0.58·sin151° ≈ 0.2812.
        /// </summary>
        private double fNFmin = 1.9, fRNFminRe = -0.50728, fRNFminIm = 0.28119, fRnoise = 0.8;

        //--------------------------------------------------------------------------------



        public FrmCircles()
        {
            // Creates and lays out all designer controls; no control field may be touched before
            // this call returns.
            InitializeComponent();


        }
        // This Method Clears All Q-factor checkBoxes
        private void button5_Click(object sender, EventArgs e)
        {
            // Setting Checked to false raises CheckedChanged only for boxes that were ticked;
            // boxes already clear raise no event.
            checkBoxQ10.Checked = false;
            checkBoxQ5.Checked = false;
            checkBoxQ2.Checked = false;
            checkBoxQ1.Checked = false;
            checkBoxQ05.Checked = false;
            checkBoxQ02.Checked = false;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Closes the dialog; button1_Click below closes it in the same way.
            this.Close();
        }

        private void buttonQSelectall_Click(object sender, EventArgs e)
        {
            // Ticks all six Q boxes; as with clearing, only boxes whose state actually changes
            // raise CheckedChanged.
            this.checkBoxQ10.Checked = true;
            this.checkBoxQ5.Checked = true;
            this.checkBoxQ2.Checked = true;
            this.checkBoxQ1.Checked = true;
            this.checkBoxQ05.Checked = true;
            this.checkBoxQ02.Checked = true;

        }

        /// <summary>
        /// Public entry point so code outside the form can trigger the same notification the Q
        /// checkboxes send.
        /// </summary>
        public void RaiseUpdateEvent()
        {
            Notify();
        }

        private void Notify()
        {
            // The null-conditional call makes raising the event with no subscribers a no-op
            // instead of a NullReferenceException.
            UpdateEvent?.Invoke(this);
        }
        private void button15_Click(object sender, EventArgs e)
        {
            // Ticks all six VSWR boxes; nothing here updates a shared list or raises UpdateEvent,
            // unlike the Q handler.
            this.checkBoxVSWR10.Checked = true;
            this.checkBoxVSWR5.Checked = true;
            this.checkBoxVSWR3.Checked = true;
            this.checkBoxVSWR2.Checked = true;
            this.checkBoxVSWR15.Checked = true;
            this.checkBoxVSWR12.Checked = true;

        }

        private void button14_Click(object sender, EventArgs e)
        {
            // Clears all six VSWR boxes and, like the select-all button, raises no update here.
            this.checkBoxVSWR10.Checked = false;
            this.checkBoxVSWR5.Checked = false;
            this.checkBoxVSWR3.Checked = false;
            this.checkBoxVSWR2.Checked = false;
            this.checkBoxVSWR15.Checked = false;
            this.checkBoxVSWR12.Checked = false;
        }







        /// <summary>
        /// Shared handler for the Q checkboxes. The box's display text is the key stored in
        /// CArrayList.Q, so the label a box shows is exactly the entry added or removed. The sender
        /// must be a CheckBox, since the as-cast result is used without a null check.
        /// </summary>
        private void checkBoxQ_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkBox = sender as CheckBox;

            // Exactly one of the two tests below holds for any given state, so each event either
            // adds or removes the label, never both.
            if (chkBox.Checked == true)
            {
                CArrayList.Q.Add(chkBox.Text);

            }
            if (chkBox.Checked == false)
            {

                // On untick the same text is removed, keeping the list in step with the ticked
                // boxes as long as additions and removals alternate per box.
                CArrayList.Q.Remove(chkBox.Text);
            }
            // Raised after the list change so subscribers redraw from the updated Q selection.
            this.RaiseUpdateEvent();

        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOutputPlane_Click(object sender, EventArgs e)
        {
            // The green background marks the active plane and the other button is reset, so only
            // one plane appears selected at a time.
            this.btnOutputPlane.BackColor = Color.LightGreen;
            this.btnInputPlane.BackColor = Color.Transparent;
            // Value 2 selects the output plane for stability circles; btnInputPlane_Click stores 1
            // for the input plane. The value is global, so it affects every reader of
            // SmithGlobals, not only this form.
            SmithGlobals.StabilityType = 2;
        }

        private void btnInputPlane_Click(object sender, EventArgs e)
        {
            // Mirror of the output-plane handler: highlights the input button, clears the other
            // and stores 1.
            this.btnInputPlane.BackColor = Color.LightGreen;
            this.btnOutputPlane.BackColor = Color.Transparent;
            SmithGlobals.StabilityType = 1;
        }
    }
}
