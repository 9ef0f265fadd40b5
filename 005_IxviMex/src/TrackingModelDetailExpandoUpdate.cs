/*
 * Controls the tracking model detail expando and owns a child updater for its target count label,
 * giving that child a boxed row height of 32. SetVisible shows the expando only when all three
 * hold: the scan is valid, the display type is TrackingModels or TrackingModel, and the unmanaged
 * scan has a non-zero model pointer.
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
	internal class TrackingModelDetailExpandoUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private System.ValueType mpExpandoHeight;
		
		public TrackingModelDetailExpandoUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando):
			base(ppVxScanForm,ppVxScanExpando)
		{
			mpExpando = ppExpando;
			System.ValueType lExpandoHeight = 32;
			mpExpandoHeight = lExpandoHeight;
			AddChild(new TrackingModelTargetCountsExpandoUpdate(ppVxScanForm,ppVxScanExpando,ppExpando,ppVxScanExpando.mpTrackingModelTargetCountLabel,lExpandoHeight));
		}

		/// <summary>
		/// SetVisible()
		/// </summary>
		/// <remarks>
		/// Display this expando control if (DisplayType.TrackingModels or DisplayType.TrackingModel) and the scan has a model
		/// </remarks>
		public override void SetVisible()
		{
			bool lVisible;

			bool displaySettings = (this.GetDisplayType() == ConfigurationGui.DisplayType.TrackingModels);
			bool displayModelDetail = (this.GetDisplayType() == ConfigurationGui.DisplayType.TrackingModel);

			// The non-short-circuit & calls IsScanValid even when neither display type matches.
			lVisible = this.GetConfigurationGuiForm().IsScanValid() & (displaySettings | displayModelDetail);

			unsafe
			{
				// The GetScan result is cast to an unmanaged Scan pointer. A null pointer leaves
				// lVisible as computed from scan validity and display type alone.
				Scan* lScan = (Scan*)(this.GetConfigurationGuiForm().GetScan());
				if (lScan != null)
				{
					// A zero Model pointer forces false. For example, a valid scan in
					// TrackingModel display with no model hides the expando.
					lVisible = lVisible & ( (lScan->Model == (void*)0) ? false : true );
				}
			}

			if (this.mpExpando.Visible != lVisible)
			{
				this.mpExpando.Visible = lVisible;
			}
		}
	}
}
