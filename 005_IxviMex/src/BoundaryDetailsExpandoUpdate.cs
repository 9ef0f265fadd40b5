/*
 * Drives the boundary-details expando. It enables the panel only in the Stopped or AllEnabled GUI
 * states, and shows it only when the scan is valid and the display type is Boundary. Its
 * constructor fixes a height of 32 and passes it, together with the point-count label, to a
 * BoundaryPointCountUpdate child through AddChild.
 */
using System;
using System.Windows.Forms;

namespace IxviMex
{
	class BoundaryDetailsExpandoUpdate : VxScanExpandoControlUpdateBase
	{
		private XPExplorerBar.Expando mpExpando;
		private System.ValueType mpExpandoHeight;
		
		public BoundaryDetailsExpandoUpdate( VxScanForm ppVxScanForm,
			                                    VxScanExpando ppVxScanExpando,
			                                    XPExplorerBar.Expando ppExpando ):
		base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;

			// This boxed value is handed to the child, which stores the same value for its own
			// use.
			mpExpandoHeight = 32;

			AddChild( new BoundaryPointCountUpdate( ppVxScanForm,
				                                    ppVxScanExpando,
				                                    ppExpando,
				                                    ppVxScanExpando.mpBoundaryPointCountLabel,
				                                    mpExpandoHeight ) );
		}

		public override void SetEnabled()
		{
			// Any GUI state other than Stopped or AllEnabled leaves the expando disabled.
			bool lbEnabled = ( GetGuiState() == global::ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped );

			lbEnabled |= ( GetGuiState() == global::ConfigurationGui.ConfigurationGuiForm.GuiState.AllEnabled );

			if( mpExpando.Enabled != lbEnabled )
			{
				mpExpando.Enabled = lbEnabled;
			}
		}

		public override void SetVisible()
		{
			XPExplorerBar.Expando lpExpando = mpExpando;

			bool lbVisible = ( GetConfigurationGuiForm().IsScanValid() && ( GetDisplayType() == global::ConfigurationGui.DisplayType.Boundary ) );

			if( lpExpando.Visible != lbVisible )
			{
				lpExpando.Visible = lbVisible;
			}
		}
	}
}
