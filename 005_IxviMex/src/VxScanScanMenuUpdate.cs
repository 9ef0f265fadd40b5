/*
 * Two check-style entries of the Scan menu reflect the current scan mode. The surface entry is
 * checked in Normal mode and the positioning-features entry in PositioningOnly mode, so at most
 * one is checked at a time. The features entry is also made unavailable when the form reports that
 * scan features are unsupported.
 */
using System.Windows.Forms;

using ConfigurationGui;

namespace IxviMex
{
    class ScanModeSurfaceMenuUpdate : ControlUpdateBase
    {
        //
        // Members
        //

        ToolStripMenuItem mpMenu;

        public ScanModeSurfaceMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        public override void SetState()
        {
            // Any mode other than Normal clears the check.
            bool lChecked = GetScanMode() == ConfigurationGuiForm.ProcessMode.Normal;

            if (mpMenu.Checked != lChecked)
            {
                mpMenu.Checked = lChecked;
            }
        }
    }

    class ScanModePositioningFeaturesMenuUpdate : ControlUpdateBase
    {
        //
        // Members
        //

        ToolStripMenuItem mpMenu;

        public ScanModePositioningFeaturesMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        public override void SetAvailable()
        {
            // Availability follows the configuration form alone; the entry keeps the Enabled value
            // set in the constructor, since this class never changes it.
            bool lAvailable = GetConfigurationGuiForm().IsScanFeaturesSupported();

            if (mpMenu.Available != lAvailable)
            {
                mpMenu.Available = lAvailable;
            }
        }

        public override void SetState()
        {
            bool lChecked = GetScanMode() == ConfigurationGuiForm.ProcessMode.PositioningOnly;

            if (mpMenu.Checked != lChecked)
            {
                mpMenu.Checked = lChecked;
            }
        }
    }
}
