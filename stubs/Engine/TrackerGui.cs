// Stand-in for the optical tracker (its manager, c-track manager, probing and tracking managers, hand probes, tips and calibrations) and the bridge functions TrackerGui calls on them: plain stand-ins that hold the state the GUI gives them and report it back through the callbacks the GUI attaches.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Engine;

/// <summary>The tracker as a whole: the c-track manager, the probing manager and the tracking manager.</summary>
public unsafe partial struct TrackerManager
{
    public IntPtr mHandle;
    public CTrackManager* pCTrackManager;
    public ProbingManager* pProbingManager;
    public TrackingManager* pTrackingManager;

    public partial class State
    {
        public bool mLocalServerMonitoring = true;
        public string mpServerIpAddress = "127.0.0.1";
        public TrackerConfiguration* mpConfiguration = Native.New<TrackerConfiguration>(new TrackerConfiguration.State());
        public ProbingConfiguration* mpProbingConfiguration = Native.New<ProbingConfiguration>(new ProbingConfiguration.State());
        public string mpSensorKey = "";
    }

    /// <summary>A tracker with its three managers, as the controller hands it to the GUI.</summary>
    public static TrackerManager* New()
    {
        TrackerManager* lpManager = Native.New<TrackerManager>(new State());
        lpManager->pCTrackManager = CTrackManager.New();
        lpManager->pProbingManager = ProbingManager.New();
        lpManager->pTrackingManager = Native.New<TrackingManager>(new TrackingManager.State());
        return lpManager;
    }

    public static State Of(TrackerManager* ppManager)
    {
        return Native.Of<State>(ppManager);
    }
}

/// <summary>Callbacks a manager holds by name; the engine calls them with a 32-bit value.</summary>
public unsafe partial class NativeCallbacks
{
    public Dictionary<string, IntPtr> mpCallbacks = new Dictionary<string, IntPtr>();

    public void Attach(string ppName, void* ppCallback)
    {
        mpCallbacks[ppName] = (IntPtr)ppCallback;
    }

    /// <summary>Calls the callback attached under this name, if any.</summary>
    public void Notify(string ppName, uint pData = 0)
    {
        IntPtr lpCallback;
        if (mpCallbacks.TryGetValue(ppName, out lpCallback) && lpCallback != IntPtr.Zero)
        {
            UnmanagedCallback.Notify((UnmanagedCallback*)lpCallback, pData);
        }
    }
}

public unsafe partial struct UnmanagedCallback
{
    /// <summary>The engine calling back: hands the value to the delegate the callback object keeps.</summary>
    public static void Notify(UnmanagedCallback* ppCallback, uint pData)
    {
        Delegate lpDelegate = Native.State<Delegate>(ppCallback->mHandle);
        if (lpDelegate != null)
        {
            lpDelegate.DynamicInvoke(pData);
        }
    }
}

/// <summary>The engine's callback object as the calibrations take it.</summary>
public unsafe partial struct CallbackBase
{
    public IntPtr mHandle;
}

/// <summary>The tracker's general settings.</summary>
public unsafe partial struct TrackerConfiguration
{
    public IntPtr mHandle;

    public partial class State
    {
        public bool mVolumeChangeAllowed;
        public bool mInaccurateAllowed;
        public uint mDaysCalibrationValid = 30;
        public string mpSensorId = "";
        public int mSaveCount;
    }
}

/// <summary>The probing settings.</summary>
public unsafe partial struct ProbingConfiguration
{
    public IntPtr mHandle;

    public partial class State
    {
        public double mProbingThreshold = 1.0;
    }
}

/// <summary>The licences of a tracker topology.</summary>
public partial struct TopologyParameters
{
    public int LicenseTracking;
    public int LicenseModelTracking;
}

/// <summary>The parameter set the tracker has opened.</summary>
public unsafe partial struct ParameterSet
{
    public IntPtr mHandle;
    public TopologyParameters* pTopologyParameters;
    public TrackingSequence* pTrackingSequence;
}

/// <summary>The c-track (the optical tracker itself): its state, reference detection and images.</summary>
public unsafe partial struct CTrackManager
{
    public IntPtr mHandle;
    public InternalSensorCalibration* pSensorCalibration;
    public ParameterSet* pOpenedParameterSet;
    public NotOperatingCause.Cause mNotOperatingCause;

    public partial struct OperatingMode
    {
        public enum Mode { Disconnected = 0, Connecting, NoSensor, WrongSensor, NotOperating, Tracking, Standby, Calibration, Image, MECO }
    }

    public partial struct SensorType
    {
        public enum Type { UNKNOWN = 0, CTRACK_380, CTRACK_780, CTRACK_1280 }
    }

    public partial struct NotOperatingCause
    {
        public enum Cause
        {
            NONE = 0, FAN_FLOW_INSUFFICIENT, VIDEO_FAILURE, SENSOR_INITIALISATION_FAILED, ANALYSIS, SENSOR_OBSOLETE,
            MUST_CALIB_TEMPERATURE_INCREASING, MUST_CALIB_TEMPERATURE_DECREASING, TEMPERATURE_TOO_HIGH, TEMPERATURE_TOO_LOW,
            TEMPERATURE_INITIALIZATION, TEMPERATURE_NOT_STABLE, SENSOR_OBSOLETE_WILL_BE_OBSOLETE, MUST_CALIBRATE,
            SINGLE_PROBE_DETECT_BAD, SINGLE_PROBE_DETECT_POOR
        }
    }

    public partial struct StandbyCause
    {
        public enum Cause
        {
            NONE = 0, ANALYSIS, TEMPERATURE_INITIALIZATION, ANALYZING_TEMPERATURE_CHANGE, MUST_CALIB_TEMPERATURE_INCREASING,
            MUST_CALIB_TEMPERATURE_DECREASING, SENSOR_WILL_BE_OBSOLETE
        }
    }

    public partial struct ReferenceDetectionStatus
    {
        public enum Status
        {
            NotConnected = 0, TrackerNotFound, TrackerNotReady, TooOverexposed, NotDetected, DetectedInsideOutOfMeasurementVolume,
            DetectedOutsideCalibrationVolume, DetectedInsideCalibrationVolumeLowOrLargeTargets, NotDetectedTooManyTargets, Detected
        }
    }

    /// <summary>Which camera images the tracker sends (the view combo box's order: camera 0, camera 1, both).</summary>
    public partial struct ViewImageMode
    {
        public enum Mode { Disable = 0, Camera0 = 1, Camera1 = 2, Both = 3, BW_MODE = Camera0, BW_MODE_HIGHLIGHTED = Camera1, RAINBOW_MODE = Both }
    }

    public partial class State
    {
        public NativeCallbacks mpCallbacks = new NativeCallbacks();
        public bool mConnected = true;
        public OperatingMode.Mode mOperatingMode = OperatingMode.Mode.Tracking;
        public SensorType.Type mSensorType = SensorType.Type.CTRACK_780;
        public StandbyCause.Cause mStandbyCause;
        public int mRemainingWarmingTime;
        public string mpSensorId = "";
        public bool mDiagnosticMode;
        public bool mCalibrationStarted;
        public ReferencingMode.Mode mReferencingMode = ReferencingMode.Mode.Static;
        public ReferenceDetectionStatus.Status mReferenceDetectionStatus = ReferenceDetectionStatus.Status.NotDetected;
        public double mFailureRatio;
        public string mpReferenceTemplateName = "";
        public uint mReferenceTemplatesCount;
        public uint mReferenceCount;
        public bool mReferenceTemplateSeen;
        public ViewImageMode.Mode mViewImageMode;
        public CImage*[] mpImages = new CImage*[2];
        public Scan* mpScan;
        public List<int> mpObservedCodedFeatures = new List<int>();
        public DateTime mLastCalibrationDate = DateTime.Now.Date;
        public double mCalibrationVolume;
        public string mpDiagnosticArchivePath;
        public float[] mpViewPoint = { 0, 0, 1000, 0, 0, 0, 0, 1, 0 };
    }

