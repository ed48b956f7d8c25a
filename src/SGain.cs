/*
 * Keeps a shared list for gain results together with GainParams, a mutable record of seven double
 * values that other code fills in and reads. The list is a static ArrayList created once when
 * SGain is first used, so every caller reads and changes the same instance.
 */
using System.Collections;

namespace SmithChart
{
    internal static class SGain
    {
        /// <summary>
        /// ArrayList is untyped, so items come back as object and need a cast, and nothing here
        /// keeps items other than GainParams out of the list.
        /// </summary>
        public static ArrayList CGainParams = new ArrayList();
    }

    /// <summary>
    /// Each property stores and returns its value unchanged, with no range check and no derived
    /// value; every field starts at 0 until set.
    /// </summary>
    class GainParams
    {
        private double   fK;
        private double   fGpmax;
        private double   fGpmaxstabil;
        private double   fMueSourcePlane;
        private double   fReturnLossS11;
        private double   fReturnLossS22;
        private double   fGain;     


        public double Gain
        {
            get
            {
                return fGain;
            }
            set
            {
                fGain = value;
            }
        }

        public double ReturnLossS22
        {
            get
            {
                return fReturnLossS22;
            }
            set
            {
                fReturnLossS22 = value;
            }
        }


        public double ReturnLossS11
        {
            get
            {
                return fReturnLossS11;
            }
            set
            {
                fReturnLossS11 = value;
            }
        }


        public double MueSourcePlane
        {
            get
            {
                return fMueSourcePlane;
            }
            set
            {
                fMueSourcePlane = value;
            }
        }

      
        public double K
        {
            get
            {
                return fK;
            }
            set
            {
                fK = value;
            }
        }

        public double Gpmax
        {
            get
            {
                return fGpmax;
            }
            set
            {
                fGpmax = value;
            }
        }
        
        public double Gpmaxstabil
        {
            get
            {
                return fGpmaxstabil;
            }
            set
            {
                fGpmaxstabil = value;
            }
        }       
    }
}
