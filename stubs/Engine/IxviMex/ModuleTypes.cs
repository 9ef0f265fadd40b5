// Stand-in for the C/C++ runtime and Windows SDK types that IxviMex's module start-up code (Module1) only points at: opaque or handle-sized, never reached at run time.
using System;

public partial struct b
{
    /// <summary>A slot holding one GC handle (the module handle holder).</summary>
    public partial struct i
    {
        public int mHandle;
    }
}

/// <summary>A slot holding one GC handle to the start-up stage message.</summary>
public partial struct d
{
    public int mHandle;
}

/// <summary>A block array whose first field is its heap allocator.</summary>
public partial struct bb
{
    public int mAllocator;
}

public partial struct HINSTANCE__
{
    public int unused;
}

public partial struct _EXCEPTION_POINTERS
{
    public IntPtr ExceptionRecord;
    public IntPtr ContextRecord;
}

namespace stlp_priv
{
    /// <summary>A sorted tree's header (STLport map).</summary>
    public partial struct ai
    {
        public int mKeyCompare;
        public IntPtr mRoot;
    }
}
