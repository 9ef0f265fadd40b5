/*
 * Drives the parent facets-mode menu item and registers one child updater for each facet edition
 * command: recycle, delete, increase resolution, decrease resolution, protect and unprotect. Each
 * child is bound to its own menu item on the form. The first four children show their items only
 * when protect-facets mode is off, and the protect and unprotect children show theirs only when it
 * is on.
 */
using System.Windows.Forms;
using System.Resources;
using UtilitiesGui;

namespace IxviMex
{
	internal class EditFacetsModeMenuUpdate : ControlUpdateBase
	{
		private ToolStripMenuItem mpMenu;

        public EditFacetsModeMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu) :
			base(ppVxScanForm)
		{
            mpMenu = ppMenu;

			// The parent starts hidden until SetAvailable runs; it never touches Enabled again.
			mpMenu.Enabled = true;
			mpMenu.Available = false;

			// add all the menu updater that corresponds to all the available mode
			AddChild(new EditRecycleFacetsMenuUpdate(ppVxScanForm,
					 ppVxScanForm.mpRecycleFacetsToolStripMenuItem));

			AddChild(new EditDeleteFacetsMenuUpdate(ppVxScanForm,
					 ppVxScanForm.mpDeleteFacetsToolStripMenuItem));

            AddChild(new EditIncreaseResolutionMenuUpdate(ppVxScanForm,
                     ppVxScanForm.mpIncreaseFacetsResolutionToolStripMenuItem));

            AddChild(new EditDecreaseResolutionMenuUpdate(ppVxScanForm,
                     ppVxScanForm.mpDecreaseFacetsResolutionToolStripMenuItem));

            AddChild(new EditProtectFacetsMenuUpdate(ppVxScanForm,
                     ppVxScanForm.mpProtectFacetsToolStripMenuItem));

            AddChild(new EditUnprotectFacetsMenuUpdate(ppVxScanForm,
                     ppVxScanForm.mpUnprotectFacetsToolStripMenuItem));
		}

        public override void SetAvailable()
        {
            // available only when displaying the facets subdivision level while editing or protecting facets
            bool lbAvailable = GetDisplayType() == ConfigurationGui.DisplayType.Facets;

            // Example: with the Facets display and protect mode on but edition mode off, the
            // result is true && (false || true), so the item is shown. With the Features display
            // it stays hidden whatever the modes are.
            lbAvailable = lbAvailable && (IsFacetsEditionModeEnabled() || IsProtectFacetsModeEnabled());

            if (mpMenu.Available != lbAvailable)
            {
                mpMenu.Available = lbAvailable;
            }
        }
	}
}
