// Stand-in for the engine's scan as IxviMex sees it (Scan, Vx.clScan, Geometric views, its sections, tracked models and sequences, the session importer): views with one leading handle onto the engine's one scan (Native.cs), reading the engine stand-in's plain state.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Engine;

public unsafe partial struct Scan
{
    public partial class State
    {
        /// <summary>What the scan's display last showed (-1: nothing), and the photogrammetry point shown.</summary>
        public int mCurrentDisplayType = -1;
        public int mCurrentPPOPointId = -1;
        public int mCurrentPPOLastSetPPOs = -1;
        /// <summary>Frames acquired into the scan.</summary>
        public int mFrameCount;
        /// <summary>The tracking sequence shown (-1: none) and the process monitored (-1: none).</summary>
        public int mCurrentSequenceIndex = -1;
        public int mMappingProcessToMonitor = -1;
        public ReferencingMode.Mode mReferencingMode = ReferencingMode.Mode.SENSOR_MODE;
        /// <summary>Native blocks the views hand out (made once, refreshed on each read).</summary>
        public ScanDisplayParameters* mpDisplayParameters;
        public TrackedSequences* mpTrackedSequences;
        public TrackedModel* mpTrackedModel;
    }

    private State St { get { fixed (Scan* lpThis = &this) return Of(lpThis); } }

    /// <summary>The coded positioning features of the scan's current section.</summary>
    public int mCodedFeatureCount { get { return Native.Of<ScanSection.State>(St.mpSection).mpCodedFeatures.Count; } }

    public int miCurrentSequenceIndex { get { return St.mCurrentSequenceIndex; } set { St.mCurrentSequenceIndex = value; } }
    public int miMappingProcessToMonitor { get { return St.mMappingProcessToMonitor; } set { St.mMappingProcessToMonitor = value; } }

    /// <summary>The tracking sequence shown, or null.</summary>
    public TrackingSequence* TrackingSequence
    {
        get
        {
            State lpState = St;
            return (lpState.mCurrentSequenceIndex >= 0 && lpState.mCurrentSequenceIndex < lpState.mpTrackingSequences.Count) ? (global::TrackingSequence*)lpState.mpTrackingSequences[lpState.mCurrentSequenceIndex] : null;
        }
    }

    public int NumSequences { get { return St.mpTrackingSequences.Count; } }

    public ScanDisplayParameters* gp
    {
        get
        {
            State lpState = St;
            if (lpState.mpDisplayParameters == null)
            {
                lpState.mpDisplayParameters = (ScanDisplayParameters*)Marshal.AllocHGlobal(sizeof(ScanDisplayParameters));
                lpState.mpDisplayParameters->main_sequence_to_display = -1;
            }
            return lpState.mpDisplayParameters;
        }
    }

    /// <summary>The scan's tracked sequences (their count kept up to date on each read).</summary>
    public TrackedSequences* gs
    {
        get
        {
            State lpState = St;
            if (lpState.mpTrackedSequences == null)
            {
                lpState.mpTrackedSequences = (TrackedSequences*)Marshal.AllocHGlobal(sizeof(TrackedSequences));
                lpState.mpTrackedSequences->pTrackedScanSequences = (ItemList*)Marshal.AllocHGlobal(sizeof(ItemList));
            }
            lpState.mpTrackedSequences->pTrackedScanSequences->nItems = (uint)lpState.mpTrackingSequences.Count;
            return lpState.mpTrackedSequences;
        }
    }

