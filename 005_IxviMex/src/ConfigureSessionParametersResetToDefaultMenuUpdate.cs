/*
 * Enables the reset-to-default menu item only while the configuration form holds a scan, tested by
 * comparing the pointer from GetScan against a null pointer. The item starts enabled and visible,
 * and this class never changes its availability.
 */
namespace IxviMex
{
	using System.Windows.Forms;
	using ConfigurationGui;
	using System;

	internal class ConfigureSessionParametersResetToDefaultMenuUpdate
		: ControlUpdateBase
	{
		private ToolStripMenuItem mpMenu;

        public ConfigureSessionParametersResetToDefaultMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu) : base(ppVxScanForm)
        {
			mpMenu = ppMenu;
			mpMenu.Enabled = true;
			mpMenu.Available = true;
        }

		/// <summary>
		/// SetEnabled
		/// </summary>
		public override unsafe void SetEnabled()
		{
			bool lIsScanPresent = (IntPtr)GetConfigurationGuiForm().GetScan() != unchecked((IntPtr)0);
			
			if (mpMenu.Enabled != lIsScanPresent)
			{
				mpMenu.Enabled = lIsScanPresent;
			}
		}
    }
}
