/*
 * Enables the remove-foreground-image menu item only when the viewer holds a foreground image and
 * is not running. This class never sets the item's availability.
 */
using System.Windows.Forms;
namespace SurfaceReconstructionHandyScanGui {
	class RemoveForegroundImageMenuItemUpdate: ControlUpdateBase {
		public RemoveForegroundImageMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem): base(ppViewer) {
			mpMenuItem = ppMenuItem;
		}
		public override void SetEnabled() {
			SurfaceReconstructionHandyScanGuiViewer lViewer = mpViewer;
			// A null mpForegroundImage keeps the item disabled, even while the viewer is idle.
			bool lChangeEnableDisable = (lViewer.mpForegroundImage != null) && !lViewer.IsRunning();
			if (lChangeEnableDisable != mpMenuItem.Enabled)
				mpMenuItem.Enabled = lChangeEnableDisable;
		}
		ToolStripMenuItem mpMenuItem = null;
	}
}
