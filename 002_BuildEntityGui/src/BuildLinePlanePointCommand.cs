/*
 * Viewer command that passes the primary section pointer to BuildEntityCommandBase and holds the
 * BuildLinePlanePointControl it was built with.
 */
namespace BuildEntityGui
{
    using Viewer3d;

    public class BuildLinePlanePointCommand : BuildEntityCommandBase
    {
        private BuildLinePlanePointControl mpControl;

        public unsafe BuildLinePlanePointCommand(void* ppPrimarySection, BuildLinePlanePointControl ppControl) : base(ppPrimarySection)
        {
            mpControl = ppControl;
        }
    }
}
