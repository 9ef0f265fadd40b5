/*
 * Viewer command that passes the primary section pointer to BuildEntityCommandBase and holds the
 * BuildPointFeaturesControl it was built with.
 */
namespace BuildEntityGui
{
    using Viewer3d;

    public class BuildPointFeaturesCommand : BuildEntityCommandBase
    {
        private BuildPointFeaturesControl mpControl;

        public unsafe BuildPointFeaturesCommand(void* ppPrimarySection, BuildPointFeaturesControl ppControl) : base(ppPrimarySection)
        {
            mpControl = ppControl;
        }
    }
}
