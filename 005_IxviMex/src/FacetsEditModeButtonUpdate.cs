/*
 * Drives the facet edit-mode toolbar button. The button is shown only while facet edition mode is
 * on and the display type is facets or boundary. It is enabled only on the facets display, and
 * only when the GUI is stopped or protect mode is on. Its image and text change to match the
 * current edition mode. The six edit-mode menu items are each wrapped in their own update object
 * and registered as children through AddChild. Every hook reads the form state through base-class
 * getters and writes a button property only when the value would change.
 */
using System;
using System.Windows.Forms;
using ConfigurationGui;
using ProcessGui;

namespace IxviMex
{
    class FacetsEditModeButtonUpdate : ControlUpdateBase
    {
        private VxScanToolBar mpToolBar;
        private VxScanToolBarButton mpButton;
        private ValueType mpPanelWidth;
        private ValueType mpPanelHeight;

        /// <summary>
        /// Last edition mode applied to the button. SetState compares the current mode against it,
        /// so the image and text are reattached only after the mode changes.
        /// </summary>
        private EditionMode mFacetsEditionMode;

        public FacetsEditModeButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, VxScanToolBarButton ppButton,
            ValueType ppPanelWidth, ValueType ppPanelHeight)
            : base(ppVxScanForm)
        {
            mpToolBar = ppToolBar;
            mpButton = ppButton;
            mpPanelWidth = ppPanelWidth;
            mpPanelHeight = ppPanelHeight;

            // Starts as -1 cast to EditionMode, so the first SetState sees a change and applies
            // the current mode, unless the getter itself returns -1.
            mFacetsEditionMode = (EditionMode)(-1);

            // The button stays hidden and disabled until SetVisible and SetEnabled decide
            // otherwise. The delete image is shown until SetState attaches the image for the
            // actual mode.
            mpButton.Enabled = false;
            mpButton.Visible = false;
            mpButton.AttachButtonImage("mpDeleteFacets32", GetImageManager());

            // menu
            AddChild(new FacetsEditModeRecycleMenuUpdate(ppVxScanForm,
                ppToolBar.mpFacetsEditModeRecycleToolStripMenuItem));
            AddChild(new FacetsEditModeDeleteMenuUpdate(ppVxScanForm,
                ppToolBar.mpFacetsEditModeDeleteToolStripMenuItem));
            AddChild(new FacetsEditModeIncreaseResolutionMenuUpdate(ppVxScanForm,
                ppToolBar.mpFacetsEditModeIncreaseResolutionToolStripMenuItem));
            AddChild(new FacetsEditModeDecreaseResolutionMenuUpdate(ppVxScanForm,
                ppToolBar.mpFacetsEditModeDecreaseResolutionToolStripMenuItem));
            AddChild(new FacetsEditModeProtectFacetsMenuUpdate(ppVxScanForm,
                ppToolBar.mpFacetsEditModeProtectFacetsToolStripMenuItem));
            AddChild(new FacetsEditModeUnprotectFacetsMenuUpdate(ppVxScanForm,
                ppToolBar.mpFacetsEditModeUnprotectToolStripMenuItem));

        }

        #region UpdateBase Members
        public override void SetVisible()
        {
            bool lbCheck = (GetDisplayType() == DisplayType.Facets);
            lbCheck |= (GetDisplayType() == DisplayType.Facets);
            lbCheck |= (GetDisplayType() == DisplayType.Boundary);
            // Visibility needs both edition mode and a facets or boundary display. For example,
            // Boundary with edition mode on gives true, and Facets with edition mode off gives
            // false.
            lbCheck = IsFacetsEditionModeEnabled() && lbCheck;

            VxScanToolBarButton lpButton = mpButton;
            // The property is written only on change, so a refresh with the same result leaves the
            // button untouched.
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

            if (mFacetsEditionMode != GetFacetsEditionMode())
            {
                // The assignment inside the switch expression updates the cache before matching.
                // Even a mode that falls to default is remembered and is not retried on the next
                // call.
                switch (mFacetsEditionMode = GetFacetsEditionMode())
                {
                    case EditionMode.Recycle:
                        mpButton.AttachButtonImage("mpRecycleFacets32", GetImageManager());
                        mpButton.SetCurrentTextWithPossibleText(VxScanToolBarButton.SelectableTextElement.ElementType.FacetEditionModeRecycle);
                        break;
                    case EditionMode.Delete:
                        mpButton.AttachButtonImage("mpDeleteFacets32", GetImageManager());
                        mpButton.SetCurrentTextWithPossibleText(VxScanToolBarButton.SelectableTextElement.ElementType.FacetEditionModeDelete);
                        break;
                    case EditionMode.IncreaseResolution:
                        mpButton.AttachButtonImage("mpIncreaseResolution32", GetImageManager());
                        mpButton.SetCurrentTextWithPossibleText(VxScanToolBarButton.SelectableTextElement.ElementType.FacetEditionModeIncrease);
                        break;
                    case EditionMode.DecreaseResolution:
                        mpButton.AttachButtonImage("mpDecreaseResolution32", GetImageManager());
                        mpButton.SetCurrentTextWithPossibleText(VxScanToolBarButton.SelectableTextElement.ElementType.FacetEditionModeDecrease);
                        break;
                    case EditionMode.ProtectFacets:
                        mpButton.AttachButtonImage("mpProtectFacets32", GetImageManager());
                        // ProtectFacets maps to the Exclude text element, and UnprotectFacets maps
                        // to the Include element.
                        mpButton.SetCurrentTextWithPossibleText(VxScanToolBarButton.SelectableTextElement.ElementType.FacetEditionModeExclude);
                        break;
                    case EditionMode.UnprotectFacets:
                        mpButton.AttachButtonImage("mpUnprotectFacets32", GetImageManager());
                        mpButton.SetCurrentTextWithPossibleText(VxScanToolBarButton.SelectableTextElement.ElementType.FacetEditionModeInclude);
                        break;
                    // Any other mode leaves the previous image and text in place.
                    default:
                        break;
                }
            }
        }

        public override void SetEnabled()
        {
            bool lbCheck = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
            lbCheck |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
            lbCheck |= IsProtectFacetsModeEnabled();
            // Enabled requires the facets display plus either a stopped GUI or protect mode. On a
            // boundary display the button can therefore be visible yet disabled.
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
