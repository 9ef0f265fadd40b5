using System;
using ConfigurationGui;
using ProcessGui;


namespace IxviMex
{
    //HighResolution Button Class
    internal class HighResolutionButtonUpdate : ControlUpdateBase
    {
        private VxScanToolBar mpToolBar;
        private VxScanToolBarButton mpButton;
        private System.ValueType mpPanelWidth;      //probe sub panel current width
        private System.ValueType mpPanelHeight;     //probe sub panel current height

        //Constructor
        public HighResolutionButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, VxScanToolBarButton ppButton, System.ValueType ppPanelWidth, System.ValueType ppPanelHeight)
            : base(ppVxScanForm)
        {
            mpToolBar = ppToolBar;
            mpButton = ppButton;
            mpPanelWidth = ppPanelWidth;
            mpPanelHeight = ppPanelHeight;

            //Set initial conditions
            mpButton.Enabled = true;
            mpButton.Visible = false;

            //Set Image
            mpButton.AttachButtonImage("mpHighResolution32", GetImageManager());
        }

        //SetStandardState
        public override void SetState()
        {
            if (mpButton.VxScanButtonShowText != GetShowToolBarTextLabel())
                mpButton.VxScanButtonShowText = GetShowToolBarTextLabel();

            // The tooltip text is looked up on every state update, not only when the mode changes.
            if(GetConfigurationGuiForm().GetSoftwareHighResolutionMode())
            {
                // high resolution is enabled
                mpButton.VxScanButtonPushed = true;

                // update the tooltip
                mpButton.VxScanButtonToolTip = GetResourceManager().GetString("VxScanToolBarHighResolutionButtonDisableToolTip");
            }
            else
            {
                // high resolution is disabled
                mpButton.VxScanButtonPushed = false;

                // update the tooltip
                mpButton.VxScanButtonToolTip = GetResourceManager().GetString("VxScanToolBarHighResolutionButtonEnableToolTip");
            }
        }

        //SetStandardEnabled
        public override void SetEnabled()
        {
            // conditions for the button to be enabled
            bool vEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) ||
                            (GetGuiState() == ConfigurationGuiForm.GuiState.Running) ||
                            (GetGuiState() == ConfigurationGuiForm.GuiState.Running);

            // disable the button if there's no scan
            vEnabled = GetConfigurationGuiForm().IsScanValid() && vEnabled;

            VxScanToolBarButton vSet = mpButton;
            if (vSet.Enabled != vEnabled)
                vSet.Enabled = vEnabled;
        }

        //SetStandardVisible
        public override void SetVisible()
        {
            // Shown in the scanning display or in the DropRate GUI state, and then only when a
            // scanner exists and multi-resolution is supported.
            bool vVisible = (GetDisplayType() == DisplayType.Project) ||
                            (GetGuiState() == ConfigurationGuiForm.GuiState.Running);

            // conditions to be visible is scanner is created and high resolution is supported
            vVisible = GetConfigurationGuiForm().IsScannerCreated() && vVisible;
            vVisible = GetConfigurationGuiForm().IsSoftwareMultiResolutionSupported() && vVisible;

            VxScanToolBarButton vSet = mpButton;
            if (vSet.Visible != vVisible)
                vSet.Visible = vVisible;
        }
    }
}
