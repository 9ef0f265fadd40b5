/*
 * Drives the facets brush menu item from the viewer state: it is shown only for a facets display
 * in edition or select-triangle-only mode, enabled unless the GUI state is AllDisabled, and
 * checked when any of the three brush sizes is the facets selection mode. The constructor
 * registers one updater per brush size and passes each one this item as its parent.
 */
using UtilitiesGui;
using ConfigurationGui;
using ProcessGui;
using System.Windows;

namespace IxviMex
{
	// Class declaration.
	class FacetsBrushSelectionMenuItemUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenuItem;
		// Constructor.
		public FacetsBrushSelectionMenuItemUpdate (VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenuItem) : base(ppVxScanForm)
		{
			mpMenuItem = ppMenuItem;
			// Set icon
			mpMenuItem.Image = (System.Drawing.Bitmap) Utilities.GetBitmapFromStringTable ("mpBrush16", GetImageManager ());

			// The child updaters override no SetAvailable; each one checks itself only while this
			// parent item is Available.
			AddChild (new FacetsSmallBrushSelectionMenuItemUpdate (ppVxScanForm, GetVxScanViewer ().mpFacetsSmallBrushToolStripMenuItem, mpMenuItem));
			AddChild (new FacetsMediumBrushSelectionMenuItemUpdate (ppVxScanForm, GetVxScanViewer ().mpFacetsMediumBrushToolStripMenuItem, mpMenuItem));
			AddChild (new FacetsLargeBrushSelectionMenuItemUpdate (ppVxScanForm, GetVxScanViewer ().mpFacetsLargeBrushToolStripMenuItem, mpMenuItem));
		}
		// Public methods.
		public override void SetState ()
		{
			// Reads Available as left by the last SetAvailable. For example, mode MedBrush with
			// move-object mode on gives false.
			bool visible = mpMenuItem.Available &&
				((GetFacetsSelectionMode () == SelectionMode.SmallBrush) ||
				 (GetFacetsSelectionMode () == SelectionMode.MedBrush) ||
				 (GetFacetsSelectionMode () == SelectionMode.LargeBrush)) &&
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