    public static CTrackManager* New()
    {
        CTrackManager* lpManager = Native.New<CTrackManager>(new State());
        lpManager->pSensorCalibration = Native.New<InternalSensorCalibration>(new InternalSensorCalibration.State());
        lpManager->pOpenedParameterSet = Native.New<ParameterSet>(null);
        lpManager->pOpenedParameterSet->pTopologyParameters = (TopologyParameters*)Marshal.AllocHGlobal(sizeof(TopologyParameters));
        *lpManager->pOpenedParameterSet->pTopologyParameters = default(TopologyParameters);
        return lpManager;
    }

    public static State Of(CTrackManager* ppManager)
    {
        return Native.Of<State>(ppManager);
    }

    public ViewImageMode.Mode GetViewImageMode()
    {
        return Native.State<State>(mHandle).mViewImageMode;
    }
}

/// <summary>A camera image of the tracker: 8-bit grey pixels.</summary>
public unsafe partial struct CImage
{
    public IntPtr mHandle;
    public int mWidth;
    public int mHeight;
    public byte* mpPixels;

    public static CImage* New(int pWidth, int pHeight)
    {
        CImage* lpImage = Native.New<CImage>(null);
        lpImage->mWidth = pWidth;
        lpImage->mHeight = pHeight;
        lpImage->mpPixels = (byte*)Marshal.AllocHGlobal(pWidth * pHeight);
        return lpImage;
    }
}

/// <summary>How the tracker references the measured object.</summary>
public partial struct ReferencingMode
{
    public enum Mode
    {
        None = 0, Static, Tracking, SpecialTracking, Manual, Object, Dynamic, Sensor, SensorDynamic, Base, Clamping, Probing,
        Scanner, Target, Targets, Tracker, STATIC_MODE, DYNAMIC_MODE, SENSOR_MODE
    }
}

/// <summary>The hand probe.</summary>
public unsafe partial struct Probe
{
    public IntPtr mHandle;

    public partial struct BatteryLevel
    {
        public enum Type { BATTERY_LEVEL_0 = 0, BATTERY_LEVEL_1, BATTERY_LEVEL_2, BATTERY_LEVEL_3, BATTERY_LEVEL_4, BATTERY_UNAVAILABLE }
    }

    public partial class State
    {
        public int mIndex;
        public uint mSerialNumber;
        public BatteryLevel.Type mBatteryLevel = BatteryLevel.Type.BATTERY_LEVEL_4;
    }
}

/// <summary>A probe tip: its name, diameter, shape and calibration.</summary>
public unsafe partial struct ProbeTip
{
    public IntPtr mHandle;

    public partial class State
    {
        public string mpName;
        public float mDiameter;
        public bool mBended;
        public bool mCalibrated;
        public DateTime mCalibrationDate;
        public double mMad;
    }

    public static State Of(ProbeTip* ppTip)
    {
        return Native.Of<State>(ppTip);
    }
}

/// <summary>The probe tips, as the probing manager counts them.</summary>
public partial struct TipArray
{
    public int Size;
}

namespace TrackerManagerCS
{
    /// <summary>The serial number of the connected probe's sensor.</summary>
    public unsafe partial struct SerialNumberState
    {
        public IntPtr mHandle;

        public uint GetSensorSerialNumber()
        {
            return Native.State<Probe.State>(mHandle).mSerialNumber;
        }
    }

    /// <summary>The connection to the active probe.</summary>
    public unsafe partial struct ProbeConnectionState
    {
        public IntPtr mHandle;
        public SerialNumberState mSerialNumberState;

        public SerialNumberState* GetSerialNumberState()
        {
            fixed (SerialNumberState* lpState = &mSerialNumberState)
            {
                return lpState;
            }
        }
    }
}

/// <summary>The probing manager: the probe, its tips, probing modes, rigid-body creation and the probe calibration.</summary>
public unsafe partial struct ProbingManager
{
    public IntPtr mHandle;
    public ProbeTip* mpActiveTip;
    public Probe* mpActiveProbe;
    public InternalProbeCalibration* pProbeCalibration;
    public TipArray mTipArray;
    public TrackerManagerCS.ProbeConnectionState* mpActiveProbeConnectionState;

    public partial struct ProbeStatus
    {
        public enum Status
        {
            NotConnected = 0, ServerInSearch, DeviceInSearch, WrongNbOfDevices, Associating, NoProbe, ProbeNewer, ProbeOlder,
            InvalidDeserialization, ActivationInProgress, ProbeActivated
        }
    }

    public partial struct ProbingMode
    {
        public enum Mode { NoProbing = 0, Targeting, Scanning, DetectMessage, DetectModel }
    }

    public partial struct ProbeDetectionStatus
    {
        public enum Status
        {
            NotOperating = 0, ProbeMovedSlowly, ProbeMovedFast, DetectModelMeasurementBad, DetectModelMeasurementPoor,
            ProbeDetectedUnstableSystem, ProbeNotDefined, ProbeNotDefinedLookingForProbe, ProbeNotDefinedProbeApparentlyMoving,
            ProbeDetectionSystemUnstable, ProbeNotDefinedToManyTargetsToDefineProbe, ProbeDefinedProbeIsMovingToMeasuringArea,
            ProbeDefinedProbeOutsideMeasuringArea, ProbeDefinedProbeInsideMeasuringAreaOutSideCalibration,
            ProbeDefinedProbeApparentlyMovingCloseToMeasuringVolume, ProbeDefinedProbeInsideMeasuringArea
        }
    }

    public partial class State
    {
        public ProbingManager* mpThis;
        public NativeCallbacks mpCallbacks = new NativeCallbacks();
        public List<IntPtr> mpTips = new List<IntPtr>();
        public int mActiveTipIndex = -1;
        public ProbeStatus.Status mProbeStatus = ProbeStatus.Status.NotConnected;
        public ProbingMode.Mode mProbingMode;
        public ProbeDetectionStatus.Status mDetectionStatus = ProbeDetectionStatus.Status.NotOperating;
        public int mProbingMethodsAvailable = 2;
        public bool mAvailableForProbing = true;
        public bool mProbeCalibrationStarted;
        public float* mpPosition = NewVector();
        public float* mpDirection = NewVector();
        public float* mpMeasurePosition = NewVector();
        public bool mMeasureValidity;
        public List<int> mpRigidBodyAnchors = new List<int>();
        public List<Selection> mpSelections = new List<Selection>();
        public bool mRigidBodyAnchorReversed;
        public List<Positioning3dFeatureType.Type> mpFeatureTypes = new List<Positioning3dFeatureType.Type>();

        /// <summary>Keeps the manager's fields (active tip, tip count) in step with the tip list.</summary>
        public void Refresh()
        {
            mpThis->mTipArray.Size = mpTips.Count;
            mpThis->mpActiveTip = (mActiveTipIndex >= 0 && mActiveTipIndex < mpTips.Count) ? (ProbeTip*)mpTips[mActiveTipIndex] : null;
        }
    }

    /// <summary>A selection made in the 3D view for rigid-body creation.</summary>
    public partial class Selection
    {
        public System.Drawing.PointF[] mpPoints;
        public float mWidth, mHeight, mCenterX, mCenterY;
        public bool mToggle, mRemove;
    }

    internal static float* NewVector()
    {
        float* lpVector = (float*)Marshal.AllocHGlobal(3 * sizeof(float));
        lpVector[0] = lpVector[1] = lpVector[2] = 0;
        return lpVector;
    }

    public static ProbingManager* New()
    {
        State lpState = new State();
        ProbingManager* lpManager = Native.New<ProbingManager>(lpState);
        lpState.mpThis = lpManager;
        lpManager->pProbeCalibration = Native.New<InternalProbeCalibration>(new InternalProbeCalibration.State());
        return lpManager;
    }

    public static State Of(ProbingManager* ppManager)
    {
        return Native.Of<State>(ppManager);
    }

