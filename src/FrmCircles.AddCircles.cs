/*
 * Adds stability and noise circles to the chart from values entered on the circles form, and fills
 * the form's controls when it loads. The stability handler turns four S-parameters from polar,
 * cartesian or dB entry into real and imaginary parts. It then derives a circle center, radius,
 * stable-side code and K factor, and appends a Stability record to CArrayList.Stability. The noise
 * handler range-checks the noise inputs and appends a Noise record to CArrayList.Noise. Both
 * handlers end by handing their list to the overview callback, flagging the chart as unsaved and
 * raising the update event, while the load handler restores remembered noise values and mode flags
 * and calls InitGainCircles to show the S-parameters with K and maximum gain.
 */
using Smith_Chart;
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SmithChart
{
	public partial class FrmCircles : Form
	{
		/// <summary>
		/// Builds one stability circle from the S-parameters typed on the form. Each parameter's
		/// pair of boxes is read according to its radio group, and the results land in the s..Temp
		/// fields, which InitGainCircles later reads back for display.
		/// </summary>
		private void button16_Click(object sender, EventArgs e)
		{
			// A zero entry is replaced by 0.000001 before any math reads it. For example, a polar
			// S21 magnitude of 0 becomes 1e-6 instead of zeroing |S12·S21| in the K denominator.
			if (Convert.ToDouble(textBox1.Text, NumberFormatInfo.InvariantInfo) == 0.0)
			{
				textBox1.Text = 0.000001.ToString(CultureInfo.CurrentCulture);
			}
			if (Convert.ToDouble(textBox2.Text, NumberFormatInfo.InvariantInfo) == 0.0)
			{
				textBox2.Text = 0.000001.ToString(CultureInfo.CurrentCulture);
			}
			if (Convert.ToDouble(textBox3.Text, NumberFormatInfo.InvariantInfo) == 0.0)
			{
				textBox3.Text = 0.000001.ToString(CultureInfo.CurrentCulture);
			}
			if (Convert.ToDouble(textBox4.Text, NumberFormatInfo.InvariantInfo) == 0.0)
			{
				textBox4.Text = 0.000001.ToString(CultureInfo.CurrentCulture);
			}
			if (Convert.ToDouble(textBox5.Text, NumberFormatInfo.InvariantInfo) == 0.0)
			{
				textBox5.Text = 0.000001.ToString(CultureInfo.CurrentCulture);
			}
			if (Convert.ToDouble(textBox6.Text, NumberFormatInfo.InvariantInfo) == 0.0)
			{
				textBox6.Text = 0.000001.ToString(CultureInfo.CurrentCulture);
			}
			if (Convert.ToDouble(textBox7.Text, NumberFormatInfo.InvariantInfo) == 0.0)
			{
				textBox7.Text = 0.000001.ToString(CultureInfo.CurrentCulture);
			}
			if (Convert.ToDouble(Magnitude.Text, NumberFormatInfo.InvariantInfo) == 0.0)
			{
				Magnitude.Text = 0.000001.ToString(CultureInfo.CurrentCulture);
			}
			// The error message shows that type 0 means no plane has been chosen yet. Type 1
			// selects the input-plane formulas below, and any other value selects the output-plane
			// formulas.
			if (SmithGlobals.StabilityType == 0)
			{
				MessageBox.Show(Settings.Default.MessageSelectInputOrOutputPlaneBeforeDrawing, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			SmithGlobals.INextSParaTyp = 16;
			// If no radio button in a group is checked, that parameter's Temp values keep whatever
			// an earlier click left in them.
			if (rbStabilityS11Polar.Checked)
			{
				// In polar entry, textBox1 holds the magnitude and textBox2 the angle in degrees.
				// For example, 0.5 at 90° gives re ≈ 0 and im = 0.5.
				s11reTemp = Convert.ToDouble(textBox1.Text, NumberFormatInfo.InvariantInfo) * Math.Cos(Convert.ToDouble(textBox2.Text, NumberFormatInfo.InvariantInfo) / 360.0 * 2.0 * Math.PI);
				s11imTemp = Convert.ToDouble(textBox1.Text, NumberFormatInfo.InvariantInfo) * Math.Sin(Convert.ToDouble(textBox2.Text, NumberFormatInfo.InvariantInfo) / 360.0 * 2.0 * Math.PI);
			}
			else if (rbS11StabilityCarth.Checked)
			{
				s11reTemp = Convert.ToDouble(textBox1.Text, NumberFormatInfo.InvariantInfo);
				s11imTemp = Convert.ToDouble(textBox2.Text, NumberFormatInfo.InvariantInfo);
			}
			else if (rbStabilityS11dB.Checked)
			{
				// dB entry turns the magnitude into 10^(dB/20) and then splits it by the angle as
				// in the polar case. For example, −6 dB gives about 0.501.
				s11reTemp = (float)Math.Pow(10.0, Convert.ToDouble(textBox1.Text, NumberFormatInfo.InvariantInfo) / 20.0) * Math.Cos(2 * Math.PI * Convert.ToDouble(textBox2.Text, NumberFormatInfo.InvariantInfo) / 360.0);
				s11imTemp = (float)Math.Pow(10.0, Convert.ToDouble(textBox1.Text, NumberFormatInfo.InvariantInfo) / 20.0) * Math.Sin(2 * Math.PI * Convert.ToDouble(textBox2.Text, NumberFormatInfo.InvariantInfo) / 360.0);
			}
			if (rbStabilityS12Polar.Checked)
			{
				// For S12, S21 and S22 the magnitude or real part comes from textBox4, textBox6
				// and Magnitude. The angle or imaginary part comes from textBox3, textBox5 and
				// textBox7.
				s12reTemp = Convert.ToDouble(textBox4.Text, NumberFormatInfo.InvariantInfo) * Math.Cos(Convert.ToDouble(textBox3.Text, NumberFormatInfo.InvariantInfo) / 360.0 * 2.0 * Math.PI);
				s12imTemp = Convert.ToDouble(textBox4.Text, NumberFormatInfo.InvariantInfo) * Math.Sin(Convert.ToDouble(textBox3.Text, NumberFormatInfo.InvariantInfo) / 360.0 * 2.0 * Math.PI);
			}
			else if (rbStabilityS12Carthesian.Checked)
			{
				s12reTemp = Convert.ToDouble(textBox4.Text, NumberFormatInfo.InvariantInfo);
				s12imTemp = Convert.ToDouble(textBox3.Text, NumberFormatInfo.InvariantInfo);
			}
			else if (rbStabilityS12dB.Checked)
			{
				s12reTemp = Math.Pow(10.0, Convert.ToDouble(textBox4.Text, NumberFormatInfo.InvariantInfo) / 20.0) * Math.Cos(2 * Math.PI * Convert.ToDouble(textBox3.Text, NumberFormatInfo.InvariantInfo) / 360.0);
				s12imTemp = Math.Pow(10.0, Convert.ToDouble(textBox4.Text, NumberFormatInfo.InvariantInfo) / 20.0) * Math.Sin(2 * Math.PI * Convert.ToDouble(textBox3.Text, NumberFormatInfo.InvariantInfo) / 360.0);
			}
			if (rbStabilityS21Polar.Checked)
			{
				s21reTemp = Convert.ToDouble(textBox6.Text, NumberFormatInfo.InvariantInfo) * Math.Cos(Convert.ToDouble(textBox5.Text, NumberFormatInfo.InvariantInfo) / 360.0 * 2.0 * Math.PI);
				s21imTemp = Convert.ToDouble(textBox6.Text, NumberFormatInfo.InvariantInfo) * Math.Sin(Convert.ToDouble(textBox5.Text, NumberFormatInfo.InvariantInfo) / 360.0 * 2.0 * Math.PI);
			}
			else if (rbStabilityS21Carth.Checked)
			{
				s21reTemp = Convert.ToDouble(textBox6.Text, NumberFormatInfo.InvariantInfo);
				s21imTemp = Convert.ToDouble(textBox5.Text, NumberFormatInfo.InvariantInfo);
			}
			else if (rbStabilityS21dB.Checked)
			{
				s21reTemp = Math.Pow(10.0, Convert.ToDouble(textBox6.Text, NumberFormatInfo.InvariantInfo) / 20.0) * Math.Cos(2 * Math.PI * Convert.ToDouble(textBox5.Text, NumberFormatInfo.InvariantInfo) / 360.0);
				s21imTemp = Math.Pow(10.0, Convert.ToDouble(textBox6.Text, NumberFormatInfo.InvariantInfo) / 20.0) * Math.Sin(2 * Math.PI * Convert.ToDouble(textBox5.Text, NumberFormatInfo.InvariantInfo) / 360.0);
			}
			if (rbStabilityS22Polar.Checked)
			{
				s22reTemp = Convert.ToDouble(Magnitude.Text, NumberFormatInfo.InvariantInfo) * Math.Cos(Convert.ToDouble(textBox7.Text, NumberFormatInfo.InvariantInfo) / 360.0 * 2.0 * Math.PI);
				s22imTemp = Convert.ToDouble(Magnitude.Text, NumberFormatInfo.InvariantInfo) * Math.Sin(Convert.ToDouble(textBox7.Text, NumberFormatInfo.InvariantInfo) / 360.0 * 2.0 * Math.PI);
			}
			else if (rbStabilityS22Carth.Checked)
			{
				s22reTemp = Convert.ToDouble(Magnitude.Text, NumberFormatInfo.InvariantInfo);
				s22imTemp = Convert.ToDouble(textBox7.Text, NumberFormatInfo.InvariantInfo);
			}
			else if (rbStabilityS22dB.Checked)
			{
				s22reTemp = Math.Pow(10.0, Convert.ToDouble(Magnitude.Text, NumberFormatInfo.InvariantInfo) / 20.0) * Math.Cos(2 * Math.PI * Convert.ToDouble(textBox7.Text, NumberFormatInfo.InvariantInfo) / 360.0);
				s22imTemp = Math.Pow(10.0, Convert.ToDouble(Magnitude.Text, NumberFormatInfo.InvariantInfo) / 20.0) * Math.Sin(2 * Math.PI * Convert.ToDouble(textBox7.Text, NumberFormatInfo.InvariantInfo) / 360.0);
			}

			if (SmithGlobals.INextSParaTyp == 22)
			{
				Gain gain = new Gain();
				s11.x = s11reTemp;
				s11.y = s11imTemp;
				s12.x = s12reTemp;
				s12.y = s12imTemp;
				s21.x = s21reTemp;
				s21.y = s21imTemp;
				s22.x = s22reTemp;
				s22.y = s22imTemp;
				float num;
				if (CComplex.cabs(s12) != 0.0)
				{
					num = (float)((1.0 - Math.Pow(CComplex.cabs(s11), 2.0) - Math.Pow(CComplex.cabs(s22), 2.0) + Math.Pow(CComplex.cabs(CComplex.Determinante(s11, s12, s21, s22)), 2.0)) / (2.0 * CComplex.cabs(CComplex.CMul(s12, s21))));
				}
				else
				{
					num = float.MaxValue;
				}
				gain.K = num;
				if (CComplex.cabs(s12) != 0.0)
				{
					if (num >= 1f)
					{
						gain.Gmax = (float)(10.0 * Math.Log10(CComplex.cabs(CComplex.CDiv(s21, s12)) * (num - Math.Sqrt(num * num - 1f))));
					}
					else
					{
						gain.Gmax = (float)(10.0 * Math.Log10(CComplex.cabs(CComplex.CDiv(s21, s12))));
					}
				}
				else
				{
					gain.Gmax = float.MaxValue;
				}
				gain.S11re = s11reTemp;
				gain.S11im = s11imTemp;
				gain.S12re = s12reTemp;
				gain.S12im = s12imTemp;
				gain.S21re = s21reTemp;
				gain.S21im = s21imTemp;
				gain.S22re = s22reTemp;
				gain.S22im = s22imTemp;
			}
			else
			{
				// Each value is narrowed to float and written both into the record and into the
				// s11..s22 complex fields, which the circle math here and InitGainCircles read.
				Stability stability = new Stability();
				s11.x = stability.S11Re = (float)s11reTemp;
				s11.y = stability.S11Im = (float)s11imTemp;
				s12.x = stability.S12RE = (float)s12reTemp;
				s12.y = stability.S12IM = (float)s12imTemp;
				s21.x = stability.S21RE = (float)s21reTemp;
				s21.y = stability.S21IM = (float)s21imTemp;
				s22.x = stability.S22RE = (float)s22reTemp;
				s22.y = stability.S22IM = (float)s22imTemp;
				if (SmithGlobals.StabilityType == 1)
				{
					stability.Typ = SmithGlobals.StabilityType;
					// For the input plane, center = conj(S11 − Δ·conj(S22)) / (|S11|² − |Δ|²) and
					// radius = |S12·S21| / ||S11|² − |Δ|²|, where Δ is the value returned by
					// CComplex.Determinante.
					center = CComplex.CDiv(CComplex.Conj(CComplex.CSub(s11, CComplex.CMul(CComplex.Determinante(s11, s12, s21, s22), CComplex.Conj(s22)))), Math.Pow(CComplex.cabs(s11), 2.0) - Math.Pow(CComplex.cabs(CComplex.Determinante(s11, s12, s21, s22)), 2.0));
					fRadius = (float)Math.Abs(CComplex.cabs(CComplex.CMul(s12, s21)) / (Math.Pow(CComplex.cabs(s11), 2.0) - (float)Math.Pow(CComplex.cabs(CComplex.Determinante(s11, s12, s21, s22)), 2.0)));
					// The XOR is true when exactly one condition holds: the circle encloses the
					// chart center (|center| < radius), or |S22| < 1, which is |Γout| when the
					// source reflection is zero. For example, |center| 1.5, radius 0.8 and |S22|
					// 0.5 give false XOR true, so Stable is 2. If the circle also enclosed the
					// center, Stable would be 1.
					if (((CComplex.cabs(center) - (double)fRadius < 0.0 ^ CComplex.cabs(s22) < 1.0) ? true : false))
					{
						stability.Stable = 2;
					}
					else
					{
						stability.Stable = 1;
					}
				}
				else
				{
					stability.Typ = SmithGlobals.StabilityType;
					// The output-plane circle mirrors the input case with S11 and S22 swapped, and
					// its stable side is tested against |S11|.
					center = CComplex.CDiv(CComplex.Conj(CComplex.CSub(s22, CComplex.CMul(CComplex.Determinante(s11, s12, s21, s22), CComplex.Conj(s11)))), Math.Pow(CComplex.cabs(s22), 2.0) - Math.Pow(CComplex.cabs(CComplex.Determinante(s11, s12, s21, s22)), 2.0));
					fRadius = (float)Math.Abs(CComplex.cabs(CComplex.CMul(s12, s21)) / (Math.Pow(CComplex.cabs(s22), 2.0) - (float)Math.Pow(CComplex.cabs(CComplex.Determinante(s11, s12, s21, s22)), 2.0)));
					if (((CComplex.cabs(center) - (double)fRadius < 0.0 ^ CComplex.cabs(s11) < 1.0) ? true : false))
					{
						stability.Stable = 2;
					}
					else
					{
						stability.Stable = 1;
					}
				}
				// This is the Rollett factor K = (1 − |S11|² − |S22|² + |Δ|²) / (2·|S12·S21|).
				// When S12 is zero the division is skipped and K is stored as float.MaxValue.
				if (CComplex.cabs(s12) != 0.0)
				{
					stability.K = (float)((1.0 - Math.Pow(CComplex.cabs(s11), 2.0) - Math.Pow(CComplex.cabs(s22), 2.0) + Math.Pow(CComplex.cabs(CComplex.Determinante(s11, s12, s21, s22)), 2.0)) / (2.0 * CComplex.cabs(CComplex.CMul(s12, s21))));
				}
				else
				{
					stability.K = float.MaxValue;
				}
				// The unit code acts as a power of ten (0, 3, 6, 9), so the frequency is scaled by
				// 10^code. For example, 2.4 with code 9 gives 2.4e9. Any other code leaves num3 at
				// 0.
				double num3 = 0.0;
				if (CFile.SPlotFileOpen)
				{
					switch (SPlotFile.FreqUnit)
					{
						case 0:
							num3 = SmithGlobals.SParamFrequency;
							break;
						case 3:
							num3 = SmithGlobals.SParamFrequency * 1000.0;
							break;
						case 6:
							num3 = SmithGlobals.SParamFrequency * 1000.0 * 1000.0;
							break;
						case 9:
							num3 = SmithGlobals.SParamFrequency * 1000.0 * 1000.0 * 1000.0;
							break;
					}
				}
				// F is set only for circles taken from a file data set; otherwise it keeps the
				// Stability default.
				if (SmithGlobals.IDataSetFromFileStabCircle == 1)
				{
					stability.F = (float)Convert.ToDouble(num3, NumberFormatInfo.InvariantInfo);
				}
				CArrayList.Stability.Add(stability);
			}
			// The whole list is passed to the overview, the chart is marked as needing a save, and
			// the update event is raised.
			SendDataPointToOverviewCallback(CArrayList.Stability);
			SmithGlobals.SmithNeedToBeSaved = true;
			RaiseUpdateEvent();
		}

		/// <summary>
		/// Builds one noise circle from the noise boxes when the selection in listBox3 changes. Any
		/// field that fails its range check keeps the Noise default, and the record is still added.
		/// </summary>
		private void listBox3_SelectedIndexChanged(object sender, EventArgs e)
		{
			// NF must be strictly greater than NFmin; otherwise an error is shown and no record is
			// built.
			if (Convert.ToDouble(tb_IDC_NF.Text, NumberFormatInfo.InvariantInfo) <= Convert.ToDouble(tbMinimumNoiseFigure.Text, NumberFormatInfo.InvariantInfo))
			{
				MessageBox.Show(Settings.Default.MessageNFToShowMustBeGreatherThanNFmin, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			Noise noise = new Noise();
			// NFmin is kept only when it is positive.
			fValue = Convert.ToDouble(tbMinimumNoiseFigure.Text, CultureInfo.CurrentCulture);
			if (!(fValue <= 0.0))
			{
				noise.NFmin = fValue;
			}
			fValue = Convert.ToDouble(tb_R_NF_MIN_FIRST.Text, NumberFormatInfo.InvariantInfo);
			fValue2 = Convert.ToDouble(tb_R_NF_MIN_SECOND.Text, NumberFormatInfo.InvariantInfo);
			// bPolarTemp holds the form's pending polar/cartesian choice. In polar mode the first
			// box is a magnitude in 0..1 and the second an angle in degrees. In cartesian mode the
			// pair is re/im and must lie within the unit circle, so 0.6 + 0.9j (magnitude ≈ 1.08)
			// is dropped.
			if (bPolarTemp)
			{
				if (!(fValue < 0.0) && !(fValue > 1.0))
				{
					noise.RNFminRE = fValue * Math.Cos(2 * Math.PI * fValue2 / 360.0);
					noise.RNFminIM = fValue * Math.Sin(2 * Math.PI * fValue2 / 360.0);
				}
			}
			else if (!(Math.Sqrt(fValue * fValue + fValue2 * fValue2) > 1.0))
			{
				noise.RNFminRE = fValue;
				noise.RNFminIM = fValue2;
			}
			if (btnNormalized.Checked)
			{
				noise.Normalized = 1;
			}
			else
			{
				noise.Normalized = 0;
			}
			// The noise resistance is kept only when it is positive. An ohmic entry is divided by
			// Element.Z0, so 25 Ω with Z0 = 50 gives 0.5. NF is read only inside this block, so
			// without a positive resistance NF keeps its default.
			fValue = Convert.ToDouble(tb_R_NOISE.Text, NumberFormatInfo.InvariantInfo);
			if (!(fValue <= 0.0))
			{
				noise.Rnoise = ((Convert.ToInt32(btnNormalized.Checked, NumberFormatInfo.InvariantInfo) != 1) ? (fValue / Element.Z0) : fValue);
				fValue = Convert.ToDouble(tb_IDC_NF.Text, NumberFormatInfo.InvariantInfo);
				if (!(fValue <= 0.0) && !(fValue <= noise.NFmin))
				{
					noise.NF = fValue;
				}
			}
			noise.Normalized = Convert.ToInt32(btnNormalized.Checked, NumberFormatInfo.InvariantInfo);
			// The accepted values and the pending mode choices are copied into form and global
			// fields, which frmCircles_Load reads to refill the boxes.
			fNFmin = noise.NFmin;
			fRNFminRe = noise.RNFminRE;
			fRNFminIm = noise.RNFminIM;
			fRnoise = noise.Rnoise;
			SmithGlobals.Normalized = bNormalizedTemp;
			bPolar = bPolarTemp;
			// When a file is open, the frequency comes from noisePara scaled by 10^unit code;
			// otherwise it comes from the start datapoint, and failing that from the default
			// setting. An exception in the file branch is swallowed, leaving num at whatever it
			// had reached.
			double num = 0.0;
			if (CFile.SPlotFileOpen)
			{
				try
				{
					if (SPlotFile.FreqUnit != 0)
					{
						if (SPlotFile.FreqUnit == 3)
						{
							num = noisePara.Freq * 1000.0;
						}
						else if (SPlotFile.FreqUnit == 6)
						{
							num = noisePara.Freq * 1000000.0;
						}
						else if (SPlotFile.FreqUnit == 9)
						{
							num = noisePara.Freq * 1000000000.0;
						}
					}
					else
					{
						num = noisePara.Freq;
					}
					if (SmithGlobals.IDataSetFromFileNoiseCircle == 1)
					{
						noise.F = num;
					}
				}
				catch
				{
				}
			}
			else if (CArrayList.Datapoint.Count > 0)
			{
				Datapoint datapoint = new Datapoint();
				datapoint = GlobalFunctions.FindStartDatapoint();
				num = datapoint.Frequency;
			}
			else
			{
				num = Settings.Default.DefaultFrequency;
			}
			// File-based circles keep both frequency and unit code and are flagged ManualCyrcle =
			// 0. Other circles are flagged 1, and F keeps its default.
			if (SmithGlobals.IDataSetFromFileNoiseCircle == 1)
			{
				noise.F = num;
				noise.FreqUnit = SPlotFile.FreqUnit;
				noise.ManualCyrcle = 0;
			}
			else
			{
				noise.ManualCyrcle = 1;
			}
			CArrayList.Noise.Add(noise);
			SendDataPointToOverviewCallback(CArrayList.Noise);
			SmithGlobals.SmithNeedToBeSaved = true;
			RaiseUpdateEvent();
		}

		/// <summary>
		/// Restores the form from remembered state, fills the noise boxes and the file's noise
		/// table, and then recomputes the circles.
		/// </summary>
		private void frmCircles_Load(object sender, EventArgs e)
		{
			base.Location = Settings.Default.LocationCirclesForm;
			listBox3.Items.Clear();
			radioButton1.Checked = true;
			// A fixed set of S-parameter values replaces SmithGlobals.SelectedDataForNoiseCircles
			// every time the form loads.
			SmithGlobals.SelectedDataForNoiseCircles = new SPara
			{
				S11Real = 0.7955279,
				S11Imag = -0.1676,
				S12Mag = 0.012,
				S12Ang = 1.384,
				S21Mag = 12.673,
				S21Ang = 2.871,
				S22Real = 0.922,
				S22Imag = -0.187
			};
			// Gain type 1 is shown by coloring button4 green and clearing button5.
			SmithGlobals.GainType = 1;
			button4.BackColor = Color.LightGreen;
			button5.BackColor = Color.Transparent;
			// The green button marks the current stability plane: input for type 1, output for any
			// other value.
			if (SmithGlobals.StabilityType == 1)
			{
				btnInputPlane.BackColor = Color.LightGreen;
				btnOutputPlane.BackColor = Color.Transparent;
			}
			else
			{
				btnInputPlane.BackColor = Color.Transparent;
				btnOutputPlane.BackColor = Color.LightGreen;
			}
			InitGainCircles();
			if (SPlotFile.SPlotFileOpen)
			{
				// An open S-Plot file forces normalized mode, because the file's rn column is a
				// normalized noise resistance. The flag is set too, as the button's handler sets it
				// only when the button was not checked already.
				bNormalizedTemp = true;
				btnNormalized.Checked = true;
				SmithGlobals.Normalized = true;
			}
			if (SmithGlobals.Normalized)
			{
				btnNormalized.Checked = true;
			}
			else
			{
				btnNotNormalized.Checked = true;
			}
			if (bPolar)
			{
				btnPolar.Checked = true;
			}
			else
			{
				btnCartesian.Checked = true;
			}
			tbMinimumNoiseFigure.Text = fNFmin.ToString(CultureInfo.CurrentCulture);
			// Polar mode shows the magnitude and angle of the stored reflection value. The "000"
			// format rounds the angle to whole degrees with at least three digits, so −45.6° shows
			// as "-046".
			if (bPolar)
			{
				tb_R_NF_MIN_FIRST.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Sqrt(fRNFminRe * fRNFminRe + fRNFminIm * fRNFminIm));
				tb_R_NF_MIN_SECOND.Text = string.Format(CultureInfo.CurrentCulture, "{0:000}", 360.0 * Math.Atan2(fRNFminIm, fRNFminRe) / (2.0 * Math.PI));
			}
			else
			{
				tb_R_NF_MIN_FIRST.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", fRNFminRe);
				tb_R_NF_MIN_SECOND.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", fRNFminIm);
			}
			// The stored noise resistance is normalized, so ohms are shown by multiplying by Z0.
			// For example, 0.5 shows as 25.000 with Z0 = 50.
			if (SmithGlobals.Normalized)
			{
				tb_R_NOISE.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", fRnoise);
			}
			else
			{
				tb_R_NOISE.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", fRnoise * Element.Z0);
			}
			// NF starts 0.001 above NFmin, so the NF > NFmin check in
			// listBox3_SelectedIndexChanged passes without edits. For example, NFmin 0.5 gives
			// 0.501.
			tb_IDC_NF.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Convert.ToDouble(tbMinimumNoiseFigure.Text.ToString(CultureInfo.CurrentCulture), CultureInfo.CurrentCulture) + 0.001, NumberFormatInfo.InvariantInfo);
			// The pending flags start from the committed state, and the noise handler writes them
			// back to SmithGlobals.Normalized and bPolar.
			bNormalizedTemp = SmithGlobals.Normalized;
			bPolarTemp = bPolar;
			if (SPlotFile.SPlotFileOpen)
			{
				bNormalizedTemp = true;
				btnNormalized.Checked = true;
			}
			if (SPlotFile.SPlotFileOpen)
			{
				groupBox8.Text = SPlotFile.FileName;
				try
				{
					// The header names the frequency unit by indexing Units.FrequencyUnits with
					// the file's unit code. A failed lookup only skips the header, which goes to
					// listBox4 while the data rows go to listBox3.
					string item = string.Format(CultureInfo.CurrentCulture, "f[{0}]\tFmin\tmag\tangle[°]\trn", Units.FrequencyUnits[SPlotFile.FreqUnit]);
					listBox4.Items.Add(item);
				}
				catch
				{
				}
				// Each of the file's noise rows becomes one tab-separated line whose columns
				// follow the header.
				foreach (SNoisePara item3 in SPlotFile.SNoisePara)
				{
					string item2 = string.Format(CultureInfo.CurrentCulture, "{0}\t{1}\t{2}\t{3}\t{4}", item3.Freq, item3.FMin, item3.GammaOpt1, item3.GammaOpt2, item3.Rn);
					listBox3.Items.Add(item2);
				}
			}
			else
			{
				groupBox8.Text = "Open file in S-Plot mode to see list of noise parameters";
			}
			InitStabilityCircles();
			RecalculateValues();
			RaiseUpdateEvent();
		}

		/// <summary>
		/// Shows the s..Temp values in polar or re/im form, following each radio group, then
		/// computes K and maximum gain from the s11..s22 complex fields.
		/// </summary>
		private void InitGainCircles()
		{
			if (rbStabilityS11Polar.Checked)
			{
				textBox15.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Sqrt(s11reTemp * s11reTemp + s11imTemp * s11imTemp));
				// 57.29577951308232 is 180/π, which turns the Atan2 result from radians into
				// degrees.
				textBox14.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 57.29577951308232 * Math.Atan2(s11imTemp, s11reTemp));
				gBS11Magnitude.Text = "Magnitude";
				gBS11Angle.Text = "Angle[°]";
			}
			else
			{
				// Both cartesian and dB modes land here, so either way the raw real and imaginary
				// parts are shown.
				gBS11Magnitude.Text = "Re";
				gBS11Angle.Text = "Im";
				textBox15.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", s11reTemp);
				textBox14.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", s11imTemp);
			}
			if (rbStabilityS12Polar.Checked)
			{
				gBS12Magnitude.Text = "Magnitude";
				gBS12Angle.Text = "Angle[°]";
				textBox13.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Sqrt(s12reTemp * s12reTemp + s12imTemp * s12imTemp));
				textBox12.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 57.29577951308232 * Math.Atan2(s12imTemp, s12reTemp));
			}
			else
			{
				textBox13.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", s12reTemp);
				textBox12.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", s12imTemp);
				gBS12Magnitude.Text = "Re";
				gBS12Angle.Text = "Im";
			}
			if (rbStabilityS21Polar.Checked)
			{
				textBox11.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Sqrt(s21reTemp * s21reTemp + s21imTemp * s21imTemp));
				textBox10.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 57.29577951308232 * Math.Atan2(s21imTemp, s21reTemp));
				gBS21Magnitude.Text = "Magnitude";
				gBS21Angle.Text = "Angle[°]";
			}
			else
			{
				textBox11.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", s21reTemp);
				textBox10.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", s21imTemp);
				gBS21Magnitude.Text = "Re";
				gBS21Angle.Text = "Im";
			}
			if (rbStabilityS22Polar.Checked)
			{
				textBox9.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Sqrt(s22reTemp * s22reTemp + s22imTemp * s22imTemp));
				textBox8.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 57.29577951308232 * Math.Atan2(s22imTemp, s22reTemp));
				gBS22Magnitude.Text = "Magnitude";
				gBS22Angle.Text = "Angle[°]";
			}
			else
			{
				textBox9.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", s22reTemp);
				textBox8.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", s22imTemp);
				gBS22Magnitude.Text = "Re";
				gBS22Angle.Text = "Im";
			}
			// K is the same Rollett factor as in button16_Click, and becomes float.MaxValue when
			// S12 is zero.
			double num = (CComplex.cabs(s12) != 0.0) ? ((1.0 - Math.Pow(CComplex.cabs(s11), 2.0) - Math.Pow(CComplex.cabs(s22), 2.0) + Math.Pow(CComplex.cabs(CComplex.Determinante(s11, s12, s21, s22)), 2.0)) / (2.0 * CComplex.cabs(CComplex.CMul(s12, s21)))) : ((double)float.MaxValue);
			// With K ≥ 1 the gain is 10·log10(|S21/S12|·(K − √(K² − 1))). For example, |S21/S12| =
			// 100 and K = 1.25 give 100·0.5 = 50, about 16.99 dB. With K < 1 the K term is
			// dropped, giving 10·log10|S21/S12| (20 dB in the same example).
			double num2 = (CComplex.cabs(s12) != 0.0) ? ((!(num >= 1.0)) ? (10.0 * Math.Log10(CComplex.cabs(CComplex.CDiv(s21, s12)))) : (10.0 * Math.Log10(CComplex.cabs(CComplex.CDiv(s21, s12)) * (num - Math.Sqrt(num * num - 1.0))))) : ((double)float.MaxValue);
			textBoxK.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", num);
			textBox18.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", num2);
			// textBox19 starts 0.001 dB below the computed maximum gain.
			textBox19.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", num2 - 0.001);
			RecalculateValues();
		}
	}
}
