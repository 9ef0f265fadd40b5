using System;
using System.Windows.Forms;

using UtilitiesGui;
using XPExplorerBar;

namespace IxviMex
{
	/// <summary>
	/// Summary description for TextureProjectionParametersAngleUpdate.
	/// </summary>
	unsafe class TextureProjectionParametersAngleUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private ValueType mpGroupBoxHeight;
		private Label mpLabelLeft;
		private TextBox mpTextBoxX;
		private TextBox mpTextBoxY;
		private TextBox mpTextBoxZ;

		/// <summary>
		/// Redefinition for "Angle" component in the property box when moving or resetting the texture projection primitive.
		/// </summary>
		/// <param name="ppVxScanForm">A VxScanForm pointer which will be used to verify the appropriate VxScanForm is being called.</param>
		/// <param name="ppVxScanExpando">A VxScanExpando pointer which will be used to the appropriate VxScanExpando is being called.</param>
		/// <param name="ppExpando">A Expando pointer which will be used to reference the appropriate Expando.</param>
		/// <param name="ppLabelLeft">A label pointer which will be used to reference the left side (or the "main") label.</param>
		/// <param name="ppTextBoxX">A reference to the X textbox in Angle.</param>
		/// <param name="ppTextBoxY">A reference to the Y textbox in Angle.</param>
		/// <param name="ppTextBoxZ">A reference to the Z textbox in Angle.</param>
		/// <param name="ppGroupBoxHeight">A ValueType pointer which will be used to reference the appropriate Expando (box) height size.</param>
		public TextureProjectionParametersAngleUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabelLeft, TextBox ppTextBoxX, TextBox ppTextBoxY, TextBox ppTextBoxZ, ValueType ppGroupBoxHeight) : base(ppVxScanForm, ppVxScanExpando)
		{
			mpExpando = ppExpando;
			mpGroupBoxHeight = ppGroupBoxHeight;
			mpLabelLeft = ppLabelLeft;
			mpTextBoxX = ppTextBoxX;
			mpTextBoxY = ppTextBoxY;
			mpTextBoxZ = ppTextBoxZ;

			// All three boxes carry this controller as their Tag, so a handler on any axis reaches
			// the same owner.
			mpTextBoxX.Tag = this;
			mpTextBoxY.Tag = this;
			mpTextBoxZ.Tag = this;
			
			// The angle row has no unit label on the right, unlike the position and length rows.
			mpLabelLeft.Visible = true;
			mpTextBoxX.Visible = true;
			mpTextBoxY.Visible = true;
			mpTextBoxZ.Visible = true;

			mpTextBoxX.Enabled = true;
			mpTextBoxY.Enabled = true;
			// This class has no SetState or SetEnabled of its own, so it neither fills the angle
			// values nor changes whether the boxes are enabled.
			mpTextBoxZ.Enabled = true;
		}

		public override void SetVisible()
		{
			/// <summary>
			/// For us to verify that the Angle TextBox should be visible, we need to make sure 
			/// that the condition is "if (Spherical or Cylindrical or Cubic)".
			/// </summary>
			bool current_condition = ( ((TextureProjectionPrimitive*)GetTextureParameters().GetTextureProjectionPrimitive())->GetProjectionType() == TextureProjectionPrimitive.ProjectionType.Type.TPST_SPHERE )
									 || ( ((TextureProjectionPrimitive*)GetTextureParameters().GetTextureProjectionPrimitive())->GetProjectionType() == TextureProjectionPrimitive.ProjectionType.Type.TPST_CYLINDER )
									 || ( ((TextureProjectionPrimitive*)GetTextureParameters().GetTextureProjectionPrimitive())->GetProjectionType() == TextureProjectionPrimitive.ProjectionType.Type.TPST_BOX ); 

			//Visible settings for the Angle Label and TextBox
			if ( mpLabelLeft.Visible != current_condition ){
				// The visibility is written only when it changes, so an unchanged type causes no
				// extra layout work.
				mpLabelLeft.Visible = current_condition;
			}

			if ( mpTextBoxX.Visible != current_condition ){
				mpTextBoxX.Visible = current_condition;
			}

			if ( mpTextBoxY.Visible != current_condition ){
				mpTextBoxY.Visible = current_condition;
			}

			if ( mpTextBoxZ.Visible != current_condition ){
				mpTextBoxZ.Visible = current_condition;
			}
		}
	}
}
