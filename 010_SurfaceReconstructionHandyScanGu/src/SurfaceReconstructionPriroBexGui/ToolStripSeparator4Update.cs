/*
 * Enables and shows the fourth context-menu separator once, at construction. This class overrides
 * no update method, so it never changes those properties again.
 */
using System.Windows.Forms;
namespace SurfaceReconstructionHandyScanGui {
	class ToolStripSeparator4Update: ControlUpdateBase {
		public ToolStripSeparator4Update(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripSeparator ppMenuItem): base(ppViewer) {
			mpMenuItem = ppMenuItem;
			mpMenuItem.Enabled = true;
			mpMenuItem.Available = true;
		}
		ToolStripSeparator mpMenuItem = null;
	}
}
