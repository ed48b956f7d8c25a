/*
 * Handles pointer movement over the chart form in three ways. It shows a frequency tooltip when
 * the pointer is over a stored or swept data point, and it stretches the zoom rectangle. For the
 * part kind in ActualPart.ActualElement, it holds the pointer on a circle through the part's start
 * point and turns the pointer's position into a part value. Because the pointer is moved with
 * Cursor.Position, each part step compares the new position with iMouseX and iMouseY, the last
 * point it snapped to. Values go to label1 and to SendDataToSchematic, and a left-button drag pans
 * the chart through SmithGlobals.MoveSmithChart.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SmithChart;

public partial class FrmSmithChart : Form
{
	/// <summary>
	/// iMouseX, iMouseY and the point field must keep their values between calls, because the part
	/// branches fall back to the last snapped position when the pointer leaves the allowed arc.
	/// </summary>
	private void SmithChart_Mouse_Move(object sender, MouseEventArgs e)
	{
		// Mono queues a move for each warp of the pointer below, where Windows reports only where
		// the pointer is now: a move from a place the pointer has left would warp it back.
		if (PointToClient(Control.MousePosition) != e.Location)
		{
			return;
		}
		// Chart coordinates with the origin at the client centre, shifted by half the pan offset,
		// and y pointing up; e.g. with an 800×600 client and no pan, a pointer at (500, 200) gives
		// xCordinate 100 and yCordinate 100.
		xCordinate = e.X - base.ClientSize.Width / 2 - SmithGlobals.MoveSmithChart.X / 2;
		yCordinate = base.ClientSize.Height / 2 - e.Y + SmithGlobals.MoveSmithChart.Y / 2;
		Point labelPoint = default(Point);
		// The first stored data point under the pointer sets label2 and ends the loop.
		foreach (Datapoint datapoint in CArrayList.Datapoint)
		{
			// Pixel offsets of the data point from the chart centre, from SmithMath.U and V of the
			// Z0-normalised values scaled by SC.Radius; the pointer's y below is measured downward
			// without flipping, so both are compared in the same frame.
			double num = (float)SmithMath.U(datapoint.R / Element.Z0, datapoint.X / Element.Z0) * SC.Radius;
			double num2 = (float)SmithMath.V(datapoint.R / Element.Z0, (0.0 - datapoint.X) / Element.Z0) * SC.Radius;
			// The hit box reaches max(SC.Radius/160, 2) + 1 pixels on each side of the point; e.g.
			// with SC.Radius 320 that is 3, so a point at 50.4 gives X = floor(47.4) = 47.
			rect1.X = (int)Math.Floor(num - Math.Max((double)SC.Radius / 160.0, 2.0) - 1.0);
			rect1.Y = (int)Math.Floor(num2 - Math.Max((double)SC.Radius / 160.0, 2.0) - 1.0);
			rect1.Width = (int)Math.Ceiling(num + Math.Max((double)SC.Radius / 160.0, 2.0) + 1.0) - (int)Math.Floor(num - Math.Max((double)SC.Radius / 100.0, 2.0) - 1.0);
			rect1.Height = (int)Math.Ceiling(num2 + Math.Max((double)SC.Radius / 160.0, 2.0) + 1.0) - (int)Math.Floor(num2 - Math.Max((double)SC.Radius / 100.0, 2.0) - 1.0);
			int num3 = e.X;
			// Pointer offset from the chart centre in the same downward-y frame, further shifted
			// left by SmithGlobals.MoveValue before the hit test.
			float num4 = num3 - base.ClientSize.Width / 2 - SmithGlobals.MoveSmithChart.X / 2 - SmithGlobals.MoveValue;
			int y = e.Y;
			float num5 = y - base.ClientSize.Height / 2 - SmithGlobals.MoveSmithChart.Y / 2;
			if (rect1.Contains(Convert.ToInt32(num4), Convert.ToInt32(num5)))
			{
				label2.Text = SmithMath.FloatToString(datapoint.Frequency, 3, "Hz");
				Point point2 = PointToClient(Control.MousePosition);
				// The tooltip sits 20 pixels right of the pointer at the same height.
				labelPoint.X = point2.X + 20;
				labelPoint.Y = point2.Y;
				label2.Location = labelPoint;
				label2.Enabled = true;
				label2.Visible = true;
				label2.Show();
				break;
			}
			// Runs for every data point the pointer misses, so a full pass with no hit leaves the
			// tooltip text empty; the sweep loop below never clears it.
			label2.Text = "".ToString(CultureInfo.CurrentCulture);
		}
		// Same hit test for swept data points; a hit here replaces any text the first loop set.
		foreach (Datapoint item in CArrayList.SweepDatapoint)
		{
			double num6 = (float)SmithMath.U(item.R / Element.Z0, item.X / Element.Z0) * SC.Radius;
			double num7 = (float)SmithMath.V(item.R / Element.Z0, (0.0 - item.X) / Element.Z0) * SC.Radius;
			rect1.X = (int)Math.Floor(num6 - Math.Max((double)SC.Radius / 160.0, 2.0) - 1.0);
			rect1.Y = (int)Math.Floor(num7 - Math.Max((double)SC.Radius / 160.0, 2.0) - 1.0);
			rect1.Width = (int)Math.Ceiling(num6 + Math.Max((double)SC.Radius / 160.0, 2.0) + 1.0) - (int)Math.Floor(num6 - Math.Max((double)SC.Radius / 100.0, 2.0) - 1.0);
			rect1.Height = (int)Math.Ceiling(num7 + Math.Max((double)SC.Radius / 160.0, 2.0) + 1.0) - (int)Math.Floor(num7 - Math.Max((double)SC.Radius / 100.0, 2.0) - 1.0);
			int num8 = e.X;
			float num9 = num8 - base.ClientSize.Width / 2 - SmithGlobals.MoveSmithChart.X / 2 - SmithGlobals.MoveValue;
			int y2 = e.Y;
			float y3 = y2 - base.ClientSize.Height / 2 - SmithGlobals.MoveSmithChart.Y / 2;
			if (rect1.Contains(Convert.ToInt32(num9), Convert.ToInt32(y3)))
			{
				label2.Text = SmithMath.FloatToString(item.Frequency, 3, "Hz");
				Point point3 = PointToClient(Control.MousePosition);
				labelPoint.X = point3.X + 20;
				labelPoint.Y = point3.Y;
				label2.Location = labelPoint;
				label2.Enabled = true;
				label2.Visible = true;
				label2.Show();
				break;
			}
		}
		Refresh();
		// While a zoom rectangle is dragged, it spans from _ptStart to the pointer: X from chart
		// coordinates, Y from e.Y measured down from the client centre, and Width and Height as
		// absolute differences, so dragging up or left still yields a positive size.
		if (SmithGlobals.IZoomMode == 2)
		{
			ZoomWindow.X = Math.Min(_ptStart.X, (int)xCordinate);
			ref Rectangle zoomWindow = ref ZoomWindow;
			int y4 = _ptStart.Y;
			int y5 = e.Y;
			int height = base.ClientSize.Height;
			zoomWindow.Y = Math.Min(y4, y5 - height / 2);
			ZoomWindow.Width = Math.Abs((int)xCordinate - _ptStart.X);
			ref Rectangle zoomWindow2 = ref ZoomWindow;
			int y6 = e.Y;
			int height2 = base.ClientSize.Height;
			zoomWindow2.Height = Math.Abs(y6 - height2 / 2 - _ptStart.Y);
			Refresh();
		}
		ParameterOut(e);
		double num10;
		double num11;
		double num12;
		double num14;
		if (ActualPart.ActualElement == 2)
		{
			// Angles of the start point and of the pointer about a circle of radius Radius2 whose
			// centre lies SC.Radius - Radius2 right of the chart centre, so the circle touches x =
			// SC.Radius on the axis.
			num10 = Math.Atan2((short)ActualPart.BeginYPixels, (short)ActualPart.BeginXPixels - ((short)SC.Radius - (short)ActualPart.Radius2));
			num11 = Math.Atan2((short)yCordinate, (short)xCordinate - (SC.Radius - (short)ActualPart.Radius2));
			// Nothing is recomputed while the pointer sits exactly on the last snapped point, as
			// it does after the warp below.
			if (yCordinate != iMouseY || xCordinate != iMouseX)
			{
				// Accepts only the arc from the start angle counterclockwise through ±π round to
				// angle 0. E.g. with a start angle of 1.0, a pointer at 2.0 or -0.5 is accepted
				// and one at 0.5 is rejected; with a start angle of -1.0, only angles between -1.0
				// and 0 pass.
				if ((((num11 < num10 && num11 < 0.0) || (num11 > num10 && num11 > 0.0)) && num10 > 0.0) || (((num11 > num10 && num11 < 0.0) || (num11 < num10 && num11 > 0.0)) && num10 < 0.0))
				{
					label1.Visible = true;
					// Snaps the pointer onto the circle at its current angle, keeping integer
					// chart coordinates.
					iMouseX = (int)((double)ActualPart.Radius2 * Math.Cos(num11)) + (short)(SC.Radius - (short)ActualPart.Radius2);
					iMouseY = (int)((double)ActualPart.Radius2 * Math.Sin(num11));
					// Back to client coordinates: undo the y flip and add the centre and half the
					// pan offset, matching the conversion at the top.
					point.X = iMouseX + base.ClientSize.Width / 2 + SmithGlobals.MoveSmithChart.X / 2;
					point.Y = -iMouseY + base.ClientSize.Height / 2 + SmithGlobals.MoveSmithChart.Y / 2;
					// label1 is placed 20 pixels right of and 20 below the snapped point.
					p.X = point.X + 20;
					p.Y = point.Y + 20;
					// Moving the pointer raises another move event, which the guard at the top and
					// the iMouse comparison keep from looping.
					Cursor.Position = PointToScreen(point);
					num12 = iMouseX / (float)SC.Radius;
					num14 = iMouseY / (float)SC.Radius;
					// The difference from BeginX is kept at zero or below, and -1/(2π·f·Impedanz)
					// turns it into a capacitance in farads at the start data point's frequency;
					// e.g. -50 at 1 MHz gives about 3.18 nF.
					ActualPart.Impedanz = (float)(Element.Z0 * SmithMath.X(num12, num14) - ActualPart.BeginX);
					ActualPart.Impedanz = Math.Min(ActualPart.Impedanz, 0f);
					Element.ValueTemp = -1.0 / (Math.PI * 2.0 * GlobalFunctions.FindStartDatapoint().Frequency * (double)ActualPart.Impedanz);
					label1.Location = p;
					label1.Text = SmithMath.FloatToString(Element.ValueTemp, 2, "F").ToString(CultureInfo.CurrentCulture);
					SendDataToSchematic(Element.ValueTemp);
					Refresh();
				}
				else
				{
					// Outside the arc, the value is recomputed from the last snapped position and
					// the pointer is put back there, so it cannot leave the arc; label1 is not
					// updated.
					Datapoint datapoint2 = new Datapoint();
					num12 = iMouseX / (float)SC.Radius + SmithGlobals.MoveSmithChart.X / 2;
					num14 = iMouseY / (float)SC.Radius + SmithGlobals.MoveSmithChart.Y / 2;
					ActualPart.Impedanz = (float)(Element.Z0 * SmithMath.X(num12, num14) - ActualPart.BeginX);
					ActualPart.Impedanz = Math.Min(ActualPart.Impedanz, 0f);
					datapoint2 = GlobalFunctions.FindStartDatapoint();
					Element.ValueTemp = -1.0 / (Math.PI * 2.0 * datapoint2.Frequency * (double)ActualPart.Impedanz);
					point.X = iMouseX + base.ClientSize.Width / 2 + SmithGlobals.MoveSmithChart.X / 2;
					point.Y = -iMouseY + base.ClientSize.Height / 2 + SmithGlobals.MoveSmithChart.Y / 2;
					Cursor.Position = PointToScreen(point);
				}
			}
		}
		if (ActualPart.ActualElement == 3)
		{
			// The circle here has its centre SC.Radius - Radius2 left of the chart centre, so it
			// touches x = -SC.Radius.
			num10 = Math.Atan2((short)ActualPart.BeginYPixels, (short)ActualPart.BeginXPixels + ((short)SC.Radius - (short)ActualPart.Radius2));
			num11 = Math.Atan2(yCordinate, xCordinate + ((short)SC.Radius - (short)ActualPart.Radius2));
			// Angles are moved into 0..2π so the comparisons with π below do not jump at the ±π
			// seam; e.g. -π/2 becomes 3π/2.
			if (num11 < 0.0)
			{
				num11 = Math.PI * 2.0 + num11;
			}
			if (num10 < 0.0)
			{
				num10 = Math.PI * 2.0 + num10;
			}
			label1.Visible = true;
			if (yCordinate != iMouseY || xCordinate != iMouseX)
			{
				// Accepts pointer angles on one side of the start angle, using π as the far limit
				// of the allowed arc.
				if (((!(num11 > num10) || !(num11 < Math.PI)) && num10 < Math.PI) || (num11 < num10 && num11 > Math.PI && num10 > Math.PI))
				{
					label1.Visible = true;
					iMouseX = (short)((double)ActualPart.Radius2 * Math.Cos(num11)) - ((short)SC.Radius - (short)ActualPart.Radius2);
					iMouseY = (short)((double)ActualPart.Radius2 * Math.Sin(num11));
					point.X = iMouseX + base.ClientSize.Width / 2 + SmithGlobals.MoveSmithChart.X / 2;
					point.Y = -iMouseY + base.ClientSize.Height / 2 + SmithGlobals.MoveSmithChart.Y / 2;
					Cursor.Position = PointToScreen(point);
					p.X = point.X + 20;
					p.Y = point.Y;
					num12 = iMouseX / SC.Radius;
					num14 = iMouseY / SC.Radius;
					// Impedanz is the reciprocal of SmithMath.B at the point divided by Z0, minus
					// SmithMath.B_ at the start; clamped to zero or above, 1/(2π·f·Impedanz) gives
					// the value shown in farads.
					ActualPart.Impedanz = (float)(1.0 / (SmithMath.B(num12, num14) / (double)Element.Z0 - (double)SmithMath.B_(ActualPart.BeginR, ActualPart.BeginX) + 0.0));
					ActualPart.Impedanz = Math.Max(0f, ActualPart.Impedanz);
					Element.ValueTemp = 1.0 / (Math.PI * 2.0 * GlobalFunctions.FindStartDatapoint().Frequency * (double)ActualPart.Impedanz);
					label1.Location = p;
					label1.Text = SmithMath.FloatToString(Element.ValueTemp, 2, "F").ToString(CultureInfo.CurrentCulture);
					Refresh();
					SendDataToSchematic(Element.ValueTemp);
				}
				else
				{
					num12 = iMouseX / ((float)SC.Radius * 1f) + SmithGlobals.MoveSmithChart.X / 2;
					num14 = iMouseY / SC.Radius + SmithGlobals.MoveSmithChart.Y / 2;
					ActualPart.Impedanz = (float)(1.0 / (SmithMath.B(num12, num14) / (double)Element.Z0 - (double)SmithMath.B_(ActualPart.BeginR, ActualPart.BeginX) + 0.0));
					ActualPart.Impedanz = Math.Max(0f, ActualPart.Impedanz);
					Element.ValueTemp = 1.0 / (Math.PI * 2.0 * GlobalFunctions.FindStartDatapoint().Frequency * (double)ActualPart.Impedanz);
					point.X = iMouseX + base.ClientSize.Width / 2 + SmithGlobals.MoveSmithChart.X / 2;
					point.Y = -iMouseY + base.ClientSize.Height / 2 + SmithGlobals.MoveSmithChart.Y / 2;
					Cursor.Position = PointToScreen(point);
				}
			}
		}
		// Same circle as the branch for kind 2, but the value comes out in henries.
		if (ActualPart.ActualElement == 4)
		{
			num10 = Math.Atan2((short)ActualPart.BeginYPixels, (short)ActualPart.BeginXPixels - (short)(SC.Radius - (short)ActualPart.Radius2));
			num11 = Math.Atan2((short)yCordinate, (short)xCordinate - ((short)SC.Radius - (short)ActualPart.Radius2));
			if (yCordinate != iMouseY || xCordinate != iMouseX)
			{
				// The mirror of the kind 2 arc: from the start angle clockwise down to angle 0, so
				// e.g. with a start angle of 1.0 only angles between 0 and 1.0 pass.
				if ((((num11 < num10 && num11 > 0.0) || (num11 > num10 && num11 < 0.0)) && num10 > 0.0) || (((num11 > num10 && num11 > 0.0) || (num11 < num10 && num11 < 0.0)) && num10 < 0.0))
				{
					label1.Visible = true;
					iMouseX = (int)((double)ActualPart.Radius2 * Math.Cos(num11)) + ((short)SC.Radius - (short)ActualPart.Radius2);
					iMouseY = (int)((double)ActualPart.Radius2 * Math.Sin(num11));
					point.X = iMouseX + base.ClientSize.Width / 2 + SmithGlobals.MoveSmithChart.X / 2;
					point.Y = -iMouseY + base.ClientSize.Height / 2 + SmithGlobals.MoveSmithChart.Y / 2;
					p.X = point.X + 20;
					p.Y = point.Y + 20;
					Cursor.Position = PointToScreen(point);
					num12 = iMouseX / (float)SC.Radius;
					num14 = iMouseY / (float)SC.Radius;
					ActualPart.Impedanz = (float)(Element.Z0 * SmithMath.X(num12, num14) - ActualPart.BeginX);
					ActualPart.Impedanz = Math.Max(0f, ActualPart.Impedanz);
					// The difference from BeginX is kept at zero or above and divided by 2π·f to
					// give henries; e.g. 62.8 at 1 MHz gives 10 µH.
					Element.ValueTemp = (double)ActualPart.Impedanz / (Math.PI * 2.0 * GlobalFunctions.FindStartDatapoint().Frequency);
					label1.Location = p;
					label1.Text = SmithMath.FloatToString(Element.ValueTemp, 2, "H").ToString(CultureInfo.CurrentCulture);
					Refresh();
					SendDataToSchematic(Element.ValueTemp);
				}
				else
				{
					num12 = iMouseX / (float)SC.Radius + SmithGlobals.MoveSmithChart.X;
					num14 = iMouseY / (float)SC.Radius;
					// In this fallback the difference is truncated to an integer before clamping.
					ActualPart.Impedanz = (int)(Element.Z0 * SmithMath.X(num12, num14) - ActualPart.BeginX);
					ActualPart.Impedanz = Math.Max(0f, ActualPart.Impedanz);
					Element.ValueTemp = (double)ActualPart.Impedanz / (Math.PI * 2.0 * GlobalFunctions.FindStartDatapoint().Frequency);
					point.X = iMouseX + base.ClientSize.Width / 2 + SmithGlobals.MoveSmithChart.X;
					point.Y = -iMouseY + base.ClientSize.Height / 2;
					Cursor.Position = PointToScreen(point);
				}
			}
		}
		// Same left-touching circle as kind 3, giving a value in henries from the B difference.
		if (ActualPart.ActualElement == 5)
		{
			num10 = Math.Atan2(ActualPart.BeginYPixels, ActualPart.BeginXPixels + ((int)SC.Radius - ActualPart.Radius2));
			num11 = Math.Atan2((int)yCordinate, (int)xCordinate + ((int)SC.Radius - ActualPart.Radius2));
			if (yCordinate != iMouseY || xCordinate != iMouseX)
			{
				if (((!(num11 < num10) || !(num11 > Math.PI)) && num10 > Math.PI) || (num11 > num10 && num11 < Math.PI && num10 < Math.PI))
				{
					label1.Visible = true;
					iMouseX = (short)((double)ActualPart.Radius2 * Math.Cos(num11)) - ((short)SC.Radius - (short)ActualPart.Radius2);
					iMouseY = (short)((double)ActualPart.Radius2 * Math.Sin(num11));
					point.X = iMouseX + base.ClientSize.Width / 2;
					point.Y = -iMouseY + base.ClientSize.Height / 2;
					p.X = point.X + 20;
					p.Y = point.Y;
					Cursor.Position = PointToScreen(point);
					num12 = iMouseX / (float)SC.Radius;
					num14 = iMouseY / (float)SC.Radius;
					// The smallest normal double keeps the divisor from being exactly zero; the
					// huge reciprocal then overflows to infinity when cast to float, and Math.Min
					// brings it down to float.MaxValue.
					ActualPart.Impedanz = (float)(1.0 / (1.0 / (double)Element.Z0 * SmithMath.B(num12, num14) - (double)SmithMath.B_(ActualPart.BeginR, ActualPart.BeginX) + 2.2250738585072014E-308));
					ActualPart.Impedanz = Math.Min(ActualPart.Impedanz, float.MaxValue);
					// Negated and divided by 2π·f, the value is shown in henries.
					Element.ValueTemp = (0.0 - (double)ActualPart.Impedanz) / (Math.PI * 2.0 * GlobalFunctions.FindStartDatapoint().Frequency);
					label1.Location = p;
					label1.Text = SmithMath.FloatToString(Element.ValueTemp, 2, "H").ToString(CultureInfo.CurrentCulture);
					Refresh();
					SendDataToSchematic(Element.ValueTemp);
				}
				else
				{
					num12 = iMouseX / (float)SC.Radius;
					num14 = iMouseY / (float)SC.Radius;
					ActualPart.Impedanz = (float)(1.0 / (1.0 / (double)Element.Z0 * SmithMath.B(num12, num14) - (double)SmithMath.B_(ActualPart.BeginR, ActualPart.BeginX) + 2.2250738585072014E-308));
					ActualPart.Impedanz = Math.Min(ActualPart.Impedanz, float.MaxValue);
					Datapoint datapoint3 = new Datapoint();
					datapoint3 = GlobalFunctions.FindStartDatapoint();
					Element.ValueTemp = (0.0 - (double)ActualPart.Impedanz) / (Math.PI * 2.0 * datapoint3.Frequency);
					point.X = iMouseX + base.ClientSize.Width / 2;
					point.Y = -iMouseY + base.ClientSize.Height / 2;
					Cursor.Position = PointToScreen(point);
				}
			}
		}
		// The circle here is centred at (SC.Radius, MiddleY), with angles measured about that
		// centre.
		if (ActualPart.ActualElement == 6)
		{
			num11 = (float)Math.Atan2((double)(yCordinate - ActualPart.MiddleY), (double)xCordinate - SC.Radius);
			num10 = (float)Math.Atan2((double)(ActualPart.BeginYPixels - ActualPart.MiddleY), (double)ActualPart.BeginXPixels - SC.Radius);
			if (num11 < 0.0)
			{
				// 6.2831854820251465 is 2π rounded to float, and 4.71238899230957 and
				// 1.5707963705062866 below are 3π/2 and π/2 rounded to float.
				num11 = 6.2831854820251465 + num11;
			}
			if (num10 < 0.0)
			{
				num10 = Math.PI * 2.0 + num10;
			}
			if (yCordinate != iMouseY || xCordinate != iMouseX)
			{
				// Above the axis the pointer may move from the start angle up to 3π/2, and below
				// it from π/2 up to the start angle. A start within 4 pixels of the axis instead
				// lets the pointer slide right along the axis, as far as x = SC.Radius.
				if ((num11 > num10 && num11 < 4.71238899230957 && ActualPart.BeginX > 0f) || (num11 < num10 && num11 > 1.5707963705062866 && ActualPart.BeginX < 0f) || (Math.Abs(ActualPart.BeginYPixels) < 4 && xCordinate > ActualPart.BeginXPixels && xCordinate < (int)SC.Radius))
				{
					label1.Visible = true;
					if (Math.Abs(ActualPart.BeginYPixels) < 4)
					{
						// On the axis, the snapped point follows the pointer's x with y pinned to
						// 0.
						iMouseX = (int)xCordinate;
						iMouseY = 0;
					}
					else
					{
						iMouseX = (int)((double)ActualPart.Radius2 * Math.Cos(num11)) + (int)SC.Radius;
						iMouseY = (int)((double)ActualPart.Radius2 * Math.Sin(num11)) + ActualPart.MiddleY;
					}
					point.X = iMouseX + base.ClientSize.Width / 2;
					point.Y = -iMouseY + base.ClientSize.Height / 2;
					p.X = point.X + 20;
					p.Y = point.Y + 20;
					Cursor.Position = PointToScreen(point);
					num12 = iMouseX / (float)SC.Radius;
					num14 = iMouseY / (float)SC.Radius;
					// The value is the growth of Z0·SmithMath.R over BeginR, clamped to zero or
					// above and shown in ohms.
					Element.ValueTemp = (double)Element.Z0 * SmithMath.R(num12, num14) - (double)ActualPart.BeginR;
					Element.ValueTemp = Math.Max(0.0, Element.ValueTemp);
					label1.Location = p;
					label1.Text = SmithMath.FloatToString(Element.ValueTemp, 2, "Ω").ToString(CultureInfo.CurrentCulture);
					Refresh();
					SendDataToSchematic(Element.ValueTemp);
				}
				else
				{
					num12 = iMouseX / (float)SC.Radius;
					num14 = iMouseY / (float)SC.Radius;
					Element.ValueTemp = (double)Element.Z0 * SmithMath.R(num12, num14) - (double)ActualPart.BeginR;
					Element.ValueTemp = Math.Max(0.0, Element.ValueTemp);
					point.X = iMouseX + base.ClientSize.Width / 2;
					point.Y = -iMouseY + base.ClientSize.Height / 2;
					Cursor.Position = PointToScreen(point);
				}
			}
		}
		if (ActualPart.ActualElement == 7)
		{
			// The circle here is centred at (-SC.Radius, MiddleY). A start within 4 pixels of the
			// axis lets the pointer slide left from the start as far as x = -SC.Radius.
			num10 = (float)Math.Atan2((double)(ActualPart.BeginYPixels - ActualPart.MiddleY), (double)ActualPart.BeginXPixels + SC.Radius);
			num11 = (float)Math.Atan2((double)(yCordinate - ActualPart.MiddleY), (double)xCordinate + SC.Radius);
			if (num11 < 0.0)
			{
				num11 = 6.2831854820251465 + num11;
			}
			if (num10 < 0.0)
			{
				num10 = 6.2831854820251465 + num10;
			}
			if (yCordinate != iMouseY || xCordinate != iMouseX)
			{
				// The arc limits depend on BeginX's sign and on which side of 3π/2 or π/2 the
				// start angle lies.
				if ((num11 < num10 && num11 > 4.71238898038469 && ActualPart.BeginX > 0f && num10 > 4.71238898038469) || ((num11 < num10 || num11 > 4.71238898038469) && ActualPart.BeginX > 0f && num10 < 4.71238898038469) || (num11 > num10 && num11 < 1.5707963267948966 && ActualPart.BeginX < 0f && num10 < 1.5707963267948966) || ((num11 > num10 || num11 < 1.5707963267948966) && ActualPart.BeginX < 0f && num10 > 1.5707963267948966) || (Math.Abs(ActualPart.BeginYPixels) < 4 && xCordinate < ActualPart.BeginXPixels && xCordinate > -(int)SC.Radius))
				{
					label1.Visible = true;
					if (Math.Abs(ActualPart.BeginYPixels) < 4)
					{
						iMouseX = (int)xCordinate;
						iMouseY = 0;
					}
					else
					{
						iMouseX = (short)((double)ActualPart.Radius2 * Math.Cos(num11)) - (short)SC.Radius;
						iMouseY = (short)((double)ActualPart.Radius2 * Math.Sin(num11)) + (short)ActualPart.MiddleY;
					}
					point.X = iMouseX + base.ClientSize.Width / 2;
					point.Y = -iMouseY + base.ClientSize.Height / 2;
					p.X = point.X + 20;
					p.Y = point.Y - 20;
					Cursor.Position = PointToScreen(point);
					num12 = iMouseX / (float)SC.Radius;
					num14 = iMouseY / (float)SC.Radius;
					// The reciprocal of the SmithMath.G difference against the start, clamped to
					// zero or above, becomes both the displayed ohm value and Impedanz.
					ActualPart.Impedanz = (float)(1.0 / (SmithMath.G(num12, num14) / (double)Element.Z0 - (double)SmithMath.G_(ActualPart.BeginR, ActualPart.BeginX + 0f)));
					double num18 = Math.Max(0f, ActualPart.Impedanz);
					Element.ValueTemp = num18;
					ActualPart.Impedanz = (float)num18;
					label1.Location = p;
					label1.Text = SmithMath.FloatToString(Element.ValueTemp, 2, "Ω").ToString(CultureInfo.CurrentCulture);
					Refresh();
					SendDataToSchematic(Element.ValueTemp);
				}
				else
				{
					// Outside the arc, only the pointer is put back; no value is recomputed.
					point.X = iMouseX + base.ClientSize.Width / 2;
					point.Y = -iMouseY + base.ClientSize.Height / 2;
					Cursor.Position = PointToScreen(point);
				}
			}
		}
		// With Alpha at zero, the pointer is snapped at any angle to a circle of radius Radius2
		// centred at (MiddleX, 0); there is no arc limit here.
		if (ActualPart.ActualElement == 8 && ActualPart.Alpha == 0.0)
		{
			num11 = (float)Math.Atan2(yCordinate, (double)(xCordinate - ActualPart.MiddleX));
			num10 = (float)Math.Atan2((double)ActualPart.BeginYPixels, (double)(ActualPart.BeginXPixels - ActualPart.MiddleX));
			if (yCordinate != iMouseY || xCordinate != iMouseX)
			{
				label1.Visible = true;
				// -j, used as the factor in the length formula below.
				CComplex cComplex = new CComplex(0.0, -1.0);
				CComplex cComplex2 = new CComplex(ActualPart.BeginR, ActualPart.BeginX);
				double lineImp = ActualPart.LineImp;
				iMouseX = (int)((double)ActualPart.Radius2 * Math.Cos(num11)) + ActualPart.MiddleX;
				iMouseY = (int)((double)ActualPart.Radius2 * Math.Sin(num11));
				point.X = iMouseX + base.ClientSize.Width / 2;
				point.Y = -iMouseY + base.ClientSize.Height / 2;
				p.X = point.X + 20;
				p.Y = point.Y;
				Cursor.Position = PointToScreen(point);
				num12 = iMouseX / (float)SC.Radius;
				num14 = iMouseY / (float)SC.Radius;
				ActualPart.Impedanz = (float)((double)Element.Z0 * SmithMath.X(num12, num14) - (double)ActualPart.BeginX);
				CComplex cComplex3 = new CComplex((double)Element.Z0 * SmithMath.R(num12, num14), (double)Element.Z0 * SmithMath.X(num12, num14));
				// From the start impedance, the snapped point's impedance and LineImp this forms
				// -j·LineImp·(start − point)/(point·start − LineImp²), takes CComplex.Catan of it,
				// and divides by 2π. The real part is the value shown in wavelengths.
				Element.ValueTemp = CComplex.real(CComplex.CDiv(CComplex.Catan(CComplex.CMul(cComplex, CComplex.CDiv(CComplex.CMul(CComplex.CSub(cComplex2, cComplex3), lineImp), CComplex.CSub(CComplex.CMul(cComplex3, cComplex2), lineImp * lineImp)))), Math.PI * 2.0));
				label1.Location = p;
				// Adding 0.5 moves a negative result up by half a wavelength, so e.g. -0.1 is
				// shown as 0.4000λ.
				if (Element.ValueTemp < 0.0)
				{
					Element.ValueTemp += 0.5;
				}
				label1.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.0000}λ", Element.ValueTemp);
				Refresh();
				SendDataToSchematic(Element.ValueTemp);
			}
		}
		// Kinds 30 and 9 snap to the same free circle as kind 8, but derive the value from the B
		// difference instead.
		if (ActualPart.ActualElement == 30 || ActualPart.ActualElement == 9)
		{
			num11 = (float)Math.Atan2(yCordinate, (double)(xCordinate - ActualPart.MiddleX));
			num10 = (float)Math.Atan2((double)ActualPart.BeginYPixels, (double)(ActualPart.BeginXPixels - ActualPart.MiddleX));
			if (yCordinate != iMouseY || xCordinate != iMouseX)
			{
				label1.Visible = true;
				iMouseX = (int)((double)ActualPart.Radius2 * Math.Cos(num11)) + ActualPart.MiddleX;
				iMouseY = (int)((double)ActualPart.Radius2 * Math.Sin(num11));
				point.X = iMouseX + base.ClientSize.Width / 2;
				point.Y = -iMouseY + base.ClientSize.Height / 2;
				p.X = point.X + 20;
				p.Y = point.Y;
				Cursor.Position = PointToScreen(point);
				num12 = iMouseX / (float)SC.Radius;
				num14 = iMouseY / (float)SC.Radius;
				double value = SmithMath.B(num12, num14) / (double)Element.Z0 - (double)SmithMath.B_(ActualPart.BeginR, ActualPart.BeginX);
				// A zero difference is replaced by -float.MaxValue, so 1/value is a tiny negative
				// number rather than infinity.
				if (value == 0.0)
				{
					value = -3.4028234663852886E+38;
				}
				if (ActualPart.GetActualElement() == 30)
				{
					// 0.15915494309189535 is 1/(2π), so an Atan2 result in (-π, π] maps to (-0.5,
					// 0.5]; a negative result is then lifted by 0.5, e.g. -0.25 becomes 0.25.
					Element.ValueTemp = 0.15915494309189535 * Math.Atan2(1.0 / value, 0.0 - ActualPart.LineImp);
					if (Element.ValueTemp < 0.0)
					{
						Element.ValueTemp = 0.5 + Element.ValueTemp;
					}
					ActualPart.Impedanz = (float)((double)Element.Z0 * SmithMath.X(num12, num14) - (double)ActualPart.BeginX);
				}
				else
				{
					// For kind 9 the arguments are swapped and LineImp keeps its sign; the
					// negative case is handled by the lift below.
					Element.ValueTemp = 0.15915494309189535 * Math.Atan2(ActualPart.LineImp, 1.0 / value);
				}
				label1.Location = p;
				if (Element.ValueTemp < 0.0)
				{
					Element.ValueTemp += 0.5;
				}
				label1.Text = string.Format(CultureInfo.CurrentCulture, "{0:0.0000}λ", Element.ValueTemp);
				Refresh();
				SendDataToSchematic(Element.ValueTemp);
			}
		}
		// The circle here is centred on the vertical axis at (0, MiddleY).
		if (ActualPart.ActualElement == 20)
		{
			num10 = Math.Atan2((short)ActualPart.BeginYPixels - ActualPart.MiddleY, (short)ActualPart.BeginXPixels);
			num11 = Math.Atan2((short)yCordinate - ActualPart.MiddleY, (double)xCordinate);
			if (num11 < 0.0)
			{
				num11 = 6.283185307179586 + num11;
			}
			if (num10 < 0.0)
			{
				num10 = 6.283185307179586 + num10;
			}
			if (yCordinate != iMouseY || xCordinate != iMouseX)
			{
				// Accepted only while the pointer stays on the same side of the axis as BeginX's
				// sign and strictly between -SC.Radius and SC.Radius in x.
				if (((ActualPart.BeginX >= 0f && yCordinate >= 0) || (ActualPart.BeginX <= 0f && yCordinate <= 0)) && xCordinate < (int)SC.Radius && xCordinate > -(int)SC.Radius)
				{
					// A start with zero BeginX or on the axis slides along the axis instead of the
					// circle.
					if (ActualPart.BeginX == 0f || ActualPart.BeginYPixels == 0)
					{
						iMouseX = (int)xCordinate;
						iMouseY = 0;
					}
					else
					{
						iMouseX = (int)((double)ActualPart.Radius2 * Math.Cos(num11));
						iMouseY = (int)((double)ActualPart.Radius2 * Math.Sin(num11)) + ActualPart.MiddleY;
					}
					Point point9 = default(Point);
					label1.Visible = true;
					point9.X = iMouseX + base.ClientSize.Width / 2;
					point9.Y = -iMouseY + base.ClientSize.Height / 2;
					p.X = point9.X + 20;
					p.Y = point9.Y + 20;
					Cursor.Position = PointToScreen(point9);
					// The square root of CComplex.AbsComplexDiv of the start impedance and the
					// snapped point's impedance is inverted to give the ratio shown as 1:n; e.g. a
					// root of 0.5 is shown as 1:2.000.
					Element.ValueTemp = (float)Math.Sqrt(CComplex.AbsComplexDiv(ActualPart.BeginR, ActualPart.BeginX, (float)((double)Element.Z0 * SmithMath.R((float)iMouseX / SC.Radius, (float)iMouseY / SC.Radius)), (float)((double)Element.Z0 * SmithMath.X((float)iMouseX / SC.Radius, (float)iMouseY / SC.Radius))));
					if (Element.ValueTemp != 0.0)
					{
						Element.ValueTemp = 1.0 / Element.ValueTemp;
					}
					else
					{
						// A zero root would divide by zero, so the ratio is set to the same 10000
						// cap applied just below.
						Element.ValueTemp = 10000.0;
					}
					if (Element.ValueTemp > 10000.0)
					{
						Element.ValueTemp = 10000.0;
					}
					label1.Location = p;
					label1.Text = string.Format(CultureInfo.CurrentCulture, "1:{0:0.000}", Element.ValueTemp);
					Refresh();
					SendDataToSchematic(Element.ValueTemp);
				}
				else
				{
					// Outside the allowed region, the pointer goes back to the last snapped point.
					point.X = iMouseX + base.ClientSize.Width / 2;
					point.Y = -iMouseY + base.ClientSize.Height / 2;
					Cursor.Position = PointToScreen(point);
				}
			}
		}
		// Panning moves the chart 5 pixels per move event in each direction the pointer went,
		// whatever the distance; e.g. a jump from x 100 to x 130 still pans only 5.
		if (SmithGlobals.MouseButtonLeftDown == 1)
		{
			if (iOldMousePosX < e.X)
			{
				SmithGlobals.MoveSmithChart.X += 5;
			}
			else if (iOldMousePosX > e.X)
			{
				SmithGlobals.MoveSmithChart.X -= 5;
			}
			if (iOldMousePosY < e.Y)
			{
				SmithGlobals.MoveSmithChart.Y += 5;
			}
			else if (iOldMousePosY > e.Y)
			{
				SmithGlobals.MoveSmithChart.Y -= 5;
			}
			// The current position is stored so the next event can compare against it.
			iOldMousePosX = e.X;
			iOldMousePosY = e.Y;
			Refresh();
		}
	}
}
