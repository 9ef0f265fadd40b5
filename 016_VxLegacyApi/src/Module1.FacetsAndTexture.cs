/*
 * Exposes facet and texture operations to native callers by forwarding each call, through the
 * bridge instance looked up from e->rId, to the bridge itself, to its configuration form, or to
 * the form's facets parameter object. Save and open methods turn the native file-name pointer into
 * a managed string, call the form, and translate the form's result enum into the native
 * FunctionResult.Type with one table that is repeated in every such overload. Operations on
 * selected facets, and applying or resetting facets parameters, run between a capture and a
 * restore of the calling thread's OpenGL device context and rendering context when e->rObeyContext
 * is set; the captured pair is kept in *e. The threshold getters and setters and the boundary
 * fill-type calls are single pass-through calls that keep no state of their own.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

using static VxScanApiBase;

internal partial class Module1
{
    /// <summary>
    /// Narrow-string overload without a mode: only the path goes to the form's one-argument
    /// SaveFacets. The four SaveFacets overloads differ only in how the path is read and whether a
    /// mode is passed. Their result tables match entry for entry, and both OpenTexture overloads
    /// use the same table, so a change to one mapping has to be made in all six places.
    /// </summary>
    internal static unsafe FunctionResult.Type SaveFacets(VxScanApiImplementation* e, sbyte* ppFileName)
    {
        // NotDefined is only a starting value: every path through the switch, default included,
        // assigns rReturnCode before it is returned.
        FunctionResult.Type rReturnCode = FunctionResult.Type.NotDefined;
        // new string(sbyte*) reads bytes up to the first zero byte and decodes them, so the native
        // caller must pass a zero-terminated string that stays valid until this line returns.
        string lFilePath = new string(ppFileName);
        // The bridge is looked up from e->rId on every call; no reference to it is kept in *e or
        // in this class. Worked example: the form returns ErrorReadingFile, the switch takes the
        // TextureLoading case, and the native caller receives TextureLoading.
        ConfigurationGui.ConfigurationGuiForm.FunctionResult lResultCode = VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().SaveFacets(lFilePath);
        // Every form result has its own native code, under another name: NoValidTriangleModel (an
        // empty scan) becomes NoStlToSave, ErrorWritingFile (a file that cannot be written) becomes
        // InvalidParameter. Any
        // value not listed here becomes NotDefined, so a result added to the form later still
        // yields a defined code.
        switch (lResultCode)
        {
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Ok:
            rReturnCode = FunctionResult.Type.OK;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidTriangleModel:
            rReturnCode = FunctionResult.Type.NoStlToSave;
            break;
        // Each form value maps to exactly one native value and no two form values share one, so a
        // native code identifies its form result; for example, NoValidScan always arrives as
        // NotSaved.
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidScan:
            rReturnCode = FunctionResult.Type.NotSaved;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CanceledByUser:
            rReturnCode = FunctionResult.Type.NoOutputDestination;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
            rReturnCode = FunctionResult.Type.InvalidParameter;
            break;
        // ErrorProcessMode yields CutIsRunning and SensorNotInitialized yields FlipIsRunning;
        // native code that tests for these two values receives them for these form results.
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
            rReturnCode = FunctionResult.Type.CutIsRunning;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
            rReturnCode = FunctionResult.Type.FlipIsRunning;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
            rReturnCode = FunctionResult.Type.TextureLoading;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CannotInitializeSensor:
            rReturnCode = FunctionResult.Type.TextureBuilding;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoPositioningObject:
            rReturnCode = FunctionResult.Type.NoTextureToSave;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CannotSaveSessionFile:
            rReturnCode = FunctionResult.Type.TextureSaving;
            break;
        // Only the form's generic Error becomes Failed; the more specific failures above keep
        // their own native codes.
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Error:
            rReturnCode = FunctionResult.Type.Failed;
            break;
        default:
            rReturnCode = FunctionResult.Type.NotDefined;
            break;
        }
        return rReturnCode;
    }

    /// <summary>
    /// Wide-string overload: the same as the sbyte* overload above except in how the path is read.
    /// </summary>
    internal static unsafe FunctionResult.Type SaveFacets(VxScanApiImplementation* e, char* ppFileName)
    {
        FunctionResult.Type rReturnCode = FunctionResult.Type.NotDefined;
        // new string(char*) copies UTF-16 code units up to the first zero char, with no encoding
        // conversion, unlike the byte-based overload.
        string lFilePath = new string(ppFileName);
        // Same one-argument form call and same result table as the sbyte* overload without a mode.
        ConfigurationGui.ConfigurationGuiForm.FunctionResult lResultCode = VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().SaveFacets(lFilePath);
        switch (lResultCode)
        {
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Ok:
            rReturnCode = FunctionResult.Type.OK;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidTriangleModel:
            rReturnCode = FunctionResult.Type.NoStlToSave;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidScan:
            rReturnCode = FunctionResult.Type.NotSaved;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CanceledByUser:
            rReturnCode = FunctionResult.Type.NoOutputDestination;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
            rReturnCode = FunctionResult.Type.InvalidParameter;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
            rReturnCode = FunctionResult.Type.CutIsRunning;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
            rReturnCode = FunctionResult.Type.FlipIsRunning;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
            rReturnCode = FunctionResult.Type.TextureLoading;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CannotInitializeSensor:
            rReturnCode = FunctionResult.Type.TextureBuilding;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoPositioningObject:
            rReturnCode = FunctionResult.Type.NoTextureToSave;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CannotSaveSessionFile:
            rReturnCode = FunctionResult.Type.TextureSaving;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Error:
            rReturnCode = FunctionResult.Type.Failed;
            break;
        default:
            rReturnCode = FunctionResult.Type.NotDefined;
            break;
        }
        return rReturnCode;
    }

    /// <summary>
    /// Narrow-path overload with an explicit save mode. The window's modes are file formats:
    /// every native mode saves binary STL, the window's own default.
    /// </summary>
    internal static unsafe FunctionResult.Type SaveFacets(VxScanApiImplementation* e, sbyte* ppFileName, SaveFacetsMode.Mode pMode)
    {
        // As in the other overloads, NotDefined is overwritten on every branch of the result
        // switch below.
        FunctionResult.Type rReturnCode = FunctionResult.Type.NotDefined;
        // lMode starts at BinarySTL, so the form gets that format even before the switch runs; the
        // switch then assigns the same value in every arm.
        ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL;
        // The path is read exactly as in the mode-less narrow overload: zero-terminated bytes,
        // decoded.
        string lFilePath = new string(ppFileName);

        // The window's save modes are file formats and name none of these: every mode, listed or
        // not, saves binary STL.
        switch (pMode)
        {
        case SaveFacetsMode.Mode.Auto: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.Local: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.Global: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.Model: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.Object: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.ObjectTexture: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.ObjectFillTexture: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.Scan: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.ScanTexture: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.ScanFillTexture: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.Pose: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.PoseTexture: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.PoseFillTexture: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        default: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        }

        // Two-argument form call, which passes the format explicitly. Worked example: pMode =
        // ScanTexture takes its case, lMode stays BinarySTL, and the form receives BinarySTL along
        // with the path.
        ConfigurationGui.ConfigurationGuiForm.FunctionResult lResultCode = VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().SaveFacets(lFilePath, lMode);

        // Same table as the mode-less overloads; pMode has no effect on which native code comes
        // back.
        switch (lResultCode)
        {
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Ok:
            rReturnCode = FunctionResult.Type.OK;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidTriangleModel:
            rReturnCode = FunctionResult.Type.NoStlToSave;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidScan:
            rReturnCode = FunctionResult.Type.NotSaved;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CanceledByUser:
            rReturnCode = FunctionResult.Type.NoOutputDestination;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
            rReturnCode = FunctionResult.Type.InvalidParameter;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
            rReturnCode = FunctionResult.Type.CutIsRunning;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
            rReturnCode = FunctionResult.Type.FlipIsRunning;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
            rReturnCode = FunctionResult.Type.TextureLoading;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CannotInitializeSensor:
            rReturnCode = FunctionResult.Type.TextureBuilding;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoPositioningObject:
            rReturnCode = FunctionResult.Type.NoTextureToSave;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CannotSaveSessionFile:
            rReturnCode = FunctionResult.Type.TextureSaving;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Error:
            rReturnCode = FunctionResult.Type.Failed;
            break;
        default:
            rReturnCode = FunctionResult.Type.NotDefined;
            break;
        }
        return rReturnCode;
    }

    /// <summary>
    /// Wide-string overload with a mode: it matches the sbyte* one except that the path is read as
    /// UTF-16.
    /// </summary>
    internal static unsafe FunctionResult.Type SaveFacets(VxScanApiImplementation* e, char* ppFileName, SaveFacetsMode.Mode pMode)
    {
        // Overwritten on every branch of the result switch, as in the other overloads.
        FunctionResult.Type rReturnCode = FunctionResult.Type.NotDefined;
        // BinarySTL before and after the switch, as in the narrow overload.
        ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL;
        // UTF-16 code units up to the first zero char; the pointer must stay valid until this line
        // returns.
        string lFilePath = new string(ppFileName);

        // Every mode saves binary STL here as well, which keeps both overloads consistent.
        switch (pMode)
        {
        case SaveFacetsMode.Mode.Auto: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.Local: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.Global: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.Model: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.Object: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.ObjectTexture: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.ObjectFillTexture: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.Scan: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.ScanTexture: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.ScanFillTexture: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.Pose: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.PoseTexture: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        case SaveFacetsMode.Mode.PoseFillTexture: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        default: lMode = ConfigurationGui.ConfigurationGuiForm.SaveFacetsMode.BinarySTL; break;
        }

        // Same two-argument form call as the narrow overload, with the same lMode in every case.
        ConfigurationGui.ConfigurationGuiForm.FunctionResult lResultCode = VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().SaveFacets(lFilePath, lMode);

        // Same result table again; keep it in step with the other five copies.
        switch (lResultCode)
        {
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Ok:
            rReturnCode = FunctionResult.Type.OK;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidTriangleModel:
            rReturnCode = FunctionResult.Type.NoStlToSave;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidScan:
            rReturnCode = FunctionResult.Type.NotSaved;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CanceledByUser:
            rReturnCode = FunctionResult.Type.NoOutputDestination;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
            rReturnCode = FunctionResult.Type.InvalidParameter;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
            rReturnCode = FunctionResult.Type.CutIsRunning;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
            rReturnCode = FunctionResult.Type.FlipIsRunning;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
            rReturnCode = FunctionResult.Type.TextureLoading;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CannotInitializeSensor:
            rReturnCode = FunctionResult.Type.TextureBuilding;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoPositioningObject:
            rReturnCode = FunctionResult.Type.NoTextureToSave;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CannotSaveSessionFile:
            rReturnCode = FunctionResult.Type.TextureSaving;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Error:
            rReturnCode = FunctionResult.Type.Failed;
            break;
        default:
            rReturnCode = FunctionResult.Type.NotDefined;
            break;
        }
        return rReturnCode;
    }

    /// <summary>
    /// Works on the facet selection held behind the bridge, and no selection data passes through
    /// here. The bridge already returns a FunctionResult.Type, so no translation table is needed,
    /// unlike the form-based save and open methods.
    /// </summary>
    internal static unsafe FunctionResult.Type RecycleSelectedFacets(VxScanApiImplementation *e)
    {
        // Holds the saved rendering-context handle narrowed to uint, used only for the zero test
        // before the restore.
        uint id1;

        // With rObeyContext set, the device context and rendering context current on this thread
        // at entry are recorded before the bridge runs. They are written into *e, not into locals,
        // so each such call overwrites the pair stored by the previous one.
        if (e->rObeyContext == true)
        {
             e->rNeededHDC = wglGetCurrentDC();
             e->rNeededHGLRC = wglGetCurrentContext();
        }

        // Runs between capture and restore, so whatever OpenGL context this work leaves current is
        // replaced afterwards when rObeyContext is set.
        FunctionResult.Type lResult = VxScanApiBridge.Instance(e->rId).RecycleSelectedFacets();

        // Making the recorded pair current again gives the caller back the DC and context it had
        // on entry, whatever the bridge left current on this thread.
        if (e->rObeyContext == true)
        {
            id1 = (uint)e->rNeededHGLRC;
            // When the saved handle reads as zero, no context was recorded as current, so
            // wglMakeCurrent is skipped and whatever is current after the bridge call stays
            // current.
            if (id1 != (uint)0)
            {
                wglMakeCurrent(e->rNeededHDC, e->rNeededHGLRC);
            }
        }
        // The bridge's result is returned unchanged, whether or not a context was restored.
        return lResult;
    }

    /// <summary>
    /// Same capture, call and restore pattern as RecycleSelectedFacets, around the bridge's
    /// resolution increase for the selected facets.
    /// </summary>
    internal static unsafe FunctionResult.Type IncreaseSelectedFacetsResolution(VxScanApiImplementation *e)
    {
        uint id1;

        if (e->rObeyContext == true)
        {
             e->rNeededHDC = wglGetCurrentDC();
             e->rNeededHGLRC = wglGetCurrentContext();
        }
        FunctionResult.Type lResult = VxScanApiBridge.Instance(e->rId).IncreaseSelectedFacetsResolution();
        if (e->rObeyContext == true)
        {
            id1 = (uint)e->rNeededHGLRC;
            if (id1 != (uint)0)
            {
                wglMakeCurrent(e->rNeededHDC, e->rNeededHGLRC);
            }
        }
        return lResult;
    }


    /// <summary>
    /// Same pattern around the bridge's resolution decrease for the selected facets; the bridge's
    /// result is returned unchanged.
    /// </summary>
    internal static unsafe FunctionResult.Type DecreaseSelectedFacetsResolution(VxScanApiImplementation *e)
    {
        uint id1;

        if (e->rObeyContext == true)
        {
             e->rNeededHDC = wglGetCurrentDC();
             e->rNeededHGLRC = wglGetCurrentContext();
        }
        FunctionResult.Type lResult = VxScanApiBridge.Instance(e->rId).DecreaseSelectedFacetsResolution();
        if (e->rObeyContext == true)
        {
            id1 = (uint)e->rNeededHGLRC;
            if (id1 != (uint)0)
            {
                wglMakeCurrent(e->rNeededHDC, e->rNeededHGLRC);
            }
        }
        return lResult;
    }

    /// <summary>
    /// Same context capture and restore around protecting the selected facets; the stored pair in
    /// *e is overwritten here too.
    /// </summary>
    internal static unsafe FunctionResult.Type ProtectSelectedFacets(VxScanApiImplementation *e)
    {
        uint id1;

        if (e->rObeyContext == true)
        {
             e->rNeededHDC = wglGetCurrentDC();
             e->rNeededHGLRC = wglGetCurrentContext();
        }
        FunctionResult.Type lResult = VxScanApiBridge.Instance(e->rId).ProtectSelectedFacets();
        if (e->rObeyContext == true)
        {
            id1 = (uint)e->rNeededHGLRC;
            if (id1 != (uint)0)
            {
                wglMakeCurrent(e->rNeededHDC, e->rNeededHGLRC);
            }
        }
        return lResult;
    }

    /// <summary>
    /// Counterpart of ProtectSelectedFacets, with the identical context handling around the bridge
    /// call.
    /// </summary>
    internal static unsafe FunctionResult.Type UnProtectSelectedFacets(VxScanApiImplementation *e)
    {
        uint id1;

        if (e->rObeyContext == true)
        {
             e->rNeededHDC = wglGetCurrentDC();
             e->rNeededHGLRC = wglGetCurrentContext();
        }
        FunctionResult.Type lResult = VxScanApiBridge.Instance(e->rId).UnProtectSelectedFacets();
        if (e->rObeyContext == true)
        {
            id1 = (uint)e->rNeededHGLRC;
            if (id1 != (uint)0)
            {
                wglMakeCurrent(e->rNeededHDC, e->rNeededHGLRC);
            }
        }
        return lResult;
    }

    /// <summary>
    /// U1 marshals the return as a single byte, the size of a C++ bool, instead of the 4-byte Win32
    /// BOOL that a bool return gets by default.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool IsFacetsParametersChanged(VxScanApiImplementation *e)
    {
        // The changed-state query is asked of the parameters manager, one level above the facets
        // parameter object that the getters and setters below use.
        return VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().GetParametersManager().IsFacetsParametersChanged();
    }

    /// <summary>
    /// Each facets getter and setter below reaches the same facets parameter object through bridge,
    /// form and parameters manager, and does nothing else: no range check, no context capture, no
    /// result code.
    /// </summary>
    internal static unsafe double GetSpikeFilterLevel(VxScanApiImplementation *e)
    {
        return VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().GetParametersManager().GetFacetsParameters().GetSpikeFilterLevel();
    }

    /// <summary>
    /// pLevel is passed on exactly as received; this method does no validation of its own.
    /// </summary>
    internal static unsafe void SetSpikeFilterLevel(VxScanApiImplementation *e, double pLevel)
    {
        VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().GetParametersManager().GetFacetsParameters().SetSpikeFilterLevel(pLevel);
    }

    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool GetPositioningFeaturesFilling(VxScanApiImplementation *e)
    {
        return VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().GetParametersManager().GetFacetsParameters().GetPositioningFeaturesFilling();
    }

    /// <summary>
    /// The bool argument is also marshaled as one byte, matching the U1 return of the getter above.
    /// </summary>
    internal static unsafe void SetPositioningFeaturesFilling(VxScanApiImplementation *e, [MarshalAsAttribute(UnmanagedType.U1)] bool pEnable)
    {
        VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().GetParametersManager().GetFacetsParameters().SetPositioningFeaturesFilling(pEnable);
    }

    internal static unsafe double GetDecimateTriangleThreshold(VxScanApiImplementation *e)
    {
        return VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().GetParametersManager().GetFacetsParameters().GetDecimateTriangleThreshold();
    }

    /// <summary>
    /// pThreshold goes through untouched, like every threshold setter in this file.
    /// </summary>
    internal static unsafe void SetDecimateTriangleThreshold(VxScanApiImplementation *e, double pThreshold)
    {
        VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().GetParametersManager().GetFacetsParameters().SetDecimateTriangleThreshold(pThreshold);
    }

    internal static unsafe double GetRemoveIsolatedPatchesThreshold(VxScanApiImplementation *e)
    {
        return VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().GetParametersManager().GetFacetsParameters().GetRemoveIsolatedPatchesThreshold();
    }

    internal static unsafe void SetRemoveIsolatedPatchesThreshold(VxScanApiImplementation *e, double pThreshold)
    {
        VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().GetParametersManager().GetFacetsParameters().SetRemoveIsolatedPatchesThreshold(pThreshold);
    }

    internal static unsafe double GetBorderFilteringThreshold(VxScanApiImplementation *e)
    {
        return VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().GetParametersManager().GetFacetsParameters().GetBorderFilteringThreshold();
    }

    internal static unsafe void SetBorderFilteringThreshold(VxScanApiImplementation *e, double pLevel)
    {
        VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().GetParametersManager().GetFacetsParameters().SetBorderFilteringThreshold(pLevel);
    }

    internal static unsafe double GetFillHolesThreshold(VxScanApiImplementation *e)
    {
        return VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().GetParametersManager().GetFacetsParameters().GetFillHolesThreshold();
    }

    internal static unsafe void SetFillHolesThreshold(VxScanApiImplementation *e, double pThreshold)
    {
        VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().GetParametersManager().GetFacetsParameters().SetFillHolesThreshold(pThreshold);
    }

    /// <summary>
    /// Applying and resetting are the only facets-parameter calls in this file wrapped in the
    /// OpenGL capture and restore; the getters and setters run without it. Neither method returns a
    /// value, so the native caller gets no result code from applying.
    /// </summary>
    internal static unsafe void ApplyFacetsParameters(VxScanApiImplementation *e)
    {
        uint id1;

        if (e->rObeyContext == true)
        {
             e->rNeededHDC = wglGetCurrentDC();
             e->rNeededHGLRC = wglGetCurrentContext();
        }
        VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().GetParametersManager().GetFacetsParameters().ApplyParameters();
        if (e->rObeyContext == true)
        {
            id1 = (uint)e->rNeededHGLRC;
            if (id1 != (uint)0)
            {
                wglMakeCurrent(e->rNeededHDC, e->rNeededHGLRC);
            }
        }
    }

    /// <summary>
    /// Same context handling as ApplyFacetsParameters, around ResetParameters on the same facets
    /// parameter object.
    /// </summary>
    internal static unsafe void ResetFacetsParameters(VxScanApiImplementation *e)
    {
        uint id1;

        if (e->rObeyContext == true)
        {
             e->rNeededHDC = wglGetCurrentDC();
             e->rNeededHGLRC = wglGetCurrentContext();
        }
        VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().GetParametersManager().GetFacetsParameters().ResetParameters();
        if (e->rObeyContext == true)
        {
            id1 = (uint)e->rNeededHGLRC;
            if (id1 != (uint)0)
            {
                wglMakeCurrent(e->rNeededHDC, e->rNeededHGLRC);
            }
        }
    }

    /// <summary>
    /// The count comes straight from the facets parameter object, and nothing is cached here
    /// between calls.
    /// </summary>
    internal static unsafe int GetBoundaryCount(VxScanApiImplementation *e)
    {
        return VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().GetParametersManager().GetFacetsParameters().GetBoundaryCount();
    }

    /// <summary>
    /// pIndex is passed on unchecked; this method does no bound test against GetBoundaryCount.
    /// </summary>
    internal static unsafe FillType.Type GetBoundaryFillType(VxScanApiImplementation *e, int pIndex)
    {
        // The stored value passes through VxScanApiOutput.GetBoundaryFillType before it is
        // returned; both sides of that call are typed FillType.Type.
        FillType.Type lType = VxScanApiOutput.GetBoundaryFillType(VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().GetParametersManager().GetFacetsParameters().GetBoundaryFillType(pIndex));
        return lType;
    }

    internal static unsafe void SetBoundaryFillType(VxScanApiImplementation *e, int pIndex, FillType.Type pFillType)
    {
        // The incoming value first goes through VxScanApiInput.GetBoundaryFillType, the input-side
        // counterpart of the getter's VxScanApiOutput call. pIndex goes through unchecked, as in
        // the getter.
        FillType.Type lNetFillType = VxScanApiInput.GetBoundaryFillType(pFillType);
        VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().GetParametersManager().GetFacetsParameters().SetBoundaryFillType(pIndex, lNetFillType);
    }

    /// <summary>
    /// The three all-boundary calls take no index, return nothing and change fill types only
    /// through the facets parameter object.
    /// </summary>
    internal static unsafe void SetAllBoundaryToForceFill(VxScanApiImplementation *e)
    {
        VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().GetParametersManager().GetFacetsParameters().SetAllBoundaryToForceFill();
    }

    internal static unsafe void SetAllBoundaryToForceOpen(VxScanApiImplementation *e)
    {
        VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().GetParametersManager().GetFacetsParameters().SetAllBoundaryToForceOpen();
    }

    internal static unsafe void ResetAllBoundaryFillType(VxScanApiImplementation *e)
    {
        VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().GetParametersManager().GetFacetsParameters().ResetAllBoundaryFillType();
    }

    /// <summary>
    /// Returned as one byte for the same reason as IsFacetsParametersChanged.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static unsafe bool IsTextureSupported(VxScanApiImplementation *e)
    {
        // Texture support is asked of the form, while the view calls below go to the bridge
        // itself.
        return VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().IsTextureSupported();
    }

    /// <summary>
    /// Toggle, show and hide go straight to the bridge; none of them captures the OpenGL context or
    /// returns a result.
    /// </summary>
    internal static unsafe void ToggleViewTexture(VxScanApiImplementation *e)
    {
        VxScanApiBridge.Instance(e->rId).ToggleViewTexture();
    }

    internal static unsafe void ShowViewTexture(VxScanApiImplementation *e)
    {
        VxScanApiBridge.Instance(e->rId).ShowViewTexture();
    }

    internal static unsafe void HideViewTexture(VxScanApiImplementation *e)
    {
        VxScanApiBridge.Instance(e->rId).HideViewTexture();
    }

    /// <summary>
    /// Path-less overload: the form's OpenTexture is called with no argument, and its result goes
    /// through the same table as the save methods. For example, a form CanceledByUser comes back
    /// here as NoOutputDestination.
    /// </summary>
    internal static unsafe FunctionResult.Type OpenTexture(VxScanApiImplementation *e)
    {
        // Overwritten on every branch of the switch, default included.
        FunctionResult.Type rReturnCode = FunctionResult.Type.NotDefined;

        ConfigurationGui.ConfigurationGuiForm.FunctionResult lResultCode = VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().OpenTexture();

        switch (lResultCode)
        {
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Ok:
            rReturnCode = FunctionResult.Type.OK;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidTriangleModel:
            rReturnCode = FunctionResult.Type.NoStlToSave;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidScan:
            rReturnCode = FunctionResult.Type.NotSaved;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CanceledByUser:
            rReturnCode = FunctionResult.Type.NoOutputDestination;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
            rReturnCode = FunctionResult.Type.InvalidParameter;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
            rReturnCode = FunctionResult.Type.CutIsRunning;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
            rReturnCode = FunctionResult.Type.FlipIsRunning;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
            rReturnCode = FunctionResult.Type.TextureLoading;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CannotInitializeSensor:
            rReturnCode = FunctionResult.Type.TextureBuilding;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoPositioningObject:
            rReturnCode = FunctionResult.Type.NoTextureToSave;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CannotSaveSessionFile:
            rReturnCode = FunctionResult.Type.TextureSaving;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Error:
            rReturnCode = FunctionResult.Type.Failed;
            break;
        default:
            rReturnCode = FunctionResult.Type.NotDefined;
            break;
        }
        return rReturnCode;
    }

    /// <summary>
    /// Narrow-string overload: the path is read as zero-terminated bytes, as in the narrow
    /// SaveFacets overloads, and handed to the form's one-argument OpenTexture.
    /// </summary>
    internal static unsafe FunctionResult.Type OpenTexture(VxScanApiImplementation *e, sbyte* ppFileName)
    {
        FunctionResult.Type rReturnCode = FunctionResult.Type.NotDefined;
        string lFilePath = new string(ppFileName);
        // Worked example: the form returns ErrorReadingFile, the switch takes the TextureLoading
        // case, and that code is returned.
        ConfigurationGui.ConfigurationGuiForm.FunctionResult lResultCode = VxScanApiBridge.Instance(e->rId).GetConfigurationGuiForm().OpenTexture(lFilePath);
        switch (lResultCode)
        {
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Ok:
            rReturnCode = FunctionResult.Type.OK;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidTriangleModel:
            rReturnCode = FunctionResult.Type.NoStlToSave;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidScan:
            rReturnCode = FunctionResult.Type.NotSaved;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CanceledByUser:
            rReturnCode = FunctionResult.Type.NoOutputDestination;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
            rReturnCode = FunctionResult.Type.InvalidParameter;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
            rReturnCode = FunctionResult.Type.CutIsRunning;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
            rReturnCode = FunctionResult.Type.FlipIsRunning;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
            rReturnCode = FunctionResult.Type.TextureLoading;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CannotInitializeSensor:
            rReturnCode = FunctionResult.Type.TextureBuilding;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoPositioningObject:
            rReturnCode = FunctionResult.Type.NoTextureToSave;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CannotSaveSessionFile:
            rReturnCode = FunctionResult.Type.TextureSaving;
            break;
        case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Error:
            rReturnCode = FunctionResult.Type.Failed;
            break;
        default:
            rReturnCode = FunctionResult.Type.NotDefined;
            break;
        }
        // Always a value assigned by the switch above, never the initial NotDefined unless the
        // form itself yields an unlisted result.
        return rReturnCode;
    }
}
