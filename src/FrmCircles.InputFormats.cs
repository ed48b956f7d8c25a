/*
 * Builds the input side of the circles form for gain and stability analysis. It reads four
 * S-parameters (S11, S12, S21, S22) typed as magnitude/angle, real/imaginary or dB/angle, and
 * converts them to complex form. From them it derives the stability factor K and a maximum gain in
 * dB, shows both, and writes a target gain 0.001 dB lower back into the input box. Radio-button
 * handlers relabel the input group boxes and refill the text boxes in the chosen format from
 * SmithGlobals.SelectedDataForNoiseCircles. Other handlers reset shared SmithGlobals flags when
 * values are typed by hand, open context help, keep the VSWR selection list and save the window
 * position.
 */
namespace SmithChart
{
    using System;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// Diese Klasse ist zur Berechnung der Q-Linien, Gain-Linie, VSWR, Stability-Linine und NoiseFigure Linien zusammengefasst.
    /// </summary>
    public partial class FrmCircles : Form
    {
        /// <summary>
        /// Neuberechnung aus der eingegebenen Messwerte von S11, S22, S12 und S21 in die benötigten Paramter
        /// </summary>
        private void RecalculateValues()
        {

            // K is assigned only in the two stability branches below; the gain-lines branch clears
            // textBoxK instead of computing it.
            float k;
            // Re and Im are shared by all four S-parameter blocks. If a parse fails, the values
            // from the previous block carry over, or zero for S11.
            double Re = 0;
            double Im = 0;
            // Without an input or output plane nothing is read or changed. The user gets a message
            // and the method returns before any field is touched.
            if (SmithGlobals.GainType == (int)SmithGlobals.Gain.Non)
            {
                MessageBox.Show("Select Input or output plane before drawing");
                return;
            }
            #region überprüfen und einlesen der Werte von S11

            // Both boxes are parsed with the invariant format, so a period is always the decimal
            // separator. If the first conversion fails, the second is skipped as well.
            try
            {
                Re = Convert.ToDouble(this.textBox15.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
                Im = Convert.ToDouble(this.textBox14.Text, System.Globalization.NumberFormatInfo.InvariantInfo);

            }
            catch
            {

            }

            // Exactly one of the three format buttons is expected to be checked. If none is,
            // s11reTemp and s11imTemp keep whatever they held before this call.
            if (rbGainS11Polar.Checked)// Eingabe in Polar Kootdinaten
            {
                // Re is the magnitude and Im the angle in degrees; Im/360·2π converts it to
                // radians. Example: magnitude 2 at 90° gives about (0, 2).
                s11reTemp = Re * Math.Cos((Im / 360) * 2 * Math.PI);
                s11imTemp = Re * Math.Sin((Im / 360) * 2 * Math.PI);
            }
            else if (this.rbGainS11Carth.Checked)// Eingabe in Karthesische Längen
            {
                s11reTemp = Re;
                s11imTemp = Im;
            }
            else if (this.rbGainS11dB.Checked)//Eingabe in db und Phase
            {
                // The dB value becomes a linear magnitude through 10^(dB/20). Example: −6.021 dB
                // at 45° gives magnitude 0.5 and about (0.354, 0.354).
                s11reTemp = Math.Pow(10, Re / 20) * Math.Cos(2 * Math.PI * Im / 360);
                s11imTemp = Math.Pow(10, Re / 20) * Math.Sin(2 * Math.PI * Im / 360);
            }
            #endregion
            #region überprüfen und einlesen der Werte von S12

            // This block catches only format and overflow errors. In either case Re and Im keep
            // the S11 values parsed above.
            try
            {
                Re = Convert.ToDouble(this.textBox13.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
                Im = Convert.ToDouble(this.textBox12.Text, System.Globalization.NumberFormatInfo.InvariantInfo);

            }
            catch (System.FormatException)
            {

            }
            catch (System.OverflowException)
            {

            }
            if (this.rbGainS12Polar.Checked)// Eingabe in Polar Kootdinaten
            {
                s12reTemp = Re * Math.Cos((Im / 360) * 2 * Math.PI);
                s12imTemp = Re * Math.Sin((Im / 360) * 2 * Math.PI);
            }
            else if (this.rbGainS12Carth.Checked)// Eingabe in Karthesische Längen
            {
                s12reTemp = Re;
                s12imTemp = Im;
            }
            else if (this.rbGainS12dB.Checked)//Eingabe in db und Phase
            {
                s12reTemp = Math.Pow(10, Re / 20) * Math.Cos(2 * Math.PI * Im / 360);
                s12imTemp = Math.Pow(10, Re / 20) * Math.Sin(2 * Math.PI * Im / 360);
            }
            #endregion
            #region überprüfen und einlesen der Werte von S21
            // S21 is read from textBox11 and textBox10 in the same three formats as S11.
            try
            {
                Re = Convert.ToDouble(this.textBox11.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
                Im = Convert.ToDouble(this.textBox10.Text, System.Globalization.NumberFormatInfo.InvariantInfo);

            }
            catch
            {

            }

            if (this.rbGainS21Polar.Checked)// Eingabe in Polar Kootdinaten
            {
                s21reTemp = Re * Math.Cos((Im / 360) * 2 * Math.PI);
                s21imTemp = Re * Math.Sin((Im / 360) * 2 * Math.PI);
            }
            else if (this.rbGainS21Carth.Checked)// Eingabe in Karthesische Längen
            {
                s21reTemp = Re;
                s21imTemp = Im;
            }
            else if (this.rbGainS21dB.Checked)//Eingabe in db und Phase
            {
                s21reTemp = Math.Pow(10, Re / 20) * Math.Cos(2 * Math.PI * Im / 360);
                s21imTemp = Math.Pow(10, Re / 20) * Math.Sin(2 * Math.PI * Im / 360);
            }
            #endregion
            #region überprüfen und einlesen der Werte von S22

            // S22 is read from textBox9 and textBox8. The complex values in the four s..Temp
            // fields feed both the gain calculation and the Gain object below.
            try
            {
                Re = Convert.ToDouble(this.textBox9.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
                Im = Convert.ToDouble(this.textBox8.Text, System.Globalization.NumberFormatInfo.InvariantInfo);

            }

            catch
            {

            }
            if (rbGainS22Polar.Checked)// Eingabe in Polar Kootdinaten
            {
                s22reTemp = Re * Math.Cos((Im / 360) * 2 * Math.PI);
                s22imTemp = Re * Math.Sin((Im / 360) * 2 * Math.PI);
            }
            else if (rbGainS22Carth.Checked)// Eingabe in Karthesische Längen
            {
                s22reTemp = Re;
                s22imTemp = Im;
            }
            else if (rbGainS22dB.Checked)//Eingabe in db und Phase
            {
                s22reTemp = Math.Pow(10, Re / 20) * Math.Cos(2 * Math.PI * Im / 360);
                s22imTemp = Math.Pow(10, Re / 20) * Math.Sin(2 * Math.PI * Im / 360);
            }
            #endregion

            #region Parameter für Gain-Berechnung
            // The s11…s22 fields hold the parameters as complex numbers, with x as the real part
            // and y as the imaginary part. CComplex uses them for |S|, the determinant and
            // division.
            this.s11.x = s11reTemp;
            this.s11.y = s11imTemp;

            this.s12.x = s12reTemp;
            this.s12.y = s12imTemp;


            this.s21.x = s21reTemp;
            this.s21.y = s21imTemp;


            this.s22.x = s22reTemp;
            this.s22.y = s22imTemp;


            #endregion

            #region Neuberechnung der Gain-Kreise
            // g collects the target gain, the plane type, Gmax and the S-parameters as floats.
            Gain g = new Gain();

            try
            {
                // textBox19 is read here, before this method overwrites it at the end. P therefore
                // gets the value shown before this call. If the parse fails, the Typ assignment is
                // skipped too.
                g.P = Convert.ToDouble(this.textBox19.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
                g.Typ = SmithGlobals.GainType;
            }
            catch
            {

            }

            #endregion

            #region Berechnung der Gmax-Linien aus den neu Geschriebenen Werten

            double gmax;

            // radioButton1 (input stability), radioButton3 (output stability) and radioButton2
            // (gain lines) select how textBox18 is filled. If none is checked, textBox18 keeps its
            // old text.
            if (this.radioButton1.Checked)
            {
                #region Is Eingangsstabilität ausgewählt

                // Rollett factor K = (1 − |S11|² − |S22|² + |Δ|²) / (2|S12·S21|). Example: |S11| =
                // |S22| = 0.5, |Δ| = 0.3 and |S12·S21| = 0.4 give 0.59/0.8 ≈ 0.738. It is shown
                // with three decimals.
                k = (float)((1 - Math.Pow(CComplex.Abs(this.s11), 2) - Math.Pow(CComplex.Abs(this.s22), 2) + Math.Pow(CComplex.Abs(CComplex.det(this.s11, this.s12, this.s21, this.s22)), 2)) / (2 * CComplex.Abs(this.s12 * this.s21)));
                this.textBoxK.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", k);
                // Gain-Berechnung bei Eingangsschaltung gmax in dB
                if (CComplex.cabs(this.s12) == 0)
                {
                    // With no reverse transmission, S21/S12 cannot be formed. float.MaxValue then
                    // stands for an unbounded gain and is written to textBox18 as is.
                    gmax = float.MaxValue;
                }
                else
                {
                    if (k >= 1)
                    {
                        // For K ≥ 1 the gain is |S21/S12|·(K − √(K² − 1)). Example: |S21/S12| = 10
                        // and K = 1.25 give 10·(1.25 − 0.75) = 5, which is 6.99 dB.
                        gmax = 10 * Math.Log10(CComplex.cabs(CComplex.CDiv(this.s21, this.s12)) * (k - Math.Sqrt((k * k) - 1)));
                    }
                    else
                    {
                        // For K < 1 only the ratio |S21/S12| is used. Example: a ratio of 10 gives
                        // 10 dB.
                        gmax = 10 * Math.Log10(CComplex.cabs(CComplex.CDiv(this.s21, this.s12)));
                    }
                }
                this.textBox18.Text = String.Format(CultureInfo.CurrentCulture, "{0:0.000}", gmax);

                #endregion
            }
            else if (this.radioButton3.Checked)
            {
                #region Is Ausgangsstabilität ausgewählt
                // The output-stability branch computes K and gmax with the same formulas and
                // writes them to the same boxes as the input branch.
                k = (float)((1 - Math.Pow(CComplex.Abs(this.s11), 2) - Math.Pow(CComplex.Abs(this.s22), 2) + Math.Pow(CComplex.Abs(CComplex.det(this.s11, this.s12, this.s21, this.s22)), 2)) / (2 * CComplex.Abs(this.s12 * this.s21)));
                this.textBoxK.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", k);
                // Gain-Berechnung bei Ausgangsschaltung gmax in dB
                if (CComplex.cabs(this.s12) == 0)
                {
                    gmax = float.MaxValue;
                }
                else
                {
                    if (k >= 1)
                    {
                        gmax = 10 * Math.Log10(CComplex.cabs(CComplex.CDiv(this.s21, this.s12)) * (k - Math.Sqrt((k * k) - 1)));
                    }
                    else
                    {
                        gmax = 10 * Math.Log10(CComplex.cabs(CComplex.CDiv(this.s21, this.s12)));
                    }
                }
                this.textBox18.Text = String.Format(CultureInfo.CurrentCulture, "{0:0.000}", gmax);

                #endregion
            }
            else if (this.radioButton2.Checked)
            {
                #region Is Gain linien ausgewählt

                // Gain lines do not use K, so the K box is emptied.
                this.textBoxK.Text = "";

                // The two branches differ only in the GainType stored in g. Gmax and the displayed
                // dB value are computed the same way in both.
                if (SmithGlobals.GainType == (int)SmithGlobals.Gain.GainS21S12)
                {
                    g.GainType = (int)SmithGlobals.Gain.GainS21S12;
                    // Gain = 1/(1 − |S11|²) · |S21|² · 1/(1 − |S22|²), a linear power ratio.
                    // Example: |S11| = |S22| = 0.5 and |S21| = 2 give 1.333·4·1.333 ≈ 7.11, shown
                    // as 8.519 dB. With |S11| or |S22| equal to 1, the factor divides by zero.
                    g.Gmax = (float)((1 / (1 - Math.Pow(CComplex.cabs(s11), 2))) * Math.Pow(CComplex.cabs(s21), 2) * (1 / (1 - Math.Pow(CComplex.cabs(s22), 2))));// Gain-Formel berechnung
                    this.textBox18.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 10 * Math.Log10(g.Gmax));// Umrechnung in dB und Ausgabe in TxtBox18
                }
                else
                {
                    g.GainType = (int)SmithGlobals.Gain.GainS12;
                    g.Gmax = (float)((1 / (1 - Math.Pow(CComplex.cabs(s11), 2))) * Math.Pow(CComplex.cabs(s21), 2) * (1 / (1 - Math.Pow(CComplex.cabs(s22), 2))));// Gain-Formel berechnung
                    this.textBox18.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 10 * Math.Log10(g.Gmax));// Umrechnung in dB und Ausgabe in TxtBox18
                }
                #endregion
            }
            #endregion

            #region Sichern der Ergebnisse im Gain-Objekt
            // The S-parameters are narrowed to float here, keeping about seven significant digits.
            g.S11re = (float)s11reTemp;
            g.S11im = (float)s11imTemp;

            g.S12re = (float)s12reTemp;
            g.S12im = (float)s12imTemp;

            g.S21re = (float)s21reTemp;
            g.S21im = (float)s21imTemp;

            g.S22re = (float)s22reTemp;
            g.S22im = (float)s22imTemp;
            #endregion

            #region - Gmax verringerung um 0,001 dB
            double GmaxDB; // Variable in db
            // textBox18 must hold text that the invariant format can parse at this point. This
            // conversion is not inside a try block. Its text comes from one of the branches above,
            // or is left over from before.
            GmaxDB = Convert.ToDouble(this.textBox18.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
            // The target gain is set just below the maximum and becomes the next g.P. Example:
            // 8.519 dB gives 8.518 in textBox19.
            GmaxDB = GmaxDB - 0.001;// von Gmax (textBox18) soll dann von -0.001 dB in der Berechnung kommen. 
            this.textBox19.Text = String.Format(CultureInfo.CurrentCulture, "{0:0.000}", GmaxDB);
            #endregion
        }


        /// <summary>
        /// Event for In use, handling the switching of Mag and Ang and dB and Angle texts.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton20_CheckedChanged(object sender, EventArgs e)
        {
            // Only the captions change, whether the button is being checked or unchecked. The text
            // box contents stay as they are.
            this.groupBox13.Text = "[dB]";
            this.groupBox14.Text = "Angle [°]";
        }

        /// <summary>
        /// This handler runs on both checking and unchecking. RecalculateValues therefore runs in
        /// both cases, and unchecking the other two buttons from code can raise their handlers as
        /// well.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton2.Checked)
            {
                // The two buttons are usable only in gain-lines mode; both stability handlers
                // disable them.
                this.button4.Enabled = true;
                this.button5.Enabled = true;
                this.radioButton1.Checked = false;
                this.radioButton3.Checked = false;
            }
            RecalculateValues();//Zuweisung der Werte in die nötigen Variablen für die Gain-Linien
        }

        /// <summary>
        /// Selecting input stability unchecks the other two modes and disables the gain-line
        /// buttons before recalculating.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton1.Checked)
            {
                this.radioButton3.Checked = false;
                this.radioButton2.Checked = false;
                this.button4.Enabled = false;
                this.button5.Enabled = false;
            }
            RecalculateValues();//Zuweisung der Werte in die nötigen Variablen für die Gain-Linien
        }

        /// <summary>
        /// Output stability mirrors the input-stability handler.
        /// </summary>
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton3.Checked)
            {
                this.radioButton1.Checked = false;
                this.radioButton2.Checked = false;
                this.button4.Enabled = false;
                this.button5.Enabled = false;
            }
            RecalculateValues();//Zuweisung der Werte in die nötigen Variablen für die Gain-Linien
        }

