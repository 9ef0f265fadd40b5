/*
 * Drives the reverse-selection menu item: it is enabled only while the viewer is not running, and
 * shown only in the PositioningFeatures, EditFacets and EditFacetsWithSelection display modes.
 */
using System.Windows.Forms;
namespace SurfaceReconstructionHandyScanGui {
	class ReverseSelectionMenuItemUpdate: ControlUpdateBase {
		public ReverseSelectionMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem): base(ppViewer) {
			mpMenuItem = ppMenuItem;
		}
		public override void SetEnabled() {
			bool lChangeEnableDisable = !mpViewer.IsRunning();
			if (lChangeEnableDisable != mpMenuItem.Enabled)
				mpMenuItem.Enabled = lChangeEnableDisable;
		}
		public override void SetAvailable() {
			SurfaceReconstructionHandyScanGuiViewer lViewer = mpViewer;
			// Any other mode, such as Scan or Surface, hides the item. The property is written
			// only when the value actually changes.
			bool lNewAvailable = (lViewer.GetDisplayMode() == DisplayMode.PositioningFeatures) || (lViewer.GetDisplayMode() == DisplayMode.EditFacets) || (lViewer.GetDisplayMode() == DisplayMode.EditFacetsWithSelection);
			if (mpMenuItem.Available != lNewAvailable)
				mpMenuItem.Available = lNewAvailable;
		}
		ToolStripMenuItem mpMenuItem = null;
	}
}
