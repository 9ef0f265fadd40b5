// Stand-in for the engine's controller interface that ConfigurationGui calls (NativeController, ProcessManagerGui, ScannerNative, Scanner, the Static*Methods, the GUI messages): each reads or changes the one session of ProcessManager; nothing is scanned.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Engine;

/// <summary>The messages the engine posts to the GUI through the GUI message callback.</summary>
public enum SpatioCodGuiMessage : uint
{
    SensorUnplugged = 1,
    SensorPlugged,
    ControllerUpdateRequest,
    OutOfMemory,
    StartRequested,
    StopRequested,
    HaltRequested
}

/// <summary>The process manager seen as the controller of the process flow.</summary>
public static unsafe partial class NativeController
{
    private static Session Of(void* ppController)
    {
        return ProcessManager.Of(ppController);
    }

    public static ProcessManager* GetController()
    {
        return ProcessManager.Instance();
    }

    public static ProcessManager* AsProcessFlowBase(ProcessManager* ppController)
    {
        return ppController;
    }

    public static ProcessManager* GetScanSensor(ProcessManager* ppController)
    {
        return ppController;
    }

    public static void* GetSystemConsole()
    {
        return null;
    }

    public static void UseConsoleInApp(void* ppConsole, bool pUse)
    {
    }

    public static void EnableStackTrace(ProcessManager* ppController, bool pEnable)
    {
        Of(ppController).mStackTrace = pEnable;
    }

    public static void EnableVirtualization(ProcessManager* ppController, bool pEnable)
    {
        Of(ppController).mVirtualization = pEnable;
    }

    public static bool IsStopped(ProcessManager* ppController)
    {
        return !Of(ppController).mRunning;
    }

    public static bool GetLoadingSessionState(ProcessManager* ppController)
    {
        return Of(ppController).mLoadingSession;
    }

    public static ProcessBase.ProcessMode.Type GetProcessFlowMode(ProcessManager* ppController)
    {
        return Of(ppController).mProcessMode;
    }

    public static void* GetICGAcquisitionProcess(ProcessManager* ppController)
    {
        return Of(ppController).GetProcess(FlowStage.Acquisition);
    }

    public static void* GetIcgImageProcessingProcess(ProcessManager* ppController)
    {
        return Of(ppController).GetProcess(FlowStage.ImageProcessing);
    }

    public static void* GetIcgPositioningProcess(ProcessManager* ppController)
    {
        return Of(ppController).GetProcess(FlowStage.Positioning);
    }

    public static void* GetIcgCurveReconstructionProcess(ProcessManager* ppController)
    {
        return Of(ppController).GetProcess(FlowStage.CurveReconstruction);
    }

    public static void* GetIcgSurfaceReconstructionProcess(ProcessManager* ppController)
    {
        return Of(ppController).GetProcess(FlowStage.SurfaceReconstruction);
    }

    public static void* GetIcgScanParameters(ProcessManager* ppController)
    {
        return Of(ppController).GetProcess(FlowStage.SensorParameters);
    }

    public static void* GetTrackerManager(ProcessManager* ppController)
    {
        return (void*)Of(ppController).mpTrackerManager;
    }

    public static void* GetPhotogrammetryManager(ProcessManager* ppController)
    {
        return (void*)Of(ppController).mpPhotogrammetryManager;
    }

    /// <summary>The buffers between the stages: their lengths are kept, nothing flows through them.</summary>
    public static void CreateBufferStructure(ProcessManager* ppController, uint pImages, uint pCurves2d, uint pPositioningFeatures2d, uint pImages3d, uint pPoses, uint pImages3dCopy, uint pCurves3d, uint pTransformedImages3d, uint pScanCommands)
    {
        uint[] lpLengths = Of(ppController).mpBufferLengths;
        lpLengths[0] = pImages;
        lpLengths[1] = pCurves2d;
        lpLengths[2] = pPositioningFeatures2d;
        lpLengths[3] = pImages3d;
        lpLengths[4] = pPoses;
        lpLengths[5] = pImages3dCopy;
        lpLengths[6] = pCurves3d;
        lpLengths[7] = pTransformedImages3d;
        lpLengths[8] = pScanCommands;
    }

