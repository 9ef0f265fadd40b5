using System;
using System.Windows.Forms;

using UtilitiesGui;
using XPExplorerBar;

namespace IxviMex
{
	/// <summary>
	/// Summary description for TextureProjectionParametersPositionUpdate.
	/// </summary>
	unsafe class TextureProjectionParametersPositionUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private ValueType mpGroupBoxHeight;
		private Label mpLabelLeft;
		private Label mpLabelRight;
		private TextBox mpTextBoxX;
		private TextBox mpTextBoxY;
		private TextBox mpTextBoxZ;

		/// <summary>
		/// Redefinition for "Position" component in the property box when moving or resetting the texture projection primitive.
		/// </summary>
		/// <param name="ppVxScanForm">A VxScanForm pointer which will be used to verify the appropriate VxScanForm is being called.</param>
		/// <param name="ppVxScanExpando">A VxScanExpando pointer which will be used to the appropriate VxScanExpando is being called.</param>
		/// <param name="ppExpando">A Expando pointer which will be used to reference the appropriate Expando.</param>
		/// <param name="ppLabelLeft">A label pointer which will be used to reference the left side (or the "main") label.</param>
		/// <param name="ppTextBoxX">A reference to the X textbox in Position.</param>
		/// <param name="ppTextBoxY">A reference to the Y textbox in Position.</param>
		/// <param name="ppTextBoxZ">A reference to the Z textbox in Position.</param>
		/// <param name="ppLabelRight">A label pointer which will be used to reference the right side (or the "side") label.</param>
		/// <param name="ppGroupBoxHeight">A ValueType pointer which will be used to reference the appropriate Expando (box) height size.</param>
		public TextureProjectionParametersPositionUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabelLeft, TextBox ppTextBoxX, TextBox ppTextBoxY, TextBox ppTextBoxZ, Label ppLabelRight, ValueType ppGroupBoxHeight) : base(ppVxScanForm, ppVxScanExpando)
		{
			mpExpando = ppExpando;
			mpGroupBoxHeight = ppGroupBoxHeight;
			mpLabelLeft = ppLabelLeft;
			mpLabelRight = ppLabelRight;
			mpTextBoxX = ppTextBoxX;
			mpTextBoxY = ppTextBoxY;
			mpTextBoxZ = ppTextBoxZ;

			// All three boxes carry this controller as their Tag, so a handler on any axis reaches
			// the same owner.
			mpTextBoxX.Tag = this;
			mpTextBoxY.Tag = this;
			mpTextBoxZ.Tag = this;
			
			mpLabelLeft.Visible = true;
			mpTextBoxX.Visible = true;
			mpTextBoxY.Visible = true;
			mpTextBoxZ.Visible = true;
			// This class has no SetState, so it never writes the coordinate values into the boxes.
			mpLabelRight.Visible = true;

			// The boxes start out enabled. This class has no SetEnabled of its own, so no enable
			// rule is applied here.
			mpTextBoxX.Enabled = true;
			mpTextBoxY.Enabled = true;
			mpTextBoxZ.Enabled = true;
		}

		public override void SetVisible()
		{
			/// <summary>
			/// For us to verify that the Position TextBox should be visible, we need to make sure 
			/// that the condition is "if (Spherical or Cylindrical or Cubic)".
			/// </summary>
			bool current_condition = ( ((TextureProjectionPrimitive*)GetTextureParameters().GetTextureProjectionPrimitive())->GetProjectionType() == TextureProjectionPrimitive.ProjectionType.Type.TPST_SPHERE )
									 || ( ((TextureProjectionPrimitive*)GetTextureParameters().GetTextureProjectionPrimitive())->GetProjectionType() == TextureProjectionPrimitive.ProjectionType.Type.TPST_CYLINDER )
									 || ( ((TextureProjectionPrimitive*)GetTextureParameters().GetTextureProjectionPrimitive())->GetProjectionType() == TextureProjectionPrimitive.ProjectionType.Type.TPST_BOX );

			//Visible settings for the Position Label and TextBox
			if ( mpLabelLeft.Visible != current_condition ){
				// The visibility is written only when it changes. The unit label and all three
				// boxes follow one shared condition so the row appears and disappears as a whole.
				mpLabelLeft.Visible = current_condition;
			}

			if ( mpLabelRight.Visible != current_condition ){
				mpLabelRight.Visible = current_condition;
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
