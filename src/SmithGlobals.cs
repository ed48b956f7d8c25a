/*
 * Keeps application-wide state in static members that any code in the assembly can read and
 * overwrite, plus enums used as shared codes. Static initializers create the font, bitmap, path
 * and queues once, before the class is first used, and every caller then shares those same
 * instances. Nothing locks or validates, so each value is whatever the last writer stored.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace SmithChart
{
    static class SmithGlobals
    {
        #region Properties

        /// <summary>
        /// This property is read-only and returns the same Arial 10 instance on every call, so
        /// disposing it here would affect every other reader.
        /// </summary>
        public static Font Font
        {
            get { return afont; }
        }

        public static bool ModeSmithChart
        {
            get { return iMode; }
            set { iMode = value; }
        }

        public static bool SmithNeedToBeSaved 
        { 
            get { return bSmithNeedToBeSaved; } 
            set { bSmithNeedToBeSaved = value; } 
        }
        #endregion

        #region Variables

        public static int PosinSchematic;
        public static System.Windows.Forms.Control ControlToRemove;
        public static int TuneMode;
        public static int FreqSweepStepNbrOfPts;
        public static int LineUpdater;
        public static bool ShowMarkerLegend;
        public static bool ShowMarkerLegendRL;
        public static int IDiagrammRLGraphLogarithmicXAxis;
        public static int Testflag;
        public static int Loop1;
        public static int Loop2;
        public static int Loop3;

        public static double RadiusSmithChart;
        public static int IDataSetFromFileGainCircle;
        public static int IDataSetFromFileStabCircle;
        public static int IDataSetFromFileNoiseCircle;
        public static int OldX;
        public static int OldY;
        public static int MoveValue;

        private static bool iMode;
        private static bool bSmithNeedToBeSaved;

        public static int InitToolbar1; 
        public static double SParamFrequency;
        public static int INextSParaTyp;
        public static int StabilityType;
        public static SPara SelectedDataForNoiseCircles;
        /// <summary>
        /// This starts at -1, unlike most int fields here, which start at 0. OldNoiseDataSelected
        /// does the same.
        /// </summary>
        public static int Lastvalue = -1;
        public static int SelectedDataForSplots;
        public static int SelectedDataForSweep;
        public static int Iflag;
        public static int IZoomMode;
        public static int Print;
        public static int SplotFileType;
        public static int ICopyToClipboard;
        public static bool Normalized = true;
        /// <summary>
        /// A single GraphicsPath is shared by all callers, so figures added to it accumulate until
        /// it is reset.
        /// </summary>
        public static System.Drawing.Drawing2D.GraphicsPath Path = new System.Drawing.Drawing2D.GraphicsPath();
        public static int ClickedElement;
        public static int MovedElement;


        public static double FZoomfactor = 1.0;
        public static bool DemoVersion;
        /// <summary>
        /// This starts at 1, the same number as the Gain.GainS21S12 enum member, though the field
        /// is an int and accepts any value.
        /// </summary>
        public static int GainType = 1; 
        public static bool DatapointImpedance;
        public static bool DatapointAdmittanz;
        public static bool DatapointReflectionFactor;

        private static Font afont = new Font("Arial", 10.0f); 

        /// <summary>
        /// The bitmap is allocated at 1000 by 1000 pixels when the class is initialized and lives
        /// as long as the field keeps it.
        /// </summary>
        public static Bitmap BBitmapSmithChart = new Bitmap(1000, 1000);
        /// <summary>
        /// These are non-generic queues, so items come back as object and need a cast after
        /// dequeue.
        /// </summary>
        public static Queue QueueSmithChartFiles = new Queue();
        public static Queue QueueSPlotFiles = new Queue();
        public static double FrequencySweepStart;
        public static double FrequencySweepStop;
        public static double FrequencySweepStep;

        #endregion

        #region Enums

        /// <summary>
        /// Members take implicit values 0 to 12 in declaration order, so inserting a member shifts
        /// every later value. An int field such as ICopyToClipboard needs an explicit cast to
        /// compare with these.
        /// </summary>
        public enum CopyToClipboard
        {
            Nothing,
            SCSmithChart,
            SCSchematic,
            SCDatapoints,
            SCCircles,
            SPlotInfo,
            SPlotGainTable,
            SPlotGainGraph,
            SPlotReturnLossGraph,
            SPlotS11,
            SPlotS12,
            SPlotS21,
            SplotS22
        }

        /// <summary>Element codes, the values of Element.Typ.</summary>
        public enum ElementC
        {
            /// <summary>
            /// Values are explicit and skip numbers, so casting an unlisted int such as 10 still
            /// yields an ElementC value that matches no named member.
            /// </summary>
            CSerie = 2,
            CParallel = 3,
            LSerie = 4,
            LParallel = 5,
            RSerie = 6,
            RParallel = 7,
            LineSerie = 8,
            LineParallelOpen = 9,
            RLCSerie = 12,
            RLCParallel = 13,
            Trafo = 20,
            LineParallelShort = 30
        }

        /// <summary>
        /// This nested enum hides the SmithChart.Gain class inside SmithGlobals, so code here must
        /// qualify the class name to reach it.
        /// </summary>
        public enum Gain
        {
            Non = 0,
            GainS21S12 = 1,
            GainS12 = 2
        }

        public enum DataSetInUse
        {
            Default = 0,
            FromFile = 1
        }


        #endregion

        public static int OldNoiseDataSelected = -1;

        public static bool CircleFileNoise;
        public static bool CircleFileGain;
        public static int LastUndoWasSweep;
        public static bool IMoveSmith;

        /// <summary>
        /// The array is fixed at 14 elements, indices 0 to 13; a larger index throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static int[] WindowArray = new int[14];

        public static int MouseButtonLeftDown;
        public static int FrequencySweep;
        public static int ButtonPressed;
        /// <summary>
        /// Both arrays hold 29 flags, indices 0 to 28, and are separate instances, so writing one
        /// leaves the other unchanged.
        /// </summary>
        public static bool[] PrinterArray1 = new bool[29];
        public static bool[] PrinterArray = new bool[29];

        public static System.Drawing.Point MoveSmithChart;
        public static string SSelectedCircleTomark;
        public static string Format;
    }
}
