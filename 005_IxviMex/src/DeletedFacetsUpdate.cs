/*
 * Controls the deleted-facets expando and builds its three child updates: the list view, the
 * restore button and the recycle-bin clear-selection button. All three share one boxed height of
 * 32. SetEnabled enables the panel only in the Stopped or AllEnabled GUI states, and SetVisible
 * shows it only in the EditFacetsWithParameters display mode.
 */
using System;
using System.Windows.Forms;

namespace IxviMex
{
	class DeletedFacetsUpdate : VxScanExpandoControlUpdateBase
	{
		private XPExplorerBar.Expando mpExpando;
		private System.ValueType mpExpandoHeight;
		
		public DeletedFacetsUpdate( VxScanForm ppVxScanForm,
			                        VxScanExpando ppVxScanExpando,
			                        XPExplorerBar.Expando ppExpando ):
		base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			
			// The same boxed value goes to every child, so the restore button's SetLocation places
			// it at Top 32.
			mpExpandoHeight = 32;
			
			// Each child receives its matching control taken from the VxScanExpando, so the panel
			// and its controls are wired together in this one constructor.
			AddChild( new DeletedFacetsListViewUpdate( ppVxScanForm,
				                                       ppVxScanExpando,
				                                       ppExpando,
				                                       ppVxScanExpando.mpDeletedFacetsListView,
				                                       mpExpandoHeight ) );

			AddChild( new DeletedFacetsRestoreButtonUpdate( ppVxScanForm,
				                                     ppVxScanExpando,
				                                     ppExpando,
				                                     ppVxScanExpando.mpButtonRestore,
				                                     mpExpandoHeight ) );

			AddChild( new RecycleBinClearSelectionButtonUpdate( ppVxScanForm,
				                                                ppVxScanExpando,
				                                                ppExpando,
				                                                ppVxScanExpando.mpRecycleBinClearSelectionButton,
				                                                mpExpandoHeight ) );
		}


		public override void SetEnabled()
		{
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

			// Every other display mode hides the panel, whatever the GUI state.
			bool lbVisible = ( GetDisplayMode() == DisplayMode.EditFacetsWithParameters );

			if( lpExpando.Visible != lbVisible )
			{
				lpExpando.Visible = lbVisible;
			}
		}
	}
}
