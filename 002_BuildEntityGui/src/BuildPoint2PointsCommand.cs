/*
 * Viewer command that passes the primary section pointer to BuildEntityCommandBase and holds the
 * BuildPoint2PointsControl it was built with.
 */
namespace BuildEntityGui
{
    using Viewer3d;

    public class BuildPoint2PointsCommand : BuildEntityCommandBase
    {
        private BuildPoint2PointsControl mpControl;

        public unsafe BuildPoint2PointsCommand(void* ppPrimarySection, BuildPoint2PointsControl ppControl) : base(ppPrimarySection)
        {
            mpControl = ppControl;
        }
    }
}
