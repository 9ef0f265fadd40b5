// Stand-in for the calling program's native side of VxScanApi (the C++ header types, the implementation object the entry points read, the host's callback objects): plain, holds what it is given.
using System;
using System.Runtime.InteropServices;
using Engine;

/// <summary>The API's base interface and the types its functions take and return.</summary>
public unsafe partial struct VxScanApiBase
{
    public IntPtr mpVtable;

    public static class FunctionResult
    {
        /// <summary>
        /// One code a result. The entry points name the same outcome in several ways (Ok, OK,
        /// Success, RESULT_OK; Cancel, Cancelled; Fail, Failed, Failure): those share one value.
        /// </summary>
        public enum Type
        {
            Ok = 0, OK = Ok, Success = Ok, RESULT_OK = Ok,
            Cancel, Cancelled = Cancel,
            Fail, Failed = Fail, Failure = Fail,
            NotDefined, Unknown, RESULT_INVALID, RESULT_MISSING, RESULT_PROCESSING,
            NoHardware, NoSessionLoaded, BadStateMachineTransition, VolumeOutOfSphere, VerificationFailed,
            CameraFailure, ScannerFailure, ProcessingFailure, SessionLicenseProhibit, GeneralFailure,
            InvalidState, Wait, Busy, EmptyScan, MissingConfiguration, ScannerTemplateInUse,
            IncompatibleScannerTemplate, UndefinedScannerTemplate, MissingOptimizableFeature,
            FileDontExist, OperatorNotLogged, NoDocumentOpened, NoScanWindowOpened, ScanIsMeasuring,
            ScanIsMoving, BadFileContent, TooManyFeatures, UnSupported, OperatorAction,
            LastScanFailed, LidarConfigurationFailed, NoScan, NoProject, VolumeLoadingFailed,
            SurfaceExportFailed, OctreeAllocationFailed, OctreeTooBig, VolumeAlreadyExists, ExportFailed,
            NoStlToSave, NotSaved, NoOutputDestination, InvalidParameter, CutIsRunning, FlipIsRunning,
            TextureLoading, TextureBuilding, NoTextureToSave, TextureSaving,
            FailedFileNotExist, FailedFileExtensionNotRecognized, FailedFileIO, FailedFileExtensionNotSpecified,
            FailedNotTriangleMesh, FailedTextureDimensionsNotPowerOfTwo, FailedCameraPositionInvalid,
            FailedUnknown, FailedNoPhotographs, FailedProcessAbortedByUser, FailedTextureNotPresent,
            InvalidChoice, InvalidPointer, InvalidString, InvalidUse, InvalidSize, InvalidProject,
            InvalidSetting, InvalidBuild, NotInitialized, ProjectNotInitialized
        }
    }

    public static class SaveFacetsMode
    {
        public enum Mode { Auto, Local, Global, Model, Object, ObjectTexture, ObjectFillTexture, Scan, ScanTexture, ScanFillTexture, Pose, PoseTexture, PoseFillTexture }
    }

    public static class SaveEntitiesMode
    {
        public enum Mode { UserMode, AcquisitionMode }
    }

    public static class PositioningStatus
    {
        public enum Type { Undefined, Positioned, NotEnoughFeatures, Lost }
    }

    public static class PositioningFeatureState
    {
        public enum Type { Inactive, Active, IsLost }
    }

    public static class PositioningFeatureType
    {
        public enum Type { Unknow, Base, Target, Line, Plane, Calibration, Velocity }
    }

    public static class ScanMode
    {
        public enum Type { Scan, ScanFeatures }
    }

    /// <summary>The scan window's display modes, by value the same as the window's own (0 to 26).</summary>
    public static class DisplayMode
    {
        public enum Type
        {
            Full, Simple, ViewerOnly, EditVolume, EditVolumeWithParameters, MoveVolume, MoveVolumeWithParameters,
            EditFacets, EditFacetsWithParameters, ProtectFacets, ProtectFacetsWithParameters, EditFeatures,
            EditFeaturesWithParameters, EditReference, EditReferenceWithParameters, AdjustClippingPlane,
            AdjustClippingPlaneWithParameters, ViewerFacetsOnly, ViewerFeaturesOnly, ViewerSurfaceOnly,
            ViewerReferencesOnly, Texture, TextureWithParameters, ViewerTextureOnly, MoveTextureProjection,
            MoveTextureProjectionWithParameters, ScanWithParameters
        }
    }

