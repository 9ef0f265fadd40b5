/*
 * Viewer command that passes the primary section pointer to BuildEntityCommandBase and holds the
 * BuildEntityProbingControl it was built with.
 */
namespace BuildEntityGui
{
    using Viewer3d;

    public class BuildEntityProbingCommand : BuildEntityCommandBase
    {
        private BuildEntityProbingControl mpControl;

        public unsafe BuildEntityProbingCommand(void* ppPrimarySection, BuildEntityProbingControl ppControl) : base(ppPrimarySection)
        {
            mpControl = ppControl;
        }
    }
}
