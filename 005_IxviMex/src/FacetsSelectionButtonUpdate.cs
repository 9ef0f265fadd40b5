/*
 * Manages the facet selection toolbar button and its dropdown. The button is visible on a facets
 * or boundary display while edition or select-triangle-only mode is on, and enabled on the facets
 * display. It shows the image and text of the current selection mode. Eleven dropdown entries are
 * registered as children, each wrapped in its own update object: ten menu items for shapes, brush
 * sizes, selection depth, clear and reverse, plus one separator. Its pushed state is the opposite
 * of the move-object button's, which is pushed only while move-object mode is on.
 */
using System;
using System.Windows.Forms;
using ConfigurationGui;
using ProcessGui;

namespace IxviMex
{
    class FacetsSelectionButtonUpdate : ControlUpdateBase
    {
        private VxScanToolBar mpToolBar;
        private VxScanToolBarButton mpButton;
        private ValueType mpPanelWidth;
        private ValueType mpPanelHeight;

        public FacetsSelectionButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, VxScanToolBarButton ppButton,
            ValueType ppPanelWidth, ValueType ppPanelHeight)
            : base(ppVxScanForm)
        {
            mpToolBar = ppToolBar;
            mpButton = ppButton;
            mpPanelWidth = ppPanelWidth;
            mpPanelHeight = ppPanelHeight;

            // The button starts hidden and disabled, with the rectangle image, until the update
            // hooks run.
            mpButton.Enabled = false;
            mpButton.Visible = false;
            mpButton.AttachButtonImage("mpRectangleSelection32", GetImageManager());

            // menu
            AddChild(new FacetsSelectionModeRectangleMenuUpdate(ppVxScanForm,
                ppToolBar.mpFacetsSelectionRectangleToolStripMenuItem));
            AddChild(new FacetsSelectionModeFreeFormMenuUpdate(ppVxScanForm,
                ppToolBar.mpFacetsSelectionFreeFormToolStripMenuItem));
            AddChild(new FacetsSelectionModeBrushMenuUpdate(ppVxScanForm,
                ppToolBar.mpFacetsSelectionBrushToolStripMenuItem));
            AddChild(new FacetsSelectionModeSmallBrushMenuUpdate(ppVxScanForm,
                ppToolBar.mpFacetsSelectionSmallBrushToolStripMenuItem));
            AddChild(new FacetsSelectionModeMediumBrushMenuUpdate(ppVxScanForm,
                ppToolBar.mpFacetsSelectionMediumBrushToolStripMenuItem));
            AddChild(new FacetsSelectionModeLargeBrushMenuUpdate(ppVxScanForm,
                ppToolBar.mpFacetsSelectionLargeBrushToolStripMenuItem));
            AddChild(new FacetsSelectionModeSeparatorMenuUpdate(ppVxScanForm,
                ppToolBar.mpFacetsSelectionToolStripSeparator));
            AddChild(new FacetsSelectionModeSelectThroughMenuUpdate(ppVxScanForm,
                ppToolBar.mpFacetsSelectionSelectThroughToolStripMenuItem));
            AddChild(new FacetsSelectionModeSelectVisibleMenuUpdate(ppVxScanForm,
                ppToolBar.mpFacetsSelectionSelectVisibleToolStripMenuItem));
            AddChild(new FacetsSelectionModeClearMenuUpdate(ppVxScanForm,
                ppToolBar.mpFacetsSelectionClearToolStripMenuItem));
            AddChild(new FacetsSelectionModeReverseMenuUpdate(ppVxScanForm,
                ppToolBar.mpFacetsReverseSelectionToolStripMenuItem));
        }

        #region UpdateBase Members
        public override void SetVisible()
        {
            bool lbCheck =
                (GetDisplayType() == DisplayType.Facets)
                || (GetDisplayType() == DisplayType.Facets)
                || (GetDisplayType() == DisplayType.Boundary);
            // Same visibility gate as the move-object button, except there is no
            // facet-editing-support check here.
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

            // Read once so that every case below uses the same value.
            bool lbIsFacetsMoveObjectModeEnabled = IsFacetsMoveObjectModeEnabled();

            // Unlike the edit-mode button, this recomputes on every call with no cached mode, so
            // image and text are reattached on each refresh. A selection mode outside these five
            // cases leaves the pushed state, image and text unchanged.
            switch (GetFacetsSelectionMode())
            {
                case SelectionMode.Rectangle:
                    // Example: with move-object mode on, this gives Pushed false and an enabled
                    // main button. At the same time the move-object button shows pushed with its
                    // main button disabled.
                    mpButton.VxScanButtonPushed = (!lbIsFacetsMoveObjectModeEnabled);
                    mpButton.VxScanButtonEnabledMainButton = lbIsFacetsMoveObjectModeEnabled;
                    mpButton.AttachButtonImage("mpRectangleSelection32", GetImageManager());
                    mpButton.SetCurrentTextWithPossibleText(VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeRectangle);
                    break;
                case SelectionMode.FreeForm:
                    mpButton.VxScanButtonPushed = (!lbIsFacetsMoveObjectModeEnabled);
                    mpButton.VxScanButtonEnabledMainButton = lbIsFacetsMoveObjectModeEnabled;
                    mpButton.AttachButtonImage("mpFreeFormSelection32", GetImageManager());
                    mpButton.SetCurrentTextWithPossibleText(VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeFreeForm);
                    break;
                case SelectionMode.SmallBrush:
                    mpButton.VxScanButtonPushed = (!lbIsFacetsMoveObjectModeEnabled);
                    mpButton.VxScanButtonEnabledMainButton = lbIsFacetsMoveObjectModeEnabled;
                    mpButton.AttachButtonImage("mpSmallBrush32", GetImageManager());
                    mpButton.SetCurrentTextWithPossibleText(VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeSmallBrush);
                    break;
                case SelectionMode.MedBrush:
                    mpButton.VxScanButtonPushed = (!lbIsFacetsMoveObjectModeEnabled);
                    mpButton.VxScanButtonEnabledMainButton = lbIsFacetsMoveObjectModeEnabled;
                    mpButton.AttachButtonImage("mpMediumBrush32", GetImageManager());
                    mpButton.SetCurrentTextWithPossibleText(VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeMediumBrush);
                    break;
                case SelectionMode.LargeBrush:
                    mpButton.VxScanButtonPushed = (!lbIsFacetsMoveObjectModeEnabled);
                    mpButton.VxScanButtonEnabledMainButton = lbIsFacetsMoveObjectModeEnabled;
                    mpButton.AttachButtonImage("mpLargeBrush32", GetImageManager());
                    mpButton.SetCurrentTextWithPossibleText(VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeLargeBrush);
                    break;
            }
        }

        public override void SetEnabled()
        {

            bool lbCheck = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
            lbCheck = GetCreatingEntity() || IsProtectFacetsModeEnabled() || lbCheck;
            lbCheck |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
            // Same rule as the move-object button: facets display plus creating an entity, protect
            // mode, or a stopped GUI.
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
