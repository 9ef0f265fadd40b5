// Stand-in for the engine functions ConfigurationGui's classes call as ConfigurationGui.Module1 (short native names: the process manager, its sensors and callbacks, boxes and poses, scan sections, entities and selections); plain state.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Engine;

public unsafe partial struct ScanSection
{
    public partial class State
    {
        /// <summary>Selection flags of the section's facets: whole facets, triangles only, splats (their points).</summary>
        public List<bool> mpFacetSelected = new List<bool>();
        public List<bool> mpTriangleOnlySelected = new List<bool>();
        public List<bool> mpSplatSelected = new List<bool>();
        /// <summary>Entities shown for the time of a selection although hidden.</summary>
        public HashSet<IntPtr> mpTemporaryVisible = new HashSet<IntPtr>();

        public List<bool> Flags(List<bool> ppFlags)
        {
            while (ppFlags.Count < mpFacets.Count)
                ppFlags.Add(false);
            return ppFlags;
        }
    }
}

/// <summary>
/// A box as ConfigurationGui uses it for the reconstruction volume: a cube (mPose, mSize, declared
/// with the surface reconstruction stand-in) and six clipping-plane offsets.
/// </summary>
public unsafe partial struct BoundingBox3d
{
    public fixed float mClippingOffsets[6];
}

namespace ConfigurationGui
{
    public static unsafe partial class Module1
    {
        [DllImport("libc", EntryPoint = "malloc")]
        private static extern void* malloc(UIntPtr pSize);

        [DllImport("libc", EntryPoint = "free")]
        private static extern void free(void* ppMemory);

        private static Session Of(ProcessManager* ppManager)
        {
            return ProcessManager.Of(ppManager);
        }

        private static ScanSection.State Section(void* ppSection)
        {
            return Native.Of<ScanSection.State>(ppSection);
        }

        /// <summary>C++ operator new and delete.</summary>
        public static void* @new(uint pSize)
        {
            // When memory runs out, this stub gives back whatever malloc returns, which is null,
            // while C++ operator new throws std::bad_alloc. A size of 0 may also give null here,
            // while operator new always returns a distinct non-null pointer.
            return malloc((UIntPtr)pSize);
        }

        public static void delete(void* ppMemory)
        {
            free(ppMemory);
        }

        /// <summary>The program's process manager.</summary>
        public static ProcessManager* amd()
        {
            return ProcessManager.Instance();
        }

        /// <summary>The positioning process, null without a scanner.</summary>
        public static ProcessBase* amb(ProcessManager* ppManager)
        {
            return Of(ppManager).GetProcess(FlowStage.Positioning);
        }

        /// <summary>How many positioning feature types the process supports (the scanner template's PositioningFeatureTypes list).</summary>
        public static uint arf(ProcessBase* ppProcess)
        {
            string lTypes = ProcessManager.Of(amd()).GetScannerSetting("PositioningFeatureTypes");
            return lTypes != null && lTypes.Length > 0 ? (uint)lTypes.Split(',').Length : 0u;
        }

        /// <summary>Blank templates: the sensor with no setting; a blank scanner keeps its own process flow (each process with its defaults).</summary>
        public static void asi(ProcessManager* ppManager) { Of(ppManager).Create(Session.Scanner, Session.InstalledProcesses()); }
        public static void ask(ProcessManager* ppManager) { Of(ppManager).Create(Session.Tracker, new Dictionary<string, string>()); }
        public static void asj(ProcessManager* ppManager) { Of(ppManager).Create(Session.Photogrammetry, new Dictionary<string, string>()); }

        /// <summary>Whether the tracker (asm) and the photogrammetry system (asl) answered.</summary>
        public static bool asm(ProcessManager* ppManager) { return Of(ppManager).IsReady(Session.Tracker); }
        public static bool asl(ProcessManager* ppManager) { return Of(ppManager).IsReady(Session.Photogrammetry); }

        /// <summary>Ready to terminate: nothing runs.</summary>
        public static bool asu(ProcessManager* ppManager) { return !Of(ppManager).mRunning; }

        public static char* asw(ProcessManager* ppManager)
        {
            Session lpSession = Of(ppManager);
            if (lpSession.mpRemoteIpAddressChars == IntPtr.Zero)
                lpSession.mpRemoteIpAddressChars = Marshal.StringToHGlobalUni(lpSession.mpRemoteIpAddress);
            return (char*)lpSession.mpRemoteIpAddressChars;
        }

        public static void asx(ProcessManager* ppManager, ProcessManager.RemoteMode.Mode pMode) { Of(ppManager).mRemoteMode = pMode; }
        public static ProcessManager.RemoteMode.Mode asy(ProcessManager* ppManager) { return Of(ppManager).mRemoteMode; }

