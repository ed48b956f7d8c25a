/*
 * Converts between points (u, v) of the chart plane and normalized impedance r + jx or admittance
 * g + jb, and turns numbers into display text. U and V map z through (z - 1)/(z + 1), and R and X
 * invert that map. G and B give the admittance of a plane point, and G_, B_, R_ and X_ take the
 * reciprocal of a complex value. Instead of dividing by zero, each returns a MaxValue, or in X and
 * R possibly double.MinValue, which is the most negative double. The three FormatToString methods
 * rescale by Smith_Chart.Settings.Default.DefaultZ0 on each call, and all output uses the current
 * culture.
 */
using System;
using System.Globalization;

namespace SmithChart
{
    internal static class SmithMath
    {
        /// <summary>
        /// Computes the reactance 2v / ((1 - u)² + v²), the imaginary part of (1 + w)/(1 - w) with
        /// w = u + jv; (0, 1) gives 2/2 = 1. The denominator is zero at (1, 0), or when u is 1 and
        /// v² underflows, and the sign of v then picks MaxValue or MinValue.
        /// </summary>
        public static double X(double fU, double fV)
        {
            double fInput;

            fInput = 1 + fU * fU + fV * fV - 2 * fU;

            if(fInput == 0)
            {
                if(fV >= 0)
                {
                    return double.MaxValue;
                }
                else
                {
                    return double.MinValue;
                }
            }
            else
            {
                return 2 * fV / fInput;
            }
        }

        /// <summary>
        /// Imaginary part of 1/(g + jb), that is -b / (g² + b²); g = 0.5, b = -0.5 gives 0.5/0.5 =
        /// 1. At g = b = 0 it returns double.MaxValue.
        /// </summary>
        public static double X_(double fG, double fB)
        {
            double fInput;

            fInput = fG * fG + fB * fB;

            if(fInput == 0)
            {
                return double.MaxValue;
            }
            else
            {
                return -fB / fInput;
            }
        }
		
		/// <summary>
		/// Real part of (z - 1)/(z + 1) for z = r + jx, with denominator (r + 1)² + x², which is
		/// zero only at r = -1, x = 0. r = 1, x = 0 gives 0/4 = 0, the centre; r = 0, x = 1 gives
		/// 0/2 = 0.
		/// </summary>
		public static double U(double fR, double fX)
        {
            double fInput;

            fInput = fX * fX + fR * fR + 2 * fR + 1;

            if(fInput == 0)
            {
                return double.MaxValue;
            }
            else
            {
                return (fX * fX + fR * fR - 1) / fInput;
            }
        }
		
		/// <summary>
		/// Imaginary part of the same map over the same denominator as U; r = 0, x = 1 gives 2/2 =
		/// 1, so together with U that is the point (0, 1).
		/// </summary>
		public static double V(double fR, double fX)
        {
            double fInput;

            fInput = fX * fX + fR * fR + 2 * fR + 1;

            if(fInput == 0)
            {
                return double.MaxValue;
            }
            else
            {
                return 2 * fX / fInput;
            }
        }
		
		/// <summary>
		/// Computes the resistance (1 - u² - v²) / ((1 - u)² + v²), the inverse of U and V, so R(0,
		/// 0) = 1. When the denominator is zero, the numerator's sign chooses double.MaxValue for
		/// zero or positive and double.MinValue for negative.
		/// </summary>
		public static double R(double fU, double fV)
        {
            double fInput2;

            fInput2 = 1 + fU * fU + fV * fV - 2 * fU;

            if(fInput2 == 0)
            {
                if(1 - fU * fU - fV * fV >= 0)
                {
                    return double.MaxValue;
                }
                else
                {
                    return double.MinValue;
                }
            }
            else
            {
                return (1 - fU * fU - fV * fV) / fInput2;
            }
        }

        /// <summary>
        /// Real part of 1/(g + jb), g / (g² + b²); paired with X_ it turns an admittance into an
        /// impedance, e.g. g = 0.5, b = -0.5 gives 1.
        /// </summary>
        public static double R_(double fG, double fB)
        {
            double fInput;

            fInput = fG * fG + fB * fB;

            if(fInput == 0)
            {
                return double.MaxValue;
            }
            else
            {
                return fG / fInput;
            }
        }

