// Stand-in for the engine's data types that the 3D viewer reads (poses, boxes, scans, models, feature sets): handle structs per Native.cs, plain values for poses, boxes, vectors and block vectors.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Engine;

/// <summary>A rigid pose: a row-major 4x4 matrix (rotation columns, translation in elements 3, 7, 11).</summary>
[StructLayout(LayoutKind.Sequential, Size = 280)]
public unsafe partial struct Pose3d
{
    public fixed double mMatrix[16];
    // Not read: Mono on arm64 passes or returns a struct of floating-point fields only by value as
    // just its first value (the pose's first element), so a pose needs another kind of field.
    private long mNotFloatsOnly;

    /// <summary>Constructs the pose in place as the identity.</summary>
    public static Pose3d* Construct(Pose3d* p)
    {
        for (int i = 0; i < 16; i++)
        {
            p->mMatrix[i] = (i % 5 == 0) ? 1.0 : 0.0;
        }
        return p;
    }

    public static void Assign(Pose3d* dst, Pose3d* src)
    {
        for (int i = 0; i < 16; i++)
        {
            dst->mMatrix[i] = src->mMatrix[i];
        }
    }

    public static double* Matrix(Pose3d* p)
    {
        return p->mMatrix;
    }

    /// <summary>Turns the pose by pAngle radians about the unit axis through pCenter (world frame).</summary>
    public static void Rotate(Pose3d* p, double* pAxis, double pAngle, double* pCenter)
    {
        double c = Math.Cos(pAngle), s = Math.Sin(pAngle), t = 1.0 - c;
        double x = pAxis[0], y = pAxis[1], z = pAxis[2];
        double* r = stackalloc double[9];
        r[0] = t * x * x + c; r[1] = t * x * y - s * z; r[2] = t * x * z + s * y;
        r[3] = t * x * y + s * z; r[4] = t * y * y + c; r[5] = t * y * z - s * x;
        r[6] = t * x * z - s * y; r[7] = t * y * z + s * x; r[8] = t * z * z + c;
        double* m = p->mMatrix;
        for (int col = 0; col < 4; col++)
        {
            double v0 = m[col], v1 = m[4 + col], v2 = m[8 + col];
            if (col == 3)
            {
                v0 -= pCenter[0]; v1 -= pCenter[1]; v2 -= pCenter[2];
            }
            m[col] = r[0] * v0 + r[1] * v1 + r[2] * v2;
            m[4 + col] = r[3] * v0 + r[4] * v1 + r[5] * v2;
            m[8 + col] = r[6] * v0 + r[7] * v1 + r[8] * v2;
            if (col == 3)
            {
                m[3] += pCenter[0]; m[7] += pCenter[1]; m[11] += pCenter[2];
            }
        }
    }

    public static void Translate(Pose3d* p, double pX, double pY, double pZ)
    {
        p->mMatrix[3] += pX;
        p->mMatrix[7] += pY;
        p->mMatrix[11] += pZ;
    }
}

/// <summary>An axis-aligned box: minimum and maximum corners.</summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe partial struct BoundingBox3d
{
    public fixed double mMin[3];
    public fixed double mMax[3];

    /// <summary>The longest side.</summary>
    public static double GetLength(BoundingBox3d* b)
    {
        return Math.Max(b->mMax[0] - b->mMin[0], Math.Max(b->mMax[1] - b->mMin[1], b->mMax[2] - b->mMin[2]));
    }

    /// <summary>Makes the box a cube of side pLength centred on the pose's translation.</summary>
    public static void Move(BoundingBox3d* b, Pose3d* pPose, float pLength)
    {
        for (int i = 0; i < 3; i++)
        {
            double center = pPose->mMatrix[4 * i + 3];
            b->mMin[i] = center - pLength * 0.5;
            b->mMax[i] = center + pLength * 0.5;
        }
    }
}

namespace tvmet
{
    [StructLayout(LayoutKind.Sequential)]
    public partial struct k
    {
        public float _0;
        public float _1;
        public float _2;
    }
}

/// <summary>The engine's block vectors: nine 32-bit words (block table, counts, block size 1024, log 10, cursor -1).</summary>
[StructLayout(LayoutKind.Sequential, Size = 36)]
public unsafe partial struct _quick_model
{
    public fixed int mWords[9];
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
public unsafe partial struct _vector_Tvect3_int_4_4_Huge
{
    public fixed int mWords[9];
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
public unsafe partial struct _vector_int_4_4_Huge
{
    public fixed int mWords[9];
}

/// <summary>Empties a block vector (count words back to 0); safe to call twice.</summary>
public static unsafe partial class BlockVector
{
    public static void Clear(int* pWords)
    {
        pWords[0] = 0;
        pWords[1] = 0;
        pWords[2] = 0;
        pWords[3] = 0;
        pWords[4] = 0;
    }
}

/// <summary>The scan: what the viewer's draw commands read from it.</summary>
public unsafe partial struct Scan
{
    public IntPtr mHandle;

