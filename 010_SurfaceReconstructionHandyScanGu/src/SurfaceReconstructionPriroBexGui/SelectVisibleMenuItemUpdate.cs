/*
 * Controls the select-visible menu item: it is enabled only while the viewer is not running, and
 * shown only in the two facet-editing display modes.
 */
using System.Windows.Forms;
namespace SurfaceReconstructionHandyScanGui {
	class SelectVisibleMenuItemUpdate: ControlUpdateBase {
		public SelectVisibleMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem): base(ppViewer) {
			mpMenuItem = ppMenuItem;
		}
		public override void SetEnabled() {
			bool lChangeEnableDisable = !mpViewer.IsRunning();
			if (lChangeEnableDisable != mpMenuItem.Enabled)
				mpMenuItem.Enabled = lChangeEnableDisable;
		}
		public override void SetAvailable() {
			SurfaceReconstructionHandyScanGuiViewer lViewer = mpViewer;
			// PositioningFeatures is not in this test, unlike in the clear and reverse selection
			// updaters, so this item is hidden in that mode.
			bool lNewAvailable = (lViewer.GetDisplayMode() == DisplayMode.EditFacets) || (lViewer.GetDisplayMode() == DisplayMode.EditFacetsWithSelection);
			if (mpMenuItem.Available != lNewAvailable)
				mpMenuItem.Available = lNewAvailable;
		}
		ToolStripMenuItem mpMenuItem = null;
	}
}
