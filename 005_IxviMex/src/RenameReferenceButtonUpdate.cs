/*
 * Enables the rename-reference button only when a scan exists and its reference section's status
 * equals SCANSECTION_SELECTED. This is stricter than the clear-selection reference button, which
 * accepts any status above SCANSECTION_UNDEFINED.
 */
using System;
using System.Windows.Forms;

namespace IxviMex
{
	class RenameReferenceButtonUpdate : VxScanExpandoControlUpdateBase
	{
		private XPExplorerBar.Expando mpExpando;
		private System.Windows.Forms.Button mpRenameReferanceButton;
		private System.ValueType mpExpandoHeight;
		
		public RenameReferenceButtonUpdate( VxScanForm ppVxScanForm,
			                                 VxScanExpando ppVxScanExpando,
			                                 XPExplorerBar.Expando ppExpando,
			                                 System.Windows.Forms.Button ppRenameReferanceButton,
			                                 System.ValueType ppExpandoHeight ):
		base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			mpRenameReferanceButton = ppRenameReferanceButton;
			mpExpandoHeight = ppExpandoHeight;
		}

		public unsafe override void SetEnabled()
		{
			bool lbEnabled = false;

			if( mpVxScanForm.GetConfigurationGuiForm().GetScan() != null )
			{
				Vx.clScan.Scan* lpcScan = (Vx.clScan.Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan();

				Vx.clScan.ScanSection* lpcScanSection = lpcScan[0].__GetReferenceSection();

				// Any other status, a missing section, or no scan leaves the button disabled.
				if( ( lpcScanSection != null )&&( lpcScanSection[0].__GetSectionStatus() == Vx.clScan.ScanSection.Status.SCANSECTION_SELECTED ) )
				{
					lbEnabled = true;
				}
			}

			// Enabled is written only when the computed value differs, so unchanged passes leave
			// the button alone.
			if( mpRenameReferanceButton.Enabled != lbEnabled )
			{
				mpRenameReferanceButton.Enabled = lbEnabled;
			}
		}
	}
}
