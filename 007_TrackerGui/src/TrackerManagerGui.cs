/*
 * Connects a native tracker manager to a Windows Forms front end. The manager is reached through a
 * raw pointer, and its CTrackManager, ProbingManager and TrackingManager parts are driven through
 * the bridge classes. The constructor builds one ManagedCallback per native notification and
 * routes each one to a private handler. AttachTrackerManager hands those callbacks to the native
 * managers, and DetachTrackerManager clears them by passing null, so detaching must come before
 * the callbacks are disposed. The handlers refresh visible forms through Update, feed the probe
 * and reference status controls, append timed lines to an in-memory recording buffer while
 * recording is on, and re-raise events to subscribers. When the probe emulator form is visible, it
 * stands in for the real probe in many status, position and tip queries, and the tool windows
 * switch between a docked control and a floating host form through the Set...State methods.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using UtilitiesGui;
using ProcessGui;
using XPExplorerBar;
using System.IO;
using Viewer3d;
using PhotoDisplay;
using tvmet;

namespace TrackerGui
{
    public partial class TrackerManagerGui : IDisposable
    {
        // Constructor
        public unsafe TrackerManagerGui()
        {
            // Initialization of local vars
            mpTrackerManager = null;

            // Builds the GUI side with no native manager attached: the callbacks, resource tables,
            // status controls and tip image list are all created here, and the native link waits
            // for AttachTrackerManager. mpParentForm stays null until AttachParentForm(Form) is
            // called. Until then progress and waiting forms get a null parent, and message boxes
            // fall back to mpParentNativeWindow.
            mpParentForm = null;

            // Every callback field is nulled before it is created below. TrackerManagerGuiCleanup
            // tests each one for null, so a field that never got a callback is skipped rather than
            // disposed.
            mpCTrackManager_ConnectionCallback = null;
            mpCTrackManager_StatusChangedCallback = null;
            mpCTrackManager_ParametersChangedCallback = null;
            mpCTrackManager_NewDataAvailableCallback = null;

            mpProbingManager_StatusChangedCallback = null;
            mpProbingManager_ProbingStartedCallback = null;
            mpProbingManager_ProbingStoppedCallback = null;
            mpProbingManager_MeasureCallback = null;
            mpProbingManager_ProbePositionChangedCallback = null;
            mpProbingManager_SceneChangedCallback = null;
            mpProbingManager_RigidBodyCreationStartedCallback = null;
            mpProbingManager_RigidBodyCreationStoppedCallback = null;
            mpProbingManager_RigidBodyCreationSelectionChangedCallback = null;
            mpProbingManager_ValidateCallback = null;
            mpProbingManager_CancelCallback = null;
            mpProbingManager_LongValidateCallback = null;
            mpProbingManager_LongCancelCallback = null;

            mpTrackingManager_TrackingStartedCallback = null;
            mpTrackingManager_TrackingStoppedCallback = null;
            mpTrackingManager_TrackingDataReadyCallback = null;

            // The tracker calibration control and the view images form are built on demand by
            // StartTrackerCalibration, GetTrackerCalibrationControl and ShowTrackerViewImgForm.
            // AttachTrackerManager only rebinds them if they already exist.
            mpTrackerCalibrationControl = null;
            mpTrackerViewImagesForm = null;

            // A null emulator form means there is no emulator. Every query that honours the
            // emulator tests both that the form exists and that it is Visible before it consults
            // the native managers.
            mpProbesAndTipsForm = null;
            mpProbeEmulatorForm = null;
            mpProbeCalibrationControl = null;
            mpProbingPositionForm = null;
            mpProbeDetectionStatusForm = null;
            mpReferenceStatusForm = null;
            mpTrackerConfigurationForm = null;
            // The position and probe detection status controls are nulled here and then created
            // further down in this same constructor, so later code can rely on them once
            // construction ends.
            mpProbePositionControl = null;
            mpProbeDetectionStatusControl = null;
            // The create model control is handed out only while rigid body detection runs;
            // GetCreateModelControl returns null outside that phase.
            mpCreateModelControl = null;
            mpModelsPositionControl = null;

            // The tracking graph, table and projection controls and their host forms start null.
            // The tracking handlers that touch them (auto zoom, table invalidation) test for null
            // first.
            mpTrackingGraphControl = null;
            mpTrackingGraphControlForm = null;
            mpTrackingTableControl = null;
            mpTrackingTableControlForm = null;
            mpTrackingProjectionControl = null;
            mpTrackingProjectionControlForm = null;
            // The user tracking parameters object is the only member here created outright. That
            // is why AttachTrackerManager, DetachTrackerManager, StartTracking and the
            // parameters-changed handler call it without a null test.
            mpUserParametersTracking = new UserParametersTracking();
            mpUserParametersTrackingControl = null;
            mpUserParametersTrackingForm = null;

            // When probing starts, TouchProbing is translated to the native Targeting mode,
            // ScanningProbing to Scanning, and NoProbing to NoProbing.
            mProbingMode = ProbingMode.TouchProbing;

            // All eight tool windows start docked. Each Set...State method acts only when the new
            // state differs from the stored one, so the first switch to Floating is what creates
            // the host form.
            mProbePositionState = UtilitiesGui.StatusFormState.Docked;
            mProbeDetectionStatusState = UtilitiesGui.StatusFormState.Docked;
            mReferenceDetectionStatusState = UtilitiesGui.StatusFormState.Docked;
            mTrackingModelsPositionState = UtilitiesGui.StatusFormState.Docked;
            mUserParametersTrackingState = UtilitiesGui.StatusFormState.Docked;
            mTrackingGraphControlState = UtilitiesGui.StatusFormState.Docked;
            mTrackingTableControlState = UtilitiesGui.StatusFormState.Docked;
            mTrackingProjectionControlState = UtilitiesGui.StatusFormState.Docked;

            // mShowPopUps decides whether failures surface as a message box or as the exception
            // form. It is also passed to each ProgressUpdateForm built by CreateRigidBody and
            // SetCTrackReferencingMode.
            mShowPopUps = true;
            mInControllerUpdate = false;
            mControllerUpdateRefused = false;
            mProbePositionChanged = false;
            mSceneChanged = false;

            // Recording starts off with no buffer; the recording handlers need both the flag and a
            // non-null mpRecordingStream. The time base is seeded here and restarted by
            // StartRecordingMode and EnableDiagnosticMode.
            mRecordingModeEnabled = false;
            DateTime lDateTime = System.DateTime.Now;
            mLastActionTime = lDateTime;
            mpRecordingStream = null;
            // CreateRigidBody reads mNeedToStopProbing after its worker returns.
            // mLastDetectModelWorked is reported by the rigid-body-stopped event and cleared
            // whenever model detection starts.
            mNeedToStopProbing = false;
            mLastDetectModelWorked = false;

            // DisableDiagnosticMode fills this path just before its worker runs, because a
            // ThreadStart cannot take arguments.
            mpDiagnosticModePath = null;

            // Initialization of CTrack objects
            // Attach Language to selected by user
            LocalizationManager.Instance().AttachRegistryLanguage();

            // All three resource tables are read from this assembly. The string table supplies
            // every status line and message text, and ResourceManager.GetString returns null for a
            // key it cannot find.
            mpStringManager = new ResourceManager("TrackerGui.StringTable", Assembly.GetExecutingAssembly());
            mpImageManager = new ResourceManager("TrackerGui.ImageTable", Assembly.GetExecutingAssembly());
            mpModelManager = new ResourceManager("TrackerGui.ModelTable", Assembly.GetExecutingAssembly());

            // There is one ManagedCallback per native notification: four for the CTrackManager,
            // thirteen for the ProbingManager and three for the TrackingManager. They live as long
            // as this object and are reused across every attach and detach.
            mpCTrackManager_ConnectionCallback = new ManagedCallback();
            mpCTrackManager_StatusChangedCallback = new ManagedCallback();
            mpCTrackManager_ParametersChangedCallback = new ManagedCallback();
            mpCTrackManager_NewDataAvailableCallback = new ManagedCallback();

            mpProbingManager_StatusChangedCallback = new ManagedCallback();
            mpProbingManager_ProbingStartedCallback = new ManagedCallback();
            mpProbingManager_ProbingStoppedCallback = new ManagedCallback();
            mpProbingManager_MeasureCallback = new ManagedCallback();
            mpProbingManager_ProbePositionChangedCallback = new ManagedCallback();
            mpProbingManager_SceneChangedCallback = new ManagedCallback();
            mpProbingManager_RigidBodyCreationStartedCallback = new ManagedCallback();
            mpProbingManager_RigidBodyCreationStoppedCallback = new ManagedCallback();
            mpProbingManager_RigidBodyCreationSelectionChangedCallback = new ManagedCallback();
            mpProbingManager_ValidateCallback = new ManagedCallback();
            mpProbingManager_CancelCallback = new ManagedCallback();
            mpProbingManager_LongValidateCallback  = new ManagedCallback();
            mpProbingManager_LongCancelCallback = new ManagedCallback();

            mpTrackingManager_TrackingStartedCallback = new ManagedCallback();
            mpTrackingManager_TrackingStoppedCallback = new ManagedCallback();
            mpTrackingManager_TrackingDataReadyCallback = new ManagedCallback();

            // Each ManagedNotification is routed to the private handler with the matching name.
            // None of those handlers reads the uint it receives.
            mpCTrackManager_ConnectionCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(CTrackManager_ConnectionCallback_Notification);
            mpCTrackManager_StatusChangedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(CTrackManager_StatusChangedCallback_Notification);
            mpCTrackManager_ParametersChangedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(CTrackManager_ParametersChangedCallback_Notification);
            mpCTrackManager_NewDataAvailableCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(CTrackManager_NewDataAvailableCallback_Notification);

            // The thirteen probing subscriptions include the validate, cancel, long validate and
            // long cancel handlers. StartProbeEmulator also wires these to the emulator's button
            // events.
            mpProbingManager_StatusChangedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(ProbingManager_StatusChangedCallback_Notification);
            mpProbingManager_ProbingStartedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(ProbingManager_ProbingStartedCallback_Notification);
            mpProbingManager_ProbingStoppedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(ProbingManager_ProbingStoppedCallback_Notification);
            mpProbingManager_MeasureCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(ProbingManager_MeasureCallback_Notification);
            mpProbingManager_ProbePositionChangedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(ProbingManager_ProbePositionChangedCallback_Notification);
            mpProbingManager_SceneChangedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(ProbingManager_SceneChangedCallback_Notification);
            mpProbingManager_RigidBodyCreationStartedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(ProbingManager_RigidBodyCreationStartedCallback_Notification);
            mpProbingManager_RigidBodyCreationStoppedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(ProbingManager_RigidBodyCreationStoppedCallback_Notification);
            mpProbingManager_RigidBodyCreationSelectionChangedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(ProbingManager_RigidBodyCreationSelectionChangedCallback_Notification);
            mpProbingManager_ValidateCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(ProbingManager_ValidateCallback_Notification);
            mpProbingManager_CancelCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(ProbingManager_CancelCallback_Notification);
            mpProbingManager_LongValidateCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(ProbingManager_LongValidateCallback_Notification);
            mpProbingManager_LongCancelCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(ProbingManager_LongCancelCallback_Notification);

            // The three tracking notifications drive the started, stopped and data-ready handlers,
            // which re-raise events and refresh the tracking views.
            mpTrackingManager_TrackingStartedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(TrackingManager_TrackingStartedCallback_Notification);
            mpTrackingManager_TrackingStoppedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(TrackingManager_TrackingStoppedCallback_Notification);
            mpTrackingManager_TrackingDataReadyCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(TrackingManager_TrackingDataReadyCallback_Notification);

            // Create the position control
    	    PositionControl lTempPositionControl = new PositionControl();
            // The position control is built up front and set to fill its host, so the
            // probe-position handler can feed it even while it is docked. SetProbePositionState
            // moves this same instance into and out of the floating form.
            mpProbePositionControl = lTempPositionControl;
            mpProbePositionControl.Dock = DockStyle.Fill;

            // Create detection status control
            ProbeDetectionStatusControl lTempProbeDetectionStatusControl = new ProbeDetectionStatusControl(this);
            // The detection status control receives this object. It must exist before the refresh
            // below, because UpdateProbeDetectionStatus does nothing while the control is null.
            mpProbeDetectionStatusControl = lTempProbeDetectionStatusControl;
            mpProbeDetectionStatusControl.Dock = DockStyle.Fill;
            // Set the control state
            mpProbeDetectionStatusControl.SetControlState(mProbeDetectionStatusState);
            // Update the control
            UpdateProbeDetectionStatus();

            // Create detection status control
            ReferenceDetectionStatusControl lTempReferenceDetectionStatusControl = new ReferenceDetectionStatusControl(this);
            // With no manager attached, the refresh below shows the defaults chosen in
            // UpdateReferenceDetectionStatus: NotConnected, Static mode, zero counts and volume,
            // and an empty template name.
            mpReferenceDetectionStatusControl = lTempReferenceDetectionStatusControl;
            mpReferenceDetectionStatusControl.Dock = DockStyle.Fill;
            // Set the control state
            mpReferenceDetectionStatusControl.SetControlState(mReferenceDetectionStatusState);
            // Update the control
            UpdateReferenceDetectionStatus();

            // Creation of image lists
            mpTipImageList = new ImageList();
            // The list's transparent colour is set before any bitmap is added.
            Color lTransparentColor = Color.Transparent;
            mpTipImageList.TransparentColor = lTransparentColor;
            // Images are appended in a fixed order, giving positions 0 to 3: straight calibrated,
            // straight not calibrated, bent calibrated, bent not calibrated. Reordering these
            // calls changes which index selects which picture in the list returned by
            // GetTipImageList.
            mpTipImageList.Images.Add(UtilitiesGui.Utilities.GetBitmapFromStringTable("iTipStraightCalibrated32", mpImageManager));
            mpTipImageList.Images.Add(UtilitiesGui.Utilities.GetBitmapFromStringTable("iTipStraightNotCalibrated32", mpImageManager));
            mpTipImageList.Images.Add(UtilitiesGui.Utilities.GetBitmapFromStringTable("iTipBentedCalibrated32", mpImageManager));
            mpTipImageList.Images.Add(UtilitiesGui.Utilities.GetBitmapFromStringTable("iTipBentedNotCalibrated32", mpImageManager));
        }

        // Destructor
        private unsafe void TrackerManagerGuiCleanup()
        {
            // Detach tracker manager
            DetachTrackerManager();

            // Delete all the local callbacks
            if (mpCTrackManager_ConnectionCallback != null) ((IDisposable)mpCTrackManager_ConnectionCallback).Dispose();
            // This teardown is reached only through Dispose(true). DetachTrackerManager has just
            // passed null for every native slot, so these callbacks are disposed only after
            // nothing is registered with them. The tracking parameters, host forms and controls
            // follow, and each is tested for null so pieces that were never built are skipped.
            if (mpCTrackManager_StatusChangedCallback != null) ((IDisposable)mpCTrackManager_StatusChangedCallback).Dispose();
            if (mpCTrackManager_ParametersChangedCallback != null) ((IDisposable)mpCTrackManager_ParametersChangedCallback).Dispose();
            if (mpCTrackManager_NewDataAvailableCallback != null) ((IDisposable)mpCTrackManager_NewDataAvailableCallback).Dispose();
            if (mpProbingManager_StatusChangedCallback != null) ((IDisposable)mpProbingManager_StatusChangedCallback).Dispose();
            if (mpProbingManager_ProbingStartedCallback != null) ((IDisposable)mpProbingManager_ProbingStartedCallback).Dispose();
            if (mpProbingManager_ProbingStoppedCallback != null) ((IDisposable)mpProbingManager_ProbingStoppedCallback).Dispose();
            if (mpProbingManager_MeasureCallback != null) ((IDisposable)mpProbingManager_MeasureCallback).Dispose();
            if (mpProbingManager_ProbePositionChangedCallback != null) ((IDisposable)mpProbingManager_ProbePositionChangedCallback).Dispose();
            if (mpProbingManager_SceneChangedCallback != null) ((IDisposable)mpProbingManager_SceneChangedCallback).Dispose();
            if (mpProbingManager_RigidBodyCreationStartedCallback != null) ((IDisposable)mpProbingManager_RigidBodyCreationStartedCallback).Dispose();
            if (mpProbingManager_RigidBodyCreationStoppedCallback != null) ((IDisposable)mpProbingManager_RigidBodyCreationStoppedCallback).Dispose();
            if (mpProbingManager_RigidBodyCreationSelectionChangedCallback != null) ((IDisposable)mpProbingManager_RigidBodyCreationSelectionChangedCallback).Dispose();
            if (mpProbingManager_ValidateCallback != null) ((IDisposable)mpProbingManager_ValidateCallback).Dispose();
            if (mpProbingManager_CancelCallback != null) ((IDisposable)mpProbingManager_CancelCallback).Dispose();
            if (mpProbingManager_LongValidateCallback != null) ((IDisposable)mpProbingManager_LongValidateCallback).Dispose();
            if (mpProbingManager_LongCancelCallback != null) ((IDisposable)mpProbingManager_LongCancelCallback).Dispose();
            if (mpTrackingManager_TrackingStartedCallback != null) ((IDisposable)mpTrackingManager_TrackingStartedCallback).Dispose();
            if (mpTrackingManager_TrackingStoppedCallback != null) ((IDisposable)mpTrackingManager_TrackingStoppedCallback).Dispose();
            // The three tracking callbacks were registered on the TrackingManager part, and the
            // same detach call cleared them.
            if (mpTrackingManager_TrackingDataReadyCallback != null) ((IDisposable)mpTrackingManager_TrackingDataReadyCallback).Dispose();

            // Delete tracking param
            if (mpUserParametersTracking != null) mpUserParametersTracking.Dispose();

            // Delete User Parameters Tracking Control
            if (mpUserParametersTrackingControl != null) { ((IDisposable)mpUserParametersTrackingControl).Dispose(); mpUserParametersTrackingControl = null; }
            // The parameters control is disposed before the form that may host it. Both fields are
            // nulled.
            if (mpUserParametersTrackingForm != null) { ((IDisposable)mpUserParametersTrackingForm).Dispose(); mpUserParametersTrackingForm = null; }

            // Delete Tracking Controls
            if (mpTrackingGraphControlForm != null) { ((IDisposable)mpTrackingGraphControlForm).Dispose(); mpTrackingGraphControlForm = null; }
            if (mpTrackingTableControlForm != null) { ((IDisposable)mpTrackingTableControlForm).Dispose(); mpTrackingTableControlForm = null; }
            if (mpTrackingProjectionControlForm != null) { ((IDisposable)mpTrackingProjectionControlForm).Dispose(); mpTrackingProjectionControlForm = null; }

            // Delete tracker calibration control 
            if (mpTrackerCalibrationControl != null)
            {
                // Remove callbacks
                mpTrackerCalibrationControl.UpdateRequestedEvent -= new TrackerCalibrationControl.UpdateRequestedDelegate(mpTrackerCalibrationControl_UpdateRequested);
                // Both calibration events are unsubscribed before disposal, so nothing raised
                // during teardown reaches Update or CancelTrackerCalibration.
                mpTrackerCalibrationControl.CalibrationStoppedEvent -= new TrackerCalibrationControl.CalibrationStoppedDelegate(mpTrackerCalibrationControl_CalibrationStopped);

                // Delete tracker calibration control
                if (mpTrackerCalibrationControl != null) ((IDisposable)mpTrackerCalibrationControl).Dispose();
                mpTrackerCalibrationControl = null;
            }

            // Delete Tracker View Images Form
            if (mpTrackerViewImagesForm != null) { ((IDisposable)mpTrackerViewImagesForm).Dispose(); mpTrackerViewImagesForm = null; }

            // Delete Probes And Tips Form
            if (mpProbesAndTipsForm != null) { ((IDisposable)mpProbesAndTipsForm).Dispose(); mpProbesAndTipsForm = null; }

            // Delete Probe Emulator
            if (mpProbeEmulatorForm != null) { ((IDisposable)mpProbeEmulatorForm).Dispose(); mpProbeEmulatorForm = null; }

            // Delete Tracker Configuration Form
            if (mpTrackerConfigurationForm != null) { ((IDisposable)mpTrackerConfigurationForm).Dispose(); mpTrackerConfigurationForm = null; }

            // Delete probe calibration control
            if (mpProbeCalibrationControl != null)
            {
                // Remove callbacks
                mpProbeCalibrationControl.CalibrationStoppedEvent -= new ProbeCalibrationControl.CalibrationStoppedDelegate(mpProbeCalibrationControl_CalibrationStopped);

                // Delete probe calibration control
                if (mpProbeCalibrationControl != null) ((IDisposable)mpProbeCalibrationControl).Dispose();
                mpProbeCalibrationControl = null;
            }

            // Delete Probing Position Form
            if (mpProbingPositionForm != null)
            {
                // RemoveControl takes the shared position control out of its host before the host
                // is disposed. Disposing a Windows Forms form also disposes its child controls,
                // and the position control is disposed on its own just below.
                mpProbingPositionForm.RemoveControl();
                // The closed handler is unsubscribed before disposal, so the disposed form keeps
                // no subscription that points back to this object.
                mpProbingPositionForm.VxGenericToolFormClosed -= new VxGenericToolForm.VxGenericToolFormClosedDelegate(mpProbingPositionFormClosed_Notification);
                if (mpProbingPositionForm != null) ((IDisposable)mpProbingPositionForm).Dispose();
                mpProbingPositionForm = null;
            }
            // Delete Position Control
            if (mpProbePositionControl != null) { ((IDisposable)mpProbePositionControl).Dispose(); mpProbePositionControl = null; }

            // Delete Probe Detection Status Form
            if (mpProbeDetectionStatusForm != null)
            {
                // Same order as for the position form: release the hosted status control, drop the
                // closed handler, then dispose the form. The status control itself is disposed
                // separately right after.
                mpProbeDetectionStatusForm.RemoveControl();
                mpProbeDetectionStatusForm.VxGenericToolFormClosed -= new VxGenericToolForm.VxGenericToolFormClosedDelegate(mpProbeDetectionStatusFormClosed_Notification);
                if (mpProbeDetectionStatusForm != null) ((IDisposable)mpProbeDetectionStatusForm).Dispose();
                mpProbeDetectionStatusForm = null;
            }

            // Delete Reference Status Form
            if (mpReferenceStatusForm != null)
            {
                // The reference status form is emptied and unsubscribed in the same way before it
                // is disposed.
                mpReferenceStatusForm.RemoveControl();
                mpReferenceStatusForm.VxGenericToolFormClosed -= new VxGenericToolForm.VxGenericToolFormClosedDelegate(mpReferenceStatusFormClosed_Notification);
                if (mpReferenceStatusForm != null) ((IDisposable)mpReferenceStatusForm).Dispose();
                mpReferenceStatusForm = null;
            }

            // Delete Detection Status Control
            if (mpProbeDetectionStatusControl != null) { ((IDisposable)mpProbeDetectionStatusControl).Dispose(); mpProbeDetectionStatusControl = null; }

            // Delete Tracking Model exposer
            if (mpTrackingModelsPositionForm != null)
            {
                // The models position form follows the same pattern; RemoveControl keeps its
                // hosted view out of the form's disposal.
                mpTrackingModelsPositionForm.RemoveControl();
                mpTrackingModelsPositionForm.VxGenericToolFormClosed -= new VxGenericToolForm.VxGenericToolFormClosedDelegate(mpTrackingModelsPositionFormClosed_Notification);
                if (mpTrackingModelsPositionForm != null) ((IDisposable)mpTrackingModelsPositionForm).Dispose();
                mpTrackingModelsPositionForm = null;
            }

            // Delete create model control
            if (mpCreateModelControl != null)
            {
                // Clean Callbacks
                mpCreateModelControl.UpdateRequestedEvent -= new CreateModelControl.UpdateRequestedDelegate(mpCreateModelControl_UpdateRequested);
                // Delete create model control
                if (mpCreateModelControl != null) ((IDisposable)mpCreateModelControl).Dispose();
                mpCreateModelControl = null;
            }
        }

        /// <summary>
        /// Binds this GUI to a native tracker manager. The previous manager is always detached
        /// first, so calling this again, or with null, never leaves callbacks on an old manager.
        /// With a non-null pointer it registers all twenty callbacks, binds the tracking parameters
        /// to the TrackingManager, and rebinds only those forms and controls that already exist.
        /// The two status controls are refreshed at the end in every case.
        /// </summary>
        public unsafe void AttachTrackerManager(void* ppTrackerManager)
        {
            // Detach old tracker manager
            DetachTrackerManager();

            // Attach tracker manager
            mpTrackerManager = (TrackerManager*)ppTrackerManager;

            // Attach trackerManager
            if (ppTrackerManager != null)
            {
                // Attach callbacks
                TrackerManager_Bridge.TrackerManager_AttachConnectionCallback(mpTrackerManager->pCTrackManager, mpCTrackManager_ConnectionCallback.GetUnmanagedCallback());
                // The same status-changed bridge entry is used twice: once with the CTrackManager
                // pointer here, and once with the ProbingManager pointer below.
                TrackerManager_Bridge.TrackerManager_AttachStatusChangedCallback(mpTrackerManager->pCTrackManager, mpCTrackManager_StatusChangedCallback.GetUnmanagedCallback());
                TrackerManager_Bridge.TrackerManager_AttachParametersChangedCallback(mpTrackerManager->pCTrackManager, mpCTrackManager_ParametersChangedCallback.GetUnmanagedCallback());
                TrackerManager_Bridge.TrackerManager_AttachNewDataAvailableCallback(mpTrackerManager->pCTrackManager, mpCTrackManager_NewDataAvailableCallback.GetUnmanagedCallback());
                // Thirteen registrations go to the ProbingManager. The long validate and long
                // cancel slots are separate from the short ones.
                TrackerManager_Bridge.TrackerManager_AttachStatusChangedCallback(mpTrackerManager->pProbingManager, mpProbingManager_StatusChangedCallback.GetUnmanagedCallback());
                TrackerManager_Bridge.TrackerManager_AttachProbingStartedCallback(mpTrackerManager->pProbingManager, mpProbingManager_ProbingStartedCallback.GetUnmanagedCallback());
                TrackerManager_Bridge.TrackerManager_AttachProbingStoppedCallback(mpTrackerManager->pProbingManager, mpProbingManager_ProbingStoppedCallback.GetUnmanagedCallback());
                TrackerManager_Bridge.TrackerManager_AttachMeasureCallback(mpTrackerManager->pProbingManager, mpProbingManager_MeasureCallback.GetUnmanagedCallback());
                TrackerManager_Bridge.TrackerManager_AttachProbePositionChangedCallback(mpTrackerManager->pProbingManager, mpProbingManager_ProbePositionChangedCallback.GetUnmanagedCallback());
                TrackerManager_Bridge.TrackerManager_AttachSceneChangedCallback(mpTrackerManager->pProbingManager, mpProbingManager_SceneChangedCallback.GetUnmanagedCallback());
                TrackerManager_Bridge.TrackerManager_AttachRigidBodyCreationStartedCallback(mpTrackerManager->pProbingManager, mpProbingManager_RigidBodyCreationStartedCallback.GetUnmanagedCallback());
                TrackerManager_Bridge.TrackerManager_AttachRigidBodyCreationStoppedCallback(mpTrackerManager->pProbingManager, mpProbingManager_RigidBodyCreationStoppedCallback.GetUnmanagedCallback());
                TrackerManager_Bridge.TrackerManager_AttachRigidBodyCreationSelectionChangedCallback(mpTrackerManager->pProbingManager, mpProbingManager_RigidBodyCreationSelectionChangedCallback.GetUnmanagedCallback());
                TrackerManager_Bridge.TrackerManager_AttachValidateCallback(mpTrackerManager->pProbingManager, mpProbingManager_ValidateCallback.GetUnmanagedCallback());
                TrackerManager_Bridge.TrackerManager_AttachCancelCallback(mpTrackerManager->pProbingManager, mpProbingManager_CancelCallback.GetUnmanagedCallback());
                TrackerManager_Bridge.TrackerManager_AttachLongValidateCallback(mpTrackerManager->pProbingManager, mpProbingManager_LongValidateCallback.GetUnmanagedCallback());
                TrackerManager_Bridge.TrackerManager_AttachLongCancelCallback(mpTrackerManager->pProbingManager, mpProbingManager_LongCancelCallback.GetUnmanagedCallback());
                // The last three registrations target the TrackingManager: tracking started,
                // tracking stopped and data ready.
                TrackerManager_Bridge.TrackerManager_AttachTrackingStartedCallback(mpTrackerManager->pTrackingManager, mpTrackingManager_TrackingStartedCallback.GetUnmanagedCallback());
                TrackerManager_Bridge.TrackerManager_AttachTrackingStoppedCallback(mpTrackerManager->pTrackingManager, mpTrackingManager_TrackingStoppedCallback.GetUnmanagedCallback());
                TrackerManager_Bridge.TrackerManager_AttachTrackingDataReadyCallback(mpTrackerManager->pTrackingManager, mpTrackingManager_TrackingDataReadyCallback.GetUnmanagedCallback());

                // Attach Tracking Params
                mpUserParametersTracking.AttachTrackingManager(mpTrackerManager->pTrackingManager);

                // Attach tracker manager to tracker calibration control
                if (mpTrackerCalibrationControl != null)
                    mpTrackerCalibrationControl.AttachSensorCalibration(mpTrackerManager->pCTrackManager->pSensorCalibration);

                // Attach tracker manager to tracker view images form
                if (mpTrackerViewImagesForm != null)
                    mpTrackerViewImagesForm.AttachCTrackManager(mpTrackerManager->pCTrackManager);

                // Attach tracker manager to probes and tips form
                if (mpProbesAndTipsForm != null)
                    mpProbesAndTipsForm.AttachProbingManager(mpTrackerManager->pProbingManager);

                // Attach tracker manager to probe calibration control
                if (mpProbeCalibrationControl != null)
                    mpProbeCalibrationControl.AttachProbeCalibration(mpTrackerManager->pProbingManager->pProbeCalibration);

                // Attach tracker manager to tracker configuration form
                if (mpTrackerConfigurationForm != null)
                    mpTrackerConfigurationForm.AttachTrackerManager(mpTrackerManager);
            }

            // Update probe detection status control
            UpdateProbeDetectionStatus();

            // Update reference detection status control
            UpdateReferenceDetectionStatus();
        }

        /// <summary>
        /// Undoes AttachTrackerManager. Callbacks are cleared only when a manager is attached, but
        /// the rest runs every time. The tracking parameters are unbound, and the calibration
        /// controls are unbound but kept. The view images, probes and tips, emulator and
        /// configuration forms are closed, disposed and nulled, so the next Show or Start call
        /// builds them afresh.
        /// </summary>
        public unsafe void DetachTrackerManager()
        {
            // Detach Trackermanager
            if (mpTrackerManager != null)
            {
                // Detach callbacks
                TrackerManager_Bridge.TrackerManager_AttachConnectionCallback(mpTrackerManager->pCTrackManager, null);
                TrackerManager_Bridge.TrackerManager_AttachStatusChangedCallback(mpTrackerManager->pCTrackManager, null);
                TrackerManager_Bridge.TrackerManager_AttachParametersChangedCallback(mpTrackerManager->pCTrackManager, null);
                TrackerManager_Bridge.TrackerManager_AttachNewDataAvailableCallback(mpTrackerManager->pCTrackManager, null);
                TrackerManager_Bridge.TrackerManager_AttachStatusChangedCallback(mpTrackerManager->pProbingManager, null);
                TrackerManager_Bridge.TrackerManager_AttachProbingStartedCallback(mpTrackerManager->pProbingManager, null);
                TrackerManager_Bridge.TrackerManager_AttachProbingStoppedCallback(mpTrackerManager->pProbingManager, null);
                TrackerManager_Bridge.TrackerManager_AttachMeasureCallback(mpTrackerManager->pProbingManager, null);
                TrackerManager_Bridge.TrackerManager_AttachProbePositionChangedCallback(mpTrackerManager->pProbingManager, null);
                TrackerManager_Bridge.TrackerManager_AttachSceneChangedCallback(mpTrackerManager->pProbingManager, null);
                TrackerManager_Bridge.TrackerManager_AttachRigidBodyCreationStartedCallback(mpTrackerManager->pProbingManager, null);
                TrackerManager_Bridge.TrackerManager_AttachRigidBodyCreationStoppedCallback(mpTrackerManager->pProbingManager, null);
                TrackerManager_Bridge.TrackerManager_AttachRigidBodyCreationSelectionChangedCallback(mpTrackerManager->pProbingManager, null);
                TrackerManager_Bridge.TrackerManager_AttachValidateCallback(mpTrackerManager->pProbingManager, null);
                TrackerManager_Bridge.TrackerManager_AttachCancelCallback(mpTrackerManager->pProbingManager, null);
                TrackerManager_Bridge.TrackerManager_AttachLongValidateCallback(mpTrackerManager->pProbingManager, null);
                TrackerManager_Bridge.TrackerManager_AttachLongCancelCallback(mpTrackerManager->pProbingManager, null);
                TrackerManager_Bridge.TrackerManager_AttachTrackingStartedCallback(mpTrackerManager->pTrackingManager, null);
                TrackerManager_Bridge.TrackerManager_AttachTrackingStoppedCallback(mpTrackerManager->pTrackingManager, null);
                // This is the last of the twenty slots. The pointer is cleared only after it,
                // because every bridge call above dereferences it.
                TrackerManager_Bridge.TrackerManager_AttachTrackingDataReadyCallback(mpTrackerManager->pTrackingManager, null);

                // Reset tracker manager pointer
                mpTrackerManager = null;
            }

            // Detach Tracking Param
            mpUserParametersTracking.AttachTrackingManager(null);

            // Detach tracker manager to tracker calibration control
            if (mpTrackerCalibrationControl != null)
                mpTrackerCalibrationControl.AttachSensorCalibration(null);

            // Close and delete Tracker View Images Form
            if (mpTrackerViewImagesForm != null)
            {
                // The form is closed first, then the field is tested again before Dispose in case
                // closing already cleared it.
                mpTrackerViewImagesForm.Close();
                if (mpTrackerViewImagesForm != null) ((IDisposable)mpTrackerViewImagesForm).Dispose();
                mpTrackerViewImagesForm = null;
            }

            // Close and delete Probes And Tips Form
            if (mpProbesAndTipsForm != null)
            {
                mpProbesAndTipsForm.Close();
                if (mpProbesAndTipsForm != null) ((IDisposable)mpProbesAndTipsForm).Dispose();
                mpProbesAndTipsForm = null;
            }

            // Close and delete Probe Emulator
            if (mpProbeEmulatorForm != null)
            {
                // Close can raise the emulator's FormClosed. That handler, StopProbeEmulator,
                // disposes the form, nulls this field and raises ProbingStoppedEvent, which is why
                // the field is checked again before Dispose.
                mpProbeEmulatorForm.Close();
                if (mpProbeEmulatorForm != null) ((IDisposable)mpProbeEmulatorForm).Dispose();
                mpProbeEmulatorForm = null;
            }

            // Detach tracker manager to probe calibration control
            if (mpProbeCalibrationControl != null)
                mpProbeCalibrationControl.AttachProbeCalibration(null);

            // Close and delete Tracker Configuration Form
            if (mpTrackerConfigurationForm != null)
            {
                // The configuration form is closed and disposed rather than only unbound, so
                // ShowTrackerConfigurationForm later builds a new one and subscribes its events
                // again.
                mpTrackerConfigurationForm.Close();
                if (mpTrackerConfigurationForm != null) ((IDisposable)mpTrackerConfigurationForm).Dispose();
                mpTrackerConfigurationForm = null;
            }
        }

        /// <summary>
        /// Accepts a bare window handle as owner. mpParentForm is cleared, so GetParentForm returns
        /// null and progress forms show without a parent. Message boxes and the exception form use
        /// this window instead.
        /// </summary>
        public void AttachParentForm(IWin32Window ppParent)
        {
            // Attach parent form
            mpParentForm = null;
            mpParentNativeWindow = ppParent;
        }

        /// <summary>
        /// A Form owner fills both fields, so GetParentForm and GetParentNativeWindow return the
        /// same object.
        /// </summary>
        public void AttachParentForm(Form ppParent)
        {
            // Attach parent form
            mpParentForm = ppParent;
            mpParentNativeWindow = ppParent;
        }

        /// <summary>
        /// Clears both owners, so later message boxes get a null owner.
        /// </summary>
        public void DetachParentForm()
        {
            // Detach parent form
            mpParentForm = null;
            mpParentNativeWindow = null;
        }

        /// <summary>
        /// Returns null when only a native window, or nothing at all, was attached.
        /// </summary>
        public Form GetParentForm()
        {
            // Return parent form
            return mpParentForm;
        }

        /// <summary>
        /// Prefers the Form and falls back to the native window, which may itself be null.
        /// </summary>
        public IWin32Window GetParentNativeWindow()
        {
            // Return parent form
            if (mpParentForm != null) return mpParentForm;
            return mpParentNativeWindow;
        }

        /// <summary>
        /// Does nothing without a native manager. The form is built once and kept; each call
        /// re-attaches the current CTrackManager before showing, so a manager swapped since the
        /// last call is picked up.
        /// </summary>
        public unsafe void ShowTrackerViewImgForm(Form ppOwner)
        {
            // Local vars
            /* No variables in this method */

            // Create tracker view images form
            if (mpTrackerManager != null)
            {
                // Create TrackerViewImg form
                if (mpTrackerViewImagesForm == null)
                {
                    mpTrackerViewImagesForm = new TrackerViewImagesForm(this);
                }

                // Attach tracker manager
                mpTrackerViewImagesForm.AttachCTrackManager(mpTrackerManager->pCTrackManager);

                // show tracker view images form
                mpTrackerViewImagesForm.ShowForm();
            }
        }

        /// <summary>
        /// Hides the form without disposing it, so the next show reuses the same form and its
        /// state.
        /// </summary>
        public void HideTrackerViewImgForm()
        {
            // Close TrackerViewImg form, if available
            if (mpTrackerViewImagesForm != null)
            {
                mpTrackerViewImagesForm.HideForm();
            }
        }

        /// <summary>
        /// The two template/configuration events are subscribed only when the form is first built.
        /// The owner and ProbingManager are re-attached on every call, and pSimpleMode is passed
        /// through to the form's ShowForm.
        /// </summary>
        public unsafe void ShowProbeAndTipsForm(Form ppOwner, bool pSimpleMode)
        {
            // Create probe configuration form
            if (mpTrackerManager != null)
            {
                // Create probes and tips
                if (mpProbesAndTipsForm == null)
                {
                    mpProbesAndTipsForm = new ProbesAndTipsForm(this);
                    mpProbesAndTipsForm.UpdateTemplateWithConfigurationRequested += new ProbesAndTipsForm.UpdateTemplateWithConfigurationRequestedDelegate(mpProbesAndTipsForm_UpdateTemplateWithConfigurationRequested);
                    mpProbesAndTipsForm.UpdateConfigurationWithTemplateRequested += new ProbesAndTipsForm.UpdateConfigurationWithTemplateRequestedDelegate(mpProbesAndTipsForm_UpdateConfigurationWithTemplateRequested);
                }

                // Attach tracker manager
                mpProbesAndTipsForm.AttachOwner(ppOwner);
                mpProbesAndTipsForm.AttachProbingManager(mpTrackerManager->pProbingManager);

                // Show Probes And Tips form
                mpProbesAndTipsForm.ShowForm(pSimpleMode);
            }
        }

        /// <summary>
        /// pKeepConfiguration is passed to the form's HideForm. The form object is kept and can be
        /// shown again.
        /// </summary>
        public void HideProbeAndTipsForm(bool pKeepConfiguration)
        {
            // Close Probes And Tips form, if available
            if (mpProbesAndTipsForm != null)
            {
                mpProbesAndTipsForm.HideForm(pKeepConfiguration);
            }
        }

        /// <summary>
        /// Builds the form once and subscribes its two update requests, then binds the whole
        /// TrackerManager and the owner, refreshes the interface and shows the form modally.
        /// ShowDialog returns only after the dialog closes, and the form object survives for reuse
        /// until closed through HideTrackerConfigurationForm or a detach.
        /// </summary>
        public unsafe void ShowTrackerConfigurationForm(Form ppOwner)
        {
            // Create tracker configuration form
            if (mpTrackerManager != null)
            {
                // Create tracker configuration form
                if (mpTrackerConfigurationForm == null)
                {
                    mpTrackerConfigurationForm = new TrackerConfigurationForm(this);
                    mpTrackerConfigurationForm.UpdateTemplateWithConfigurationRequested += new TrackerConfigurationForm.UpdateTemplateWithConfigurationRequestedDelegate(mpTrackerConfigurationForm_UpdateTemplateWithConfigurationRequested);
                    mpTrackerConfigurationForm.UpdateConfigurationWithTemplateRequested += new TrackerConfigurationForm.UpdateConfigurationWithTemplateRequestedDelegate(mpTrackerConfigurationForm_UpdateConfigurationWithTemplateRequested);
                }

                // Attach tracker manager
                mpTrackerConfigurationForm.AttachTrackerManager(mpTrackerManager);

                // Attach Owner
                mpTrackerConfigurationForm.AttachOwner(ppOwner);

                // Update interface
                mpTrackerConfigurationForm.UpdateInterface();

                // Show Tracker Configuration form
                mpTrackerConfigurationForm.ShowDialog();
            }
        }

        /// <summary>
        /// Unlike the hide methods for the other forms, this one closes and disposes. The next
        /// ShowTrackerConfigurationForm therefore builds a new form and subscribes its events
        /// again.
        /// </summary>
        public void HideTrackerConfigurationForm()
        {
            // Close and delete Tracker Configuration Form
            if (mpTrackerConfigurationForm != null)
            {
                mpTrackerConfigurationForm.Close();
                if (mpTrackerConfigurationForm != null) ((IDisposable)mpTrackerConfigurationForm).Dispose();
                mpTrackerConfigurationForm = null;
            }
        }

        /// <summary>
        /// Returns true only when a manager is attached and the bridge reports a valid probing
        /// licence.
        /// </summary>
        public unsafe bool IsProbingSupported()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpTrackerManager != null) && TrackerManager_Bridge.TrackerManager_IsLicenseProbingValid(mpTrackerManager))
                return true;

            // Return
            return false;
        }

        /// <summary>
        /// Tracking counts as supported if any of three sources says so. With an opened parameter
        /// set, the topology's LicenseTracking and LicenseModelTracking flags are each tested for
        /// non-zero, and then the bridge licence check is ORed in. Example: LicenseTracking 0,
        /// LicenseModelTracking 1 and bridge false gives true. With no manager attached the result
        /// is false.
        /// </summary>
        public unsafe bool IsTrackingSupported()
        {
            // Local vars
            bool lRet = false;

            // Check
            if (mpTrackerManager != null)
            {
                // With no opened parameter set, only the bridge licence check decides.
                if (mpTrackerManager->pCTrackManager->pOpenedParameterSet != null)
                {
                    lRet = (mpTrackerManager->pCTrackManager->pOpenedParameterSet->pTopologyParameters->LicenseTracking != 0);
                    lRet |= (mpTrackerManager->pCTrackManager->pOpenedParameterSet->pTopologyParameters->LicenseModelTracking != 0);
                }
                lRet |= TrackerManager_Bridge.TrackerManager_IsLicenseTrackingValid(mpTrackerManager);
            }

            // Return
            return lRet;
        }

        /// <summary>
        /// Asks the CTrackManager whether it is connected; returns false with no manager.
        /// </summary>
        public unsafe bool IsConnected()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpTrackerManager != null) && CTrackManager_Bridge.CTrackManager_IsConnected(mpTrackerManager->pCTrackManager))
                return true;

            // Return
            return false;
        }

        /// <summary>
        /// Ready means the CTrackManager reports itself available for the user.
        /// StartRigidBodyCreation requires this.
        /// </summary>
        public unsafe bool IsTrackerReady()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpTrackerManager != null) && CTrackManager_Bridge.CTrackManager_IsAvailableForUser(mpTrackerManager->pCTrackManager))
                return true;

            // Return
            return false;
        }

        /// <summary>
        /// Optimal means operating mode Tracking exactly. Calibration, Standby and every other mode
        /// give false.
        /// </summary>
        public unsafe bool IsTrackerOptimal()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpTrackerManager != null) && CTrackManager_Bridge.CTrackManager_GetOperatingMode(mpTrackerManager->pCTrackManager) == CTrackManager.OperatingMode.Mode.Tracking)
                return true;

            // Return
            return false;
        }

        /// <summary>
        /// Image display depends on the CTrackManager's own answer; returns false with no manager.
        /// </summary>
        public unsafe bool IsViewImagePossible()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpTrackerManager != null) && CTrackManager_Bridge.CTrackManager_CanDisplayImages(mpTrackerManager->pCTrackManager))
                return true;

            // Return
            return false;
        }

        /// <summary>
        /// A visible emulator takes precedence over the real sensor. Otherwise three sensor type
        /// values map to fixed display names. Any other type, or no manager, falls through to the
        /// generic name at the end.
        /// </summary>
        public unsafe string GetSensorType()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpProbeEmulatorForm != null) && mpProbeEmulatorForm.Visible)
            {
                return "PROBE EMULATOR";
            }
            else if (mpTrackerManager != null)
            {
              switch (CTrackManager_Bridge.CTrackManager_GetCurrentSensorType(mpTrackerManager->pCTrackManager))
              {
                case CTrackManager.SensorType.Type.CTRACK_780 :
                    return "C-Track 780";

                case CTrackManager.SensorType.Type.CTRACK_380 :
                    return "C-Track 380";

                case CTrackManager.SensorType.Type.CTRACK_1280:
                    return "C-Track 1480";

                // Unlisted sensor types leave the switch and get the generic default name.
                default:
                  break;
              }
            }

            // by default
            return "C-Track";
        }

        /// <summary>
        /// new string(char*) copies characters up to the first null character of the buffer the
        /// bridge returns. With no manager the result is an empty string.
        /// </summary>
        public unsafe string GetSensorId()
        {
            // ID
            if (mpTrackerManager != null)
            {
                return new string(CTrackManager_Bridge.CTrackManager_GetSensorId(mpTrackerManager->pCTrackManager));
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Same pattern as the identifier: copied from the bridge buffer when a manager is
        /// attached, empty otherwise.
        /// </summary>
        public unsafe string GetSensorKey()
        {
            // Key
            if (mpTrackerManager != null)
            {
                return new string(TrackerManager_Bridge.TrackerManager_GetSensorKey(mpTrackerManager));
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Builds the status line. Checks run in this order: visible emulator, then the operating
        /// mode, then, for NotOperating with an unmatched cause or for Standby, a second lookup of
        /// the standby cause. Any path that finds no text returns an empty string, including an
        /// unknown operating mode.
        /// </summary>
        public unsafe string GetTrackerStatusString()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpProbeEmulatorForm != null) && mpProbeEmulatorForm.Visible)
            {
                return "PROBE EMULATOR";
            }
            else if ((mpTrackerManager != null))
            {
              // Most modes return their text at once. NotOperating with an unmatched cause, and
              // Standby, break out of this switch and fall through to the standby cause lookup
              // after it.
              switch (CTrackManager_Bridge.CTrackManager_GetOperatingMode(mpTrackerManager->pCTrackManager))
              {
              case CTrackManager.OperatingMode.Mode.Disconnected:
                return mpStringManager.GetString("TrackerManagerOperatingModeDisconnected");

              case CTrackManager.OperatingMode.Mode.Connecting:
                return mpStringManager.GetString("TrackerManagerOperatingModeConnecting");

              case CTrackManager.OperatingMode.Mode.NoSensor:
                return mpStringManager.GetString("TrackerManagerOperatingModeNoSensor");

              case CTrackManager.OperatingMode.Mode.WrongSensor:
                return mpStringManager.GetString("TrackerManagerOperatingModeWrongSensor");

              case CTrackManager.OperatingMode.Mode.NotOperating:

                // The not-operating cause is read straight from the CTrackManager field rather
                // than through a bridge call.
                switch (mpTrackerManager->pCTrackManager->mNotOperatingCause)
                {
                case CTrackManager.NotOperatingCause.Cause.FAN_FLOW_INSUFFICIENT:
                  return mpStringManager.GetString("TrackerManagerNotOperatingCauseStandby");

                case CTrackManager.NotOperatingCause.Cause.VIDEO_FAILURE:
                  return mpStringManager.GetString("TrackerManagerNotOperatingCauseVideoError");

                case CTrackManager.NotOperatingCause.Cause.SENSOR_INITIALISATION_FAILED:
                  return mpStringManager.GetString("TrackerManagerNotOperatingCauseDataError");

                case CTrackManager.NotOperatingCause.Cause.ANALYSIS:
                  return mpStringManager.GetString("TrackerManagerNotOperatingCauseAnalysis");

                case CTrackManager.NotOperatingCause.Cause.SENSOR_OBSOLETE:
                  return mpStringManager.GetString("TrackerManagerNotOperatingCauseObsolete");

                // Temperature increasing and temperature decreasing share the same must-calibrate
                // text.
                case CTrackManager.NotOperatingCause.Cause.MUST_CALIB_TEMPERATURE_INCREASING:
                  return mpStringManager.GetString("TrackerManagerNotOperatingCauseMustCalibTemp");

                case CTrackManager.NotOperatingCause.Cause.MUST_CALIB_TEMPERATURE_DECREASING:
                  return mpStringManager.GetString("TrackerManagerNotOperatingCauseMustCalibTemp");

                case CTrackManager.NotOperatingCause.Cause.TEMPERATURE_TOO_HIGH:
                  return mpStringManager.GetString("TrackerManagerNotOperatingCauseTempBurn");
                
                case CTrackManager.NotOperatingCause.Cause.TEMPERATURE_TOO_LOW:
                  return mpStringManager.GetString("TrackerManagerNotOperatingCauseTempFreeze");

                // The warming text depends on the remaining warming time, which is read afresh for
                // each test. A value above 1 gives the number plus the plural suffix (5 gives 5
                // followed by the plural text). Exactly 1 gives 1 and the singular suffix.
                // Anything lower gives the generic warming text.
                case CTrackManager.NotOperatingCause.Cause.TEMPERATURE_INITIALIZATION:
                  if (CTrackManager_Bridge.CTrackManager_GetRemainingWarmingTime(mpTrackerManager->pCTrackManager) > 1)
                  {
                    return CTrackManager_Bridge.CTrackManager_GetRemainingWarmingTime(mpTrackerManager->pCTrackManager).ToString() + mpStringManager.GetString("TrackerManagerNotOperatingCauseWarmingTimePlural");
                  }
                  else if (CTrackManager_Bridge.CTrackManager_GetRemainingWarmingTime(mpTrackerManager->pCTrackManager) == 1)
                  {
                    return CTrackManager_Bridge.CTrackManager_GetRemainingWarmingTime(mpTrackerManager->pCTrackManager).ToString() + mpStringManager.GetString("TrackerManagerNotOperatingCauseWarmingTimeSingular");
                  }
                  else
                  {
                    return mpStringManager.GetString("TrackerManagerNotOperatingCauseWarming");
                  }

                case CTrackManager.NotOperatingCause.Cause.TEMPERATURE_NOT_STABLE:
                  return mpStringManager.GetString("TrackerManagerNotOperatingCauseTempNotStable");

                case CTrackManager.NotOperatingCause.Cause.SENSOR_OBSOLETE_WILL_BE_OBSOLETE:
                  return mpStringManager.GetString("TrackerManagerNotOperatingCauseCalibTooOld");
                
                case CTrackManager.NotOperatingCause.Cause.MUST_CALIBRATE:
                  return mpStringManager.GetString("TrackerManagerNotOperatingCauseMustCalib");

                default:
                  break;
                }
                // This break leaves the outer switch, so a NotOperating cause not listed above is
                // looked up again as a standby cause.
                break;
              // Tracking shows the mode text followed by the last calibration date, formatted by
              // ToShortDateString for the current culture.
              case CTrackManager.OperatingMode.Mode.Tracking:
              {
                  DateTime lCTrackCalibDate = GetLastCalibrationDate();
                return mpStringManager.GetString("TrackerManagerOperatingModeTracking") + lCTrackCalibDate.ToShortDateString();
              }
              // Standby returns no text here; its text comes from the standby cause switch below.
              case CTrackManager.OperatingMode.Mode.Standby:
                break;

              case CTrackManager.OperatingMode.Mode.Calibration:
                return mpStringManager.GetString("TrackerManagerOperatingModeCalibration");

              case CTrackManager.OperatingMode.Mode.Image:
                return mpStringManager.GetString("TrackerManagerOperatingModeVisibleImages");

              // MECO mode shows the standby text.
              case CTrackManager.OperatingMode.Mode.MECO:
                return mpStringManager.GetString("TrackerManagerOperatingModeStandby");

              // An unknown mode returns an empty string immediately and skips the standby cause
              // lookup.
              default:
                return "";
              }

              // Standby cause
              switch (CTrackManager_Bridge.CTrackManager_GetStandbyCause(mpTrackerManager->pCTrackManager))
              {
              // Reached only for Standby or for an unmatched NotOperating cause. Several standby
              // causes reuse the not-operating texts.
              case CTrackManager.StandbyCause.Cause.ANALYSIS:
                return mpStringManager.GetString("TrackerManagerNotOperatingCauseAnalysis");

              // Same three-way warming text as in the not-operating branch: plural above 1,
              // singular at exactly 1, generic otherwise.
              case CTrackManager.StandbyCause.Cause.TEMPERATURE_INITIALIZATION:
                if (CTrackManager_Bridge.CTrackManager_GetRemainingWarmingTime(mpTrackerManager->pCTrackManager) > 1)
                {
                  return CTrackManager_Bridge.CTrackManager_GetRemainingWarmingTime(mpTrackerManager->pCTrackManager).ToString() + mpStringManager.GetString("TrackerManagerNotOperatingCauseWarmingTimePlural");
                }
                else if (CTrackManager_Bridge.CTrackManager_GetRemainingWarmingTime(mpTrackerManager->pCTrackManager) == 1)
                {
                  return CTrackManager_Bridge.CTrackManager_GetRemainingWarmingTime(mpTrackerManager->pCTrackManager).ToString() + mpStringManager.GetString("TrackerManagerNotOperatingCauseWarmingTimeSingular");
                }
                else
                {
                  return mpStringManager.GetString("TrackerManagerNotOperatingCauseWarming");
                }

              case CTrackManager.StandbyCause.Cause.ANALYZING_TEMPERATURE_CHANGE:
                return mpStringManager.GetString("TrackerManagerNotOperatingCauseAnalzingTemperatureChange");

              case CTrackManager.StandbyCause.Cause.MUST_CALIB_TEMPERATURE_INCREASING:
                return mpStringManager.GetString("TrackerManagerNotOperatingCauseMustCalibTemp");

              case CTrackManager.StandbyCause.Cause.MUST_CALIB_TEMPERATURE_DECREASING:
                return mpStringManager.GetString("TrackerManagerNotOperatingCauseMustCalibTemp");

              case CTrackManager.StandbyCause.Cause.SENSOR_WILL_BE_OBSOLETE:
                return mpStringManager.GetString("TrackerManagerNotOperatingCauseCalibTooOld");

              // An unmatched standby cause leads to the empty default.
              default:
                break;
              }
            }

            // by default
            return "";
        }

        /// <summary>
        /// The colour follows the status: cyan for a visible emulator, lime for Tracking and
        /// Calibration, yellow for Standby. The dark red ARGB(255,192,0,0) is used for every other
        /// listed mode, for unknown modes and when no manager is attached.
        /// </summary>
        public unsafe System.Drawing.Color GetTrackerStatusColor()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpProbeEmulatorForm != null) && mpProbeEmulatorForm.Visible)
            {
                return System.Drawing.Color.Cyan;
            }
            else if ((mpTrackerManager != null))
            {
                switch (CTrackManager_Bridge.CTrackManager_GetOperatingMode(mpTrackerManager->pCTrackManager))
                {
                    case CTrackManager.OperatingMode.Mode.Disconnected:
                    case CTrackManager.OperatingMode.Mode.Connecting:
                    case CTrackManager.OperatingMode.Mode.NoSensor:
                    case CTrackManager.OperatingMode.Mode.WrongSensor:
                    case CTrackManager.OperatingMode.Mode.NotOperating:
                    case CTrackManager.OperatingMode.Mode.Image:
                    case CTrackManager.OperatingMode.Mode.MECO:
                        return System.Drawing.Color.FromArgb(255, 192, 0, 0);

                    case CTrackManager.OperatingMode.Mode.Tracking:
                    case CTrackManager.OperatingMode.Mode.Calibration:
                        return System.Drawing.Color.Lime;

                    case CTrackManager.OperatingMode.Mode.Standby:
                        return System.Drawing.Color.Yellow;

                    default:
                        break;
                }
            }

            // by default
            return System.Drawing.Color.FromArgb(255, 192, 0, 0);
        }

        /// <summary>
        /// Does nothing without a manager. Besides switching the CTrackManager into diagnostic
        /// mode, it starts recording: a fresh StringWriter replaces any earlier buffer along with
        /// its content, and the time base restarts.
        /// </summary>
        public unsafe void EnableDiagnosticMode()
        {
            // Local vars
            /* No variables in this method */

            // Enable diagnostic mode in CTrackManager
            if (mpTrackerManager != null)
            {
                CTrackManager_Bridge.CTrackManager_EnableDiagnosticMode(mpTrackerManager->pCTrackManager);

                // Enable dianostic mode in TrackerManagerGui
                mRecordingModeEnabled = true;

                // Retrieve actual time
                mpRecordingStream = new StringWriter();
                DateTime lDateTime = System.DateTime.Now;
                mLastActionTime = lDateTime;

            }
        }

        /// <summary>
        /// The path is stored in a field because the worker started through ThreadStart cannot take
        /// arguments. A waiting form is shown over mpParentForm, and StartAndWaitForCompletion runs
        /// DisableDiagnosticModeWrapper and returns once it finishes. Only then is the waiting form
        /// closed, disposed and nulled.
        /// </summary>
        public void DisableDiagnosticMode(string ppPath)
        {
            // Local vars
            /* No variables in this method */

            // Disable diagnostic mode in ctrackmanager
            mpDiagnosticModePath = ppPath;
            // Create waiting Form
            mpWaitingForm = new WaitingForm(true);
        	mpWaitingForm.ShowForm(GlobalDefinitionsBase.Instance().GetSoftwareName() + mpStringManager.GetString("TrackerManagerCreateDiagnosticModeArchive"), mpParentForm, true);
            // Try to start a thread
            UtilitiesGui.Utilities.StartAndWaitForCompletion(new ThreadStart(DisableDiagnosticModeWrapper));
            // Close and delete waiting form
            mpWaitingForm.CloseForm();
            if (mpWaitingForm != null) ((IDisposable)mpWaitingForm).Dispose();
            mpWaitingForm = null;
        }

        // PROBING
        public unsafe bool IsProbeActive()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpProbeEmulatorForm != null) && mpProbeEmulatorForm.Visible)
                return true;
            // A real probe counts as active when the ProbingManager holds an active probe pointer,
            // whatever its tip or calibration state.
            if ((mpTrackerManager != null) && (mpTrackerManager->pProbingManager->mpActiveProbe != null))
                return true;

            // Return
            return false;
        }

        /// <summary>
        /// Translates the native probe status into the GUI enum; the emulator is not consulted
        /// here. ProbeActivated is split three ways by the active tip: no tip, calibrated tip,
        /// uncalibrated tip. An unmapped status, or no manager, gives NotConnected.
        /// </summary>
        public unsafe ProbeStatus GetProbingStatus()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if (mpTrackerManager != null)
            {
              switch (ProbingManager_Bridge.ProbingManager_GetProbeStatus(mpTrackerManager->pProbingManager))
                {
                    case ProbingManager.ProbeStatus.Status.NotConnected:
                      return ProbeStatus.NotConnected;

                    case ProbingManager.ProbeStatus.Status.ServerInSearch:
                      return ProbeStatus.ServerInSearch;

                    case ProbingManager.ProbeStatus.Status.DeviceInSearch:
                      return ProbeStatus.DeviceInSearch;

                    case ProbingManager.ProbeStatus.Status.WrongNbOfDevices:
                        return ProbeStatus.WrongNbOfDevices;

                    case ProbingManager.ProbeStatus.Status.Associating:
                        return ProbeStatus.Associating;

                    case ProbingManager.ProbeStatus.Status.NoProbe:
                      return ProbeStatus.NoProbe;

                    case ProbingManager.ProbeStatus.Status.ProbeNewer:
                        return ProbeStatus.ProbeNewer;

                    case ProbingManager.ProbeStatus.Status.ProbeOlder:
                        return ProbeStatus.ProbeOlder;

                    case ProbingManager.ProbeStatus.Status.InvalidDeserialization:
                        return ProbeStatus.InvalidDeserialization;

                    // This is the only value whose name changes: native ActivationInProgress
                    // becomes ProbeActivationInProgress.
                    case ProbingManager.ProbeStatus.Status.ActivationInProgress:
                        return ProbeStatus.ProbeActivationInProgress;

                    case ProbingManager.ProbeStatus.Status.ProbeActivated:
                      // The tip and probe pointers are read directly from the ProbingManager
                      // fields, not through the bridge.
                      ProbeTip* lpActiveTip = mpTrackerManager->pProbingManager->mpActiveTip;
                      Probe* lpActiveProbe = mpTrackerManager->pProbingManager->mpActiveProbe;

                        // A missing tip asks the user to select one. Otherwise calibration is
                        // checked for the tip together with the active probe.
                        if (lpActiveTip == null)
                          return ProbeStatus.ProbeActivatedSelectTip;
                      else if (ProbingManager_Bridge.ProbeTip_IsCalibrated(lpActiveTip, lpActiveProbe))
                        return ProbeStatus.ProbeActivatedTipCalibrated;
                      else 
                        return ProbeStatus.ProbeActivatedTipNotCalibrated;

                    default:
                        break;
                }
            }

            // by default
            return ProbeStatus.NotConnected;
        }

        /// <summary>
        /// Red for statuses where no probe is usable. Yellow while activating, or when the
        /// activated probe has no tip or an uncalibrated tip. Lime only for a calibrated tip. Any
        /// status not listed falls through to the red default.
        /// </summary>
        public unsafe System.Drawing.Color GetProbingStatusColor()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpProbeEmulatorForm != null) && mpProbeEmulatorForm.Visible)
            {
                return System.Drawing.Color.Cyan;
            }
            else if (mpTrackerManager != null)
            {
              switch (ProbingManager_Bridge.ProbingManager_GetProbeStatus(mpTrackerManager->pProbingManager))
                {
                    case ProbingManager.ProbeStatus.Status.NotConnected:
                    case ProbingManager.ProbeStatus.Status.ServerInSearch:
                    case ProbingManager.ProbeStatus.Status.DeviceInSearch:
                    case ProbingManager.ProbeStatus.Status.WrongNbOfDevices:
                    case ProbingManager.ProbeStatus.Status.Associating:
                    case ProbingManager.ProbeStatus.Status.NoProbe:
					case ProbingManager.ProbeStatus.Status.ProbeNewer:
                    case ProbingManager.ProbeStatus.Status.ProbeOlder:
                    case ProbingManager.ProbeStatus.Status.InvalidDeserialization:
                      return System.Drawing.Color.FromArgb(255, 192, 0, 0);

                    case ProbingManager.ProbeStatus.Status.ActivationInProgress:
                        return System.Drawing.Color.Yellow;

                    case ProbingManager.ProbeStatus.Status.ProbeActivated:
                      ProbeTip* lpActiveTip = mpTrackerManager->pProbingManager->mpActiveTip;
                      Probe* lpActiveProbe = mpTrackerManager->pProbingManager->mpActiveProbe;

                      // A missing tip and an uncalibrated tip both map to yellow, so the colour
                      // alone does not tell them apart.
                      if (lpActiveTip == null)
                          return System.Drawing.Color.Yellow;
                      else if (!ProbingManager_Bridge.ProbeTip_IsCalibrated(lpActiveTip, lpActiveProbe))
                        return System.Drawing.Color.Yellow;
                      else
                        return System.Drawing.Color.Lime;
                }
            }

            // by default
            return System.Drawing.Color.FromArgb(255, 192, 0, 0);
        }

        /// <summary>
        /// A visible emulator reports Empty. Otherwise a real probe must be active, and the five
        /// native levels map in order to Empty, Low, Ok, Good and Full. An unavailable battery, no
        /// active probe or an unknown level all give NotPresent.
        /// </summary>
        public unsafe BatteryLevel GetBatteryLevel()
        {
          // Check
          if ((mpProbeEmulatorForm != null) && mpProbeEmulatorForm.Visible)
          {
              return BatteryLevel.Empty;
          }
          else if (mpTrackerManager != null && IsProbeActive())
          {
              switch (ProbingManager_Bridge.ProbingManager_GetBatteryLevel(mpTrackerManager->pProbingManager))
              {
                  case Probe.BatteryLevel.Type.BATTERY_LEVEL_0:
                      return BatteryLevel.Empty;

                  case Probe.BatteryLevel.Type.BATTERY_LEVEL_1:
                      return BatteryLevel.Low;

                  case Probe.BatteryLevel.Type.BATTERY_LEVEL_2:
                      return BatteryLevel.Ok;

                  case Probe.BatteryLevel.Type.BATTERY_LEVEL_3:
                      return BatteryLevel.Good;

                  case Probe.BatteryLevel.Type.BATTERY_LEVEL_4:
                      return BatteryLevel.Full;

                  case Probe.BatteryLevel.Type.BATTERY_UNAVAILABLE:
                      return BatteryLevel.NotPresent;

                  default:
                      break;
              }
          }

          // by default
          return BatteryLevel.NotPresent;
        }

        /// <summary>
        /// The emulator always reports 6.0. Otherwise the active tip's diameter is returned, and no
        /// manager, no active probe or no active tip all give 0.0.
        /// </summary>
        public unsafe float GetProbeTipDiameter()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpProbeEmulatorForm != null) && mpProbeEmulatorForm.Visible)
            {
                return 6.0f;
            }
            else if ((mpTrackerManager != null) && IsProbeActive())
            {
                // A probe can be active with no tip selected, so the tip pointer is tested
                // separately.
                ProbeTip* lpTip = mpTrackerManager->pProbingManager->mpActiveTip;
                if (lpTip != null)
                {
                    // return
                    return ProbingManager_Bridge.ProbeTip_GetDiameter(lpTip);
                }
            }

            // by default
            return 0.0f;
        }

        /// <summary>
        /// -1 means there is no usable tip index. It is returned for the emulator, with no manager
        /// and with no active probe; otherwise the bridge value is passed through unchanged.
        /// </summary>
        public unsafe int GetActiveTipIndex()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpProbeEmulatorForm != null) && mpProbeEmulatorForm.Visible)
            {
                // by default
                return -1;
            }
            else if ((mpTrackerManager != null) && IsProbeActive())
            {
                // return
                return ProbingManager_Bridge.ProbingManager_GetActiveTipIndex(mpTrackerManager->pProbingManager);
            }

            // by default
            return -1;
        }

        /// <summary>
        /// Selects a tip on the currently active probe, or on probe 0 when the visible emulator
        /// stands in for it. It does nothing without either.
        /// </summary>
        public unsafe void SetActiveTipIndex(int pIndex)
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpTrackerManager != null) && IsProbeActive())
            {
                // Set probe
                ProbingManager_Bridge.ProbingManager_SetTip(mpTrackerManager->pProbingManager, GetActiveProbeIndex(), pIndex);

                // Tip list modified under our feet
                if (UpdateTemplateWithConfigurationRequested != null) UpdateTemplateWithConfigurationRequested(null);

                // Update controls
                if (ActiveTipChangedEvent != null) ActiveTipChangedEvent();
            }
        }

        /// <summary>
        /// The emulator reports one tip at least (its own), the tips added to it besides. Detached
        /// reports zero.
        /// </summary>
        public unsafe int GetTipCount()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpProbeEmulatorForm != null) && mpProbeEmulatorForm.Visible)
            {
                // by default
                return Math.Max(1, mpTrackerManager != null ? mpTrackerManager->pProbingManager->mTipArray.Size : 0);
            }

            // Count tip
            int lTipCount = 0;

            // The real count is the size of the native tip array; with no manager it stays 0.
            if (mpTrackerManager != null)
                lTipCount = mpTrackerManager->pProbingManager->mTipArray.Size;

            return lTipCount;
        }

        /// <summary>
        /// Forwards to the five-argument AddTip, with true as the last argument.
        /// </summary>
        public void AddTip(string ppName, float pDiameter, bool pBended, bool pActivateTip)
        {
            AddTip(ppName, pDiameter, pBended,  pActivateTip, true);
        }

        /// <summary>
        /// Forwards to the two-argument RemoveTip, with true as the second argument.
        /// </summary>
        public void RemoveTip(int pIndex)
        {
            RemoveTip(pIndex, true);
        }

        // PROBING CONTROLS
        public unsafe bool IsProbingReady()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpProbeEmulatorForm != null) && mpProbeEmulatorForm.Visible)
            {
                // The emulator is always reported as ready for probing.
                return true;
            }
            else if ((mpTrackerManager != null))
            {
                // Otherwise readiness is the ProbingManager's own availability for probing.
                return ProbingManager_Bridge.ProbingManager_IsAvailableForProbing(mpTrackerManager->pProbingManager);
            }

            // by default
            return false;
        }

        /// <summary>
        /// Probing counts as started only in Targeting or Scanning; the rigid body detection modes
        /// DetectMessage and DetectModel do not count. A visible emulator always counts as started.
        /// </summary>
        public unsafe bool IsProbingStarted()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpProbeEmulatorForm != null) && mpProbeEmulatorForm.Visible)
            {
                return true;
            }
            else if ((mpTrackerManager != null))
            {
                bool lIsProbing = (ProbingManager_Bridge.ProbingManager_GetProbingMode(mpTrackerManager->pProbingManager) == ProbingManager.ProbingMode.Mode.Targeting);
                lIsProbing = (lIsProbing || (ProbingManager_Bridge.ProbingManager_GetProbingMode(mpTrackerManager->pProbingManager) == ProbingManager.ProbingMode.Mode.Scanning));

                // Return
                return lIsProbing;
            }

            // by default
            return false;
        }

        /// <summary>
        /// Returns the mode kept in this object, not one read back from the native manager.
        /// </summary>
        public unsafe ProbingMode GetProbingMode()
        {
            // Local vars
            /* No variables in this method */

            // Return
            return mProbingMode;
        }

        /// <summary>
        /// Stores a new mode. If probing is running on a real probe, it restarts probing so the
        /// change takes effect at once: stop, then start in the mapped native mode. Example:
        /// switching from TouchProbing to ScanningProbing while Targeting stops probing and starts
        /// Scanning. With the emulator visible only the field changes. Passing the current mode
        /// does nothing, not even Update.
        /// </summary>
        public unsafe void SetProbingMode(ProbingMode pMode)
        {
            // Local vars
            /* No variables in this method */

            // Check
            if (pMode != mProbingMode)
            {
                mProbingMode = pMode;

                if (IsProbingStarted())
                {
                    // The emulator also makes IsProbingStarted true, so it is excluded here.
                    // Without the emulator, IsProbingStarted is true only when a manager is
                    // attached, so the pointer is valid below.
                    if ((mpProbeEmulatorForm == null) || !mpProbeEmulatorForm.Visible)
                    {
                        // Stop current probing
                        ProbingManager_Bridge.ProbingManager_StopProbing(mpTrackerManager->pProbingManager);

                        // Start probing in new mode
                        ProbingManager.ProbingMode.Mode lProbingMode = ProbingManager.ProbingMode.Mode.NoProbing;
                        // Same mapping as StartProbing: NoProbing to NoProbing, TouchProbing to
                        // Targeting, ScanningProbing to Scanning. An unlisted value keeps
                        // NoProbing.
                        switch (pMode)
                        {
                            case ProbingMode.NoProbing:
                                lProbingMode = ProbingManager.ProbingMode.Mode.NoProbing;
                                break;

                            case ProbingMode.TouchProbing:
                                lProbingMode = ProbingManager.ProbingMode.Mode.Targeting;
                                break;

                            case ProbingMode.ScanningProbing:
                                lProbingMode = ProbingManager.ProbingMode.Mode.Scanning;
                                break;
                        }
                        // Probing is restarted with the newly mapped mode right after the stop.
                        ProbingManager_Bridge.ProbingManager_StartProbing(mpTrackerManager->pProbingManager, lProbingMode);
                    }
                }

                // Update
                Update();
            }
        }

        /// <summary>
        /// The tracker licence is checked first; if it fails, nothing else happens. The stored mode
        /// is mapped to the native mode, as in SetProbingMode, and probing is started even when the
        /// stored mode is NoProbing.
        /// </summary>
        public unsafe void StartProbing()
        {
          if (!ValidateTrackerLicense())
            return;

            // Local vars
            /* No variables in this method */

            // Check
            if (mpTrackerManager != null)
            {
                ProbingManager.ProbingMode.Mode lTrackingMethod = ProbingManager.ProbingMode.Mode.NoProbing;
                switch (mProbingMode)
                {
                    case ProbingMode.NoProbing:
                        lTrackingMethod = ProbingManager.ProbingMode.Mode.NoProbing;
                        break;

                    case ProbingMode.TouchProbing:
                        lTrackingMethod = ProbingManager.ProbingMode.Mode.Targeting;
                        break;

                    case ProbingMode.ScanningProbing:
                        lTrackingMethod = ProbingManager.ProbingMode.Mode.Scanning;
                        break;

                    // An unlisted stored mode keeps the NoProbing default.
                    default:
                        break;
                }

                // Start probing method
                ProbingManager_Bridge.ProbingManager_StartProbing(mpTrackerManager->pProbingManager, lTrackingMethod);
            }
        }

        /// <summary>
        /// Stops native probing only; the emulator is stopped through StopProbeEmulator.
        /// </summary>
        public unsafe void StopProbing()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if (mpTrackerManager != null)
            {
                // Stop probing method
                ProbingManager_Bridge.ProbingManager_StopProbing(mpTrackerManager->pProbingManager);
            }
        }

        /// <summary>
        /// For the emulator, its own ProbeVisible flag decides. A real probe counts as visible only
        /// while the detection status is ProbeMovedSlowly or ProbeMovedFast; every other status
        /// counts as not visible.
        /// </summary>
        public unsafe bool IsProbeVisible()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpProbeEmulatorForm != null) && mpProbeEmulatorForm.Visible)
            {
                return mpProbeEmulatorForm.ProbeVisible;
            }
            else if ((mpTrackerManager != null) && ((ProbingManager_Bridge.ProbingManager_GetProbeDetectionStatus(mpTrackerManager->pProbingManager) == ProbingManager.ProbeDetectionStatus.Status.ProbeMovedSlowly)
                || (ProbingManager_Bridge.ProbingManager_GetProbeDetectionStatus(mpTrackerManager->pProbingManager) == ProbingManager.ProbeDetectionStatus.Status.ProbeMovedFast)))
            {
                return true;
            }

            // by default
            return false;
        }

        /// <summary>
        /// The probe-position handler sets this flag, and only ResetProbePositionChanged clears it,
        /// so callers poll, act, then reset.
        /// </summary>
        public bool IsProbePositionChanged()
        {
            return mProbePositionChanged;
        }


        public void ResetProbePositionChanged()
        {
            mProbePositionChanged = false;
        }

        /// <summary>
        /// Returns a float pointer: the emulator's position, or the native latest probe position
        /// while the probing mode is anything but NoProbing. The recording code reads three values
        /// from the native one. Returns null otherwise, so callers must test it before indexing.
        /// </summary>
        public unsafe float* GetPosition()
        {
            // Local vars
            /* No variables in this method */

            // Return
            if ((mpProbeEmulatorForm != null) && mpProbeEmulatorForm.Visible)
            {
                return mpProbeEmulatorForm.Position;
            }
            else if ((mpTrackerManager != null) && ProbingManager_Bridge.ProbingManager_GetProbingMode(mpTrackerManager->pProbingManager) != ProbingManager.ProbingMode.Mode.NoProbing)
            {
                // by default
                return ProbingManager_Bridge.ProbingManager_GetLatestProbePosition(mpTrackerManager->pProbingManager);
            }

            // by default
            return null;
        }

        /// <summary>
        /// Same rules as GetPosition, applied to the probe direction.
        /// </summary>
        public unsafe float* GetDirection()
        {
            // Local vars
            /* No variables in this method */

            // Get position
            if ((mpProbeEmulatorForm != null) && mpProbeEmulatorForm.Visible)
            {
                return mpProbeEmulatorForm.Direction;
            }
            else if ((mpTrackerManager != null) && (ProbingManager_Bridge.ProbingManager_GetProbingMode(mpTrackerManager->pProbingManager) != ProbingManager.ProbingMode.Mode.NoProbing))
            {
                // by default
                return ProbingManager_Bridge.ProbingManager_GetLatestProbeDirection(mpTrackerManager->pProbingManager);
            }

            // by default
            return null;
        }


        /// <summary>
        /// Association is offered only for statuses where the probe is missing, newer or older than
        /// expected, present in the wrong number, or failed deserialization. All other statuses,
        /// and a missing ProbingManager, give false.
        /// </summary>
        public unsafe bool IsAssociateProbePossible()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpTrackerManager != null) && (mpTrackerManager->pProbingManager != null))
            {
              switch (ProbingManager_Bridge.ProbingManager_GetProbeStatus(mpTrackerManager->pProbingManager))
              {
              case ProbingManager.ProbeStatus.Status.ProbeNewer:
              case ProbingManager.ProbeStatus.Status.ProbeOlder:
              case ProbingManager.ProbeStatus.Status.NoProbe:
              case ProbingManager.ProbeStatus.Status.WrongNbOfDevices:
              case ProbingManager.ProbeStatus.Status.InvalidDeserialization:
                  return true;

              default:
                  break;
              }
            }

            // by default
            return false;
        }
        /// <summary>
        /// Does nothing without a manager and a ProbingManager. It does not itself check
        /// IsAssociateProbePossible.
        /// </summary>
        public unsafe void AssociateProbe()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpTrackerManager != null) && (mpTrackerManager->pProbingManager != null))
            {
                ProbingManager_Bridge.ProbingManager_AssociateProbe(mpTrackerManager->pProbingManager);
            }
        }

        // USER PARAMETERS TRACKING
        public UserParametersTracking GetUserParametersTracking()
        {
            // Return Tracking params
            return mpUserParametersTracking;
        }

        /// <summary>
        /// Returns the docking state of the user parameters window, which starts Docked.
        /// </summary>
        public unsafe UtilitiesGui.StatusFormState GetUserParametersTrackingState()
        {
            // Return state
            return mUserParametersTrackingState;
        }

        /// <summary>
        /// Floats or docks the user parameters control. On a real change, the host form is built
        /// once; Floating then adds the control and shows the form, and any other state takes the
        /// control back and hides the form if it is visible. UpdateRequestedEvent follows so the
        /// host window can place the docked control. Passing the current state does nothing.
        /// </summary>
        public unsafe void SetUserParametersTrackingState(UtilitiesGui.StatusFormState pState)
        {
            // Local vars
            /* No variables in this method */

            // Check
            if (mUserParametersTrackingState != pState)
            {
                mUserParametersTrackingState = pState;

                // Create the form with control if form not available
                if (mpUserParametersTrackingForm == null)
                {
                    // Create form
                    mpUserParametersTrackingForm = new UtilitiesGui.VxGenericToolForm(UtilitiesGui.VxGenericToolForm.Mode.NormalWindow, UtilitiesGui.RegistryManager.Instance.StatusFormPosition_UserParametersTracking);
                    // The host is created once in normal window mode, with its saved position
                    // taken from the registry manager. Its closed notification lets the user's
                    // closing of the window change the docking state.
                    mpUserParametersTrackingForm.VxGenericToolFormClosed += new UtilitiesGui.VxGenericToolForm.VxGenericToolFormClosedDelegate(mpUserParametersTrackingFormClosed_Notification);

                    // Set title
                    mpUserParametersTrackingForm.Text = GlobalDefinitionsBase.Instance().GetSoftwareName() + " - " + mpStringManager.GetString("TrackerManagerGuiUserParametersTrackingFormTitle");
                }

                // Update following state
                if (mUserParametersTrackingState == UtilitiesGui.StatusFormState.Floating)
                {
                    // Add control
                    mpUserParametersTrackingForm.AddControl(GetUserParametersTrackingControl());

                    // Show form
                    mpUserParametersTrackingForm.Show();
                }
                else
                {
                    // Remove control
                    mpUserParametersTrackingForm.RemoveControl();

                    // Hide if form available
                    if ((mpUserParametersTrackingForm != null) && mpUserParametersTrackingForm.Visible)
                    {
                        // The form is hidden rather than disposed, so it and its subscription are
                        // reused on the next switch to Floating.
                        mpUserParametersTrackingForm.HideForm();
                    }
                }

                // Update requested
                if (UpdateRequestedEvent != null) UpdateRequestedEvent();
            }
        }

        /// <summary>
        /// The control is built once on first request, using the shared tracking parameters and
        /// this object.
        /// </summary>
        public UserParametersTrackingControl GetUserParametersTrackingControl()
        {
            // alloc if not allocated
            if (mpUserParametersTrackingControl == null)
            {
                mpUserParametersTrackingControl = new UserParametersTrackingControl(mpUserParametersTracking, this);
            }

            // Return
            return mpUserParametersTrackingControl;
        }

        // TRACKING CONTROLS
        public unsafe bool IsTrackingStarted()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if (mpTrackerManager != null)
                return TrackingManager_Bridge.TrackingManager_IsTrackingStarted(mpTrackerManager->pTrackingManager);

            // by default
            return false;
        }

        /// <summary>
        /// Starts tracking after three gates: the tracker licence, the tracking licence, and a
        /// decision on unsaved tracking parameters (Yes applies them, No resets them). If the
        /// TrackingManager cannot reset its sequence, the user then chooses between keeping the
        /// anchor, deleting it or aborting. Finally, automatic clearing of 3D models is switched
        /// on.
        /// </summary>
        public unsafe void StartTracking()
        {
          if (!ValidateTrackerLicense())
            return;

          if (!ValidateTrackingLicense())
              return;

            // Local vars
            /* No variables in this method */

            // Check tracking parameter changed, and if yes, apply/cancel
            if (mpUserParametersTracking.IsParametersChanged())
            {
                // Apply
                if (MessageBox.Show(mpParentForm != null ? mpParentForm : mpParentNativeWindow, mpStringManager.GetString("TrackerManagerGuiTrackingParametersChanged"),
                    GlobalDefinitionsBase.Instance().GetSoftwareName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    // Apply params
                    mpUserParametersTracking.ApplyParameters();
                else
                    // Cancel changes
                    mpUserParametersTracking.ResetParameters();
            }

            // Start tracking
            if (mpTrackerManager != null)
            {
                // Check if sequence alreay available
                bool lDeleteAnchor = false;
                // When the sequence cannot simply be reset, the user decides what happens to the
                // anchor before tracking starts.
                if (!TrackingManager_Bridge.TrackingManager_CanResetTrackingSequence(mpTrackerManager->pTrackingManager))
                {
                    String lMessage = "";

                    // Title
                    lMessage += mpStringManager.GetString("TrackerManagerResetSequenceOrCreateNewQuestion") + "\n\n";

                    lMessage += mpStringManager.GetString("TrackerManagerResetSequenceOrCreateNewYes") + "\n";
                    lMessage += mpStringManager.GetString("TrackerManagerResetSequenceOrCreateNewNo") + "\n";

                    // Build a MessageBoxForm
                    DialogResult lDoDeleteAnchor = MessageBox.Show(GetParentNativeWindow(), lMessage, GlobalDefinitionsBase.Instance().GetSoftwareName(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    // No means delete the anchor, and Yes keeps lDeleteAnchor false. Cancel
                    // returns before tracking starts and before AutoClear is touched.
                    if (lDoDeleteAnchor == DialogResult.No)
                        lDeleteAnchor = true;
                    else if (lDoDeleteAnchor == DialogResult.Cancel)
                        return;
                }

                // Start tracking in tracking manager
                TrackingManager_Bridge.TrackingManager_StartTracking(mpTrackerManager->pTrackingManager, lDeleteAnchor);
            }

            // Clear 3d models automaticaly when tracker is started
            if (mpModelsPositionControl != null)
                mpModelsPositionControl.AutoClear = true;
        }

        /// <summary>
        /// Stops native tracking and turns off automatic clearing of 3D models, the reverse of
        /// StartTracking.
        /// </summary>
        public unsafe void StopTracking()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if (mpTrackerManager != null)
            {
                // Stop tracking in tracking manager
                TrackingManager_Bridge.TrackingManager_StopTracking(mpTrackerManager->pTrackingManager);
            }

            // Don't clear 3d models automatically when tracker is stopped
            if (mpModelsPositionControl != null)
                mpModelsPositionControl.AutoClear = false;
        }

        /// <summary>
        /// Only raises TrackingModelChanged; no model data changes here.
        /// </summary>
        public void UpdateModelData()
        {
            // Notify model have changed
            if (TrackingModelChanged != null) TrackingModelChanged();
        }

		/// <summary>
		/// Getter for the graph view's docking state, which starts Docked.
		/// </summary>
		public unsafe UtilitiesGui.StatusFormState GetTrackingGraphControlState()
		{
			// Return state
			return mTrackingGraphControlState;
		}

		public unsafe UtilitiesGui.StatusFormState GetTrackingTableControlState()
		{
			// Return state
			return mTrackingTableControlState;
		}

		public unsafe UtilitiesGui.StatusFormState GetTrackingProjectionControlState()
		{
			// Return state
			return mTrackingProjectionControlState;
		}

        // TRACKING INTERFACE
        public unsafe bool IsSampledTrigOutSupported()
        {
          // Each capability query below forwards to the TrackingManager and reports false when no
          // manager is attached.
          if (mpTrackerManager != null)
            return TrackingManager_Bridge.TrackingManager_IsSampledTrigOutSupported(mpTrackerManager->pTrackingManager);

          return false;
        }

        public unsafe bool IsTrigInSupported()
        {
          if (mpTrackerManager != null)
            return TrackingManager_Bridge.TrackingManager_IsTrigInSupported(mpTrackerManager->pTrackingManager);

          return false;
        }

        public unsafe bool IsTrigOutSupported()
        {
          if (mpTrackerManager != null)
            return TrackingManager_Bridge.TrackingManager_IsTrigOutSupported(mpTrackerManager->pTrackingManager);

          return false;
        }

        public unsafe bool IsPolaritySupported()
        {
          if (mpTrackerManager != null)
            return TrackingManager_Bridge.TrackingManager_IsPolaritySupported(mpTrackerManager->pTrackingManager);

          return false;
        }

        public unsafe bool IsSamplingOnSlaveSupported()
        {
          if (mpTrackerManager != null)
            return TrackingManager_Bridge.TrackingManager_IsSampleOnSlaveSupported(mpTrackerManager->pTrackingManager);

          return false;
        }

        public unsafe bool IsSamplingOnMasterSupported()
        {
          if (mpTrackerManager != null)
            return TrackingManager_Bridge.TrackingManager_IsSampleOnMasterSupported(mpTrackerManager->pTrackingManager);

          return false;
        }

        public unsafe bool IsFilterOnSlaveSupported()
        {
          if (mpTrackerManager != null)
            return TrackingManager_Bridge.TrackingManager_IsFilterOnSlaveSupported(mpTrackerManager->pTrackingManager);

          return false;
        }

        public unsafe bool IsFilterOnMasterSupported()
        {
          if (mpTrackerManager != null)
            return TrackingManager_Bridge.TrackingManager_IsFilterOnMasterSupported(mpTrackerManager->pTrackingManager);

          return false;
        }

        /// <summary>
        /// Bad detection can be reported from either side: the CTrackManager's not-operating cause
        /// SINGLE_PROBE_DETECT_BAD, or the ProbingManager's DetectModelMeasurementBad status.
        /// </summary>
        public unsafe bool IsDetectBad()
        {
            // Return if detect bad mode
            if (mpTrackerManager == null)
                return false;

            return ((CTrackManager_Bridge.CTrackManager_GetNotOperationgCause(mpTrackerManager->pCTrackManager) == CTrackManager.NotOperatingCause.Cause.SINGLE_PROBE_DETECT_BAD) ||
                (ProbingManager_Bridge.ProbingManager_GetProbeDetectionStatus(mpTrackerManager->pProbingManager) == ProbingManager.ProbeDetectionStatus.Status.DetectModelMeasurementBad));
        }

        /// <summary>
        /// Poor detection uses the same two sources, checked for their poor values.
        /// </summary>
        public unsafe bool IsDetectPoor()
        {
            // Return if detect poor mode
            if (mpTrackerManager == null)
                return false;

            return ((CTrackManager_Bridge.CTrackManager_GetNotOperationgCause(mpTrackerManager->pCTrackManager) == CTrackManager.NotOperatingCause.Cause.SINGLE_PROBE_DETECT_POOR) ||
                (ProbingManager_Bridge.ProbingManager_GetProbeDetectionStatus(mpTrackerManager->pProbingManager) == ProbingManager.ProbeDetectionStatus.Status.DetectModelMeasurementPoor));
        }

        // RIGID BODY CREATION
        public CreateModelControl GetCreateModelControl()
        {
            // return null if rigid body creation not started
            if (!IsRigidBodyCreationStarted())
                return null;

            // alloc if not allocated
            if (mpCreateModelControl == null)
            {
                // The control is built once and kept for the next creation session, with its
                // update requests routed to Update. The getter returns null unless a rigid body
                // detection mode is running.
                mpCreateModelControl = new CreateModelControl(this);
                mpCreateModelControl.UpdateRequestedEvent += new CreateModelControl.UpdateRequestedDelegate(mpCreateModelControl_UpdateRequested);
            }
            
            // Return
            return mpCreateModelControl;
        }

        /// <summary>
        /// Rigid body creation is running when the native probing mode is DetectMessage or
        /// DetectModel; with no manager the result is false.
        /// </summary>
        public unsafe bool IsRigidBodyCreationStarted()
        {
            // Is rigid body creation started
            if (mpTrackerManager != null)
            {
                return ((ProbingManager_Bridge.ProbingManager_GetProbingMode(mpTrackerManager->pProbingManager) == ProbingManager.ProbingMode.Mode.DetectMessage) || 
                    (ProbingManager_Bridge.ProbingManager_GetProbingMode(mpTrackerManager->pProbingManager) == ProbingManager.ProbingMode.Mode.DetectModel));
            }

            // by default
            return false;
        }
        
        /// <summary>
        /// Starts rigid body detection through the ProbingManager's probing modes. It requires a
        /// valid tracker licence, an attached manager and a ready tracker. The mode is stored
        /// before anything else, so the started and stopped events report it. Model detection also
        /// requires the tracking licence and clears mLastDetectModelWorked first; if that licence
        /// fails, the method returns without starting probing or calling Update.
        /// </summary>
        public unsafe void StartRigidBodyCreation(RigidBodyCreationMode pRigidBodyCreationMode)
        {
            // Start rigid body model
            if (ValidateTrackerLicense() && (mpTrackerManager != null) && IsTrackerReady())
            {
                // set mode is message detection or model detection
                mRigidBodyCreationMode = pRigidBodyCreationMode;
                if (pRigidBodyCreationMode == RigidBodyCreationMode.Message)
                {
                    ProbingManager_Bridge.ProbingManager_StartProbing(mpTrackerManager->pProbingManager, ProbingManager.ProbingMode.Mode.DetectMessage);
                }
                else
                {
                    if (!ValidateTrackingLicense())
                      return;

                    // The success flag is cleared before detection starts, so the stopped event
                    // reports false unless something sets it during this run.
                    mLastDetectModelWorked = false;
                    ProbingManager_Bridge.ProbingManager_StartProbing(mpTrackerManager->pProbingManager, ProbingManager.ProbingMode.Mode.DetectModel);
                }

                // Update
                Update();
            }
        }

        public RigidBodyCreationMode GetRigidBodyCreationMode()
        {
            return mRigidBodyCreationMode;
        }

        /// <summary>
        /// Runs rigid body creation on a worker through StartAndWaitForCompletion, with a progress
        /// form shown over the parent using mShowPopUps. Nothing happens unless a manager is
        /// attached and creation is running. The progress form is closed and disposed last.
        /// </summary>
        public unsafe void CreateRigidBody()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpTrackerManager != null) && IsRigidBodyCreationStarted())
            {
                // Create and show waiting form
                mpProgressUpdateForm = new ProgressUpdateForm(mShowPopUps);
            	mpProgressUpdateForm.ShowForm(GlobalDefinitionsBase.Instance().GetSoftwareName() + mpStringManager.GetString("TrackerManagerDetectingFeature"), mpParentForm, true);
                // Add rigid body
                UtilitiesGui.Utilities.StartAndWaitForCompletion(new ThreadStart(CreateRigidBodyWrapper));
                // close detection message
                if (mNeedToStopProbing)
                {
               		// If the flag is set when the worker returns, rigid body creation is stopped
               		// here, after the worker, and the flag is cleared so the next CreateRigidBody
               		// starts fresh.
               		StopRigidBodyCreation(false);
               		mNeedToStopProbing = false;
                }
                // Close and destroy waiting form
                mpProgressUpdateForm.CloseForm();
                if (mpProgressUpdateForm != null) ((IDisposable)mpProgressUpdateForm).Dispose();
                mpProgressUpdateForm = null;
            }

        }

        /// <summary>
        /// The anchor index is forwarded unchanged; no range check happens here.
        /// </summary>
        public unsafe void RemoveRigidBodyAnchors(int pIndex)
        {
            // Local vars
            /* No variables in this method */

            // Check
            if (mpTrackerManager != null)
            {
                ProbingManager_Bridge.ProbingManager_RemoveRigidBodyAnchors(mpTrackerManager->pProbingManager, pIndex);
            }
        }

        public unsafe void ReverseRigidBodyAnchor()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if (mpTrackerManager != null)
            {
                ProbingManager_Bridge.ProbingManager_ReverseRigidBodyAnchor(mpTrackerManager->pProbingManager);
            }
        }

        /// <summary>
        /// Unlike removing or reversing anchors, clearing them also raises UpdateRequestedEvent.
        /// </summary>
        public unsafe void ClearRigidBodyAnchors()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if (mpTrackerManager != null)
            {
                // Clear Anchors
                ProbingManager_Bridge.ProbingManager_ClearRigidBodyAnchors(mpTrackerManager->pProbingManager);
                // Force update
                if (UpdateRequestedEvent != null) UpdateRequestedEvent();
            }
        }

        /// <summary>
        /// Set by the scene-changed handler while a manager is attached; cleared only by
        /// ResetSceneChanged.
        /// </summary>
        public bool IsSceneChanged()
        {
            return mSceneChanged;
        }

        public void ResetSceneChanged()
        {
            mSceneChanged = false;
        }

        /// <summary>
        /// Static referencing runs on a worker with a progress form, whose ProgressIndicator is
        /// passed to the native call inside SetStaticReferencingModeWrapper. Any other mode is set
        /// directly with a null progress indicator. Update runs in both cases, but not when no
        /// manager is attached.
        /// </summary>
        public unsafe void SetCTrackReferencingMode(ReferencingMode.Mode pMode)
        {
            // Apply choice to c-trackManager
            if (mpTrackerManager != null)
            {
            	if (pMode == ReferencingMode.Mode.Static)
            	{
	                // Create and show waiting form
	                mpProgressUpdateForm = new ProgressUpdateForm(mShowPopUps);
				mpProgressUpdateForm.ShowForm(GlobalDefinitionsBase.Instance().GetSoftwareName() + mpStringManager.GetString("TrackerManagerEvaluatingStaticReference"), mpParentForm, true);
	                // Set the choice
	                UtilitiesGui.Utilities.StartAndWaitForCompletion(new ThreadStart(SetStaticReferencingModeWrapper));
	                // Close and destroy waiting form
	                mpProgressUpdateForm.CloseForm();
	                if (mpProgressUpdateForm != null) ((IDisposable)mpProgressUpdateForm).Dispose();
	                mpProgressUpdateForm = null;
                }
                else
                {
                	CTrackManager_Bridge.CTrackManager_SetReferencingMode(mpTrackerManager->pCTrackManager, pMode, null);
                }

                // Update
                Update();
            }
        }

        /// <summary>
        /// Writes the referencing picture view point into the three caller-supplied vectors. With
        /// no manager they are left as they were.
        /// </summary>
        public unsafe void GetCTrackViewPoint(Vector3<float>* prFrom, Vector3<float>* prTo, Vector3<float>* prUp)
        {
            if (mpTrackerManager != null)
            {
                // Retrieve the referencing picture view point
                CTrackManager_Bridge.CTrackManager_GetReferencingPictureViewPoint(mpTrackerManager->pCTrackManager, prFrom, prTo, prUp);
            }
        }

        // TRACKING POSITION
        public UtilitiesGui.StatusFormState GetProbePositionState()
        {
            // Return state
            return mProbePositionState;
        }
        
        /// <summary>
        /// Floats or docks the shared position control. The host form is created once in state
        /// window mode, with its saved registry position, and forced topmost. Floating adds the
        /// control and shows the form; any other state takes the control back and hides the form if
        /// visible. UpdateRequestedEvent then lets the host window place the docked control.
        /// Passing the current state does nothing.
        /// </summary>
        public void SetProbePositionState(UtilitiesGui.StatusFormState pState)
        {
            // Local vars
            /* No variables in this method */

            // Check
            if (mProbePositionState != pState)
            {
                mProbePositionState = pState;

                // Create the form with control if form not available
                if (mpProbingPositionForm == null)
                {
                    // Create form
                    mpProbingPositionForm = new UtilitiesGui.VxGenericToolForm(UtilitiesGui.VxGenericToolForm.Mode.StateWindow, UtilitiesGui.RegistryManager.Instance.StatusFormPosition_ProbePosition);
                    // The user's closing of the floating window is routed to
                    // mpProbingPositionFormClosed_Notification.
                    mpProbingPositionForm.VxGenericToolFormClosed += new UtilitiesGui.VxGenericToolForm.VxGenericToolFormClosedDelegate(mpProbingPositionFormClosed_Notification);
                    // Force topmost as managed resources does not know WS_TOPMOST style for Pop-Up window
                    mpProbingPositionForm.TopMost = true;
                }

                // Update following state
                if (mProbePositionState == UtilitiesGui.StatusFormState.Floating)
                {
                    // Add control
                    mpProbingPositionForm.AddControl(mpProbePositionControl);

                    // Show form
                    mpProbingPositionForm.Show();
                }
                else
                {
                    // Remove control
                    mpProbingPositionForm.RemoveControl();

                    // Hide if form available
                    if ((mpProbingPositionForm != null) && mpProbingPositionForm.Visible)
                    {
                        // The form is hidden, not disposed, so its subscription and saved position
                        // remain for the next switch.
                        mpProbingPositionForm.HideForm();
                    }
                }

                // Update requested
                if (UpdateRequestedEvent != null) UpdateRequestedEvent();
            }
        }

        /// <summary>
        /// Returns the single position control, whether it is docked or floating.
        /// </summary>
        public UtilitiesGui.VxGenericToolControl GetProbePositionControl()
        {
            return mpProbePositionControl;
        }

        // TRACKING DETECTION STATUS
        public UtilitiesGui.StatusFormState GetProbeDetectionStatusState()
        {
            // Return state
            return mProbeDetectionStatusState;
        }
        
        /// <summary>
        /// Same pattern as SetProbePositionState, with one extra step: the status control is told
        /// its new state before it is moved between hosts.
        /// </summary>
        public void SetProbeDetectionStatusState(UtilitiesGui.StatusFormState pState)
        {
            // Local vars
            /* No variables in this method */

            // Check
            if (mProbeDetectionStatusState != pState)
            {
                mProbeDetectionStatusState = pState;

                // Create the form with control if form not available
                if (mpProbeDetectionStatusForm == null)
                {
                    // Create form
                    mpProbeDetectionStatusForm = new UtilitiesGui.VxGenericToolForm(UtilitiesGui.VxGenericToolForm.Mode.StateWindow, UtilitiesGui.RegistryManager.Instance.StatusFormPosition_ProbeStatus);
                    // Closing this window is reported to
                    // mpProbeDetectionStatusFormClosed_Notification.
                    mpProbeDetectionStatusForm.VxGenericToolFormClosed += new UtilitiesGui.VxGenericToolForm.VxGenericToolFormClosedDelegate(mpProbeDetectionStatusFormClosed_Notification);
                    // Force topmost as managed resources does not know WS_TOPMOST style for Pop-Up window
                    mpProbeDetectionStatusForm.TopMost = true;
                }

                // Set control state
                mpProbeDetectionStatusControl.SetControlState(mProbeDetectionStatusState);

                // Update following state
                if (mProbeDetectionStatusState == UtilitiesGui.StatusFormState.Floating)
                {
                    // Add control
                    mpProbeDetectionStatusForm.AddControl(mpProbeDetectionStatusControl);

                    // Show form
                    mpProbeDetectionStatusForm.Show();
                }
                else
                {
                    // Remove control
                    mpProbeDetectionStatusForm.RemoveControl();

                    // Hide if form available
                    if ((mpProbeDetectionStatusForm != null) && mpProbeDetectionStatusForm.Visible)
                    {
                        mpProbeDetectionStatusForm.HideForm();
                    }
                }

                // Update requested
                if (UpdateRequestedEvent != null) UpdateRequestedEvent();
            }
        }

        /// <summary>
        /// Returns the one detection status control created in the constructor.
        /// </summary>
        public UtilitiesGui.VxGenericToolControl GetProbeDetectionStatusControl()
        {
            return mpProbeDetectionStatusControl;
        }

        // REFERENCE DETECTION STATUS
        public UtilitiesGui.StatusFormState GetReferenceDetectionStatusState()
        {
            // Return state
            return mReferenceDetectionStatusState;
        }

        /// <summary>
        /// Same pattern for the reference status control, including telling the control its state
        /// before it is moved.
        /// </summary>
        public void SetReferenceDetectionStatusState(UtilitiesGui.StatusFormState pState)
        {
            // Local vars
            /* No variables in this method */

            // Check
            if (mReferenceDetectionStatusState != pState)
            {
                mReferenceDetectionStatusState = pState;

                // Create the form with control if form not available
                if (mpReferenceStatusForm == null)
                {
                    // Create form
                    mpReferenceStatusForm = new UtilitiesGui.VxGenericToolForm(UtilitiesGui.VxGenericToolForm.Mode.StateWindow, UtilitiesGui.RegistryManager.Instance.StatusFormPosition_Reference);
                    mpReferenceStatusForm.VxGenericToolFormClosed += new UtilitiesGui.VxGenericToolForm.VxGenericToolFormClosedDelegate(mpReferenceStatusFormClosed_Notification);
                    // Force topmost as managed resources does not know WS_TOPMOST style for Pop-Up window
                    mpReferenceStatusForm.TopMost = true;
                }

                // Set control state
                mpReferenceDetectionStatusControl.SetControlState(mReferenceDetectionStatusState);

                // Update following state
                if (mReferenceDetectionStatusState == UtilitiesGui.StatusFormState.Floating)
                {
                    // Add control
                    mpReferenceStatusForm.AddControl(mpReferenceDetectionStatusControl);

                    // Show form
                    mpReferenceStatusForm.Show();
                }
                else
                {
                    // Remove control
                    mpReferenceStatusForm.RemoveControl();

                    // Hide if form available
                    if ((mpReferenceStatusForm != null) && mpReferenceStatusForm.Visible)
                    {
                        mpReferenceStatusForm.HideForm();
                    }
                }

                // Update requested
                if (UpdateRequestedEvent != null) UpdateRequestedEvent();
            }
        }

        /// <summary>
        /// Returns the one reference status control created in the constructor.
        /// </summary>
        public UtilitiesGui.VxGenericToolControl GetReferenceDetectionStatusControl()
        {
            return mpReferenceDetectionStatusControl;
        }




        // TRACKING MODEL
        public UtilitiesGui.StatusFormState GetTrackingModelsPositionState()
        {
            // Return state
            return mTrackingModelsPositionState;
        }

        /// <summary>
        /// Same pattern for the models position view. Its control comes from
        /// GetTrackingModelsPositionControl, and its host is a normal window that is still forced
        /// topmost.
        /// </summary>
        public void SetTrackingModelsPositionState(UtilitiesGui.StatusFormState pState)
        {
            // Local vars
            /* No variables in this method */

            // Check
            if (mTrackingModelsPositionState != pState)
            {
                mTrackingModelsPositionState = pState;

                // Create the form with control if form not available
                if (mpTrackingModelsPositionForm == null)
                {
                    // Create form
                    mpTrackingModelsPositionForm = new UtilitiesGui.VxGenericToolForm(UtilitiesGui.VxGenericToolForm.Mode.NormalWindow, UtilitiesGui.RegistryManager.Instance.StatusFormPosition_TrackingModelsPosition);
                    mpTrackingModelsPositionForm.VxGenericToolFormClosed += new UtilitiesGui.VxGenericToolForm.VxGenericToolFormClosedDelegate(mpTrackingModelsPositionFormClosed_Notification);
                    // Force topmost as managed resources does not know WS_TOPMOST style for Pop-Up window
                    mpTrackingModelsPositionForm.TopMost = true;
                }

                // Update following state
                if (mTrackingModelsPositionState == UtilitiesGui.StatusFormState.Floating)
                {
                    // Add control
                    mpTrackingModelsPositionForm.AddControl(GetTrackingModelsPositionControl());

                    // Show form
                    mpTrackingModelsPositionForm.Show();
                }
                else
                {
                    // Remove control
                    mpTrackingModelsPositionForm.RemoveControl();

                    // Hide if form available
                    if ((mpTrackingModelsPositionForm != null) && mpTrackingModelsPositionForm.Visible)
                    {
                        mpTrackingModelsPositionForm.HideForm();
                    }
                }


                // Update requested
                if (UpdateRequestedEvent != null) UpdateRequestedEvent();
            }
        }

        /// <summary>
        /// Refreshes the probe detection status control and then raises StatusChangedEvent, but
        /// does nothing at all before that control exists. Without a manager or ProbingManager it
        /// shows NotOperating, an empty tip name and a 0.0 diameter; with an active tip it shows
        /// that tip's name and diameter.
        /// </summary>
        public unsafe void UpdateProbeDetectionStatus()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if (mpProbeDetectionStatusControl != null)
            {
                // Local vars
                ProbingManager.ProbeDetectionStatus.Status lStatus = ProbingManager.ProbeDetectionStatus.Status.NotOperating;
                // These defaults are used whenever nothing can be read from the native side.
                string lpProbeTemplateName = "";
                float lProbeTemplateDiameter = 0.0f;

                // Retrieve data from the sdk
                if ((mpTrackerManager != null) && (mpTrackerManager->pProbingManager != null))
                {
                    // Retrieve detection status
                    lStatus = ProbingManager_Bridge.ProbingManager_GetProbeDetectionStatus(mpTrackerManager->pProbingManager);
                    // The name and diameter come only from the active tip; with no tip the
                    // defaults stay even though the status was read.
                    ProbeTip* lpTip = mpTrackerManager->pProbingManager->mpActiveTip;
                    if (lpTip != null)
                    {
                        // Retrieve probe name
                        lpProbeTemplateName = new string(ProbingManager_Bridge.ProbeTip_GetName(lpTip));
                        // Retrieve probe value
                        lProbeTemplateDiameter = ProbingManager_Bridge.ProbeTip_GetDiameter(lpTip);
                    }
                }

                // Set control data
                mpProbeDetectionStatusControl.UpdateData(lStatus, lpProbeTemplateName, lProbeTemplateDiameter, true);

                // Call event
                if (StatusChangedEvent != null) StatusChangedEvent();
            }
        }

        /// <summary>
        /// Refreshes the reference status control from the CTrackManager, without raising any
        /// event. Defaults (NotConnected, Static mode, zero volume and counts, empty name) are
        /// shown when no manager or CTrackManager is present.
        /// </summary>
        public unsafe void UpdateReferenceDetectionStatus()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if (mpReferenceDetectionStatusControl != null)
            {
                // Local vars
                CTrackManager.ReferenceDetectionStatus.Status   lStatus = CTrackManager.ReferenceDetectionStatus.Status.NotConnected;
                // Default values shown when the CTrackManager cannot be read.
                double lFailureRatio                            = 0.0;
                string lpReferenceTemplateName                  = "";
                int lReferenceTemplateCount                     = 0;
                int lReferencePresenceCount                     = 0;
                bool lReferenceSeen                             = false;
                ReferencingMode.Mode lMode                      = ReferencingMode.Mode.Static;
                double lCalibrationVolume                       = 0.0;

                // Retrieve data from the sdk
                if ((mpTrackerManager != null) && (mpTrackerManager->pCTrackManager != null))
                {
                    // Retrieve value
                    lStatus                 = CTrackManager_Bridge.CTrackManager_GetReferenceDetectionStatus(mpTrackerManager->pCTrackManager);
                    lFailureRatio           = CTrackManager_Bridge.CTrackManager_DynamicReferenceCheckDetectionFailureRatio(mpTrackerManager->pCTrackManager);
                    lpReferenceTemplateName = new string(CTrackManager_Bridge.CTrackManager_GetReferenceTemplateName(mpTrackerManager->pCTrackManager));
                    // The template and presence counts are cast to int for the control.
                    lReferenceTemplateCount = (int)CTrackManager_Bridge.CTrackManager_GetReferenceTemplatesCount(mpTrackerManager->pCTrackManager);
                    lReferencePresenceCount = (int)CTrackManager_Bridge.CTrackManager_GetReferenceCount(mpTrackerManager->pCTrackManager);
                    lReferenceSeen          = CTrackManager_Bridge.CTrackManager_GetReferenceTemplateSeen(mpTrackerManager->pCTrackManager);
                    lMode                   = CTrackManager_Bridge.CTrackManager_GetReferencingMode(mpTrackerManager->pCTrackManager);
                    lCalibrationVolume      = CTrackManager_Bridge.CTrackManager_GetCalibrationVolume(mpTrackerManager->pCTrackManager);
                }

                // Set control data
                mpReferenceDetectionStatusControl.UpdateData(lMode, lStatus, lCalibrationVolume, lpReferenceTemplateName, lReferencePresenceCount, lReferenceTemplateCount, true);
            }
        }
     
        // DIRECT TRACKER CONTROLS
        public unsafe bool IsTrackerCalibrationPossible()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpTrackerManager != null) && CTrackManager_Bridge.CTrackManager_CalibrationPossible(mpTrackerManager->pCTrackManager))
                return true;
                    
            // by default
            return false;
        }

        /// <summary>
        /// True when the CTrackManager reports a calibration in progress; false with no manager.
        /// </summary>
        public unsafe bool IsTrackerCalibrationStarted()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpTrackerManager != null) && CTrackManager_Bridge.CTrackManager_CalibrationStarted(mpTrackerManager->pCTrackManager))
                return true;
                    
            // by default
            return false;
        }

        /// <summary>
        /// Requires a valid tracker licence and an attached manager. The control is built and
        /// subscribed once. Native calibration starts before the control is bound to the sensor
        /// calibration object and told to start, and TrackerCalibrationStartedEvent is raised last.
        /// </summary>
        public unsafe void StartTrackerCalibration()
        {
            // Check
            if ((ValidateTrackerLicense()) && (mpTrackerManager != null))
            {
                // Create tracker calibration control
                if (mpTrackerCalibrationControl == null)
                {
                    mpTrackerCalibrationControl = new TrackerCalibrationControl(this);
                    mpTrackerCalibrationControl.UpdateRequestedEvent += new TrackerCalibrationControl.UpdateRequestedDelegate(mpTrackerCalibrationControl_UpdateRequested);
                    mpTrackerCalibrationControl.CalibrationStoppedEvent += new TrackerCalibrationControl.CalibrationStoppedDelegate(mpTrackerCalibrationControl_CalibrationStopped);
                }

                // Start calibration
                CTrackManager_Bridge.CTrackManager_StartCalibration(mpTrackerManager->pCTrackManager);

                // Attach calibration
                mpTrackerCalibrationControl.AttachSensorCalibration(mpTrackerManager->pCTrackManager->pSensorCalibration);

                // Start tracker calibration control
                mpTrackerCalibrationControl.StartCalibration();

                // Notify event
                if (TrackerCalibrationStartedEvent != null) TrackerCalibrationStartedEvent();
            }

        }

        /// <summary>
        /// Ends tracker calibration in a fixed order: request a template update from the
        /// configuration, cancel natively, unbind the control (which is kept for reuse), raise
        /// TrackerCalibrationStoppedEvent, then refresh through Update. The control's
        /// CalibrationStopped event also ends up here.
        /// </summary>
        public unsafe void CancelTrackerCalibration()
        {
            // Local vars
            /* No variables in this method */

            // Template has changed
            if (UpdateTemplateWithConfigurationRequested != null) UpdateTemplateWithConfigurationRequested(null);

            // Cancel calibration
            CTrackManager_Bridge.CTrackManager_CancelCalibration(mpTrackerManager->pCTrackManager);

            // Attach calibration
            if (mpTrackerCalibrationControl != null)
                mpTrackerCalibrationControl.AttachSensorCalibration(null);

            // Notify event
            if (TrackerCalibrationStoppedEvent != null) TrackerCalibrationStoppedEvent();

            // Update control
            Update();
        }

        /// <summary>
        /// Returns null without a manager. Otherwise it builds and subscribes the control once, so
        /// this getter and StartTrackerCalibration share a single instance.
        /// </summary>
        public unsafe TrackerCalibrationControl GetTrackerCalibrationControl()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if (mpTrackerManager == null)
                return null;

            // Create tracker calibration control
            if (mpTrackerCalibrationControl == null)
            {
                mpTrackerCalibrationControl = new TrackerCalibrationControl(this);
                mpTrackerCalibrationControl.UpdateRequestedEvent += new TrackerCalibrationControl.UpdateRequestedDelegate(mpTrackerCalibrationControl_UpdateRequested);
                mpTrackerCalibrationControl.CalibrationStoppedEvent += new TrackerCalibrationControl.CalibrationStoppedDelegate(mpTrackerCalibrationControl_CalibrationStopped);
            }

            // Return tracker calibration control
            return mpTrackerCalibrationControl;
        }

        /// <summary>
        /// The ProbingManager decides whether probe calibration is possible; returns false with no
        /// manager.
        /// </summary>
        public unsafe bool IsProbeCalibrationPossible()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpTrackerManager != null) && ProbingManager_Bridge.ProbingManager_IsProbeCalibrationPossible(mpTrackerManager->pProbingManager))
                return true;

            // by default
            return false;
        }

        /// <summary>
        /// True while the ProbingManager reports probe calibration in progress.
        /// </summary>
        public unsafe bool IsProbeCalibrationStarted()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpTrackerManager != null) && ProbingManager_Bridge.ProbingManager_IsProbeCalibrationStarted(mpTrackerManager->pProbingManager))
                return true;

            // by default
            return false;
        }

        /// <summary>
        /// Requires a valid licence and an attached manager. It first selects the tip through
        /// SetActiveTipIndex, which also requests a template update and raises
        /// ActiveTipChangedEvent. It then builds the control once, starts native probe calibration,
        /// binds and starts the control, and raises ProbeCalibrationStartedEvent.
        /// </summary>
        public unsafe void StartProbeCalibration(int pIndex)
        {
            // Local vars
            /* No variables in this method */

            // Check
            if (ValidateTrackerLicense() && (mpTrackerManager != null))
            {
                // Set active probe
                SetActiveTipIndex(pIndex);

                // Create probe calibration control
                if (mpProbeCalibrationControl == null)
                {
                    mpProbeCalibrationControl = new ProbeCalibrationControl(this);
                    mpProbeCalibrationControl.CalibrationStoppedEvent += new ProbeCalibrationControl.CalibrationStoppedDelegate(mpProbeCalibrationControl_CalibrationStopped);
                }

                // Start calibration
                ProbingManager_Bridge.ProbingManager_StartProbeCalibration(mpTrackerManager->pProbingManager);

                // Attach calibration
                mpProbeCalibrationControl.AttachProbeCalibration(mpTrackerManager->pProbingManager->pProbeCalibration);

                // Start tracker calibration control
                mpProbeCalibrationControl.StartCalibration();

                // Notify event
                if (ProbeCalibrationStartedEvent != null) ProbeCalibrationStartedEvent();
            }

        }

        /// <summary>
        /// Cancels native probe calibration, unbinds the control and raises
        /// ProbeCalibrationStoppedEvent. pSaveTemplate then sets the direction of synchronisation:
        /// true asks for the template to be updated from the configuration, and false asks for the
        /// configuration to be restored from the template. Update runs last.
        /// </summary>
        public unsafe void CancelProbeCalibration(bool pSaveTemplate)
        {
            // Cancel calibration
            ProbingManager_Bridge.ProbingManager_CancelProbeCalibration(mpTrackerManager->pProbingManager);

            // Attach calibration
            if (mpProbeCalibrationControl != null)
                mpProbeCalibrationControl.AttachProbeCalibration(null);

            // Notify event
            if (ProbeCalibrationStoppedEvent != null) ProbeCalibrationStoppedEvent();

            // Update tracker configuration form
            if (pSaveTemplate)
            {
                if (UpdateTemplateWithConfigurationRequested != null) UpdateTemplateWithConfigurationRequested(null);
            }
            else
            {
                if (UpdateConfigurationWithTemplateRequested != null) UpdateConfigurationWithTemplateRequested(null);
            }

            // Update control
            Update();
        }


        /// <summary>
        /// Same on-demand creation as the tracker calibration getter; returns null without a
        /// manager.
        /// </summary>
        public unsafe ProbeCalibrationControl GetProbeCalibrationControl()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if (mpTrackerManager == null)
                return null;

            // Create tracker calibration control
            if (mpProbeCalibrationControl == null)
            {
                mpProbeCalibrationControl = new ProbeCalibrationControl(this);
                mpProbeCalibrationControl.CalibrationStoppedEvent += new ProbeCalibrationControl.CalibrationStoppedDelegate(mpProbeCalibrationControl_CalibrationStopped);
            }

            // Return probe calibration control
            return mpProbeCalibrationControl;
        }

        /// <summary>
        /// The emulator counts as started only while its form is visible.
        /// </summary>
        public unsafe bool IsProbeEmulatorStarted()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if ((mpProbeEmulatorForm != null) && mpProbeEmulatorForm.Visible)
            {
                return true;
            }

            // by default
            return false;
        }

        /// <summary>
        /// Shows the emulator unless it is already visible. The form is built once, and its
        /// measure, position, validate, cancel and long-press events are routed to the same
        /// handlers as the native notifications, so emulated input takes the same path. Closing it
        /// calls StopProbeEmulator. ProbingStartedEvent is raised each time the emulator is shown.
        /// </summary>
        public void StartProbeEmulator()
        {
            // Local vars
            /* No variables in this method */

            // check
            if ((mpProbeEmulatorForm == null) || !mpProbeEmulatorForm.Visible)
            {
                // Create probe emulator
                if (mpProbeEmulatorForm == null)
                {
                    mpProbeEmulatorForm = new ProbeEmulatorForm();
                    mpProbeEmulatorForm.FormClosed += new FormClosedEventHandler(mpProbeEmulatorForm_FormClosed);
                    // The measure and position handlers take the emulator's own values while its
                    // form is visible.
                    mpProbeEmulatorForm.MeasureEvent += new ProbeEmulatorForm.ProbeEmulatorDelegate(ProbingManager_MeasureCallback_Notification);
                    mpProbeEmulatorForm.ProbePositionChangedEvent += new ProbeEmulatorForm.ProbeEmulatorDelegate(ProbingManager_ProbePositionChangedCallback_Notification);
                    mpProbeEmulatorForm.ValidateButtonEvent += new ProbeEmulatorForm.ProbeEmulatorDelegate(ProbingManager_ValidateCallback_Notification);
                    mpProbeEmulatorForm.CancelButtonEvent += new ProbeEmulatorForm.ProbeEmulatorDelegate(ProbingManager_CancelCallback_Notification);
                    mpProbeEmulatorForm.LongValidateButtonEvent += new ProbeEmulatorForm.ProbeEmulatorDelegate(ProbingManager_LongValidateCallback_Notification);
                    mpProbeEmulatorForm.LongCancelButtonEvent += new ProbeEmulatorForm.ProbeEmulatorDelegate(ProbingManager_LongCancelCallback_Notification);
                }

                // Show probe emulator
                mpProbeEmulatorForm.Show(null);

                // Notify event
                if (ProbingStartedEvent != null) ProbingStartedEvent();
            }
        }

        /// <summary>
        /// Disposes the emulator form and clears the field, then raises ProbingStoppedEvent even
        /// when no emulator existed.
        /// </summary>
        public void StopProbeEmulator()
        {
            // Local vars
            /* No variables in this method */

            // Close and delete Probe Emulator form
            if (mpProbeEmulatorForm != null)
            {
                // The emulator is disposed rather than hidden, so the next StartProbeEmulator
                // builds a new form and subscribes its events again.
                mpProbeEmulatorForm.Dispose();
                mpProbeEmulatorForm = null;
            }

            // Notify event
            if (ProbingStoppedEvent != null) ProbingStoppedEvent();
        }

        // RECORDING MODE
        public bool IsRecordingModeStarted()
        {
            // Local vars
            /* No variables in this method */

            // Check
            if (mRecordingModeEnabled && (mpRecordingStream != null))
            {
                // Recording requires both the flag and a buffer; EnableDiagnosticMode and
                // StartRecordingMode set both.
                return true;
            }

            // by default
            return false;
        }

        /// <summary>
        /// A new buffer replaces any previous one along with its content, and the time base
        /// restarts. No manager is needed.
        /// </summary>
        public void StartRecordingMode()
        {
            // Enable recording mode
            mRecordingModeEnabled = true;

            // Retrieve actual time
            mpRecordingStream = new StringWriter();
            DateTime lDateTime = System.DateTime.Now;
            mLastActionTime = lDateTime;
        }

        /// <summary>
        /// Writes the whole buffer to ppFile, overwriting the file because append is false, then
        /// turns recording off and releases the buffer. It expects a buffer to exist, since
        /// mpRecordingStream is read before any null test.
        /// </summary>
        public void StopRecordingMode(string ppFile)
        {
            // Local vars
            /* No variables in this method */

            // Save data in file
            StreamWriter lFile = new StreamWriter(ppFile, false);
            lFile.Write(mpRecordingStream.ToString());
            lFile.Close();

            // Disble recording mode
            mRecordingModeEnabled = false;
            if (mpRecordingStream != null) mpRecordingStream.Dispose();
            mpRecordingStream = null;
        }

        // MISCELLANEOUS
        public void EnablePopUps()
        {
            mShowPopUps = true;
        }

        public void DisablePopUps()
        {
            mShowPopUps = false;
        }

        /// <summary>
        /// True only when a manager is attached and it holds a ProbingManager.
        /// </summary>
        public unsafe bool IsProbingManagerAvailable()
        {
            // Return ptr
            if (mpTrackerManager == null)
                return false;

            if (mpTrackerManager->pProbingManager != null)
                return true;

            // by default
            return false;
        }

        // IMAGELIST TOOLS
        public ImageList GetTipImageList()
        {
            // Return imagelist
            return mpTipImageList;
        }

        // PRIVATE INTERFACE
        // RETRIEVE COMPONENTS
        internal unsafe ProbingManager* GetProbingManager()
        {
            // Return probing manager
            if (mpTrackerManager == null)
                return null;
            // These accessors hand raw native pointers to code in this assembly; each returns null
            // while no manager is attached.
            return mpTrackerManager->pProbingManager;
        }

        internal unsafe CTrackManager* GetCTrackManager()
        {
            // Return c-track manager
            if (mpTrackerManager == null)
                return null;
            return mpTrackerManager->pCTrackManager;
        }

        internal unsafe TrackingManager* GetTrackingManager()
        {
            // Return tracking manager
            if (mpTrackerManager == null)
                return null;
            return mpTrackerManager->pTrackingManager;
        }

        // GO TO STRINGTABLE
        /// Get the string manager
        internal ResourceManager GetStringManager()
        {
            // Return string manager
            return mpStringManager;
        }

        /// Get the image manager
        internal ResourceManager GetImageManager()
        {
            // Return image manager
            return mpImageManager;
        }

        /// Get the model manager
        internal ResourceManager GetModelManager()
        {
            // Return model manager
            return mpModelManager;
        }

        // OTHERS
        internal Font GetAppropriateFont(Graphics ppGraphics, float pMinFontSize, float pMaxFontSize, Size pLayoutSize, string ppString)
        {
            // local vars
            Font lFont = new Font(FontFamily.GenericSansSerif, pMinFontSize, FontStyle.Bold, GraphicsUnit.Pixel);
            // Picks a bold sans-serif pixel font that fits ppString into pLayoutSize. The string
            // is measured at the minimum size, the size is scaled by the smaller of the height and
            // width ratios, and the result is clamped to the minimum and maximum. Example: min 10,
            // max 40, layout 200 by 30, measured 100 by 12 gives ratios 2.5 and 2.0, so 10 times
            // 2.0 gives 20.
            SizeF lStringSize = ppGraphics.MeasureString(ppString, lFont);

            // If no bigger fonts allowed, return
            if (pMaxFontSize <= pMinFontSize) return lFont;

            // Compute the difference between string size and layoutSize
            double lHeightDifference = (double)(pLayoutSize.Height);
            // Reached only when the maximum exceeds the minimum; otherwise the minimum-size font
            // has already been returned.
            double lHeightRatio      = (double)(lHeightDifference / lStringSize.Height);
  
            double lWidthDifference  = (double)(pLayoutSize.Width);
            double lWidthRatio       = (double)(lWidthDifference / lStringSize.Width);

            // Retrieve minimum
            float lMinimumRatio;
            // The smaller ratio is the one that keeps both the height and the width inside the
            // layout.
            if (lHeightRatio < lWidthRatio)
                lMinimumRatio = (float)lHeightRatio;
            else
                lMinimumRatio = (float)lWidthRatio;

            // Compute value
            float lNewSize = (float)(lFont.Size * lMinimumRatio);

            // Check bounds
            if (lNewSize < pMinFontSize)
            {
                // Clamping keeps the result between pMinFontSize and pMaxFontSize, so a string
                // that is already too large at the minimum still gets the minimum size.
                lNewSize = pMinFontSize;
            }
            else if (lNewSize > pMaxFontSize)
            {
                lNewSize = pMaxFontSize;
            }

            // Update font
            lFont = new Font(FontFamily.GenericSansSerif, lNewSize, FontStyle.Bold, GraphicsUnit.Pixel);
				
            // recaulculate stringsize
            ppGraphics.MeasureString(ppString, lFont);

            // return final font
            return lFont;
        }

        // UPDATE
        private void Update()
        {
            // Update views
            if ((mpTrackerViewImagesForm != null) && mpTrackerViewImagesForm.Visible)
            {
                // Update refreshes only the visible forms among view images, probes and tips, and
                // tracker configuration, then raises UpdateRequestedEvent.
                mpTrackerViewImagesForm.UpdateForm();
            }
            if ((mpProbesAndTipsForm != null) && mpProbesAndTipsForm.Visible)
            {
                mpProbesAndTipsForm.UpdateForm();
            }
            if ((mpTrackerConfigurationForm != null) && mpTrackerConfigurationForm.Visible)
            {
                mpTrackerConfigurationForm.UpdateInterface();
            }

            // Call events
            if (UpdateRequestedEvent != null) UpdateRequestedEvent();
        }

        // SETTINGS FUNCTIONS TO SDK
        private unsafe void SetStaticReferencingModeWrapper()
        {
            // Set static referencing mode
            if (mpTrackerManager != null)
            {
                // Body of the Static referencing worker started by SetCTrackReferencingMode. The
                // native call receives the progress form's indicator, so mpProgressUpdateForm must
                // exist before the worker starts. On failure with pop-ups allowed, the progress
                // form is closed before the error message is shown, and the caller closes it again
                // afterwards.
                if (!CTrackManager_Bridge.CTrackManager_SetReferencingMode(mpTrackerManager->pCTrackManager, ReferencingMode.Mode.Static, (ProgressIndicator*)mpProgressUpdateForm.GetProgressIndicator()))
                {
                    if (mShowPopUps == true)
                    {
                        // Close and destroy waiting form
                        mpProgressUpdateForm.CloseForm();

                        // Show error
                        MessageBox.Show((mpParentForm != null ? mpParentForm : mpParentNativeWindow), mpStringManager.GetString("TrackerManagerEvaluatingStaticReferenceFailed"),
                            GlobalDefinitionsBase.Instance().GetSoftwareName() + mpStringManager.GetString("TrackerManagerErrorTitle"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        // UPDATES FROM SDK
        // Current sequence
        private unsafe TrackingSequence* GetCurrentSequence()
        {
            // Local vars
            TrackingSequence* lpRet = null;

            // Return current sequence, if available
            if ((mpTrackerManager != null) && (mpTrackerManager->pCTrackManager->pOpenedParameterSet != null))
            {
                // Returns null when no manager is attached or no parameter set is open.
                lpRet = mpTrackerManager->pCTrackManager->pOpenedParameterSet->pTrackingSequence;
            }

            // Return currentsequence
            return lpRet;
        }

        // ManagedCallback notification, CTrackManager Callbacks
        private unsafe void CTrackManager_ConnectionCallback_Notification(uint pData)
        {
            // Local vars 
            /* No variables in this method */

            // Check
            if (mpTrackerManager != null)
            {
                // Update tracker configuration form
                if ((mpTrackerConfigurationForm != null) && mpTrackerConfigurationForm.Visible)
                {
                    // A connection change refreshes only the configuration form, and only while it
                    // is visible.
                    mpTrackerConfigurationForm.UpdateInterface();
                }
            }
        }

        /// <summary>
        /// A status change refreshes the visible forms, raises UpdateRequestedEvent, and refreshes
        /// the reference status control.
        /// </summary>
        private void CTrackManager_StatusChangedCallback_Notification(uint pData)
        {
            // Local vars 
            /* No variables in this method */

            // Update
            Update();
            UpdateReferenceDetectionStatus();
        }

        /// <summary>
        /// A parameter change resets the user tracking parameters before the refresh, then updates
        /// the configuration form's interface if it is visible.
        /// </summary>
        private void CTrackManager_ParametersChangedCallback_Notification(uint pData)
        {
            // Local vars 
            /* No variables in this method */

            // Update tracking parameters
            mpUserParametersTracking.ResetParameters();

            // Update
            Update();

            // Update tracker configuration form
            if ((mpTrackerConfigurationForm != null) && mpTrackerConfigurationForm.Visible)
            {
                mpTrackerConfigurationForm.UpdateInterface();
            }
        }

        /// <summary>
        /// New data refreshes the images only while the view form is visible; the reference status
        /// is refreshed every time.
        /// </summary>
        private void CTrackManager_NewDataAvailableCallback_Notification(uint pData)
        {
            // Update
            if ((mpTrackerViewImagesForm != null) && mpTrackerViewImagesForm.Visible)
            {
                mpTrackerViewImagesForm.RefreshImages();
            }
            UpdateReferenceDetectionStatus();
        }

        /// <summary>
        /// A probe status change refreshes the forms and then the probe detection status control,
        /// which also raises StatusChangedEvent.
        /// </summary>
        private void ProbingManager_StatusChangedCallback_Notification(uint pData)
        {
            // Local vars 
            /* No variables in this method */

            // Update
            Update();
            UpdateProbeDetectionStatus();
        }

        /// <summary>
        /// Native probing start and stop are re-raised unchanged; StartProbeEmulator and
        /// StopProbeEmulator raise the same events.
        /// </summary>
        private void ProbingManager_ProbingStartedCallback_Notification(uint pData)
        {
            // Local vars 
            /* No variables in this method */

            // Notify event
            if (ProbingStartedEvent != null) ProbingStartedEvent();
        }

        private void ProbingManager_ProbingStoppedCallback_Notification(uint pData)
        {
            // Local vars 
            /* No variables in this method */

            // Notify event
            if (ProbingStoppedEvent != null) ProbingStoppedEvent();
        }

        /// <summary>
        /// Handles a measurement from either source. With the emulator visible, its measured
        /// position and direction are sent with single shot set to true. Otherwise, while
        /// recording, a line of the form elapsed-milliseconds MEASURE x y z dx dy dz validity is
        /// appended. Then the latest measure position, the latest probe direction and the validity
        /// flag are passed to ProbingMeasurementEvent.
        /// </summary>
        private unsafe void ProbingManager_MeasureCallback_Notification(uint pData)
        {
            // Local vars 
            string lFileString = " ";

            // Check
            if ((mpProbeEmulatorForm != null) && mpProbeEmulatorForm.Visible)
            {
                // Notify event
                if (ProbingMeasurementEvent != null) ProbingMeasurementEvent(mpProbeEmulatorForm.MeasuredPosition, mpProbeEmulatorForm.Direction, true);
            }
            else
            {
                // log action during recording
                if (mRecordingModeEnabled && (mpRecordingStream != null))
                {
                    // Retrieve actual time
                    TimeSpan lTimeSpan = mLastActionTime - System.DateTime.Now;
                    // Each logged action restarts the time base, so every recorded line carries
                    // the time relative to the previous logged action.
                    mLastActionTime = System.DateTime.Now;

                    // Dump data in file
                    float* lfMeasuredPosition = ProbingManager_Bridge.ProbingManager_GetLatestMeasurePosition(mpTrackerManager->pProbingManager);
                    float* lfMeasuredDirection = ProbingManager_Bridge.ProbingManager_GetLatestProbeDirection(mpTrackerManager->pProbingManager);
                    // Values are separated by single spaces. The position comes from the latest
                    // measure, while the direction comes from the latest probe direction.
                    mpRecordingStream.WriteLine(lTimeSpan.TotalMilliseconds + " MEASURE " +
                        lfMeasuredPosition[0] + lFileString + lfMeasuredPosition[1] + lFileString + lfMeasuredPosition[2] + lFileString +
                        lfMeasuredDirection[0] + lFileString + lfMeasuredDirection[1] + lFileString + lfMeasuredDirection[2] + lFileString +
                        ProbingManager_Bridge.ProbingManager_GetLatestMeasureValidity(mpTrackerManager->pProbingManager));
                }

                // Retrieve values
                float* lfPosition = ProbingManager_Bridge.ProbingManager_GetLatestMeasurePosition(mpTrackerManager->pProbingManager);
                float* lfDirection = ProbingManager_Bridge.ProbingManager_GetLatestProbeDirection(mpTrackerManager->pProbingManager);
                // The validity flag is passed on as the event's single shot argument.
                bool lSingleShot = ProbingManager_Bridge.ProbingManager_GetLatestMeasureValidity(mpTrackerManager->pProbingManager);

                // Notify event
                if (ProbingMeasurementEvent != null) ProbingMeasurementEvent(lfPosition, lfDirection, lSingleShot);
            }
        }

        /// <summary>
        /// Handles a probe movement from either source. For the emulator, the flag is always set,
        /// but the event and position display depend on its ProbeVisible flag. For a real probe,
        /// the flag, event and recording line require a moving probe and a detected reference, and
        /// the event also requires an active probing mode. Both branches end by refreshing the
        /// detection status.
        /// </summary>
        private unsafe void ProbingManager_ProbePositionChangedCallback_Notification(uint pData)
        {
            // Local vars
            string lFileString = " ";

            // Check
            if ((mpProbeEmulatorForm != null) && mpProbeEmulatorForm.Visible)
            {
                // Update Position changed
                mProbePositionChanged = true;

                // Notify event
                if (mpProbeEmulatorForm.ProbeVisible)
                {
                    // In this branch the emulator form is visible, so GetPosition and GetDirection
                    // return the emulator's pointers.
                    float* lfPosition = GetPosition();
                    float* lfDirection = GetDirection();
                    if (ProbePositionChangedEvent != null) ProbePositionChangedEvent(lfPosition, lfDirection);
                } 

                // Update position control
                if (mpProbePositionControl != null)
                {
                    // The position control shows the emulator position while its probe is visible,
                    // and a lost position otherwise.
                    if (mpProbeEmulatorForm.ProbeVisible)
                    {
                        mpProbePositionControl.SetPosition(GetPosition());
                    }
                    else                 
                    {
                        mpProbePositionControl.SetPositionLost();
                    }
                }

                // Update probing status
                UpdateProbeDetectionStatus();
            }
            else if (mpTrackerManager != null)
            {
              // log action during recording
              if ((ProbingManager_Bridge.ProbingManager_GetProbeDetectionStatus(mpTrackerManager->pProbingManager) == ProbingManager.ProbeDetectionStatus.Status.ProbeMovedSlowly ||
                  ProbingManager_Bridge.ProbingManager_GetProbeDetectionStatus(mpTrackerManager->pProbingManager) == ProbingManager.ProbeDetectionStatus.Status.ProbeMovedFast) &&
                  (CTrackManager_Bridge.CTrackManager_GetReferenceDetectionStatus(mpTrackerManager->pCTrackManager) == CTrackManager.ReferenceDetectionStatus.Status.Detected))
                {
                    // Update Position changed
                    mProbePositionChanged = true;

                    // Notify event
                    if (ProbingManager_Bridge.ProbingManager_GetProbingMode(mpTrackerManager->pProbingManager) != ProbingManager.ProbingMode.Mode.NoProbing)
                    {
                        // The event fires only while a probing mode is set, so GetPosition and
                        // GetDirection return native pointers here. The flag above is set either
                        // way.
                        if (ProbePositionChangedEvent != null) ProbePositionChangedEvent(GetPosition(), GetDirection());
                    }

                    // log action during recording
                    if (IsRecordingModeStarted())
                    {
                        // Retrieve actual time
                        TimeSpan lTimeSpan = mLastActionTime - System.DateTime.Now;
                        // The time base restarts, as in the other recording handlers.
                        mLastActionTime = System.DateTime.Now;

                        // Dump data in file: read from the probing manager, as GetPosition and
                        // GetDirection give null while not probing
                        float* lfPosition = ProbingManager_Bridge.ProbingManager_GetLatestProbePosition(mpTrackerManager->pProbingManager);
                        float* lfDirection = ProbingManager_Bridge.ProbingManager_GetLatestProbeDirection(mpTrackerManager->pProbingManager);
                        // Position lines carry no validity field: elapsed milliseconds, POSITION,
                        // then x y z and dx dy dz.
                        mpRecordingStream.WriteLine(lTimeSpan.TotalMilliseconds + " POSITION " +
                            lfPosition[0] + lFileString + lfPosition[1] + lFileString + lfPosition[2] + lFileString +
                            lfDirection[0] + lFileString + lfDirection[1] + lFileString + lfDirection[2]);
                    }
                }

                // Update position control
                if (mpProbePositionControl != null)
                {
                    // The position control follows the probe's motion status alone, without the
                    // reference detection condition used for the flag and event.
                    if (ProbingManager_Bridge.ProbingManager_GetProbeDetectionStatus(mpTrackerManager->pProbingManager) == ProbingManager.ProbeDetectionStatus.Status.ProbeMovedFast ||
                        ProbingManager_Bridge.ProbingManager_GetProbeDetectionStatus(mpTrackerManager->pProbingManager) == ProbingManager.ProbeDetectionStatus.Status.ProbeMovedSlowly)
                    {
                        float* lfPosition = ProbingManager_Bridge.ProbingManager_GetLatestProbePosition(mpTrackerManager->pProbingManager);
                        mpProbePositionControl.SetPosition(lfPosition);
                    }
                    else
                    {
                        mpProbePositionControl.SetPositionLost();
                    }
                }

                // Update probing status
                UpdateProbeDetectionStatus();
            }
        }

        private unsafe void ProbingManager_SceneChangedCallback_Notification(uint pData)
        {
            // Local vars 
            /* No variables in this method */

            // Check
            if (mpTrackerManager != null)
            {
                // Only sets the flag; readers poll IsSceneChanged and clear it with
                // ResetSceneChanged.
                mSceneChanged = true;
            }
        }

        /// <summary>
        /// Reports the mode stored by StartRigidBodyCreation, not a value read from the native
        /// side.
        /// </summary>
        private void ProbingManager_RigidBodyCreationStartedCallback_Notification(uint pData)
        {
            // Local vars 
            /* No variables in this method */

            // Notify event
            if (RigidBodyCreationStartedEvent != null) RigidBodyCreationStartedEvent(mRigidBodyCreationMode);
        }

        /// <summary>
        /// Reports the stored mode together with mLastDetectModelWorked, which
        /// StartRigidBodyCreation clears for model detection.
        /// </summary>
        private void ProbingManager_RigidBodyCreationStoppedCallback_Notification(uint pData)
        {
            // Local vars 
            /* No variables in this method */

            // Notify event
            if (RigidBodyCreationStoppedEvent != null) RigidBodyCreationStoppedEvent(mRigidBodyCreationMode, mLastDetectModelWorked);
        }

        /// <summary>
        /// A selection change refreshes the create model control only if it has been built.
        /// </summary>
        private void ProbingManager_RigidBodyCreationSelectionChangedCallback_Notification(uint pData)
        {
            // Local vars 
            /* No variables in this method */

            // Update selection
            if (mpCreateModelControl != null)
            {
                mpCreateModelControl.UpdateControl();
            }
        }

        /// <summary>
        /// While recording, appends elapsed milliseconds and VALIDATE, then re-raises the event.
        /// The emulator's validate button also arrives here.
        /// </summary>
        private void ProbingManager_ValidateCallback_Notification(uint pData)
        {
            // Local vars 
            /* No variables in this method */

            // log action during recording
            if (mRecordingModeEnabled && (mpRecordingStream != null))
            {
                // Retrieve actual time
                TimeSpan lTimeSpan = mLastActionTime - System.DateTime.Now;
                mLastActionTime = System.DateTime.Now;

                // Dump data in file
                mpRecordingStream.WriteLine(lTimeSpan.TotalMilliseconds + " VALIDATE");
            }

            // Notify event
            if (ValidateButtonEvent != null) ValidateButtonEvent();
        }

        /// <summary>
        /// While recording, appends elapsed milliseconds and CANCEL, then re-raises the event for
        /// real and emulated buttons alike.
        /// </summary>
        private void ProbingManager_CancelCallback_Notification(uint pData)
        {
            // Local vars 
            /* No variables in this method */

            // log action during recording
            if (mRecordingModeEnabled && (mpRecordingStream != null))
            {
                // Retrieve actual time
                TimeSpan lTimeSpan = mLastActionTime - System.DateTime.Now;
                mLastActionTime = System.DateTime.Now;

                // Dump data in file
                mpRecordingStream.WriteLine(lTimeSpan.TotalMilliseconds + " CANCEL");
            }

            // Notify event
            if (CancelButtonEvent != null) CancelButtonEvent();
        }

        /// <summary>
        /// While recording, appends elapsed milliseconds and LONG_VALIDATE, then re-raises the
        /// event.
        /// </summary>
        private void ProbingManager_LongValidateCallback_Notification(uint pData)
        {
            // Local vars 
            /* No variables in this method */

            // log action during recording
            if (mRecordingModeEnabled && (mpRecordingStream != null))
            {
                // Retrieve actual time
                TimeSpan lTimeSpan = mLastActionTime - System.DateTime.Now;
                mLastActionTime = System.DateTime.Now;

                // Dump data in file
                mpRecordingStream.WriteLine(lTimeSpan.TotalMilliseconds + " LONG_VALIDATE");
            }

            // Notify event
            if (LongValidateButtonEvent != null) LongValidateButtonEvent();
        }

        /// <summary>
        /// While recording, appends elapsed milliseconds and LONG_CANCEL, then re-raises the event.
        /// </summary>
        private void ProbingManager_LongCancelCallback_Notification(uint pData)
        {
            // Local vars 
            /* No variables in this method */

            // log action during recording
            if (mRecordingModeEnabled && (mpRecordingStream != null))
            {
                // Retrieve actual time
                TimeSpan lTimeSpan = mLastActionTime - System.DateTime.Now;
                mLastActionTime = System.DateTime.Now;

                // Dump data in file
                mpRecordingStream.WriteLine(lTimeSpan.TotalMilliseconds + " LONG_CANCEL");
            }

            // Notify event
            if (LongCancelButtonEvent != null) LongCancelButtonEvent();
        }

        /// <summary>
        /// Raises TrackingStartedEvent first, then zooms the graph to show all data if the graph
        /// exists.
        /// </summary>
        private void TrackingManager_TrackingStartedCallback_Notification(uint pData)
        {
            // Local vars 
            /* No variables in this method */

            // Notify event
            if (TrackingStartedEvent != null) TrackingStartedEvent();

            // Auto zoom
            if (mpTrackingGraphControl != null) mpTrackingGraphControl.UpdateZoomToShowAll();
        }

        /// <summary>
        /// A non-null latest report from the TrackingManager means tracking stopped with a report.
        /// The registry language is attached again and, when pop-ups are allowed, the report is
        /// shown in the exception form under the internal error title. The table's last time is
        /// then invalidated and TrackingStoppedEvent is raised.
        /// </summary>
        private unsafe void TrackingManager_TrackingStoppedCallback_Notification(uint pData)
        {
            // Local vars 
            /* No variables in this method */

            // Reset language
            if (TrackingManager_Bridge.TrackingManager_GetLatestReport(mpTrackerManager->pTrackingManager) != null)
            {
              LocalizationManager.Instance().AttachRegistryLanguage();

              // Show report
              if (mShowPopUps == true)
                ExceptionForm.Show(mpStringManager.GetString("TrackerManagerInternalError"), new string(TrackingManager_Bridge.TrackingManager_GetLatestReport(mpTrackerManager->pTrackingManager)),
                    mpParentForm != null ? mpParentForm : mpParentNativeWindow);
            }


            // Reset tracking table
            if (mpTrackingTableControl != null) mpTrackingTableControl.InvalidateLastTime();

            // Notify event
            if (TrackingStoppedEvent != null) TrackingStoppedEvent();
        }

        /// <summary>
        /// The sequence controls are refreshed before TrackingDataReadyEvent, so subscribers see
        /// the updated controls.
        /// </summary>
        private void TrackingManager_TrackingDataReadyCallback_Notification(uint pData)
        {
            // Local vars 
            /* No variables in this method */

            // Update controls
            UpdateSequenceControl(true);

            // Notify event
            if (TrackingDataReadyEvent != null) TrackingDataReadyEvent();
        }

        // UserControl.EventMangement
        private void mpProbesAndTipsForm_UpdateTemplateWithConfigurationRequested(Form ppOwner)
        {
            // Local vars
            /* No variables in this method */

            // Notify event
            if (UpdateTemplateWithConfigurationRequested != null) UpdateTemplateWithConfigurationRequested(ppOwner);

            // Update
            Update();
        }

        /// <summary>
        /// Requests from the probes and tips form are re-raised with the same owner and followed by
        /// Update, in both synchronisation directions.
        /// </summary>
        private void mpProbesAndTipsForm_UpdateConfigurationWithTemplateRequested(Form ppOwner)
        {
            // Local vars
            /* No variables in this method */

            // Notify event
            if (UpdateConfigurationWithTemplateRequested != null) UpdateConfigurationWithTemplateRequested(ppOwner);

            // Update
            Update();
        }

        /// <summary>
        /// However the emulator window is closed, the result goes through StopProbeEmulator, which
        /// disposes the form and raises ProbingStoppedEvent.
        /// </summary>
        private void mpProbeEmulatorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            StopProbeEmulator();
        }

        /// <summary>
        /// Requests from the configuration form are forwarded the same way as those from the probes
        /// and tips form.
        /// </summary>
        private void mpTrackerConfigurationForm_UpdateTemplateWithConfigurationRequested(Form ppOwner)
        {
            // Local vars
            /* No variables in this method */

            // Notify event
            if (UpdateTemplateWithConfigurationRequested != null) UpdateTemplateWithConfigurationRequested(ppOwner);

            // Update
            Update();
        }

        private void mpTrackerConfigurationForm_UpdateConfigurationWithTemplateRequested(Form ppOwner)
        {
            // Local vars
            /* No variables in this method */

            // Notify event
            if (UpdateConfigurationWithTemplateRequested != null) UpdateConfigurationWithTemplateRequested(ppOwner);

            // Update
            Update();

        }

        /// <summary>
        /// An update request from the calibration control becomes a full Update.
        /// </summary>
        private void mpTrackerCalibrationControl_UpdateRequested()
        {
            // Local vars
            /* No variables in this method */

            // Update
            Update();
        }

        /// <summary>
        /// When the control stops calibration, it is handled as a cancel, including the template
        /// update request and the stopped event.
        /// </summary>
        private void mpTrackerCalibrationControl_CalibrationStopped()
        {
            // Local vars
            /* No variables in this method */

            // Cancel calibration
            CancelTrackerCalibration();
        }

        /// <summary>
        /// An update request from the create model control becomes a full Update.
        /// </summary>
        private void mpCreateModelControl_UpdateRequested()
        {
            // Local vars
            /* No variables in this method */

            // Update
            Update();
        }

        /// <summary>
        /// The control's save choice decides whether CancelProbeCalibration updates the template or
        /// restores the configuration.
        /// </summary>
        private void mpProbeCalibrationControl_CalibrationStopped(bool pSaveTemplate)
        {
            // Local vars
            /* No variables in this method */

            // Cancel calibration
            CancelProbeCalibration(pSaveTemplate);
        }

        /// <summary>
        /// Closing the floating parameters window docks it. If it closes in any other state, it
        /// takes the models position window's state instead.
        /// </summary>
        private void mpUserParametersTrackingFormClosed_Notification()
        {
            // if form opened in popup mode, position and tracking params tracking to same state
            if (mUserParametersTrackingState == StatusFormState.Floating)
            {
                // Change status of user parameters to integrated
                SetUserParametersTrackingState(StatusFormState.Docked);
            }
            else
            {
                // Change status of user parameters to the same as tracking mod els position
                SetUserParametersTrackingState(mTrackingModelsPositionState);
            }
        }

        /// <summary>
        /// A click on the graph selects the clicked time. The horizontal value is cast to uint,
        /// which drops the fraction (1234.7 becomes 1234). The sequence controls then refresh with
        /// true, and UpdateRequestedEvent follows even with no manager attached.
        /// </summary>
        private unsafe void mpTrackingGraphControl_MouseClickOnGraph(float pHorizontalValue, float pVerticalValue, int pHorizontalIndex)
        {
            // Local vars 
            /* No variables in this method */

            // Before/After filter time
            if (mpTrackerManager != null)
            {
                TrackingManager_Bridge.TrackingManager_SetSelectedTime(mpTrackerManager->pTrackingManager, (uint)(pHorizontalValue));
            }
            UpdateSequenceControl(true);

            // Update requested
            if (UpdateRequestedEvent != null) UpdateRequestedEvent();
        }

        /// <summary>
        /// Steps the selected time forward; the controls refresh with true, as for a graph click.
        /// </summary>
        private unsafe void mpTrackingGraphControl_SelectNextTime()
        {
            // Local vars 
            /* No variables in this method */

            // Select next time
            if (mpTrackerManager != null)
            {
                TrackingManager_Bridge.TrackingManager_SelectNextTime(mpTrackerManager->pTrackingManager);
            }
            UpdateSequenceControl(true);

            // Update requested
            if (UpdateRequestedEvent != null) UpdateRequestedEvent();
        }

        /// <summary>
        /// Steps the selected time back, with the same refresh as stepping forward.
        /// </summary>
        private unsafe void mpTrackingGraphControl_SelectPreviousTime()
        {
            // Local vars 
            /* No variables in this method */

            // Select previous time
            if (mpTrackerManager != null)
            {
                TrackingManager_Bridge.TrackingManager_SelectPreviousTime(mpTrackerManager->pTrackingManager);
            }
            UpdateSequenceControl(true);

            // Update requested
            if (UpdateRequestedEvent != null) UpdateRequestedEvent();
        }

        /// <summary>
        /// A time chosen in the table is set as is, and the controls refresh with false, unlike the
        /// graph-driven paths, which pass true.
        /// </summary>
        private unsafe void mpTrackingTableControl_SelectedTimeChange(uint pSelectedTime)
        {
            // Local vars 
            /* No variables in this method */

            // Change time
            if (mpTrackerManager != null)
            {
                TrackingManager_Bridge.TrackingManager_SetSelectedTime(mpTrackerManager->pTrackingManager, pSelectedTime);
            }
            UpdateSequenceControl(false);

            // Update requested
            if (UpdateRequestedEvent != null) UpdateRequestedEvent();
        }

        // Clean Up
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Cleanup runs only for an explicit Dispose; with false, nothing is released.
            if(disposing)
            {
                TrackerManagerGuiCleanup();
            }
        }
        
        /// <summary>
        /// Standard dispose pattern: run the cleanup, then call SuppressFinalize.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        // Delegate declarations
        public delegate void UpdateTemplateWithConfigurationRequestedDelegate(Form ppOwner);
        /// <summary>
        /// Both template delegates carry the owner form of the request, or null when raised from
        /// calibration or tip changes.
        /// </summary>
        public delegate void UpdateConfigurationWithTemplateRequestedDelegate(Form ppOwner);
        public delegate void UpdateRequestedDelegate();
        public delegate void UpdateGuiStateDelegate(bool pDisable);

        /// <summary>
        /// Parameterless notifications, re-raised from native callbacks or from GUI actions.
        /// </summary>
        public delegate void ProbingStartedDelegate();
        public delegate void ProbingStoppedDelegate();
        public delegate void TrackerCalibrationStartedDelegate();
        public delegate void TrackerCalibrationStoppedDelegate();
        public delegate void ProbeCalibrationStartedDelegate();
        public delegate void ProbeCalibrationStoppedDelegate();
        /// <summary>
        /// Rigid body events carry the stored creation mode; the stopped event also carries whether
        /// model detection worked.
        /// </summary>
        public delegate void RigidBodyCreationStartedDelegate(RigidBodyCreationMode pRigidBodyCreationMode);
        public delegate void RigidBodyCreationStoppedDelegate(RigidBodyCreationMode pRigidBodyCreationMode, bool pDetectModelSucces);
        public delegate void TrackingStartedDelegate();
        public delegate void TrackingStoppedDelegate();   
        public delegate void TrackingDataReadyDelegate();
        public delegate void TrackingSequenceChangedDelegate();
        public delegate void TrackingModelChangedDelegate();
        public delegate void ActiveTipChangedDelegate();
        public delegate void TipDatabaseChangedDelegate();
        /// <summary>
        /// Position and measurement events pass raw float pointers, from the native side or from
        /// the emulator.
        /// </summary>
        public unsafe delegate void ProbePositionChangedDelegate(float* ppPosition, float* ppDirection);
        public unsafe delegate void ProbingMeasurementDelegate(float* ppPosition, float* ppDirection, bool pSingleShot);
        public delegate void ValidateButtonDelegate();
        public delegate void DataButtonDelegate();
        public delegate void CancelButtonDelegate();
        public delegate void LongValidateButtonDelegate();
        public delegate void LongCancelButtonDelegate();
        public delegate void ButtonEventDelegate();
        public delegate void StatusChangedDelegate();
        public delegate void RigidBodyAcceptedDelegate();
        public delegate void NeedControllerUpdateRequestedDelegate();

        // Events
        public event UpdateTemplateWithConfigurationRequestedDelegate UpdateTemplateWithConfigurationRequested;
        public event UpdateConfigurationWithTemplateRequestedDelegate UpdateConfigurationWithTemplateRequested;
        /// <summary>
        /// Raised by Update, by each Set...State change, by anchor clearing and by time selection.
        /// </summary>
        public event UpdateRequestedDelegate UpdateRequestedEvent;
        public event UpdateGuiStateDelegate UpdateGuiStateEvent;

        /// <summary>
        /// Raised from native notifications and also by StartProbeEmulator and StopProbeEmulator.
        /// </summary>
        public event ProbingStartedDelegate ProbingStartedEvent;
        public event ProbingStoppedDelegate ProbingStoppedEvent;
        public event TrackerCalibrationStartedDelegate TrackerCalibrationStartedEvent;
        public event TrackerCalibrationStoppedDelegate TrackerCalibrationStoppedEvent;
        public event ProbeCalibrationStartedDelegate ProbeCalibrationStartedEvent;
        public event ProbeCalibrationStoppedDelegate ProbeCalibrationStoppedEvent;
        public event RigidBodyCreationStartedDelegate RigidBodyCreationStartedEvent;
        public event RigidBodyCreationStoppedDelegate RigidBodyCreationStoppedEvent;
        public event TrackingStartedDelegate TrackingStartedEvent;
        public event TrackingStoppedDelegate TrackingStoppedEvent;
        public event TrackingDataReadyDelegate TrackingDataReadyEvent;
        public event TrackingSequenceChangedDelegate TrackingSequenceChanged;
        public event TrackingModelChangedDelegate TrackingModelChanged;
        /// <summary>
        /// Raised by SetActiveTipIndex after the tip changes.
        /// </summary>
        public event ActiveTipChangedDelegate ActiveTipChangedEvent;
        public event TipDatabaseChangedDelegate TipDatabaseChangedEvent;
        /// <summary>
        /// Raised only for a visible probe: the emulator while its ProbeVisible flag is set, or a
        /// moving real probe with the reference detected while probing.
        /// </summary>
        public event ProbePositionChangedDelegate ProbePositionChangedEvent;
        /// <summary>
        /// Raised for every measurement, real or emulated.
        /// </summary>
        public event ProbingMeasurementDelegate ProbingMeasurementEvent;
        public event ValidateButtonDelegate ValidateButtonEvent;
        public event DataButtonDelegate DataButtonEvent;
        public event CancelButtonDelegate CancelButtonEvent;
        public event LongValidateButtonDelegate LongValidateButtonEvent;
        public event LongCancelButtonDelegate LongCancelButtonEvent;
        /// <summary>
        /// Raised by UpdateProbeDetectionStatus once its control exists.
        /// </summary>
        public event StatusChangedDelegate StatusChangedEvent;
        public event RigidBodyAcceptedDelegate RigidBodyAcceptedEvent;
        public event NeedControllerUpdateRequestedDelegate NeedControllerUpdateRequestedEvent;

        // Class Variables
        // TRACKER MANAGER
        private unsafe TrackerManager* mpTrackerManager;

        // FORM MANAGEMENT
        private Form mpParentForm;
        /// <summary>
        /// Owner used when only a native window was attached; GetParentNativeWindow prefers
        /// mpParentForm.
        /// </summary>
        private IWin32Window mpParentNativeWindow;

        // WAITING FORM
        private ProgressUpdateForm mpProgressUpdateForm;
        /// <summary>
        /// Both waiting forms exist only while a blocking worker runs, and are disposed and nulled
        /// right after.
        /// </summary>
        private WaitingForm mpWaitingForm;

        // CALLBACKS
        private ManagedCallback mpCTrackManager_ConnectionCallback;
        /// <summary>
        /// One managed callback per native notification; the name prefix tells which manager it is
        /// registered on.
        /// </summary>
        private ManagedCallback mpCTrackManager_StatusChangedCallback;
        private ManagedCallback mpCTrackManager_ParametersChangedCallback;
        private ManagedCallback mpCTrackManager_NewDataAvailableCallback;

        private ManagedCallback mpProbingManager_StatusChangedCallback;
        private ManagedCallback mpProbingManager_ProbingStartedCallback;
        private ManagedCallback mpProbingManager_ProbingStoppedCallback;
        private ManagedCallback mpProbingManager_MeasureCallback;
        private ManagedCallback mpProbingManager_ProbePositionChangedCallback;
        private ManagedCallback mpProbingManager_SceneChangedCallback;
        private ManagedCallback mpProbingManager_RigidBodyCreationStartedCallback;
        private ManagedCallback mpProbingManager_RigidBodyCreationStoppedCallback;
        private ManagedCallback mpProbingManager_RigidBodyCreationSelectionChangedCallback;
        private ManagedCallback mpProbingManager_ValidateCallback;
        private ManagedCallback mpProbingManager_CancelCallback;
        private ManagedCallback mpProbingManager_LongValidateCallback;
        private ManagedCallback mpProbingManager_LongCancelCallback;

        private ManagedCallback mpTrackingManager_TrackingStartedCallback;
        private ManagedCallback mpTrackingManager_TrackingStoppedCallback;
        private ManagedCallback mpTrackingManager_TrackingDataReadyCallback;

        // CONTROLS & FORMS
        // Resource managers
        private System.Resources.ResourceManager mpStringManager;
        /// <summary>
        /// Image and model tables are handed out through the internal getters; the string table is
        /// also used directly for every message.
        /// </summary>
        private System.Resources.ResourceManager mpImageManager;
        private System.Resources.ResourceManager mpModelManager;

        // TRACKER CONTROL & FORMS
        private TrackerCalibrationControl mpTrackerCalibrationControl;
        /// <summary>
        /// Forms and controls built on demand; null means not yet created or already disposed.
        /// </summary>
        private TrackerViewImagesForm mpTrackerViewImagesForm;
        private ProbesAndTipsForm mpProbesAndTipsForm;
        private ProbeEmulatorForm mpProbeEmulatorForm;
        private ProbeCalibrationControl mpProbeCalibrationControl;
        /// <summary>
        /// Host forms for the floating state of the position, probe status and reference status
        /// controls.
        /// </summary>
        private UtilitiesGui.VxGenericToolForm mpProbingPositionForm;
        private UtilitiesGui.VxGenericToolForm mpProbeDetectionStatusForm;
        private UtilitiesGui.VxGenericToolForm mpReferenceStatusForm;
        private TrackerConfigurationForm mpTrackerConfigurationForm;
        /// <summary>
        /// Created in the constructor and shared between docked and floating use.
        /// </summary>
        private UtilitiesGui.PositionControl mpProbePositionControl;
        private ProbeDetectionStatusControl mpProbeDetectionStatusControl;
        private ReferenceDetectionStatusControl mpReferenceDetectionStatusControl;
        private CreateModelControl mpCreateModelControl;

        // TRACKING CONTROL & FORMS
        private TrackingGui.ModelsPositionControl mpModelsPositionControl;
        /// <summary>
        /// Host of the models position view while it is floating.
        /// </summary>
        private UtilitiesGui.VxGenericToolForm mpTrackingModelsPositionForm;
        private TrackingGui.TrackingGuiControl mpTrackingGraphControl;
        private UtilitiesGui.VxGenericToolForm mpTrackingGraphControlForm;
        private TrackingGui.TrackingTableControl mpTrackingTableControl;
        private UtilitiesGui.VxGenericToolForm mpTrackingTableControlForm;
        private TrackingGui.TrackingProjectionControl mpTrackingProjectionControl;
        private UtilitiesGui.VxGenericToolForm mpTrackingProjectionControlForm;
        /// <summary>
        /// Created in the constructor and disposed only in cleanup.
        /// </summary>
        private UserParametersTracking mpUserParametersTracking;
        private UserParametersTrackingControl mpUserParametersTrackingControl;
        private UtilitiesGui.VxGenericToolForm mpUserParametersTrackingForm;

        // DIRECT TRACKING
        private ProbingMode mProbingMode;
        /// <summary>
        /// Set by StartRigidBodyCreation and reported by both rigid body events.
        /// </summary>
        private RigidBodyCreationMode mRigidBodyCreationMode;

        // STATUS
        private UtilitiesGui.StatusFormState mProbePositionState;
        /// <summary>
        /// Docking states of the tool windows; each starts Docked and changes only through its
        /// Set...State method or a form-closed handler.
        /// </summary>
        private UtilitiesGui.StatusFormState mProbeDetectionStatusState;
        private UtilitiesGui.StatusFormState mReferenceDetectionStatusState;
        private UtilitiesGui.StatusFormState mTrackingModelsPositionState;
        private UtilitiesGui.StatusFormState mUserParametersTrackingState;
        private UtilitiesGui.StatusFormState mTrackingGraphControlState;
        private UtilitiesGui.StatusFormState mTrackingTableControlState;
        private UtilitiesGui.StatusFormState mTrackingProjectionControlState;

        // MISCELLANEOUS
        internal System.Windows.Forms.ImageList mpTipImageList;
        /// <summary>
        /// Controls whether the error message box and the tracking report window appear, and is
        /// passed to progress forms.
        /// </summary>
        private bool mShowPopUps;
        private bool mInControllerUpdate;
        private bool mControllerUpdateRefused;
        /// <summary>
        /// Flags set by the native handlers and cleared by the matching Reset methods.
        /// </summary>
        private bool mProbePositionChanged;
        private bool mSceneChanged;

        // RECORDING STUFF
        private bool mRecordingModeEnabled;
        /// <summary>
        /// Time of the last logged action; each recorded line is timed against it.
        /// </summary>
        private DateTime mLastActionTime;
        /// <summary>
        /// Recording buffer, kept in memory until StopRecordingMode writes it out.
        /// </summary>
        private StringWriter mpRecordingStream;
        /// <summary>
        /// Checked by CreateRigidBody after its worker returns, then cleared.
        /// </summary>
        private bool mNeedToStopProbing;

        // DIAGNOSTIC MODE
        string mpDiagnosticModePath;

        // Detect model 
        bool mLastDetectModelWorked;
    }
}
