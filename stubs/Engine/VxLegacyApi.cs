// Stand-in for the native engine and C++ runtime types that VxLegacyApi's native helpers (Module1) point at: the short compiler-made names, opaque or plain.
using System;

/// <summary>An ARGB colour as four ints (A, R, G, B), as the API hands status colours out.</summary>
public partial struct a
{
    public partial struct aa
    {
        public int A;
        public int R;
        public int G;
        public int B;
    }
}

public partial struct b
{
    /// <summary>A native object holding a GC handle in its first four bytes.</summary>
    public partial struct h { }
}

/// <summary>The C++ module's load message holder (a GC handle in its first four bytes).</summary>
public partial struct c { }

public partial struct p { }
public partial struct az { }
public partial struct bd { }
public partial struct be { }

namespace tvmet
{
    public partial struct n { }
}
