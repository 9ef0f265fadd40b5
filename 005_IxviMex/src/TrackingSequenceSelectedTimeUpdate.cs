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
using System.Windows;

namespace IxviMex
{
	/// <summary>
	/// Summary description for TrackingSequenceSelectedTimeUpdate.
	/// </summary>
	class TrackingSequenceSelectedTimeUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private Label mpLabel;
		private System.ValueType mpExpandoHeight;

		public TrackingSequenceSelectedTimeUpdate( VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, System.ValueType ppExpandoHeight ) 
			: base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			mpLabel = ppLabel;
			mpExpandoHeight = ppExpandoHeight;

			mpLabel.Visible = true;
		}

		/// <summary>
		/// Shows the sequence timing returned by the native sequence, formatted by the shared time
		/// formatter.
		/// </summary>
		public override unsafe void SetState( )
		{
			if( GetConfigurationGuiForm().GetScan() != null )
			{
				Scan *	pScan = (Scan*)GetConfigurationGuiForm().GetScan();
			
				if( pScan->TrackingSequence != null )
				{	
					// The unsigned timestamp is cast to float before formatting. This can round
					// values above 2^24.
					uint lTimestamp = pScan->TrackingSequence->GetModelSequenceTiming();
					mpLabel.Text = GetResourceManager().GetString("VxScanExpandoSelectedTime") + ": " + TrackingUtilities.TimeValueToStringLargeFormat((float)lTimestamp);
				}
			}
		}
	}
}
