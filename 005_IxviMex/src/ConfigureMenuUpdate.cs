/*
 * Drives the Configure menu item of the main form together with thirteen sub-entries, separators
 * included. The constructor wraps each entry in its own update object and registers it through
 * AddChild, while this object computes flags for the top-level item only. SetEnabled allows the
 * menu in the Stopped or TrackerCalibration GUI states, and only while no volume or texture
 * projection primitive is moving and neither facet edition nor the texture view is active.
 * SetAvailable shows it in Full display mode or when menus are allowed in simple mode, and both
 * setters write the control only when the computed value differs.
 */
using IxviMex;
using ConfigurationGui;

namespace IxviMex
{
    class ConfigureMenuUpdate : ControlUpdateBase
    {
        //
        // Members
        //

        System.Windows.Forms.ToolStripMenuItem mpMenu;

        /// <summary>
        /// The top-level item starts disabled and unavailable, so it stays hidden and inert unless
        /// SetAvailable and SetEnabled later compute otherwise.
        /// </summary>
        public ConfigureMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = false;

            // Each child receives the same form plus one entry taken from the form's fields;
            // separators get updaters of their own, like the menu items.
            AddChild(new ConfigureScannerMenuUpdate(ppVxScanForm, ppVxScanForm.mpConfigureScannerToolStripMenuItem));
            AddChild(new ConfigureTrackerMenuUpdate(ppVxScanForm, ppVxScanForm.mpConfigureTrackerToolStripMenuItem));
            AddChild(new ConfigureProbesMenuUpdate(ppVxScanForm, ppVxScanForm.mpConfigureProbesToolStripMenuItem));
            AddChild(new ConfigureSeparator3MenuUpdate(ppVxScanForm, ppVxScanForm.mpConfigureToolStripSeparator1));
            AddChild(new ConfigureSystemMenuUpdate(ppVxScanForm, ppVxScanForm.mpConfigureSystemToolStripMenuItem));
            AddChild(new ConfigureProbeEmulatorMenuUpdate(ppVxScanForm, ppVxScanForm.mpConfigureProbeEmulatorToolStripMenuItem));
            AddChild(new ConfigureAssociateProbeSensorMenuUpdate(ppVxScanForm, ppVxScanForm.mpConfigureAssociateProbeToolStripMenuItem));
            AddChild(new ConfigureDiagnosticModeMenuUpdate(ppVxScanForm, ppVxScanForm.mpConfigureDiagnosticModeToolStripMenuItem));
            AddChild(new ConfigureSeparator2MenuUpdate(ppVxScanForm, ppVxScanForm.mpConfigureToolStripSeparator2));
            AddChild(new ConfigureSessionParametersMenuUpdate(ppVxScanForm, ppVxScanForm.mpConfigureSessionParametersToolStripMenuItem));
            AddChild(new ConfigureSeparatorXMenuUpdate(ppVxScanForm, ppVxScanForm.mpConfigureToolStripSeparator3));
            AddChild(new ConfigureLicenseManagerMenuUpdate(ppVxScanForm, ppVxScanForm.mpConfigureSensorManagerToolStripMenuItem));
            AddChild(new ConfigureOptionsMenuUpdate(ppVxScanForm, ppVxScanForm.mpConfigureOptionsToolStripMenuItem));
        }

        public override void SetEnabled()
        {
            // Example: in TrackerCalibration with nothing moving or being edited the result is
            // true; the same state with the texture view visible gives false, because every
            // negated check must also pass.
            bool lEnabled =
                (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.TrackerCalibration ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) &&
                !GetSurfaceParameters().IsMovingVolume() &&
                !IsMovingTextureProjectionPrimitive() &&
                !IsFacetsEditionModeEnabled() &&
                !IsViewTextureVisible();

            if (mpMenu.Enabled != lEnabled)
            {
                mpMenu.Enabled = lEnabled;
            }
        }

        public override void SetAvailable()
        {
            // True in Full display mode whatever the simple-mode setting; in any other mode the
            // menu is available only when GetShowMenuInSimpleMode returns true.
            bool lAvailable = GetShowMenuInSimpleMode() ||
                              (GetDisplayMode() == DisplayMode.Full);

            if (mpMenu.Available != lAvailable)
            {
                mpMenu.Available = lAvailable;
            }
        }
    }
}
