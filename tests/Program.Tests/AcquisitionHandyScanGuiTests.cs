/*
 * Tests the HandyScan acquisition plug-in as the host loads it by name through
 * AcquisitionGuiBase.CreateObject. Parameters travel both ways: UpdateInterface copies a process's
 * values into the screens, and edits raise ParametersChanged and reach the process on
 * UpdateParameters. Process callbacks refresh the image and status boxes. Each test that needs a
 * process makes a fresh one with AcquisitionHandyScan.@new and hands its raw pointer to Attach,
 * which is why the class is unsafe. Get and Field reach controls and private members by name, so a
 * renamed control or field fails at the lookup rather than at an assertion.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ProcessGui;
using Xunit;
using Gui = AcquisitionHandyScanGui.AcquisitionHandyScanGui;

namespace Program.Tests
{
    public unsafe class AcquisitionHandyScanGuiTests
    {
        /// <summary>
        /// Searches all nested children and takes the first match; when no control has the name,
        /// the indexing throws, so the test stops at the lookup.
        /// </summary>
        static T Get<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        /// <summary>
        /// Reads a private instance field declared on the object's own runtime class; a private
        /// field declared on a base class is not found this way, and the call then fails on null.
        /// </summary>
        static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        // The plug-in as the host gets it, attached to a new stand-in process, its control shown in a form.
        static Gui Attach(AcquisitionHandyScan* process, Form form)
        {
            // The cast throws if the loader returns any other type, so a test also checks which
            // class the name resolves to.
            var gui = (Gui)AcquisitionGuiBase.CreateObject("AcquisitionHandyScanGui");
            gui.AttachProcess(process);
            Control control = gui.GetControl();
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            // The sensor configuration control goes into the same form, so its controls get
            // handles and are laid out like the main control's.
            form.Controls.Add(gui.GetSensorConfigurationControl());
            form.Size = new Size(960, 640);
            form.Show();
            // Lets the pending show and layout messages run before the tests read or change any
            // control.
            Application.DoEvents();
            return gui;
        }

        [Fact]
        public void CreateObjectLoadsThePlugInWithItsControls()
        {
            // Without any attached process, the plug-in is still expected to report two cameras
            // and a serial number of 0 for camera 0.
            using (AcquisitionGuiBase gui = AcquisitionGuiBase.CreateObject("AcquisitionHandyScanGui"))
            {
                Assert.IsType<Gui>(gui);
                Assert.NotNull(gui.GetControl());
                Assert.Equal("Laser Power", Get<GroupBox>(gui.GetSensorConfigurationControl(), "mpLaserGroupBox").Text);
                Assert.Equal(2, gui.GetNumberOfCameras());
                Assert.Equal(0u, gui.GetCameraSerialNumber(0));
            }
        }

        [Fact]
        public void ScreensShowTheProcessParameters()
        {
            // Every value is set before Attach, so the screens can only show them through
            // UpdateInterface.
            AcquisitionHandyScan* process = AcquisitionHandyScan.@new();
            process->parameters.laserPower = 0.4;
            process->parameters.triggerMode = AcquisitionHandyScan.TriggerMode.Hardware;
            process->parameters.frameRate = 29.5;
            process->cameras[1].serialNumber = 81234;
            process->cameras[1].exposure.value = 1.5;
            process->cameras[1].exposure.maximum = 4;
            process->cameras[0].shutter.value = 2.5;
            using (var form = new Form())
            using (Gui gui = Attach(process, form))
            {
                gui.UpdateInterface();

                Control control = gui.GetControl();
                // Laser power is a fraction: 0.4 is shown as "40 %" both here and in the sensor
                // panel.
                Assert.Equal("40 %", Get<TextBox>(control, "mpLaserPowerTextBox").Text);
                Assert.Equal("Hardware", Get<ComboBox>(control, "mpTriggerModeComboBox").Text);
                Assert.Equal(29.5m, Get<NumericUpDown>(control, "mpFrameRateNumericUpDown").Value);
                // The serial number sits in row 1 (camera 1), column 1 of the list view.
                Assert.Equal("81234", Get<ListView>(control, "mpCameraSerialNumberListView").Items[1].SubItems[1].Text);
                Assert.Equal(81234u, gui.GetCameraSerialNumber(1));

                Control sensor = gui.GetSensorConfigurationControl();
                Assert.Equal("40 %", Get<Label>(sensor, "mpLaserPowerCurrentValueLabel").Text);
                // The shutter is in milliseconds: 2.5 is shown as "2.50 ms", and the track bar
                // holds a hundred steps per millisecond, so 250.
                Assert.Equal("2.50 ms", Get<Label>(sensor, "mpShutterCurrentValueLabel").Text);
                Assert.Equal(250, Get<TrackBar>(sensor, "mpShutterTrackbar").Value);

                // The camera form is kept in a private field of the control, not among its
                // children, so Get on the control cannot reach it.
                var cameraForm = Field<Form>(control, "mpAcquisitionHandyScanCameraForm");
                // Choosing camera 1 is expected to fill the exposure boxes with that camera's
                // value and maximum.
                Get<ComboBox>(cameraForm, "mpCameraComboBox").SelectedIndex = 1;
                Assert.Equal("1.5", Get<TextBox>(cameraForm, "mpExposureTextBox").Text);
                Assert.Equal("4", Get<TextBox>(cameraForm, "mpExposureMaximumTextBox").Text);
            }
        }

        [Fact]
        public void ChangesMadeInTheScreensReachTheProcess()
        {
            AcquisitionHandyScan* process = AcquisitionHandyScan.@new();
            using (var form = new Form())
            using (Gui gui = Attach(process, form))
            {
                int changes = 0;
                gui.ParametersChanged += () => changes++;
                // Called after the handler is attached, so any change it raises is counted; the
                // counter is reset before each check.
                gui.UpdateInterface();
                Control control = gui.GetControl();
                var cameraForm = Field<Form>(control, "mpAcquisitionHandyScanCameraForm");

                // A packet size edited alone tells the host, like every other parameter box.
                changes = 0;
                Get<TextBox>(cameraForm, "mpRoiPacketSizeTextBox").Text = "1400";
                Assert.Equal(1, changes);

                // Edits in the control and the camera form go to the process when the host applies them.
                Get<TrackBar>(control, "mpLaserPowerTrackBar").Value = 70;
                Get<ComboBox>(control, "mpSynchroModeComboBox").SelectedIndex = 2;
                Get<CheckBox>(cameraForm, "mpBroadcastCheckBox").Checked = true;
                Get<TextBox>(cameraForm, "mpShutterTextBox").Text = "3.25";
                // A gain box holding text that is not a number is expected to leave the process
                // gain at 0.
                Get<TextBox>(cameraForm, "mpGainTextBox").Text = "not a number";
                Assert.True(changes > 0);
                // Nothing written so far is expected in the process until this call. The track
                // bar's 70 arrives as 0.7, compared to six decimal places. With the broadcast box
                // checked, the shutter 3.25 is expected on both cameras. The packet size typed
                // earlier is expected on camera 1.
                gui.UpdateParameters();
                Assert.Equal(0.7, process->parameters.laserPower, 6);
                Assert.Equal(AcquisitionHandyScan.SynchroMode.SynchronizedLatest, process->parameters.synchroMode);
                Assert.Equal(3.25, process->cameras[0].shutter.value);
                Assert.Equal(3.25, process->cameras[1].shutter.value);
                Assert.Equal(0, process->cameras[0].gain.value);
                Assert.Equal(1400, process->cameras[1].roi.packetSize);

                // The sensor configuration panel writes a moved track bar straight to the process.
                changes = 0;
                TrackBar shutter = Get<TrackBar>(gui.GetSensorConfigurationControl(), "mpShutterTrackbar");
                shutter.Value = 500;
                // Setting Value raises no Scroll event, so the protected OnScroll is invoked by
                // reflection as a user's drag would. At a hundred steps per millisecond, 500
                // becomes 5.0 ms on camera 1.
                typeof(TrackBar).GetMethod("OnScroll", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shutter, new object[] { EventArgs.Empty });
                Assert.Equal(5.0, process->cameras[1].shutter.value);
                Assert.Equal(1, changes);
            }
        }

        [Fact]
        public void CameraTabsShowTheImagesTheProcessHandsIt()
        {
            AcquisitionHandyScan* process = AcquisitionHandyScan.@new();
            // One byte per pixel, row by row: index 10 * 64 + 20 is column 20 of row 10, read back
            // below as GetPixel(20, 10).
            var image = new byte[64 * 48];
            image[10 * 64 + 20] = 200;
            process->cameras[1].image = image;
            process->cameras[1].imageWidth = 64;
            process->cameras[1].imageHeight = 48;
            process->results.currentImage = 17;
            process->results.frameState = AcquisitionHandyScan.FrameState.Type.Drop;
            using (var form = new Form())
            using (Gui gui = Attach(process, form))
            {
                int done = 0;
                gui.ProcessDone += () => done++;
                // Result updates are switched on before the process notifies, so the Done callback
                // below is handled.
                gui.ActivateUpdateResults();

                // The running process calls back "done"; the plug-in then shows the last frame.
                process->Notify(AcquisitionHandyScan.Callback.Done);

                Assert.Equal(1, done);
                Control control = gui.GetControl();
                var display = Get<ImageDisplay.ImageDisplayControl>(control, "mpCamera1ImageDisplay");
                // The display's private bitmap array; its first entry is expected to hold the
                // frame at the camera's width and height.
                Bitmap bitmap = Field<Bitmap[]>(display, "mpImageBitmap")[0];
                Assert.Equal(new Size(64, 48), bitmap.Size);
                Assert.Equal(200, bitmap.GetPixel(20, 10).R);
                Assert.Equal("17", Get<TextBox>(control, "mpCurrentImageTextBox").Text);

                // At the end of the loop, the status box is expected to read "Stopped" and the
                // frame state box to show the process's Drop state.
                process->Notify(AcquisitionHandyScan.Callback.LoopEnded);
                Assert.Equal("Stopped", Get<TextBox>(control, "mpStatusTextBox").Text);
                Assert.Equal("Drop", Get<TextBox>(control, "mpFrameStateTextBox").Text);
            }
        }
    }
}
