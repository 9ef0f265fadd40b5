// Stand-in for the engine's scan and scan-section calls of ConfigurationGui's selection classes: positioning features (normal and coded), entities (selection, origin reference, dimming, visibility), boundaries, recycled facets, surface and curves; plain state in the section.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Engine;

public unsafe partial struct Scan
{
    private State Get()
    {
        fixed (Scan* lpThis = &this)
            return Of(lpThis);
    }

    public ScanSection* GetCurrentSection() { return Get().mpSection; }
    public ScanSection* GetScanSection() { return Get().mpSection; }
    public void UnselectAllEntities() { Get().mpSection->UnselectAllEntities(); }
    public void ClearSelectedFeatures() { Get().mpSection->SetAllFeaturesSelection(false); }
    public void ReverseFeaturesSelection() { Get().mpSection->SetAllFeaturesSelection(null); }
}

/// <summary>A count as the native arrays show it.</summary>
public partial struct FeatureArray
{
    public int mLength;
}

/// <summary>A reference entity: the same object as its EntityBase.</summary>
public unsafe partial struct Reference
{
    public IntPtr mHandle;

    public bool IsOriginReference()
    {
        fixed (Reference* lpThis = &this)
            return Native.Of<Vx.clEntity2.EntityBase.State>(lpThis).mOrigin;
    }
}

namespace Vx.clEntity2
{
    public unsafe partial struct EntityBase
    {
        public unsafe partial class State
        {
            public bool mOrigin;
            public bool mDimmed;
            public bool mHidden;
        }
    }
}

namespace ConfigurationGui
{
    public unsafe partial struct EntityBase
    {
        private Vx.clEntity2.EntityBase.State Get()
        {
            fixed (EntityBase* lpThis = &this)
                return Native.Of<Vx.clEntity2.EntityBase.State>(lpThis);
        }

        public bool IsSelected() { return Get().mSelected; }
        public void SetSelection(bool pSelected) { Get().mSelected = pSelected; }
        public bool GetVisibility() { return !Get().mHidden; }
    }
}

public unsafe partial struct ScanSection
{
    public partial class State
    {
        /// <summary>Positioning features of the section (three coordinates each) and their selection.</summary>
        public List<float[]> mpFeatures = new List<float[]>();
        public List<float[]> mpCodedFeatures = new List<float[]>();
        public List<bool> mpFeatureSelected = new List<bool>();
        public List<bool> mpCodedFeatureSelected = new List<bool>();
        /// <summary>Native views of the feature counts, for callers that read them through a pointer.</summary>
        public IntPtr mpFeaturesArray;
        public IntPtr mpCodedFeaturesArray;
        public List<bool> mpFeatureInactive = new List<bool>();
        public List<bool> mpCodedFeatureInactive = new List<bool>();
        public List<bool> mpBoundarySelected = new List<bool>();
        public List<int> mpCurves = new List<int>();

        public List<bool> Selection(bool pCoded)
        {
            List<bool> lpFlags = pCoded ? mpCodedFeatureSelected : mpFeatureSelected;
            int lCount = pCoded ? mpCodedFeatures.Count : mpFeatures.Count;
            while (lpFlags.Count < lCount)
                lpFlags.Add(false);
            return lpFlags;
        }
    }

    private State Get()
    {
        fixed (ScanSection* lpThis = &this)
            return Native.Of<State>(lpThis);
    }

    private static FeatureArray* Counted(ref IntPtr prArray, int pCount)
    {
        if (prArray == IntPtr.Zero)
            prArray = Marshal.AllocHGlobal(sizeof(FeatureArray));
        ((FeatureArray*)prArray)->mLength = pCount;
        return (FeatureArray*)prArray;
    }

    // Positioning features.
    public FeatureArray* GetFeaturesArray() { State lpState = Get(); return Counted(ref lpState.mpFeaturesArray, lpState.mpFeatures.Count); }
    public FeatureArray* GetCodedFeaturesArray() { State lpState = Get(); return Counted(ref lpState.mpCodedFeaturesArray, lpState.mpCodedFeatures.Count); }

    public bool IsFeatureSelected(int pIndex, bool pCoded)
    {
        List<bool> lpFlags = Get().Selection(pCoded);
        return pIndex >= 0 && pIndex < lpFlags.Count && lpFlags[pIndex];
    }

