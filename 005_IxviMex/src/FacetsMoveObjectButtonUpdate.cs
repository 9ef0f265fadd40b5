/*
 * Keeps the facet move-object toolbar button in step with the form. It is visible on a facets or
 * boundary display when facet editing is supported and edition or select-triangle-only mode is on.
 * It is enabled on the facets display, and drawn pushed while move-object mode is active. Its
 * pushed state is the opposite of the selection button's, which FacetsSelectionButtonUpdate draws
 * pushed only when move-object mode is off.
 */
using System;
using System.Windows.Forms;
using ConfigurationGui;
using ProcessGui;

namespace IxviMex
{
    class FacetsMoveObjectButtonUpdate : ControlUpdateBase
    {
        private VxScanToolBar mpToolBar;
        private VxScanToolBarButton mpButton;
        private ValueType mpPanelWidth;
        private ValueType mpPanelHeight;

        private SelectionMode mSelectionMode;

        public FacetsMoveObjectButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, VxScanToolBarButton ppButton,
            ValueType ppPanelWidth, ValueType ppPanelHeight)
            : base(ppVxScanForm)
        {
            mpToolBar = ppToolBar;
            mpButton = ppButton;
            mpPanelWidth = ppPanelWidth;
            mpPanelHeight = ppPanelHeight;

            mSelectionMode = (SelectionMode)(-1);

            mpButton.Enabled = false;
            mpButton.Visible = false;
            mpButton.AttachButtonImage("mpMoveObject32", GetImageManager());
        }

        #region UpdateBase Members
        public override void SetVisible()
        {
            bool lbCheck =
                (GetDisplayType() == DisplayType.Facets)
                || (GetDisplayType() == DisplayType.Facets)
                || (GetDisplayType() == DisplayType.Boundary);
            // This is a capability check the selection button does not have: without facet editing
            // support this button stays hidden, even in edition mode.
            lbCheck = (GetConfigurationGuiForm().IsFacetsEditingSupported()) && lbCheck;
            lbCheck = (IsFacetsEditionModeEnabled() || IsFacetsSelectTriangleOnlyModeEnabled()) && lbCheck;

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

            // In move-object mode the button shows pushed and its main part is disabled. Otherwise
            // it is released and its main part is enabled.
            if (IsFacetsMoveObjectModeEnabled())
            {
                mpButton.VxScanButtonPushed = true;
                mpButton.VxScanButtonEnabledMainButton = false;
            }
            else
            {
                mpButton.VxScanButtonPushed = false;
                mpButton.VxScanButtonEnabledMainButton = true;
            }
        }

        public override void SetEnabled()
        {
            bool lbCheck = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
            lbCheck = GetCreatingEntity() || IsProtectFacetsModeEnabled() || lbCheck;
            lbCheck |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
            // Enabled when the display is facets and any one of these holds: an entity is being
            // created, protect mode is on, or the GUI is stopped.
            lbCheck = (GetDisplayType() == DisplayType.Facets) && lbCheck;

            VxScanToolBarButton lpButton = mpButton;
            if (lpButton.Enabled != lbCheck)
            {
                lpButton.Enabled = lbCheck;
            }
        }

        #endregion
    }
}
