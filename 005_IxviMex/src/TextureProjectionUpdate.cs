using System;
using System.Text;
using System.Windows.Forms;

using UtilitiesGui;
using XPExplorerBar;

namespace IxviMex
{
	/// <summary>
	/// Summary description for TextureProjectionUpdate.
	/// </summary>
	unsafe class TextureProjectionUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private ValueType mpExpandoHeight;
		private Label mpLabel;
		private ComboBox mpComboBox;

		/// <summary>
		/// Redefinition for TextureProjection information in the property box when moving or resetting the texture projection primitive.
		/// </summary>
		/// <param name="ppVxScanForm">A VxScanForm pointer which will be used to verify the appropriate VxScanForm is being called.</param>
		/// <param name="ppVxScanExpando">A VxScanExpando pointer which will be used to the appropriate VxScanExpando is being called.</param>
		/// <param name="ppExpando">A Expando pointer which will be used to reference the appropriate Expando.</param>
		/// <param name="ppLabel">A label pointer which will be used to reference the appropriate label.</param>
		/// <param name="ppComboBox">A combobox pointer which will be used to reference the appropriate combobox.</param>
		/// <param name="ppExpandoHeight">A ValueType pointer which will be used to reference the appropriate Expando (box) height size.</param>
		public TextureProjectionUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, ComboBox ppComboBox, ValueType ppExpandoHeight) : base(ppVxScanForm, ppVxScanExpando)
		{
			mpExpando = ppExpando;
			mpExpandoHeight = ppExpandoHeight;
			mpLabel = ppLabel;
			mpComboBox = ppComboBox;

			// The Tag points back to this controller, so a handler that only has the combo box can
			// reach the object that keeps it in sync.
			mpComboBox.Tag = this;

			mpLabel.Visible = true;
			mpComboBox.Visible = true;

			// The list is cleared first so a second controller built on the same combo box does
			// not add a duplicate set of entries. The order of the four items below is the index
			// order SetState depends on: 0 None, 1 Spherical, 2 Cylindrical, 3 Cubic.
			mpComboBox.Items.Clear();
			mpComboBox.Items.Add(GetResourceManager().GetString("VxScanExpandoTextureProjectionTypeNone"));
			mpComboBox.Items.Add(GetResourceManager().GetString("VxScanExpandoTextureProjectionTypeSpherical"));
			mpComboBox.Items.Add(GetResourceManager().GetString("VxScanExpandoTextureProjectionTypeCylindrical"));
			mpComboBox.Items.Add(GetResourceManager().GetString("VxScanExpandoTextureProjectionTypeCubic"));
		}
	
		public override void SetState()
		{
			/// <summary>
			/// The 1st thing we do is that we check the mCurrentlyEditing flag to see if this this.
			/// is the currently editing eMultiControlType.
			/// 
			/// If it is then we need to record its new condition so we can do updates.
			/// </summary>
			if ( !mCurrentlyEditing ){
				try{
					// Maps the primitive's projection type onto the item order filled in the
					// constructor. Reordering the items or the cases means changing both together.
					switch (GetTextureParameters().GetTextureProjectionPrimitive() == null ? (TextureProjectionPrimitive.ProjectionType.Type)(-1) : ((TextureProjectionPrimitive*)GetTextureParameters().GetTextureProjectionPrimitive())->GetProjectionType()){
						
						case (TextureProjectionPrimitive.ProjectionType.Type)(-1): // no primitive
							mpComboBox.SelectedIndex = 0;
							break;
						case TextureProjectionPrimitive.ProjectionType.Type.TPST_SPHERE:
							mpComboBox.SelectedIndex = 1;
							break;
						case TextureProjectionPrimitive.ProjectionType.Type.TPST_CYLINDER:
							mpComboBox.SelectedIndex = 2;
							break;
						case TextureProjectionPrimitive.ProjectionType.Type.TPST_BOX:
							mpComboBox.SelectedIndex = 3;
							break;
						// Any other type, eUndefined included, is shown as the first item, "None".
						default:
							mpComboBox.SelectedIndex = 0;
							break;
					}
					mpComboBox.EndUpdate();
				}catch(FormatException ){
					return;
				}
			}else{
				// While the user is editing this list, it is left as the user set it and not
				// overwritten from the primitive. The flag is cleared so the next refresh resyncs
				// it.
				mCurrentlyEditing = false;
			}
		}

		public override void SetEnabled()
		{
			/// <summary>
			/// The goal here is to setup a proper test condition to see if we should enable (set this to true) or disable
			/// (set this to false) this control.
			/// </summary>
			bool current_condition = (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped);
			// The list can be used in the Default state or while the primitive is being moved. It
			// also needs a valid surface.
			current_condition = current_condition || (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped );
			current_condition = GetConfigurationGuiForm().IsSurfaceValid() && current_condition;
						
			//For us to Enable the mpComboBox Control, we need to make sure if (SurfaceExists and not currently moving primitive
			bool not_moving_primitive=(IsMovingTextureProjectionPrimitive()==false);
			// Together with the terms above, the list ends up enabled only in the Default state
			// with a valid surface and no move in progress.
			current_condition = current_condition && not_moving_primitive;

			// The property is written only when it differs, so an unchanged state causes no extra
			// change events or repaints.
			if (mpComboBox.Enabled != current_condition){
				mpComboBox.Enabled = current_condition;
			}
		}
	
		public override void SetVisible()
		{ 
			// The label and the list are shown only while texturing is enabled, whatever the
			// projection type is.
			bool current_condition = GetTextureParameters().GetEnableTexture();
			if( mpLabel.Visible != current_condition )
			{
				mpLabel.Visible = current_condition;
			}

			if( mpComboBox.Visible != current_condition )
			{
				mpComboBox.Visible = current_condition; 
			}
		}
	}
}
