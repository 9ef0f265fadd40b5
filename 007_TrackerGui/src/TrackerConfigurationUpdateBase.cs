/*
 * Base for the update helpers of TrackerConfigurationForm, keeping the form so derived classes can
 * read its state, such as mParametersChanged. The button panel helper uses that flag to set the
 * enabled state of the dialog's five buttons.
 */
namespace TrackerGui
{
	using UtilitiesGui;
	using SystemConstants;
	using System.Windows.Forms;

	//
	// Summary description for TrackerConfigurationUpdateBase.
	//
	internal class TrackerConfigurationUpdateBase : ControlUpdateBase
	{
		internal TrackerConfigurationForm mpForm;

		public TrackerConfigurationUpdateBase(TrackerManagerGui ppTrackerGui, TrackerConfigurationForm ppForm)
			: base(ppTrackerGui)
		{
			mpForm = ppForm;
		}
	}

	//
	// Summary description for TrackerCalibrationButtonPanelUpdate.
	//
	internal partial class TrackerCalibrationButtonPanelUpdate : TrackerConfigurationUpdateBase
	{
		Button mpApplyButton;
		Button mpRestoreButton;
		Button mpDefaultButton;
		Button mpOkButton;
		Button mpCancelButton;

		/// <summary>
		/// Apply and Restore are enabled only while the form has unsaved edits; Default, OK and
		/// Cancel stay enabled. Each Enabled property is assigned only when its value differs.
		/// </summary>
		public override void SetEnabled()
		{
			bool vEnable = true;

			Button vButton;

			bool vpApplyEnabled;

			vpApplyEnabled = mpForm.mParametersChanged;
			vButton = (Button)mpApplyButton;
		
			if (vButton.Enabled != vpApplyEnabled)
				vButton.Enabled = vpApplyEnabled;

			bool vpCancelEnabled;
	
			vpCancelEnabled = mpForm.mParametersChanged;
			vButton = (Button)mpRestoreButton;
		
			if (vButton.Enabled != vpCancelEnabled)
				vButton.Enabled = vpCancelEnabled;

			vButton = (Button)mpDefaultButton;

			if (vButton.Enabled != vEnable)
				vButton.Enabled = true;

			vButton = (Button)mpOkButton;

			if (vButton.Enabled != vEnable)
				vButton.Enabled = true;

			vButton = (Button)mpCancelButton;

			if (vButton.Enabled != vEnable)
				vButton.Enabled = true;
		}
	}
}
