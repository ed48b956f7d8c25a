/*
 * Each object holds one frequency and its four S-parameters, while facts about the whole data set
 * sit in static members shared by all objects. S11 and S22 are stored as real and imaginary parts,
 * but S12 and S21 are stored as magnitude and angle, so code that reads them must treat the two
 * groups differently. The instance properties store values unchanged. The static existence flags
 * and magnitude maxima are set on their own and are not updated when an instance value changes.
 */
namespace SmithChart
{
    internal class SPara
    {
        private double fFreq;

        private double fS11Real;
        private double fS11Imag;
        private double fS12Mag;
        private double fS12Ang;

        private double fS21Mag;
        private double fS21Ang;

        private double fS22Real;
        private double fS22Imag;


        /// <summary>
        /// Static, so each flag describes the whole loaded data set rather than one object; all
        /// start false and change only through their setters.
        /// </summary>
        private static bool bS11Exist;
        private static bool bS12Exist;
        private static bool bS21Exist;
        private static bool bS22Exist;

        /// <summary>
        /// Static like the flags above; the S12Mag and S21Mag setters do not touch these maxima, so
        /// the code that fills the data must keep them consistent with the stored points.
        /// </summary>
        private static double dS12MagMax;                        // Maximaler Wert von |S12|
        private static double dS21MagMax;                        // Maximaler Wert von |S21|

       
        public static double S12MagMax
        {
            get
            {
                return dS12MagMax;
            }
            set
            {
                dS12MagMax = value;
            }
        }    

        public static double S21MagMax
        {
            get
            {
                return dS21MagMax;
            }
            set
            {
                dS21MagMax = value;
            }
        }


        public static bool S22Exist
        {
            get
            {
                return bS22Exist;
            }
            set
            {
                bS22Exist = value;
            }
        }

        public static bool S21Exist
        {
            get
            {
                return bS21Exist;
            }
            set
            {
                bS21Exist = value;
            }
        }    

        public static bool S12Exist
        {
            get
            {
                return bS12Exist;
            }
            set
            {
                bS12Exist = value;
            }
        }

        public static bool S11Exist
        {
            get
            {
                return bS11Exist;
            }
            set
            {
                bS11Exist = value;
            }
        }



        public double S22Imag
        {
            get
            {
                return fS22Imag;
            }
            set
            {
                fS22Imag = value;
            }
        }

        public double S22Real
        {
            get
            {
                return fS22Real;
            }
            set
            {
                fS22Real = value;
            }
        }

        /// <summary>
        /// The angle unit is not fixed here; the property stores whatever number it is given.
        /// </summary>
        public double S21Ang
        {
            get
            {
                return fS21Ang;
            }
            set
            {
                fS21Ang = value;
            }
        }

        public double S21Mag
        {
            get
            {
               return fS21Mag;
            }
            set
            {
                fS21Mag = value;
            }
        }


        public double S12Ang
        {
            get
            {
                return fS12Ang;
            }
            set
            {
                fS12Ang = value;
            }
        }

        public double S12Mag
        {
            get
            {
                return fS12Mag; 
            }
            set
            {
                fS12Mag = value;
            }
        }

        public double S11Imag
        {
            get
            {
                return fS11Imag; 
            }
            set
            {
                fS11Imag = value;
            }
        }

        public double S11Real
        {
            get
            {
                return fS11Real; 
            }
            set
            {
                fS11Real = value;
            }
        }

        public double Freq
        {
            get
            {
                return fFreq;
            }
            set
            {
                fFreq = value;
            }
        }
    }
}
