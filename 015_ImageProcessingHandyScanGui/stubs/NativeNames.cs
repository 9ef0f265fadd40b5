// Stand-in for the short compiler-made native names of this part's own C++ module (aa, ac, ad, ah, n, o, p, s, u-z, namespace b): compiled into ImageProcessingHandyScanGui only, since other parts use the same short names for other things.
using System;

/// <summary>A 2D point of the engine (a laser curve point, a target centre, an edge pixel): image coordinates.</summary>
public partial struct p
{
    public float x;
    public float y;

    public p(float pX, float pY)
    {
        x = pX;
        y = pY;
    }
}

public partial struct aa { }
public partial struct ac { }
public partial struct ad { public int mHandle; }
public partial struct ah { public int mHandle; }
public partial struct n { }
public partial struct o { }
public partial struct s { }
public partial struct u { }
public partial struct v { }
public partial struct w { }
public partial struct x { }
public partial struct y { }
public partial struct z { }

namespace b
{
    public partial struct LanguageSupport { public int mHandle; }

    public partial class ThisModule { }

    public partial class Progress
    {
        public enum State
        {
            NotStarted,
            Started,
            Finished
        }
    }
}

namespace HandyScan { }
namespace stlp_std { }