    /// <summary>The first tracking model's targets (null without a model): coded and non-coded counts.</summary>
    public TrackedModel* Model
    {
        get
        {
            State lpState = St;
            if (lpState.mpTrackingModels.Count == 0)
                return null;
            if (lpState.mpTrackedModel == null)
            {
                lpState.mpTrackedModel = (TrackedModel*)Marshal.AllocHGlobal(sizeof(TrackedModel));
                lpState.mpTrackedModel->CodedTargets = (TargetList*)Marshal.AllocHGlobal(sizeof(TargetList));
                lpState.mpTrackedModel->NonCodedTargets = (TargetList*)Marshal.AllocHGlobal(sizeof(TargetList));
            }
            ScanSection.State lpSection = Native.Of<ScanSection.State>(lpState.mpSection);
            lpState.mpTrackedModel->Type = (int)TargetType.FEATURE;
            lpState.mpTrackedModel->CodedTargets->NumElements = lpSection.mpCodedFeatures.Count;
            lpState.mpTrackedModel->NonCodedTargets->NumElements = lpSection.mpFeatures.Count;
            return lpState.mpTrackedModel;
        }
    }

    public ScanSection* ReferenceScanSection { get { return St.mpSection; } }
    public ScanSection* Current { get { return St.mpSection; } }

    public ReferencingMode.Mode GetReferencingMode() { return St.mReferencingMode; }

    /// <summary>The scan's counts: the positioning features observed (its current section's).</summary>
    public ScanCounts core { get { return new ScanCounts { MasterCount = Native.Of<ScanSection.State>(St.mpSection).mpFeatures.Count }; } }
}

/// <summary>The scan's display settings block.</summary>
public partial struct ScanDisplayParameters
{
    public int main_sequence_to_display;
}

public unsafe partial struct TrackedSequences
{
    public ItemList* pTrackedScanSequences;
}

public partial struct ItemList
{
    public uint nItems;
}

public unsafe partial struct TrackedModel
{
    public int Type;
    public TargetList* CodedTargets;
    public TargetList* NonCodedTargets;
}

public partial struct TargetList
{
    public int NumElements;
}

/// <summary>What a tracking model is made of.</summary>
public enum TargetType
{
    TARGET = 0,
    FEATURE = 1
}

public partial struct ScanCounts
{
    public int MasterCount;
}

/// <summary>A section's counts: curves, their points, positioning features and coded targets.</summary>
public partial struct SectionCounts
{
    public int SegmentCount;
    public int SectionPointCount;
    public int SlaveCount;
    public int TargetCount;
}

public partial struct SectionStatistics
{
    public int VolumeFacetCount;
}

/// <summary>A section's total box: whether its corners have been set (the section holds data).</summary>
public partial struct SectionBox
{
    public BoxCorner TheMin;
    public BoxCorner TheMax;
}

public partial struct BoxCorner
{
    public bool Set;
}

public unsafe partial struct ScanSection
{
    public partial class State
    {
        /// <summary>The entities as a native array of pointers, refreshed on each read.</summary>
        public IntPtr mpEntityArray;
        public int mEntityArrayLength;
        public bool mDisplayIfNoneDisplayed = true;
    }

    private State Section { get { fixed (ScanSection* lpThis = &this) return Native.Of<State>(lpThis); } }

    public uint GetNCodedFeatures() { return (uint)Section.mpCodedFeatures.Count; }
    public uint GetNPositioningFeatures() { return (uint)Section.mpFeatures.Count; }
    public uint getNEntities() { return (uint)Section.mpEntities.Count; }
    public uint GetNCurves() { return (uint)Section.mpCurves.Count; }

    /// <summary>The curves' points (each curve holds its point count).</summary>
    public uint GetNPoints()
    {
        int lCount = 0;
        foreach (int lPoints in Section.mpCurves)
            lCount += lPoints;
        return (uint)lCount;
    }

    public SectionCounts core
    {
        get
        {
            State lpState = Section;
            return new SectionCounts { SegmentCount = lpState.mpCurves.Count, SectionPointCount = (int)GetNPoints(), SlaveCount = lpState.mpFeatures.Count, TargetCount = lpState.mpCodedFeatures.Count };
        }
    }

    public SectionStatistics stats { get { return new SectionStatistics { VolumeFacetCount = Section.mpFacets.Count }; } }

