// Stand-in for the engine types that PositioningHandyScanGui sees under the short native names j, k and y (compiled into this part only: other parts use the same short names for other things).
using System;

/// <summary>A positioning model seen through its features (the native object of PositioningModel; Viewer3d reads it as a Set3d).</summary>
public unsafe partial struct j
{
    public IntPtr mHandle;
}

/// <summary>An Aicon features model (Viewer3d draws it as an aw).</summary>
public unsafe partial struct k
{
    public IntPtr mHandle;
}

/// <summary>The sensor's travel (the native object of Vector&lt;slamBase.SensorTravel3d&lt;double&gt;&gt;; Viewer3d reads it as Curves3d).</summary>
public unsafe partial struct y
{
    public IntPtr mHandle;
}
