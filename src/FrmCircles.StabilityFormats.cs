using System.Windows.Forms;

namespace SmithChart
{
    public partial class FrmCircles : Form
    {
        /// <summary>
        /// Wählt die Anzeige der Stabilitätskreise in kartesischen Koordinaten als Re/Im-Anteil 
        /// der S22 Parameters aus bzw. in Polarkoordinaten als Magnitude/Winkelwert [°] der 
        /// S22 Parameters aus.
        /// </summary>
        private void rbStabilityS22Carth_CheckedChanged(object sender, System.EventArgs e)
        {
            // The group captions change on both check and uncheck, because each radio button in a
            // group raises CheckedChanged, but the values are rewritten only by the button that
            // became checked.
            gBS22Magnitude.Text = "Re";
            gBS22Angle.Text = "Im";
            if (rbStabilityS22Carth.Checked)
            {
                // Values are formatted with the current culture, so the decimal separator matches
                // what the user types back in.
                Magnitude.Text = SmithGlobals.SelectedDataForNoiseCircles.S22Real.ToString("0.000",
                    System.Globalization.CultureInfo.CurrentCulture);
                textBox7.Text = SmithGlobals.SelectedDataForNoiseCircles.S22Imag.ToString("0.000",
                    System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        private void rbStabilityS21Carth_CheckedChanged(object sender, System.EventArgs e)
        {
            gBS21Magnitude.Text = "Re";
            gBS21Angle.Text = "Im";
            if (rbStabilityS21Carth.Checked)
            {
                // The Cartesian view derives Re and Im from the stored magnitude and angle, with
                // the angle taken as radians: for example, magnitude 2 at angle PI/2 shows Re
                // 0.000 and Im 2.000.
                textBox6.Text = (SmithGlobals.SelectedDataForNoiseCircles.S21Mag *
                    (float)System.Math.Cos(SmithGlobals.SelectedDataForNoiseCircles.S21Ang)).ToString("0.000",
                    System.Globalization.CultureInfo.CurrentCulture);
                textBox5.Text = (SmithGlobals.SelectedDataForNoiseCircles.S21Mag *
                    (float)System.Math.Sin(SmithGlobals.SelectedDataForNoiseCircles.S21Ang)).ToString("0.000",
                    System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        private void rbStabilityS21dB_CheckedChanged(object sender, System.EventArgs e)
        {
            gBS21Magnitude.Text = "[dB]";
            gBS21Angle.Text = "Angle [°]";
            if (rbStabilityS21dB.Checked)
            {
                // S21Ang is treated as radians here (it is converted to degrees below); the dB
                // value is taken from the stored magnitude alone.
                textBox6.Text = (20.0 * System.Math.Log10(SmithGlobals.SelectedDataForNoiseCircles.S21Mag)).ToString("0.000",
                    System.Globalization.CultureInfo.CurrentCulture);
                textBox5.Text = (SmithGlobals.SelectedDataForNoiseCircles.S21Ang / System.Math.PI * 180.0).ToString("0.000",
                    System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        private void rbStabilityS22Polar_CheckedChanged(object sender, System.EventArgs e)
        {
            gBS22Magnitude.Text = "Magnitude";
            gBS22Angle.Text = "Angle [°]";
            if (rbStabilityS22Polar.Checked)
            {
                Magnitude.Text = System.Math.Sqrt((System.Math.Pow(SmithGlobals.SelectedDataForNoiseCircles.S22Imag, 2) +
                    System.Math.Pow(SmithGlobals.SelectedDataForNoiseCircles.S22Real, 2))).ToString("0.000",
                    System.Globalization.CultureInfo.CurrentCulture);
                // 180/PI turns the Atan2 result from radians into degrees in the range -180 to 180.
                textBox7.Text = (180 / System.Math.PI * System.Math.Atan2(SmithGlobals.SelectedDataForNoiseCircles.S22Imag,
                    SmithGlobals.SelectedDataForNoiseCircles.S22Real)).ToString("0.000",
                    System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        private void rbStabilityS22dB_CheckedChanged(object sender, System.EventArgs e)
        {
            gBS22Magnitude.Text = "[dB]";
            gBS22Angle.Text = "Angle [°]";
            if (rbStabilityS22dB.Checked)
            {
                double value = System.Math.Sqrt((System.Math.Pow(SmithGlobals.SelectedDataForNoiseCircles.S22Real, 2) +
                    System.Math.Pow(SmithGlobals.SelectedDataForNoiseCircles.S22Imag, 2)));
                double tmp = System.Math.Atan2(SmithGlobals.SelectedDataForNoiseCircles.S22Imag,
                    SmithGlobals.SelectedDataForNoiseCircles.S22Real);
                // tmp comes from Atan2 in radians; the dB value is taken from the magnitude alone,
                // as in the S21 dB handler.
                Magnitude.Text = (20.0 * System.Math.Log10(value)).ToString("0.000",
                    System.Globalization.CultureInfo.CurrentCulture);
                textBox7.Text = (tmp / System.Math.PI * 180.0).ToString("0.000",
                    System.Globalization.CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Wählt die normalisierte Anzeige bzw. nicht normalisierte Anzeige (Ohm) der Impedanzen im 
        /// Untermenü "Noise-Stability-Circles" aus.
        /// </summary>
        private void btnNormalized_CheckedChanged(object sender, System.EventArgs e)
        {
            // Both handlers write the same flag, so the last event raised decides its value; with
            // the two buttons in one group, both settle on the same result.
            if (this.btnNormalized.Checked)
                SmithGlobals.Normalized = true;
            else
                SmithGlobals.Normalized = false;
        }
        private void btnNotNormalized_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.btnNotNormalized.Checked)
                SmithGlobals.Normalized = false;
            else
                SmithGlobals.Normalized = true;
        }

        /// <summary>
        /// Behandelt einen Verlust des Eingabefokus. Parst den eingegebenen Wert und blockiert den Fokusverlust, 
        /// falls die Eingabe ungültig ist. Andernfalls werden die Werte neu berechnet.
        /// </summary>
        private void textBox1_Leave(object sender, System.EventArgs e)
        {
            TextBox tb = sender as TextBox;
            double value = 0.0;
            System.Globalization.NumberStyles style = new System.Globalization.NumberStyles();
            // Only a sign and a decimal point are accepted, so thousands separators, exponents and
            // surrounding whitespace are rejected.
            style = System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint;
            if (!GlobalFunctions.CheckKomma(tb.Text, out value, style))
            {
                // Moving the focus back keeps the user in the box until the entry parses, and the
                // circles are not recalculated from invalid input.
                tb.Focus();
                return;
            }
            else RecalculateValues();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