    /// <summary>Connects a probe: it becomes the active probe, activated.</summary>
    public static Probe* ConnectProbe(ProbingManager* ppManager, uint pSerialNumber)
    {
        Probe.State lpProbeState = new Probe.State();
        lpProbeState.mSerialNumber = pSerialNumber;
        ppManager->mpActiveProbe = Native.New<Probe>(lpProbeState);
        ppManager->mpActiveProbeConnectionState = Native.New<TrackerManagerCS.ProbeConnectionState>(null);
        ppManager->mpActiveProbeConnectionState->mSerialNumberState.mHandle = ppManager->mpActiveProbe->mHandle;
        Of(ppManager).mProbeStatus = ProbeStatus.Status.ProbeActivated;
        return ppManager->mpActiveProbe;
    }

    public int GetNumberOfProbingMethodAvailables()
    {
        return Native.State<State>(mHandle).mProbingMethodsAvailable;
    }

    public TrackerManagerCS.ProbeConnectionState* GetActiveProbeConnectionState()
    {
        return mpActiveProbeConnectionState;
    }
}

/// <summary>The tracking manager: trigger and sampling settings and the running tracking sequence.</summary>
public unsafe partial struct TrackingManager
{
    public IntPtr mHandle;

    public partial class State
    {
        public NativeCallbacks mpCallbacks = new NativeCallbacks();
        public TriggerType.Type mTriggerType = TriggerType.Type.MASTER;
        public TriggerPolarityType.Type mTriggerPolarityType = TriggerPolarityType.Type.HIGH;
        public double mAcquisitionRate = 30.0;
        public int mSamplingFactor;
        public int mFilterSize;
        public bool mLimitSequenceLength;
        public int mMaximumSequenceLength = 30;
        public bool mStopAfterMaximumSequenceLengthReached;
        public bool mTrigInSupported = true;
        public bool mTrigOutSupported = true;
        public bool mSampledTrigOutSupported = true;
        public bool mPolaritySupported = true;
        public bool mSampleOnMasterSupported = true;
        public bool mSampleOnSlaveSupported = true;
        public bool mFilterOnMasterSupported = true;
        public bool mFilterOnSlaveSupported = true;
        public bool mTrackingStarted;
        public bool mCanResetTrackingSequence = true;
        public uint mSelectedTime;
        public string mpLatestReport;
    }

    public static State Of(TrackingManager* ppManager)
    {
        return Native.Of<State>(ppManager);
    }
}

/// <summary>Trigger source of the tracker: its own clock (master, free run) or an outside signal (slave).</summary>
public partial struct TriggerType
{
    public enum Type { MASTER = 0, SLAVE = 1, Master = MASTER, Slave = SLAVE, TRIGGER_TYPE__FREE_RUN = MASTER, TRIGGER_TYPE__SLAVE = SLAVE, TriggerType_Off = MASTER }
}

public partial struct TriggerPolarityType
{
    public enum Type { HIGH = 0, LOW = 1, High = HIGH, Low = LOW, TriggerPolarityType_Positive = HIGH }
}

/// <summary>Limits of the tracking parameters.</summary>
public static partial class TrackingParameters
{
    public const int mFilterSizeMinimum = 0;
    public const int mFilterSizeMaximum = 30;
    public const int mSubSamplingFactorMinimum = -30;
    public const int mSubSamplingFactorMaximum = 4;
}

public static unsafe partial class TrackingManagerAttributes
{
    private static int* spLimits = NewLimits();

    private static int* NewLimits()
    {
        int* lpLimits = (int*)Marshal.AllocHGlobal(4 * sizeof(int));
        lpLimits[0] = TrackingParameters.mFilterSizeMinimum;
        lpLimits[1] = TrackingParameters.mFilterSizeMaximum;
        lpLimits[2] = TrackingParameters.mSubSamplingFactorMinimum;
        lpLimits[3] = TrackingParameters.mSubSamplingFactorMaximum;
        return lpLimits;
    }

    public static int* FilterSizeMinimum_Get() { return spLimits; }
    public static int* FilterSizeMaximum_Get() { return spLimits + 1; }
    public static int* SamplingFactorMinimum_Get() { return spLimits + 2; }
    public static int* SamplingFactorMaximum_Get() { return spLimits + 3; }
}

/// <summary>Kinds of positioning targets.</summary>
public partial struct Positioning3dFeatureType
{
    public enum Type
    {
        RegularSphere = 0, BlackContourSphere, BlackContourSphereLightAdhesive, BlackContourSphereMagnetic,
        HighReflectivitySphereLightAdhesive, HighReflectivitySphereMagnetic, HandyProbeSwivel, HandyProbeFixedToolCenterPoint,
        HandyProbeSwivelToolCenterPoint, HandyProbeFixedFingerAboveSphere, HandyProbeSwivelFingerAboveSphere, BundleAdjustmentFeatures
    }
}

/// <summary>Kinds of coded targets.</summary>
public partial struct CodedFeatureType
{
    public enum Type { CDT7_6mm = 0, CDT7_8mm }
}

namespace cts
{
    /// <summary>States of the tracker calibration (several spellings of one state machine).</summary>
    public partial struct PublicSensorCalib
    {
        public enum State
        {
            StateInitializing = 0, StateRunning, StateReceivingData, StateComputing, StateFinished, StateFailed,
            StateAccepted, StateCanceled, StateError,
            NotStarted = StateInitializing, Running = StateRunning, Suspended = StateReceivingData,
            ComputedResult = StateComputing, Success = StateFinished, Fail = StateFailed, Saved = StateAccepted,
            Unknown = StateError, COLLECT_DATA = StateRunning, STATE_CALIB = StateRunning
        }
    }
}

/// <summary>Progress of the tracker calibration's data collection.</summary>
public partial struct CollectDataRun
{
    public float mPercentComplete;
}

/// <summary>The tracker calibration run with the scale bar.</summary>
public unsafe partial struct InternalSensorCalibration
{
    public IntPtr mHandle;

    public partial class State
    {
        public NativeCallbacks mpCallbacks = new NativeCallbacks();
        public cts.PublicSensorCalib.State mState;
        public float mPercentComplete;
        public uint mScaleBarOrientation;
        public string mpErrorMessage = "";
        public IntPtr mpErrorBuffer;
        public float* mpHelperBoxCenter = ProbingManager.NewVector();

        /// <summary>Moves to a state and reports it through the status callback.</summary>
        public void SetState(cts.PublicSensorCalib.State pState)
        {
            if (mState != pState)
            {
                mState = pState;
                mpCallbacks.Notify("Status");
            }
        }

        /// <summary>Reports the collection progress and the scale-bar orientation asked of the operator.</summary>
        public void SetProgress(float pPercentComplete, uint pScaleBarOrientation)
        {
            mPercentComplete = pPercentComplete;
            mScaleBarOrientation = pScaleBarOrientation;
            mpCallbacks.Notify("Progress");
        }

        public void ReportError(string ppMessage)
        {
            mpErrorMessage = ppMessage;
            mpCallbacks.Notify("Error");
        }
    }

    public static State Of(InternalSensorCalibration* ppCalibration)
    {
        return Native.Of<State>(ppCalibration);
    }

    private State Get()
    {
        return Native.State<State>(mHandle);
    }

    public cts.PublicSensorCalib.State GetState() { return Get().mState; }
    public cts.PublicSensorCalib.State GetTrackerState() { return Get().mState; }
    public bool CanStart() { return Get().mState == cts.PublicSensorCalib.State.StateInitializing; }
    public uint GetScaleBarOrientation() { return Get().mScaleBarOrientation; }
    public float* GetHelperBoxCenter() { return Get().mpHelperBoxCenter; }

    public CollectDataRun GetCollectDataRun()
    {
        CollectDataRun lRun;
        lRun.mPercentComplete = Get().mPercentComplete;
        return lRun;
    }

