/*
 * Viewer command that forwards the primary section pointer to BuildEntityCommandBase; its stored
 * control has type BuildPointIntersectionPlaneLine, not a Control-suffixed class.
 */
namespace BuildEntityGui
{
    using Viewer3d;

    public class BuildPointIntersectionPlaneLineCommand : BuildEntityCommandBase
    {
        private BuildPointIntersectionPlaneLine mpControl;

        public unsafe BuildPointIntersectionPlaneLineCommand(void* ppPrimarySection, BuildPointIntersectionPlaneLine ppControl) : base(ppPrimarySection)
        {
            mpControl = ppControl;
        }
    }
}
