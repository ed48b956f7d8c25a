/*
 * Draws the components in CArrayList.Components as a schematic in a scrollable window, copies the
 * drawing into a bitmap for the clipboard, prints it, and turns mouse input into edit or tune
 * selections. Painting puts the load in slot 0, then one 40-pixel slot per component, then an
 * optional preview of the part being placed, then the source. The chain runs downward or to the
 * right, depending on Settings.Default.SchematicsOrientationVertical. Each paint stores the scroll
 * offset in ScrollOffset and ScrollCounter, and the mouse handlers divide pointer positions by 40
 * against those values to find a slot. In tune mode, hovering sets SmithGlobals.MovedElement for a
 * blue frame, and clicking adds components to TuneArray, which get red frames.
 */
using Smith_Chart.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Settings = Smith_Chart.Settings;

namespace SmithChart
{
    /// <summary>
    /// A tool window for the schematic. CreateParams disables its close button and the FormClosing
    /// handler cancels ordinary closes, so the instance lives until the application or its MDI
    /// parent closes. Because of that, the shared symbol bitmaps below stay valid for every later
    /// paint and print.
    /// </summary>
    public class FrmSchematic : Form
    {
        /// <summary>
        /// 512 is the Win32 CS_NOCLOSE class style. OR-ing it into the class style in CreateParams
        /// disables the title-bar close button and removes Close from the window menu, so the user
        /// cannot start a normal close from the frame.
        /// </summary>
        private const int CPNocloseButton = 512;
        private const int MFByposition = 1024;

        /// <summary>
        /// Edit dialog passed in by the constructor and reused on every double-click. It is moved
        /// next to the right edge of the MDI parent and shown modally. The chosen slot reaches it
        /// through SmithGlobals.ClickedElement, not as an argument.
        /// </summary>
        private FrmEditElement EditElement;
        /// <summary>
        /// Callback run right after a tune-mode click adds a component to TuneArray. It is invoked
        /// without a null check, so whoever creates the form must assign it before tune mode can be
        /// entered.
        /// </summary>
        public SetParameterValueDelegateTune SetParameterValueCallbackTune;


        /// <summary>
        /// Horizontal scroll offset in pixels, zero or negative. Every horizontal paint copies it
        /// from ScrollOffset.Width, and it is forced to 0 when there are no components. Horizontal
        /// hit tests subtract it from the mouse X, and PrintDocument adds it to page coordinates;
        /// the vertical paint branch never writes it.
        /// </summary>
        private int ScrollCounter;
        /// <summary>
        /// Location of the last mouse-down. It is kept because the DoubleClick event supplies only
        /// plain EventArgs with no coordinates, so the double-click handler reads this to find the
        /// clicked slot.
        /// </summary>
        private Point MousePoint;
        /// <summary>
        /// AutoScrollPosition as it stood at the start of the last paint. WinForms reports that
        /// position as negative values once the view is scrolled, for example -120 after scrolling
        /// down 120 pixels. Adding these components to content coordinates therefore shifts every
        /// symbol into view, and hit tests subtract them to map a pointer back to content
        /// coordinates.
        /// </summary>
        private Size ScrollOffset;

        /// <summary>
        /// Designer container that owns imageList1; the Dispose override disposes it.
        /// </summary>
        private IContainer components;
        private ImageList imageList1;


        /// <summary>
        /// Symbols for the vertical layout, one Bitmap per part kind, created from the resources
        /// once per form instance. Painting draws them at native size and printing draws scaled
        /// copies. They are released only in the FormClosing handler, so nothing else may dispose
        /// them while the form can still paint or print.
        /// </summary>
        private Bitmap BitmapLoad = new Bitmap(Resources.load);
        private Bitmap BitmapSource = new Bitmap(Resources.SOURCE);
        private Bitmap BitmapCSerie = new Bitmap(Resources.cs);
        private Bitmap BitmapCParallel = new Bitmap(Resources.cp);
        private Bitmap BitmapLSerie = new Bitmap(Resources.IS);
        private Bitmap BitmapLParallel = new Bitmap(Resources.IP);
        private Bitmap BitmapRSerie = new Bitmap(Resources.rs);
        private Bitmap BitmapRParallel = new Bitmap(Resources.rp);
        private Bitmap BitmapLineSerie = new Bitmap(Resources.ls);
        private Bitmap BitmapLineParallelShort = new Bitmap(Resources.idbm_lps);
        private Bitmap BitmapLineParallelOpen = new Bitmap(Resources.lp);
        private Bitmap BitmapRLCSerie = new Bitmap(Resources.RLC_SERIE);
        private Bitmap BitmapRLCParallel = new Bitmap(Resources.RLC_PARALLEL);
        private Bitmap BitmapTransformerSerie = new Bitmap(Resources.tr);



        /// <summary>
        /// Counterparts of the bitmaps above for the left-to-right layout, used when
        /// SchematicsOrientationVertical is false. They have the same lifetime and are released at
        /// the same point in FormClosing.
        /// </summary>
        private Bitmap BitmapLoad_horiz = new Bitmap(Resources.load_horiz);
        private Bitmap BitmapSource_horiz = new Bitmap(Resources.SOURCE_horiz);
        private Bitmap BitmapCSerie_horiz = new Bitmap(Resources.cs_horiz);
        private Bitmap BitmapCParallel_horiz = new Bitmap(Resources.cp_horiz);
        private Bitmap BitmapLSerie_horiz = new Bitmap(Resources.Induktivitaet_Serie_horiz);
        private Bitmap BitmapLParallel_horiz = new Bitmap(Resources.IP_horiz);
        private Bitmap BitmapRSerie_horiz = new Bitmap(Resources.rs_horiz);
        private Bitmap BitmapRParallel_horiz = new Bitmap(Resources.rp_horiz);
        private Bitmap BitmapLineSerie_horiz = new Bitmap(Resources.ls_horiz);
        private Bitmap BitmapLineParallelShort_horiz = new Bitmap(Resources.idbm_lps_horiz);
        private Bitmap BitmapLineParallelOpen_horiz = new Bitmap(Resources.lp_horiz);
        private Bitmap BitmapRLCSerie_horiz = new Bitmap(Resources.RLC_SERIE_horiz);
        private Bitmap BitmapRLCParallel_horiz = new Bitmap(Resources.RLC_PARALLEL_horiz);
        private Bitmap BitmapTransformerSerie_horiz = new Bitmap(Resources.tr_horiz);




        /// <summary>
        /// Empty label moved on every paint to a point just past the end of the drawn chain. With
        /// AutoScroll on, child controls count toward the scrollable area. This label's position is
        /// what lets the scrollbars reach the source symbol when the chain is longer than the
        /// window.
        /// </summary>
        private Label l1 = new Label();
        /// <summary>
        /// Start datapoint cached by the vertical paint branch. That branch refreshes it from
        /// GlobalFunctions.FindStartDatapoint each time it runs while CArrayList.Datapoint is
        /// non-empty.
        /// </summary>
        private Datapoint dp1 = new Datapoint();



