using System.Windows.Forms;

using UtilitiesGui;

namespace PhotogrammetryGui
{
	internal class ApplyCancelConfigurationButtonUpdate : ConfigureSystemUpdateBase
	{
		private Button mpApplyConfigurationButton;
		private Button mpCancelConfigurationButton;

		/// <summary>
		/// Apply and Cancel are enabled only while unapplied changes exist; Enabled is assigned
		/// only when it differs, to avoid needless control refreshes.
		/// </summary>
		public override void SetEnabled()
		{
			bool pEnabled = mpControl.mpParameters.IsParametersChanged();
			Button pControl;
			pControl = mpApplyConfigurationButton;
			if( pControl.Enabled != pEnabled ) { pControl.Enabled = pEnabled; }
			pControl = mpCancelConfigurationButton;
			if( pControl.Enabled != pEnabled ) { pControl.Enabled = pEnabled; }
		}
	}
}
