/*
 * Keeps the surface rectangle selection menu item in step with the viewer: shown only for a
 * surface display whose fit volume mode is FitSelection, enabled unless the GUI state is
 * AllDisabled, and checked when Rectangle is the surface selection mode and move-object mode is
 * off.
 */
using UtilitiesGui;
using ConfigurationGui;
using ProcessGui;
using System.Windows;

namespace IxviMex
{
	// Class declaration.
	class SurfaceRectangleSelectionMenuItemUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenuItem;
		// Constructor.
		public SurfaceRectangleSelectionMenuItemUpdate (VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenuItem) : base(ppVxScanForm)
		{
			mpMenuItem = ppMenuItem;
			// Set icon
			mpMenuItem.Image = (System.Drawing.Bitmap) Utilities.GetBitmapFromStringTable ("mpRectangleSelection16", GetImageManager ());
		}
		// Public methods.
		public override void SetState ()
		{
			// Surface move-object mode takes priority, so the item is unchecked while it is on
			// even with Rectangle selected. A hidden item is never checked.
			bool visible = mpMenuItem.Available &&
				((GetSurfaceSelectionMode () == SelectionMode.Rectangle)) &&
				(!IsSurfaceMoveObjectModeEnabled ());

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
			bool available =
			(GetDisplayType () == DisplayType.Surface) &&
				(GetSurfaceParameters ().GetFitVolumeMode () ==
				 ConfigurationGui.UserParametersBase.FitVolumeMode.FitSelection);
			if (mpMenuItem.Available != available) {
				mpMenuItem.Available = available;
			}
		}
	}
}