        private void checkBoxVSWR_CheckedChanged(object sender, EventArgs e)
        {
            // One handler serves several VSWR check boxes. Each box's caption is the entry kept in
            // CArrayList.VSWR.
            CheckBox cb = sender as CheckBox;

            if (cb.Checked)
            {
                // Checking adds the caption and unchecking removes it, so the list follows the
                // boxes that are checked.
                CArrayList.VSWR.Add(cb.Text);
            }

            if (!cb.Checked)
            {
                CArrayList.VSWR.Remove(cb.Text);
            }
            // Listeners are notified after every change so the drawn VSWR circles can follow the
            // list.
            RaiseUpdateEvent();
        }

        #region EventFromHelp
        private void button3_Click(object sender, EventArgs e)
        {
            // The selected tab's caption picks a help topic ID from the versioned .chm file, with
            // IDs 0x400 to 0x404 for Q, Gain, VSWR, Stability and NoiseFigure. Any other caption
            // opens no help.
            if (this.tabControl1.SelectedTab.Text.Equals("Q", StringComparison.CurrentCulture))
            {
                Help.ShowHelp(this, "Help V" + Smith_Chart.Settings.Default.SmithVersion + ".chm", HelpNavigator.TopicId, (0x400).ToString(CultureInfo.CurrentCulture));
            }

            if (this.tabControl1.SelectedTab.Text.Equals("Gain", StringComparison.CurrentCulture))
            {
                Help.ShowHelp(this, "Help V" + Smith_Chart.Settings.Default.SmithVersion + ".chm", HelpNavigator.TopicId, (0x401).ToString(CultureInfo.CurrentCulture));
            }

            if (this.tabControl1.SelectedTab.Text.Equals("VSWR", StringComparison.CurrentCulture))
            {
                Help.ShowHelp(this, "Help V" + Smith_Chart.Settings.Default.SmithVersion + ".chm", HelpNavigator.TopicId, (0x402).ToString(CultureInfo.CurrentCulture));
            }

            if (this.tabControl1.SelectedTab.Text.Equals("Stability", StringComparison.CurrentCulture))
            {
                Help.ShowHelp(this, "Help V" + Smith_Chart.Settings.Default.SmithVersion + ".chm", HelpNavigator.TopicId, (0x403).ToString(CultureInfo.CurrentCulture));
            }

            if (this.tabControl1.SelectedTab.Text.Equals("NoiseFigure", StringComparison.CurrentCulture))
            {
                Help.ShowHelp(this, "Help V" + Smith_Chart.Settings.Default.SmithVersion + ".chm", HelpNavigator.TopicId, (0x404).ToString(CultureInfo.CurrentCulture));
            }
        }
        #endregion