    public SectionBox SectionTotalBoundingBox
    {
        get
        {
            bool lSet = Section.mpFacets.Count > 0 || Section.mpCurves.Count > 0;
            return new SectionBox { TheMin = new BoxCorner { Set = lSet }, TheMax = new BoxCorner { Set = lSet } };
        }
    }

    /// <summary>The section's entities, as an array of entity pointers (a reference is an entity).</summary>
    public ReferenceHolder** mppReferenceHolder
    {
        get
        {
            State lpState = Section;
            if (lpState.mEntityArrayLength < lpState.mpEntities.Count || lpState.mpEntityArray == IntPtr.Zero)
            {
                if (lpState.mpEntityArray != IntPtr.Zero)
                    Marshal.FreeHGlobal(lpState.mpEntityArray);
                lpState.mEntityArrayLength = Math.Max(1, lpState.mpEntities.Count);
                lpState.mpEntityArray = Marshal.AllocHGlobal(lpState.mEntityArrayLength * IntPtr.Size);
            }
            for (int lIndex = 0; lIndex < lpState.mpEntities.Count; lIndex++)
                ((IntPtr*)lpState.mpEntityArray)[lIndex] = lpState.mpEntities[lIndex];
            return (ReferenceHolder**)lpState.mpEntityArray;
        }
    }

    /// <summary>Removes the last entity (the reference being built).</summary>
    public void EraseReference()
    {
        State lpState = Section;
        if (lpState.mpEntities.Count > 0)
            lpState.mpEntities.RemoveAt(lpState.mpEntities.Count - 1);
    }

    /// <summary>Erases what the preview reference shows: it is back on the current reference (same origin and axes).</summary>
    public void EraseReference(uint pCurrentIndex, uint pPreviewIndex)
    {
        fixed (ScanSection* lpThis = &this)
        {
            Vx.clEntity2.EntityBase.State lpCurrent = EntityKernel.Entity(lpThis, pCurrentIndex);
            Vx.clEntity2.EntityBase.State lpPreview = EntityKernel.Entity(lpThis, pPreviewIndex);
            if (pPreviewIndex == pCurrentIndex || lpCurrent == null || lpPreview == null)
                return;
            lpCurrent.mpPosition.CopyTo(lpPreview.mpPosition, 0);
            lpCurrent.mpAxes.CopyTo(lpPreview.mpAxes, 0);
        }
    }

    /// <summary>Adds an align reference (on the section's origin and axes, unnamed) at the end of the section's entities; its index.</summary>
    public uint AddAlignReference()
    {
        fixed (ScanSection* lpThis = &this)
            return (uint)EntityKernel.BuildReferenceCopy(lpThis, new double[3], new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 });
    }

    /// <summary>Moves a reference from where it was made: offsets along and rotations (degrees) about x, y, z.</summary>
    public void SetReferenceTransformation(uint pIndex, double[] ppTranslation, double[] ppRotation)
    {
        fixed (ScanSection* lpThis = &this)
            EntityKernel.TransformReference(lpThis, (int)pIndex, ppTranslation, ppRotation);
    }

    /// <summary>Turns a reference half a turn so that one axis points the other way.</summary>
    public void FlipAlignReference(int pIndex, FlipAxisType.Type pAxis)
    {
        fixed (ScanSection* lpThis = &this)
            EntityKernel.FlipAxis(lpThis, pIndex, (int)pAxis);
    }

    public void SetDisplayIfNoneDisplayed() { Section.mDisplayIfNoneDisplayed = true; }

    public int GetSectionCount() { return Section.mpCurves.Count; }
}

/// <summary>An entry of a section's entities seen as a reference holder (the same entity object).</summary>
public unsafe partial struct ReferenceHolder
{
    public IntPtr mHandle;

