/*
 * Keeps the toolbar's open-session button in step with the GUI, using the same rules as the
 * new-session button. The constructor hides and disables it and attaches the mpOpenSession32
 * image, and SetState follows the text-label preference. SetEnabled requires the Stopped state
 * with nothing moving, no facet edition, no texture view and no diagnostic mode, and SetVisible
 * shows the button only in Full display mode.
 */
using System;

using ConfigurationGui;
using ProcessGui;
using IxviMex;

namespace IxviMex
{
    class OpenSessionButtonUpdate : ControlUpdateBase
    {
        VxScanToolBar mpToolBar;
        VxScanToolBarButton mpButton;
        ValueType mpPanelWidth;
        ValueType mpPanelHeight;

        public OpenSessionButtonUpdate(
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
            mpButton.Visible = false;

            mpButton.AttachButtonImage( "mpOpenSession32", GetImageManager() );
        }

        public override void SetState()
        {
            // The property is written only when the preference differs from what the button
            // already shows.
            if (mpButton.VxScanButtonShowText != GetShowToolBarTextLabel())
            {
                mpButton.VxScanButtonShowText = GetShowToolBarTextLabel();
            }
        }

        public override void SetEnabled()
        {
            // Example: Stopped while clipping planes are being moved gives false; once they stop
            // moving, and with no other blocker, it gives true.
            bool lEnabled =
                (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) &&
                !GetSurfaceParameters().IsMovingVolume() &&
                !GetSurfaceParameters().IsMovingClippingPlanes() &&
                !IsMovingTextureProjectionPrimitive() &&
                !IsFacetsEditionModeEnabled() &&
                !IsViewTextureVisible() &&
                !IsDiagnosticModeEnable();

            if (mpButton.Enabled != lEnabled)
            {
                mpButton.Enabled = lEnabled;
            }
        }

        public override void SetVisible()
        {
            bool lVisible = GetDisplayMode() == DisplayMode.Full;

            if (mpButton.Visible != lVisible)
            {
                mpButton.Visible = lVisible;
            }
        }
    }
}