    public void SetFeatureSelection(int pIndex, bool pCoded, bool pSelected)
    {
        List<bool> lpFlags = Get().Selection(pCoded);
        if (pIndex >= 0 && pIndex < lpFlags.Count)
            lpFlags[pIndex] = pSelected;
    }

    /// <summary>Sets every feature's selection, or reverses it (null).</summary>
    public void SetAllFeaturesSelection(bool? pSelected)
    {
        foreach (bool lCoded in new bool[] { false, true })
        {
            List<bool> lpFlags = Get().Selection(lCoded);
            for (int lIndex = 0; lIndex < lpFlags.Count; lIndex++)
                lpFlags[lIndex] = pSelected ?? !lpFlags[lIndex];
        }
    }

    /// <summary>A feature's record (native, so that a pointer to it stays put): its three coordinates
    /// first, its status at byte 40 (4 = deactivated by the user, 0 = active); null for none.</summary>
    public float* GetFeature(int pIndex, bool pCoded)
    {
        List<float[]> lpFeatures = pCoded ? Get().mpCodedFeatures : Get().mpFeatures;
        if (pIndex < 0 || pIndex >= lpFeatures.Count)
            return null;
        float* lpPoint = (float*)Marshal.AllocHGlobal(44);
        for (int lAxis = 0; lAxis < 3; lAxis++)
            lpPoint[lAxis] = lpFeatures[pIndex][lAxis];
        List<bool> lpInactive = pCoded ? Get().mpCodedFeatureInactive : Get().mpFeatureInactive;
        *(int*)((byte*)lpPoint + 40) = pIndex < lpInactive.Count && lpInactive[pIndex] ? 4 : 0;
        return lpPoint;
    }

    /// <summary>Activates or deactivates a feature (a deactivated one takes no part in positioning).</summary>
    public void SetFeatureActivation(int pIndex, bool pCoded, bool pActive)
    {
        State lpState = Get();
        List<bool> lpInactive = pCoded ? lpState.mpCodedFeatureInactive : lpState.mpFeatureInactive;
        while (lpInactive.Count < (pCoded ? lpState.mpCodedFeatures.Count : lpState.mpFeatures.Count))
            lpInactive.Add(false);
        if (pIndex >= 0 && pIndex < lpInactive.Count)
            lpInactive[pIndex] = !pActive;
    }

    public void DeleteFeature(int pIndex, bool pCoded)
    {
        State lpState = Get();
        List<float[]> lpFeatures = pCoded ? lpState.mpCodedFeatures : lpState.mpFeatures;
        List<bool> lpSelected = lpState.Selection(pCoded);
        List<bool> lpInactive = pCoded ? lpState.mpCodedFeatureInactive : lpState.mpFeatureInactive;
        if (pIndex >= 0 && pIndex < lpFeatures.Count)
        {
            lpFeatures.RemoveAt(pIndex);
            lpSelected.RemoveAt(pIndex);
            if (pIndex < lpInactive.Count)
                lpInactive.RemoveAt(pIndex);
        }
    }

    public int GetSelectedFeaturesCount()
    {
        return Get().Selection(false).FindAll(lSelected => lSelected).Count + Get().Selection(true).FindAll(lSelected => lSelected).Count;
    }

    public void GetSelectedFeaturesCount(int* prCodedCount, int* prNormalCount, int* prDeactivatedCount)
    {
        *prCodedCount = Get().Selection(true).FindAll(lSelected => lSelected).Count;
        *prNormalCount = Get().Selection(false).FindAll(lSelected => lSelected).Count;
        *prDeactivatedCount = 0;
    }

    /// <summary>
    /// Changes the selection of the normal features whose projection on the view plane (origin
    /// pCenter, axes pAxisX/Y) falls inside the curve: mode 1 selects, 0 unselects, 2 toggles.
    /// </summary>
    public void SelectFeaturesInCurve(PointF[] ppCurve, float pCenterX, float pCenterY, float[] pAxisX, float[] pAxisY, int pMode)
    {
        List<bool> lpFlags = Get().Selection(false);
        foreach (int lIndex in GetFeaturesInCurve(ppCurve, pCenterX, pCenterY, pAxisX, pAxisY))
            lpFlags[lIndex] = pMode == 2 ? !lpFlags[lIndex] : pMode == 1;
    }