    /// <summary>Shows the entity when nothing else is displayed (or leaves it hidden).</summary>
    public void SetDisplayIfNoneDisplayed(bool pDisplay)
    {
        fixed (ReferenceHolder* lpThis = &this)
            Native.Of<Vx.clEntity2.EntityBase.State>(lpThis).mHidden = !pDisplay;
    }
}

/// <summary>The engine's importer of other sessions' scans (the import wizard).</summary>
public unsafe partial struct SessionImporter
{
    public IntPtr mHandle;
}

namespace ConfigurationGui
{
    public static unsafe partial class Module1
    {
        public static void ResetCurrentDisplayType(Scan* ppScan, int pValue) { Scan.Of(ppScan).mCurrentDisplayType = pValue; }
        public static void ResetCurrentPPOPointId(Scan* ppScan, int pValue) { Scan.Of(ppScan).mCurrentPPOPointId = pValue; }
        public static void ResetCurrentPPOLastSetPPOs(Scan* ppScan, int pValue, bool pNotify) { Scan.Of(ppScan).mCurrentPPOLastSetPPOs = pValue; }
    }
}

namespace Geometric
{
    /// <summary>The scan, seen as the geometry of its frames.</summary>
    public unsafe partial struct Scan
    {
        public IntPtr mHandle;

        public int nbFrames { get { fixed (Scan* lpThis = &this) return global::Scan.Of(lpThis).mFrameCount; } }
    }
}

namespace Vx.clScan
{
    /// <summary>The scan, seen from the Vx.clScan namespace: its sections by kind.</summary>
    public unsafe partial struct Scan
    {
        public IntPtr mHandle;

        private global::Scan.State St { get { fixed (Scan* lpThis = &this) return global::Scan.Of(lpThis); } }

        public ScanSection* __GetPositioningFeaturesSection() { return (ScanSection*)St.mpSection; }
        public ScanSection* __GetReferenceSection() { return (ScanSection*)St.mpSection; }
        public ScanSection* __GetTrackingModelSection() { return (ScanSection*)St.mpSection; }
        public int __GetCodedTargetCount() { return Native.Of<global::ScanSection.State>(St.mpSection).mpCodedFeatures.Count; }

        /// <summary>Where an entity walk of a section stands (saved and restored around a walk).</summary>
        public long __GetSectionPosition(int pIndex, ScanSection.Type pType) { return Native.Of<global::ScanSection.State>(St.mpSection).mCursor; }
        public void __SetSectionPosition(long pPosition) { Native.Of<global::ScanSection.State>(St.mpSection).mCursor = (int)pPosition; }
    }

    /// <summary>A section of the scan, seen from the Vx.clScan namespace: the same section object.</summary>
    public unsafe partial struct ScanSection
    {
        public IntPtr mHandle;

        public enum Status { SCANSECTION_UNDEFINED = 0, SCANSECTION_DEFINED = 1, SCANSECTION_SELECTED = 2 }
        public enum Type { SCANSECTION_POSITIONING = 0, SCANSECTION_REFERENCE = 1, SCANSECTION_TRACKING_MODEL = 2 }

        private global::ScanSection* Self { get { fixed (ScanSection* lpThis = &this) return (global::ScanSection*)lpThis; } }
        private global::ScanSection.State St { get { return Native.Of<global::ScanSection.State>(Self); } }

        /// <summary>The positioning features of the section.</summary>
        public int __GetSectionSize() { return St.mpFeatures.Count + St.mpCodedFeatures.Count; }

        /// <summary>Undefined without entities, selected when one of them is, else defined.</summary>
        public Status __GetSectionStatus()
        {
            if (St.mpEntities.Count == 0)
                return Status.SCANSECTION_UNDEFINED;
            return Self->GetSelectedEntitiesCount() > 0 ? Status.SCANSECTION_SELECTED : Status.SCANSECTION_DEFINED;
        }

