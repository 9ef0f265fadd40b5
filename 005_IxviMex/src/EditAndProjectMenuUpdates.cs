/*
 * Keeps the Edit and Project menu entries of the scan form in step with the application's state.
 * Each class wraps one ToolStripMenuItem or separator and gives it a starting Enabled and
 * Available value in its constructor. It then overrides some of SetState, SetEnabled and
 * SetAvailable from ControlUpdateBase, which recompute the check mark, text, enabled flag or
 * visibility from queries on the form: GUI state, display type and mode, editing modes, and
 * tracker status. EditMenuUpdate, EditFacetsSelectionModeMenuUpdate and ProjectModeMenuUpdate
 * build a tree by registering updates for their submenu items through AddChild. Each recompute
 * writes the property only when the new value differs from the current one.
 */
namespace IxviMex
{
    /// <summary>
    /// Puts a check mark on the large-brush entry exactly when the facets selection mode is
    /// LargeBrush.
    /// </summary>
    class FacetsSelectionLargeBrushMenuUpdate : ControlUpdateBase
    {
        public FacetsSelectionLargeBrushMenuUpdate(VxScanForm poVxScanForm, System.Windows.Forms.ToolStripMenuItem poMenu) : base(poVxScanForm)
        {
            // The item is enabled and available from the start, and this class never changes
            // either flag, so whether it shows depends on its parent selection-mode menu.
            mpMenu = poMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }
        public override void SetState()
        {
            // Any selection mode other than LargeBrush gives false, so the check is cleared as
            // soon as another mode becomes current.
            bool mState = (GetFacetsSelectionMode() == (SelectionMode.LargeBrush));

            // Comparing before assigning leaves the item untouched when a refresh finds nothing
            // new.
            if (mpMenu.Checked != mState)
            {
                mpMenu.Checked = mState;
            }
        }
        /// <summary>
        /// The menu item this update drives; it is set once in the constructor and never replaced.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mpMenu;
    }
    /// <summary>
    /// Checks the select-through entry when the facets selection depth is Through.
    /// </summary>
    class FacetsSelectionSelectThroughBrushMenuUpdate : ControlUpdateBase
    {
        public FacetsSelectionSelectThroughBrushMenuUpdate(VxScanForm poVxScanForm, System.Windows.Forms.ToolStripMenuItem poMenu) : base(poVxScanForm)
        {
            mpMenu = poMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }
        public override void SetState()
        {
            // This item and the select-visible item each test one depth value, so a depth that is
            // neither Through nor Visible leaves both unchecked.
            bool mState = (GetFacetsSelectionDepth() == (SelectionDepth.Through));

            if (mpMenu.Checked != mState)
            {
                mpMenu.Checked = mState;
            }
        }
        private System.Windows.Forms.ToolStripMenuItem mpMenu;
    }
    /// <summary>
    /// Checks the select-visible entry when the facets selection depth is Visible, mirroring the
    /// select-through item.
    /// </summary>
    class FacetsSelectionSelectVisibleMenuUpdate : ControlUpdateBase
    {
        public FacetsSelectionSelectVisibleMenuUpdate(VxScanForm poVxScanForm, System.Windows.Forms.ToolStripMenuItem poMenu) : base(poVxScanForm)
        {
            mpMenu = poMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }
        public override void SetState()
        {
            // For example, a depth of Visible gives true here and false in the select-through
            // item, so only this entry shows the check.
            bool mState = (GetFacetsSelectionDepth() == (SelectionDepth.Visible));

            if (mpMenu.Checked != mState)
            {
                mpMenu.Checked = mState;
            }
        }
        private System.Windows.Forms.ToolStripMenuItem mpMenu;
    }
    /// <summary>
    /// Overrides none of the refresh methods, so after the constructor makes the clear entry
    /// enabled and available, nothing in this class changes it again.
    /// </summary>
    class FacetsSelectionClearMenuUpdate : ControlUpdateBase
    {
        public FacetsSelectionClearMenuUpdate(VxScanForm poVxScanForm, System.Windows.Forms.ToolStripMenuItem poMenu) : base(poVxScanForm)
        {
            mpMenu = poMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }
        private System.Windows.Forms.ToolStripMenuItem mpMenu;
    }
    /// <summary>
    /// Like the clear item, it only fixes the reverse-selection entry as enabled and available at
    /// construction, with no refresh logic of its own.
    /// </summary>
    class FacetsSelectionReverseMenuUpdate : ControlUpdateBase
    {
        public FacetsSelectionReverseMenuUpdate(VxScanForm poVxScanForm, System.Windows.Forms.ToolStripMenuItem poMenu) : base(poVxScanForm)
        {
            mpMenu = poMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }
        private System.Windows.Forms.ToolStripMenuItem mpMenu;
    }
    /// <summary>
    /// Parent of the facets selection submenu: it creates the nine child updates and decides when
    /// the whole submenu may be shown.
    /// </summary>
    class EditFacetsSelectionModeMenuUpdate : ControlUpdateBase
    {
        public EditFacetsSelectionModeMenuUpdate(VxScanForm poVxScanForm, System.Windows.Forms.ToolStripMenuItem poMenu) : base(poVxScanForm)
        {
            mpMenu = poMenu;
            mpMenu.Enabled = true;
            // Starts hidden, so the submenu stays out of view until the first SetAvailable finds
            // the facets conditions met.
            mpMenu.Available = false;
            // Each child gets the same form plus the concrete menu item it drives, taken from the
            // form's fields.
            AddChild(new FacetsSelectionRectangleMenuUpdate(poVxScanForm, poVxScanForm.mpEditFacetsSelectionRectangleToolStripMenuItem));
            AddChild(new FacetsSelectionFreeFormMenuUpdate(poVxScanForm, poVxScanForm.mpEditFacetsSelectionFreeFormToolStripMenuItem));
            AddChild(new FacetsSelectionSmallBrushMenuUpdate(poVxScanForm, poVxScanForm.mpEditFacetsSelectionSmallBrushToolStripMenuItem));
            AddChild(new FacetsSelectionMediumBrushMenuUpdate(poVxScanForm, poVxScanForm.mpEditFacetsSelectionMediumBrushToolStripMenuItem));
            AddChild(new FacetsSelectionLargeBrushMenuUpdate(poVxScanForm, poVxScanForm.mpEditFacetsSelectionLargeBrushToolStripMenuItem));
            AddChild(new FacetsSelectionSelectThroughBrushMenuUpdate(poVxScanForm, poVxScanForm.mpEditFacetsSelectionSelectThroughToolStripMenuItem));
            AddChild(new FacetsSelectionSelectVisibleMenuUpdate(poVxScanForm, poVxScanForm.mpEditFacetsSelectionSelectVisibleToolStripMenuItem));
            AddChild(new FacetsSelectionClearMenuUpdate(poVxScanForm, poVxScanForm.mpEditFacetsSelectionClearToolStripMenuItem));
            AddChild(new FacetsSelectionReverseMenuUpdate(poVxScanForm, poVxScanForm.mpFacetsReverseSelectionToolStripMenuItem));
        }
        public override void SetAvailable()
        {
            // Visible only in the Facets display with facet editing or facet protection on. For
            // example, Facets display with editing off and protection on gives true, while any
            // other display type gives false whatever the modes are.
            bool mState = ((GetDisplayType() == (ConfigurationGui.DisplayType.Facets)) && (IsFacetsEditionModeEnabled() || IsProtectFacetsModeEnabled()));

            if (mpMenu.Available != mState)
            {
                mpMenu.Available = mState;
            }
        }
        private System.Windows.Forms.ToolStripMenuItem mpMenu;
    }
    /// <summary>
    /// Drives the facets move-object entry: its check mark follows the move-object mode, and its
    /// visibility follows the same rule as the selection-mode submenu.
    /// </summary>
    class EditFacetsMoveObjectModeUpdate : ControlUpdateBase
    {
        public EditFacetsMoveObjectModeUpdate(VxScanForm poVxScanForm, System.Windows.Forms.ToolStripMenuItem poMenu) : base(poVxScanForm)
        {
            mpMenu = poMenu;
            mpMenu.Enabled = true;
            // Hidden at construction, like the selection-mode submenu, until SetAvailable runs.
            mpMenu.Available = false;
        }
        public override void SetState()
        {
            // The check mark copies the mode flag directly, so turning the mode off elsewhere
            // clears the check on the next refresh.
            bool mState = IsFacetsMoveObjectModeEnabled();

            if (mpMenu.Checked != mState)
            {
                mpMenu.Checked = mState;
            }
        }
        public override void SetAvailable()
        {
            // Uses the same condition as EditFacetsSelectionModeMenuUpdate.SetAvailable, so the
            // two facets entries appear and disappear together.
            bool mState = ((GetDisplayType() == (ConfigurationGui.DisplayType.Facets)) && (IsFacetsEditionModeEnabled() || IsProtectFacetsModeEnabled()));

            if (mpMenu.Available != mState)
            {
                mpMenu.Available = mState;
            }
        }
        private System.Windows.Forms.ToolStripMenuItem mpMenu;
    }
    /// <summary>
    /// Root of the Edit menu: it registers updates for the 22 entries below it, including a
    /// separator, and gates the whole menu on GUI state, display, scan validity and the root-menu
    /// check.
    /// </summary>
    class EditMenuUpdate : ControlUpdateBase
    {
        public EditMenuUpdate(VxScanForm poVxScanForm, System.Windows.Forms.ToolStripMenuItem poMenu) : base(poVxScanForm)
        {
            mpMenu = poMenu;
            // Starts disabled and hidden; the menu becomes usable only once SetEnabled and
            // SetAvailable have both run with favourable state.
            mpMenu.Enabled = false;
            mpMenu.Available = false;
            AddChild(new EditCopyFeaturesMenuUpdate(poVxScanForm, poVxScanForm.mpEditCopyPositioningFeaturesToolStripMenuItem));
            AddChild(new EditAddEntityMenuUpdate(poVxScanForm, poVxScanForm.mpEditAddEntityToolStripMenuItem));
            AddChild(new EditAddAlignReferenceMenuUpdate(poVxScanForm, poVxScanForm.mpEditAlignToolStripMenuItem));
            AddChild(new EditReferencingModeMenuUpdate(poVxScanForm, poVxScanForm.mpEditReferencingModeToolStripMenuItem));
            AddChild(new EditMoveVolumeMenuUpdate(poVxScanForm, poVxScanForm.mpEditMoveVolumeToolStripMenuItem));
            AddChild(new EditCenterVolumeMenuUpdate(poVxScanForm, poVxScanForm.mpEditCenterVolumeToolStripMenuItem));
            AddChild(new EditFitVolumeMenuUpdate(poVxScanForm, poVxScanForm.mpEditFitVolumeToolStripMenuItem));
            AddChild(new EditFacetsMenuUpdate(poVxScanForm, poVxScanForm.mpEditFacetsToolStripMenuItem));
            AddChild(new EditViewTextureMenuUpdate(poVxScanForm, poVxScanForm.mpEditViewTextureToolStripMenuItem));
            AddChild(new EditMoveTextureProjectionMenuUpdate(poVxScanForm, poVxScanForm.mpEditMoveTextureProjectionToolStripMenuItem));
            AddChild(new EditDetectFeaturesMenuItemUpdate(poVxScanForm, poVxScanForm.mpEditDetectFeaturesToolStripMenuItem));
            AddChild(new EditDetectModelMenuItemUpdate(poVxScanForm, poVxScanForm.mpEditDetectModelToolStripMenuItem));
            AddChild(new EditAddTrackingSequenceMenuItemUpdate(poVxScanForm, poVxScanForm.mpEditAddTrackingSequenceToolStripMenuItem));
            AddChild(new EditCopyTrackingSequenceMenuItemUpdate(poVxScanForm, poVxScanForm.mpEditCopyTrackingSequenceToolStripMenuItem));
            AddChild(new EditFinalizeModelMenuItemUpdate(poVxScanForm, poVxScanForm.mpEditFinalizeModelToolStripMenuItem));
            AddChild(new EditPhotogrammetryDisplayModeMenuItemUpdate(poVxScanForm, poVxScanForm.mpEditPhotogrammetryDisplayModeToolStripMenuItem));
            AddChild(new EditSeparator1MenuUpdate(poVxScanForm, poVxScanForm.mpEditToolStripSeparator1));
            AddChild(new EditFeaturesSelectionModeMenuUpdate(poVxScanForm, poVxScanForm.mpEditFeaturesSelectionToolStripMenuItem));
            AddChild(new EditFeaturesMoveObjectModeUpdate(poVxScanForm, poVxScanForm.mpEditFeaturesMoveObjectToolStripMenuItem));
            AddChild(new EditFacetsSelectionModeMenuUpdate(poVxScanForm, poVxScanForm.mpEditFacetsSelectionToolStripMenuItem));
            AddChild(new EditFacetsMoveObjectModeUpdate(poVxScanForm, poVxScanForm.mpEditFacetsMoveObjectToolStripMenuItem));
            AddChild(new EditFacetsModeMenuUpdate(poVxScanForm, poVxScanForm.mpEditFacetsModeToolStripMenuItem));
        }
        public override void SetEnabled()
        {
            // First condition: the GUI must be Stopped, Running, Probing or Tracking, and the
            // display must not be Project.
            bool mState = (((GetGuiState() == (ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped)) || (GetGuiState() == (ConfigurationGui.ConfigurationGuiForm.GuiState.Running)) || (GetGuiState() == (ConfigurationGui.ConfigurationGuiForm.GuiState.Probing)) || (GetGuiState() == (ConfigurationGui.ConfigurationGuiForm.GuiState.Tracking))) && (GetDisplayType() != (ConfigurationGui.DisplayType.Project)));

            // The scan must also be valid, the display not Photogrammetry, and
            // GlobalFunctions.IsRootMenuEnabled must agree. IsScanValid runs even when the first
            // condition already failed, while IsRootMenuEnabled is reached only when every earlier
            // term is true. For example, Tracking in the Facets display with a valid scan enables
            // the menu if the root check passes, while Probing in the Photogrammetry display
            // disables it.
            mState = (GetConfigurationGuiForm().IsScanValid() && mState && (GetDisplayType() != (ConfigurationGui.DisplayType.Photogrammetry))) && GlobalFunctions.IsRootMenuEnabled(mpMenu);

            if (mpMenu.Enabled != mState)
            {
                mpMenu.Enabled = mState;
            }
        }
        public override void SetAvailable()
        {
            // Visibility depends only on the display mode: the menu is shown in Full mode and
            // hidden in any other.
            bool mState = (GetDisplayMode() == (DisplayMode.Full));

            if (mpMenu.Available != mState)
            {
                mpMenu.Available = mState;
            }
        }
        private System.Windows.Forms.ToolStripMenuItem mpMenu;
    }
    /// <summary>
    /// Drives the project add entry: it is enabled while the GUI is stopped or running outside
    /// diagnostic mode and visible in Full display mode.
    /// </summary>
    class ProjectAddMenuUpdate : ControlUpdateBase
    {
        public ProjectAddMenuUpdate(VxScanForm poVxScanForm, System.Windows.Forms.ToolStripMenuItem poMenu) : base(poVxScanForm)
        {
            mpMenu = poMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = false;
        }
        public override void SetEnabled()
        {
            // Diagnostic mode disables the entry even in an otherwise allowed GUI state.
            bool mState = (((GetGuiState() == (ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped)) || (GetGuiState() == (ConfigurationGui.ConfigurationGuiForm.GuiState.Running))) && !IsDiagnosticModeEnable());

            if (mpMenu.Enabled != mState)
            {
                mpMenu.Enabled = mState;
            }
        }
        public override void SetAvailable()
        {
            bool mState = (GetDisplayMode() == (DisplayMode.Full));

            if (mpMenu.Available != mState)
            {
                mpMenu.Available = mState;
            }
        }
        private System.Windows.Forms.ToolStripMenuItem mpMenu;
    }
    /// <summary>
    /// Drives the project remove entry; its rules match the add entry, plus a requirement that the
    /// scan be valid.
    /// </summary>
    class ProjectRemoveMenuUpdate : ControlUpdateBase
    {
        public ProjectRemoveMenuUpdate(VxScanForm poVxScanForm, System.Windows.Forms.ToolStripMenuItem poMenu) : base(poVxScanForm)
        {
            mpMenu = poMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = false;
        }
        public override void SetEnabled()
        {
            // The scan check comes first in the && chain, so an invalid scan skips the GUI-state
            // and diagnostic queries.
            bool mState = (GetConfigurationGuiForm().IsScanValid() && ((GetGuiState() == (ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped)) || (GetGuiState() == (ConfigurationGui.ConfigurationGuiForm.GuiState.Running))) && !IsDiagnosticModeEnable());

            if (mpMenu.Enabled != mState)
            {
                mpMenu.Enabled = mState;
            }
        }
        public override void SetAvailable()
        {
            bool mState = (GetDisplayMode() == (DisplayMode.Full));

            if (mpMenu.Available != mState)
            {
                mpMenu.Available = mState;
            }
        }
        private System.Windows.Forms.ToolStripMenuItem mpMenu;
    }
    /// <summary>
    /// Drives the project reset entry. It starts available and has no SetAvailable override, so
    /// only its enabled flag changes.
    /// </summary>
    class ProjectResetMenuUpdate : ControlUpdateBase
    {
        public ProjectResetMenuUpdate(VxScanForm poVxScanForm, System.Windows.Forms.ToolStripMenuItem poMenu) : base(poVxScanForm)
        {
            mpMenu = poMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = true;
        }
        public override void SetEnabled()
        {
            // Enabled only while stopped or running, with no volume, clipping-plane or
            // texture-projection move in progress, facet editing off, the texture view hidden and
            // a non-empty current scan. The chain stops at the first failing test, so later
            // queries are not called.
            bool mState = (((GetGuiState() == (ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped)) || (GetGuiState() == (ConfigurationGui.ConfigurationGuiForm.GuiState.Running))) && !GetSurfaceParameters().IsMovingVolume() && !GetSurfaceParameters().IsMovingClippingPlanes() && !IsMovingTextureProjectionPrimitive() && !IsFacetsEditionModeEnabled() && !IsViewTextureVisible() && !GetConfigurationGuiForm().IsCurrentScanEmpty());

            if (mpMenu.Enabled != mState)
            {
                mpMenu.Enabled = mState;
            }
        }
        private System.Windows.Forms.ToolStripMenuItem mpMenu;
    }
    /// <summary>
    /// Shows or hides the first separator of the Project menu from what the connected hardware and
    /// configuration support.
    /// </summary>
    class ProjectSeparator1MenuUpdate : ControlUpdateBase
    {
        public ProjectSeparator1MenuUpdate(VxScanForm poVxScanForm, System.Windows.Forms.ToolStripSeparator poMenu) : base(poVxScanForm)
        {
            mpMenu = poMenu;
            mpMenu.Enabled = true;
            // Hidden at construction; only SetAvailable can reveal it.
            mpMenu.Available = false;
        }
        public override void SetAvailable()
        {
            // Shown in Full display mode when a tracker exists, at least one positioning feature
            // type is supported, or photogrammetry is supported. For example, with no tracker, a
            // feature count of 0 and photogrammetry supported, it shows in Full mode and hides in
            // any other mode.
            bool mState = ((GetConfigurationGuiForm().IsTrackerCreated() || (GetFeaturesParameters().GetSupportedPositioningFeatureTypeCount() > 0) || GetConfigurationGuiForm().IsPhotogrammetrySupported()) && (GetDisplayMode() == (DisplayMode.Full)));

            if (mpMenu.Available != mState)
            {
                mpMenu.Available = mState;
            }
        }
        private System.Windows.Forms.ToolStripSeparator mpMenu;
    }
    /// <summary>
    /// Checks the surface scan-mode entry when the process mode is Normal.
    /// </summary>
    class ProjectSelectScanSurfaceModeMenuUpdate : ControlUpdateBase
    {
        public ProjectSelectScanSurfaceModeMenuUpdate(VxScanForm poVxScanForm, System.Windows.Forms.ToolStripMenuItem poMenu) : base(poVxScanForm)
        {
            mpMenu = poMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }
        public override void SetState()
        {
            // The three scan-mode items each test one ProcessMode value, so at most one of them is
            // checked at a time.
            bool mState = (GetConfigurationGuiForm().GetProcessMode() == (ConfigurationGui.ConfigurationGuiForm.ProcessMode.Normal));

            if (mpMenu.Checked != mState)
            {
                mpMenu.Checked = mState;
            }
        }
        private System.Windows.Forms.ToolStripMenuItem mpMenu;
    }
    /// <summary>
    /// Checks the positioning-features scan-mode entry when the process mode is PositioningOnly.
    /// </summary>
    class ProjectSelectScanFeaturesModeMenuUpdate : ControlUpdateBase
    {
        public ProjectSelectScanFeaturesModeMenuUpdate(VxScanForm poVxScanForm, System.Windows.Forms.ToolStripMenuItem poMenu) : base(poVxScanForm)
        {
            mpMenu = poMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }
        public override void SetState()
        {
            bool mState = (GetConfigurationGuiForm().GetProcessMode() == (ConfigurationGui.ConfigurationGuiForm.ProcessMode.PositioningOnly));

            if (mpMenu.Checked != mState)
            {
                mpMenu.Checked = mState;
            }
        }
        private System.Windows.Forms.ToolStripMenuItem mpMenu;
    }
    /// <summary>
    /// Checks the calibration-target scan-mode entry for the CalibrationTarget process mode and
    /// hides the entry unless the form is set to show it.
    /// </summary>
    class ProjectSelectScanCalibrationModeMenuUpdate : ControlUpdateBase
    {
        public ProjectSelectScanCalibrationModeMenuUpdate(VxScanForm poVxScanForm, System.Windows.Forms.ToolStripMenuItem poMenu) : base(poVxScanForm)
        {
            mpMenu = poMenu;
            mpMenu.Enabled = true;
            // Unlike its two siblings, this item starts hidden.
            mpMenu.Available = false;
        }
        public override void SetState()
        {
            bool mState = (GetConfigurationGuiForm().GetProcessMode() == (ConfigurationGui.ConfigurationGuiForm.ProcessMode.CalibrationTarget));

            if (mpMenu.Checked != mState)
            {
                mpMenu.Checked = mState;
            }
        }
        public override void SetAvailable()
        {
            // Visibility depends only on GetShowScanCalibrationTarget; the process mode does not
            // affect it.
            bool mState = GetShowScanCalibrationTarget();

            if (mpMenu.Available != mState)
            {
                mpMenu.Available = mState;
            }
        }
        private System.Windows.Forms.ToolStripMenuItem mpMenu;
    }
    /// <summary>
    /// Parent of the three scan-mode entries: it creates their updates and controls the submenu's
    /// enabled flag and visibility.
    /// </summary>
    class ProjectModeMenuUpdate : ControlUpdateBase
    {
        public ProjectModeMenuUpdate(VxScanForm poVxScanForm, System.Windows.Forms.ToolStripMenuItem poMenu) : base(poVxScanForm)
        {
            mpMenu = poMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = false;
            AddChild(new ProjectSelectScanSurfaceModeMenuUpdate(poVxScanForm, poVxScanForm.mpProjectProjectScanModeSurfaceToolStripMenuItem));
            AddChild(new ProjectSelectScanFeaturesModeMenuUpdate(poVxScanForm, poVxScanForm.mpProjectScanModePositioningFeaturesToolStripMenuItem));
            AddChild(new ProjectSelectScanCalibrationModeMenuUpdate(poVxScanForm, poVxScanForm.mpProjectScanModeCalibrationTargetToolStripMenuItem));
        }
        public override void SetEnabled()
        {
            // Enabled only in the Stopped or Running GUI state; any other state greys out the
            // whole scan-mode submenu.
            bool mState = ((GetGuiState() == (ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped)) || (GetGuiState() == (ConfigurationGui.ConfigurationGuiForm.GuiState.Running)));

            if (mpMenu.Enabled != mState)
            {
                mpMenu.Enabled = mState;
            }
        }
        public override void SetAvailable()
        {
            // Shown only in Full display mode with at least one supported positioning feature
            // type; a count of 0 hides it in any mode.
            bool mState = ((GetDisplayMode() == (DisplayMode.Full)) && (GetFeaturesParameters().GetSupportedPositioningFeatureTypeCount() > 0));

            if (mpMenu.Available != mState)
            {
                mpMenu.Available = mState;
            }
        }
        private System.Windows.Forms.ToolStripMenuItem mpMenu;
    }
    /// <summary>
    /// Second separator of the Project menu, shown when scanning is supported in Full display mode.
    /// </summary>
    class ProjectSeparator2MenuUpdate : ControlUpdateBase
    {
        public ProjectSeparator2MenuUpdate(VxScanForm poVxScanForm, System.Windows.Forms.ToolStripSeparator poMenu) : base(poVxScanForm)
        {
            mpMenu = poMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = false;
        }
        public override void SetAvailable()
        {
            bool mState = (GetConfigurationGuiForm().IsScanSupported() && (GetDisplayMode() == (DisplayMode.Full)));

            if (mpMenu.Available != mState)
            {
                mpMenu.Available = mState;
            }
        }
        private System.Windows.Forms.ToolStripSeparator mpMenu;
    }
    /// <summary>
    /// Drives the scanning entry; its enabled test is the broadest in the Project menu.
    /// </summary>
    class ProjectScanningMenuUpdate : ControlUpdateBase
    {
        public ProjectScanningMenuUpdate(VxScanForm poVxScanForm, System.Windows.Forms.ToolStripMenuItem poMenu) : base(poVxScanForm)
        {
            mpMenu = poMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = true;
        }
        public override void SetEnabled()
        {
            // Unlike most entries, it also accepts the AllDisabled GUI state. It requires no
            // volume, clipping-plane or texture-projection move, facet editing off, the texture
            // view hidden, and a valid session with scan support. The last term passes when no
            // tracker is needed; otherwise it needs a ready tracker or a running form. For
            // example, with a tracker required and not ready, it is enabled only while the form is
            // running.
            bool mState = (((GetGuiState() == (ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped)) || (GetGuiState() == (ConfigurationGui.ConfigurationGuiForm.GuiState.Running)) || (GetGuiState() == (ConfigurationGui.ConfigurationGuiForm.GuiState.AllDisabled))) && !GetSurfaceParameters().IsMovingVolume() && !GetSurfaceParameters().IsMovingClippingPlanes() && !IsMovingTextureProjectionPrimitive() && !IsFacetsEditionModeEnabled() && !IsViewTextureVisible() && GetConfigurationGuiForm().IsSessionValid() && GetConfigurationGuiForm().IsScanSupported() && (!GetConfigurationGuiForm().IsTrackerRequiredToScan() || (GetTrackerManagerGui().IsTrackerReady() || GetConfigurationGuiForm().IsRunning())));

            if (mpMenu.Enabled != mState)
            {
                mpMenu.Enabled = mState;
            }
        }
        public override void SetAvailable()
        {
            // Visibility depends on scan support alone, not on display mode, unlike the second
            // separator, which also needs Full mode.
            bool mState = GetConfigurationGuiForm().IsScanSupported();

            if (mpMenu.Available != mState)
            {
                mpMenu.Available = mState;
            }
        }
        private System.Windows.Forms.ToolStripMenuItem mpMenu;
    }
    /// <summary>
    /// Drives the probing entry, which works as a start/stop toggle whose label follows the probing
    /// status.
    /// </summary>
    class ProjectProbingMenuUpdate : ControlUpdateBase
    {
        public ProjectProbingMenuUpdate(VxScanForm poVxScanForm, System.Windows.Forms.ToolStripMenuItem poMenu) : base(poVxScanForm)
        {
            mpMenu = poMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = true;
        }
        public override void SetState()
        {
            // The label is reloaded from the resource manager on each SetState, choosing the stop
            // text while probing has started and the start text otherwise.
            if (GetTrackerManagerGui().IsProbingStarted())
            {
                mpMenu.Text = GetResourceManager().GetString("VxScanMenuProjectStopProbingToolStripMenuItem");
            }
            else
            {
                mpMenu.Text = GetResourceManager().GetString("VxScanMenuProjectStartProbingToolStripMenuItem");
            }
        }
        public override void SetEnabled()
        {
            // Because && binds tighter than ||, this reads as (probing ready and GUI Stopped,
            // Running or Probing) or probing started. Once probing has started, the entry stays
            // enabled whatever the GUI state, which is when it shows the stop label.
            bool mState = (GetTrackerManagerGui().IsProbingReady() && ((GetGuiState() == (ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped)) || (GetGuiState() == (ConfigurationGui.ConfigurationGuiForm.GuiState.Running)) || (GetGuiState() == (ConfigurationGui.ConfigurationGuiForm.GuiState.Probing))) || GetTrackerManagerGui().IsProbingStarted());

            if (mpMenu.Enabled != mState)
            {
                mpMenu.Enabled = mState;
            }
        }
        public override void SetAvailable()
        {
            // Shown only when the form supports both probing and entity creation by probing.
            bool mState = (GetConfigurationGuiForm().IsProbingSupported() && GetConfigurationGuiForm().IsEntityCreationByProbingSupported());

            if (mpMenu.Available != mState)
            {
                mpMenu.Available = mState;
            }
        }
        private System.Windows.Forms.ToolStripMenuItem mpMenu;
    }
    /// <summary>
    /// Drives the tracking entry as a start/stop toggle, in the same way as the probing entry.
    /// </summary>
    class ProjectTrackingMenuUpdate : ControlUpdateBase
    {
        public ProjectTrackingMenuUpdate(VxScanForm poVxScanForm, System.Windows.Forms.ToolStripMenuItem poMenu) : base(poVxScanForm)
        {
            mpMenu = poMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = true;
        }
        public override void SetState()
        {
            // Chooses the stop label while tracking has started and the start label otherwise,
            // loading both from the resource manager.
            if (GetTrackerManagerGui().IsTrackingStarted())
            {
                mpMenu.Text = GetResourceManager().GetString("VxScanMenuProjectStopTrackingToolStripMenuItem");
            }
            else
            {
                mpMenu.Text = GetResourceManager().GetString("VxScanMenuProjectStartTrackingToolStripMenuItem");
            }
        }
        public override void SetEnabled()
        {
            // Reads as (tracking supported, GUI Stopped or Running, tracker ready) or tracking
            // started. A started session keeps the entry enabled even when support or readiness no
            // longer holds.
            bool mState = ((GetConfigurationGuiForm().IsTrackingSupported() && ((GetGuiState() == (ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped)) || (GetGuiState() == (ConfigurationGui.ConfigurationGuiForm.GuiState.Running))) && GetTrackerManagerGui().IsTrackerReady()) || GetTrackerManagerGui().IsTrackingStarted());

            if (mpMenu.Enabled != mState)
            {
                mpMenu.Enabled = mState;
            }
        }
        public override void SetAvailable()
        {
            // Visibility depends on tracking support alone.
            bool mState = GetConfigurationGuiForm().IsTrackingSupported();

            if (mpMenu.Available != mState)
            {
                mpMenu.Available = mState;
            }
        }
        private System.Windows.Forms.ToolStripMenuItem mpMenu;
    }
    /// <summary>
    /// Drives the Aicon entry, which is available and enabled based on Aicon support.
    /// </summary>
    class ProjectAiconMenuUpdate : ControlUpdateBase
    {
        public ProjectAiconMenuUpdate(VxScanForm poVxScanForm, System.Windows.Forms.ToolStripMenuItem poMenu) : base(poVxScanForm)
        {
            mpMenu = poMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = true;
        }
        /// <summary>
        /// Overridden with an empty body, so this entry's text and check mark are never changed by
        /// a refresh.
        /// </summary>
        public override void SetState()
        {
        }
        public override void SetEnabled()
        {
            // Needs Aicon support plus the Stopped or Running GUI state; when supported in another
            // GUI state, the entry stays visible but greyed out.
            bool mState = (GetConfigurationGuiForm().IsAiconSupported() && ((GetGuiState() == (ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped)) || (GetGuiState() == (ConfigurationGui.ConfigurationGuiForm.GuiState.Running))));

            if (mpMenu.Enabled != mState)
            {
                mpMenu.Enabled = mState;
            }
        }
        public override void SetAvailable()
        {
            bool mState = GetConfigurationGuiForm().IsAiconSupported();

            if (mpMenu.Available != mState)
            {
                mpMenu.Available = mState;
            }
        }
        private System.Windows.Forms.ToolStripMenuItem mpMenu;
    }
}
