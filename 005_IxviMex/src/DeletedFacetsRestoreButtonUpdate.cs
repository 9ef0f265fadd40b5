/*
 * Places the restore button of the deleted-facets panel, and enables it from the form's
 * facet-edition mode and its recycled-facet selection. The constructor also stores this object in
 * the button's Tag.
 */
using System;
using System.Windows.Forms;

namespace IxviMex
{
	using Vx;

	class DeletedFacetsRestoreButtonUpdate : VxScanExpandoControlUpdateBase
	{
		private XPExplorerBar.Expando mpExpando;
		private System.Windows.Forms.Button mpRestoreButton;
		private System.ValueType mpExpandoHeight;
		
		public DeletedFacetsRestoreButtonUpdate( VxScanForm ppVxScanForm,
			                                     VxScanExpando ppVxScanExpando,
			                                     XPExplorerBar.Expando ppExpando,
			                                     System.Windows.Forms.Button ppRestoreButton,
			                                     System.ValueType ppExpandoHeight ):
		base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando        = ppExpando;
			mpRestoreButton  = ppRestoreButton;
			mpExpandoHeight = ppExpandoHeight;
			
			mpRestoreButton.Tag  = this;
		}


		public override void SetLocation()
		{
			mpRestoreButton.Top = (int)mpExpandoHeight;
		}

		public override void SetEnabled()
		{
			// Facet-edition mode must be on and at least one recycled facet must be selected.
			bool lbEnabled = mpVxScanForm.IsFacetsEditionModeEnabled() &&
				             ( mpVxScanForm.GetFacetsSelection().GetSelectedRecycledFacetCount() > 0 );

			// The boxed 65535 is unboxed straight back to int for the call. If
			// IsRecycledFacetSelected reports that index as selected, the button is disabled even
			// when the other tests pass.
			ValueType lnDefaultValueType = 65535;
			lbEnabled = lbEnabled && !mpVxScanForm.GetFacetsSelection().IsRecycledFacetSelected( (int)lnDefaultValueType );

			if( mpRestoreButton.Enabled != lbEnabled )
			{
				mpRestoreButton.Enabled = lbEnabled;
			}
		}
	}
}
