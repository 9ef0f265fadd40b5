/*
 * Enables the apply and cancel buttons of the model feature parameters together. Both are enabled
 * only while the parameters have pending changes and the GUI is not in the AllDisabled state. Both
 * buttons are shown from construction on.
 */
using System;
using System.Windows.Forms;
using XPExplorerBar;
using ConfigurationGui;

namespace IxviMex
{
	/// <summary>
	/// Summary description for TrackingModelFeatureParametersApplyCancelButtonsUpdate.
	/// </summary>
	class TrackingModelFeatureParametersApplyCancelButtonsUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private System.Windows.Forms.Button	mpApplyButton;
		private System.Windows.Forms.Button	mpCancelButton;
		private System.ValueType mpExpandoHeight;


		public TrackingModelFeatureParametersApplyCancelButtonsUpdate( VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, System.Windows.Forms.Button ppApplyButton, System.Windows.Forms.Button ppCancelButton, System.ValueType ppExpandoHeight ) 
			: base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			mpApplyButton = ppApplyButton;
			mpCancelButton = ppCancelButton;
			mpExpandoHeight = ppExpandoHeight;

			mpApplyButton.Visible = true;
			mpCancelButton.Visible = true;
		}

		public override void SetEnabled( )
		{
			bool lParametersChange = GetModelFeaturesParametersChange();
			// Despite its name, this flag is true exactly when the GUI state is AllDisabled.
			bool lGetModelFeaturesParametersValid = ( GetGuiState() == ConfigurationGuiForm.GuiState.AllDisabled );
			// Example: changes pending in the Stopped state give true; the same changes in
			// AllDisabled give false.
			bool lEnabled = lParametersChange && !lGetModelFeaturesParametersValid;
			
			// Each button's Enabled is assigned only when it differs from the computed flag. Both
			// buttons always get the same flag.
			Button pApplyButton = mpApplyButton; if( pApplyButton.Enabled != lEnabled ) pApplyButton.Enabled = lEnabled;
			Button pCancelButton = mpCancelButton; if( pCancelButton.Enabled != lEnabled ) pCancelButton.Enabled = lEnabled;
		}
	}
}
