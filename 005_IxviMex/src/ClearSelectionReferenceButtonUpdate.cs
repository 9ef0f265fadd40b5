/*
 * Enables the clear-selection button of the reference list from the reference section of the
 * current scan. Unlike the feature-list buttons, it tests the section's status rather than its
 * size.
 */
using System;
using System.Windows.Forms;

namespace IxviMex
{
	class ClearSelectionReferenceButtonUpdate : VxScanExpandoControlUpdateBase
	{
		private XPExplorerBar.Expando mpExpando;
		private System.Windows.Forms.Button mpClearSelectionButton;
		private System.ValueType mpExpandoHeight;
		
		public ClearSelectionReferenceButtonUpdate( VxScanForm ppVxScanForm,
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

			if( mpVxScanForm.GetConfigurationGuiForm().GetScan() != null )
			{
				Vx.clScan.Scan* lpcScan = (Vx.clScan.Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan();

				Vx.clScan.ScanSection* lpcScanSection = lpcScan[0].__GetReferenceSection();

				// The comparison uses the enum's underlying values, so any status ordered above
				// SCANSECTION_UNDEFINED enables the button. A missing section, or no scan at all,
				// disables it.
				if( ( lpcScanSection != null )&&( lpcScanSection[0].__GetSectionStatus() > Vx.clScan.ScanSection.Status.SCANSECTION_UNDEFINED ) )
				{
					lbEnabled = true;
				}
			}

			if( mpClearSelectionButton.Enabled != lbEnabled )
			{
				mpClearSelectionButton.Enabled = lbEnabled;
			}
		}
	}
}
