/*
 * Translates calls from a native-facing scan API, each given a pointer to a
 * VxScanApiImplementation, into calls on the configuration GUI form of the instance whose id is
 * stored in that struct's mInstanceId, looked up through VxScanApiBridge.Instance. Texture file
 * operations turn native null-terminated strings into managed strings and map the form's
 * FunctionResult onto the API's FunctionResult.Type. Texture settings are read and written through
 * the form's parameters manager. Contrast and brightness are converted between integer percent and
 * a double, and projection mode and size are translated between the API's enums and the projection
 * primitive's enums. When mMakeInstanceOpenGLContextCurrent is set, the methods that optimize,
 * apply, fit or reset texture state save the calling thread's current WGL device context and
 * rendering context into the struct before the GUI call and make them current again afterwards.
 */
using System;
using System.Runtime.InteropServices;

internal partial class VxScanApiTranslation
{
    /// <summary>
    /// Copies the caller's UTF-16 path into a managed string, hands it to the form's OpenTexture,
    /// and converts the form's result code with a switch where each case returns at once. The same
    /// switch appears in all three SaveTexture overloads, so any change to the mapping has to be
    /// repeated in all four places or the methods will start reporting the same outcome
    /// differently.
    /// </summary>
    internal unsafe static VxScanApiBase.FunctionResult.Type OpenTexture(VxScanApiImplementation* e, char* ppFileName)
    {
        // new string(char*) reads characters up to the first null char, so ppFileName must point
        // to a null-terminated UTF-16 buffer that stays valid for the duration of this copy.
        string text = new string(ppFileName);
        // The form is resolved again from mInstanceId on each call rather than cached, so every
        // method here always acts on whichever form the bridge currently holds for that instance.
        switch (VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().OpenTexture(text))
        {
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Ok:
                return VxScanApiBase.FunctionResult.Type.Success;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
                return VxScanApiBase.FunctionResult.Type.FailedFileNotExist;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ConfigurationFileNotFound:
                return VxScanApiBase.FunctionResult.Type.FailedFileExtensionNotRecognized;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
                return VxScanApiBase.FunctionResult.Type.FailedFileIO;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
                return VxScanApiBase.FunctionResult.Type.FailedFileExtensionNotSpecified;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidTriangleModel:
                return VxScanApiBase.FunctionResult.Type.FailedNotTriangleMesh;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
                return VxScanApiBase.FunctionResult.Type.FailedTextureDimensionsNotPowerOfTwo;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoPositioningObject:
                return VxScanApiBase.FunctionResult.Type.FailedCameraPositionInvalid;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Error:
                return VxScanApiBase.FunctionResult.Type.FailedUnknown;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoSensorSupport:
                return VxScanApiBase.FunctionResult.Type.FailedNoPhotographs;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CanceledByUser:
                return VxScanApiBase.FunctionResult.Type.FailedProcessAbortedByUser;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidScan:
                return VxScanApiBase.FunctionResult.Type.FailedTextureNotPresent;
            default:
                return VxScanApiBase.FunctionResult.Type.Success;
        }
    }

    /// <summary>
    /// Calls the form's parameterless SaveTexture, which takes no file name from the caller, and
    /// translates its result with the same case table as OpenTexture.
    /// </summary>
    internal unsafe static VxScanApiBase.FunctionResult.Type SaveTexture(VxScanApiImplementation* e)
    {
        switch (VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().SaveTexture())
        {
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Ok:
                return VxScanApiBase.FunctionResult.Type.Success;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
                return VxScanApiBase.FunctionResult.Type.FailedFileNotExist;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ConfigurationFileNotFound:
                return VxScanApiBase.FunctionResult.Type.FailedFileExtensionNotRecognized;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
                return VxScanApiBase.FunctionResult.Type.FailedFileIO;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
                return VxScanApiBase.FunctionResult.Type.FailedFileExtensionNotSpecified;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidTriangleModel:
                return VxScanApiBase.FunctionResult.Type.FailedNotTriangleMesh;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
                return VxScanApiBase.FunctionResult.Type.FailedTextureDimensionsNotPowerOfTwo;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoPositioningObject:
                return VxScanApiBase.FunctionResult.Type.FailedCameraPositionInvalid;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Error:
                return VxScanApiBase.FunctionResult.Type.FailedUnknown;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoSensorSupport:
                return VxScanApiBase.FunctionResult.Type.FailedNoPhotographs;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CanceledByUser:
                return VxScanApiBase.FunctionResult.Type.FailedProcessAbortedByUser;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidScan:
                return VxScanApiBase.FunctionResult.Type.FailedTextureNotPresent;
            default:
                return VxScanApiBase.FunctionResult.Type.Success;
        }
    }

