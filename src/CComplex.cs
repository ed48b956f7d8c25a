using System;

namespace SmithChart
{
   /// <summary>
   /// Arithmetik mit komplexen Zahlen.
   /// </summary>
   class CComplex
   {
      private double re;
      private double im;

      /// <summary>
      /// Real-Teil des komplexen Arguments.
      /// </summary>
      public double x
      {
         get { return re; }
         set { re = value; }
      }
      /// <summary>
      /// Imaginär-Teil des komplexen Arguments.
      /// </summary>
      public double y
      {
         get { return im; }
         set { im = value; }
      }

      public CComplex( double real, double imaginaer )
      {
         this.re = real;
         this.im = imaginaer;
      }

      public CComplex( int real, int imaginaer )
      {
         this.re = (double)real;
         this.im = (double)imaginaer;
      }
      public CComplex()
      {
      }

      /// <summary>
      /// Wandelt Polarkoordinaten in rechtwinklige Vektoren um.
      /// </summary>
      /// <param name="fMag">Betrag</param>
      /// <param name="fAng">Winkel im Bogenmaß</param>
      public static CComplex cart( double fMag, double fAng )
      {
         return new CComplex( fMag * Math.Cos( fAng ), fMag * Math.Sin( fAng ) );
      }

      /// <summary>
      /// Multiplikationsverfahren.
      /// </summary>
      /// <param name="LeftArg">Das erste Argument</param>
      /// <param name="RightArg">Das zweite Argument</param>
      public static CComplex operator *( CComplex LeftArg, CComplex RightArg )
      {
         // Example: (1 + 2j) * (3 + 4j) = (3 - 8) + (4 + 6)j = -5 + 10j.
         return ( new CComplex( LeftArg.re * RightArg.re - LeftArg.im * RightArg.im, LeftArg.re * RightArg.im + LeftArg.im * RightArg.re ) );
      }

      /// <summary>
      /// Absolute value (modulus).
      /// </summary>
      /// <param name="z">real/imaginaer</param>
      /// <returns>returns (double)absolute</returns>
      public static double cabs( CComplex z )
      {
         return ( Math.Sqrt( ( z.x * z.x ) + ( z.y * z.y ) ) );
      }

      /// <summary>
      /// Hyperbolischer Tangens.
      /// </summary>
      /// <param name="argument">Das komplexe Argument</param>
      /// <returns>Gibt den hyperbolischen Tangens des Arguments zurück</returns>
      public static CComplex Tanh( CComplex argument )
      {
         CComplex ret = new CComplex( 0, 0 );
         CComplex exphz = new CComplex( 0, 0 );
         CComplex aktArg = new CComplex();
         CComplex negAkt;

         aktArg = argument;
         negAkt = argument * (-1);
         // Uses tanh(z) = (e^z - e^-z) / (e^z + e^-z); the -1 goes through the scalar * operator.
         // If the denominator is zero, CDiv returns the double-range sentinels instead of
         // dividing.
         CComplex ex = CSub( CComplex.Exp( aktArg ), CComplex.Exp( negAkt ) );
         exphz = CAdd( CComplex.Exp( aktArg ), CComplex.Exp( negAkt ) );
         return CDiv( ex, exphz );

      }

      public static CComplex Exp( CComplex argument )
      {
         // Euler form: e^(x+jy) = e^x * (cos y + j sin y). Example: Exp(0 + j*pi/2) gives about 0
         // + 1j.
         return ( new CComplex( 0, 0 ) { x = Math.Exp( argument.x ) * Math.Cos( argument.y ), y = Math.Exp( argument.x ) * Math.Sin( argument.y ) } );
      }
      public static CComplex CMul( CComplex fac1, CComplex fac2 )
      {
         return ( new CComplex( 0, 0 ) { x = fac1.x * fac2.x - fac1.y * fac2.y, y = fac1.x * fac2.y + fac2.x * fac1.y } );
      }

      public static CComplex CMul( CComplex fac1, double fac2 )
      {
         return ( new CComplex() { x = fac1.x * fac2, y = fac1.y * fac2 } );
      }

