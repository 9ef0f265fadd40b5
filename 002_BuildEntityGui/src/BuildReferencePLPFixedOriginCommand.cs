/*
 * Viewer command that forwards the primary section pointer to BuildEntityCommandBase and stores
 * the BuildReferencePLPFixedOriginControl it was given in mpControl.
 */
namespace BuildEntityGui
{
    using Viewer3d;

    public class BuildReferencePLPFixedOriginCommand : BuildEntityCommandBase
    {
        private BuildReferencePLPFixedOriginControl mpControl;

        public unsafe BuildReferencePLPFixedOriginCommand(void* ppPrimarySection, BuildReferencePLPFixedOriginControl ppControl) : base(ppPrimarySection)
        {
            mpControl = ppControl;
        }
    }
}