    /// <summary>The normal features whose projection on the view plane falls inside the curve.</summary>
    public List<int> GetFeaturesInCurve(PointF[] ppCurve, float pCenterX, float pCenterY, float[] pAxisX, float[] pAxisY)
    {
        List<int> lpInside = new List<int>();
        List<float[]> lpFeatures = Get().mpFeatures;
        for (int lIndex = 0; lIndex < lpFeatures.Count; lIndex++)
        {
            float[] lpPoint = lpFeatures[lIndex];
            if (Inside(ppCurve, lpPoint[0] * pAxisX[0] + lpPoint[1] * pAxisX[1] + lpPoint[2] * pAxisX[2] + pCenterX, lpPoint[0] * pAxisY[0] + lpPoint[1] * pAxisY[1] + lpPoint[2] * pAxisY[2] + pCenterY))
                lpInside.Add(lIndex);
        }
        return lpInside;
    }

    private static bool Inside(PointF[] ppCurve, float pX, float pY)
    {
        bool lInside = false;
        for (int lIndex = 0, lPrevious = ppCurve.Length - 1; lIndex < ppCurve.Length; lPrevious = lIndex++)
        {
            if ((ppCurve[lIndex].Y > pY) != (ppCurve[lPrevious].Y > pY) &&
                pX < (ppCurve[lPrevious].X - ppCurve[lIndex].X) * (pY - ppCurve[lIndex].Y) / (ppCurve[lPrevious].Y - ppCurve[lIndex].Y) + ppCurve[lIndex].X)
                lInside = !lInside;
        }
        return lInside;
    }

    // Entities.
    private static Vx.clEntity2.EntityBase.State Entity(IntPtr pEntity)
    {
        return Native.Of<Vx.clEntity2.EntityBase.State>((void*)pEntity);
    }

    private static bool IsOfType(IntPtr pEntity, ConfigurationGuiTypes.EntityType.Type pType)
    {
        return pType == ConfigurationGuiTypes.EntityType.Type.AllEntity || (int)Entity(pEntity).mType == (int)pType;
    }

    public uint GetEntitiesCount() { return (uint)Get().mpEntities.Count; }

    public ConfigurationGui.EntityBase* GetEntityFromIndex(uint pIndex)
    {
        fixed (ScanSection* lpThis = &this)
            return (ConfigurationGui.EntityBase*)NativeEntities.GetEntity(lpThis, pIndex);
    }

    public ConfigurationGui.EntityBase* GetEntityFromProperty(ConfigurationGuiTypes.EntityType.Type pType)
    {
        fixed (ScanSection* lpThis = &this)
            return (ConfigurationGui.EntityBase*)NativeEntities.GetFirstEntity(lpThis, (EntityType.Type)(int)pType);
    }

    public ConfigurationGui.EntityBase* GetNextEntityFromProperty()
    {
        fixed (ScanSection* lpThis = &this)
            return (ConfigurationGui.EntityBase*)NativeEntities.GetNextEntity(lpThis);
    }

    /// <summary>Index of the entity the walk stands on.</summary>
    public uint GetIndex() { return (uint)Get().mCursor; }

    public void UnselectAllEntities() { Get().mpEntities.ForEach(lpEntity => Entity(lpEntity).mSelected = false); }
    public int GetSelectedEntitiesCount() { return Get().mpEntities.FindAll(lpEntity => Entity(lpEntity).mSelected).Count; }
    public int GetOriginReferenceIndex() { return Get().mpEntities.FindIndex(lpEntity => Entity(lpEntity).mOrigin); }

    /// <summary>Makes the reference at that index the origin; false when it is not a reference.</summary>
    public bool SetOriginReference(int pIndex)
    {
        List<IntPtr> lpEntities = Get().mpEntities;
        if (pIndex < 0 || pIndex >= lpEntities.Count || Entity(lpEntities[pIndex]).mType != EntityType.Type.Reference)
            return false;
        lpEntities.ForEach(lpEntity => Entity(lpEntity).mOrigin = false);
        Entity(lpEntities[pIndex]).mOrigin = true;
        return true;
    }

