/*
 * Viewer command that hands the primary section pointer to BuildEntityCommandBase and keeps its
 * BuildPoint2LinesControl in mpControl.
 */
namespace BuildEntityGui
{
    using Viewer3d;

    public class BuildPoint2LinesCommand : BuildEntityCommandBase
    {
        private BuildPoint2LinesControl mpControl;

        public unsafe BuildPoint2LinesCommand(void* ppPrimarySection, BuildPoint2LinesControl ppControl) : base(ppPrimarySection)
        {
            mpControl = ppControl;
        }
    }
}
