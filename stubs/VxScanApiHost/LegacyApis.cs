// Stand-in for the calling program's native side of the legacy probing (HPSLegacyApi) and tracking (VxTrackingLegacyApi) APIs: their types, the implementation objects the entry points read, the host's callbacks.
using System;
using System.Runtime.InteropServices;
using Engine;

/// <summary>The legacy probing API: its types, and what it calls on the host.</summary>
public unsafe partial struct HPSLegacyApi
{
    public IntPtr mpVtable;

    public static class ReferenceMode
    {
        public enum Type { Scanner, Probe, Clamping }
    }

    public static class ProbeStatus
    {
        public enum Type
        {
            NotAvailable, NotCalibrated, NotDetected, Healthy, Parked, PartiallyParked, MissingMarkers,
            TooCloseToToolshed, LowAccuracy, TooCloseToSensor, TooCloseToTracker, Controlled, DebugData
        }
    }

    public static class ProbingMode
    {
        public enum Type { Master, Slave }
    }

    /// <summary>The events passed to the host's event callback.</summary>
    public enum Event { HideInspectorInterfaceWindow, StatusChanged }

    /// <summary>Asks the host to hide its inspection window (the scan window is being hidden).</summary>
    public static void HideInspectorInterfaceWindow(HPSLegacyImplementation* ppImplementation)
    {
        HPSLegacyImplementation.OnEvent(ppImplementation, Event.HideInspectorInterfaceWindow);
    }

    /// <summary>Tells the host that the tracker's status (readiness, probe, tips) was read again.</summary>
    public static void StatusChanged(HPSLegacyImplementation* ppImplementation)
    {
        HPSLegacyImplementation.OnEvent(ppImplementation, Event.StatusChanged);
    }
}

/// <summary>A callback object of the host (see VxScanCallbackBase).</summary>
public unsafe partial struct HPSCallbackBase
{
    public IntPtr mHandle;

    public static HPSCallbackBase* New(Action<int, uint> ppFunction)
    {
        return Native.New<HPSCallbackBase>(ppFunction);
    }

    public static void Call(HPSCallbackBase* ppCallback, int pEvent, uint pData)
    {
        if (ppCallback != null)
        {
            Native.Of<Action<int, uint>>(ppCallback)(pEvent, pData);
        }
    }
}

/// <summary>
/// The legacy probing API object. The entry points read the bridge's handle at offset 4 (also as
/// HPSLegacy), the keep-the-host's-OpenGL-context flag at 8, the 32-bit context slots at 12 and
/// 16, the calibration flags at 21 and 22 and the thirteen 32-bit callback slots from 44.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 112)]
public unsafe partial struct HPSLegacyImplementation
{
    [FieldOffset(4)] public int HPSLegacy;
    [FieldOffset(8)] public bool mKeepOpenGlContext;

    /// <summary>The host's callback for the events of the API (HPSLegacyApi.Event).</summary>
    [FieldOffset(96)] public HPSCallbackBase* mpOnEventCallback;

    public static HPSLegacyImplementation* New()
    {
        HPSLegacyImplementation* lpImplementation = (HPSLegacyImplementation*)Marshal.AllocHGlobal(sizeof(HPSLegacyImplementation));
        *lpImplementation = default(HPSLegacyImplementation);
        return lpImplementation;
    }

    public static void OnEvent(HPSLegacyImplementation* ppImplementation, HPSLegacyApi.Event pEvent)
    {
        HPSCallbackBase.Call(ppImplementation->mpOnEventCallback, (int)pEvent, 0u);
    }
}

/// <summary>The legacy tracking API: its types.</summary>
public unsafe partial struct VxTrackingLegacyApi
{
    public IntPtr mpVtable;

    public static class ReferenceMode
    {
        public enum Type { Unknown, Targets, Tracker }
    }

    /// <summary>The events passed to the host's callbacks.</summary>
    public enum Event { UpdateRequested, RigidBodyAccepted, TrackerCalibrationStopped, TrackingDataReady }
}

/// <summary>A callback object of the host (see VxScanCallbackBase).</summary>
public unsafe partial struct VxTrackingLegacyCallbackBase
{
    public IntPtr mHandle;

    public static VxTrackingLegacyCallbackBase* New(Action<int, uint> ppFunction)
    {
        return Native.New<VxTrackingLegacyCallbackBase>(ppFunction);
    }

    public static void Call(VxTrackingLegacyCallbackBase* ppCallback, int pEvent, uint pData)
    {
        if (ppCallback != null)
        {
            Native.Of<Action<int, uint>>(ppCallback)(pEvent, pData);
        }
    }
}

/// <summary>
/// The legacy tracking API object. The entry points read the bridge's handle at offset 4, the
/// keep-the-host's-OpenGL-context flag at 8, the context pointers at 12 and 16, the calibration
/// flag at 21, and the host's primary and secondary callbacks at 32 and 40.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 48)]
public unsafe partial struct VxTrackingLegacyApiImplementation
{
    [FieldOffset(4)] public int mBridge;
    [FieldOffset(8)] public bool mKeepOpenGlContext;
    [FieldOffset(32)] public VxTrackingLegacyCallbackBase* mpPrimaryCallback;
    [FieldOffset(40)] public VxTrackingLegacyCallbackBase* mpSecondaryCallback;

    public static VxTrackingLegacyApiImplementation* New()
    {
        VxTrackingLegacyApiImplementation* lpImplementation = (VxTrackingLegacyApiImplementation*)Marshal.AllocHGlobal(sizeof(VxTrackingLegacyApiImplementation));
        *lpImplementation = default(VxTrackingLegacyApiImplementation);
        return lpImplementation;
    }

    /// <summary>Passes one event to the host's primary and secondary callbacks.</summary>
    public static void OnEvent(VxTrackingLegacyApiImplementation* ppImplementation, VxTrackingLegacyApi.Event pEvent)
    {
        VxTrackingLegacyCallbackBase.Call(ppImplementation->mpPrimaryCallback, (int)pEvent, 0u);
        VxTrackingLegacyCallbackBase.Call(ppImplementation->mpSecondaryCallback, (int)pEvent, 0u);
    }
}
