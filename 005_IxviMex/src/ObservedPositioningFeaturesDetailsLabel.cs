/*
 * Reports the current scan's coded-target count to the VxScanExpando, which updates the observed
 * positioning-features label itself. This class only gathers the number and makes the label
 * visible at construction.
 */
using System;
using System.Windows.Forms;

namespace IxviMex
{
	class ObservedPositioningFeaturesDetailsLabel : VxScanExpandoControlUpdateBase
	{
		private XPExplorerBar.Expando mpExpando;
		private System.Windows.Forms.Label mpLabel;
		private System.ValueType mpExpandoHeight;
		
		public ObservedPositioningFeaturesDetailsLabel( VxScanForm ppVxScanForm,
			                                            VxScanExpando ppVxScanExpando,
			                                            XPExplorerBar.Expando ppExpando,
			                                            Label ppLabel,
			                                            System.ValueType ppExpandoHeight ):
		base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			mpLabel = ppLabel;
			mpExpandoHeight = ppExpandoHeight;
			
			mpLabel.Visible = true;
		}

		public unsafe override void SetState()
		{
			// The count stays 0 when no scan is loaded, so the label is still refreshed, showing a
			// count of 0.
			int lnCodedFeatureCount = 0;

			if( GetConfigurationGuiForm().GetScan() != null )
			{
				Vx.clScan.Scan* lpcScan = (Vx.clScan.Scan*)GetConfigurationGuiForm().GetScan();

				lnCodedFeatureCount = lpcScan[0].__GetCodedTargetCount();
			}

			mpVxScanExpando.UpdateObservedPositioningFeaturesDetailsLabel( lnCodedFeatureCount );
		}
	}
}