    public static class ProjectionMode
    {
        public enum Mode { Perspective, Orthographic, Cylindrical, Mapping }
    }

    public static class ProjectionTextureSize
    {
        public enum Type { Size128, Size256, Size512, Size1024 }
    }

    public static class LengthUnit
    {
        public enum Type { Millimeter, Centimeter, Meter, Inch, Foot, Mikrometer }
    }

    public static class Language
    {
        public enum Type { Default, English, German, Spanish, French, Japanese, Polish, Portuguese, Chinese }
    }

    public static class ScanGuiIconBitmap
    {
        public enum Type
        {
            VXelements32, mpNewSession32, mpOpenSession32, mpSaveSession32, mpSaveFacets32, mpSavePositioning32,
            mpAddProject32, mpRemoveProject32, mpScanPlay32, mpScanPause32, mpResetProject32
        }
    }

    public struct Vector3d { public fixed double Data[3]; }
    public struct Point3d { public fixed double Data[3]; }
    public struct Triangle { public fixed int Data[3]; }
}

// The API's versions, each adding functions to the one before; the implementation is all of them.
public partial struct VxScanApi001 { public IntPtr mpVtable; }
public partial struct VxScanApi002 { public IntPtr mpVtable; }
public partial struct VxScanApi003 { public IntPtr mpVtable; }
public partial struct VxScanApi004 { public IntPtr mpVtable; }
public partial struct VxScanApi005 { public IntPtr mpVtable; }
public partial struct VxScanApi006 { public IntPtr mpVtable; }
public partial struct VxScanApi007 { public IntPtr mpVtable; }
public partial struct VxScanApi008 { public IntPtr mpVtable; }

/// <summary>
/// A callback object of the host: the host's function that the API calls with an event and its
/// data. The object's first field is a handle to that function (stubs/Engine/Native.cs).
/// </summary>
public unsafe partial struct VxScanCallbackBase
{
    public IntPtr mHandle;

    public static VxScanCallbackBase* New(Action<int, uint> ppFunction)
    {
        return Native.New<VxScanCallbackBase>(ppFunction);
    }

    public static void Delete(VxScanCallbackBase* ppCallback)
    {
        Native.Free(ppCallback->mHandle);
        Marshal.FreeHGlobal((IntPtr)ppCallback);
    }

    /// <summary>Calls the host's function; a null callback is not called.</summary>
    public static void Call(VxScanCallbackBase* ppCallback, int pEvent, uint pData)
    {
        if (ppCallback != null)
        {
            Native.Of<Action<int, uint>>(ppCallback)(pEvent, pData);
        }
    }
}

/// <summary>
/// The API object the host holds. The entry points read it at fixed places: the bridge's handle at
/// offset 4 (under the names the several files give it), the flag at offset 8 that asks them to
/// keep the host's OpenGL context, the 32-bit context slots at 12 and 16, the template flag at 52,
/// and the callbacks the host registers. The pointer slots are 8-byte aligned after those.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 592)]
public unsafe partial struct VxScanApiImplementation
{
    [FieldOffset(4)] public int VxScanApi;
    [FieldOffset(4)] public int PApi;
    [FieldOffset(4)] public int Instance;
    [FieldOffset(4)] public int rId;
    [FieldOffset(4)] public int mInstanceId;

    [FieldOffset(8)] public byte IsGl;
    [FieldOffset(8)] public byte miOpenGlAlive;
    [FieldOffset(8)] public bool rObeyContext;
    [FieldOffset(8)] public bool DelayedOpenGlMakeCurrent;
    [FieldOffset(8)] public bool mMakeInstanceOpenGLContextCurrent;

    [FieldOffset(12)] public int SavedHdc;
    [FieldOffset(16)] public int SavedHglrc;

    [FieldOffset(24)] public HDC__* rNeededHDC;
    [FieldOffset(24)] public HDC__* OpenGlDeviceContext;
    [FieldOffset(24)] public HDC__* mInstanceHdc;
    [FieldOffset(24)] public HDC__* miOpenGlDevice;
    [FieldOffset(32)] public HGLRC__* rNeededHGLRC;
    [FieldOffset(32)] public HGLRC__* OpenGlRenderingContext;
    [FieldOffset(32)] public HGLRC__* mInstanceOpenGLRenderingContext;
    [FieldOffset(32)] public HGLRC__* miOpenGlContext;

