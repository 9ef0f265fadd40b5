/*
 * Parent updater for the tracking sequence expando. It creates eight child updaters: model count,
 * selected time, detected feature count, trigger, polarity, acquisition rate, filtering and
 * oversampling. Each child gets its own label from the scan expando and the same boxed height.
 * Every child reads the scan through the configuration form and writes its own label text. This
 * class only decides whether the whole expando is visible: the display type must be tracking
 * sequence and the scan must be valid.
 */
using System;
using System.Windows.Forms;
// using UILibrary; (no such library here, nothing of it is used)
using System.Drawing.Imaging;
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
	/// Summary description for TrackingSequenceExpandoUpdate.
	/// </summary>
	class TrackingSequenceExpandoUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private System.ValueType mpExpandoHeight;

		public TrackingSequenceExpandoUpdate( VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando , Expando ppExpando ) 
			: base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			// The int 32 is boxed once into a ValueType, and this single object is handed to all
			// eight children.
			mpExpandoHeight = 32;

			// The children are added in the order their rows appear, starting with the model
			// count.
			AddChild( new TrackingSequenceModelCountsExpandoUpdate( ppVxScanForm, ppVxScanExpando, ppExpando , ppVxScanExpando.mpTrackingSequenceModelCountLabel, mpExpandoHeight ) );
			AddChild( new TrackingSequenceSelectedTimeUpdate( ppVxScanForm, ppVxScanExpando, ppExpando , ppVxScanExpando.mpTrackingSequenceSelectedTimeLabel, mpExpandoHeight ) );
			AddChild( new TrackingSequenceDetectedFeatureCountUpdate( ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpSequenceDetailsDetectedFeatureCountLabel, mpExpandoHeight ) );
			AddChild( new TrackingSequenceDetailsTriggerUpdate( ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpSequenceDetailsTriggerLabel, mpExpandoHeight ) );
			AddChild( new TrackingSequenceDetailsPolarityUpdate( ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpSequenceDetailsPolarityLabel, mpExpandoHeight ) );
			AddChild( new TrackingSequenceDetailsSamplingRateUpdate( ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpSequenceDetailsSamplingRateLabel, mpExpandoHeight ) );
			AddChild( new TrackingSequenceDetailsFilteringUpdate( ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpSequenceDetailsFilteringLabel, mpExpandoHeight ) );
			AddChild( new TrackingSequenceDetailsOversamplingUpdate( ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpSequenceDetailsOversamplingLabel, mpExpandoHeight ) );
		}

		public override void SetVisible( )
		{
			bool lVisible = ( GetDisplayType() == DisplayType.TrackingSequence );
			// This reduces to the display type matching and the scan being valid. IsScanValid is
			// evaluated on every refresh regardless of the display type.
			lVisible &= ( GetConfigurationGuiForm().IsScanValid() && lVisible );
			
			Expando pExpando = mpExpando; if( pExpando.Visible!=lVisible ) pExpando.Visible = lVisible;
		}
	}

}
