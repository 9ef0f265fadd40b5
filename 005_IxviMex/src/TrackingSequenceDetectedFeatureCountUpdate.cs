using System;
using System.Windows.Forms;
// using UILibrary; (no such library here, nothing of it is used)
using System.Drawing.Imaging;
using System.Text;
using TrackerGui;
using TrackingGui;
using PhotoDisplay;
using XPExplorerBar;
using ConfigurationGui;
// using ViewerCommands; (no such library here, nothing of it is used)
using System.Resources;

namespace IxviMex
{
	/// <summary>
	/// Summary description for TrackingSequenceDetectedFeatureCountUpdate.
	/// </summary>
	class TrackingSequenceDetectedFeatureCountUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private Label mpLabel;
		private System.ValueType mpExpandoHeight;

		public TrackingSequenceDetectedFeatureCountUpdate( VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, System.ValueType ppExpandoHeight ) 
			: base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			mpLabel = ppLabel;
			mpExpandoHeight = ppExpandoHeight;

			mpLabel.Visible = true;
		}

		/// <summary>
		/// Shows the feature count for the model index equal to the model count.
		/// </summary>
		public override unsafe void SetState( )
		{
			if( GetConfigurationGuiForm().GetScan() != null )
			{
				Scan *	pScan = (Scan*)GetConfigurationGuiForm().GetScan();
			
				if( pScan->TrackingSequence != null )
				{	
					// The argument is the number of models, for example 3 when three models are
					// loaded, not an index taken from a selection.
					int lFeatureCount = pScan->TrackingSequence->GetModelFeatureCount(
						pScan->TrackingSequence->GetNumberOfModels() );

					mpLabel.Text = GetResourceManager().GetString("VxScanExpandoDetectedFeatureCount") + 
						": " + lFeatureCount.ToString("0");
				}
			}
		}
	}
}
