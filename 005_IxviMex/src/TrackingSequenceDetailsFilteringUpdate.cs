/*
 * Writes the tracking sequence's filter delay, in seconds, into a details label. The delay is
 * converted by dividing the delay count by the acquisition rate. A dash is shown when the sequence
 * has no models. If there is no scan or no tracking sequence, the label keeps its previous text.
 */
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
	class TrackingSequenceDetailsFilteringUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private Label mpLabel;
		private System.ValueType mpExpandoHeight;

		public TrackingSequenceDetailsFilteringUpdate( VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, System.ValueType ppExpandoHeight ) 
			: base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			mpLabel = ppLabel;
			mpExpandoHeight = ppExpandoHeight;

			mpLabel.Visible = true;
		}

		public override unsafe void SetState( )
		{
			if( GetConfigurationGuiForm().GetScan() != null )
			{
				// The scan is read through a raw Scan pointer, which is why SetState is declared
				// unsafe.
				Scan *	pScan = (Scan*)GetConfigurationGuiForm().GetScan();
			
				if( pScan->TrackingSequence != null )
				{	
					if (pScan->TrackingSequence->GetNumberOfModels() > 0)
					{	
						// The cast makes this a floating-point division. Example: a delay of 30 at
						// a rate of 100 gives 0.300, displayed as 0.300 followed by the seconds
						// unit.
						float lFilterDelayInSecond = (float)pScan->TrackingSequence->GetFilterDelay() / pScan->TrackingSequence->GetAcquisitionRate();
						mpLabel.Text = GetResourceManager().GetString("VxScanExpandoFiltering") + ": " + lFilterDelayInSecond.ToString("0.000") + " " + GetResourceManager().GetString("VxScanExpandoSecond");
					}
					else
						mpLabel.Text = GetResourceManager().GetString("VxScanExpandoFiltering") + ": -";
				}
			}
		}
	}
}
