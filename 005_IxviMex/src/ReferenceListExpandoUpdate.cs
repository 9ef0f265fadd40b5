/*
 * Controls the reference-list expando and builds its five child updates: the list view and the
 * set-as-origin, rename, delete and clear-selection buttons. Each child gets a control from the
 * VxScanExpando and a shared boxed height of 32. The panel is enabled in the Stopped or AllEnabled
 * GUI states and shown only in the EditReferenceWithParameters display mode. Set-as-origin and
 * delete follow the form's entity selection, while rename and clear-selection read the status of
 * the scan's reference section.
 */
using System;
using System.Windows.Forms;

namespace IxviMex
{
	class ReferenceListExpandoUpdate : VxScanExpandoControlUpdateBase
	{
		private XPExplorerBar.Expando mpExpando;
		private System.ValueType mpExpandoHeight;
		
		public ReferenceListExpandoUpdate( VxScanForm ppVxScanForm,
			                                    VxScanExpando ppVxScanExpando,
			                                    XPExplorerBar.Expando ppExpando ):
		base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			
			// Set-as-origin and delete unbox this value in SetLocation, so both buttons sit at Top
			// 32.
			mpExpandoHeight = 32;
			
			AddChild( new ReferenceListViewUpdate( ppVxScanForm,
				                                       ppVxScanExpando,
				                                       ppExpando,
				                                       ppVxScanExpando.mpReferenceListView,
				                                       mpExpandoHeight ) );

			AddChild( new SetAsOriginButtonUpdate( ppVxScanForm,
				                                     ppVxScanExpando,
				                                     ppExpando,
				                                     ppVxScanExpando.mpSetAsOriginButton,
				                                     mpExpandoHeight ) );

			AddChild( new RenameReferenceButtonUpdate( ppVxScanForm,
				                                     ppVxScanExpando,
				                                     ppExpando,
				                                     ppVxScanExpando.mpRenameReferenceButton,
				                                     mpExpandoHeight ) );
			
			AddChild( new DeleteReferenceButtonUpdate( ppVxScanForm,
				                                   ppVxScanExpando,
				                                   ppExpando,
												   ppVxScanExpando.mpDeleteReferenceButton,
				                                   mpExpandoHeight ) );

			AddChild( new ClearSelectionReferenceButtonUpdate( ppVxScanForm,
				                                   ppVxScanExpando,
				                                   ppExpando,
				                                   ppVxScanExpando.mpClearSelectionReferencesButton,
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

			// ReferenceListViewUpdate refills its list only while this expando is visible, so in
			// any other mode the list keeps its last contents.
			bool lbVisible = ( GetDisplayMode() == DisplayMode.EditReferenceWithParameters );

			if( lpExpando.Visible != lbVisible )
			{
				lpExpando.Visible = lbVisible;
			}
		}
	}
}
