/*
 * Takes both cameras' laser statistics and laser pixel lists from the attached process and draws
 * them. UpdateResults sums each camera's counts for the shared statistics, turns them into
 * per-camera shares for the meters, fetches both pixel lists and invalidates three picture boxes.
 * The laser-lines Paint handler then reads those pixel lists, scaling each camera's image into one
 * half of the box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImageProcessingHandyScanGui
{
    public partial class ImageProcessingHandyScanGuiSensorConfigurationControl
    {
        // update the results: laser statistics and laser lines of both cameras
        public unsafe void UpdateResults()
        {
            int reliable1, underExposed1, saturated1, undetected1;
            int reliable2, underExposed2, saturated2, undetected2;

            if (this.mpProcess == null)
            {
                return;
            }

            // the statistics of each camera
            this.mpProcess->GetLaserStatistics(0, &reliable1, &underExposed1, &saturated1, &undetected1);
            this.mpProcess->GetLaserStatistics(1, &reliable2, &underExposed2, &saturated2, &undetected2);
            // The overall statistics add both cameras' counts, so they treat the two cameras as
            // one set of points.
            this.UpdateStatistics(reliable1 + reliable2, underExposed1 + underExposed2, saturated1 + saturated2, undetected1 + undetected2);

            // the meters show each camera's share of points (no point at all: nothing detected)
            float total1 = (float)(reliable1 + underExposed1 + saturated1 + undetected1);
            float total2 = (float)(reliable2 + underExposed2 + saturated2 + undetected2);
            // Dividing an int by the float total gives a fraction: 30 reliable out of 50 points
            // gives 0.6.
            this.mReliableStatistic1 = (total1 > 0) ? reliable1 / total1 : 0.0f;
            this.mUnderExposedStatistic1 = (total1 > 0) ? underExposed1 / total1 : 0.0f;
            this.mSaturatedStatistic1 = (total1 > 0) ? saturated1 / total1 : 0.0f;
            // With no points at all, the meter shows the whole camera as undetected (1.0) and
            // every other share as 0.
            this.mUndetectedStatistc1 = (total1 > 0) ? undetected1 / total1 : 1.0f;
            this.mReliableStatistic2 = (total2 > 0) ? reliable2 / total2 : 0.0f;
            this.mUnderExposedStatistic2 = (total2 > 0) ? underExposed2 / total2 : 0.0f;
            this.mSaturatedStatistic2 = (total2 > 0) ? saturated2 / total2 : 0.0f;
            this.mUndetectedStatistc2 = (total2 > 0) ? undetected2 / total2 : 1.0f;

            // the laser lines of each camera
            this.mpProcess->GetPixelList(0, this.mpPixelListCamera0);
            this.mpProcess->GetPixelList(1, this.mpPixelListCamera1);

            // results came: the sensor is triggered
            this.mProcessDoneCount = 0;
            // Clearing mPressSensorTrigger stops the trigger prompt from being drawn on the next
            // paint.
            this.mPressSensorTrigger = false;

            // draw the meters and the laser lines
            this.mpReliableMeterPictureBox.Invalidate();
            this.mpDetectedMeterPictureBox.Invalidate();
            this.mpLaserLinesPictureBox.Invalidate();
        }

        // draw the laser lines: camera #0 on the left half, camera #1 on the right half,
        // each point in the color of its kind (as in the reliable meter), then the messages
        private unsafe void mpLaserLinesPictureBox_Paint(object sender, PaintEventArgs e)
        {
            Graphics mygraphics = e.Graphics;
            // Indexed by the pixel's type, in the same order as the shown flags below: 0 is
            // under-exposed, 1 is reliable and 2 is saturated.
            Color[] colors = { Color.Gray, Color.Yellow, Color.Red };
            bool[] shown = { this.mShowUnderExposedLaserPoints, this.mShowReliableLaserPoints, this.mShowSaturatedLaserPoints };
            // The width is halved as an int before the cast, so a 641-pixel box gives 320.
            float halfWidth = (float)(this.mpLaserLinesPictureBox.ClientSize.Width / 2);

            for (int camera = 0; camera < 2; camera++)
            {
                // mpPixelList is reused as the current camera's list during this paint.
                this.mpPixelList = (camera == 0) ? this.mpPixelListCamera0 : this.mpPixelListCamera1;
                // An empty pixel list is skipped, which also keeps the scales below from dividing
                // by zero.
                if (this.mpPixelList->GetWidth() == 0 || this.mpPixelList->GetHeight() == 0)
                {
                    continue;
                }

                // For example, a half width of 320 and a list width of 640 give 0.5 per pixel.
                float scaleX = halfWidth / this.mpPixelList->GetWidth();
                float scaleY = (float)this.mpLaserLinesPictureBox.ClientSize.Height / this.mpPixelList->GetHeight();
                for (int line = 0; line < this.mpPixelList->GetLineCount(); line++)
                {
                    // Only the pixels of lines flagged as detected are drawn.
                    if (!this.mpPixelList->mLineCoordinates[line].mIsDetected)
                    {
                        continue;
                    }
                    for (int i = 0; i < this.mpPixelList->GetPixelCount(line); i++)
                    {
                        PixelList.Pixel pixel = this.mpPixelList->GetPixel(line, i);
                        if (shown[pixel.type])
                        {
                            this.mpBrush.Color = colors[pixel.type];
                            // Camera 1 is shifted right by one half width. Each dot is at least 1
                            // by 1, so pixels stay visible when the image is shrunk.
                            mygraphics.FillRectangle(this.mpBrush, camera * halfWidth + pixel.x * scaleX, pixel.y * scaleY, Math.Max(scaleX, 1.0f), Math.Max(scaleY, 1.0f));
                        }
                    }
                }
            }

            // messages
            this.mpBrush.Color = Color.White;
            if (this.mPressSensorTrigger)
            {
                mygraphics.DrawString(this.mpResourceManager.GetString("SensorConfigurationControlPressSensorTrigger"), this.mpFontTitlePictureBox, this.mpBrush, 8, 8);
            }
            if (this.mOptimizingParameters)
            {
                // This message sits 24 pixels above the bottom edge, apart from the trigger prompt
                // at the top left.
                mygraphics.DrawString(this.mpResourceManager.GetString("SensorConfigurationControlOptimizingParameters"), this.mpFontPictureBox, this.mpBrush, 8, (float)(this.mpLaserLinesPictureBox.ClientSize.Height - 24));
            }
        }
    }
}
