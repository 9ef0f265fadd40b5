using System;
using System.Windows.Forms;

using UtilitiesGui;
using XPExplorerBar;

namespace IxviMex
{
	/// <summary>
	/// Summary description for TextureProjectionParametersXYZLabelUpdate.
	/// </summary>
	unsafe class TextureProjectionParametersXYZLabelUpdate : VxScanExpandoControlUpdateBase
	{
		private ValueType mpGroupBoxHeight;
		private Label mpXLabel;
		private Label mpYLabel;
		private Label mpZLabel;

		/// <summary>
		/// Redefinition for label information in the property box when moving or resetting the texture projection primitive.
		/// </summary>
		/// <param name="ppVxScanForm">A VxScanForm pointer which will be used to verify the appropriate VxScanForm is being called.</param>
		/// <param name="ppVxScanExpando">A VxScanExpando pointer which will be used to the appropriate VxScanExpando is being called.</param>
		/// <param name="ppExpando">A Expando pointer which will be used to reference the appropriate Expando.</param>
		/// <param name="ppXLabel">A label pointer which will be used to reference the appropriate X-label.</param>
		/// <param name="ppYLabel">A label pointer which will be used to reference the appropriate Y-label.</param>
		/// <param name="ppZLabel">A label pointer which will be used to reference the appropriate Z-label.</param>
		/// <param name="ppGroupBoxHeight">A ValueType pointer which will be used to reference the appropriate Expando (box) height size.</param>
		public TextureProjectionParametersXYZLabelUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppXLabel, Label ppYLabel, Label ppZLabel, ValueType ppGroupBoxHeight) : base(ppVxScanForm, ppVxScanExpando)
		{
			// Unlike the sibling controllers, this one keeps no Expando and sets no Tag, because
			// none of these labels take input.
			mpGroupBoxHeight = ppGroupBoxHeight;
			mpXLabel = ppXLabel;
			mpYLabel = ppYLabel;
			mpZLabel = ppZLabel;

			// All three column labels start out visible. SetVisible then hides them when no shape
			// is chosen.
			mpXLabel.Visible = true;
			mpYLabel.Visible = true;
			mpZLabel.Visible = true;
		}
		
		public override void SetVisible()
		{ 
			// The X, Y and Z column headers sit above the position and angle fields. They follow
			// the same rule as those fields: shown for any real shape, hidden for None and for any
			// other type.
			bool current_condition = ( ((TextureProjectionPrimitive*)GetTextureParameters().GetTextureProjectionPrimitive())->GetProjectionType() == TextureProjectionPrimitive.ProjectionType.Type.TPST_SPHERE )
									 || ( ((TextureProjectionPrimitive*)GetTextureParameters().GetTextureProjectionPrimitive())->GetProjectionType() == TextureProjectionPrimitive.ProjectionType.Type.TPST_CYLINDER )
									 || ( ((TextureProjectionPrimitive*)GetTextureParameters().GetTextureProjectionPrimitive())->GetProjectionType() == TextureProjectionPrimitive.ProjectionType.Type.TPST_BOX );
			
			// Each label is written only when its visibility changes, which avoids redundant
			// layout work.
			if( mpXLabel.Visible != current_condition )
			{
				mpXLabel.Visible = current_condition;
			}

			if( mpYLabel.Visible != current_condition )
			{
				mpYLabel.Visible = current_condition;
			}

			if( mpZLabel.Visible != current_condition )
			{
				mpZLabel.Visible = current_condition;
			}
		}	
	}
}
