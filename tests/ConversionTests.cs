/*
 * Checks FormMain's conversions of a loaded two-port S file into Z, Y, H and A files. The written
 * values are compared with textbook formulas computed from the same S-parameters using
 * System.Numerics.Complex. Convert opens the file, then a timer answers the normalise dialog, the
 * save dialog and the completion dialog, and Convert finally parses the last line of the output
 * file.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Windows.Forms;
using Xunit;

namespace SmithChart.Tests
{
    /// <summary>
    /// Every conversion is derived from Z(), which is normalised to 50 Ω.
    /// </summary>
    public class ConversionTests
    {
        // one frequency of a 2-port, 50 Ohm: S11, S21, S12, S22 (MA, degrees)
        const string S2p = "! test\n! two-port\n# MHZ S MA R 50\n100 0.5 -30 2.0 120 0.1 40 0.4 -60\n";
        /// <summary>
        /// The file's column order is 11, 21, 12, 22, as in the data line.
        /// </summary>
        static readonly Complex S11 = Complex.FromPolarCoordinates(0.5, -30 * Math.PI / 180), S21 = Complex.FromPolarCoordinates(2.0, 120 * Math.PI / 180),
                                S12 = Complex.FromPolarCoordinates(0.1, 40 * Math.PI / 180), S22 = Complex.FromPolarCoordinates(0.4, -60 * Math.PI / 180);

        /// <summary>Z = (I + S)(I - S)^-1, normalised (textbook); the other sets follow from Z.</summary>
        static Complex[] Z()
        {
            // a, b, c and d are the entries of I − S; the 2×2 inverse is their adjugate divided by
            // det.
            Complex a = 1 - S11, b = -S12, c = -S21, d = 1 - S22, det = a * d - b * c;
            Complex i11 = d / det, i12 = -b / det, i21 = -c / det, i22 = a / det;
            // Returned in the file's column order 11, 21, 12, 22 so that Check can compare
            // position by position.
            return new[] { (1 + S11) * i11 + S12 * i21, S21 * i11 + (1 + S22) * i21, (1 + S11) * i12 + S12 * i22, S21 * i12 + (1 + S22) * i22 };
        }

        /// <summary>Runs a conversion handler of FormMain on the loaded file and answers its dialogs; returns the values line (11, 21, 12, 22).</summary>
        static double[] Convert(string handler, string ext, DialogResult normalize)
        {
            var inFile = Path.Combine(Path.GetTempPath(), "conv.s2p");
            var outFile = Path.Combine(Path.GetTempPath(), "conv" + ext);
            File.WriteAllText(inFile, S2p);
            // A stale output file from an earlier run must not satisfy the read below.
            File.Delete(outFile);
            // The static queue may still hold files opened by earlier tests.
            SmithGlobals.QueueSPlotFiles.Clear();
            var main = Start.MainWindow();
            bool done = false;
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                // ToList copies the open forms because setting DialogResult closes a form during
                // the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Yes keeps the values normalised; No scales them, as the Z test shows by
                    // multiplying by 50 Ω.
                    if (f is FrmNormalizeNotNormalize) f.DialogResult = normalize;
                    else if (f is FrmFileConversionComplete) { done = true; f.DialogResult = DialogResult.OK; }
                    else if (f.Text == "Save As")
                    {
                        f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = outFile;
                        f.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                    }
                }
            };
            try
            {
                Start.Call(main, "OpenFromArgs", inFile);
                t.Start();
                Start.Call(main, handler, main, EventArgs.Empty);
            }
            finally
            {
                t.Stop();
                main.Dispose();
            }
            // done proves the completion dialog appeared, which means the conversion ran to its
            // end.
            Assert.True(done);
            var line = File.ReadAllLines(outFile).Last();
            // The first field is the frequency and is skipped; the rest are magnitude and angle
            // pairs.
            return line.Split(' ').Skip(1).Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
        }

        static void Check(double[] written, params Complex[] expected)
        {
            for (int i = 0; i < 4; i++)
            {
                Assert.Equal(expected[i].Magnitude, written[2 * i], 4);
                // Complex.Phase lies in (−π, π], so the written angles are compared in degrees in
                // that range, to 3 decimals.
                Assert.Equal(expected[i].Phase * 180 / Math.PI, written[2 * i + 1], 3);
            }
        }

        [Fact]
        public void ACancelledOpenTurnsTheConversionsOff()
        {
            var inFile = Path.Combine(Path.GetTempPath(), "conv.s2p");
            File.WriteAllText(inFile, S2p);
            var main = Start.MainWindow();
            try
            {
                Start.Call(main, "OpenFromArgs", inFile);
                // A cancelled open clears the loaded data and disables every conversion menu item.
                Modal.Answer(() => Start.Call(main, "menuItemOpenS2PFile", main, EventArgs.Empty), answer: f => f.DialogResult = DialogResult.Cancel);
                Assert.Empty(SPlotFile.CompleteData);
                foreach (string item in new[] { "menuItemsConvertS2HParameterFile", "menuItem18", "menuItem19", "menuItem20" })
                    Assert.False(Start.Field<ToolStripMenuItem>(main, item).Enabled, item);
            }
            finally { main.Dispose(); }
        }

        [Fact]
        public void ZFileInOhms()
        {
            var z = Z();
            // Z in ohms is the normalised Z times 50.
            Check(Convert("menuItem18_Click", ".Z2P", DialogResult.No), z.Select(v => v * 50).ToArray());
        }

        [Fact]
        public void YFileNormalised()
        {
            var z = Z();
            Complex det = z[0] * z[3] - z[2] * z[1];
            // Y is the inverse of Z: det = Z11·Z22 − Z12·Z21, with z[2] holding Z12 and z[1]
            // holding Z21.
            Check(Convert("menuItem19_Click", ".Y2P", DialogResult.Yes), z[3] / det, -z[1] / det, -z[2] / det, z[0] / det);
        }

        [Fact]
        public void HFileNormalised()
        {
            var z = Z();
            Complex det = z[0] * z[3] - z[2] * z[1];
            // H is h11 = det/Z22, h21 = −Z21/Z22, h12 = Z12/Z22 and h22 = 1/Z22.
            Check(Convert("menuItem17_Click", ".H2P", DialogResult.Yes), det / z[3], -z[1] / z[3], z[2] / z[3], 1 / z[3]);
        }

        [Fact]
        public void AFileInOhmsAndSiemens()
        {
            var z = Z();
            Complex det = z[0] * z[3] - z[2] * z[1];
            // A, C (siemens), B (ohms), D in the file's column order 11, 21, 12, 22
            Check(Convert("menuItem20_Click", ".A2P", DialogResult.No), z[0] / z[1], 1 / (z[1] * 50), det * 50 / z[1], z[3] / z[1]);
        }
    }
}