    public sbyte* GetErrorMessage()
    {
        State lpState = Get();
        Marshal.FreeHGlobal(lpState.mpErrorBuffer);
        lpState.mpErrorBuffer = Marshal.StringToHGlobalAnsi(lpState.mpErrorMessage);
        return (sbyte*)lpState.mpErrorBuffer;
    }

    public void Start() { Get().SetState(cts.PublicSensorCalib.State.StateRunning); }
    public void Suspend() { Get().SetState(cts.PublicSensorCalib.State.StateReceivingData); }
    public void Resume() { Get().SetState(cts.PublicSensorCalib.State.StateRunning); }
    public void Reset() { Get().SetState(cts.PublicSensorCalib.State.StateInitializing); }
    /// <summary>Cancelled by the GUI, which tears its side down itself: nothing is reported back.</summary>
    public void Cancel() { Get().mState = cts.PublicSensorCalib.State.StateCanceled; }
    public void Accept() { Get().SetState(cts.PublicSensorCalib.State.StateAccepted); }

    public void AttachStatusCallback(CallbackBase* ppCallback) { Get().mpCallbacks.Attach("Status", ppCallback); }
    public void AttachProgressCallback(CallbackBase* ppCallback) { Get().mpCallbacks.Attach("Progress", ppCallback); }
    public void AttachErrorCallback(CallbackBase* ppCallback) { Get().mpCallbacks.Attach("Error", ppCallback); }
}

/// <summary>The probe tip calibration.</summary>
public unsafe partial struct InternalProbeCalibration
{
    public IntPtr mHandle;

    public partial struct CalibrationStatus
    {
        public enum Status
        {
            STATUS_NOT_STARTED = 0, STATUS_RUNNING, STATUS_SUSPENDED, STATUS_DIRECTION_STARTING, STATUS_DIRECTION_RUNNING,
            STATUS_COMPUTING, STATUS_SUCCESS, STATUS_FAILED, STATUS_ERROR,
            WAITING_FOR_START = STATUS_NOT_STARTED, WAITING_FOR_BEND_START = STATUS_RUNNING, ON_HOLD = STATUS_SUSPENDED,
            ACQUIRING_BEND = STATUS_DIRECTION_STARTING, ACQUIRING = STATUS_DIRECTION_RUNNING, COMPLETED = STATUS_SUCCESS
        }
    }

    public partial class State
    {
        public NativeCallbacks mpCallbacks = new NativeCallbacks();
        public CalibrationStatus.Status mStatus;
        public bool mSuspended = true;
        public bool mCalibrated;
        public bool mValid;
        public double mTipLength;
        public double mTargetTipLength;
        public float mCompletedSampleRatio;
        public ProgressIndicator* mpProgressIndicator;

        /// <summary>Moves to a status and reports it through the status callback.</summary>
        public void SetStatus(CalibrationStatus.Status pStatus)
        {
            if (mStatus != pStatus)
            {
                mStatus = pStatus;
                mpCallbacks.Notify("Status");
            }
        }

        /// <summary>Reports the share of samples taken so far.</summary>
        public void SetProgress(float pCompletedSampleRatio)
        {
            mCompletedSampleRatio = pCompletedSampleRatio;
            mpCallbacks.Notify("Progress");
        }

        public void Stop()
        {
            mpCallbacks.Notify("Stopped");
        }
    }

    public static State Of(InternalProbeCalibration* ppCalibration)
    {
        return Native.Of<State>(ppCalibration);
    }

    private State Get()
    {
        return Native.State<State>(mHandle);
    }

    public CalibrationStatus.Status GetStatus() { return Get().mStatus; }
    public CalibrationStatus.Status GetCurrentStatus() { return Get().mStatus; }
    public bool IsCalibrated() { return Get().mCalibrated; }
    public double GetCalibrationTipLength(bool pTarget) { return pTarget ? Get().mTargetTipLength : Get().mTipLength; }
    public float GetRunningCompletedSampleRatio() { return Get().mCompletedSampleRatio; }
}

public static unsafe partial class Lib_Probe_Calibration
{
    public static void SetUnmanagedHandler(InternalProbeCalibration* ppCalibration, void* ppCallback) { InternalProbeCalibration.Of(ppCalibration).mpCallbacks.Attach("Status", ppCallback); }
    public static void SetProgressHandler(InternalProbeCalibration* ppCalibration, void* ppCallback) { InternalProbeCalibration.Of(ppCalibration).mpCallbacks.Attach("Progress", ppCallback); }
    public static void SetStoppedHandler(InternalProbeCalibration* ppCalibration, void* ppCallback) { InternalProbeCalibration.Of(ppCalibration).mpCallbacks.Attach("Stopped", ppCallback); }
    public static void SetProgressIndicator(InternalProbeCalibration* ppCalibration, ProgressIndicator* ppIndicator) { InternalProbeCalibration.Of(ppCalibration).mpProgressIndicator = ppIndicator; }
    public static bool GetIsSuspended(InternalProbeCalibration* ppCalibration) { return InternalProbeCalibration.Of(ppCalibration).mSuspended; }
    public static InternalProbeCalibration.CalibrationStatus.Status GetStatus(InternalProbeCalibration* ppCalibration) { return InternalProbeCalibration.Of(ppCalibration).mStatus; }
    public static double GetCalibrationTipLength(InternalProbeCalibration* ppCalibration) { return InternalProbeCalibration.Of(ppCalibration).mTipLength; }
    public static bool IsValidCalibration(InternalProbeCalibration* ppCalibration) { return InternalProbeCalibration.Of(ppCalibration).mValid; }

    public static void Resume(InternalProbeCalibration* ppCalibration)
    {
        InternalProbeCalibration.State lpState = InternalProbeCalibration.Of(ppCalibration);
        lpState.mSuspended = false;
        lpState.SetStatus(InternalProbeCalibration.CalibrationStatus.Status.WAITING_FOR_BEND_START);
    }

    public static void Suspend(InternalProbeCalibration* ppCalibration)
    {
        InternalProbeCalibration.State lpState = InternalProbeCalibration.Of(ppCalibration);
        lpState.mSuspended = true;
        lpState.SetStatus(InternalProbeCalibration.CalibrationStatus.Status.ON_HOLD);
    }

    public static void SuspendBend(InternalProbeCalibration* ppCalibration)
    {
        Suspend(ppCalibration);
    }

    public static void Rewind(InternalProbeCalibration* ppCalibration)
    {
        InternalProbeCalibration.State lpState = InternalProbeCalibration.Of(ppCalibration);
        lpState.mCompletedSampleRatio = 0;
        lpState.SetStatus(InternalProbeCalibration.CalibrationStatus.Status.WAITING_FOR_START);
    }
}

/// <summary>The tracker manager's own functions: callbacks, licences, sensor key.</summary>
public static unsafe partial class TrackerManager_Bridge
{
    private static NativeCallbacks Callbacks(void* ppManager)
    {
        // The c-track, probing and tracking managers each keep their own callbacks.
        object lpState = Native.Of<object>(ppManager);
        if (lpState is CTrackManager.State) return ((CTrackManager.State)lpState).mpCallbacks;
        if (lpState is ProbingManager.State) return ((ProbingManager.State)lpState).mpCallbacks;
        return ((TrackingManager.State)lpState).mpCallbacks;
    }

