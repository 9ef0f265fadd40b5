/*
 * Wires the tracker configuration form into its updater tree: the root adds one button-panel
 * child, which takes the form's apply, restore, default, OK and cancel buttons.
 */
namespace TrackerGui
{
	using System.Windows.Forms;

	//
	// Root updater of the tracker configuration form: its button panel.
	//
	internal class TrackerConfigurationFormUpdate : TrackerConfigurationUpdateBase
	{
		public TrackerConfigurationFormUpdate(TrackerConfigurationForm ppForm)
			: base(ppForm.mpTrackerManagerGui, ppForm)
		{
			AddChild(new TrackerCalibrationButtonPanelUpdate(mpTrackerManagerGui, ppForm));
		}
	}

	internal partial class TrackerCalibrationButtonPanelUpdate
	{
		public TrackerCalibrationButtonPanelUpdate(TrackerManagerGui ppTrackerGui, TrackerConfigurationForm ppForm)
			: base(ppTrackerGui, ppForm)
		{
			// These fields are set in the constructor body, after the base constructor has run, so
			// they are still unset while the base constructor runs.
			mpApplyButton = ppForm.mpApplyButton;
			mpRestoreButton = ppForm.mpRestoreButton;
			mpDefaultButton = ppForm.mpDefaultButton;
			mpOkButton = ppForm.mpOkButton;
			mpCancelButton = ppForm.mpCancelButton;
		}
	}
}
