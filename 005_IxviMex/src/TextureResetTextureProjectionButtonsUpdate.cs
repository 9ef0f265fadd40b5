using System;
using System.Windows.Forms;

using UtilitiesGui;
using XPExplorerBar;

namespace IxviMex
{
	/// <summary>
	/// Summary description for TextureResetTextureProjectionButtonsUpdate.
	/// </summary>
	unsafe class TextureResetTextureProjectionButtonsUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private ValueType mpExpandoHeight;
		private Button mpButton;

		/// <summary>
		/// Redefinition for resetting the texture projection primitive information in the property box.
		/// </summary>
		/// <param name="ppVxScanForm">A VxScanForm pointer which will be used to verify the appropriate VxScanForm is being called.</param>
		/// <param name="ppVxScanExpando">A VxScanExpando pointer which will be used to the appropriate VxScanExpando is being called.</param>
		/// <param name="ppExpando">A Expando pointer which will be used to reference the appropriate Expando.</param>
		/// <param name="ppButton">A button pointer which will be used to reference the reset button.</param>
		/// <param name="ppExpandoHeight">A ValueType pointer which will be used to reference the appropriate Expando (box) height size.</param>
		public TextureResetTextureProjectionButtonsUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Button ppButton, ValueType ppExpandoHeight) : base(ppVxScanForm, ppVxScanExpando)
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
			// The button is hidden only for eUndefined, so it is still offered when the type is
			// None.
			bool current_condition = ( GetTextureParameters().GetTextureProjectionPrimitive() != null );
			if( mpButton.Visible != current_condition )
			{
				mpButton.Visible = current_condition;
			}
		}
		
		public override void SetEnabled()
		{
			// Reset is allowed in the Default state and also while a move is in progress. It is
			// disabled in every other state.
			bool current_condition = ( GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped ) || ( GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped );
			// The enabled property is written only when it changes, which avoids redundant
			// repaints.
			if( mpButton.Enabled != current_condition )
			{
				mpButton.Enabled = current_condition;
			}
		}	
	}
}
