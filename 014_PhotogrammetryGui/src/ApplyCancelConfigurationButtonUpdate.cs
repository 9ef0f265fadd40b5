/*
 * Keeps the Apply and Cancel buttons enabled exactly while the configure-system parameters hold
 * unapplied changes, so the two buttons are always enabled or disabled together.
 */
using System.Windows.Forms;

using UtilitiesGui;

namespace PhotogrammetryGui
{
	internal class ApplyCancelConfigurationButtonUpdate : ConfigureSystemUpdateBase
	{
		private Button mpApplyConfigurationButton;
		private Button mpCancelConfigurationButton;

		public ApplyCancelConfigurationButtonUpdate( ConfigureSystemControl ppControl, PhotogrammetryManagerGui ppPhotogrammetryGui, Button ppApplyButton, Button ppCancelButton )
			: base( ppControl, ppPhotogrammetryGui )
		{
			mpApplyConfigurationButton = ppApplyButton;
			mpCancelConfigurationButton = ppCancelButton;
			// Tagging both buttons with this updater lets ControlUpdateBase.GetUpdater find it
			// again from either button.
			mpApplyConfigurationButton.Tag = this;
			mpCancelConfigurationButton.Tag = this;
		}

		public override void SetEnabled()
		{
			bool pEnabled = mpControl.mpParameters.IsParametersChanged();
			Button pControl;
			pControl = mpApplyConfigurationButton;
			// Enabled is written only when it differs, so a refresh with no change sets no
			// property.
			if( pControl.Enabled != pEnabled ) { pControl.Enabled = pEnabled; }
			pControl = mpCancelConfigurationButton;
			if( pControl.Enabled != pEnabled ) { pControl.Enabled = pEnabled; }
		}
	}
}
