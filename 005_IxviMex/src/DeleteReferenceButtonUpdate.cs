/*
 * Places the delete-reference button at the shared height, and enables it from the form's entity
 * selection rather than from the scan itself.
 */
using System;
using System.Windows.Forms;

namespace IxviMex
{
	class DeleteReferenceButtonUpdate : VxScanExpandoControlUpdateBase
	{
		private XPExplorerBar.Expando mpExpando;
		private System.Windows.Forms.Button mpDeleteReferanceButton;
		private System.ValueType mpExpandoHeight;
		
		public DeleteReferenceButtonUpdate( VxScanForm ppVxScanForm,
			                                 VxScanExpando ppVxScanExpando,
			                                 XPExplorerBar.Expando ppExpando,
			                                 System.Windows.Forms.Button ppDeleteReferanceButton,
			                                 System.ValueType ppExpandoHeight ):
		base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			mpDeleteReferanceButton = ppDeleteReferanceButton;
			mpExpandoHeight = ppExpandoHeight;
		}

		public override void SetLocation()
		{
			mpDeleteReferanceButton.Top = (int)mpExpandoHeight;
		}

		public override void SetEnabled()
		{
			// True only when exactly one entity is selected and that entity is not the reference
			// origin. Two selected entities, or the origin selected alone, both disable the
			// button.
			bool lbEnabled = 
				( mpVxScanForm.GetEntitiesSelection().GetSelectedEntitiesCount() == 1 ) &&
				( mpVxScanForm.GetEntitiesSelection().IsEntitySelected( mpVxScanForm.GetEntitiesSelection().GetReferenceOriginIndex() ) != true );

			if( mpDeleteReferanceButton.Enabled != lbEnabled )
			{
				mpDeleteReferanceButton.Enabled = lbEnabled;
			}
		}
	}
}