    public static void TrackerManager_AttachConnectionCallback(CTrackManager* ppManager, void* ppCallback) { Callbacks(ppManager).Attach("Connection", ppCallback); }
    public static void TrackerManager_AttachStatusChangedCallback(CTrackManager* ppManager, void* ppCallback) { Callbacks(ppManager).Attach("StatusChanged", ppCallback); }
    public static void TrackerManager_AttachStatusChangedCallback(ProbingManager* ppManager, void* ppCallback) { Callbacks(ppManager).Attach("StatusChanged", ppCallback); }
    public static void TrackerManager_AttachParametersChangedCallback(CTrackManager* ppManager, void* ppCallback) { Callbacks(ppManager).Attach("ParametersChanged", ppCallback); }
    public static void TrackerManager_AttachNewDataAvailableCallback(CTrackManager* ppManager, void* ppCallback) { Callbacks(ppManager).Attach("NewDataAvailable", ppCallback); }
    public static void TrackerManager_AttachProbingStartedCallback(ProbingManager* ppManager, void* ppCallback) { Callbacks(ppManager).Attach("ProbingStarted", ppCallback); }
    public static void TrackerManager_AttachProbingStoppedCallback(ProbingManager* ppManager, void* ppCallback) { Callbacks(ppManager).Attach("ProbingStopped", ppCallback); }
    public static void TrackerManager_AttachMeasureCallback(ProbingManager* ppManager, void* ppCallback) { Callbacks(ppManager).Attach("Measure", ppCallback); }
    public static void TrackerManager_AttachProbePositionChangedCallback(ProbingManager* ppManager, void* ppCallback) { Callbacks(ppManager).Attach("ProbePositionChanged", ppCallback); }
    public static void TrackerManager_AttachSceneChangedCallback(ProbingManager* ppManager, void* ppCallback) { Callbacks(ppManager).Attach("SceneChanged", ppCallback); }
    public static void TrackerManager_AttachRigidBodyCreationStartedCallback(ProbingManager* ppManager, void* ppCallback) { Callbacks(ppManager).Attach("RigidBodyCreationStarted", ppCallback); }
    public static void TrackerManager_AttachRigidBodyCreationStoppedCallback(ProbingManager* ppManager, void* ppCallback) { Callbacks(ppManager).Attach("RigidBodyCreationStopped", ppCallback); }
    public static void TrackerManager_AttachRigidBodyCreationSelectionChangedCallback(ProbingManager* ppManager, void* ppCallback) { Callbacks(ppManager).Attach("RigidBodyCreationSelectionChanged", ppCallback); }
    public static void TrackerManager_AttachValidateCallback(ProbingManager* ppManager, void* ppCallback) { Callbacks(ppManager).Attach("Validate", ppCallback); }
    public static void TrackerManager_AttachCancelCallback(ProbingManager* ppManager, void* ppCallback) { Callbacks(ppManager).Attach("Cancel", ppCallback); }
    public static void TrackerManager_AttachLongValidateCallback(ProbingManager* ppManager, void* ppCallback) { Callbacks(ppManager).Attach("LongValidate", ppCallback); }
    public static void TrackerManager_AttachLongCancelCallback(ProbingManager* ppManager, void* ppCallback) { Callbacks(ppManager).Attach("LongCancel", ppCallback); }
    public static void TrackerManager_AttachTrackingStartedCallback(TrackingManager* ppManager, void* ppCallback) { Callbacks(ppManager).Attach("TrackingStarted", ppCallback); }
    public static void TrackerManager_AttachTrackingStoppedCallback(TrackingManager* ppManager, void* ppCallback) { Callbacks(ppManager).Attach("TrackingStopped", ppCallback); }
    public static void TrackerManager_AttachTrackingDataReadyCallback(TrackingManager* ppManager, void* ppCallback) { Callbacks(ppManager).Attach("TrackingDataReady", ppCallback); }

    /// <summary>The licence checks: this stand-in holds no licence, so both refuse.</summary>
    public static bool TrackerManager_IsLicenseProbingValid(TrackerManager* ppManager) { return false; }
    public static bool TrackerManager_IsLicenseTrackingValid(TrackerManager* ppManager) { return false; }

    public static sbyte* TrackerManager_GetSensorKey(TrackerManager* ppManager) { return NativeStrings.Get(TrackerManager.Of(ppManager).mpSensorKey); }
}

/// <summary>C strings handed to the GUI: one buffer per distinct text, kept for the process.</summary>
public static unsafe partial class NativeStrings
{
    private static Dictionary<string, IntPtr> spBuffers = new Dictionary<string, IntPtr>();

    public static sbyte* Get(string ppText)
    {
        if (ppText == null) return null;
        lock (spBuffers)
        {
            IntPtr lpBuffer;
            if (!spBuffers.TryGetValue(ppText, out lpBuffer))
            {
                lpBuffer = Marshal.StringToHGlobalAnsi(ppText);
                spBuffers[ppText] = lpBuffer;
            }
            return (sbyte*)lpBuffer;
        }
    }
}

public static unsafe partial class CTrackManager_Bridge
{
    public static bool CTrackManager_IsConnected(CTrackManager* ppManager) { return CTrackManager.Of(ppManager).mConnected; }
    public static bool CTrackManager_IsAvailableForUser(CTrackManager* ppManager) { return CTrackManager.Of(ppManager).mConnected && CTrackManager.Of(ppManager).mOperatingMode == CTrackManager.OperatingMode.Mode.Tracking; }
    public static CTrackManager.OperatingMode.Mode CTrackManager_GetOperatingMode(CTrackManager* ppManager) { return CTrackManager.Of(ppManager).mOperatingMode; }
    public static bool CTrackManager_CanDisplayImages(CTrackManager* ppManager) { return CTrackManager.Of(ppManager).mConnected; }
    public static CTrackManager.SensorType.Type CTrackManager_GetCurrentSensorType(CTrackManager* ppManager) { return CTrackManager.Of(ppManager).mSensorType; }
    public static sbyte* CTrackManager_GetSensorId(CTrackManager* ppManager) { return NativeStrings.Get(CTrackManager.Of(ppManager).mpSensorId); }
    public static int CTrackManager_GetRemainingWarmingTime(CTrackManager* ppManager) { return CTrackManager.Of(ppManager).mRemainingWarmingTime; }
    public static CTrackManager.StandbyCause.Cause CTrackManager_GetStandbyCause(CTrackManager* ppManager) { return CTrackManager.Of(ppManager).mStandbyCause; }
    public static CTrackManager.NotOperatingCause.Cause CTrackManager_GetNotOperationgCause(CTrackManager* ppManager) { return ppManager->mNotOperatingCause; }
    public static void CTrackManager_EnableDiagnosticMode(CTrackManager* ppManager) { CTrackManager.Of(ppManager).mDiagnosticMode = true; }
    public static CTrackManager.ReferenceDetectionStatus.Status CTrackManager_GetReferenceDetectionStatus(CTrackManager* ppManager) { return CTrackManager.Of(ppManager).mReferenceDetectionStatus; }
    public static double CTrackManager_DynamicReferenceCheckDetectionFailureRatio(CTrackManager* ppManager) { return CTrackManager.Of(ppManager).mFailureRatio; }
    public static sbyte* CTrackManager_GetReferenceTemplateName(CTrackManager* ppManager) { return NativeStrings.Get(CTrackManager.Of(ppManager).mpReferenceTemplateName); }
    public static uint CTrackManager_GetReferenceTemplatesCount(CTrackManager* ppManager) { return CTrackManager.Of(ppManager).mReferenceTemplatesCount; }
    public static uint CTrackManager_GetReferenceCount(CTrackManager* ppManager) { return CTrackManager.Of(ppManager).mReferenceCount; }
    public static bool CTrackManager_GetReferenceTemplateSeen(CTrackManager* ppManager) { return CTrackManager.Of(ppManager).mReferenceTemplateSeen; }
    public static ReferencingMode.Mode CTrackManager_GetReferencingMode(CTrackManager* ppManager) { return CTrackManager.Of(ppManager).mReferencingMode; }
    public static double CTrackManager_GetCalibrationVolume(CTrackManager* ppManager) { return CTrackManager.Of(ppManager).mCalibrationVolume; }
    public static DateTime CTrackManager_GetLastCalibrationDate(CTrackManager* ppManager) { return CTrackManager.Of(ppManager).mLastCalibrationDate; }

    /// <summary>Ends the diagnostic mode; the archive goes to the path given.</summary>
    public static void CTrackManager_DisableDiagnosticMode(CTrackManager* ppManager, string ppArchivePath)
    {
        CTrackManager.Of(ppManager).mDiagnosticMode = false;
        CTrackManager.Of(ppManager).mpDiagnosticArchivePath = ppArchivePath;
    }

