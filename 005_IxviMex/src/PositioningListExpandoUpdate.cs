/*
 * Controls the positioning-list expando and builds its five child updates: the list view plus the
 * activate, deactivate, delete and clear-selection buttons. Each child gets its control from the
 * VxScanExpando and a shared boxed height of 32. The panel is enabled only in the Stopped or
 * AllEnabled GUI states and shown only in the EditFeaturesWithParameters display mode. The four
 * buttons then enable themselves from the scan's positioning-features section.
 */
using System;
using System.Windows.Forms;

namespace IxviMex
{
	class PositioningListExpandoUpdate : VxScanExpandoControlUpdateBase
	{
		private XPExplorerBar.Expando mpExpando;
		private System.ValueType mpExpandoHeight;
		
		public PositioningListExpandoUpdate( VxScanForm ppVxScanForm,
			                                    VxScanExpando ppVxScanExpando,
			                                    XPExplorerBar.Expando ppExpando ):
		base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			
			// The activate and delete buttons unbox this value in SetLocation, so both get Top 32;
			// the deactivate and clear-selection buttons have no SetLocation override.
			mpExpandoHeight = 32;
			
			AddChild( new PositioningListViewUpdate( ppVxScanForm,
				                                       ppVxScanExpando,
				                                       ppExpando,
				                                       ppVxScanExpando.mpPositioningListView,
				                                       mpExpandoHeight ) );

			AddChild( new ActivateFeaturesButtonUpdate( ppVxScanForm,
				                                     ppVxScanExpando,
				                                     ppExpando,
				                                     ppVxScanExpando.mpActivateFeaturesButton,
				                                     mpExpandoHeight ) );

			AddChild( new DeactivateFeaturesButtonUpdate( ppVxScanForm,
				                                     ppVxScanExpando,
				                                     ppExpando,
				                                     ppVxScanExpando.mpDeactivateFeaturesButton,
				                                     mpExpandoHeight ) );
			
			AddChild( new DeleteFeaturesButtonUpdate( ppVxScanForm,
				                                     ppVxScanExpando,
				                                     ppExpando,
				                                     ppVxScanExpando.mpDeleteFeaturesButton,
				                                     mpExpandoHeight ) );
			
			AddChild( new ClearSelectionFeaturesButtonUpdate( ppVxScanForm,
				                                     ppVxScanExpando,
				                                     ppExpando,
				                                     ppVxScanExpando.mpClearSelectionFeaturesButton,
				                                     mpExpandoHeight ) );
		}


		public override void SetEnabled()
		{
			// Stopped or AllEnabled enables the panel; any other GUI state disables it.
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

			// ReferenceListExpandoUpdate and DeletedFacetsUpdate test other display modes, so at
			// most one of the three list panels is visible at a time.
			bool lbVisible = ( GetDisplayMode() == DisplayMode.EditFeaturesWithParameters );

			if( lpExpando.Visible != lbVisible )
			{
				lpExpando.Visible = lbVisible;
			}
		}
	}
}
