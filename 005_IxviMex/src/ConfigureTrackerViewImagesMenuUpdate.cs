/*
 * Controls the tracker view-images menu item. It is enabled in the Stopped, Tracking or
 * TrackerCalibration states only when the tracker reports image viewing as possible, and it is
 * shown when tracking or probing is supported. The logic matches the tracker calibration item
 * except for that capability check.
 */
namespace IxviMex
{
	using System.Windows.Forms;
	using ConfigurationGui;

	internal class ConfigureTrackerViewImagesMenuUpdate
		: ControlUpdateBase
	{
		private ToolStripMenuItem mpMenu;

		//------------------------------------------------------------------------------
		// ConfigureTrackerViewImagesMenuUpdate constructor
		//------------------------------------------------------------------------------
		public ConfigureTrackerViewImagesMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
			: base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = false;
			// The item starts disabled, so it cannot be used before the first SetEnabled evaluates
			// state and capability.
			mpMenu.Available = true;
		}

		//------------------------------------------------------------------------------
		// SetEnabled
		//------------------------------------------------------------------------------
		public override void SetEnabled()
		{
			bool lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Tracking);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.TrackerCalibration);

			// If image viewing is not possible, Enabled is set false directly. For example, the
			// TrackerCalibration state then still leaves the item disabled.
			if (GetTrackerManagerGui().IsViewImagePossible())
			{
				if (mpMenu.Enabled != lEnabled)
				{
					mpMenu.Enabled = lEnabled;
				}
			}
			else
			{
				mpMenu.Enabled = false;
			}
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