    /// <summary>Template configuration: whether the interface is updated (byte at 52).</summary>
    [FieldOffset(52)] public bool mUpdateInterface;

    /// <summary>The host's callback for the events of the scan window and its managers (Event).</summary>
    [FieldOffset(56)] public VxScanCallbackBase* mpOnEventCallback;

    [FieldOffset(64)] public VxScanCallbackBase* mpOnEventAnomalyDetectedCallback;
    [FieldOffset(72)] public VxScanCallbackBase* mpOnGetCalibrationErrorCallback;
    [FieldOffset(80)] public VxScanCallbackBase* mpOnEventAnomalyCorrectedCallback;
    [FieldOffset(88)] public VxScanCallbackBase* mpOnEventIndividualLaserStripeCapturedCallback;
    [FieldOffset(96)] public VxScanCallbackBase* mpOnEventLaserStripeExtractedCallback;
    [FieldOffset(104)] public VxScanCallbackBase* mpOnEventLaserPeakFoundCallback;
    [FieldOffset(112)] public VxScanCallbackBase* mpOnEventLaserFinallyFailedCallback;
    [FieldOffset(120)] public VxScanCallbackBase* mpOnEventLaserRestartFailedCallback;
    [FieldOffset(128)] public VxScanCallbackBase* mpOnEventLaserFoundFixedCallback;
    [FieldOffset(136)] public VxScanCallbackBase* mpOnEventIrregularCaptureCallback;
    [FieldOffset(144)] public VxScanCallbackBase* mpOnEventRegularCaptureCallback;
    [FieldOffset(152)] public VxScanCallbackBase* mpOnEventMinVariationBetweenStripePeakCallback;
    [FieldOffset(160)] public VxScanCallbackBase* mpOnEventNavigationTimeoutCallback;
    [FieldOffset(168)] public VxScanCallbackBase* mpOnEventNavigationResumeCallback;
    [FieldOffset(176)] public VxScanCallbackBase* mpOnEventNavigationTimerElapsedCallback;
    [FieldOffset(184)] public VxScanCallbackBase* mpOnEventNavigationCameraFailedCallback;
    [FieldOffset(192)] public VxScanCallbackBase* mpOnEventNavigationMarkerFoundCallback;
    [FieldOffset(200)] public VxScanCallbackBase* mpOnEventNavigationMarkerTimeoutCallback;
    [FieldOffset(208)] public VxScanCallbackBase* mpOnEventNavigationConnectionLostCallback;
    [FieldOffset(216)] public VxScanCallbackBase* mpOnEventNavigationFixedCallback;
    [FieldOffset(224)] public VxScanCallbackBase* mpOnEventNavigationLostCallback;
    [FieldOffset(232)] public VxScanCallbackBase* mpOnEventNavigationFrameTimeOut;
    [FieldOffset(240)] public VxScanCallbackBase* mpOnEventNavigationAvailableCallback;
    [FieldOffset(248)] public VxScanCallbackBase* mpOnEventPostProcessingListItemNameCallback;
    [FieldOffset(256)] public VxScanCallbackBase* mpOnEventPostProcessingListItemStatusCallback;
    [FieldOffset(264)] public VxScanCallbackBase* mpOnEventPostProcessingListItemProgressionCallback;
    [FieldOffset(272)] public VxScanCallbackBase* mpOnEventPostProcessingListItemIconVisibilityCallback;
    [FieldOffset(280)] public VxScanCallbackBase* mpOnEventPostProcessingListCompleteCallback;
    [FieldOffset(288)] public VxScanCallbackBase* mpOnEventMultipleCaptureCallback;
    [FieldOffset(296)] public VxScanCallbackBase* mpOnEventCapturesNullCallback;
    [FieldOffset(304)] public VxScanCallbackBase* mpOnEventCapturesVariationOverMaxCallback;
    [FieldOffset(312)] public VxScanCallbackBase* mpOnEventNotEnoughPointsFoundCallback;
    [FieldOffset(320)] public VxScanCallbackBase* mpOnEventClippingCallback;
    [FieldOffset(328)] public VxScanCallbackBase* mpOnEventCapturesCorrectedCallback;
    [FieldOffset(336)] public VxScanCallbackBase* mpOnEventMultipleExtractionCallback;
    [FieldOffset(344)] public VxScanCallbackBase* mpOnEventExtractedWidthOutsideOfRangeCallback;
    [FieldOffset(352)] public VxScanCallbackBase* mpOnEventMaxSpacingBetweenLinesReachedCallback;
    [FieldOffset(360)] public VxScanCallbackBase* mpOnEventMinimalExtractionReachedCallback;
    [FieldOffset(368)] public VxScanCallbackBase* mpOnEventMinimalExtractionNotReachedCallback;
    [FieldOffset(376)] public VxScanCallbackBase* mpOnEventMinimalStripesFoundCallback;
    [FieldOffset(384)] public VxScanCallbackBase* mpOnEventMinimalStripesNotFoundCallback;
    [FieldOffset(392)] public VxScanCallbackBase* mpOnEventReCaptureCallback;
    [FieldOffset(400)] public VxScanCallbackBase* mpOnEventAddMissingPointCallback;
    [FieldOffset(408)] public VxScanCallbackBase* mpOnEventDisableLaserCallback;
    [FieldOffset(416)] public VxScanCallbackBase* mpOnEventExtractionDecreasedCallback;
    [FieldOffset(424)] public VxScanCallbackBase* mpOnEventNavigationTimerElapsedWhileMeasuringCallback;
    [FieldOffset(432)] public VxScanCallbackBase* mpOnEventAdditionalEvent1Callback;
    [FieldOffset(440)] public VxScanCallbackBase* mpOnEventAdditionalEvent2Callback;
    [FieldOffset(448)] public VxScanCallbackBase* mpOnEventAdditionalEvent3Callback;
    [FieldOffset(456)] public VxScanCallbackBase* mpOnEventAdditionalEvent4Callback;
    [FieldOffset(464)] public VxScanCallbackBase* mpOnEventAdditionalEvent5Callback;

