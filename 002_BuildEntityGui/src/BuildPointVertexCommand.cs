/*
 * Viewer command that hands the primary section pointer to BuildEntityCommandBase and keeps its
 * BuildPointVertexControl in mpControl.
 */
namespace BuildEntityGui
{
    using Viewer3d;

    public class BuildPointVertexCommand : BuildEntityCommandBase
    {
        private BuildPointVertexControl mpControl;

        public unsafe BuildPointVertexCommand(void* ppPrimarySection, BuildPointVertexControl ppControl) : base(ppPrimarySection)
        {
            mpControl = ppControl;
        }
    }
}
