/*
 * Event handlers for a circles dialog that read, convert and store S-parameter, noise, gain, Q and
 * VSWR inputs for drawing. The fields s11reTemp through s22imTemp carry the four S-parameters as
 * real and imaginary parts: the gain handler fills them from its text boxes, and
 * InitStabilityCircles writes them back out in polar or rectangular form. SmithGlobals flags
 * (GainType, CircleFileNoise, OldNoiseDataSelected and others) pass choices between handlers. Each
 * Enter handler saves the field's text in the shared text field so that a Leave handler can
 * restore it after rejecting input. Handlers that change stored data finish by calling
 * RaiseUpdateEvent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SmithChart;
using Smith_Chart;
using System.Globalization;
using System.Text.RegularExpressions;

namespace SmithChart
{
	public partial class FrmCircles : Form
	{
		/// <summary>
		/// Shows the shared S-parameter values in the stability boxes. Each parameter's radio
		/// button picks polar (magnitude, degrees) or rectangular form, and the group-box captions
		/// are relabelled to match. For example, S11 = 0.6 + 0.8j in polar shows 1.000 and 53.130.
		/// The S12 magnitude goes to textBox4 and its angle to textBox3, and the S22 magnitude goes
		/// to the box named Magnitude.
		/// </summary>
		private void InitStabilityCircles()
		{
			if (rbStabilityS11Polar.Checked)
			{
				textBox1.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Sqrt(s11reTemp * s11reTemp + s11imTemp * s11imTemp));
				// Atan2 returns radians in the range −π to π, and the factor scales that to the
				// degrees named in the Angle[°] caption.
				textBox2.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Atan2(s11imTemp, s11reTemp) * 57.2957763671875);
				gBS11Magnitude.Text = "Magnitude";
				gBS11Angle.Text = "Angle[°]";
			}
			else
			{
				gBS11Magnitude.Text = "Re";
				gBS11Angle.Text = "Im";
				textBox1.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", s11reTemp);
				textBox2.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", s11imTemp);
			}
			if (rbStabilityS12Polar.Checked)
			{
				gBS12Magnitude.Text = "Magnitude";
				gBS12Angle.Text = "Angle[°]";
				textBox4.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Sqrt(s12reTemp * s12reTemp + s12imTemp * s12imTemp));
				textBox3.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Atan2(s12imTemp, s12reTemp) * 57.2957763671875);
			}
			else
			{
				textBox4.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", s12reTemp);
				textBox3.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", s12imTemp);
				gBS12Magnitude.Text = "Re";
				gBS12Angle.Text = "Im";
			}
			if (rbStabilityS21Polar.Checked)
			{
				textBox6.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Sqrt(s21reTemp * s21reTemp + s21imTemp * s21imTemp));
				textBox5.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Atan2(s21imTemp, s21reTemp) * 57.2957763671875);
				gBS21Magnitude.Text = "Magnitude";
				gBS21Angle.Text = "Angle[°]";
			}
			else
			{
				textBox6.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", s21reTemp);
				textBox5.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", s21imTemp);
				gBS21Magnitude.Text = "Re";
				gBS21Angle.Text = "Im";
			}
			if (rbStabilityS22Polar.Checked)
			{
				Magnitude.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Sqrt(s22reTemp * s22reTemp + s22imTemp * s22imTemp));
				textBox7.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Atan2(s22imTemp, s22reTemp) * 57.2957763671875);
				gBS22Magnitude.Text = "Magnitude";
				gBS22Angle.Text = "Angle[°]";
			}
			else
			{
				Magnitude.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", s22reTemp);
				textBox7.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", s22imTemp);
				gBS22Magnitude.Text = "Re";
				gBS22Angle.Text = "Im";
			}
		}

		private void listBox3_SelectionChanged(object sender, EventArgs e)
		{
			iSelectedIndex = listBox3.SelectedIndex;
			// The fields are reloaded only when the selection differs from the one last loaded, so
			// clicking the same entry again keeps any hand edits.
			if (SmithGlobals.OldNoiseDataSelected != iSelectedIndex)
			{
				noisePara = (SNoisePara)SPlotFile.SNoisePara[listBox3.SelectedIndex];
				SmithGlobals.OldNoiseDataSelected = iSelectedIndex;
				tbMinimumNoiseFigure.Text = noisePara.FMin.ToString(CultureInfo.CurrentCulture);
				// Seeds the target noise figure just above the minimum, for example FMin 1.5 gives
				// 1.501.
				tb_IDC_NF.Text = (Convert.ToDouble(tbMinimumNoiseFigure.Text, NumberFormatInfo.InvariantInfo) + 0.001).ToString(CultureInfo.CurrentCulture);
				// FreqUnit holds a power of ten (0, 3, 6 or 9) that picks the unit suffix; any
				// other value leaves the frequency text unchanged.
				switch (SPlotFile.FreqUnit)
				{
				case 0:
					textBoxFrequency3.Text = string.Format(CultureInfo.CurrentCulture, "{0}Hz", noisePara.Freq);
					break;
				case 3:
					textBoxFrequency3.Text = string.Format(CultureInfo.CurrentCulture, "{0}kHz", noisePara.Freq);
					break;
				case 6:
					textBoxFrequency3.Text = string.Format(CultureInfo.CurrentCulture, "{0}MHz", noisePara.Freq);
					break;
				case 9:
					textBoxFrequency3.Text = string.Format(CultureInfo.CurrentCulture, "{0}GHz", noisePara.Freq);
					break;
				}
				SmithGlobals.IDataSetFromFileNoiseCircle = 1;
				groupBox13.Text = "mag";
				groupBox14.Text = "angle[°]";
				// Switches entry to polar, normalized form so the two GammaOpt values are read as
				// magnitude and angle.
				bPolarTemp = true;
				btnPolar.Checked = true;
				tb_R_NF_MIN_FIRST.Text = noisePara.GammaOpt1.ToString(CultureInfo.CurrentCulture);
				tb_R_NF_MIN_SECOND.Text = noisePara.GammaOpt2.ToString(CultureInfo.CurrentCulture);
				tb_R_NOISE.Text = noisePara.Rn.ToString(CultureInfo.CurrentCulture);
				// Set after the text boxes are filled, because the TextChanged handlers of the
				// minimum noise figure and second Gamma boxes reset this flag to false; setting it
				// earlier would be undone by those assignments.
				SmithGlobals.CircleFileNoise = true;
				bNormalizedTemp = true;
				btnNormalized.Checked = true;
			}
		}

		/// <summary>
		/// Selects the input plane, with GainType 1, and highlights this button; button5 does the
		/// same for the output plane with GainType 2. A GainType of 0 means neither has been
		/// chosen, and the draw handler refuses that case.
		/// </summary>
		private void button4_Click(object sender,EventArgs e)
		{
			button4.BackColor = Color.LightGreen;
			button5.BackColor = Color.Transparent;
			SmithGlobals.GainType = 1;
		}

		private void button5_Click_1(object sender, EventArgs e)
		{
			button5.BackColor = Color.LightGreen;
			button4.BackColor = Color.Transparent;
			SmithGlobals.GainType = 2;
		}

		private void button18_Click(object sender, EventArgs e)
		{
			// Any S-parameter field that parses to exactly zero is rewritten as 1E-06, so the
			// later parses below read a small nonzero value instead.
			if (Convert.ToDouble(textBox15.Text, NumberFormatInfo.InvariantInfo) == 0.0)
			{
				textBox15.Text = 1E-06.ToString(CultureInfo.CurrentCulture);
			}
			if (Convert.ToDouble(textBox14.Text, NumberFormatInfo.InvariantInfo) == 0.0)
			{
				textBox14.Text = 1E-06.ToString(CultureInfo.CurrentCulture);
			}
			if (Convert.ToDouble(textBox13.Text, NumberFormatInfo.InvariantInfo) == 0.0)
			{
				textBox13.Text = 1E-06.ToString(CultureInfo.CurrentCulture);
			}
			if (Convert.ToDouble(textBox12.Text, NumberFormatInfo.InvariantInfo) == 0.0)
			{
				textBox12.Text = 1E-06.ToString(CultureInfo.CurrentCulture);
			}
			if (Convert.ToDouble(textBox11.Text, NumberFormatInfo.InvariantInfo) == 0.0)
			{
				textBox11.Text = 1E-06.ToString(CultureInfo.CurrentCulture);
			}
			if (Convert.ToDouble(textBox10.Text, NumberFormatInfo.InvariantInfo) == 0.0)
			{
				textBox10.Text = 1E-06.ToString(CultureInfo.CurrentCulture);
			}
			if (Convert.ToDouble(textBox9.Text, NumberFormatInfo.InvariantInfo) == 0.0)
			{
				textBox9.Text = 1E-06.ToString(CultureInfo.CurrentCulture);
			}
			if (Convert.ToDouble(textBox8.Text, NumberFormatInfo.InvariantInfo) == 0.0)
			{
				textBox8.Text = 1E-06.ToString(CultureInfo.CurrentCulture);
			}
			if (SmithGlobals.GainType == 0)
			{
				MessageBox.Show(Smith_Chart.Settings.Default.MessageSelectInputOrOutputPlaneBeforeDrawing, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			// The desired gain is compared with the Gmax value currently shown, which this handler
			// only rewrites further down for some gain types.
			if (Convert.ToDouble(textBox19.Text, NumberFormatInfo.InvariantInfo) > Convert.ToDouble(textBox18.Text, NumberFormatInfo.InvariantInfo))
			{
				MessageBox.Show("Power gain must be less or equal than Gmax", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			float num = (float)Convert.ToDouble(textBox15.Text, NumberFormatInfo.InvariantInfo);
			float num2 = (float)Convert.ToDouble(textBox14.Text, NumberFormatInfo.InvariantInfo);
			// Each parameter is read in the form its radio buttons select: polar (magnitude,
			// degrees), Carth (real, imaginary) or dB (20·log10 of magnitude, degrees). If none is
			// checked, the temp fields keep their earlier values.
			if (rbGainS11Polar.Checked)
			{
				// Worked example: magnitude 0.5 at 180° gives re −0.5 and im ≈ 0.
				s11reTemp = (double)(num * (float)Math.Cos((double)(num2 / 360f * 2f * 3.1415926535897931)));
				s11imTemp = (double)(num * (float)Math.Sin((double)(num2 / 360f * 2f * 3.1415926535897931)));
			}
			else if (rbGainS11Carth.Checked)
			{
				s11reTemp = (double)num;
				s11imTemp = (double)num2;
			}
			else if (rbGainS11dB.Checked)
			{
				// dB example: −6 dB at 90° gives magnitude 10^(−0.3) ≈ 0.501, so re ≈ 0 and im ≈
				// 0.501.
				s11reTemp = Math.Pow(10.0, num / 20f) * Math.Cos(2 * Math.PI * (double)num2 / 360.0);
				s11imTemp = Math.Pow(10.0, num / 20f) * Math.Sin(2 * Math.PI * (double)num2 / 360.0);
			}
			num = (float)Convert.ToDouble(textBox13.Text, NumberFormatInfo.InvariantInfo);
			num2 = (float)Convert.ToDouble(textBox12.Text, NumberFormatInfo.InvariantInfo);
			if (rbGainS12Polar.Checked)
			{
				s12reTemp = (double)num * Math.Cos((double)(num2 / 360f * 2f * 3.1415926535897931));
				s12imTemp = (double)num * Math.Sin((double)(num2 / 360f * 2f * 3.1415926535897931));
			}
			else if (rbGainS12Carth.Checked)
			{
				s12reTemp = (double)num;
				s12imTemp = (double)num2;
			}
			else if (rbGainS12dB.Checked)
			{
				s12reTemp = Math.Pow(10.0, num / 20f) * Math.Cos(2 * Math.PI * (double)num2 / 360.0);
				s12imTemp = Math.Pow(10.0, num / 20f) * Math.Sin(2 * Math.PI * (double)num2 / 360.0);
			}
			num = (float)Convert.ToDouble(textBox11.Text, NumberFormatInfo.InvariantInfo);
			num2 = (float)Convert.ToDouble(textBox10.Text, NumberFormatInfo.InvariantInfo);
			if (rbGainS21Polar.Checked)
			{
				s21reTemp = (double)num * Math.Cos((double)(num2 / 360f * 2f * 3.1415926535897931));
				s21imTemp = (double)num * Math.Sin((double)(num2 / 360f * 2f * 3.1415926535897931));
			}
			else if (rbGainS21Carth.Checked)
			{
				s21reTemp = (double)num;
				s21imTemp = (double)num2;
			}
			else if (rbGainS21dB.Checked)
			{
				s21reTemp = Math.Pow(10.0, num / 20f) * Math.Cos(2 * Math.PI * (double)num2 / 360.0);
				s21imTemp = Math.Pow(10.0, num / 20f) * Math.Sin(2 * Math.PI * (double)num2 / 360.0);
			}
			num = (float)Convert.ToDouble(textBox9.Text, NumberFormatInfo.InvariantInfo);
			num2 = (float)Convert.ToDouble(textBox8.Text, NumberFormatInfo.InvariantInfo);
			if (rbGainS22Polar.Checked)
			{
				s22reTemp = (double)num * Math.Cos((double)(num2 / 360f * 2f * 3.1415926535897931));
				s22imTemp = (double)num * Math.Sin((double)(num2 / 360f * 2f * 3.1415926535897931));
			}
			else if (rbGainS22Carth.Checked)
			{
				s22reTemp = (double)num;
				s22imTemp = (double)num2;
			}
			else if (rbGainS22dB.Checked)
			{
				s22reTemp = Math.Pow(10.0, num / 20f) * Math.Cos(2 * Math.PI * (double)num2 / 360.0);
				s22imTemp = Math.Pow(10.0, num / 20f) * Math.Sin(2 * Math.PI * (double)num2 / 360.0);
			}
			// Copies the parsed values into the complex structs that the CComplex calls below
			// operate on.
			s11.x = s11reTemp;
			s11.y = s11imTemp;
			s12.x = s12reTemp;
			s12.y = s12imTemp;
			s21.x = s21reTemp;
			s21.y = s21imTemp;
			s22.x = s22reTemp;
			s22.y = s22imTemp;
			Gain gain = new Gain();
			gain.P = (float)Convert.ToDouble(textBox19.Text, NumberFormatInfo.InvariantInfo);
			gain.Typ = SmithGlobals.GainType;
			// Gmax here is |S21|² / ((1−|S11|²)(1−|S22|²)), stored as a linear value and shown in
			// dB. For example, |S11| = |S22| = 0.5 and |S21| = 2 give 4/0.5625 ≈ 7.11, which shows
			// as 8.52 dB.
			if (radioButton2.Checked)
			{
				gain.GainType = 2;
				gain.Gmax = (float)(1.0 / (1.0 - Math.Pow(CComplex.cabs(s11), 2.0)) * Math.Pow(CComplex.cabs(s21), 2.0) * (1.0 / (1.0 - Math.Pow(CComplex.cabs(s22), 2.0))));
				textBox18.Text = (10.0 * Math.Log10(gain.Gmax)).ToString(CultureInfo.CurrentCulture);
			}
			if (radioButton1.Checked)
			{
				gain.GainType = 1;
				// num3 is the stability factor K = (1 − |S11|² − |S22|² + |det|²) / (2·|S12·S21|),
				// using CComplex.Determinante for det. A zero S12 would divide by zero, so K is
				// set to float.MaxValue instead.
				float num3;
				if (CComplex.cabs(s12) != 0.0)
				{
					num3 = (float)((1.0 - Math.Pow(CComplex.cabs(s11), 2.0) - Math.Pow(CComplex.cabs(s22), 2.0) + Math.Pow(CComplex.cabs(CComplex.Determinante(s11, s12, s21, s22)), 2.0)) / (2.0 * CComplex.cabs(CComplex.CMul(s12, s21))));
				}
				else
				{
					num3 = float.MaxValue;
				}
				gain.K = num3;
				if (CComplex.cabs(s12) != 0.0)
				{
					// When K ≥ 1, Gmax in dB is |S21/S12|·(K − √(K²−1)); otherwise only |S21/S12|
					// is used. For example, K = 1.25 and |S21/S12| = 10 give 10·0.5 = 5, which is
					// 6.99 dB. In this branch Gmax is stored in dB and the Gmax text box is not
					// updated.
					if (num3 >= 1f)
					{
						gain.Gmax = 10.0 * Math.Log10(CComplex.cabs(CComplex.CDiv(s21, s12)) * (num3 - Math.Sqrt((double)(num3 * num3 - 1f))));
					}
					else
					{
						gain.Gmax = 10.0 * Math.Log10(CComplex.cabs(CComplex.CDiv(s21, s12)));
					}
				}
				else
				{
					gain.Gmax = 3.4028234663852886E+38;
				}
			}
			// Same K and Gmax calculation as the branch above, but it overrides Typ to 3, rounds
			// Gmax through float, and writes the dB result to the Gmax box.
			if (radioButton3.Checked)
			{
				gain.GainType = 3;
				gain.Typ = 3;
				float num3;
				if (CComplex.cabs(s12) != 0.0)
				{
					num3 = (float)((1.0 - Math.Pow(CComplex.cabs(s11), 2.0) - Math.Pow(CComplex.cabs(s22), 2.0) + Math.Pow(CComplex.cabs(CComplex.Determinante(s11, s12, s21, s22)), 2.0)) / (2.0 * CComplex.cabs(CComplex.CMul(s12, s21))));
				}
				else
				{
					num3 = float.MaxValue;
				}
				gain.K = num3;
				if (CComplex.cabs(s12) != 0.0)
				{
					if (num3 >= 1f)
					{
						gain.Gmax = (float)(10.0 * Math.Log10(CComplex.cabs(CComplex.CDiv(s21, s12)) * (num3 - Math.Sqrt((double)(num3 * num3 - 1f)))));
					}
					else
					{
						gain.Gmax = (float)(10.0 * Math.Log10(CComplex.cabs(CComplex.CDiv(s21, s12))));
					}
				}
				else
				{
					gain.Gmax = 3.4028234663852886E+38;
				}
				textBox18.Text = gain.Gmax.ToString(CultureInfo.CurrentCulture);
			}
			// With an S-parameter file open, SParamFrequency is scaled by 10^FreqUnit to Hz, for
			// example 2.4 with unit 9 gives 2.4e9; an unlisted unit leaves 0. Without a file, the
			// frequency comes from the start datapoint if any datapoints exist, else from the
			// default setting.
			double freq = 0.0;
			if (CFile.SPlotFileOpen)
			{
				switch (SPlotFile.FreqUnit)
				{
				case 0:
					freq = SmithGlobals.SParamFrequency;
					break;
				case 3:
					freq = SmithGlobals.SParamFrequency * 1000.0;
					break;
				case 6:
					freq = SmithGlobals.SParamFrequency * 1000.0 * 1000.0;
					break;
				case 9:
					freq = SmithGlobals.SParamFrequency * 1000.0 * 1000.0 * 1000.0;
					break;
				}
			}
			else
			{
				int num4 = CArrayList.Datapoint.Count;
				if (num4 > 0)
				{
					new Datapoint();
					freq = GlobalFunctions.FindStartDatapoint().Frequency;
				}
				else
				{
					freq = (double)Smith_Chart.Settings.Default.DefaultFrequency;
				}
			}
			gain.S11re = (float)s11reTemp;
			gain.S11im = (float)s11imTemp;
			gain.S12re = (float)s12reTemp;
			gain.S12im = (float)s12imTemp;
			gain.S21re = (float)s21reTemp;
			gain.S21im = (float)s21imTemp;
			gain.S22re = (float)s22reTemp;
			gain.S22im = (float)s22imTemp;
			// F is set only when the gain-circle data came from a file; otherwise it keeps
			// whatever value a new Gain starts with.
			if (SmithGlobals.IDataSetFromFileGainCircle == 1)
			{
				gain.F = (float)Convert.ToDouble(freq, NumberFormatInfo.InvariantInfo);
			}
			// ManualCyrcle is 0 for a circle built from file data and 1 for one entered by hand.
			if (SmithGlobals.CircleFileGain)
			{
				gain.ManualCyrcle = 0;
			}
			else
			{
				gain.ManualCyrcle = 1;
			}
			// Appends the record, passes the whole gain list to the overview callback, marks the
			// chart as unsaved, and then raises the update.
			CArrayList.Gain.Add(gain);
			SendDataPointToOverviewCallback(CArrayList.Gain);
			SmithGlobals.SmithNeedToBeSaved = true;
			RaiseUpdateEvent();
		}

		/// <summary>
		/// Adds a Q value. CheckKomma accepts a sign and a decimal point; on failure, focus returns
		/// to the box and nothing is stored.
		/// </summary>
		private void button6_Click(object sender, EventArgs e)
		{
			NumberStyles none = NumberStyles.None;
			none = (NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint);
			if (!GlobalFunctions.CheckKomma(textBox16.Text, out double number, none))
			{
				textBox16.Focus();
				return;
			}
			// A Q of exactly 1.0 is stored as 1.1.
			if (number == 1.0)
			{
				number = 1.1;
			}
			// The list box holds the double, while CArrayList.Q holds its current-culture string.
			// Removal later matches on ToString of the list item, which gives that same string.
			listBox1.Items.Add(number);
			CArrayList.Q.Add(number.ToString(CultureInfo.CurrentCulture));
			textBox16.Clear();
			RaiseUpdateEvent();
		}

		private void button7_Click(object sender, EventArgs e)
		{
			object selectedItem = listBox1.SelectedItem;
			if (selectedItem == null)
			{
				return;
			}
			// Removes the first matching string from Q, so if a value was added twice, one copy
			// stays in each list.
			CArrayList.Q.Remove(selectedItem.ToString());
			listBox1.Items.Remove(selectedItem);
			RaiseUpdateEvent();
		}

		/// <summary>
		/// Removes each list-box value's string from Q one at a time, then unchecks the six preset
		/// Q check boxes and clears the list box. Q entries not shown in the list box are removed
		/// only if they match a listed value.
		/// </summary>
		private void button8_Click(object sender, EventArgs e)
		{
			int num = 0;
			int count = listBox1.Items.Count;
			int num2 = count;
			while (num2 > 0)
			{
				object value = listBox1.Items[num];
				CArrayList.Q.Remove(value.ToString());
				num++;
				num2--;
			}
			checkBoxQ10.Checked = false;
			checkBoxQ5.Checked = false;
			checkBoxQ2.Checked = false;
			checkBoxQ1.Checked = false;
			checkBoxQ05.Checked = false;
			checkBoxQ02.Checked = false;
			listBox1.Items.Clear();
			RaiseUpdateEvent();
		}

		/// <summary>
		/// Adds a VSWR value with the same validation and two-list storage as the Q handler, but
		/// without the 1.0 substitution.
		/// </summary>
		private void button13_Click(object sender, EventArgs e)
		{
			NumberStyles none = NumberStyles.None;
			none = (NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint);
			if (!GlobalFunctions.CheckKomma(textBox17.Text, out double number, none))
			{
				textBox17.Focus();
				return;
			}
			listBox2.Items.Add(number);
			CArrayList.VSWR.Add(number.ToString(CultureInfo.CurrentCulture));
			textBox17.Clear();
			RaiseUpdateEvent();
		}

		private void button12_Click(object sender, EventArgs e)
		{
			object selectedItem = listBox2.SelectedItem;
			if (selectedItem == null)
			{
				return;
			}
			// Matching is by string, as for Q, so only one occurrence of a duplicated value is
			// removed.
			CArrayList.VSWR.Remove(selectedItem.ToString());
			listBox2.Items.Remove(selectedItem);
			RaiseUpdateEvent();
		}

		/// <summary>
		/// Removes every listed VSWR string from the shared list, then empties the list box.
		/// </summary>
		private void button11_Click(object sender, EventArgs e)
		{
			int num = 0;
			int count = listBox2.Items.Count;
			int num2 = count;
			while (num2 > 0)
			{
				object value = listBox2.Items[num];
				CArrayList.VSWR.Remove(value.ToString());
				num++;
				num2--;
			}
			listBox2.Items.Clear();
			RaiseUpdateEvent();
		}

		/// <summary>
		/// Any edit, including the programmatic fill from a selected noise entry, marks the noise
		/// data as no longer taken from file.
		/// </summary>
		private void tbMinimumNoiseFigure_TextChanged(object sender, EventArgs e)
		{
			SmithGlobals.CircleFileNoise = false;
		}

		/// <summary>
		/// Only a decimal point is allowed, not a sign, so a negative minimum noise figure fails
		/// validation and focus stays in the box; valid input triggers RecalculateValues.
		/// </summary>
		private void tbMinimumNoiseFigure_Leave(object sender, EventArgs e)
		{
			NumberStyles none = NumberStyles.None;
			none = NumberStyles.AllowDecimalPoint;
			if (!GlobalFunctions.CheckKomma(tbMinimumNoiseFigure.Text, out double _, none))
			{
				tbMinimumNoiseFigure.Focus();
			}
			else
			{
				RecalculateValues();
			}
		}

		/// <summary>
		/// Enter handlers store the field's current text in the single shared text field; it holds
		/// whichever field was entered last.
		/// </summary>
		private void tbMinimumNoiseFigure_Enter(object sender, EventArgs e)
		{
			text = tbMinimumNoiseFigure.Text;
		}

		private void tb_R_NF_MIN_FIRST_Enter(object sender, EventArgs e)
		{
			text = tb_R_NF_MIN_FIRST.Text;
		}

		private void tb_R_NF_MIN_SECOND_TextChanged(object sender, EventArgs e)
		{
			SmithGlobals.CircleFileNoise = false;
		}

		private void tb_R_NF_MIN_SECOND_Enter(object sender, EventArgs e)
		{
			text = tb_R_NF_MIN_SECOND.Text;
		}

		private void tb_R_NOISE_Enter(object sender, EventArgs e)
		{
			text = tb_R_NOISE.Text;
		}

		private void tb_IDC_NF_Enter(object sender, EventArgs e)
		{
			text = tb_IDC_NF.Text;
		}

		/// <summary>
		/// Unlike the minimum noise figure box, this field accepts a leading sign; valid input
		/// triggers RecalculateValues.
		/// </summary>
		private void tb_R_NF_MIN_FIRST_Leave(object sender, EventArgs e)
		{
			NumberStyles none = NumberStyles.None;
			none = (NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint);
			if (!GlobalFunctions.CheckKomma(tb_R_NF_MIN_FIRST.Text, out double _, none))
			{
				tb_R_NF_MIN_FIRST.Focus();
			}
			else
			{
				RecalculateValues();
			}
		}

		/// <summary>
		/// This field and the two below also require at least one digit. Input such as a lone sign
		/// shows an error and restores the text saved on Enter. These three handlers do not call
		/// RecalculateValues.
		/// </summary>
		private void tb_R_NF_MIN_SECOND_Leave(object sender, EventArgs e)
		{
			NumberStyles none = NumberStyles.None;
			none = (NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint);
			if (!GlobalFunctions.CheckKomma(tb_R_NF_MIN_SECOND.Text, out double _, none))
			{
				tb_R_NF_MIN_SECOND.Focus();
				return;
			}
			Regex regex = new Regex("[0-9]");
			if (!regex.IsMatch(tb_R_NF_MIN_SECOND.Text))
			{
				MessageBox.Show(Smith_Chart.Settings.Default.MessageCharacterNotAllowed, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				tb_R_NF_MIN_SECOND.Focus();
				tb_R_NF_MIN_SECOND.Text = text;
			}
		}

		private void tb_R_NOISE_Leave(object sender, EventArgs e)
		{
			NumberStyles none = NumberStyles.None;
			none = (NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint);
			if (!GlobalFunctions.CheckKomma(tb_R_NOISE.Text, out double _, none))
			{
				tb_R_NOISE.Focus();
				return;
			}
			Regex regex = new Regex("[0-9]");
			if (!regex.IsMatch(tb_R_NOISE.Text))
			{
				MessageBox.Show(Smith_Chart.Settings.Default.MessageCharacterNotAllowed, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				tb_R_NOISE.Focus();
				tb_R_NOISE.Text = text;
			}
		}

		private void tb_IDC_NF_Leave(object sender, EventArgs e)
		{
			NumberStyles none = NumberStyles.None;
			none = (NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint);
			if (!GlobalFunctions.CheckKomma(tb_IDC_NF.Text, out double _, none))
			{
				tb_IDC_NF.Focus();
				return;
			}
			Regex regex = new Regex("[0-9]");
			if (!regex.IsMatch(tb_IDC_NF.Text))
			{
				MessageBox.Show(Smith_Chart.Settings.Default.MessageCharacterNotAllowed, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				tb_IDC_NF.Focus();
				tb_IDC_NF.Text = text;
			}
		}
	}
}