    public static bool CTrackManager_CalibrationPossible(CTrackManager* ppManager) { return CTrackManager.Of(ppManager).mConnected && !CTrackManager.Of(ppManager).mCalibrationStarted; }
    public static bool CTrackManager_CalibrationStarted(CTrackManager* ppManager) { return CTrackManager.Of(ppManager).mCalibrationStarted; }

    public static void CTrackManager_StartCalibration(CTrackManager* ppManager)
    {
        CTrackManager.Of(ppManager).mCalibrationStarted = true;
        InternalSensorCalibration.Of(ppManager->pSensorCalibration).mState = cts.PublicSensorCalib.State.StateInitializing;
    }

    public static void CTrackManager_CancelCalibration(CTrackManager* ppManager)
    {
        CTrackManager.Of(ppManager).mCalibrationStarted = false;
    }

    public static bool CTrackManager_SetReferencingMode(CTrackManager* ppManager, ReferencingMode.Mode pMode, ProgressIndicator* ppIndicator)
    {
        CTrackManager.Of(ppManager).mReferencingMode = pMode;
        return true;
    }

    public static void CTrackManager_GetReferencingPictureViewPoint(CTrackManager* ppManager, tvmet.Vector3<float>* prFrom, tvmet.Vector3<float>* prTo, tvmet.Vector3<float>* prUp)
    {
        float[] lpViewPoint = CTrackManager.Of(ppManager).mpViewPoint;
        *prFrom = new tvmet.Vector3<float>(lpViewPoint[0], lpViewPoint[1], lpViewPoint[2]);
        *prTo = new tvmet.Vector3<float>(lpViewPoint[3], lpViewPoint[4], lpViewPoint[5]);
        *prUp = new tvmet.Vector3<float>(lpViewPoint[6], lpViewPoint[7], lpViewPoint[8]);
    }
}

public static unsafe partial class CTrackManagerFunctions
{
    public static void SetViewImageMode(CTrackManager* ppManager, CTrackManager.ViewImageMode.Mode pMode) { CTrackManager.Of(ppManager).mViewImageMode = pMode; }

    /// <summary>The latest image of a camera (0 or 1), or null when none was received.</summary>
    public static CImage* GetImage(CTrackManager* ppManager, int pCamera) { return CTrackManager.Of(ppManager).mpImages[pCamera]; }
}

public static unsafe partial class TrackerNative
{
    /// <summary>Coded features added to each scan, by scan.</summary>
    public static Dictionary<IntPtr, List<int>> spCodedFeatures = new Dictionary<IntPtr, List<int>>();

    public static Scan* GetScan(CTrackManager* ppManager) { return CTrackManager.Of(ppManager).mpScan; }

    /// <summary>The coded features the tracker observes.</summary>
    public static int GetObservedCodedFeatureCount(CTrackManager* ppManager) { return CTrackManager.Of(ppManager).mpObservedCodedFeatures.Count; }
    public static int GetObservedCodedFeature(CTrackManager* ppManager, int pIndex) { return CTrackManager.Of(ppManager).mpObservedCodedFeatures[pIndex]; }

    public static void AddCodedFeature(Scan* ppScan, int pCode)
    {
        if (!spCodedFeatures.ContainsKey((IntPtr)ppScan)) spCodedFeatures[(IntPtr)ppScan] = new List<int>();
        spCodedFeatures[(IntPtr)ppScan].Add(pCode);
    }
}

public static unsafe partial class ProbingManager_Bridge
{
    public static ProbingManager.ProbeStatus.Status ProbingManager_GetProbeStatus(ProbingManager* ppManager) { return ProbingManager.Of(ppManager).mProbeStatus; }
    public static ProbingManager.ProbingMode.Mode ProbingManager_GetProbingMode(ProbingManager* ppManager) { return ProbingManager.Of(ppManager).mProbingMode; }
    public static ProbingManager.ProbeDetectionStatus.Status ProbingManager_GetProbeDetectionStatus(ProbingManager* ppManager) { return ProbingManager.Of(ppManager).mDetectionStatus; }
    public static Probe.BatteryLevel.Type ProbingManager_GetBatteryLevel(ProbingManager* ppManager) { return Native.Of<Probe.State>(ppManager->mpActiveProbe).mBatteryLevel; }
    public static int ProbingManager_GetActiveTipIndex(ProbingManager* ppManager) { return ProbingManager.Of(ppManager).mActiveTipIndex; }
    public static bool ProbingManager_IsAvailableForProbing(ProbingManager* ppManager) { return ProbingManager.Of(ppManager).mAvailableForProbing; }
    public static float* ProbingManager_GetLatestProbePosition(ProbingManager* ppManager) { return ProbingManager.Of(ppManager).mpPosition; }
    public static float* ProbingManager_GetLatestProbeDirection(ProbingManager* ppManager) { return ProbingManager.Of(ppManager).mpDirection; }
    public static float* ProbingManager_GetLatestMeasurePosition(ProbingManager* ppManager) { return ProbingManager.Of(ppManager).mpMeasurePosition; }
    public static bool ProbingManager_GetLatestMeasureValidity(ProbingManager* ppManager) { return ProbingManager.Of(ppManager).mMeasureValidity; }
    public static bool ProbingManager_IsProbeCalibrationPossible(ProbingManager* ppManager) { return ppManager->mpActiveTip != null && !ProbingManager.Of(ppManager).mProbeCalibrationStarted; }
    public static bool ProbingManager_IsProbeCalibrationStarted(ProbingManager* ppManager) { return ProbingManager.Of(ppManager).mProbeCalibrationStarted; }

    public static void ProbingManager_StartProbing(ProbingManager* ppManager, ProbingManager.ProbingMode.Mode pMode)
    {
        ProbingManager.State lpState = ProbingManager.Of(ppManager);
        lpState.mProbingMode = pMode;
        lpState.mpCallbacks.Notify(pMode == ProbingManager.ProbingMode.Mode.DetectMessage || pMode == ProbingManager.ProbingMode.Mode.DetectModel ? "RigidBodyCreationStarted" : "ProbingStarted");
    }

    public static void ProbingManager_StopProbing(ProbingManager* ppManager)
    {
        ProbingManager.State lpState = ProbingManager.Of(ppManager);
        ProbingManager.ProbingMode.Mode lMode = lpState.mProbingMode;
        lpState.mProbingMode = ProbingManager.ProbingMode.Mode.NoProbing;
        lpState.mpCallbacks.Notify(lMode == ProbingManager.ProbingMode.Mode.DetectMessage || lMode == ProbingManager.ProbingMode.Mode.DetectModel ? "RigidBodyCreationStopped" : "ProbingStopped");
    }

    /// <summary>Selects a tip of the probe as the active tip.</summary>
    public static void ProbingManager_SetTip(ProbingManager* ppManager, int pProbeIndex, int pTipIndex)
    {
        ProbingManager.State lpState = ProbingManager.Of(ppManager);
        lpState.mActiveTipIndex = pTipIndex;
        lpState.Refresh();
    }

    /// <summary>Adds a tip to the tip list; returns its index.</summary>
    public static int ProbingManager_AddTip(ProbingManager* ppManager, string ppName, float pDiameter, bool pBended)
    {
        ProbeTip.State lpTip = new ProbeTip.State();
        lpTip.mpName = ppName;
        lpTip.mDiameter = pDiameter;
        lpTip.mBended = pBended;
        ProbingManager.State lpState = ProbingManager.Of(ppManager);
        lpState.mpTips.Add((IntPtr)Native.New<ProbeTip>(lpTip));
        lpState.Refresh();
        return lpState.mpTips.Count - 1;
    }

