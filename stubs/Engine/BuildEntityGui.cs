// Stand-in for the engine's entity kernel as BuildEntityGui calls it: entities of a section built from other entities, picked vertices, positioning features, facets and probed points (the geometry plainly computed), the point arrays of probing and picking, and the section calls of the wizard steps.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Engine;

namespace Vx.clEntity2
{
    public unsafe partial struct EntityBase
    {
        public unsafe partial class State
        {
            /// <summary>The point, a point of a line or plane, a centre, a frame's origin, a distance's start.</summary>
            public double[] mpPosition = new double[3];
            /// <summary>Direction of a line, normal of a plane, axis of a circle or cylinder; a frame's X, Y, Z axes.</summary>
            public double[] mpAxes = new double[9];
            /// <summary>A distance's end, a polyline's vertices, the points an entity was fitted to.</summary>
            public PointList mpPoints = new PointList();
            /// <summary>Length of a distance, radius of a circle, sphere or cylinder.</summary>
            public double mValue;
            public bool mInvalid;
            public List<int> mpMessages = new List<int>();
            public bool mNeedColorMap;
            public ErrorBoundaries mBoundaries;
            public ReferenceType mReferenceType;
        }
    }
}

/// <summary>Points (or directions) with a selection flag each: the native point arrays.</summary>
public class PointList
{
    public List<double[]> mpPoints = new List<double[]>();
    public List<uint> mpFlags = new List<uint>();

    public void Add(double[] ppPoint)
    {
        mpPoints.Add((double[])ppPoint.Clone());
        mpFlags.Add(0);
    }

    public void RemoveAt(int pIndex)
    {
        mpPoints.RemoveAt(pIndex);
        mpFlags.RemoveAt(pIndex);
    }
}

public enum ReferenceType
{
    ControlReference = 0
}

/// <summary>A reference entity: its kind.</summary>
public unsafe partial struct Reference
{
    public ReferenceType GetReferenceType()
    {
        fixed (Reference* lpThis = &this)
            return Native.Of<Vx.clEntity2.EntityBase.State>(lpThis).mReferenceType;
    }
}

// The native point arrays: one object behind a leading handle, seen through each of these types.
public partial struct ScanEntityPointArray { public IntPtr mHandle; }
public partial struct ScanEntityPointDirectionArray { public IntPtr mHandle; }
public partial struct EntityPoint { public IntPtr mHandle; }
public partial struct EntityPointDirection { public IntPtr mHandle; }
public partial struct CircleFittingPointData { public IntPtr mHandle; }
public partial struct ReferenceData { public IntPtr mHandle; }
/// <summary>An entity's colour map data: the same object as the entity.</summary>
public partial struct ColorMapData { public IntPtr mHandle; }
/// <summary>A plane entity: the same object as its EntityBase.</summary>
public partial struct Plane { public IntPtr mHandle; }

/// <summary>Picked polyline vertices; the native layout keeps the vertex count at byte 28.</summary>
[StructLayout(LayoutKind.Explicit, Size = 32)]
public unsafe partial struct VXPOLYLINE
{
    [FieldOffset(0)] public IntPtr mHandle;
    [FieldOffset(28)] public uint mCount;

    public static VXPOLYLINE* New()
    {
        return Native.New<VXPOLYLINE>(new PointList());
    }

    public static PointList Of(VXPOLYLINE* ppPolyline)
    {
        return Native.Of<PointList>(ppPolyline);
    }

    public static void Add(VXPOLYLINE* ppPolyline, double[] ppVertex)
    {
        Of(ppPolyline).Add(ppVertex);
        ppPolyline->mCount = (uint)Of(ppPolyline).mpPoints.Count;
    }

    public static void RemoveAt(VXPOLYLINE* ppPolyline, int pIndex)
    {
        Of(ppPolyline).RemoveAt(pIndex);
        ppPolyline->mCount = (uint)Of(ppPolyline).mpPoints.Count;
    }

    public static void Delete(VXPOLYLINE* ppPolyline)
    {
        Native.Free(ppPolyline->mHandle);
        Marshal.FreeHGlobal((IntPtr)ppPolyline);
    }
}

public unsafe partial struct CircleFittingPointData
{
    public static void Free(CircleFittingPointData* ppData)
    {
        Native.Free(ppData->mHandle);
        ppData->mHandle = IntPtr.Zero;
    }

    public void delete()
    {
        fixed (CircleFittingPointData* lpThis = &this)
            Marshal.FreeHGlobal((IntPtr)lpThis);
    }

    /// <summary>Sets the result flag of every point (0 clears what the error form highlighted).</summary>
    public static void SetResultFlag(CircleFittingPointData* ppData, uint pFlag)
    {
        PointList lpPoints = Native.Of<PointList>(ppData);
        for (int i = 0; i < lpPoints.mpFlags.Count; i++)
            lpPoints.mpFlags[i] = pFlag;
    }
}

/// <summary>The point arrays of probing and the points an entity was fitted to.</summary>
public static unsafe partial class ScanEntityNative
{
    public static ScanEntityPointArray* CreatePointArray() { return Native.New<ScanEntityPointArray>(new PointList()); }
    public static ScanEntityPointDirectionArray* CreateDirectionArray() { return Native.New<ScanEntityPointDirectionArray>(new PointList()); }
    public static void DeletePointArray(void* ppArray) { Native.Free(*(IntPtr*)ppArray); Marshal.FreeHGlobal((IntPtr)ppArray); }
    public static void DeleteDirectionArray(void* ppArray) { DeletePointArray(ppArray); }
    public static PointList Of(void* ppArray) { return Native.Of<PointList>(ppArray); }
    public static uint GetCount(void* ppArray) { return ppArray == null ? 0u : (uint)Of(ppArray).mpPoints.Count; }
    public static double[] GetPoint(void* ppArray, uint pIndex) { return Of(ppArray).mpPoints[(int)pIndex]; }
    public static double[] GetDirection(void* ppArray, uint pIndex) { return GetPoint(ppArray, pIndex); }
    public static void AddPoint(void* ppArray, double[] ppPoint) { Of(ppArray).Add(ppPoint); }
    public static void AddDirection(void* ppArray, double[] ppDirection) { Of(ppArray).Add(ppDirection); }
    public static void RemovePoint(void* ppArray, uint pIndex) { Of(ppArray).RemoveAt((int)pIndex); }

    public static void ClearSelectionPointArray(void* ppArray, uint pFlag)
    {
        List<uint> lpFlags = Of(ppArray).mpFlags;
        for (int i = 0; i < lpFlags.Count; i++)
            lpFlags[i] = pFlag;
    }

    /// <summary>The entity at that index, seen as its reference data.</summary>
    public static ReferenceData* GetReferenceData(ScanSection* ppSection, uint pIndex)
    {
        return (ReferenceData*)NativeEntities.GetEntity(ppSection, pIndex);
    }

    /// <summary>The points the entity was fitted to, as a point array (made once per entity).</summary>
    public static ScanEntityPointArray* GetPoints(ReferenceData* ppData)
    {
        Vx.clEntity2.EntityBase.State lpEntity = Native.Of<Vx.clEntity2.EntityBase.State>(ppData);
        if (lpEntity.mpPointArray == null)
            lpEntity.mpPointArray = Native.New<ScanEntityPointArray>(lpEntity.mpPoints);
        return lpEntity.mpPointArray;
    }
}

