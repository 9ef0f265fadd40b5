/*
 * Exposes the scanning API's export, surface-parameter, octree-query and facet-editing operations
 * as static entry points that take a raw implementation pointer. Each entry point resolves the
 * bridge object from pImplementation->Instance through VxScanApiBridge.Instance. It then either
 * forwards to the bridge directly or goes on to the configuration form and its parameters manager.
 * Export and save calls convert the form's result codes into the API result enumeration with the
 * same switch table. Calls that may run surface or facet work can save the current OpenGL device
 * and rendering contexts into the shared implementation structure and make them current again
 * afterwards. Octree queries follow a pointer chain from the form's scan and give zero when any
 * link is null.
 */
using System;
//using VxScanApiBridgeCpp;
using UtilitiesGui;
using static VxScanApiBase;
using ConfigurationGui;
using IxviMex;
//using MViewerSdk;
//using BuildEntityGui;
//using VxScanSdk;

internal unsafe partial class Module1
{
    /// <summary>
    /// With no file name given, the form decides the target itself. Each result from the form is
    /// translated to the API enumeration one to one.
    /// </summary>
    internal static unsafe VxScanApiBase.FunctionResult.Type ExportEntity(VxScanApiImplementation* pImplementation)
    {
        // Every branch of the switch below, default included, assigns result, so the value
        // returned is always defined.
        VxScanApiBase.FunctionResult.Type result;
        // The bridge and its form are looked up again from the handle on each call; nothing is
        // cached in this class between calls.
        switch (VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().ExportEntity(false))
        {
            // Ok is the only form code that maps to Success by name; every other listed code maps
            // to a specific API failure or cancel code.
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Ok:
                result = VxScanApiBase.FunctionResult.Type.Success;
                break;
            // A user cancel in the form becomes Cancel rather than a failure code, so callers can
            // tell a declined dialog apart from an error.
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CanceledByUser:
                result = VxScanApiBase.FunctionResult.Type.Cancel;
                break;
            // The API names here differ from the form's names, for example Error becomes
            // LastScanFailed. The same table is repeated in every export overload and in
            // SaveFacets, so a change to one copy must be carried to all of them.
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Error:
                result = VxScanApiBase.FunctionResult.Type.LastScanFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CannotInitializeSensor:
                result = VxScanApiBase.FunctionResult.Type.LidarConfigurationFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidScan:
                result = VxScanApiBase.FunctionResult.Type.NoScan;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ConfigurationFileNotFound:
                result = VxScanApiBase.FunctionResult.Type.NoProject;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
                result = VxScanApiBase.FunctionResult.Type.VolumeLoadingFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidTriangleModel:
                result = VxScanApiBase.FunctionResult.Type.SurfaceExportFailed;
                break;
            // SensorNotInitialized is reported as OctreeAllocationFailed and ErrorProcessMode as
            // OctreeTooBig; callers see only the API name.
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
                result = VxScanApiBase.FunctionResult.Type.OctreeAllocationFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
                result = VxScanApiBase.FunctionResult.Type.OctreeTooBig;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoPositioningObject:
                result = VxScanApiBase.FunctionResult.Type.VolumeAlreadyExists;
                break;
            // A write failure in the form is the one case reported as ExportFailed.
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
                result = VxScanApiBase.FunctionResult.Type.ExportFailed;
                break;
            // Any form result not listed above is returned as Success.
            default:
                result = VxScanApiBase.FunctionResult.Type.Success;
                break;
        }
        return result;
    }
    /// <summary>
    /// Takes the target name as a zero-terminated 8-bit string; the pointer must reach a
    /// terminating zero byte, because the string constructor reads until it finds one.
    /// </summary>
    internal static unsafe VxScanApiBase.FunctionResult.Type ExportEntity(VxScanApiImplementation* pImplementation, sbyte* ppFileName)
    {
        VxScanApiBase.FunctionResult.Type result;
        // The caller's buffer is copied into a managed string here, so it only has to stay valid
        // until this line returns.
        string str = new string(ppFileName);
        // Giving a name selects the form's named ExportEntity overload; the first argument is
        // false in every export overload here, and the result is mapped exactly as in the overload
        // without a name.
        switch (VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().ExportEntity(false, str))
        {
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Ok:
                result = VxScanApiBase.FunctionResult.Type.Success;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CanceledByUser:
                result = VxScanApiBase.FunctionResult.Type.Cancel;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Error:
                result = VxScanApiBase.FunctionResult.Type.LastScanFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CannotInitializeSensor:
                result = VxScanApiBase.FunctionResult.Type.LidarConfigurationFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidScan:
                result = VxScanApiBase.FunctionResult.Type.NoScan;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ConfigurationFileNotFound:
                result = VxScanApiBase.FunctionResult.Type.NoProject;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
                result = VxScanApiBase.FunctionResult.Type.VolumeLoadingFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidTriangleModel:
                result = VxScanApiBase.FunctionResult.Type.SurfaceExportFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
                result = VxScanApiBase.FunctionResult.Type.OctreeAllocationFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
                result = VxScanApiBase.FunctionResult.Type.OctreeTooBig;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoPositioningObject:
                result = VxScanApiBase.FunctionResult.Type.VolumeAlreadyExists;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
                result = VxScanApiBase.FunctionResult.Type.ExportFailed;
                break;
            default:
                result = VxScanApiBase.FunctionResult.Type.Success;
                break;
        }
        return result;
    }
    /// <summary>
    /// UTF-16 counterpart of the 8-bit overload: the name is read as 16-bit characters up to the
    /// first zero character, then handled the same way.
    /// </summary>
    internal static unsafe VxScanApiBase.FunctionResult.Type ExportEntity(VxScanApiImplementation* pImplementation, char* ppFileName)
    {
        VxScanApiBase.FunctionResult.Type result;
        // As in the 8-bit overload, the text is copied into a managed string before the form is
        // called.
        string str = new string(ppFileName);
        switch (VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().ExportEntity(false, str))
        {
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Ok:
                result = VxScanApiBase.FunctionResult.Type.Success;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CanceledByUser:
                result = VxScanApiBase.FunctionResult.Type.Cancel;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Error:
                result = VxScanApiBase.FunctionResult.Type.LastScanFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CannotInitializeSensor:
                result = VxScanApiBase.FunctionResult.Type.LidarConfigurationFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidScan:
                result = VxScanApiBase.FunctionResult.Type.NoScan;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ConfigurationFileNotFound:
                result = VxScanApiBase.FunctionResult.Type.NoProject;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
                result = VxScanApiBase.FunctionResult.Type.VolumeLoadingFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidTriangleModel:
                result = VxScanApiBase.FunctionResult.Type.SurfaceExportFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
                result = VxScanApiBase.FunctionResult.Type.OctreeAllocationFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
                result = VxScanApiBase.FunctionResult.Type.OctreeTooBig;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoPositioningObject:
                result = VxScanApiBase.FunctionResult.Type.VolumeAlreadyExists;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
                result = VxScanApiBase.FunctionResult.Type.ExportFailed;
                break;
            default:
                result = VxScanApiBase.FunctionResult.Type.Success;
                break;
        }
        return result;
    }
    /// <summary>
    /// Adds an export mode to the named export. The API save mode is reduced to one of the form's
    /// two export modes before the call, and the result table is unchanged.
    /// </summary>
    internal static unsafe VxScanApiBase.FunctionResult.Type ExportEntity(VxScanApiImplementation* pImplementation, sbyte* ppFileName, VxScanApiBase.SaveEntitiesMode.Mode pMode)
    {
        VxScanApiBase.FunctionResult.Type result;
        ConfigurationGui.ConfigurationGuiForm.ExportEntitiesMode exportMode;
        string str = new string(ppFileName);
        // Mode choice: UserMode gives Iges, AcquisitionMode gives Step, and any other mode value
        // also gives Iges. For example, pMode = AcquisitionMode fails the UserMode test, matches
        // the conditional, and exportMode becomes Step.
        if (pMode != VxScanApiBase.SaveEntitiesMode.Mode.UserMode)
        {
            ConfigurationGui.ConfigurationGuiForm.ExportEntitiesMode exportMode1 = (pMode == VxScanApiBase.SaveEntitiesMode.Mode.AcquisitionMode ? ConfigurationGui.ConfigurationGuiForm.ExportEntitiesMode.Step : ConfigurationGui.ConfigurationGuiForm.ExportEntitiesMode.Iges);
            exportMode = exportMode1;
        }
        else
        {
            // UserMode takes the same Iges result as the conditional's fallback, so only
            // AcquisitionMode ever leads to Step.
            exportMode = ConfigurationGui.ConfigurationGuiForm.ExportEntitiesMode.Iges;
        }
        // The chosen mode is passed as the third argument; the switch that follows is the same
        // result table as in the other overloads.
        switch (VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().ExportEntity(false, str, exportMode))
        {
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Ok:
                result = VxScanApiBase.FunctionResult.Type.Success;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CanceledByUser:
                result = VxScanApiBase.FunctionResult.Type.Cancel;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Error:
                result = VxScanApiBase.FunctionResult.Type.LastScanFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CannotInitializeSensor:
                result = VxScanApiBase.FunctionResult.Type.LidarConfigurationFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidScan:
                result = VxScanApiBase.FunctionResult.Type.NoScan;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ConfigurationFileNotFound:
                result = VxScanApiBase.FunctionResult.Type.NoProject;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
                result = VxScanApiBase.FunctionResult.Type.VolumeLoadingFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidTriangleModel:
                result = VxScanApiBase.FunctionResult.Type.SurfaceExportFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
                result = VxScanApiBase.FunctionResult.Type.OctreeAllocationFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
                result = VxScanApiBase.FunctionResult.Type.OctreeTooBig;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoPositioningObject:
                result = VxScanApiBase.FunctionResult.Type.VolumeAlreadyExists;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
                result = VxScanApiBase.FunctionResult.Type.ExportFailed;
                break;
            default:
                result = VxScanApiBase.FunctionResult.Type.Success;
                break;
        }
        return result;
    }
    /// <summary>
    /// UTF-16 name variant of the mode overload; mode selection and result mapping match the 8-bit
    /// version step for step.
    /// </summary>
    internal static unsafe VxScanApiBase.FunctionResult.Type ExportEntity(VxScanApiImplementation* pImplementation, char* ppFileName, VxScanApiBase.SaveEntitiesMode.Mode pMode)
    {
        VxScanApiBase.FunctionResult.Type result;
        ConfigurationGui.ConfigurationGuiForm.ExportEntitiesMode exportMode;
        string str = new string(ppFileName);
        // Same rule as the 8-bit overload: only AcquisitionMode gives Step, and every other mode
        // gives Iges.
        if (pMode != VxScanApiBase.SaveEntitiesMode.Mode.UserMode)
        {
            ConfigurationGui.ConfigurationGuiForm.ExportEntitiesMode exportMode1 = (pMode == VxScanApiBase.SaveEntitiesMode.Mode.AcquisitionMode ? ConfigurationGui.ConfigurationGuiForm.ExportEntitiesMode.Step : ConfigurationGui.ConfigurationGuiForm.ExportEntitiesMode.Iges);
            exportMode = exportMode1;
        }
        else
        {
            exportMode = ConfigurationGui.ConfigurationGuiForm.ExportEntitiesMode.Iges;
        }
        switch (VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().ExportEntity(false, str, exportMode))
        {
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Ok:
                result = VxScanApiBase.FunctionResult.Type.Success;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CanceledByUser:
                result = VxScanApiBase.FunctionResult.Type.Cancel;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Error:
                result = VxScanApiBase.FunctionResult.Type.LastScanFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CannotInitializeSensor:
                result = VxScanApiBase.FunctionResult.Type.LidarConfigurationFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidScan:
                result = VxScanApiBase.FunctionResult.Type.NoScan;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ConfigurationFileNotFound:
                result = VxScanApiBase.FunctionResult.Type.NoProject;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
                result = VxScanApiBase.FunctionResult.Type.VolumeLoadingFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidTriangleModel:
                result = VxScanApiBase.FunctionResult.Type.SurfaceExportFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
                result = VxScanApiBase.FunctionResult.Type.OctreeAllocationFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
                result = VxScanApiBase.FunctionResult.Type.OctreeTooBig;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoPositioningObject:
                result = VxScanApiBase.FunctionResult.Type.VolumeAlreadyExists;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
                result = VxScanApiBase.FunctionResult.Type.ExportFailed;
                break;
            default:
                result = VxScanApiBase.FunctionResult.Type.Success;
                break;
        }
        return result;
    }
    /// <summary>
    /// Capability queries like this one return the form's answer directly, with no result
    /// translation and no OpenGL context handling.
    /// </summary>
    internal static unsafe bool IsSurfaceResolutionChangeSupported(VxScanApiImplementation* pImplementation)
    {
        return VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().IsSurfaceResolutionChangeSupported();
    }
    internal static unsafe bool IsManualVolumePositioningSupported(VxScanApiImplementation* pImplementation)
    {
        return VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().IsManualVolumePositioningSupported();
    }
    internal static unsafe bool IsFitVolumeToSelectionSupported(VxScanApiImplementation* pImplementation)
    {
        return VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().IsFitVolumeToSelectionSupported();
    }
    internal static unsafe bool IsAutomaticOctreeSupported(VxScanApiImplementation* pImplementation)
    {
        return VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().IsAutomaticOctreeSupported();
    }
    /// <summary>
    /// Returns zero when the form has no scan, when ahc gives null for the scan, or when ahq gives
    /// no octree. A stored value of zero is therefore indistinguishable from a missing octree.
    /// </summary>
    internal static unsafe uint GetOctreeBoxValue(VxScanApiImplementation* pImplementation)
    {
        // Each step in the chain fetches the scan from the form again rather than keeping it in a
        // local variable.
        if (VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().GetScan() == null)
        {
            return (uint)0;
        }
        // The scan pointer is cast to Scan* and passed to ahc; its result must be non-null before
        // ahq may be called on it.
        if (ahc((Scan*)VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().GetScan()) == null)
        {
            return (uint)0;
        }
        // ahq is called on ahc's result to reach the octree; the null test that follows guards the
        // read through ahu.
        Octree* octree = ahq(ahc((Scan*)VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().GetScan()));
        if (octree == null)
        {
            return (uint)0;
        }
        // Reads the int at index 7, the eighth 32-bit slot, of the block ahu returns and
        // reinterprets it as uint. A negative stored value therefore comes back large, for example
        // -1 becomes 4294967295.
        return (uint)((int*)ahu(octree))[7];
    }
    /// <summary>
    /// Same null-checked chain and zero fallbacks as GetOctreeBoxValue; only the final accessor
    /// differs, ahw instead of ahu.
    /// </summary>
    internal static unsafe uint GetOctreeRangeValue(VxScanApiImplementation* pImplementation)
    {
        if (VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().GetScan() == null)
        {
            return (uint)0;
        }
        if (ahc((Scan*)VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().GetScan()) == null)
        {
            return (uint)0;
        }
        Octree* octree = ahq(ahc((Scan*)VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().GetScan()));
        if (octree == null)
        {
            return (uint)0;
        }
        // Index 7 of ahw's block is read as a signed int and cast to uint, with the same wrap for
        // negative values as the box value.
        return (uint)((int*)ahw(octree))[7];
    }
    /// <summary>
    /// Casts pObject from az* to aw* and hands it to adz; no other work is done here.
    /// </summary>
    internal static unsafe void InvokeBase(az* pObject)
    {
        adz((aw*)pObject);
    }
    /// <summary>
    /// Asks the parameters manager whether the surface parameters report a change; nothing is reset
    /// or applied by this query.
    /// </summary>
    internal static unsafe bool IsSurfaceParametersChanged(VxScanApiImplementation* pImplementation)
    {
        return VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().GetParametersManager().IsSurfaceParametersChanged();
    }
    internal static unsafe bool GetUseAutomaticOctree(VxScanApiImplementation* pImplementation)
    {
        return VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().GetParametersManager().GetSurfaceParameters().GetUseAutomaticOctree();
    }
    /// <summary>
    /// Stores the flag in the surface parameter set only; this method does not call
    /// ApplyParameters, so applying is left to ApplySurfaceParameters or the form.
    /// </summary>
    internal static unsafe void SetUseAutomaticOctree(VxScanApiImplementation* pImplementation, bool pUse)
    {
        VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().GetParametersManager().GetSurfaceParameters().SetUseAutomaticOctree(pUse);
    }
    internal static unsafe bool GetEnableTexture(VxScanApiImplementation* pImplementation)
    {
        return VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().GetParametersManager().GetTextureParameters().GetEnableTexture();
    }
    /// <summary>
    /// Texture settings live in a separate parameter set from the surface settings, reached through
    /// GetTextureParameters.
    /// </summary>
    internal static unsafe void SetEnableTexture(VxScanApiImplementation* pImplementation, bool pEnable)
    {
        VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().GetParametersManager().GetTextureParameters().SetEnableTexture(pEnable);
    }
    /// <summary>
    /// Read-only here; there is no matching setter for automatic volume positioning in these entry
    /// points.
    /// </summary>
    internal static unsafe bool GetUseAutomaticVolumePositioning(VxScanApiImplementation* pImplementation)
    {
        return VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().GetParametersManager().GetSurfaceParameters().GetUseAutomaticVolumePositioning();
    }
    internal static unsafe bool GetUseClippingPlanes(VxScanApiImplementation* pImplementation)
    {
        return VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().GetParametersManager().GetSurfaceParameters().GetUseClippingPlanes();
    }
    internal static unsafe bool GetDeletePointsOutsideClippingPlanes(VxScanApiImplementation* pImplementation)
    {
        return VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().GetParametersManager().GetSurfaceParameters().GetDeletePointsOutsideClippingPlanes();
    }
    /// <summary>
    /// Writes all six outputs without checking, so every pointer must address writable float
    /// storage. Values are filled in the order MinimumX, MaximumX, MinimumY, MaximumY, MinimumZ,
    /// MaximumZ.
    /// </summary>
    internal static unsafe void GetClippingPlanes(VxScanApiImplementation* pImplementation, float* pMinOffsetX, float* pMaxOffsetX, float* pMinOffsetY, float* pMaxOffsetY, float* pMinOffsetZ, float* pMaxOffsetZ)
    {
        // Each output is read through a fresh lookup of the bridge, form, parameters manager and
        // surface parameters, not through one shared reference.
        ConfigurationGui.UserParametersSurface surfaceParameters = VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().GetParametersManager().GetSurfaceParameters();
        *pMinOffsetX = surfaceParameters.GetClippingPlanes(ConfigurationGui.UserParametersBase.ClippingPlanesType.MinimumX);
        ConfigurationGui.UserParametersSurface userParametersSurface = VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().GetParametersManager().GetSurfaceParameters();
        *pMaxOffsetX = userParametersSurface.GetClippingPlanes(ConfigurationGui.UserParametersBase.ClippingPlanesType.MaximumX);
        ConfigurationGui.UserParametersSurface surfaceParameters1 = VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().GetParametersManager().GetSurfaceParameters();
        *pMinOffsetY = surfaceParameters1.GetClippingPlanes(ConfigurationGui.UserParametersBase.ClippingPlanesType.MinimumY);
        // The Y and Z pairs use the same accessor with the matching ClippingPlanesType value.
        ConfigurationGui.UserParametersSurface userParametersSurface1 = VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().GetParametersManager().GetSurfaceParameters();
        *pMaxOffsetY = userParametersSurface1.GetClippingPlanes(ConfigurationGui.UserParametersBase.ClippingPlanesType.MaximumY);
        ConfigurationGui.UserParametersSurface surfaceParameters2 = VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().GetParametersManager().GetSurfaceParameters();
        *pMinOffsetZ = surfaceParameters2.GetClippingPlanes(ConfigurationGui.UserParametersBase.ClippingPlanesType.MinimumZ);
        ConfigurationGui.UserParametersSurface surfaceParameters3 = VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().GetParametersManager().GetSurfaceParameters();
        *pMaxOffsetZ = surfaceParameters3.GetClippingPlanes(ConfigurationGui.UserParametersBase.ClippingPlanesType.MaximumZ);
    }
    /// <summary>
    /// When DelayedOpenGlMakeCurrent is set, the calling thread's current device context and
    /// rendering context are saved before the surface parameters are applied and made current again
    /// afterwards. The caller therefore gets its own context back whatever the form did to the
    /// current context in between.
    /// </summary>
    internal static unsafe void ApplySurfaceParameters(VxScanApiImplementation* pImplementation)
    {
        // The saved handles are stored in the shared implementation structure, so each wrapped
        // call overwrites the values left by the previous one.
        if (pImplementation->DelayedOpenGlMakeCurrent)
        {
            pImplementation->SavedHdc = wglGetCurrentDC();
            pImplementation->SavedHglrc = wglGetCurrentContext();
        }
        VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().GetParametersManager().GetSurfaceParameters().ApplyParameters();
        // The context is restored only when the flag is set and a rendering context was actually
        // current at entry; a zero handle means none was, so nothing is made current.
        if (pImplementation->DelayedOpenGlMakeCurrent && pImplementation->SavedHglrc != 0)
        {
            // The saved rendering context handle is cast to uint to match the signature of
            // wglMakeCurrent used here.
            wglMakeCurrent(pImplementation->SavedHdc, (uint)pImplementation->SavedHglrc);
        }
    }
    /// <summary>
    /// Same save and restore of the OpenGL contexts as ApplySurfaceParameters, around
    /// ResetParameters instead of ApplyParameters.
    /// </summary>
    internal static unsafe void ResetSurfaceParameters(VxScanApiImplementation* pImplementation)
    {
        if (pImplementation->DelayedOpenGlMakeCurrent)
        {
            pImplementation->SavedHdc = wglGetCurrentDC();
            pImplementation->SavedHglrc = wglGetCurrentContext();
        }
        VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().GetParametersManager().GetSurfaceParameters().ResetParameters();
        if (pImplementation->DelayedOpenGlMakeCurrent && pImplementation->SavedHglrc != 0)
        {
            wglMakeCurrent(pImplementation->SavedHdc, (uint)pImplementation->SavedHglrc);
        }
    }
    /// <summary>
    /// Wraps the form's OptimizeSurface in the same optional save and restore of the OpenGL
    /// contexts.
    /// </summary>
    internal static unsafe void OptimizeSurface(VxScanApiImplementation* pImplementation)
    {
        if (pImplementation->DelayedOpenGlMakeCurrent)
        {
            pImplementation->SavedHdc = wglGetCurrentDC();
            pImplementation->SavedHglrc = wglGetCurrentContext();
        }
        // Unlike apply and reset, this goes to the form itself rather than to the surface
        // parameter set.
        VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().OptimizeSurface();
        if (pImplementation->DelayedOpenGlMakeCurrent && pImplementation->SavedHglrc != 0)
        {
            wglMakeCurrent(pImplementation->SavedHdc, (uint)pImplementation->SavedHglrc);
        }
    }
    /// <summary>
    /// Facet capability queries forward the form's answer unchanged, without context handling.
    /// </summary>
    internal static unsafe bool IsFacetsEditingSupported(VxScanApiImplementation* pImplementation)
    {
        return VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().IsFacetsEditingSupported();
    }
    internal static unsafe bool IsDeleteFacetsSupported(VxScanApiImplementation* pImplementation)
    {
        return VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().IsDeleteFacetsSupported();
    }
    internal static unsafe bool IsMultiResolutionSurfaceSupported(VxScanApiImplementation* pImplementation)
    {
        return VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().IsMultiResolutionSurfaceSupported();
    }
    internal static unsafe bool IsDecimateTriangleSupported(VxScanApiImplementation* pImplementation)
    {
        return VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().IsDecimateTriangleSupported();
    }
    /// <summary>
    /// The bridge's deleted-facet count is cast to uint for the API result type.
    /// </summary>
    internal static unsafe uint GetDeletedFacetsCount(VxScanApiImplementation* pImplementation)
    {
        return (uint)VxScanApiBridge.Instance(pImplementation->Instance).GetDeletedFacetsCount();
    }
    /// <summary>
    /// The index is passed to the bridge unchanged, and the bridge's pointer is returned as is;
    /// this wrapper neither copies nor frees it.
    /// </summary>
    internal static unsafe sbyte* GetDeletedFacetsName(VxScanApiImplementation* pImplementation, int pDeletedFacets)
    {
        return VxScanApiBridge.Instance(pImplementation->Instance).GetDeletedFacetsName(pDeletedFacets);
    }
    /// <summary>
    /// UTF-16 variant of GetDeletedFacetsName, with the same index handling and pointer
    /// pass-through.
    /// </summary>
    internal static unsafe char* GetDeletedFacetsNameUnicode(VxScanApiImplementation* pImplementation, int pDeletedFacets)
    {
        return VxScanApiBridge.Instance(pImplementation->Instance).GetDeletedFacetsNameUnicode(pDeletedFacets);
    }
    internal static unsafe bool IsDeletedFacetsSelected(VxScanApiImplementation* pImplementation, int pIndex)
    {
        return VxScanApiBridge.Instance(pImplementation->Instance).IsDeletedFacetsSelected(pIndex);
    }
    /// <summary>
    /// The caller's index buffer, count pointer and maximum count go straight to the bridge; this
    /// wrapper does no bounds checks of its own.
    /// </summary>
    internal static unsafe void GetSelectedDeletedFacets(VxScanApiImplementation* pImplementation, int* ppSelectedIndex, int* prCount, int pMaximumCount)
    {
        VxScanApiBridge.Instance(pImplementation->Instance).GetSelectedDeletedFacets(ppSelectedIndex, prCount, pMaximumCount);
    }
    /// <summary>
    /// Single-index form of unselection; the overload below takes a buffer of pCount indices
    /// instead.
    /// </summary>
    internal static unsafe void UnselectDeletedFacets(VxScanApiImplementation* pImplementation, int pIndex)
    {
        VxScanApiBridge.Instance(pImplementation->Instance).UnselectDeletedFacets(pIndex);
    }
    /// <summary>
    /// ppIndex must point to at least pCount ints, because the bridge receives both values as
    /// given.
    /// </summary>
    internal static unsafe void UnselectDeletedFacets(VxScanApiImplementation* pImplementation, int* ppIndex, int pCount)
    {
        VxScanApiBridge.Instance(pImplementation->Instance).UnselectDeletedFacets(ppIndex, pCount);
    }
    /// <summary>
    /// Single-index form of selection, matching the array overload that follows.
    /// </summary>
    internal static unsafe void SelectDeletedFacets(VxScanApiImplementation* pImplementation, int pIndex)
    {
        VxScanApiBridge.Instance(pImplementation->Instance).SelectDeletedFacets(pIndex);
    }
    internal static unsafe void SelectDeletedFacets(VxScanApiImplementation* pImplementation, int* ppIndex, int pCount)
    {
        VxScanApiBridge.Instance(pImplementation->Instance).SelectDeletedFacets(ppIndex, pCount);
    }
    /// <summary>
    /// Clears the whole deleted-facet selection in the bridge in one call.
    /// </summary>
    internal static unsafe void ClearSelectedDeletedFacets(VxScanApiImplementation* pImplementation)
    {
        VxScanApiBridge.Instance(pImplementation->Instance).ClearSelectedDeletedFacets();
    }
    /// <summary>
    /// Restores whatever deleted facets are selected in the bridge at the time of the call; there
    /// is no OpenGL context handling around it.
    /// </summary>
    internal static unsafe void RestoreSelectedDeletedFacets(VxScanApiImplementation* pImplementation)
    {
        VxScanApiBridge.Instance(pImplementation->Instance).RestoreSelectedDeletedFacets();
    }
    /// <summary>
    /// The bridge already returns an API result code, so no translation table is needed; only the
    /// optional save and restore of the OpenGL contexts is added around the call.
    /// </summary>
    internal static unsafe VxScanApiBase.FunctionResult.Type DeleteSelectedFacets(VxScanApiImplementation* pImplementation)
    {
        if (pImplementation->DelayedOpenGlMakeCurrent)
        {
            pImplementation->SavedHdc = wglGetCurrentDC();
            pImplementation->SavedHglrc = wglGetCurrentContext();
        }
        // The result is held in a local so the context can be restored before it is returned.
        VxScanApiBase.FunctionResult.Type num = VxScanApiBridge.Instance(pImplementation->Instance).DeleteSelectedFacets();
        if (pImplementation->DelayedOpenGlMakeCurrent && pImplementation->SavedHglrc != 0)
        {
            wglMakeCurrent(pImplementation->SavedHdc, (uint)pImplementation->SavedHglrc);
        }
        return num;
    }
    /// <summary>
    /// Same pattern as DeleteSelectedFacets: optional context save, bridge call, restore when a
    /// context was saved, then return the bridge's code unchanged.
    /// </summary>
    internal static unsafe VxScanApiBase.FunctionResult.Type SelectFacet(VxScanApiImplementation* pImplementation)
    {
        if (pImplementation->DelayedOpenGlMakeCurrent)
        {
            pImplementation->SavedHdc = wglGetCurrentDC();
            pImplementation->SavedHglrc = wglGetCurrentContext();
        }
        VxScanApiBase.FunctionResult.Type num = VxScanApiBridge.Instance(pImplementation->Instance).SelectFacet();
        if (pImplementation->DelayedOpenGlMakeCurrent && pImplementation->SavedHglrc != 0)
        {
            wglMakeCurrent(pImplementation->SavedHdc, (uint)pImplementation->SavedHglrc);
        }
        return num;
    }
    /// <summary>
    /// The selected-index buffer and its count go to the bridge unchanged, inside the same optional
    /// OpenGL context save and restore.
    /// </summary>
    internal static unsafe VxScanApiBase.FunctionResult.Type SelectDeletedFacetsToDisplay(VxScanApiImplementation* pImplementation, int* ppSelectedIndex, int pCount)
    {
        if (pImplementation->DelayedOpenGlMakeCurrent)
        {
            pImplementation->SavedHdc = wglGetCurrentDC();
            pImplementation->SavedHglrc = wglGetCurrentContext();
        }
        VxScanApiBase.FunctionResult.Type num = VxScanApiBridge.Instance(pImplementation->Instance).SelectDeletedFacetsToDisplay(ppSelectedIndex, pCount);
        if (pImplementation->DelayedOpenGlMakeCurrent && pImplementation->SavedHglrc != 0)
        {
            wglMakeCurrent(pImplementation->SavedHdc, (uint)pImplementation->SavedHglrc);
        }
        return num;
    }
    /// <summary>
    /// The form's result for saving facets is translated one by one into the API enumeration, in
    /// the same way as the export results.
    /// </summary>
    internal static unsafe VxScanApiBase.FunctionResult.Type SaveFacets(VxScanApiImplementation* pImplementation)
    {
        VxScanApiBase.FunctionResult.Type result;
        // The form's SaveFacets result goes through the same table as ExportEntity, so a form Ok
        // gives Success and an unlisted code also gives Success.
        switch (VxScanApiBridge.Instance(pImplementation->Instance).GetConfigurationGuiForm().SaveFacets())
        {
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Ok:
                result = VxScanApiBase.FunctionResult.Type.Success;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CanceledByUser:
                result = VxScanApiBase.FunctionResult.Type.Cancel;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Error:
                result = VxScanApiBase.FunctionResult.Type.LastScanFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CannotInitializeSensor:
                result = VxScanApiBase.FunctionResult.Type.LidarConfigurationFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidScan:
                result = VxScanApiBase.FunctionResult.Type.NoScan;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ConfigurationFileNotFound:
                result = VxScanApiBase.FunctionResult.Type.NoProject;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
                result = VxScanApiBase.FunctionResult.Type.VolumeLoadingFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidTriangleModel:
                result = VxScanApiBase.FunctionResult.Type.SurfaceExportFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
                result = VxScanApiBase.FunctionResult.Type.OctreeAllocationFailed;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
                result = VxScanApiBase.FunctionResult.Type.OctreeTooBig;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoPositioningObject:
                result = VxScanApiBase.FunctionResult.Type.VolumeAlreadyExists;
                break;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
                result = VxScanApiBase.FunctionResult.Type.ExportFailed;
                break;
            // Any form result not named in the cases above is reported as Success, as in the
            // export overloads.
            default:
                result = VxScanApiBase.FunctionResult.Type.Success;
                break;
        }
        return result;
    }
}
