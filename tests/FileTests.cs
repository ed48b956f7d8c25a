/*
 * Tests saving and reading Smith chart designs through FormMain's menu handlers, drag-and-drop and
 * the file reader. MakeDesign fills the static lists with every kind of entry. Xml serialises the
 * current state, so each test compares the text before a save with the text after a read. Modal
 * answers the dialogs that a handler opens while it runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;

namespace SmithChart.Tests
{
    /// <summary>
    /// Answers the modal windows a job opens, one after another: a (Mono) file dialog gets the file
    /// name and its Save/Open button, a message box is closed and its text returned, any other
    /// modal form (a print dialog too, when no file is given) is handed to <paramref name="answer"/>.
    /// </summary>
    public static class Modal
    {
        /// <summary>
        /// Polls every 200 ms and handles each modal form once. Returns the text of the last
        /// message box closed, or null if none appeared.
        /// </summary>
        public static string Answer(Action job, string file = null, Action<Form> answer = null)
        {
            string message = null;
            var done = new HashSet<Form>();
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                // The most recently opened visible modal form not yet handled; done keeps a form
                // that is still closing from being handled twice.
                var f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && !done.Contains(x));
                if (f == null) return;
                done.Add(f);
                // The file dialog and the message box are recognised by the type names of their
                // runtime forms; a file dialog with no file given goes to answer.
                if (f.GetType().Name == "DialogForm" && file != null)
                {
                    Controls(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    ((Button)f.AcceptButton).PerformClick();
                }
                else if (f.GetType().Name == "MessageBoxForm")
                {
                    message = (string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f);
                    f.Close();
                }
                else answer?.Invoke(f);
            };
            t.Start();
            // The job's modal loops run on this thread, so ticks fire inside them. The finally
            // disposes the timer even when the job throws.
            try { job(); }
            finally { t.Dispose(); }
            return message;
        }

        /// <summary>
        /// Flattens all descendants, since the file name combo sits inside nested containers.
        /// </summary>
        static IEnumerable<Control> Controls(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Controls(x)));
    }

    public class FileTests
    {
        /// <summary>A design with datapoints, a component, every kind of circle and a sweep.</summary>
        static void MakeDesign()
        {
            Design.Clear();
            // These lists are static, so every test starts from exactly this design.
            CArrayList.Gain.Clear(); CArrayList.Stability.Clear(); CArrayList.Noise.Clear();
            CArrayList.Q.Clear(); CArrayList.VSWR.Clear();
            CArrayList.Datapoint.Add(Design.Point(25, 10, 100e6, true));
            CArrayList.Datapoint.Add(Design.Point(25, -20, 100e6, false));
            CArrayList.Components.Add(new Element { Typ = Element.LINE_SERIE, Value = 0.1, LineImp = 75, Er = 2.2, Alpha = 0.5, Lambda = 0.1, Rend = 25, Xend = -20 });
            CArrayList.Gain.Add(new Gain { Typ = 2, GainType = 1, P = 0.5, Gmax = 12, S21re = 3, S11im = -0.2, F = 1e9 });
            CArrayList.Stability.Add(new Stability { Typ = 1, Stable = 2, K = 0.8f, S22RE = 0.3f, F = 1e9 });
            CArrayList.Noise.Add(new Noise { NF = 2, NFmin = 1, Rnoise = 10, RNFminRE = 0.2, RNFminIM = 0.1, F = 1e9 });
            CArrayList.Q.Add("2");
            CArrayList.VSWR.Add("1.5");
            CArrayList.SweepDatapoint.Add(Design.Point(30, 5, 90e6, false));
            CArrayList.SweepDatapoint.Add(Design.Point(20, -5, 110e6, false));
            // The sweep is on with a 10 MHz step; start and stop are left to the caller, and the
            // first test sets them to the sweep points' 90 and 110 MHz.
            SmithGlobals.FrequencySweep = 1;
            SmithGlobals.FrequencySweepStep = 10e6;
        }

        /// <summary>The design as the program's serializer writes it: every list and the sweep.</summary>
        static string Xml()
        {
            // Because the sweep parameters and every list go into the compared text, losing any
            // field in a save or read breaks the equality.
            var d = new CSmithChartDesign
            {
                CDatapoint = CArrayList.Datapoint, CComponent = CArrayList.Components, CGainCirclesList = CArrayList.Gain,
                CStabilityCircles = CArrayList.Stability, CNoiseList = CArrayList.Noise, QList = CArrayList.Q, VSWRList = CArrayList.VSWR,
                CSweepDatapoint = CArrayList.SweepDatapoint,
                CSweepDatapointParameters = new FrequencySweepParams { Sweeptype = SmithGlobals.FrequencySweep, StartFrequency = SmithGlobals.FrequencySweepStart, StopFrequency = SmithGlobals.FrequencySweepStop, StepFrequency = SmithGlobals.FrequencySweepStep }
            };
            var w = new StringWriter();
            new XmlSerializer(typeof(CSmithChartDesign)).Serialize(w, d);
            return w.ToString();
        }

        static FormMain ChartMode()
        {
            var main = Start.MainWindow();
            // The file handlers below are exercised with the window in Smith chart mode.
            Start.Call(main, "menuItemModeSmithChart_Click", main, EventArgs.Empty);
            return main;
        }

        /// <summary>
        /// A new name for each call keeps tests from reading each other's files.
        /// </summary>
        static string NewFile(string ext) => Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ext);

        [Fact]
        public void SaveAsThenRecentFileReadsTheDesignBack()
        {
            var main = ChartMode();
            try
            {
                MakeDesign();
                SmithGlobals.FrequencySweepStart = 90e6; SmithGlobals.FrequencySweepStop = 110e6;
                string before = Xml(), file = NewFile(".xmlsc");
                // The save dialog receives the path, and after the save the program's current file
                // must be that path.
                Modal.Answer(() => Start.Call(main, "menuItemSaveAs_Click", main, EventArgs.Empty), file);
                Assert.Equal(file, CFile.CSmithChartFile);

                // Lists and sweep globals are cleared so that only the read can restore them. The
                // recent handler takes its path from the menu item passed as sender.
                Design.Clear(); CArrayList.Gain.Clear(); SmithGlobals.FrequencySweep = 0;
                SmithGlobals.FrequencySweepStart = SmithGlobals.FrequencySweepStop = SmithGlobals.FrequencySweepStep = 0;
                Start.Call(main, "menuItemRecent_Click", new ToolStripMenuItem(file), EventArgs.Empty);

                Assert.Equal(2, CArrayList.SweepDatapoint.Count);
                Assert.Equal(before, Xml());
            }
            finally { main.Dispose(); }
        }

        [Fact]
        public void SaveThenDropOnTheChartReadsTheDesignBack()
        {
            var main = ChartMode();
            try
            {
                // The save controls are disabled in this window, so the test calls
                // menuItemSave_Click directly.
                Assert.False(Start.Field<DevComponents.DotNetBar.ButtonItem>(main, "buttonItem23").Enabled); // demo: no toolbar save
                Assert.DoesNotContain(new[] { "menuItemSave", "menuItemSaveAs", "menuItemSaveNetlist" }, m => Start.Field<ToolStripMenuItem>(main, m).Enabled); // nor a menu one
                MakeDesign();
                CArrayList.SweepDatapoint.Clear(); SmithGlobals.FrequencySweep = 0;
                string before = Xml(), file = NewFile(".xmlsc");
                // Gives Save a current file to write to.
                CFile.CSmithChartFile = file; CFile.BSmithChartFileOpen = true;
                // a cancelled Open leaves the design its file
                Modal.Answer(() => Start.Call(main, "menuItemOpen_Click", main, EventArgs.Empty), null, f => f.Close());
                Start.Call(main, "menuItemSave_Click", main, EventArgs.Empty);

                Design.Clear(); CArrayList.Noise.Clear(); CArrayList.Q.Clear();
                var sc = Start.Field<FrmSmithChart>(main, "SC");
                var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
                // Invokes the chart's drop handler with file-drop data; reading the file must
                // restore the design and append the path to the recent-files queue.
                Start.Call(sc, "OnDragDrop", drop);

                Assert.Equal(before, Xml());
                Assert.Equal(file, SmithGlobals.QueueSmithChartFiles.ToArray().Last());
            }
            finally { main.Dispose(); }
        }

        [Fact]
        public void AFileThatIsNoDesignIsRefusedWithTheProgramsMessage()
        {
            var main = ChartMode();
            try
            {
                Design.Clear();
                CArrayList.Datapoint.Add(Design.Point(50, 0, 100e6, true));
                string file = NewFile(".xmlsc");
                // Text that is not a design must be refused with MessageInvalidFile, leaving the
                // one existing datapoint untouched.
                File.WriteAllText(file, "S-parameters, not a design");

                string message = Modal.Answer(() => Start.Call(main, "menuItemRecent_Click", new ToolStripMenuItem(file), EventArgs.Empty));

                Assert.Equal(Smith_Chart.Settings.Default.MessageInvalidFile, message);
                Assert.Single(CArrayList.Datapoint);
            }
            finally { main.Dispose(); }
        }

        [Fact]
        public void SmcDesignMarksItsStartPointAndKeepsCirclesAsText()
        {
            string file = Path.Combine(Path.GetTempPath(), "start.smc");
            // A sectioned text design: START=2 marks the second datapoint, which
            // FindStartDatapointNumber reports as index 1. Q and VSWR values stay strings such as
            // "2.0", and TYP,RS maps to RS_FLAG.
            File.WriteAllLines(file, new[] { "[DATAPOINTS]", "START=2", "R,25", "X,30", "F,100000000", "R,50", "X,0", "F,100000000", "R,75", "X,0", "F,100000000", "[Q]", "Q=1,2.0", "[VSWR]", "VSWR=1,1.5",
                "[ELEMENTS]", "TYP,RS", "VAL,25", "RBEGIN,50", "XBEGIN,0", "REND,75", "XEND,0" });
            CFile.CSmithChartFile = file;
            // ReadData reads the path in CSmithChartFile, so that path must be set first.
            new CFile().ReadData();

            Assert.Equal(1, GlobalFunctions.FindStartDatapointNumber());
            Assert.Equal("2.0", CArrayList.Q[0]);
            Assert.Equal("1.5", CArrayList.VSWR[0]);
            Assert.Equal(Element.RS_FLAG, ((Element)CArrayList.Components[0]).Typ);
        }
}
}