        #region Methods and Events for NoiseFigure Values

        private void tb_R_NF_MIN_FIRST_TextChanged(object sender, EventArgs e)
        {
            // Editing these values marks the noise data as no longer coming from a circle file.
            SmithGlobals.CircleFileNoise = false;
        }

        private void tb_R_NOISE_TextChanged(object sender, EventArgs e)
        {
            SmithGlobals.CircleFileNoise = false;
        }

        private void textBox_GainChanged(object sender, EventArgs e)
        {
            // Editing a gain value likewise clears the gain-from-file flag.
            SmithGlobals.CircleFileGain = false;
        }

        #region Events for Falgs
        private void textBox_GainKeyDown(object sender, KeyEventArgs e)
        {
            // A key press in a gain box means the values are being typed by hand. The frequency of
            // a loaded data set is cleared, and the data-set flag returns to Default.
            this.textBoxFrequency.Text = "";
            SmithGlobals.IDataSetFromFileGainCircle = (int)SmithGlobals.DataSetInUse.Default;
        }

        private void textBox_StabilityKeyDown(object sender, KeyEventArgs e)
        {
            // The stability boxes reset their own frequency box and data-set flag the same way.
            this.textBoxFrequency2.Text = "";
            SmithGlobals.IDataSetFromFileStabCircle = (int)SmithGlobals.DataSetInUse.Default;
        }

