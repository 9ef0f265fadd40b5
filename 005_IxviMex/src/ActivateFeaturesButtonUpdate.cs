/*
 * Keeps the activate-features button placed and enabled to match the current scan. The constructor
 * stores the form, the expando, the button and a boxed height. SetLocation moves the button's top
 * edge to that height. SetEnabled turns the button on only when a scan exists and its
 * positioning-features section holds at least one item.
 */
using System;
using System.Windows.Forms;

namespace IxviMex
{
	class ActivateFeaturesButtonUpdate : VxScanExpandoControlUpdateBase
	{
		private XPExplorerBar.Expando mpExpando;
		private System.Windows.Forms.Button mpActivateButton;
		private System.ValueType mpExpandoHeight;
		
		public ActivateFeaturesButtonUpdate( VxScanForm ppVxScanForm,
			                                 VxScanExpando ppVxScanExpando,
			                                 XPExplorerBar.Expando ppExpando,
			                                 System.Windows.Forms.Button ppActivateButton,
			                                 System.ValueType ppExpandoHeight ):
		base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			mpActivateButton = ppActivateButton;
			mpExpandoHeight = ppExpandoHeight;
		}

		public override void SetLocation()
		{
			// The boxed height unboxes to the value the parent passed in;
			// PositioningListExpandoUpdate passes 32, so the button's Top becomes 32.
			mpActivateButton.Top = (int)mpExpandoHeight;
		}

		public unsafe override void SetEnabled()
		{
			bool lbEnabled = false;

			// With no scan, lbEnabled keeps its false default and the button ends up disabled.
			if( mpVxScanForm.GetConfigurationGuiForm().GetScan() != null )
			{
				Vx.clScan.Scan* lpcScan = (Vx.clScan.Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan();

				Vx.clScan.ScanSection* lpcScanSection = lpcScan[0].__GetPositioningFeaturesSection();

				if( ( lpcScanSection != null )&&( lpcScanSection[0].__GetSectionSize() > 0 ) )
				{
					lbEnabled = true;
				}
			}

			if( mpActivateButton.Enabled != lbEnabled )
			{
				mpActivateButton.Enabled = lbEnabled;
			}
		}
	}
}
