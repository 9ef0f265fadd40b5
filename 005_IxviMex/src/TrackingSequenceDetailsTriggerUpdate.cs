/*
 * Shows whether the tracking sequence is triggered as master or slave, using localized text after
 * a localized prefix. A dash follows the prefix when there are no models. The label is left alone
 * when there is no scan or no sequence.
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
	class TrackingSequenceDetailsTriggerUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private Label mpLabel;
		private System.ValueType mpExpandoHeight;

		public TrackingSequenceDetailsTriggerUpdate( VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, System.ValueType ppExpandoHeight ) 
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
				Scan * pScan = (Scan*)GetConfigurationGuiForm().GetScan();

				if( pScan->TrackingSequence != null )
				{
					// The localized prefix is fetched once and shared by every branch below.
					string	lString = GetResourceManager().GetString("VxScanExpandoTrigger") + ": ";
					if (pScan->TrackingSequence->GetNumberOfModels() > 0)
					{
						// Only Master and Slave are matched. Any other trigger type leaves the
						// label unchanged, with no default case.
						switch (pScan->TrackingSequence->GetTriggerType())
						{		
						case TriggerType.Type.Master:
							mpLabel.Text = lString + GetResourceManager().GetString("VxScanExpandoSequenceTriggerMaster");
							break;
						case TriggerType.Type.Slave:
							mpLabel.Text = lString + GetResourceManager().GetString("VxScanExpandoSequenceTriggerSlave");
							break;
						}
					}
					else
						mpLabel.Text = lString + "-";
				}
			}
		}
	}
}
