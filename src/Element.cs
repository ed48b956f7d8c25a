/*
 * Describes one circuit element. Typ selects its kind through the integer constants, Value holds
 * its main quantity, and further properties carry begin and end resistance and reactance, line
 * impedance, permittivity, attenuation, wavelength and separate R, L and C values. The system
 * impedance Z0 and ValueTemp are static, so every element shares them. Each instance gets its own
 * GUID and schematic bitmap, and Dispose releases that bitmap once.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;

namespace SmithChart {
    public class Element : IDisposable {

        private int  iTyp;          // Elementart

        /// <summary>
        /// Type codes as listed on Typ; they are not consecutive, and 99 is reserved under the name
        /// NOELEMENT.
        /// </summary>
        public const  int  CS_FLAG   =2;
        public const  int  CP_FLAG   =3;
        public const  int  LS_FLAG   =4;
        public const  int  LP_FLAG   =5;
        public const  int  RS_FLAG   =6;
        public const  int  RP_FLAG   =7;
        public const  int  TR_FLAG   =20;
        public const  int  LINE_PARALLEL_OPEN   =9;
        public const  int  LINE_PARALLEL_SHORT  =30;
        public const  int  LINE_SERIE   =8;
        public const  int  RLC_SERIE=12;
        public const  int  RLC_PARALLEL=13;
        public const int   NOELEMENT    =99;

        private double dEr;                         // Permittivitätszahl Dielektrikum

        /// <summary>
        /// Static, so changing Z0 through the property affects every element and any code reading
        /// it; the starting value is 50.
        /// </summary>
        private static double dZ0 = 50;         // Systemimpedanz

        private double fRbegin;     // reeler Aderwiderstand 
        private double fXbegin;     // imaginärer Aderwiderstand

        private double fRend;       // reeler Aderwiderstand 
        private double fXend;       // imaginärer Aderwiderstand

        private double fValue;      // Wert wie z.B. Kapazität, Induktivität oder elektrische Länge

        /// <summary>
        /// Static scratch value shared by all instances, not a per-element copy of Value.
        /// </summary>
        private static double fValuetemp; // Temporärer Wert wie z.B. Kapazität, Induktivität oder elektrische Länge

        private double fLineImp;    // Leitungsimpedanz

        private double dAlpha;      // Dämpfungskonstante 
        private double dLambda;     // Wellenlänge

        private int PosinSchematic;

        /// <summary>
        /// Each instance builds its own bitmap, the size of the cs_horiz resource, so disposing one
        /// element's bitmap leaves the bitmaps of other instances untouched.
        /// </summary>
        [XmlIgnore]
        private Bitmap bmpCSerie = new System.Drawing.Bitmap ( new System.Drawing.Bitmap ( Smith_Chart.Properties.Resources.cs_horiz ) ,
                                                        Smith_Chart.Properties.Resources.cs_horiz.Width , Smith_Chart.Properties.Resources.cs_horiz.Height );

        [XmlIgnore]
        public Bitmap SchematicBitmap { get => bmpCSerie; set => bmpCSerie = value; }

        /// <summary>
        /// A fresh GUID is assigned on every construction; the GUID setter can replace it.
        /// </summary>
        public Element ( ) { System.Guid UIdentifier = Guid.NewGuid ( ); UiD = UIdentifier; }

        private Guid UiD;
        public int PosInSchematic { get => PosinSchematic; set => PosinSchematic = value; }
        public Guid GUID { get => UiD; set => UiD = value; }

        public static double ValueTemp { get => fValuetemp; set => fValuetemp = value; }
        /// <summary>
        /// Shallow copy: the clone keeps the same GUID and shares the same bitmap object, so
        /// disposing either one disposes the bitmap the other still uses.
        /// </summary>
        public Element Clone ( ) {
            return (Element)this.MemberwiseClone( );
        }

        /// <summary>
        /// 20: Übertrager
        ///  4: LS Serielle Induktivität
        ///  5: LP Parallele Induktivität
        ///  6: RS Serieller Wiederstand
        ///  7: RP Parallele Wiederstand
        ///  2: CS Serieller Kondensator
        ///  3: CP Parallele Kondensator
        ///  9: TL Leerlaufende Leitung
        /// 30: TL Kurzgeschlossene Leitung
        /// 8: TLS Serielle Leitung
        /// 12: RLC RLC-Serie
        /// 13: RLC-Parallel RLC-Parallel
        /// </summary>
        public int Typ {
            get {
                return iTyp;
            }
            // Any int is accepted; nothing checks it against the constants above.
            set {
                iTyp = value;
            }
        }
        public static double Z0 {
            get {
                return dZ0;
            }
            set {
                dZ0 = value;
            }
        }
        public double Value {
            get {
                return fValue;
            }
            set {
                fValue = value;
            }
        }
        public double Xend {
            get {
                return fXend;
            }
            set {
                fXend = value;
            }
        }
        public double Rend {
            get {
                return fRend;
            }
            set {
                fRend = value;
            }
        }
        public double LineImp {
            get {
                return fLineImp;
            }
            set {
                fLineImp = value;
            }
        }
        public double Xbegin {
            get {
                return fXbegin;
            }
            set {
                fXbegin = value;
            }
        }
        public double Rbegin {
            get {
                return fRbegin;
            }
            set {
                fRbegin = value;
            }
        }
        public double Er {
            get {
                return dEr;
            }
            set {
                dEr = value;
            }
        }
        public double Alpha {
            get {
                return dAlpha;
            }
            set {
                dAlpha = value;
            }
        }
        public double Lambda {
            get {
                return dLambda;
            }
            set {
                dLambda = value;
            }
        }
        private double fRValue_RLC;
        public double RValueRLC { get { return fRValue_RLC; } set { fRValue_RLC = value; } }

        private double fLValue_RLC;
        public double LValueRLC { get { return fLValue_RLC; } set { fLValue_RLC = value; } }

        private double fCValue_RLC;
        public double CValueRLC { get { return fCValue_RLC; } set { fCValue_RLC = value; } }

        protected bool disposed;                   // to detect redundant calls

        /// <summary>
        /// Locks the instance and checks disposed, so a second call returns at once; with disposing
        /// false nothing is released, but the flag is still set.
        /// </summary>
        protected virtual void Dispose ( bool disposing ) {
            lock ( this ) {
                // Check to see if Dispose has already been called.
                if ( disposed ) {
                    return;
                }

                // If disposing equals true, dispose managed resources.
                if ( disposing )
                    if ( bmpCSerie != null ) {
                        bmpCSerie.Dispose ( );
                    }

                disposed = true;
            }
        }

        /// <summary>
        /// Releases the resources of the element.
        /// </summary>
        public virtual void Dispose ( ) {
            this.Dispose ( true );
            // Called after the bitmap is released, so the runtime skips finalization for this
            // object.
            GC.SuppressFinalize ( this );
        }
    } // class Element
} // namespace
