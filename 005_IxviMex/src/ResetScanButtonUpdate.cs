/*
 * Controls the toolbar's reset-scan button, which, unlike the session buttons, starts visible and
 * has no SetVisible override here. The constructor disables it and attaches mpResetProject32, and
 * SetState follows the text-label preference. SetEnabled decides whether a reset is currently
 * allowed.
 */
using System;

using ConfigurationGui;
using ProcessGui;
using IxviMex;

namespace IxviMex
{
    class ResetScanButtonUpdate : ControlUpdateBase
    {
        VxScanToolBar mpToolBar;
        VxScanToolBarButton mpButton;
        ValueType mpPanelWidth;
        ValueType mpPanelHeight;

        public ResetScanButtonUpdate(
            VxScanForm ppVxScanForm,
            VxScanToolBar ppToolBar,
            VxScanToolBarButton ppButton, 
            ValueType ppPanelWidth,
            ValueType ppPanelHeight)
            : base(ppVxScanForm)
        {
            mpToolBar = ppToolBar;
            mpButton = ppButton;
            mpPanelWidth = ppPanelWidth;
            mpPanelHeight = ppPanelHeight;
            mpButton.Enabled = false;
            mpButton.Visible = true;

            mpButton.AttachButtonImage( "mpResetProject32", GetImageManager() );
        }

        public override void SetState()
        {
            if (mpButton.VxScanButtonShowText != GetShowToolBarTextLabel())
            {
                mpButton.VxScanButtonShowText = GetShowToolBarTextLabel();
            }
        }

        public override void SetEnabled()
        {
            // True only when stopped, with nothing moving or edited, no texture view, no running
            // photogrammetry acquisition, and something to reset: either a non-empty current scan
            // or non-empty photogrammetry data. Example: stopped with an empty scan but
            // photogrammetry data present gives true; with both empty it gives false.
            bool lEnabled =
                (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) &&
                !GetSurfaceParameters().IsMovingVolume() &&
                !GetSurfaceParameters().IsMovingClippingPlanes() &&
                !IsMovingTextureProjectionPrimitive() &&
                !IsFacetsEditionModeEnabled() &&
                !IsViewTextureVisible() &&
                !GetPhotogrammetryManagerGui().IsPhotogrammetryAcquisitionStarted() &&
                (!GetConfigurationGuiForm().IsCurrentScanEmpty() || !GetPhotogrammetryManagerGui().IsPhotogrammetryEmpty());


            // Comparing first avoids writing Enabled when nothing changed.
            if (mpButton.Enabled != lEnabled)
            {
                mpButton.Enabled = lEnabled;
            }
        }
    }
}
