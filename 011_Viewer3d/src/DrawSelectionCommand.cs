/*
 * Draws the active rectangle selection as a bitmap the size of the viewport. When the wrapper
 * reports an active selection, the bitmap is built for the viewport size, flipped vertically to
 * match the painter's orientation, locked as 32-bit ARGB and passed to the painter. Unlike the
 * brush command, it holds no native buffer.
 */
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;

namespace Viewer3d
{
    public partial class DrawSelectionCommand : Viewer3dCommandBase
    {
        private Selection2dWrapper mpSelectionWrapper;
        private Bitmap mpBitmap;

        /// <summary>
        /// Constructor
        /// </summary>
        public DrawSelectionCommand(Selection2dWrapper ppSelectionWrapper)
            : base(false)
        {
            mpSelectionWrapper = ppSelectionWrapper;
            mpBitmap = null;

        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override unsafe bool ExecuteCommand(ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter, Viewer3dMouseManagerBase ppMouseManager, Viewer3dCache ppCache)
        {
            if (mpSelectionWrapper.IsSelectionActive())
            {
                float lSelectionWidth, lSelectionHeight;
                int selectionWidth, selectionHeight;
                BitmapData lBitmapData;
                byte* lpPixels;
                Rectangle lBounds;

                // Get the Viewport dimensions off the painter
                lSelectionWidth = ppPainter.GetViewport()[2];
                lSelectionHeight = ppPainter.GetViewport()[3];
                // The truncating casts turn a 640.9-pixel viewport edge into 640.
                selectionHeight = (int)lSelectionHeight;
                selectionWidth = (int)lSelectionWidth;

                CreateSelectionBitmap(selectionWidth, selectionHeight);

                // Flip the bitmap to match the painter orientation
                mpBitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
                lBounds = new Rectangle(0, 0, selectionWidth, selectionHeight);
                // Locks the whole viewport-sized rectangle; the pixel pointer is valid only until
                // UnlockBits below.
                lBitmapData = mpBitmap.LockBits(lBounds, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                lpPixels = (byte*)lBitmapData.Scan0.ToPointer();
                ppPainter.DrawBitmap(lpPixels, 0, 0, selectionWidth, selectionHeight);
                mpBitmap.UnlockBits(lBitmapData);
            }
            // Returns true even when there is no active selection, so drawing nothing is not
            // treated as a failure.
            return true;
        }
    }
}