        /// <summary>
        /// Computes the conductance (1 - u² - v²) / ((1 + u)² + v²), the real part of (1 - w)/(1 +
        /// w), so G(0, 0) = 1. The denominator vanishes only at (-1, 0), where double.MaxValue is
        /// returned.
        /// </summary>
        public static double G(double fU, double fV)
        {
            double fInput;

            fInput = 1 + fU * fU + fV * fV + 2 * fU;

            if(fInput == 0)
            {
                return double.MaxValue;
            }
            else
            {
                return (1 - fU * fU - fV * fV) / fInput;
            }
        }
		
        /// <summary>
        /// Real part of 1/(r + jx), r / (r² + x²); r = 1, x = 1 gives 0.5, and zero input returns
        /// double.MaxValue.
        /// </summary>
        public static double G_(double fR, double fX)
        {
            double fInput;

            fInput = fR * fR + fX * fX;

            if(fInput == 0)
            {
                return double.MaxValue;
            }
            else
            {
                return fR / fInput;
            }
        }

        /// <summary>
        /// Imaginary part of 1/(r + jx), -x / (r² + x²); r = 1, x = 1 gives -0.5. It works in
        /// float, so double arguments need a cast, and its zero-input result is float.MaxValue.
        /// </summary>
        public static float B_(float fR, float fX)
        {
            float fInput;

            fInput = fR * fR + fX * fX;

            if(fInput == 0)
            {
                return float.MaxValue;
            }
            else
            {
                return -fX / fInput;
            }
        }
		
        /// <summary>
        /// Computes the susceptance -2v / ((1 + u)² + v²) over G's denominator; (0, 0.5) gives
        /// -1/1.25 = -0.8. At (-1, 0) it returns double.MaxValue whatever the sign of v.
        /// </summary>
        public static double B(double fU, double fV)
        {
            double fInput;

            fInput = 1 + fU * fU + fV * fV + 2 * fU;

            if(fInput == 0)
            {
                return double.MaxValue;
            }
            else
            {
                return -2 * fV / fInput;
            }
        }

        /// <summary>
        /// Scales by DefaultZ0 and prints the bare number with no unit text. Below 20 it prints
        /// fVar as is. From 20 up to 500 it prints fVar × 1000 with exactly two decimals, and from
        /// 500 up to 10000 it prints fVar × 1000 with iNachkomma decimals. From 10000 on it prints
        /// fVar × 1000000 with two decimals. Example: DefaultZ0 = 50 and fVar = 0.02 give "20.00"
        /// where the culture uses a point.
        /// </summary>
        public static string FormatToStringCurrentPointSiemens(double fVar, int iNachkomma, string sUnit)
        {
            string strOut = "";

            if(Smith_Chart.Settings.Default.DefaultZ0 < 20)
            {
                // The inner Format turns "{{0:F{0}}}" into a pattern such as "{0:F3}" for
                // iNachkomma = 3, because doubled braces are escapes.
                strOut = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}", iNachkomma, sUnit), fVar);
            }
            else if((Smith_Chart.Settings.Default.DefaultZ0 >= 20) && (Smith_Chart.Settings.Default.DefaultZ0 < 500))
            {
                strOut = string.Format(CultureInfo.CurrentCulture, "{0:0.00}", fVar * 1000);
            }
            else if((Smith_Chart.Settings.Default.DefaultZ0 >= 500) && (Smith_Chart.Settings.Default.DefaultZ0 < 10000))
            {
                strOut = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}", iNachkomma, sUnit), fVar * 1000);
            }
            else if(Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
            {
                strOut = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}", 2), fVar * 1000000);
            }