namespace Vx.clEntity2
{
    public unsafe partial struct EntityBase
    {
        public unsafe partial class State
        {
            public ScanEntityPointArray* mpPointArray;
        }
    }
}

public unsafe partial struct ScanSection
{
    public partial class State
    {
        /// <summary>The entities made since the wizard's step began; whether the job parameters are shown.</summary>
        public List<IntPtr> mpCreatedEntities = new List<IntPtr>();
        public bool mInJobParameterView;
    }

    public partial class FlipAxisType
    {
        public enum Type
        {
            X_AXIS = 0,
            Y_AXIS = 1,
            Z_AXIS = 2
        }
    }

    public static void CheckStateRebuildEntity(ScanSection* ppSection) { EntityKernel.BeginCreation(ppSection); }
    public static void DiscardEntityCreation(ScanSection* ppSection) { EntityKernel.RemoveCreated(ppSection); }
    public static void SetInJobParameterView1(ScanSection* ppSection, bool pInView) { EntityKernel.Section(ppSection).mInJobParameterView = pInView; }
}

namespace data_management
{
    /// <summary>The section as the data-management layer names it: the same object as ScanSection.</summary>
    public unsafe partial struct ScanSection
    {
        public IntPtr mHandle;

        public void DeleteEntity(int pIndex)
        {
            fixed (ScanSection* lpThis = &this)
                EntityKernel.RemoveEntity(lpThis, pIndex);
        }

        /// <summary>Measures every distance again from the entities it joins (nothing is kept between them here).</summary>
        public void ComputeDistances()
        {
        }
    }
}

/// <summary>The section calls that the wizard steps make under the native short names.</summary>
namespace ConfigurationGui
{
    public static unsafe partial class Module1
    {
        public static void nl(void* ppSection) { EntityKernel.RemoveCreated(ppSection); }
        public static void pg(void* ppSection) { ((global::ScanSection*)ppSection)->SetAllFeaturesSelection(false); }
        public static void pf(void* ppSection) { }
        public static void ye(void* ppSection, EntityType.Type pType) { EntityKernel.UnselectEntities(ppSection, pType); }
        public static void ym(void* ppSection, int pIndex, global::ScanSection.FlipAxisType.Type pAxis) { EntityKernel.FlipAxis(ppSection, pIndex, (int)pAxis); }
    }
}

namespace Core
{
    public static unsafe partial class Functions
    {
        public static void nl(void* ppSection) { ConfigurationGui.Module1.nl(ppSection); }
        public static void ye(void* ppSection, EntityType.Type pType) { ConfigurationGui.Module1.ye(ppSection, pType); }
        public static void pf(void* ppSection) { }
    }
}

namespace SdsBase { internal static class Namespace { } }
namespace MathUtilities { internal static class Namespace { } }

namespace Viewer3d.Commands
{
    public static unsafe partial class Globals
    {
        public static void CSweepComponentsClearCurrentResult(void* ppSection) { EntityKernel.RemoveCreated(ppSection); }
        public static void BuildEntityDisplayComponentsSetResultData(void* ppSection) { }
        public static void BuildEntityDisplayComponentsSetVertex(void* ppSection) { }
    }
}

public static unsafe partial class SectionFunctions
{
    public static void RemoveEntity(ScanSection* ppSection) { EntityKernel.RemoveCreated(ppSection); }
    public static void Refresh(ScanSection* ppSection) { }
}

public static unsafe partial class NativeMethods
{
    public static Vx.clEntity2.EntityBase* ScanSection_GetEntity(ScanSection* ppSection, uint pIndex) { return NativeEntities.GetEntity(ppSection, pIndex); }
    public static void ScanSection_RemoveCreatedEntity(ScanSection* ppSection) { EntityKernel.RemoveCreated(ppSection); }
    public static void ScanSection_ResetSelection(ScanSection* ppSection) { EntityKernel.UnselectEntities(ppSection, EntityType.Type.AllEntity); }
    public static bool EntityBase_IsValid(Vx.clEntity2.EntityBase* ppEntity) { return ppEntity != null && !EntityKernel.Of(ppEntity).mInvalid; }
    public static bool EntityBase_NeedColorMap(Vx.clEntity2.EntityBase* ppEntity) { return EntityKernel.Of(ppEntity).mNeedColorMap; }
    public static uint EntityBase_GetMessageCount(Vx.clEntity2.EntityBase* ppEntity) { return (uint)EntityKernel.Of(ppEntity).mpMessages.Count; }
    public static uint EntityBase_GetMessage(Vx.clEntity2.EntityBase* ppEntity, uint pIndex) { return (uint)EntityKernel.Of(ppEntity).mpMessages[(int)pIndex]; }
    public static ColorMapData* EntityBase_GetColorMapData(Vx.clEntity2.EntityBase* ppEntity) { return (ColorMapData*)ppEntity; }
    public static void ColorMapData_SetBoundaries(ColorMapData* ppData, ErrorBoundaries* ppBoundaries)
    {
        EntityKernel.Of(ppData).mBoundaries = *ppBoundaries;
        VxLegacyApi.Module1.sErrorMinimum = ppBoundaries->mLowerCritical;
        VxLegacyApi.Module1.sErrorMaximum = ppBoundaries->mUpperCritical;
    }
    public static void globalDeleteEntity(void* ppSection) { EntityKernel.RemoveCreated(ppSection); }
    public static void globalForceUiToDirty(void* ppSection) { }
    public static void globalInitiateCreateOfNewAxes(void* ppSection) { EntityKernel.BeginCreation(ppSection); }
}

/// <summary>
/// The entity kernel: each Build call puts one entity in the section and answers its index. An
/// entity that cannot be built from what it is given (wrong kind, parallel or degenerate input,
/// too few points) is put there invalid, with the message the engine gives for it.
/// </summary>
public static unsafe partial class EntityKernel
{
    private const double Epsilon = 1e-6;

    // Messages (the codes ProcessGui's EntityUtilities.MessageToString reads).
    public const int FilterAllPoints = 1;
    public const int ReferenceLinePerpendicularToPlaneError = 1002;
    public const int PlaneSelectionIsNotPlanar = 2001;
    public const int LineSelectionIsNotLinear = 3001;
    public const int LinePlaneParallelError = 3004;
    public const int LineLinePerpendicularToPlaneError = 3006;
    public const int PointPlaneParallelError = 4002;
    public const int PointLineParallelError = 4004;
    public const int PointLineParallelToPlaneError = 4006;
    public const int SphereSelectionIsNotSpherical = 5001;
    public const int CylinderSelectionIsNotCylindrical = 6001;
    public const int CircleSelectionIsNotCircular = 7001;

    public static ScanSection.State Section(void* ppSection) { return Native.Of<ScanSection.State>(ppSection); }
    public static Vx.clEntity2.EntityBase.State Of(void* ppEntity) { return Native.Of<Vx.clEntity2.EntityBase.State>(ppEntity); }

    public static Vx.clEntity2.EntityBase.State Entity(void* ppSection, uint pIndex)
    {
        List<IntPtr> lpEntities = Section(ppSection).mpEntities;
        return pIndex < lpEntities.Count ? Of((void*)lpEntities[(int)pIndex]) : null;
    }

    #region Section

    /// <summary>A wizard step begins: what it makes from now on is its own.</summary>
    public static void BeginCreation(void* ppSection) { Section(ppSection).mpCreatedEntities.Clear(); }

