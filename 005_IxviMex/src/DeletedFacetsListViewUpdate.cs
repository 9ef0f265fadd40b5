/*
 * Binds the deleted-facets list view to this update object. The constructor stores the controls
 * and the boxed height, puts itself in the list's Tag so code holding only the control can get
 * this object back, and makes the list visible.
 */
using System;
using System.Windows.Forms;

namespace IxviMex
{
	class DeletedFacetsListViewUpdate : VxScanExpandoControlUpdateBase
	{
		private XPExplorerBar.Expando mpExpando;
		private XPExplorerBar.XPListView mpListView;
		private System.ValueType mpExpandoHeight;
		
		public DeletedFacetsListViewUpdate( VxScanForm ppVxScanForm,
			                                VxScanExpando ppVxScanExpando,
			                                XPExplorerBar.Expando ppExpando,
			                                XPExplorerBar.XPListView ppListView,
			                                System.ValueType ppExpandoHeight ):
		base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			
			mpListView = ppListView;

			mpExpandoHeight = ppExpandoHeight;
			
			mpListView.Tag = this;
			mpListView.Visible = true;
		}
	}
}
