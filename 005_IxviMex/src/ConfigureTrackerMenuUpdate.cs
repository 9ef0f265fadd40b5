/*
 * Builds the tracker menu and registers three child updaters, for calibration, configuration and
 * image viewing, each bound to the matching form menu item in the constructor. The parent
 * overrides only SetAvailable, showing the menu when tracking or probing is supported, the same
 * rule each child uses for its own availability.
 */
namespace IxviMex
{
	using System.Windows.Forms;
	using ConfigurationGui;

	internal class ConfigureTrackerMenuUpdate
		: ControlUpdateBase // configure menu
	{
		private ToolStripMenuItem mpMenu;

		//------------------------------------------------------------------------------
		// ConfigureTrackerMenuUpdate constructor
		//------------------------------------------------------------------------------
		public ConfigureTrackerMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
			: base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = true;
			// The item starts enabled and visible, and this class has no SetEnabled override, so
			// it never disables it.
			mpMenu.Available = true;

			// Tracker   
			AddChild(new ConfigureTrackerCalibrationMenuUpdate(ppVxScanForm, ppVxScanForm.mpConfigureTrackerCalibrationToolStripMenuItem));
			AddChild(new ConfigureTrackerConfigurationMenuUpdate(ppVxScanForm, ppVxScanForm.mpConfigureTrackerConfigurationToolStripMenuItem));
			AddChild(new ConfigureTrackerViewImagesMenuUpdate(ppVxScanForm, ppVxScanForm.mpConfigureTrackerViewImagesToolStripMenuItem));
		}

		//------------------------------------------------------------------------------
		// SetAvailable
		//------------------------------------------------------------------------------
		public override void SetAvailable()
		{
			bool lAvailable = GetConfigurationGuiForm().IsTrackingSupported();
			lAvailable |= GetConfigurationGuiForm().IsProbingSupported();

			if (mpMenu.Available != lAvailable)
			{
				mpMenu.Available = lAvailable;
			}
		}
	}
}
