using System;
using System.Windows.Forms;

using UtilitiesGui;
using XPExplorerBar;

namespace IxviMex
{
	/// <summary>
	/// Summary description for TextureSizeUpdate.
	/// </summary>
	unsafe class TextureSizeUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private ValueType mpGroupBoxHeight;
		private Label mpLabel;
		private ComboBox mpComboBox;
		
		/// <summary>
		/// Redefinition for TextureSize information in the property box when moving or resetting the texture projection primitive.
		/// </summary>
		/// <param name="ppVxScanForm">A VxScanForm pointer which will be used to verify the appropriate VxScanForm is being called.</param>
		/// <param name="ppVxScanExpando">A VxScanExpando pointer which will be used to the appropriate VxScanExpando is being called.</param>
		/// <param name="ppExpando">A Expando pointer which will be used to reference the appropriate Expando.</param>
		/// <param name="ppLabel">A label pointer which will be used to reference the appropriate label.</param>
		/// <param name="ppComboBox">A combobox pointer which will be used to reference the appropriate combobox.</param>
		/// <param name="ppGroupBoxHeight">A ValueType pointer which will be used to reference the appropriate Expando (box) height size.</param>
		public TextureSizeUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, ComboBox ppComboBox, ValueType ppGroupBoxHeight) : base(ppVxScanForm, ppVxScanExpando)
		{
			mpExpando = ppExpando;
			mpGroupBoxHeight = ppGroupBoxHeight;
			mpLabel = ppLabel;
			mpComboBox = ppComboBox;

			// The Tag points back to this controller, so a handler that only has the combo box can
			// reach its owner.
			mpComboBox.Tag = this;

			mpLabel.Visible = true;
			// This constructor adds no items. The list must already hold the four sizes in
			// ascending order so the indexes in SetState line up.
			mpComboBox.Visible = true;
		}
	
		public override void SetState()
		{
			/// <summary>
			/// The 1st thing we do is that we check the mCurrentlyEditing flag to see if this this.
			/// is the currently editing eMultiControlType.
			/// 
			/// If it is then we need to record its new condition so we can do "fast control updates"
			/// that help make this controller easy to use.
			/// </summary>
			if ( !mCurrentlyEditing )
			{
				try{
					// Maps the stored size to the list index: 0 is 128 px, 1 is 256 px, 2 is 512
					// px and 3 is 1024 px. There is no default case, so any other size leaves the
					// current selection as it is.
					switch ( ConfigurationGuiNative.TextureProjectionPrimitive_GetPixelSize((TextureProjectionPrimitive*)GetTextureParameters().GetTextureProjectionPrimitive()) ){
						
						case (TextureProjectionPrimitive.TextureSize.Type)0: // the list index the size list stores (128px)
							mpComboBox.SelectedIndex = 0;
							break;
						case (TextureProjectionPrimitive.TextureSize.Type)1: // the list index the size list stores (256px)
							mpComboBox.SelectedIndex = 1;
							break;
						case (TextureProjectionPrimitive.TextureSize.Type)2: // the list index the size list stores (512px)
							mpComboBox.SelectedIndex = 2;
							break;
						case (TextureProjectionPrimitive.TextureSize.Type)3: // the list index the size list stores (1024px)
							mpComboBox.SelectedIndex = 3;
							break;
					}

					mpComboBox.EndUpdate();
				}catch(FormatException ){
					return;
				}
			}else{
				// While the user is editing this list, the user's choice is kept. The flag is
				// cleared so the next refresh resyncs it from the primitive.
				mCurrentlyEditing = false;
			}
		}
		
		public override void SetEnabled()
		{
			/// <summary>
			/// The goal here is to setup a proper test condition to see if we should enable (set this to true) or disable
			/// (set this to false) this control.
			/// </summary>
			bool current_condition = ( GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped );
			// Unlike the projection-type list, this one does not require a valid surface. Both the
			// label and the list follow the same rule.
			current_condition = current_condition || ( GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped );

			//For Enabling TextureSize mpLabel and mpComboBox Controls, we need to make sure that we are not moving primitives
			bool not_moving_primitive = ( IsMovingTextureProjectionPrimitive() == false );
			// In effect, the label and list are enabled only in the Default state with no
			// primitive move in progress.
			current_condition = current_condition && not_moving_primitive;

			if( mpLabel.Enabled != current_condition )
			{
				mpLabel.Enabled = current_condition;
			}

			if ( mpComboBox.Enabled != current_condition ){
				mpComboBox.Enabled = current_condition;
			}
		}	
	}
}