    /// <summary>
    /// Overload for callers that pass an 8-bit path. Apart from how the path is decoded, it is
    /// identical to the UTF-16 overload below: both end in the same SaveTexture(string) call on the
    /// form.
    /// </summary>
    internal unsafe static VxScanApiBase.FunctionResult.Type SaveTexture(VxScanApiImplementation* e, sbyte* ppFileName)
    {
        // new string(sbyte*) reads bytes up to the first zero byte and decodes them with the
        // runtime's default encoding. Characters outside that encoding therefore cannot arrive
        // intact; callers with such paths should use the char* overload.
        string text = new string(ppFileName);
        switch (VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().SaveTexture(text))
        {
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Ok:
                return VxScanApiBase.FunctionResult.Type.Success;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
                return VxScanApiBase.FunctionResult.Type.FailedFileNotExist;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ConfigurationFileNotFound:
                return VxScanApiBase.FunctionResult.Type.FailedFileExtensionNotRecognized;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
                return VxScanApiBase.FunctionResult.Type.FailedFileIO;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
                return VxScanApiBase.FunctionResult.Type.FailedFileExtensionNotSpecified;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidTriangleModel:
                return VxScanApiBase.FunctionResult.Type.FailedNotTriangleMesh;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
                return VxScanApiBase.FunctionResult.Type.FailedTextureDimensionsNotPowerOfTwo;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoPositioningObject:
                return VxScanApiBase.FunctionResult.Type.FailedCameraPositionInvalid;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Error:
                return VxScanApiBase.FunctionResult.Type.FailedUnknown;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoSensorSupport:
                return VxScanApiBase.FunctionResult.Type.FailedNoPhotographs;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CanceledByUser:
                return VxScanApiBase.FunctionResult.Type.FailedProcessAbortedByUser;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidScan:
                return VxScanApiBase.FunctionResult.Type.FailedTextureNotPresent;
            default:
                return VxScanApiBase.FunctionResult.Type.Success;
        }
    }

    /// <summary>
    /// UTF-16 overload. The path is copied up to its null terminator and passed on, and the result
    /// is mapped exactly as in the other SaveTexture overloads.
    /// </summary>
    internal unsafe static VxScanApiBase.FunctionResult.Type SaveTexture(VxScanApiImplementation* e, char* ppFileName)
    {
        string text = new string(ppFileName);
        switch (VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().SaveTexture(text))
        {
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Ok:
                return VxScanApiBase.FunctionResult.Type.Success;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
                return VxScanApiBase.FunctionResult.Type.FailedFileNotExist;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ConfigurationFileNotFound:
                return VxScanApiBase.FunctionResult.Type.FailedFileExtensionNotRecognized;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
                return VxScanApiBase.FunctionResult.Type.FailedFileIO;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
                return VxScanApiBase.FunctionResult.Type.FailedFileExtensionNotSpecified;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidTriangleModel:
                return VxScanApiBase.FunctionResult.Type.FailedNotTriangleMesh;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
                return VxScanApiBase.FunctionResult.Type.FailedTextureDimensionsNotPowerOfTwo;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoPositioningObject:
                return VxScanApiBase.FunctionResult.Type.FailedCameraPositionInvalid;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Error:
                return VxScanApiBase.FunctionResult.Type.FailedUnknown;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoSensorSupport:
                return VxScanApiBase.FunctionResult.Type.FailedNoPhotographs;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CanceledByUser:
                return VxScanApiBase.FunctionResult.Type.FailedProcessAbortedByUser;
            case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidScan:
                return VxScanApiBase.FunctionResult.Type.FailedTextureNotPresent;
            default:
                return VxScanApiBase.FunctionResult.Type.Success;
        }
    }

    /// <summary>
    /// The minimum and maximum getters that follow each read straight through to the texture
    /// parameters object on every call, with nothing cached in this class, so they always report
    /// the range that object holds at that moment.
    /// </summary>
    internal unsafe static float GetTextureResolutionMinimum(VxScanApiImplementation* e)
    {
        return VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
            .GetTextureParameters().GetTextureResolutionMinimum();
    }

    internal unsafe static float GetTextureResolutionMaximum(VxScanApiImplementation* e)
    {
        return VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
            .GetTextureParameters().GetTextureResolutionMaximum();
    }

