/*
 * Keeps the toolbar's new-session button in step with the GUI. The constructor hides and disables
 * it and attaches the mpNewSession32 image from the image manager, and SetState mirrors the
 * toolbar text-label preference. SetEnabled allows the button only in the Stopped state, with no
 * volume, clipping plane or texture primitive moving and no facet edition, texture view or
 * diagnostic mode active. SetVisible shows it only in Full display mode.
 */
using System;

using ConfigurationGui;
using ProcessGui;
using IxviMex;

namespace IxviMex
{
    class NewSessionButtonUpdate : ControlUpdateBase
    {
        VxScanToolBar mpToolBar;
        VxScanToolBarButton mpButton;
        ValueType mpPanelWidth;
        ValueType mpPanelHeight;

        public NewSessionButtonUpdate(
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

            mpButton.AttachButtonImage( "mpNewSession32", GetImageManager() );
        }

        public override void SetState()
        {
            // Writes only on change, so an unchanged preference leaves the button untouched.
            if (mpButton.VxScanButtonShowText != GetShowToolBarTextLabel())
            {
                mpButton.VxScanButtonShowText = GetShowToolBarTextLabel();
            }
        }

        public override void SetEnabled()
        {
            // Example: Stopped with diagnostic mode on gives false even when nothing else is
            // active.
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