        /// <summary>Destroys the session.</summary>
        public static void ata(ProcessManager* ppManager) { Of(ppManager).DestroySession(); }

        /// <summary>Shuts the process manager down: nothing runs any more.</summary>
        public static void atd(ProcessManager* ppManager) { Of(ppManager).mRunning = false; }

        // The callback setters, in the order of SessionCallback; 0 removes the callback.
        public static void ati(ProcessManager* ppManager, nint pCallback) { Of(ppManager).mpCallbacks[(int)SessionCallback.Quit] = (IntPtr)pCallback; }
        public static void atj(ProcessManager* ppManager, nint pCallback) { Of(ppManager).mpCallbacks[(int)SessionCallback.ResetRequested] = (IntPtr)pCallback; }
        public static void atk(ProcessManager* ppManager, nint pCallback) { Of(ppManager).mpCallbacks[(int)SessionCallback.ResetCompleted] = (IntPtr)pCallback; }
        public static void atl(ProcessManager* ppManager, nint pCallback) { Of(ppManager).mpCallbacks[(int)SessionCallback.Step] = (IntPtr)pCallback; }
        public static void atm(ProcessManager* ppManager, nint pCallback) { Of(ppManager).mpCallbacks[(int)SessionCallback.Start] = (IntPtr)pCallback; }
        public static void atn(ProcessManager* ppManager, nint pCallback) { Of(ppManager).mpCallbacks[(int)SessionCallback.Flush] = (IntPtr)pCallback; }
        public static void ato(ProcessManager* ppManager, nint pCallback) { Of(ppManager).mpCallbacks[(int)SessionCallback.Halt] = (IntPtr)pCallback; }
        public static void atp(ProcessManager* ppManager, nint pCallback) { Of(ppManager).mpCallbacks[(int)SessionCallback.Exception] = (IntPtr)pCallback; }
        public static void atq(ProcessManager* ppManager, nint pCallback) { Of(ppManager).mpCallbacks[(int)SessionCallback.GuiMessage] = (IntPtr)pCallback; }

        // Boxes: destruct (nothing owned), size, pose, placement and clipping planes.
        public static void asz(BoundingBox3d* ppBox) { }
        public static float axd(BoundingBox3d* ppBox) { return ppBox->mSize; }
        public static Pose3d* axc(BoundingBox3d* ppBox) { return &ppBox->mPose; }

        public static void axa(BoundingBox3d* ppBox, float pSize)
        {
            aws(ppBox, &ppBox->mPose, pSize);
        }

        /// <summary>Places the box: a cube of side pSize centred on the pose.</summary>
        public static void aws(BoundingBox3d* ppBox, Pose3d* ppPose, float pSize)
        {
            if (ppPose != &ppBox->mPose)
                ppBox->mPose = *ppPose;
            ppBox->mSize = pSize;
            double* lpMatrix = (double*)&ppBox->mPose;
            for (int lAxis = 0; lAxis < 3; lAxis++)
            {
                ppBox->mMin[lAxis] = lpMatrix[4 * lAxis + 3] - pSize * 0.5;
                ppBox->mMax[lAxis] = lpMatrix[4 * lAxis + 3] + pSize * 0.5;
            }
        }

        public static void aws(BoundingBox3d* ppBox, Pose3d* ppPose, float pSize, float pMinX, float pMaxX, float pMinY, float pMaxY, float pMinZ, float pMaxZ)
        {
            aws(ppBox, ppPose, pSize);
            awz(ppBox, 0, pMinX);
            awz(ppBox, 1, pMaxX);
            awz(ppBox, 2, pMinY);
            awz(ppBox, 3, pMaxY);
            awz(ppBox, 4, pMinZ);
            awz(ppBox, 5, pMaxZ);
        }

        public static void awz(BoundingBox3d* ppBox, int pPlane, float pOffset) { ppBox->mClippingOffsets[pPlane] = pOffset; }
        public static float axb(BoundingBox3d* ppBox, int pPlane) { return ppBox->mClippingOffsets[pPlane]; }

        /// <summary>The box around the section's facets, or around its selected facets.</summary>
        public static BoundingBox3d* awv(ScanSection* ppSection) { return BoxAround(ppSection, false); }
        public static BoundingBox3d* awt(ScanSection* ppSection) { return BoxAround(ppSection, true); }

