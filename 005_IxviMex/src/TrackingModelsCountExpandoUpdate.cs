/*
 * Writes the size of the current scan's tracking-model section into a label, followed by a
 * localized singular or plural word. The constructor makes the label visible.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;

namespace IxviMex
{
	class TrackingModelsCountExpandoUpdate : VxScanExpandoControlUpdateBase
	{
		private XPExplorerBar.Expando mpExpando;
		private Label mpLabel;
		private System.ValueType mpExpandoHeight;

		public TrackingModelsCountExpandoUpdate( VxScanForm ppVxScanForm,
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
            // With no scan, the label keeps its previous text.
            if( GetConfigurationGuiForm().GetScan() != null )
            {
				Vx.clScan.Scan* lpcScan = (Vx.clScan.Scan*)GetConfigurationGuiForm().GetScan();

				int lnSpotCount = lpcScan[0].__GetTrackingModelSection()[0].__GetSectionSize();

				// Only sizes above 1 use the plural resource, so 0 and 1 show the singular. For
				// example, 5 models gives "5 " followed by the plural string.
				if( lnSpotCount > 1 )
				{
					mpLabel.Text = lnSpotCount.ToString( "0" ) + " " + GetResourceManager().GetString( "VxScanExpandoTrackingModelsPlurial" );
				}
				else
				{
					mpLabel.Text = lnSpotCount.ToString( "0" ) + " " + GetResourceManager().GetString( "VxScanExpandoTrackingModels" );
				}
			}
		}
	}
}
