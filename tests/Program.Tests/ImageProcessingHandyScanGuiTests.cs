/*
 * Checks the image-processing plug-in: created by name, showing a process's parameters, writing
 * edits back, drawing detection results over the camera image, and reporting laser statistics in
 * its sensor-configuration control. Each process is made with ImageProcessingHandyScan.@new and
 * set up through its pointer fields, or through the managed state from Native.Of. Attach attaches
 * the process to the plug-in before its control is added to a shown form. Results arrive when a
 * test calls process->Notify, and the assertions read the controls right after it. Paint runs a
 * private paint handler into a bitmap and counts pixels that exactly match one colour.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using HandyScan;
using ProcessGui;
using Xunit;
using Gui = ImageProcessingHandyScanGui.ImageProcessingHandyScanGui;

namespace Program.Tests
{
    public unsafe class ImageProcessingHandyScanGuiTests
    {
        /// <summary>
        /// Searches all descendants and takes the first control with that name. It throws if none
        /// is found, or on the cast if the type differs.
        /// </summary>
        static T Get<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        // Runs a control's private Paint handler into a bitmap and counts the pixels of one colour.
        static int Paint(Control owner, string handler, Control painted, Color color)
        {
            // A new bitmap starts fully transparent. Untouched pixels therefore never match an
            // opaque colour, and only drawn pixels are counted.
            using (var bitmap = new Bitmap(painted.Width, painted.Height))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    // The handler is found by name alone and invoked with the painted control as
                    // sender and a clip rectangle covering that whole control.
                    owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(owner, new object[] { painted, new PaintEventArgs(graphics, new Rectangle(Point.Empty, painted.Size)) });
                }
                int count = 0;
                for (int x = 0; x < bitmap.Width; x++)
                    for (int y = 0; y < bitmap.Height; y++)
                        if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb()) count++;
                return count;
            }
        }

        // The plug-in as the host gets it, attached to a new stand-in process, its control shown in a form.
        static Gui Attach(ImageProcessingHandyScan* process, Form form)
        {
            // The cast throws if the factory returns any other type.
            var gui = (Gui)ImageProcessingGuiBase.CreateObject("ImageProcessingHandyScanGui");
            gui.AttachProcess(process);
            form.Controls.Add(gui.GetControl());
            form.Size = new Size(960, 640);
            form.Show();
            Application.DoEvents();
            return gui;
        }

        [Fact]
        public void CreateObjectLoadsThePlugInWithItsControls()
        {
            using (ImageProcessingGuiBase gui = ImageProcessingGuiBase.CreateObject("ImageProcessingHandyScanGui"))
            {
                Assert.IsType<Gui>(gui);
                Assert.Equal("Parameters", Get<Control>(gui.GetControl(), "mpParametersExpndo").Text);
                Assert.Equal("Laser Lines", Get<GroupBox>(gui.GetSensorConfigurationControl(), "mpLaserLinesGroupBox").Text);
                // Pointers cannot be boxed, so null is tested with == rather than Assert.Null.
                Assert.True(gui.GetProcess() == null);
            }
        }

        [Fact]
        public void ControlShowsTheProcessParameters()
        {
            // The verbatim @ is needed because new is a C# keyword.
            ImageProcessingHandyScan* process = ImageProcessingHandyScan.@new();
            process->detectionParameters.detectionThreshold = 40;
            process->detectionParameters.pointDiameter = 1.5;
            process->curveSurfaceWidth = 3;
            // With the calibrated active region, the left bound's up-down control is shown
            // disabled. Left 100 is deliberately greater than right 20.
            process->activeRegion = ImageProcessingHandyScan.ActiveZoneType.Type.Calibrated;
            process->activeRegionLeft = 100;
            process->activeRegionRight = 20;
            // A manual inactive region enables its bottom bound.
            process->inactiveRegion = ImageProcessingHandyScan.InactiveZoneType.Type.Manual;
            process->inactiveRegionBottom = 300;
            process->fileEmulationMode = true;
            // The path text box shows only the directory part, up to and including the last '/'.
            process->sourceFilename = "/data/run/scan";
            using (var form = new Form())
            using (Gui gui = Attach(process, form))
            {
                // The controls are filled from the process only when UpdateInterface is called.
                gui.UpdateInterface();

                Control control = gui.GetControl();
                Assert.Equal(40m, Get<NumericUpDown>(control, "mpDetectionThresholdUpDown").Value);
                // The "0.00" format follows the current culture, so the expected text is built the
                // same way.
                Assert.Equal((1.5).ToString("0.00"), Get<TextBox>(control, "mpPointDiameterTextBox").Text);
                Assert.Equal((3.0).ToString("0.00"), Get<TextBox>(control, "mpCurveThicknessTextBox").Text);
                Assert.Equal("Calibrated", Get<ComboBox>(control, "mpActiveRegionComboBox").Text);
                Assert.False(Get<NumericUpDown>(control, "mpActiveLeftUpDown").Enabled);
                // Values from the process are shown as they are, even out of order.
                Assert.Equal(100m, Get<NumericUpDown>(control, "mpActiveLeftUpDown").Value);
                Assert.Equal(20m, Get<NumericUpDown>(control, "mpActiveRightUpDown").Value);
                Assert.True(Get<NumericUpDown>(control, "mpInactiveBottomUpDown").Enabled);
                Assert.Equal(300m, Get<NumericUpDown>(control, "mpInactiveBottomUpDown").Value);
                Assert.True(Get<CheckBox>(control, "mpFileEmulationCheckBox").Checked);
                Assert.Equal("/data/run/", Get<TextBox>(control, "mpImageProcessingPathTextBox").Text);
            }
        }

        [Fact]
        public void EditsReachTheProcess()
        {
            ImageProcessingHandyScan* process = ImageProcessingHandyScan.@new();
            // The diameter of 2 must survive: the text "not a number" below is rejected, and the
            // old value stays.
            process->detectionParameters.pointDiameter = 2;
            // Checking file emulation below turns this flag off.
            process->saveSequence = true;
            using (var form = new Form())
            using (Gui gui = Attach(process, form))
            {
                gui.UpdateInterface();
                int changes = 0;
                // Subscribed after UpdateInterface, so the count covers only the edits that
                // follow.
                gui.ParametersChanged += () => changes++;
                Control control = gui.GetControl();

                Get<NumericUpDown>(control, "mpDetectionThresholdUpDown").Value = 25;
                // Written with the current culture so the control parses it back to 2.5.
                Get<TextBox>(control, "mpCurveThicknessTextBox").Text = (2.5).ToString();
                Get<TextBox>(control, "mpPointDiameterTextBox").Text = "not a number";
                // Index 1 of the inactive-region list maps to Automatic.
                Get<ComboBox>(control, "mpInactiveRegionComboBox").SelectedIndex = 1;
                // A user edit keeps left <= right.
                Get<NumericUpDown>(control, "mpActiveRightUpDown").Value = 50;
                Get<NumericUpDown>(control, "mpActiveLeftUpDown").Value = 80;
                // Saving and replaying a sequence exclude each other.
                Get<CheckBox>(control, "mpFileEmulationCheckBox").Checked = true;
                // Edits raise ParametersChanged. The process fields are checked only after
                // UpdateParameters copies the controls back.
                Assert.True(changes > 0);
                gui.UpdateParameters();

                Assert.Equal(25u, process->detectionParameters.detectionThreshold);
                Assert.Equal(2.5, process->curveSurfaceWidth);
                Assert.Equal(2.0, process->detectionParameters.pointDiameter);
                Assert.Equal(ImageProcessingHandyScan.InactiveZoneType.Type.Automatic, process->inactiveRegion);
                Assert.Equal(50u, process->activeRegionLeft);
                Assert.Equal(50u, process->activeRegionRight);
                Assert.True(process->fileEmulationMode);
                Assert.False(process->saveSequence);
            }
        }

        [Fact]
        public void DetectedTargetsAndLaserCurvesAreShownOverTheCameraImage()
        {
            ImageProcessingHandyScan* process = ImageProcessingHandyScan.@new();
            // The managed state behind the process pointer. Values written to it are what the
            // plug-in reads as results.
            ImageProcessingHandyScan.State state = Engine.Native.Of<ImageProcessingHandyScan.State>(process);
            state.imageWidth = 64;
            state.imageHeight = 48;
            state.dataTag = 42;
            // A 64x48 grey image with a single pixel of 200 at x = 20, y = 10. The copied bitmap
            // is later checked at that spot.
            state.cameras[0].image = new byte[64 * 48];
            state.cameras[0].image[10 * 64 + 20] = 200;
            // The curve is a list of (x, y) pairs, so it has 3 points, and point 1 has y = 30.5.
            state.cameras[0].curve = new float[] { 5, 30, 15, 30.5f, 25, 31 };
            // The set holds one (x, y) point for camera 0. Camera 1 has none, so the two set
            // counts read "1" and "0".
            state.cameras[0].set = new float[] { 40, 20 };
            // The ellipse sits on the set point and is what the overlay draws in red.
            state.cameras[0].ellipses = new[] { new Ellipse { _x = 40, _y = 20, _extX = 4, _extY = 3 } };
            using (var form = new Form())
            using (Gui gui = Attach(process, form))
            {
                int done = 0;
                gui.ProcessDone += () => done++;
                // Results are only taken while updates are active.
                gui.ActivateUpdateResults();
                Control control = gui.GetControl();
                var display = Get<ImageDisplay.ImageDisplayControl>(control, "mpCamera1ImageDisplay");
                display.ShowZoomValue = false;
                Control picture = Get<PictureBox>(display, "mpImagePictureBox");
                // Nothing red is drawn before any result has arrived.
                Assert.Equal(0, Paint(display, "mpImagePictureBox_Paint", picture, Color.Red));

                // The running process calls back "done": the plug-in takes its results.
                process->Notify(ImageProcessingHandyScan.Callback.Done);

                Assert.Equal(1, done);
                Assert.Equal("42", Get<TextBox>(control, "mpDataTagTextBox").Text);
                Assert.Equal("3", Get<TextBox>(control, "mpPointsCurve1TextBox").Text);
                Assert.Equal((30.5).ToString("0.00"), Get<ListView>(control, "mpCurve1ListView").Items[1].SubItems[2].Text);
                Assert.Equal("1", Get<TextBox>(control, "mpPointsSet1TextBox").Text);
                Assert.Equal("0", Get<TextBox>(control, "mpPointsSet2TextBox").Text);
                // Bitmap 0 of the display's private bitmap array holds the copied camera image.
                Bitmap image = ((Bitmap[])typeof(ImageDisplay.ImageDisplayControl).GetField("mpImageBitmap", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(display))[0];
                Assert.Equal(200, image.GetPixel(20, 10).R);

                // The target (red) and the curve (lime) are drawn over the image.
                Assert.True(Paint(display, "mpImagePictureBox_Paint", picture, Color.Red) > 0);
                Assert.True(Paint(display, "mpImagePictureBox_Paint", picture, Color.Lime) > 0);

                // Reset clears the data tag, empties the curve list and removes the overlay.
                process->Notify(ImageProcessingHandyScan.Callback.Reset);
                Assert.Equal("", Get<TextBox>(control, "mpDataTagTextBox").Text);
                Assert.Empty(Get<ListView>(control, "mpCurve1ListView").Items);
                Assert.Equal(0, Paint(display, "mpImagePictureBox_Paint", picture, Color.Red));
            }
        }

        [Fact]
        public void SensorConfigurationShowsTheLaserStatisticsAndLines()
        {
            ImageProcessingHandyScan* process = ImageProcessingHandyScan.@new();
            ImageProcessingHandyScan.State state = Engine.Native.Of<ImageProcessingHandyScan.State>(process);
            state.imageWidth = 64;
            state.imageHeight = 48;
            // Camera 0 has 30 reliable and 10 undetected points, and camera 1 has 5 saturated
            // points. The statistics come back as 30, 0, 5, 10, so camera 1's saturated count is
            // included with camera 0's counts.
            state.cameras[0].reliable = 30;
            state.cameras[0].undetected = 10;
            state.cameras[1].saturated = 5;
            // One laser line of two neighbouring pixels at (10, 10) and (11, 10).
            state.cameras[0].laserLines = new[] { new[] { new PixelList.Pixel { x = 10, y = 10, type = 1 }, new PixelList.Pixel { x = 11, y = 10, type = 1 } } };
            using (var form = new Form())
            using (Gui gui = Attach(process, form))
            {
                // Sensor configuration is activated before the Done notice that supplies the
                // statistics.
                gui.ActivateSensorConfiguration();
                process->Notify(ImageProcessingHandyScan.Callback.Done);

                int reliable, underExposed, saturated, undetected;
                // The four counts are written through pointers to these locals, in the order
                // reliable, under-exposed, saturated, undetected.
                gui.GetLaserStatistics(&reliable, &underExposed, &saturated, &undetected);
                Assert.Equal(new[] { 30, 0, 5, 10 }, new[] { reliable, underExposed, saturated, undetected });

                // Reliable laser points are drawn in yellow until the context menu hides them.
                Control sensor = gui.GetSensorConfigurationControl();
                Control lines = Get<PictureBox>(sensor, "mpLaserLinesPictureBox");
                Assert.True(Paint(sensor, "mpLaserLinesPictureBox_Paint", lines, Color.Yellow) > 0);
                // Clicking the second item of the picture box's context menu stops the yellow
                // points from being drawn.
                lines.ContextMenu.MenuItems[1].PerformClick();
                Assert.Equal(0, Paint(sensor, "mpLaserLinesPictureBox_Paint", lines, Color.Yellow));
            }
        }
    }
}