        private static BoundingBox3d* BoxAround(ScanSection* ppSection, bool pSelectedOnly)
        {
            ScanSection.State lpSection = Section(ppSection);
            List<bool> lpSelected = lpSection.Flags(lpSection.mpFacetSelected);
            double* lpMin = stackalloc double[3];
            double* lpMax = stackalloc double[3];
            for (int lAxis = 0; lAxis < 3; lAxis++)
            {
                lpMin[lAxis] = double.MaxValue;
                lpMax[lAxis] = double.MinValue;
            }
            for (int lFacet = 0; lFacet < lpSection.mpFacets.Count; lFacet++)
            {
                if (pSelectedOnly && !lpSelected[lFacet])
                    continue;
                for (int lCorner = 0; lCorner < 9; lCorner++)
                {
                    lpMin[lCorner % 3] = Math.Min(lpMin[lCorner % 3], lpSection.mpFacets[lFacet][lCorner]);
                    lpMax[lCorner % 3] = Math.Max(lpMax[lCorner % 3], lpSection.mpFacets[lFacet][lCorner]);
                }
            }
            BoundingBox3d* lpBox = (BoundingBox3d*)@new((uint)sizeof(BoundingBox3d));
            *lpBox = default(BoundingBox3d);
            Pose3d.Construct(&lpBox->mPose);
            double lSize = 0.0;
            double* lpMatrix = (double*)&lpBox->mPose;
            for (int lAxis = 0; lAxis < 3; lAxis++)
            {
                lpMatrix[4 * lAxis + 3] = (lpMin[lAxis] + lpMax[lAxis]) * 0.5;
                lSize = Math.Max(lSize, lpMax[lAxis] - lpMin[lAxis]);
            }
            aws(lpBox, &lpBox->mPose, (float)lSize);
            return lpBox;
        }

        /// <summary>The section's points (amk) and its selected group (ami, awr): block vectors whose count is at offset 28.</summary>
        public static int* amk(ScanSection* ppSection) { return Counted(Section(ppSection).mpFacets.Count); }
        public static ScanSection* ami(ScanSection* ppSection) { return ppSection; }
        public static bool awu(ScanSection* ppGroup) { return Section(ppGroup).Flags(Section(ppGroup).mpFacetSelected).Contains(true); }
        public static int* awr(ScanSection* ppGroup) { return Counted(Section(ppGroup).Flags(Section(ppGroup).mpFacetSelected).FindAll(lSelected => lSelected).Count); }

        [ThreadStatic]
        private static int* spCounted;

        private static int* Counted(int pCount)
        {
            if (spCounted == null)
                spCounted = (int*)@new(36);
            for (int lWord = 0; lWord < 9; lWord++)
                spCounted[lWord] = 0;
            spCounted[7] = pCount;
            return spCounted;
        }

        // Poses: destruct (nothing owned), assign, Euler angles in degrees (X, then Y, then Z).
        public static void avt(Pose3d* ppPose) { }
        public static void awb(Pose3d* ppPose, Pose3d* ppOther) { *ppPose = *ppOther; }

        public static void avw(Pose3d* ppPose, float* prX, float* prY, float* prZ)
        {
            double* m = (double*)ppPose;
            *prY = (float)(Math.Asin(Math.Max(-1.0, Math.Min(1.0, -m[8]))) * 180.0 / Math.PI);
            *prX = (float)(Math.Atan2(m[9], m[10]) * 180.0 / Math.PI);
            *prZ = (float)(Math.Atan2(m[4], m[0]) * 180.0 / Math.PI);
        }

        public static void avv(Pose3d* ppPose, float pX, float pY, float pZ)
        {
            double lX = pX * Math.PI / 180.0, lY = pY * Math.PI / 180.0, lZ = pZ * Math.PI / 180.0;
            double cx = Math.Cos(lX), sx = Math.Sin(lX), cy = Math.Cos(lY), sy = Math.Sin(lY), cz = Math.Cos(lZ), sz = Math.Sin(lZ);
            double* m = (double*)ppPose;
            m[0] = cz * cy; m[1] = cz * sy * sx - sz * cx; m[2] = cz * sy * cx + sz * sx;
            m[4] = sz * cy; m[5] = sz * sy * sx + cz * cx; m[6] = sz * sy * cx - cz * sx;
            m[8] = -sy; m[9] = cy * sx; m[10] = cy * cx;
        }

        /// <summary>The tracking model selected in the scan.</summary>
        public static TrackingModel* apf(Scan* ppScan)
        {
            return ConfigurationGuiNative.Scan_GetTrackingModelMaybe(ppScan);
        }

        /// <summary>A model is a single coded feature when it was made from one (its name says so).</summary>
        public static bool avz(TrackingModel* ppModel)
        {
            return ppModel->GetName().StartsWith("Model ");
        }

        /// <summary>The scan's current section.</summary>
        public static ScanSection* aqw(Scan* ppScan)
        {
            return ppScan == null ? null : Scan.Of(ppScan).mpSection;
        }

