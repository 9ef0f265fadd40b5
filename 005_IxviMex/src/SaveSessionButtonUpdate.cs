/*
 * Keeps the toolbar's save-session button in step with the GUI. The constructor hides and disables
 * it and attaches mpSaveSession32, and SetState mirrors the text-label preference. SetEnabled
 * requires the Stopped state, nothing moving or edited, no texture view, and a scan the
 * configuration form reports as valid. SetVisible shows the button only in Full display mode.
 */
using System;

using ConfigurationGui;
using ProcessGui;
using IxviMex;

namespace IxviMex
{
    class SaveSessionButtonUpdate : ControlUpdateBase
    {
        VxScanToolBar mpToolBar;
        VxScanToolBarButton mpButton;
        ValueType mpPanelWidth;
        ValueType mpPanelHeight;

        public SaveSessionButtonUpdate(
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

            mpButton.AttachButtonImage( "mpSaveSession32", GetImageManager() );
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
            // Because && short-circuits, IsScanValid is queried only after every earlier condition
            // holds; example: stopped and idle but with an invalid scan gives false.
            bool lEnabled =
                (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) &&
                    !GetSurfaceParameters().IsMovingVolume() &&
                    !GetSurfaceParameters().IsMovingClippingPlanes() &&
                !IsMovingTextureProjectionPrimitive() &&
                !IsFacetsEditionModeEnabled() &&
                !IsViewTextureVisible() &&
                GetConfigurationGuiForm().IsScanValid();

            if (mpButton.Enabled != lEnabled)
            {
                mpButton.Enabled = lEnabled;
            }
        }

        public override void SetVisible()
        {
            // Any display mode other than Full hides the button.
            bool lVisible = GetDisplayMode() == DisplayMode.Full;

            if (mpButton.Visible != lVisible)
            {
                mpButton.Visible = lVisible;
            }
        }
    }
}
