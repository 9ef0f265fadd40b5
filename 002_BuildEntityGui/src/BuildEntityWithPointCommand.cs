/*
 * Viewer command that passes the primary section pointer to BuildEntityCommandBase and holds the
 * BuildEntityWithPointControl it was built with.
 */
namespace BuildEntityGui
{
    using Viewer3d;

    public class BuildEntityWithPointCommand : BuildEntityCommandBase
    {
        private BuildEntityWithPointControl mpControl;

        public unsafe BuildEntityWithPointCommand(void* ppPrimarySection, BuildEntityWithPointControl ppControl) : base(ppPrimarySection)
        {
            mpControl = ppControl;
        }
    }
}
