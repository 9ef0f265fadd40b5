/*
 * Controls the positioning-details expando and owns three label updates: positioning features,
 * coded features and observed positioning features. All three are built with a boxed height of 32.
 * SetEnabled ties the panel to the Stopped and AllEnabled GUI states. SetVisible combines the
 * display type, the tree setting and scan checks, then lets two display modes show the panel
 * regardless of those checks.
 */
using System;
using System.Windows.Forms;

namespace IxviMex
{
	class PositioningDetailsExpandoUpdate : VxScanExpandoControlUpdateBase
	{
		private XPExplorerBar.Expando mpExpando;
		private System.ValueType mpExpandoHeight;
		
		public PositioningDetailsExpandoUpdate( VxScanForm ppVxScanForm,
			                                    VxScanExpando ppVxScanExpando,
			                                    XPExplorerBar.Expando ppExpando ):
		base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;

			mpExpandoHeight = 32;
			
			AddChild( new PositioningFeaturesDetailsLabelUpdate( ppVxScanForm,
				                                                 ppVxScanExpando,
				                                                 ppExpando,
				                                                 ppVxScanExpando.mpPositioningFeaturesDetailsLabel,
				                                                 mpExpandoHeight ) );

			AddChild( new CodedFeaturesDetailsLabelUpdate( ppVxScanForm,
				                                           ppVxScanExpando,
				                                           ppExpando,
				                                           ppVxScanExpando.mpCodedFeaturesDetailsLabel,
				                                           mpExpandoHeight ) );

			AddChild( new ObservedPositioningFeaturesDetailsLabel( ppVxScanForm,
				                                                   ppVxScanExpando,
				                                                   ppExpando,
				                                                   ppVxScanExpando.mpObservedPositioningFeaturesDetailsLabel,
				                                                   mpExpandoHeight ) );
		}

		public override void SetEnabled()
		{
			bool lbEnabled = ( GetGuiState() == global::ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped );

			lbEnabled |= ( GetGuiState() == global::ConfigurationGui.ConfigurationGuiForm.GuiState.AllEnabled );

			if( mpExpando.Enabled != lbEnabled )
			{
				mpExpando.Enabled = lbEnabled;
			}
		}

		public override void SetVisible()
		{
			XPExplorerBar.Expando lpExpando = mpExpando;

			// Together with the next line, this leaves the flag true exactly when the display type
			// is Project, whatever GetScanName returns.
			bool lbVisible = ( ( GetDisplayType() == global::ConfigurationGui.DisplayType.Project )&&
				               ( GetConfigurationGuiForm().GetScanName() != null ) );

			lbVisible |= ( GetDisplayType() == global::ConfigurationGui.DisplayType.Project );

			// Each &= can only clear the flag. In Project view, hiding positioning in the tree, a
			// scan without feature support, or an invalid scan each hides the panel.
			lbVisible &= GetShowPositioningInTree();

			lbVisible &= GetConfigurationGuiForm().IsFeaturesSupported();
			
			lbVisible &= GetConfigurationGuiForm().IsScanValid();


			// These |= steps come after the &= steps, so EditFeaturesWithParameters or
			// ScanWithParameters shows the panel whatever the earlier checks gave. For example,
			// mode ScanWithParameters with IsScanValid false still yields true.
			lbVisible |= ( GetDisplayMode() == DisplayMode.EditFeaturesWithParameters );
			
			lbVisible |= ( GetDisplayMode() == DisplayMode.ScanWithParameters );

			if( lpExpando.Visible != lbVisible )
			{
				lpExpando.Visible = lbVisible;
			}
		}
	}
}
