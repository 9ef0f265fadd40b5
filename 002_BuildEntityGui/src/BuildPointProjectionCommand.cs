/*
 * Viewer command that passes the primary section pointer to BuildEntityCommandBase and holds the
 * BuildPointProjectionControl it was built with.
 */
namespace BuildEntityGui
{
    using Viewer3d;

    public class BuildPointProjectionCommand : BuildEntityCommandBase
    {
        private BuildPointProjectionControl mpControl;

        public unsafe BuildPointProjectionCommand(void* ppPrimarySection, BuildPointProjectionControl ppControl) : base(ppPrimarySection)
        {
            mpControl = ppControl;
        }
    }
}