        /// <summary>
        /// Stores the shared edit dialog before InitializeComponent wires the event handlers, so
        /// every handler that opens it finds EditElement already set.
        /// </summary>
        public FrmSchematic(FrmEditElement editElement)
        {
            EditElement = editElement;
            InitializeComponent();
        }
        /// <summary>
        /// WinForms reads CreateParams when it creates the window handle, so the extra class style
        /// applies from the window's creation onward. Changing it later would require the handle to
        /// be recreated.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                var param = base.CreateParams;
                // Bitwise OR keeps every class style the base form already requested and only adds
                // the no-close bit.
                param.ClassStyle |= CPNocloseButton;
                return param;
            }
        }

        /// <summary>
        /// Scrolls the window to follow the chain as it changes, then repaints. The argument only
        /// chooses between two cases: 99 returns to the origin, and any other value moves the view
        /// one slot beyond the offset recorded at the last paint.
        /// </summary>
        public void SendDataToSchematic(double ival)
        {
            // Exact comparison on a double: only a value of exactly 99 takes this branch, which
            // resets both scroll coordinates to zero.
            if (ival == 99)
            {
                AutoScrollPosition = new Point(0, 0);
            }
            else
            {
                // ScrollOffset holds negative numbers while the setter expects positive ones, so
                // they are negated. Example: after a paint at vertical scroll 200,
                // ScrollOffset.Height is -200 and the new position is (0, 280), two 40-pixel slots
                // further down. The horizontal case adds 40, one slot to the right.
                if (Settings.Default.SchematicsOrientationVertical)
                    AutoScrollPosition = new Point(-ScrollOffset.Width, -ScrollOffset.Height + 80);
                else
                    AutoScrollPosition = new Point(-ScrollOffset.Width + 40, -ScrollOffset.Height);

            }
            // Refresh repaints at once, so the paint handler records the new ScrollOffset and
            // ScrollCounter before the next mouse hit test reads them.
            Refresh();
        }

        /// <summary>
        /// PrintPage handler that draws the schematic onto one page. It follows the on-screen
        /// layout, offset by the page margins and ScrollCounter, but draws no tune frames, no hover
        /// frame and no preview part. It never sets HasMorePages, so the print job ends after this
        /// page. Symbols come from per-call copies of the shared bitmaps, which are disposed before
        /// returning.
        /// </summary>
        internal void PrintDocument(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            // Pixel offset of the current slot from the load. It grows by 40 before each
            // recognised component, so the first component lands 40 pixels past the load.
            var ival = 0;
            string rlcText;
            int loadWidth;
            int loadHeight;

            // Horizontal layout. This branch ends with return, so the vertical test further down
            // only runs for a vertical layout.
            if (!Settings.Default.SchematicsOrientationVertical)
            {
                loadWidth = BitmapLoad.Width;
                loadHeight = BitmapLoad.Height;
                // The load copy takes its size from the vertical load bitmap with width and height
                // swapped. Every other horizontal copy below keeps its own bitmap's size.
                var printLoad = new Bitmap(BitmapLoad_horiz, loadHeight, loadWidth);
                var printCSerie = new Bitmap(BitmapCSerie_horiz, BitmapCSerie_horiz.Width, BitmapCSerie_horiz.Height);
                var printLSerie = new Bitmap(BitmapLSerie_horiz, BitmapLSerie_horiz.Width, BitmapLSerie_horiz.Height);
                var printRSerie = new Bitmap(BitmapRSerie_horiz, BitmapRSerie_horiz.Width, BitmapRSerie_horiz.Height);
                var printTransformerSerie = new Bitmap(BitmapTransformerSerie_horiz, BitmapTransformerSerie_horiz.Width, BitmapTransformerSerie_horiz.Height);
                var printRLCSerie = new Bitmap(BitmapRLCSerie_horiz, BitmapRLCSerie_horiz.Width, BitmapRLCSerie_horiz.Height);
                var printLineSerie = new Bitmap(BitmapLineSerie_horiz, BitmapLineSerie_horiz.Width, BitmapLineSerie_horiz.Height);
                var printLineParallelOpen = new Bitmap(BitmapLineParallelOpen_horiz, BitmapLineParallelOpen_horiz.Width, BitmapLineParallelOpen_horiz.Height);
                var printLineParallelShort = new Bitmap(BitmapLineParallelShort_horiz, BitmapLineParallelShort_horiz.Width, BitmapLineParallelShort_horiz.Height);
                var printCParallel = new Bitmap(BitmapCParallel_horiz, BitmapCParallel_horiz.Width, BitmapCParallel_horiz.Height);
                var printLParallel = new Bitmap(BitmapLParallel_horiz, BitmapLParallel_horiz.Width, BitmapLParallel_horiz.Height);
                var printRParallel = new Bitmap(BitmapRParallel_horiz, BitmapRParallel_horiz.Width, BitmapRParallel_horiz.Height);
                var printRLCParallel = new Bitmap(BitmapRLCParallel_horiz, BitmapRLCParallel_horiz.Width, BitmapRLCParallel_horiz.Height);
                var printSource = new Bitmap(BitmapSource_horiz, BitmapSource_horiz.Width, BitmapSource_horiz.Height);
                // The load takes slot 0 at the left edge of the printable area, shifted by
                // ScrollCounter.
                ev.Graphics.DrawImage(printLoad, ScrollCounter + ev.MarginBounds.X, ev.MarginBounds.Y);

                // DirectionVertical makes the labels run downward, so each one fits in the
                // 40-pixel column below its symbol instead of spilling into neighbouring slots.
                var stringFormat = new StringFormat(StringFormatFlags.DirectionVertical);
                // The impedance label needs a start datapoint, so it is drawn only when
                // CArrayList.Datapoint has entries and schematic labels are switched on.
                if (CArrayList.Datapoint.Count > 0)
                {
                    var startPoint = new Datapoint();
                    startPoint = GlobalFunctions.FindStartDatapoint();

                    if (CSettings.GetSchematicLabels())
                    {
                        // The sign of X picks the format so the label never reads '+j-'. Example:
                        // R = 50, X = -25 gives '(50.00-j25.00)Ω'. Math.Abs removes the minus sign
                        // from the number, and the formatted frequency follows after a tab.
                        if (startPoint.X >= 0.0)
                            ev.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "({0:0.00}+j{1:0.00})Ω\t@{2}", startPoint.R, startPoint.X, SmithMath.FloatToString(startPoint.Frequency, 1, "Hz")), SmithGlobals.Font, Brushes.Black, ScrollCounter + ev.MarginBounds.X, BitmapLoad.Width + ev.MarginBounds.Y, stringFormat);
                        else
                            ev.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "({0:0.00}-j{1:0.00})Ω\t@{2}", startPoint.R, Math.Abs(startPoint.X), SmithMath.FloatToString(startPoint.Frequency, 1, "Hz")), SmithGlobals.Font, Brushes.Black, ScrollCounter + ev.MarginBounds.X, BitmapLoad.Width + ev.MarginBounds.Y, stringFormat);
                    }
                }

                // Each Typ is tested by a separate if. A component whose Typ matches none of them
                // draws nothing and leaves ival unchanged. The source position after the loop,
                // however, is computed from Components.Count alone.
                foreach (Element element in CArrayList.Components)
                {
                    // Typ 2 uses the series capacitor symbol and an F label. The label starts 10
                    // pixels right of the slot and 60 pixels below the top margin, under the
                    // symbol.
                    if (element.Typ == 2)
                    {
                        ival += 40;
                        if (CSettings.GetSchematicLabels())
                            ev.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "F"), SmithGlobals.Font, Brushes.Black, ev.MarginBounds.X + ScrollCounter + 10 + ival, 60 + ev.MarginBounds.Y, stringFormat);
                        ev.Graphics.DrawImage(printCSerie, ev.MarginBounds.X + ScrollCounter + ival, ev.MarginBounds.Y);
                        Update();
                    }
                    // Typ 4: series inductor symbol with an H label, at the same offsets as the
                    // capacitor.
                    if (element.Typ == 4)
                    {
                        ival += 40;
                        if (CSettings.GetSchematicLabels())
                            ev.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "H"), SmithGlobals.Font, Brushes.Black, ev.MarginBounds.X + ScrollCounter + 10 + ival, 60 + ev.MarginBounds.Y, stringFormat);
                        ev.Graphics.DrawImage(printLSerie, ev.MarginBounds.X + ScrollCounter + ival, ev.MarginBounds.Y);
                        Update();
                    }
                    // Typ 6: series resistor symbol with an Ω label, at the same offsets.
                    if (element.Typ == 6)
                    {
                        ival += 40;
                        if (CSettings.GetSchematicLabels())
                            ev.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "Ω"), SmithGlobals.Font, Brushes.Black, ev.MarginBounds.X + ScrollCounter + 10 + ival, 60 + ev.MarginBounds.Y, stringFormat);
                        ev.Graphics.DrawImage(printRSerie, ev.MarginBounds.X + ScrollCounter + ival, ev.MarginBounds.Y);
                        Update();
                    }
                    // Typ 20: transformer symbol labelled with its ratio to two decimals. Example:
                    // Value 2.5 prints '1:2.50'.
                    if (element.Typ == 20)
                    {
                        ival += 40;
                        if (CSettings.GetSchematicLabels())
                            ev.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "1:{0:0.00}", element.Value), SmithGlobals.Font, Brushes.Black, ev.MarginBounds.X + ScrollCounter + 10 + ival, 60 + ev.MarginBounds.Y, stringFormat);
                        ev.Graphics.DrawImage(printTransformerSerie, ev.MarginBounds.X + ScrollCounter + ival, ev.MarginBounds.Y);
                        Update();
                    }
                    // Typ 12 draws the series RLC symbol first, then one label listing R, L and C
                    // separated by semicolons. Each value goes through SmithMath.FloatToString
                    // with its own unit.
                    if (element.Typ == 12)
                    {
                        ival += 40;
                        ev.Graphics.DrawImage(printRLCSerie, ev.MarginBounds.X + ScrollCounter + ival, ev.MarginBounds.Y);
                        if (CSettings.GetSchematicLabels())
                        {
                            rlcText = string.Format(CultureInfo.CurrentCulture, "{0}; {1}; {2}", SmithMath.FloatToString(element.RValueRLC, 1, "Ω"), SmithMath.FloatToString(element.LValueRLC, 1, "H"), SmithMath.FloatToString(element.CValueRLC, 1, "F"));
                            ev.Graphics.DrawString(rlcText, SmithGlobals.Font, Brushes.Black, ev.MarginBounds.X + ScrollCounter + 10 + ival, 60 + ev.MarginBounds.Y, stringFormat);
                        }
                        Update();
                    }
                    // Typ 8: a series line. Its length in Value is in wavelengths (it is printed
                    // after λ=), so it is converted to metres using the wavelength at the start
                    // frequency.
                    if (element.Typ == 8)
                    {
                        ival += 40;
                        // Free-space wavelength c / f, with c = 2.99792458E+08 m/s. Example: 1 GHz
                        // gives about 0.2998 m. A start frequency of 0 makes this a double
                        // division by zero, which yields infinity rather than an exception.
                        double wavelength = 2.99792458E+08 / GlobalFunctions.FindStartDatapoint().Frequency;
                        var baseWavelength = wavelength;
                        // Electrical length is wavelength times Value; physical length also
                        // divides by the square root of Er. Example: at 1 GHz with Value 0.25 and
                        // Er 4, the electrical length is 0.0749 m and the physical length is
                        // 0.0375 m.
                        double electricalLength = wavelength * element.Value;
                        var physicalLength = baseWavelength * element.Value / Math.Sqrt(element.Er);

                        if (CSettings.GetSchematicLabels())
                        {
                            var electricalText = SmithMath.FloatToString(electricalLength, 1, "m(electr)");
                            var physicalText = SmithMath.FloatToString(physicalLength, 1, "m(phys)");
                            // Each line gets two label columns. The one at x + 20 shows impedance,
                            // loss in dB/m and length in wavelengths to four decimals. The one at
                            // x + 5 shows physical and electrical length. Both run downward.
                            ev.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(element.LineImp, 2, "Ω"), element.Alpha, element.Value), SmithGlobals.Font, Brushes.Black, ev.MarginBounds.X + ScrollCounter + 20 + ival, 60 + ev.MarginBounds.Y, stringFormat);
                            ev.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, ev.MarginBounds.X + ScrollCounter + 5 + ival, 60 + ev.MarginBounds.Y, stringFormat);
                        }
                        ev.Graphics.DrawImage(printLineSerie, ev.MarginBounds.X + ScrollCounter + ival, ev.MarginBounds.Y);
                        Update();
                    }
                    // Typ 9 uses the open parallel line symbol. Here the electrical length is
                    // multiplied by 1000 and labelled mm(electr), while the physical length stays
                    // in m(phys). Example: wavelength 0.2998 m and Value 0.1 pass 29.98 to the
                    // electrical text.
                    if (element.Typ == 9)
                    {
                        ival += 40;
                        double wavelength = 2.99792458E+08 / GlobalFunctions.FindStartDatapoint().Frequency;
                        var baseWavelength = wavelength;
                        double electricalLength = wavelength * element.Value * 1000d;
                        var physicalLength = baseWavelength * element.Value / Math.Sqrt(element.Er);
                        if (CSettings.GetSchematicLabels())
                        {
                            var electricalText = SmithMath.FloatToString(electricalLength, 1, "mm(electr)");
                            var physicalText = SmithMath.FloatToString(physicalLength, 1, "m(phys)");
                            ev.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(element.LineImp, 2, "Ω"), element.Alpha, element.Value), SmithGlobals.Font, Brushes.Black, ev.MarginBounds.X + ScrollCounter + 20 + ival, 60 + ev.MarginBounds.Y, stringFormat);
                            ev.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, ev.MarginBounds.X + ScrollCounter + 5 + ival, 60 + ev.MarginBounds.Y, stringFormat);
                        }
                        ev.Graphics.DrawImage(printLineParallelOpen, ev.MarginBounds.X + ScrollCounter + ival, ev.MarginBounds.Y);
                        Update();
                    }
                    // Typ 30: short parallel line symbol, computed and labelled exactly as Typ 9,
                    // including the factor of 1000 on the electrical length.
                    if (element.Typ == 30)
                    {
                        ival += 40;
                        double wavelength = 2.99792458E+08 / GlobalFunctions.FindStartDatapoint().Frequency;
                        var baseWavelength = wavelength;
                        double electricalLength = wavelength * element.Value * 1000d;
                        var physicalLength = baseWavelength * element.Value / Math.Sqrt(element.Er);
                        if (CSettings.GetSchematicLabels())
                        {
                            var electricalText = SmithMath.FloatToString(electricalLength, 1, "mm(electr)");
                            var physicalText = SmithMath.FloatToString(physicalLength, 1, "m(phys)");
                            ev.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(element.LineImp, 2, "Ω"), element.Alpha, element.Value), SmithGlobals.Font, Brushes.Black, ev.MarginBounds.X + ScrollCounter + 20 + ival, 60 + ev.MarginBounds.Y, stringFormat);
                            ev.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, ev.MarginBounds.X + ScrollCounter + 5 + ival, 60 + ev.MarginBounds.Y, stringFormat);
                        }
                        ev.Graphics.DrawImage(printLineParallelShort, ev.MarginBounds.X + ScrollCounter + ival, ev.MarginBounds.Y);
                        Update();
                    }
                    // Typ 3: parallel capacitor symbol with an F label, at the same offsets as the
                    // series parts.
                    if (element.Typ == 3)
                    {
                        ival += 40;
                        if (CSettings.GetSchematicLabels())
                            ev.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "F"), SmithGlobals.Font, Brushes.Black, ev.MarginBounds.X + ScrollCounter + 10 + ival, 60 + ev.MarginBounds.Y, stringFormat);
                        ev.Graphics.DrawImage(printCParallel, ev.MarginBounds.X + ScrollCounter + ival, ev.MarginBounds.Y);
                        Update();
                    }
                    // Typ 5: parallel inductor symbol with an H label.
                    if (element.Typ == 5)
                    {
                        ival += 40;
                        if (CSettings.GetSchematicLabels())
                            ev.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "H"), SmithGlobals.Font, Brushes.Black, ev.MarginBounds.X + ScrollCounter + 10 + ival, 60 + ev.MarginBounds.Y, stringFormat);
                        ev.Graphics.DrawImage(printLParallel, ev.MarginBounds.X + ScrollCounter + ival, ev.MarginBounds.Y);
                        Update();
                    }
                    // Typ 7: parallel resistor symbol with an Ω label.
                    if (element.Typ == 7)
                    {
                        ival += 40;
                        if (CSettings.GetSchematicLabels())
                            ev.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "Ω"), SmithGlobals.Font, Brushes.Black, ev.MarginBounds.X + ScrollCounter + 10 + ival, 60 + ev.MarginBounds.Y, stringFormat);
                        ev.Graphics.DrawImage(printRParallel, ev.MarginBounds.X + ScrollCounter + ival, ev.MarginBounds.Y);
                        Update();
                    }
                    // Typ 13: parallel RLC symbol, followed by the same R; L; C label as the
                    // series form.
                    if (element.Typ == 13)
                    {
                        ival += 40;
                        ev.Graphics.DrawImage(printRLCParallel, ev.MarginBounds.X + ScrollCounter + ival, ev.MarginBounds.Y);
                        if (CSettings.GetSchematicLabels())
                        {
                            rlcText = string.Format(CultureInfo.CurrentCulture, "{0}; {1}; {2}", SmithMath.FloatToString(element.RValueRLC, 1, "Ω"), SmithMath.FloatToString(element.LValueRLC, 1, "H"), SmithMath.FloatToString(element.CValueRLC, 1, "F"));
                            ev.Graphics.DrawString(rlcText, SmithGlobals.Font, Brushes.Black, ev.MarginBounds.X + ScrollCounter + 10 + ival, 60 + ev.MarginBounds.Y, stringFormat);
                        }
                        Update();
                    }
                }

                // The source goes one slot past the last component. Example: 3 components put it
                // 40 + 3 * 40 = 160 pixels right of the left margin plus ScrollCounter.
                ev.Graphics.DrawImage(printSource, ev.MarginBounds.X + ScrollCounter + 40 + CArrayList.Components.Count * 40, ev.MarginBounds.Y);
                // The copies are made on each call, so they are released here. The shared bitmaps
                // they were made from stay alive for later paints.
                printLoad.Dispose();
                printCSerie.Dispose();
                printLSerie.Dispose();
                printRSerie.Dispose();
                printTransformerSerie.Dispose();
                printRLCSerie.Dispose();
                printLineSerie.Dispose();
                printLineParallelOpen.Dispose();
                printLineParallelShort.Dispose();
                printCParallel.Dispose();
                printLParallel.Dispose();
                printRParallel.Dispose();
                printRLCParallel.Dispose();
                printSource.Dispose();
                return;
            }

            // Vertical layout: the chain runs down the page.
            if (Settings.Default.SchematicsOrientationVertical)
            {
                var height = BitmapLoad.Height;
                var width = BitmapLoad.Width;
                // Every copy, the source included, is scaled to the vertical load bitmap's width
                // and height, so all symbols print at the same size.
                var printLoad = new Bitmap(BitmapLoad, width, height);
                var printCSerie = new Bitmap(BitmapCSerie, width, height);
                var printLSerie = new Bitmap(BitmapLSerie, width, height);
                var printRSerie = new Bitmap(BitmapRSerie, width, height);
                var printTransformerSerie = new Bitmap(BitmapTransformerSerie, width, height);
                var printRLCSerie = new Bitmap(BitmapRLCSerie, width, height);
                var printLineSerie = new Bitmap(BitmapLineSerie, width, height);
                var printLineParallelOpen = new Bitmap(BitmapLineParallelOpen, width, height);
                var printLineParallelShort = new Bitmap(BitmapLineParallelShort, width, height);
                var printCParallel = new Bitmap(BitmapCParallel, width, height);
                var printLParallel = new Bitmap(BitmapLParallel, width, height);
                var printRParallel = new Bitmap(BitmapRParallel, width, height);
                var printRLCParallel = new Bitmap(BitmapRLCParallel, width, height);
                var printSource = new Bitmap(BitmapSource, width, height);
                // Load in slot 0 at the top margin. In this branch ScrollCounter shifts the column
                // downward.
                ev.Graphics.DrawImage(printLoad, ev.MarginBounds.X, ScrollCounter + ev.MarginBounds.Y);
                if (CArrayList.Datapoint.Count > 0)
                {
                    var startPoint = new Datapoint();
                    startPoint = GlobalFunctions.FindStartDatapoint();
                    if (CSettings.GetSchematicLabels())
                    {
                        // The impedance label sits to the right of the load symbol, in normal
                        // horizontal text.
                        if (startPoint.X >= 0.0)
                            ev.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "({0:0.00}+j{1:0.00})Ω\t@{2}", startPoint.R, startPoint.X, SmithMath.FloatToString(startPoint.Frequency, 1, "Hz")), SmithGlobals.Font, Brushes.Black, BitmapLoad.Width + ev.MarginBounds.X, ScrollCounter + ev.MarginBounds.Y);
                        else
                            ev.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "({0:0.00}-j{1:0.00})Ω\t@{2}", startPoint.R, Math.Abs(startPoint.X), SmithMath.FloatToString(startPoint.Frequency, 1, "Hz")), SmithGlobals.Font, Brushes.Black, BitmapLoad.Width + ev.MarginBounds.X, ScrollCounter + ev.MarginBounds.Y);
                    }
                }

                // Same Typ dispatch as the horizontal print, but slots advance downward and labels
                // sit 60 pixels right of the symbols.
                foreach (Element element in CArrayList.Components)
                {
                    if (element.Typ == 2)
                    {
                        ival += 40;
                        if (CSettings.GetSchematicLabels())
                            ev.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "F"), SmithGlobals.Font, Brushes.Black, 60 + ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + 10 + ival);
                        ev.Graphics.DrawImage(printCSerie, ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + ival);
                        Update();
                    }
                    if (element.Typ == 4)
                    {
                        ival += 40;
                        if (CSettings.GetSchematicLabels())
                            ev.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "H"), SmithGlobals.Font, Brushes.Black, 60 + ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + 10 + ival);
                        ev.Graphics.DrawImage(printLSerie, ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + ival);
                        Update();
                    }
                    if (element.Typ == 6)
                    {
                        ival += 40;
                        if (CSettings.GetSchematicLabels())
                            ev.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "Ω"), SmithGlobals.Font, Brushes.Black, 60 + ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + 10 + ival);
                        ev.Graphics.DrawImage(printRSerie, ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + ival);
                        Update();
                    }
                    if (element.Typ == 20)
                    {
                        ival += 40;
                        if (CSettings.GetSchematicLabels())
                            ev.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "1:{0:0.00}", element.Value), SmithGlobals.Font, Brushes.Black, 60 + ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + 10 + ival);
                        ev.Graphics.DrawImage(printTransformerSerie, ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + ival);
                        Update();
                    }
                    if (element.Typ == 12)
                    {
                        ival += 40;
                        ev.Graphics.DrawImage(printRLCSerie, ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + ival);
                        if (CSettings.GetSchematicLabels())
                        {
                            rlcText = string.Format(CultureInfo.CurrentCulture, "{0}; {1}; {2}", SmithMath.FloatToString(element.RValueRLC, 1, "Ω"), SmithMath.FloatToString(element.LValueRLC, 1, "H"), SmithMath.FloatToString(element.CValueRLC, 1, "F"));
                            ev.Graphics.DrawString(rlcText, SmithGlobals.Font, Brushes.Black, 60 + ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + 10 + ival);
                        }
                        Update();
                    }
                    // Series line (Typ 8) in the vertical print has two label lines, both 60
                    // pixels right. The line data sits 5 pixels below the slot top and the lengths
                    // 20 pixels below it.
                    if (element.Typ == 8)
                    {
                        ival += 40;
                        double wavelength = 2.99792458E+08 / GlobalFunctions.FindStartDatapoint().Frequency;
                        var baseWavelength = wavelength;
                        double electricalLength = wavelength * element.Value;
                        var physicalLength = baseWavelength * element.Value / Math.Sqrt(element.Er);
                        if (CSettings.GetSchematicLabels())
                        {
                            var electricalText = SmithMath.FloatToString(electricalLength, 1, "m(electr)");
                            var physicalText = SmithMath.FloatToString(physicalLength, 1, "m(phys)");
                            ev.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(element.LineImp, 2, "Ω"), element.Alpha, element.Value), SmithGlobals.Font, Brushes.Black, 60 + ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + 5 + ival);
                            ev.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, 60 + ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + 20 + ival);
                        }
                        ev.Graphics.DrawImage(printLineSerie, ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + ival);
                        Update();
                    }
                    // Typ 9 in the vertical print keeps the electrical length in m(electr),
                    // without the factor of 1000.
                    if (element.Typ == 9)
                    {
                        ival += 40;
                        double wavelength = 2.99792458E+08 / GlobalFunctions.FindStartDatapoint().Frequency;
                        var baseWavelength = wavelength;
                        double electricalLength = wavelength * element.Value;
                        var physicalLength = baseWavelength * element.Value / Math.Sqrt(element.Er);
                        if (CSettings.GetSchematicLabels())
                        {
                            var electricalText = SmithMath.FloatToString(electricalLength, 1, "m(electr)");
                            var physicalText = SmithMath.FloatToString(physicalLength, 1, "m(phys)");
                            ev.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(element.LineImp, 2, "Ω"), element.Alpha, element.Value), SmithGlobals.Font, Brushes.Black, 60 + ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + 5 + ival);
                            ev.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, 60 + ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + 20 + ival);
                        }
                        ev.Graphics.DrawImage(printLineParallelOpen, ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + ival);
                        Update();
                    }
                    if (element.Typ == 30)
                    {
                        ival += 40;
                        double wavelength = 2.99792458E+08 / GlobalFunctions.FindStartDatapoint().Frequency;
                        var baseWavelength = wavelength;
                        double electricalLength = wavelength * element.Value;
                        var physicalLength = baseWavelength * element.Value / Math.Sqrt(element.Er);
                        if (CSettings.GetSchematicLabels())
                        {
                            var electricalText = SmithMath.FloatToString(electricalLength, 1, "m(electr)");
                            var physicalText = SmithMath.FloatToString(physicalLength, 1, "m(phys)");
                            ev.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(element.LineImp, 2, "Ω"), element.Alpha, element.Value), SmithGlobals.Font, Brushes.Black, 60 + ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + 5 + ival);
                            ev.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, 60 + ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + 20 + ival);
                        }
                        ev.Graphics.DrawImage(printLineParallelShort, ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + ival);
                        Update();
                    }
                    if (element.Typ == 3)
                    {
                        ival += 40;
                        if (CSettings.GetSchematicLabels())
                            ev.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "F"), SmithGlobals.Font, Brushes.Black, 60 + ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + 10 + ival);
                        ev.Graphics.DrawImage(printCParallel, ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + ival);
                        Update();
                    }
                    if (element.Typ == 5)
                    {
                        ival += 40;
                        if (CSettings.GetSchematicLabels())
                            ev.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "H"), SmithGlobals.Font, Brushes.Black, 60 + ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + 10 + ival);
                        ev.Graphics.DrawImage(printLParallel, ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + ival);
                        Update();
                    }
                    if (element.Typ == 7)
                    {
                        ival += 40;
                        if (CSettings.GetSchematicLabels())
                            ev.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "Ω"), SmithGlobals.Font, Brushes.Black, 60 + ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + 10 + ival);
                        ev.Graphics.DrawImage(printRParallel, ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + ival);
                        Update();
                    }
                    if (element.Typ == 13)
                    {
                        ival += height;
                        ev.Graphics.DrawImage(printRLCParallel, ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + ival);
                        if (CSettings.GetSchematicLabels())
                        {
                            rlcText = string.Format(CultureInfo.CurrentCulture, "{0}; {1}; {2}", SmithMath.FloatToString(element.RValueRLC, 1, "Ω"), SmithMath.FloatToString(element.LValueRLC, 1, "H"), SmithMath.FloatToString(element.CValueRLC, 1, "F"));
                            ev.Graphics.DrawString(rlcText, SmithGlobals.Font, Brushes.Black, 60 + ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + 10 + ival);
                        }
                        Update();
                    }
                }

                // Source one slot below the last component, using the same 40 + Count * 40 rule as
                // the horizontal print.
                ev.Graphics.DrawImage(printSource, ev.MarginBounds.X, ev.MarginBounds.Y + ScrollCounter + 40 + CArrayList.Components.Count * 40);
                // Release the scaled copies made for this page.
                printLoad.Dispose();
                printCSerie.Dispose();
                printLSerie.Dispose();
                printRSerie.Dispose();
                printTransformerSerie.Dispose();
                printRLCSerie.Dispose();
                printLineSerie.Dispose();
                printLineParallelOpen.Dispose();
                printLineParallelShort.Dispose();
                printCParallel.Dispose();
                printLParallel.Dispose();
                printRParallel.Dispose();
                printRLCParallel.Dispose();
                printSource.Dispose();
            }
        }

        /// <summary>
        /// Repaints the window. The object parameter only lets the method match a callback
        /// signature and is never read.
        /// </summary>
        public void UpdateView(object sender)
        {
            Refresh();
        }

        /// <summary>
        /// Paints the schematic on screen and into a copy bitmap at the same time, then hands the
        /// copy to the clipboard when SmithGlobals.ICopyToClipboard is 2. It also records the
        /// scroll offset the mouse handlers rely on. Screen drawing adds ScrollOffset to every
        /// coordinate. The copy starts at the origin and has no tune frames, no hover frame and no
        /// preview part.
        /// </summary>
        private void Schematic_Paint(object sender, PaintEventArgs e)
        {
            int position;
            string rlcText;
            int margin;
            int elementCount;

            // Sets the minimum scroll area to the current client size. Any extent beyond that
            // comes from the l1 label placed past the chain.
            AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);

            // Capture the scroll position once per paint. The rest of the handler and the mouse
            // handlers read ScrollOffset instead of AutoScrollPosition.
            ScrollOffset = (Size)AutoScrollPosition;

            // With an empty chain, the horizontal offset used by hit tests and printing is reset.
            if (CArrayList.Components.Count == 0)
                ScrollCounter = 0;
            // position is the slot offset from the load in pixels. It rises by 40 before each
            // recognised component, so component n sits at 40 * n.
            position = 0;
            // In the horizontal layout every symbol is drawn 20 pixels below the top of the view.
            margin = 20;
            // Slot count used to size the copy bitmap and to place l1. It is raised by one while a
            // preview part exists, then set back to Components.Count before the preview is drawn.
            elementCount = CArrayList.Components.Count;




            if (Settings.Default.SchematicsOrientationVertical)
            {
                // Make room for the preview part that follows the committed components.
                if (TempCyrcle.Exist)
                    elementCount++;

                // The copy bitmap is 300 wide and 120 + 40 per slot tall, enough for the load,
                // every slot and the source. Example: 3 components plus a preview give 120 + 4 *
                // 40 = 280 pixels.
                var copyBitmap = new Bitmap(300, 120 + elementCount * 40);
                var copyGraphics = Graphics.FromImage(copyBitmap);
                // A new Bitmap starts fully transparent, so the copy is filled with white to match
                // the window's white background.
                copyGraphics.Clear(Color.White);
                // Load at slot 0, shifted by the scroll offset on screen and at the origin of the
                // copy.
                e.Graphics.DrawImage(BitmapLoad, ScrollOffset.Width, ScrollOffset.Height);
                copyGraphics.DrawImage(BitmapLoad, 0, 0);

                if (CArrayList.Datapoint.Count > 0)
                {
                    // Only when CArrayList.Datapoint is non-empty, since the label needs a start
                    // datapoint.
                    dp1 = GlobalFunctions.FindStartDatapoint();

                    if (CSettings.GetSchematicLabels())
                    {
                        // Same sign handling as in printing: a negative X prints as '-j' with its
                        // magnitude, so 30 - j12 reads '(30.00-j12.00)Ω'.
                        if (dp1.X >= 0.0)
                        {
                            // Screen label to the right of the load symbol. The copy repeats it at
                            // y = 0 because the copy is not scrolled.
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "({0:0.00}+j{1:0.00})Ω\t@{2}", dp1.R, dp1.X, SmithMath.FloatToString(dp1.Frequency, 1, "Hz")), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + BitmapLoad.Width, ScrollOffset.Height);

                            copyGraphics.DrawString(string.Format(CultureInfo.CurrentCulture, "({0:0.00}+j{1:0.00})Ω\t@{2}", dp1.R, dp1.X, SmithMath.FloatToString(dp1.Frequency, 1, "Hz")),
                                                                  SmithGlobals.Font,
                                                                  Brushes.Black, ScrollOffset.Width + BitmapLoad.Width, 0);
                        }
                        else
                        {
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "({0:0.00}-j{1:0.00})Ω\t@{2}", dp1.R, Math.Abs(dp1.X), SmithMath.FloatToString(dp1.Frequency, 1, "Hz")), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + BitmapLoad.Width, ScrollOffset.Height);
                            copyGraphics.DrawString(string.Format(CultureInfo.CurrentCulture, "({0:0.00}-j{1:0.00})Ω\t@{2}", dp1.R, Math.Abs(dp1.X), SmithMath.FloatToString(dp1.Frequency, 1, "Hz")), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + BitmapLoad.Width, 0);
                        }
                    }
                }

                // Dispatch on Typ with separate ifs. Each matching branch draws the label (when
                // enabled), the symbol, a red frame if tuned and the hover frame. It also
                // repositions l1 and repeats the symbol into the copy.
                foreach (Element element in CArrayList.Components)
                {
                    if (element.Typ == 2)
                    {
                        // Advance before drawing, so the first component lands at 40, right under
                        // the load.
                        position += 40;
                        if (CSettings.GetSchematicLabels())
                        {
                            // Label 60 pixels right of the symbol and 10 pixels below the slot
                            // top.
                            e.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "F"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 10 + position);

                            copyGraphics.DrawString(SmithMath.FloatToString(element.Value, 1, "F"),
                                                                  SmithGlobals.Font,
                                                                  Brushes.Black, ScrollOffset.Width + 60, 10 + position);
                        }

                        e.Graphics.DrawImage(BitmapCSerie, ScrollOffset.Width, ScrollOffset.Height + position);
                        // A red frame marks a component whose GUID also appears in TuneArray, so
                        // tuned parts stand out. The height is one less than the bitmap's because
                        // DrawRectangle covers height + 1 pixels. This keeps the bottom edge on
                        // the symbol's last row.
                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width, ScrollOffset.Height + position, BitmapCSerie.Width, BitmapCSerie.Height - 1);
                        }
                        // Blue hover frame, drawn while the pointer is inside the window in tune
                        // mode. It goes at the slot in SmithGlobals.MovedElement, set by the
                        // mouse-move handler, not at this component's slot. Every branch that runs
                        // draws it at that same place.
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, ScrollOffset.Width, 40 * SmithGlobals.MovedElement + ScrollOffset.Height - 1, BitmapCSerie.Width, BitmapCSerie.Height);

                        // Park the empty label 240 pixels right and one slot past the source so
                        // the scrollable area covers the whole chain. Example: elementCount 3 puts
                        // it at y = 80 + 120 = 200, beyond the source at 160.
                        l1.Location = new Point(ScrollOffset.Width + 240, ScrollOffset.Height + 80 + elementCount * 40);
                        l1.Text = "";
                        Controls.Add(l1);


                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);

                        // The copy gets the symbol at x = 0 and at the unscrolled slot offset.
                        copyGraphics.DrawImage(BitmapCSerie, 0, position);
                        Update();
                    }
                    // Typ 4: series inductor in the vertical layout, labelled in H, with the same
                    // frames and copy as the capacitor.
                    if (element.Typ == 4)
                    {
                        position += 40;
                        if (CSettings.GetSchematicLabels())
                        {
                            e.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "H"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 10 + position);
                            copyGraphics.DrawString(SmithMath.FloatToString(element.Value, 1, "H"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, 10 + position);
                        }
                        e.Graphics.DrawImage(BitmapLSerie, ScrollOffset.Width, ScrollOffset.Height + position);
                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width, ScrollOffset.Height + position, BitmapLSerie.Width, BitmapLSerie.Height - 1);
                        }
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, ScrollOffset.Width, 40 * SmithGlobals.MovedElement + ScrollOffset.Height - 1, BitmapLSerie.Width, BitmapLSerie.Height);
                        l1.Location = new Point(ScrollOffset.Width + 240, ScrollOffset.Height + 80 + elementCount * 40);
                        l1.Text = "";
                        Controls.Add(l1);
                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);
                        copyGraphics.DrawImage(BitmapLSerie, 0, position);
                        Update();
                    }
                    // Typ 6: series resistor, labelled in Ω.
                    if (element.Typ == 6)
                    {
                        position += 40;
                        if (CSettings.GetSchematicLabels())
                        {
                            e.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "Ω"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 10 + position);
                            copyGraphics.DrawString(SmithMath.FloatToString(element.Value, 1, "Ω"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, 10 + position);
                        }
                        e.Graphics.DrawImage(BitmapRSerie, ScrollOffset.Width, ScrollOffset.Height + position);
                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width, ScrollOffset.Height + position, BitmapRSerie.Width, BitmapRSerie.Height - 1);
                        }
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, ScrollOffset.Width, 40 * SmithGlobals.MovedElement + ScrollOffset.Height - 1, BitmapRSerie.Width, BitmapRSerie.Height);
                        l1.Location = new Point(ScrollOffset.Width + 240, ScrollOffset.Height + 80 + elementCount * 40);
                        l1.Text = "";
                        Controls.Add(l1);
                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);
                        copyGraphics.DrawImage(BitmapRSerie, 0, position);
                        Update();
                    }
                    // Typ 20: transformer with a '1:ratio' label to two decimals, on screen and in
                    // the copy.
                    if (element.Typ == 20)
                    {
                        position += 40;
                        if (CSettings.GetSchematicLabels())
                        {
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "1:{0:0.00}", element.Value), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 10 + position);
                            copyGraphics.DrawString(string.Format(CultureInfo.CurrentCulture, "1:{0:0.00}", element.Value), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, 10 + position);
                        }
                        e.Graphics.DrawImage(BitmapTransformerSerie, ScrollOffset.Width, ScrollOffset.Height + position);
                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width, ScrollOffset.Height + position, BitmapTransformerSerie.Width, BitmapTransformerSerie.Height - 1);
                        }
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, ScrollOffset.Width, 40 * SmithGlobals.MovedElement + ScrollOffset.Height - 1, BitmapTransformerSerie.Width, BitmapTransformerSerie.Height);
                        l1.Location = new Point(ScrollOffset.Width + 240, ScrollOffset.Height + 80 + elementCount * 40);
                        l1.Text = "";
                        Controls.Add(l1);
                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);
                        copyGraphics.DrawImage(BitmapTransformerSerie, 0, position);
                        Update();
                    }
                    // Typ 12: series RLC. The symbol and frames are drawn before the three-value
                    // label, so the text lies over the symbol image.
                    if (element.Typ == 12)
                    {
                        position += 40;

                        e.Graphics.DrawImage(BitmapRLCSerie, ScrollOffset.Width, ScrollOffset.Height + position);
                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width, ScrollOffset.Height + position, BitmapRLCSerie.Width, BitmapRLCSerie.Height - 1);
                        }
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, ScrollOffset.Width, 40 * SmithGlobals.MovedElement + ScrollOffset.Height - 1, BitmapRLCSerie.Width, BitmapRLCSerie.Height);

                        l1.Location = new Point(ScrollOffset.Width + 240, ScrollOffset.Height + 80 + elementCount * 40);
                        l1.Text = "";
                        Controls.Add(l1);
                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);

                        if (CSettings.GetSchematicLabels())
                        {
                            rlcText = string.Format(CultureInfo.CurrentCulture, "{0}; {1}; {2}", SmithMath.FloatToString(element.RValueRLC, 1, "Ω"), SmithMath.FloatToString(element.LValueRLC, 1, "H"), SmithMath.FloatToString(element.CValueRLC, 1, "F"));
                            e.Graphics.DrawString(rlcText, SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 10 + position);
                            copyGraphics.DrawString(rlcText, SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, 10 + position);
                        }

                        copyGraphics.DrawImage(BitmapRLCSerie, 0, position);
                        Update();
                    }
                    // Typ 8: series line. Lengths are recomputed from the start datapoint's
                    // frequency on every paint, with the same wavelength formula as printing.
                    if (element.Typ == 8)
                    {
                        position += 40;
                        Datapoint startPoint = new Datapoint();
                        startPoint = GlobalFunctions.FindStartDatapoint();
                        var wavelength = 2.99792458E+08 / startPoint.Frequency;
                        var baseWavelength = wavelength;
                        double electricalLength = wavelength * element.Value;
                        // The physical length is narrowed to float before formatting; the
                        // electrical length stays double.
                        var physicalLength = (float)(baseWavelength * element.Value / Math.Sqrt(element.Er));
                        if (CSettings.GetSchematicLabels())
                        {
                            var electricalText = SmithMath.FloatToString(electricalLength, 1, "m(electr)");
                            var physicalText = SmithMath.FloatToString(physicalLength, 1, "m(phys)");
                            // Each line gets two text lines, the data 5 pixels and the lengths 20
                            // pixels below the slot top, so both fit inside the 40-pixel slot.
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(element.LineImp, 2, "Ω"), element.Alpha, element.Value), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 5 + position);
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 20 + position);

                            // In the copy the text uses a tab before each '|'; the screen version
                            // uses a plain '|'.
                            copyGraphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}\t|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(element.LineImp, 2, "Ω"), element.Alpha, element.Value), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, 5 + position);
                            copyGraphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}\t|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, 20 + position);
                        }

                        e.Graphics.DrawImage(BitmapLineSerie, ScrollOffset.Width, ScrollOffset.Height + position);
                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width, ScrollOffset.Height + position, BitmapLineSerie.Width, BitmapLineSerie.Height - 1);
                        }
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, ScrollOffset.Width, 40 * SmithGlobals.MovedElement + ScrollOffset.Height - 1, BitmapLineSerie.Width, BitmapLineSerie.Height);

                        l1.Location = new Point(ScrollOffset.Width + 240, ScrollOffset.Height + 80 + elementCount * 40);
                        l1.Text = "";
                        Controls.Add(l1);
                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);
                        copyGraphics.DrawImage(BitmapLineSerie, 0, position);
                        Update();
                    }
                    // Typ 9: open parallel line, with lengths in metres and the same two-line
                    // label as the series line.
                    if (element.Typ == 9)
                    {
                        position += 40;
                        Datapoint startPoint = new Datapoint();
                        startPoint = GlobalFunctions.FindStartDatapoint();
                        var wavelength = 2.99792458E+08 / startPoint.Frequency;
                        var baseWavelength = wavelength;
                        double electricalLength = wavelength * element.Value;
                        var physicalLength = (float)(baseWavelength * element.Value / Math.Sqrt(element.Er));
                        if (CSettings.GetSchematicLabels())
                        {
                            var electricalText = SmithMath.FloatToString(electricalLength, 1, "m(electr)");
                            var physicalText = SmithMath.FloatToString(physicalLength, 1, "m(phys)");
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(element.LineImp, 2, "Ω"), element.Alpha, element.Value), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 5 + position);
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 20 + position);

                            copyGraphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(element.LineImp, 2, "Ω"), element.Alpha, element.Value), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, 5 + position);
                            copyGraphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, 20 + position);
                        }

                        e.Graphics.DrawImage(BitmapLineParallelOpen, ScrollOffset.Width, ScrollOffset.Height + position);
                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width, ScrollOffset.Height + position, BitmapLineParallelOpen.Width, BitmapLineParallelOpen.Height - 1);
                        }
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, ScrollOffset.Width, 40 * SmithGlobals.MovedElement + ScrollOffset.Height - 1, BitmapLineParallelOpen.Width, BitmapLineParallelOpen.Height);
                        l1.Location = new Point(ScrollOffset.Width + 240, ScrollOffset.Height + 80 + elementCount * 40);
                        l1.Text = "";
                        Controls.Add(l1);
                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);
                        copyGraphics.DrawImage(BitmapLineParallelOpen, 0, position);
                        Update();
                    }
                    // Typ 30: short parallel line, labelled like Typ 9.
                    if (element.Typ == 30)
                    {
                        position += 40;
                        Datapoint startPoint = new Datapoint();
                        startPoint = GlobalFunctions.FindStartDatapoint();

                        // Here the wavelength is rounded to float precision before it feeds both
                        // lengths.
                        double wavelength = (float)(2.99792458E+08 / startPoint.Frequency);

                        var baseWavelength = wavelength;

                        double electricalLength = wavelength * element.Value;
                        var physicalLength = (float)(baseWavelength * element.Value / Math.Sqrt(element.Er));
                        if (CSettings.GetSchematicLabels())
                        {
                            var electricalText = SmithMath.FloatToString(electricalLength, 1, "m(electr)");
                            var physicalText = SmithMath.FloatToString(physicalLength, 1, "m(phys)");
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(element.LineImp, 2, "Ω"), element.Alpha, element.Value), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 5 + position);
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 20 + position);

                            copyGraphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(element.LineImp, 2, "Ω"), element.Alpha, element.Value), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, 5 + position);
                            copyGraphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 20 + position);
                        }

                        e.Graphics.DrawImage(BitmapLineParallelShort, ScrollOffset.Width, ScrollOffset.Height + position);
                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width, ScrollOffset.Height + position, BitmapLineParallelShort.Width, BitmapLineParallelShort.Height - 1);
                        }
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, ScrollOffset.Width, 40 * SmithGlobals.MovedElement + ScrollOffset.Height - 1, BitmapLineParallelShort.Width, BitmapLineParallelShort.Height);
                        l1.Location = new Point(ScrollOffset.Width + 240, ScrollOffset.Height + 80 + elementCount * 40);
                        l1.Text = "";
                        Controls.Add(l1);
                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);
                        copyGraphics.DrawImage(BitmapLineParallelShort, 0, position);
                        Update();
                    }
                    // Typ 3: parallel capacitor with an F label.
                    if (element.Typ == 3)
                    {
                        position += 40;
                        if (CSettings.GetSchematicLabels())
                        {
                            e.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "F"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 10 + position);
                            copyGraphics.DrawString(SmithMath.FloatToString(element.Value, 1, "F"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, 10 + position);
                        }
                        e.Graphics.DrawImage(BitmapCParallel, ScrollOffset.Width, ScrollOffset.Height + position);
                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width, ScrollOffset.Height + position, BitmapCParallel.Width, BitmapCParallel.Height - 1);
                        }
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, ScrollOffset.Width, 40 * SmithGlobals.MovedElement + ScrollOffset.Height - 1, BitmapCParallel.Width, BitmapCParallel.Height);
                        l1.Location = new Point(ScrollOffset.Width + 240, ScrollOffset.Height + 80 + elementCount * 40);
                        l1.Text = "";
                        Controls.Add(l1);
                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);
                        copyGraphics.DrawImage(BitmapCParallel, 0, position);
                        Update();
                    }
                    // Typ 5: parallel inductor with an H label.
                    if (element.Typ == 5)
                    {
                        position += 40;
                        if (CSettings.GetSchematicLabels())
                        {
                            e.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "H"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 10 + position);
                            copyGraphics.DrawString(SmithMath.FloatToString(element.Value, 1, "H"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, 10 + position);
                        }
                        e.Graphics.DrawImage(BitmapLParallel, ScrollOffset.Width, ScrollOffset.Height + position);
                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width, ScrollOffset.Height + position, BitmapLParallel.Width, BitmapLParallel.Height - 1);
                        }
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, ScrollOffset.Width, 40 * SmithGlobals.MovedElement + ScrollOffset.Height - 1, BitmapLParallel.Width, BitmapLParallel.Height);
                        l1.Location = new Point(ScrollOffset.Width + 240, ScrollOffset.Height + 80 + elementCount * 40);
                        l1.Text = "";
                        Controls.Add(l1);
                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);
                        copyGraphics.DrawImage(BitmapLParallel, 0, position);
                        Update();
                    }
                    // Typ 7: parallel resistor with an Ω label.
                    if (element.Typ == 7)
                    {
                        position += 40;
                        if (CSettings.GetSchematicLabels())
                        {
                            e.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "Ω"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 10 + position);
                            copyGraphics.DrawString(SmithMath.FloatToString(element.Value, 1, "Ω"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, 10 + position);
                        }
                        e.Graphics.DrawImage(BitmapRParallel, ScrollOffset.Width, ScrollOffset.Height + position);
                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width, ScrollOffset.Height + position, BitmapRParallel.Width, BitmapRParallel.Height - 1);
                        }
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, ScrollOffset.Width, 40 * SmithGlobals.MovedElement + ScrollOffset.Height - 1, BitmapRParallel.Width, BitmapRParallel.Height);

                        l1.Location = new Point(ScrollOffset.Width + 240, ScrollOffset.Height + 80 + elementCount * 40);
                        l1.Text = "";
                        Controls.Add(l1);
                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);
                        copyGraphics.DrawImage(BitmapRParallel, 0, position);
                        Update();
                    }
                    // Typ 13: parallel RLC. The symbol and l1 come first, then the red and blue
                    // frames, then the three-value label.
                    if (element.Typ == 13)
                    {
                        position += 40;
                        e.Graphics.DrawImage(BitmapRLCParallel, ScrollOffset.Width, ScrollOffset.Height + position);
                        l1.Location = new Point(ScrollOffset.Width + 240, ScrollOffset.Height + 80 + elementCount * 40);
                        l1.Text = "";
                        Controls.Add(l1);
                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);
                        copyGraphics.DrawImage(BitmapRLCParallel, 0, ScrollCounter + position);
                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width, ScrollOffset.Height + position, BitmapRLCParallel.Width, BitmapRLCParallel.Height - 1);
                        }
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, ScrollOffset.Width, 40 * SmithGlobals.MovedElement + ScrollOffset.Height - 1, BitmapRLCParallel.Width, BitmapRLCParallel.Height);

                        if (CSettings.GetSchematicLabels())
                        {
                            rlcText = string.Format(CultureInfo.CurrentCulture, "{0}; {1}; {2}", SmithMath.FloatToString(element.RValueRLC, 1, "Ω"), SmithMath.FloatToString(element.LValueRLC, 1, "H"), SmithMath.FloatToString(element.CValueRLC, 1, "F"));
                            e.Graphics.DrawString(rlcText, SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 10 + position);
                            copyGraphics.DrawString(rlcText, SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, 10 + position);
                        }

                        copyGraphics.DrawImage(BitmapRLCParallel, 0, position);
                        Update();
                    }
                }
                // Extra offset for the source: 40 when a preview part is drawn, 0 otherwise.
                var tempOffset = 0;
                // Back to the committed count, so the preview lands in slot Count + 1, right after
                // the last component.
                elementCount = CArrayList.Components.Count;
                // Preview of the part being placed. It is drawn only on screen, never into the
                // copy, with ActualPart giving the kind and line data and Element.ValueTemp giving
                // the value.
                if (TempCyrcle.Exist)
                {
                    // ActualPart.GetActualElement() uses the same numbers as Typ. Example: with 3
                    // components, a capacitor preview is drawn at y = 40 + 120 = 160 past the
                    // scroll offset. Its label appears only once ValueTemp is above 0.
                    if (ActualPart.GetActualElement() == 2)
                    {
                        tempOffset += 40;
                        e.Graphics.DrawImage(BitmapCSerie, ScrollOffset.Width, ScrollOffset.Height + 40 + elementCount * 40);
                        if (CSettings.GetSchematicLabels() && Element.ValueTemp > 0.0)
                            e.Graphics.DrawString(SmithMath.FloatToString(Element.ValueTemp, 1, "F"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 10 + (elementCount + 1) * 40);
                    }
                    if (ActualPart.GetActualElement() == 3)
                    {
                        tempOffset += 40;
                        e.Graphics.DrawImage(BitmapCParallel, ScrollOffset.Width, ScrollOffset.Height + 40 + elementCount * 40);
                        if (CSettings.GetSchematicLabels() && Element.ValueTemp > 0.0)
                            e.Graphics.DrawString(SmithMath.FloatToString(Element.ValueTemp, 1, "F"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 10 + (elementCount + 1) * 40);
                    }
                    if (ActualPart.GetActualElement() == 6)
                    {
                        tempOffset += 40;
                        e.Graphics.DrawImage(BitmapRSerie, ScrollOffset.Width, ScrollOffset.Height + 40 + elementCount * 40);
                        if (CSettings.GetSchematicLabels() && Element.ValueTemp > 0.0)
                            e.Graphics.DrawString(SmithMath.FloatToString(Element.ValueTemp, 1, "Ω"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 10 + (elementCount + 1) * 40);
                    }
                    if (ActualPart.GetActualElement() == 7)
                    {
                        tempOffset += 40;
                        e.Graphics.DrawImage(BitmapRParallel, ScrollOffset.Width, ScrollOffset.Height + 40 + elementCount * 40);
                        if (CSettings.GetSchematicLabels() && Element.ValueTemp > 0.0)
                            e.Graphics.DrawString(SmithMath.FloatToString(Element.ValueTemp, 1, "Ω"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 10 + (elementCount + 1) * 40);
                    }
                    if (ActualPart.GetActualElement() == 4)
                    {
                        tempOffset += 40;
                        e.Graphics.DrawImage(BitmapLSerie, ScrollOffset.Width, ScrollOffset.Height + 40 + elementCount * 40);
                        if (CSettings.GetSchematicLabels() && Element.ValueTemp > 0.0)
                            e.Graphics.DrawString(SmithMath.FloatToString(Element.ValueTemp, 1, "H"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 10 + (elementCount + 1) * 40);
                    }
                    if (ActualPart.GetActualElement() == 5)
                    {
                        tempOffset += 40;
                        e.Graphics.DrawImage(BitmapLParallel, ScrollOffset.Width, ScrollOffset.Height + 40 + elementCount * 40);
                        if (CSettings.GetSchematicLabels() && Element.ValueTemp > 0.0)
                            e.Graphics.DrawString(SmithMath.FloatToString(Element.ValueTemp, 1, "H"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 10 + (elementCount + 1) * 40);
                    }
                    // A series line preview is drawn only when ActualPart.Alpha is 0. With any
                    // loss set, no preview symbol appears and tempOffset stays 0, so the source
                    // keeps its place right after the components.
                    if (ActualPart.GetActualElement() == 8 && ActualPart.Alpha == 0.0)
                    {
                        tempOffset += 40;
                        e.Graphics.DrawImage(BitmapLineSerie, ScrollOffset.Width, ScrollOffset.Height + 40 + elementCount * 40);
                        var startPoint = new Datapoint();
                        startPoint = GlobalFunctions.FindStartDatapoint();
                        var wavelength = 2.99792458E+08 / startPoint.Frequency;
                        var baseWavelength = wavelength;
                        // In this preview the electrical length is scaled by 1000 and labelled
                        // mm(electr).
                        double electricalLength = wavelength * Element.ValueTemp * 1000d;
                        var physicalLength = (float)(baseWavelength * Element.ValueTemp / Math.Sqrt(ActualPart.Er));
                        if (CSettings.GetSchematicLabels())
                        {
                            var electricalText = SmithMath.FloatToString(electricalLength, 1, "mm(electr)");
                            var physicalText = SmithMath.FloatToString(physicalLength, 1, "m(phys)");
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(ActualPart.LineImp, 2, "Ω"), ActualPart.Alpha, Element.ValueTemp), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 5 + (elementCount + 1) * 40);
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 20 + (elementCount + 1) * 40);
                        }
                    }
                    // Open parallel line preview, with both lengths in metres.
                    if (ActualPart.GetActualElement() == 9)
                    {
                        tempOffset += 40;
                        e.Graphics.DrawImage(BitmapLineParallelOpen, ScrollOffset.Width, ScrollOffset.Height + 40 + elementCount * 40);
                        var startPoint = new Datapoint();
                        startPoint = GlobalFunctions.FindStartDatapoint();
                        var wavelength = 2.99792458E+08 / startPoint.Frequency;
                        var baseWavelength = wavelength;
                        double electricalLength = wavelength * Element.ValueTemp;
                        var physicalLength = (float)(baseWavelength * Element.ValueTemp / Math.Sqrt(ActualPart.Er));
                        if (CSettings.GetSchematicLabels())
                        {
                            var electricalText = SmithMath.FloatToString(electricalLength, 1, "m(electr)");
                            var physicalText = SmithMath.FloatToString(physicalLength, 1, "m(phys)");
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(ActualPart.LineImp, 2, "Ω"), ActualPart.Alpha, Element.ValueTemp), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollCounter + 5 + (elementCount + 1) * 40);
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 20 + (elementCount + 1) * 40);
                        }
                    }
                    // Short parallel line preview, computed the same way as the open one.
                    if (ActualPart.GetActualElement() == 30)
                    {
                        tempOffset += 40;
                        e.Graphics.DrawImage(BitmapLineParallelShort, ScrollOffset.Width, ScrollOffset.Height + 40 + elementCount * 40);
                        var startPoint = new Datapoint();
                        startPoint = GlobalFunctions.FindStartDatapoint();
                        var wavelength = 2.99792458E+08 / startPoint.Frequency;
                        var baseWavelength = wavelength;
                        double electricalLength = wavelength * Element.ValueTemp;
                        var physicalLength = (float)(baseWavelength * Element.ValueTemp / Math.Sqrt(ActualPart.Er));
                        if (CSettings.GetSchematicLabels())
                        {
                            var electricalText = SmithMath.FloatToString(electricalLength, 1, "m(electr)");
                            var physicalText = SmithMath.FloatToString(physicalLength, 1, "m(phys)");
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(ActualPart.LineImp, 2, "Ω"), ActualPart.Alpha, Element.ValueTemp), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 5 + (elementCount + 1) * 40);
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 20 + (elementCount + 1) * 40);
                        }
                    }
                    // Transformer preview, labelled '1:ratio' once ValueTemp is above 0.
                    if (ActualPart.GetActualElement() == 20)
                    {
                        tempOffset += 40;
                        e.Graphics.DrawImage(BitmapTransformerSerie, ScrollOffset.Width, ScrollOffset.Height + 40 + elementCount * 40);
                        if (CSettings.GetSchematicLabels() && Element.ValueTemp > 0.0)
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "1:{0:0.00}", Element.ValueTemp), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 60, ScrollOffset.Height + 10 + (elementCount + 1) * 40);
                    }
                }

                // Source after the components and the optional preview. Example: 3 components and
                // a preview give 40 + 40 + 120 = 200 pixels below the scroll origin.
                e.Graphics.DrawImage(BitmapSource, ScrollOffset.Width, ScrollOffset.Height + 40 + tempOffset + elementCount * 40);
                // Same place in the copy without the scroll offset. The copy bitmap's height of
                // 120 + 40 per slot leaves room for it.
                copyGraphics.DrawImage(BitmapSource, 0, 40 + tempOffset + elementCount * 40);




                // A value of 2 in ICopyToClipboard requests the copy. The flag is cleared after
                // SetImage, so the clipboard is written once per request and later paints only
                // redraw the screen.
                if (SmithGlobals.ICopyToClipboard == 2)
                {
                    Clipboard.SetImage(copyBitmap);
                    SmithGlobals.ICopyToClipboard = 0;
                    return;
                }
            }
            else
            {
                // Horizontal layout. Every label in this branch uses a vertical StringFormat, so
                // it runs downward in the 40-pixel column under its symbol.
                var stringFormat = new StringFormat(StringFormatFlags.DirectionVertical);


                // Keep the horizontal scroll offset for the mouse hit tests, which use
                // ScrollCounter in this layout.
                ScrollCounter = ScrollOffset.Width;
                if (TempCyrcle.Exist)
                    elementCount++;
                // The copy bitmap is 120 + 40 per slot wide and 300 tall. Example: 5 components
                // and no preview give a 320 x 300 image.
                var copyBitmap = new Bitmap(120 + elementCount * 40, 300);
                var copyGraphics = Graphics.FromImage(copyBitmap);
                copyGraphics.Clear(Color.White);
                // The load is drawn margin (20) pixels below the top on screen, but at y = 0 in
                // the copy.
                e.Graphics.DrawImage(BitmapLoad_horiz, ScrollOffset.Width, ScrollOffset.Height + margin);
                copyGraphics.DrawImage(BitmapLoad_horiz, 0, 0);
                if (CArrayList.Datapoint.Count > 0)
                {
                    var startPoint = new Datapoint();
                    startPoint = GlobalFunctions.FindStartDatapoint();

                    if (CSettings.GetSchematicLabels())
                    {
                        if (startPoint.X >= 0.0)
                        {
                            // Impedance label under the load, starting at y = 70 + margin = 90 and
                            // running downward.
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "({0:0.00}+j{1:0.00})Ω\t@{2}", startPoint.R, startPoint.X, SmithMath.FloatToString(startPoint.Frequency, 1, "Hz")), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width, ScrollOffset.Height + 70 + margin, stringFormat);
                            copyGraphics.DrawString(string.Format(CultureInfo.CurrentCulture, "({0:0.00}+j{1:0.00})Ω\t@{2}", startPoint.R, startPoint.X, SmithMath.FloatToString(startPoint.Frequency, 1, "Hz")), SmithGlobals.Font, Brushes.Black, 0f, ScrollOffset.Height + 70 + margin, stringFormat);
                        }
                        else
                        {
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "({0:0.00}-j{1:0.00})Ω\t@{2}", startPoint.R, Math.Abs(startPoint.X), SmithMath.FloatToString(startPoint.Frequency, 1, "Hz")), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width, ScrollOffset.Height + 70 + margin, stringFormat);
                            copyGraphics.DrawString(string.Format(CultureInfo.CurrentCulture, "({0:0.00}-j{1:0.00})Ω\t@{2}", startPoint.R, Math.Abs(startPoint.X), SmithMath.FloatToString(startPoint.Frequency, 1, "Hz")), SmithGlobals.Font, Brushes.Black, 0f, 70 + margin, stringFormat);
                        }
                    }
                }

                foreach (Element element in CArrayList.Components)
                {
                    // Read the type once; each branch below compares it separately.
                    int typ = element.Typ;
                    // Typ 2: series capacitor in the horizontal layout.
                    if (typ == 2)
                    {
                        position += 40;
                        if (CSettings.GetSchematicLabels())
                        {
                            // Label 10 pixels right of the slot start and 90 pixels down, below
                            // the symbol.
                            e.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "F"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 10 + position, ScrollOffset.Height + 70 + margin, stringFormat);
                            copyGraphics.DrawString(SmithMath.FloatToString(element.Value, 1, "F"), SmithGlobals.Font, Brushes.Black, 10 + position, 70 + margin, stringFormat);
                        }
                        // This branch draws the component's own SchematicBitmap on screen. The
                        // frames and the copy use BitmapCSerie_horiz.
                        e.Graphics.DrawImage(element.SchematicBitmap, ScrollOffset.Width + position, ScrollOffset.Height + margin);

                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            // Red tune frame, 5 pixels narrower than the symbol bitmap.
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width + position, ScrollOffset.Height + margin, BitmapCSerie_horiz.Width - 5, BitmapCSerie_horiz.Height);
                        }
                        // Blue hover frame at 40 * MovedElement to the right of the scroll origin.
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, 40 * SmithGlobals.MovedElement + ScrollOffset.Width, ScrollOffset.Height + margin, BitmapCSerie_horiz.Width - 5, BitmapCSerie_horiz.Height);
                        copyGraphics.DrawImage(BitmapCSerie_horiz, position, 0);
                        // Park the empty label past the right end of the chain and 140 pixels
                        // down, so horizontal scrolling reaches the source. Example: elementCount
                        // 4 puts it at x = 120 + 160 = 280, beyond the source at 200.
                        l1.Location = new Point(ScrollOffset.Width + 120 + elementCount * 40, ScrollOffset.Height + 140);
                        l1.Text = "";

                        Controls.Add(l1);
                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);
                        Update();
                    }

                    // Typ 4: series inductor with an H label.
                    if (typ == 4)
                    {
                        position += 40;
                        if (CSettings.GetSchematicLabels())
                        {
                            e.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "H"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 10 + position, ScrollOffset.Height + 70 + margin, stringFormat);
                            copyGraphics.DrawString(SmithMath.FloatToString(element.Value, 1, "H"), SmithGlobals.Font, Brushes.Black, 10 + position, 70 + margin, stringFormat);
                        }
                        e.Graphics.DrawImage(BitmapLSerie_horiz, ScrollOffset.Width + position, ScrollOffset.Height + margin);
                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width + position, ScrollOffset.Height + margin, BitmapLSerie_horiz.Width - 5, BitmapLSerie_horiz.Height);
                        }
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, 40 * SmithGlobals.MovedElement + ScrollOffset.Width, ScrollOffset.Height + margin, BitmapLSerie_horiz.Width - 5, BitmapLSerie_horiz.Height);
                        l1.Location = new Point(ScrollOffset.Width + 120 + elementCount * 40, ScrollOffset.Height + 140);
                        l1.Text = "";
                        Controls.Add(l1);
                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);
                        copyGraphics.DrawImage(BitmapLSerie_horiz, position, 0);
                        Update();
                    }

                    // Typ 6: series resistor with an Ω label.
                    if (typ == 6)
                    {
                        position += 40;

                        if (CSettings.GetSchematicLabels())
                        {
                            e.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "Ω"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 10 + position, ScrollOffset.Height + 70 + margin, stringFormat);
                            copyGraphics.DrawString(SmithMath.FloatToString(element.Value, 1, "Ω"), SmithGlobals.Font, Brushes.Black, 10 + position, 70 + margin, stringFormat);
                        }
                        e.Graphics.DrawImage(BitmapRSerie_horiz, ScrollOffset.Width + position, ScrollOffset.Height + margin);
                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width + position, ScrollOffset.Height + margin, BitmapRSerie_horiz.Width - 5, BitmapRSerie_horiz.Height);
                        }
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, 40 * SmithGlobals.MovedElement + ScrollOffset.Width, ScrollOffset.Height + margin, BitmapRSerie_horiz.Width - 5, BitmapRSerie_horiz.Height);
                        l1.Location = new Point(ScrollOffset.Width + 120 + elementCount * 40, ScrollOffset.Height + 140);
                        l1.Text = "";
                        Controls.Add(l1);
                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);
                        copyGraphics.DrawImage(BitmapRSerie_horiz, position, 0);
                        Update();
                    }

                    // Typ 20: transformer with a '1:ratio' label.
                    if (typ == 20)
                    {
                        position += 40;
                        if (CSettings.GetSchematicLabels())
                        {
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "1:{0:0.00}", element.Value), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 10 + position, ScrollOffset.Height + 70 + margin, stringFormat);
                            copyGraphics.DrawString(string.Format(CultureInfo.CurrentCulture, "1:{0:0.00}", element.Value), SmithGlobals.Font, Brushes.Black, 10 + position, 70 + margin, stringFormat);
                        }
                        e.Graphics.DrawImage(BitmapTransformerSerie_horiz, ScrollOffset.Width + position, ScrollOffset.Height + margin);
                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width + position, ScrollOffset.Height + margin, BitmapTransformerSerie_horiz.Width - 5, BitmapTransformerSerie_horiz.Height);
                        }
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, 40 * SmithGlobals.MovedElement + ScrollOffset.Width, ScrollOffset.Height + margin, BitmapTransformerSerie_horiz.Width - 5, BitmapTransformerSerie_horiz.Height);
                        l1.Location = new Point(ScrollOffset.Width + 120 + elementCount * 40, ScrollOffset.Height + 140);
                        l1.Text = "";
                        Controls.Add(l1);
                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);
                        copyGraphics.DrawImage(BitmapTransformerSerie_horiz, position, 0);
                        Update();
                    }
                    // Typ 12: series RLC. The symbol comes first, then the R; L; C label, then the
                    // copy and the frames.
                    if (typ == 12)
                    {
                        position += 40;

                        e.Graphics.DrawImage(BitmapRLCSerie_horiz, ScrollOffset.Width + position, ScrollOffset.Height + margin);
                        if (CSettings.GetSchematicLabels())
                        {
                            rlcText = string.Format(CultureInfo.CurrentCulture, "{0}; {1}; {2}", SmithMath.FloatToString(element.RValueRLC, 1, "Ω"), SmithMath.FloatToString(element.LValueRLC, 1, "H"), SmithMath.FloatToString(element.CValueRLC, 1, "F"));
                            e.Graphics.DrawString(rlcText, SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 10 + position, ScrollOffset.Height + 70 + margin, stringFormat);
                            copyGraphics.DrawString(rlcText, SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 10 + position, 70 + margin, stringFormat);
                        }
                        copyGraphics.DrawImage(BitmapRLCSerie_horiz, position, 0);
                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width + position, ScrollOffset.Height + margin, BitmapRLCSerie_horiz.Width - 5, BitmapRLCSerie_horiz.Height);
                        }
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, 40 * SmithGlobals.MovedElement + ScrollOffset.Width, ScrollOffset.Height + margin, BitmapRLCSerie_horiz.Width - 5, BitmapRLCSerie_horiz.Height);
                        l1.Location = new Point(ScrollOffset.Width + 120 + elementCount * 40, ScrollOffset.Height + 140);
                        l1.Text = "";
                        Controls.Add(l1);
                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);

                        Update();
                    }
                    // Typ 8: series line. The same wavelength formula gives the electrical and
                    // physical lengths in metres.
                    if (typ == 8)
                    {
                        position += 40;
                        Datapoint startPoint = new Datapoint();
                        startPoint = GlobalFunctions.FindStartDatapoint();
                        var wavelength = 2.99792458E+08 / startPoint.Frequency;
                        var baseWavelength = wavelength;
                        double electricalLength = wavelength * element.Value;
                        var physicalLength = (float)(baseWavelength * element.Value / Math.Sqrt(element.Er));
                        if (CSettings.GetSchematicLabels())
                        {
                            var electricalText = SmithMath.FloatToString(electricalLength, 1, "m(electr)");
                            var physicalText = SmithMath.FloatToString(physicalLength, 1, "m(phys)");
                            // Line data at x + 20 and lengths at x + 5: two downward text columns
                            // sharing the slot.
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}\t|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(element.LineImp, 2, "Ω"), element.Alpha, element.Value), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 20 + position, ScrollOffset.Height + 70 + margin, stringFormat);
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}\t|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 5 + position, ScrollOffset.Height + 70 + margin, stringFormat);
                            copyGraphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}\t|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(element.LineImp, 2, "Ω"), element.Alpha, element.Value), SmithGlobals.Font, Brushes.Black, 20 + position, 70 + margin, stringFormat);
                            copyGraphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}\t|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, 5 + position, 70 + margin, stringFormat);
                        }

                        e.Graphics.DrawImage(BitmapLineSerie_horiz, ScrollOffset.Width + position, ScrollOffset.Height + margin);
                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width + position, ScrollOffset.Height + margin, BitmapLineSerie_horiz.Width - 5, BitmapLineSerie_horiz.Height);
                        }
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, 40 * SmithGlobals.MovedElement + ScrollOffset.Width, ScrollOffset.Height + margin, BitmapLineSerie_horiz.Width - 5, BitmapLineSerie_horiz.Height);
                        l1.Location = new Point(ScrollOffset.Width + 120 + elementCount * 40, ScrollOffset.Height + 140);
                        l1.Text = "";
                        Controls.Add(l1);
                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);
                        copyGraphics.DrawImage(BitmapLineSerie_horiz, position, 0);
                        Update();
                    }
                    // Typ 9: open parallel line; the wavelength is narrowed to float first.
                    if (typ == 9)
                    {
                        position += 40;
                        Datapoint startPoint = new Datapoint();
                        startPoint = GlobalFunctions.FindStartDatapoint();
                        var wavelength = (float)(2.99792458E+08 / startPoint.Frequency);
                        var baseWavelength = wavelength;
                        double electricalLength = wavelength * element.Value;
                        var physicalLength = (float)(baseWavelength * element.Value / Math.Sqrt(element.Er));
                        if (CSettings.GetSchematicLabels())
                        {
                            var electricalText = SmithMath.FloatToString(electricalLength, 1, "m(electr)");
                            var physicalText = SmithMath.FloatToString(physicalLength, 1, "m(phys)");
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}\t|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(element.LineImp, 2, "Ω"), element.Alpha, element.Value), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 20 + position, ScrollOffset.Height + 70 + margin, stringFormat);
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}\t|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 5 + position, ScrollOffset.Height + 70 + margin, stringFormat);
                            copyGraphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}\t|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(element.LineImp, 2, "Ω"), element.Alpha, element.Value), SmithGlobals.Font, Brushes.Black, 20 + position, 70 + margin, stringFormat);
                            copyGraphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}\t|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, 5 + position, 70 + margin, stringFormat);
                        }

                        e.Graphics.DrawImage(BitmapLineParallelOpen_horiz, ScrollOffset.Width + position, ScrollOffset.Height + margin);
                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width + position, ScrollOffset.Height + margin, BitmapLineParallelOpen_horiz.Width - 5, BitmapLineParallelOpen_horiz.Height);
                        }
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, 40 * SmithGlobals.MovedElement + ScrollOffset.Width, ScrollOffset.Height + margin, BitmapLineParallelOpen_horiz.Width - 5, BitmapLineParallelOpen_horiz.Height);
                        l1.Location = new Point(ScrollOffset.Width + 120 + elementCount * 40, ScrollOffset.Height + 140);
                        l1.Text = "";
                        Controls.Add(l1);
                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);
                        copyGraphics.DrawImage(BitmapLineParallelOpen_horiz, position, 0);
                        Update();
                    }

                    // Typ 30: short parallel line, computed like Typ 9.
                    if (typ == 30)
                    {
                        position += 40;
                        Datapoint startPoint = new Datapoint();
                        startPoint = GlobalFunctions.FindStartDatapoint();
                        var wavelength = (float)(2.99792458E+08 / startPoint.Frequency);
                        var baseWavelength = wavelength;
                        double electricalLength = wavelength * element.Value;
                        var physicalLength = (float)(baseWavelength * element.Value / Math.Sqrt(element.Er));
                        if (CSettings.GetSchematicLabels())
                        {
                            var electricalText = SmithMath.FloatToString(electricalLength, 1, "m(electr)");
                            var physicalText = SmithMath.FloatToString(physicalLength, 1, "m(phys)");
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}\t|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(element.LineImp, 2, "Ω"), element.Alpha, element.Value), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 20 + position, ScrollOffset.Height + 70 + margin, stringFormat);
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}\t|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 5 + position, ScrollOffset.Height + 70 + margin, stringFormat);
                            copyGraphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}\t|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(element.LineImp, 2, "Ω"), element.Alpha, element.Value), SmithGlobals.Font, Brushes.Black, 20 + position, 70 + margin, stringFormat);
                            copyGraphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}\t|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, 5 + position, 70 + margin, stringFormat);
                        }

                        e.Graphics.DrawImage(BitmapLineParallelShort_horiz, ScrollOffset.Width + position, ScrollOffset.Height + margin);
                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width + position, ScrollOffset.Height + margin, BitmapLineParallelShort_horiz.Width - 5, BitmapLineParallelShort_horiz.Height);
                        }
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, 40 * SmithGlobals.MovedElement + ScrollOffset.Width, ScrollOffset.Height + margin, BitmapLineParallelShort_horiz.Width - 5, BitmapLineParallelShort_horiz.Height);
                        l1.Location = new Point(ScrollOffset.Width + 120 + elementCount * 40, ScrollOffset.Height + 140);
                        l1.Text = "";
                        Controls.Add(l1);
                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);
                        copyGraphics.DrawImage(BitmapLineParallelShort_horiz, position, 0);
                        Update();
                    }
                    // Typ 3: parallel capacitor with an F label.
                    if (typ == 3)
                    {
                        position += 40;
                        if (CSettings.GetSchematicLabels())
                        {
                            e.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "F"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 10 + position, ScrollOffset.Height + 70 + margin, stringFormat);
                            copyGraphics.DrawString(SmithMath.FloatToString(element.Value, 1, "F"), SmithGlobals.Font, Brushes.Black, ScrollCounter + 10 + position, 70 + margin, stringFormat);
                        }
                        e.Graphics.DrawImage(BitmapCParallel_horiz, ScrollOffset.Width + position, ScrollOffset.Height + margin);
                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width + position, ScrollOffset.Height + margin, BitmapCParallel_horiz.Width - 5, BitmapCParallel_horiz.Height);
                        }
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, 40 * SmithGlobals.MovedElement + ScrollOffset.Width, ScrollOffset.Height + margin, BitmapCParallel_horiz.Width - 5, BitmapCParallel_horiz.Height);
                        l1.Location = new Point(ScrollOffset.Width + 120 + elementCount * 40, ScrollOffset.Height + 140);
                        l1.Text = "";
                        Controls.Add(l1);
                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);
                        copyGraphics.DrawImage(BitmapCParallel_horiz, position, 0);
                        Update();
                    }
                    // Typ 5: parallel inductor with an H label.
                    if (typ == 5)
                    {
                        position += 40;
                        if (CSettings.GetSchematicLabels())
                        {
                            e.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "H"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 10 + position, ScrollOffset.Height + 70 + margin, stringFormat);
                            copyGraphics.DrawString(SmithMath.FloatToString(element.Value, 1, "H"), SmithGlobals.Font, Brushes.Black, ScrollCounter + 10 + position, 70 + margin, stringFormat);
                        }
                        e.Graphics.DrawImage(BitmapLParallel_horiz, ScrollOffset.Width + position, ScrollOffset.Height + margin);
                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width + position, ScrollOffset.Height + margin, BitmapLParallel_horiz.Width - 5, BitmapLParallel_horiz.Height);
                        }
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, 40 * SmithGlobals.MovedElement + ScrollOffset.Width, ScrollOffset.Height + margin, BitmapLParallel_horiz.Width - 5, BitmapLParallel_horiz.Height);
                        l1.Location = new Point(ScrollOffset.Width + 120 + elementCount * 40, ScrollOffset.Height + 140);
                        l1.Text = "";
                        Controls.Add(l1);
                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);
                        copyGraphics.DrawImage(BitmapLParallel_horiz, position, 0);
                        Update();
                    }
                    // Typ 7: parallel resistor with an Ω label.
                    if (typ == 7)
                    {
                        position += 40;
                        if (CSettings.GetSchematicLabels())
                        {
                            e.Graphics.DrawString(SmithMath.FloatToString(element.Value, 1, "Ω"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 10 + position, ScrollOffset.Height + 70 + margin, stringFormat);
                            copyGraphics.DrawString(SmithMath.FloatToString(element.Value, 1, "Ω"), SmithGlobals.Font, Brushes.Black, ScrollCounter + 10 + position, 70 + margin, stringFormat);
                        }
                        e.Graphics.DrawImage(BitmapRParallel_horiz, ScrollOffset.Width + position, ScrollOffset.Height + margin);
                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width + position, ScrollOffset.Height + margin, BitmapRParallel_horiz.Width - 5, BitmapRParallel_horiz.Height);
                        }
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, 40 * SmithGlobals.MovedElement + ScrollOffset.Width, ScrollOffset.Height + margin, BitmapRParallel_horiz.Width - 5, BitmapRParallel_horiz.Height);
                        l1.Location = new Point(ScrollOffset.Width + 120 + elementCount * 40, ScrollOffset.Height + 140);
                        l1.Text = "";
                        Controls.Add(l1);
                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);
                        copyGraphics.DrawImage(BitmapRParallel_horiz, position, 0);
                        Update();
                    }
                    // Typ 13: parallel RLC. The symbol comes first, then the label, the copy and
                    // the frames.
                    if (typ == 13)
                    {
                        position += 40;
                        e.Graphics.DrawImage(BitmapRLCParallel_horiz, ScrollOffset.Width + position, ScrollOffset.Height + margin);
                        if (CSettings.GetSchematicLabels())
                        {
                            rlcText = string.Format(CultureInfo.CurrentCulture, "{0}; {1}; {2}", SmithMath.FloatToString(element.RValueRLC, 1, "Ω"), SmithMath.FloatToString(element.LValueRLC, 1, "H"), SmithMath.FloatToString(element.CValueRLC, 1, "F"));
                            e.Graphics.DrawString(rlcText, SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 10 + position, ScrollOffset.Height + 70 + margin, stringFormat);
                            copyGraphics.DrawString(rlcText, SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 10 + position, 70 + margin, stringFormat);
                        }
                        copyGraphics.DrawImage(BitmapRLCParallel_horiz, position, 0);
                        foreach (Element tunedElement in TuneArray.ArrayListtuneArray)
                        {
                            if (element.GUID == tunedElement.GUID)
                                e.Graphics.DrawRectangle(Pens.Red, ScrollOffset.Width + position, ScrollOffset.Height + margin, BitmapRLCParallel_horiz.Width - 5, BitmapRLCParallel_horiz.Height);
                        }
                        if (iInSchematicWindow == 1)
                            e.Graphics.DrawRectangle(Pens.Blue, 40 * SmithGlobals.MovedElement + ScrollOffset.Width, ScrollOffset.Height + margin, BitmapRLCParallel_horiz.Width - 5, BitmapRLCParallel_horiz.Height);
                        l1.Location = new Point(ScrollOffset.Width + 120 + elementCount * 40, ScrollOffset.Height + 140);
                        l1.Text = "";
                        Controls.Add(l1);
                        AutoScrollMinSize = new Size(ClientRectangle.Width, ClientRectangle.Height);
                        Update();
                    }
                }
                // Extra source offset for the preview part, as in the vertical branch.
                var tempOffset = 0;
                // The preview goes in slot Count + 1.
                elementCount = CArrayList.Components.Count;
                // The preview is drawn only on screen, to the right of the last component, at x =
                // 40 + Count * 40 past the scroll offset.
                if (TempCyrcle.Exist)
                {
                    // Example: with 2 components, a capacitor preview sits at x = 120 and its
                    // label at x = 10 + 3 * 40 = 130.
                    if (ActualPart.GetActualElement() == 2)
                    {
                        tempOffset += 40;
                        e.Graphics.DrawImage(BitmapCSerie_horiz, ScrollOffset.Width + 40 + elementCount * 40, ScrollOffset.Height + margin);
                        if (CSettings.GetSchematicLabels() && Element.ValueTemp > 0.0)
                        {
                            e.Graphics.DrawString(SmithMath.FloatToString(Element.ValueTemp, 1, "F"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 10 + (elementCount + 1) * 40, ScrollOffset.Height + 70 + margin, stringFormat);
                        }
                    }
                    if (ActualPart.GetActualElement() == 3)
                    {
                        tempOffset += 40;
                        e.Graphics.DrawImage(BitmapCParallel_horiz, ScrollOffset.Width + 40 + elementCount * 40, ScrollOffset.Height + margin);
                        if (CSettings.GetSchematicLabels() && Element.ValueTemp > 0.0)
                        {
                            e.Graphics.DrawString(SmithMath.FloatToString(Element.ValueTemp, 1, "F"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 10 + (elementCount + 1) * 40, ScrollOffset.Height + 70 + margin, stringFormat);
                        }
                    }
                    if (ActualPart.GetActualElement() == 6)
                    {
                        tempOffset += 40;
                        e.Graphics.DrawImage(BitmapRSerie_horiz, ScrollOffset.Width + 40 + elementCount * 40, ScrollOffset.Height + margin);
                        if (CSettings.GetSchematicLabels() && Element.ValueTemp > 0.0)
                        {
                            e.Graphics.DrawString(SmithMath.FloatToString(Element.ValueTemp, 1, "Ω"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 10 + (elementCount + 1) * 40, ScrollOffset.Height + 70 + margin, stringFormat);
                        }
                    }
                    if (ActualPart.GetActualElement() == 7)
                    {
                        tempOffset += 40;
                        e.Graphics.DrawImage(BitmapRParallel_horiz, ScrollOffset.Width + 40 + elementCount * 40, ScrollOffset.Height + margin);
                        if (CSettings.GetSchematicLabels() && Element.ValueTemp > 0.0)
                        {
                            e.Graphics.DrawString(SmithMath.FloatToString(Element.ValueTemp, 1, "Ω"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 10 + (elementCount + 1) * 40, ScrollOffset.Height + 70 + margin, stringFormat);
                        }
                    }
                    if (ActualPart.GetActualElement() == 4)
                    {
                        tempOffset += 40;
                        e.Graphics.DrawImage(BitmapLSerie_horiz, ScrollOffset.Width + 40 + elementCount * 40, ScrollOffset.Height + margin);
                        if (CSettings.GetSchematicLabels() && Element.ValueTemp > 0.0)
                        {
                            e.Graphics.DrawString(SmithMath.FloatToString(Element.ValueTemp, 1, "H"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 10 + (elementCount + 1) * 40, ScrollOffset.Height + 70 + margin, stringFormat);
                        }
                    }
                    if (ActualPart.GetActualElement() == 5)
                    {
                        tempOffset += 40;
                        e.Graphics.DrawImage(BitmapLParallel_horiz, ScrollOffset.Width + 40 + elementCount * 40, ScrollOffset.Height + margin);
                        if (CSettings.GetSchematicLabels() && Element.ValueTemp > 0.0)
                        {
                            e.Graphics.DrawString(SmithMath.FloatToString(Element.ValueTemp, 1, "H"), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 10 + (elementCount + 1) * 40, ScrollOffset.Height + 70 + margin, stringFormat);
                        }
                    }
                    // Series line preview only for a lossless ActualPart (Alpha 0).
                    if (ActualPart.GetActualElement() == 8 && ActualPart.Alpha == 0.0)
                    {
                        tempOffset += 40;
                        e.Graphics.DrawImage(BitmapLineSerie_horiz, ScrollOffset.Width + 40 + elementCount * 40, ScrollOffset.Height + margin);
                        var startPoint = new Datapoint();
                        startPoint = GlobalFunctions.FindStartDatapoint();
                        var wavelength = 2.99792458E+08 / startPoint.Frequency;
                        var baseWavelength = wavelength;
                        // Here the preview's electrical length stays in metres.
                        double electricalLength = wavelength * Element.ValueTemp;
                        var physicalLength = (float)(baseWavelength * Element.ValueTemp / Math.Sqrt(ActualPart.Er));
                        if (CSettings.GetSchematicLabels())
                        {
                            var electricalText = SmithMath.FloatToString(electricalLength, 1, "m(electr)");
                            var physicalText = SmithMath.FloatToString(physicalLength, 1, "m(phys)");
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}\t|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(ActualPart.LineImp, 2, "Ω"), ActualPart.Alpha, Element.ValueTemp), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 20 + (elementCount + 1) * 40, ScrollOffset.Height + 70 + margin, stringFormat);
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}\t|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 5 + (elementCount + 1) * 40, ScrollOffset.Height + 70 + margin, stringFormat);
                        }
                    }
                    // Open parallel line preview, with both lengths in metres.
                    if (ActualPart.GetActualElement() == 9)
                    {
                        tempOffset += 40;
                        e.Graphics.DrawImage(BitmapLineParallelOpen_horiz, ScrollOffset.Width + 40 + elementCount * 40, ScrollOffset.Height + margin);
                        var startPoint = new Datapoint();
                        startPoint = GlobalFunctions.FindStartDatapoint();
                        var wavelength = 2.99792458E+08 / startPoint.Frequency;
                        var baseWavelength = wavelength;
                        double electricalLength = wavelength * Element.ValueTemp;
                        var physicalLength = baseWavelength * Element.ValueTemp / Math.Sqrt(ActualPart.Er);
                        if (CSettings.GetSchematicLabels())
                        {
                            var electricalText = SmithMath.FloatToString(electricalLength, 1, "m(electr)");
                            var physicalText = SmithMath.FloatToString(physicalLength, 1, "m(phys)");
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}\t|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(ActualPart.LineImp, 2, "Ω"), ActualPart.Alpha, Element.ValueTemp), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 20 + (elementCount + 1) * 40, ScrollOffset.Height + 70 + margin, stringFormat);
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}\t|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 5 + (elementCount + 1) * 40, ScrollOffset.Height + 70 + margin, stringFormat);
                        }
                    }
                    // Short parallel line preview, computed like the open one.
                    if (ActualPart.GetActualElement() == 30)
                    {
                        tempOffset += 40;
                        e.Graphics.DrawImage(BitmapLineParallelShort_horiz, ScrollOffset.Width + 40 + elementCount * 40, ScrollOffset.Height + margin);
                        var startPoint = new Datapoint();
                        startPoint = GlobalFunctions.FindStartDatapoint();
                        var wavelength = 2.99792458E+08 / startPoint.Frequency;
                        var baseWavelength = wavelength;
                        double electricalLength = wavelength * Element.ValueTemp;
                        var physicalLength = (float)(baseWavelength * Element.ValueTemp / Math.Sqrt(ActualPart.Er));
                        if (CSettings.GetSchematicLabels())
                        {
                            var electricalText = SmithMath.FloatToString(electricalLength, 1, "m(electr)");
                            var physicalText = SmithMath.FloatToString(physicalLength, 1, "m(phys)");
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}\t|{1}dB/m|λ={2:0.0000}", SmithMath.FloatToString(ActualPart.LineImp, 2, "Ω"), ActualPart.Alpha, Element.ValueTemp), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 20 + (elementCount + 1) * 40, ScrollOffset.Height + 70 + margin, stringFormat);
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "{0}\t|{1}", physicalText, electricalText), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 5 + (elementCount + 1) * 40, ScrollOffset.Height + 70 + margin, stringFormat);
                        }
                    }
                    // Transformer preview, labelled once ValueTemp is above 0.
                    if (ActualPart.GetActualElement() == 20)
                    {
                        tempOffset += 40;
                        e.Graphics.DrawImage(BitmapTransformerSerie_horiz, ScrollOffset.Width + 40 + elementCount * 40, ScrollOffset.Height + margin);
                        if (CSettings.GetSchematicLabels() && Element.ValueTemp > 0.0)
                        {
                            e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, "1:{0:0.00}", Element.ValueTemp), SmithGlobals.Font, Brushes.Black, ScrollOffset.Width + 10 + (elementCount + 1) * 40, ScrollOffset.Height + 70 + margin, stringFormat);
                        }
                    }
                }

                // Source after the components and the preview. Example: 2 components plus a
                // preview give 40 + 40 + 80 = 160.
                e.Graphics.DrawImage(BitmapSource_horiz, ScrollOffset.Width + 40 + tempOffset + elementCount * 40, ScrollOffset.Height + margin);
                // Same x in the copy, at y = 0.
                copyGraphics.DrawImage(BitmapSource_horiz, 40 + tempOffset + elementCount * 40, 0);
                // One-shot clipboard copy, as in the vertical branch: the flag goes back to 0
                // after SetImage.
                if (SmithGlobals.ICopyToClipboard == 2)
                {
                    Clipboard.SetImage(copyBitmap);
                    SmithGlobals.ICopyToClipboard = 0;
                }
            }
        }
        /// <summary>
        /// Closing is cancelled for every reason except an application exit or the main window's
        /// close, so the window stays alive and can be shown again. The shared symbol bitmaps are
        /// released here only when the close goes ahead.
        /// </summary>
        private void frmSchematic_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.ApplicationExitCall && e.CloseReason != CloseReason.MdiFormClosing)
            {
                e.Cancel = true;
                return;
            }
            // The print copies are made from these bitmaps, so PrintDocument and the paint handler
            // both depend on them staying alive until this point.
            BitmapLoad.Dispose();
            BitmapSource.Dispose();
            BitmapCSerie.Dispose();
            BitmapCParallel.Dispose();
            BitmapLSerie.Dispose();
            BitmapLParallel.Dispose();
            BitmapRSerie.Dispose();
            BitmapRParallel.Dispose();
            BitmapLineSerie.Dispose();
            BitmapLineParallelShort.Dispose();
            BitmapLineParallelOpen.Dispose();
            BitmapRLCSerie.Dispose();
            BitmapRLCParallel.Dispose();
            BitmapTransformerSerie.Dispose();
            BitmapLoad_horiz.Dispose();
            BitmapSource_horiz.Dispose();
            BitmapCSerie_horiz.Dispose();
            BitmapCParallel_horiz.Dispose();
            BitmapLSerie_horiz.Dispose();
            BitmapLParallel_horiz.Dispose();
            BitmapRSerie_horiz.Dispose();
            BitmapRParallel_horiz.Dispose();
            BitmapLineSerie_horiz.Dispose();
            BitmapLineParallelShort_horiz.Dispose();
            BitmapLineParallelOpen_horiz.Dispose();
            BitmapRLCSerie_horiz.Dispose();
            BitmapRLCParallel_horiz.Dispose();
            BitmapTransformerSerie_horiz.Dispose();
        }

        /// <summary>
        /// Opens the edit dialog for the component under the last mouse-down. Slot 0 (the load) and
        /// slots past the last component are ignored.
        /// </summary>
        private void frmSchematic_DoubleClick(object sender, EventArgs e)
        {
            if (Settings.Default.SchematicsOrientationVertical)
            {
                // Maps the last mouse-down point to a 40-pixel slot. Slot 0 is the load, so slots
                // 1 to Count address Components[slot - 1]. For example, Y = 95 with scroll offset
                // 0 gives slot 2, the second component. Anything outside 1 to Count is ignored.
                int clickedElement = (MousePoint.Y - ScrollOffset.Height) / 40;
                if (clickedElement <= CArrayList.Components.Count && clickedElement > 0)
                {
                    // The 1-based slot reaches the dialog through SmithGlobals.ClickedElement;
                    // slot n is Components[n - 1].
                    SmithGlobals.ClickedElement = clickedElement;
                    // Put the dialog at the top, near the right edge of the MDI parent. With a
                    // parent 1200 wide and this form 300 wide, x = 1200 - 360 = 840. MdiParent is
                    // dereferenced without a check.
                    EditElement.Location = new Point((MdiParent.Width - (int)(Width * 1.2)), 0);
                    // ShowDialog blocks until the dialog closes, so the refresh below shows the
                    // edited values.
                    EditElement.ShowDialog();
                    MdiParent.Refresh();
                }
            }
            else
            {
                // Horizontal hit test against ScrollCounter from the last paint. Example: X = 50
                // with the view scrolled 80 pixels (ScrollCounter -80) gives (50 + 80) / 40 = 3,
                // the third component. Integer division truncates, so each slot covers 40 pixels.
                int clickedElement = (MousePoint.X - ScrollCounter) / 40;
                if (clickedElement <= CArrayList.Components.Count && clickedElement > 0)
                {
                    SmithGlobals.ClickedElement = clickedElement;
                    EditElement.Location = new Point((MdiParent.Width - (int)(Width * 1.2)), 0);
                    EditElement.ShowDialog();
                    MdiParent.Refresh();
                }
            }
        }

        /// <summary>
        /// Records the pointer for the double-click handler and, in tune mode, adds the clicked
        /// component to the tune list.
        /// </summary>
        private void frmSchematic_MouseDown(object sender, MouseEventArgs e)
        {
            // Stored on every press, whatever the mode, because DoubleClick reads it.
            MousePoint = e.Location;

            // Tune mode is SmithGlobals.TuneMode == 1; with any other value this handler only
            // records the point.
            if (SmithGlobals.TuneMode == 1)
            {
                if (Settings.Default.SchematicsOrientationVertical)
                {
                    // In tune mode the vertical hit test subtracts ScrollOffset.Height, the
                    // current scroll position, as the double-click handler does.
                    int clickedElement = (MousePoint.Y - ScrollOffset.Height) / 40;
                    // Same 1 to Count slot rule as the double-click handler.
                    if (clickedElement <= CArrayList.Components.Count && clickedElement > 0)
                    {
                        var element = new Element();
                        // The component is taken straight from the list, so the PosInSchematic
                        // written next is stored on the shared component object itself.
                        element = (Element)CArrayList.Components[clickedElement - 1];
                        // PosInSchematic is the 0-based list index, one less than the slot.
                        element.PosInSchematic = clickedElement - 1;

                        int Exist = 0;
                        // Duplicates are detected by PosInSchematic, not by GUID. A component
                        // whose stored position equals one already in TuneArray is refused with an
                        // error box, and the handler returns.
                        foreach (Element item in TuneArray.ArrayListtuneArray)
                        {
                            if (element.PosInSchematic == item.PosInSchematic)
                                Exist = 1;
                        }
                        if (Exist == 1)
                        {
                            MessageBox.Show("Element is registered in tune", "Error",
                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // Add the component itself; the paint handler frames it red by matching
                        // its GUID.
                        TuneArray.ArrayListtuneArray.Add(element);

                        // Let the owner pick up the new tune entry; the delegate must already be
                        // assigned.
                        SetParameterValueCallbackTune();

                        SmithGlobals.Lastvalue = -1;

                        // Repaint the MDI parent and its children so the new red frame appears.
                        MdiParent.Refresh();
                    }
                }
                else
                {
                    // Horizontal variant using ScrollCounter as the offset. It adds and notifies
                    // in the same way but does not refresh the MDI parent.
                    int clickedElement = (MousePoint.X - ScrollCounter) / 40;
                    if (clickedElement <= CArrayList.Components.Count && clickedElement > 0)
                    {
                        var element = (Element)CArrayList.Components[clickedElement - 1];
                        element.PosInSchematic = clickedElement - 1;

                        int Exist = 0;
                        foreach (Element item in TuneArray.ArrayListtuneArray)
                        {
                            if (element.PosInSchematic == item.PosInSchematic)
                                Exist = 1;
                        }
                        if (Exist == 1)
                        {
                            MessageBox.Show("Element is registered in tune", "Error",
                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        TuneArray.ArrayListtuneArray.Add(element);
                        SetParameterValueCallbackTune();

                        SmithGlobals.Lastvalue = -1;
                    }
                }
            }
        }
        /// <summary>
        /// Keeps AutoScrollPosition in step with the scrollbar. The getter reports negative numbers
        /// once scrolled while the setter takes positive ones, so the axis not being scrolled is
        /// negated to stay where it is. Example: AutoScrollPosition (-60, -100) and a vertical
        /// scroll to 140 give (60, 140).
        /// </summary>
        private void frmSchematic_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                AutoScrollPosition = new Point(-AutoScrollPosition.X, e.NewValue);
            }
            else if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                AutoScrollPosition = new Point(e.NewValue, -AutoScrollPosition.Y);
            }
        }

        /// <summary>
        /// Saves the window's position and size into settings only in the normal state, so
        /// minimized or maximized bounds never replace the restored ones.
        /// </summary>
        private void FrmSchematic_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Normal)
            {
                Settings.Default.SchematicWindowPositionX = Location.X;
                Settings.Default.SchematicWindowPositionY = Location.Y;
                Settings.Default.SizeSchematicsWindow = Size;
            }
        }

        /// <summary>
        /// In tune mode, shows a cross cursor and tracks which slot is under the pointer for the
        /// blue hover frame.
        /// </summary>
        private void FrmSchematic_MouseMove(object sender, MouseEventArgs e)
        {
            if (SmithGlobals.TuneMode == 1)
                Cursor = Cursors.Cross;
            else
                Cursor = Cursors.Default;

            if (SmithGlobals.TuneMode == 1)
            {
                if (Settings.Default.SchematicsOrientationVertical)
                {
                    // Same slot formula as the click handlers, using the current pointer rather
                    // than MousePoint.
                    int clickedElement = (e.Location.Y - ScrollOffset.Height) / 40;
                    if (clickedElement <= CArrayList.Components.Count && clickedElement > 0)
                    {
                        // Only slots 1 to Count update MovedElement. Over the load or the source
                        // the last value stays, so the frame stays on the last component hovered.
                        SmithGlobals.MovedElement = clickedElement;
                        // Repaint at once so the blue frame follows the pointer; this runs on
                        // every move inside a valid slot.
                        Refresh();
                    }
                }
                else
                {
                    int clickedElement = (e.Location.X - ScrollCounter) / 40;
                    if (clickedElement <= CArrayList.Components.Count && clickedElement > 0)
                    {
                        SmithGlobals.MovedElement = clickedElement;
                        Refresh();
                    }
                }
            }

        }



        /// <summary>
        /// Static, so all FrmSchematic instances share it. It is 1 while the pointer is inside the
        /// window in tune mode, which is when paint draws the blue hover frame.
        /// </summary>
        private static int iInSchematicWindow;
        /// <summary>
        /// Turn the hover frame on only when tune mode is active as the pointer enters.
        /// </summary>
        private void FrmSchematic_MouseEnter(object sender, EventArgs e)
        {
            if (SmithGlobals.TuneMode == 1)
                iInSchematicWindow = 1;
        }

        /// <summary>
        /// Clear the flag and invalidate so the blue frame disappears once the pointer leaves in
        /// tune mode.
        /// </summary>
        private void FrmSchematic_MouseLeave(object sender, EventArgs e)
        {
            if (SmithGlobals.TuneMode == 1)
            {
                iInSchematicWindow = 0;
                Invalidate();
            }
        }

        /// <summary>
        /// On explicit disposal, disposes the designer container, which owns imageList1. The symbol
        /// bitmaps are released in FormClosing instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup. Double buffering avoids flicker from the many draws per paint, and
        /// AutoScroll supplies the scrollbars the paint and hit-test code depend on. The Font is
        /// bound to Settings.Default.FontGlobal, so changing that setting updates the form, and
        /// every handler in this class is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(FrmSchematic));
            imageList1 = new ImageList(components);
            SuspendLayout();
            imageList1.ColorDepth = ColorDepth.Depth32Bit;
            imageList1.ImageSize = new Size(16, 16);
            imageList1.TransparentColor = Color.Transparent;
            AutoScaleDimensions = new SizeF(6F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            BackColor = Color.White;
            ClientSize = new Size(462, 206);
            DataBindings.Add(new Binding("Font", Settings.Default, "FontGlobal", true, DataSourceUpdateMode.OnPropertyChanged));
            DoubleBuffered = true;
            Font = Settings.Default.FontGlobal;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "FrmSchematic";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Schematic";
            TopMost = true;
            FormClosing += new FormClosingEventHandler(frmSchematic_FormClosing);
            Scroll += new ScrollEventHandler(frmSchematic_Scroll);
            Paint += new PaintEventHandler(Schematic_Paint);
            DoubleClick += new EventHandler(frmSchematic_DoubleClick);
            MouseDown += new MouseEventHandler(frmSchematic_MouseDown);
            MouseEnter += new EventHandler(FrmSchematic_MouseEnter);
            MouseLeave += new EventHandler(FrmSchematic_MouseLeave);
            MouseMove += new MouseEventHandler(FrmSchematic_MouseMove);
            Resize += new EventHandler(FrmSchematic_Resize);
            ResumeLayout(false);
        }
    }
}
