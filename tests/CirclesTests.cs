/*
 * Drives the circles form through reflection, as a user would, and checks the results in the
 * shared static lists of CArrayList, in the rows of the overview grid and in pixel counts of drawn
 * charts. Open resets the static lists and globals, then wires a fresh overview to a new form.
 * This matters because every test shares the same static state in one process. Rows reads what the
 * callback has put into the overview grid, and Ink renders a chart so that a test can compare it
 * with and without circles.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SmithChart;
using Xunit;

namespace SmithChart.Tests
{
    /// <summary>FrmCircles as FormMain opens it, its Draw callback joined to FrmCirclesOverview.</summary>
    public class CirclesTests
    {
        /// <summary>
        /// These flags let Get and Call reach the private designer fields and event handlers, not
        /// only public members.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// GetField returns null for a misspelled name, so the GetValue call then fails with a
        /// NullReferenceException instead of a clear message.
        /// </summary>
        static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);
        /// <summary>
        /// Invokes a handler with the (sender, EventArgs) signature, passing null as sender; a
        /// method with any other parameter count makes Invoke throw.
        /// </summary>
        static void Call(object o, string name) => o.GetType().GetMethod(name, Any).Invoke(o, new object[] { null, EventArgs.Empty });

        /// <summary>
        /// Set by Open and read by Rows and by the last test, which keeps using it after its form
        /// is disposed.
        /// </summary>
        static FrmCirclesOverview overview;

        static FrmCircles Open()
        {
            // The lists and file flags are static and outlive each test, so without this reset,
            // circles added by an earlier test would show up in the next test's assertions.
            CArrayList.Q.Clear(); CArrayList.VSWR.Clear();
            CArrayList.Gain.Clear(); CArrayList.Noise.Clear(); CArrayList.Stability.Clear();
            CFile.SPlotFileOpen = false; SPlotFile.SPlotFileOpen = false;
            SmithGlobals.IDataSetFromFileStabCircle = 0; SmithGlobals.IDataSetFromFileNoiseCircle = 0;
            // Every form starts from the same stability setting, whatever an earlier test left
            // there.
            SmithGlobals.StabilityType = 1;
            overview = new FrmCirclesOverview();
            var f = new FrmCircles();
            // Rows reads the grid that this callback fills, so the callback must be set before any
            // circle is added.
            f.SendDataPointToOverviewCallback = overview.SendCirclesToOverviewFN;
            f.Show();
            return f;
        }

        static string[] Rows()
        {
            // Each row is its first two cells joined by a space; for example, "G1" and "Available
            // power gain" give "G1 Available power gain".
            var grid = Get<DataGridView>(overview, "dataGridView1");
            var rows = new string[grid.Rows.Count];
            for (int i = 0; i < rows.Length; i++)
                rows[i] = grid.Rows[i].Cells[0].Value + " " + grid.Rows[i].Cells[1].Value;
            return rows;
        }

        /// <summary>Dark pixels of the chart grid drawn as FrmSmithChart does, plus the given circles.</summary>
        static int Ink(Action<SmithChart, PaintEventArgs, Graphics> circles)
        {
            // Every call renders a fresh chart into a new 300×300 white bitmap, so two calls
            // differ only by what the lambda draws.
            var sc = new SmithChart();
            using (var bmp = new Bitmap(300, 300))
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                var e = new PaintEventArgs(g, new Rectangle(0, 0, 300, 300));
                sc.Draw(e, g, 300, 300, 0, 300, 300, true, false, false);
                circles(sc, e, g);
                // A pixel counts as ink when its brightness is below 0.9; pure white has
                // brightness 1.
                int n = 0;
                for (int x = 0; x < 300; x++)
                    for (int y = 0; y < 300; y++)
                        if (bmp.GetPixel(x, y).GetBrightness() < 0.9) n++;
                return n;
            }
        }

        [Fact]
        public void QCirclesAreAddedDrawnAndCleared()
        {
            var f = Open();
            Get<CheckBox>(f, "checkBoxQ1").Checked = true;
            Get<CheckBox>(f, "checkBoxQ2").Checked = true;
            Get<TextBox>(f, "textBox16").Text = "3";
            Call(f, "button6_Click");
            // The checked boxes add fixed strings ("1.0", "2.0"), and the typed value is kept
            // exactly as entered ("3"), after them.
            Assert.Equal(new object[] { "1.0", "2.0", "3" }, CArrayList.Q.ToArray());

            // The stored Q values must add dark pixels over the bare grid, which shows they are
            // drawn and not only listed.
            Assert.True(Ink((sc, e, g) => sc.DrawConstantQCircles(e, sc.Radius, g)) > Ink((sc, e, g) => { }));

            // The clear handler empties the list and also unchecks the boxes.
            Call(f, "button8_Click");
            Assert.Empty(CArrayList.Q);
            Assert.False(Get<CheckBox>(f, "checkBoxQ1").Checked);
            f.Dispose();
        }

        [Fact]
        public void VswrCirclesAreAddedAndCleared()
        {
            var f = Open();
            Get<CheckBox>(f, "checkBoxVSWR15").Checked = true;
            Get<CheckBox>(f, "checkBoxVSWR2").Checked = true;
            Get<TextBox>(f, "textBox17").Text = "2.5";
            Call(f, "button13_Click");
            Assert.Equal(new object[] { "1.5", "2.0", "2.5" }, CArrayList.VSWR.ToArray());
            Assert.True(Ink((sc, e, g) => sc.DrawConstantVswrCircles(e, sc.Radius, g)) > Ink((sc, e, g) => { }));

            // This handler removes only the values that came from check boxes and leaves the typed
            // "2.5"; button11 then clears everything.
            Call(f, "button14_Click");
            Assert.Equal(new object[] { "2.5" }, CArrayList.VSWR.ToArray());
            Call(f, "button11_Click");
            Assert.Empty(CArrayList.VSWR);
            f.Dispose();
        }

        [Fact]
        public void GainCircleFromSampleDataReachesTheOverview()
        {
            var f = Open();
            // The form starts with sample S-parameters in its boxes, so this handler can compute a
            // circle without any typing.
            Call(f, "button18_Click");

            var gain = Assert.IsType<Gain>(Assert.Single(CArrayList.Gain));
            Assert.Equal(1, gain.GainType);
            // The handler writes its computed P and Gmax back into textBox19 and textBox18; the
            // stored circle must agree with those boxes to 3 decimals.
            Assert.Equal(double.Parse(Get<TextBox>(f, "textBox19").Text, CultureInfo.InvariantCulture), gain.P, 3);
            Assert.Equal(double.Parse(Get<TextBox>(f, "textBox18").Text, CultureInfo.InvariantCulture), gain.Gmax, 3);
            Assert.Equal(new[] { "G1 Available power gain" }, Rows());
            f.Dispose();
        }

        [Fact]
        public void InputAndOutputStabilityCirclesFromSampleDataReachTheOverview()
        {
            var f = Open();
            // Each plane button selects the plane, and each button16 click appends a circle: Typ 1
            // for input, 2 for output, numbered S1 and S2 in the order added.
            Call(f, "btnInputPlane_Click");
            Call(f, "button16_Click");
            Call(f, "btnOutputPlane_Click");
            Call(f, "button16_Click");

            Assert.Equal(2, CArrayList.Stability.Count);
            Assert.Equal(1, ((Stability)CArrayList.Stability[0]).Typ);
            Assert.Equal(2, ((Stability)CArrayList.Stability[1]).Typ);
            Assert.Equal(new[] { "S1 Input plane stability", "S2 Output plane stability" }, Rows());
            f.Dispose();
        }

        [Fact]
        public void TypedPolarCartesianAndDbValuesGiveTheSameDevice()
        {
            // S11 = 0.5∠-60°, S12 = 0.1∠30°, S21 = 2∠90°, S22 = 0.4∠-45°; K by Rollett's formula.
            var s = new[] { Tuple.Create(0.5, -60.0), Tuple.Create(0.1, 30.0), Tuple.Create(2.0, 90.0), Tuple.Create(0.4, -45.0) };
            // Turns a magnitude and a degree pair into a complex value.
            Func<int, System.Numerics.Complex> c = i => System.Numerics.Complex.FromPolarCoordinates(s[i].Item1, s[i].Item2 * Math.PI / 180);
            var det = c(0) * c(3) - c(1) * c(2);
            // Rollett's K = (1 − |S11|² − |S22|² + |Δ|²) / (2|S12·S21|). Here |S11|² = 0.25,
            // |S22|² = 0.16 and |S12·S21| = 0.2. Δ = 0.2∠−105° − 0.2∠120° ≈ 0.048 − j0.366, so
            // |Δ|² ≈ 0.137 and K ≈ 0.727 / 0.4 ≈ 1.816.
            double k = (1 - Math.Pow(c(0).Magnitude, 2) - Math.Pow(c(3).Magnitude, 2) + Math.Pow(det.Magnitude, 2)) / (2 * (c(1) * c(2)).Magnitude);

            var f = Open();
            // boxes (first, second) of S11, S12, S21, S22 and the radio button names per form
            var boxes = new[] { "textBox1", "textBox2", "textBox4", "textBox3", "textBox6", "textBox5", "Magnitude", "textBox7" };
            var forms = new[]
            {
                new[] { "rbStabilityS11Polar", "rbStabilityS12Polar", "rbStabilityS21Polar", "rbStabilityS22Polar" },
                new[] { "rbS11StabilityCarth", "rbStabilityS12Carthesian", "rbStabilityS21Carth", "rbStabilityS22Carth" },
                new[] { "rbStabilityS11dB", "rbStabilityS12dB", "rbStabilityS21dB", "rbStabilityS22dB" },
            };
            // The list is not cleared between passes, so each button16 click appends one more
            // Stability, and index form picks this pass's circle.
            for (int form = 0; form < 3; form++)
            {
                for (int i = 0; i < 4; i++)
                {
                    Get<RadioButton>(f, forms[form][i]).Checked = true;
                    // Polar gives magnitude and degrees, cartesian gives real and imaginary, and
                    // dB gives 20·log10 of the magnitude with degrees (S21 = 2 becomes 6.020600
                    // dB).
                    double a = form == 1 ? c(i).Real : form == 2 ? 20 * Math.Log10(s[i].Item1) : s[i].Item1;
                    double b = form == 1 ? c(i).Imaginary : s[i].Item2;
                    // Six decimals in invariant culture keep a dot separator; the check on K
                    // allows 4 decimals.
                    Get<TextBox>(f, boxes[2 * i]).Text = a.ToString("0.000000", CultureInfo.InvariantCulture);
                    Get<TextBox>(f, boxes[2 * i + 1]).Text = b.ToString("0.000000", CultureInfo.InvariantCulture);
                }
                Call(f, "button16_Click");
                Assert.Equal(k, ((Stability)CArrayList.Stability[form]).K, 4);
            }
            f.Dispose();
        }

        [Fact]
        public void NoiseCircleFromS2pFileWithNoiseData()
        {
            var f = Open();
            // A Touchstone file in GHz with magnitude-angle S data and a 50 Ω reference. The
            // four-pair line is the S data at 2 GHz. The five-number line is noise data:
            // frequency, NFmin, Γopt magnitude and angle, and Rn.
            string path = Path.Combine(Path.GetTempPath(), "circles_noise.s2p");
            File.WriteAllText(path, "# GHZ S MA R 50\n2 0.6 -160 3.0 80 0.05 40 0.5 -60\n2 0.5 0.5 150 0.4\n");
            // Both static lists are emptied so that they hold only this file's rows after the
            // parse.
            SPlotFile.SNoisePara.Clear(); SPlotFile.SPara.Clear();
            new CFile().ReadSplotFile(path);
            // what btnImportSParams_Click does around the file dialog
            SmithGlobals.IDataSetFromFileNoiseCircle = 1;
            SPlotFile.SPlotFileOpen = true;
            SmithGlobals.OldNoiseDataSelected = -1;
            // Refresh repaints the form, after which listBox3 must list the single noise line read
            // from the file.
            f.Refresh();

            var list = Get<ListBox>(f, "listBox3");
            Assert.Single(list.Items);
            list.SelectedIndex = 0;
            Call(f, "listBox3_SelectedIndexChanged");

            var noise = Assert.IsType<Noise>(Assert.Single(CArrayList.Noise));
            Assert.Equal(0.5, noise.NFmin, 6);
            // Γopt = 0.5∠150°, so its real part is 0.5·cos 150° ≈ −0.433.
            Assert.Equal(0.5 * Math.Cos(150 * Math.PI / 180), noise.RNFminRE, 4);
            Assert.Equal(0.4, noise.Rnoise, 6);
            // The GHZ unit scales the frequency: 2 becomes 2e9 Hz.
            Assert.Equal(2e9, noise.F, 0);
            Assert.Equal(new[] { "N1 Noise figure" }, Rows());
            // The file flags are static, so they are reset here to keep later tests from seeing an
            // open file.
            SPlotFile.SPlotFileOpen = false; CFile.SPlotFileOpen = false;
            f.Dispose();
        }

        [Fact]
        public void AnOpenFileShowsTheNoiseResistanceNormalised()
        {
            // Normalized is false while a file is open; the form must still pick the normalised
            // view. No Open call is made here, so no lists are reset.
            SmithGlobals.Normalized = false;
            SPlotFile.SPlotFileOpen = true;
            var f = new FrmCircles();
            f.Show();
            Assert.True(Get<RadioButton>(f, "btnNormalized").Checked);
            // The box shows fRnoise with three decimals; for example, 0.4 appears as "0.400".
            Assert.Equal(string.Format(CultureInfo.InvariantCulture, "{0:0.000}", Get<double>(f, "fRnoise")), Get<TextBox>(f, "tb_R_NOISE").Text);
            SPlotFile.SPlotFileOpen = false;
            f.Dispose();
        }

        [Fact]
        public void NoiseCircleTakesGammaOptInTheFormShown()
        {
            var f = Open();
            // In cartesian form, the two Γopt boxes hold real and imaginary parts: −0.25 + j0.433,
            // which is magnitude 0.5 at 120°. They are stored as typed, without conversion.
            Get<RadioButton>(f, "btnCartesian").Checked = true;
            string[] values = { "tbMinimumNoiseFigure", "1", "tb_R_NF_MIN_FIRST", "-0.25", "tb_R_NF_MIN_SECOND", "0.433", "tb_R_NOISE", "0.2", "tb_IDC_NF", "2" };
            for (int i = 0; i < values.Length; i += 2)
                Get<TextBox>(f, values[i]).Text = values[i + 1];
            // With no list selection, the handler takes the noise values from the boxes.
            Call(f, "listBox3_SelectedIndexChanged");
            var noise = Assert.IsType<Noise>(Assert.Single(CArrayList.Noise));
            Assert.Equal(-0.25, noise.RNFminRE, 6);
            Assert.Equal(0.433, noise.RNFminIM, 6);
            f.Dispose();
        }

        [Fact]
        public void ValueWithCommaIsRefusedWithTheProgramsMessage()
        {
            var f = Open();
            string shown = null;
            // The handler blocks inside a modal message box. This timer ticks on the UI thread
            // within that box's message loop, reads the box's texts and closes it so that Call can
            // return.
            var t = new Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms)
                    if (box.GetType().Name.Contains("MessageBox"))
                    {
                        // The texts are joined with "|" so that Contains can find the settings
                        // message in any control or field.
                        shown = string.Join("|", GetTexts(box));
                        t.Stop();
                        box.Close();
                        return;
                    }
            };
            t.Start();
            Get<TextBox>(f, "textBox16").Text = "1,5";
            Call(f, "button6_Click");
            // Stopped here so that a timer still running cannot close a dialog opened later.
            t.Stop();

            // A value with a comma is refused, so no Q circle is added.
            Assert.Empty(CArrayList.Q);
            Assert.Contains(Smith_Chart.Settings.Default.MessageOnlyNumbersAreAllowed, shown);
            f.Dispose();
        }

        /// <summary>
        /// Collects the Text of the control and all its descendants, plus every string field. Null
        /// fields are included, and string.Join treats them as empty.
        /// </summary>
        static string[] GetTexts(Control c)
        {
            var l = new System.Collections.Generic.List<string> { c.Text };
            foreach (Control k in c.Controls) l.AddRange(GetTexts(k));
            foreach (var fi in c.GetType().GetFields(Any))
                if (fi.FieldType == typeof(string)) l.Add((string)fi.GetValue(c));
            return l.ToArray();
        }

        [Fact]
        public void OverviewListsPrintsAndCopiesAllCircles()
        {
            // Open resets the lists and builds a fresh overview; the form itself is disposed at
            // once, and only the overview is used.
            Open().Dispose();
            CArrayList.Gain.Add(new Gain { GainType = 2, Typ = 2, P = 3, Gmax = 4 });
            CArrayList.Noise.Add(new Noise { NF = 2, NFmin = 1, Rnoise = 0.5 });
            CArrayList.Stability.Add(new Stability { Typ = 1, Stable = 2, K = 0.8f });
            // The overview's repaint must serve this copy request, after which the request goes
            // back to 0 and the clipboard holds the circle listing.
            SmithGlobals.ICopyToClipboard = (int)SmithGlobals.CopyToClipboard.SCCircles;
            overview.Show();
            overview.Refresh();

            // Each kind of circle is numbered from 1 in its own sequence.
            Assert.Equal(new[] { "G1 Unilateral gain, load", "N1 Noise figure", "S1 Input plane stability" }, Rows());
            Assert.Equal(0, SmithGlobals.ICopyToClipboard);
            Assert.Contains("stable outside", Clipboard.GetText());

            using (var bmp = new Bitmap(400, 400))
            using (var g = Graphics.FromImage(bmp))
                overview.PrintDocument(null, new System.Drawing.Printing.PrintPageEventArgs(g, new Rectangle(10, 10, 380, 380), new Rectangle(0, 0, 400, 400), null));
            overview.Dispose();
        }
    }
}