        public Vx.clEntity2.EntityBase* __GetFirstEntity(EntityType.Type pType) { return (Vx.clEntity2.EntityBase*)NativeEntities.GetFirstEntity((global::ScanSection*)Self, pType); }
        public Vx.clEntity2.EntityBase* __GetNextEntity() { return (Vx.clEntity2.EntityBase*)NativeEntities.GetNextEntity((global::ScanSection*)Self); }
        public long __GetItemPosition() { return St.mCursor; }
    }
}

namespace Vx.clDBEntity
{
    /// <summary>A boundary (a hole's border) of the surface: its points.</summary>
    public unsafe partial struct DBBoundary
    {
        public IntPtr mHandle;

        public partial class State
        {
            public int mPointCount;
        }

        public int __GetPointCount() { fixed (DBBoundary* lpThis = &this) return Native.Of<State>(lpThis).mPointCount; }
    }
}

public unsafe partial struct Scan
{
    /// <summary>The tracking model acquired into the scan (the first one), or null.</summary>
    public TrackingModel* GetAcquiredModel()
    {
        List<IntPtr> lpModels = St.mpTrackingModels;
        return lpModels.Count > 0 ? (TrackingModel*)lpModels[0] : null;
    }

    /// <summary>The scan's section when one of its facets is selected, else null.</summary>
    public void* GetSelectedFacet()
    {
        ScanSection.State lpSection = Native.Of<ScanSection.State>(St.mpSection);
        return lpSection.Flags(lpSection.mpFacetSelected).Contains(true) ? (void*)St.mpSection : null;
    }

    /// <summary>The scan's sections (the current one heads them).</summary>
    public ScanSection* GetScanSections() { return St.mpSection; }
}

public unsafe partial struct ScanSection
{
    public partial class State
    {
        /// <summary>The frames acquired into the section so far, and how far the scan's feature definition is.</summary>
        public int mCurrentFrameNumber;
        public FeaturesProcess.State mFeatureDefinitionState = FeaturesProcess.State.NOT_STARTED;
    }

    public int GetCurrentFrameNumber() { return Section.mCurrentFrameNumber; }

    /// <summary>The scan mode the section is acquired in (a view of the section's own state).</summary>
    public ScanMode* GetCurrentScanMode()
    {
        fixed (ScanSection* lpThis = &this)
            return (ScanMode*)lpThis;
    }
}

/// <summary>The scan mode a section is acquired in: a view with the section's leading handle.</summary>
public unsafe partial struct ScanMode
{
    public IntPtr mHandle;

    public FeaturesProcess.State GetScanFeatureDefinitionState()
    {
        fixed (ScanMode* lpThis = &this)
            return Native.Of<ScanSection.State>(lpThis).mFeatureDefinitionState;
    }
}

/// <summary>The positioning features process of a scan.</summary>
public partial struct FeaturesProcess
{
    /// <summary>How far the scan's positioning features are defined.</summary>
    public enum State { NOT_STARTED = 0, NOT_FINALIZED = 1, FINALIZED = 2 }
}

namespace Vx.clEntity2
{
    public unsafe partial struct EntityBase
    {
        public unsafe partial class State
        {
            /// <summary>The type tags a reference's wizard gave it.</summary>
            public global::Reference.TypeId.Type mTypeTags;
        }
    }
}

public unsafe partial struct Reference
{
    public partial struct TypeId
    {
        [Flags]
        public enum Type { None = 0, AlignReference = 1, OptionComplete = 2 }
    }

    /// <summary>Tags the reference with its type (a complete one is kept when unfinished references are emptied).</summary>
    public void SetTypeTagged(TypeId.Type pType)
    {
        fixed (Reference* lpThis = &this)
        {
            Vx.clEntity2.EntityBase.State lpState = Native.Of<Vx.clEntity2.EntityBase.State>(lpThis);
            lpState.mTypeTags = pType;
            lpState.mComplete = (pType & TypeId.Type.OptionComplete) != 0;
        }
    }
}
