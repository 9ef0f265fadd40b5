/*
 * Keeps the model parameters Apply and Cancel buttons in step with pending edits. Both buttons are
 * shown at construction, and each SetEnabled call enables or disables them together: they are
 * enabled only when the model parameters have changed and the GUI state is not AllDisabled.
 */
using System;
using System.Windows.Forms;
using ConfigurationGui;
using PhotogrammetryGui;
using TrackerGui;
// using VxDataTypes; (no such library here, nothing of it is used)
using XPExplorerBar;

namespace IxviMex
{
	internal class ModelParametersApplyCancelButtonsUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private Button mpApplyButton;
		private Button mpCancelButton;
		private System.ValueType mpExpandoHeight;

		public ModelParametersApplyCancelButtonsUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Button ppApplyButton, Button ppCancelButton, System.ValueType ppExpandoHeight):
			base(ppVxScanForm,ppVxScanExpando)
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
			// The non-short-circuit & runs both calls every time. The result is true only with a
			// pending change and a state other than AllDisabled, so no pending change gives false
			// whatever the state.
			bool lEnabled = this.GetModelParametersChange() & (this.GetGuiState() != ConfigurationGuiForm.GuiState.AllDisabled);
			// Enabled is written only when it differs, which keeps repeated refreshes from
			// touching buttons that are already right.
			if (this.mpApplyButton.Enabled != lEnabled)
			{
				this.mpApplyButton.Enabled = lEnabled;
			}
			if (this.mpCancelButton.Enabled != lEnabled)
			{
				this.mpCancelButton.Enabled = lEnabled;
			}
		}
	}
}
