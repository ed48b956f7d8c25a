/*
 * Holds, in static members, the state of the loaded S-parameter file: its name, whether it opened,
 * an integer frequency unit, the reference impedance and the lists of data read from it.
 * Everything is shared process-wide. The private lists are created at type initialization and this
 * class never replaces them, so new data goes into the same list objects.
 */
using System.Collections;


namespace SmithChart
{
    public static class SPlotFile
    {
        private static string sFilename;                         // einzulesender kompletter Filename
        private static bool   _SPlotFileOpen;                    // ein S-Parameter File wurde erfoglreich geöffnet
        private static int    iFreqUnit;                         // Einheit der Frequenz
        private static double fRref;                             // Referenzimpedanz

        /// <summary>
        /// Inside SPlotFile the names SPara and SNoisePara refer to these list fields, not to the
        /// classes of the same names; those classes must be written here as SmithChart.SPara and
        /// SmithChart.SNoisePara.
        /// </summary>
        public static ArrayList SPara = new ArrayList();         // das komplette Einlese-File
        /// <summary>
        /// There is only a getter, but it hands out the list object itself, so callers can still
        /// add, remove or clear items.
        /// </summary>
        public static ArrayList CompleteData
        {
            get { return completeData; }
        }

        public static ArrayList SNoisePara = new ArrayList();

       private static ArrayList completeData = new ArrayList(); // das komplette Einlese-File
       private static ArrayList noise = new ArrayList();


        public static double Rref
        {
            get
            {
                return fRref;
            }
            set
            {
                fRref = value;
            }
        }      

        public static int FreqUnit
        {
            get
            {
                return iFreqUnit; 
            }
            set
            {
                iFreqUnit = value;
            }
        }


        public static bool SPlotFileOpen
        {
            get
            {
                return _SPlotFileOpen; 
            }
            set
            {
                _SPlotFileOpen = value;
            }
        }

        public static string FileName
        {
            get
            {
                return sFilename; 
            }
            set
            {
                sFilename = value;
            }
        }

    }
}
