/*
 * Viewer command that forwards the primary section pointer to BuildEntityCommandBase and stores
 * the BuildReferenceDuplicateReferenceControl it was given in mpControl.
 */
namespace BuildEntityGui
{
    using Viewer3d;

    public class BuildReferenceDuplicateReferenceCommand : BuildEntityCommandBase
    {
        private BuildReferenceDuplicateReferenceControl mpControl;

        public unsafe BuildReferenceDuplicateReferenceCommand(void* ppPrimarySection, BuildReferenceDuplicateReferenceControl ppControl) : base(ppPrimarySection)
        {
            mpControl = ppControl;
        }
    }
}
