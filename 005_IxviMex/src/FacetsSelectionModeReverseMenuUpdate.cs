/*
 * Wraps the reverse-selection menu item and makes it enabled and available at construction. This
 * class overrides no update hooks, so nothing here changes the item later.
 */
using System.Windows.Forms;

namespace IxviMex
{
    class FacetsSelectionModeReverseMenuUpdate : ControlUpdateBase
    {
        private ToolStripMenuItem mpMenu;

        public FacetsSelectionModeReverseMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;

            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }
    }
}
