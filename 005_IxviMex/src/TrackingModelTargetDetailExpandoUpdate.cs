/*
 * Parent updater for the tracking model target details expando. It creates four child updaters,
 * for the type, status, center and normal rows, and gives each a caption label and a value label
 * taken from the scan expando, plus a shared boxed height of 32. The expando is shown only for
 * tracking model or tracking model feature displays, and only when the scan is valid.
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
	/// Summary description for TrackingModelTargetDetailsExpandoUpdate.
	/// </summary>
	class TrackingModelTargetDetailExpandoUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private System.ValueType mpExpandoHeight;

		public TrackingModelTargetDetailExpandoUpdate( VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando , Expando ppExpando ) 
			: base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			// Boxed once and passed to all four children as the same object.
			mpExpandoHeight = 32;

			// Children are added in row order: type, status, center, normal.
			AddChild( new TargetDetailsTypeUpdate( ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTrackingTargetDetailTypeLabel , ppVxScanExpando.mpTrackingTargetTypeLabel, mpExpandoHeight ) );
			AddChild( new TargetDetailsStatusUpdate( ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTrackingTargetDetailStateLabel, ppVxScanExpando.mpTrackingTargetStateLabel, mpExpandoHeight ) );
			AddChild( new TargetDetailsCenterUpdate( ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTrackingTargetDetailCenterLabel, ppVxScanExpando.mpTrackingTargetCenterLabel, mpExpandoHeight ) );
			AddChild( new TargetDetailsNormalUpdate( ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTrackingTargetDetailNormalLabel, ppVxScanExpando.mpTrackingTargetNormalLabel, mpExpandoHeight ) );
		}

		public override void SetVisible( )
		{
			bool lVisible = ( GetDisplayType() == DisplayType.TrackingModelFeature) || ( GetDisplayType() == DisplayType.TrackingModel );
			// This works out to display type matched and scan valid. IsScanValid is called on
			// every refresh, even when the display type already failed.
			lVisible &= ( GetConfigurationGuiForm().IsScanValid() && lVisible );

			Expando pExpando = mpExpando; if( pExpando.Visible!=lVisible ) pExpando.Visible = lVisible;
		}
	}

}
