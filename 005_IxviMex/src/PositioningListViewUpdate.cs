/*
 * Binds the positioning list view to this update object. The constructor stores the controls and
 * the boxed height, sets the list's Tag to this object, and makes the list visible. Unlike
 * ReferenceListViewUpdate, this class has no SetState override that fills the list.
 */
using System;
using System.Windows.Forms;

namespace IxviMex
{
	class PositioningListViewUpdate : VxScanExpandoControlUpdateBase
	{
		private XPExplorerBar.Expando mpExpando;
		private XPExplorerBar.XPListView mpListView;
		private System.ValueType mpExpandoHeight;
		
		public PositioningListViewUpdate( VxScanForm ppVxScanForm,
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
