/*
 * Viewer command that passes the primary section pointer to BuildEntityCommandBase and holds the
 * BuildEntityBestFitControl it was built with.
 */
namespace BuildEntityGui
{
    using Viewer3d;

    public class BuildEntityBestFitCommand : BuildEntityCommandBase
    {
        private BuildEntityBestFitControl mpControl;

        public unsafe BuildEntityBestFitCommand(void* ppPrimarySection, BuildEntityBestFitControl ppControl) : base(ppPrimarySection)
        {
            mpControl = ppControl;
        }
    }
}
