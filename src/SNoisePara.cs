/*
 * A mutable record of five double values, Freq among them. Each property passes its value straight
 * through to a private field with no check or unit conversion, and all of them start at 0.
 */
namespace SmithChart
{
    internal class SNoisePara
    {
        private double fFreq;
        private double fFMin;
        private double fGammaOpt1;
        private double fGammaOpt2;
        private double fRn;


        public double Rn
        {
            get
            {
                return fRn; 
            }
            set
            {
                fRn = value;
            }
        }

        /// <summary>
        /// GammaOpt1 and GammaOpt2 are two independent numbers; this class neither combines them
        /// nor checks their range.
        /// </summary>
        public double GammaOpt2
        {
            get
            {
                return fGammaOpt2; 
            }
            set
            {
                fGammaOpt2 = value;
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

        public double FMin
        {
            get
            {
                return fFMin; 
            }
            set
            {
                fFMin = value;
            }
        }

        public double GammaOpt1
        {
            get
            {
                return fGammaOpt1; 
            }
            set
            {
                fGammaOpt1 = value;
            }
        }
    }
}