    /// <summary>The step is accepted: its entities stay in the section.</summary>
    public static void KeepCreated(void* ppSection) { Section(ppSection).mpCreatedEntities.Clear(); }

    public static void RemoveCreated(void* ppSection)
    {
        ScanSection.State lpSection = Section(ppSection);
        lpSection.mpEntities.RemoveAll(lpEntity => lpSection.mpCreatedEntities.Contains(lpEntity));
        lpSection.mpCreatedEntities.Clear();
    }

    public static void RemoveEntity(void* ppSection, int pIndex)
    {
        ScanSection.State lpSection = Section(ppSection);
        if (pIndex >= 0 && pIndex < lpSection.mpEntities.Count)
        {
            lpSection.mpCreatedEntities.Remove(lpSection.mpEntities[pIndex]);
            lpSection.mpEntities.RemoveAt(pIndex);
        }
    }

    public static void UnselectEntities(void* ppSection, EntityType.Type pType)
    {
        foreach (IntPtr lpEntity in Section(ppSection).mpEntities)
            if (pType == EntityType.Type.AllEntity || Of((void*)lpEntity).mType == pType)
                Of((void*)lpEntity).mSelected = false;
    }

    /// <summary>Puts a new entity in the section as made by the current step; answers its index.</summary>
    public static int Add(void* ppSection, Vx.clEntity2.EntityBase.State ppEntity)
    {
        ScanSection.State lpSection = Section(ppSection);
        IntPtr lpEntity = (IntPtr)Native.New<Vx.clEntity2.EntityBase>(ppEntity);
        lpSection.mpEntities.Add(lpEntity);
        lpSection.mpCreatedEntities.Add(lpEntity);
        return lpSection.mpEntities.Count - 1;
    }

    /// <summary>A new entity of that kind at that place (the point, or a point of it) along that axis.</summary>
    public static Vx.clEntity2.EntityBase.State New(EntityType.Type pType, double[] ppPosition, double[] ppAxes)
    {
        Vx.clEntity2.EntityBase.State lpEntity = new Vx.clEntity2.EntityBase.State();
        lpEntity.mType = pType;
        Array.Copy(ppPosition, lpEntity.mpPosition, 3);
        if (ppAxes != null)
            Array.Copy(ppAxes, lpEntity.mpAxes, ppAxes.Length);
        // The vector the other parts show: a point's position, a line's direction, a plane's normal.
        double[] lpVector = pType == EntityType.Type.Point ? ppPosition : lpEntity.mpAxes;
        for (int i = 0; i < 3; i++)
            lpEntity.mpVector[i] = (float)lpVector[i];
        return lpEntity;
    }

    public static int Add(void* ppSection, EntityType.Type pType, double[] ppPosition, double[] ppAxes)
    {
        return Add(ppSection, New(pType, ppPosition, ppAxes));
    }

    /// <summary>An entity that could not be built: put in the section invalid, with its message.</summary>
    public static int Invalid(void* ppSection, EntityType.Type pType, int pMessage)
    {
        Vx.clEntity2.EntityBase.State lpEntity = New(pType, new double[3], null);
        lpEntity.mInvalid = true;
        lpEntity.mpMessages.Add(pMessage);
        return Add(ppSection, lpEntity);
    }

    #endregion

    #region Vectors

