/*
 * Viewer command that forwards the primary section pointer to BuildEntityCommandBase and stores
 * the BuildLinePlaneIntersectionControl it was given in mpControl.
 */
namespace BuildEntityGui
{
    using Viewer3d;

    public class BuildLinePlaneIntersectionCommand : BuildEntityCommandBase
    {
        private BuildLinePlaneIntersectionControl mpControl;

        public unsafe BuildLinePlaneIntersectionCommand(void* ppPrimarySection, BuildLinePlaneIntersectionControl ppControl) : base(ppPrimarySection)
        {
            mpControl = ppControl;
        }
    }
}
