/*
 * Declares an empty internal value type whose sequential layout is forced to 16 bytes.
 */
using System.Runtime.InteropServices;

namespace Viewer3d
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct TriangleDepth
    {
    }
}