    // The stand-in keeps one configuration per sensor, its template: the two are always the same.
    public static void UpdateScannerTemplateWithCurrentConfiguration(ProcessManager* ppController, int pFlags) { }
    public static void UpdateTrackerTemplateWithCurrentConfiguration(ProcessManager* ppController, bool pAll) { }
    public static void UpdatePhotogrammetryTemplateWithCurrentConfiguration(ProcessManager* ppController, bool pAll) { }
    public static void UpdateCurrentConfigurationWithScannerTemplate(ProcessManager* ppController, bool pAll) { }
    public static void UpdateCurrentConfigurationWithTrackerTemplate(ProcessManager* ppController) { }
    public static void UpdateCurrentConfigurationWithPhotogrammetryTemplate(ProcessManager* ppController, bool pAll) { }

    /// <summary>No controller firmware is here to update.</summary>
    public static void UpdateRequested(ProcessManager* ppController, bool* ppStopRequested) { }

    /// <summary>Moves the current scan's facets by the pose.</summary>
    public static void TransformData(ProcessManager* ppController, Pose3d* ppPose, ProgressIndicator* ppProgress)
    {
        Scan* lpScan = Of(ppController).GetCurrentScan();
        if (lpScan == null || ppPose == null)
            return;
        double* lpMatrix = (double*)ppPose;
        foreach (float[] lpFacet in Native.Of<ScanSection.State>(Scan.Of(lpScan).mpSection).mpFacets)
        {
            for (int lCorner = 0; lCorner < 9; lCorner += 3)
            {
                float lX = lpFacet[lCorner], lY = lpFacet[lCorner + 1], lZ = lpFacet[lCorner + 2];
                for (int lRow = 0; lRow < 3; lRow++)
                    lpFacet[lCorner + lRow] = (float)(lpMatrix[4 * lRow] * lX + lpMatrix[4 * lRow + 1] * lY + lpMatrix[4 * lRow + 2] * lZ + lpMatrix[4 * lRow + 3]);
            }
        }
    }
}

/// <summary>The scanner device as the engine shows it: what its template says it has.</summary>
public unsafe partial struct Scanner
{
    public IntPtr mHandle;

    public static Scanner* GetScanner()
    {
        return (Scanner*)ProcessManager.Instance();
    }

    private Session GetSession()
    {
        fixed (Scanner* lpThis = &this)
            return ProcessManager.Of(lpThis);
    }

    public bool IsTouchProbeEnabled() { return GetSession().Supports("TouchProbe"); }
    public bool IsScanCodedFeatureReflective() { return GetSession().Supports("ReflectiveCodedFeatures"); }
    public bool IsTargetingDevice() { return GetSession().Supports("Targeting"); }

    /// <summary>The controller of a touch probe combined with the scanner, when the template has one.</summary>
    public ConfigurationController* GetConfigurationController()
    {
        fixed (Scanner* lpThis = &this)
            return GetSession().Supports("CombinedProbing") ? (ConfigurationController*)lpThis : null;
    }
}

public unsafe partial struct ConfigurationController
{
    public IntPtr mHandle;

    private Session GetSession()
    {
        fixed (ConfigurationController* lpThis = &this)
            return ProcessManager.Of(lpThis);
    }

    public bool IsCombinedProbingSupported() { return GetSession().Supports("CombinedProbing"); }
    public bool IsCombinedProbingDeleteSupported() { return GetSession().Supports("CombinedProbingDelete"); }
}

/// <summary>The scanner's acquisition parameters: applying takes the current ones, resetting goes back to the applied ones.</summary>
public static unsafe partial class ScannerNative
{
    public static Scanner* GetScanner()
    {
        return Scanner.GetScanner();
    }

    public static void ApplyParameters(Scanner* ppScanner, int pFlags)
    {
        Session lpSession = ProcessManager.Of(ppScanner);
        lpSession.mpAppliedScannerParameters = new Dictionary<string, object>(lpSession.mpScannerParameters);
    }

    public static void ResetParameters(Scanner* ppScanner, bool pDefaults)
    {
        Session lpSession = ProcessManager.Of(ppScanner);
        lpSession.mpScannerParameters = pDefaults ? new Dictionary<string, object>() : new Dictionary<string, object>(lpSession.mpAppliedScannerParameters);
    }
}

