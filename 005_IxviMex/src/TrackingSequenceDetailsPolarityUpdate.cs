/*
 * Shows the tracking sequence's trigger polarity in a details label, using localized High or Low
 * text after a localized prefix. A dash follows the prefix when the sequence has no models. The
 * label is not touched when there is no scan or no sequence.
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
	/// Summary description for TrackingSequenceDetailsPolarityUpdate.
	/// </summary>
	class TrackingSequenceDetailsPolarityUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private Label mpLabel;
		private System.ValueType mpExpandoHeight;

		public TrackingSequenceDetailsPolarityUpdate( VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, System.ValueType ppExpandoHeight ) 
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
				// The Scan pointer makes this method unsafe; it is dereferenced only after the
				// null check above.
				Scan *pScan = (Scan*)GetConfigurationGuiForm().GetScan();

				if( pScan->TrackingSequence != null )
				{
					// The prefix is built once and reused by both the polarity branches and the
					// no-model branch.
					string	lString = GetResourceManager().GetString("VxScanExpandoPolarity") + ": ";
					if (pScan->TrackingSequence->GetNumberOfModels() > 0)
					{
						// Only High and Low are handled. Any other polarity value leaves the
						// label's previous text in place.
						switch (pScan->TrackingSequence->GetTriggerPolarity())
						{		
						case TriggerPolarityType.Type.High:
							mpLabel.Text = lString + GetResourceManager().GetString("VxScanExpandoPolarityHigh");
							break;
						case TriggerPolarityType.Type.Low:
							mpLabel.Text = lString + GetResourceManager().GetString("VxScanExpandoPolarityLow");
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
