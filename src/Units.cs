/*
 * Supplies unit names: two inverse dictionaries between frequency unit names and powers of ten,
 * and methods returning lists of frequency, inductance and capacitance unit names. Each list is a
 * static field created once; its method adds the names to that field and returns the same object.
 */
using System.Collections;
using System.Collections.Generic;


namespace SmithChart
{
    public static class Units
    {
        /// <summary>
        /// The keys are decimal exponents, so a value in MHz times 10^6 gives Hz.
        /// ComboboxItemsFrequency below is the exact inverse, and the two must be edited together.
        /// </summary>
        public static Dictionary<int, string> FrequencyUnits = new Dictionary<int, string>() 
        {
            { 0, "Hz" },
            { 3, "kHz" },
            { 6, "MHz" },
            { 9, "GHz" }
        };

        public static Dictionary<string, int> ComboboxItemsFrequency = new Dictionary<string, int>() 
        {
            { "Hz", 0},
            { "kHz", 3},
            { "MHz", 6},
            { "GHz", 9}
        };

        private static  ArrayList frequency    = new ArrayList();
        private static  ArrayList induktivitaet= new ArrayList();
        private static  ArrayList kapazitaet   = new ArrayList();
        private static  ArrayList widerstand   = new ArrayList();
        private static  ArrayList laenge       = new ArrayList();

        #region Frequency

        /// <summary>
        /// Adds names from largest to smallest unit. Because the list is the static field, a second
        /// call appends the four names again after the first four; Induktivitaet and Kapazitaet
        /// behave the same way.
        /// </summary>
        public static ArrayList Frequency()
        {
           frequency.Add("GHz");
           frequency.Add("MHz");
           frequency.Add("KHz");
           frequency.Add("Hz");

           return frequency;
        }

        #endregion

        #region Spule

        public static ArrayList Induktivitaet()
        {
            induktivitaet.Add("H");
            induktivitaet.Add("mH");
            induktivitaet.Add("uH");
            induktivitaet.Add("nH");
            induktivitaet.Add("pH");
            induktivitaet.Add("fH");

            return induktivitaet;
        }

        #endregion

        #region Kondensator

        public static ArrayList Kapazitaet()
        {
            kapazitaet.Add("F");
            kapazitaet.Add("mF");
            kapazitaet.Add("uF");
            kapazitaet.Add("nF");
            kapazitaet.Add("pF");
            kapazitaet.Add("fF");

            return kapazitaet;
        }

        #endregion
    }
}
