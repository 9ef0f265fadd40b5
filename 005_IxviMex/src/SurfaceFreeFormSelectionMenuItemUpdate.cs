/*
 * Keeps the surface free-form selection menu item in step with the viewer: shown only for a
 * surface display whose fit volume mode is FitSelection, enabled unless the GUI state is
 * AllDisabled, and checked when FreeForm is the surface selection mode and move-object mode is
 * off.
 */
using UtilitiesGui;
using ConfigurationGui;
using ProcessGui;
using System.Windows;

namespace IxviMex
{
	// Class declaration.
	class SurfaceFreeFormSelectionMenuItemUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenuItem;
		// Constructor.
		public SurfaceFreeFormSelectionMenuItemUpdate (VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenuItem) : base(ppVxScanForm)
		{
			mpMenuItem = ppMenuItem;
			// Set icon
			mpMenuItem.Image = (System.Drawing.Bitmap) Utilities.GetBitmapFromStringTable ("mpFreeFormSelection16", GetImageManager ());
		}
		// Public methods.
		public override void SetState ()
		{
			// Surface move-object mode takes priority over the selection mode, so the item is
			// unchecked while it is on. A hidden item is never checked.
			bool visible = mpMenuItem.Available &&
				((GetSurfaceSelectionMode () == SelectionMode.FreeForm)) &&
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
