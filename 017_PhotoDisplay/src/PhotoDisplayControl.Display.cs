using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace PhotoDisplay
{
    public partial class PhotoDisplayControl
    {
        /// <summary>
        /// Display a new image based on pointer to pixel array
        /// </summary>
        /// <param name="ppPixelArray">One gray level byte per pixel, row after row</param>
        /// <param name="pWidth">The width of the picture</param>
        /// <param name="pHeight">The height of the picture</param>
        /// <param name="ppImageName">The name shown when ShowImageName is set</param>
        public unsafe void DisplayImage(void* ppPixelArray, int pWidth, int pHeight, String ppImageName)
        {
            // An indexed bitmap, so contrast and brightness only change its palette
            Bitmap lBitmap = new Bitmap(pWidth, pHeight, PixelFormat.Format8bppIndexed);
            BitmapData lBitmapData = lBitmap.LockBits(new Rectangle(0, 0, pWidth, pHeight), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
            for (int lRow = 0; lRow < pHeight; lRow++)
            {
                // Bitmap rows are padded to the stride, the pixel array rows are not
                Buffer.MemoryCopy((byte*)ppPixelArray + (long)lRow * pWidth,
                                  (byte*)lBitmapData.Scan0 + (long)lRow * lBitmapData.Stride,
                                  lBitmapData.Stride, pWidth);
            }
            lBitmap.UnlockBits(lBitmapData);

            DisplayImage(lBitmap, ppImageName);
            lBitmap.Dispose();
        }

        /// <summary>
        /// Display a new image base on a bitmap
        /// </summary>
        /// <param name="ppBitmapImage">A system.drawing.bitmap of the image to display </param>
        /// <param name="ppImageName">The name shown when ShowImageName is set</param>
        public void DisplayImage(Bitmap ppBitmapImage, String ppImageName)
        {
            // Need mutual exclusion to change the image.
            Lock();

            if (mpBitmap != null)
            {
                mpBitmap.Dispose();
            }
            if (mpSubSampleBitmap != null)
            {
                mpSubSampleBitmap.Dispose();
                mpSubSampleBitmap = null;
            }

            // Keep a copy: the caller disposes the bitmap it passes
            mpBitmap = ppBitmapImage.Clone(new Rectangle(0, 0, ppBitmapImage.Width, ppBitmapImage.Height), ppBitmapImage.PixelFormat);
            if (mpBitmap.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                // Gray levels through the current contrast and brightness
                mpBitmap.Palette = mpGrayScalePalette;
            }
            mpImageName = ppImageName;
            mpPhotoDimension = new Size(mpBitmap.Width, mpBitmap.Height);
            mpImageSize = mpBitmap.Width + " x " + mpBitmap.Height;

            if (mShowBackgroundImage == true)
            {
                mpPictureBox.BackgroundImage = (Image)mpImageManager.GetObject("BackgroundImage");
            }

            // All done, release the mutex
            Unlock();

            // The zoom bounds depend on the image size
            CalculateMinMaxZoom();
            if (mAutoZoomFit == true)
            {
                SetZoom(-1, -1, -1);
            }
            else
            {
                RefreshZoomAndPosition();
                mpPictureBox.Refresh();
            }
        }

        /// <summary>
        /// Show the pixel under the mouse and the caller's text in the tool tip
        /// </summary>
        private unsafe void ShowImageToolTip()
        {
            // The caller may add its text and change how long the tip stays
            int lAutoPopDelay = mpImageToolTip.AutoPopDelay;
            String lCallerText = raise_ToolTipNeeded(&lAutoPopDelay);

            String lText = "";
            Lock();
            if (mMouseOver == true)
            {
                if (mShowPixelCoordinate == true)
                {
                    lText += String.Format(mpResourceManager.GetString("ToolTipPixelCoordinate"), mpUnderMouseX, mpUnderMouseY, mpImageSize) + "\n";
                }
                if (mShowRGBValue == true)
                {
                    lText += String.Format(mpResourceManager.GetString("ToolTipRGBValue"), mpRGBUnderMouse) + "\n";
                }
                if (mShowGrayLevel == true)
                {
                    lText += String.Format(mpResourceManager.GetString("ToolTipGrayLevel"), mpGrayUnderMouse) + "\n";
                }
            }
            Unlock();

            if (String.IsNullOrEmpty(lCallerText) == false)
            {
                lText += lCallerText;
            }
            lText = lText.TrimEnd('\n');

            if (lText.Length > 0)
            {
                mpImageToolTip.AutoPopDelay = lAutoPopDelay;
                mpImageToolTip.SetToolTip(mpPictureBox, lText);
            }
        }

        /// <summary>
        /// Apply the contrast of the selected menu item
        /// </summary>
        internal void ContrastToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // Tag holds the contrast as a boxed double
            ToolStripMenuItem lItem = sender as ToolStripMenuItem;
            double lContrast = (double)lItem.Tag;
            Contrast = (float)lContrast;

            // The top item shows the value in use
            lItem.OwnerItem.Text = mpResourceManager.GetString("MenuConstrast") + " - " + lContrast.ToString("0%");
        }

        /// <summary>
        /// Apply the brightness of the selected menu item
        /// </summary>
        internal void BrightnessToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            ToolStripMenuItem lItem = sender as ToolStripMenuItem;
            double lBrightness = (double)lItem.Tag;
            Brightness = (float)lBrightness;

            lItem.OwnerItem.Text = mpResourceManager.GetString("MenuBrightness") + " - " + lBrightness.ToString("0%");
        }
    }
}