    /// <summary>
    /// Range of the integer empty-colour components, as reported by the texture parameters.
    /// SetEmptyColor does not check its inputs against this range itself.
    /// </summary>
    internal unsafe static int GetEmptyColorMinimum(VxScanApiImplementation* e)
    {
        return VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
            .GetTextureParameters().GetEmptyColorMinimum();
    }

    internal unsafe static int GetEmptyColorMaximum(VxScanApiImplementation* e)
    {
        return VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
            .GetTextureParameters().GetEmptyColorMaximum();
    }

    /// <summary>
    /// Contrast and brightness ranges are returned as floats exactly as the parameters object
    /// reports them, without the ×100 scaling that GetTextureContrast and GetTextureBrightness
    /// apply to the current value.
    /// </summary>
    internal unsafe static float GetTextureContrastMinimum(VxScanApiImplementation* e)
    {
        return VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
            .GetTextureParameters().GetTextureContrastMinimum();
    }

    internal unsafe static float GetTextureContrastMaximum(VxScanApiImplementation* e)
    {
        return VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
            .GetTextureParameters().GetTextureContrastMaximum();
    }

    internal unsafe static float GetTextureBrightnessMinimum(VxScanApiImplementation* e)
    {
        return VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
            .GetTextureParameters().GetTextureBrightnessMinimum();
    }

    internal unsafe static float GetTextureBrightnessMaximum(VxScanApiImplementation* e)
    {
        return VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
            .GetTextureParameters().GetTextureBrightnessMaximum();
    }

    /// <summary>
    /// Wraps the form's OptimizeTexture in a save-and-restore of the caller's OpenGL state. The DC
    /// and rendering context current on this thread are captured first, and after the call they are
    /// made current again, so the native caller finds its own context current even if the GUI
    /// operation switched contexts.
    /// </summary>
    internal unsafe static void OptimizeTexture(VxScanApiImplementation* e)
    {
        // Capture only happens when the struct asks for it; with the flag clear, the form call
        // runs without any context bookkeeping on this side.
        if (e->mMakeInstanceOpenGLContextCurrent)
        {
            // wglGetCurrentDC and wglGetCurrentContext return the handles current on the calling
            // thread. They are kept in the struct's fields, which the other wrappers overwrite in
            // the same way.
            e->mInstanceHdc = wglGetCurrentDC();
            e->mInstanceOpenGLRenderingContext = wglGetCurrentContext();
        }
        VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().OptimizeTexture();
        if (e->mMakeInstanceOpenGLContextCurrent)
        {
            // A null rendering context means none was current when the capture was made, so there
            // is nothing to restore and wglMakeCurrent is not called.
            if (e->mInstanceOpenGLRenderingContext != null)
            {
                wglMakeCurrent(e->mInstanceHdc, e->mInstanceOpenGLRenderingContext);
            }
        }
    }

    /// <summary>
    /// The bool is marshalled as a single byte, matching a one-byte native boolean on the caller's
    /// side.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsTextureParametersChanged(VxScanApiImplementation* e)
    {
        // Asks the parameters manager whether texture parameters have changed. The flag is
        // maintained entirely by the manager; nothing in this class sets or clears it.
        return VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
            .IsTextureParametersChanged();
    }

    /// <summary>
    /// Returns the resolution unchanged. Unlike contrast and brightness, resolution is passed
    /// through as a float with no scaling in either direction.
    /// </summary>
    internal unsafe static float GetTextureResolution(VxScanApiImplementation* e)
    {
        return VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
            .GetTextureParameters().GetTextureResolution();
    }

    /// <summary>
    /// Passes the value on as given. No check against GetTextureResolutionMinimum or
    /// GetTextureResolutionMaximum is made here, so any range enforcement happens in the parameters
    /// object, if anywhere.
    /// </summary>
    internal unsafe static void SetTextureResolution(VxScanApiImplementation* e, float pValue)
    {
        VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
            .GetTextureParameters().SetTextureResolution(pValue);
    }

    /// <summary>
    /// Writes the three empty-colour components through the caller's pointers, in the order red,
    /// green, blue. Each pointer must be valid and writable. The parameters object is fetched
    /// separately before each write, so the three reads go through three independent lookups.
    /// </summary>
    internal unsafe static void GetEmptyColor(VxScanApiImplementation* e, int* prRed, int* prGreen, int* prBlue)
    {
        ConfigurationGui.UserParametersTexture userParametersTexture = VxScanApiBridge
            .Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager().GetTextureParameters();
        *prRed = userParametersTexture.GetEmptyColorRed();
        ConfigurationGui.UserParametersTexture userParametersTexture2 = VxScanApiBridge
            .Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager().GetTextureParameters();
        *prGreen = userParametersTexture2.GetEmptyColorGreen();
        ConfigurationGui.UserParametersTexture userParametersTexture3 = VxScanApiBridge
            .Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager().GetTextureParameters();
        *prBlue = userParametersTexture3.GetEmptyColorBlue();
    }

