/*
 * Keeps the facets rectangle selection menu item in step with the viewer: shown for a facets
 * display in edition or select-triangle-only mode, enabled unless the GUI state is AllDisabled,
 * and checked when Rectangle is the facets selection mode and move-object mode is off.
 */
using UtilitiesGui;
using ConfigurationGui;
using ProcessGui;
using System.Windows;

namespace IxviMex
{
	// Class declaration.
	class FacetsRectangleSelectionMenuItemUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenuItem;
		// Constructor.
		public FacetsRectangleSelectionMenuItemUpdate (VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenuItem) : base(ppVxScanForm)
		{
			mpMenuItem = ppMenuItem;
			// Set icon
			mpMenuItem.Image = (System.Drawing.Bitmap) Utilities.GetBitmapFromStringTable ("mpRectangleSelection16", GetImageManager ());
		}
		// Public methods.
		public override void SetState ()
		{
			// Move-object mode takes priority, so the item is unchecked while it is on even with
			// Rectangle selected. A hidden item is never checked.
			bool visible = mpMenuItem.Available &&
				((GetFacetsSelectionMode () == SelectionMode.Rectangle)) &&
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
