/*
 * Keeps the large-brush entry of the facets brush menu in step with the viewer: enabled unless the
 * GUI state is AllDisabled, and checked when LargeBrush is the facets selection mode. It overrides
 * no SetAvailable; instead SetState tests the Available flag of the parent item it is given.
 */
using UtilitiesGui;
using ConfigurationGui;
using ProcessGui;
using System.Windows;

namespace IxviMex
{
	// Class declaration.
	class FacetsLargeBrushSelectionMenuItemUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mpParentMenuItem;
		// Constructor.
		public FacetsLargeBrushSelectionMenuItemUpdate (VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenuItem, System.Windows.Forms.ToolStripMenuItem ppParentMenuItem) : base(ppVxScanForm)
		{
			mpMenuItem = ppMenuItem;
			mpParentMenuItem = ppParentMenuItem;
			// Set icon
			mpMenuItem.Image = (System.Drawing.Bitmap) Utilities.GetBitmapFromStringTable ("mpLargeBrush16", GetImageManager ());
		}
		// Public methods.
		public override void SetState ()
		{
			// Tests the parent's Available rather than its own. For example, a hidden parent with
			// LargeBrush selected leaves this item unchecked.
			bool visible = mpParentMenuItem.Available &&
				((GetFacetsSelectionMode () == SelectionMode.LargeBrush)) &&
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
	}
}
