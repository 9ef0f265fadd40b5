/*
 * Drives the surface brush menu item from the viewer state: it is shown only for a surface display
 * whose fit volume mode is FitSelection, enabled unless the GUI state is AllDisabled, and checked
 * when any of the three brush sizes is the surface selection mode. The constructor registers one
 * updater per brush size and passes each one this item as its parent.
 */
using UtilitiesGui;
using ConfigurationGui;
using ProcessGui;
using System.Windows;

namespace IxviMex
{
	// Class declaration.
	class SurfaceBrushSelectionMenuItemUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenuItem;
		// Constructor.
		public SurfaceBrushSelectionMenuItemUpdate (VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenuItem) : base(ppVxScanForm)
		{
			mpMenuItem = ppMenuItem;
			// Set icon
			mpMenuItem.Image = (System.Drawing.Bitmap) Utilities.GetBitmapFromStringTable ("mpBrush16", GetImageManager ());

			// The child updaters override no SetAvailable; each one checks itself only while this
			// parent item is Available.
			AddChild (new SurfaceSmallBrushSelectionMenuItemUpdate (ppVxScanForm, GetVxScanViewer ().mpSurfaceSmallBrushToolStripMenuItem, mpMenuItem));
			AddChild (new SurfaceMediumBrushSelectionMenuItemUpdate (ppVxScanForm, GetVxScanViewer ().mpSurfaceMediumBrushToolStripMenuItem, mpMenuItem));
			AddChild (new SurfaceLargeBrushSelectionMenuItemUpdate (ppVxScanForm, GetVxScanViewer ().mpSurfaceLargeBrushToolStripMenuItem, mpMenuItem));
		}
		// Public methods.
		public override void SetState ()
		{
			// Reads Available as left by the last SetAvailable. For example, mode LargeBrush with
			// surface move-object mode on gives false.
			bool visible = mpMenuItem.Available &&
				((GetSurfaceSelectionMode () == SelectionMode.SmallBrush) ||
				 (GetSurfaceSelectionMode () == SelectionMode.MedBrush) ||
				 (GetSurfaceSelectionMode () == SelectionMode.LargeBrush)) &&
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