        private void tbMinimumNoiseFigure_KeyDown(object sender, KeyEventArgs e)
        {
            // All four noise-figure boxes share textBoxFrequency3 and the noise data-set flag.
            this.textBoxFrequency3.Text = "";
            SmithGlobals.IDataSetFromFileNoiseCircle = (int)SmithGlobals.DataSetInUse.Default;
        }

        private void tb_R_NF_MIN_FIRST_KeyDown(object sender, KeyEventArgs e)
        {
            this.textBoxFrequency3.Text = "";
            SmithGlobals.IDataSetFromFileNoiseCircle = (int)SmithGlobals.DataSetInUse.Default;
        }

        private void tb_R_NF_MIN_SECOND_KeyDown(object sender, KeyEventArgs e)
        {
            this.textBoxFrequency3.Text = "";
            SmithGlobals.IDataSetFromFileNoiseCircle = (int)SmithGlobals.DataSetInUse.Default;
        }

        private void tb_R_NOISE_KeyDown(object sender, KeyEventArgs e)
        {
            this.textBoxFrequency3.Text = "";
            SmithGlobals.IDataSetFromFileNoiseCircle = (int)SmithGlobals.DataSetInUse.Default;
        }
        #endregion

        #region Events for Switching between Polar and Carthesian
        /// <summary>
        /// Similar methody to S11GainInfo in File DataTable.cs
        /// Look on Switching between the Polar and Carthesian, also switching between Im and Re as well as Geade and dB in textboxes. 
        /// Behaviour only applied to S-Parameterinput textboxes.
        /// In this case it applies to the Gain Circles. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbGainS11Polar_CheckedChanged(object sender, EventArgs e)
        {
            // The captions always change. The boxes are refilled only when this button becomes
            // checked, not when it is unchecked.
            this.groupBox33.Text = "Magnitude";
            this.groupBox32.Text = "Angle [°]";

            if (rbGainS11Polar.Checked)
            {
                // S11 is held as real and imaginary parts, so the magnitude is √(Re² + Im²).
                // Example: (0.3, 0.4) gives 0.500.
                this.textBox15.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Sqrt(Math.Pow(SmithGlobals.SelectedDataForNoiseCircles.S11Imag, 2) + Math.Pow(SmithGlobals.SelectedDataForNoiseCircles.S11Real, 2)));//Magnitude
                // Atan2 gives an angle between −180° and 180°. Example: (−1, 0) gives 180.000.
                this.textBox14.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", (180 / Math.PI) * Math.Atan2(SmithGlobals.SelectedDataForNoiseCircles.S11Imag, SmithGlobals.SelectedDataForNoiseCircles.S11Real));//Angle
            }
        }