      public static CComplex CSub( CComplex x1, CComplex x2 )
      {
         return ( new CComplex( 0, 0 ) { x = x1.x - x2.x, y = x1.y - x2.y } );
      }
      public static CComplex Cln( CComplex argument )
      {
         CComplex ret = new CComplex();
         // For a zero argument Math.Log(0) yields negative infinity in the real part, and Atan2(0,
         // 0) gives 0 for the angle.
         double abs = Math.Sqrt( argument.x * argument.x + argument.y * argument.y );
         // Atan2 keeps the principal branch, so the imaginary part lies in -pi..pi.
         double phi = Math.Atan2( argument.y, argument.x );
         ret.x = Math.Log( abs );
         ret.y = phi;
         return ret;

      }

      public static CComplex Catan( CComplex argument )
      {
         CComplex ret = new CComplex();
         CComplex faktor1 = new CComplex();
         CComplex Klammer1 = new CComplex();
         faktor1.x = 0.0;
         faktor1.y = -0.5;
         Klammer1.x = 0.0;
         Klammer1.y = 1.0;
         // Computes atan(z) = (-j/2) * ln((1 + jz) / (1 - jz)); faktor1 is -j/2 and Klammer1 is j.
         // At z = j the denominator 1 - j*j = 2 is nonzero, but at z = -j it is 0, so CDiv returns
         // its sentinels.
         ret = CMul( faktor1, CComplex.Cln( CDiv( CAdd( 1.0, CMul( Klammer1, argument ) ), CSub( 1.0, CMul( Klammer1, argument ) ) ) ) );
         return ret;
      }

      public static CComplex CAdd( CComplex sum1, double sum2 )
      {
         return ( new CComplex() { x = sum1.x + sum2, y = sum1.y } );
      }

      public static CComplex CAdd( double sum1, CComplex sum2 )
      {
         return ( new CComplex() { x = sum1 + sum2.x, y = sum2.y } );
      }

      public static CComplex CSub( double x1, CComplex x2 )
      {
         return ( new CComplex( 0, 0 ) { x = x1 - x2.x, y = -x2.y } );
      }

      public static CComplex CDiv( CComplex zaehl, CComplex nenn )
      {
         CComplex cResult = new CComplex( 0, 0 );
         // A zero denominator does not throw. Each part becomes Double.MaxValue or Double.MinValue
         // (the most negative finite double), with the sign taken from the numerator of that part.
         // These are large finite numbers, not true infinities, so later arithmetic can still
         // overflow.
         if ( ( nenn.x * nenn.x + nenn.y * nenn.y ) == 0 )
         {
            if ( ( zaehl.x * nenn.x + zaehl.y * nenn.y ) < 0 )
            {
               cResult.x = Double.MinValue; /* = -inf */
            }
            else
            {
               cResult.x = Double.MaxValue; /* = inf */
            }

            if ( ( nenn.x * zaehl.y - zaehl.x * nenn.y ) < 0 )
            {
               cResult.y = Double.MinValue;  /* = -inf */
            }
            else
            {
               cResult.y = Double.MaxValue; /* = inf */
            }
            return cResult;
         }

         // Multiplying numerator and denominator by the conjugate of nenn: (a + jb) / (c + jd) =
         // ((ac + bd) + (cb - ad)j) / (c^2 + d^2). Example: (1 + 2j) / (3 + 4j) = (11 + 2j) / 25 =
         // 0.44 + 0.08j.
         cResult.x = ( zaehl.x * nenn.x + zaehl.y * nenn.y ) / ( nenn.x * nenn.x + nenn.y * nenn.y );
         cResult.y = ( nenn.x * zaehl.y - zaehl.x * nenn.y ) / ( nenn.x * nenn.x + nenn.y * nenn.y );
         return cResult;
      }

      public static CComplex CDiv( CComplex zaehl, double nenn )
      {
         CComplex cResult = new CComplex( 0, 0 );
         // For a zero real divisor each part saturates to +/-Double.MaxValue, following the sign
         // of the numerator part. A zero part counts as positive here.
         if ( nenn == 0 )
         {
            cResult.x = Double.MaxValue;
            cResult.y = Double.MaxValue;
            if ( zaehl.x < 0 )
               cResult.x = -cResult.x;
            if ( zaehl.y < 0 )
               cResult.y = -cResult.y;
            return cResult;
         }
         cResult.x = zaehl.x / nenn;
         cResult.y = zaehl.y / nenn;
         return cResult;
      }
      public static CComplex CAdd( CComplex sum1, CComplex sum2 )
      {
         return ( new CComplex() { x = sum1.x + sum2.x, y = sum1.y + sum2.y } );
      }

