/*
 * Viewer command that forwards the primary section pointer to BuildEntityCommandBase and stores
 * the BuildReferencePLPProjectedOriginControl it was given in mpControl.
 */
namespace BuildEntityGui
{
    using Viewer3d;

    public class BuildReferencePLPProjectedOriginCommand : BuildEntityCommandBase
    {
        private BuildReferencePLPProjectedOriginControl mpControl;

        public unsafe BuildReferencePLPProjectedOriginCommand(void* ppPrimarySection, BuildReferencePLPProjectedOriginControl ppControl) : base(ppPrimarySection)
        {
            mpControl = ppControl;
        }
    }
}
