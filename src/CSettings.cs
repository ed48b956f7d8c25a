/*
 * Holds the display toggles of the Smith chart and the SPlot view as process-wide static booleans,
 * each written by a Set method and read back by the Get method of matching name. The state lives
 * as long as the process and is shared by every caller. None of the fields has an initializer, so
 * each flag reads false until something sets it. Setters only store the value, with no check, no
 * event and no saving, so a change shows up only where code next calls the matching getter.
 */
namespace SmithChart
{
    internal static class CSettings
    {
        private static  bool bLabeling;                                   // ist das GRAFISCHE LABELING im SMITH-CHART eingeschaltet?

        private static  bool bConnectDatapoints;                          // PLOTS: DataPoints sollen miteinander verbunden werden

        private static  bool bZPlaneOnOff;                                // Plots: Impedance - Plane ein/ausgeschaltet ?
        private static  bool bYPlaneOnOff;                                // Plots: Admittance - Plane ein/ausgeschaltet ?

        private static  bool bDefaultStartModeSmithChart;                 // Plots: whether Smith Chart or s-parameter

        private static  bool bSchematicLabels;                            // Plots: Darstellung als ECAD-Schaltbild ein/ausschalten
        
        /// <summary>
        /// These two flags are separate from bZPlaneOnOff and bYPlaneOnOff, so the SPlot view and
        /// the Smith chart can show different planes; setting one pair leaves the other pair
        /// untouched.
        /// </summary>
        private static bool bSPlotZPlaneOnOff;
        private static bool bSPlotYPlaneOnOff;

        private static bool bLabelingSPLOT;

        private static bool bDataPointCirclesSplot;

        private static bool bSmithChartExpanded;

        private static bool bDPLabels;             // DATA Points Labels
        private static bool bTPLabels;             // TUNE Point Labels

        /// <summary>
        /// Read through GetCirclesLabels; like the other flags it is independent of bLabeling, so
        /// turning general labeling off does not clear it.
        /// </summary>
        private static bool bCirclesLabels;

        public static void SetSmithChartExpanded(bool value)
        {
            bSmithChartExpanded = value;
        }

        public static bool GetSmithChartExpanded()
        {
            return bSmithChartExpanded;
        }

        public static void SetLabeling(bool value)
        {
            bLabeling = value;
        }
        public static bool GetLabeling()
        {
            return bLabeling;
        }

        public static void SetLabelingSplot(bool value)
        {
            bLabelingSPLOT = value;
        }

        public static bool GetLabelingSplot()
        {
            return bLabelingSPLOT;
        }


        public static void SetDataPointCirclesSPlotOnOff(bool value)
        {
            bDataPointCirclesSplot = value;
        }
        public static bool GetDataPointCirclesSPlotOnOff()
        {
            return bDataPointCirclesSplot;
        }



        public static void SetConnectDatapoints(bool value)
        {
            bConnectDatapoints = value;
        }
        public static bool GetConnectDatapoints()
        {
            return bConnectDatapoints;
        }


        public static void SetZPlaneOnOff(bool value)
        {
            bZPlaneOnOff = value;
        }
        public static bool GetZPlaneOnOff()
        {
            return bZPlaneOnOff;
        }

        public static void SetYPlaneOnOff(bool value)
        {
            bYPlaneOnOff = value;
        }
        public static bool GetYPlaneOnOff()
        {
            return bYPlaneOnOff;
        }

        public static void SetDefaultStartModeSmithChart(bool value)
        {
            bDefaultStartModeSmithChart = value;
        }
        /// <summary>
        /// Returns false unless SetDefaultStartModeSmithChart(true) ran earlier in this process,
        /// because this class loads no saved value.
        /// </summary>
        public static bool GetDefaultStartModeSmithChart()
        {
            return bDefaultStartModeSmithChart;
        }

        public static void SetSchematicLabels(bool value)
        {
            bSchematicLabels = value;
        }
        public static bool GetSchematicLabels()
        {
            return bSchematicLabels;
        }

        public static void SetSPlotZPlaneOnOff(bool value)
        {
            bSPlotZPlaneOnOff = value;
        }

        public static void SetSPlotYPlaneOnOff(bool value)
        {
            bSPlotYPlaneOnOff = value;
        }
        public static bool GetSPlotZPlaneOnOff()
        {
            return bSPlotZPlaneOnOff;
        }
        public static bool GetSPlotYPlaneOnOff()
        {
            return bSPlotYPlaneOnOff;
        }

        /// <summary>
        /// Data point labels and tune point labels are kept as two flags, so one kind can be shown
        /// without the other.
        /// </summary>
        public static void SetDPLabels(bool value)
        {
            bDPLabels = value;
        }
        public static void SetTPLabels(bool value)
        {
            bTPLabels = value;
        }
        public static bool GetDPLabels()
        {
            return bDPLabels;
        }
        public static bool GetTPLabels()
        {
            return bTPLabels;
        }

        public static void SetCirclesLabels(bool value)
        {
            bCirclesLabels = value;
        }

        public static bool GetCirclesLabels()
        {
            return bCirclesLabels;
        }


    }
}
