using System;
using System.Text;
using System.Windows.Forms;

using UtilitiesGui;
using XPExplorerBar;

namespace IxviMex
{
	/// <summary>
	/// Summary description for TextureProjectionParametersLengthXUpdate.
	/// </summary>
	unsafe class TextureProjectionParametersLengthXUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private ValueType mpGroupBoxHeight;
		private Label mpLabelLeft;
		private Label mpLabelRight;
		private TextBox mpTextBox;

		/// <summary>
		/// Redefinition for "TextureProjectionParametersLengthX" component in the property box when moving or resetting the texture projection primitive.
		/// </summary>
		/// <param name="ppVxScanForm">A VxScanForm pointer which will be used to verify the appropriate VxScanForm is being called.</param>
		/// <param name="ppVxScanExpando">A VxScanExpando pointer which will be used to the appropriate VxScanExpando is being called.</param>
		/// <param name="ppExpando">A Expando pointer which will be used to reference the appropriate Expando.</param>
		/// <param name="ppLabelLeft">A label pointer which will be used to reference the left side (or the "main") label.</param>
		/// <param name="ppTextBox">A textbox pointer which will be used to reference the center (or "main") textbox.</param>
		/// <param name="ppLabelRight">A label pointer which will be used to reference the right side (or the "side") label.</param>
		/// <param name="ppGroupBoxHeight">A ValueType pointer which will be used to reference the appropriate Expando (box) height size.</param>
		public TextureProjectionParametersLengthXUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabelLeft, TextBox ppTextBox, Label ppLabelRight, ValueType ppGroupBoxHeight) : base(ppVxScanForm, ppVxScanExpando)
		{
			mpExpando = ppExpando;
			mpGroupBoxHeight = ppGroupBoxHeight;
			mpLabelLeft = ppLabelLeft;
			mpLabelRight = ppLabelRight;
			mpTextBox = ppTextBox;

			// The Tag points back to this controller, so a handler that only has the text box can
			// reach its owner.
			mpTextBox.Tag = this;
			
			mpLabelLeft.Visible = true;
			mpTextBox.Visible = true;
			mpLabelRight.Visible = true;

			// The text box starts out enabled. This class has no SetEnabled of its own, so no
			// enable rule is applied here.
			mpTextBox.Enabled = true;
		}
		
		public override void SetVisible()
		{
			/// <summary>
			/// For us to verify that the LengthX TextBox should be visible, we need to make sure 
			/// that the condition is "if (Spherical or Cylindrical or Cubic)".
			/// </summary>
			bool current_condition;
			// The length field is shown for all three real shapes. It is hidden for None and for
			// any other type.
			if( ( ((TextureProjectionPrimitive*)GetTextureParameters().GetTextureProjectionPrimitive())->GetProjectionType() == TextureProjectionPrimitive.ProjectionType.Type.TPST_SPHERE ) ||
				( ((TextureProjectionPrimitive*)GetTextureParameters().GetTextureProjectionPrimitive())->GetProjectionType() == TextureProjectionPrimitive.ProjectionType.Type.TPST_CYLINDER ) ||
				( ((TextureProjectionPrimitive*)GetTextureParameters().GetTextureProjectionPrimitive())->GetProjectionType() == TextureProjectionPrimitive.ProjectionType.Type.TPST_BOX ) )
			{
				current_condition = true;
			}else{
				current_condition = false;
			}

			//Visible settings for the LengthX Label and TextBox
			if ( mpLabelLeft.Visible != current_condition ){
				// Each control is written only when its visibility changes, which avoids redundant
				// layout and repaint work.
				mpLabelLeft.Visible = current_condition;
			}

			if ( mpTextBox.Visible != current_condition ){
				mpTextBox.Visible = current_condition;
			}

			if ( mpLabelRight.Visible != current_condition ){
				mpLabelRight.Visible = current_condition;
			}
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
			if ( mCurrentlyEditing ){
				// While the user is typing in this box, the text is not overwritten. The flag is
				// cleared so the next refresh shows the stored value again.
				mCurrentlyEditing = false;
			}else{
				/// <summary>
				/// Determine what the LeftLabel text should be used as.
				/// </summary>
				switch( ((TextureProjectionPrimitive*)GetTextureParameters().GetTextureProjectionPrimitive())->GetProjectionType() ){
					case TextureProjectionPrimitive.ProjectionType.Type.TPST_SPHERE:
						mpLabelLeft.Text = GetResourceManager().GetString("VxScanExpandoTextureProjectionParametersLengthSphereRadius");
						break;
					case TextureProjectionPrimitive.ProjectionType.Type.TPST_CYLINDER:
						mpLabelLeft.Text = GetResourceManager().GetString("VxScanExpandoTextureProjectionParametersLengthCylinderLength");
						break;
					case TextureProjectionPrimitive.ProjectionType.Type.TPST_BOX:
						mpLabelLeft.Text = GetResourceManager().GetString("VxScanExpandoTextureProjectionParametersLengthCubeLengthX");
						break;
				}

				/// <summary>
				/// Get the X length value and convert it to the current length unit to display in the GUI (mpTextbox.text).
				/// </summary>
				double lengthx = GetTextureParameters().GetTextureProjectionLengthX();
				double textbox_text = UnitsManager.MillimeterToLengthUnit(lengthx);

				/// <summary>
				/// Lastly we will display textbox_text on the Gui.
				/// </summary>
				mpTextBox.Text = textbox_text.ToString(UtilitiesGui.UnitsManager.LengthUnitSmallFormat());
				// The unit symbol is refreshed on every update, so a change of units shows up
				// together with the converted number.
				mpLabelRight.Text = UnitsManager.LengthUnitSymbol();		
			}
		}
	}
}