    public static double Dot(double[] a, double[] b) { return a[0] * b[0] + a[1] * b[1] + a[2] * b[2]; }
    public static double[] Cross(double[] a, double[] b) { return new[] { a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0] }; }
    public static double[] Sum(double[] a, double[] b, double s = 1.0) { return new[] { a[0] + s * b[0], a[1] + s * b[1], a[2] + s * b[2] }; }
    public static double[] Scale(double[] a, double s) { return new[] { a[0] * s, a[1] * s, a[2] * s }; }
    public static double Length(double[] a) { return Math.Sqrt(Dot(a, a)); }
    public static double[] Unit(double[] a) { double l = Length(a); return l < Epsilon ? null : Scale(a, 1.0 / l); }
    public static double[] Axis(double[] ppAxes, int pIndex) { return new[] { ppAxes[3 * pIndex], ppAxes[3 * pIndex + 1], ppAxes[3 * pIndex + 2] }; }

    #endregion

    #region Inputs

    /// <summary>The position of a point entity (null for another kind).</summary>
    public static double[] PointOf(void* ppSection, uint pIndex)
    {
        Vx.clEntity2.EntityBase.State lpEntity = Entity(ppSection, pIndex);
        return lpEntity != null && lpEntity.mType == EntityType.Type.Point && !lpEntity.mInvalid ? lpEntity.mpPosition : null;
    }

    /// <summary>A point and the unit direction (line) or normal (plane) of an entity of that kind (false for another kind).</summary>
    public static bool AxisOf(void* ppSection, uint pIndex, EntityType.Type pType, out double[] prPosition, out double[] prDirection)
    {
        Vx.clEntity2.EntityBase.State lpEntity = Entity(ppSection, pIndex);
        prPosition = lpEntity == null ? null : lpEntity.mpPosition;
        prDirection = lpEntity == null || lpEntity.mType != pType || lpEntity.mInvalid ? null : Unit(Axis(lpEntity.mpAxes, 0));
        return prDirection != null;
    }

    #endregion

    #region Points, lines, planes, distances

    public static int BuildPointVertex(void* ppSection, double[] ppVertex)
    {
        return Add(ppSection, EntityType.Type.Point, ppVertex, null);
    }

    public static int BuildPoint3Planes(void* ppSection, uint pFirst, uint pSecond, uint pThird)
    {
        double[] o1, n1, o2, n2, o3, n3;
        if (!AxisOf(ppSection, pFirst, EntityType.Type.Plane, out o1, out n1) || !AxisOf(ppSection, pSecond, EntityType.Type.Plane, out o2, out n2)
            || !AxisOf(ppSection, pThird, EntityType.Type.Plane, out o3, out n3))
            return Invalid(ppSection, EntityType.Type.Point, PointPlaneParallelError);
        double[] c23 = Cross(n2, n3), c31 = Cross(n3, n1), c12 = Cross(n1, n2);
        double lDeterminant = Dot(n1, c23);
        if (Math.Abs(lDeterminant) < Epsilon)
            return Invalid(ppSection, EntityType.Type.Point, PointPlaneParallelError);
        double[] lpPoint = Sum(Sum(Scale(c23, Dot(n1, o1)), Scale(c31, Dot(n2, o2))), Scale(c12, Dot(n3, o3)));
        return Add(ppSection, EntityType.Type.Point, Scale(lpPoint, 1.0 / lDeterminant), null);
    }

    /// <summary>The point halfway between two points.</summary>
    public static int BuildPoint2Points(void* ppSection, uint pFirst, uint pSecond)
    {
        double[] p = PointOf(ppSection, pFirst), q = PointOf(ppSection, pSecond);
        if (p == null || q == null)
            return Invalid(ppSection, EntityType.Type.Point, PointLineParallelError);
        return Add(ppSection, EntityType.Type.Point, Scale(Sum(p, q), 0.5), null);
    }

    /// <summary>The point halfway between the nearest points of two lines.</summary>
    public static int BuildPoint2Lines(void* ppSection, uint pFirst, uint pSecond)
    {
        double[] o1, d1, o2, d2;
        if (!AxisOf(ppSection, pFirst, EntityType.Type.Line, out o1, out d1) || !AxisOf(ppSection, pSecond, EntityType.Type.Line, out o2, out d2))
            return Invalid(ppSection, EntityType.Type.Point, PointLineParallelError);
        double[] w = Sum(o1, o2, -1.0);
        double b = Dot(d1, d2), lDenominator = 1.0 - b * b;
        if (lDenominator < Epsilon)
            return Invalid(ppSection, EntityType.Type.Point, PointLineParallelError);
        double s = (b * Dot(d2, w) - Dot(d1, w)) / lDenominator, t = (Dot(d2, w) - b * Dot(d1, w)) / lDenominator;
        return Add(ppSection, EntityType.Type.Point, Scale(Sum(Sum(o1, d1, s), Sum(o2, d2, t)), 0.5), null);
    }

    /// <summary>A point projected on a line or a plane.</summary>
    public static int BuildPointProjection(void* ppSection, uint pPoint, uint pOnto)
    {
        double[] p = PointOf(ppSection, pPoint), o, d;
        if (p != null && AxisOf(ppSection, pOnto, EntityType.Type.Line, out o, out d))
            return Add(ppSection, EntityType.Type.Point, Sum(o, d, Dot(Sum(p, o, -1.0), d)), null);
        if (p != null && AxisOf(ppSection, pOnto, EntityType.Type.Plane, out o, out d))
            return Add(ppSection, EntityType.Type.Point, Sum(p, d, -Dot(Sum(p, o, -1.0), d)), null);
        return Invalid(ppSection, EntityType.Type.Point, PointPlaneParallelError);
    }

    /// <summary>The point where a line meets a plane.</summary>
    public static int BuildPointPlaneLine(void* ppSection, uint pLine, uint pPlane)
    {
        double[] o, d, q, n;
        if (!AxisOf(ppSection, pLine, EntityType.Type.Line, out o, out d) || !AxisOf(ppSection, pPlane, EntityType.Type.Plane, out q, out n)
            || Math.Abs(Dot(n, d)) < Epsilon)
            return Invalid(ppSection, EntityType.Type.Point, PointLineParallelToPlaneError);
        return Add(ppSection, EntityType.Type.Point, Sum(o, d, Dot(Sum(q, o, -1.0), n) / Dot(n, d)), null);
    }

    /// <summary>The line where two planes meet.</summary>
    public static int BuildLinePlaneIntersection(void* ppSection, uint pFirst, uint pSecond)
    {
        double[] o1, n1, o2, n2;
        if (!AxisOf(ppSection, pFirst, EntityType.Type.Plane, out o1, out n1) || !AxisOf(ppSection, pSecond, EntityType.Type.Plane, out o2, out n2))
            return Invalid(ppSection, EntityType.Type.Line, LinePlaneParallelError);
        double[] d = Cross(n1, n2);
        double lSquare = Dot(d, d);
        if (lSquare < Epsilon)
            return Invalid(ppSection, EntityType.Type.Line, LinePlaneParallelError);
        double[] lpPoint = Scale(Sum(Scale(Cross(n2, d), Dot(n1, o1)), Scale(Cross(d, n1), Dot(n2, o2))), 1.0 / lSquare);
        return Add(ppSection, EntityType.Type.Line, lpPoint, Unit(d));
    }

    /// <summary>The line through a point along a plane's normal.</summary>
    public static int BuildLinePlanePoint(void* ppSection, uint pPlane, uint pPoint)
    {
        double[] o, n, p = PointOf(ppSection, pPoint);
        if (p == null || !AxisOf(ppSection, pPlane, EntityType.Type.Plane, out o, out n))
            return Invalid(ppSection, EntityType.Type.Line, LinePlaneParallelError);
        return Add(ppSection, EntityType.Type.Line, p, n);
    }

    /// <summary>A line projected on a plane.</summary>
    public static int BuildLineProjection(void* ppSection, uint pLine, uint pPlane)
    {
        double[] o, d, q, n;
        if (!AxisOf(ppSection, pLine, EntityType.Type.Line, out o, out d) || !AxisOf(ppSection, pPlane, EntityType.Type.Plane, out q, out n))
            return Invalid(ppSection, EntityType.Type.Line, LineLinePerpendicularToPlaneError);
        double[] lpDirection = Unit(Sum(d, n, -Dot(d, n)));
        if (lpDirection == null)
            return Invalid(ppSection, EntityType.Type.Line, LineLinePerpendicularToPlaneError);
        return Add(ppSection, EntityType.Type.Line, Sum(o, n, -Dot(Sum(o, q, -1.0), n)), lpDirection);
    }

    /// <summary>A plane parallel to another at that offset along its normal.</summary>
    public static int BuildPlaneOffset(void* ppSection, uint pPlane, double pOffset)
    {
        double[] o, n;
        if (!AxisOf(ppSection, pPlane, EntityType.Type.Plane, out o, out n))
            return Invalid(ppSection, EntityType.Type.Plane, PointPlaneParallelError);
        return Add(ppSection, EntityType.Type.Plane, Sum(o, n, pOffset), n);
    }

    /// <summary>A plane parallel to another through a point.</summary>
    public static int BuildPlaneThroughPoint(void* ppSection, uint pPlane, uint pPoint)
    {
        double[] o, n, p = PointOf(ppSection, pPoint);
        if (p == null || !AxisOf(ppSection, pPlane, EntityType.Type.Plane, out o, out n))
            return Invalid(ppSection, EntityType.Type.Plane, PointPlaneParallelError);
        return Add(ppSection, EntityType.Type.Plane, p, n);
    }

    /// <summary>The distance from a point to a point, a line or a plane (its end is the nearest point there).</summary>
    public static int BuildDistance(void* ppSection, uint pPoint, uint pSecond)
    {
        double[] p = PointOf(ppSection, pPoint), q = PointOf(ppSection, pSecond), o, d;
        if (p != null && q == null && AxisOf(ppSection, pSecond, EntityType.Type.Line, out o, out d))
            q = Sum(o, d, Dot(Sum(p, o, -1.0), d));
        else if (p != null && q == null && AxisOf(ppSection, pSecond, EntityType.Type.Plane, out o, out d))
            q = Sum(p, d, -Dot(Sum(p, o, -1.0), d));
        if (p == null || q == null)
            return Invalid(ppSection, EntityType.Type.Distance, PointPlaneParallelError);
        Vx.clEntity2.EntityBase.State lpDistance = New(EntityType.Type.Distance, p, Unit(Sum(q, p, -1.0)));
        lpDistance.mpPoints.Add(q);
        lpDistance.mValue = Length(Sum(q, p, -1.0));
        return Add(ppSection, lpDistance);
    }

    #endregion
}

public static unsafe partial class EntityKernel
{
    #region Reference frames