    /// <summary>
    /// Sets red, green and blue with three separate setter calls, each reached through its own
    /// lookup. The values are not validated here, and the setters run in this order.
    /// </summary>
    internal unsafe static void SetEmptyColor(VxScanApiImplementation* e, int pRed, int pGreen, int pBlue)
    {
        VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
            .GetTextureParameters().SetEmptyColorRed(pRed);
        VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
            .GetTextureParameters().SetEmptyColorGreen(pGreen);
        VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
            .GetTextureParameters().SetEmptyColorBlue(pBlue);
    }

    /// <summary>
    /// Converts the stored contrast to integer percent, rounding half up through floor(x·100 +
    /// 0.5). For example, 0.256 gives 25.6 + 0.5 = 26.1, which floors to 26, and −0.255 gives
    /// −25.0, which floors to −25. The +0.5 also means a value such as 0.37, whose product may come
    /// out slightly under 37 in binary floating point, still returns 37, so a set of 37 reads back
    /// as 37.
    /// </summary>
    internal unsafe static int GetTextureContrast(VxScanApiImplementation* e)
    {
        return (int)Math.Floor(VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm()
            .GetParametersManager().GetTextureParameters().GetTextureContrast() * 100.0 + 0.5);
    }

    /// <summary>
    /// Accepts integer percent and stores it as a double. Inputs are clamped to −100..100 first, so
    /// 150 stores 1.0 and −250 stores −1.0, while 40 stores 0.4.
    /// </summary>
    internal unsafe static void SetTextureContrast(VxScanApiImplementation* e, int pContrast)
    {
        // Values below −100 are pinned to −1.0 rather than scaled, which keeps the stored value
        // inside −1..1.
        if (pContrast < -100)
        {
            VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
                .GetTextureParameters().SetTextureContrast(-1.0);
        }
        else if (pContrast > 100)
        {
            VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
                .GetTextureParameters().SetTextureContrast(1.0);
        }
        else
        {
            // In-range values are divided by 100.0 as doubles, so −40 becomes −0.4 with no integer
            // truncation.
            VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
                .GetTextureParameters().SetTextureContrast((double)pContrast / 100.0);
        }
    }

    /// <summary>
    /// Same percent conversion as GetTextureContrast. For example, a stored brightness of −0.5
    /// gives −50 + 0.5 = −49.5, which floors to −50.
    /// </summary>
    internal unsafe static int GetTextureBrightness(VxScanApiImplementation* e)
    {
        return (int)Math.Floor(VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm()
            .GetParametersManager().GetTextureParameters().GetTextureBrightness() * 100.0 + 0.5);
    }

    /// <summary>
    /// Clamps to −100..100 and divides by 100, exactly like SetTextureContrast. For example, 101
    /// stores 1.0 and 25 stores 0.25.
    /// </summary>
    internal unsafe static void SetTextureBrightness(VxScanApiImplementation* e, int pBrightness)
    {
        if (pBrightness < -100)
        {
            VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
                .GetTextureParameters().SetTextureBrightness(-1.0);
        }
        else if (pBrightness > 100)
        {
            VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
                .GetTextureParameters().SetTextureBrightness(1.0);
        }
        else
        {
            VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
                .GetTextureParameters().SetTextureBrightness((double)pBrightness / 100.0);
        }
    }

    /// <summary>
    /// Single-byte bool return, as for IsTextureParametersChanged. The value comes straight from
    /// the texture parameters object.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool GetPaintPositioningFeatures(VxScanApiImplementation* e)
    {
        ConfigurationGui.UserParametersTexture textureParameters = VxScanApiBridge.Instance(e->mInstanceId)
            .GetConfigurationGuiForm().GetParametersManager().GetTextureParameters();
        return textureParameters.GetPaintPositioningFeatures();
    }

    /// <summary>
    /// The incoming one-byte native bool is marshalled to a managed bool and forwarded unchanged.
    /// </summary>
    internal unsafe static void SetPaintPositioningFeatures(VxScanApiImplementation* e, [MarshalAs(UnmanagedType.U1)] bool pPaint)
    {
        VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
            .GetTextureParameters().SetPaintPositioningFeatures(pPaint);
    }

