/*
 * Places the set-as-origin button at the shared height, and enables it from the form's entity
 * selection using the same rule as the delete-reference button.
 */
using System;
using System.Windows.Forms;

namespace IxviMex
{
	class SetAsOriginButtonUpdate : VxScanExpandoControlUpdateBase
	{
		private XPExplorerBar.Expando mpExpando;
		private System.Windows.Forms.Button mpSetAsOriginButton;
		private System.ValueType mpExpandoHeight;
		
		public SetAsOriginButtonUpdate( VxScanForm ppVxScanForm,
			                                 VxScanExpando ppVxScanExpando,
			                                 XPExplorerBar.Expando ppExpando,
			                                 System.Windows.Forms.Button ppSetAsOriginButton,
			                                 System.ValueType ppExpandoHeight ):
		base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			mpSetAsOriginButton = ppSetAsOriginButton;
			mpExpandoHeight = ppExpandoHeight;
		}

		public override void SetLocation()
		{
			mpSetAsOriginButton.Top = (int)mpExpandoHeight;
		}

		public override void SetEnabled()
		{
			// Exactly one entity must be selected, and it must not be the reference origin.
			// Selecting the origin alone, or selecting two entities, disables the button.
			bool lbEnabled = 
				( mpVxScanForm.GetEntitiesSelection().GetSelectedEntitiesCount() == 1 ) &&
				( mpVxScanForm.GetEntitiesSelection().IsEntitySelected( mpVxScanForm.GetEntitiesSelection().GetReferenceOriginIndex() ) != true );

			if( mpSetAsOriginButton.Enabled != lbEnabled )
			{
				mpSetAsOriginButton.Enabled = lbEnabled;
			}
		}
	}
}
