/*
 * Tests of ImageDisplayControl: how it draws an image at a zoom and scroll offset, how zoom-fit
 * and zoom clamping work, the pixel and average readouts in its tooltip, and RGB and Bayer colour.
 * Show puts the control in a form with a 700x540 client area. Load pins a managed byte buffer and
 * passes its pointer, width and height to RefreshDisplay. Raise calls the control's protected
 * event handlers by reflection, which stands in for real mouse input and painting. Paint uses
 * Raise to render the picture box into an off-screen bitmap so that pixels can be sampled.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ImageDisplay;
using Xunit;

namespace Program.Tests
{
    public class ImageDisplayTests
    {
        // The control at its designed size shows 640x480 image pixels at scale 1.
        static ImageDisplayControl Show(Form form)
        {
            var display = new ImageDisplayControl();
            form.ClientSize = new Size(700, 540);
            form.Controls.Add(display);
            form.Show();
            Application.DoEvents();
            return display;
        }

        static unsafe void Load(ImageDisplayControl display, byte[] pixels, int width, int height)
        {
            // The buffer is pinned only while RefreshDisplay runs.
            fixed (byte* p = pixels) display.RefreshDisplay(p, width, height);
        }

        /// <summary>
        /// Single throws unless the control has exactly one PictureBox child.
        /// </summary>
        static PictureBox Box(ImageDisplayControl display) => display.Controls.OfType<PictureBox>().Single();

        /// <summary>
        /// The overload is chosen by the exact runtime type of e. A PaintEventArgs, a
        /// MouseEventArgs or a plain EventArgs therefore reaches OnPaint, the mouse handlers or
        /// OnClick.
        /// </summary>
        static void Raise(Control control, string method, EventArgs e) =>
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });

        // Paints the picture box the way the control draws it on screen.
        static Bitmap Paint(ImageDisplayControl display)
        {
            var box = Box(display);
            // The bitmap matches the picture box's client area, so screen coordinates sampled from
            // it are picture-box coordinates.
            var bitmap = new Bitmap(box.ClientSize.Width, box.ClientSize.Height);
            using (var g = Graphics.FromImage(bitmap))
                Raise(box, "OnPaint", new PaintEventArgs(g, box.ClientRectangle));
            return bitmap;
        }

        [Fact]
        public void Paint_DrawsTheImageAtTheZoomFromTheScrollOffset()
        {
            using (var form = new Form())
            {
                var display = Show(form);
                display.ShowZoomValue = false;
                var pixels = new byte[200 * 150];
                // One bright pixel at x = 30, y = 25 in a row-major buffer 200 bytes wide.
                pixels[25 * 200 + 30] = 255;
                Load(display, pixels, 200, 150);
                display.SetZoomFactor(1);
                Paint(display).Dispose();
                // the zoom centres its 160x120 view on the pixel under the mouse (100.5, 80.5)
                Raise(Box(display), "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 100, 80, 0));
                display.SetZoomFactor(4);

                using (var shot = Paint(display))
                {
                    // The offset is the mouse pixel minus half the view: 100.5 − 160/2 = 20.5 and
                    // 80.5 − 120/2 = 20.5, both read back as 20.
                    Assert.Equal(20, display.GetDisplayOffsetX());
                    Assert.Equal(20, display.GetDisplayOffsetY());
                    // pixel (30, 25) spans 4x4 screen pixels from ((30 - 20 - 0.5) * 4, (25 - 20 - 0.5) * 4)
                    Assert.Equal(255, shot.GetPixel(38, 18).R);
                    Assert.Equal(255, shot.GetPixel(41, 21).R);
                    // Screen pixels 38..41 and 18..21 are bright. Column 37 lies just left of that
                    // block and column 42 just right of it, so both stay dark.
                    Assert.Equal(0, shot.GetPixel(37, 19).R);
                    Assert.Equal(0, shot.GetPixel(42, 19).R);
                }
            }
        }

        [Fact]
        public void ZoomFit_TakesTheSmallerRatio_TriplesTheWidthForRgb_AndZoomIsClamped()
        {
            using (var form = new Form())
            {
                var display = Show(form);
                // For a 1280x480 grey image the view ratios are 640/1280 = 0.5 and 480/480 = 1,
                // and the fit takes the smaller, 0.5.
                Load(display, new byte[1280 * 480], 1280, 480);
                display.SetZoomFit(false);
                Assert.Equal(0.5, display.GetZoomFactor());
                // With the RGB palette, three bytes make one pixel, so the 1280-byte rows are
                // about 427 pixels wide. The ratios become 640/427 ≈ 1.5 and 1, and the fit is
                // 1.0.
                display.SetPalette(ImageDisplayControl.PaletteType.RGB);
                display.SetZoomFit(false);
                Assert.Equal(1.0, display.GetZoomFactor());

                // Zoom is capped at 32 and floored at 0.25. A negative factor is not floored like
                // 0.1 but gives 1.0.
                display.SetZoomFactor(100);
                Assert.Equal(32.0, display.GetZoomFactor());
                display.SetZoomFactor(0.1);
                Assert.Equal(0.25, display.GetZoomFactor());
                display.SetZoomFactor(-1);
                Assert.Equal(1.0, display.GetZoomFactor());
            }
        }

        [Fact]
        public void Click_ShowsThePixelUnderTheMouse_AndADragShowsTheAverage()
        {
            using (var form = new Form())
            {
                var display = Show(form);
                var pixels = new byte[200 * 150];
                // The top-left 100x100 block holds x + y, so each pixel's value can be read off
                // its coordinates.
                for (int y = 0; y < 100; y++)
                    for (int x = 0; x < 100; x++)
                        pixels[y * 200 + x] = (byte)(x + y);
                Load(display, pixels, 200, 150);
                display.SetZoomFactor(1);
                var box = Box(display);
                var tip = (ToolTip)typeof(ImageDisplayControl).GetField("mpImageToolTip", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(display);

                // At zoom 1 the mouse at (21, 11) reads as the pixel centre (21.5, 11.5), whose
                // value is 21 + 11 = 32. A grey image reports that same value for R, G and B.
                Raise(box, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 21, 11, 0));
                Raise(box, "OnClick", EventArgs.Empty);
                Assert.Equal("X: 21.500, Y: 11.500, Value: 32 ( R: 32, G: 32, B: 32)", tip.GetToolTip(box));

                // A left-button press followed by a left-button move marks a rectangle, and the
                // next click reports its average instead of a single pixel.
                Raise(box, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 19, 9, 0));
                Raise(box, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 22, 12, 0));
                Raise(box, "OnClick", EventArgs.Empty);   // pixels 19..22 x 9..12: mean of x + y is 31
                Assert.Equal("Average Value : 31 ( R: 31, G: 31, B: 31)", tip.GetToolTip(box));
            }
        }

        [Fact]
        public void Click_ReadsTheRightRow_WhenTheWidthIsNotAMultipleOfFour()
        {
            using (var form = new Form())
            {
                var display = Show(form);
                // The width of 198 is not a multiple of four. Row 11 therefore starts at byte 11 ×
                // 198 = 2178, not at 2200 as it would if rows were padded to four bytes. The whole
                // image carries x + y here, so reading the wrong row shows up as a wrong value.
                var pixels = new byte[198 * 150];
                for (int y = 0; y < 150; y++)
                    for (int x = 0; x < 198; x++)
                        pixels[y * 198 + x] = (byte)(x + y);
                Load(display, pixels, 198, 150);
                display.SetZoomFactor(1);
                var box = Box(display);
                var tip = (ToolTip)typeof(ImageDisplayControl).GetField("mpImageToolTip", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(display);

                Raise(box, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 21, 11, 0));
                Raise(box, "OnClick", EventArgs.Empty);
                Assert.Equal("X: 21.500, Y: 11.500, Value: 32 ( R: 32, G: 32, B: 32)", tip.GetToolTip(box));

                Raise(box, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 19, 9, 0));
                Raise(box, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 22, 12, 0));
                Raise(box, "OnClick", EventArgs.Empty);   // pixels 19..22 x 9..12: mean of x + y is 31
                Assert.Equal("Average Value : 31 ( R: 31, G: 31, B: 31)", tip.GetToolTip(box));
            }
        }

        [Fact]
        public void RgbAndBayerSelectionsAreDrawnInColour()
        {
            using (var form = new Form())
            {
                var display = Show(form);
                display.ShowZoomValue = false;
                // RGB: two pixels side by side, red then blue
                Load(display, new byte[] { 255, 0, 0, 0, 0, 255 }, 6, 1);
                display.SetPalette(ImageDisplayControl.PaletteType.RGB);
                display.SetZoomFactor(8);
                using (var shot = Paint(display))
                {
                    // At zoom 8, screen x = 2 falls in the first image pixel and x = 10 in the
                    // second.
                    Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), shot.GetPixel(2, 1).ToArgb());
                    Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), shot.GetPixel(10, 1).ToArgb());
                }
                // Bayer: one 2x2 cell R G / G B gives one colour for its four pixels
                Load(display, new byte[] { 200, 100, 50, 30 }, 2, 2);
                display.SetPalette(ImageDisplayControl.PaletteType.BayerConversion);
                display.SetZoomFactor(8);
                using (var shot = Paint(display))
                    Assert.Equal(Color.FromArgb(200, 75, 30).ToArgb(), shot.GetPixel(10, 10).ToArgb());
            }
        }
    }
}