    /// <summary>
    /// Reads the projection primitive from the texture parameters and switches on the value aje
    /// returns for it, turning the primitive's projection type into the API's ProjectionMode. The
    /// cases mirror SetTextureProjectionMode, so each of the four modes round-trips.
    /// </summary>
    internal unsafe static VxScanApiBase.ProjectionMode.Mode GetTextureProjectionMode(VxScanApiImplementation* e)
    {
        switch (aje((TextureProjectionPrimitive*)VxScanApiBridge.Instance(e->mInstanceId)
                    .GetConfigurationGuiForm().GetParametersManager().GetTextureParameters()
                .GetTextureProjectionPrimitive()))
        {
            case TextureProjectionPrimitive.ProjectionType.Type.TPST_SPHERE:
                return VxScanApiBase.ProjectionMode.Mode.Perspective;
            case TextureProjectionPrimitive.ProjectionType.Type.TPST_BOX:
                return VxScanApiBase.ProjectionMode.Mode.Orthographic;
            case TextureProjectionPrimitive.ProjectionType.Type.TPST_CYLINDER:
                return VxScanApiBase.ProjectionMode.Mode.Cylindrical;
            // This numeric cast must match the one in SetTextureProjectionMode; otherwise Mapping
            // would be written as one value and read back as the default.
            case (TextureProjectionPrimitive.ProjectionType.Type)3:
                return VxScanApiBase.ProjectionMode.Mode.Mapping;
            // Any projection type outside the four cases is reported as Perspective, the same mode
            // the setter uses as its fallback.
            default:
                return VxScanApiBase.ProjectionMode.Mode.Perspective;
        }
    }

    /// <summary>
    /// Maps the API mode onto the primitive's projection type, then stores it as an int through
    /// SetTextureProjectionType. For example, Orthographic becomes TPST_BOX, and
    /// GetTextureProjectionMode reads that back as Orthographic.
    /// </summary>
    internal unsafe static void SetTextureProjectionMode(VxScanApiImplementation* e, VxScanApiBase.ProjectionMode.Mode pMode)
    {
        TextureProjectionPrimitive.ProjectionType.Type type;
        switch (pMode)
        {
            case VxScanApiBase.ProjectionMode.Mode.Perspective:
                type = TextureProjectionPrimitive.ProjectionType.Type.TPST_SPHERE;
                break;
            case VxScanApiBase.ProjectionMode.Mode.Orthographic:
                type = TextureProjectionPrimitive.ProjectionType.Type.TPST_BOX;
                break;
            case VxScanApiBase.ProjectionMode.Mode.Cylindrical:
                type = TextureProjectionPrimitive.ProjectionType.Type.TPST_CYLINDER;
                break;
            case VxScanApiBase.ProjectionMode.Mode.Mapping:
                type = (TextureProjectionPrimitive.ProjectionType.Type)3;
                break;
            // Unknown API modes fall back to the type used for Perspective, so a later get returns
            // Perspective for them.
            default:
                type = TextureProjectionPrimitive.ProjectionType.Type.TPST_SPHERE;
                break;
        }
        // The parameters object takes the type as a plain int, so only the enum's numeric value
        // crosses into it.
        VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
            .GetTextureParameters().SetTextureProjectionType((int)type);
    }

    /// <summary>
    /// Reads the projection texture size via ajf on the same primitive and maps it onto the API's
    /// size enum. It is the inverse of SetTextureProjectionSize for all four sizes.
    /// </summary>
    internal unsafe static VxScanApiBase.ProjectionTextureSize.Type GetTextureProjectionSize(VxScanApiImplementation* e)
    {
        switch (ajf((TextureProjectionPrimitive*)VxScanApiBridge.Instance(e->mInstanceId)
                    .GetConfigurationGuiForm().GetParametersManager().GetTextureParameters()
                .GetTextureProjectionPrimitive()))
        {
            // Must stay equal to the cast used for Size128 in SetTextureProjectionSize so that
            // this size round-trips.
            case (TextureProjectionPrimitive.TextureSize.Type)128:
                return VxScanApiBase.ProjectionTextureSize.Type.Size128;
            case TextureProjectionPrimitive.TextureSize.Type.Size256x256:
                return VxScanApiBase.ProjectionTextureSize.Type.Size256;
            case TextureProjectionPrimitive.TextureSize.Type.Size512x512:
                return VxScanApiBase.ProjectionTextureSize.Type.Size512;
            case TextureProjectionPrimitive.TextureSize.Type.Size1024x1024:
                return VxScanApiBase.ProjectionTextureSize.Type.Size1024;
            // Sizes outside the four cases are reported as Size256, matching the setter's
            // fallback.
            default:
                return VxScanApiBase.ProjectionTextureSize.Type.Size256;
        }
    }

