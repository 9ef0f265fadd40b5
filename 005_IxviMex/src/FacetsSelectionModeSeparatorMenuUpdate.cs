/*
 * Sets the selection-menu separator enabled and available at construction. This class overrides no
 * update hooks, so nothing here changes the separator later.
 */
using System.Windows.Forms;

namespace IxviMex
{
    class FacetsSelectionModeSeparatorMenuUpdate : ControlUpdateBase
    {
        private ToolStripSeparator mpMenu;

        public FacetsSelectionModeSeparatorMenuUpdate(VxScanForm ppVxScanForm, ToolStripSeparator ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;

            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }
    }
}