    /// <summary>Removes a tip; the active tip keeps its place (none when it was the removed one).</summary>
    public static void ProbingManager_RemoveTip(ProbingManager* ppManager, int pIndex)
    {
        ProbingManager.State lpState = ProbingManager.Of(ppManager);
        if (pIndex < 0 || pIndex >= lpState.mpTips.Count) return;
        lpState.mpTips.RemoveAt(pIndex);
        if (lpState.mActiveTipIndex == pIndex) lpState.mActiveTipIndex = -1;
        else if (lpState.mActiveTipIndex > pIndex) lpState.mActiveTipIndex--;
        lpState.Refresh();
    }

    /// <summary>Builds the rigid body from the detected features: it works when there is one.</summary>
    public static bool ProbingManager_CreateRigidBody(ProbingManager* ppManager, ProgressIndicator* ppIndicator)
    {
        return ProbingManager.Of(ppManager).mpFeatureTypes.Count > 0;
    }

    public static void ProbingManager_AssociateProbe(ProbingManager* ppManager)
    {
        ProbingManager.Of(ppManager).mProbeStatus = ProbingManager.ProbeStatus.Status.Associating;
    }

    public static void ProbingManager_StartProbeCalibration(ProbingManager* ppManager)
    {
        ProbingManager.Of(ppManager).mProbeCalibrationStarted = true;
        InternalProbeCalibration.State lpCalibration = InternalProbeCalibration.Of(ppManager->pProbeCalibration);
        lpCalibration.mStatus = InternalProbeCalibration.CalibrationStatus.Status.WAITING_FOR_START;
        lpCalibration.mSuspended = true;
    }

    public static void ProbingManager_CancelProbeCalibration(ProbingManager* ppManager)
    {
        ProbingManager.Of(ppManager).mProbeCalibrationStarted = false;
    }

    public static void ProbingManager_RemoveRigidBodyAnchors(ProbingManager* ppManager, int pIndex)
    {
        List<int> lpAnchors = ProbingManager.Of(ppManager).mpRigidBodyAnchors;
        if (pIndex >= 0 && pIndex < lpAnchors.Count) lpAnchors.RemoveAt(pIndex);
    }

    public static void ProbingManager_ReverseRigidBodyAnchor(ProbingManager* ppManager)
    {
        ProbingManager.Of(ppManager).mRigidBodyAnchorReversed = !ProbingManager.Of(ppManager).mRigidBodyAnchorReversed;
    }

    /// <summary>
    /// A 2D selection of the view made for rigid-body creation: the stand-in has no scene to pick
    /// features in, so it keeps the selections it is given (cleared first when asked).
    /// </summary>
    public static void ProbingManager_SelectRigidBodyAnchors(ProbingManager* ppManager, System.Drawing.PointF[] ppSelection, float pWidth, float pHeight, float pCenterX, float pCenterY, float[] pAxisX, float[] pAxisY, bool pClearPrevious, bool pTogglePrevious, bool pRemove)
    {
        ProbingManager.State lpState = ProbingManager.Of(ppManager);
        if (pClearPrevious) lpState.mpSelections.Clear();
        lpState.mpSelections.Add(new ProbingManager.Selection { mpPoints = ppSelection, mWidth = pWidth, mHeight = pHeight, mCenterX = pCenterX, mCenterY = pCenterY, mToggle = pTogglePrevious, mRemove = pRemove });
    }

    public static void ProbingManager_ClearRigidBodyAnchors(ProbingManager* ppManager)
    {
        ProbingManager.Of(ppManager).mpRigidBodyAnchors.Clear();
        ProbingManager.Of(ppManager).mpSelections.Clear();
    }

    public static sbyte* ProbeTip_GetName(ProbeTip* ppTip) { return ProbeTipLibrary.mName(ppTip); }
    public static void ProbeTip_SetName(ProbeTip* ppTip, string ppName) { ProbeTip.Of(ppTip).mpName = ppName; }
    public static DateTime ProbeTip_GetCalibrationDate(ProbeTip* ppTip) { return ProbeTip.Of(ppTip).mCalibrationDate; }
    public static double ProbeTip_GetMad(ProbeTip* ppTip) { return ProbeTip.Of(ppTip).mMad; }
    public static float ProbeTip_GetDiameter(ProbeTip* ppTip) { return ProbeTip.Of(ppTip).mDiameter; }
    public static bool ProbeTip_IsCalibrated(ProbeTip* ppTip, Probe* ppProbe) { return ProbeTip.Of(ppTip).mCalibrated; }
}

public static unsafe partial class Probe_Bridge
{
    public static int Probe_GetIndex(Probe* ppProbe) { return Native.Of<Probe.State>(ppProbe).mIndex; }
}

public static unsafe partial class ProbeTipLibrary
{
    public static sbyte* mName(ProbeTip* ppTip) { return NativeStrings.Get(ProbeTip.Of(ppTip).mpName); }
    public static float mDiameter(ProbeTip* ppTip) { return ProbeTip.Of(ppTip).mDiameter; }
    public static bool IsBended(ProbeTip* ppTip) { return ProbeTip.Of(ppTip).mBended; }
}

public static unsafe partial class ProbingManagerLibrary
{
    public static ProbeTip* GetProbeTipPointerAtIndex(ProbingManager* ppManager, int pIndex)
    {
        List<IntPtr> lpTips = ProbingManager.Of(ppManager).mpTips;
        return (pIndex >= 0 && pIndex < lpTips.Count) ? (ProbeTip*)lpTips[pIndex] : null;
    }

    public static int GetActiveIndex(ProbingManager* ppManager) { return ProbingManager.Of(ppManager).mActiveTipIndex; }
}

public static unsafe partial class ProbingFunctions
{
    /// <summary>The features detected during rigid-body creation, and their types.</summary>
    public static int GetFeatureCount(ProbingManager* ppManager) { return ProbingManager.Of(ppManager).mpFeatureTypes.Count; }
    public static Positioning3dFeatureType.Type GetFeatureType(ProbingManager* ppManager, int pIndex) { return ProbingManager.Of(ppManager).mpFeatureTypes[pIndex]; }

    public static void SetFeatureType(ProbingManager* ppManager, int pIndex, Positioning3dFeatureType.Type pType)
    {
        List<Positioning3dFeatureType.Type> lpTypes = ProbingManager.Of(ppManager).mpFeatureTypes;
        if (pIndex >= 0 && pIndex < lpTypes.Count) lpTypes[pIndex] = pType;
    }
}

public static unsafe partial class TrackingManager_Bridge
{
    public static bool TrackingManager_IsTrackingStarted(TrackingManager* ppManager) { return TrackingManager.Of(ppManager).mTrackingStarted; }
    public static bool TrackingManager_CanResetTrackingSequence(TrackingManager* ppManager) { return TrackingManager.Of(ppManager).mCanResetTrackingSequence; }
    public static bool TrackingManager_IsSampledTrigOutSupported(TrackingManager* ppManager) { return TrackingManager.Of(ppManager).mSampledTrigOutSupported; }
    public static bool TrackingManager_IsTrigInSupported(TrackingManager* ppManager) { return TrackingManager.Of(ppManager).mTrigInSupported; }
    public static bool TrackingManager_IsTrigOutSupported(TrackingManager* ppManager) { return TrackingManager.Of(ppManager).mTrigOutSupported; }
    public static bool TrackingManager_IsPolaritySupported(TrackingManager* ppManager) { return TrackingManager.Of(ppManager).mPolaritySupported; }
    public static bool TrackingManager_IsSampleOnSlaveSupported(TrackingManager* ppManager) { return TrackingManager.Of(ppManager).mSampleOnSlaveSupported; }
    public static bool TrackingManager_IsSampleOnMasterSupported(TrackingManager* ppManager) { return TrackingManager.Of(ppManager).mSampleOnMasterSupported; }
    public static bool TrackingManager_IsFilterOnSlaveSupported(TrackingManager* ppManager) { return TrackingManager.Of(ppManager).mFilterOnSlaveSupported; }
    public static bool TrackingManager_IsFilterOnMasterSupported(TrackingManager* ppManager) { return TrackingManager.Of(ppManager).mFilterOnMasterSupported; }
    public static sbyte* TrackingManager_GetLatestReport(TrackingManager* ppManager) { return NativeStrings.Get(TrackingManager.Of(ppManager).mpLatestReport); }
    public static void TrackingManager_SetSelectedTime(TrackingManager* ppManager, uint pTime) { TrackingManager.Of(ppManager).mSelectedTime = pTime; }
    public static void TrackingManager_SelectNextTime(TrackingManager* ppManager) { TrackingManager.Of(ppManager).mSelectedTime++; }

