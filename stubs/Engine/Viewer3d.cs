using System;
public partial struct Scan { public IntPtr Handle; }
public partial struct ScanSection { public IntPtr Handle; }
public partial struct Pose3d { }
public partial struct BoundingBox3d { }
public partial struct Curves3d { public IntPtr Handle; }
public partial struct Curves3dArray { public IntPtr Handle; }
public partial struct ErrorBoundaries { public IntPtr Handle; }
public partial struct IndexArray { public IntPtr Handle; }
public partial struct Octree { public IntPtr Handle; }
public partial struct PointArray { public IntPtr Handle; }
public partial struct Set3d { public IntPtr Handle; }
public partial struct TextureArray { public IntPtr Handle; }
public partial struct TextureProjectionPrimitive { public IntPtr Handle; }
public partial struct TriangleModelHeapAllocator { public IntPtr Handle; }
public partial struct _quick_model { public IntPtr Handle; }
public partial struct _vector_Tvect3_int_4_4_Huge { public IntPtr Handle; }
public partial struct _vector_int_4_4_Huge { public IntPtr Handle; }
public partial struct al { public IntPtr Handle; }
public partial struct aw { public IntPtr Handle; }
public partial struct k { public IntPtr Handle; }
namespace tvmet { public partial struct k { public float _0, _1, _2; } }
