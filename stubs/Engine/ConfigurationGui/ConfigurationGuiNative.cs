// Stand-in for the engine calls of ConfigurationGui's parameter and selection classes (ConfigurationGuiNative): the parameters the GUI applies, the scan's selected feature and recycled facets, the texture projection primitive; plain state.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Engine;

public unsafe partial struct ScanSection
{
    public partial class State
    {
        /// <summary>Facets taken out of the surface (recycled), and which of them are selected.</summary>
        public List<float[]> mpRecycledFacets = new List<float[]>();
        public List<bool> mpRecycledFacetSelected = new List<bool>();
    }
}

public unsafe partial struct TextureProjectionPrimitive
{
    public partial struct TextureSize
    {
        public enum Type
        {
            Size256x256 = 256,
            Size512x512 = 512,
            Size1024x1024 = 1024,
            Size2048x2048 = 2048,
            Size4096x4096 = 4096,
            Size8192x8192 = 8192
        }
    }

    public partial class State
    {
        public TextureSize.Type mPixelSize = TextureSize.Type.Size1024x1024;
    }
}

/// <summary>A position in space (the location part of a pose): three floats.</summary>
public unsafe partial struct Position3d
{
    public float mX;
    public float mY;
    public float mZ;
}

public static unsafe partial class ConfigurationGuiNative
{
    private static Session Current()
    {
        return ProcessManager.Of(ProcessManager.Instance());
    }

    /// <summary>
    /// The parameters the GUI applies, per owner: the session (null) or a native object (a tracking
    /// model...). A value never applied reads as the default given.
    /// </summary>
    public static T GetParameter<T>(void* ppOwner, string ppKey, T pDefault)
    {
        object lValue;
        return Current().mpParameters.TryGetValue(new KeyValuePair<IntPtr, string>((IntPtr)ppOwner, ppKey), out lValue) ? (T)lValue : pDefault;
    }

    public static void SetParameter(void* ppOwner, string ppKey, object pValue)
    {
        Current().mpParameters[new KeyValuePair<IntPtr, string>((IntPtr)ppOwner, ppKey)] = pValue;
    }

    public static T GetParameter<T>(string ppKey, T pDefault)
    {
        return GetParameter(null, ppKey, pDefault);
    }

    public static void SetParameter(string ppKey, object pValue)
    {
        SetParameter(null, ppKey, pValue);
    }

    /// <summary>The reconstruction volume before any is set: a 1 m cube at the origin.</summary>
    public static BoundingBox3d DefaultVolume()
    {
        BoundingBox3d lVolume = new BoundingBox3d();
        Pose3d.Construct(&lVolume.mPose);
        ConfigurationGui.Module1.aws(&lVolume, &lVolume.mPose, 1000.0f);
        return lVolume;
    }

    public static ScanSection* Scan_GetCScanSectionMaybe(Scan* ppScan)
    {
        return ppScan == null ? null : Scan.Of(ppScan).mpSection;
    }

    public static int Scan_GetModelIndex(Scan* ppScan)
    {
        return Scan.Of(ppScan).mSelectedModel;
    }

    public static int Scan_GetFeatureIndex(Scan* ppScan)
    {
        return Scan.Of(ppScan).mSelectedFeature;
    }

    public static bool Scan_IsCodedFeature(Scan* ppScan)
    {
        return Scan.Of(ppScan).mSelectedFeatureCoded;
    }

    public static TrackingModel* Scan_GetTrackingModelMaybe(Scan* ppScan)
    {
        return ProcessManagerGui.GetTrackingModel(ppScan, Scan.Of(ppScan).mSelectedModel);
    }

    public static int ScanSection_GetRecycledFacetSelectionCount(ScanSection* ppSection)
    {
        return Native.Of<ScanSection.State>(ppSection).mpRecycledFacetSelected.FindAll(lSelected => lSelected).Count;
    }

    /// <summary>Unselects the recycled facets of the scan's section.</summary>
    public static void ScanSection_ApplyCutRecycledFacetSelection(Scan* ppScan)
    {
        List<bool> lpSelected = Native.Of<ScanSection.State>(Scan.Of(ppScan).mpSection).mpRecycledFacetSelected;
        for (int lIndex = 0; lIndex < lpSelected.Count; lIndex++)
            lpSelected[lIndex] = false;
    }

    public static void ScanSection_DeleteAllRecycledFacets(ScanSection* ppSection)
    {
        ScanSection.State lpSection = Native.Of<ScanSection.State>(ppSection);
        lpSection.mpRecycledFacets.Clear();
        lpSection.mpRecycledFacetSelected.Clear();
    }

    /// <summary>Fits the primitive around the section's facets: centred on them, their extent as its size.</summary>
    public static void ScanSection_FitTextureProjection(ScanSection* ppSection, TextureProjectionPrimitive* ppPrimitive)
    {
        List<float[]> lpFacets = Native.Of<ScanSection.State>(ppSection).mpFacets;
        if (lpFacets.Count == 0)
            return;
        TextureProjectionPrimitive.State lpPrimitive = Native.Of<TextureProjectionPrimitive.State>(ppPrimitive);
        for (int lAxis = 0; lAxis < 3; lAxis++)
        {
            float lMin = float.MaxValue, lMax = float.MinValue;
            foreach (float[] lpFacet in lpFacets)
            {
                for (int lCorner = 0; lCorner < 9; lCorner += 3)
                {
                    lMin = Math.Min(lMin, lpFacet[lCorner + lAxis]);
                    lMax = Math.Max(lMax, lpFacet[lCorner + lAxis]);
                }
            }
            lpPrimitive.mpFrame[lAxis] = (lMin + lMax) * 0.5f;
            lpPrimitive.mpDimensions[lAxis] = lMax - lMin;
        }
    }

