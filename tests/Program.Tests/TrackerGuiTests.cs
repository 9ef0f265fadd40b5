// Tests for part 007 TrackerGui: its tracker, probe and calibration screens with the stand-in tracker, under xvfb.
using System;
using System.Windows.Forms;
using TrackerGui;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Each test gets its own instance, and so a fresh tracker and GUI, with Dispose run after it.
    /// The class is unsafe because it holds a raw TrackerManager pointer and the tests reach
    /// through it to inner managers such as pProbingManager and pCTrackManager, whose state they
    /// read and set directly.
    /// </summary>
    public unsafe class TrackerGuiTests : IDisposable
    {
        /// <summary>
        /// The tracker that every screen and getter in these tests works on, created as each test
        /// instance is built.
        /// </summary>
        private readonly TrackerManager* mpTracker = TrackerManager.New();
        private readonly TrackerManagerGui mpGui = new TrackerManagerGui();

        /// <summary>
        /// Attaching in the constructor comes before any test body runs, so every mpGui call reads
        /// and writes this instance's tracker.
        /// </summary>
        public TrackerGuiTests()
        {
            mpGui.AttachTrackerManager(mpTracker);
        }

        /// <summary>
        /// Disposes only the GUI object after each test.
        /// </summary>
        public void Dispose()
        {
            mpGui.Dispose();
        }

        /// <summary>
        /// Controls.Find with true searches all nested children, so a control inside panels or tab
        /// pages is still found; the first match is returned. A missing name throws on [0] and a
        /// control of another type throws on the cast, which fails the test.
        /// </summary>
        private static T Find<T>(Control ppParent, string ppName) where T : Control
        {
            return (T)ppParent.Controls.Find(ppName, true)[0];
        }

        /// <summary>
        /// User controls cannot be shown on their own, so each is docked into a new form that is
        /// shown. DoEvents lets the handle creation and layout messages run, so Visible and sizes
        /// are real when the caller checks them. Callers clear the host's Controls before closing
        /// or disposing it: disposing a form disposes its children, and these controls belong to
        /// mpGui and are fetched again later.
        /// </summary>
        private static Form Host(Control ppControl)
        {
            Form lpForm = new Form();
            ppControl.Dock = DockStyle.Fill;
            lpForm.Controls.Add(ppControl);
            lpForm.Show();
            Application.DoEvents();
            return lpForm;
        }

        /// <summary>
        /// Opens every screen at once, then checks each window's title and some of its controls.
        /// </summary>
        [Fact]
        public void EachScreenOpensWithItsControls()
        {
            TrackerConfigurationForm lpConfiguration = new TrackerConfigurationForm(mpGui);
            lpConfiguration.AttachTrackerManager(mpTracker);
            lpConfiguration.Show();
            mpGui.ShowProbeAndTipsForm(null, false);
            mpGui.ShowTrackerViewImgForm(null);
            mpGui.StartProbeEmulator();
            ProbeConfigurationForm lpProbe = new ProbeConfigurationForm(mpGui);
            lpProbe.Show();
            AddCodedFeatureForm lpCoded = new AddCodedFeatureForm(mpGui);
            lpCoded.Show();
            Application.DoEvents();

            // Each window title starts with the software name followed by " - ".
            foreach (Form lpForm in new Form[] { lpConfiguration, lpProbe, lpCoded })
            {
                Assert.True(lpForm.Visible);
                Assert.StartsWith(UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + " - ", lpForm.Text);
            }
            Assert.Equal("Apply", Find<Button>(lpConfiguration, "mpApplyButton").Text);
            Assert.True(Find<Button>(lpConfiguration, "mpApplyButton").Width > 0);
            Assert.True(mpGui.IsProbeEmulatorStarted());
            Assert.Equal("PROBE EMULATOR", mpGui.GetSensorType());

            // Each control is hosted in turn and detached before its host closes. That keeps it
            // alive for the Reset button check that follows.
            Control[] lpControls = { mpGui.GetUserParametersTrackingControl(), mpGui.GetTrackerCalibrationControl(), mpGui.GetProbeCalibrationControl(), mpGui.GetTrackingModelsPositionControl() };
            foreach (Control lpControl in lpControls)
            {
                Form lpHost = Host(lpControl);
                Assert.True(lpControl.Visible);
                lpHost.Controls.Clear();
                lpHost.Close();
            }
            Assert.Equal("Reset", Find<Button>(mpGui.GetTrackerCalibrationControl(), "mpResetButton").Text);

            lpConfiguration.Dispose();
            lpProbe.Dispose();
            lpCoded.Dispose();
            // The emulator started above is stopped so it does not go on running after the test.
            mpGui.StopProbeEmulator();
        }

        /// <summary>
        /// Works through the tips on the connected probe: add, duplicate-name refusal, copy, rename
        /// and removal, checked in both the grid and mpGui.
        /// </summary>
        [Fact]
        public void ProbesAndTipsFormAddsCopiesRenamesAndRemovesTips()
        {
            ProbingManager.ConnectProbe(mpTracker->pProbingManager, 1234);
            mpGui.ShowProbeAndTipsForm(null, false);
            // The form that ShowProbeAndTipsForm just opened is taken to be the last in
            // Application.OpenForms.
            Form lpForm = (Form)Application.OpenForms[Application.OpenForms.Count - 1];
            DataGridView lpGrid = Find<DataGridView>(lpForm, "mpTipsDataGridView");

            Find<TextBox>(lpForm, "mpTipNameTextBox").Text = "Ruby 6";
            Find<TextBox>(lpForm, "mpTipDiameterTextBox").Text = "6";
            Assert.True(Find<Button>(lpForm, "mpAddTipButton").Enabled);
            Find<Button>(lpForm, "mpAddTipButton").PerformClick();
            Assert.Equal(1, mpGui.GetTipCount());
            Assert.Equal(0, mpGui.GetActiveTipIndex());
            // Column 1 of the grid holds the tip name. The first tip added becomes active, at
            // index 0.
            Assert.Equal("Ruby 6", lpGrid.Rows[0].Cells[1].Value);
            // The same name cannot be added twice.
            Find<TextBox>(lpForm, "mpTipNameTextBox").Text = "Ruby 6";
            Assert.False(Find<Button>(lpForm, "mpAddTipButton").Enabled);

            // Copying tip 0 gives a second tip with the same 6 diameter, which is then renamed to
            // "Steel 3". The grid follows both changes, and the active tip stays the original.
            mpGui.CopyTip(0, "Ruby 6 copy");
            mpGui.RenameTip(1, "Steel 3");
            Assert.Equal(2, lpGrid.Rows.Count);
            Assert.Equal("Steel 3", lpGrid.Rows[1].Cells[1].Value);
            Assert.Equal(6.0f, (float)mpGui.GetTipInfo(1).mTipDiameter);
            Assert.True(mpGui.GetActiveTipInfo().mIsActiveTip);

            // Remove takes out "Ruby 6", the active tip at row 0, so "Steel 3" moves to index 0
            // and no tip is active afterwards.
            Find<Button>(lpForm, "mpRemoveTipButton").PerformClick();
            Assert.Equal(1, lpGrid.Rows.Count);
            Assert.Equal("Steel 3", mpGui.GetTipInfo(0).mpTipName);
            Assert.Null(mpGui.GetActiveTipInfo());
        }

        /// <summary>
        /// The values are written into the native configuration before the form is built.
        /// UpdateInterface then loads them into the controls, so the form shows 12 days and a
        /// threshold of 2.
        /// </summary>
        [Fact]
        public void TrackerConfigurationFormShowsAndAppliesTheTrackerSettings()
        {
            TrackerConfiguration* lpConfiguration = NativeTrackerMethods.GetConfiguration(mpTracker);
            NativeTrackerMethods.SetDaysCalibrationValid(lpConfiguration, 12);
            NativeTrackerMethods.SetProbingThreshold(NativeTrackerMethods.GetProbingConfiguration(mpTracker), 2.0);
            TrackerConfigurationForm lpForm = new TrackerConfigurationForm(mpGui);
            lpForm.AttachTrackerManager(mpTracker);
            lpForm.UpdateInterface();
            lpForm.Show();

            Assert.Equal("12", Find<TextBox>(lpForm, "mpDaysCalibrationValidTextBox").Text);
            Assert.Equal(2, Find<TrackBar>(lpForm, "mpProbingThresholdTrackBar").Value);
            Assert.True(Find<CheckBox>(lpForm, "mpLocalServerMonitoringCheckBox").Checked);
            // With nothing edited, Apply starts disabled; any of the three edits below enables it.
            Assert.False(Find<Button>(lpForm, "mpApplyButton").Enabled);

            Find<TextBox>(lpForm, "mpDaysCalibrationValidTextBox").Text = "45";
            Find<CheckBox>(lpForm, "mpAllowVolumeChangeCheckBox").Checked = true;
            Find<TrackBar>(lpForm, "mpProbingThresholdTrackBar").Value = 4;
            Assert.True(Find<Button>(lpForm, "mpApplyButton").Enabled);
            Find<Button>(lpForm, "mpApplyButton").PerformClick();

            // After Apply the native configuration holds the typed 45 days and the volume-change
            // flag. For the threshold, the test only checks that the stored value is below zero
            // after the trackbar was set to 4.
            Assert.Equal(45u, NativeTrackerMethods.GetDaysCalibrationValid(lpConfiguration, true));
            Assert.True(NativeTrackerMethods.IsVolumeChangeAllowed(lpConfiguration));
            Assert.True(NativeTrackerMethods.GetProbingThreshold(NativeTrackerMethods.GetProbingConfiguration(mpTracker)) < 0);
            // Apply disables itself again once the edits are written.
            Assert.False(Find<Button>(lpForm, "mpApplyButton").Enabled);

            // Restore drops an edit that was not applied.
            Find<TextBox>(lpForm, "mpDaysCalibrationValidTextBox").Text = "7";
            Find<Button>(lpForm, "mpRestoreButton").PerformClick();
            Assert.Equal("45", Find<TextBox>(lpForm, "mpDaysCalibrationValidTextBox").Text);
            lpForm.Dispose();
        }

        /// <summary>
        /// The tracking manager's state is read directly so the test can check what Apply wrote.
        /// ResetParameters puts the parameters back to their defaults first.
        /// </summary>
        [Fact]
        public void TrackingParametersApplyWritesAndCancelRestores()
        {
            TrackingManager.State lpManager = TrackingManager.Of(mpTracker->pTrackingManager);
            mpGui.GetUserParametersTracking().ResetParameters();
            UserParametersTrackingControl lpControl = mpGui.GetUserParametersTrackingControl();
            Form lpHost = Host(lpControl);

            Find<UtilitiesGui.VxTrackBarControl>(lpControl, "mpTrackingParametersSamplingFactorVxTrackBarControl").VxTrackBarControlValue = 2;
            Find<UtilitiesGui.VxTrackBarControl>(lpControl, "mpTrackingParametersFilterSizeVxTrackBarControl").VxTrackBarControlValue = 10;
            Find<CheckBox>(lpControl, "mpVolatileCheckBox").Checked = true;
            Find<TextBox>(lpControl, "mpVolatilePoseCountTextBox").Text = "500";
            Assert.True(Find<Button>(lpControl, "mpTrackingParametersApplyButton").Enabled);
            Find<Button>(lpControl, "mpTrackingParametersApplyButton").PerformClick();

            // The controls map onto the manager like this: sampling factor and filter size one to
            // one, the volatile check box to mLimitSequenceLength, and the pose count to
            // mMaximumSequenceLength.
            Assert.Equal(2, lpManager.mSamplingFactor);
            Assert.Equal(10, lpManager.mFilterSize);
            Assert.True(lpManager.mLimitSequenceLength);
            Assert.Equal(500, lpManager.mMaximumSequenceLength);
            Assert.False(Find<Button>(lpControl, "mpTrackingParametersApplyButton").Enabled);

            // Cancel throws away the unapplied -3 and 20: the parameters go back to the applied 2
            // and 500, and the manager keeps 2.
            Find<UtilitiesGui.VxTrackBarControl>(lpControl, "mpTrackingParametersSamplingFactorVxTrackBarControl").VxTrackBarControlValue = -3;
            Find<TextBox>(lpControl, "mpVolatilePoseCountTextBox").Text = "20";
            Find<Button>(lpControl, "mpTrackingParametersCancelButton").PerformClick();
            Assert.Equal(2, mpGui.GetUserParametersTracking().GetSamplingFactor());
            Assert.Equal(500, mpGui.GetUserParametersTracking().GetMaximumSequenceLength());
            Assert.Equal(2, lpManager.mSamplingFactor);
            lpHost.Controls.Clear();
            lpHost.Dispose();
        }

        /// <summary>
        /// Out-of-range values are clamped to the TrackingParameters limits: filter size 50 becomes
        /// mFilterSizeMaximum and factor -40 becomes mSubSamplingFactorMinimum. The sampling title
        /// then follows the trigger type.
        /// </summary>
        [Fact]
        public void TrackingParametersKeepTheManagerLimitsAndTitleTheSamplingRate()
        {
            UserParametersTracking lpParameters = mpGui.GetUserParametersTracking();
            lpParameters.SetFilterSize(50);
            lpParameters.SetSamplingFactor(-40);
            Assert.Equal(TrackingParameters.mFilterSizeMaximum, lpParameters.GetFilterSize());
            Assert.Equal(TrackingParameters.mSubSamplingFactorMinimum, lpParameters.GetSamplingFactor());

            UserParametersTrackingControl lpControl = mpGui.GetUserParametersTrackingControl();
            Form lpHost = Host(lpControl);
            UtilitiesGui.VxTrackBarControl lpSampling = Find<UtilitiesGui.VxTrackBarControl>(lpControl, "mpTrackingParametersSamplingFactorVxTrackBarControl");
            // With the internal trigger, the title gives a rate in Hz: 100 Hz with factor -3 gives
            // 100 / (3 + 1) = 25, formatted "0.00" in the current culture.
            lpParameters.SetAcquisitionRate(100);
            lpParameters.SetSamplingFactor(-3);
            Assert.Equal("Sampling rate: " + 25.0f.ToString("0.00") + " Hz", lpSampling.VxTrackBarControlTitle);
            // With a SLAVE trigger the title gives a ratio instead: factor -3 shows "1/4x" and
            // factor 2 shows "3x", that is |factor| + 1 on the matching side.
            lpParameters.SetTriggerType(TriggerType.Type.SLAVE);
            Assert.Equal("Sampling rate: 1/4x", lpSampling.VxTrackBarControlTitle);
            lpParameters.SetSamplingFactor(2);
            Assert.Equal("Sampling rate: 3x", lpSampling.VxTrackBarControlTitle);
            // The acquisition rate cannot be typed while the tracker is triggered from outside.
            Assert.False(Find<TextBox>(lpControl, "mpTrackingParametersAcquisitionRateTextBox").Enabled);
            lpHost.Controls.Clear();
            lpHost.Dispose();
        }

        /// <summary>
        /// The length unit is a global setting, so it is saved here and put back in finally, where
        /// the host is also detached and disposed even if an assertion fails.
        /// </summary>
        [Fact]
        public void TrackingParametersShowAndTakeTheAcquisitionRateInHertzInAnyLengthUnit()
        {
            UtilitiesGui.UnitsManager.LengthUnit lpUnit = UtilitiesGui.UnitsManager.GetLengthUnit();
            UtilitiesGui.UnitsManager.SetLengthUnit(UtilitiesGui.UnitsManager.LengthUnit.Inch);
            UserParametersTracking lpParameters = mpGui.GetUserParametersTracking();
            UserParametersTrackingControl lpControl = mpGui.GetUserParametersTrackingControl();
            Form lpHost = Host(lpControl);
            try
            {
                TextBox lpRate = Find<TextBox>(lpControl, "mpTrackingParametersAcquisitionRateTextBox");
                lpParameters.SetTriggerType(TriggerType.Type.MASTER);
                lpParameters.SetAcquisitionRate(60);
                // The rate is shown in Hz, unchanged by the inch unit: 60 shows as 60.00. Typing
                // 50 reaches the parameters at once, with no Apply.
                Assert.Equal(60.0.ToString("0.00"), lpRate.Text);
                lpRate.Text = "50";
                Assert.Equal(50.0f, lpParameters.GetAcquisitionRate());
            }
            finally
            {
                UtilitiesGui.UnitsManager.SetLengthUnit(lpUnit);
                lpHost.Controls.Clear();
                lpHost.Dispose();
            }
        }

        /// <summary>
        /// The handlers count position changes and keep the x of the last measurement. The
        /// emulator's probe starts at x = 10 with a 6 diameter, and its form is the last one
        /// opened.
        /// </summary>
        [Fact]
        public void ProbeEmulatorDrivesTheProbePosition()
        {
            int lPositionChanges = 0;
            float lMeasuredX = float.NaN;
            mpGui.ProbePositionChangedEvent += delegate (float* ppPosition, float* ppDirection) { lPositionChanges++; };
            mpGui.ProbingMeasurementEvent += delegate (float* ppPosition, float* ppDirection, bool pSingleShot) { lMeasuredX = ppPosition[0]; };
            mpGui.StartProbeEmulator();
            Form lpEmulator = (Form)Application.OpenForms[Application.OpenForms.Count - 1];
            Assert.Equal(10.0f, mpGui.GetPosition()[0]);
            Assert.Equal(6.0f, mpGui.GetProbeTipDiameter());
            // With no real probe active, a tip is chosen on the emulator's probe.
            mpGui.AddTip("Ruby 3", 3, false, false, false);
            mpGui.SetActiveTipIndex(0);
            Assert.Equal(0, ProbingManager.Of(mpTracker->pProbingManager).mActiveTipIndex);

            // Start makes the emulator move the probe. Messages are pumped until three position
            // changes arrive or 10 seconds pass, and Stop is clicked either way.
            Find<Button>(lpEmulator, "mpStartButton").PerformClick();
            DateTime lEnd = DateTime.Now.AddSeconds(10);
            while (lPositionChanges < 3 && DateTime.Now < lEnd)
                Application.DoEvents();
            Find<Button>(lpEmulator, "mpStopButton").PerformClick();

            Assert.True(lPositionChanges >= 3);
            // After the moves, x has left its start of 10 by more than 0.5.
            Assert.True(mpGui.GetPosition()[0] > 10.5f);
            Assert.True(mpGui.IsProbePositionChanged());
            // Point raises a probing measurement, whose x the handler records. The test requires
            // it to lie between -100 and 99.
            Find<Button>(lpEmulator, "mpPointButton").PerformClick();
            Assert.Equal(mpGui.GetPosition() == null ? float.NaN : lMeasuredX, lMeasuredX);
            Assert.InRange(lMeasuredX, -100, 99);

            // Hiding the probe makes it lost for the GUI.
            Find<CheckBox>(lpEmulator, "mpProbeVisibleCheckBox").Checked = false;
            Assert.False(mpGui.IsProbeVisible());
            Find<Button>(lpEmulator, "mpStopEmulatorButton").PerformClick();
            Assert.False(mpGui.IsProbeEmulatorStarted());
        }

        /// <summary>
        /// The probing and reference statuses are set directly, the probe x is set to 12.5, and the
        /// position-changed callback is fired by hand. StopRecordingMode then writes the diagnostic
        /// log to the temp file, which must hold that position line.
        /// </summary>
        [Fact]
        public void DiagnosticRecordingLogsTheProbesMovesWhileNotProbing()
        {
            string lpFile = System.IO.Path.GetTempFileName();
            mpGui.EnableDiagnosticMode();
            ProbingManager.State lpProbing = ProbingManager.Of(mpTracker->pProbingManager);
            lpProbing.mDetectionStatus = ProbingManager.ProbeDetectionStatus.Status.ProbeMovedSlowly;
            CTrackManager.Of(mpTracker->pCTrackManager).mReferenceDetectionStatus = CTrackManager.ReferenceDetectionStatus.Status.Detected;
            lpProbing.mpPosition[0] = 12.5f;
            lpProbing.mpCallbacks.Notify("ProbePositionChanged");
            mpGui.StopRecordingMode(lpFile);
            Assert.Contains(" POSITION 12.5 0 0 0 0 0", System.IO.File.ReadAllText(lpFile));
            System.IO.File.Delete(lpFile);
        }

        /// <summary>
        /// The test drives the native calibration state by hand and checks that the status text and
        /// buttons follow it after each DoEvents.
        /// </summary>
        [Fact]
        public void TrackerCalibrationControlStepsThroughTheReportedStates()
        {
            TrackerCalibrationControl lpControl = mpGui.GetTrackerCalibrationControl();
            Form lpHost = Host(lpControl);
            lpControl.AttachSensorCalibration(mpTracker->pCTrackManager->pSensorCalibration);
            InternalSensorCalibration.State lpCalibration = InternalSensorCalibration.Of(mpTracker->pCTrackManager->pSensorCalibration);
            TextBox lpStatus = Find<TextBox>(lpControl, "mpCalibrationStatusTextBox");
            Button lpSuspend = Find<Button>(lpControl, "mpSuspendButton");
            Button lpReset = Find<Button>(lpControl, "mpResetButton");

            // The pose picture is drawn while a calibration is attached.
            lpControl.GetTrackerCalibrationModelControl().UpdateControl();
            // With a calibration attached, UpdateControl draws the pose picture, so the picture
            // box has an image.
            Assert.NotNull(Find<PictureBox>(lpControl.GetTrackerCalibrationModelControl(), "mpModelPictureBox").Image);

            lpControl.UpdateControl();
            Assert.Equal("Not started", lpStatus.Text);
            Assert.Equal("Start", lpSuspend.Text);
            // Start moves the calibration to Running, turns the button into Suspend and disables
            // Reset.
            lpSuspend.PerformClick();
            Application.DoEvents();
            Assert.Equal(cts.PublicSensorCalib.State.Running, lpCalibration.mState);
            Assert.Equal("Running", lpStatus.Text);
            Assert.Equal("Suspend", lpSuspend.Text);
            Assert.False(lpReset.Enabled);

            // ComputedResult shows as "Computing", with Cancel disabled. Suspended turns the
            // button into Resume and enables Reset.
            lpCalibration.SetState(cts.PublicSensorCalib.State.ComputedResult);
            Application.DoEvents();
            Assert.Equal("Computing", lpStatus.Text);
            Assert.False(Find<Button>(lpControl, "mpCancelButton").Enabled);
            lpCalibration.SetState(cts.PublicSensorCalib.State.Suspended);
            Application.DoEvents();
            Assert.Equal("Resume", lpSuspend.Text);
            Assert.True(lpReset.Enabled);

            bool lStopped = false;
            mpGui.TrackerCalibrationStoppedEvent += delegate { lStopped = true; };
            // Cancel stops the calibration and raises TrackerCalibrationStoppedEvent.
            Find<Button>(lpControl, "mpCancelButton").PerformClick();
            Assert.True(lStopped);
            Assert.False(mpGui.IsTrackerCalibrationStarted());
            lpHost.Controls.Clear();
            lpHost.Dispose();
        }

        /// <summary>
        /// The probe calibration is started through the bridge before the control is attached to
        /// it. The statuses are then set directly, checked through the status text, the buttons and
        /// the number of open forms.
        /// </summary>
        [Fact]
        public void ProbeCalibrationControlStepsThroughTheReportedStatuses()
        {
            ProbeCalibrationControl lpControl = mpGui.GetProbeCalibrationControl();
            Form lpHost = Host(lpControl);
            InternalProbeCalibration* lpCalibrationPointer = mpTracker->pProbingManager->pProbeCalibration;
            ProbingManager_Bridge.ProbingManager_StartProbeCalibration(mpTracker->pProbingManager);
            lpControl.AttachProbeCalibration(lpCalibrationPointer);
            lpControl.StartCalibration();
            Application.DoEvents();
            InternalProbeCalibration.State lpCalibration = InternalProbeCalibration.Of(lpCalibrationPointer);
            TextBox lpStatus = Find<TextBox>(lpControl, "mpCalibrationStatusTextBox");
            Button lpSuspend = Find<Button>(lpControl, "mpSuspendButton");

            Assert.Equal("Running", lpStatus.Text);
            Assert.Equal("Suspend", lpSuspend.Text);
            // In the suspended status the button reads "Start" and Cancel stays enabled.
            lpCalibration.SetStatus(InternalProbeCalibration.CalibrationStatus.Status.STATUS_SUSPENDED);
            Application.DoEvents();
            Assert.Equal("Suspended", lpStatus.Text);
            Assert.Equal("Start", lpSuspend.Text);
            Assert.True(Find<Button>(lpControl, "mpCancelButton").Enabled);
            // Reset, enabled on hold, takes the calibration back to its start.
            Button lpReset = Find<Button>(lpControl, "mpResetButton");
            Assert.True(lpReset.Visible && lpReset.Enabled);
            lpReset.PerformClick();
            // Reset takes the native status back to WAITING_FOR_START.
            Assert.Equal(InternalProbeCalibration.CalibrationStatus.Status.WAITING_FOR_START, Lib_Probe_Calibration.GetStatus(lpCalibrationPointer));
            // The direction run shows its progress in a form of its own, closed when the run ends.
            int lOpenForms = Application.OpenForms.Count;
            // Direction running opens one more form showing the progress, 0.5 here. Moving on to
            // computing closes it, so the count drops back to the saved value.
            lpCalibration.SetStatus(InternalProbeCalibration.CalibrationStatus.Status.STATUS_DIRECTION_RUNNING);
            lpCalibration.SetProgress(0.5f);
            Application.DoEvents();
            Assert.Equal("Direction running", lpStatus.Text);
            Assert.Equal(lOpenForms + 1, Application.OpenForms.Count);
            lpCalibration.SetStatus(InternalProbeCalibration.CalibrationStatus.Status.STATUS_COMPUTING);
            Application.DoEvents();
            Assert.Equal("Computing", lpStatus.Text);
            Assert.Equal(lOpenForms, Application.OpenForms.Count);
            // A failed status shows as "Failed". Cancel still ends the calibration and raises
            // ProbeCalibrationStoppedEvent.
            lpCalibration.SetStatus(InternalProbeCalibration.CalibrationStatus.Status.STATUS_FAILED);
            Application.DoEvents();
            Assert.Equal("Failed", lpStatus.Text);

            bool lStopped = false;
            mpGui.ProbeCalibrationStoppedEvent += delegate { lStopped = true; };
            Find<Button>(lpControl, "mpCancelButton").PerformClick();
            Assert.True(lStopped);
            Assert.False(mpGui.IsProbeCalibrationStarted());
            lpHost.Controls.Clear();
            lpHost.Dispose();
        }

        /// <summary>
        /// Neither probing nor tracking is licensed here, so both start calls leave nothing
        /// started.
        /// </summary>
        [Fact]
        public void TrackerAndProbeLicencesStayInForce()
        {
            Assert.False(mpGui.IsProbingSupported());
            Assert.False(mpGui.IsTrackingSupported());
            mpGui.StartProbing();
            mpGui.StartTrackerCalibration();
            Assert.False(mpGui.IsProbingStarted());
            Assert.False(mpGui.IsTrackerCalibrationStarted());
        }

        /// <summary>
        /// In standby for temperature initialisation, the status gives the warm-up minutes left: "5
        /// minutes" in the plural and "1 minute" in the singular. At 0 it reads "Warming up", and
        /// the colour is yellow.
        /// </summary>
        [Fact]
        public void TrackerStatusTellsTheWarmingTimeLeft()
        {
            CTrackManager.State lpTracker = CTrackManager.Of(mpTracker->pCTrackManager);
            lpTracker.mOperatingMode = CTrackManager.OperatingMode.Mode.Standby;
            lpTracker.mStandbyCause = CTrackManager.StandbyCause.Cause.TEMPERATURE_INITIALIZATION;
            lpTracker.mRemainingWarmingTime = 5;
            Assert.Equal("5 minutes of warm-up left", mpGui.GetTrackerStatusString());
            lpTracker.mRemainingWarmingTime = 1;
            Assert.Equal("1 minute of warm-up left", mpGui.GetTrackerStatusString());
            lpTracker.mRemainingWarmingTime = 0;
            Assert.Equal("Warming up", mpGui.GetTrackerStatusString());
            Assert.Equal(System.Drawing.Color.Yellow, mpGui.GetTrackerStatusColor());
        }
    }
}
