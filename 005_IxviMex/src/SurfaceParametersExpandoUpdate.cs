/*
 * Keeps the controls of the surface-parameters panel and the surface-details labels in step with
 * the current surface parameters, scan and GUI state. Each class wraps one or two controls and
 * overrides some of SetVisible, SetEnabled and SetState from VxScanExpandoControlUpdateBase. These
 * overrides read values through the base getters and write a control property only when it differs
 * from the computed value. SurfaceParametersExpandoUpdate builds the panel's updaters by handing
 * each control held by the VxScanExpando to its own child through AddChild. Scan data is read
 * through raw pointers passed to IxviMex.Module1 inside unsafe blocks, with a null scan treated as
 * "nothing to show".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using XPExplorerBar;
    
using Viewer3d;
using ConfigurationGui;

namespace IxviMex
{
    /// <summary>
    /// Drives the "use clipping planes" checkbox. It is shown only when clipping planes are
    /// supported and the octree is manual, and it is enabled only when the GUI is stopped and no
    /// volume or plane move is in progress.
    /// </summary>
    class SurfaceParametersUseClippingPlaneUpdate : VxScanExpandoControlUpdateBase
    {
        private Expando mpExpando;
        private ValueType              mpExpandoHeight;
        private CheckBox               mpCheckBox;

        public SurfaceParametersUseClippingPlaneUpdate(VxScanForm           ppVxScanForm,
                                                       VxScanExpando        ppVxScanExpando,
                                                       Expando              ppExpando,
                                                       CheckBox             ppCheckBox,
                                                       ValueType ppExpandoHeight)
       :base(ppVxScanForm,ppVxScanExpando)
        
        {
            mpExpando = ppExpando;
            mpExpandoHeight = ppExpandoHeight;
            mpCheckBox = ppCheckBox;
            // Storing the updater in Tag lets code that only holds the checkbox reach this object.
            mpCheckBox.Tag = this;

            // These are starting values only; the first SetEnabled and SetVisible calls replace
            // them with the computed values.
            mpCheckBox.Enabled = true;
            mpCheckBox.Visible = true;
        }

        override public void SetVisible()
        {
            // Visible needs both conditions. If the automatic octree is on, the checkbox is hidden
            // even when clipping planes are supported.
            bool lbVisible = GetConfigurationGuiForm().IsClippingPlanesSupported() &&
                !GetSurfaceParameters().GetUseAutomaticOctree();

            // The control is written only when its value differs, so repeated refreshes leave an
            // already-correct control untouched.
            if (mpCheckBox.Visible != lbVisible)
            {
                mpCheckBox.Visible = lbVisible;
            }
        }

        override public void SetState()
        {
            // If mCurrentlyEditing is set, this call only clears the flag and leaves the checkbox
            // as the user set it. The parameter value is pushed into the control on the next call
            // instead.
            if (mCurrentlyEditing)
            {
                mCurrentlyEditing = false;
            }
            else
            {
                bool lbChecked = GetSurfaceParameters().GetUseClippingPlanes();

                if (mpCheckBox.Checked != lbChecked)
                {
                    mpCheckBox.Checked = lbChecked;
                }
            }
        }

        override public void SetEnabled()
        {
            // The first gate is the GUI being in the Stopped state.
            bool lbEnabled =
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;
            
            // The checkbox is also disabled while the volume or the clipping planes are being
            // moved. It is disabled too when there are no curves and automatic volume positioning
            // is used. For example, with an empty curve array and automatic positioning on, the
            // checkbox stays disabled even when stopped.
            lbEnabled = lbEnabled &&
                !(GetConfigurationGuiForm().IsCurveArrayEmpty() && GetAutomaticVolumePositioningUsed()) &&
                !GetSurfaceParameters().IsMovingVolume() &&
                !GetSurfaceParameters().IsMovingClippingPlanes();
            
            if (mpCheckBox.Enabled != lbEnabled)
            {
                mpCheckBox.Enabled = lbEnabled;
            }

        }

    }

    /// <summary>
    /// Drives the "delete points outside clipping planes" checkbox. It follows the same visibility
    /// and editing rules as the use-clipping-plane checkbox, but its checked state comes from a
    /// different parameter.
    /// </summary>
    class SurfaceParametersDeleteOutsideClippingPlaneUpdate : VxScanExpandoControlUpdateBase
    {
        private Expando mpExpando;
        private ValueType              mpExpandoHeight;
        private CheckBox               mpCheckBox;

        public SurfaceParametersDeleteOutsideClippingPlaneUpdate(VxScanForm           ppVxScanForm,
                                                       VxScanExpando        ppVxScanExpando,
                                                       Expando              ppExpando,
                                                       CheckBox             ppCheckBox,
                                                       ValueType ppExpandoHeight)
       :base(ppVxScanForm,ppVxScanExpando)
        
        {
            mpExpando = ppExpando;
            mpExpandoHeight = ppExpandoHeight;
            mpCheckBox = ppCheckBox;
            mpCheckBox.Tag = this;

            mpCheckBox.Enabled = true;
            mpCheckBox.Visible = true;
        }

        override public void SetVisible()
        {
            bool lbVisible = GetConfigurationGuiForm().IsClippingPlanesSupported() &&
                !GetSurfaceParameters().GetUseAutomaticOctree();

            if (mpCheckBox.Visible != lbVisible)
            {
                mpCheckBox.Visible = lbVisible;
            }
        }

        override public void SetState()
        {
            if (mCurrentlyEditing)
            {
                mCurrentlyEditing = false;
            }
            else
            {
                // The checked state mirrors GetDeletePointsOutsideClippingPlanes rather than the
                // use-clipping-planes flag.
                bool lbChecked = GetSurfaceParameters().GetDeletePointsOutsideClippingPlanes();

                if (mpCheckBox.Checked != lbChecked)
                {
                    mpCheckBox.Checked = lbChecked;
                }
            }
        }

        override public void SetEnabled()
        {
            bool lbEnabled =
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;
            
            lbEnabled = lbEnabled &&
                !(GetConfigurationGuiForm().IsCurveArrayEmpty() && GetAutomaticVolumePositioningUsed()) &&
                !GetSurfaceParameters().IsMovingVolume() &&
                !GetSurfaceParameters().IsMovingClippingPlanes();
            
            // This option depends on the use-clipping-planes setting. When clipping planes are
            // off, this checkbox is disabled whatever the other conditions are.
            lbEnabled = GetSurfaceParameters().GetUseClippingPlanes() && lbEnabled;
            
            if (mpCheckBox.Enabled != lbEnabled)
            {
                mpCheckBox.Enabled = lbEnabled;
            }

        }

    }

    /// <summary>
    /// Drives the Fit and Center buttons of the manual volume. They share one visibility rule but
    /// have separate enable rules.
    /// </summary>
    class SurfaceParametersFitCenterButtonsUpdate : VxScanExpandoControlUpdateBase
    {
        private Expando mpExpando;
        private ValueType              mpExpandoHeight;
        private Button                 mpFitButton;
        private Button                 mpCenterButton;

        public SurfaceParametersFitCenterButtonsUpdate(VxScanForm           ppVxScanForm,
                                                VxScanExpando        ppVxScanExpando,
                                                Expando              ppExpando,
                                                Button               ppFitButton,
                                                Button               ppCenterButton,
                                                ValueType ppExpandoHeight)
       :base(ppVxScanForm,ppVxScanExpando)
        
        {
            mpExpando = ppExpando;
            mpExpandoHeight = ppExpandoHeight;
            mpFitButton = ppFitButton;
            mpCenterButton = ppCenterButton;

            // Both buttons start disabled until the first SetEnabled computes their state.
            mpFitButton.Enabled = false;
            mpCenterButton.Enabled = false;

            mpFitButton.Visible = true;
            mpCenterButton.Visible = true;
        }

        override public void SetEnabled()
        {
            bool lbEnabled =
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;
            
            lbEnabled = lbEnabled &&
                !GetSurfaceParameters().IsMovingVolume() &&
                !GetSurfaceParameters().IsMovingClippingPlanes();

            // Fit needs at least one curve, so it is disabled whenever the curve array is empty.
            bool lbEnableFit =
                lbEnabled &&
                !GetConfigurationGuiForm().IsCurveArrayEmpty();

            // Center is allowed with curves, or with no curves as long as automatic volume
            // positioning is off. For example, empty curves with automatic positioning on disables
            // Center, while empty curves with it off enables it.
            bool lbEnableCenter =
                lbEnabled &&
                (!GetConfigurationGuiForm().IsCurveArrayEmpty() || !GetAutomaticVolumePositioningUsed());
            
             if(mpFitButton.Enabled != lbEnableFit)
            {
                mpFitButton.Enabled = lbEnableFit;
            }
            if(mpCenterButton.Enabled != lbEnableCenter)
            {
                mpCenterButton.Enabled = lbEnableCenter;
            }

        }

        override public void SetVisible()
        {
            // Both buttons are shown only while the octree is in manual mode.
            bool lbVisible = !GetSurfaceParameters().GetUseAutomaticOctree();
            // manual
            if(mpFitButton.Visible != lbVisible)
            {
                mpFitButton.Visible = lbVisible;
            }
            if(mpCenterButton.Visible != lbVisible)
            {
                mpCenterButton.Visible = lbVisible;
            }
        }
    }

    /// <summary>
    /// Drives the pair of toggle checkboxes for moving the volume and adjusting the clipping
    /// planes. The code keeps the two modes from being active together.
    /// </summary>
    class SurfaceParametersMoveVolumeAdjustPlanesButtonsUpdate : VxScanExpandoControlUpdateBase
    {
        private Expando mpExpando;
        private ValueType              mpExpandoHeight;
        private CheckBox               mpMoveVolumeButton;
        private CheckBox               mpAdjustPlanesButton;

        public SurfaceParametersMoveVolumeAdjustPlanesButtonsUpdate(VxScanForm           ppVxScanForm,
                                                       VxScanExpando        ppVxScanExpando,
                                                       Expando              ppExpando,
                                                       CheckBox             ppMoveVolumeCheckBox,
                                                       CheckBox             ppMoveClippingPlaneCheckBox,
                                                       ValueType ppExpandoHeight)
       :base(ppVxScanForm,ppVxScanExpando)
        
        {
            mpExpando = ppExpando;
            mpExpandoHeight = ppExpandoHeight;
            mpMoveVolumeButton = ppMoveVolumeCheckBox;
            mpAdjustPlanesButton = ppMoveClippingPlaneCheckBox;

            // Both checkboxes point their Tag at this single updater, so either one leads back to
            // the same object.
            mpMoveVolumeButton.Tag = this;
            mpAdjustPlanesButton.Tag = this;

            mpMoveVolumeButton.Enabled = false;
            mpAdjustPlanesButton.Enabled = false;

            mpMoveVolumeButton.Visible = true;
            mpAdjustPlanesButton.Visible = true;
        }

        override public void SetVisible()
        {
            bool lbVisible = GetConfigurationGuiForm().IsClippingPlanesSupported() &&
                !GetSurfaceParameters().GetUseAutomaticOctree();

            if (mpAdjustPlanesButton.Visible != lbVisible)
            {
                mpAdjustPlanesButton.Visible = lbVisible;
            }
            if (mpMoveVolumeButton.Visible != lbVisible)
            {
                mpMoveVolumeButton.Visible = lbVisible;
            }
        }

        override public void SetState()
        {
            // The same editing guard applies to both checkboxes: one flagged call skips syncing
            // both of them.
            if (mCurrentlyEditing)
            {
                mCurrentlyEditing = false;
            }
            else
            {
                // Each checkbox mirrors its mode flag, so turning a mode on or off outside the UI
                // is reflected on the next SetState.
                bool lbMoveVolume = GetSurfaceParameters().IsMovingVolume();

                if (mpMoveVolumeButton.Checked != lbMoveVolume)
                {
                    mpMoveVolumeButton.Checked = lbMoveVolume;
                }

                bool lbMoveClippingPlanes = GetSurfaceParameters().IsMovingClippingPlanes();

                if (mpAdjustPlanesButton.Checked != lbMoveClippingPlanes)
                {
                    mpAdjustPlanesButton.Checked = lbMoveClippingPlanes;
                }
            }
        }

        override public void SetEnabled()
        {
            bool lbEnabled =
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;
            
            // Unlike the other controls, this base gate does not depend on the move flags. Each
            // button is only blocked by the other mode, not by its own.
            lbEnabled = lbEnabled &&
                !(GetConfigurationGuiForm().IsCurveArrayEmpty() && GetAutomaticVolumePositioningUsed());

            // Move volume is disabled while planes are being adjusted. This keeps the two modes
            // exclusive while still letting the active mode be switched off.
            bool lbEnableMove =
                lbEnabled &&
                !GetSurfaceParameters().IsMovingClippingPlanes();

            if (mpMoveVolumeButton.Enabled != lbEnableMove)
            {
                mpMoveVolumeButton.Enabled = lbEnableMove;
            }

            // Adjust planes is disabled while the volume is moving. It also requires clipping
            // planes to be in use.
            bool lbEnableAdjust =
                lbEnabled &&
                !GetSurfaceParameters().IsMovingVolume() &&
                GetSurfaceParameters().GetUseClippingPlanes();

            if (mpAdjustPlanesButton.Enabled != lbEnableAdjust)
            {
                mpAdjustPlanesButton.Enabled = lbEnableAdjust;
            }

        }

    }

    /// <summary>
    /// Drives the Refine button. It starts disabled and is enabled only when a valid surface
    /// exists, the GUI is stopped, and no move mode is active.
    /// </summary>
    class SurfaceParametersRefineButtonsUpdate : VxScanExpandoControlUpdateBase
    {
        private Expando mpExpando;
        private ValueType              mpExpandoHeight;
        private Button                 mpRefineButton;

        public SurfaceParametersRefineButtonsUpdate(VxScanForm           ppVxScanForm,
                                                VxScanExpando        ppVxScanExpando,
                                                Expando              ppExpando,
                                                Button               ppRefineButton,
                                                ValueType ppExpandoHeight)
       :base(ppVxScanForm,ppVxScanExpando)
        
        {
            mpExpando = ppExpando;
            mpExpandoHeight = ppExpandoHeight;
            mpRefineButton = ppRefineButton;

            mpRefineButton.Enabled = false;
            mpRefineButton.Visible = true;
        }

        override public void SetEnabled()
        {
            bool lbEnabled =
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;
            
            // IsSurfaceValid is checked in addition to the stopped state and the two move flags;
            // any one of them being false disables the button.
            lbEnabled =
                GetConfigurationGuiForm().IsSurfaceValid() &&
                lbEnabled &&
                !GetSurfaceParameters().IsMovingVolume() &&
                !GetSurfaceParameters().IsMovingClippingPlanes();

            if(mpRefineButton.Enabled != lbEnabled)
            {
                mpRefineButton.Enabled = lbEnabled;
            }

        }

    }

    /// <summary>
    /// Shows a warning label and icon while a scan exists but its surface is not available. The
    /// label height is sized once, in the constructor, from the text it already holds.
    /// </summary>
    class SurfaceParametersSurfaceNotAvailableUpdate : VxScanExpandoControlUpdateBase
    {
        private Expando mpExpando;
        private ValueType              mpExpandoHeight;
        private Label                  mpLabel;
        private PictureBox             mpPictureBox;

        public SurfaceParametersSurfaceNotAvailableUpdate(VxScanForm                   ppVxScanForm,
                                                 VxScanExpando                ppVxScanExpando,
                                                 Expando                      ppExpando,
                                                 Label                        ppLabel,
                                                 PictureBox                   ppPictureBox,
                                                 ValueType                    ppExpandoHeight)
        :base(ppVxScanForm,ppVxScanExpando)
        {
            mpExpando = ppExpando;
            mpExpandoHeight = ppExpandoHeight;
            mpLabel = ppLabel;
            mpPictureBox = ppPictureBox;

            mpLabel.Visible = true;
            mpPictureBox.Visible = true;

            // Create warning icon picture box, and positions are done in the initialization section since its constant
            Bitmap lpImage = new Bitmap(mpPictureBox.Width, mpPictureBox.Height);
            // DrawIcon with a rectangle scales the system warning icon to fill the whole picture
            // box. The bitmap is rendered once, at the box's size at construction time.
            Graphics lpGraphics = Graphics.FromImage(lpImage);
            Rectangle lpRect = new Rectangle(0,0,mpPictureBox.Width,mpPictureBox.Height);
            lpGraphics.DrawIcon(SystemIcons.Warning,lpRect);
            mpPictureBox.Image = lpImage;

            // Resize label based on text size
            SizeF lSize = UtilitiesGui.Utilities.MeasureString(mpLabel.Text, mpLabel.Font);
            // The line count is estimated as text width over label width, rounded up. For example,
            // text measuring 250 by 13 in a 100-wide label gives ceil(2.5) = 3 lines.
            uint lLines = (uint)Math.Ceiling(lSize.Width/mpLabel.Width);
            // The height becomes one text height per line plus 6. Continuing the example, 13 * 3 +
            // 6 = 45.
            mpLabel.Height = (int)(lSize.Height * lLines + 6);

        }

        override public void SetVisible()
        {
            // The warning can show only while the GUI is stopped.
            bool lbVisible =
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;

            unsafe
            {
                // GetScan is cast to a native Scan pointer. With no scan the warning is hidden;
                // otherwise it shows only if Module1 reports the surface as not available.
                Scan* lpScan = (Scan*)GetConfigurationGuiForm().GetScan();
                if (lpScan != null)
                {
                    lbVisible = IxviMex.Module1.IsSurfaceNotAvailable(lpScan) && lbVisible;
                }
                else
                {
                    lbVisible = false;
                }
            }

            // Surface Not Available
            if(mpLabel.Visible != lbVisible)
            {
                mpLabel.Visible = lbVisible;
            }
            if(mpPictureBox.Visible != lbVisible)
            {
                mpPictureBox.Visible = lbVisible;
            }
        }

    }

    /// <summary>
    /// Drives the update-surface button. It uses the same visibility rule as the
    /// surface-not-available warning, so the button appears exactly when the warning does.
    /// </summary>
    class SurfaceParametersUpdateSurfaceButtonsUpdate : VxScanExpandoControlUpdateBase
    {
        private Expando mpExpando;
        private ValueType              mpExpandoHeight;
        private Button                 mpButton;

        public SurfaceParametersUpdateSurfaceButtonsUpdate(VxScanForm              ppVxScanForm,
                                                VxScanExpando                ppVxScanExpando,
                                                Expando                      ppExpando,
                                                Button                       ppRefineButton,
                                                ValueType ppExpandoHeight)
       :base(ppVxScanForm,ppVxScanExpando)
        
        {
            mpExpando = ppExpando;
            mpExpandoHeight = ppExpandoHeight;
            mpButton = ppRefineButton;

            mpButton.Visible = true;
        }


        override public void SetVisible()
        {
            // Visibility requires the stopped state, a non-null scan, and IsSurfaceNotAvailable
            // being true for that scan.
            bool lbVisible =
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;

            unsafe
            {
                Scan* lpScan = (Scan*)GetConfigurationGuiForm().GetScan();
                if (lpScan != null) {
                    lbVisible = IxviMex.Module1.IsSurfaceNotAvailable(lpScan) && lbVisible;
                } else {
                    lbVisible = false;
                }

            }

            // Surface Not Available
            if(mpButton.Visible != lbVisible)
            {
                mpButton.Visible = lbVisible;
            }
        }

    }

    /// <summary>
    /// Top-level updater for the surface-parameters Expando. It controls the panel's own visibility
    /// and enabled state and creates one child updater for each control group in the panel.
    /// </summary>
    class SurfaceParametersExpandoUpdate : VxScanExpandoControlUpdateBase
    {
        private Expando mpExpando;
        private ValueType              mpExpandoHeight;

        public SurfaceParametersExpandoUpdate(VxScanForm              ppVxScanForm,
                                        VxScanExpando          ppVxScanExpando,
                                        Expando                          ppExpando)
        :base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;

            // Assigning 32 to a ValueType boxes it. mpExpandoHeight then refers to that same boxed
            // object, so every child below receives the same reference.
            ValueType lsExpandoHeight = 32;
            mpExpandoHeight = lsExpandoHeight;

            // Each child gets the shared form, expando, panel and height, plus the specific
            // controls it manages, taken from fields of ppVxScanExpando.
            AddChild( new SurfaceParametersUseAutomaticOctreeUpdate(ppVxScanForm,
                ppVxScanExpando,ppExpando,
                ppVxScanExpando.mpSurfaceUseAutomaticVolumeCheckBox, lsExpandoHeight));

            AddChild( new SurfaceParametersAutomaticVolumeUpdate(ppVxScanForm,
                ppVxScanExpando,ppExpando,
                ppVxScanExpando.mpSurfaceAutomaticVolumeGroupBox,mpExpandoHeight));

            AddChild( new SurfaceParametersManualVolumeUpdate(ppVxScanForm,
                ppVxScanExpando,ppExpando,
                ppVxScanExpando.mpSurfaceManualVolumeGroupBox,mpExpandoHeight));

            AddChild( new SurfaceParametersUseAutomaticVolumePositioningUpdate(ppVxScanForm,
                ppVxScanExpando,ppExpando,
                ppVxScanExpando.mpUseAutomaticVolumePositioningCheckBox,mpExpandoHeight));

            AddChild( new SurfaceParametersUseClippingPlaneUpdate(ppVxScanForm,
             ppVxScanExpando,ppExpando,
             ppVxScanExpando.mpSurfaceUseClippingPlaneCheckBox,mpExpandoHeight));

            AddChild( new SurfaceParametersDeleteOutsideClippingPlaneUpdate(ppVxScanForm,
                ppVxScanExpando,ppExpando,
                ppVxScanExpando.mpSurfaceDeleteOutsideClippingPlaneCheckBox,mpExpandoHeight));

            // This child receives the move-volume and adjust-planes controls as the checkboxes it
            // keeps mutually exclusive.
            AddChild( new SurfaceParametersMoveVolumeAdjustPlanesButtonsUpdate(ppVxScanForm,
              ppVxScanExpando,ppExpando,
              ppVxScanExpando.mpSurfaceParametersMoveVolumeButton,ppVxScanExpando.mpSurfaceParametersAdjustPlanesButton,mpExpandoHeight));

            AddChild( new SurfaceParametersFitCenterButtonsUpdate(ppVxScanForm,
                ppVxScanExpando,ppExpando,
                ppVxScanExpando.mpSurfaceParametersFitVolumeButton,ppVxScanExpando.mpSurfaceParametersCenterButton,mpExpandoHeight));

            AddChild( new SurfaceParametersApplyCancelButtonsUpdate(ppVxScanForm,
                ppVxScanExpando,ppExpando,
                ppVxScanExpando.mpSurfaceParametersApplyButton,ppVxScanExpando.mpSurfaceParametersCancelButton,mpExpandoHeight));

            AddChild( new SurfaceParametersRefineButtonsUpdate(ppVxScanForm,
                ppVxScanExpando,ppExpando,
                ppVxScanExpando.mpSurfaceParametersRefineButton,mpExpandoHeight));

            // This child receives both the warning label and the picture box, which it shows and
            // hides together.
            AddChild( new SurfaceParametersSurfaceNotAvailableUpdate(ppVxScanForm,
                ppVxScanExpando,ppExpando,
                ppVxScanExpando.mpSurfaceParametersSurfaceNotAvailableLabel,
                ppVxScanExpando.mpSurfaceParametersSurfaceNotAvailablePictureBox,mpExpandoHeight));

            AddChild( new SurfaceParametersUpdateSurfaceButtonsUpdate(ppVxScanForm,
                ppVxScanExpando,ppExpando,
                ppVxScanExpando.mpSurfaceParametersUpdateSurfaceButton, mpExpandoHeight));

        }

        override public void SetEnabled()
        {
            // The whole panel is enabled only in the stopped state, independently of what the
            // children compute for their own controls.
            bool lbEnabled =
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;

            if (mpExpando.Enabled != lbEnabled)
            {
                mpExpando.Enabled = lbEnabled;
            }
        }

        override public void SetVisible()
        {
            
            // The panel is shown only for a valid scan while the display type is Surface; in any
            // other display type it is hidden.
            bool lbVisible = GetConfigurationGuiForm().IsScanValid() 
                && GetDisplayType() == DisplayType.Surface;
            
            if(mpExpando.Visible != lbVisible)
            {
                mpExpando.Visible = lbVisible;
            }
        }

    }

    /// <summary>
    /// Writes the primary voxel size into its label. It uses the octree resolution in automatic
    /// mode and a size derived from the volume size and resolution level in manual mode.
    /// </summary>
    class SurfaceDetailsPrimaryResolutionLabelUpdate : VxScanExpandoControlUpdateBase
    {
        private Expando mpExpando;
        private ValueType              mpExpandoHeight;
        private Label                  mpLabel;

        public SurfaceDetailsPrimaryResolutionLabelUpdate(VxScanForm           ppVxScanForm,
                                                 VxScanExpando        ppVxScanExpando,
                                                 Expando              ppExpando,
                                                 Label                ppLabel,
                                                 ValueType ppExpandoHeight)
        :base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            mpExpandoHeight = ppExpandoHeight;
            mpLabel = ppLabel;
            mpLabel.Visible = true;
            mpLabel.Enabled = true;
        }

        override public void SetState()
        {
            ConfigurationGui.UserParametersBase.ResolutionLevel lResolutionLevel = GetSurfaceParameters().GetResolutionLevel();
            // The multiplier is 2 raised to (level - 1). For example, level 1 gives 1 and level 3
            // gives 4.
            int lPrimaryResolutionMultiplier = (int)Math.Pow(2, (int)(lResolutionLevel-1));

            double lPrimaryVoxelSize;
            // In automatic mode the resolution level is not used. In manual mode the volume size
            // is divided by the multiplier: for example, 200 mm at level 3 gives 200 / 4 = 50 mm
            // before conversion to the display unit.
            if(GetSurfaceParameters().GetUseAutomaticOctree())
            {
                lPrimaryVoxelSize = UtilitiesGui.UnitsManager.MillimeterToLengthUnit(GetSurfaceParameters().GetOctreeResolution());
            } else {
                lPrimaryVoxelSize = UtilitiesGui.UnitsManager.MillimeterToLengthUnit(GetSurfaceParameters().GetVolumeSize()/lPrimaryResolutionMultiplier);	
            }
            

            // The label reads as a localized prefix, " : ", the size formatted with the small
            // length format, and the unit symbol.
            mpLabel.Text = GetResourceManager().GetString("VxScanExpandoSurfaceResolution") + " : "
                + lPrimaryVoxelSize.ToString(UtilitiesGui.UnitsManager.LengthUnitSmallFormat()) + " " + UtilitiesGui.UnitsManager.LengthUnitSymbol();
        }


    }

    /// <summary>
    /// Estimates how many facets the surface will have and passes the count to the expando for
    /// display. The label is visible only in automatic-octree mode.
    /// </summary>
    class SurfaceDetailsEstimatedFacetCountLabelUpdate : VxScanExpandoControlUpdateBase
    {
        private Expando mpExpando;
        private ValueType              mpExpandoHeight;
        private Label                  mpLabel;

        public SurfaceDetailsEstimatedFacetCountLabelUpdate(VxScanForm           ppVxScanForm,
                                                 VxScanExpando        ppVxScanExpando,
                                                 Expando              ppExpando,
                                                 Label                ppLabel,
                                                 ValueType ppExpandoHeight)
        :base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            mpExpandoHeight = ppExpandoHeight;
            mpLabel = ppLabel;
            mpLabel.Visible = true;
            mpLabel.Enabled = true;
        }

        override unsafe public void SetState()
        {
            // The count stays 0 when there is no scan or no scan section, so the label is still
            // updated in those cases.
            uint lEstimatedFacetCount = 0;
            if(GetConfigurationGuiForm().GetScan() != null)
            {
                unsafe
                {
                    // The scan pointer is converted to a scan section through Module1; everything
                    // below needs a non-null section.
                    ScanSection* lpScanSection = IxviMex.Module1.GetScanSection((Scan*)GetConfigurationGuiForm().GetScan());
                    if (lpScanSection != null)
                    {
                        Octree* lpOctree = IxviMex.Module1.GetOctree(lpScanSection);
                        uint lNumberSurfacePoints = IxviMex.Module1.GetNumberSurfacePoints(lpOctree);
                        // The base estimate is a quarter of the octree's surface points. For
                        // example, 10000 points gives 2500.
                        lEstimatedFacetCount = (uint)((double)lNumberSurfacePoints*(1.0/(2.0*2.0)));
                        double lSizeFactor = 1;
                        // The ratio is the resolution of the EIGHTH_MESH level of the octree
                        // divided by the user's octree resolution setting. Both values are
                        // converted to double, so the ratio can be fractional.
                        double lPrimaryResolutionMultiplier = ((double)IxviMex.Module1.GetResolution(lpOctree, IxviMex.Module1.GetLevel(lpOctree, Octree.Level.Type.EIGHTH_MESH)))/(double)GetSurfaceParameters().GetOctreeResolution();
                        // This loop is square-and-multiply with exponent 2, so lSizeFactor ends as
                        // the ratio squared. Trace: at lPower 2 the low bit is clear, the exponent
                        // shifts to 1 and the ratio is squared; at lPower 1 the factor takes the
                        // squared ratio and the exponent becomes 0.
                        uint lPower = 2;
                        while (lPower > 0)
                        {
                            if ((lPower&1) != 0)
                            {
                                lSizeFactor *= lPrimaryResolutionMultiplier;
                            }
                            lPower >>= 1;
                            if (lPower > 0)
                            {
                                lPrimaryResolutionMultiplier *= lPrimaryResolutionMultiplier;
                            }
                        }
                        // The count is scaled by the squared ratio and truncated to uint.
                        // Continuing the example, a ratio of 0.5 gives a factor of 0.25, and 2500
                        // * 0.25 = 625.
                        lEstimatedFacetCount = (uint)(lEstimatedFacetCount * lSizeFactor);
                    }
                }
            }
            // The count is handed to the expando as an int instead of being written to mpLabel
            // here, so the expando decides how the text is formatted.
            mpVxScanForm.GetVxScanExpando().UpdateEstimatedFacetCountLabel((int)(lEstimatedFacetCount));
        }

        override public void SetVisible()
        {
            // This label is shown only in automatic-octree mode, the opposite of the volume-size
            // label.
            bool lbVisible = GetSurfaceParameters().GetUseAutomaticOctree();
            if(mpLabel.Visible != lbVisible)
            {
                mpLabel.Visible = lbVisible;
            }
        }
    }

    /// <summary>
    /// Writes the primary volume dimensions into its label. Without clipping planes the volume is a
    /// cube; with them, each axis is scaled by its clipping span.
    /// </summary>
    class SurfaceDetailsPrimaryVolumeSizeLabelUpdate : VxScanExpandoControlUpdateBase
    {
        private Expando mpExpando;
        private ValueType              mpExpandoHeight;
        private Label                  mpLabel;

        public SurfaceDetailsPrimaryVolumeSizeLabelUpdate(VxScanForm           ppVxScanForm,
                                                 VxScanExpando        ppVxScanExpando,
                                                 Expando              ppExpando,
                                                 Label                ppLabel,
                                                 ValueType ppExpandoHeight)
        :base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            mpExpandoHeight = ppExpandoHeight;
            mpLabel = ppLabel;
            mpLabel.Visible = true;
            mpLabel.Enabled = true;
        }

        override public void SetState()
        {
            // Without clipping, all three axes equal the volume size converted to the display
            // length unit.
            double lPrimaryXVolumeSize = (double)UtilitiesGui.UnitsManager.MillimeterToLengthUnit(GetSurfaceParameters().GetVolumeSize());
            double lPrimaryYVolumeSize = lPrimaryXVolumeSize;
            double lPrimaryZVolumeSize = lPrimaryXVolumeSize;

            // With clipping, each axis is (maximum plane - minimum plane) * 0.5 * volume size. For
            // example, planes at 0.6 and -0.2 give 0.8 * 0.5 = 0.4, so a volume of 100 gives 40 on
            // that axis. A span of 2 reproduces the full size.
            if(GetSurfaceParameters().GetUseClippingPlanes())
            {
                double lClippingPlaneMaximumX = GetSurfaceParameters().GetClippingPlanes(UserParametersBase.ClippingPlanesType.MaximumX);
                lPrimaryXVolumeSize =
                    (lClippingPlaneMaximumX - GetSurfaceParameters().GetClippingPlanes(UserParametersBase.ClippingPlanesType.MinimumX)) * 0.5
                    * UtilitiesGui.UnitsManager.MillimeterToLengthUnit(GetSurfaceParameters().GetVolumeSize());

                double lClippingPlaneMaximumY = GetSurfaceParameters().GetClippingPlanes(UserParametersBase.ClippingPlanesType.MaximumY);
                lPrimaryYVolumeSize =
                    (lClippingPlaneMaximumY - GetSurfaceParameters().GetClippingPlanes(UserParametersBase.ClippingPlanesType.MinimumY)) * 0.5
                    * UtilitiesGui.UnitsManager.MillimeterToLengthUnit(GetSurfaceParameters().GetVolumeSize());

                double lClippingPlaneMaximumZ = GetSurfaceParameters().GetClippingPlanes(UserParametersBase.ClippingPlanesType.MaximumZ);
                lPrimaryZVolumeSize =
                    (lClippingPlaneMaximumZ - GetSurfaceParameters().GetClippingPlanes(UserParametersBase.ClippingPlanesType.MinimumZ)) * 0.5
                    * UtilitiesGui.UnitsManager.MillimeterToLengthUnit(GetSurfaceParameters().GetVolumeSize());
            }
            // The label lists the three axes as X x Y x Z, each in the large length format,
            // followed by one unit symbol.
            mpLabel.Text = GetResourceManager().GetString("VxScanExpandoSurfaceVolumeSize") + " : "
                + lPrimaryXVolumeSize.ToString(UtilitiesGui.UnitsManager.LengthUnitLargeFormat()) + " x "
                + lPrimaryYVolumeSize.ToString(UtilitiesGui.UnitsManager.LengthUnitLargeFormat()) + " x "
                + lPrimaryZVolumeSize.ToString(UtilitiesGui.UnitsManager.LengthUnitLargeFormat()) + " "
                + UtilitiesGui.UnitsManager.LengthUnitSymbol();

         }

        /// <summary>
        /// This label is shown only when the octree is manual, where a volume size applies.
        /// </summary>
        override public void SetVisible()
        {
            // Manual
            bool lbVisible = !GetSurfaceParameters().GetUseAutomaticOctree();
            if(mpLabel.Visible != lbVisible)
            {
                mpLabel.Visible = lbVisible;
            }
        }

    }



}