    public partial class State
    {
        /// <summary>What DoWorkIfNeeded reports (-1: the update failed).</summary>
        public int mWorkResult;
        public Viewport* mpViewport;
        public ScanCommand.PositioningStatus.Type mPositioningStatus;
        public Set3d* mpObservedFeatures;
        public int mSelectedFeatureSetIndex = -1;
        /// <summary>Positioning feature sets by set index.</summary>
        public List<KeyValuePair<int, IntPtr>> mpFeatureSets = new List<KeyValuePair<int, IntPtr>>();
        public int mLockCount;
    }

    public static Scan* Create(State pState)
    {
        return Native.New<Scan>(pState);
    }

    public static State Of(Scan* p)
    {
        return Native.Of<State>(p);
    }

    /// <summary>Brings the scan's primitives up to date and locks them for drawing.</summary>
    public static int DoWorkIfNeeded(Scan* p, int pMinimum, int pMaximum)
    {
        State s = Of(p);
        if (s.mWorkResult != -1)
        {
            s.mLockCount++;
        }
        return s.mWorkResult;
    }

    public static Viewport* GetViewport(Scan* p)
    {
        return Of(p).mpViewport;
    }

    public static void UnlockPrimitives(Scan* p)
    {
        State s = Of(p);
        if (s.mLockCount > 0)
        {
            s.mLockCount--;
        }
    }

    public static ScanCommand.PositioningStatus.Type GetPositioningStatus(Scan* p)
    {
        return Of(p).mPositioningStatus;
    }

    public static Set3d* GetObservedFeatures(Scan* p)
    {
        return Of(p).mpObservedFeatures;
    }

    public static int GetSelectedFeatureSetIndex(Scan* p)
    {
        return Of(p).mSelectedFeatureSetIndex;
    }

    public static int GetNumberOfPositioningFeatureSets(Scan* p)
    {
        return Of(p).mpFeatureSets.Count;
    }

    /// <summary>The set index of the pPosition-th positioning feature set.</summary>
    public static int GetPositioningFeatureSetIndex(Scan* p, int pPosition)
    {
        return Of(p).mpFeatureSets[pPosition].Key;
    }

    public static ScanSection* GetPositioningFeatureSetPointer(Scan* p, int pIndex)
    {
        foreach (KeyValuePair<int, IntPtr> lSet in Of(p).mpFeatureSets)
        {
            if (lSet.Key == pIndex)
            {
                return (ScanSection*)lSet.Value;
            }
        }
        return null;
    }

    /// <summary>The non-positioned image model of the scan's viewport.</summary>
    public static TriangleModelHeapAllocator* GetNPImageModel(Viewport* pViewport)
    {
        return Native.Of<Viewport.State>(pViewport).mpNPImageModel;
    }
}

/// <summary>A section of a scan: here the holder of a positioning feature set.</summary>
public unsafe partial struct ScanSection
{
    public partial class State
    {
        public Set3d* mpFeatureSet;
    }
}

/// <summary>The scanning strategy's accessors.</summary>
public static unsafe partial class Strategy
{
    public static Set3d* GetFeatureSet(ScanSection* p)
    {
        return Native.Of<ScanSection.State>(p).mpFeatureSet;
    }
}

/// <summary>The renderables of a scan: its entities and its current image models.</summary>
public unsafe partial struct Viewport
{
    public IntPtr mHandle;

    public partial class State
    {
        public List<IntPtr> mpEntities = new List<IntPtr>();
        public int mCursor;
        public TriangleModelHeapAllocator* mpNPImageModel;
        public TriangleModelHeapAllocator* mpPositionedImageModel;
    }
}

public unsafe partial struct ScanCommand
{
    public partial struct PositioningStatus
    {
        public enum Type
        {
            Undefined = 0,
            Positioned = 1,
            NotEnoughFeatures = 2,
            Lost = 3,
        }
    }
}

namespace Vx.clEntity2
{
    /// <summary>An entity of a scan: whether it is shown, and its triangle model if it has one.</summary>
    public unsafe partial struct EntityBase
    {
        public unsafe partial class State
        {
            public bool mDisplayable = true;
            public TriangleModelHeapAllocator* mpTriangleModel;
        }
    }
}

/// <summary>Base view of a triangle model (same layout as TriangleModelHeapAllocator).</summary>
public unsafe partial struct TriangleModelBase
{
    public IntPtr mHandle;
}

/// <summary>A triangle model: its triangle count and texture.</summary>
public unsafe partial struct TriangleModelHeapAllocator
{
    public IntPtr mHandle;

