/*
 * Enables the recycle-bin clear-selection button whenever at least one recycled facet is selected.
 * The constructor stores this object in the button's Tag.
 */
using System;
using System.Windows.Forms;

namespace IxviMex
{
	class RecycleBinClearSelectionButtonUpdate : VxScanExpandoControlUpdateBase
	{
		private XPExplorerBar.Expando mpExpando;
		private System.Windows.Forms.Button mpClearButton;
		private System.ValueType mpExpandoHeight;
		
		public RecycleBinClearSelectionButtonUpdate( VxScanForm ppVxScanForm,
			                                         VxScanExpando ppVxScanExpando,
			                                         XPExplorerBar.Expando ppExpando,
			                                         System.Windows.Forms.Button ppClearButton,
			                                         System.ValueType ppExpandoHeight ):
		base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando        = ppExpando;
			mpClearButton    = ppClearButton;
			mpExpandoHeight = ppExpandoHeight;
			
			mpClearButton.Tag    = this;
		}

		public override void SetEnabled()
		{
			// Unlike the restore button, this test ignores facet-edition mode, so a selection can
			// be cleared even while restoring is disabled.
			bool lbEnabled = ( mpVxScanForm.GetFacetsSelection().GetSelectedRecycledFacetCount() > 0 );
		
			if( mpClearButton.Enabled != lbEnabled )
			{
				mpClearButton.Enabled = lbEnabled;
			}
		}
	}
}
