/*
 * Keeps the facets Apply and Cancel buttons visible, and enables both of them only while a
 * facets-parameter change is pending and the GUI is not Running.
 */
namespace IxviMex
{
	using System;
	using XPExplorerBar;
	using System.Windows.Forms;
	using ConfigurationGui;

	internal class FacetsParametersApplyCancelButtonsUpdate : VxScanExpandoControlUpdateBase
	{
		public FacetsParametersApplyCancelButtonsUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Button ppApplyButton, Button ppCancelButton, System.ValueType ppExpandoHeight) : base(ppVxScanForm, ppVxScanExpando)
		{
			mpExpando = ppExpando;
			mpApplyButton = ppApplyButton;
			mpCancelButton = ppCancelButton;
			mpExpandoHeight = ppExpandoHeight;
			mpApplyButton.Visible = true;
			mpCancelButton.Visible = true;
		}

		public override void SetEnabled()
		{
			// Both buttons share this one flag, so Cancel is never enabled while Apply is
			// disabled; e.g. a change made while Running leaves both disabled until the state
			// leaves Running.
			bool lEnable = GetFacetsParametersChange() && GetGuiState() != ConfigurationGuiForm.GuiState.Running;
			if (mpApplyButton.Enabled != lEnable)
				mpApplyButton.Enabled = lEnable;
			if (mpCancelButton.Enabled != lEnable)
				mpCancelButton.Enabled = lEnable;
		}

		private Expando mpExpando;
		private Button mpApplyButton;
		private Button mpCancelButton;
		private System.ValueType mpExpandoHeight;
	}
}
