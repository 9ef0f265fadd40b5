/*
 * Viewer command that passes the primary section pointer to BuildEntityCommandBase and holds the
 * BuildEntityFeaturesControl it was built with.
 */
namespace BuildEntityGui
{
    using Viewer3d;

    public class BuildEntityFeaturesCommand : BuildEntityCommandBase
    {
        private BuildEntityFeaturesControl mpControl;

        public unsafe BuildEntityFeaturesCommand(void* ppPrimarySection, BuildEntityFeaturesControl ppControl) : base(ppPrimarySection)
        {
            mpControl = ppControl;
        }
    }
}