        private void rbGainS11Carth_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBox32.Text = "Im";
            this.groupBox33.Text = "Re";
            if (this.rbGainS11Carth.Checked)
            {
                // Labels (groupBox) für Eingabe zuweisen
                // The results are written back in the current culture format.
                this.textBox15.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S11Real);
                this.textBox14.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S11Imag);
            }

        }

        private void rbGainS11dB_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBox33.Text = "[dB]";
            this.groupBox32.Text = "Angle [°]";
            // The magnitude is narrowed to float before conversion. 20·log10 turns it into dB: 0.5
            // gives −6.021, and 0 gives negative infinity.
            if (rbGainS11dB.Checked)
            {
                // Labels (groupBox) für Eingabe zuweisen
                double _MGain = (float)Math.Sqrt(Math.Pow(SmithGlobals.SelectedDataForNoiseCircles.S11Real, 2) + Math.Pow(SmithGlobals.SelectedDataForNoiseCircles.S11Imag, 2));
                double _MAngle = (float)(Math.Atan2(SmithGlobals.SelectedDataForNoiseCircles.S11Imag, SmithGlobals.SelectedDataForNoiseCircles.S11Real));
                // The values are formatted with three decimals in the current culture.
                this.textBox15.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 20 * Math.Log10(_MGain));
                this.textBox14.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", _MAngle * 180 / Math.PI);
            }
        }

        private void rbGainS12Polar_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBox30.Text = "Magnitude";
            this.groupBox29.Text = "Angle [°]";
            if (rbGainS12Polar.Checked)
            {
                // Labels (groupBox) für Eingabe zuweisen
                this.textBox13.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S12Mag);
                // S12 is held as magnitude and angle in radians, so only the angle needs
                // converting. Example: 1.5708 rad gives 90.000°.
                this.textBox12.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S12Ang * 180 / Math.PI);
            }
        }

        private void rbGainS12Carth_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBox30.Text = "Re";
            this.groupBox29.Text = "Im";

            if (rbGainS12Carth.Checked)
            {
                // Labels (groupBox) für Eingabe zuweisen
                this.textBox13.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S12Mag * (float)Math.Cos(SmithGlobals.SelectedDataForNoiseCircles.S12Ang));
                // The real and imaginary parts are rebuilt from magnitude and angle. Example:
                // magnitude 0.1 at 0 rad gives Re 0.100 and Im 0.000.
                this.textBox12.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S12Mag * (float)Math.Sin(SmithGlobals.SelectedDataForNoiseCircles.S12Ang));
            }
        }

        private void rbGainS12dB_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBox30.Text = "[dB]";
            this.groupBox29.Text = "Angle [°]";
            if (rbGainS12dB.Checked)
            {
                // Labels (groupBox) für Eingabe zuweisen
                this.textBox13.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 20 * Math.Log10(SmithGlobals.SelectedDataForNoiseCircles.S12Mag));
                // For S12 only the magnitude is converted to dB; the angle is shown in degrees as
                // in the polar view.
                this.textBox12.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S12Ang * 180 / Math.PI);
            }
        }

        private void rbGainS21Polar_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBox27.Text = "Magnitude";
            this.groupBox26.Text = "Angle [°]";
            if (rbGainS21Polar.Checked)
            {
                // Labels (groupBox) für Eingabe zuweisen
                this.textBox11.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S21Mag);
                // S21 also comes as magnitude and radian angle, and is shown here as magnitude and
                // degrees.
                this.textBox10.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S21Ang * 180 / Math.PI);
            }
        }

        private void rbGainS21Carth_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBox27.Text = "Re";
            this.groupBox26.Text = "Im";
            if (rbGainS21Carth.Checked)
            {
                // Labels (groupBox) für Eingabe zuweisen
                this.textBox11.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S21Mag * (float)Math.Cos(SmithGlobals.SelectedDataForNoiseCircles.S21Ang));
                // Multiplying the magnitude by the float-cast cosine and sine of the angle gives
                // the Cartesian S21.
                this.textBox10.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S21Mag * (float)Math.Sin(SmithGlobals.SelectedDataForNoiseCircles.S21Ang));
            }
        }

        private void rbGainS21dB_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBox27.Text = "[dB]";
            this.groupBox26.Text = "Angle [°]";
            if (rbGainS21dB.Checked)
            {
                // Labels (groupBox) für Eingabe zuweisen
                this.textBox11.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 20 * Math.Log10(SmithGlobals.SelectedDataForNoiseCircles.S21Mag));
                // Example: an S21 magnitude of 2 gives 6.021 dB.
                this.textBox10.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S21Ang * 180 / Math.PI);
            }
        }

        private void rbGainS22Polar_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBox24.Text = "Magnitude";
            this.groupBox23.Text = "Angle [°]";
            if (rbGainS22Polar.Checked)
            {
                // Labels (groupBox) für Eingabe zuweisen
                this.textBox9.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Sqrt(Math.Pow(SmithGlobals.SelectedDataForNoiseCircles.S22Imag, 2) + Math.Pow((SmithGlobals.SelectedDataForNoiseCircles.S22Real), 2)));
                // S22 follows the same real/imaginary-to-polar conversion as S11, with the angle
                // between −180° and 180°.
                this.textBox8.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", (180 / Math.PI) * Math.Atan2(SmithGlobals.SelectedDataForNoiseCircles.S22Imag, SmithGlobals.SelectedDataForNoiseCircles.S22Real));
            }
        }

        private void rbGainS22Carth_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBox24.Text = "Re";
            this.groupBox23.Text = "Im";
            if (rbGainS22Carth.Checked)
            {
                // Labels (groupBox) für Eingabe zuweisen
                this.textBox9.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S22Real);
                // In the Cartesian view the stored parts are shown unchanged.
                this.textBox8.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S22Imag);
            }
        }

        private void rbGainS22dB_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBox24.Text = "[dB]";
            this.groupBox23.Text = "Angle [°]";
            if (rbGainS22dB.Checked)
            {
                // Labels (groupBox) für Eingabe zuweisen
                double _MGain = Math.Sqrt(Math.Pow(SmithGlobals.SelectedDataForNoiseCircles.S22Real, 2) + Math.Pow(SmithGlobals.SelectedDataForNoiseCircles.S22Imag, 2));
                // Unlike the S11 dB handler, the magnitude and angle are kept in double precision
                // here.
                double _MAngle = Math.Atan2(SmithGlobals.SelectedDataForNoiseCircles.S22Imag, SmithGlobals.SelectedDataForNoiseCircles.S22Real);
                // A zero S22 magnitude gives negative infinity in dB.
                this.textBox9.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 20 * Math.Log10(_MGain));
                this.textBox8.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", _MAngle * 180 / Math.PI);
            }
        }
        #endregion


        #region Events for Switching between Polar and Carthesian
        /// <summary>
        /// Look on Switching between the Polar and Carthesian, also switching between Im and Re as well as Geade and dB in textboxes. 
        /// Behaviour only applied to S-Parameterinput textboxes.
        /// In this case it applies to the Stability Circles. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbStabilityS11Polar_CheckedChanged(object sender, EventArgs e)
        {
            // The stability tab fills textBox1 and textBox2 with S11, using the same conversions
            // as the gain tab.
            this.gBS11Magnitude.Text = "Magnitude";
            this.gBS11Angle.Text = "Angle [°]";
            if (rbStabilityS11Polar.Checked)
            {
                // Labels (groupBox) für Eingabe zuweisen
                this.textBox1.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Sqrt(Math.Pow(SmithGlobals.SelectedDataForNoiseCircles.S11Imag, 2) + Math.Pow(SmithGlobals.SelectedDataForNoiseCircles.S11Real, 2)));
                // The angle is shown in degrees between −180° and 180°.
                this.textBox2.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", (180 / Math.PI) * Math.Atan2(SmithGlobals.SelectedDataForNoiseCircles.S11Imag, SmithGlobals.SelectedDataForNoiseCircles.S11Real));
            }
        }

        private void rbS11StabilityCarth_CheckedChanged(object sender, EventArgs e)
        {
            this.gBS11Magnitude.Text = "Re";
            this.gBS11Angle.Text = "Im";
            if (rbS11StabilityCarth.Checked)
            {
                // Labels (groupBox) für Eingabe zuweisen
                this.textBox1.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S11Real);
                this.textBox2.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S11Imag);
            }
        }

        private void rbStabilityS11dB_CheckedChanged(object sender, EventArgs e)
        {
            this.gBS11Magnitude.Text = "[dB]";
            this.gBS11Angle.Text = "Angle [°]";// Label Angle wird umgewandelt in dB-Angle
            if (rbStabilityS11dB.Checked)
            {

                // The magnitude √(Re² + Im²) is converted to dB by the formatting line below.
                double _MGain = Math.Sqrt(Math.Pow(SmithGlobals.SelectedDataForNoiseCircles.S11Real, 2) + Math.Pow(SmithGlobals.SelectedDataForNoiseCircles.S11Imag, 2));
                // Labels (groupBox) für Eingabe zuweisen
                double _MAngle = Math.Atan2(SmithGlobals.SelectedDataForNoiseCircles.S11Imag, SmithGlobals.SelectedDataForNoiseCircles.S11Real);
                this.textBox1.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 20 * Math.Log10(_MGain));
                this.textBox2.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", _MAngle * 180 / Math.PI);
            }
        }

        private void rbStabilityS12dB_CheckedChanged(object sender, EventArgs e)
        {
            this.gBS12Magnitude.Text = "[dB]";
            this.gBS12Angle.Text = "Angle [°]";
            if (rbStabilityS12dB.Checked)
            {
                // Labels (groupBox) für Eingabe zuweisen
                this.textBox4.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 20 * Math.Log10(SmithGlobals.SelectedDataForNoiseCircles.S12Mag));
                // textBox4 and textBox3 hold S12 on the stability tab. Its angle is stored in
                // radians.
                this.textBox3.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S12Ang * 180 / Math.PI);
            }
        }

        private void rbStabilityS12Polar_CheckedChanged(object sender, EventArgs e)
        {
            this.gBS12Magnitude.Text = "Magnitude";
            this.gBS12Angle.Text = "Angle [°]";
            if (rbStabilityS12Polar.Checked)
            {
                // Labels (groupBox) für Eingabe zuweisen
                this.textBox4.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S12Mag);
                // The polar view shows the stored S12 magnitude unchanged.
                this.textBox3.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S12Ang * 180 / Math.PI);
            }
        }

        private void FrmCircles_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The position is saved only for a normal-sized window, so a minimized or maximized
            // state does not overwrite the stored position.
            if (this.WindowState == FormWindowState.Normal)
            {
                // Save is needed to persist the location to user settings for the next run.
                Smith_Chart.Settings.Default.LocationCirclesForm = this.Location;
                Smith_Chart.Settings.Default.Save();
            }
        }

        private void rbStabilityS12Carthesian_CheckedChanged(object sender, EventArgs e)
        {
            this.gBS12Magnitude.Text = "Re";
            this.gBS12Angle.Text = "Im";
            if (rbStabilityS12Carthesian.Checked)
            {
                // Labels (groupBox) für Eingabe zuweisen
                this.textBox4.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S12Mag * (float)Math.Cos(SmithGlobals.SelectedDataForNoiseCircles.S12Ang));
                // The Cartesian S12 for the stability tab is rebuilt from magnitude and radian
                // angle.
                this.textBox3.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S12Mag * (float)Math.Sin(SmithGlobals.SelectedDataForNoiseCircles.S12Ang));
            }
        }

        private void rbStabilityS21Polar_CheckedChanged(object sender, EventArgs e)
        {
            this.gBS21Magnitude.Text = "Magnitude";
            this.gBS21Angle.Text = "Angle [°]";
            if (rbStabilityS21Polar.Checked)
            {
                // Labels (groupBox) für Eingabe zuweisen
                this.textBox6.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S21Mag);
                // textBox6 and textBox5 hold S21 on the stability tab. The radian angle is shown
                // in degrees.
                this.textBox5.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S21Ang * 180 / Math.PI);
            }
        }
        #endregion
        #endregion
    }
}
