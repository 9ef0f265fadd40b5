/*
 * Keeps the check marks, enabled flags and visibility of the scan form's Edit menu items in line
 * with the current application state. Each class wraps one ToolStripMenuItem in mpMenu and
 * overrides some of SetState (Checked), SetEnabled (Enabled) and SetAvailable (Available) from
 * ControlUpdateBase. Each override builds a boolean from base getters such as GetGuiState,
 * GetDisplayType and GetConfigurationGuiForm, then writes the property only when it differs from
 * the item's current value. The add-entity and referencing-mode updaters register child updaters
 * for their submenu items with AddChild in their constructors. Constructors set starting values:
 * the checkable submenu items start enabled and shown, and the other items start disabled or
 * hidden until the first refresh.
 */
using System;

namespace IxviMex
{
    /// <summary>
    /// Checks the build-reference item only while the add-entity mode is AddReference, so it acts
    /// as one choice in a radio-like group with the other add-entity items. Only SetState is
    /// overridden here, and the constructor makes the item enabled and available up front.
    /// </summary>
    internal class EditAddReferenceMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditAddReferenceMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        public override void SetState()
        {
            System.Windows.Forms.ToolStripMenuItem lpMenu;
            // The mode is folded into 0 or 1 and compared as "!= 0". For example, mode AddSphere
            // gives 0, so a checked reference item is unchecked and an unchecked one is left
            // untouched.
            int llItemState = (GetAddEntityMode() == AddEntityMode.AddReference) ? 1 : 0;
            lpMenu = mpMenu;
            // Writes Checked only on a real change, so a refresh that finds nothing new leaves the
            // item alone.
            if (lpMenu.Checked != (llItemState != 0))
            {
                lpMenu.Checked = (llItemState != 0);
            }
        }
    }

    /// <summary>
    /// Same pattern as the reference item, keyed on AddEntityMode.AddSphere.
    /// </summary>
    internal class EditAddSphereMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditAddSphereMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        public override void SetState()
        {
            System.Windows.Forms.ToolStripMenuItem lpMenu;
            int llItemState = (GetAddEntityMode() == AddEntityMode.AddSphere) ? 1 : 0;
            lpMenu = mpMenu;
            if (lpMenu.Checked != (llItemState != 0))
            {
                lpMenu.Checked = (llItemState != 0);
            }
        }
    }


    /// <summary>
    /// Same pattern as the reference item, keyed on AddEntityMode.AddPlane.
    /// </summary>
    internal class EditAddPlaneMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditAddPlaneMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        public override void SetState()
        {
            System.Windows.Forms.ToolStripMenuItem lpMenu;
            int llItemState = (GetAddEntityMode() == AddEntityMode.AddPlane) ? 1 : 0;
            lpMenu = mpMenu;
            if (lpMenu.Checked != (llItemState != 0))
            {
                lpMenu.Checked = (llItemState != 0);
            }
        }
    }


    /// <summary>
    /// Same pattern as the reference item, keyed on AddEntityMode.AddCylinder.
    /// </summary>
    internal class EditAddCylinderMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditAddCylinderMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        public override void SetState()
        {
            System.Windows.Forms.ToolStripMenuItem lpMenu;
            int llItemState = (GetAddEntityMode() == AddEntityMode.AddCylinder) ? 1 : 0;
            lpMenu = mpMenu;
            if (lpMenu.Checked != (llItemState != 0))
            {
                lpMenu.Checked = (llItemState != 0);
            }
        }
    }


    /// <summary>
    /// Same pattern as the reference item, keyed on AddEntityMode.AddCircle.
    /// </summary>
    internal class EditAddCircleMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditAddCircleMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        public override void SetState()
        {
            System.Windows.Forms.ToolStripMenuItem lpMenu;
            int llItemState = (GetAddEntityMode() == AddEntityMode.AddCircle) ? 1 : 0;
            lpMenu = mpMenu;
            if (lpMenu.Checked != (llItemState != 0))
            {
                lpMenu.Checked = (llItemState != 0);
            }
        }
    }

    /// <summary>
    /// Same pattern as the reference item, keyed on AddEntityMode.AddLine.
    /// </summary>
    internal class EditAddLineMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditAddLineMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        public override void SetState()
        {
            System.Windows.Forms.ToolStripMenuItem lpMenu;
            int llItemState = (GetAddEntityMode() == AddEntityMode.AddLine) ? 1 : 0;
            lpMenu = mpMenu;
            if (lpMenu.Checked != (llItemState != 0))
            {
                lpMenu.Checked = (llItemState != 0);
            }
        }
    }


    /// <summary>
    /// Same pattern as the reference item, but keyed on AddEntityMode.AddVxPolyLine rather than a
    /// value named after "Polyline".
    /// </summary>
    internal class EditAddPolylineMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditAddPolylineMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        public override void SetState()
        {
            System.Windows.Forms.ToolStripMenuItem lpMenu;
            int llItemState = (GetAddEntityMode() == AddEntityMode.AddVxPolyLine) ? 1 : 0;
            lpMenu = mpMenu;
            if (lpMenu.Checked != (llItemState != 0))
            {
                lpMenu.Checked = (llItemState != 0);
            }
        }
    }


    /// <summary>
    /// Same pattern as the reference item, keyed on AddEntityMode.AddDistance.
    /// </summary>
    internal class EditAddDistanceMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditAddDistanceMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        public override void SetState()
        {
            System.Windows.Forms.ToolStripMenuItem lpMenu;
            int llItemState = (GetAddEntityMode() == AddEntityMode.AddDistance) ? 1 : 0;
            lpMenu = mpMenu;
            if (lpMenu.Checked != (llItemState != 0))
            {
                lpMenu.Checked = (llItemState != 0);
            }
        }
    }


    /// <summary>
    /// Same pattern as the reference item, keyed on AddEntityMode.AddPoint.
    /// </summary>
    internal class EditAddPointMenuUpdate: ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditAddPointMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        public override void SetState()
        {
            System.Windows.Forms.ToolStripMenuItem lpMenu;
            int llItemState = (GetAddEntityMode() == AddEntityMode.AddPoint) ? 1 : 0;
            lpMenu = mpMenu;
            if (lpMenu.Checked != (llItemState != 0))
            {
                lpMenu.Checked = (llItemState != 0);
            }
        }
    }


    /// <summary>
    /// Drives the parent add-entity menu and owns the updaters for its nine entity items. The
    /// parent starts disabled and hidden, and only its own SetEnabled and SetAvailable decide when
    /// the submenu can be opened.
    /// </summary>
    internal class EditAddEntityMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditAddEntityMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = false;

            // Each child is bound to a separate item field on the form. The reference child uses
            // the build-reference item rather than an "add" item. Adding a new entity type takes a
            // new child class here and a matching AddEntityMode test in its SetState.
            AddChild(new IxviMex.EditAddReferenceMenuUpdate(ppVxScanForm, ppVxScanForm.mpEditBuildReferenceToolStripMenuItem));
            AddChild(new IxviMex.EditAddSphereMenuUpdate(ppVxScanForm, ppVxScanForm.mpEditAddSphereToolStripMenuItem));
            AddChild(new IxviMex.EditAddPlaneMenuUpdate(ppVxScanForm, ppVxScanForm.mpEditAddPlaneToolStripMenuItem));
            AddChild(new IxviMex.EditAddCylinderMenuUpdate(ppVxScanForm, ppVxScanForm.mpEditAddCylinderToolStripMenuItem));
            AddChild(new IxviMex.EditAddCircleMenuUpdate(ppVxScanForm, ppVxScanForm.mpEditAddCircleToolStripMenuItem));
            AddChild(new IxviMex.EditAddLineMenuUpdate(ppVxScanForm, ppVxScanForm.mpEditAddLineToolStripMenuItem));
            AddChild(new IxviMex.EditAddDistanceMenuUpdate(ppVxScanForm, ppVxScanForm.mpEditAddDistanceToolStripMenuItem));
            AddChild(new IxviMex.EditAddPointMenuUpdate(ppVxScanForm, ppVxScanForm.mpEditAddPointToolStripMenuItem));
            AddChild(new IxviMex.EditAddPolylineMenuUpdate(ppVxScanForm, ppVxScanForm.mpEditAddPolylineToolStripMenuItem));
        }

        public override void SetEnabled()
        {
            // Net rule from these three steps: enabled only when the scan is valid and the GUI
            // state is Stopped or AllEnabled. For example, AllEnabled with an invalid scan gives
            // false, and Stopped with a valid scan gives true.
            bool lbIsEnabled = (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped);
            lbIsEnabled = ((GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.AllEnabled) || lbIsEnabled);
            // IsScanValid is on the left of &&, so the later state tests are skipped when the scan
            // is not valid.
            lbIsEnabled = ((GetConfigurationGuiForm().IsScanValid()) && (lbIsEnabled || (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped)));

            System.Windows.Forms.ToolStripMenuItem lpMenu;

            lpMenu = mpMenu;
            if (lpMenu.Enabled != lbIsEnabled)
            {
                lpMenu.Enabled = lbIsEnabled;
            }
        }
        public override void SetAvailable()
        {
            // Shown only when the display type is Entities or Entity and the configuration form
            // reports that entity creation is supported. Any other display type hides the whole
            // add-entity submenu.
            bool lbIsAvailable = (GetDisplayType() == ConfigurationGui.DisplayType.Entities);
            lbIsAvailable = ((GetDisplayType() == ConfigurationGui.DisplayType.Entity) || lbIsAvailable);
            lbIsAvailable = ((GetConfigurationGuiForm().IsEntityCreationSupported()) && lbIsAvailable);

            System.Windows.Forms.ToolStripMenuItem lpMenu;

            lpMenu = mpMenu;
            if (lpMenu.Available != lbIsAvailable)
            {
                lpMenu.Available = lbIsAvailable;
            }
        }
    }


    /// <summary>
    /// Align-reference item. It starts disabled and hidden and has no check state. Unlike the
    /// add-entity menu, it is gated on a valid surface rather than a valid scan.
    /// </summary>
    internal class EditAddAlignReferenceMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditAddAlignReferenceMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = false;
        }

        public override void SetEnabled()
        {
            bool lbIsEnabled = (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped);
            // Net rule: enabled when the surface is valid and the GUI state is Stopped or
            // AllEnabled. For example, a valid surface in any other GUI state gives false.
            lbIsEnabled = ((GetConfigurationGuiForm().IsSurfaceValid()) && (lbIsEnabled || (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.AllEnabled)));

            System.Windows.Forms.ToolStripMenuItem lpMenu;

            lpMenu = mpMenu;
            if (lpMenu.Enabled != lbIsEnabled)
            {
                lpMenu.Enabled = lbIsEnabled;
            }
        }
        public override void SetAvailable()
        {
            // Shown for the Entities or Entity display type, and only if the configuration form
            // reports align support.
            bool lbIsAvailable = (GetDisplayType() == ConfigurationGui.DisplayType.Entities);
            lbIsAvailable = ((GetDisplayType() == ConfigurationGui.DisplayType.Entity) || lbIsAvailable);
            lbIsAvailable = ((GetConfigurationGuiForm().IsAlignSupported()) && lbIsAvailable);

            System.Windows.Forms.ToolStripMenuItem lpMenu;

            lpMenu = mpMenu;
            if (lpMenu.Available != lbIsAvailable)
            {
                lpMenu.Available = lbIsAvailable;
            }
        }
    }


    /// <summary>
    /// Checks the dynamic item only while the referencing mode is Dynamic.
    /// </summary>
    internal class EditReferencingModeDynamicMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditReferencingModeDynamicMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        public override void SetState()
        {
            System.Windows.Forms.ToolStripMenuItem lpMenu;
            int llItemState = (GetReferencingMode() == ReferencingMode.Mode.Dynamic) ? 1 : 0;
            lpMenu = mpMenu;
            if (lpMenu.Checked != (llItemState != 0))
            {
                lpMenu.Checked = (llItemState != 0);
            }
        }
    }


    /// <summary>
    /// Checks the static item only while the referencing mode is Static.
    /// </summary>
    internal class EditReferencingModeStaticMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditReferencingModeStaticMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        public override void SetState()
        {
            System.Windows.Forms.ToolStripMenuItem lpMenu;
            int llItemState = (GetReferencingMode() == ReferencingMode.Mode.Static) ? 1 : 0;
            lpMenu = mpMenu;
            if (lpMenu.Checked != (llItemState != 0))
            {
                lpMenu.Checked = (llItemState != 0);
            }
        }
    }


    /// <summary>
    /// Checks the sensor item only while the referencing mode is Base or Target.
    /// </summary>
    internal class EditReferencingModeSensorMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditReferencingModeSensorMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        public override void SetState()
        {
            // lbIsEnabled feeds Checked here, not Enabled. Two modes map onto this one item, so
            // either Base or Target checks it.
            bool lbIsEnabled = (GetReferencingMode() == ReferencingMode.Mode.Base);
            lbIsEnabled = ((GetReferencingMode() == ReferencingMode.Mode.Target) || lbIsEnabled);

            System.Windows.Forms.ToolStripMenuItem lpMenu;

            lpMenu = mpMenu;
            if (lpMenu.Checked != lbIsEnabled)
            {
                lpMenu.Checked = lbIsEnabled;
            }
        }
    }


    /// <summary>
    /// Parent referencing-mode menu with children for Dynamic, Static and Sensor. It starts enabled
    /// but hidden, so SetAvailable decides whether it appears.
    /// </summary>
    internal class EditReferencingModeMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditReferencingModeMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = false;

            AddChild(new IxviMex.EditReferencingModeDynamicMenuUpdate(ppVxScanForm, ppVxScanForm.mpEditReferencingModeDynamicToolStripMenuItem));
            AddChild(new IxviMex.EditReferencingModeStaticMenuUpdate(ppVxScanForm, ppVxScanForm.mpEditReferencingModeStaticToolStripMenuItem));
            AddChild(new IxviMex.EditReferencingModeSensorMenuUpdate(ppVxScanForm, ppVxScanForm.mpEditReferencingModeSensorToolStripMenuItem));
        }

        public override void SetEnabled()
        {
            // The first three steps give: scan valid and state Stopped or AllEnabled. The last two
            // then rule out Base and Target. For example, Stopped with a valid scan and mode
            // Target gives false, so the mode can't be switched from this menu while the sensor
            // item is the checked one.
            bool lbIsAvailable = (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped);
            lbIsAvailable = (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.AllEnabled) || lbIsAvailable;
            lbIsAvailable = (GetConfigurationGuiForm().IsScanValid()) && (lbIsAvailable || (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped));
            lbIsAvailable = (GetReferencingMode() != ReferencingMode.Mode.Base) && lbIsAvailable;
            lbIsAvailable = (GetReferencingMode() != ReferencingMode.Mode.Target) && lbIsAvailable;

            System.Windows.Forms.ToolStripMenuItem lpMenu;

            lpMenu = mpMenu;
            if (lpMenu.Enabled != lbIsAvailable)
            {
                lpMenu.Enabled = lbIsAvailable;
            }
        }
        public override void SetAvailable()
        {
            bool lbIsAvailable;
            
            // Shown when either probing or tracking is supported. Both queries run, because
            // IsTrackingSupported is on the left of ||.
            lbIsAvailable = GetConfigurationGuiForm().IsProbingSupported();
            lbIsAvailable = GetConfigurationGuiForm().IsTrackingSupported() || lbIsAvailable;

            System.Windows.Forms.ToolStripMenuItem lpMenu;

            lpMenu = mpMenu;
            if (lpMenu.Available != lbIsAvailable)
            {
                lpMenu.Available = lbIsAvailable;
            }
        }
    }


    /// <summary>
    /// Move-volume toggle. Its check mirrors the surface parameters' moving-volume flag, which also
    /// gates the center and fit items below.
    /// </summary>
    internal class EditMoveVolumeMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditMoveVolumeMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = false;
        }

        public override void SetState()
        {
            // IsMovingVolume is read twice, once to compare and once to assign.
            if (mpMenu.Checked != GetSurfaceParameters().IsMovingVolume())
            {
                mpMenu.Checked = GetSurfaceParameters().IsMovingVolume();
            }
        }
        public override void SetEnabled()
        {
            // Net rule: enabled when the surface is valid and the GUI state is Stopped or
            // AllEnabled.
            bool lbIsAvailable = (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped);
            lbIsAvailable = ((GetConfigurationGuiForm().IsSurfaceValid()) && (lbIsAvailable || (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.AllEnabled)));

            System.Windows.Forms.ToolStripMenuItem lpMenu;

            lpMenu = mpMenu;
            if (lpMenu.Enabled != lbIsAvailable)
            {
                lpMenu.Enabled = lbIsAvailable;
            }
        }
        public override void SetAvailable()
        {
            // Shown only in the Surface display and only when the surface parameters are not using
            // the automatic octree. Switching automatic octree on hides this item, together with
            // the center and fit items, which use the same test.
            bool lbIsEnabled = (GetDisplayType() == ConfigurationGui.DisplayType.Surface);
            lbIsEnabled = (((!GetSurfaceParameters().GetUseAutomaticOctree())
            ) && lbIsEnabled);

            System.Windows.Forms.ToolStripMenuItem lpMenu;

            lpMenu = mpMenu;

            if (lpMenu.Available != lbIsEnabled)
            {
                lpMenu.Available = lbIsEnabled;
            }

        }
    }


    /// <summary>
    /// Center-volume item. It has no check state and shares its visibility rule with move and fit
    /// volume.
    /// </summary>
    internal class EditCenterVolumeMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditCenterVolumeMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = false;
        }
        public override void SetEnabled()
        {
            // Same surface and GUI-state rule as move volume, plus a block while the volume is
            // being moved. For example, Stopped with a valid surface but IsMovingVolume true gives
            // false, so centering is unavailable while the move toggle is checked.
            bool lbIsAvailable = (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped);
            lbIsAvailable = ((GetConfigurationGuiForm().IsSurfaceValid()) && (lbIsAvailable || (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.AllEnabled)));
            lbIsAvailable = ((!GetSurfaceParameters().IsMovingVolume())) && lbIsAvailable;

            System.Windows.Forms.ToolStripMenuItem lpMenu;

            lpMenu = mpMenu;
            if (lpMenu.Enabled != lbIsAvailable)
            {
                lpMenu.Enabled = lbIsAvailable;
            }
        }
        public override void SetAvailable()
        {
            // Same visibility rule as move volume: Surface display and no automatic octree.
            bool lbIsEnabled = (GetDisplayType() == ConfigurationGui.DisplayType.Surface);
            lbIsEnabled = (((!GetSurfaceParameters().GetUseAutomaticOctree())
            ) && lbIsEnabled);

            System.Windows.Forms.ToolStripMenuItem lpMenu;

            lpMenu = mpMenu;

            if (lpMenu.Available != lbIsEnabled)
            {
                lpMenu.Available = lbIsEnabled;
            }

        }

    }


    /// <summary>
    /// Fit-volume item. Its enable and visibility rules match the center-volume item.
    /// </summary>
    internal class EditFitVolumeMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditFitVolumeMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = false;
        }
        public override void SetEnabled()
        {
            // Enabled when the surface is valid, the state is Stopped or AllEnabled, and no volume
            // move is in progress.
            bool lbIsAvailable = (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped);
            lbIsAvailable = ((GetConfigurationGuiForm().IsSurfaceValid()) && (lbIsAvailable || (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.AllEnabled)));
            lbIsAvailable = ((!GetSurfaceParameters().IsMovingVolume())) && lbIsAvailable;

            System.Windows.Forms.ToolStripMenuItem lpMenu;

            lpMenu = mpMenu;
            if (lpMenu.Enabled != lbIsAvailable)
            {
                lpMenu.Enabled = lbIsAvailable;
            }
        }
        public override void SetAvailable()
        {
            // Shown in the Surface display when the automatic octree is off.
            bool lbIsEnabled = (GetDisplayType() == ConfigurationGui.DisplayType.Surface);
            lbIsEnabled = (((!GetSurfaceParameters().GetUseAutomaticOctree())
            ) && lbIsEnabled);

            System.Windows.Forms.ToolStripMenuItem lpMenu;

            lpMenu = mpMenu;

            if (lpMenu.Available != lbIsEnabled)
            {
                lpMenu.Available = lbIsEnabled;
            }

        }

    }


    /// <summary>
    /// Facets-editing toggle. Its check mirrors the facets edition mode, and it is hidden while
    /// protect-facets mode is on.
    /// </summary>
    internal class EditFacetsMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditFacetsMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = false;
        }

        public override void SetState()
        {
            if (mpMenu.Checked != IsFacetsEditionModeEnabled())
            {
                mpMenu.Checked = IsFacetsEditionModeEnabled();
            }
        }
        public override void SetEnabled()
        {
            // Net rule: enabled when the surface is valid and the GUI state is Stopped or
            // AllEnabled.
            bool lbIsAvailable = (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped);
            lbIsAvailable = ((GetConfigurationGuiForm().IsSurfaceValid()) && (lbIsAvailable || (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.AllEnabled)));

            System.Windows.Forms.ToolStripMenuItem lpMenu;

            lpMenu = mpMenu;
            if (lpMenu.Enabled != lbIsAvailable)
            {
                lpMenu.Enabled = lbIsAvailable;
            }
        }
        public override void SetAvailable()
        {
            // Net rule: display type Facets or Boundary, facets editing supported, and
            // protect-facets mode off. Boundary is tested twice but the result is the same. For
            // example, the Facets display with protect mode on gives false.
            bool lbIsAvailable = (GetDisplayType() == ConfigurationGui.DisplayType.Facets);
            lbIsAvailable = (GetDisplayType() == ConfigurationGui.DisplayType.Boundary) || lbIsAvailable;
            lbIsAvailable = (GetConfigurationGuiForm().IsFacetsEditingSupported()) && (lbIsAvailable || (GetDisplayType() == ConfigurationGui.DisplayType.Boundary));
            lbIsAvailable = ((!IsProtectFacetsModeEnabled())) && lbIsAvailable;

            System.Windows.Forms.ToolStripMenuItem lpMenu;

            lpMenu = mpMenu;

            if (lpMenu.Available != lbIsAvailable)
            {
                lpMenu.Available = lbIsAvailable;
            }

        }

    }


    /// <summary>
    /// View-texture toggle. Its check mirrors whether the view texture is visible.
    /// </summary>
    internal class EditViewTextureMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditViewTextureMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = false;
        }

        public override void SetState()
        {
            if (mpMenu.Checked != IsViewTextureVisible())
            {
                mpMenu.Checked = IsViewTextureVisible();
            }
        }
        public override void SetEnabled()
        {
            // Net rule: enabled when the surface is valid and the GUI state is Stopped or
            // AllEnabled.
            bool lbIsAvailable = (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped);
            lbIsAvailable = ((GetConfigurationGuiForm().IsSurfaceValid()) && (lbIsAvailable || (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.AllEnabled)));

            System.Windows.Forms.ToolStripMenuItem lpMenu;

            lpMenu = mpMenu;
            if (lpMenu.Enabled != lbIsAvailable)
            {
                lpMenu.Enabled = lbIsAvailable;
            }
        }
        public override void SetAvailable()
        {
            // Shown only when texture is supported and the display type is Texture.
            // IsTextureSupported is on the left of &&, so the display type is read only when
            // texture is supported.
            bool lbIsAvailable = (GetConfigurationGuiForm().IsTextureSupported()) && (GetDisplayType() == ConfigurationGui.DisplayType.Texture);

            System.Windows.Forms.ToolStripMenuItem lpMenu;

            lpMenu = mpMenu;
            if (lpMenu.Available != lbIsAvailable)
            {
                lpMenu.Available = lbIsAvailable;
            }

        }

    }


    /// <summary>
    /// Move-texture-projection toggle. Its check mirrors whether the projection primitive is being
    /// moved, and its enabled state also depends on the primitive's projection type and on
    /// protect-facets mode.
    /// </summary>
    internal class EditMoveTextureProjectionMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditMoveTextureProjectionMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = false;
        }

        public override void SetState()
        {
            if (mpMenu.Checked != IsMovingTextureProjectionPrimitive())
            {
                mpMenu.Checked = IsMovingTextureProjectionPrimitive();
            }
        }
        /// <summary>
        /// Marked unsafe because the projection primitive returned by the texture parameters is
        /// cast to a TextureProjectionPrimitive pointer and dereferenced.
        /// </summary>
        public override unsafe void SetEnabled()
        {
            bool lbIsEnabled = (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped);
            lbIsEnabled = ((GetConfigurationGuiForm().IsSurfaceValid()) && (lbIsEnabled || (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.AllEnabled)));
            // Enabled only for BOX, SPHERE or CYLINDER projection types, combined with the surface
            // and GUI-state rule. The type is read again for each comparison until one matches.
            // The dereference happens before lbIsEnabled is consulted, so the primitive must be
            // valid whenever SetEnabled runs.
            lbIsEnabled = ((((TextureProjectionPrimitive*)GetTextureParameters().GetTextureProjectionPrimitive())->GetProjectionType()) == TextureProjectionPrimitive.ProjectionType.Type.TPST_BOX
            || (((TextureProjectionPrimitive*)GetTextureParameters().GetTextureProjectionPrimitive())->GetProjectionType()) == TextureProjectionPrimitive.ProjectionType.Type.TPST_SPHERE
            || (((TextureProjectionPrimitive*)GetTextureParameters().GetTextureProjectionPrimitive())->GetProjectionType()) == TextureProjectionPrimitive.ProjectionType.Type.TPST_CYLINDER) && lbIsEnabled;

            System.Windows.Forms.ToolStripMenuItem lpMenu;

            // Protect-facets mode overrides the computed value and forces the item disabled. For
            // example, a BOX projection in Stopped state with a valid surface still stays disabled
            // while protection is on.
            if (IsProtectFacetsModeEnabled())
            {
                lpMenu = mpMenu;
                if (lpMenu.Enabled)
                {
                    lpMenu.Enabled = false;
                }
            }
            else
            {
                lpMenu = mpMenu;
                if (lpMenu.Enabled != lbIsEnabled)
                {
                    lpMenu.Enabled = lbIsEnabled;
                }
            }
        }
        public override void SetAvailable()
        {
            // Same visibility rule as the view-texture item: texture supported and the Texture
            // display.
            bool lbIsAvailable = GetConfigurationGuiForm().IsTextureSupported() && (GetDisplayType() == ConfigurationGui.DisplayType.Texture);

            System.Windows.Forms.ToolStripMenuItem lpMenu;

            lpMenu = mpMenu;
            if (lpMenu.Available != lbIsAvailable)
            {
                lpMenu.Available = lbIsAvailable;
            }

        }

    }


    /// <summary>
    /// Detect-features item. It has no check state and starts disabled and hidden.
    /// </summary>
    internal class EditDetectFeaturesMenuItemUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditDetectFeaturesMenuItemUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = false;
        }

        public override void SetEnabled()
        {
            // Net rule: GUI state Stopped, AllEnabled or RigidBodyCreation, valid scan, tracker
            // ready, and no entity currently being created. For example, RigidBodyCreation with a
            // valid scan and a ready tracker but GetCreatingEntity true gives false.
            bool lbIsAvailable = (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped);
            lbIsAvailable = ((GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.AllEnabled) || lbIsAvailable);
            lbIsAvailable = ((GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.RigidBodyCreation) || lbIsAvailable);
            lbIsAvailable = ((GetConfigurationGuiForm().IsScanValid()) && lbIsAvailable);
            lbIsAvailable = ((GetTrackerManagerGui().IsTrackerReady())) && lbIsAvailable;
            lbIsAvailable = ((!GetCreatingEntity())) && lbIsAvailable;

            System.Windows.Forms.ToolStripMenuItem lpMenu;

            lpMenu = mpMenu;
            if (lpMenu.Enabled != lbIsAvailable)
            {
                lpMenu.Enabled = lbIsAvailable;
            }
        }

        public override void SetAvailable()
        {
            // Shown for the Pose or SubSensor display type, when probing or tracking is supported,
            // and only in the Full, EditFeatures or EditFeaturesWithParameters display modes. Any
            // other display mode hides it even when the rest holds.
            bool lbIsAvailable = (GetDisplayType() == ConfigurationGui.DisplayType.Pose);
            lbIsAvailable = (GetDisplayType() == ConfigurationGui.DisplayType.SubSensor) || lbIsAvailable;
            lbIsAvailable = (GetConfigurationGuiForm().IsProbingSupported() || GetConfigurationGuiForm().IsTrackingSupported()) && lbIsAvailable;
            lbIsAvailable = ((GetDisplayMode() == DisplayMode.Full) || (GetDisplayMode() == DisplayMode.EditFeatures) || (GetDisplayMode() == DisplayMode.EditFeaturesWithParameters)) && lbIsAvailable;

            System.Windows.Forms.ToolStripMenuItem lpMenu;

            lpMenu = mpMenu;
            if (lpMenu.Available != lbIsAvailable)
            {
                lpMenu.Available = lbIsAvailable;
            }
        }
    }


    /// <summary>
    /// Detect-model item. Its rules are close to detect features, but it is narrower in GUI state
    /// and display.
    /// </summary>
    internal class EditDetectModelMenuItemUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditDetectModelMenuItemUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = false;
        }

        public override void SetEnabled()
        {
            // Same as detect features but without RigidBodyCreation: state Stopped or AllEnabled,
            // valid scan, tracker ready, and not creating an entity.
            bool lbIsAvailable = (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped);
            lbIsAvailable = ((GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.AllEnabled) || lbIsAvailable);
            lbIsAvailable = ((GetConfigurationGuiForm().IsScanValid()) && lbIsAvailable);
            lbIsAvailable = ((GetTrackerManagerGui().IsTrackerReady())) && lbIsAvailable;
            lbIsAvailable = ((!GetCreatingEntity())) && lbIsAvailable;

            System.Windows.Forms.ToolStripMenuItem lpMenu;

            lpMenu = mpMenu;
            if (lpMenu.Enabled != lbIsAvailable)
            {
                lpMenu.Enabled = lbIsAvailable;
            }
        }

        public override void SetAvailable()
        {
            // Net rule: display type TrackingModels or TrackingModel, tracking supported, and
            // display mode Full. Unlike detect features, probing support alone does not show it.
            bool lbIsAvailable = (GetDisplayType() == ConfigurationGui.DisplayType.TrackingModels);
            lbIsAvailable = (GetConfigurationGuiForm().IsTrackingSupported()) && (lbIsAvailable || (GetDisplayType() == ConfigurationGui.DisplayType.TrackingModel));
            lbIsAvailable = (GetDisplayMode()==DisplayMode.Full) && lbIsAvailable;

            System.Windows.Forms.ToolStripMenuItem lpMenu;

            lpMenu = mpMenu;
            if (lpMenu.Available != lbIsAvailable)
            {
                lpMenu.Available = lbIsAvailable;
            }
        }
    }
}
