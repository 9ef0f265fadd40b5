/*
 * Keeps the facets move-object menu item in step with the viewer: shown for a facets display in
 * edition or select-triangle-only mode, enabled unless the GUI state is AllDisabled, and checked
 * while facets move-object mode is on.
 */
using UtilitiesGui;
using ConfigurationGui;
using ProcessGui;
using System.Windows;

namespace IxviMex
{
	// Class declaration.
	class FacetsMoveObjectMenuItemUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenuItem;
		// Constructor.
		public FacetsMoveObjectMenuItemUpdate (VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenuItem) : base(ppVxScanForm)
		{
			mpMenuItem = ppMenuItem;
			// Set icon
			mpMenuItem.Image = (System.Drawing.Bitmap) Utilities.GetBitmapFromStringTable ("mpMoveObject16", GetImageManager ());
		}
		// Public methods.
		public override void SetState ()
		{
			// Mirrors move-object mode, which is the same flag that unchecks the facets
			// selection-shape items.
			bool visible = IsFacetsMoveObjectModeEnabled ();
			// Forced to false while the item is hidden, so an unavailable item never carries a
			// check.
			visible = mpMenuItem.Available && visible;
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
