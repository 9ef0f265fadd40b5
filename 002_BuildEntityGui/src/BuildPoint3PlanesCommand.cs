/*
 * Viewer command that passes the primary section pointer to BuildEntityCommandBase and holds the
 * BuildPoint3PlanesControl it was built with.
 */
namespace BuildEntityGui
{
    using Viewer3d;

    public class BuildPoint3PlanesCommand : BuildEntityCommandBase
    {
        private BuildPoint3PlanesControl mpControl;

        public unsafe BuildPoint3PlanesCommand(void* ppPrimarySection, BuildPoint3PlanesControl ppControl) : base(ppPrimarySection)
        {
            mpControl = ppControl;
        }
    }
}
