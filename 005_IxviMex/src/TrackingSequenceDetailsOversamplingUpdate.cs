/*
 * Shows the tracking sequence's sampling rate, derived from its decimation parameter, in a details
 * label. For slave triggering, the rate is shown as a multiplier. For master triggering, it is
 * shown in Hz, scaled from the acquisition rate. A dash is shown when there are no models, and the
 * label is left unchanged when there is no scan or no sequence.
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
	class TrackingSequenceDetailsOversamplingUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private Label mpLabel;
		private System.ValueType mpExpandoHeight;

		public TrackingSequenceDetailsOversamplingUpdate( VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, System.ValueType ppExpandoHeight ) 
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
				Scan *	pScan = (Scan*)GetConfigurationGuiForm().GetScan();
			
				if( pScan->TrackingSequence != null )
				{
					if (pScan->TrackingSequence->GetNumberOfModels() > 0)
					{	
						// A non-negative parameter p means a factor of p+1 above the base rate. A
						// negative p means a division by 1-p.
						int lSamplingRateParameter = pScan->TrackingSequence->GetDecimationRate();
						TriggerType.Type lTriggerType = pScan->TrackingSequence->GetTriggerType();

						// Any trigger type other than Slave or Master leaves the label as it was.
						if (lTriggerType == TriggerType.Type.Slave)
						{
							// Examples: p=2 gives "3x"; p=-1 gives "1/2x"; p=0 gives "1x".
							if (lSamplingRateParameter >= 0)
								mpLabel.Text = GetResourceManager().GetString("VxScanExpandoSamplingRate") + ": " + (lSamplingRateParameter + 1) + "x";
							else
								mpLabel.Text = GetResourceManager().GetString("VxScanExpandoSamplingRate") + ": 1/" +
									(1 - lSamplingRateParameter) + "x";
						}
						else if (lTriggerType == TriggerType.Type.Master)
						{
							float lSamplingRateInHz;

							// Example with an acquisition rate of 100: p=1 gives 200.00 Hz and
							// p=-3 gives 25.00 Hz.
							if (lSamplingRateParameter >= 0)
								lSamplingRateInHz = pScan->TrackingSequence->GetAcquisitionRate() * (lSamplingRateParameter + 1) ;
							else
								lSamplingRateInHz = (float)(pScan->TrackingSequence->GetAcquisitionRate() / (1 - lSamplingRateParameter));

							mpLabel.Text = GetResourceManager().GetString("VxScanExpandoSamplingRate") + ": " + 
								lSamplingRateInHz.ToString("0.00") + " " + GetResourceManager().GetString("VxScanExpandoHz");
						}
					}
					else
						mpLabel.Text = GetResourceManager().GetString("VxScanExpandoSamplingRate") + ": -";
				}
			}
		}
	}
}