    public void DeleteSelectedEntities() { Get().mpEntities.RemoveAll(lpEntity => Entity(lpEntity).mSelected); }
    public void DimAllEntities() { Get().mpEntities.ForEach(lpEntity => Entity(lpEntity).mDimmed = true); }
    public void UnDimAllEntities() { Get().mpEntities.ForEach(lpEntity => Entity(lpEntity).mDimmed = false); }
    public void DimAllEntitiesOfType(ConfigurationGuiTypes.EntityType.Type pType) { Get().mpEntities.FindAll(lpEntity => IsOfType(lpEntity, pType)).ForEach(lpEntity => Entity(lpEntity).mDimmed = true); }
    public void UnDimAllEntitiesOfType(ConfigurationGuiTypes.EntityType.Type pType) { Get().mpEntities.FindAll(lpEntity => IsOfType(lpEntity, pType)).ForEach(lpEntity => Entity(lpEntity).mDimmed = false); }
    public void HideAllEntities() { Get().mpEntities.ForEach(lpEntity => Entity(lpEntity).mHidden = true); }
    public void ShowAllEntities() { Get().mpEntities.ForEach(lpEntity => Entity(lpEntity).mHidden = false); }
    public void RemoveTemporaryEntityVisibility() { Get().mpTemporaryVisible.Clear(); }
    public void RemoveTemporaryEntityVisibility(ConfigurationGuiTypes.EntityType.Type pType) { Get().mpTemporaryVisible.RemoveWhere(lpEntity => IsOfType(lpEntity, pType)); }
    public void AddTemporaryEntityVisibility(ConfigurationGuiTypes.EntityType.Type pType) { State lpState = Get(); lpState.mpEntities.FindAll(lpEntity => IsOfType(lpEntity, pType)).ForEach(lpEntity => lpState.mpTemporaryVisible.Add(lpEntity)); }

    // Boundaries of the surface.
    public bool IsBoundarySelected(int pIndex)
    {
        List<bool> lpFlags = Get().mpBoundarySelected;
        return pIndex >= 0 && pIndex < lpFlags.Count && lpFlags[pIndex];
    }

    public void SetBoundarySelection(int pIndex, bool pSelected)
    {
        List<bool> lpFlags = Get().mpBoundarySelected;
        if (pIndex >= 0 && pIndex < lpFlags.Count)
            lpFlags[pIndex] = pSelected;
    }

    /// <summary>Unselects every boundary; false when none was selected.</summary>
    public bool ClearBoundariesSelection()
    {
        List<bool> lpFlags = Get().mpBoundarySelected;
        bool lAny = lpFlags.Contains(true);
        for (int lIndex = 0; lIndex < lpFlags.Count; lIndex++)
            lpFlags[lIndex] = false;
        return lAny;
    }

    // Recycled facets, by key (index + 1).
    public void* GetRecycledFacets(int pKey)
    {
        return pKey >= 1 && pKey <= Get().mpRecycledFacets.Count ? Get().RecycledFacetsModel() : null;
    }

    public bool IsRecycledFacetSelected(int pKey)
    {
        List<bool> lpFlags = Get().mpRecycledFacetSelected;
        return pKey >= 1 && pKey <= lpFlags.Count && lpFlags[pKey - 1];
    }

    public void DeleteSelectedRecycledFacets()
    {
        State lpState = Get();
        for (int lIndex = lpState.mpRecycledFacets.Count - 1; lIndex >= 0; lIndex--)
        {
            if (lpState.mpRecycledFacetSelected[lIndex])
            {
                lpState.mpRecycledFacets.RemoveAt(lIndex);
                lpState.mpRecycledFacetSelected.RemoveAt(lIndex);
            }
        }
    }

    public void SetRecycledFacetSelection(int pKey, bool pSelected)
    {
        List<bool> lpFlags = Get().mpRecycledFacetSelected;
        if (pKey >= 1 && pKey <= lpFlags.Count)
            lpFlags[pKey - 1] = pSelected;
    }

    // Surface and curves.
    public ScanSection* GetCurrentSurfacePointerConst()
    {
        fixed (ScanSection* lpThis = &this)
            return lpThis;
    }

    public ScanSection* GetSurfaceContainerPointer()
    {
        fixed (ScanSection* lpThis = &this)
            return lpThis;
    }

    /// <summary>The section's facets (there is one volume here: index 0).</summary>
    public int GetFacetCountPerVolumeIndex(int pVolume)
    {
        return pVolume == 0 ? Get().mpFacets.Count : 0;
    }

    public CurveArray* GetCurveArrayConst()
    {
        fixed (ScanSection* lpThis = &this)
            return (CurveArray*)lpThis;
    }
}

/// <summary>The section's curves, seen as an array: the same object as the section.</summary>
public unsafe partial struct CurveArray
{
    public IntPtr mHandle;

    public int GetCount()
    {
        fixed (CurveArray* lpThis = &this)
            return Native.Of<ScanSection.State>(lpThis).mpCurves.Count;
    }
}
