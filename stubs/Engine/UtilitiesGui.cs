// Stand-in for the Windows SDK type tagRECT (RECT) that UtilitiesGui.VxGenericToolForm reads from WM_SIZING: a plain fixed-layout value type.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
public partial struct tagRECT
{
    public int left;
    public int top;
    public int right;
    public int bottom;
}
