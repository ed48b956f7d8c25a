/*
 * Defines shapes whose constructors each add one figure to the Path inherited from MyGraphicObject
 * and hand the pen to the base. Rectangle and text override drawing and hit testing, while circle
 * and line keep the base behaviour.
 */
using System.Drawing;

namespace SmithChart
{
    public class MyRectangle : MyGraphicObject
    {
        public MyRectangle(Pen pen, Rectangle rect)
          : base(pen)
        {
            Path.AddRectangle(rect);
        }

        public override bool Hit(Point pt)
        {
            // Checks Contains first so that interior points count as hits, and only then defers to
            // the base hit test.
            return Contains(pt) || base.Hit(pt);
        }

        public override void Draw(Graphics g)
        {
            g.FillPath(this.Pen.Brush, Path);
        }

        
    }

    public class MyCircle : MyGraphicObject
    {
        public MyCircle(Pen pen, Point center, int radius)
          : base(pen)
        {
            // Builds the bounding square from the centre: centre (10,10) with radius 5 gives
            // corner (5,5), width 10 and height 10.
            Path.AddEllipse(center.X - radius, center.Y - radius,
              2 * radius, 2 * radius);
        }
    }

    public class MyLine : MyGraphicObject
    {
        public MyLine(Pen pen, Point start, Point end)
          : base(pen)
        {
            Path.AddLine(start, end);
        }
    }

    public class MyText : MyGraphicObject
    {
        public MyText(
          Pen pen, string text, FontFamily family,
          FontStyle style, float emSize, Point origin)
          : base(pen)
        {
            // The style enum is cast to int because AddString takes the style as an int.
            Path.AddString(text, family, (int)style,
              emSize, origin, null);
        }
        public override bool Hit(Point pt)
        {
            return Contains(pt) || base.Hit(pt);
        }
        public override void Draw(Graphics g)
        {
            g.FillPath(this.Pen.Brush, Path);
        }
    }
}
