/*
 * Shows a menu separator only while at least one of the select-through, select-visible,
 * clear-selection or reverse-selection items is available.
 */
using IxviMex;
using ConfigurationGui;
using ProcessGui;
using System.Windows;

namespace IxviMex
{
	// Class declaration.
	class ToolStripSeparator3Update : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripSeparator mpMenuItem;
		// Constructor.
		public ToolStripSeparator3Update (VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripSeparator ppMenuItem) : base(ppVxScanForm)
		{
			mpMenuItem = ppMenuItem;
			mpMenuItem.Enabled = true;
			// The separator starts hidden until the first SetAvailable call.
			mpMenuItem.Available = false;
		}

		public override void SetAvailable ()
		{
			// Reads the other items' Available flags as they currently stand. If their updaters
			// run after this one, the separator reflects the previous pass.
			bool available = GetVxScanViewer ().mpSelectThroughToolStripMenuItem.Available;
			available = GetVxScanViewer ().mpSelectVisibleToolStripMenuItem.Available || available;
			available = GetVxScanViewer ().mpClearSelectionToolStripMenuItem.Available || available;
			available = GetVxScanViewer ().mpReverseSelectionToolStripMenuItem.Available || available;
			if (mpMenuItem.Available != available) {
				mpMenuItem.Available = available;
			}
		}
	}
}
