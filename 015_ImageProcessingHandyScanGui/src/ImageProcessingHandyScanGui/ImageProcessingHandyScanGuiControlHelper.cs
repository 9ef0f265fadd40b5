/*
 * Static helpers that draw detection results onto a Graphics surface. Each one takes a point or
 * ellipse in image coordinates, subtracts the integer offset to move it into the drawing's frame,
 * and draws a marker with the given pen or brush. The methods share no state and can be called in
 * any order.
 */
using System;
using System.Drawing;
using tvmet;
using HandyScan;

namespace ImageProcessingHandyScanGui
{
	public class ImageProcessingHandyScanGuiControlHelper
	{
		#region static Helpers
		/// <summary>
		/// Draws a 12-unit circle with a cross inside. The circle's left edge is at x-6.5 and its
		/// radius is 6, so its centre is at x-0.5. The two 6-unit cross lines (from +2.5 to -3.5)
		/// have the same midpoint.
		/// </summary>
		public static unsafe void DrawSet2dPoint(System.Drawing.Graphics prGraphics, p* prPoint, int pOffsetX, int pOffsetY, System.Drawing.Pen ppPen)
		{
			float OffsetX;
			float OffsetY;

			OffsetX = (float)pOffsetX;
			OffsetY = (float)pOffsetY;

			// Set square ..
			// ... draw ellipse
			prGraphics.DrawEllipse(ppPen, (float)(prPoint->x - OffsetX) - 6.5f, (float)(prPoint->y - OffsetY) - 6.5f, 12, 12);

			// ... draw top line
			prGraphics.DrawLine(ppPen, (float)(prPoint->x - OffsetX) - 0.5f, (float)(prPoint->y - OffsetY) + 2.5f, (float)(prPoint->x - OffsetX) - 0.5f, (float)(prPoint->y - OffsetY) - 3.5f);
			// ... draw left line
			prGraphics.DrawLine(ppPen, (float)((float)(prPoint->x - OffsetX) + 2.5f), (float)((float)(prPoint->y - OffsetY) - 0.5f), (float)((float)(prPoint->x - OffsetX) - 3.5f), (float)((float)(prPoint->y - OffsetY) - 0.5f));
		}

		/// <summary>
		/// Fills a 0.25-unit dot whose corner sits at -0.625, which again puts its centre at -0.5
		/// from the point.
		/// </summary>
		public static unsafe void DrawSet2dPointFill(System.Drawing.Graphics prGraphics, p* prPoint, int pOffsetX, int pOffsetY, System.Drawing.SolidBrush ppBrush)
		{
			prGraphics.FillEllipse(ppBrush, ((float)(prPoint->x - (float)pOffsetX) - 0.5f) - ((float)0.125), ((float)(prPoint->y - (float)pOffsetY) - 0.5f) - ((float)0.125), 0.25f, 0.25f);
		}

		/// <summary>
		/// A smaller form of the set marker: a 1-unit circle and a 0.2-unit cross, both centred at
		/// (x-0.5, y-0.5).
		/// </summary>
		public static unsafe void DrawCurve2dPoint(System.Drawing.Graphics prGraphics, p* prPoint, int pOffsetX, int pOffsetY, System.Drawing.Pen ppPen)
		{
			float OffsetX;
			float OffsetY;

			OffsetX = (float)pOffsetX;
			OffsetY = (float)pOffsetY;

			// Set square ..
			// ... draw ellipse
			prGraphics.DrawEllipse(ppPen, (float)(prPoint->x - OffsetX) - 1f, (float)(prPoint->y - OffsetY) - 1f, 1f, 1f);

			// ... draw top line
			prGraphics.DrawLine(ppPen, (float)(prPoint->x - OffsetX) - 0.5f, (float)(prPoint->y - OffsetY) - 0.6f, (float)(prPoint->x - OffsetX) - 0.5f, (float)(prPoint->y - OffsetY) - 0.4f);
			// ... draw left line
			prGraphics.DrawLine(ppPen, (float)((float)(prPoint->x - OffsetX) - 0.6f), (float)((float)(prPoint->y - OffsetY) - 0.5f), (float)((float)(prPoint->x - OffsetX) - 0.4f), (float)((float)(prPoint->y - OffsetY) - 0.5f));
		}


		public static unsafe void DrawEllipse(System.Drawing.Graphics ppGraphics, Ellipse* ppEllipse, int pOffsetX, int pOffsetY,
										System.Drawing.Pen ppPen)
		{
			float a;
			float b;
			float phi;
			float OffsetX;
			float OffsetY;

			a		= (float)ppEllipse->_extX;
			b		= (float)ppEllipse->_extY;
			phi		= (float)ppEllipse->_angle;
			OffsetX = (float)((float)ppEllipse->_x - pOffsetX);
			OffsetY = (float)((float)ppEllipse->_y - pOffsetY);

			// There are 41 samples, with w running from 0 to exactly 2π, so the 40 segments end
			// where they began and close the outline.
			const int max = 41;

			float last_x = 0;
			float last_y = 0;

			for (uint i = 0; i < max; i++)
			{
				float w			= (float)i / ((float)max - 1f) * (float)Math.PI * 2f;
				float dx		= (float)(Math.Cos((double)w) * (double)a);
				float dy		= (float)(Math.Sin((double)w) * (double)b);
				// Rotates the half-axis vector by phi and adds the shifted centre. For example,
				// phi=0, b=5, i=10 gives w=π/2, dx≈0, dy=5, which lands 5 units below the centre.
				float cur_x		= (float)(Math.Cos((double)phi) * (double)dx + (double)OffsetX + (double)Math.Sin((double)phi) * (double)dy);
				float cur_y		= (float)(Math.Cos((double)phi) * (double)dy + (double)OffsetY - (double)Math.Sin((double)phi) * (double)dx);

				// The first sample only seeds last_x and last_y. Each later sample draws a line
				// from the previous one, shifted by half a pixel like the point markers.
				if (i > 0)
				{
					ppGraphics.DrawLine(ppPen, (float)((double)(last_x) - 0.5), (float)((double)(last_y) - 0.5), (float)((double)(cur_x) - 0.5), (float)((double)(cur_y) - 0.5));
				}

				last_x = cur_x;
				last_y = cur_y;
			}
		}

		/// <summary>
		/// Unlike the other markers, this 6-unit disc is centred exactly on the shifted point, with
		/// no half-pixel shift.
		/// </summary>
		public static unsafe void FillEllipse(System.Drawing.Graphics prGraphics, p* prPoint, int pOffsetX, int pOffsetY, System.Drawing.SolidBrush ppBrush)
		{
			prGraphics.FillEllipse(ppBrush, (float)(prPoint->x - pOffsetX) - 3f, (float)(prPoint->y - pOffsetY) - 3f, 6f, 6f);
		}
		#endregion
	}
}
