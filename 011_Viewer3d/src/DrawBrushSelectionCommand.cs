/*
 * Draws the active brush selection as a bitmap covering the viewport and holds a native brush
 * image buffer. ExecuteCommand sizes the bitmap from the painter's viewport, flips it vertically,
 * locks its pixels and hands them to the painter. Nothing is drawn while no selection is active.
 * Dispose frees the native buffer through ReleaseBrushImage before the base class disposes.
 */
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;

namespace Viewer3d
{
    /// <summary>
    /// Draws the current brush selection
    /// </summary>
    public partial class DrawBrushSelectionCommand : Viewer3dCommandBase
    {
        private Selection2dWrapper mpSelectionWrapper;
        private Bitmap mpBitmap;
        /// <summary>
        /// Native buffer freed with Module1.delete; null means nothing is held.
        /// </summary>
        private unsafe byte* mpBrushImage;
        private int mPointsInPreviousSelectionPath;

        /// <summary>
        /// Constructor
        /// </summary>
        public DrawBrushSelectionCommand(Selection2dWrapper ppSelectionWrapper)
            : base(false)
        {
            mpSelectionWrapper = ppSelectionWrapper;
            mpBitmap = null;

        }
        private static float sSmallBrushRatio = 0.015f;

        private static float sMediumBrushRatio = 0.03f;

        private static float sLargeBrushRatio = 0.06f;

        /// <summary>
        /// Releases the native brush image
        /// </summary>
        private unsafe void ReleaseBrushImage()
        {
            // The field is set to null after the delete, so a second call does nothing and
            // repeated Dispose calls never free the buffer twice.
            byte* lpBrushImage = mpBrushImage;
            if (lpBrushImage != null)
            {
                Module1.delete((void*)lpBrushImage);
                mpBrushImage = null;
            }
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
                // The casts truncate the float viewport size, so a width of 800.7 becomes 800
                // pixels.
                selectionHeight = (int)lSelectionHeight;
                selectionWidth = (int)lSelectionWidth;

                CreateSelectionBitmap(selectionWidth, selectionHeight);

                // Flip the bitmap to match the painter orientation
                mpBitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
                lBounds = new Rectangle(0, 0, selectionWidth, selectionHeight);
                // The pixel pointer from Scan0 stays valid only until UnlockBits, so DrawBitmap
                // must be done with it before the bitmap is unlocked.
                lBitmapData = mpBitmap.LockBits(lBounds, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                lpPixels = (byte*)lBitmapData.Scan0.ToPointer();
                ppPainter.DrawBitmap(lpPixels, 0, 0, selectionWidth, selectionHeight);
                mpBitmap.UnlockBits(lBitmapData);
            }
            // True is returned whether or not a selection was drawn.
            return true;
        }

        /// <summary>
        /// Dispose method.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool pAlsoDisposeUnmanagedResources)
        {
            if (pAlsoDisposeUnmanagedResources)
            {
                try
                {
                    // base.Dispose runs in the finally block, so the base class is disposed even
                    // if releasing the native buffer throws. The false path leaves the buffer
                    // untouched.
                    ReleaseBrushImage();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
