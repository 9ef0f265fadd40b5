/*
 * Controls the open-texture toolbar button. It is shown only when texture is supported and neither
 * facet edition mode nor a facet editing or protecting display mode is active. It is enabled only
 * when the GUI is stopped, the surface is valid and no texture projection primitive is being
 * moved. Protect-facets mode overrides the enabled rule and forces the button off.
 */
using System;
using System.Windows.Forms;
using ConfigurationGui;
using ProcessGui;

namespace IxviMex
{
    class OpenTextureButtonUpdate : ControlUpdateBase
    {
        private VxScanToolBar mpToolBar;
        private VxScanToolBarButton mpButton;
        private ValueType mpPanelWidth;
        private ValueType mpPanelHeight;

        public OpenTextureButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, VxScanToolBarButton ppButton,
            ValueType ppPanelWidth, ValueType ppPanelHeight)
            : base(ppVxScanForm)
        {
            mpToolBar = ppToolBar;
            mpButton = ppButton;
            mpPanelWidth = ppPanelWidth;
            mpPanelHeight = ppPanelHeight;

            // Only Enabled is preset here. Visibility keeps whatever the control already had until
            // SetVisible runs.
            mpButton.Enabled = false;
            mpButton.AttachButtonImage("mpOpenTexture32", GetImageManager());
        }

        #region UpdateBase Members
        public override void SetVisible()
        {
            bool lbCheck = !IsFacetsEditionModeEnabled();
            lbCheck = lbCheck && (GetDisplayMode() != DisplayMode.EditFacets);
            lbCheck = lbCheck && (GetDisplayMode() != DisplayMode.EditFacetsWithParameters);
            lbCheck = lbCheck && (GetDisplayMode() != DisplayMode.ProtectFacets);
            lbCheck = lbCheck && (GetDisplayMode() != DisplayMode.ProtectFacetsWithParameters);
            // Example: DisplayMode.EditFacets hides the button even when texture is supported. Any
            // of the four excluded display modes, or edition mode, has the same effect.
            lbCheck = GetConfigurationGuiForm().IsTextureSupported() && lbCheck;
            VxScanToolBarButton lpButton = mpButton;
            if (lpButton.Visible != lbCheck)
            {
                lpButton.Visible = lbCheck;
            }
        }

        public override void SetState()
        {
            // TextLabel
            if (mpButton.VxScanButtonShowText != GetShowToolBarTextLabel())
            {
                mpButton.VxScanButtonShowText = GetShowToolBarTextLabel();
            }
        }

        public override void SetEnabled()
        {
            bool lbCheck = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped)
                || (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
            lbCheck = GetConfigurationGuiForm().IsSurfaceValid() && lbCheck;
            lbCheck = !IsMovingTextureProjectionPrimitive() && lbCheck;

            // Protect mode takes precedence over the computed value: the button is disabled and
            // lbCheck is not used.
            if (IsProtectFacetsModeEnabled())
            {
                VxScanToolBarButton lpButton2 = mpButton;
                if (lpButton2.Enabled)
                {
                    lpButton2.Enabled = false;
                }
            }
            else
            {

                VxScanToolBarButton lpButton = mpButton;
                if (lpButton.Enabled != lbCheck)
                {
                    lpButton.Enabled = lbCheck;
                }
            }
        }
        #endregion
    }
}
