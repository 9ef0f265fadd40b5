/*
 * Viewer command that hands the primary section pointer to BuildEntityCommandBase and keeps its
 * BuildDistanceControl in mpControl.
 */
namespace BuildEntityGui
{
    using Viewer3d;

    public class BuildDistanceCommand : BuildEntityCommandBase
    {
        private BuildDistanceControl mpControl;

        public unsafe BuildDistanceCommand(void* ppPrimarySection, BuildDistanceControl ppControl) : base(ppPrimarySection)
        {
            mpControl = ppControl;
        }
    }
}