    public static void TrackingManager_SelectPreviousTime(TrackingManager* ppManager)
    {
        if (TrackingManager.Of(ppManager).mSelectedTime > 0) TrackingManager.Of(ppManager).mSelectedTime--;
    }

    public static void TrackingManager_StartTracking(TrackingManager* ppManager, bool pDeleteAnchor)
    {
        TrackingManager.Of(ppManager).mTrackingStarted = true;
        TrackingManager.Of(ppManager).mpCallbacks.Notify("TrackingStarted");
    }

    public static void TrackingManager_StopTracking(TrackingManager* ppManager)
    {
        TrackingManager.Of(ppManager).mTrackingStarted = false;
        TrackingManager.Of(ppManager).mpCallbacks.Notify("TrackingStopped");
    }
}

/// <summary>The tracking parameters as the tracking manager holds them.</summary>
public static unsafe partial class TrackingManagerFunctions
{
    public static TriggerType.Type GetTriggerType(TrackingManager* ppManager) { return TrackingManager.Of(ppManager).mTriggerType; }
    public static TriggerPolarityType.Type GetTriggerPolarityType(TrackingManager* ppManager) { return TrackingManager.Of(ppManager).mTriggerPolarityType; }
    public static double GetAcquisitionRate(TrackingManager* ppManager) { return TrackingManager.Of(ppManager).mAcquisitionRate; }
    public static int GetSamplingFactor(TrackingManager* ppManager) { return TrackingManager.Of(ppManager).mSamplingFactor; }
    public static int GetFilterSize(TrackingManager* ppManager) { return TrackingManager.Of(ppManager).mFilterSize; }
    public static bool GetLimitSequenceLength(TrackingManager* ppManager) { return TrackingManager.Of(ppManager).mLimitSequenceLength; }
    public static int GetMaximumSequenceLength(TrackingManager* ppManager) { return TrackingManager.Of(ppManager).mMaximumSequenceLength; }
    public static bool GetStopAfterMaximumSequenceLengthReached(TrackingManager* ppManager) { return TrackingManager.Of(ppManager).mStopAfterMaximumSequenceLengthReached; }

    public static void SetTriggerType(TrackingManager* ppManager, TriggerType.Type pValue) { TrackingManager.Of(ppManager).mTriggerType = pValue; }
    public static void SetTriggerPolarityType(TrackingManager* ppManager, TriggerPolarityType.Type pValue) { TrackingManager.Of(ppManager).mTriggerPolarityType = pValue; }
    public static void SetAcquisitionRate(TrackingManager* ppManager, double pValue) { TrackingManager.Of(ppManager).mAcquisitionRate = pValue; }
    public static void SetSamplingFactor(TrackingManager* ppManager, int pValue) { TrackingManager.Of(ppManager).mSamplingFactor = pValue; }
    public static void SetFilterSize(TrackingManager* ppManager, int pValue) { TrackingManager.Of(ppManager).mFilterSize = pValue; }
    public static void SetLimitSequenceLength(TrackingManager* ppManager, bool pValue) { TrackingManager.Of(ppManager).mLimitSequenceLength = pValue; }
    public static void SetMaximumSequenceLength(TrackingManager* ppManager, int pValue) { TrackingManager.Of(ppManager).mMaximumSequenceLength = pValue; }
    public static void SetStopAfterMaximumSequenceLengthReached(TrackingManager* ppManager, bool pValue) { TrackingManager.Of(ppManager).mStopAfterMaximumSequenceLengthReached = pValue; }
}

/// <summary>The tracker's settings: server, configuration and probing configuration.</summary>
public static unsafe partial class NativeTrackerMethods
{
    public static TrackerConfiguration* GetConfiguration(TrackerManager* ppManager) { return TrackerManager.Of(ppManager).mpConfiguration; }
    public static ProbingConfiguration* GetProbingConfiguration(TrackerManager* ppManager) { return TrackerManager.Of(ppManager).mpProbingConfiguration; }
    public static bool IsLocalServerMonitoring(TrackerManager* ppManager) { return TrackerManager.Of(ppManager).mLocalServerMonitoring; }
    public static void SetLocalServerMonitoring(TrackerManager* ppManager, bool pValue) { TrackerManager.Of(ppManager).mLocalServerMonitoring = pValue; }
    public static sbyte* GetServerIpAddress(TrackerManager* ppManager) { return NativeStrings.Get(TrackerManager.Of(ppManager).mpServerIpAddress); }
    public static void SetServerIpAddress(TrackerManager* ppManager, string ppAddress) { TrackerManager.Of(ppManager).mpServerIpAddress = ppAddress; }

    private static TrackerConfiguration.State Of(TrackerConfiguration* ppConfiguration) { return Native.Of<TrackerConfiguration.State>(ppConfiguration); }

    public static bool IsVolumeChangeAllowed(TrackerConfiguration* ppConfiguration) { return Of(ppConfiguration).mVolumeChangeAllowed; }
    public static void SetVolumeChangeAllowed(TrackerConfiguration* ppConfiguration, bool pValue) { Of(ppConfiguration).mVolumeChangeAllowed = pValue; }
    public static bool IsInaccurateAllowed(TrackerConfiguration* ppConfiguration, bool pCurrent) { return Of(ppConfiguration).mInaccurateAllowed; }
    public static void SetInaccurateAllowed(TrackerConfiguration* ppConfiguration, bool pValue) { Of(ppConfiguration).mInaccurateAllowed = pValue; }
    public static uint GetDaysCalibrationValid(TrackerConfiguration* ppConfiguration, bool pCurrent) { return Of(ppConfiguration).mDaysCalibrationValid; }
    public static void SetDaysCalibrationValid(TrackerConfiguration* ppConfiguration, uint pValue) { Of(ppConfiguration).mDaysCalibrationValid = pValue; }
    public static sbyte* GetSensorId(TrackerConfiguration* ppConfiguration) { return NativeStrings.Get(Of(ppConfiguration).mpSensorId); }
    public static void SetSensorId(TrackerConfiguration* ppConfiguration, string ppSensorId) { Of(ppConfiguration).mpSensorId = ppSensorId; }
    public static void SaveConfiguration(TrackerConfiguration* ppConfiguration) { Of(ppConfiguration).mSaveCount++; }

    public static void SetConfigurationDefaults(TrackerConfiguration* ppConfiguration)
    {
        TrackerConfiguration.State lpState = Of(ppConfiguration);
        lpState.mVolumeChangeAllowed = false;
        lpState.mInaccurateAllowed = false;
        lpState.mDaysCalibrationValid = 30;
    }

    public static double GetProbingThreshold(ProbingConfiguration* ppConfiguration) { return Native.Of<ProbingConfiguration.State>(ppConfiguration).mProbingThreshold; }
    public static void SetProbingThreshold(ProbingConfiguration* ppConfiguration, double pValue) { Native.Of<ProbingConfiguration.State>(ppConfiguration).mProbingThreshold = pValue; }
    public static void SetProbingDefaults(ProbingConfiguration* ppConfiguration) { Native.Of<ProbingConfiguration.State>(ppConfiguration).mProbingThreshold = 1.0; }
}

namespace tvmet
{
    /// <summary>Three coordinates of one type.</summary>
    public partial struct Vector3<T> where T : unmanaged
    {
        public T x;
        public T y;
        public T z;

        public Vector3(T pX, T pY, T pZ)
        {
            x = pX;
            y = pY;
            z = pZ;
        }
    }
}
