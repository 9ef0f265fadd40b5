/*
 * Keeps the facets free-form selection menu item in step with the viewer: shown for a facets
 * display in edition or select-triangle-only mode, enabled unless the GUI state is AllDisabled,
 * and checked when FreeForm is the facets selection mode and move-object mode is off.
 */
using UtilitiesGui;
using ConfigurationGui;
using ProcessGui;
using System.Windows;

namespace IxviMex
{
	// Class declaration.
	class FacetsFreeFormSelectionMenuItemUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenuItem;
		// Constructor.
		public FacetsFreeFormSelectionMenuItemUpdate (VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenuItem) : base(ppVxScanForm)
		{
			mpMenuItem = ppMenuItem;
			// Set icon
			mpMenuItem.Image = (System.Drawing.Bitmap) Utilities.GetBitmapFromStringTable ("mpFreeFormSelection16", GetImageManager ());
		}
		// Public methods.
		public override void SetState ()
		{
			// Move-object mode takes priority over the selection mode, so the item is unchecked
			// while it is on even with FreeForm selected. A hidden item is never checked.
			bool visible = mpMenuItem.Available &&
				((GetFacetsSelectionMode () == SelectionMode.FreeForm)) &&
				(!IsFacetsMoveObjectModeEnabled ());

			if (mpMenuItem.Checked != visible) {
				mpMenuItem.Checked = visible;
			}
		}

		public override void SetEnabled ()
		{
			bool enabled = (GetGuiState () != ConfigurationGuiForm.GuiState.AllDisabled);
			if (mpMenuItem.Enabled != enabled) {
				mpMenuItem.Enabled = enabled;
			}
		}

		public override void SetAvailable ()
		{
			bool available = (GetDisplayType () == DisplayType.Facets) &&
				(IsFacetsEditionModeEnabled () || IsFacetsSelectTriangleOnlyModeEnabled ());
			if (mpMenuItem.Available != available) {
				mpMenuItem.Available = available;
			}
		}
	}
}
