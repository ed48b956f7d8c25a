/*
 * Draws each circuit element in CArrayList.Components as its path across the Smith chart:
 * DrawElements does this for the screen and DrawElementsToPrinter for a print page, each drawing
 * onto the event's Graphics and onto the gImage Graphics passed in. For each element, the begin
 * and end impedances are divided by Element.Z0, passed through SmithMath.U and V, and scaled by
 * the chart radius to give a start and an end point. The element's Typ then chooses the shape: an
 * arc passed to CyrcleSegmentOffset (or its printer twin) with a computed center and radius, a
 * straight segment, or a sampled polyline. The lossy line case rebuilds the static
 * CArrayList.Attenuation list and SmithGlobals.Path, OldX, OldY and loop flags for each such
 * element.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SmithChart;
using System.Drawing.Printing;
using System.Globalization;
using System.Xml.Schema;
using System.Resources;

namespace SmithChart
{
public partial class FrmSmithChart : Form
{
#region DrawElements

/// <summary>
/// Draws the path of each component for the on-screen chart. Arcs receive coordinates with y as
/// computed, while straight segments negate y when drawing. All points are truncated to int. Typ
/// values other than 2 to 9, 12, 13, 20 and 30 draw nothing, and Typ 8 with negative Alpha draws
/// nothing either.
/// </summary>
private void DrawElements(PaintEventArgs e, System.Drawing.Graphics gImage)
{
	// Start and end points of the current element, set at the top of each iteration; some branches
	// recompute or swap them.
	int newx, newy, newxend, newyend;
	// Arc radius and center live outside the loop, so they carry over between elements: Typ 6 and
	// 7 reuse the previous element's values when the start point lies within 3 units of the
	// horizontal axis.
	int newradius = 0;
	int newx1 = 0; //X-Ordinate: Center for Circle or alterantive Point
	int newy1 = 0; //y-Ordinate: Center for Centre or alternative Point
	// Slope Xbegin/Rbegin, used only by the Typ 20 branch.
	double xlimit = 0.0;
	double xchartsc = 1;
	int xoffset = 0;
	int yoffset = 0;

	// With scale 1 and zero offsets, radius is SC.Radius truncated to int, and every point is
	// relative to the origin of the Graphics it is drawn on.
	int radius = (int)(SC.Radius * xchartsc);

	foreach (Element element2 in CArrayList.Components) {

		// Example: with Z0 = 50, Rbegin = 100 and Xbegin = 0, U and V receive 2 and 0, and their
		// results are multiplied by radius before truncation.
		newx = (int)(radius * SmithMath.U(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + xoffset;
		newy = (int)(radius * SmithMath.V(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + yoffset;
		newxend = (int)(radius * SmithMath.U(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + xoffset;
		newyend = (int)(radius * SmithMath.V(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + yoffset;

		// Series
		if (element2.Typ == 2) {
			// With r = Rbegin/Z0, the arc center is radius*r/(r+1) on the x axis and its radius is
			// radius/(r+1), the usual constant-resistance circle. Example: radius 200, Z0 50 and
			// Rbegin 50 give r = 1, center (100, 0) and arc radius 100.
			newx1 = (int)(radius * (element2.Rbegin / Element.Z0 / (element2.Rbegin / Element.Z0 + 1.0))) + xoffset;
			newy1 = 0 + yoffset;
			newradius = (int)(radius / (element2.Rbegin / Element.Z0 + 1.0));

			CyrcleSegmentOffset(2, e, newx1, newy1, newradius, newx, newy, newxend, newyend, 0, 0,  gImage);
		}

		// Serial RLC
		if (element2.Typ == 3) {
			// Dividing the G_ result by 1/Z0 multiplies it by Z0, giving g; the circle uses the
			// Typ 2 formula mirrored to negative x, with center -radius*g/(g+1) and radius
			// radius/(g+1). Example: g = 1 and radius 200 give center (-100, 0) and arc radius
			// 100.
			newx1 = -(int)(radius * (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) / (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) + 1.0))) + xoffset;
			newy1 = 0 + yoffset;
			newradius = (int)(radius / (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) + 1.0));

			// The end impedance becomes the first point and the begin impedance the second, so
			// CyrcleSegmentOffset gets them in the reverse of the Typ 2 and Typ 5 order.
			newx = (int)(radius * SmithMath.U(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + xoffset;
			newy = (int)(radius * SmithMath.V(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + yoffset;
			newxend = (int)(radius * SmithMath.U(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + xoffset;
			newyend = (int)(radius * SmithMath.V(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + yoffset;
			CyrcleSegmentOffset(3, e, newx1, newy1, newradius, newx, newy, newxend, newyend, 0, 0,  gImage);
		}

		// Parallel RC
		if (element2.Typ == 5) {
			// Same mirrored circle as Typ 3, but the points keep the begin-then-end order set at
			// the top of the loop.
			newx1 = -(int)(radius * (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) / (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) + 1.0))) + xoffset;
			newy1 = 0 + yoffset;
			newradius = (int)(radius / (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) + 1.0));

			CyrcleSegmentOffset(5, e, newx1, newy1, newradius, newx, newy, newxend, newyend, 0, 0,  gImage);
		}

		// Parallel RL
		if (element2.Typ == 4) {
			// Uses the Typ 2 circle on the positive x side, with start and end swapped as in Typ
			// 3.
			newx1 = (int)(radius * (element2.Rbegin / Element.Z0 / (element2.Rbegin / Element.Z0 + 1.0))) + xoffset;
			newy1 = 0 + yoffset;
			newradius = (int)(radius / (element2.Rbegin / Element.Z0 + 1.0));

			newx = (int)(radius * SmithMath.U(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + xoffset;
			newy = (int)(radius * SmithMath.V(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + yoffset;
			newxend = (int)(radius * SmithMath.U(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + xoffset;
			newyend = (int)(radius * SmithMath.V(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + yoffset;

			CyrcleSegmentOffset(4, e, newx1, newy1, newradius, newx, newy, newxend, newyend, 0, 0,  gImage);
		}

		// Parallel G
		if (element2.Typ == 12) {
			newx1 = -(int)((float)radius * (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) / (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) + 1.0))) + xoffset;
			newy1 = 0 + yoffset;
			newradius = (int)(radius / (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) + 1.0));

			// Drawn as a straight segment between start and end on both surfaces. y is negated
			// here, while arcs receive it as computed. The pen is created per element and disposed
			// after both draws.
			Pen pen = new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines);
			e.Graphics.DrawLine(pen, newx, -newy, newxend, -newyend);
			gImage.DrawLine(pen, newx, -newy, newxend, -newyend);
			pen.Dispose();
		}

		// Serial R
		if (element2.Typ == 13) {
			{
				newx1 = -(int)(radius * (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) / (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) + 1.0))) + xoffset;
				newy1 = 0 + yoffset;
				newradius = (int)(radius / (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) + 1.0));

				// Same straight-segment drawing as Typ 12.
				Pen pen = new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines);
				e.Graphics.DrawLine(pen, newx, -newy, newxend, -newyend);
				gImage.DrawLine(pen, newx, -newy, newxend, -newyend);
				pen.Dispose();
			}
		}

		// Line case in series Impedance, example: if imaginary from 50 to 30, then Ra=0 and Xa goes upwards
		if (element2.Typ == 7) {
			{
				// A circle is computed only when the start point lies more than 3 units off the
				// horizontal axis. Its center is (-radius, -radius/(B_*Z0)) and its radius is the
				// absolute value of that y offset, so it passes through (-radius, 0).
				if (Math.Abs(newy) > 3) {
					newx1 = -radius + xoffset;
					newy1 = -(int)(radius / (SmithMath.B_((float)element2.Rbegin, (float)element2.Xbegin) * Element.Z0)) + yoffset;
					newradius = Math.Abs((int)(radius / (SmithMath.B_((float)element2.Rbegin, (float)element2.Xbegin) * Element.Z0)));
				}

				// Integer division: newradius/radius < 25 holds while newradius is below
				// 25*radius, for example under 5000 for radius 200. Larger arcs, or a start within
				// 3 units of the axis, fall back to a straight line. A radius of zero makes this
				// division throw.
				if ((newradius / radius) < 25 && Math.Abs(newy) > 3) {
					// The sign of Xbegin decides which point is passed first: the start for
					// negative Xbegin, the end otherwise.
					if (element2.Xbegin < 0.0)
						CyrcleSegmentOffset(7, e, newx1, newy1, newradius, newx, newy, newxend, newyend, 0, 0,  gImage);
					else
						CyrcleSegmentOffset(7, e, newx1, newy1, newradius, newxend, newyend, newx, newy, 0, 0,  gImage);
				} else {
					// Fallback for an over-large arc or a start near the axis: a straight segment
					// with y negated.
					Pen pen = new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines);
					e.Graphics.DrawLine(pen, newx, -newy, newxend, -newyend);
					gImage.DrawLine(pen, newx, -newy, newxend, -newyend);
					pen.Dispose();
				}
			}
		}

		// Line case in parallel or shunt admittance, example: if imaginary from 30 to 50, then Ga=0 and Ba goes upwards
		if (element2.Typ == 6) {
			{
				// The center is (radius, radius*Z0/Xbegin) and the arc radius is the absolute
				// value of that offset, so the circle passes through (radius, 0). Example: radius
				// 200, Z0 50 and Xbegin 50 give center (200, 200) and radius 200.
				if (Math.Abs(newy) > 3) {
					newx1 = radius + xoffset;
					newy1 = (int)(radius * (Element.Z0 / element2.Xbegin)) + yoffset;
					newradius = Math.Abs((int)(radius * (Element.Z0 / element2.Xbegin)));
				}

				// Same arc size limit and axis test as Typ 7.
				if ((newradius / radius) < 25 && Math.Abs(newy) > 3) {
					// Positive Xbegin passes the start first, the opposite sign rule to Typ 7.
					if ((element2.Xbegin > 0.0))
						CyrcleSegmentOffset(6, e, newx1, newy1, newradius, newx, newy, newxend, newyend, 0, 0,  gImage);
					else
						CyrcleSegmentOffset(6, e, newx1, newy1, newradius, newxend, newyend, newx, newy, 0, 0,  gImage);

				} else {
					Pen pen = new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines);
					e.Graphics.DrawLine(pen, newx, -newy, newxend, -newyend);
					gImage.DrawLine(pen, newx, -newy, newxend, -newyend);
					pen.Dispose();
				}
			}
		}

		//Draw Serial G
		//Draw Serial RC
		if (element2.Typ == 30 || element2.Typ == 9) {
			// Mirrored circle as in Typ 3. The points are recomputed in begin-then-end order and
			// then passed end first.
			newx1 = -(int)(radius * (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) / (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) + 1.0))) + xoffset;
			newy1 = 0 + yoffset;
			newradius = (int)(radius / (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) + 1.0));

			newx = (int)(radius * SmithMath.U(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + xoffset;
			newy = (int)(radius * SmithMath.V(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + yoffset;
			newxend = (int)(radius * SmithMath.U(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + xoffset;
			newyend = (int)(radius * SmithMath.V(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + yoffset;

			// Both types pass the end first; only the type code given to CyrcleSegmentOffset
			// differs.
			if (element2.Typ == 9)
				CyrcleSegmentOffset(9, e, newx1, newy1, newradius, newxend, newyend, newx, newy, 0, 0,  gImage);
			if (element2.Typ == 30)
				CyrcleSegmentOffset(30, e, newx1, newy1, newradius, newxend, newyend, newx, newy, 0, 0,  gImage);
		}

		//Draw SC and OC lines
		if (element2.Typ == 20) {
			// For near-zero reactance there is no circle: the path stays on the real axis and is
			// drawn as a line below.
			if (Math.Abs(element2.Xbegin) > 0.01) {
				// A zero Rbegin sets the slope to float.MaxValue. The center offset below then
				// truncates to 0 and the arc radius to radius, giving the chart's outer circle.
				if (element2.Rbegin == 0.0)
					xlimit = float.MaxValue;
				else
					xlimit = element2.Xbegin / element2.Rbegin;

				// With k = xlimit, center (0, -radius/k) and radius radius*sqrt(k*k+1)/|k| give a
				// circle through (-radius, 0) and (radius, 0) for any k, since its distance to
				// both is radius*sqrt(1+1/k^2). Example: Rbegin = Xbegin = 50 gives k = 1, center
				// (0, -200) and arc radius 282 for radius 200.
				newx1 = 0 + xoffset;
				if (xlimit == 0.0)
					newy1 = int.MaxValue + yoffset;
				else
					newy1 = (int)(radius / -xlimit) + yoffset;

				newradius = Math.Abs((int)(radius * Math.Sqrt(xlimit * xlimit + 1.0) / xlimit));
			}

			// This branch scales by SC.Radius directly instead of radius; with xchartsc at 1 they
			// differ only by the int truncation of radius.
			newx = (int)(SC.Radius * SmithMath.U(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + xoffset;
			newy = (int)(SC.Radius * SmithMath.V(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + yoffset;
			newxend = (int)(SC.Radius * SmithMath.U(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + xoffset;
			newyend = (int)(SC.Radius * SmithMath.V(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + yoffset;

			// In the straight-segment case, the circle values are not computed this time and are
			// not needed. Otherwise Xbegin's sign and Element.ValueTemp set the point order: end
			// first when positive Xbegin meets ValueTemp above 1, or negative Xbegin meets
			// ValueTemp below 1. The start goes first in every other case, including ValueTemp
			// exactly 1.
			if (Math.Abs(element2.Xbegin) <= 0.01) {
				Pen pen = new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines);
				e.Graphics.DrawLine(pen, newx, -newy, newxend, -newyend);
				gImage.DrawLine(pen, newx, -newy, newxend, -newyend);
				pen.Dispose();
			} else if ((element2.Xbegin > 0.0 && Element.ValueTemp > 1.0) | (element2.Xbegin < 0.0 && Element.ValueTemp < 1.0))
				CyrcleSegmentOffset(20, e, newx1, newy1, newradius, newxend, newyend, newx, newy, 0, 0,  gImage);
			else
				CyrcleSegmentOffset(20, e, newx1, newy1, newradius, newx, newy, newxend, newyend, 0, 0,  gImage);
		}

		// Microstriplines
		if (element2.Typ == 8) {
			//Lossless
			if (element2.Alpha == 0.0) {
				// Z0 here is the line's own impedance, distinct from the normalizing Element.Z0; R
				// and X are the begin impedance seen as the load.
				double Z0 = element2.LineImp;  //Z0
				double R = element2.Rbegin;    //R
				double X = element2.Xbegin;    //X
				// The lossless locus is a circle centered on the x axis, derived from this
				// denominator D. Check: with LineImp equal to Element.Z0 = 50, the center is 0 and
				// the radius reduces to radius*|Z-50|/|Z+50|, which is 66 for R = 100, X = 0 and
				// radius 200. With R equal to LineImp and X = 0, the radius becomes 0.
				double denominator = Z0 * Z0 * R + Z0 * Z0 * Element.Z0 + R * Element.Z0 * Element.Z0 + Element.Z0 * X * X + Element.Z0 * R * R;
				newx1 = (int)(radius * (Z0 * Z0 - Element.Z0 * Element.Z0) * R / denominator) + xoffset;
				newradius = (int)(radius * Math.Sqrt((-R * Element.Z0 * Element.Z0 + Element.Z0 * R * R + Element.Z0 * X * X + Z0 * Z0 * Element.Z0 - Z0 * Z0 * R) / denominator + Math.Pow(((Z0 * Z0 - Element.Z0 * Element.Z0) * R) / denominator, 2.0)));
				newy1 = 0 + yoffset;
				newx = (int)(radius * SmithMath.U(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + xoffset;
				newy = (int)(radius * SmithMath.V(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + yoffset;
				newxend = (int)(radius * SmithMath.U(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + xoffset;
				newyend = (int)(radius * SmithMath.V(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + yoffset;
				// Passed end first, like Typ 9 and 30.
				CyrcleSegmentOffset(8, e, newx1, newy1, newradius, newxend, newyend, newx, newy, 0, 0,  gImage);
			}
		}

		//Lossy
		if (element2.Typ == 8) {
			// Positive Alpha selects the lossy path; the lossless block above needs Alpha exactly
			// 0.
			if (element2.Alpha > 0)
				{
				double xvar1 = 0;
				double yvar1 = 0;
				double calcx = 0;
				double calcy = 0;

				Datapoint start = new Datapoint();
				Datapoint start2 = new Datapoint();
				start = GlobalFunctions.FindStartDatapoint();
				start2 = GlobalFunctions.FindStartDatapoint();

				CComplex ZY = new CComplex();
				start2 = GlobalFunctions.FindLastTP();
				ZY.x = start2.R;
				ZY.y = start2.X;

				SmithGlobals.Loop1 = 0;
				double alpha = element2.Alpha;
				// 2.998e8 divided by the start datapoint's Frequency; with Frequency in hertz this
				// is 0.2998 at 1 GHz. A zero Frequency makes it infinite. gamma scales Alpha by
				// this value, divides by sqrt(Er) and by 8.686, and becomes the real part of the
				// tanh argument per unit of length.
				double lambdaofrequency = 2.998e8 / start.Frequency;
				double gamma = alpha * lambdaofrequency / Math.Sqrt(element2.Er) / 8.686;

				// Load (the begin impedance) and line impedance, both unnormalized.
				CComplex complinearg = new CComplex(element2.Rbegin, element2.Xbegin);
				CComplex complinearz0 = new CComplex(element2.LineImp, 0.0);

				if (element2.Alpha > 0) {
					double lengthbeta = 0;

					// Loop1 is set to 0 just above, so the samples are rebuilt on every pass,
					// replacing those of any earlier lossy element.
					if (SmithGlobals.Loop1 == 0) {
						CArrayList.Attenuation.Clear();
						// lengthbeta runs from 0 to Lambda inclusive. Each step normalizes the
						// input impedance Zline*(ZL + Zline*tanh(g))/(Zline + ZL*tanh(g)), with g
						// = gamma*l + j*2*pi*l, and maps it to a chart point with y negated. A
						// negative Lambda leaves the list empty, so nothing is drawn.
						while (lengthbeta <= element2.Lambda) {
							CComplex complinearg1 = new CComplex(gamma * lengthbeta, 2.0 * Math.PI * lengthbeta);
							CComplex complintemp = complinearz0 * ((complinearg + complinearz0 * CComplex.Tanh(complinearg1)) / (complinearz0 + complinearg * CComplex.Tanh(complinearg1)));
							xvar1 = CComplex.real(complintemp);
							yvar1 = CComplex.imaginary(complintemp);
							calcx = radius * SmithMath.U(xvar1 / Element.Z0, yvar1 / Element.Z0);
							calcy = -(radius * SmithMath.V(xvar1 / Element.Z0, yvar1 / Element.Z0));

							Dataset dataset = new Dataset();
							dataset.X1 = calcx;
							dataset.Y1 = calcy;
							dataset.K = lengthbeta;
							CArrayList.Attenuation.Add(dataset);
							// 0.002777777777 is 1/360, so a Lambda of 0.25 yields about 91
							// samples.
							lengthbeta += 0.002777777777;
						}
						SmithGlobals.Loop1 = 1;
					}
					SmithGlobals.Loop1 = 1;
					// The shared Path is reset and then rebuilt from every stored sample. The
					// first sample only seeds OldX and OldY and moves Loop3 to 1; each later
					// sample adds a segment from the previous point.
					SmithGlobals.Path.Reset();
					int icount = 0;
					SmithGlobals.Loop3 = 0;
					Dataset dset = new Dataset();
					while (icount < CArrayList.Attenuation.Count) {
						dset = (Dataset)CArrayList.Attenuation[icount];
						icount++;
						if (SmithGlobals.Loop3 == 1) //start path, but don't write a line for the first Coordinate
						{
							SmithGlobals.Path.AddLine(SmithGlobals.OldX, SmithGlobals.OldY, Convert.ToInt32(dset.X1, CultureInfo.InvariantCulture), Convert.ToInt32(dset.Y1, CultureInfo.InvariantCulture));
							SmithGlobals.OldX = Convert.ToInt32(dset.X1, CultureInfo.InvariantCulture);
							SmithGlobals.OldY = Convert.ToInt32(dset.Y1, CultureInfo.InvariantCulture);
						} else {
							SmithGlobals.OldX = Convert.ToInt32(dset.X1, CultureInfo.InvariantCulture);
							SmithGlobals.OldY = Convert.ToInt32(dset.Y1, CultureInfo.InvariantCulture);
							SmithGlobals.Loop3++;
						}
					}
					SmithGlobals.Loop2 = 1;
					// Path points already carry negated y, so they are drawn as stored on both
					// surfaces.
					e.Graphics.DrawPath(new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines), SmithGlobals.Path);
					gImage.DrawPath(new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines), SmithGlobals.Path);
				}
			}
		}
	}
}
#endregion
#region DrawElementsToPrinter

/// <summary>
/// Printer counterpart of DrawElements: the same per-Typ geometry, drawn through
/// CyrcleSegmentOffsetToPrinter onto the page's Graphics and gImage. A change to any branch's math
/// needs the same change here to keep screen and print alike.
/// </summary>
private void DrawElementsToPrinter(PrintPageEventArgs e, System.Drawing.Graphics gImage)
{

	int newx, newy, newxend, newyend;
	int newradius = 0;
	int newx1 = 0; //X-Ordinate: Center for circle or alterantive Point
	int newy1 = 0; //y-Ordinate: Center for circle or alternative Point
	double xlimit = 0.0;
	double xchartsc = 1;
	int xoffset = 0;
	int yoffset = 0;

	// As on screen, scale 1 and zero offsets leave radius at SC.Radius truncated to int.
	int radius = (int)(SC.Radius * xchartsc);

	foreach (Element element2 in CArrayList.Components) {
		// Default start and end points; the Typ 3, 4, 8, 9, 20 and 30 branches recompute them.
		newx = (int)(radius * SmithMath.U(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + xoffset;
		newy = (int)(radius * SmithMath.V(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + yoffset;
		newxend = (int)(radius * SmithMath.U(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + xoffset;
		newyend = (int)(radius * SmithMath.V(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + yoffset;

		// Series
		if (element2.Typ == 2) {
			// Example: radius 200, Z0 50 and Rbegin 150 give r = 3, center (150, 0) and arc radius
			// 50.
			newx1 = (int)(radius * (element2.Rbegin / Element.Z0 / (element2.Rbegin / Element.Z0 + 1.0))) + xoffset;
			newy1 = 0 + yoffset;
			newradius = (int)(radius / (element2.Rbegin / Element.Z0 + 1.0));

			CyrcleSegmentOffsetToPrinter(2, e, newx1, newy1, newradius, newx, newy, newxend, newyend, 0, 0,  gImage);
		}

		// Serial RLC
		if (element2.Typ == 3) {
			newx1 = -(int)(radius * (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) / (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) + 1.0))) + xoffset;
			newy1 = 0 + yoffset;
			// The float cast does not change the result, because the division is carried out in
			// double.
			newradius = (int)((float)radius / (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) + 1.0));

			// Start and end are swapped, as on screen.
			newx = (int)(radius * SmithMath.U(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + xoffset;
			newy = (int)(radius * SmithMath.V(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + yoffset;
			newxend = (int)(radius * SmithMath.U(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + xoffset;
			newyend = (int)(radius * SmithMath.V(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + yoffset;

			CyrcleSegmentOffsetToPrinter(3, e, newx1, newy1, newradius, newx, newy, newxend, newyend, 0, 0,  gImage);
		}

		// Parallel RC
		if (element2.Typ == 5) {
			newx1 = -(int)(radius * (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) / (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) + 1.0))) + xoffset;
			newy1 = 0 + yoffset;
			newradius = (int)(radius / (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) + 1.0));

			// Begin-then-end order is kept here.
			CyrcleSegmentOffsetToPrinter(5, e, newx1, newy1, newradius, newx, newy, newxend, newyend, 0, 0,  gImage);
		}

		// Parallel RL
		if (element2.Typ == 4) {
			// Positive-side circle with swapped points, matching the screen branch.
			newx1 = (int)(radius * (element2.Rbegin / Element.Z0 / (element2.Rbegin / Element.Z0 + 1.0))) + xoffset;
			newy1 = 0 + yoffset;
			newradius = (int)(radius / (element2.Rbegin / Element.Z0 + 1.0));

			newx = (int)(radius * SmithMath.U(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + xoffset;
			newy = (int)(radius * SmithMath.V(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + yoffset;
			newxend = (int)(radius * SmithMath.U(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + xoffset;
			newyend = (int)(radius * SmithMath.V(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + yoffset;

			CyrcleSegmentOffsetToPrinter(4, e, newx1, newy1, newradius, newx, newy, newxend, newyend, 0, 0,  gImage);
		}

		// Parallel G
		if (element2.Typ == 12) {
			newx1 = -(int)(radius * (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) / (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) + 1.0))) + xoffset;
			newy1 = 0 + yoffset;
			newradius = (int)(radius / (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) + 1.0));

			// Straight segment with negated y on both surfaces; the pen is disposed afterwards.
			Pen pen = new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines);
			e.Graphics.DrawLine(pen, newx, -newy, newxend, -newyend);
			gImage.DrawLine(pen, newx, -newy, newxend, -newyend);
			pen.Dispose();
		}

		// Serial R
		if (element2.Typ == 13) {
			{
				newx1 = -(int)(radius * (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) / (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) + 1.0))) + xoffset;
				newy1 = 0 + yoffset;
				newradius = (int)(radius / (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) + 1.0));

				// Same straight segment as Typ 12.
				Pen pen = new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines);
				e.Graphics.DrawLine(pen, newx, -newy, newxend, -newyend);
				gImage.DrawLine(pen, newx, -newy, newxend, -newyend);
				pen.Dispose();
			}
		}


		// Line case in series Impedance, example: if imaginary from 50 to 30, then Ra=0 and Xa goes upwards
		if (element2.Typ == 7) {
			{
				// The circle passes through (-radius, 0) when the start is more than 3 units off
				// the axis; otherwise the previous element's circle values remain.
				if (Math.Abs(newy) > 3) {
					newx1 = -radius + xoffset;
					newy1 = -(int)(radius / (SmithMath.B_((float)element2.Rbegin, (float)element2.Xbegin) * Element.Z0)) + yoffset;
					newradius = Math.Abs((int)(radius / (SmithMath.B_((float)element2.Rbegin, (float)element2.Xbegin) * Element.Z0)));
				}

				// An arc is drawn only while newradius < 25*radius under integer division; a
				// radius of zero would throw here.
				if ((newradius / radius) < 25 && Math.Abs(newy) > 3) {
					if (element2.Xbegin < 0.0)
						CyrcleSegmentOffsetToPrinter(7, e, newx1, newy1, newradius, newx, newy, newxend, newyend, 0, 0,  gImage);
					else
						CyrcleSegmentOffsetToPrinter(7, e, newx1, newy1, newradius, newxend, newyend, newx, newy, 0, 0,  gImage);
				} else {
					// In the printer version this fallback draws to the page and the image, with y
					// negated as on screen.
					Pen pen = new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines);
					e.Graphics.DrawLine(pen, newx, -newy, newxend, -newyend);
					gImage.DrawLine(pen, newx, -newy, newxend, -newyend);
					pen.Dispose();
				}
			}
		}

		// Line case in parallel or shunt admittance, example: if imaginary from 30 to 50, then Ga=0 and Ba goes upwards
		if (element2.Typ == 6) {
			{
				if (Math.Abs(newy) > 3) {
					newx1 = radius + xoffset;
					// Example: radius 200, Z0 50 and Xbegin -25 give center (200, -400) and arc
					// radius 400, and the negative Xbegin then passes the end first.
					newy1 = (int)(radius * (Element.Z0 / element2.Xbegin)) + yoffset;
					newradius = Math.Abs((int)(radius * (Element.Z0 / element2.Xbegin)));
				}

				// Same size limit; positive Xbegin passes the start first.
				if ((newradius / radius) < 25 && Math.Abs(newy) > 3) {
					if ((element2.Xbegin > 0.0))
						CyrcleSegmentOffsetToPrinter(6, e, newx1, newy1, newradius, newx, newy, newxend, newyend, 0, 0,  gImage);
					else
						CyrcleSegmentOffsetToPrinter(6, e, newx1, newy1, newradius, newxend, newyend, newx, newy, 0, 0,  gImage);
				} else {
					// This fallback also negates y as on screen.
					Pen pen = new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines);
					e.Graphics.DrawLine(pen, newx, -newy, newxend, -newyend);
					gImage.DrawLine(pen, newx, -newy, newxend, -newyend);
					pen.Dispose();
				}
			}
		}

		//Draw Serial G
		//Draw Serial RC
		if (element2.Typ == 30 || element2.Typ == 9) {
			// Mirrored circle; the points are recomputed begin then end and passed end first.
			newx1 = -(int)(radius * (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) / (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) + 1.0))) + xoffset;
			newy1 = 0 + yoffset;
			newradius = (int)(radius / (SmithMath.G_(element2.Rbegin, element2.Xbegin) / (1.0 / Element.Z0) + 1.0));

			newx = (int)(radius * SmithMath.U(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + xoffset;
			newy = (int)(radius * SmithMath.V(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + yoffset;
			newxend = (int)(radius * SmithMath.U(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + xoffset;
			newyend = (int)(radius * SmithMath.V(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + yoffset;

			if (element2.Typ == 9)
				CyrcleSegmentOffsetToPrinter(9, e, newx1, newy1, newradius, newxend, newyend, newx, newy, 0, 0,  gImage);

			if (element2.Typ == 30)
				CyrcleSegmentOffsetToPrinter(30, e, newx1, newy1, newradius, newxend, newyend, newx, newy, 0, 0,  gImage);
		}

		//Draw SC and OC lines
		if (element2.Typ == 20) {
			// Example: Rbegin 100 and Xbegin -50 give k = -0.5, center (0, 400) and arc radius 447
			// for radius 200, still through (-radius, 0) and (radius, 0).
			if (Math.Abs(element2.Xbegin) > 0.01) {
				if (element2.Rbegin == 0.0)
					xlimit = float.MaxValue;
				else
					xlimit = element2.Xbegin / element2.Rbegin;

				newx1 = 0 + xoffset;
				if (xlimit == 0.0)
					newy1 = int.MaxValue + yoffset;
				else
					newy1 = (int)(radius / -xlimit) + yoffset;

				newradius = Math.Abs((int)(radius * Math.Sqrt(xlimit * xlimit + 1.0) / xlimit));
			}

			// Scaled by SC.Radius directly, as on screen.
			newx = (int)(SC.Radius * SmithMath.U(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + xoffset;
			newy = (int)(SC.Radius * SmithMath.V(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + yoffset;
			newxend = (int)(SC.Radius * SmithMath.U(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + xoffset;
			newyend = (int)(SC.Radius * SmithMath.V(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + yoffset;

			// A straight segment when |Xbegin| is at most 0.01; otherwise ValueTemp and the sign
			// of Xbegin choose the point order.
			if (Math.Abs(element2.Xbegin) <= 0.01) {
				Pen pen = new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines);
				e.Graphics.DrawLine(pen, newx, -newy, newxend, -newyend);
				gImage.DrawLine(pen, newx, -newy, newxend, -newyend);
				pen.Dispose();
			} else if ((element2.Xbegin > 0.0 && Element.ValueTemp > 1.0) | (element2.Xbegin < 0.0 && Element.ValueTemp < 1.0))
				CyrcleSegmentOffsetToPrinter(20, e, newx1, newy1, newradius, newxend, newyend, newx, newy, 0, 0,  gImage);
			else
				CyrcleSegmentOffsetToPrinter(20, e, newx1, newy1, newradius, newx, newy, newxend, newyend, 0, 0,  gImage);
		}

		// Microstriplines
		if (element2.Typ == 8) {
			//Lossless
			if (element2.Alpha == 0.0) {
				double Z0 = element2.LineImp;  //Z0
				double R = element2.Rbegin;    //R
				double X = element2.Xbegin;    //X
				// Same circle as on screen, centered on the x axis at radius*(LineImp^2 -
				// Z0^2)*R/D.
				double denominator = Z0 * Z0 * R + Z0 * Z0 * Element.Z0 + R * Element.Z0 * Element.Z0 + Element.Z0 * X * X + Element.Z0 * R * R;
				newx1 = (int)(radius * (Z0 * Z0 - Element.Z0 * Element.Z0) * R / denominator) + xoffset;
				newradius = (int)(radius * Math.Sqrt((-R * Element.Z0 * Element.Z0 + Element.Z0 * R * R + Element.Z0 * X * X + Z0 * Z0 * Element.Z0 - Z0 * Z0 * R) / denominator + Math.Pow(((Z0 * Z0 - Element.Z0 * Element.Z0) * R) / denominator, 2.0)));
				newy1 = 0 + yoffset;
				newx = (int)(radius * SmithMath.U(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + xoffset;
				newy = (int)(radius * SmithMath.V(element2.Rbegin / Element.Z0, element2.Xbegin / Element.Z0)) + yoffset;
				newxend = (int)(radius * SmithMath.U(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + xoffset;
				newyend = (int)(radius * SmithMath.V(element2.Rend / Element.Z0, element2.Xend / Element.Z0)) + yoffset;
				// End first, as on screen.
				CyrcleSegmentOffsetToPrinter(8, e, newx1, newy1, newradius, newxend, newyend, newx, newy, 0, 0,  gImage);
			}
		}

		//Lossy
		if (element2.Typ == 8) {
			// The lossy line is sampled exactly as on screen, rebuilding the shared Attenuation
			// list and Path for this page.
			if (element2.Alpha > 0)
				{
				double xvar1 = 0;
				double yvar1 = 0;
				double calcx = 0;
				double calcy = 0;

				Datapoint start = new Datapoint();
				Datapoint start2 = new Datapoint();
				start = GlobalFunctions.FindStartDatapoint();
				start2 = GlobalFunctions.FindStartDatapoint();

				CComplex ZY = new CComplex();
				start2 = GlobalFunctions.FindLastTP();
				ZY.x = start2.R;
				ZY.y = start2.X;

				SmithGlobals.Loop1 = 0;
				double alpha = element2.Alpha;
				double lambdaofrequency = 2.998e8 / start.Frequency;
				// gamma is the real part of the tanh argument per unit of lengthbeta.
				double gamma = alpha * lambdaofrequency / Math.Sqrt(element2.Er) / 8.686;

				CComplex complinearg = new CComplex(element2.Rbegin, element2.Xbegin);
				CComplex complinearz0 = new CComplex(element2.LineImp, 0.0);

				if (element2.Alpha > 0) {
					double lengthbeta = 0;

					if (SmithGlobals.Loop1 == 0) {
						CArrayList.Attenuation.Clear();
						// Each sample maps the line's input impedance at that length to a chart
						// point with y negated.
						while (lengthbeta <= element2.Lambda) {
							CComplex complinearg1 = new CComplex(gamma * lengthbeta, 2.0 * Math.PI * lengthbeta);
							CComplex complintemp = complinearz0 * ((complinearg + complinearz0 * CComplex.Tanh(complinearg1)) / (complinearz0 + complinearg * CComplex.Tanh(complinearg1)));
							xvar1 = CComplex.real(complintemp);
							yvar1 = CComplex.imaginary(complintemp);
							calcx = radius * SmithMath.U(xvar1 / Element.Z0, yvar1 / Element.Z0);
							calcy = -(radius * SmithMath.V(xvar1 / Element.Z0, yvar1 / Element.Z0));

							Dataset dataset = new Dataset();
							dataset.X1 = calcx;
							dataset.Y1 = calcy;
							dataset.K = lengthbeta; //Factor for the later length
							CArrayList.Attenuation.Add(dataset);
							lengthbeta += 0.002777777777; // stepsize by 1 degree
						}
						SmithGlobals.Loop1 = 1;
					}
					SmithGlobals.Loop1 = 1;
					// Path is rebuilt from the shared samples: the first point seeds OldX and
					// OldY, and each later point adds a segment.
					SmithGlobals.Path.Reset();
					int icount = 0;
					SmithGlobals.Loop3 = 0;
					Dataset dset = new Dataset();
					while (icount < CArrayList.Attenuation.Count) {
						dset = (Dataset)CArrayList.Attenuation[icount];
						icount++;
						if (SmithGlobals.Loop3 == 1) //start path, but don't write a line for the first coordinate
						{
							SmithGlobals.Path.AddLine(SmithGlobals.OldX, SmithGlobals.OldY, Convert.ToInt32(dset.X1, CultureInfo.InvariantCulture), Convert.ToInt32(dset.Y1, CultureInfo.InvariantCulture));
							SmithGlobals.OldX = Convert.ToInt32(dset.X1, CultureInfo.InvariantCulture);
							SmithGlobals.OldY = Convert.ToInt32(dset.Y1, CultureInfo.InvariantCulture);
						} else {
							SmithGlobals.OldX = Convert.ToInt32(dset.X1, CultureInfo.InvariantCulture);
							SmithGlobals.OldY = Convert.ToInt32(dset.Y1, CultureInfo.InvariantCulture);
							SmithGlobals.Loop3++;
						}
					}
					SmithGlobals.Loop2 = 1;
					// The finished path is drawn onto the page and onto gImage.
					e.Graphics.DrawPath(new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines), SmithGlobals.Path);
					gImage.DrawPath(new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines), SmithGlobals.Path);
				}
			}
		}
	}
}
#endregion
}
}
