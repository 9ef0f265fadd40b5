/*
 * Keeps one select-through menu item in step with both surface and facets displays. Its check
 * comes from the surface or the facets selection depth, depending on the display type. It is
 * enabled unless the GUI state is AllDisabled, and available under the same conditions as either
 * display's selection-shape items.
 */
using UtilitiesGui;
using ConfigurationGui;
using ProcessGui;
using System.Windows;

namespace IxviMex
{
	// Class declaration.
	class SelectThroughMenuItemUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenuItem;
		// Constructor.
		public SelectThroughMenuItemUpdate (VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenuItem) : base(ppVxScanForm)
		{
			mpMenuItem = ppMenuItem;
		}

		public override void SetState ()
		{
			bool visible;
			// check for surfaces
			if (GetDisplayType () == DisplayType.Surface) {
				visible = (GetSurfaceSelectionDepth () == SelectionDepth.Through);
				if (mpMenuItem.Checked != visible) {
					mpMenuItem.Checked = visible;
				}
			} else
				// or check for facets
			if (GetDisplayType () == DisplayType.Facets) {
				visible = (GetFacetsSelectionDepth () == SelectionDepth.Through);
				if (mpMenuItem.Checked != visible) {
					mpMenuItem.Checked = visible;
				}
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
			bool available = (GetDisplayType () == DisplayType.Surface) &&
				(GetSurfaceParameters ().GetFitVolumeMode () == ConfigurationGui.UserParametersBase.FitVolumeMode.FitSelection);

			// Ored in, so either display's condition makes the item available. For example, a
			// facets display in select-triangle-only mode gives true.
			available |= (GetDisplayType () == DisplayType.Facets) &&
				(IsFacetsEditionModeEnabled () || IsFacetsSelectTriangleOnlyModeEnabled ());
			if (mpMenuItem.Available != available) {
				mpMenuItem.Available = available;
			}
		}
	}
}
