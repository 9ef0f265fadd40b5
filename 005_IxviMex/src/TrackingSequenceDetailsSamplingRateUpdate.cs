/*
 * Shows the tracking sequence's acquisition rate in Hz in a details label. The rate appears only
 * when the sequence has at least one model and uses master triggering; otherwise a dash is shown.
 * With no scan or no tracking sequence, the label keeps its previous text.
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
	/// <summary>
	/// Summary description for TrackingSequenceDetailsSamplingRateUpdate.
	/// </summary>
	class TrackingSequenceDetailsSamplingRateUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private Label mpLabel;
		private System.ValueType mpExpandoHeight;

		public TrackingSequenceDetailsSamplingRateUpdate( VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, System.ValueType ppExpandoHeight ) 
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
				Scan *pScan = (Scan*)GetConfigurationGuiForm().GetScan();

				if( pScan->TrackingSequence != null )
				{
					// Both conditions are required. A slave-triggered sequence shows a dash even
					// when it has models. Example: master triggering at 120 gives 120.00 followed
					// by the Hz unit.
					if (pScan->TrackingSequence->GetNumberOfModels() > 0 && pScan->TrackingSequence->GetTriggerType() == TriggerType.Type.Master)
						mpLabel.Text = GetResourceManager().GetString("VxScanExpandoAcquisitionRate") +
							": " + pScan->TrackingSequence->GetAcquisitionRate().ToString("0.00") + " " + GetResourceManager().GetString("VxScanExpandoHz");
					else
						mpLabel.Text = GetResourceManager().GetString("VxScanExpandoAcquisitionRate") +
							": -" ;
				}
			}
		}
	}
}
