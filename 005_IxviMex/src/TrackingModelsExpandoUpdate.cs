using System;
using ConfigurationGui;
using PhotogrammetryGui;
using TrackerGui;
// using VxDataTypes; (no such library here, nothing of it is used)
using System.Windows.Forms;
using XPExplorerBar;

namespace IxviMex
{
	/// <summary>
	/// Keeps the tracking models section in step with the view and scan, and owns the child that
	/// writes the model count label.
	/// </summary>
	internal class TrackingModelsExpandoUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private System.ValueType mpExpandoHeight;
		
		public TrackingModelsExpandoUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando):
			base(ppVxScanForm,ppVxScanExpando)
		{
			mpExpando = ppExpando;
			// The height is boxed once and the same box is handed to the child, so both hold the
			// one value of 32.
			System.ValueType lExpandoHeight = 32;
			mpExpandoHeight = lExpandoHeight;
			AddChild(new TrackingModelsCountExpandoUpdate(ppVxScanForm,ppVxScanExpando,ppExpando,ppVxScanExpando.mpTrackingModelsCountLabel,lExpandoHeight));
		}

		/// <summary>
		/// SetVisible()
		/// </summary>
		/// <remarks>
		/// Display this expando control if tracking is supported and (DisplayType.TrackingModel or DisplayType.TrackingModels)
		/// </remarks>
		public override void SetVisible()
		{
			bool lVisible;

			bool displaySettings = (this.GetDisplayType() == ConfigurationGui.DisplayType.TrackingModel);
			bool displayModels = (this.GetDisplayType() == ConfigurationGui.DisplayType.TrackingModels);

			// Non-short-circuit operators are used, so IsTrackingSupported is always called even
			// when neither view matches.
			lVisible = this.GetConfigurationGuiForm().IsTrackingSupported() & (displaySettings | displayModels);
			lVisible = this.GetConfigurationGuiForm().IsScanValid() & lVisible;

			// Assigning Visible only on change avoids a layout pass on every refresh of the panel.
			if (this.mpExpando.Visible != lVisible)
			{
				this.mpExpando.Visible = lVisible;
			}
		}
	}
}