    /// <summary>
    /// Translates the API size into the primitive's size enum and stores it as an int. For example,
    /// Size512 becomes Size512x512, and the getter maps that back to Size512.
    /// </summary>
    internal unsafe static void SetTextureProjectionSize(VxScanApiImplementation* e, VxScanApiBase.ProjectionTextureSize.Type pType)
    {
        TextureProjectionPrimitive.TextureSize.Type type;
        switch (pType)
        {
            case VxScanApiBase.ProjectionTextureSize.Type.Size128:
                type = (TextureProjectionPrimitive.TextureSize.Type)128;
                break;
            case VxScanApiBase.ProjectionTextureSize.Type.Size256:
                type = TextureProjectionPrimitive.TextureSize.Type.Size256x256;
                break;
            case VxScanApiBase.ProjectionTextureSize.Type.Size512:
                type = TextureProjectionPrimitive.TextureSize.Type.Size512x512;
                break;
            case VxScanApiBase.ProjectionTextureSize.Type.Size1024:
                type = TextureProjectionPrimitive.TextureSize.Type.Size1024x1024;
                break;
            // Unrecognised API sizes are stored as 256×256.
            default:
                type = TextureProjectionPrimitive.TextureSize.Type.Size256x256;
                break;
        }
        VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
            .GetTextureParameters().SetTextureProjectionSize((int)type);
    }

    /// <summary>
    /// Passes the caller's three float pointers directly to the parameters object, which writes the
    /// rotations into them, so all three must be valid writable locations.
    /// </summary>
    internal unsafe static void GetTextureProjectionAngle(VxScanApiImplementation* e, float* prRotationX, float* prRotationY, float* prRotationZ)
    {
        VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
            .GetTextureParameters().GetTextureProjectionAngle(prRotationX, prRotationY, prRotationZ);
    }

    /// <summary>
    /// Forwards the three rotation values unchanged; any limits on them are left to the parameters
    /// object.
    /// </summary>
    internal unsafe static void SetTextureProjectionAngle(VxScanApiImplementation* e, float pRotationX, float pRotationY, float pRotationZ)
    {
        VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
            .GetTextureParameters().SetTextureProjectionAngle(pRotationX, pRotationY, pRotationZ);
    }

    /// <summary>
    /// Applies the texture parameters inside the same OpenGL save-and-restore used by
    /// OptimizeTexture. That bracketing is what lets parameter changes take effect without leaving
    /// the native caller with a different current context.
    /// </summary>
    internal unsafe static void ApplyTextureParameters(VxScanApiImplementation* e)
    {
        if (e->mMakeInstanceOpenGLContextCurrent)
        {
            e->mInstanceHdc = wglGetCurrentDC();
            e->mInstanceOpenGLRenderingContext = wglGetCurrentContext();
        }
        VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
            .GetTextureParameters().ApplyParameters();
        if (e->mMakeInstanceOpenGLContextCurrent)
        {
            if (e->mInstanceOpenGLRenderingContext != null)
            {
                wglMakeCurrent(e->mInstanceHdc, e->mInstanceOpenGLRenderingContext);
            }
        }
    }

    /// <summary>
    /// Fits the texture projection with the caller's WGL context saved beforehand and made current
    /// again afterwards, when the struct requests it.
    /// </summary>
    internal unsafe static void FitTextureProjection(VxScanApiImplementation* e)
    {
        if (e->mMakeInstanceOpenGLContextCurrent)
        {
            e->mInstanceHdc = wglGetCurrentDC();
            e->mInstanceOpenGLRenderingContext = wglGetCurrentContext();
        }
        VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
            .GetTextureParameters().FitTextureProjection();
        if (e->mMakeInstanceOpenGLContextCurrent)
        {
            if (e->mInstanceOpenGLRenderingContext != null)
            {
                wglMakeCurrent(e->mInstanceHdc, e->mInstanceOpenGLRenderingContext);
            }
        }
    }

    /// <summary>
    /// Resets the texture parameters inside the same context save-and-restore. Afterwards, the
    /// getters above return whatever values the reset leaves in the parameters object.
    /// </summary>
    internal unsafe static void ResetTextureParameters(VxScanApiImplementation* e)
    {
        if (e->mMakeInstanceOpenGLContextCurrent)
        {
            e->mInstanceHdc = wglGetCurrentDC();
            e->mInstanceOpenGLRenderingContext = wglGetCurrentContext();
        }
        VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm().GetParametersManager()
            .GetTextureParameters().ResetParameters();
        if (e->mMakeInstanceOpenGLContextCurrent)
        {
            if (e->mInstanceOpenGLRenderingContext != null)
            {
                wglMakeCurrent(e->mInstanceHdc, e->mInstanceOpenGLRenderingContext);
            }
        }
    }