    /// <summary>The events the bridge passes to the host's event callback, with their data.</summary>
    public enum Event
    {
        ParametersChanged, ScanInvalid, ScanChanged, ProcessModeChanged, ScanDataReady,
        ResetRequested, ResetCompleted, StepRequested, StepCompleted, StartRequested, StartCompleted,
        SuspendRequested, SuspendCompleted, ResumeRequested, ResumeCompleted, StopRequested, StopCompleted,
        HaltRequested, HaltCompleted, SensorConfigurationFormOpened, SensorConfigurationFormClosed,
        SensorCalibrationFormOpened, SensorCalibrationFormClosed, ViewTextureFormOpened, ViewTextureFormClosed,
        ExceptionCaught, SensorPlugged, SensorUnplugged, OutOfMemory, AiconFormOpened, AiconFormClosed,
        AiconStartRequested, AiconStartCompleted, AiconStopRequested, AiconStopCompleted,
        FeaturesParametersChanged, SurfaceParametersChanged, FacetsParametersChanged, TextureParametersChanged,
        TextureContrastBrightnessApplied, FeaturesStateChanged, FeaturesSelectionChanged,
        EntitiesSelectionChanged, EntityOriginChanged, EntitiesChanged, RecycledFacetsSelectionChanged,
        FacetsSelectionChanged, SplatSelectionChanged, UnitsChanged, ScanGuiShown, ScanGuiHidden
    }

    /// <summary>A new API object in the C heap, zeroed (no bridge yet, no callback).</summary>
    public static VxScanApiImplementation* New()
    {
        VxScanApiImplementation* lpImplementation = (VxScanApiImplementation*)Marshal.AllocHGlobal(sizeof(VxScanApiImplementation));
        *lpImplementation = default(VxScanApiImplementation);
        return lpImplementation;
    }

    /// <summary>Passes one event of the scan window to the host's event callback.</summary>
    public static void OnEvent(VxScanApiImplementation* ppImplementation, Event pEvent, uint pData)
    {
        VxScanCallbackBase.Call(ppImplementation->mpOnEventCallback, (int)pEvent, pData);
    }
}

namespace VxCommonApiDefinition
{
    /// <summary>The entity types as the API numbers them (the selection managers take the number).</summary>
    public static class ABistVxEntityType
    {
        public const int EntityTypeReference = 0;
    }
}
