/*
 * Keeps the clear-selection menu item in step with the viewer: it is enabled only while the viewer
 * is not running, and shown only in the PositioningFeatures, EditFacets and
 * EditFacetsWithSelection display modes.
 */
using System.Windows.Forms;
namespace SurfaceReconstructionHandyScanGui {
	class ClearSelectionMenuItemUpdate: ControlUpdateBase {
		public ClearSelectionMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem): base(ppViewer) {
			mpMenuItem = ppMenuItem;
		}
		public override void SetEnabled() {
			bool lChangeEnableDisable = !mpViewer.IsRunning();
			// The property is written only when its value differs, so repeated update passes leave
			// an unchanged item alone.
			if (lChangeEnableDisable != mpMenuItem.Enabled)
				mpMenuItem.Enabled = lChangeEnableDisable;
		}
		public override void SetAvailable() {
			SurfaceReconstructionHandyScanGuiViewer lViewer = mpViewer;
			bool lNewAvailable = (lViewer.GetDisplayMode() == DisplayMode.PositioningFeatures) || (lViewer.GetDisplayMode() == DisplayMode.EditFacets) || (lViewer.GetDisplayMode() == DisplayMode.EditFacetsWithSelection);
			if (mpMenuItem.Available != lNewAvailable)
				mpMenuItem.Available = lNewAvailable;
		}
		ToolStripMenuItem mpMenuItem = null;
	}
}