            return strOut;
        }

        /// <summary>
        /// Uses the same DefaultZ0 ranges but divides. Below 500 it prints fVar as is with
        /// iNachkomma decimals. From 500 up to 10000 it prints fVar / 1000 with iNachkomma
        /// decimals, and from 10000 on it prints fVar / 1000 with one decimal. DefaultZ0 = 1000,
        /// fVar = 2500, iNachkomma = 2 give "2.50", with no unit text.
        /// </summary>
        public static string FormatToStringCurrentPoint(double fVar, int iNachkomma, string sUnit)
        {
            string strOut = "";

            if(Smith_Chart.Settings.Default.DefaultZ0 < 20)
            {
                strOut = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}", iNachkomma, sUnit), fVar);
            }
            else if((Smith_Chart.Settings.Default.DefaultZ0 >= 20) && (Smith_Chart.Settings.Default.DefaultZ0 < 500))
            {
                strOut = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}", iNachkomma, sUnit), fVar);
            }
            else if((Smith_Chart.Settings.Default.DefaultZ0 >= 500) && (Smith_Chart.Settings.Default.DefaultZ0 < 10000))
            {
                strOut = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}", iNachkomma, sUnit), fVar / 1000);
            }
            else if(Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
            {
                strOut = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}", 1), fVar / 1000);
            }

            return strOut;
        }





        // Labels SmithChart
        public static string FormatToStringLabelsSmithChart(double fVar, int iNachkomma, string sUnit)
        {
            // Prints fVar with iNachkomma decimals and no scaling. Only DefaultZ0 below 20 leaves
            // the unit off; every larger value appends sUnit right after the digits, so 25 with
            // one decimal and sUnit "x" gives "25.0x". sUnit is placed inside the format pattern,
            // so any brace in it is read as format syntax.
            string strOut = "";

            if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
            {
                strOut = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}", iNachkomma, sUnit), fVar);
            }
            else if ((Smith_Chart.Settings.Default.DefaultZ0 >= 20) && (Smith_Chart.Settings.Default.DefaultZ0 < 500))
            {
                strOut = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}{1}", iNachkomma, sUnit), fVar);
            }
            else if ((Smith_Chart.Settings.Default.DefaultZ0 >= 500) && (Smith_Chart.Settings.Default.DefaultZ0 < 10000))
            {
                strOut = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}{1}", iNachkomma, sUnit), fVar);
            }
            else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
            {
                strOut = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}{1}", iNachkomma, sUnit), fVar);
            }

            return strOut;
        }




        /// <summary>
        /// Tests fVar against ranges from f to T and prints the scaled value with iNachkomma
        /// decimals, the prefix and sUnit; 2.2e-9 with iNachkomma = 1 and sUnit "H" lands in the n
        /// range and gives "2.2nH". Zero, negative numbers and values below 1e-15 or from 1e15 up
        /// get no prefix and reach the last branch.
        /// </summary>
        public static string FloatToString(double fVar,int iNachkomma, string sUnit)
        {
            string strOut="";

            // This range ignores iNachkomma and always prints one decimal, so 999.96 rounds to
            // "1000.0" without a k prefix.
            if((fVar >= 1) && (fVar < 1000))
            {
                strOut =string.Format(CultureInfo.CurrentCulture,"{0:0.0}{1}", fVar, sUnit); 
            }
            else if((fVar >= 1000) && (fVar < 1000000))
            {
                  strOut = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}k{1}", iNachkomma, sUnit), fVar/1000);
            }
            else if((fVar >= 1000000) && (fVar < 1000000000))
            {
              strOut = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}M{1}", iNachkomma, sUnit), fVar / 1000000);
            }
            else if((fVar >= 1000000000) && (fVar < 1000000000000))
            {
               strOut = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}G{1}", iNachkomma, sUnit), fVar / 1000000000);
            }
            else if((fVar >= 0.001) && (fVar < 1))
            {
                  strOut = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}m{1}", iNachkomma, sUnit), fVar /0.001);
            }
            else if((fVar >= 0.000001) && (fVar < 0.001))
            {
                  strOut = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}u{1}", iNachkomma, sUnit), fVar / 0.000001);
             }
            else if((fVar >= 0.000000001) && (fVar < 0.000001))
            {
                 strOut = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}n{1}", iNachkomma, sUnit), fVar / 0.000000001);
            }
            else if((fVar >= 0.000000000001) && (fVar < 0.000000001))
            {
                   strOut = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}p{1}", iNachkomma, sUnit), fVar / 0.000000000001);
            }
            else if((fVar >= 1000000000000) && (fVar < 1000000000000000))
            {
                  strOut = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}T{1}", iNachkomma, sUnit), fVar / 1000000000000);
            }
            else if((fVar >= 1e-15) && (fVar < 1e-12))
            {
                    strOut = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}f{1}", iNachkomma, sUnit), fVar / 1e-15);
            }
            else
            {
                  // Prints three decimals without scaling, so -2000 with sUnit "V" gives
                  // "-2000.000V".
                  strOut=string.Format(CultureInfo.CurrentCulture,"{0:0.000}{1}", fVar, sUnit); 
           }



            return strOut;
        }

        /// <summary>
        /// Uses the same ranges and prefixes as FloatToString but returns the number in element 0
        /// and prefix plus unit in element 1. For example, 1500 with iNachkomma = 1 gives "1.5" and
        /// "k" followed by sUnit. The range from 1 up to 1000 uses two decimals here, not one, and
        /// the final else catches every other value, NaN included, so neither element stays null.
        /// </summary>
        public static string[] FloatToStringSeparated(double fVar, int iNachkomma, string sUnit)
        {
            string[] arr = new string[2];

            arr[0] = null;
            arr[1] = null;
         
            if((fVar >= 1) && (fVar < 1000))
            {
                arr[0] = String.Format(CultureInfo.CurrentCulture, "{0:0.00}", fVar);
                arr[1] = String.Format(CultureInfo.CurrentCulture, "{0}", sUnit);
            }
            else if((fVar >= 1000) && (fVar < 1000000))
            {
                arr[0] = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}", iNachkomma), fVar / 1000);
                arr[1] = string.Format(CultureInfo.CurrentCulture, "k{0}", sUnit);
            }
            else if((fVar >= 1000000) && (fVar < 1000000000))
            {
                arr[0] = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}", iNachkomma), fVar / 1000000);
                arr[1] = string.Format(CultureInfo.CurrentCulture, "M{0}", sUnit);
            }
            else if((fVar >= 1000000000) && (fVar < 1000000000000))
            {
                arr[0] = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}", iNachkomma), fVar / 1000000000);
                arr[1] = string.Format(CultureInfo.CurrentCulture, "G{0}", sUnit);
            }
            else if((fVar >= 0.001) && (fVar < 1))
            {
                arr[0] = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}", iNachkomma), fVar / 0.001);
                arr[1] = string.Format(CultureInfo.CurrentCulture, "m{0}", sUnit);
            }
            else if((fVar >= 0.000001) && (fVar < 0.001))
            {
                arr[0] = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}", iNachkomma), fVar / 0.000001);
                arr[1] = string.Format(CultureInfo.CurrentCulture, "u{0}", sUnit);
            }
            else if((fVar >= 0.000000001) && (fVar < 0.000001))
            {
                arr[0] = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}", iNachkomma), fVar / 0.000000001);
                arr[1] = string.Format(CultureInfo.CurrentCulture, "n{0}", sUnit);
            }
            else if((fVar >= 0.000000000001) && (fVar < 0.000000001))
            {
                arr[0] = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}", iNachkomma), fVar / 0.000000000001);
                arr[1] = string.Format(CultureInfo.CurrentCulture, "p{0}", sUnit);
            }
            else if((fVar >= 1000000000000) && (fVar < 1000000000000000))
            {
                arr[0] = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}", iNachkomma), fVar / 1000000000000);
                arr[1] = string.Format(CultureInfo.CurrentCulture, "T{0}", sUnit);
            }
            else if((fVar >= 1e-15) && (fVar < 1e-12))
            {
                arr[0] = string.Format(CultureInfo.CurrentCulture, string.Format(CultureInfo.CurrentCulture, "{{0:F{0}}}", iNachkomma), fVar / 1e-15);
                arr[1] = string.Format(CultureInfo.CurrentCulture, "f{0}", sUnit);
            }
            else
            {
                arr[0] = String.Format(CultureInfo.CurrentCulture, "{0:0.000}", fVar);
                arr[1] = String.Format(CultureInfo.CurrentCulture, "{0}", sUnit);
            }

            return arr;
        }
    }
}
