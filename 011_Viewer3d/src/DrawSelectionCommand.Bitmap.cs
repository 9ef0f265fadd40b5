using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Viewer3d
{
    public partial class DrawSelectionCommand
    {
        /// <summary>
        /// Draws the selection outline on a transparent bitmap of the viewport's size: the path
        /// so far, and for a free form the segment to the pointer.
        /// </summary>
        private void CreateSelectionBitmap(int pWidth, int pHeight)
        {
            if ((mpBitmap == null) || (mpBitmap.Width != pWidth) || (mpBitmap.Height != pHeight))
            {
                if (mpBitmap != null)
                {
                    mpBitmap.Dispose();
                }
                mpBitmap = new Bitmap(pWidth, pHeight, PixelFormat.Format32bppArgb);
            }
            using (Graphics lGraphics = Graphics.FromImage(mpBitmap))
            {
                lGraphics.Clear(Color.Transparent);
                GraphicsPath lPath = mpSelectionWrapper.GetGraphicPath();
                if (lPath.PointCount > 0)
                {
                    lGraphics.DrawPath(Pens.White, lPath);
                    if (mpSelectionWrapper.GetSelectionMode() == SelectionMode.FreeForm)
                    {
                        lGraphics.DrawLine(Pens.White, mpSelectionWrapper.GetLastGraphicPathPoint(), mpSelectionWrapper.GetMousePoint());
                    }
                }
            }
        }
    }

    public partial class DrawBrushSelectionCommand
    {
        /// <summary>
        /// Draws the brush stroke on a transparent bitmap of the viewport's size: the path drawn
        /// with a pen as wide as the brush (its ratio of the viewport height).
        /// </summary>
        private void CreateSelectionBitmap(int pWidth, int pHeight)
        {
            if ((mpBitmap == null) || (mpBitmap.Width != pWidth) || (mpBitmap.Height != pHeight))
            {
                if (mpBitmap != null)
                {
                    mpBitmap.Dispose();
                }
                mpBitmap = new Bitmap(pWidth, pHeight, PixelFormat.Format32bppArgb);
            }
            GraphicsPath lPath = mpSelectionWrapper.GetGraphicPath();
            mPointsInPreviousSelectionPath = lPath.PointCount;
            using (Graphics lGraphics = Graphics.FromImage(mpBitmap))
            using (Pen lBrush = new Pen(Color.FromArgb(128, Color.White), Math.Max(1.0f, mpSelectionWrapper.GetBrushRatio() * pHeight)))
            {
                lBrush.StartCap = LineCap.Round;
                lBrush.EndCap = LineCap.Round;
                lBrush.LineJoin = LineJoin.Round;
                lGraphics.Clear(Color.Transparent);
                if (lPath.PointCount > 0)
                {
                    lGraphics.DrawPath(lBrush, lPath);
                }
            }
        }
    }
}