    /// <summary>
    /// A frame whose axis pFirstAxis (0..5: X, -X, Y, -Y, Z, -Z) is ppFirst and whose axis
    /// pSecondAxis is ppSecond made square to it; the third completes a right-handed frame.
    /// Null when the two are parallel.
    /// </summary>
    public static double[] Frame(double[] ppFirst, int pFirstAxis, double[] ppSecond, int pSecondAxis)
    {
        double[] lpSecond = Unit(Sum(ppSecond, ppFirst, -Dot(ppSecond, ppFirst)));
        int i = pFirstAxis / 2, j = pSecondAxis / 2, k = 3 - i - j;
        if (lpSecond == null || i == j)
            return null;
        double[][] lpAxes = new double[3][];
        lpAxes[i] = Scale(ppFirst, pFirstAxis % 2 == 0 ? 1.0 : -1.0);
        lpAxes[j] = Scale(lpSecond, pSecondAxis % 2 == 0 ? 1.0 : -1.0);
        lpAxes[k] = (j == (i + 1) % 3) ? Cross(lpAxes[i], lpAxes[j]) : Cross(lpAxes[j], lpAxes[i]);
        double[] lpFrame = new double[9];
        for (int m = 0; m < 3; m++)
            Array.Copy(lpAxes[m], 0, lpFrame, 3 * m, 3);
        return lpFrame;
    }

    /// <summary>The origin that gives, along each axis of the frame, ppPoints[m] the coordinate ppNominals[m].</summary>
    public static double[] Origin(double[] ppFrame, double[][] ppPoints, double[] ppNominals)
    {
        double[] lpOrigin = new double[3];
        for (int m = 0; m < 3; m++)
            lpOrigin = Sum(lpOrigin, Axis(ppFrame, m), Dot(ppPoints[m], Axis(ppFrame, m)) - ppNominals[m]);
        return lpOrigin;
    }

    public static int AddReference(void* ppSection, double[] ppOrigin, double[] ppFrame)
    {
        Vx.clEntity2.EntityBase.State lpReference = New(EntityType.Type.Reference, ppOrigin, ppFrame);
        lpReference.mReferenceType = ReferenceType.ControlReference;
        return Add(ppSection, lpReference);
    }

    /// <summary>
    /// A reference from a plane (its normal is axis pPlaneAxis), a line (its direction, square to
    /// the plane, is axis pLineAxis) and a point. With a fixed origin the point has the coordinates
    /// ppNominals (X, Y, Z); with a projected origin the plane, the line and the point have the
    /// coordinates ppNominals[0..2] along their own axes.
    /// </summary>
    public static int BuildReferencePLP(void* ppSection, uint pPlane, int pPlaneAxis, uint pLine, int pLineAxis, uint pPoint, bool pProjectedOrigin, double[] ppNominals)
    {
        double[] q, n, o, d, p = PointOf(ppSection, pPoint);
        if (p == null || !AxisOf(ppSection, pPlane, EntityType.Type.Plane, out q, out n) || !AxisOf(ppSection, pLine, EntityType.Type.Line, out o, out d))
            return Invalid(ppSection, EntityType.Type.Reference, ReferenceLinePerpendicularToPlaneError);
        double[] lpFrame = Frame(n, pPlaneAxis, d, pLineAxis);
        if (lpFrame == null)
            return Invalid(ppSection, EntityType.Type.Reference, ReferenceLinePerpendicularToPlaneError);
        if (!pProjectedOrigin)
            return AddReference(ppSection, Origin(lpFrame, new[] { p, p, p }, ppNominals), lpFrame);
        int i = pPlaneAxis / 2, j = pLineAxis / 2, k = 3 - i - j;
        double[][] lpPoints = new double[3][];
        double[] lpNominals = new double[3];
        lpPoints[i] = q; lpNominals[i] = ppNominals[0];
        lpPoints[j] = o; lpNominals[j] = ppNominals[1];
        lpPoints[k] = p; lpNominals[k] = ppNominals[2];
        return AddReference(ppSection, Origin(lpFrame, lpPoints, lpNominals), lpFrame);
    }

    /// <summary>
    /// A reference placing the nominal points best on the measured ones (least squares); prErrors
    /// gets per point the distance left and its X, Y, Z parts in the frame.
    /// </summary>
    public static int BuildReferenceFromPoints(void* ppSection, List<double[]> ppMeasured, List<double[]> ppNominal, out float[,] prErrors)
    {
        int lCount = ppMeasured.Count;
        prErrors = new float[lCount, 4];
        double[] lpMeasuredCenter = Centroid(ppMeasured), lpNominalCenter = Centroid(ppNominal);
        double[,] s = new double[3, 3];
        for (int m = 0; m < lCount; m++)
            for (int r = 0; r < 3; r++)
                for (int c = 0; c < 3; c++)
                    s[r, c] += (ppNominal[m][r] - lpNominalCenter[r]) * (ppMeasured[m][c] - lpMeasuredCenter[c]);
        // Horn: the rotation is the unit quaternion of the largest eigenvalue of this matrix.
        double[,] h =
        {
            { s[0, 0] + s[1, 1] + s[2, 2], s[1, 2] - s[2, 1], s[2, 0] - s[0, 2], s[0, 1] - s[1, 0] },
            { s[1, 2] - s[2, 1], s[0, 0] - s[1, 1] - s[2, 2], s[0, 1] + s[1, 0], s[2, 0] + s[0, 2] },
            { s[2, 0] - s[0, 2], s[0, 1] + s[1, 0], s[1, 1] - s[0, 0] - s[2, 2], s[1, 2] + s[2, 1] },
            { s[0, 1] - s[1, 0], s[2, 0] + s[0, 2], s[1, 2] + s[2, 1], s[2, 2] - s[0, 0] - s[1, 1] }
        };
        double[] lpValues;
        double[,] lpVectors;
        Eigen(h, out lpValues, out lpVectors);
        double[] lpSpread;
        double[,] lpUnused;
        Eigen(Covariance(ppNominal), out lpSpread, out lpUnused);
        if (lCount < 3 || lpSpread[1] < Epsilon)
            return Invalid(ppSection, EntityType.Type.Reference, PlaneSelectionIsNotPlanar);
        int lLargest = lpValues[0] >= lpValues[1] && lpValues[0] >= lpValues[2] && lpValues[0] >= lpValues[3] ? 0 : lpValues[1] >= lpValues[2] && lpValues[1] >= lpValues[3] ? 1 : lpValues[2] >= lpValues[3] ? 2 : 3;
        double w = lpVectors[0, lLargest], x = lpVectors[1, lLargest], y = lpVectors[2, lLargest], z = lpVectors[3, lLargest];
        // The frame's axes are the rotation's columns.
        double[] lpFrame =
        {
            w * w + x * x - y * y - z * z, 2 * (x * y + w * z), 2 * (x * z - w * y),
            2 * (x * y - w * z), w * w - x * x + y * y - z * z, 2 * (y * z + w * x),
            2 * (x * z + w * y), 2 * (y * z - w * x), w * w - x * x - y * y + z * z
        };
        double[] lpOrigin = lpMeasuredCenter;
        for (int m = 0; m < 3; m++)
            lpOrigin = Sum(lpOrigin, Axis(lpFrame, m), -lpNominalCenter[m]);
        for (int m = 0; m < lCount; m++)
        {
            double[] lpLocal = Sum(ppMeasured[m], lpOrigin, -1.0);
            double lTotal = 0.0;
            for (int a = 0; a < 3; a++)
            {
                prErrors[m, a + 1] = (float)(Dot(lpLocal, Axis(lpFrame, a)) - ppNominal[m][a]);
                lTotal += prErrors[m, a + 1] * prErrors[m, a + 1];
            }
            prErrors[m, 0] = (float)Math.Sqrt(lTotal);
        }
        int lIndex = AddReference(ppSection, lpOrigin, lpFrame);
        foreach (double[] lpPoint in ppMeasured)
            Entity(ppSection, (uint)lIndex).mpPoints.Add(lpPoint);
        return lIndex;
    }