    public static TextureProjectionPrimitive* TextureProjectionPrimitive_New()
    {
        TextureProjectionPrimitive.State lpState = new TextureProjectionPrimitive.State();
        for (int lIndex = 0; lIndex < 12; lIndex++)
            lpState.mpFrame[lIndex] = (lIndex == 3 || lIndex == 7 || lIndex == 11) ? 1.0f : 0.0f;
        // A new primitive is a sphere of 500 mm at the origin: each dimension within the limits the
        // texture parameters check (above 0, at most 5000 for the halved ones).
        for (int lIndex = 0; lIndex < 3; lIndex++)
            lpState.mpDimensions[lIndex] = 500.0f;
        return Native.New<TextureProjectionPrimitive>(lpState);
    }

    public static void TextureProjectionPrimitive_Destruct(TextureProjectionPrimitive* ppPrimitive)
    {
        Native.Free(*(IntPtr*)ppPrimitive);
        *(IntPtr*)ppPrimitive = IntPtr.Zero;
    }

    public static void TextureProjectionPrimitive_Delete(TextureProjectionPrimitive* ppPrimitive)
    {
        Marshal.FreeHGlobal((IntPtr)ppPrimitive);
    }

    public static TextureProjectionPrimitive.ProjectionType.Type TextureProjectionPrimitive_GetProjectionType(TextureProjectionPrimitive* ppPrimitive)
    {
        return Native.Of<TextureProjectionPrimitive.State>(ppPrimitive).mType;
    }

    public static TextureProjectionPrimitive.TextureSize.Type TextureProjectionPrimitive_GetPixelSize(TextureProjectionPrimitive* ppPrimitive)
    {
        return Native.Of<TextureProjectionPrimitive.State>(ppPrimitive).mPixelSize;
    }

    public static void TextureProjectionPrimitive_ApplyPixelSize(TextureProjectionPrimitive* ppPrimitive, TextureProjectionPrimitive.TextureSize.Type pSize)
    {
        Native.Of<TextureProjectionPrimitive.State>(ppPrimitive).mPixelSize = pSize;
    }

    public static double TextureProjectionPrimitive_GetDimensionLength(TextureProjectionPrimitive* ppPrimitive, int pAxis)
    {
        return Native.Of<TextureProjectionPrimitive.State>(ppPrimitive).mpDimensions[pAxis];
    }

    public static void TextureProjectionPrimitive_SetDimensionLength(TextureProjectionPrimitive* ppPrimitive, int pAxis, double pLength)
    {
        Native.Of<TextureProjectionPrimitive.State>(ppPrimitive).mpDimensions[pAxis] = (float)pLength;
    }

    public static double TextureProjectionPrimitive_GetHalfLengthX(TextureProjectionPrimitive* ppPrimitive) { return TextureProjectionPrimitive_GetDimensionLength(ppPrimitive, 0) * 0.5; }
    public static double TextureProjectionPrimitive_GetHalfLengthY(TextureProjectionPrimitive* ppPrimitive) { return TextureProjectionPrimitive_GetDimensionLength(ppPrimitive, 1) * 0.5; }
    public static double TextureProjectionPrimitive_GetHalfLengthZ(TextureProjectionPrimitive* ppPrimitive) { return TextureProjectionPrimitive_GetDimensionLength(ppPrimitive, 2) * 0.5; }
    public static void TextureProjectionPrimitive_SetHalfLengthX(TextureProjectionPrimitive* ppPrimitive, double pHalf) { TextureProjectionPrimitive_SetDimensionLength(ppPrimitive, 0, pHalf * 2.0); }
    public static void TextureProjectionPrimitive_SetHalfLengthY(TextureProjectionPrimitive* ppPrimitive, double pHalf) { TextureProjectionPrimitive_SetDimensionLength(ppPrimitive, 1, pHalf * 2.0); }
    public static void TextureProjectionPrimitive_SetHalfLengthZ(TextureProjectionPrimitive* ppPrimitive, double pHalf) { TextureProjectionPrimitive_SetDimensionLength(ppPrimitive, 2, pHalf * 2.0); }

    /// <summary>The primitive's centre, seen as a position.</summary>
    public static Position3d* TextureProjectionPrimitive_GetPosition3d(TextureProjectionPrimitive* ppPrimitive)
    {
        return (Position3d*)Native.Of<TextureProjectionPrimitive.State>(ppPrimitive).mpFrame;
    }

    public static void Position3d_GetLocation(Position3d* ppPosition, float* prX, float* prY, float* prZ)
    {
        *prX = ppPosition->mX;
        *prY = ppPosition->mY;
        *prZ = ppPosition->mZ;
    }

    public static void Position3d_SetLocation(Position3d* ppPosition, float pX, float pY, float pZ)
    {
        ppPosition->mX = pX;
        ppPosition->mY = pY;
        ppPosition->mZ = pZ;
    }
}

namespace Engine
{
    public unsafe partial class Session
    {
        public Dictionary<KeyValuePair<IntPtr, string>, object> mpParameters = new Dictionary<KeyValuePair<IntPtr, string>, object>();
    }
}