    internal unsafe static void EmptyOperationA(VxScanApiImplementation* e)
    {
    }

    internal unsafe static void EmptyOperationB(VxScanApiImplementation* e)
    {
    }

    internal unsafe static void GetInsideOutsidePoints(VxScanApiImplementation* e, VxScanApiBase.Point3d* ppInsidePoints, VxScanApiBase.Vector3d* ppInsideNormals, int* prInsideCount, VxScanApiBase.Point3d* ppOutsidePoints, VxScanApiBase.Vector3d* ppOutsideNormals, int* prOutsideCount, int pWidth, int pHeight)
    {
        *prInsideCount = 0;
        *prOutsideCount = 0;
    }

    internal unsafe static void GetInsideOutsidePoints(VxScanApiImplementation* e, VxScanApiBase.Point3d* ppInsidePoints, VxScanApiBase.Vector3d* ppInsideNormals, int* prInsideCount, VxScanApiBase.Point3d* ppOutsidePoints, VxScanApiBase.Vector3d* ppOutsideNormals, int* prOutsideCount, int pWidth, int pHeight, VxScanApiBase.LengthUnit.Type pLengthUnits)
    {
        *prInsideCount = 0;
        *prOutsideCount = 0;
    }

    internal unsafe static void GetInsideOutsideMeshes(VxScanApiImplementation* e, VxScanApiBase.Point3d* ppInsideVertices, int* prInsideVertexCount, VxScanApiBase.Triangle* ppInsideTriangles, int* prInsideTriangleCount, VxScanApiBase.Point3d* ppOutsideVertices, int* prOutsideVertexCount, VxScanApiBase.Triangle* ppOutsideTriangles, int* prOutsideTriangleCount, int pWidth, int pHeight)
    {
        *prInsideVertexCount = 0;
        *prInsideTriangleCount = 0;
        *prOutsideVertexCount = 0;
        *prOutsideTriangleCount = 0;
    }

    internal unsafe static void GetInsideOutsideMeshes(VxScanApiImplementation* e, VxScanApiBase.Point3d* ppInsideVertices, int* prInsideVertexCount, VxScanApiBase.Triangle* ppInsideTriangles, int* prInsideTriangleCount, VxScanApiBase.Point3d* ppOutsideVertices, int* prOutsideVertexCount, VxScanApiBase.Triangle* ppOutsideTriangles, int* prOutsideTriangleCount, int pWidth, int pHeight, VxScanApiBase.LengthUnit.Type pLengthUnits)
    {
        *prInsideVertexCount = 0;
        *prInsideTriangleCount = 0;
        *prOutsideVertexCount = 0;
        *prOutsideTriangleCount = 0;
    }

    internal unsafe static void GetInsideOutsideMeshes(VxScanApiImplementation* e, VxScanApiBase.Point3d* ppInsideVertices, VxScanApiBase.Vector3d* ppInsideNormals, int* prInsideVertexCount, VxScanApiBase.Triangle* ppInsideTriangles, int* prInsideTriangleCount, VxScanApiBase.Point3d* ppOutsideVertices, VxScanApiBase.Vector3d* ppOutsideNormals, int* prOutsideVertexCount, VxScanApiBase.Triangle* ppOutsideTriangles, int* prOutsideTriangleCount, int pWidth, int pHeight)
    {
        *prInsideVertexCount = 0;
        *prInsideTriangleCount = 0;
        *prOutsideVertexCount = 0;
        *prOutsideTriangleCount = 0;
    }

    internal unsafe static void GetInsideOutsideMeshes(VxScanApiImplementation* e, VxScanApiBase.Point3d* ppInsideVertices, VxScanApiBase.Vector3d* ppInsideNormals, int* prInsideVertexCount, VxScanApiBase.Triangle* ppInsideTriangles, int* prInsideTriangleCount, VxScanApiBase.Point3d* ppOutsideVertices, VxScanApiBase.Vector3d* ppOutsideNormals, int* prOutsideVertexCount, VxScanApiBase.Triangle* ppOutsideTriangles, int* prOutsideTriangleCount, int pWidth, int pHeight, VxScanApiBase.LengthUnit.Type pLengthUnits)
    {
        *prInsideVertexCount = 0;
        *prInsideTriangleCount = 0;
        *prOutsideVertexCount = 0;
        *prOutsideTriangleCount = 0;
    }

