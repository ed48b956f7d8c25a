/*
 * Imports S-parameter data into the circles form and keeps the form's inputs and lists in step
 * with the static state that other classes share. The import handler first empties the noise, gain
 * and S-parameter collections and clears the open-file flags. It then hands the chosen path to a
 * CFile reader based on the extension text and takes the first row read as the selected data set.
 * From that row it fills the stability and gain input boxes in the representation named by
 * SmithGlobals.Format. The Paint handler rebuilds the noise, Q and VSWR listboxes from that shared
 * state on every repaint, so the Refresh calls are what make imported data visible. The remaining
 * handlers check edited numbers before recalculating, and convert the noise-optimum input between
 * magnitude/angle and real/imaginary in place.
 */
#pragma warning disable CA1303, CA2208
namespace SmithChart
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Globalization;

  /// <summary>
  /// There are all events implemented which refers to the Frm_Circles window respectively the corresponding tab pages.
  /// </summary>
  public partial class FrmCircles : Form
  {
    /// <summary>
    /// Will be called if pressing the "Import" button.
    /// A Dialog for selecting a spara-file will be openend. After successfull loading is beeing checked the file type.
    /// Then the loaded data will be passed to the function that reads in a *.S2P - file. 
    /// </summary>
    /// <param name="sender">Object who triggered this event.</param>
    /// <param name="e">Event arguments supplied.</param>
    private void btnImportSParams_Click(object sender, EventArgs e)
    {
      // Only used to call one of the readers; the open flag that Paint checks is the static
      // CFile.SPlotFileOpen, not per-instance state.
      CFile file = new CFile();
      // The extension test below reads the chosen path's text, not the filter index, so the
      // selected filter entry has no effect on which reader runs.
      OpenFileDialog myDialog = new OpenFileDialog
      {
        Filter = "S2p-files|*.s2p|S1p-files|*.s1p|EZNEC-files|*.txt|CITI-Files|*.CITI;*.CTI",
      };

      // All clearing happens only after OK; cancelling leaves the previous data, selection and
      // flags as they were.
      if (myDialog.ShowDialog() == DialogResult.OK)
      {
        // Clear complex noise parameters.
        SPlotFile.SNoisePara.Clear();

        // Clear complex gain parameters.
        int m_nCount = SGain.CGainParams.Count;
        // RemoveRange(0, Count) empties the list; with Count 0 it does nothing, so repeated
        // imports are fine.
        SGain.CGainParams.RemoveRange(0, m_nCount);

        // Initialize some Flags for file reading.
        SPlotFile.SPlotFileOpen = false;
        // Paint tests both flags, SPlotFile's to rebuild the noise lists and CFile's to restore
        // the list selection, so both are cleared before the Refresh below repaints.
        CFile.SPlotFileOpen = false;
        CFile.BSmithChartFileOpen = false;
        SmithGlobals.SplotFileType = 0;

        // Clear S-Parameter
        m_nCount = SPlotFile.SPara.Count;
        // SPara must be empty before reading, because the selection check after the readers uses
        // Count > 0 to tell whether this import produced any rows.
        SPlotFile.SPara.RemoveRange(0, m_nCount);

        // Reset indicator flags
        SPara.S11Exist = false;
        // These flags are set back to true further down only when a selected data set exists.
        SPara.S12Exist = false;
        SPara.S21Exist = false;
        SPara.S22Exist = false;
        // Reset complete data
        m_nCount = SPlotFile.CompleteData.Count;
        SPlotFile.CompleteData.RemoveRange(0, m_nCount);

        // Specify which S-Parameter set will be used for stability and 
        // maximum available gain circles incl. noise circles .
        SmithGlobals.IDataSetFromFileGainCircle = 1;
        // All three circle kinds point at the same data set index before new data arrives.
        SmithGlobals.IDataSetFromFileStabCircle = 1;
        SmithGlobals.IDataSetFromFileNoiseCircle = 1;
        // Repaints with the cleared state before the file is read.
        this.Refresh();
        // The test is case-sensitive per spelling and searches the whole path: "a.Citi" matches no
        // branch, while a folder name containing ".cti" would send any file to the CITI reader.
        // CITI is tested before S2P.
        if (myDialog.FileName.Contains(".CITI") || myDialog.FileName.Contains(".citi") || myDialog.FileName.Contains(".CTI") || myDialog.FileName.Contains(".cti"))
        {
          // Unlike the S2P branch, ActualPart.ActualElement is not reset here.
          file.ReadCitiFile(myDialog.FileName);
        }
        else if (myDialog.FileName.Contains(".s2p") || myDialog.FileName.Contains(".S2P"))
        {
          // Files with the other offered extensions (.s1p, .txt) match neither branch, so no
          // reader runs and SPara stays empty.
          file.ReadSplotFile(myDialog.FileName);
          // After an S2P read the current element is set to NOELEMENT.
          ActualPart.ActualElement = Element.NOELEMENT;
        }
        // The first data set read from the file becomes the selection. SPara was emptied above,
        // so if no reader added rows, the previous selection stays.
        if (SPlotFile.SPara.Count > 0)
          SmithGlobals.SelectedDataForNoiseCircles = (SPara)SPlotFile.SPara[0];

        // Aktuelle Werte aus Datei auslesen auf den stability input screen schreiben
        if (SmithGlobals.SelectedDataForNoiseCircles != null)
        {
          // S11 and S22 are stored as real/imaginary and shown as magnitude and angle: for S11 =
          // 0.6 + j0.8 the magnitude is sqrt(0.36+0.64) = 1.000 and atan2(0.8, 0.6)·180/π = 53.130
          // degrees.
          textBox1.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Sqrt((SmithGlobals.SelectedDataForNoiseCircles.S11Imag * SmithGlobals.SelectedDataForNoiseCircles.S11Imag) + (SmithGlobals.SelectedDataForNoiseCircles.S11Real * SmithGlobals.SelectedDataForNoiseCircles.S11Real)));
          textBox2.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 180 / Math.PI * Math.Atan2(SmithGlobals.SelectedDataForNoiseCircles.S11Imag, SmithGlobals.SelectedDataForNoiseCircles.S11Real));
          // Freq is kept in the file's own unit, given by SPlotFile.FreqUnit, so SParamFrequency
          // carries that unit too.
          SmithGlobals.SParamFrequency = SmithGlobals.SelectedDataForNoiseCircles.Freq; // Take over the frequency data read from SPlot file.
          // S12 and S21 are stored as magnitude and angle in radians; the magnitude is written
          // with plain ToString, so it shows full precision instead of three decimals.
          textBox4.Text = SmithGlobals.SelectedDataForNoiseCircles.S12Mag.ToString(CultureInfo.CurrentCulture);
          textBox3.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 180 / Math.PI * SmithGlobals.SelectedDataForNoiseCircles.S12Ang);
          textBox6.Text = SmithGlobals.SelectedDataForNoiseCircles.S21Mag.ToString(CultureInfo.CurrentCulture);
          textBox5.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 180 / Math.PI * SmithGlobals.SelectedDataForNoiseCircles.S21Ang);
          Magnitude.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Sqrt((SmithGlobals.SelectedDataForNoiseCircles.S22Imag * SmithGlobals.SelectedDataForNoiseCircles.S22Imag) + (SmithGlobals.SelectedDataForNoiseCircles.S22Real * SmithGlobals.SelectedDataForNoiseCircles.S22Real)));
          textBox7.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 180 / Math.PI * Math.Atan2(SmithGlobals.SelectedDataForNoiseCircles.S22Imag, SmithGlobals.SelectedDataForNoiseCircles.S22Real));

          // The second group of boxes (textBox8 to textBox15) receives the same values as the
          // first group, textBox1 to textBox7 plus Magnitude.
          textBox15.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Sqrt((SmithGlobals.SelectedDataForNoiseCircles.S11Imag * SmithGlobals.SelectedDataForNoiseCircles.S11Imag) + (SmithGlobals.SelectedDataForNoiseCircles.S11Real * SmithGlobals.SelectedDataForNoiseCircles.S11Real)));
          textBox14.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 180 / Math.PI * Math.Atan2(SmithGlobals.SelectedDataForNoiseCircles.S11Imag, SmithGlobals.SelectedDataForNoiseCircles.S11Real));
          textBox13.Text = SmithGlobals.SelectedDataForNoiseCircles.S12Mag.ToString(CultureInfo.CurrentCulture);
          textBox12.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 180 / Math.PI * SmithGlobals.SelectedDataForNoiseCircles.S12Ang);
          textBox11.Text = SmithGlobals.SelectedDataForNoiseCircles.S21Mag.ToString(CultureInfo.CurrentCulture);
          textBox10.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 180 / Math.PI * SmithGlobals.SelectedDataForNoiseCircles.S21Ang);
          textBox9.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Sqrt((SmithGlobals.SelectedDataForNoiseCircles.S22Imag * SmithGlobals.SelectedDataForNoiseCircles.S22Imag) + (SmithGlobals.SelectedDataForNoiseCircles.S22Real * SmithGlobals.SelectedDataForNoiseCircles.S22Real)));
          textBox8.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 180 / Math.PI * Math.Atan2(SmithGlobals.SelectedDataForNoiseCircles.S22Imag, SmithGlobals.SelectedDataForNoiseCircles.S22Real));
        }

        // After all settings were done the SPlot file is ready to analyse...
        SPlotFile.SPlotFileOpen = true;

        // When neither this import nor an earlier one produced a selection, the else branch below
        // shows the default frequency instead.
        if (SmithGlobals.SelectedDataForNoiseCircles != null)
        {
          // FreqUnit is a power-of-ten exponent (0 Hz, 3 kHz, 6 MHz, 9 GHz); Freq 2.4 with
          // FreqUnit 9 shows "2.4GHz". Any other value leaves the box unchanged.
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

            default:
              break;
          }

          // Same mapping for the second frequency box.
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

            default:
              break;
          }

          // Check which input for display will be selected and set the correct radioboxes to activate the correct screen page just loaded from file.
          if (SmithGlobals.Format.Equals("DB", StringComparison.CurrentCulture))
          {
            // Format is compared case-sensitively, so a value such as "db" checks none of the
            // radio buttons. Here the dB buttons of both the gain and stability groups are
            // checked.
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
            // "RI" selects the Cartesian buttons in both groups.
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
            // "MA" selects the polar buttons in both groups.
            rbGainS11Polar.Checked = true;
            rbGainS21Polar.Checked = true;
            rbGainS12Polar.Checked = true;
            rbGainS22Polar.Checked = true;
            rbStabilityS11Polar.Checked = true;
            rbStabilityS12Polar.Checked = true;
            rbStabilityS21Polar.Checked = true;
            rbStabilityS22Polar.Checked = true;
          }

          // In dem Dropdown - Menü getätigte Einstellungen werden übernommen (es können auch mehrere™ auf einmal ausgewählt sein)
          if (SmithGlobals.Format.Equals("MA", StringComparison.CurrentCulture))
          {
            // The MA branch writes the same magnitude/angle values as the block above, so that
            // earlier fill only stays on screen when Format is none of the three names.
            textBox15.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Sqrt(Math.Pow(SmithGlobals.SelectedDataForNoiseCircles.S11Imag, 2) + Math.Pow(SmithGlobals.SelectedDataForNoiseCircles.S11Real, 2)));
            textBox14.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 180 / Math.PI * Math.Atan2(SmithGlobals.SelectedDataForNoiseCircles.S11Imag, SmithGlobals.SelectedDataForNoiseCircles.S11Real));
            textBox13.Text = SmithGlobals.SelectedDataForNoiseCircles.S12Mag.ToString(CultureInfo.CurrentCulture);
            textBox12.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 180 / Math.PI * SmithGlobals.SelectedDataForNoiseCircles.S12Ang);
            textBox11.Text = SmithGlobals.SelectedDataForNoiseCircles.S21Mag.ToString(CultureInfo.CurrentCulture);
            textBox10.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 180 / Math.PI * SmithGlobals.SelectedDataForNoiseCircles.S21Ang);
            textBox9.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", Math.Sqrt(Math.Pow(SmithGlobals.SelectedDataForNoiseCircles.S22Imag, 2) + Math.Pow(SmithGlobals.SelectedDataForNoiseCircles.S22Real, 2)));
            textBox8.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 180 / Math.PI * Math.Atan2(SmithGlobals.SelectedDataForNoiseCircles.S22Imag, SmithGlobals.SelectedDataForNoiseCircles.S22Real));

            // Stability wird vorausgefüllt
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
            // Magnitudes are cast to float before the dB conversion: |S11| = 0.5 gives
            // 20·log10(0.5) = -6.021. A zero magnitude gives Log10(0) = -Infinity, which is
            // formatted as the culture's negative-infinity text.
            float S11Mag = (float)Math.Sqrt((SmithGlobals.SelectedDataForNoiseCircles.S11Real * SmithGlobals.SelectedDataForNoiseCircles.S11Real) + (SmithGlobals.SelectedDataForNoiseCircles.S11Imag * SmithGlobals.SelectedDataForNoiseCircles.S11Imag));
            float S11Angle = (float)Math.Atan2(SmithGlobals.SelectedDataForNoiseCircles.S11Imag, SmithGlobals.SelectedDataForNoiseCircles.S11Real);
            float S22Mag = (float)Math.Sqrt((SmithGlobals.SelectedDataForNoiseCircles.S22Real * SmithGlobals.SelectedDataForNoiseCircles.S22Real) + (SmithGlobals.SelectedDataForNoiseCircles.S22Imag * SmithGlobals.SelectedDataForNoiseCircles.S22Imag));
            float S22Angle = (float)Math.Atan2(SmithGlobals.SelectedDataForNoiseCircles.S22Imag, SmithGlobals.SelectedDataForNoiseCircles.S22Real);
            double dS11Mag = 20 * Math.Log10((double)S11Mag);
            // Angles from Atan2 are in radians, -π to π, so they become -180 to 180 degrees.
            double dS11Angle = (S11Angle / Math.PI) * 180;
            double dS22Mag = 20 * Math.Log10((double)S22Mag);
            double dS22Angle = (S22Angle / Math.PI) * 180;

            // Aktuelle Werte aus Datei auslesen auf den gain input screen schreiben
            textBox13.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 20 * Math.Log10(SmithGlobals.SelectedDataForNoiseCircles.S12Mag));
            // S12Ang is taken as radians and converted to degrees, the same way as in the other
            // branches.
            textBox12.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", (SmithGlobals.SelectedDataForNoiseCircles.S12Ang / Math.PI) * 180);
            // Each dB value goes to both groups: textBox13/12 and textBox4/3 get S12, textBox11/10
            // and textBox6/5 get S21.
            textBox4.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 20 * Math.Log10(SmithGlobals.SelectedDataForNoiseCircles.S12Mag));
            textBox3.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", (SmithGlobals.SelectedDataForNoiseCircles.S12Ang / Math.PI) * 180);
            textBox11.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 20 * Math.Log10(SmithGlobals.SelectedDataForNoiseCircles.S21Mag));
            textBox10.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", (SmithGlobals.SelectedDataForNoiseCircles.S21Ang / Math.PI) * 180);
            textBox6.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", 20 * Math.Log10(SmithGlobals.SelectedDataForNoiseCircles.S21Mag));
            textBox5.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", (SmithGlobals.SelectedDataForNoiseCircles.S21Ang / Math.PI) * 180);
            textBox15.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", dS11Mag);
            textBox14.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", dS11Angle);
            textBox1.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", dS11Mag);
            textBox2.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", dS11Angle);
            textBox9.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", dS22Mag);
            textBox8.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", dS22Angle);
            Magnitude.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", dS22Mag);
            textBox7.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", dS22Angle);
          }
          else if (SmithGlobals.Format.Equals("RI", StringComparison.CurrentCulture))
          {
            // Aktuelle Werte aus Datei auslesen auf den S-Parameter input screen schreiben
            textBox15.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S11Real);
            // S11 and S22 are already stored as real and imaginary, so they are written directly.
            textBox14.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S11Imag);
            textBox1.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S11Real);
            textBox2.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S11Imag);
            // S21 and S12 are stored in polar form and converted: magnitude 2 at angle π/2 rad
            // gives re = 2·cos = 0.000 and im = 2·sin = 2.000.
            textBox11.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S21Mag * Math.Cos(SmithGlobals.SelectedDataForNoiseCircles.S21Ang));
            textBox10.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S21Mag * Math.Sin(SmithGlobals.SelectedDataForNoiseCircles.S21Ang));
            textBox6.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S21Mag * Math.Cos(SmithGlobals.SelectedDataForNoiseCircles.S21Ang));
            textBox5.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S21Mag * Math.Sin(SmithGlobals.SelectedDataForNoiseCircles.S21Ang));
            textBox13.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S12Mag * Math.Cos(SmithGlobals.SelectedDataForNoiseCircles.S12Ang));
            textBox12.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S12Mag * Math.Sin(SmithGlobals.SelectedDataForNoiseCircles.S12Ang));
            textBox4.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S12Mag * Math.Cos(SmithGlobals.SelectedDataForNoiseCircles.S12Ang));
            textBox3.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S12Mag * Math.Sin(SmithGlobals.SelectedDataForNoiseCircles.S12Ang));
            textBox9.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S22Real);
            textBox8.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S22Imag);
            Magnitude.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S22Real);
            textBox7.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", SmithGlobals.SelectedDataForNoiseCircles.S22Imag);
          }

          // All four flags become true whenever a selection is shown, whichever parameters the
          // file actually contained.
          SPara.S11Exist = true;
          SPara.S12Exist = true;
          SPara.S21Exist = true;
          SPara.S22Exist = true;
        }
        else
        {
          // Without a selection, both frequency boxes show the settings' default frequency through
          // FloatToString with 3 and the "Hz" unit.
          textBoxFrequency.Text = string.Format(CultureInfo.CurrentCulture, "{0}", SmithMath.FloatToString(Smith_Chart.Settings.Default.DefaultFrequency, 3, "Hz"));
          textBoxFrequency2.Text = string.Format(CultureInfo.CurrentCulture, "{0}", SmithMath.FloatToString(Smith_Chart.Settings.Default.DefaultFrequency, 3, "Hz"));
        }

        // Resetting the index makes Paint select the first noise row of the new data.
        iSelectedIndex = 0;
        // Called after the shared state and boxes are set; the following Refresh runs Paint, which
        // rebuilds the listboxes from the new data.
        RaiseUpdateEvent();
        this.Refresh();
      }

      // Runs whether or not the dialog was confirmed.
      myDialog.Dispose();
    }

    /// <summary>
    /// Will be called if the mouse left the textbox. So the only allowed characters will be chacked and converted to Invariant Culture (ex. "1.000,00" to "1000.00")
    /// </summary>
    /// <param name="sender">Object who triggered this event.</param>
    /// <param name="e">Event arguments supplied.</param>
    private void textBox15_Leave(object sender, EventArgs e)
    {
      // The handler expects to be wired to a TextBox; sender is cast with as.
      TextBox myCaller = sender as TextBox;
      double d;
      NumberStyles style = NumberStyles.None;
      // Only a leading sign and a decimal point are allowed, so thousands separators and exponents
      // are not part of this style.
      style = NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint;
      // When CheckKomma reports failure, focus goes back to the box and RecalculateValues is
      // skipped, so the user stays in the field until the text passes.
      if (!GlobalFunctions.CheckKomma(myCaller.Text, out d, style))
      {
        myCaller.Focus();
        return;
      }

      // Reached only for input that CheckKomma accepted.
      RecalculateValues();
    }

    /// <summary>
    /// Event will be called if the content of the textbox is has been entered. Then the content will be stored as string for any recalculations
    /// </summary>
    /// <param name="sender">Object who triggered this event.</param>
    /// <param name="e">Event arguments supplied.</param>
    private void textBox15_Enter(object sender, EventArgs e)
    {
      TextBox myCaller = sender as TextBox;
      // Keeps the text as it was before editing in the shared field text; each Enter on any box
      // wired here overwrites it.
      text = myCaller.Text;
    }

    /// <summary>
    /// Will be called if a redraw events occur for the MatchingCircles form. The *.s2p file
    /// is feeded to the formats Listbox3 and Listbox4. The lot file is fed into the Listbox Boxes.
    /// </summary>
    /// <param name="sender">Object who triggered this event.</param>
    /// <param name="e">Event arguments supplied.</param>
    private void frmCircles_Paint(object sender, PaintEventArgs e)
    {
      #region Input Listboxen
      // listBox1 and listBox2 are cleared and refilled at the end of this method, so these enable
      // states reflect the contents left by the previous paint.
      if (listBox2.Items.Count > 0)
      {
        button12.Enabled = true;
        button11.Enabled = true;
      }
      else
      {
        button12.Enabled = false;
        button11.Enabled = false;
      }

      if (listBox1.Items.Count > 0)
      {
        button7.Enabled = true;
        button8.Enabled = true;
      }
      else
      {
        button7.Enabled = false;
        button8.Enabled = false;
      }

      // While a file is open, both noise lists are rebuilt from scratch on every repaint: listBox4
      // holds only a header line, and listBox3 holds one row per noise entry.
      if (SPlotFile.SPlotFileOpen)
      {
        // Clear listboxen
        listBox3.Items.Clear();
        listBox4.Items.Clear();
        groupBox8.Text = SPlotFile.FileName;
        // Unlike the import handler, an unknown FreqUnit falls back to a GHz header here instead
        // of leaving the text unchanged.
        switch (SPlotFile.FreqUnit)
        {
          case 0:
            listBox4.Items.Add("f[Hz]\tFmin\tmag\tangle[°]\trn");
            break;

          case 3:
            listBox4.Items.Add("f[kHz]\tFmin\tmag\tangle[°]\trn");
            break;

          case 6:
            listBox4.Items.Add("f[MHz]\tFmin\tmag\tangle[°]\trn");
            break;

          case 9:
            listBox4.Items.Add("f[GHz]\tFmin\tmag\tangle[°]\trn");
            break;

          default:
            listBox4.Items.Add("f[GHz]\tFmin\tmag\tangle[°]\trn");
            break;
        }

        foreach (SNoisePara myobj in SPlotFile.SNoisePara)
        {
          // Fields are tab-separated in the header's order, with default number formatting.
          string myStringEntry = string.Format(CultureInfo.CurrentCulture, "{0}\t{1}\t{2}\t{3}\t{4}", myobj.Freq, myobj.FMin, myobj.GammaOpt1, myobj.GammaOpt2, myobj.Rn);

          listBox3.Items.Add(myStringEntry);
        }
      }

      // This is CFile's static flag, not SPlotFile's, so selection is restored only when that flag
      // was set.
      if (CFile.SPlotFileOpen)
      {
        listBox3.Refresh();

        // Check if an item was selected in the listbox. If so, then select this item to set back...
        try
        {
          // An index outside the list raises ArgumentOutOfRangeException, which is caught and
          // ignored; for example, index 5 with three rows leaves the selection as it was.
          listBox3.SelectedIndex = iSelectedIndex;
        }
        catch (Exception)
        {
        }
      }
      #endregion

      #region Stabilitiy Plane Output Select
      // StabilityType 1 highlights the input-plane button; every other value highlights the output
      // plane.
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
      #endregion

      // Both lists are rebuilt on every paint from the shared Q and VSWR lists.
      listBox1.Items.Clear();
      listBox2.Items.Clear();
      for (int i = 0; i < CArrayList.Q.Count; i++)
      {
        // Each entry is cast to string, so a non-string item would throw InvalidCastException;
        // ToString on a string returns the same text.
        string BoxEntry = ((string)CArrayList.Q[i]).ToString(CultureInfo.CurrentCulture);
        listBox1.Items.Add(BoxEntry);
      }

      for (int i = 0; i < CArrayList.VSWR.Count; i++)
      {
        string BoxEntry = ((string)CArrayList.VSWR[i]).ToString(CultureInfo.CurrentCulture);
        listBox2.Items.Add(BoxEntry);
      }
    }

    /// <summary>
    /// Will be called if the checked state of the polar selection changes. Converts the noise figure input to magnitude and angle.
    /// </summary>
    /// <param name="sender">Object who triggered this event.</param>
    /// <param name="e">Event arguments supplied.</param>
    private void btnPolar_CheckedChanged(object sender, EventArgs e)
    {
      // CheckedChanged also fires when the button is unchecked; only the change to checked
      // converts the values.
      if (btnPolar.Checked)
      {
        // Records that the two boxes now hold magnitude and angle.
        bPolarTemp = true;
        groupBox13.Text = "Magnitude";
        groupBox14.Text = "Angle [°]";
        // The boxes are read with invariant formatting as real (FIRST) and imaginary (SECOND)
        // parts: 0.6 and 0.8 give magnitude 1.000 and angle 53.130 degrees. The results are
        // written back with current-culture formatting.
        double tmp = Math.Sqrt(Convert.ToDouble(tb_R_NF_MIN_SECOND.Text, NumberFormatInfo.InvariantInfo) * Convert.ToDouble(tb_R_NF_MIN_SECOND.Text, NumberFormatInfo.InvariantInfo) + Convert.ToDouble(tb_R_NF_MIN_FIRST.Text, NumberFormatInfo.InvariantInfo) * Convert.ToDouble(tb_R_NF_MIN_FIRST.Text, NumberFormatInfo.InvariantInfo));
        // Atan2(im, re) gives the full -π to π range, so quadrants are kept; -0.6 - j0.8 gives
        // -126.870 degrees.
        double tmp1 = Math.Atan2(Convert.ToDouble(tb_R_NF_MIN_SECOND.Text, NumberFormatInfo.InvariantInfo), Convert.ToDouble(tb_R_NF_MIN_FIRST.Text, NumberFormatInfo.InvariantInfo));
        tmp1 = (tmp1 * 180) / Math.PI;
        tb_R_NF_MIN_FIRST.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", tmp);
        tb_R_NF_MIN_SECOND.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", tmp1);
      }
    }

    /// <summary>
    /// Will be called if the checked state of the cartesian selection changes. Converts the noise figure input to real and imaginary part.
    /// </summary>
    /// <param name="sender">Object who triggered this event.</param>
    /// <param name="e">Event arguments supplied.</param>
    private void btnCartesian_CheckedChanged(object sender, EventArgs e)
    {
      if (btnCartesian.Checked)
      {
        bPolarTemp = false;
        groupBox13.Text = "Re";
        groupBox14.Text = "Im";
        // FIRST is taken as the magnitude and SECOND as an angle in degrees (×2π/360): magnitude 1
        // at 60 degrees gives re 0.500 and im 0.866. Cos and sin pass through float, so only about
        // seven digits survive.
        double re = Convert.ToDouble(tb_R_NF_MIN_FIRST.Text, NumberFormatInfo.InvariantInfo) * (float)Math.Cos((2 * Math.PI * Convert.ToDouble(tb_R_NF_MIN_SECOND.Text, NumberFormatInfo.InvariantInfo)) / 360);
        double im = Convert.ToDouble(tb_R_NF_MIN_FIRST.Text, NumberFormatInfo.InvariantInfo) * (float)Math.Sin((2 * Math.PI * Convert.ToDouble(tb_R_NF_MIN_SECOND.Text, NumberFormatInfo.InvariantInfo)) / 360);
        // The boxes now hold real and imaginary parts, matching the "Re" and "Im" group titles set
        // above.
        tb_R_NF_MIN_FIRST.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", re);
        tb_R_NF_MIN_SECOND.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.000}", im);
      }
    }
  }
}