    /// <summary>A copy of a reference (or a frame at a feature, along the section's axes), kept with its source.</summary>
    public static int BuildReferenceCopy(void* ppSection, double[] ppOrigin, double[] ppFrame)
    {
        int lIndex = AddReference(ppSection, ppOrigin, ppFrame);
        Vx.clEntity2.EntityBase.State lpCopy = Entity(ppSection, (uint)lIndex);
        lpCopy.mpSourceOrigin = (double[])ppOrigin.Clone();
        lpCopy.mpSourceFrame = (double[])ppFrame.Clone();
        return lIndex;
    }

    /// <summary>Moves a copied reference from its source: offsets along and rotations (degrees, X then Y then Z) about the source's axes.</summary>
    public static void TransformReference(void* ppSection, int pIndex, double[] ppOffsets, double[] ppRotations)
    {
        Vx.clEntity2.EntityBase.State lpCopy = Entity(ppSection, (uint)pIndex);
        double ax = ppRotations[0] * Math.PI / 180.0, ay = ppRotations[1] * Math.PI / 180.0, az = ppRotations[2] * Math.PI / 180.0;
        double cx = Math.Cos(ax), sx = Math.Sin(ax), cy = Math.Cos(ay), sy = Math.Sin(ay), cz = Math.Cos(az), sz = Math.Sin(az);
        // Columns of Rz * Ry * Rx, in the source's frame.
        double[][] lpColumns =
        {
            new[] { cz * cy, sz * cy, -sy },
            new[] { cz * sy * sx - sz * cx, sz * sy * sx + cz * cx, cy * sx },
            new[] { cz * sy * cx + sz * sx, sz * sy * cx - cz * sx, cy * cx }
        };
        double[] lpOrigin = lpCopy.mpSourceOrigin;
        for (int m = 0; m < 3; m++)
        {
            lpOrigin = Sum(lpOrigin, Axis(lpCopy.mpSourceFrame, m), ppOffsets[m]);
            double[] lpAxis = new double[3];
            for (int c = 0; c < 3; c++)
                lpAxis = Sum(lpAxis, Axis(lpCopy.mpSourceFrame, c), lpColumns[m][c]);
            Array.Copy(lpAxis, 0, lpCopy.mpAxes, 3 * m, 3);
        }
        Array.Copy(lpOrigin, lpCopy.mpPosition, 3);
    }

    /// <summary>Turns a reference half a turn so that one axis points the other way (X about Z, Y about X, Z about Y).</summary>
    public static void FlipAxis(void* ppSection, int pIndex, int pAxis)
    {
        Vx.clEntity2.EntityBase.State lpReference = Entity(ppSection, (uint)pIndex);
        if (lpReference == null)
            return;
        int lOther = pAxis == 0 ? 1 : pAxis == 1 ? 2 : 0;
        for (int c = 0; c < 3; c++)
        {
            lpReference.mpAxes[3 * pAxis + c] = -lpReference.mpAxes[3 * pAxis + c];
            lpReference.mpAxes[3 * lOther + c] = -lpReference.mpAxes[3 * lOther + c];
        }
    }

    #endregion

    #region Fits

    public static double[] Centroid(List<double[]> ppPoints)
    {
        double[] lpCenter = new double[3];
        foreach (double[] lpPoint in ppPoints)
            lpCenter = Sum(lpCenter, lpPoint, 1.0 / ppPoints.Count);
        return lpCenter;
    }

    public static double[,] Covariance(List<double[]> ppPoints)
    {
        double[] c = Centroid(ppPoints);
        double[,] lpCovariance = new double[3, 3];
        foreach (double[] p in ppPoints)
            for (int r = 0; r < 3; r++)
                for (int k = 0; k < 3; k++)
                    lpCovariance[r, k] += (p[r] - c[r]) * (p[k] - c[k]);
        return lpCovariance;
    }

    /// <summary>Eigenvalues (decreasing) and eigenvectors (columns) of a symmetric matrix (Jacobi).</summary>
    public static void Eigen(double[,] ppMatrix, out double[] prValues, out double[,] prVectors)
    {
        int n = ppMatrix.GetLength(0);
        double[,] a = (double[,])ppMatrix.Clone(), v = new double[n, n];
        for (int i = 0; i < n; i++)
            v[i, i] = 1.0;
        for (int lSweep = 0; lSweep < 50; lSweep++)
            for (int p = 0; p < n - 1; p++)
                for (int q = p + 1; q < n; q++)
                {
                    if (Math.Abs(a[p, q]) < 1e-15)
                        continue;
                    double theta = (a[q, q] - a[p, p]) / (2 * a[p, q]);
                    double t = Math.Sign(theta == 0 ? 1 : theta) / (Math.Abs(theta) + Math.Sqrt(theta * theta + 1));
                    double c = 1 / Math.Sqrt(t * t + 1), s = t * c;
                    for (int k = 0; k < n; k++)
                    {
                        double akp = a[k, p], akq = a[k, q];
                        a[k, p] = c * akp - s * akq; a[k, q] = s * akp + c * akq;
                    }
                    for (int k = 0; k < n; k++)
                    {
                        double apk = a[p, k], aqk = a[q, k];
                        a[p, k] = c * apk - s * aqk; a[q, k] = s * apk + c * aqk;
                    }
                    for (int k = 0; k < n; k++)
                    {
                        double vkp = v[k, p], vkq = v[k, q];
                        v[k, p] = c * vkp - s * vkq; v[k, q] = s * vkp + c * vkq;
                    }
                }
        int[] lpOrder = new int[n];
        for (int i = 0; i < n; i++)
            lpOrder[i] = i;
        Array.Sort(lpOrder, (l, r) => a[r, r].CompareTo(a[l, l]));
        prValues = new double[n];
        prVectors = new double[n, n];
        for (int i = 0; i < n; i++)
        {
            prValues[i] = a[lpOrder[i], lpOrder[i]];
            for (int k = 0; k < n; k++)
                prVectors[k, i] = v[k, lpOrder[i]];
        }
    }

    /// <summary>Solves a small linear system (Gauss with pivoting); null when it is singular.</summary>
    public static double[] Solve(double[,] ppMatrix, double[] ppRight)
    {
        int n = ppRight.Length;
        double[,] a = (double[,])ppMatrix.Clone();
        double[] b = (double[])ppRight.Clone();
        for (int c = 0; c < n; c++)
        {
            int lPivot = c;
            for (int r = c + 1; r < n; r++)
                if (Math.Abs(a[r, c]) > Math.Abs(a[lPivot, c]))
                    lPivot = r;
            if (Math.Abs(a[lPivot, c]) < 1e-12)
                return null;
            for (int k = 0; k < n; k++) { double t = a[c, k]; a[c, k] = a[lPivot, k]; a[lPivot, k] = t; }
            { double t = b[c]; b[c] = b[lPivot]; b[lPivot] = t; }
            for (int r = 0; r < n; r++)
            {
                if (r == c)
                    continue;
                double f = a[r, c] / a[c, c];
                for (int k = c; k < n; k++)
                    a[r, k] -= f * a[c, k];
                b[r] -= f * b[c];
            }
        }
        for (int c = 0; c < n; c++)
            b[c] /= a[c, c];
        return b;
    }

