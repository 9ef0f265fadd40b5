/*
 * Keeps the surface toolbar buttons, the panel that holds them, and the selection and facet-edit
 * dropdown menu items in step with the form's current state. Each class wraps one control and sets
 * its starting Enabled, Visible or Available values in its constructor. Most classes then override
 * the ControlUpdateBase hooks SetVisible, SetEnabled, SetAvailable or SetState, which recompute
 * that control from getters such as GetDisplayType, GetGuiState and GetSurfaceParameters. The
 * updaters form a tree: SurfacePanelUpdate adds the five surface button updaters as children, and
 * SurfaceSelectionButtonUpdate adds eleven updaters for its dropdown items. Most hooks compare the
 * computed value with the control's current value and write only when they differ.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using UtilitiesGui;
using ProcessGui;
using ConfigurationGui;

namespace IxviMex
{
    /// <summary>
    /// Keeps the select-through menu item checked exactly when the surface selection depth is
    /// Through. Together with the select-visible updater below, at most one of the two depth items
    /// is checked at any time, because both compare against the same single depth value.
    /// </summary>
    internal class SurfaceSelectionModeSelectThroughMenuUpdate
    : ControlUpdateBase
    {
        private ToolStripMenuItem mpMenu;

        public SurfaceSelectionModeSelectThroughMenuUpdate(
                                                        VxScanForm ppVxScanForm,
                                                        ToolStripMenuItem ppMenu)
        :base(
            ppVxScanForm)
        {
            // The constructor makes the item enabled and available from the start, and this class
            // never changes either setting afterwards. Only its Checked state is recomputed later,
            // in SetState.
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        public override void SetState()
        {
            // Example: a depth of Through gives true and checks this item; a depth of Visible
            // gives false and clears it.
            bool lbChecked = (GetSurfaceSelectionDepth() == SelectionDepth.Through);
            // Compares first and writes only on change, so the item is not written when its
            // checked state is already correct.
            if(mpMenu.Checked != lbChecked)
            {
                mpMenu.Checked = lbChecked;
            }
        }
    }

    /// <summary>
    /// Counterpart of the select-through updater. It checks its item only when the selection depth
    /// is Visible.
    /// </summary>
    internal class SurfaceSelectionModeSelectVisibleMenuUpdate
    :ControlUpdateBase
    {
        private ToolStripMenuItem mpMenu;

        public SurfaceSelectionModeSelectVisibleMenuUpdate(
                                                        VxScanForm ppVxScanForm,
                                                        ToolStripMenuItem ppMenu)
        :base(
            ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        public override void SetState()
        {
            // Example: a depth of Visible gives true here, while the select-through updater
            // computes false for the same depth.
            bool lbChecked = (GetSurfaceSelectionDepth() == SelectionDepth.Visible);
            if(mpMenu.Checked != lbChecked)
            {
                mpMenu.Checked = lbChecked;
            }
        }
    }

    /// <summary>
    /// Overrides no hook, so this updater only fixes the clear-selection item as enabled and
    /// available at construction. Its Checked state is never touched here.
    /// </summary>
    internal class SurfaceSelectionModeClearMenuUpdate
    :ControlUpdateBase
    {
        private ToolStripMenuItem mpMenu;

        public SurfaceSelectionModeClearMenuUpdate(
                                                VxScanForm ppVxScanForm,
                                                ToolStripMenuItem ppMenu)
        :base(
            ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }
    }

    /// <summary>
    /// Like the clear-selection updater, this one overrides no hook and only makes the
    /// reverse-selection item enabled and available when it is built.
    /// </summary>
    internal class SurfaceSelectionModeReverseMenuUpdate
    :ControlUpdateBase
    {
        private ToolStripMenuItem mpMenu;

        public SurfaceSelectionModeReverseMenuUpdate(
                                                    VxScanForm ppVxScanForm,
                                                    ToolStripMenuItem ppMenu)
        :base(
            ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }
    }

    /// <summary>
    /// Drives the surface selection toolbar button. Its image and label follow the current
    /// selection mode, its pushed look is the inverse of the move-object flag, and it registers the
    /// updaters for every item in its dropdown.
    /// </summary>
    internal class SurfaceSelectionButtonUpdate
    : ControlUpdateBase
    {
        private VxScanToolBar mpToolBar;
        private VxScanToolBarButton mpButton;
        private ValueType mpPanelWidth;
        private ValueType mpPanelHeight;

        public SurfaceSelectionButtonUpdate(
                                        VxScanForm ppVxScanForm,
                                        VxScanToolBar ppToolBar,
                                        VxScanToolBarButton ppButton,
                                        ValueType ppPanelWidth,
                                        ValueType ppPanelHeight)
        :base(
            ppVxScanForm)
        {
            mpToolBar = ppToolBar;
            mpButton = ppButton;
            mpPanelWidth = ppPanelWidth;
            mpPanelHeight = ppPanelHeight;

            // The button starts hidden and disabled, so nothing shows until SetVisible and
            // SetEnabled compute the real values.
            mpButton.Enabled = false;
            mpButton.Visible = false;

            // The rectangle image is attached up front so the button has an image before the first
            // SetState. This matches what the Rectangle case attaches.
            mpButton.AttachButtonImage("mpRectangleSelection32", GetImageManager());

            // Registers one child updater per dropdown item, eleven in all: the shape and
            // brush-size items, the separator, the depth pair, clear and reverse. Each child keeps
            // a reference to its own menu item, taken from the toolbar.
            AddChild(new SurfaceSelectionModeRectangleMenuUpdate(ppVxScanForm, ppToolBar.mpSurfaceSelectionRectangleToolStripMenuItem));
            AddChild(new SurfaceSelectionModeFreeFormMenuUpdate(ppVxScanForm, ppToolBar.mpSurfaceSelectionFreeFormToolStripMenuItem));
            AddChild(new SurfaceSelectionModeBrushMenuUpdate(ppVxScanForm, ppToolBar.mpSurfaceSelectionBrushToolStripMenuItem));
            AddChild(new SurfaceSelectionModeSmallBrushMenuUpdate(ppVxScanForm, ppToolBar.mpSurfaceSelectionSmallBrushToolStripMenuItem));
            AddChild(new SurfaceSelectionModeMedBrushMenuUpdate(ppVxScanForm, ppToolBar.mpSurfaceSelectionMediumBrushToolStripMenuItem));
            AddChild(new SurfaceSelectionModeLargeBrushMenuUpdate(ppVxScanForm, ppToolBar.mpSurfaceSelectionLargeBrushToolStripMenuItem));
            AddChild(new SurfaceSelectionModeSeparatorMenuUpdate(ppVxScanForm, ppToolBar.mpSurfaceSelectionToolStripSeparator));
            AddChild(new SurfaceSelectionModeSelectThroughMenuUpdate(ppVxScanForm, ppToolBar.mpSurfaceSelectionSelectThroughToolStripMenuItem));
            AddChild(new SurfaceSelectionModeSelectVisibleMenuUpdate(ppVxScanForm, ppToolBar.mpSurfaceSelectionSelectVisibleToolStripMenuItem));
            AddChild(new SurfaceSelectionModeClearMenuUpdate(ppVxScanForm, ppToolBar.mpSurfaceSelectionClearSelectionToolStripMenuItem));
            AddChild(new SurfaceSelectionModeReverseMenuUpdate(ppVxScanForm, ppToolBar.mpSurfaceSelectionReverseSelectionToolStripMenuItem));
        }

        public override void SetVisible()
        {
            // The button is visible only in the Surface display while the fit-volume mode is
            // FitAllCurves. For example, the Surface display with any other fit-volume mode hides
            // it.
            bool lbVisible =    (GetDisplayType() == DisplayType.Surface) &&
                                (GetSurfaceParameters().GetFitVolumeMode() == ConfigurationGui.UserParametersBase.FitVolumeMode.FitAllCurves);
            if(mpButton.Visible != lbVisible)
            {
                mpButton.Visible = lbVisible;
            }
        }

        public override void SetState()
        {
            // Copies the form-wide show-text setting onto the button, and writes only when the
            // button's setting differs.
            if(mpButton.VxScanButtonShowText != GetShowToolBarTextLabel())
            {
                mpButton.VxScanButtonShowText = GetShowToolBarTextLabel();
            }

            // The move-object flag is read once, so every case below uses the same value.
            bool lbIsSurfaceMoveObjectMode = IsSurfaceMoveObjectModeEnabled();

            // Only five modes are handled. Any other value, such as NotSet, matches no case and
            // leaves the image, text and pushed flags as they were last set. Example: Rectangle
            // with move-object mode off sets Pushed to true, disables the main button, and
            // attaches the rectangle image and text.
            switch(GetSurfaceSelectionMode())
            {
                case SelectionMode.Rectangle:
                    // Pushed is the inverse of the move-object flag, while EnabledMainButton
                    // equals it. SurfaceMoveObjectButtonUpdate sets its own button the opposite
                    // way, so exactly one of the two buttons looks pushed for each handled mode.
                    mpButton.VxScanButtonPushed = !lbIsSurfaceMoveObjectMode;
                    mpButton.VxScanButtonEnabledMainButton = lbIsSurfaceMoveObjectMode;
                    mpButton.AttachButtonImage("mpRectangleSelection32", GetImageManager());
                    mpButton.SetCurrentTextWithPossibleText(VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeRectangle);
                    break;
                case SelectionMode.FreeForm:
                    mpButton.VxScanButtonPushed = !lbIsSurfaceMoveObjectMode;
                    mpButton.VxScanButtonEnabledMainButton = lbIsSurfaceMoveObjectMode;
                    mpButton.AttachButtonImage("mpFreeFormSelection32", GetImageManager());
                    mpButton.SetCurrentTextWithPossibleText(VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeFreeForm);
                    break;
                case SelectionMode.SmallBrush:
                    mpButton.VxScanButtonPushed = !lbIsSurfaceMoveObjectMode;
                    mpButton.VxScanButtonEnabledMainButton = lbIsSurfaceMoveObjectMode;
                    mpButton.AttachButtonImage("mpSmallBrush32", GetImageManager());
                    mpButton.SetCurrentTextWithPossibleText(VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeSmallBrush);
                    break;
                case SelectionMode.MedBrush:
                    mpButton.VxScanButtonPushed = !lbIsSurfaceMoveObjectMode;
                    mpButton.VxScanButtonEnabledMainButton = lbIsSurfaceMoveObjectMode;
                    mpButton.AttachButtonImage("mpMediumBrush32", GetImageManager());
                    mpButton.SetCurrentTextWithPossibleText(VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeMediumBrush);
                    break;
                case SelectionMode.LargeBrush:
                    mpButton.VxScanButtonPushed = !lbIsSurfaceMoveObjectMode;
                    mpButton.VxScanButtonEnabledMainButton = lbIsSurfaceMoveObjectMode;
                    mpButton.AttachButtonImage("mpLargeBrush32", GetImageManager());
                    mpButton.SetCurrentTextWithPossibleText(VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeLargeBrush);
                    break;
            }
        }

        public override void SetEnabled()
        {
            // Enabled only when the GUI is Stopped or AllEnabled, the display is Surface, the
            // curve array is not empty, and neither the volume nor the clipping planes are being
            // moved. Example: the Stopped state with curves present but the volume moving disables
            // the button.
            bool lbEnabled =    ((GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) ||
                                (GetGuiState() == ConfigurationGuiForm.GuiState.AllEnabled)) &&
                                (GetDisplayType() == DisplayType.Surface) &&
                                (GetConfigurationGuiForm().IsCurveArrayEmpty() == false) &&
                                (GetSurfaceParameters().IsMovingVolume() == false) &&
                                (GetSurfaceParameters().IsMovingClippingPlanes() == false);
            if(mpButton.Enabled != lbEnabled)
            {
                mpButton.Enabled = lbEnabled;
            }
        }
    }

    /// <summary>
    /// Drives the move-object toolbar button that pairs with the selection button. It uses the same
    /// visibility and enable rules, and its pushed look tracks the move-object flag directly.
    /// </summary>
    internal class SurfaceMoveObjectButtonUpdate
    :ControlUpdateBase
    {
        private VxScanToolBar mpToolBar;
        private VxScanToolBarButton mpButton;
        private ValueType mpPanelWidth;
        private ValueType mpPanelHeight;

        private SelectionMode mSelectionMode;

        public SurfaceMoveObjectButtonUpdate(
                                        VxScanForm ppVxScanForm,
                                        VxScanToolBar ppToolBar,
                                        VxScanToolBarButton ppButton,
                                        ValueType ppPanelWidth,
                                        ValueType ppPanelHeight)
        :base(
            ppVxScanForm)
        {
            mpToolBar = ppToolBar;
            mpButton = ppButton;
            mpPanelWidth = ppPanelWidth;
            mpPanelHeight = ppPanelHeight;

            mSelectionMode = SelectionMode.NotSet;

            // Starts hidden and disabled, like the selection button, until the hooks run.
            mpButton.Enabled = false;
            mpButton.Visible = false;

            // A single image is attached once; SetState never changes it.
            mpButton.AttachButtonImage("mpMoveObject32", GetImageManager());
        }

        public override void SetVisible()
        {
            // Same visibility rule as the selection button, so the two buttons appear and
            // disappear together.
            bool lbVisible =    (GetDisplayType() == DisplayType.Surface) &&
                                (GetSurfaceParameters().GetFitVolumeMode() == ConfigurationGui.UserParametersBase.FitVolumeMode.FitAllCurves);
            if(mpButton.Visible != lbVisible)
            {
                mpButton.Visible = lbVisible;
            }
        }

        public override void SetState()
        {
            if(mpButton.VxScanButtonShowText != GetShowToolBarTextLabel())
            {
                mpButton.VxScanButtonShowText = GetShowToolBarTextLabel();
            }

            // With the mode on, the button shows pushed and its main button is disabled; with the
            // mode off, the reverse holds. This mirrors the selection button's settings for the
            // same flag.
            if(IsSurfaceMoveObjectModeEnabled())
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
            // Same enable rule as the selection button, so the two buttons are enabled and
            // disabled together.
            bool lbEnabled =    ((GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) ||
                                (GetGuiState() == ConfigurationGuiForm.GuiState.AllEnabled)) &&
                                (GetDisplayType() == DisplayType.Surface) &&
                                (GetConfigurationGuiForm().IsCurveArrayEmpty() == false) &&
                                (GetSurfaceParameters().IsMovingVolume() == false) &&
                                (GetSurfaceParameters().IsMovingClippingPlanes() == false);
            if(mpButton.Enabled != lbEnabled)
            {
                mpButton.Enabled = lbEnabled;
            }
        }
    }

    /// <summary>
    /// Controls whether the surface button panel is shown and registers the updaters for the five
    /// buttons inside it. It has no SetEnabled or SetState override, so those parts are left to the
    /// children.
    /// </summary>
    internal class SurfacePanelUpdate
    :ControlUpdateBase
    {
        private VxScanToolBar mpToolBar;
        private Panel mpPanel;
        private ValueType mpToolBarWidth;
        private ValueType mpToolBarHeight;
        /// <summary>
        /// Boxed sizes handed to each child button updater.
        /// </summary>
        private ValueType mpPanelWidth;
        private ValueType mpPanelHeight;

        public SurfacePanelUpdate(
                                VxScanForm ppVxScanForm,
                                VxScanToolBar ppToolBar,
                                Panel ppPanel,
                                ValueType ppToolBarWidth,
                                ValueType ppToolBarHeight)
        :base(
            ppVxScanForm)
        {
            mpToolBar = ppToolBar;
            mpPanel = ppPanel;
            mpToolBarWidth = ppToolBarWidth;
            mpToolBarHeight = ppToolBarHeight;

            // The panel starts hidden and enabled. Its Enabled value is never changed here, so
            // each button decides its own enabled state.
            mpPanel.Visible = false;
            mpPanel.Enabled = true;

            // A fixed location of (0, 4) inside the panel's parent is set once at construction.
            mpPanel.Location = new Point(0, 4);
            // These are assigned before the AddChild calls below, so every child receives a boxed
            // zero rather than null.
            mpPanelWidth = 0;
            mpPanelHeight = 0;

            AddChild(new MoveVolumeButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpMoveVolumeButton, mpPanelWidth, mpPanelHeight));
            AddChild(new CenterVolumeButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpCenterVolumeButton, mpPanelWidth, mpPanelHeight));
            AddChild(new FitVolumeButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpFitVolumeButton, mpPanelWidth, mpPanelHeight));
            AddChild(new SurfaceSelectionButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpSurfaceSelectionButton, mpPanelWidth, mpPanelHeight));
            AddChild(new SurfaceMoveObjectButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpSurfaceMoveObjectButton, mpPanelWidth, mpPanelHeight));
        }

        public override void SetVisible()
        {
            // Visible only for a valid scan in the Surface display with the automatic octree off,
            // and in one of eleven display modes. Example: Full mode with a valid scan, the
            // Surface display and the octree off shows the panel; turning the automatic octree on
            // hides it.
            bool lbVisible =    (GetConfigurationGuiForm().IsScanValid() &&
                                (GetDisplayType() == DisplayType.Surface) &&
                                (GetSurfaceParameters().GetUseAutomaticOctree() == false) &&
                                (    (GetDisplayMode() == DisplayMode.Full) ||
                                    (GetDisplayMode() == DisplayMode.EditVolume) ||
                                    (GetDisplayMode() == DisplayMode.EditVolumeWithParameters) ||
                                    (GetDisplayMode() == DisplayMode.MoveVolume) ||
                                    (GetDisplayMode() == DisplayMode.MoveVolumeWithParameters) ||
                                    (GetDisplayMode() == DisplayMode.AdjustClippingPlane) ||
                                    (GetDisplayMode() == DisplayMode.AdjustClippingPlaneWithParameters) ||
                                    (GetDisplayMode() == DisplayMode.Texture) ||
                                    (GetDisplayMode() == DisplayMode.TextureWithParameters) ||
                                    (GetDisplayMode() == DisplayMode.MoveTextureProjection) ||
                                    (GetDisplayMode() == DisplayMode.MoveTextureProjectionWithParameters)));

            if(mpPanel.Visible != lbVisible)
            {
                mpPanel.Visible = lbVisible;
            }
        }
    }

    /// <summary>
    /// Drives the save-facets button. It is hidden during facet editing or protection, and while
    /// protect-facets mode is on it is also forced disabled.
    /// </summary>
    internal class SaveFacetsButtonUpdate
    :ControlUpdateBase
    {
        private VxScanToolBar mpToolBar;
        private VxScanToolBarButton mpButton;
        private ValueType mpPanelWidth;
        private ValueType mpPanelHeight;

        public SaveFacetsButtonUpdate(VxScanForm ppVxScanForm,
                                                    VxScanToolBar ppToolBar,
                                                    VxScanToolBarButton ppButton,
                                                    ValueType ppPanelWidth,
                                                    ValueType ppPanelHeight)
        :base(
            ppVxScanForm)
        {
            mpToolBar = ppToolBar;
            mpButton = ppButton;
            mpPanelWidth = ppPanelWidth;
            mpPanelHeight = ppPanelHeight;

            // Only Enabled is cleared here. Visible keeps whatever value the control already has
            // until the first SetVisible.
            mpButton.Enabled = false;

            mpButton.AttachButtonImage("mpSaveFacets32", GetImageManager());
        }

        public override void SetVisible()
        {
            // Hidden while protect-facets mode is on, in any of the four EditFacets or
            // ProtectFacets display modes, or while an entity is being created.
            bool lbVisible =    (IsProtectFacetsModeEnabled() == false) &&
                                (GetDisplayMode() != DisplayMode.EditFacets) &&
                                (GetDisplayMode() != DisplayMode.EditFacetsWithParameters) &&
                                (GetDisplayMode() != DisplayMode.ProtectFacets) &&
                                (GetDisplayMode() != DisplayMode.ProtectFacetsWithParameters) &&
                                (GetCreatingEntity() == false);
            if(mpButton.Visible != lbVisible)
            {
                mpButton.Visible = lbVisible;
            }
        }

        public override void SetState()
        {
            if(mpButton.VxScanButtonShowText != GetShowToolBarTextLabel())
            {
                mpButton.VxScanButtonShowText = GetShowToolBarTextLabel();
            }
        }

        public override void SetEnabled()
        {
            // Requires a valid surface and a GUI state of Stopped or AllEnabled. This value is
            // computed even in protect mode, but it is only used in the else branch.
            bool lbEnabled =    (GetConfigurationGuiForm().IsSurfaceValid()) &&
                                ((GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) || (GetGuiState() == ConfigurationGuiForm.GuiState.AllEnabled));

            // Protect-facets mode forces the button disabled whatever lbEnabled holds. Example: a
            // valid surface in the Stopped state still leaves the button disabled while protect
            // mode is on.
            if(IsProtectFacetsModeEnabled())
            {
                if(mpButton.Enabled)
                {
                    mpButton.Enabled = false;
                }
            }
            else
            {
                if(mpButton.Enabled != lbEnabled)
                {
                    mpButton.Enabled = lbEnabled;
                }
            }
        }
    }

    /// <summary>
    /// Drives the toggle button that enters and leaves facet edition. Its pushed look and tooltip
    /// follow whether edition mode is on.
    /// </summary>
    internal class EditFacetsButtonUpdate
    :ControlUpdateBase
    {
        private VxScanToolBar mpToolBar;
        private VxScanToolBarButton mpButton;
        private ValueType mpPanelWidth;
        private ValueType mpPanelHeight;

        public EditFacetsButtonUpdate(VxScanForm ppVxScanForm,
                                                    VxScanToolBar ppToolBar,
                                                    VxScanToolBarButton ppButton,
                                                    ValueType ppPanelWidth,
                                                    ValueType ppPanelHeight)
        :base(
            ppVxScanForm)
        {
            mpToolBar = ppToolBar;
            mpButton = ppButton;
            mpPanelWidth = ppPanelWidth;
            mpPanelHeight = ppPanelHeight;

            mpButton.Enabled = false;
            mpButton.Visible = false;

            mpButton.AttachButtonImage("mpEditFacets32", GetImageManager());
        }

        public override void SetState()
        {
            if(mpButton.VxScanButtonShowText != GetShowToolBarTextLabel())
            {
                mpButton.VxScanButtonShowText = GetShowToolBarTextLabel();
            }

            // When edition is on, the button shows pushed with the exit tooltip; otherwise it
            // shows unpushed with the enter tooltip. Both strings are looked up by key from the
            // resource manager on each call.
            if(IsFacetsEditionModeEnabled())
            {
                mpButton.VxScanButtonToolTip = GetResourceManager().GetString("VxScanFacetsEditModeButtonExitToolTip");
                mpButton.VxScanButtonPushed = true;
            }
            else
            {
                mpButton.VxScanButtonToolTip = GetResourceManager().GetString("VxScanFacetsEditModeButtonEnterToolTip");
                mpButton.VxScanButtonPushed = false;
            }
        }

        public override void SetVisible()
        {
            // Visible only when facet editing is supported, the display mode is Full or
            // EditFacetsWithParameters, protect mode is off, and no entity is being created. Plain
            // EditFacets is not in the list, so that mode hides the button.
            bool lbVisible =    GetConfigurationGuiForm().IsFacetsEditingSupported() &&
                                ((GetDisplayMode() == DisplayMode.Full) || (GetDisplayMode() == DisplayMode.EditFacetsWithParameters)) &&
                                (IsProtectFacetsModeEnabled() == false) &&
                                (GetCreatingEntity() == false);
            if(mpButton.Visible != lbVisible)
            {
                mpButton.Visible = lbVisible;
            }
        }

        public override void SetEnabled()
        {
            // Same enable rule as the save-facets button: a valid surface and a GUI state of
            // Stopped or AllEnabled.
            bool lbEnabled =    (      (GetConfigurationGuiForm().IsSurfaceValid()) 
                                    &&  ((GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) || (GetGuiState() == ConfigurationGuiForm.GuiState.AllEnabled))   );

            // As with save-facets, protect mode overrides the rule and keeps the button disabled.
            if(IsProtectFacetsModeEnabled())
            {
                if(mpButton.Enabled)
                {
                    mpButton.Enabled = false;
                }
            }
            else
            {
                if(mpButton.Enabled != lbEnabled)
                {
                    mpButton.Enabled = lbEnabled;
                }
            }
         }
    }

    /// <summary>
    /// Recycle entry of the facet edition menu. It is checked when the edition mode is Recycle, and
    /// shown only when facet deletion is supported and protect mode is off.
    /// </summary>
    internal class FacetsEditModeRecycleMenuUpdate
    :ControlUpdateBase
    {
        private ToolStripMenuItem mpMenu;

        public FacetsEditModeRecycleMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
        :base(
            ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            // Items start unavailable and appear only once SetAvailable runs. Available is used
            // rather than Visible because ToolStripItem.Visible reads false while the owning
            // dropdown is closed, whereas Available reflects the item's own setting.
            mpMenu.Available = false;
        }

        public override void SetState()
        {
            // Each facet edition item checks itself only when the single edition mode equals its
            // own value, so at most one of them is checked and they act like radio items.
            bool lbChecked = (GetFacetsEditionMode() == EditionMode.Recycle);
            if(mpMenu.Checked != lbChecked)
            {
                mpMenu.Checked = lbChecked;
            }
        }

        public override void SetAvailable()
        {
            // Recycle and Delete share this gate. Example: with deletion supported, turning
            // protect mode on makes both items unavailable.
            bool lbAvailable = GetConfigurationGuiForm().IsDeleteFacetsSupported() && (IsProtectFacetsModeEnabled() == false);

            if(mpMenu.Available != lbAvailable)
            {
                mpMenu.Available = lbAvailable;
            }
        }
    }

    /// <summary>
    /// Delete entry of the facet edition menu, with the same availability gate as Recycle. It is
    /// checked when the edition mode is Delete.
    /// </summary>
    internal class FacetsEditModeDeleteMenuUpdate
    :ControlUpdateBase
    {
        private ToolStripMenuItem mpMenu;

        public FacetsEditModeDeleteMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
        :base(
            ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = false;
        }

        public override void SetState()
        {
            bool lbChecked = (GetFacetsEditionMode() == EditionMode.Delete);
            if(mpMenu.Checked != lbChecked)
            {
                mpMenu.Checked = lbChecked;
            }
        }

        public override void SetAvailable()
        {
            bool lbAvailable = GetConfigurationGuiForm().IsDeleteFacetsSupported() && (IsProtectFacetsModeEnabled() == false);

            if(mpMenu.Available != lbAvailable)
            {
                mpMenu.Available = lbAvailable;
            }
        }
    }

    /// <summary>
    /// Increase-resolution entry. It is shown only when the multi-resolution surface is supported
    /// and protect mode is off.
    /// </summary>
    internal class FacetsEditModeIncreaseResolutionMenuUpdate
    :ControlUpdateBase
    {
        private ToolStripMenuItem mpMenu;

        public FacetsEditModeIncreaseResolutionMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
        :base(
            ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = false;
        }

        public override void SetAvailable()
        {
            bool lbAvailable = GetConfigurationGuiForm().IsMultiResolutionSurfaceSupported() && (IsProtectFacetsModeEnabled() == false);
            if(mpMenu.Available != lbAvailable)
            {
                mpMenu.Available = lbAvailable;
            }
        }

        public override void SetState()
        {
            bool lbChecked = (GetFacetsEditionMode() == EditionMode.IncreaseResolution);
            if(mpMenu.Checked != lbChecked)
            {
                mpMenu.Checked = lbChecked;
            }
        }
    }

    /// <summary>
    /// Decrease-resolution entry, with the same multi-resolution gate as the increase item. It is
    /// checked when the edition mode is DecreaseResolution.
    /// </summary>
    internal class FacetsEditModeDecreaseResolutionMenuUpdate
    :ControlUpdateBase
    {
        private ToolStripMenuItem mpMenu;

        public FacetsEditModeDecreaseResolutionMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
        :base(
            ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = false;
        }

        public override void SetAvailable()
        {
            bool lbAvailable = GetConfigurationGuiForm().IsMultiResolutionSurfaceSupported() && (IsProtectFacetsModeEnabled() == false);
            if(mpMenu.Available != lbAvailable)
            {
                mpMenu.Available = lbAvailable;
            }
        }

        public override void SetState()
        {
            bool lbChecked = (GetFacetsEditionMode() == EditionMode.DecreaseResolution);
            if(mpMenu.Checked != lbChecked)
            {
                mpMenu.Checked = lbChecked;
            }
        }
    }

    /// <summary>
    /// Protect-facets entry. It is available only while protect mode is on, the inverse of the gate
    /// on the four editing items, so turning protect mode on replaces those four items with the
    /// protect and unprotect pair.
    /// </summary>
    internal class FacetsEditModeProtectFacetsMenuUpdate
    :ControlUpdateBase
    {
        private ToolStripMenuItem mpMenu;

        public FacetsEditModeProtectFacetsMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
        :base(
            ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = false;
        }

        public override void SetAvailable()
        {
            bool lbAvailable = IsProtectFacetsModeEnabled();

            if(mpMenu.Available != lbAvailable)
            {
                mpMenu.Available = lbAvailable;
            }
        }

        public override void SetState()
        {
            bool lbChecked = (GetFacetsEditionMode() == EditionMode.ProtectFacets);
            if(mpMenu.Checked != lbChecked)
            {
                mpMenu.Checked = lbChecked;
            }
        }
    }

    /// <summary>
    /// Unprotect-facets entry, shown under the same protect-mode gate as the protect item. It is
    /// checked when the edition mode is UnprotectFacets.
    /// </summary>
    internal class FacetsEditModeUnprotectFacetsMenuUpdate
    :ControlUpdateBase
    {
        private ToolStripMenuItem mpMenu;

        public FacetsEditModeUnprotectFacetsMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
        :base(
            ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = false;
        }

        public override void SetAvailable()
        {
            bool lbAvailable = IsProtectFacetsModeEnabled();

            if(mpMenu.Available != lbAvailable)
            {
                mpMenu.Available = lbAvailable;
            }
        }

        public override void SetState()
        {
            bool lbChecked = (GetFacetsEditionMode() == EditionMode.UnprotectFacets);
            if(mpMenu.Checked != lbChecked)
            {
                mpMenu.Checked = lbChecked;
            }
        }
    }
}
