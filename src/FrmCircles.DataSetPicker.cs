/*
 * Runs when button9 is clicked: it opens an S-parameter picker dialog and, if the user confirms
 * with Yes, copies the chosen data set's frequency and S11, S12, S21 and S22 values into this
 * form's input boxes, using the notation named by SmithGlobals.Format (DB, RI or MA). S11 and S22
 * arrive as real/imaginary pairs, while S12 and S21 arrive as a magnitude and an angle in radians,
 * so each branch converts them differently. Every value is written twice, once to each of two
 * parallel sets of text boxes, and the matching rbGain and rbStability radio buttons are set to
 * agree with the format. Whatever the dialog result, RecalculateValues runs afterwards and
 * CircleFileGain is set before the dialog is disposed.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace SmithChart
{
    public partial class FrmCircles : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reads its data from shared state (SmithGlobals.SelectedDataForNoiseCircles, SPlotFile)
        /// that the dialog is expected to have set, not from the dialog object itself.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            FrmSParameters FrmSParameters = new FrmSParameters(0);
            // ShowDialog blocks until the picker closes, so DialogResult is final when it is
            // checked on the next line.
            FrmSParameters.ShowDialog();
            // Only a Yes result fills the fields; any other result skips straight to
            // RecalculateValues and leaves the boxes as they were.
            if (FrmSParameters.DialogResult == System.Windows.Forms.DialogResult.Yes)
            {
                // Repaints this form after the modal dialog has closed over it.
                Refresh();
                // A selected data set and an open file are both required; if either is missing,
                // only the two frequency boxes are reset to the default frequency in the else
                // branch.
                if (SmithGlobals.SelectedDataForNoiseCircles != null && SPlotFile.SPlotFileOpen)
                {
                    // FreqUnit picks the unit suffix: 0, 3, 6 and 9 give Hz, kHz, MHz and GHz, and
                    // Freq is printed as stored with no scaling, so Freq 2.4 with FreqUnit 9 shows
                    // "2.4GHz"; any other FreqUnit leaves the box unchanged.
                    switch (SPlotFile.FreqUnit)
                    {
                        case 0:
                            textBoxFrequency.Text = string.Format(CultureInfo.CurrentCulture, "{0}Hz", SmithGlobals.SelectedDataForNoiseCircles.Freq);
                            break;
                        case 3:
                            textBoxFrequency.Text = string.Format(CultureInfo.CurrentCulture, "{0}kHz", SmithGlobals.SelectedDataForNoiseCircles.Freq);
                            break;
                        case 6:
                            textBoxFrequency.Text = string.Format(CultureInfo.CurrentCulture, "{0}MHz", SmithGlobals.SelectedDataForNoiseCircles.Freq);
                            break;
                        case 9:
                            textBoxFrequency.Text = string.Format(CultureInfo.CurrentCulture, "{0}GHz", SmithGlobals.SelectedDataForNoiseCircles.Freq);
                            break;
                    }

                    // Same unit mapping, applied to the second frequency box so both sets show the
                    // same frequency.
                    switch (SPlotFile.FreqUnit)
                    {
                        case 0:
                            textBoxFrequency2.Text = string.Format(CultureInfo.CurrentCulture, "{0}Hz", SmithGlobals.SelectedDataForNoiseCircles.Freq);
                            break;
                        case 3:
                            textBoxFrequency2.Text = string.Format(CultureInfo.CurrentCulture, "{0}kHz", SmithGlobals.SelectedDataForNoiseCircles.Freq);
                            break;
                        case 6:
                            textBoxFrequency2.Text = string.Format(CultureInfo.CurrentCulture, "{0}MHz", SmithGlobals.SelectedDataForNoiseCircles.Freq);
                            break;
                        case 9:
                            textBoxFrequency2.Text = string.Format(CultureInfo.CurrentCulture, "{0}GHz", SmithGlobals.SelectedDataForNoiseCircles.Freq);
                            break;
                    }

                    // The comparison is case-sensitive, so only the exact strings DB, RI and MA
                    // select a notation; any other value leaves both the radio buttons and the
                    // text boxes untouched, but the Exist flags below are still set.
                    if (SmithGlobals.Format.Equals("DB", StringComparison.CurrentCulture))
                    {
                        rbGainS11dB.Checked = true;
                        rbGainS21dB.Checked = true;
                        rbGainS12dB.Checked = true;
                        rbGainS22dB.Checked = true;
                        rbStabilityS11dB.Checked = true;
                        rbStabilityS21dB.Checked = true;
                        rbStabilityS12dB.Checked = true;
                        rbStabilityS22dB.Checked = true;
                    }
                    else if (SmithGlobals.Format.Equals("RI", StringComparison.CurrentCulture))
                    {
                        rbGainS11Carth.Checked = true;
                        rbGainS21Carth.Checked = true;
                        rbGainS12Carth.Checked = true;
                        rbGainS22Carth.Checked = true;
                        rbS11StabilityCarth.Checked = true;
                        rbStabilityS21Carth.Checked = true;
                        rbStabilityS12Carthesian.Checked = true;
                        rbStabilityS22Carth.Checked = true;
                    }
                    else if (SmithGlobals.Format.Equals("MA", StringComparison.CurrentCulture))
                    {
                        rbGainS11Polar.Checked = true;
                        rbGainS21Polar.Checked = true;
                        rbGainS12Polar.Checked = true;
                        rbGainS22Polar.Checked = true;
                        rbStabilityS11Polar.Checked = true;
                        rbStabilityS12Polar.Checked = true;
                        rbStabilityS21Polar.Checked = true;
                        rbStabilityS22Polar.Checked = true;
                    }

                    // MA branch: for S11 and S22 the magnitude is sqrt(re² + im²) and the angle is
                    // Atan2 converted to degrees, so S11 = 0.3 + 0.4j gives 0.500 and 53.130.
                    if (SmithGlobals.Format.Equals("MA", StringComparison.CurrentCulture))
                    {
                        textBox15.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Sqrt(Math.Pow(SmithGlobals.SelectedDataForNoiseCircles.S11Imag, 2) + Math.Pow(SmithGlobals.SelectedDataForNoiseCircles.S11Real, 2)));
                        textBox14.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 180 / Math.PI * Math.Atan2(SmithGlobals.SelectedDataForNoiseCircles.S11Imag, SmithGlobals.SelectedDataForNoiseCircles.S11Real));
                        // S12Mag is printed with plain ToString, so unlike the formatted
                        // neighbours it is not rounded to three decimals; its angle is converted
                        // from radians to degrees.
                        textBox13.Text = SmithGlobals.SelectedDataForNoiseCircles.S12Mag.ToString(CultureInfo.CurrentCulture);
                        textBox12.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 180 / Math.PI * SmithGlobals.SelectedDataForNoiseCircles.S12Ang);
                        textBox11.Text = SmithGlobals.SelectedDataForNoiseCircles.S21Mag.ToString(CultureInfo.CurrentCulture);
                        textBox10.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 180 / Math.PI * SmithGlobals.SelectedDataForNoiseCircles.S21Ang);
                        textBox9.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Sqrt(Math.Pow(SmithGlobals.SelectedDataForNoiseCircles.S22Imag, 2) + Math.Pow(SmithGlobals.SelectedDataForNoiseCircles.S22Real, 2)));
                        textBox8.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 180 / Math.PI * Math.Atan2(SmithGlobals.SelectedDataForNoiseCircles.S22Imag, SmithGlobals.SelectedDataForNoiseCircles.S22Real));

                        // Repeats the same values for the second set of boxes, using explicit
                        // products instead of Math.Pow, which gives the same magnitude.
                        textBox1.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Sqrt((SmithGlobals.SelectedDataForNoiseCircles.S11Imag * SmithGlobals.SelectedDataForNoiseCircles.S11Imag) + (SmithGlobals.SelectedDataForNoiseCircles.S11Real * SmithGlobals.SelectedDataForNoiseCircles.S11Real)));
                        textBox2.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 180 / Math.PI * Math.Atan2(SmithGlobals.SelectedDataForNoiseCircles.S11Imag, SmithGlobals.SelectedDataForNoiseCircles.S11Real));
                        textBox4.Text = SmithGlobals.SelectedDataForNoiseCircles.S12Mag.ToString(CultureInfo.CurrentCulture);
                        textBox3.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 180 / Math.PI * SmithGlobals.SelectedDataForNoiseCircles.S12Ang);
                        textBox6.Text = SmithGlobals.SelectedDataForNoiseCircles.S21Mag.ToString(CultureInfo.CurrentCulture);
                        textBox5.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 180 / Math.PI * SmithGlobals.SelectedDataForNoiseCircles.S21Ang);
                        Magnitude.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Sqrt((SmithGlobals.SelectedDataForNoiseCircles.S22Imag * SmithGlobals.SelectedDataForNoiseCircles.S22Imag) + (SmithGlobals.SelectedDataForNoiseCircles.S22Real * SmithGlobals.SelectedDataForNoiseCircles.S22Real)));
                        textBox7.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 180 / Math.PI * Math.Atan2(SmithGlobals.SelectedDataForNoiseCircles.S22Imag, SmithGlobals.SelectedDataForNoiseCircles.S22Real));
                    }
                    else if (SmithGlobals.Format.Equals("DB", StringComparison.CurrentCulture))
                    {
                        //MAG-Value to be calculated
                        double Mag1;
                        double Mag2;
                        double Mag3;
                        double Mag4;
                        // Angle2 and Angle4 are in radians; Mag2 and Mag4 turn them into degrees.
                        double Magnitude1 = Math.Sqrt((SmithGlobals.SelectedDataForNoiseCircles.S11Real * SmithGlobals.SelectedDataForNoiseCircles.S11Real) + (SmithGlobals.SelectedDataForNoiseCircles.S11Imag * SmithGlobals.SelectedDataForNoiseCircles.S11Imag));
                        double Angle2 = Math.Atan2(SmithGlobals.SelectedDataForNoiseCircles.S11Imag, SmithGlobals.SelectedDataForNoiseCircles.S11Real);
                        double Magnitude3 = Math.Sqrt((SmithGlobals.SelectedDataForNoiseCircles.S22Real * SmithGlobals.SelectedDataForNoiseCircles.S22Real) + (SmithGlobals.SelectedDataForNoiseCircles.S22Imag * SmithGlobals.SelectedDataForNoiseCircles.S22Imag));
                        double Angle4 = Math.Atan2(SmithGlobals.SelectedDataForNoiseCircles.S22Imag, SmithGlobals.SelectedDataForNoiseCircles.S22Real);
                        // dB value is 20·log10 of the linear magnitude, so 0.5 becomes -6.021; a
                        // zero magnitude makes Math.Log10 return negative infinity.
                        Mag1 = 20 * Math.Log10(Magnitude1);
                        Mag2 = Angle2 / Math.PI * 180;
                        Mag3 = 20 * Math.Log10(Magnitude3);
                        Mag4 = Angle4 / Math.PI * 180;
                        // S12 and S21 already hold a linear magnitude, so they go straight into
                        // 20·log10, e.g. S12Mag 0.1 gives -20.000, and their radian angles are
                        // turned into degrees.
                        textBox13.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", (20 * Math.Log10(SmithGlobals.SelectedDataForNoiseCircles.S12Mag)));
                        textBox12.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S12Ang / Math.PI * 180);
                        textBox4.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", (20 * Math.Log10(SmithGlobals.SelectedDataForNoiseCircles.S12Mag)));
                        textBox3.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S12Ang / Math.PI * 180);
                        textBox11.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", (20 * Math.Log10(SmithGlobals.SelectedDataForNoiseCircles.S21Mag)));
                        textBox10.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S21Ang / Math.PI * 180);
                        textBox6.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", (20 * Math.Log10(SmithGlobals.SelectedDataForNoiseCircles.S21Mag)));
                        textBox5.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S21Ang / Math.PI * 180);
                        // The precomputed S11 and S22 dB values and degree angles are written to
                        // both sets of boxes so the two stay identical.
                        textBox15.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Mag1);
                        textBox14.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Mag2);
                        textBox1.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Mag1);
                        textBox2.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Mag2);
                        textBox9.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Mag3);
                        textBox8.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Mag4);
                        Magnitude.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Mag3);
                        textBox7.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Mag4);
                    }
                    else if (SmithGlobals.Format.Equals("RI", StringComparison.CurrentCulture))
                    {
                        // RI branch: S11 and S22 are already real/imaginary, so they are printed
                        // as stored, rounded to three decimals.
                        textBox15.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S11Real);
                        textBox14.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S11Imag);
                        textBox1.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S11Real);
                        textBox2.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S11Imag);
                        // S21 is converted from polar form as re = mag·cos(ang) and im =
                        // mag·sin(ang), so S21Mag 2 with angle π/2 gives 0.000 and 2.000.
                        textBox11.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", (SmithGlobals.SelectedDataForNoiseCircles.S21Mag * Math.Cos(SmithGlobals.SelectedDataForNoiseCircles.S21Ang)));
                        textBox10.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", (SmithGlobals.SelectedDataForNoiseCircles.S21Mag * Math.Sin(SmithGlobals.SelectedDataForNoiseCircles.S21Ang)));
                        textBox6.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", (SmithGlobals.SelectedDataForNoiseCircles.S21Mag * Math.Cos(SmithGlobals.SelectedDataForNoiseCircles.S21Ang)));
                        textBox5.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", (SmithGlobals.SelectedDataForNoiseCircles.S21Mag * Math.Sin(SmithGlobals.SelectedDataForNoiseCircles.S21Ang)));
                        // S12 uses the same polar-to-rectangular conversion as S21.
                        textBox13.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", (SmithGlobals.SelectedDataForNoiseCircles.S12Mag * Math.Cos(SmithGlobals.SelectedDataForNoiseCircles.S12Ang)));
                        textBox12.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", (SmithGlobals.SelectedDataForNoiseCircles.S12Mag * Math.Sin(SmithGlobals.SelectedDataForNoiseCircles.S12Ang)));
                        textBox4.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", (SmithGlobals.SelectedDataForNoiseCircles.S12Mag * Math.Cos(SmithGlobals.SelectedDataForNoiseCircles.S12Ang)));
                        textBox3.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", (SmithGlobals.SelectedDataForNoiseCircles.S12Mag * Math.Sin(SmithGlobals.SelectedDataForNoiseCircles.S12Ang)));
                        textBox9.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S22Real);
                        textBox8.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S22Imag);
                        Magnitude.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S22Real);
                        textBox7.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S22Imag);
                    }

                    // Marks all four parameters as present whenever the data check passed, even if
                    // no format branch matched.
                    SPara.S11Exist = true;
                    SPara.S12Exist = true;
                    SPara.S21Exist = true;
                    SPara.S22Exist = true;
                }
                else
                {
                    // Fallback when no data set or file is available: the default frequency from
                    // settings is formatted with SmithMath.FloatToString and written to both
                    // frequency boxes, while the S-parameter boxes keep their old contents.
                    textBoxFrequency.Text = string.Format(CultureInfo.CurrentCulture, "{0}", SmithMath.FloatToString(Smith_Chart.Settings.Default.DefaultFrequency, 3, "Hz"));
                    textBoxFrequency2.Text = string.Format(CultureInfo.CurrentCulture, "{0}", SmithMath.FloatToString(Smith_Chart.Settings.Default.DefaultFrequency, 3, "Hz"));
                }
            }
            // Runs for every dialog result, including a cancelled pick, so dependent values are
            // always refreshed from the boxes' current contents.
            RecalculateValues();
            // The flag is set unconditionally, whether or not any data was loaded.
            SmithGlobals.CircleFileGain = true;
            // A form shown with ShowDialog is not disposed when it closes, so it is released here,
            // after its DialogResult has already been read.
            FrmSParameters.Dispose();
        }
    }
}
