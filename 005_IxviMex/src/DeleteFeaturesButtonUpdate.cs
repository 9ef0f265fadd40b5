/*
 * Places the delete-features button at the shared height, and enables it only while the current
 * scan has a non-empty positioning-features section. SetLocation reads only the stored height and
 * SetEnabled reads only the scan, so they can run in either order.
 */
using System;
using System.Windows.Forms;

namespace IxviMex
{
	class DeleteFeaturesButtonUpdate : VxScanExpandoControlUpdateBase
	{
		private XPExplorerBar.Expando mpExpando;
		private System.Windows.Forms.Button mpDeleteButton;
		private System.ValueType mpExpandoHeight;
		
		public DeleteFeaturesButtonUpdate( VxScanForm ppVxScanForm,
			                                 VxScanExpando ppVxScanExpando,
			                                 XPExplorerBar.Expando ppExpando,
			                                 System.Windows.Forms.Button ppDeleteButton,
			                                 System.ValueType ppExpandoHeight ):
		base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			mpDeleteButton = ppDeleteButton;
			mpExpandoHeight = ppExpandoHeight;
		}

		public override void SetLocation()
		{
			// Unboxes the height handed down by the parent expando; with
			// PositioningListExpandoUpdate that height is 32.
			mpDeleteButton.Top = (int)mpExpandoHeight;
		}

		public unsafe override void SetEnabled()
		{
			bool lbEnabled = false;

			if( mpVxScanForm.GetConfigurationGuiForm().GetScan() != null )
			{
				Vx.clScan.Scan* lpcScan = (Vx.clScan.Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan();

				Vx.clScan.ScanSection* lpcScanSection = lpcScan[0].__GetPositioningFeaturesSection();

				// A size of 0 counts as nothing to delete and disables the button.
				if( ( lpcScanSection != null )&&( lpcScanSection[0].__GetSectionSize() > 0 ) )
				{
					lbEnabled = true;
				}
			}

			if( mpDeleteButton.Enabled != lbEnabled )
			{
				mpDeleteButton.Enabled = lbEnabled;
			}
		}
	}
}
