/*
 * A WinForms user control runs the calibration check of a scanner sensor through two native
 * objects, the sensor parameters and the recalibrator taken from them. It switches the
 * recalibrator between default, analyze and verify modes, and shows diagnostics, measurement
 * counts and stored dates. Host notifications and button clicks update the labels and buttons.
 * Each mode switch disables the control, calls SetMode on a new worker thread, then re-enables the
 * control on the UI thread. ActivateCalibration and the notification handlers do nothing until
 * AttachParameters has stored a non-null parameters pointer.
 */
namespace SensorParametersHandyScanGui
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Threading;
    using System.Xml.Serialization;
    using System.Xml.Schema;

	// using Utilities; (no such namespace: nothing of it is used here)
	using Calibration;
	using Sensor;
	using UtilitiesGui;
	using Viewer3d;
    
	public partial class SensorParametersHandyScanGuiCalibrationControl : System.Windows.Forms.UserControl
	{
		public delegate void CalibrationChangedDelegate();

		/// <summary>
		/// Backing field for CalibrationChanged; the synchronized add and remove accessors combine
		/// or remove handlers under a lock on the instance.
		/// </summary>
		private CalibrationChangedDelegate mCalibrationChanged;

		public delegate void CalibrationOptimalDelegate();

		private CalibrationOptimalDelegate mCalibrationOptimal;

		/// <summary>
		/// These static flags and half sizes are filled on the first ProjectPointOnPictureBox call
		/// and then shared by every instance of the control.
		/// </summary>
		private static bool sHalfPictureWidthSet = false;

		private static float sHalfPictureWidth = 0.0f;

		private static bool sHalfPictureHeightSet = false;

		private static float sHalfPictureHeight = 0.0f;

		/// <summary>
		/// Native pose released with DestroyPose followed by Delete, both in ReleaseResources and
		/// in ProcessCompletedNotification; the vector pointers below are released with Delete
		/// only.
		/// </summary>
		internal unsafe Pose3d* mpCurrentSensorPose = null;

		internal unsafe tvmet.m* mpCurrentCamera2Position = null;

		internal unsafe tvmet.m* mpCurrentLaserPosition = null;

		internal unsafe tvmet.m* mpCurrentLaserProjection = null;

		internal unsafe Pose3d* mpNextSensorPose = null;

		internal unsafe tvmet.m* mpNextCamera2Position = null;

		internal unsafe tvmet.m* mpNextLaserPosition = null;

		internal ResourceManager mpResourceManager = null;

		/// <summary>
		/// Holds the optimize button's enabled state from when the analyze form opened, so
		/// mpAnalyzeForm_FormHide can restore it.
		/// </summary>
		internal bool mOptimizeButtonActivated = false;

		/// <summary>
		/// Last good sample group count seen; TagProcessedNotification compares against it so the
		/// label and sound change only when the count moves.
		/// </summary>
		internal int mFrameCount = 0;

		internal AnalyzeCalibrationForm mpAnalyzeForm = null;

		/// <summary>
		/// ReleaseResources never frees this pointer or the recalibrator; they are only referenced
		/// here.
		/// </summary>
		internal unsafe SensorParametersHandyScan* mpParameters = null;

		internal unsafe RecalibratorStereoAndLaser* mpRecalibrator = null;

		internal GroupBox mpInformationGroupBox;

		internal Label mpOptimizationDateLabel;

		internal Label mpCalibrationDateLabel;

		internal Label mpLastOptimizationLabel;

		internal Label mpLastCalibrationLabel;

		internal Button mpDefaultButton;

		internal Button mpAcquireButton;

		internal Button mpOptimizeButton;

		internal Button mpAnalyzeButton;

		internal GroupBox mpDiagnosticGroupBox;

		internal Label mpDiagnosticLabel;

		internal GroupBox mpMeasurementsGroupBox;

		internal Label mpMeasurementsLabel;

		internal Viewer3dControl mpViewer2d1Viewer3dControl;

		internal Viewer3dControl mpViewer2d2Viewer3dControl;

		internal Viewer3dControl mpViewer2d3Viewer3dControl;

		internal PictureBox mpLaserPictureBox;

		internal System.ComponentModel.IContainer components = null;

		public event CalibrationChangedDelegate CalibrationChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add
			{ mCalibrationChanged = (CalibrationChangedDelegate)Delegate.Combine(mCalibrationChanged, value); }
			[MethodImpl(MethodImplOptions.Synchronized)] remove
			{ mCalibrationChanged = (CalibrationChangedDelegate)Delegate.Remove(mCalibrationChanged, value); }
		}

		protected void raise_CalibrationChanged()
		{
			// Copying to a local keeps the handler list fixed between the null check and the call,
			// even if a handler is removed on another thread.
			CalibrationChangedDelegate handler = mCalibrationChanged;
			if (handler != null)
				handler();
		}

		public event CalibrationOptimalDelegate CalibrationOptimal
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add
			{ mCalibrationOptimal = (CalibrationOptimalDelegate)Delegate.Combine(mCalibrationOptimal, value); }
			[MethodImpl(MethodImplOptions.Synchronized)] remove
			{ mCalibrationOptimal = (CalibrationOptimalDelegate)Delegate.Remove(mCalibrationOptimal, value); }
		}

		protected void raise_CalibrationOptimal()
		{
			CalibrationOptimalDelegate handler = mCalibrationOptimal;
			if (handler != null)
				handler();
		}

		/// <summary>
		/// Win32 PlaySound; the module handle argument is passed as null by every caller here.
		/// </summary>
		[DllImport("winmm.dll", SetLastError=true)]
		public static extern bool PlaySound(string ppSound, ValueType pHMod, SoundFlags sf);

		/// <summary>
		/// The analyze form and components go first, then the native objects. Poses need
		/// DestroyPose before Delete, vectors only Delete, and each pointer is nulled so a second
		/// call frees nothing twice.
		/// </summary>
		private unsafe void ReleaseResources()
		{
			if (mpAnalyzeForm != null)
			{
				mpAnalyzeForm.Dispose();
				mpAnalyzeForm = null;
			}
			if (components != null)
				components.Dispose();
			if (mpCurrentSensorPose != null)
			{
				Pose3d* prPose;
				prPose = mpCurrentSensorPose;
				NativeModule.DestroyPose(prPose);
				NativeModule.Delete((void*) prPose);
				mpCurrentSensorPose = null;
			}
			if (mpCurrentCamera2Position != null)
			{
				tvmet.m* prVector;
				prVector = mpCurrentCamera2Position;
				NativeModule.Delete((void*) prVector);
				mpCurrentCamera2Position = null;
			}
			if (mpCurrentLaserPosition != null)
			{
				tvmet.m* prVector;
				prVector = mpCurrentLaserPosition;
				NativeModule.Delete((void*) prVector);
				mpCurrentLaserPosition = null;
			}
			if (mpCurrentLaserProjection != null)
			{
				tvmet.m* prVector;
				prVector = mpCurrentLaserProjection;
				NativeModule.Delete((void*) prVector);
				mpCurrentLaserProjection = null;
			}
			if (mpNextSensorPose != null)
			{
				Pose3d* prPose;
				prPose = mpNextSensorPose;
				NativeModule.DestroyPose(prPose);
				NativeModule.Delete((void*) prPose);
				mpNextSensorPose = null;
			}
			if (mpNextCamera2Position != null)
			{
				tvmet.m* prVector;
				prVector = mpNextCamera2Position;
				NativeModule.Delete((void*) prVector);
				mpNextCamera2Position = null;
			}
			if (mpNextLaserPosition != null)
			{
				tvmet.m* prVector;
				prVector = mpNextLaserPosition;
				NativeModule.Delete((void*) prVector);
				mpNextLaserPosition = null;
			}
		}

		public unsafe void ActivateCalibration(bool pAnalyzeEnabled)
		{
			if (mpParameters != null)
			{
				// The control's height is fitted to end 3 pixels below the analyze button when it
				// is shown, or below the first viewer when it is not.
				if (pAnalyzeEnabled)
				{
					mpAnalyzeButton.Visible = true;
					Height = mpAnalyzeButton.Bottom + 3;
				}
				else
				{
					mpAnalyzeButton.Visible = false;
					Height = mpViewer2d1Viewer3dControl.Bottom + 3;
				}
				mpDefaultButton.Enabled = true;
				mpAcquireButton.Enabled = true;
				// Optimize stays disabled until UpdateDiagnosticCode sees RECALIBRATION_NEEDED.
				mpOptimizeButton.Enabled = false;
				mpAnalyzeButton.Enabled = true;
				UpdateInterface();
				ResetResults();
				// Input is blocked while SetMode runs on a worker thread, so the UI thread does
				// not wait for the mode change.
				Enabled = false;
				new Thread(new ThreadStart(SetNormalOperatingMode)).Start();
			}
		}

		public void DeactivateCalibration()
		{
			// The form is only hidden, so ShowSensorAnalyseForm reuses the same instance later.
			if (mpAnalyzeForm != null)
				mpAnalyzeForm.Hide();
			Enabled = false;
			new Thread(new ThreadStart(SetNormalOperatingMode)).Start();
		}

		public void AttachStatusControl(VxGenericToolControl ppScannerStatusControl, VxGenericToolControl ppCalibrationStatusControl)
		{
		}

		public unsafe void AttachParameters(SensorParametersHandyScan* ppParameters)
		{
			mpParameters = ppParameters;
			// With null parameters the recalibrator pointer is set to zero, which turns off
			// UpdateMeasurementsLabelText and the notification handlers.
			if (ppParameters != null)
				mpRecalibrator = ppParameters->GetRecalibrator();
			else
				mpRecalibrator = (RecalibratorStereoAndLaser*) 0U;
		}

		public void ResetResults()
		{
			// mpResourceManager must already be set, since it is used without a null check.
			mFrameCount = 0;
			UpdateMeasurementsLabelText();
			mpDiagnosticLabel.Text = mpResourceManager.GetString("CalibrationControlInstruction");
		}

		public unsafe void UpdateDiagnosticCode()
		{
			if (mpParameters != null && mpRecalibrator != null)
			{
				// The language is attached before any localized string is read for the label.
				LocalizationManager.Instance().AttachRegistryLanguage();
                switch (mpRecalibrator->GetLastDiagnosticCode())
				{
                    case RecalibratorStereoAndLaser.VerifyDiagnosticCode.Type.NO_DIAGNOSTIC:
                        // NO_DIAGNOSTIC outside verify mode leaves the label text as it was.
                        if (mpRecalibrator->GetMode() == RecalibratorStereoAndLaser.OperatingMode.Type.VERIFY_OPERATING_MODE)
                            mpDiagnosticLabel.Text = mpResourceManager.GetString("CalibrationControlRecording");
                        break;
                    case RecalibratorStereoAndLaser.VerifyDiagnosticCode.Type.CALIBRATED:
                        mpDiagnosticLabel.Text = mpResourceManager.GetString("CalibrationControlCalibrated");
                        // CalibrationOptimal is raised on every call that finds CALIBRATED, not
                        // only on the first.
                        raise_CalibrationOptimal();
                        break;
                    case RecalibratorStereoAndLaser.VerifyDiagnosticCode.Type.UNCALIBRATED:
                        mpDiagnosticLabel.Text = mpResourceManager.GetString("CalibrationControlUncalibrated");
                        break;
                    case RecalibratorStereoAndLaser.VerifyDiagnosticCode.Type.RECALIBRATION_NEEDED:
                        mpOptimizeButton.Enabled = true;
                        mpDiagnosticLabel.Text = mpResourceManager.GetString("CalibrationControlRecalibrationNeeded");
                        break;
                    case RecalibratorStereoAndLaser.VerifyDiagnosticCode.Type.RECALIBRATION_FAILED:
                        mpDiagnosticLabel.Text = mpResourceManager.GetString("CalibrationControlRecalibrationFailed");
                        break;
                    case RecalibratorStereoAndLaser.VerifyDiagnosticCode.Type.VERIFICATION_FAILED:
                        mpDiagnosticLabel.Text = mpResourceManager.GetString("CalibrationControlVerificationFailed");
                        break;
				}
			}
			else
				mpDiagnosticLabel.Text = "";
		}

		public void TagRecordedNotification()
		{
		}

		public unsafe void TagProcessedNotification()
		{
			if (mpParameters != null && mpRecalibrator != null)
			{
				UpdateDiagnosticCode();
				// The count is read through RecalibratorBase. Example: mFrameCount 3 and a count
				// of 4 update the label and play one sound; a later call that still sees 4 does
				// neither.
				if (mFrameCount != (int)((RecalibratorBase*) mpRecalibrator)->GetGoodSampleCvGroupCount())
				{
					mFrameCount = (int)((RecalibratorBase*) mpRecalibrator)->GetGoodSampleCvGroupCount();
					UpdateMeasurementsLabelText();
					// SND_ASYNC returns at once, so the UI thread is not held while the sound
					// plays; SND_NODEFAULT plays nothing if the alias is missing.
					PlaySound("SystemNotification", (ValueType) null, SoundFlags.SND_NODEFAULT | SoundFlags.SND_NOWAIT | SoundFlags.SND_ASYNC);
				}
				// The analyze form is refreshed only while it is shown.
				if (mpAnalyzeForm != null && mpAnalyzeForm.Visible)
					mpAnalyzeForm.UpdateResults();
				// The poses are fetched again on each processed tag before the viewers are asked
				// to redraw.
				GetCurrentSensorPose();
				GetNextSensorPose();
				RequestRefreshOnViewer();
			}
		}

		public void RecordCompletedNotification()
		{
		}

		public unsafe void ProcessCompletedNotification()
		{
			if (mpParameters != null)
			{
				// The buttons return to the state ActivateCalibration gives them, re-enabling
				// those that mpAcquireButton_Click turned off.
				mpDefaultButton.Enabled = true;
				mpAcquireButton.Enabled = true;
				mpOptimizeButton.Enabled = false;
				mpAnalyzeButton.Enabled = true;
				UpdateDiagnosticCode();
				// Without SND_ASYNC this PlaySound call returns only when the sound has finished.
				PlaySound("SystemAsterisk", (ValueType) null, SoundFlags.SND_NODEFAULT);
				// The poses are freed at the end of processing, so the next acquisition starts
				// with none.
				if (mpCurrentSensorPose != null)
				{
					Pose3d* prPose;
					prPose = mpCurrentSensorPose;
					NativeModule.DestroyPose(prPose);
					NativeModule.Delete((void*) prPose);
					mpCurrentSensorPose = null;
				}
				if (mpNextSensorPose != null)
				{
					Pose3d* prPose;
					prPose = mpNextSensorPose;
					NativeModule.DestroyPose(prPose);
					NativeModule.Delete((void*) prPose);
					mpNextSensorPose = null;
				}
			}
		}

		public unsafe void ShowSensorAnalyseForm()
		{
			if (mpParameters != null && mpRecalibrator != null)
			{
				ResetResults();
				Enabled = false;
				// The form is shown straight away, without waiting for the analyze mode switch to
				// finish.
				new Thread(new ThreadStart(SetAnalyzeOperatingMode)).Start();
				// The form is created once; its FormHide handler and recorder are attached only at
				// creation.
				if (mpAnalyzeForm == null)
				{
					mpAnalyzeForm = new AnalyzeCalibrationForm();
					mpAnalyzeForm.FormHide += new FormHideDelegate(mpAnalyzeForm_FormHide);
					mpAnalyzeForm.AttachRecorder(mpRecalibrator->GetRecorder());
				}
				// Saved before the button is disabled, so hiding the form restores the state
				// diagnostics left it in.
				mOptimizeButtonActivated = mpOptimizeButton.Enabled;
				mpDefaultButton.Enabled = false;
				mpAcquireButton.Enabled = false;
				mpOptimizeButton.Enabled = false;
				mpAnalyzeForm.Enabled = true;
				mpAnalyzeForm.Show();
			}
		}

		/// <summary>
		/// This runs on a worker thread started with ThreadStart, and it marshals the Enabled
		/// update to the UI thread through BeginInvoke once the control has a window; before that
		/// it sets Enabled itself, as there is no window to touch. If there is no recalibrator,
		/// Enabled is never restored, and the control stays disabled.
		/// </summary>
		internal unsafe void SetNormalOperatingMode()
		{
			if (mpRecalibrator != null)
			{
				mpRecalibrator->SetMode(RecalibratorStereoAndLaser.OperatingMode.Type.DEFAULT_OPERATING_MODE);
				RunOnControlThread(new MethodInvoker(EnableAfterModeSwitch));
			}
		}

		private void EnableAfterModeSwitch()
		{
			Enabled = true;
		}

		/// <summary>
		/// With a window handle the call is posted through BeginInvoke and returns at once; without
		/// one it runs directly on the calling thread.
		/// </summary>
		private void RunOnControlThread(MethodInvoker pMethod)
		{
			if (IsHandleCreated)
				BeginInvoke(pMethod);
			else
				pMethod();
		}

		private unsafe void EnableAndRefreshAfterVerifySwitch()
		{
			// Besides re-enabling, the verify switch fetches the next pose and redraws the views.
			Enabled = true;
			GetNextSensorPose();
			RequestRefreshOnViewer();
		}

		internal unsafe void SetAnalyzeOperatingMode()
		{
			if (mpRecalibrator != null)
			{
				mpRecalibrator->SetMode(RecalibratorStereoAndLaser.OperatingMode.Type.ANALYZE_OPERATING_MODE);
				RunOnControlThread(new MethodInvoker(EnableAfterModeSwitch));
			}
		}

		internal unsafe void SetVerifyOperatingMode()
		{
			if (mpRecalibrator != null)
			{
				mpRecalibrator->SetMode(RecalibratorStereoAndLaser.OperatingMode.Type.VERIFY_OPERATING_MODE);
				RunOnControlThread(new MethodInvoker(EnableAndRefreshAfterVerifySwitch));
			}
		}

		internal unsafe void UpdateMeasurementsLabelText()
		{
			// The label joins five parts with spaces: the measurements text, mFrameCount, the "of"
			// text and the minimum count. Example: count 4 and minimum 10 give the measurements
			// text, then 4, the "of" text and 10.
			if (mpRecalibrator != null)
				mpMeasurementsLabel.Text = string.Concat(new string[] { mpResourceManager.GetString("CalibrationControlMeasurements"), " ", mFrameCount.ToString(), " ", mpResourceManager.GetString("CalibrationControlOf"), " ", mpRecalibrator->GetLastGoodMinimumSampleCount().ToString() });
		}

		internal unsafe void UpdateInterface()
		{
			if (mpParameters != null)
			{
				// A zero timestamp counts as unset and leaves the label unchanged.
				if ((long) ((SensorParametersBase*) mpParameters)->GetSensorParametersTimeStampInt() != 0L)
				{
					int calibrationTimeStamp = ((SensorParametersBase*) mpParameters)->GetSensorParametersTimeStampInt();
					string calibrationText = calibrationTimeStamp.ToString();
					// The integer's digits are split 4-2-2 with dashes. Example: 12345678 becomes
					// "1234-56-78".
					mpCalibrationDateLabel.Text = string.Concat(new string[] { calibrationText.Substring(0, 4), "-", calibrationText.Substring(4, 2), "-", calibrationText.Substring(6, 2) });
				}
				if ((long) ((SensorParametersBase*) mpParameters)->GetOptimizationTimeStampInt() != 0L)
				{
					int optimizationTimeStamp = ((SensorParametersBase*) mpParameters)->GetOptimizationTimeStampInt();
					string optimizationText = optimizationTimeStamp.ToString();
					mpOptimizationDateLabel.Text = string.Concat(new string[] { optimizationText.Substring(0, 4), "-", optimizationText.Substring(4, 2), "-", optimizationText.Substring(6, 2) });
				}
			}
		}

		internal void UpdateViewerCommands()
		{
			// Each of the three viewers gets one ViewerCommand built on this control, for the XZ,
			// YZ and XY viewpoints respectively.
			UpdateOneViewerCommands(mpViewer2d1Viewer3dControl, ViewpointType.XZ);
			UpdateOneViewerCommands(mpViewer2d2Viewer3dControl, ViewpointType.YZ);
			UpdateOneViewerCommands(mpViewer2d3Viewer3dControl, ViewpointType.XY);
		}

		internal void UpdateOneViewerCommands(Viewer3dControl ppViewer, ViewpointType pViewpointType)
		{
			// The command list is cleared and refilled between BeginUpdateCommands and
			// EndUpdateCommands, so each viewer ends with exactly one command.
			ppViewer.BeginUpdateCommands();
			ppViewer.ClearCommands();
			ppViewer.AddCommand(new ViewerCommand(this, pViewpointType));
			ppViewer.EndUpdateCommands();
		}

		internal void RequestRefreshOnViewer()
		{
			mpViewer2d1Viewer3dControl.RefreshRequested();
			mpViewer2d2Viewer3dControl.RefreshRequested();
			mpViewer2d3Viewer3dControl.RefreshRequested();
			// Invalidating the picture box makes its Paint handler draw again.
			mpLaserPictureBox.Invalidate();
		}

		internal void mpAnalyzeForm_FormHide()
		{
			// Closing the analyze form returns the recalibrator to default mode on a worker thread
			// and restores the buttons.
			Enabled = false;
			new Thread(new ThreadStart(SetNormalOperatingMode)).Start();
			mpDefaultButton.Enabled = true;
			mpAcquireButton.Enabled = true;
			mpOptimizeButton.Enabled = mOptimizeButtonActivated;
		}

		internal unsafe void mpDefaultButton_Click(object sender, EventArgs e)
		{
			SensorParametersHandyScan* prParameters;
			prParameters = mpParameters;
			if (prParameters != null)
			{
				// Parameters are reloaded through the static default loader, then the dates are
				// refreshed and CalibrationChanged tells listeners.
				VxSensorParametersLoaderBase.mDefaultLoadMethod(prParameters);
				UpdateInterface();
				raise_CalibrationChanged();
			}
		}

		internal void mpAnalyzeButton_Click(object sender, EventArgs e)
		{
			ShowSensorAnalyseForm();
		}

		internal void mpAcquireButton_Click(object sender, EventArgs e)
		{
			// Every button stays disabled until ProcessCompletedNotification turns them back on
			// after verification.
			mpDefaultButton.Enabled = false;
			mpAnalyzeButton.Enabled = false;
			mpAcquireButton.Enabled = false;
			mpOptimizeButton.Enabled = false;
			ResetResults();
			Enabled = false;
			new Thread(new ThreadStart(SetVerifyOperatingMode)).Start();
		}

		internal unsafe void mpOptimizeButton_Click(object sender, EventArgs e)
		{
			if (mpParameters != null)
			{
				mpDiagnosticLabel.Text = mpResourceManager.GetString("CalibrationControlPleaseWait");
				// OptimizeRecordedPoses runs on the UI thread; disabling the control around it
				// blocks input meanwhile.
				Enabled = false;
				mpParameters->OptimizeRecordedPoses();
				Enabled = true;
				UpdateDiagnosticCode();
				UpdateInterface();
				raise_CalibrationChanged();
				// Optimize is disabled again after the run and is re-enabled only when a later
				// diagnostic asks for it.
				mpOptimizeButton.Enabled = false;
			}
		}

		internal unsafe void ProjectPointOnPictureBox(tvmet.m* prPoint, float* prX, float* prY)
		{
			if (!sHalfPictureWidthSet)
			{
				sHalfPictureWidth = mpLaserPictureBox.Width * 0.5f;
				sHalfPictureWidthSet = true;
			}
			if (!sHalfPictureHeightSet)
			{
				sHalfPictureHeight = mpLaserPictureBox.Height * 0.5f;
				sHalfPictureHeightSet = true;
			}
			// The first two floats of the point are read: element 1 maps to X and element 0 to Y,
			// each scaled, offset by half the box size and subtracted from the full size. Example:
			// width 200, height 100, scale 2, point (5, 10) gives X = 200 - (20 + 100) = 80 and Y
			// = 100 - (10 + 50) = 40.
			float* prCoordinates = (float*) prPoint;
			*prX = (float) ((float) mpLaserPictureBox.Width - ((double) prCoordinates[1] * (double) NativeModule.LaserProjectionScale + sHalfPictureWidth));
			*prY = (float) ((float) mpLaserPictureBox.Height - ((double) prCoordinates[0] * (double) NativeModule.LaserProjectionScale + sHalfPictureHeight));
		}

		internal unsafe void RotateAroundZ(float pAngle, tvmet.m* prRotationCenter, tvmet.m* prPoint)
		{
			// The point is rotated in place about the Z axis through the center: it is shifted so
			// the center is the origin, x and y are rotated, and the shift is undone; z ends where
			// it began.
			float* prPointCoordinates = (float*) prPoint;
			float* prCenterCoordinates = (float*) prRotationCenter;
			prPointCoordinates[0] = prPointCoordinates[0] - prCenterCoordinates[0];
			prPointCoordinates[1] = prPointCoordinates[1] - prCenterCoordinates[1];
			prPointCoordinates[2] = prPointCoordinates[2] - prCenterCoordinates[2];
			float cosAngle = (float) System.Math.Cos((double) pAngle);
			float sinAngle = (float) System.Math.Sin((double) pAngle);
			// The new y is computed first because the next line overwrites x. Example: angle π/2,
			// center at the origin and point (1, 0, 0) give (0, 1, 0), within float rounding.
			float rotatedY = prPointCoordinates[1] * cosAngle + prPointCoordinates[0] * sinAngle;
			prPointCoordinates[0] = prPointCoordinates[0] * cosAngle - prPointCoordinates[1] * sinAngle;
			prPointCoordinates[1] = rotatedY;
			prPointCoordinates[0] = prPointCoordinates[0] + prCenterCoordinates[0];
			prPointCoordinates[1] = prPointCoordinates[1] + prCenterCoordinates[1];
			prPointCoordinates[2] = prPointCoordinates[2] + prCenterCoordinates[2];
		}

		/// <summary>
		/// Layout stays suspended while resources and event handlers are applied, and resumes once
		/// at the end; the order of Controls.Add decides how the children stack.
		/// </summary>
		internal void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SensorParametersHandyScanGuiCalibrationControl));
			mpMeasurementsLabel = new Label();
			mpDiagnosticGroupBox = new GroupBox();
			mpDiagnosticLabel = new Label();
			mpOptimizeButton = new Button();
			mpAcquireButton = new Button();
			mpAnalyzeButton = new Button();
			mpDefaultButton = new Button();
			mpMeasurementsGroupBox = new GroupBox();
			mpInformationGroupBox = new GroupBox();
			mpOptimizationDateLabel = new Label();
			mpCalibrationDateLabel = new Label();
			mpLastOptimizationLabel = new Label();
			mpLastCalibrationLabel = new Label();
			mpViewer2d1Viewer3dControl = new Viewer3dControl();
			mpViewer2d2Viewer3dControl = new Viewer3dControl();
			mpViewer2d3Viewer3dControl = new Viewer3dControl();
			mpLaserPictureBox = new PictureBox();
			mpDiagnosticGroupBox.SuspendLayout();
			mpMeasurementsGroupBox.SuspendLayout();
			mpInformationGroupBox.SuspendLayout();
			((ISupportInitialize) mpLaserPictureBox).BeginInit();
			SuspendLayout();
			resources.ApplyResources(mpMeasurementsLabel, "mpMeasurementsLabel");
			mpMeasurementsLabel.Name = "mpMeasurementsLabel";
			mpDiagnosticGroupBox.Controls.Add(mpDiagnosticLabel);
			resources.ApplyResources(mpDiagnosticGroupBox, "mpDiagnosticGroupBox");
			mpDiagnosticGroupBox.Name = "mpDiagnosticGroupBox";
			mpDiagnosticGroupBox.TabStop = false;
			mpDiagnosticLabel.BackColor = SystemColors.Control;
			resources.ApplyResources(mpDiagnosticLabel, "mpDiagnosticLabel");
			mpDiagnosticLabel.Name = "mpDiagnosticLabel";
			resources.ApplyResources(mpOptimizeButton, "mpOptimizeButton");
			mpOptimizeButton.Name = "mpOptimizeButton";
			mpOptimizeButton.Click += new EventHandler(mpOptimizeButton_Click);
			resources.ApplyResources(mpAcquireButton, "mpAcquireButton");
			mpAcquireButton.Name = "mpAcquireButton";
			mpAcquireButton.Click += new EventHandler(mpAcquireButton_Click);
			resources.ApplyResources(mpAnalyzeButton, "mpAnalyzeButton");
			mpAnalyzeButton.Name = "mpAnalyzeButton";
			mpAnalyzeButton.Click += new EventHandler(mpAnalyzeButton_Click);
			resources.ApplyResources(mpDefaultButton, "mpDefaultButton");
			mpDefaultButton.Name = "mpDefaultButton";
			mpDefaultButton.Click += new EventHandler(mpDefaultButton_Click);
			mpMeasurementsGroupBox.Controls.Add(mpMeasurementsLabel);
			resources.ApplyResources(mpMeasurementsGroupBox, "mpMeasurementsGroupBox");
			mpMeasurementsGroupBox.Name = "mpMeasurementsGroupBox";
			mpMeasurementsGroupBox.TabStop = false;
			mpInformationGroupBox.Controls.Add(mpOptimizationDateLabel);
			mpInformationGroupBox.Controls.Add(mpCalibrationDateLabel);
			mpInformationGroupBox.Controls.Add(mpLastOptimizationLabel);
			mpInformationGroupBox.Controls.Add(mpLastCalibrationLabel);
			resources.ApplyResources(mpInformationGroupBox, "mpInformationGroupBox");
			mpInformationGroupBox.Name = "mpInformationGroupBox";
			mpInformationGroupBox.TabStop = false;
			resources.ApplyResources(mpOptimizationDateLabel, "mpOptimizationDateLabel");
			mpOptimizationDateLabel.Name = "mpOptimizationDateLabel";
			resources.ApplyResources(mpCalibrationDateLabel, "mpCalibrationDateLabel");
			mpCalibrationDateLabel.Name = "mpCalibrationDateLabel";
			resources.ApplyResources(mpLastOptimizationLabel, "mpLastOptimizationLabel");
			mpLastOptimizationLabel.Name = "mpLastOptimizationLabel";
			resources.ApplyResources(mpLastCalibrationLabel, "mpLastCalibrationLabel");
			mpLastCalibrationLabel.Name = "mpLastCalibrationLabel";
			mpViewer2d1Viewer3dControl.BackColor = SystemColors.ControlDark;
			mpViewer2d1Viewer3dControl.CurrentMoveMode = MoveMode.Move3D;
			resources.ApplyResources(mpViewer2d1Viewer3dControl, "mpViewer2d1Viewer3dControl");
			mpViewer2d1Viewer3dControl.ManipulationMode = TransformationMode.MoveViewpoint;
			mpViewer2d1Viewer3dControl.Name = "mpViewer2d1Viewer3dControl";
			mpViewer2d2Viewer3dControl.BackColor = SystemColors.ControlDark;
			mpViewer2d2Viewer3dControl.CurrentMoveMode = MoveMode.Move3D;
			resources.ApplyResources(mpViewer2d2Viewer3dControl, "mpViewer2d2Viewer3dControl");
			mpViewer2d2Viewer3dControl.ManipulationMode = TransformationMode.MoveViewpoint;
			mpViewer2d2Viewer3dControl.Name = "mpViewer2d2Viewer3dControl";
			mpViewer2d3Viewer3dControl.BackColor = SystemColors.ControlDark;
			mpViewer2d3Viewer3dControl.CurrentMoveMode = MoveMode.Move3D;
			resources.ApplyResources(mpViewer2d3Viewer3dControl, "mpViewer2d3Viewer3dControl");
			mpViewer2d3Viewer3dControl.ManipulationMode = TransformationMode.MoveViewpoint;
			mpViewer2d3Viewer3dControl.Name = "mpViewer2d3Viewer3dControl";
			mpLaserPictureBox.BackColor = Color.Black;
			resources.ApplyResources(mpLaserPictureBox, "mpLaserPictureBox");
			mpLaserPictureBox.Name = "mpLaserPictureBox";
			mpLaserPictureBox.TabStop = false;
			mpLaserPictureBox.Paint += new PaintEventHandler(mpLaserPictureBox_Paint);
			Controls.Add(mpAnalyzeButton);
			Controls.Add(mpLaserPictureBox);
			Controls.Add(mpViewer2d3Viewer3dControl);
			Controls.Add(mpViewer2d2Viewer3dControl);
			Controls.Add(mpViewer2d1Viewer3dControl);
			Controls.Add(mpInformationGroupBox);
			Controls.Add(mpMeasurementsGroupBox);
			Controls.Add(mpDefaultButton);
			Controls.Add(mpOptimizeButton);
			Controls.Add(mpAcquireButton);
			Controls.Add(mpDiagnosticGroupBox);
			Name = "SensorParametersHandyScanGuiCalibrationControl";
			resources.ApplyResources(this, "$this");
			mpDiagnosticGroupBox.ResumeLayout(false);
			mpMeasurementsGroupBox.ResumeLayout(false);
			mpInformationGroupBox.ResumeLayout(false);
			((ISupportInitialize) mpLaserPictureBox).EndInit();
			ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			// Native memory and child components are freed only on an explicit dispose; the
			// finally block still runs base.Dispose if ReleaseResources throws.
			if (disposing)
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}
	}
}