    private static double[] Column(double[,] ppVectors, int pColumn)
    {
        return new[] { ppVectors[0, pColumn], ppVectors[1, pColumn], ppVectors[2, pColumn] };
    }

    /// <summary>Centre and radius of the circle nearest the points in the plane through ppCenter square to ppNormal; null when they are on a line.</summary>
    private static double[] Circle(List<double[]> ppPoints, double[] ppCenter, double[] ppNormal)
    {
        double[] u = Unit(Cross(ppNormal, Math.Abs(ppNormal[0]) < 0.9 ? new[] { 1.0, 0, 0 } : new[] { 0, 1.0, 0 })), v = Cross(ppNormal, u);
        double[,] m = new double[3, 3];
        double[] r = new double[3];
        foreach (double[] p in ppPoints)
        {
            double[] lpLocal = Sum(p, ppCenter, -1.0);
            double[] e = { Dot(lpLocal, u), Dot(lpLocal, v), 1.0 };
            double f = -(e[0] * e[0] + e[1] * e[1]);
            for (int i = 0; i < 3; i++)
            {
                r[i] += e[i] * f;
                for (int k = 0; k < 3; k++)
                    m[i, k] += e[i] * e[k];
            }
        }
        double[] s = Solve(m, r);
        if (s == null)
            return null;
        double[] lpCenter = Sum(Sum(ppCenter, u, -s[0] / 2), v, -s[1] / 2);
        return new[] { lpCenter[0], lpCenter[1], lpCenter[2], Math.Sqrt(Math.Max(0.0, (s[0] * s[0] + s[1] * s[1]) / 4 - s[2])) };
    }

    /// <summary>
    /// The entity of that kind nearest the points (Primitive: a polyline through them). With
    /// pMaximumDistance above 0, points farther than that from the first fit are left out of a
    /// second one. ppConstrainingPlane, when given, holds a circle in that plane.
    /// </summary>
    public static int BuildFit(void* ppSection, EntityType.Type pType, List<double[]> ppPoints, double pMaximumDistance, double[] ppConstrainingPlane)
    {
        Vx.clEntity2.EntityBase.State lpEntity = Fit(pType, ppPoints, ppConstrainingPlane);
        if (lpEntity != null && pMaximumDistance > 0)
        {
            List<double[]> lpKept = ppPoints.FindAll(p => Math.Abs(Deviation(lpEntity, p)) <= pMaximumDistance);
            lpEntity = lpKept.Count == 0 ? null : Fit(pType, lpKept, ppConstrainingPlane);
            if (lpEntity == null)
                return Invalid(ppSection, pType, FilterAllPoints);
        }
        if (lpEntity == null)
            return Invalid(ppSection, pType, pType == EntityType.Type.Plane ? PlaneSelectionIsNotPlanar : pType == EntityType.Type.Line ? LineSelectionIsNotLinear
                : pType == EntityType.Type.Sphere ? SphereSelectionIsNotSpherical : pType == EntityType.Type.Cylinder ? CylinderSelectionIsNotCylindrical : CircleSelectionIsNotCircular);
        lpEntity.mNeedColorMap = pType != EntityType.Type.Point && pType != EntityType.Type.Primitive;
        return Add(ppSection, lpEntity);
    }

    private static Vx.clEntity2.EntityBase.State Fit(EntityType.Type pType, List<double[]> ppPoints, double[] ppConstrainingPlane)
    {
        int lCount = ppPoints.Count;
        double[] c = lCount == 0 ? null : Centroid(ppPoints), lpValues, lpCircle = null;
        double[,] lpVectors;
        Eigen(lCount == 0 ? new double[3, 3] : Covariance(ppPoints), out lpValues, out lpVectors);
        Vx.clEntity2.EntityBase.State lpEntity = null;
        switch (pType)
        {
            case EntityType.Type.Point:
                lpEntity = lCount < 1 ? null : New(pType, c, null);
                break;
            case EntityType.Type.Primitive:
                lpEntity = lCount < 2 ? null : New(pType, ppPoints[0], null);
                break;
            case EntityType.Type.Line:
                lpEntity = lCount < 2 || lpValues[0] < Epsilon ? null : New(pType, c, Column(lpVectors, 0));
                break;
            case EntityType.Type.Plane:
                lpEntity = lCount < 3 || lpValues[1] < Epsilon ? null : New(pType, c, Column(lpVectors, 2));
                break;
            case EntityType.Type.Circle:
                double[] lpNormal = ppConstrainingPlane != null ? Axis(ppConstrainingPlane, 1) : Column(lpVectors, 2);
                double[] lpCenter = ppConstrainingPlane != null ? Sum(c, lpNormal, -Dot(Sum(c, ppConstrainingPlane, -1.0), lpNormal)) : c;
                lpCircle = lCount < 3 || lpValues[1] < Epsilon ? null : Circle(ppPoints, lpCenter, lpNormal);
                lpEntity = lpCircle == null ? null : New(pType, lpCircle, lpNormal);
                break;
            case EntityType.Type.Cylinder:
                // The axis is the principal direction around which the points lie best on a circle.
                double lBest = double.MaxValue;
                for (int k = 0; k < 3 && lCount >= 4 && lpValues[1] >= Epsilon; k++)
                {
                    double[] lpFit = Circle(ppPoints, c, Column(lpVectors, k));
                    Vx.clEntity2.EntityBase.State lpTry = lpFit == null ? null : New(pType, lpFit, Column(lpVectors, k));
                    if (lpTry == null)
                        continue;
                    lpTry.mValue = lpFit[3];
                    double lResidual = 0;
                    foreach (double[] p in ppPoints)
                        lResidual += Deviation(lpTry, p) * Deviation(lpTry, p);
                    if (lResidual < lBest)
                    {
                        lBest = lResidual;
                        lpCircle = lpFit;
                        lpEntity = lpTry;
                    }
                }
                break;
            case EntityType.Type.Sphere:
                double[,] m = new double[4, 4];
                double[] r = new double[4];
                foreach (double[] p in ppPoints)
                {
                    double[] e = { p[0], p[1], p[2], 1.0 };
                    for (int i = 0; i < 4; i++)
                    {
                        r[i] -= e[i] * Dot(p, p);
                        for (int k = 0; k < 4; k++)
                            m[i, k] += e[i] * e[k];
                    }
                }
                double[] s = lCount < 4 ? null : Solve(m, r);
                lpCircle = s == null ? null : new[] { -s[0] / 2, -s[1] / 2, -s[2] / 2, 0 };
                if (lpCircle != null)
                    lpCircle[3] = Math.Sqrt(Math.Max(0.0, Dot(lpCircle, lpCircle) - s[3]));
                lpEntity = lpCircle == null ? null : New(pType, lpCircle, null);
                break;
        }
        if (lpEntity == null)
            return null;
        if (pType == EntityType.Type.Circle || pType == EntityType.Type.Cylinder || pType == EntityType.Type.Sphere)
            lpEntity.mValue = lpCircle[3];
        foreach (double[] p in ppPoints)
            lpEntity.mpPoints.Add(p);
        return lpEntity;
    }

