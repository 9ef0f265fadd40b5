/*
 * Writes the point count of the last selected boundary into a label, followed by a localized unit
 * word. SetState reads the count through the form's boundary selection and the native boundary
 * pointer. The constructor makes the label visible up front.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;

namespace IxviMex
{
	class BoundaryPointCountUpdate : VxScanExpandoControlUpdateBase
	{
		private XPExplorerBar.Expando mpExpando;
		private System.Windows.Forms.Label mpLabel;
		private System.ValueType mpExpandoHeight;
		
		public BoundaryPointCountUpdate( VxScanForm ppVxScanForm,
			                                VxScanExpando ppVxScanExpando,
			                                XPExplorerBar.Expando ppExpando,
			                                Label ppLabel,
			                                System.ValueType ppExpandoHeight ):
		base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			mpLabel = ppLabel;
			mpExpandoHeight = ppExpandoHeight;
			
			mpLabel.Visible = true;
		}

		public unsafe override void SetState()
		{
			if( mpVxScanForm.GetBoundariesSelection().GetSelectedBoundariesCount() >= 0 )
			{
				// A null pointer leaves nothing to show, and the label keeps its previous text.
				Vx.clDBEntity.DBBoundary* lpSelectedBoundary = (Vx.clDBEntity.DBBoundary*)mpVxScanForm.GetBoundariesSelection().GetLastSelectedBoundary();
				if( lpSelectedBoundary != null )
				{
					int lnBoundaryPointCount = lpSelectedBoundary[0].__GetPointCount();

					// Only counts above 1 take the plural resource, so 0 and 1 both use the
					// singular. For example, 3 points gives "3 " followed by the plural string.
					if( lnBoundaryPointCount > 1 )
					{
						mpLabel.Text = lnBoundaryPointCount.ToString( "0" ) + " " + GetResourceManager().GetString( "VxScanExpandoPointsPlurial" );
					}
					else
					{
						mpLabel.Text = lnBoundaryPointCount.ToString( "0" ) + " " + GetResourceManager().GetString( "VxScanExpandoPoints" );
					}
				}
			}
		}
	}
}
