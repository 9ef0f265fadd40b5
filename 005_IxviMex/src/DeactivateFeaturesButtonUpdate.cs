/*
 * Enables the deactivate-features button only when a scan is loaded and its positioning-features
 * section exists with a size above 0. The activate, delete and clear-selection buttons of the same
 * list use the identical rule, so all four switch together.
 */
using System;
using System.Windows.Forms;

namespace IxviMex
{
	class DeactivateFeaturesButtonUpdate : VxScanExpandoControlUpdateBase
	{
		private XPExplorerBar.Expando mpExpando;
		private System.Windows.Forms.Button mpDeactivateButton;
		private System.ValueType mpExpandoHeight;
		
		public DeactivateFeaturesButtonUpdate( VxScanForm ppVxScanForm,
			                                 VxScanExpando ppVxScanExpando,
			                                 XPExplorerBar.Expando ppExpando,
			                                 System.Windows.Forms.Button ppDeactivateButton,
			                                 System.ValueType ppExpandoHeight ):
		base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			mpDeactivateButton = ppDeactivateButton;
			mpExpandoHeight = ppExpandoHeight;
		}


		public unsafe override void SetEnabled()
		{
			bool lbEnabled = false;

			if( mpVxScanForm.GetConfigurationGuiForm().GetScan() != null )
			{
				Vx.clScan.Scan* lpcScan = (Vx.clScan.Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan();

				Vx.clScan.ScanSection* lpcScanSection = lpcScan[0].__GetPositioningFeaturesSection();

				// Both a missing section and an empty one leave lbEnabled false.
				if( ( lpcScanSection != null )&&( lpcScanSection[0].__GetSectionSize() > 0 ) )
				{
					lbEnabled = true;
				}
			}

			// Enabled is assigned only when the computed value differs from the current one.
			if( mpDeactivateButton.Enabled != lbEnabled )
			{
				mpDeactivateButton.Enabled = lbEnabled;
			}
		}
	}
}