    internal unsafe static void GetMesh(VxScanApiImplementation* e, VxScanApiBase.Point3d* ppVertices, VxScanApiBase.Triangle* ppTriangles)
    {
    }

    internal unsafe static void GetMesh(VxScanApiImplementation* e, VxScanApiBase.Point3d* ppVertices, VxScanApiBase.Triangle* ppTriangles, VxScanApiBase.LengthUnit.Type pLengthUnits)
    {
    }

    internal unsafe static void GetMesh(VxScanApiImplementation* e, VxScanApiBase.Point3d* ppVertices, VxScanApiBase.Vector3d* ppNormals, VxScanApiBase.Triangle* ppTriangles)
    {
    }

    internal unsafe static void GetMesh(VxScanApiImplementation* e, VxScanApiBase.Point3d* ppVertices, VxScanApiBase.Vector3d* ppNormals, VxScanApiBase.Triangle* ppTriangles, VxScanApiBase.LengthUnit.Type pLengthUnits)
    {
    }

    internal unsafe static int GetModeCount(VxScanApiImplementation* e)
    {
        return 0;
    }

    internal unsafe static sbyte* GetModeNameAnsi(VxScanApiImplementation* e, int pMode)
    {
        return null;
    }

    internal unsafe static char* GetModeNameUnicode(VxScanApiImplementation* e, int pMode)
    {
        return null;
    }

    internal unsafe static int GetCurrentMode(VxScanApiImplementation* e)
    {
        return 0;
    }

    internal unsafe static void SetCurrentMode(VxScanApiImplementation* e, int pMode)
    {
    }

    internal unsafe static double GetSize(VxScanApiImplementation* e)
    {
        return 0.0;
    }

    internal unsafe static double GetSize(VxScanApiImplementation* e, VxScanApiBase.LengthUnit.Type pLengthUnits)
    {
        return 0.0;
    }

    internal unsafe static void SetSize(VxScanApiImplementation* e, double pSize)
    {
    }

    internal unsafe static void SetSize(VxScanApiImplementation* e, double pSize, VxScanApiBase.LengthUnit.Type pLengthUnits)
    {
    }

    internal unsafe static void EmptyOperationC(VxScanApiImplementation* e)
    {
    }

    internal unsafe static void EmptyOperationD(VxScanApiImplementation* e)
    {
    }

    /// <summary>
    /// Performs only the capture half of the save-and-restore: it records the current DC and
    /// rendering context into the struct's fields, only when the flag is set, and restores nothing.
    /// </summary>
    internal unsafe static void StoreCurrentOpenGLContext(VxScanApiImplementation* e)
    {
        if (e->mMakeInstanceOpenGLContextCurrent)
        {
            e->mInstanceHdc = wglGetCurrentDC();
            e->mInstanceOpenGLRenderingContext = wglGetCurrentContext();
        }
    }

    /// <summary>
    /// Exposes the same per-instance form lookup that every other method here performs inline.
    /// </summary>
    internal unsafe static ConfigurationGui.ConfigurationGuiForm GetConfigurationGuiForm(VxScanApiImplementation* e)
    {
        return VxScanApiBridge.Instance(e->mInstanceId).GetConfigurationGuiForm();
    }

    /// <summary>
    /// Maps the API's length unit onto the UnitsManager's unit in a switch expression. Any value
    /// not listed falls through to Meter.
    /// </summary>
    internal unsafe static UtilitiesGui.UnitsManager.LengthUnit ToUnitsManagerLengthUnit(VxScanApiImplementation* e, VxScanApiBase.LengthUnit.Type pApiUnits)
    {
        return pApiUnits switch
        {
            VxScanApiBase.LengthUnit.Type.Meter => UtilitiesGui.UnitsManager.LengthUnit.Meter, 
            VxScanApiBase.LengthUnit.Type.Centimeter => UtilitiesGui.UnitsManager.LengthUnit.Centimeter, 
            VxScanApiBase.LengthUnit.Type.Millimeter => UtilitiesGui.UnitsManager.LengthUnit.Millimeter, 
            VxScanApiBase.LengthUnit.Type.Mikrometer => UtilitiesGui.UnitsManager.LengthUnit.Millimeter, 
            VxScanApiBase.LengthUnit.Type.Inch => UtilitiesGui.UnitsManager.LengthUnit.Inch, 
            _ => UtilitiesGui.UnitsManager.LengthUnit.Meter, 
        };
    }
}
