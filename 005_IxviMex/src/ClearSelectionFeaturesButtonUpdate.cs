/*
 * Enables the clear-selection button of the positioning list only while a scan exists whose
 * positioning-features section is present and non-empty.
 */
using System;
using System.Windows.Forms;

namespace IxviMex
{
	class ClearSelectionFeaturesButtonUpdate : VxScanExpandoControlUpdateBase
	{
		private XPExplorerBar.Expando mpExpando;
		private System.Windows.Forms.Button mpClearSelectionButton;
		private System.ValueType mpExpandoHeight;
		
		public ClearSelectionFeaturesButtonUpdate( VxScanForm ppVxScanForm,
			                                 VxScanExpando ppVxScanExpando,
			                                 XPExplorerBar.Expando ppExpando,
			                                 System.Windows.Forms.Button ppClearSelectionButton,
			                                 System.ValueType ppExpandoHeight ):
		base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			mpClearSelectionButton = ppClearSelectionButton;
			mpExpandoHeight = ppExpandoHeight;
		}
		
		public unsafe override void SetEnabled()
		{
			bool lbEnabled = false;

			// Without a scan the button stays disabled.
			if( mpVxScanForm.GetConfigurationGuiForm().GetScan() != null )
			{
				Vx.clScan.Scan* lpcScan = (Vx.clScan.Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan();

				Vx.clScan.ScanSection* lpcScanSection = lpcScan[0].__GetPositioningFeaturesSection();

				// The null test runs first, so the section is dereferenced only when it is
				// present; a size of 0 also disables the button.
				if( ( lpcScanSection != null )&&( lpcScanSection[0].__GetSectionSize() > 0 ) )
				{
					lbEnabled = true;
				}
			}

			// Enabled is written only when it differs, so repeated update passes leave an
			// unchanged button untouched.
			if( mpClearSelectionButton.Enabled != lbEnabled )
			{
				mpClearSelectionButton.Enabled = lbEnabled;
			}
		}
	}
}
