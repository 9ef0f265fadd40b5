/*
 * Writes the number of tracking sequences in the current scan into a count label whenever SetState
 * runs. It reads NumSequences from the unmanaged Scan that the configuration form returns. Without
 * a scan the label keeps its previous text.
 */
using System;
using ConfigurationGui;
using PhotogrammetryGui;
using TrackerGui;
// using VxDataTypes; (no such library here, nothing of it is used)
using System.Windows.Forms;
using XPExplorerBar;

namespace IxviMex
{
	internal class TrackingSequencesCountExpandoUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private Label mpLabel;
		private System.ValueType mpExpandoHeight;
		
		public TrackingSequencesCountExpandoUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, System.ValueType ppExpandoHeight):
			base(ppVxScanForm,ppVxScanExpando)
		{
			mpExpando = ppExpando;
			mpLabel = ppLabel;
			mpExpandoHeight = ppExpandoHeight;
			mpLabel.Visible = true;
		}

		/// <summary>
		/// SetState()
		/// </summary>
		/// <remarks>
		/// Count sequences in scan
		/// </remarks>
		public unsafe override void SetState()
		{
			// GetScan is called twice, once for this null test and again for the read.
			if (this.GetConfigurationGuiForm().GetScan()!= null)
			{
				int lNumSequences = ((Scan*)this.GetConfigurationGuiForm().GetScan())->NumSequences;
				// Plural?
				if (lNumSequences > 1)
				{
					// Counts above 1 use the plural resource, so 3 gives "3", a space, then that
					// string. 0 and 1 fall to the singular resource at the else branch.
					int lInteger = lNumSequences;
					mpLabel.Text = lInteger.ToString("0")+" "+this.GetResourceManager().GetString("VxScanExpandoTrackingSequencesPlurial");
				}
				// Singular
				else
				{
					int lInteger = lNumSequences;
					mpLabel.Text = lInteger.ToString("0")+" "+this.GetResourceManager().GetString("VxScanExpandoTrackingSequences");
				}
			}
		}
	}
}