        /// <summary>First and next entity of a type in a section (null at the end).</summary>
        public static void* avc(ScanSection* ppSection, EntityType.Type pType)
        {
            return NativeEntities.GetFirstEntity(ppSection, pType);
        }

        public static void* auz(ScanSection* ppSection)
        {
            return NativeEntities.GetNextEntity(ppSection);
        }

        /// <summary>A reference's frame, as a pose.</summary>
        public static Pose3d* avu(void* ppReference)
        {
            EntityPose lpPose = Native.Of<Vx.clEntity2.EntityBase.State>(ppReference).GetPose();
            return lpPose.mpPose;
        }

        // The entity selector's calls on the current section.
        public static ScanSection* ksGetCurrentScanSection(Scan* ppScan) { return aqw(ppScan); }
        public static EntityBase* ksGetFirstScanEntityOfType(ScanSection* ppSection, EntityType.Type pType) { return ppSection == null ? null : (EntityBase*)NativeEntities.GetFirstEntity(ppSection, pType); }
        public static EntityBase* ksGetNextScanEntity(ScanSection* ppSection) { return (EntityBase*)NativeEntities.GetNextEntity(ppSection); }
        public static bool ksIsEntitySelected(EntityBase* ppEntity) { return NativeEntities.IsSelected((Vx.clEntity2.EntityBase*)ppEntity); }
        public static int ksGetIndex(ScanSection* ppSection) { return Section(ppSection).mCursor; }
        public static EntityBase* ksGetEntityPointer(ScanSection* ppSection, uint pIndex) { return (EntityBase*)NativeEntities.GetEntity(ppSection, pIndex); }
        public static void ksSetEntityTemporaryVisibility(EntityBase* ppEntity, bool pVisible) { EntityPose.Section(ppEntity).mpTemporaryVisible.Add((IntPtr)ppEntity); }
        public static void ksRemoveAllTemporaryEntity(ScanSection* ppSection) { if (ppSection != null) Section(ppSection).mpTemporaryVisible.Clear(); }

        // Facets selections of the current scan.
        private static List<bool> Selection(void* ppScan, int pKind)
        {
            ScanSection.State lpSection = Section(Scan.Of(ppScan).mpSection);
            return lpSection.Flags(pKind == 0 ? lpSection.mpFacetSelected : pKind == 1 ? lpSection.mpTriangleOnlySelected : lpSection.mpSplatSelected);
        }

        private static void Clear(void* ppScan, int pKind)
        {
            List<bool> lpFlags = Selection(ppScan, pKind);
            for (int lIndex = 0; lIndex < lpFlags.Count; lIndex++)
                lpFlags[lIndex] = false;
        }

        private static void Reverse(void* ppScan, int pKind)
        {
            List<bool> lpFlags = Selection(ppScan, pKind);
            for (int lIndex = 0; lIndex < lpFlags.Count; lIndex++)
                lpFlags[lIndex] = !lpFlags[lIndex];
        }

        public static void ScanClearFacetsSelection(void* ppScan) { Clear(ppScan, 0); }
        public static void ScanReverseFacetsSelection(void* ppScan) { Reverse(ppScan, 0); }
        public static void ScanClearTriangleOnlySelection(void* ppScan) { Clear(ppScan, 1); }
        public static void ScanReverseTriangleOnlySelection(void* ppScan) { Reverse(ppScan, 1); }
        public static void ScanClearSplatSelection(void* ppScan) { Clear(ppScan, 2); }
        public static void ScanReverseSplatSelection(void* ppScan) { Reverse(ppScan, 2); }
    }
}

namespace Engine
{
    public unsafe partial class Session
    {
        public IntPtr mpRemoteIpAddressChars;
    }

    /// <summary>The pose of an entity (a reference's frame), kept with the entity.</summary>
    public unsafe partial class EntityPose
    {
        public Pose3d* mpPose;

        /// <summary>The section an entity was found in (the one the selector walks).</summary>
        public static ScanSection.State Section(void* ppEntity)
        {
            return Native.Of<ScanSection.State>(ProcessManager.Of(ProcessManager.Instance()).GetCurrentScan() == null ? null : Scan.Of(ProcessManager.Of(ProcessManager.Instance()).GetCurrentScan()).mpSection);
        }
    }
}

namespace Vx.clEntity2
{
    public unsafe partial struct EntityBase
    {
        public unsafe partial class State
        {
            private Engine.EntityPose mpEntityPose;

            public Engine.EntityPose GetPose()
            {
                if (mpEntityPose == null)
                {
                    mpEntityPose = new Engine.EntityPose();
                    mpEntityPose.mpPose = global::Pose3d.Construct((global::Pose3d*)Marshal.AllocHGlobal(sizeof(global::Pose3d)));
                }
                return mpEntityPose;
            }
        }
    }
}
