/*
 * Shows a dialog where the user picks what to export (datapoints or circles) and a delimiter, then
 * writes that data to a text file. The OK handler asks for a path with a SaveFileDialog, reads the
 * shared static lists in CArrayList, and writes one row per item with a StreamWriter. In
 * Datapoints mode it writes a header, then the datapoints, then the sweep datapoints, each with R,
 * X, Q and frequency. In Circles mode it writes the gain rows, then the noise rows, then the
 * stability rows, with S-parameters given as magnitude and angle. The Load handler sets the
 * delimiter choice to "None" before the user can press OK.
 */
using System;
using System.Windows.Forms;

namespace SmithChart
{
    public partial class FrmExportSelect : Form
    {

        public FrmExportSelect()
        {
            InitializeComponent();
        }



        /// <summary>
        /// OK handler. The file is only written if the save dialog returns OK. After a successful
        /// export the dialog shows a message and closes itself; on cancel the form stays open.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();

            sfd.Filter = "Export file (*.txt)|*.txt";

            sfd.RestoreDirectory = true;
            // RestoreDirectory puts the working directory back after the dialog, so browsing here
            // does not change relative paths used elsewhere.
            DialogResult dr = sfd.ShowDialog();

            if (dr == DialogResult.OK)
            {
                if (radioButton1.Checked)
                {


                    // Creates the chosen file, replacing any existing content; nothing is written
                    // to disk until sw.Close below.
                    System.IO.StreamWriter sw = new System.IO.StreamWriter(sfd.FileName);

                    // The header columns are separated by fixed runs of spaces, not by the chosen
                    // delimiter, so header and data columns need not line up in a spreadsheet.
                    sw.Write("Start DP" + "     " + "Point" + "   " + "R[Ohm]" + "   " + "X[Ohm]" + "   "
                                          + "Q" + "   " + "Frequency[Hz]" + "\r\n");

                    Datapoint StartDP = new Datapoint();

                    // Only IndexOfDP of this result is used, to mark which row is the start
                    // datapoint.
                    StartDP = GlobalFunctions.FindStartDatapoint();

                    // Maps the combo index to a separator: 0 gives a space, 1 gives ';' and 2
                    // gives ','. The combo is a DropDownList holding only these three items, and
                    // Load selects index 0.
                    Char c = ' ';
                    if (comboBox1.SelectedIndex == 0)
                    {
                        c = ' ';
                    }

                    else if (comboBox1.SelectedIndex == 1)
                    {
                        c = ';';
                    }
                    else if (comboBox1.SelectedIndex == 2)
                    {
                        c = ',';
                    }
                    // Each field is written as value, delimiter, tab; frequency is last and ends
                    // the line with CRLF. With ';' a row reads like
                    // "true;\t1;\t50.000;\t25.000;\t0.500;\t..." Numbers use the current culture,
                    // so the decimal separator may itself be a comma.
                    foreach (Datapoint DP in CArrayList.Datapoint)
                    {
                        // "true" appears only on the row whose IndexOfDP matches the start
                        // datapoint; all other rows get "false".
                        if (StartDP.IndexOfDP == DP.IndexOfDP) sw.Write("true" + c + "\t");

                        else sw.Write("false" + c + "\t");

                        // IndexOfDP is written plus one, so the first point shows as 1.
                        sw.Write((DP.IndexOfDP + 1).ToString() + c + "\t");
                        sw.Write(string.Format(
                            System.Globalization.CultureInfo.CurrentCulture, "{0:0.000}", DP.R) + c + "\t");
                        sw.Write(string.Format(
                            System.Globalization.CultureInfo.CurrentCulture, "{0:0.000}", DP.X) + c + "\t");
                        // Q is |X/R|. For R = 50 and X = 25, Q = 0.5, written as 0.500. When R is
                        // 0 and X is not, the division gives infinity, which the clamp below turns
                        // into 99999.
                        double Q = Math.Abs(DP.X / DP.R);
                        // Any Q above 100000 is written as 99999, which keeps huge or infinite
                        // ratios to a fixed width.
                        if (Q > 100000)
                        {
                            Q = 99999;
                        }
                        sw.Write(string.Format(
                            System.Globalization.CultureInfo.CurrentCulture, "{0:0.000}", Q) + c + "\t");

                        sw.Write(string.Format(
                            System.Globalization.CultureInfo.CurrentCulture, "{0:0.000}", DP.Frequency) + "\r\n");
                    }

                    // Sweep datapoints follow the normal datapoints in the same format, but their
                    // start flag is always "false".
                    foreach (Datapoint DP in CArrayList.SweepDatapoint)
                    {
                        sw.Write("false" + c + "\t");
                        sw.Write((DP.IndexOfDP + 1).ToString() + c + "\t");
                        sw.Write(string.Format(
                            System.Globalization.CultureInfo.CurrentCulture, "{0:0.000}", DP.R) + c + "\t");
                        sw.Write(string.Format(
                            System.Globalization.CultureInfo.CurrentCulture, "{0:0.000}", DP.X) + c + "\t");
                        double Q = Math.Abs(DP.X / DP.R);
                        if (Q > 100000)
                        {
                            Q = 99999;
                        }
                        sw.Write(string.Format(
                            System.Globalization.CultureInfo.CurrentCulture, "{0:0.000}", Q) + c + "\t");

                        sw.Write(string.Format(
                            System.Globalization.CultureInfo.CurrentCulture, "{0:0.000}", DP.Frequency) + "\r\n");
                    }

                    sw.Close();
                    MessageBox.Show("File export completed", "Export", MessageBoxButtons.OK, MessageBoxIcon.None);
                    // Closes the dialog once the message box is dismissed.
                    Close();
                }
                else if (rbCircles.Checked)
                {
                    // Circle rows use only the delimiter between fields, with no tabs, and every
                    // row ends with a trailing delimiter before CRLF.
                    System.IO.StreamWriter sw = new System.IO.StreamWriter(sfd.FileName);

                    Char c = ' ';
                    if (comboBox1.SelectedIndex == 0)
                    {
                        c = ' ';
                    }

                    else if (comboBox1.SelectedIndex == 1)
                    {
                        c = ';';
                    }
                    else if (comboBox1.SelectedIndex == 2)
                    {
                        c = ',';
                    }

                    // The gain, noise and stability sections each number their rows from 1 (G1,
                    // N1, S1). An empty list writes no rows, so with all three empty the file is
                    // created empty.
                    if (CArrayList.Gain.Count > 0)
                    {
                        int i = 1;
                        foreach (Gain G in CArrayList.Gain)
                        {
                            // The format string has no placeholders, so the row label and
                            // delimiter are written as they are.
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "G" + i + c));


                            // Typ 1 marks an input plane gain circle; any other value is written
                            // as output plane.
                            if (G.Typ == 1)
                                sw.Write("input plane const. gain circle" + c);
                            else
                                sw.Write("output plane const. gain circle" + c);
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", G.P) + c);
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", G.Gmax) + c);
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", CComplex.Abs(G.S11re, G.S11im)) + c);
                            // 360 * angle / 2 / π turns a radian angle into degrees; an angle of
                            // π/2 is written as 90.00.
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", (360 * CComplex.ang(G.S11re, G.S11im) / 2 / Math.PI)) + c);
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", CComplex.Abs(G.S12re, G.S12im)) + c);
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", (360 * CComplex.ang(G.S12re, G.S12im) / 2 / Math.PI)) + c);
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", CComplex.Abs(G.S21re, G.S21im)) + c);
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", (360 * CComplex.ang(G.S21re, G.S21im) / 2 / Math.PI)) + c);
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", CComplex.Abs(G.S22re, G.S22im)) + c);
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", (360 * CComplex.ang(G.S22re, G.S22im) / 2 / Math.PI)) + c);
                            // FloatToString already returns a string, so the numeric "0.00" format
                            // has no effect and its text, unit included, is written unchanged.
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", SmithMath.FloatToString(G.F, 1, "Hz")) + c);
                            sw.Write("\r\n");
                            i++;

                        }
                    }
                    if (CArrayList.Noise.Count > 0)
                    {
                        int i = 1;
                        foreach (Noise N in CArrayList.Noise)
                        {
                            // Noise row fields in order: label, NF, NFmin, magnitude and angle of
                            // the RNFmin complex value, Rnoise, frequency text.
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "N" + i + c));
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", N.NF) + c);
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", N.NFmin) + c);
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", CComplex.Abs(N.RNFminRE, N.RNFminIM)) + c);
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", (360 * CComplex.ang(N.RNFminRE, N.RNFminIM) / 2 / Math.PI)) + c);
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", N.Rnoise) + c);
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", SmithMath.FloatToString(N.F, 1, "Hz")) + c);
                            sw.Write("\r\n");
                            i++;
                        }
                    }
                    if (CArrayList.Stability.Count > 0)
                    {
                        int i = 1;
                        foreach (Stability S in CArrayList.Stability)
                        {
                            // Stability row fields in order: label, plane, stable side, K,
                            // magnitude and angle for S11, S12, S21 and S22, frequency text.
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "S" + i + c));
                            // Typ 1 is input plane and any other value is output plane, as for
                            // gain circles.
                            if (S.Typ == 1)
                                sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "Input plane stability circle"));
                            else
                                sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "Output plane stability circle"));
                            sw.Write(c);
                            // Stable 1 is written as "stable inside"; any other value is written
                            // as "stable outside".
                            if (S.Stable == 1)
                            {
                                sw.Write("stable inside");
                                sw.Write(c);
                            }
                            else
                            {
                                sw.Write("stable outside");
                                sw.Write(c);
                            }
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", S.K) + c);
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", CComplex.Abs(S.S11Re, S.S11Im)) + c);
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", (360 * CComplex.ang(S.S11Re, S.S11Im) / 2 / Math.PI)) + c);
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", CComplex.Abs(S.S12RE, S.S12IM)) + c);
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", (360 * CComplex.ang(S.S12RE, S.S12IM) / 2 / Math.PI)) + c);
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", CComplex.Abs(S.S21RE, S.S21IM)) + c);
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", (360 * CComplex.ang(S.S21RE, S.S21IM) / 2 / Math.PI)) + c);
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", CComplex.Abs(S.S22RE, S.S22IM)) + c);
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", (360 * CComplex.ang(S.S22RE, S.S22IM) / 2 / Math.PI)) + c);
                            sw.Write(string.Format(
                                System.Globalization.CultureInfo.CurrentCulture, "{0:0.00}", SmithMath.FloatToString(S.F, 1, "Hz")) + c);
                            sw.Write("\r\n");
                            i++;
                        }
                    }

                    // Closing the writer flushes the buffered rows to the file before the message
                    // reports completion.
                    sw.Close();
                    MessageBox.Show("File export completed", "Export", MessageBoxButtons.OK, MessageBoxIcon.None);
                    Close();
                    sw.Dispose();
                }

                
        }
            // Runs on both the OK and the cancel path of the save dialog.
            sfd.Dispose();
        }

        /// <summary>
        /// Cancel closes the dialog without writing anything.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Selecting index 0 ("None") makes a space the default delimiter; without it SelectedIndex
        /// would be -1, no branch would match, and c would stay a space.
        /// </summary>
        private void frmExportSelect_Load(object sender, EventArgs e)
        {
            comboBox1.SelectedIndex = 0;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Opens the compiled help file whose name contains the version from settings, at topic
            // id 1034, passed as a culture-formatted string.
            Help.ShowHelp(this, "Help V" + Smith_Chart.Settings.Default.SmithVersion + ".chm", HelpNavigator.TopicId, 1034.ToString(System.Globalization.CultureInfo.CurrentCulture));
        }

    }
}