      /// <summary>
      /// Conjugate a complex number a + j b will return a - j b.
      /// </summary>
      /// <param name="argument">argument</param>
      /// <returns> Returns the conjugate of the given argument</returns>
      public static CComplex Conj( CComplex argument )
      {
         return ( new CComplex( 0, 0 ) { x = argument.x, y = -argument.y } );
      }

      public static CComplex CSub( CComplex x1, double x2 )
      {
         return ( new CComplex( 0, 0 ) { x = x1.x - x2, y = x1.y } );
      }

      public static CComplex Determinante( CComplex s11, CComplex s12, CComplex s21, CComplex s22 )
      {
         // Expands s11*s22 - s12*s21 component by component; it gives the same value as det.
         return ( new CComplex( 0, 0 ) { x = ( -s11.y * s22.y + s11.x * s22.x + s12.y * s21.y - s12.x * s21.x ), y = ( s11.y * s22.x + s11.x * s22.y - s12.y * s21.x - s12.x * s21.y ) } );
      }

      /// <summary>
      /// Divides to values.
      /// </summary>
      /// <param name="LeftArg">Left single argumnet (a, r1).</param>
      /// <param name="RightArg">Right single argument (b, r2).</param>
      /// <returns>
      /// Returns the Result of the division (x1 / x2)
      /// </returns>
      public static CComplex operator /( CComplex LeftArg, CComplex RightArg )
      {

         // No zero check here: a zero divisor makes IEEE double division give NaN or infinity,
         // unlike CDiv.
         return ( new CComplex(
             ( LeftArg.re * RightArg.re + LeftArg.im * RightArg.im ) / ( RightArg.re * RightArg.re + RightArg.im * RightArg.im ),
             ( RightArg.re * LeftArg.im - LeftArg.re * RightArg.im ) / ( RightArg.re * RightArg.re + RightArg.im * RightArg.im )
             ) );
      }

      /// <summary>
      /// Real part.
      /// </summary>
      /// <param name="Argument">Argument</param>
      /// <returns>
      /// Real part.
      /// </returns>
      public static double real( CComplex Argument )
      {
         return Argument.re;
      }

      /// <summary>
      /// Computes the imaginary component of the complex number.
      /// </summary>
      /// <param name="Argument">Complex number a + jb.</param>
      /// <returns>(b)(Imaginary result.)</returns>
      public static double imaginary( CComplex Argument )
      {
         return Argument.im;
      }

      /// <summary>
      /// Divides the value by the other values.
      /// </summary>
      /// <param name="LeftArg">the dividend (the number being divided</param>
      /// <param name="RightArg">the divisor (the number by which the dividend is divided) </param>
      public static CComplex operator /( CComplex LeftArg, double RightArg )
      {
         return ( new CComplex( ( LeftArg.re / RightArg ), ( LeftArg.im / RightArg ) ) );
      }

      /// <summary>
      /// Add the LeftArg value with the RightArg value.
      /// </summary>
      public static CComplex operator +( CComplex LeftArg, CComplex RightArg )
      {
         return ( new CComplex( ( LeftArg.re + RightArg.re ), ( LeftArg.im + RightArg.im ) ) );
      }

      /// <summary>
      /// Divides a Scalar by a complex variable.
      /// </summary>
      public static CComplex operator /( double LeftArg, CComplex RightArg )
      {
         // Same as dividing the complex number (LeftArg + 0j) by RightArg. Example: 1 / (0 + 1j) =
         // 0 - 1j.
         return ( new CComplex( ( LeftArg * RightArg.re / ( RightArg.re * RightArg.re + RightArg.im * RightArg.im ) ),
             ( -LeftArg * RightArg.im / ( RightArg.re * RightArg.re + RightArg.im * RightArg.im ) ) ) );
      }

      /// <summary>
      /// computes the absolute value.
      /// </summary>
      /// <param name="Argument">Argument</param>
      /// <returns>(r)(The absolute value of the complex quantity (x + yj) is sqrt(x^2 + y^2))</returns>
      public static double Abs( CComplex Argument )
      {
         return ( System.Math.Sqrt( Argument.re * Argument.re + Argument.im * Argument.im ) );
      }

      /// <summary>
      /// computes the absolut value.
      /// </summary>
      /// <param name="re">real</param>
      /// <param name="im">imaginary</param>
      public static double Abs( double re, double im )
      {
         return ( System.Math.Sqrt( re * re + im * im ) );
      }

