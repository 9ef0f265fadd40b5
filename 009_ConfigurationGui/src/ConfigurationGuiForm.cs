namespace ConfigurationGui
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;
    using ProcessGui;

    /// <summary>
    /// The ConfigurationGuiForm class contains the form class of the ConfigurationGui library
    /// </summary>
    public partial class ConfigurationGuiForm : System.Windows.Forms.Form
    {
        private TabControl mpMainControl;
        private TabPage mpGeneralTabPage;
        private TabPage mpLogTabPage;
        private TabPage mpScannerTabPage;
        private TabPage mpPhotogrammetryTabPage;
        private TextBox mpSessionFileTextBox;
        private Button mpNewSessionButton;
        private Button mpSessionFileLoadButton;
        private Button mpSessionFileSaveButton;
        private TextBox mpScannerTemplateTextBox;
        private TextBox mpScannerTemplateVersionTextBox;
        private Button mpOpenScannerTemplateButton;
        private Button mpBlankScannerTemplateButton;
        private Button mpSaveScannerTemplateButton;
        private TextBox mpTrackerTemplateTextBox;
        private TextBox mpTrackerTemplateVersionTextBox;
        private Button mpOpenTrackerTemplateButton;
        private Button mpBlankTrackerTemplateButton;
        private Button mpSaveTrackerTemplateButton;
        private TextBox mpPhotogrammetryTemplateVersionTextBox;
        private TextBox mpPhotogrammetryTemplateTextBox;
        private Button mpOpenPhotogrammetryTemplateButton;
        private Button mpBlankPhotogrammetryTemplateButton;
        private Button mpSavePhotogrammetryTemplateButton;
        private TabControl mpScannerTabControl;
        private TabControl mpProcessTabControl;
        private TabPage mpAcquisitionTabPage;
        private TabPage mpImageProcessingTabPage;
        private TabPage mpPositioningTabPage;
        private TabPage mpCurveReconstructionTabPage;
        private TabPage mpSurfaceReconstructionTabPage;
        private TabPage mpSensorParametersTabPage;
        private TabPage mpProcessFlowsTabPage;
        private GroupBox mpProcessesGroupBox;
        private TextBox mpAcquisitionProcessTextBox;
        private Button mpAcquisitionProcessChangeButton;
        private Button mpAcquisitionProcessImportButton;
        private TextBox mpImageProcessingProcessTextBox;
        private Button mpImageProcessingProcessChangeButton;
        private Button mpImageProcessingProcessImportButton;
        private TextBox mpPositioningProcessTextBox;
        private Button mpPositioningProcessChangeButton;
        private Button mpPositioningProcessImportButton;
        private TextBox mpCurveReconstructionProcessTextBox;
        private Button mpCurveReconstructionProcessChangeButton;
        private Button mpCurveReconstructionProcessImportButton;
        private TextBox mpSurfaceReconstructionProcessTextBox;
        private Button mpSurfaceReconstructionProcessChangeButton;
        private Button mpSurfaceReconstructionProcessImportButton;
        private TextBox mpSensorParametersTextBox;
        private Button mpSensorParametersChangeButton;
        private Button mpSensorParametersImportButton;
        private GroupBox mpBuffersGroupBox;
        /// <summary>
        /// The name is fully qualified because both System.Threading and System.Windows.Forms,
        /// imported above, declare a Timer type, and the short name would not compile. A Windows
        /// Forms timer raises its Tick on the UI thread, so its handler may update the progress
        /// bars directly, but a long handler blocks the window.
        /// </summary>
        private System.Windows.Forms.Timer mpBufferStatusTimer;
        private NumericUpDown mpImageArrayBufferLengthUpDown;
        private ProgressBar mpImageArrayBufferProgressBar;
        private NumericUpDown mpCurve2dArrayBufferLengthUpDown;
        private ProgressBar mpCurve2dArrayBufferProgressBar;
        private NumericUpDown mpPositioning2dFeaturesArrayBufferLengthUpDown;
        private ProgressBar mpPositioning2dFeaturesArrayBufferProgressBar;
        private NumericUpDown mp3dImageArrayBufferLengthUpDown;
        private ProgressBar mp3dImageArrayBufferProgressBar;
        private NumericUpDown mpPose3dArrayBufferLengthUpDown;
        private ProgressBar mpPose3dArrayBufferProgressBar;
        private NumericUpDown mp3dImageCopyArrayBufferLengthUpDown;
        private ProgressBar mp3dImageCopyArrayBufferProgressBar;
        private NumericUpDown mpCurve3dArrayBufferLengthUpDown;
        private ProgressBar mpCurve3dArrayBufferProgressBar;
        private NumericUpDown mpTransformed3dImageArrayBufferLengthUpDown;
        private ProgressBar mpTransformed3dImageArrayBufferProgressBar;
        private NumericUpDown mpScanCommandArrayBufferLengthUpDown;
        private ProgressBar mpScanCommandArrayBufferProgressBar;
        private Panel mpScannerPanel;
        private Button mpApplyButton;
        private Button mpRestoreButton;
        private Button mpDefaultsButton;
        private Button mpOkButton;
        private Button mpCancelButton;
        private Label mpProcessModeLabel;
        private ComboBox mpProcessModeComboBox;
        private Button mpProcessResetButton;
        private Button mpProcessStepButton;
        private Button mpProcessResumeButton;
        private Button mpProcessStopButton;
        private Button mpProcessSuspendButton;
        private Button mpProcessStartButton;
        private TextBox mpDataTagTextBox;
        private Label mpDataTagLabel;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// These flags are plain fields with no locking. They are only consistent when read and
        /// written on one thread, such as the UI thread.
        /// </summary>
        private bool mForceUpdateScan;

        /// <summary>
        /// Resource manager of the form
        /// </summary>
        private ResourceManager mpResourceManager;

        /// <summary>
        /// "Single instance" control mutex
        /// </summary>
        private Mutex mpSingleInstanceMutex;

        /// <summary>
        /// Parent form
        /// </summary>
        private Form mpParent;

        /// <summary>
        /// Native Window of the parent form
        /// </summary>
        private IWin32Window mpParentNativeWindow;

        /// <summary>
        /// State of the GUI Base
        /// </summary>
        private GuiState mGuiState;

        /// <summary>
        /// Previous state of the GUI Base
        /// </summary>
        private GuiState mPreviousGuiState;

        /// <summary>
        /// Is the diagnostic mode read in the registry?
        /// </summary>
        private bool mDiagnosticModeRegistry;

        /// <summary>
        /// Is the diagnostic mode enabled?
        /// </summary>
        private bool mDiagnosticModeEnabled;

        /// <summary>
        /// Are the pop-ups shown?
        /// </summary>
        private bool mShowPopUps;

        private bool mProcessFlowGuiCreated;
        private bool mUpdatingInterface;
        private bool mConfigurationChanged;
        private bool mBufferLengthChanged;
        private bool mSaveBinaryFormat;
        private bool mEnableAnalyzeCalibration;
        private bool mOpenCstIfNoSensor;
        private bool mUseProjectsFolder;
        private bool mInternalStart;
        private bool mInternalProcess;
        private bool mInSetProcessMode;
        private bool mEnablePrototypeFeatures;
        private bool mSuperUserMode;
        private bool mRunning;
        private bool mQuitting;
        private bool mResetting;
        private bool mAborting;
        private bool mStopping;
        private bool mError;
        private bool mEnabledVirtualization;
        private bool mCommandFromConfigurationGuiForm;
        private int mSelectionKey;
        /// <summary>
        /// A raw pointer carries no element count, so any code that reads through it must know the
        /// valid range from elsewhere. Indexing past that range is not checked.
        /// </summary>
        private unsafe int* mpSelectionKeys;
        private uint mNumberOfPatch;
        private int mResolutionLevel;
        private int mDiagnosticLevel;
        private double mSizePercentageThreshold;
        private ProcessBase.ProcessMode.Type mPreviousProcessMode;
        /// <summary>
        /// Preview dimensions kept beside the raw preview bytes. They have to be changed together
        /// with mpPreviewData so the size and the data agree.
        /// </summary>
        private uint mPreviewWidth;
        private uint mPreviewHeight;
        /// <summary>
        /// The pointer itself has no length. mPreviewDataLength must always describe the memory it
        /// points to and has to be updated together with it; a stale length makes reads run past
        /// the block.
        /// </summary>
        private unsafe byte* mpPreviewData;
        /// <summary>
        /// Byte count for mpPreviewData. It should be zero whenever the pointer is null.
        /// </summary>
        private int mPreviewDataLength;

        /// <summary>
        /// Number of time the user asked for a disabled part during the acquisition sequence
        /// </summary>
        private uint mNumberOfAskForDisabledState;

        /// <summary>
        /// True when Update Controller refused the user request
        /// </summary>
        private bool mControlerUpdateRefused;

        /// <summary>
        /// Does tracking need to be force cleared
        /// </summary>
        private bool mNeedTrackingForceClear;

        /// <summary>
        /// Start waiting form
        /// </summary>
        private WaitingForm mpStartWaitingForm;

        /// <summary>
        /// Stop waiting form
        /// </summary>
        private WaitingForm mpStopWaitingForm;

        /// <summary>
        /// Quit waiting form
        /// </summary>
        private WaitingForm mpQuitWaitingForm;

        /// <summary>
        /// Waiting form
        /// </summary>
        private WaitingForm mpWaitingForm;

        /// <summary>
        /// Progress update form
        /// </summary>
        private ProgressUpdateForm mpProgressUpdateForm;

        /// <summary>
        /// Path of the Projects folder
        /// </summary>
        private string mpProjectsFolderPath;

        /// <summary>
        /// Path of the diagnostic file 
        /// </summary>
        private string mpDiagnosticModePath;

        /// <summary>
        /// Installation path
        /// </summary>
        private string mpInstallationPath;

        /// <summary>
        /// Execution path
        /// </summary>
        private string mpExecutionPath;

        /// <summary>
        /// Default Scanner Template file name
        /// </summary>
        private string mpScannerTemplateFileName;

        /// <summary>
        /// Default Tracker Template file name
        /// </summary>
        private string mpTrackerTemplateFileName;

        /// <summary>
        /// Default Photogrammetry Template file name
        /// </summary>
        private string mpPhotogrammetryTemplateFileName;

        /// <summary>
        /// Default Session file name
        /// </summary>
        private string mpSessionFileName;

        /// <summary>
        /// Default new Scan name
        /// </summary>
        private string mpDefaultNewScanName;

        /// <summary>
        /// Callback: Quit requested
        /// </summary>
        private ProcessGui.ManagedCallback mpQuitCallback;

        /// <summary>
        /// Callback: Reset requested
        /// </summary>
        private ProcessGui.ManagedCallback mpResetRequestedCallback;

        /// <summary>
        /// Callback: Reset completed
        /// </summary>
        private ProcessGui.ManagedCallback mpResetCompletedCallback;

        /// <summary>
        /// Callback: Step requested
        /// </summary>
        private ProcessGui.ManagedCallback mpStepCallback;

        /// <summary>
        /// Callback: Start requested
        /// </summary>
        private ProcessGui.ManagedCallback mpStartCallback;

        /// <summary>
        /// Callback: Flush completed
        /// </summary>
        private ProcessGui.ManagedCallback mpFlushCallback;

        /// <summary>
        /// Callback: Halt requested
        /// </summary>
        private ProcessGui.ManagedCallback mpHaltCallback;

        /// <summary>
        /// Callback: Exception caught
        /// </summary>
        private ProcessGui.ManagedCallback mpExceptionCallback;

        /// <summary>
        /// Callback: Message to display
        /// </summary>
        private ProcessGui.ManagedCallback mpGuiMessageCallback;

        /// <summary>
        /// Callback: Sequence Changed
        /// </summary>
        private ProcessGui.ManagedCallback mpSequenceChangedCallback;

        /// <summary>
        /// Callback: Model changed
        /// </summary>
        private ProcessGui.ManagedCallback mpModelChangedCallback;

        /// <summary>
        /// Tracker manager graphical interface
        /// </summary>
        private TrackerGui.TrackerManagerGui mpTrackerManagerGui;

        /// <summary>
        /// Photogrammetry manager graphical interface
        /// </summary>
        private PhotogrammetryGui.PhotogrammetryManagerGui mpPhotogrammetryManagerGui;

        /// <summary>
        /// <see cref='ConfigurationGui.SensorConfigurationForm'/> class used in the ProcessManagerGui library
        /// </summary>
        private SensorConfigurationForm mpSensorConfigurationForm;

        /// <summary>
        /// <see cref='ConfigurationGui.SensorCalibrationForm'/> class used in the ProcessManagerGui library
        /// </summary>
        private SensorCalibrationForm mpSensorCalibrationForm;

        /// <summary>
        /// <see cref='ConfigurationGui.AiconForm'/> class used in the ProcessManagerGui library
        /// </summary>
        private AiconForm mpAiconForm;

        /// <summary>
        /// <see cref='ConfigurationGui.UserParametersManager'/> class used in the ProcessManagerGui library
        /// </summary>
        private UserParametersManager mpParametersManager;

        /// <summary>
        /// <see cref='ConfigurationGui.UserStringManager'/> class used in the ProcessManagerGui library
        /// </summary>
        private UserStringManager mpStringManager;

        /// <summary>
        /// <see cref='ConfigurationGui.UserSelectionManager'/> class used in the ProcessManagerGui library
        /// </summary>
        private UserSelectionManager mpSelectionManager;

        /// <summary>
        /// <see cref='ConfigurationGui.ViewTextureForm'/> class used in the ProcessManagerGui library
        /// </summary>
        private ViewTextureForm mpViewTextureForm;

        /// <summary>
        /// Acquisition process graphical interface manager
        /// </summary>
        private ProcessGui.AcquisitionGuiBase mpAcquisitionGui;

        /// <summary>
        /// Image Processing process graphical interface manager
        /// </summary>
        private ProcessGui.ImageProcessingGuiBase mpImageProcessingGui;

        /// <summary>
        /// Positioning process graphical interface manager
        /// </summary>
        private ProcessGui.PositioningGuiBase mpPositioningGui;

        /// <summary>
        /// Curve Reconstruction process graphical interface manager
        /// </summary>
        private ProcessGui.CurveReconstructionGuiBase mpCurveReconstructionGui;

        /// <summary>
        /// Surface Reconstruction process graphical interface manager
        /// </summary>
        private ProcessGui.SurfaceReconstructionGuiBase mpSurfaceReconstructionGui;

        /// <summary>
        /// Sensor Parameters graphical interface manager
        /// </summary>
        private ProcessGui.SensorParametersGuiBase mpSensorParametersGui;

        /// <summary>
        /// Type of the sensor currently selected
        /// </summary>
        private string mpSensorType;

        /// <summary>
        /// The pose of the postioner
        /// </summary>
        private unsafe Pose3d* mpPose;

        /// <summary>
        /// The volume bounding box
        /// </summary>
        private unsafe BoundingBox3d* mpVolumeBoundingBox;

        /// <summary>
        /// Event: Quit Requested
        /// </summary>
        public event QuitRequestedDelegate QuitRequested;

        /// <summary>
        /// Fire the QuitRequested event
        /// </summary>
        protected void raise_QuitRequested()
        {
            // Copying the delegate to a local before the null test keeps one snapshot of the
            // subscriber list. If another thread removes the last handler between the test and the
            // call, the call still uses the non-null copy and does not throw a
            // NullReferenceException. With no subscribers, nothing is raised. The same pattern is
            // used in every raise_ method below and should be kept when adding new ones.
            QuitRequestedDelegate handler = QuitRequested;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Event: Quit Completed
        /// </summary>
        public event QuitCompletedDelegate QuitCompleted;

        /// <summary>
        /// Fire the QuitCompleted event
        /// </summary>
        protected void raise_QuitCompleted(uint value0)
        {
            // Local snapshot of the subscribers for the same reason as in raise_QuitRequested. The
            // uint argument is passed to every handler unchanged.
            QuitCompletedDelegate handler = QuitCompleted;
            if (handler != null)
            {
                handler(value0);
            }
        }

        /// <summary>
        /// Event: Reset Requested
        /// </summary>
        public event ResetRequestedDelegate ResetRequested;

        /// <summary>
        /// Fire the ResetRequested event
        /// </summary>
        protected void raise_ResetRequested()
        {
            // Local snapshot of the subscribers so a concurrent unsubscribe cannot turn the
            // invocation into a null call.
            ResetRequestedDelegate handler = ResetRequested;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Event: Reset Completed
        /// </summary>
        public event ResetCompletedDelegate ResetCompleted;

        /// <summary>
        /// Fire the ResetCompleted event
        /// </summary>
        protected void raise_ResetCompleted(uint value0)
        {
            // Local snapshot of the subscribers. The uint argument goes to handlers as is.
            ResetCompletedDelegate handler = ResetCompleted;
            if (handler != null)
            {
                handler(value0);
            }
        }

        /// <summary>
        /// Event: Step Requested
        /// </summary>
        public event StepRequestedDelegate StepRequested;
        
        /// <summary>
        /// Fires the StepRequested event. Handlers run synchronously on the calling thread, so this
        /// returns only after every subscriber has finished.
        /// </summary>
        protected void raise_StepRequested()
        {
            // Local snapshot of the subscribers so a concurrent unsubscribe cannot make the
            // invocation throw.
            StepRequestedDelegate handler = StepRequested;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Event: Step Completed
        /// </summary>
        public event StepCompletedDelegate StepCompleted;
        
        /// <summary>
        /// Fires the StepCompleted event with the given value. Handlers run synchronously, one
        /// after another, on the calling thread.
        /// </summary>
        protected void raise_StepCompleted(uint value0)
        {
            // Local snapshot of the subscribers, as in the other raise_ methods.
            StepCompletedDelegate handler = StepCompleted;
            if (handler != null)
            {
                handler(value0);
            }
        }

        /// <summary>
        /// Event: Start Requested
        /// </summary>
        public event StartRequestedDelegate StartRequested;
        
        /// <summary>
        /// Fires the StartRequested event. It does nothing when nobody has subscribed.
        /// </summary>
        protected void raise_StartRequested()
        {
            // Local snapshot of the subscribers so a concurrent unsubscribe cannot make the
            // invocation throw.
            StartRequestedDelegate handler = StartRequested;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Event: Start Completed
        /// </summary>
        public event StartCompletedDelegate StartCompleted;
        
        /// <summary>
        /// Fires the StartCompleted event with the given value. Handlers run synchronously on the
        /// calling thread.
        /// </summary>
        protected void raise_StartCompleted(uint value0)
        {
            // Local snapshot of the subscribers, as in the other raise_ methods.
            StartCompletedDelegate handler = StartCompleted;
            if (handler != null)
            {
                handler(value0);
            }
        }

        /// <summary>
        /// Event: Internal Start Requested
        /// </summary>
        public event InternalStartRequestedDelegate InternalStartRequested;
        
        /// <summary>
        /// Fires the InternalStartRequested event. It is kept separate from StartRequested so
        /// subscribers can tell the two kinds of start apart.
        /// </summary>
        protected void raise_InternalStartRequested()
        {
            // Local snapshot of the subscribers so a concurrent unsubscribe cannot make the
            // invocation throw.
            InternalStartRequestedDelegate handler = InternalStartRequested;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Event: Internal Start Completed
        /// </summary>
        public event InternalStartCompletedDelegate InternalStartCompleted;
        
        /// <summary>
        /// Fires the InternalStartCompleted event with the given value.
        /// </summary>
        protected void raise_InternalStartCompleted(uint value0)
        {
            // Local snapshot of the subscribers, as in the other raise_ methods.
            InternalStartCompletedDelegate handler = InternalStartCompleted;
            if (handler != null)
            {
                handler(value0);
            }
        }

        /// <summary>
        /// Event: Stop Requested
        /// </summary>
        public event StopRequestedDelegate StopRequested;
        
        /// <summary>
        /// Fires the StopRequested event. It does nothing when nobody has subscribed.
        /// </summary>
        protected void raise_StopRequested()
        {
            // Local snapshot of the subscribers so a concurrent unsubscribe cannot make the
            // invocation throw.
            StopRequestedDelegate handler = StopRequested;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Event: Stop Completed
        /// </summary>
        public event StopCompletedDelegate StopCompleted;
        
        /// <summary>
        /// Fires the StopCompleted event with the given value. Handlers run synchronously on the
        /// calling thread.
        /// </summary>
        protected void raise_StopCompleted(uint value0)
        {
            // Local snapshot of the subscribers, as in the other raise_ methods.
            StopCompletedDelegate handler = StopCompleted;
            if (handler != null)
            {
                handler(value0);
            }
        }

        /// <summary>
        /// Event: Internal Stop Requested
        /// </summary>
        public event InternalStopRequestedDelegate InternalStopRequested;
        
        /// <summary>
        /// Fires the InternalStopRequested event. It is kept separate from StopRequested so
        /// subscribers can tell the two kinds of stop apart.
        /// </summary>
        protected void raise_InternalStopRequested()
        {
            // Local snapshot of the subscribers so a concurrent unsubscribe cannot make the
            // invocation throw.
            InternalStopRequestedDelegate handler = InternalStopRequested;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Event: Internal Stop Completed
        /// </summary>
        public event InternalStopCompletedDelegate InternalStopCompleted;
        
        /// <summary>
        /// Fires the InternalStopCompleted event with the given value.
        /// </summary>
        protected void raise_InternalStopCompleted(uint value0)
        {
            // Local snapshot of the subscribers, as in the other raise_ methods.
            InternalStopCompletedDelegate handler = InternalStopCompleted;
            if (handler != null)
            {
                handler(value0);
            }
        }

        /// <summary>
        /// Event: Halt Requested
        /// </summary>
        public event HaltRequestedDelegate HaltRequested;
        
        /// <summary>
        /// Fires the HaltRequested event. It does nothing when nobody has subscribed.
        /// </summary>
        protected void raise_HaltRequested()
        {
            // Local snapshot of the subscribers so a concurrent unsubscribe cannot make the
            // invocation throw.
            HaltRequestedDelegate handler = HaltRequested;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Event: Halt Completed
        /// </summary>
        public event HaltCompletedDelegate HaltCompleted;
        
        /// <summary>
        /// Fires the HaltCompleted event with the given value. Handlers run synchronously on the
        /// calling thread.
        /// </summary>
        protected void raise_HaltCompleted(uint value0)
        {
            // Local snapshot of the subscribers, as in the other raise_ methods.
            HaltCompletedDelegate handler = HaltCompleted;
            if (handler != null)
            {
                handler(value0);
            }
        }

        /// <summary>
        /// Event: Suspend Requested
        /// </summary>
        public event SuspendRequestedDelegate SuspendRequested;
        
        /// <summary>
        /// Fires the SuspendRequested event. It does nothing when nobody has subscribed.
        /// </summary>
        protected void raise_SuspendRequested()
        {
            // Local snapshot of the subscribers so a concurrent unsubscribe cannot make the
            // invocation throw.
            SuspendRequestedDelegate handler = SuspendRequested;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Event: Suspend Completed
        /// </summary>
        public event SuspendCompletedDelegate SuspendCompleted;
        
        /// <summary>
        /// Fires the SuspendCompleted event. Unlike the other completion events it carries no
        /// value, so its delegate type takes no arguments.
        /// </summary>
        protected void raise_SuspendCompleted()
        {
            // Local snapshot of the subscribers, as in the other raise_ methods.
            SuspendCompletedDelegate handler = SuspendCompleted;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Event: Resume Requested
        /// </summary>
        private ResumeRequestedDelegate mResumeRequestedHandlers;

        /// <summary>
        /// Event: Resume Completed
        /// </summary>
        private ResumeCompletedDelegate mResumeCompletedHandlers;

        /// <summary>
        /// Event: Exception Caught
        /// </summary>
        private ExceptionCaughtDelegate mExceptionCaughtHandlers;

        /// <summary>
        /// Event: Sensor Plugged
        /// </summary>
        private SensorPluggedDelegate mSensorPluggedHandlers;

        /// <summary>
        /// Event: Sensor Unplugged
        /// </summary>
        private SensorUnpluggedDelegate mSensorUnpluggedHandlers;

        /// <summary>
        /// Event: Acquisition Data Ready
        /// </summary>
        private AcquisitionDataReadyDelegate mAcquisitionDataReadyHandlers;

        /// <summary>
        /// Event: AICON Data Ready
        /// </summary>
        private AiconDataReadyDelegate mAiconDataReadyHandlers;

        /// <summary>
        /// Event: Scan Data Ready
        /// </summary>
        private ScanDataReadyDelegate mScanDataReadyHandlers;

        /// <summary>
        /// Event: Acquisition Preview Started
        /// </summary>
         private AcquisitionPreviewStartedDelegate mAcquisitionPreviewStartedHandlers;

        /// <summary>
        /// Event: Acquisition Preview Stopped
        /// </summary>
        private AcquisitionPreviewStoppedDelegate mAcquisitionPreviewStoppedHandlers;

        /// <summary>
        /// Event: Scan Changed
        /// </summary>
        private ScanChangedDelegate mScanChangedHandlers;

        /// <summary>
        /// Event: Process Mode Changed
        /// </summary>
        private ProcessModeChangedDelegate mProcessModeChangedHandlers;

        /// <summary>
        /// Event: Scan Invalid
        /// </summary>
        private ScanInvalidDelegate mScanInvalidHandlers;

        /// <summary>
        /// Event: Parameters Changed
        /// </summary>
        private ParametersChangedDelegate mParametersChangedHandlers;

        /// <summary>
        /// Event: Virtualization Change Completed
        /// </summary>
        private VirtualizationChangeCompletedDelegate mVirtualizationChangeCompletedHandlers;

        /// <summary>
        /// Event: Sensor Configuration Form Opened
        /// </summary>
        private SensorConfigurationFormOpenedDelegate mSensorConfigurationFormOpenedHandlers;

        /// <summary>
        /// Event: Sensor Configuration Form Closed
        /// </summary>
        private SensorConfigurationFormClosedDelegate mSensorConfigurationFormClosedHandlers;
        /// <summary>
        /// Event: Sensor Calibration Form Opened
        /// </summary>
        private SensorCalibrationFormOpenedDelegate mSensorCalibrationFormOpenedHandlers;
        /// <summary>
        /// Event: Sensor Calibration Form Closed
        /// </summary>
        private SensorCalibrationFormClosedDelegate mSensorCalibrationFormClosedHandlers;

        /// <summary>
        /// Event: AICON Pattern Form Opened
        /// </summary>
        private AiconFormOpenedDelegate mAiconFormOpenedHandlers;

        /// <summary>
        /// Event: AICON Pattern Form Closed
        /// </summary>
        private AiconFormClosedDelegate mAiconFormClosedHandlers;

        /// <summary>
        /// Event: View Texture Form Opened
        /// </summary>
        private ViewTextureFormOpenedDelegate mViewTextureFormOpenedHandlers;

        /// <summary>
        /// Event: View Texture Form Closed
        /// </summary>
        private ViewTextureFormClosedDelegate mViewTextureFormClosedHandlers;

        /// <summary>
        /// Event: GUI State Changed
        /// </summary>
        private GuiStateChangedDelegate mGuiStateChangedHandlers;

        /// <summary>
        /// Event: Update Requested Rejected
        /// </summary>
        private UpdateRequestedDelegate mUpdateRequestedHandlers;

        /// <summary>
        /// Event: Rigid Body Creation Stopped
        /// </summary>
        private RigidBodyCreationStoppedDelegate mRigidBodyCreationStoppedEventHandlers;

        /// <summary>
        /// Event: Out of memory
        /// </summary>
        private OutOfMemoryDelegate mOutOfMemoryHandlers;

        /// <summary>
        /// Event: AICON Start Requested
        /// </summary>
        private AiconStartRequestedDelegate mAiconStartRequestedHandlers;

        /// <summary>
        /// Event: Aicon Start Completed
        /// </summary>
        private AiconStartCompletedDelegate mAiconStartCompletedHandlers;

        /// <summary>
        /// Event: Aicon Stop Requested
        /// </summary>
        private AiconStopRequestedDelegate mAiconStopRequestedHandlers;

        /// <summary>
        /// Event: AICON Stop Completed
        /// </summary>
        private AiconStopCompletedDelegate mAiconStopCompletedHandlers;
    }
}
