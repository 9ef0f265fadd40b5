using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using ProcessGui;
using UtilitiesGui;
// using Utilities; (no such namespace: nothing of it is used here)

namespace Viewer3d
{
    /// <summary>
    /// Class Viewer3dCommand
    /// </summary>
    public class DrawForegroundImageCommand : Viewer3dCommandBase
    {
        #region Attributes
        //---------------------------------------------------------------------
        private System.Drawing.Bitmap mpBitmap;

        #endregion Attributes

        #region Constructors and Destructors

        //---------------------------------------------------------------------
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="ppBitmap">The bitmap this viewer will display</param>
        public DrawForegroundImageCommand(Bitmap ppBitmap)
            : base(false)
        {
            try
            {
                // The bitmap is copied, so the flip below never alters the caller's image.
                mpBitmap = new Bitmap(ppBitmap);
                // Rotate180FlipX flips rows top to bottom. Doing it once here leaves only resizing
                // for each frame.
                mpBitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
            }
            catch (Exception)
            {
                base.Dispose(true);

                throw;
            }
        }
        #endregion Constructors and Destructors

        #region Public Methods
        //---------------------------------------------------------------------
        /// <summary>
        /// Execute the command
        /// </summary>
        /// <param name="ppPainter">the painter which will execute the commands</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool ExecuteCommand(ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter, Viewer3dMouseManagerBase ppMouseManager, Viewer3dCache ppCache)
        {
            Bitmap aBitmap;

            float ScaleX;
            float ScaleY;

            // The third and fourth ints of the viewport block, at byte offsets 8 and 12, are used
            // as width and height.
            int large = *(int*)(((IntPtr)ppPainter.GetViewport() + 8).ToPointer());
            int haut = *(int*)(((IntPtr)ppPainter.GetViewport() + 12).ToPointer());

            // Each ratio is viewport size over image size, so a large image shrinks and a small one
            // grows. For example, a 2000 px wide image in a 1000 px viewport gives 0.5.
            ScaleX = (float)large / mpBitmap.Width;

            ScaleY = (float)haut / mpBitmap.Height;

            int lNewHeight;
            int lNewWidth;

            // The smaller ratio scales both sides, keeping the aspect ratio. For example,
            // 2000x1000 in 1000x800 gives X 0.5 and Y 0.8, so the result is 1000x500.
            if (ScaleX > ScaleY)
            {
                lNewHeight = (int)(mpBitmap.Height * ScaleY);
                lNewWidth = (int)(mpBitmap.Width * ScaleY);
            }
            else
            {
                lNewHeight = (int)(mpBitmap.Height * ScaleX);
                lNewWidth = (int)(mpBitmap.Width * ScaleX);
            }

            aBitmap = new Bitmap(mpBitmap, lNewWidth, lNewHeight);

            System.Drawing.Imaging.BitmapData lData;

            byte* lImageData;
            Rectangle lRect = new Rectangle(0, 0, aBitmap.Width, aBitmap.Height);

            // Format32bppArgb gives 4 bytes per pixel. lImageData is valid only until UnlockBits.
            lData = aBitmap.LockBits(lRect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            lImageData = (byte*)lData.Scan0.ToPointer();

            int lX;
            int lY;

            // The image is centred. For example, 500 high in an 800 viewport gives lY 150.
            // Negative offsets are clamped to 0.
            lX = (int)((large - aBitmap.Width) * 0.5);
            if (lX < 0) lX = 0;
            lY = (int)((haut - aBitmap.Height) * 0.5);
            if (lY < 0) lY = 0;
            ppPainter.DrawBitmap(lImageData, lX, lY, aBitmap.Width, aBitmap.Height);

            // Unlocks only after DrawBitmap has read the pixels.
            aBitmap.UnlockBits(lData);
            aBitmap.Dispose();

            return (true);
        }

        #endregion Public Methods
    }
}
