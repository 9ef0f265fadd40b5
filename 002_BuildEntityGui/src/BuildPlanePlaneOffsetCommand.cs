/*
 * Viewer command that passes the primary section pointer to BuildEntityCommandBase; its control
 * field has type BuildPlanePlaneOffset.
 */
namespace BuildEntityGui
{
    using Viewer3d;

    public class BuildPlanePlaneOffsetCommand : BuildEntityCommandBase
    {
        private BuildPlanePlaneOffset mpControl;

        public unsafe BuildPlanePlaneOffsetCommand(void* ppPrimarySection, BuildPlanePlaneOffset ppControl) : base(ppPrimarySection)
        {
            mpControl = ppControl;
        }
    }
}
