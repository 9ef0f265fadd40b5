/*
 * Updates the check box that toggles protect-facets mode. It swaps the caption while the mode is
 * on and shows the box only in the Full display mode. It enables the box either for a valid
 * surface in the Stopped state, or while the mode is on and the GUI is not Running.
 */
namespace IxviMex
{
	using System;
	using System.Text;
	using XPExplorerBar;
	using System.Windows.Forms;
	using ConfigurationGui;

	internal class FacetsRemoveIsolatedPatchesButtonUpdate : VxScanExpandoControlUpdateBase
	{
		public FacetsRemoveIsolatedPatchesButtonUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, CheckBox ppCheckBox, System.ValueType ppExpandoHeight) : base(ppVxScanForm, ppVxScanExpando)
		{
			mpExpando = ppExpando;
			mpCheckBox = ppCheckBox;
			mpExpandoHeight = ppExpandoHeight;
			mpCheckBox.Tag = this;
			// The caption set on the control is cached here so that SetState can restore it when
			// protect-facets mode is off.
			mpButtonText = mpCheckBox.Text;
		}

		public override void SetState()
		{
			if (IsProtectFacetsModeEnabled() == true)
				mpCheckBox.Text = GetResourceManager().GetString("VxScanExpandoRemoveIsolatedPatchesButtonAccept");
			else
				mpCheckBox.Text = mpButtonText;
		}

		public override void SetVisible()
		{
			// The expando's ShowControl and HideControl are used rather than Visible, so any
			// display mode other than Full hides the box.
			if (GetDisplayMode() == DisplayMode.Full)
				mpExpando.ShowControl(mpCheckBox);
			else
				mpExpando.HideControl(mpCheckBox);
		}

		public override void SetEnabled()
		{
			bool lEnable = GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;
			lEnable = GetConfigurationGuiForm().IsSurfaceValid() && (lEnable || GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			// Toggle button should always be active in Protect Facets mode, allowing the user to 
			// toggle back out after selecting a protected region
			lEnable = lEnable || (IsProtectFacetsModeEnabled() && GetGuiState() != ConfigurationGuiForm.GuiState.Running);
			if (mpCheckBox.Enabled != lEnable)
				mpCheckBox.Enabled = lEnable;
		}

		private Expando mpExpando;
		private CheckBox mpCheckBox;
		private System.ValueType mpExpandoHeight;
		private string mpButtonText;
	}
}
