using System.Windows.Forms;
namespace SurfaceReconstructionPriroBexGui {
	/// <summary>
	/// This separator is set visible and enabled once here and is never changed afterwards by this
	/// class.
	/// </summary>
	class ToolStripSeparator4Update: ControlUpdateBase {
		public ToolStripSeparator4Update(SurfaceReconstructionPriroBexGuiViewer ppViewer, ToolStripSeparator ppMenuItem): base(ppViewer) {
			mpMenuItem = ppMenuItem;
			mpMenuItem.Enabled = true;
			mpMenuItem.Available = true;
		}
		ToolStripSeparator mpMenuItem = null;
	}
}
