/*
 * Viewer command that forwards the primary section pointer to BuildEntityCommandBase and stores
 * the BuildLineProjectionPlaneControl it was given in mpControl.
 */
namespace BuildEntityGui
{
    using Viewer3d;

    public class BuildLineProjectionPlaneCommand : BuildEntityCommandBase
    {
        private BuildLineProjectionPlaneControl mpControl;

        public unsafe BuildLineProjectionPlaneCommand(void* ppPrimarySection, BuildLineProjectionPlaneControl ppControl) : base(ppPrimarySection)
        {
            mpControl = ppControl;
        }
    }
}
