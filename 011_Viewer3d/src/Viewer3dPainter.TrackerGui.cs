// Painter calls that TrackerGui makes: the renderer is a stand-in, so like the calls in Viewer3dPainter.Renderer.cs these draw nothing.
namespace Viewer3d
{
    public partial class Viewer3dPainter
    {
        public unsafe void DrawProbe(float* ppPosition, float* ppDirection, float pRadius) { }
        public void DrawOverlayDistanceMeter(double pCurrentLength, double pTargetLength) { }
    }
}
