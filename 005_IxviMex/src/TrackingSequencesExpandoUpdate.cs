/*
 * Controls the tracking sequences expando and owns one child updater for its sequence count label,
 * passing it a boxed height of 32. SetVisible shows the expando only when tracking is supported,
 * the display type is TrackingSequences or TrackingSequence, and the scan is valid.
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
	internal class TrackingSequencesExpandoUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private System.ValueType mpExpandoHeight;
		
		public TrackingSequencesExpandoUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando):
			base(ppVxScanForm,ppVxScanExpando)
		{
			mpExpando = ppExpando;
			System.ValueType lExpandoHeight = 32;
			mpExpandoHeight = lExpandoHeight;
			AddChild(new TrackingSequencesCountExpandoUpdate(ppVxScanForm,ppVxScanExpando,ppExpando,ppVxScanExpando.mpTrackingSequencesCountLabel,lExpandoHeight));
		}

		/// <summary>
		/// SetVisible()
		/// </summary>
		/// <remarks>
		/// Display this expando control if (DisplayType.TrackingSequences or DisplayType.TrackingSequence)
		/// </remarks>
		public override void SetVisible()
		{
			bool lVisible;

			bool displaySettings = (this.GetDisplayType() == ConfigurationGui.DisplayType.TrackingSequences);
			bool displayDetailedResultsMerge = (this.GetDisplayType() == ConfigurationGui.DisplayType.TrackingSequence);

			// The three tests use the non-short-circuit &, so every query runs on each call. For
			// example, a valid scan in TrackingSequence display with tracking unsupported gives
			// false.
			lVisible = this.GetConfigurationGuiForm().IsTrackingSupported() & (displaySettings | displayDetailedResultsMerge);
			lVisible = this.GetConfigurationGuiForm().IsScanValid() & lVisible;

			// The expando's Visible is written only when it differs from the computed value.
			if (this.mpExpando.Visible != lVisible)
			{
				this.mpExpando.Visible = lVisible;
			}
		}
	}
}
