/*
 * Tests the HandyScan sensor-parameters plug-in. It covers loading the plug-in by name and showing
 * values from a native parameters object. It also covers writing edits back on UpdateParameters
 * and driving the calibration control and its analyze form. Each test creates the parameters with
 * @new, sets values through pointers or Native.Of state views, attaches the plug-in in a shown
 * form and reads controls by name. The per-camera and per-laser sub-controls sit in private arrays
 * reached by reflection. Drags are simulated by invoking Control's protected mouse handlers on the
 * lookup-table picture box.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Calibration;
using ProcessGui;
using SensorParametersHandyScanGui;
using Xunit;
using Gui = SensorParametersHandyScanGui.SensorParametersHandyScanGui;

namespace Program.Tests
{
    public unsafe class SensorParametersHandyScanGuiTests
    {
        static T Get<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        /// <summary>
        /// Reads a private instance field by reflection and casts it to T. A missing name fails
        /// with a null reference.
        /// </summary>
        static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        /// <summary>
        /// Invokes a protected OnMouse* method with a single left-button event at client position
        /// (x, y). The control's own mouse handlers run as they would for real input.
        /// </summary>
        static void Mouse(Control control, string method, int x, int y) =>
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });

        // The plug-in as the host gets it, attached to the parameters, its control shown in a form.
        static Gui Attach(SensorParametersHandyScan* parameters, Form form)
        {
            var gui = (Gui)SensorParametersGuiBase.CreateObject("SensorParametersHandyScanGui");
            // The parameters are attached before the control is added to the form and shown.
            gui.AttachParameters(parameters);
            form.Controls.Add(gui.GetControl());
            form.Size = new Size(960, 640);
            form.Show();
            Application.DoEvents();
            return gui;
        }

        [Fact]
        public void CreateObjectLoadsThePlugInWithItsControls()
        {
            using (SensorParametersGuiBase gui = SensorParametersGuiBase.CreateObject("SensorParametersHandyScanGui"))
            {
                Assert.IsType<Gui>(gui);
                var tabs = Get<TabControl>(gui.GetControl(), "mpParametersTabControl");
                // All seven tabs are expected, in this order.
                Assert.Equal(new[] { "Sensor Transform", "Calibration Target", "Sensor Targets", "Camera 1", "Camera 2", "Laser Camera 1", "Laser Camera 2" },
                    tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                Assert.Equal("Optimize", Get<Button>(gui.GetCalibrationControl(), "mpOptimizeButton").Text);
                Assert.Equal("Press Acquire and move the sensor over the calibration target.", Get<Label>(gui.GetCalibrationControl(), "mpDiagnosticLabel").Text);
            }
        }

        [Fact]
        public void TheModelsShownAreTheOnesHandedIn()
        {
            SensorParametersHandyScan* parameters = SensorParametersHandyScan.@new();
            parameters->sensorId = "HS-0042";
            // Timestamps are yyyymmdd integers. 20140315 shows as 15 March 2014 in the picker, and
            // 20150102 shows as "2015-01-02".
            parameters->state.sensorParametersTimeStamp = 20140315;
            parameters->state.optimizationTimeStamp = 20150102;
            // Index 3 of the 4x4 matrix is row 0, column 3. It is expected as sub-item 4 of the
            // first transform row, after a leading column.
            parameters->state.sensorPose->mMatrix[3] = 12.5;
            CameraModel.CameraCalibration calibration = parameters->GetCameraModel(1)->GetCalibration(0);
            calibration.focalLengthX = 1234.5;
            // Index 11 is row 2, column 3, so the value is expected in pose row 2, sub-item 4.
            calibration.pose->mMatrix[11] = -7;
            // Selecting combo index 3 brings up this distortion model, whose radial[2] is expected
            // at list item 5.
            Engine.Native.Of<DistortionModel.State>(parameters->GetCameraModel(1)->GetDistortionModel(0, 1, 1)).radial[2] = 0.25;
            parameters->GetLaserModel()->segmentationParameters.offSetMaximumTemperature = 41;
            // This correction appears in the Correction3 box once the table temperature combo
            // selects index 1.
            Engine.Native.Of<LaserModel.State>(parameters->GetLaserModel()).corrections[1][3] = 0.5;
            using (var form = new Form())
            using (Gui gui = Attach(parameters, form))
            {
                gui.UpdateInterface();
                Control control = gui.GetControl();
                Assert.Equal("HS-0042", Get<TextBox>(control, "mpSensorIdTextBox").Text);
                Assert.Equal(new DateTime(2014, 3, 15), Get<DateTimePicker>(control, "mpCalibrationDateTimePicker").Value);
                Assert.Equal("2015-01-02", Get<Label>(control, "mpLastOptimizationDateLabel").Text);
                Assert.Equal("12.500000", Get<ListView>(control, "mpSensorTransformListView").Items[0].SubItems[4].Text);

                // Camera 2's tab shows camera 2's model; its distortion box picks the distance and order.
                Control camera = Field<CameraModelGuiControl[]>(control, "mpCameraGuiArray")[1];
                Assert.Equal("1234.500000", Get<ListView>(camera, "mpIntrinsicListView").Items[0].SubItems[1].Text);
                Assert.Equal("-7.000000", Get<ListView>(camera, "mpPoseListView").Items[2].SubItems[4].Text);
                Get<ComboBox>(camera, "mpDistortionModelComboBox").SelectedIndex = 3;
                Assert.Equal("0.250000", Get<ListView>(camera, "mpDistortionModelListView").Items[5].SubItems[1].Text);
                // Camera 1's tab still shows 0, so the edit to camera 2 did not leak into it.
                Assert.Equal("0.000000", Get<ListView>(Field<CameraModelGuiControl[]>(control, "mpCameraGuiArray")[0], "mpIntrinsicListView").Items[0].SubItems[1].Text);

                Control laser = Field<LaserModelGuiControl[]>(control, "mpLaserGuiArray")[0];
                Assert.Equal("41", Get<TextBox>(laser, "mpMaximumTemperatureTextBox").Text);
                Get<ComboBox>(laser, "mpLookUpTableTemperatureComboBox").SelectedIndex = 1;
                Assert.Equal("0.500000", Get<TextBox>(laser, "mpCorrection3TextBox").Text);
            }
        }

        [Fact]
        public void EditsReachTheModels()
        {
            SensorParametersHandyScan* parameters = SensorParametersHandyScan.@new();
            CameraModel* camera = parameters->GetCameraModel(1);
            // Limits on camera 2: the left line is at 20 and the right line at 80.
            camera->activeLimitLeft = 20;
            camera->activeLimitRight = 80;
            camera->inactiveLimitBottom = 60;
            CameraModel.LookupTable table = camera->GetLaserLookupTable(0);
            table.width = 100;
            table.height = 80;
            // The table holds 100 by 80 pixels with three floats each. The third value of pixel
            // (column 50, row 10) sits at index (10 * 100 + 50) * 3 + 2 = 3002.
            table.points = new float[100 * 80 * 3];
            table.points[(10 * 100 + 50) * 3 + 2] = 321.5f;
            using (var form = new Form())
            using (Gui gui = Attach(parameters, form))
            {
                int changes = 0;
                gui.ParametersChanged += () => changes++;
                gui.UpdateInterface();
                Control control = gui.GetControl();
                Get<TextBox>(control, "mpSensorIdTextBox").Text = "HS-7";
                Get<ComboBox>(control, "mpChannelComboBox").SelectedIndex = 1;
                Get<TextBox>(control, "mpGammaTextBox").Text = "2.2";

                // Laser tab 2 (camera 2): the temperature settings, and the left limit line dragged from 20 to 35.
                var laser = Field<LaserModelGuiControl[]>(control, "mpLaserGuiArray")[1];
                Get<TextBox>(laser, "mpMinimumTemperatureTextBox").Text = "18.5";
                Get<ComboBox>(laser, "mpCompensationModeComboBox").SelectedIndex = 2;
                var picture = Get<PictureBox>(laser, "mpLookupTablePictureBox");
                // The display scale maps table pixels to picture-box pixels. The +1 below keeps
                // each truncated position inside the intended pixel.
                double scale = Field<double>(laser, "mDisplayScale");
                // Pressing at column 20 grabs the left limit line. Moving to (50, 10) drags it to
                // 50 and reports Z of that pixel, 321.5.
                Mouse(picture, "OnMouseDown", (int)(20 * scale) + 1, 5);
                Mouse(picture, "OnMouseMove", (int)(50 * scale) + 1, (int)(10 * scale) + 1);
                Mouse(picture, "OnMouseUp", 0, 0);
                Assert.Contains("Z: 321.500", Get<TextBox>(laser, "mpCurrentPositionTextBox").Text);
                Assert.True(changes > 0);

                // The left limit is now 50 and camera 1 is unchanged. Only channel 1 gets gamma
                // 2.2; channel 0 stays 0.
                gui.UpdateParameters();
                Assert.Equal("HS-7", parameters->sensorId);
                Assert.Equal(2.2, parameters->GetColorParameters(1).gamma);
                Assert.Equal(0, parameters->GetColorParameters(0).gamma);
                Assert.Equal(18.5, parameters->GetLaserModel()->segmentationParameters.offSetMinimumTemperature);
                Assert.Equal(LaserModel.CompensationMode.Type.TEMPERATURE_1_ONLY, parameters->GetLaserModel()->segmentationParameters.compensationMode);
                Assert.Equal(50, camera->activeLimitLeft);
                Assert.Equal(0, parameters->GetCameraModel(0)->activeLimitLeft);

                // A drag stops short of the partner line; broadcasting sends the colour boxes to every channel.
                Mouse(picture, "OnMouseDown", (int)(50 * scale) + 1, 5);
                // The drag toward 99 stops at 70, short of the right limit line at 80.
                Mouse(picture, "OnMouseMove", (int)(99 * scale), 5);
                Mouse(picture, "OnMouseUp", 0, 0);
                // With broadcast on, the colour boxes go to every channel, so channel 0 also gets
                // gamma 2.2.
                Get<CheckBox>(control, "mpBroadcastCheckBox").Checked = true;
                gui.UpdateParameters();
                Assert.Equal(70, camera->activeLimitLeft);
                Assert.Equal(2.2, parameters->GetColorParameters(0).gamma);
            }
        }

        [Fact]
        public void AnEmptiedTemperatureBoxKeepsItsValueAndTheOtherEditsAreSaved()
        {
            SensorParametersHandyScan* parameters = SensorParametersHandyScan.@new();
            parameters->GetLaserModel()->segmentationParameters.offSetMinimumTemperature = 12;
            using (var form = new Form())
            using (Gui gui = Attach(parameters, form))
            {
                gui.UpdateInterface();
                var laser = Field<LaserModelGuiControl[]>(gui.GetControl(), "mpLaserGuiArray")[0];
                // The emptied box is not written back, so the minimum stays 12, while compensation
                // index 1 is saved as TEMPERATURE_0_ONLY.
                Get<TextBox>(laser, "mpMinimumTemperatureTextBox").Text = "";
                Get<ComboBox>(laser, "mpCompensationModeComboBox").SelectedIndex = 1;

                gui.UpdateParameters();
                Assert.Equal(12, parameters->GetLaserModel()->segmentationParameters.offSetMinimumTemperature);
                Assert.Equal(LaserModel.CompensationMode.Type.TEMPERATURE_0_ONLY, parameters->GetLaserModel()->segmentationParameters.compensationMode);
            }
        }

        [Fact]
        public void CalibrationControlAndAnalyzeFormShowTheCalibrationErrors()
        {
            SensorParametersHandyScan* parameters = SensorParametersHandyScan.@new();
            RecalibratorStereoAndLaser* recalibrator = parameters->GetRecalibrator();
            // This writes the recalibrator's state directly: diagnostic, good sample count 3 of a
            // minimum of 10, and poses with an x translation of 10 for the current pose and 25 for
            // the next.
            var state = Engine.Native.Of<RecalibratorStereoAndLaser.State>(recalibrator);
            state.lastDiagnosticCode = RecalibratorStereoAndLaser.VerifyDiagnosticCode.Type.RECALIBRATION_NEEDED;
            state.goodSampleCvGroupCount = 3;
            state.lastGoodMinimumSampleCount = 10;
            state.currentSensorPose = new RecalibratorStereoAndLaser.SensorPose();
            state.nextSensorPose = new RecalibratorStereoAndLaser.SensorPose();
            state.currentSensorPose.pose[3] = 10;
            state.nextSensorPose.pose[3] = 25;
            state.nextSensorPose.laserPosition[1] = 4;
            var recorder = Engine.Native.Of<CalibrationErrorsRecorder.State>(recalibrator->GetRecorder());
            recorder.temperature = 31.5f;
            // Two stereo groups become two grid rows. For the inputs 0.1, 0.3 and 0.2, the first
            // row's four cells, rounded to four places, are 0.2, 0.2, 0.3 and 0.1.
            recorder.stereoErrors = new[] { new[] { 0.1f, 0.3f, 0.2f }, new[] { 1f } };
            recorder.colorErrors[2] = new[] { new[] { 5f, 7f } };
            using (var form = new Form())
            using (Gui gui = Attach(parameters, form))
            {
                Control calibration = gui.GetCalibrationControl();
                form.Controls.Add(calibration);
                gui.ActivateCalibration(true);
                gui.ShowSensorAnalyseForm();
                // Waits until the calibration control is enabled before notifying.
                while (!calibration.Enabled)
                    Application.DoEvents();

                // The scanner calls back the processed tag: diagnostic, measurements and errors follow.
                SensorParametersHandyScan.ScannerCommunication.Notify(parameters->pAppObjects->scannerCommunication.tagProcessedCallback, 7);

                Assert.Equal("A recalibration is needed: press Optimize.", Get<Label>(calibration, "mpDiagnosticLabel").Text);
                Assert.Equal("Measurements 3 of 10", Get<Label>(calibration, "mpMeasurementsLabel").Text);
                Assert.Equal(RecalibratorStereoAndLaser.OperatingMode.Type.ANALYZE_OPERATING_MODE, recalibrator->GetMode());
                // The viewers look at the sensor where the recalibrator says it is (and draw it there).
                // (a paint of its own, which the view draws its commands in)
                var viewer = Get<Viewer3d.Viewer3dControl>(calibration, "mpViewer2d1Viewer3dControl");
                // Forces a paint, during which the viewer draws its commands and takes up its
                // viewpoint.
                viewer.Refresh();
                Pose3d* viewpoint;
                viewer.GetViewpointManager().GetViewpointPose(&viewpoint);
                // The viewpoint takes the current pose's 10, not the next pose's 25.
                Assert.Equal(10, viewpoint->mMatrix[3]);
                var analyze = Field<AnalyzeCalibrationForm>(calibration, "mpAnalyzeForm");
                Assert.True(analyze.Visible);
                Assert.Equal("31.5", Get<TextBox>(analyze, "mpTemperatureTextBox").Text);
                DataGridView stereo = Get<DataGridView>(analyze, "mpStereoDataGridView");
                Assert.Equal(2, stereo.Rows.Count);
                Assert.Equal(new object[] { 0.2f, 0.2f, 0.3f, 0.1f }, stereo.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value).Select(v => (object)(float)Math.Round((float)v, 4)));
                DataGridView color = Get<DataGridView>(analyze, "mpColorDataGridView");
                Assert.Equal("B 1", color.Rows[0].HeaderCell.Value);
                Assert.Equal(7f, color.Rows[0].Cells[0].Value);
                // The colour results show only in expert mode.
                Assert.False(Get<ProcessGui.DiagramDisplayControl>(analyze, "mpColorErrorsDiagram").Visible);

                // Optimize is offered; it marks the parameters optimized today and the control shows it.
                Button optimize = Get<Button>(calibration, "mpOptimizeButton");
                Assert.True(optimize.Enabled);
                // Optimize stamps today's date on the parameters and disables the button.
                optimize.PerformClick();
                Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), Get<Label>(calibration, "mpOptimizationDateLabel").Text);
                Assert.False(optimize.Enabled);

                // Resetting the results empties the recorder and the form.
                Get<Button>(analyze, "mpResetButton").PerformClick();
                Assert.Empty(recorder.stereoErrors);
                Assert.Equal(0, stereo.Rows.Count);
                analyze.Close();
                // After the analyze form closes, the test waits for the calibration control to be
                // enabled again before disposal.
                while (!calibration.Enabled)
                    Application.DoEvents();
            }
        }
    }
}
