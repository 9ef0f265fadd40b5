/*
 * Mirrors the selected model feature's critical flag in a checkbox. The checkbox's enabled state
 * follows the GUI state. A pending edit flag from the base class makes one refresh skip
 * overwriting the box.
 */
using System;
using System.Windows.Forms;
using PhotoDisplay;
using XPExplorerBar;
using ConfigurationGui;
// using ViewerCommands; (no such library here, nothing of it is used)

namespace IxviMex
{
	/// <summary>
	/// Summary description for TrackingModelFeatureCriticalCheckBoxUpdate.
	/// </summary>
	class TrackingModelFeatureCriticalCheckBoxUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private CheckBox mpCheckBox;	
		private System.ValueType mpExpandoHeight;

		public TrackingModelFeatureCriticalCheckBoxUpdate( VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, CheckBox ppCheckBox, System.ValueType ppExpandoHeight ) 
			: base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			mpCheckBox = ppCheckBox;
			mpExpandoHeight = ppExpandoHeight;

			// Storing the updater in the checkbox's Tag lets code that holds only the checkbox
			// reach this updater.
			mpCheckBox.Tag = this;
			mpCheckBox.Visible = true;
		}

		public override void SetState( )
		{
			// If an edit is in progress, one refresh is skipped and the flag is reset, so the box
			// keeps its current Checked value that time.
			if ( mCurrentlyEditing )
			{
				mCurrentlyEditing = false;
				return;
			}
			
			mpCheckBox.Checked = GetModelFeaturesParameters().IsCritical();
		}

		public override void SetEnabled( )
		{
			// The box is editable only in the Stopped or AllDisabled GUI states. In every other
			// state it is greyed out.
			bool lEnabled = ( GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ) ||
				( GetGuiState() == ConfigurationGuiForm.GuiState.AllDisabled);
			
			CheckBox pCheckBox = mpCheckBox; if( pCheckBox.Enabled != lEnabled ) pCheckBox.Enabled = lEnabled;
		}
	}

}
