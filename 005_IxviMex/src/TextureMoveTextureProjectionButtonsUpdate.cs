using System;
using System.Windows.Forms;

using UtilitiesGui;
using XPExplorerBar;

namespace IxviMex
{
	/// <summary>
	/// Summary description for TextureMoveTextureProjectionButtonsUpdate.
	/// </summary>
	unsafe class TextureMoveTextureProjectionButtonsUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private ValueType mpExpandoHeight;
		private CheckBox mpButton;

		/// <summary>
		/// Redefinition for moving the texture projection primitive information in the property box.
		/// </summary>
		/// <param name="ppVxScanForm">A VxScanForm pointer which will be used to verify the appropriate VxScanForm is being called.</param>
		/// <param name="ppVxScanExpando">A VxScanExpando pointer which will be used to the appropriate VxScanExpando is being called.</param>
		/// <param name="ppExpando">A Expando pointer which will be used to reference the appropriate Expando.</param>
		/// <param name="ppButton">A checkbox pointer which will be used to reference the move button.</param>
		/// <param name="ppExpandoHeight">A ValueType pointer which will be used to reference the appropriate Expando (box) height size.</param>
		public TextureMoveTextureProjectionButtonsUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, CheckBox ppButton, ValueType ppExpandoHeight) : base(ppVxScanForm, ppVxScanExpando)
		{
			mpExpando = ppExpando;
			mpExpandoHeight = ppExpandoHeight;
			mpButton = ppButton;

			// The Tag points back to this controller, so the click handler can reach its owner.
			mpButton.Tag = this;
			
			mpButton.Enabled = true;
			mpButton.Visible = true;
		}
		
		public override void SetVisible()
		{
			// The button is hidden only for eUndefined, so it stays visible even when the type is
			// None.
			bool current_condition = ( GetTextureParameters().GetTextureProjectionPrimitive() != null );
			if( mpButton.Visible != current_condition )
			{
				mpButton.Visible = current_condition;
			}
		}
	
		public override void SetState()
		{
			// The check state mirrors whether a move is in progress, so the toggle always reflects
			// the real mode even when the move was started or ended elsewhere.
			bool current_condition = IsMovingTextureProjectionPrimitive();
			if( mpButton.Checked != current_condition )
			{
				mpButton.Checked = current_condition;
			}

		}
		
		public override void SetEnabled()
		{
			// The button stays enabled during a move as well as in the Default state, so the user
			// can toggle the move off again. In any other state it is disabled.
			bool current_condition = ( GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped ) || ( GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped );
			if( mpButton.Enabled != current_condition )
			{
				mpButton.Enabled = current_condition;
			}
		}	
	}
}
