/*
 * Controls the tracking model parameters expando and builds its child updaters: the minimum target
 * to detect row, the model offset group, and the Apply and Cancel buttons. SetVisible uses the
 * same rule as the model detail expando. It requires a valid scan, a TrackingModels or
 * TrackingModel display, and a non-zero model pointer on the unmanaged scan.
 */
using System;
using System.Windows.Forms;
using ConfigurationGui;
using PhotogrammetryGui;
using TrackerGui;
// using VxDataTypes; (no such library here, nothing of it is used)
using XPExplorerBar;

namespace IxviMex
{
	internal class TrackingModelParametersExpandoUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private System.ValueType mpExpandoHeight;
		
		public TrackingModelParametersExpandoUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando):
			base(ppVxScanForm,ppVxScanExpando)
		{
			mpExpando = ppExpando;
			// One boxed 32 is stored and also used as lExpandoHeight, so all three children
			// receive the same boxed object.
			System.ValueType lExpandoHeight = 32;
			mpExpandoHeight = lExpandoHeight;
			AddChild(new ModelParametersMinimumTargetToDetectUpdate(ppVxScanForm,ppVxScanExpando,ppExpando,ppVxScanExpando.mpModelMinimumTargetToDetectLabel,ppVxScanExpando.mpModelMinimumTargetToDetectTextBox,lExpandoHeight));
			// The offset child keeps this height but gives its own children 14 for their rows.
			AddChild(new ModelParametersOffsetUpdate(ppVxScanForm,ppVxScanExpando,ppExpando,ppVxScanExpando.mpModelOffsetGroupBox,mpExpandoHeight));
			AddChild(new ModelParametersApplyCancelButtonsUpdate(ppVxScanForm,ppVxScanExpando,ppExpando,ppVxScanExpando.mpModelParametersApplyButton,ppVxScanExpando.mpModelParametersCancelButton,mpExpandoHeight));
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

			// The non-short-circuit & evaluates IsScanValid even when the display type test is
			// false.
			lVisible = this.GetConfigurationGuiForm().IsScanValid() & (displaySettings | displayModelDetail);

			unsafe
			{
				Scan* lScan = (Scan*)(this.GetConfigurationGuiForm().GetScan());
				if (lScan != null)
				{
					// Comparing the pointer as an IntPtr against IntPtr.Zero gives the same result
					// as a null check. When the scan pointer itself is null, this test is skipped.
					lVisible = lVisible & ( ((IntPtr)lScan->Model == IntPtr.Zero) ? false : true );
				}
			}

			if (this.mpExpando.Visible != lVisible)
			{
				this.mpExpando.Visible = lVisible;
			}
		}
	}
}
