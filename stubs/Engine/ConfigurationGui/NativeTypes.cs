// Stand-in for the native engine and C++ runtime types that ConfigurationGui's native helpers (Module1) only point at: the short compiler-made names, the STLport containers and the tvmet vectors, opaque here.
public partial struct b { }
public partial struct ca { }
public partial struct cb { }
public partial struct cd { }
public partial struct ck { }
public partial struct en { }
public partial struct fu { }
public partial struct gq { }
public partial struct gr { }
public partial struct gs { }
public partial struct gt { }
public partial struct gu { }
public partial struct gv { }
public partial struct gw { }
public partial struct gx { }
public partial struct gy { }
public partial struct gz { }
public partial struct hn { }
public partial struct hu { }
public partial struct mb { }
public partial struct ne { }
public partial struct nh { }
public partial struct ob { }
public partial struct oc { }
public partial struct pi { }

/// <summary>The engine's heap allocator: its first field is the heap it allocates from.</summary>
public partial struct HeapAllocator
{
    public int mHeap;
}

namespace tvmet
{
    public partial struct ag { }
    public partial struct bf { }
    public partial struct bg { }
    public partial struct bp { }
    public partial struct bq { }
    public partial struct ce { }
    public partial struct co { }
    public partial struct cr { }
    public partial struct mr { }
    public partial struct oy { }
}

namespace stlp_std
{
    public partial struct __true_type { }
    public partial struct ga { }
    public partial struct gg { }
    public partial struct go { }
    public partial struct ha { }
    public partial struct hd { }
    public partial struct hf { }
}

namespace stlp_priv
{
    public partial struct _Rb_tree_base_iterator { }
    public partial struct _Rb_tree_node_base { }
    public partial struct fs { }
    public partial struct gj { }
    public partial struct gk { }
    public partial struct gl { }
    public partial struct hb { }
    public partial struct hc { }
    public partial struct he { }
    public partial struct hg { }
}