      /// <summary>
      /// computes the determinant.
      /// </summary>
      /// <returns>Returns the determinant.</returns>
      public static CComplex det( CComplex p11, CComplex p12, CComplex p21, CComplex p22 )
      {
         CComplex c1 = p11 * p22;
         CComplex c2 = p12 * p21;

         // Uses the complex - operator; equivalent to Determinante.
         return ( c1 - c2 );
      }

      /// <summary>
      /// computes the arctan value.
      /// </summary>
      /// <returns>Return value ranges from -pi to pi radians, inclusive</returns>
      public static double ang( CComplex argument )
      {
         return Math.Atan2( argument.im, argument.re );
      }

      /// <summary>
      /// computes the angular value.
      /// </summary>
      public static double ang( double re, double im )
      {
         return Math.Atan2( im, re );
      }

      /// <summary>
      /// Subtract of the LeftArg value with the RightArg value.
      /// </summary>
      public static CComplex operator -( CComplex LeftArg, CComplex RightArg )
      {
         return new CComplex( LeftArg.re - RightArg.re, LeftArg.im - RightArg.im );
      }

      /// <summary>
      /// Subtraction of the LeftArg value with the RightArg value.
      /// </summary>
      public static CComplex operator -( CComplex LeftArg, double RightArg )
      {
         return new CComplex( LeftArg.re - RightArg, LeftArg.im );
      }

      /// <summary>
      /// Subtraction of the LeftArg value with the RightArg value.
      /// </summary>
      public static CComplex operator -( double LeftArg, CComplex RightArg )
      {
         return new CComplex( LeftArg - RightArg.re, -RightArg.im );
      }

      /// <summary>
      /// Multiply the LeftArgument by the RightArgument.
      /// </summary>
      /// <param name="LeftArg">[in] The passed in left Arguement.</param>
      /// <param name="rightArg">[in] The passed in right Arguement.</param>
      /// <returns>[out] The result of multiplying the complex number by the scalar.</returns>
      public static CComplex operator *( CComplex LeftArg, double rightArg )
      {
         return new CComplex( LeftArg.re * rightArg, LeftArg.im * rightArg );
      }

      /// <summary>
      /// Multiply the LeftArgument by the RightArgument.
      /// </summary>
      /// <param name="LeftArg">[in] The passed in left Arguement.</param>
      /// <param name="rightArg">[in] The passed in right Arguement.</param>
      /// <returns>[out] The result of multiplying the scalar by the complex number.</returns>
      public static CComplex operator *( double LeftArg, CComplex rightArg )
      {
         return new CComplex( LeftArg * rightArg.re, LeftArg * rightArg.im );
      }

      /// <summary>
      /// Add the LeftArgument by the RightArgument.
      /// </summary>
      public static CComplex operator +( double leftArg, CComplex rightArg )
      {
         return new CComplex( rightArg.re + leftArg, rightArg.im );
      }


      /// <summary>
      /// Calculate the absolute value of the quotient of two complex numbers.
      /// </summary>
      /// <param name="fReal1">[in] The passed in real part.</param>
      /// <param name="fImag1">[in] The passed in imaginary part.</param>
      /// <param name="fReal2">[in] The passed in real part.</param>
      /// <param name="fImag2">[in] The passed in imaginary part.</param>
      /// <returns>[out] The absolute value of the quotient.</returns>
      public static float AbsComplexDiv( float fReal1, float fImag1, float fReal2, float fImag2 )
      {
         // check if the denominator is zero
         if ( 0.0f == fReal2 && 0.0f == fImag2 )
         {
            // A zero denominator returns Single.MaxValue as the "infinite" magnitude, not
            // infinity, so callers can compare it.
            return ( Single.MaxValue );
         }

         /* The result of the division is computed in two steps to
        * avoid overruns.
        * First the real part of the result is computed and then the
        * imaginary part is calculated separately.
        *
        */
         float fRealHelp = ( fReal1 * fReal2 + fImag1 * fImag2 ) / ( fReal2 * fReal2 + fImag2 * fImag2 );
         float fImagHelp = ( fReal2 * fImag1 - fReal1 * fImag2 ) / ( fReal2 * fReal2 + fImag2 * fImag2 );

         /*
        * The absolute value of the complex number is returned.
        */
         return (float)( Math.Sqrt( Math.Pow( (double)fRealHelp, 2 ) + Math.Pow( (double)fImagHelp, 2 ) ) );
      }
   }//class CComplex
}//namespace SmithChart