    /// <summary>How far a point is from the entity (signed for a plane).</summary>
    public static double Deviation(Vx.clEntity2.EntityBase.State ppEntity, double[] p)
    {
        double[] d = Sum(p, ppEntity.mpPosition, -1.0), a = Axis(ppEntity.mpAxes, 0);
        switch (ppEntity.mType)
        {
            case EntityType.Type.Plane: return Dot(d, a);
            case EntityType.Type.Line: return Length(Sum(d, a, -Dot(d, a)));
            case EntityType.Type.Sphere: return Length(d) - ppEntity.mValue;
            case EntityType.Type.Cylinder: return Length(Sum(d, a, -Dot(d, a))) - ppEntity.mValue;
            case EntityType.Type.Circle: return Length(Sum(d, Unit(Sum(d, a, -Dot(d, a))) ?? new double[3], -ppEntity.mValue));
            default: return Length(d);
        }
    }

    #endregion
}

namespace Vx.clEntity2
{
    public unsafe partial struct EntityBase
    {
        public unsafe partial class State
        {
            /// <summary>A copied reference's source frame (origin, X, Y, Z).</summary>
            public double[] mpSourceOrigin;
            public double[] mpSourceFrame;
        }
    }
}

namespace Vx.clEntity2
{
    public unsafe partial struct EntityBase
    {
        public unsafe partial class State
        {
            /// <summary>How the entity is drawn: length, height, width (mm) and rotation (degrees).</summary>
            public double[] mpDisplaySize = new double[4];
        }
    }
}

public static unsafe partial class EntityKernel
{
    /// <summary>Turns an entity's direction (line, circle, cylinder) or normal (plane) the other way.</summary>
    public static void Flip(void* ppSection, int pIndex)
    {
        Vx.clEntity2.EntityBase.State lpEntity = Entity(ppSection, (uint)pIndex);
        for (int i = 0; i < 3; i++)
        {
            lpEntity.mpAxes[i] = -lpEntity.mpAxes[i];
            if (lpEntity.mType != EntityType.Type.Point)
                lpEntity.mpVector[i] = -lpEntity.mpVector[i];
        }
    }
}

public static unsafe partial class EntityKernel
{
    /// <summary>The centres of the positioning features selected in the section (normal ones, then coded ones).</summary>
    public static List<double[]> SelectedFeatures(void* ppSection)
    {
        ScanSection.State lpSection = Section(ppSection);
        List<double[]> lpPoints = new List<double[]>();
        foreach (bool lCoded in new[] { false, true })
        {
            List<float[]> lpFeatures = lCoded ? lpSection.mpCodedFeatures : lpSection.mpFeatures;
            List<bool> lpSelected = lpSection.Selection(lCoded);
            for (int i = 0; i < lpFeatures.Count; i++)
                if (lpSelected[i])
                    lpPoints.Add(new double[] { lpFeatures[i][0], lpFeatures[i][1], lpFeatures[i][2] });
        }
        return lpPoints;
    }

    /// <summary>The corners (three a facet) of the facets selected alone in the section.</summary>
    public static List<double[]> SelectedTriangles(void* ppSection)
    {
        ScanSection.State lpSection = Section(ppSection);
        List<bool> lpSelected = lpSection.Flags(lpSection.mpTriangleOnlySelected);
        List<double[]> lpCorners = new List<double[]>();
        for (int i = 0; i < lpSection.mpFacets.Count; i++)
            if (lpSelected[i])
                for (int k = 0; k < 3; k++)
                    lpCorners.Add(new double[] { lpSection.mpFacets[i][3 * k], lpSection.mpFacets[i][3 * k + 1], lpSection.mpFacets[i][3 * k + 2] });
        return lpCorners;
    }

    /// <summary>The edges that border the facets (corners three a facet), chained into polylines.</summary>
    public static List<List<double[]>> BoundaryLoops(List<double[]> ppCorners)
    {
        Func<double[], string> Key = p => string.Format("{0:F6};{1:F6};{2:F6}", p[0], p[1], p[2]);
        Dictionary<string, int> lpUses = new Dictionary<string, int>();
        List<double[][]> lpEdges = new List<double[][]>();
        for (int i = 0; i + 2 < ppCorners.Count; i += 3)
            for (int k = 0; k < 3; k++)
            {
                double[] a = ppCorners[i + k], b = ppCorners[i + (k + 1) % 3];
                string lKey = string.CompareOrdinal(Key(a), Key(b)) < 0 ? Key(a) + "|" + Key(b) : Key(b) + "|" + Key(a);
                lpUses[lKey] = lpUses.ContainsKey(lKey) ? lpUses[lKey] + 1 : 1;
                lpEdges.Add(new[] { a, b });
            }
        Dictionary<string, double[]> lpNext = new Dictionary<string, double[]>();
        foreach (double[][] lpEdge in lpEdges)
        {
            string a = Key(lpEdge[0]), b = Key(lpEdge[1]);
            if (lpUses[string.CompareOrdinal(a, b) < 0 ? a + "|" + b : b + "|" + a] == 1)
                lpNext[a] = lpEdge[1];
        }
        List<List<double[]>> lpLoops = new List<List<double[]>>();
        while (lpNext.Count > 0)
        {
            List<double[]> lpLoop = new List<double[]>();
            string lKey = null;
            foreach (string lFirst in lpNext.Keys) { lKey = lFirst; break; }
            while (lpNext.ContainsKey(lKey))
            {
                double[] lpPoint = lpNext[lKey];
                lpNext.Remove(lKey);
                lpLoop.Add(lpPoint);
                lKey = Key(lpPoint);
            }
            lpLoops.Add(lpLoop);
        }
        return lpLoops;
    }

    /// <summary>Polylines, seen as the native array (its count at byte 28 too).</summary>
    public static VXPOLYLINE* NewPolylineArray(List<List<double[]>> ppPolylines)
    {
        VXPOLYLINE* lpArray = Native.New<VXPOLYLINE>(ppPolylines);
        lpArray->mCount = (uint)ppPolylines.Count;
        return lpArray;
    }

    public static List<double[]> Polyline(void* ppArray, uint pIndex)
    {
        return Native.Of<List<List<double[]>>>(ppArray)[(int)pIndex];
    }
}

public unsafe partial struct CircleFittingPointData
{
    public static CircleFittingPointData* New(List<double[]> ppPoints)
    {
        PointList lpPoints = new PointList();
        foreach (double[] lpPoint in ppPoints)
            lpPoints.Add(lpPoint);
        return Native.New<CircleFittingPointData>(lpPoints);
    }
}

public static unsafe partial class EntityKernel
{
    /// <summary>A plane entity as a point of it and its unit normal (6 values); null for another kind.</summary>
    public static double[] PlaneOf(void* ppSection, uint pIndex)
    {
        double[] o, n;
        if (!AxisOf(ppSection, pIndex, EntityType.Type.Plane, out o, out n))
            return null;
        return new[] { o[0], o[1], o[2], n[0], n[1], n[2] };
    }
}

public static unsafe partial class EntityKernel
{
    /// <summary>An entity fitted to the points but kept out of the section (a constraint of another build); null when none fits.</summary>
    public static Vx.clEntity2.EntityBase* FitApart(EntityType.Type pType, List<double[]> ppPoints)
    {
        Vx.clEntity2.EntityBase.State lpEntity = Fit(pType, ppPoints, null);
        return lpEntity == null ? null : Native.New<Vx.clEntity2.EntityBase>(lpEntity);
    }
}
