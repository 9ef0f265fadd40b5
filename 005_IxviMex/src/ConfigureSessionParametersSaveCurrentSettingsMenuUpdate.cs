/*
 * Enables the save-current-settings menu item only while the configuration form has a scan, using
 * the same check as the reset-to-default item. No availability override is present, so the item
 * stays as the constructor left it.
 */
namespace IxviMex
{
	using System;
	using System.Windows.Forms;
	using ConfigurationGui;

	internal class ConfigureSessionParametersSaveCurrentSettingsMenuUpdate
		: ControlUpdateBase // configure menu
	{
		private ToolStripMenuItem mpMenu;

		//------------------------------------------------------------------------------
		// ConfigureSessionParameters constructor
		//------------------------------------------------------------------------------
		public ConfigureSessionParametersSaveCurrentSettingsMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
			: base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = true;
			mpMenu.Available = true;
		}

		//------------------------------------------------------------------------------
		// SetEnabled
		//------------------------------------------------------------------------------
		public override unsafe void SetEnabled()
		{
			// GetScan returns a pointer, which is why the method is unsafe. Casting it to IntPtr
			// lets it be compared with a null pointer, so having no scan disables the item.
			bool lIsScanPresent = (IntPtr)GetConfigurationGuiForm().GetScan() != unchecked((IntPtr)0);

			if (mpMenu.Enabled != lIsScanPresent)
			{
				mpMenu.Enabled = lIsScanPresent;
			}
		}
	}
}