public static unsafe partial class StaticProcessConfigurationMethods
{
    public static ProcessBase.ProcessMode.Type GetProcessMode()
    {
        return ProcessManager.Of(ProcessManager.Instance()).mProcessMode;
    }
}

public static unsafe partial class StaticConfigurableInterfaceMethods
{
    public static void SetProcessMode(ProcessBase.ProcessMode.Type pMode)
    {
        ProcessManager.Of(ProcessManager.Instance()).mProcessMode = pMode;
    }
}

public static unsafe partial class StaticPhotogrammetryIOMethods
{
    public static void UpdatePhotogrammetryTemplateWithConfiguration(IntPtr ppController, int pFlags) { }
}

/// <summary>A buffer between two stages as the GUI reads it: a native block whose word at offset 48 is the number of items waiting.</summary>
public unsafe partial struct BufferAccess
{
    public IntPtr Ptr;
}

public static unsafe partial class StaticBufferAccessMethods
{
    private static BufferAccess Get(IntPtr ppController, int pIndex)
    {
        Session lpSession = ProcessManager.Of((void*)ppController);
        if (lpSession.mpBuffers[pIndex] == IntPtr.Zero)
        {
            lpSession.mpBuffers[pIndex] = Marshal.AllocHGlobal(64);
            for (int lOffset = 0; lOffset < 64; lOffset += 4)
                Marshal.WriteInt32(lpSession.mpBuffers[pIndex], lOffset, 0);
        }
        BufferAccess lBuffer;
        lBuffer.Ptr = lpSession.mpBuffers[pIndex];
        return lBuffer;
    }

    public static BufferAccess GetImageArrayBuffer(IntPtr ppController) { return Get(ppController, 0); }
    public static BufferAccess GetCurve2dArrayBuffer(IntPtr ppController) { return Get(ppController, 1); }
    public static BufferAccess GetPositioning2dFeaturesArrayBuffer(IntPtr ppController) { return Get(ppController, 2); }
    public static BufferAccess Get3dImageArrayBuffer(IntPtr ppController) { return Get(ppController, 3); }
    public static BufferAccess GetPose3dArrayBuffer(IntPtr ppController) { return Get(ppController, 4); }
    public static BufferAccess Get3dImageCopyArrayBuffer(IntPtr ppController) { return Get(ppController, 5); }
    public static BufferAccess GetCurve3dArrayBuffer(IntPtr ppController) { return Get(ppController, 6); }
    public static BufferAccess GetTransformed3dImageArrayBuffer(IntPtr ppController) { return Get(ppController, 7); }
    public static BufferAccess GetScanCommandArrayBuffer(IntPtr ppController) { return Get(ppController, 8); }
}

/// <summary>Whether the engine writes its activity log: calibration switches it off for a while.</summary>
public static partial class ActivateLogConfigurationManager
{
    private static bool sDisabled;
    private static bool sPreviousDisabled;

    public static bool IsActivateLogDisabled() { return sDisabled; }

    public static void DisableActivateLog()
    {
        if (!sDisabled)
            sPreviousDisabled = sDisabled;
        sDisabled = true;
    }

    public static void RestoreActivateLog()
    {
        sDisabled = sPreviousDisabled;
    }
}

namespace Engine
{
    public unsafe partial class Session
    {
        public bool mStackTrace;
        public IntPtr mpTrackerManager;
        public IntPtr mpPhotogrammetryManager;
        public IntPtr[] mpBuffers = new IntPtr[9];
        public Dictionary<string, object> mpScannerParameters = new Dictionary<string, object>();
        public Dictionary<string, object> mpAppliedScannerParameters = new Dictionary<string, object>();

        /// <summary>Whether the scanner's template lists the feature in its Supports line.</summary>
        public bool Supports(string ppFeature)
        {
            string lValue;
            return IsCreated(Scanner) && mpTemplates[Scanner].TryGetValue("Supports", out lValue) && Array.IndexOf(lValue.Split(','), ppFeature) >= 0;
        }
    }
}
