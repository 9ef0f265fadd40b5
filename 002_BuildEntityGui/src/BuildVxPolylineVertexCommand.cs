/*
 * Viewer command created by BuildVxPolylineVertexControl.GetBuildEntityViewer3dCommand, passing
 * its primary section to the base and holding that control.
 */
namespace BuildEntityGui
{
    using Viewer3d;

    public class BuildVxPolylineVertexCommand : BuildEntityCommandBase
    {
        private BuildVxPolylineVertexControl mpControl;

        public unsafe BuildVxPolylineVertexCommand(void* ppPrimarySection, BuildVxPolylineVertexControl ppControl) : base(ppPrimarySection)
        {
            mpControl = ppControl;
        }
    }
}
