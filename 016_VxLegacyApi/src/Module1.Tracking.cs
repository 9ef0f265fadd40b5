/*
 * Bridges a pointer-based legacy tracking API to managed GUI objects. Most calls read an integer
 * at offset 4 of the implementation to pick a VxTrackingLegacyApiBridge, then forward to its
 * configuration form or tracker manager GUI. A flag byte at offset 8 makes DoEvents and
 * StartTrackerCalibration save the current OpenGL device and rendering context into the same block
 * and make them current again afterward. Several wrappers free block storage through one shared
 * helper, which chooses between a process heap and another release path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal unsafe partial class Module1
{
    internal static IxviMex.DisplayMode ToGuiDisplayMode(VxScanApiImplementation* e, VxScanApiBase.DisplayMode.Type pDisplayMode)
    {
        int value = (int)pDisplayMode;
        // Only values 0 through 26 are cast directly, so 5 becomes display mode 5, while 30 or -1
        // fall through to the enum's default value.
        if (value >= 0 && value <= 26)
        {
            return (IxviMex.DisplayMode)value;
        }
        return default(IxviMex.DisplayMode);
    }

    internal static MetaPoint3d* SelectMetaPoint(p* e, uint pIndex)
    {
        *(int*)((byte*)e + 12) = (int)pIndex;
        // Stores the index at offset 12, then returns the element pIndex * 16 bytes past the base
        // pointer held in the first field, so index 3 yields base + 48.
        return (MetaPoint3d*)((byte*)*(void**)e + pIndex * 16u);
    }

    internal static void ReleaseVectorArray(aw* e)
    {
        adz(e);
    }

    internal static be* InitializeBlockArray(be* e)
    {
        *(int*)e = 0;
        *(int*)((byte*)e + 8) = 0;
        *(int*)((byte*)e + 12) = 0;
        *(int*)((byte*)e + 16) = 0;
        *(int*)((byte*)e + 20) = 1024;
        *(int*)((byte*)e + 24) = 10;
        *(int*)((byte*)e + 28) = 0;
        *(int*)((byte*)e + 4) = 0;
        *(int*)((byte*)e + 32) = -1;
        // Returns the same pointer it was given, so a caller can initialize and use the block in
        // one expression.
        return e;
    }

    internal static void ReleaseBlockArray(be* e)
    {
        aeb(e);
    }

    private static void FreeBlocks(void* allocator, void* blocks)
    {
        // The first field of the owning object is read as the allocator pointer; when it is null,
        // the heap path is skipped entirely.
        HeapAllocator* heapAllocator = *(HeapAllocator**)allocator;
        if (heapAllocator == null)
        {
            ob(blocks);
        }
        else
        {
            uint* header = (uint*)((byte*)blocks - 4);
            // The 4-byte value just before the blocks decides where the heap allocation starts: if
            // it is -1, HeapFree gets blocks minus 4, otherwise it gets blocks minus 8.
            if (*(int*)header == -1)
            {
                // HeapFree receives the heap handle stored in the allocator's first field, with no
                // flags.
                HeapFree(*(void**)heapAllocator, 0u, (void*)header);
            }
            else
            {
                HeapFree(*(void**)heapAllocator, 0u, (void*)((byte*)header - 4));
            }
        }
    }

    internal static void FreeVectorBlocks(aw* e, tvmet.n** ppBlocks)
    {
        // This wrapper and the two below share FreeBlocks, so each owner type must keep its
        // allocator pointer as its first field.
        FreeBlocks((void*)e, (void*)ppBlocks);
    }

    internal static void FreeBlockPointers(bd* e, bb** ppBlocks)
    {
        FreeBlocks((void*)e, (void*)ppBlocks);
    }

    internal static void FreeTrackingModelBlocks(ca* e, TrackingModel*** ppBlocks)
    {
        FreeBlocks((void*)e, (void*)ppBlocks);
    }

    internal static void TerminateVxTrackingLegacyApiObject()
    {
        if (ie != null)
        {
            // The pointer is copied before the call on ie so the same object can still be deleted
            // afterward; clearing ie makes a second termination skip this block.
            VxTrackingLegacyApiImplementation* implementation = ie;
            aeu(ie);
            delete((void*)implementation);
            ie = null;
        }
        VxLegacyApi.ApiManager.RemoveInstance();
    }

    private static VxTrackingLegacyApiBridge Bridge(VxTrackingLegacyApiImplementation* e)
    {
        // The integer at offset 4 of the implementation selects the bridge instance, so each
        // implementation object talks to its own bridge.
        return VxTrackingLegacyApiBridge.Instance(*(int*)((byte*)e + 4));
    }

    private static void RestoreGlContext(VxTrackingLegacyApiImplementation* e)
    {
        // Nothing is restored unless the flag byte at offset 8 is set and a non-null context has
        // been saved at offset 16.
        if (*((byte*)e + 8) != 0)
        {
            HGLRC__* context = *(HGLRC__**)((byte*)e + 16);
            if (context != null)
            {
                wglMakeCurrent(*(HDC__**)((byte*)e + 12), context);
            }
        }
    }

    internal static void DoEvents(VxTrackingLegacyApiImplementation* e)
    {
        // The current device and GL context are captured before the bridge processes events and
        // are made current again afterward, so the caller gets its own context back even if event
        // handling switched it.
        if (*((byte*)e + 8) != 0)
        {
            *(HDC__**)((byte*)e + 12) = wglGetCurrentDC();
            *(HGLRC__**)((byte*)e + 16) = wglGetCurrentContext();
        }
        Bridge(e).DoEvents();
        RestoreGlContext(e);
    }

    internal static void SetPrimaryCallback(VxTrackingLegacyApiImplementation* e, VxTrackingLegacyCallbackBase* ppCallback)
    {
        *(VxTrackingLegacyCallbackBase**)((byte*)e + 32) = ppCallback;
    }

    /// <summary>
    /// Both setters store the caller's pointer as given, at offsets 40 and 32, without copying the
    /// callback.
    /// </summary>
    internal static void SetSecondaryCallback(VxTrackingLegacyApiImplementation* e, VxTrackingLegacyCallbackBase* ppCallback)
    {
        *(VxTrackingLegacyCallbackBase**)((byte*)e + 40) = ppCallback;
    }

    internal static bool IsTrackerCreated(VxTrackingLegacyApiImplementation* e)
    {
        return Bridge(e).GetConfigurationGuiForm().IsTrackerCreated();
    }

    internal static bool IsTrackerCalibrationPossible(VxTrackingLegacyApiImplementation* e)
    {
        // A missing tracker manager GUI yields false instead of a null dereference; the same guard
        // appears in IsViewImagePossible.
        if (Bridge(e).GetTrackerManagerGui() == null)
        {
            return false;
        }
        return Bridge(e).GetTrackerManagerGui().IsTrackerCalibrationPossible();
    }

    internal static void GetLastCalibrationDate(VxTrackingLegacyApiImplementation* e, uint* prYear, uint* prMonth, uint* prDay)
    {
        // No null check here, so this needs a tracker manager GUI to exist; the three parts are
        // written as unsigned year, month and day.
        DateTime date = Bridge(e).GetTrackerManagerGui().GetLastCalibrationDate();
        *prYear = (uint)date.Year;
        *prMonth = (uint)date.Month;
        *prDay = (uint)date.Day;
    }

    internal static void StartTrackerCalibration(VxTrackingLegacyApiImplementation* e)
    {
        *((byte*)e + 8) = 1;
        *(HDC__**)((byte*)e + 12) = wglGetCurrentDC();
        *(HGLRC__**)((byte*)e + 16) = wglGetCurrentContext();
        *((byte*)e + 21) = 1;
        Bridge(e).SetGuiMaximized(true);
        // The GUI is maximized, shown in calibration-only mode, runs the calibration, and is then
        // restored to normal size, with the saved GL context made current again last.
        Bridge(e).ShowGui(IxviMex.DisplayMode.TrackerCalibrationOnly, false);
        Bridge(e).GetConfigurationGuiForm().GetTrackerManagerGui().StartTrackerCalibration();
        Bridge(e).SetGuiMaximized(false);
        RestoreGlContext(e);
    }

    internal static bool IsViewImagePossible(VxTrackingLegacyApiImplementation* e)
    {
        if (Bridge(e).GetTrackerManagerGui() == null)
        {
            return false;
        }
        return Bridge(e).GetTrackerManagerGui().IsViewImagePossible();
    }

    internal static void ShowTrackerViewImage(VxTrackingLegacyApiImplementation* e)
    {
        if (Bridge(e).GetTrackerManagerGui() != null)
        {
            Bridge(e).GetTrackerManagerGui().ShowTrackerViewImgForm((Form)null);
        }
    }

    internal static void ShowTrackerConfiguration(VxTrackingLegacyApiImplementation* e, bool pShow)
    {
        if (Bridge(e).GetTrackerManagerGui() != null)
        {
            if (pShow)
            {
                // The configuration form opens only if super-user mode is granted; hiding has no
                // such check.
                if (Bridge(e).GetConfigurationGuiForm().InvokeSuperUserMode())
                {
                    Bridge(e).GetTrackerManagerGui().ShowTrackerConfigurationForm((Form)null);
                }
            }
            else
            {
                Bridge(e).GetTrackerManagerGui().HideTrackerConfigurationForm();
            }
        }
    }

    internal static bool IsReferenceDetected(VxTrackingLegacyApiImplementation* e)
    {
        // Only the Docked status state counts as a detected reference.
        return Bridge(e).GetTrackerManagerGui().GetReferenceDetectionStatusState() == UtilitiesGui.StatusFormState.Docked;
    }

    internal static void GetTrackerStatusColor(VxTrackingLegacyApiImplementation* e, a.aa* ppColor)
    {
        // The color is written as four ints at offsets 0, 4, 8 and 12 holding alpha, red, green
        // and blue.
        Color alpha = Bridge(e).GetTrackerManagerGui().GetTrackerStatusColor();
        *(int*)ppColor = alpha.A;
        Color red = Bridge(e).GetTrackerManagerGui().GetTrackerStatusColor();
        *(int*)((byte*)ppColor + 4) = red.R;
        Color green = Bridge(e).GetTrackerManagerGui().GetTrackerStatusColor();
        *(int*)((byte*)ppColor + 8) = green.G;
        Color blue = Bridge(e).GetTrackerManagerGui().GetTrackerStatusColor();
        *(int*)((byte*)ppColor + 12) = blue.B;
    }

    internal static bool IsTrackerReady(VxTrackingLegacyApiImplementation* e)
    {
        return Bridge(e).GetTrackerManagerGui().IsTrackerReady();
    }

    internal static VxTrackingLegacyApi.ReferenceMode.Type GetReferenceMode(VxTrackingLegacyApiImplementation* e)
    {
        // Unknown is returned both when the scan is invalid and when its mode is neither Targets
        // nor Tracker.
        if (Bridge(e).GetConfigurationGuiForm().IsScanValid())
        {
            ReferencingMode.Mode mode = agw((Scan*)Bridge(e).GetConfigurationGuiForm().GetScan());
            if (mode == ReferencingMode.Mode.Targets)
            {
                return VxTrackingLegacyApi.ReferenceMode.Type.Targets;
            }
            if (mode == ReferencingMode.Mode.Tracker)
            {
                return VxTrackingLegacyApi.ReferenceMode.Type.Tracker;
            }
        }
        return VxTrackingLegacyApi.ReferenceMode.Type.Unknown;
    }

    internal static void OpenPositioningFeatures(VxTrackingLegacyApiImplementation* e)
    {
        Bridge(e).GetConfigurationGuiForm().OpenPositioningFeatures();
    }

    internal static void SavePositioningFeatures(VxTrackingLegacyApiImplementation* e)
    {
        Bridge(e).GetConfigurationGuiForm().SavePositioningFeatures();
    }

    internal static bool IsRigidBodyCreationStarted(VxTrackingLegacyApiImplementation* e)
    {
        return Bridge(e).GetTrackerManagerGui().IsRigidBodyCreationStarted();
    }

    internal static bool IsTrackingStarted(VxTrackingLegacyApiImplementation* e)
    {
        return Bridge(e).GetTrackerManagerGui().IsTrackingStarted();
    }

    internal static void StartTracking(VxTrackingLegacyApiImplementation* e)
    {
        Bridge(e).GetTrackerManagerGui().StartTracking();
    }

    internal static void StopTracking(VxTrackingLegacyApiImplementation* e)
    {
        Bridge(e).GetTrackerManagerGui().StopTracking();
    }

    internal static uint GetTrackingModelCount(VxTrackingLegacyApiImplementation* e)
    {
        if (Bridge(e).GetConfigurationGuiForm().GetScan() != null)
        {
            // The count is the unsigned value at offset 28 of the object akc returns; without a
            // scan the count is 0.
            return *(uint*)((byte*)akc((Scan*)Bridge(e).GetConfigurationGuiForm().GetScan()) + 28);
        }
        return 0u;
    }

    internal static void ClearTrackingModels(VxTrackingLegacyApiImplementation* e)
    {
        if (Bridge(e).GetConfigurationGuiForm().GetScan() != null)
        {
            // With no scan this does nothing.
            agg(akc((Scan*)Bridge(e).GetConfigurationGuiForm().GetScan()), 0u);
        }
    }
}