    public partial class State
    {
        public uint mTriangleCount;
        public TextureArray* mpTexture;
    }
}

/// <summary>The octree of a scan: its levels and size.</summary>
public unsafe partial struct Octree
{
    public IntPtr mHandle;

    public partial struct Level
    {
        public enum Type
        {
            LEVEL_PRIMARY = 0,
            Rank = 1,
            EIGHTH_MESH = 2,
        }
    }

    public partial class State
    {
        public double mMaxLevel;
        public Dictionary<Level.Type, int> mpLevels = new Dictionary<Level.Type, int>();
    }

    /// <summary>The depth of a level.</summary>
    public int cLevel(Level.Type pLevel)
    {
        int lValue;
        Native.State<State>(mHandle).mpLevels.TryGetValue(pLevel, out lValue);
        return lValue;
    }

    /// <summary>The size of the octree's largest cell.</summary>
    public double kMaxLevel()
    {
        return Native.State<State>(mHandle).mMaxLevel;
    }
}

/// <summary>A set of 3D features: their positions (x, y, z per feature).</summary>
public unsafe partial struct Set3d
{
    public IntPtr mHandle;

    public partial class State
    {
        public List<float> mpPoints = new List<float>();
        public float mRadius;
    }

    public static float GetRadius(Set3d* p)
    {
        return Native.Of<State>(p).mRadius;
    }

    public static int GetCount(Set3d* p)
    {
        return Native.Of<State>(p).mpPoints.Count / 3;
    }

    public static void GetPoint(Set3d* p, int pIndex, float* prPoint)
    {
        List<float> lPoints = Native.Of<State>(p).mpPoints;
        prPoint[0] = lPoints[3 * pIndex];
        prPoint[1] = lPoints[3 * pIndex + 1];
        prPoint[2] = lPoints[3 * pIndex + 2];
    }
}

/// <summary>The primitive that a texture is projected from: a sphere, a cylinder or a box.</summary>
public unsafe partial struct TextureProjectionPrimitive
{
    public IntPtr mHandle;

    public partial struct ProjectionType
    {
        public enum Type
        {
            TPST_SPHERE = 0,
            TPST_CYLINDER = 1,
            TPST_BOX = 2,
        }
    }

    public partial class State
    {
        public ProjectionType.Type mType;
        /// <summary>Centre, then axes X, Y, Z (three floats each), in native memory so that pointers to it stay put.</summary>
        public float* mpFrame = (float*)Marshal.AllocHGlobal(12 * sizeof(float));
        public float[] mpDimensions = new float[3];
    }

    private State Get()
    {
        return Native.State<State>(mHandle);
    }

    public ProjectionType.Type GetProjectionType()
    {
        return Get().mType;
    }

    /// <summary>Three floats; the pointer stays valid while the primitive lives.</summary>
    public float* GetCenter()
    {
        return GetAxis(-1);
    }

    public float* GetAxis(int pAxis)
    {
        return Get().mpFrame + 3 * (pAxis + 1);
    }

    public float* GetAxisX() { return GetAxis(0); }
    public float* GetAxisY() { return GetAxis(1); }
    public float* GetAxisZ() { return GetAxis(2); }

    public float GetDimension(int pAxis)
    {
        return Get().mpDimensions[pAxis];
    }

    public double GetHalfLengthX() { return GetDimension(0) * 0.5; }
    public double GetHalfLengthY() { return GetDimension(1) * 0.5; }
    public double GetHalfLengthZ() { return GetDimension(2) * 0.5; }

    public static void SetObjectPose(TextureProjectionPrimitive* p, Pose3d* pPose)
    {
        State s = Native.Of<State>(p);
        for (int i = 0; i < 3; i++)
        {
            s.mpFrame[i] = (float)pPose->mMatrix[4 * i + 3];
            for (int j = 0; j < 3; j++)
            {
                s.mpFrame[3 * (j + 1) + i] = (float)pPose->mMatrix[4 * i + j];
            }
        }
    }
}

/// <summary>Aicon feature set (3D): released with destroy.</summary>
public unsafe partial struct al
{
    public IntPtr mHandle;

    public void destroy()
    {
        Native.Free(mHandle);
        mHandle = IntPtr.Zero;
    }
}

public unsafe partial struct aw { public IntPtr mHandle; }
public unsafe partial struct Curves3d { public IntPtr mHandle; }
public unsafe partial struct Curves3dArray { public IntPtr mHandle; }
public unsafe partial struct IndexArray { public IntPtr mHandle; }
public unsafe partial struct PointArray { public IntPtr mHandle; }
public unsafe partial struct TextureArray { public IntPtr mHandle; }
