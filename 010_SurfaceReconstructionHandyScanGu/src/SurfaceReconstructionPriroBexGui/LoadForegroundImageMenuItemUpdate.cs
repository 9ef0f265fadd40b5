/*
 * Enables the load-foreground-image menu item only while the viewer is not running. This class
 * defines no availability rule, so it never shows or hides the item.
 */
using System.Windows.Forms;
namespace SurfaceReconstructionHandyScanGui {
	class LoadForegroundImageMenuItemUpdate: ControlUpdateBase {
		public LoadForegroundImageMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem): base(ppViewer) {
			mpMenuItem = ppMenuItem;
		}
		public override void SetEnabled() {
			bool lChangeEnableDisable = !mpViewer.IsRunning();
			if (lChangeEnableDisable != mpMenuItem.Enabled)
				mpMenuItem.Enabled = lChangeEnableDisable;
		}
		ToolStripMenuItem mpMenuItem = null;
	}
}
