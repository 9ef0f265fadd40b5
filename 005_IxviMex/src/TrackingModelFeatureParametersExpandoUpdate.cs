/*
 * Parent updater for the model feature parameters expando. It builds two child updaters, one for
 * the critical checkbox and one for the apply and cancel buttons, and passes each of them the same
 * boxed height of 32. It decides itself whether the whole expando is visible.
 */
using System;
using System.Windows.Forms;
using XPExplorerBar;
using ConfigurationGui;

namespace IxviMex
{
	/// <summary>
	/// Summary description for TrackingModelFeatureParametersExpandoUpdate.
	/// </summary>
	class TrackingModelFeatureParametersExpandoUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private System.ValueType mpExpandoHeight;

		public TrackingModelFeatureParametersExpandoUpdate( VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando , Expando ppExpando ) 
			: base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			// The int 32 is boxed into a ValueType once, and this single box is shared by both
			// children.
			mpExpandoHeight = 32;

			AddChild( new TrackingModelFeatureCriticalCheckBoxUpdate( ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTrackingFeatureCriticalCheckBox, mpExpandoHeight ) );
			AddChild( new TrackingModelFeatureParametersApplyCancelButtonsUpdate( ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTrackingFeatureApplyButton, ppVxScanExpando.mpTrackingFeatureCancelButton, mpExpandoHeight ) );
		}

		public override void SetVisible( )
		{
			bool lVisible = ( GetDisplayType() == DisplayType.TrackingModelFeature) || ( GetDisplayType() == DisplayType.TrackingModel );
			// The &= form does not short-circuit, so IsSelectedFeatureValid is called even when
			// the display type check failed.
			lVisible &= GetModelFeaturesParameters().IsSelectedFeatureValid();
			// The scan must be valid too. IsScanValid is called first on every refresh.
			lVisible = GetConfigurationGuiForm().IsScanValid() && lVisible;

			Expando pExpando = mpExpando; if( pExpando.Visible!=lVisible ) pExpando.Visible = lVisible;
		}
	}

}
