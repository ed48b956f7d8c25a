/*
 * Holds one plotted point: resistance R, reactance X, its transformed chart coordinates U and V, a
 * frequency, an index and two integer flags for start point and real point. A point can be
 * hit-tested against its graphics path, and a static helper moves the start flag across the shared
 * CArrayList.Datapoint collection.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SmithChart
{
    using Brushes = System.Drawing.Brushes;
    using Pen = System.Drawing.Pen;
    using Point = System.Drawing.Point;

    public class Datapoint {
        private double fX;      //  Reaktanz
        private double fR;      //  Realteil
        private double fU;      //  Transformiertes U
        private double fV;      //  Transformiertes V

        double frequency;       //  Frequenz des Datenpunktes
        int iIndexOfDP;
        int iStartDatapoint;
        int iIsRealDP;

        GraphicsPath _path = new System.Drawing.Drawing2D.GraphicsPath();

        public Datapoint ( ) { }

        /// <summary>
        /// True when pt lies on the path outline as stroked by the 4-pixel HitTestPen, so clicks
        /// close to the line also count.
        /// </summary>
        public bool Hit ( Point pt ) { return _path.IsOutlineVisible( pt , HitTestPen ); }

        public Datapoint Clone ( ) {
            return (Datapoint)this.MemberwiseClone( );
        }

        public  int StartDatapoint { get => iStartDatapoint; set => iStartDatapoint = value; }
        /// <summary>
        /// Clears the flag on every point first, then sets 1 on each point whose IndexOfDP equals
        /// value; with no match all stay at 0.
        /// </summary>
        public static void SetStartDatapoint( int value ) {
            foreach ( Datapoint aktDp in CArrayList.Datapoint ) {
                aktDp.StartDatapoint = 0;
            }
            foreach ( Datapoint aktDp in CArrayList.Datapoint ) {
                if ( value == aktDp.IndexOfDP ) {
                    aktDp.StartDatapoint = 1;
                }
            }
        }
        public int IsRealDP { get => iIsRealDP; set => iIsRealDP = value; }
        public int IndexOfDP { get => iIndexOfDP; set => iIndexOfDP = value; }
        public double Frequency { get => frequency; set => frequency = value; }
        public double R { get { return fR; } set { fR = value; } }
        public double X { get { return fX; } set { fX = value; } }
        public double U { get { return fU; } set { fU = value; } }
        public double V { get { return fV; } set { fV = value; } }

        static Pen HitTestPen = new System.Drawing.Pen( Brushes.Black , 4 );
    }
}
