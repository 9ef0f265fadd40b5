using System.Windows.Forms;
using UtilitiesGui;

namespace TrackerGui
{
	internal class ProbeConfigurationUpdate : ProbeConfigurationUpdateBase
	{
		/// <summary>
		/// Root updater of the probe settings window: the probe serial number and the button panel.
		/// </summary>
		public ProbeConfigurationUpdate(ProbeConfigurationForm ppForm) : base(ppForm.mpTrackerGui, ppForm)
		{
		  AddChild(new ProbeTextBoxUpdate(mpTrackerManagerGui, ppForm, ppForm.mpProbeTextBox));
		  AddChild(new ProbeConfigurationButtonPanelUpdate(mpTrackerManagerGui, ppForm, ppForm.mpButtonPanel, ppForm.mpApplyButton, ppForm.mpOkButton, ppForm.mpCancelButton));
		}

		public override void SetState()
		{
			// Restores the base dialog title so no state-specific text stays in the title bar
			// after configuration.
			mpForm.Text = mpForm.mBaseFormTitle;
		}
	}
}
