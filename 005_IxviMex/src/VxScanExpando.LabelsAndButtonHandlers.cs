namespace IxviMex
{
    using System;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using ConfigurationGui;
    using TrackingGui;
    using UtilitiesGui;

    public partial class VxScanExpando : UserControl
    {
        /// <summary>
        /// Chooses the plural resource key only for counts above 1, so 0, 1 and negative counts all
        /// get the singular text. The "0" format writes the integer with no group separators and a
        /// leading minus for negatives. For example, 3 gives "3 " plus the
        /// VxScanExpandoCurvesPlurial text, and 1 gives "1 " plus the VxScanExpandoCurves text.
        /// </summary>
        public void UpdatePointsDetailsPrimaryCurvesLabel(int pNumber)
        {
            if (pNumber > 1)
            {
                this.mpPointsDetailsPrimaryCurvesLabel.Text = pNumber.ToString("0") + ' ' + this.mpResourceManager.GetString("VxScanExpandoCurvesPlurial");
            }
            else
            {
                this.mpPointsDetailsPrimaryCurvesLabel.Text = pNumber.ToString("0") + ' ' + this.mpResourceManager.GetString("VxScanExpandoCurves");
            }
        }

        /// <summary>
        /// Same singular/plural rule as the curves label: a count above 1 selects
        /// VxScanExpandoPointsPlural, and anything else selects VxScanExpandoPoints.
        /// </summary>
        public void UpdatePointsDetailsPrimaryPointsLabel(int pNumber)
        {
            if (pNumber > 1)
            {
                this.mpPointsDetailsPrimaryPointsLabel.Text = pNumber.ToString("0") + ' ' + this.mpResourceManager.GetString("VxScanExpandoPointsPlurial");
            }
            else
            {
                this.mpPointsDetailsPrimaryPointsLabel.Text = pNumber.ToString("0") + ' ' + this.mpResourceManager.GetString("VxScanExpandoPoints");
            }
        }

        /// <summary>
        /// Same count-to-text rule, applied to the positioning features label; only counts greater
        /// than 1 take the plural key.
        /// </summary>
        public void UpdatePositioningFeaturesDetailsLabel(int pNumber)
        {
            if (pNumber > 1)
            {
                this.mpPositioningFeaturesDetailsLabel.Text = pNumber.ToString("0") + ' ' + this.mpResourceManager.GetString("VxScanExpandoPositioningFeaturesPlurial");
            }
            else
            {
                this.mpPositioningFeaturesDetailsLabel.Text = pNumber.ToString("0") + ' ' + this.mpResourceManager.GetString("VxScanExpandoPositioningFeatures");
            }
        }

        /// <summary>
        /// Same count-to-text rule for coded features; 2 gives "2 " plus the plural text, and 0
        /// gives "0 " plus the singular text.
        /// </summary>
        public void UpdateCodedFeaturesDetailsLabel(int pNumber)
        {
            if (pNumber > 1)
            {
                this.mpCodedFeaturesDetailsLabel.Text = pNumber.ToString("0") + ' ' + this.mpResourceManager.GetString("VxScanExpandoCodedFeaturesPlurial");
            }
            else
            {
                this.mpCodedFeaturesDetailsLabel.Text = pNumber.ToString("0") + ' ' + this.mpResourceManager.GetString("VxScanExpandoCodedFeatures");
            }
        }

        /// <summary>
        /// Same count-to-text rule for observed positioning features, written into its own label.
        /// </summary>
        public void UpdateObservedPositioningFeaturesDetailsLabel(int pNumber)
        {
            if (pNumber > 1)
            {
                this.mpObservedPositioningFeaturesDetailsLabel.Text = pNumber.ToString("0") + ' ' + this.mpResourceManager.GetString("VxScanExpandoObservedPositioningFeaturesPlurial");
            }
            else
            {
                this.mpObservedPositioningFeaturesDetailsLabel.Text = pNumber.ToString("0") + ' ' + this.mpResourceManager.GetString("VxScanExpandoObservedPositioningFeatures");
            }
        }

        /// <summary>
        /// Unlike the other count labels, this one has no singular/plural choice. The text is the
        /// resource string, then " : ", then the count in current-culture ToString form, e.g. 1200
        /// gives "&lt;text&gt; : 1200".
        /// </summary>
        public void UpdateEstimatedFacetCountLabel(int pCount)
        {
            this.mpSurfaceDetailsEstimatedFacetCountLabel.Text = this.mpResourceManager.GetString("VxScanExpandoEstimatedFacetsCount") + " : " + pCount.ToString();
        }

        /// <summary>
        /// In the designer, the child controls are removed and the surface is filled with
        /// ControlDark, so the control shows as a flat rectangle. base.OnPaint is skipped in that
        /// branch, so Paint event handlers only run at run time.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.DesignMode == true)
            {
                // Runs on every design-mode paint, not just once, so children added later in the
                // designer are cleared again on the next repaint.
                this.Controls.Clear();
                Graphics graphics = e.Graphics;
                Color controlDark = SystemColors.ControlDark;
                graphics.Clear(controlDark);
            }
            else
            {
                base.OnPaint(e);
            }
        }

        /// <summary>
        /// Rebuilds the image list from empty, so calling it again does not duplicate images. The
        /// order of the Add calls fixes each image's index: 0 is the software or new-project icon,
        /// 1 positioning, 2 alive features, 3 dead features, 4 entities, 5 points, 6 surface, 7
        /// facets, 8 empty recycle bin, 9 full recycle bin. Inserting or reordering entries shifts
        /// every later index.
        /// </summary>
        private void InitializeImageList()
        {
            this.mpListViewImageList.Images.Clear();
            Icon softwareIcon = GlobalDefinitionsBase.Instance().GetSoftwareIcon();
            if (softwareIcon != null)
            {
                // 0x10 is 16. The Icon constructor picks the icon image nearest to 16x16, which
                // may have a different size when the icon has no 16x16 image.
                Bitmap bitmap = new Icon(softwareIcon, 0x10, 0x10).ToBitmap();
                // Rescales any bitmap that did not come out at exactly 16x16 so that every entry
                // in the list shares one size.
                if ((bitmap.Width != 0x10) || (bitmap.Height != 0x10))
                {
                    bitmap = new Bitmap(bitmap, 0x10, 0x10);
                }
                this.mpListViewImageList.Images.Add(bitmap);
            }
            else
            {
                // The fallback keeps slot 0 filled when no software icon is available, so the
                // indices of the images added after it stay the same.
                this.mpListViewImageList.Images.Add(Utilities.GetBitmapFromStringTable("mpNewProject16", this.mpImageManager));
            }
            this.mpListViewImageList.Images.Add(Utilities.GetBitmapFromStringTable("mpPostionning16", this.mpImageManager));
            this.mpListViewImageList.Images.Add(Utilities.GetBitmapFromStringTable("mpAliveFeatures16", this.mpImageManager));
            this.mpListViewImageList.Images.Add(Utilities.GetBitmapFromStringTable("mpDeadFeatures16", this.mpImageManager));
            this.mpListViewImageList.Images.Add(Utilities.GetBitmapFromStringTable("mpEntities16", this.mpImageManager));
            this.mpListViewImageList.Images.Add(Utilities.GetBitmapFromStringTable("mpPoints16", this.mpImageManager));
            this.mpListViewImageList.Images.Add(Utilities.GetBitmapFromStringTable("mpSurface16", this.mpImageManager));
            this.mpListViewImageList.Images.Add(Utilities.GetBitmapFromStringTable("mpFacets16", this.mpImageManager));
            this.mpListViewImageList.Images.Add(Utilities.GetBitmapFromStringTable("mpEmptyRecycleBin16", this.mpImageManager));
            this.mpListViewImageList.Images.Add(Utilities.GetBitmapFromStringTable("mpFullRecycleBin16", this.mpImageManager));
        }

        /// <summary>
        /// Raises the PopMessageBoxOk event with the given text and title; the subscriber decides
        /// how the message is shown.
        /// </summary>
        internal void PopMessageBox(string pMessage, string pTitle)
        {
            this.raise_PopMessageBoxOk(pMessage, pTitle);
        }

        /// <summary>
        /// Writes "0 " plus the singular facets text first. When a recycled-facets model is
        /// selected, that text is replaced by the model's triangle count plus the plural text.
        /// Layout is suspended around both writes and resumed with an immediate layout pass.
        /// </summary>
        internal unsafe void UpdateDeletedFacetsDetailsExpando()
        {
            this.mpDeletedFacetsTrianglesLabel.SuspendLayout();
            this.mpDeletedFacetsTrianglesLabel.Text = "0 " + this.mpResourceManager.GetString("VxScanExpandoFacetsTriangles");
            // The selection returns a raw pointer, which is why the method is marked unsafe; a
            // null pointer means nothing is selected in the recycle bin.
            TriangleModelHeapAllocator* selectedRecycledFacetsModel = (TriangleModelHeapAllocator*)this.mpVxScanForm.GetFacetsSelection().GetSelectedRecycledFacetsModel();
            if (selectedRecycledFacetsModel != null)
            {
                // The count is read by casting the pointer to TriangleModelBase* and passing it to
                // TriangleModelNative.GetTriangleCount, then converting it to text with
                // Convert.ToString.
                this.mpDeletedFacetsTrianglesLabel.Text = Convert.ToString(TriangleModelNative.GetTriangleCount((TriangleModelBase*)selectedRecycledFacetsModel)) + ' ' + this.mpResourceManager.GetString("VxScanExpandoFacetsTrianglesPlurial");
            }
            this.mpDeletedFacetsTrianglesLabel.ResumeLayout(true);
        }

        /// <summary>
        /// Shared by the numeric text boxes. Filtering of each typed character is left to
        /// Utilities.NumericOnly, which receives the key event args.
        /// </summary>
        internal void NumericalTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            Utilities.NumericOnly(e);
        }

        /// <summary>
        /// The combo's SelectedIndex is stored as the positioning feature type index unchanged, so
        /// the order of the combo items must match the index order the features parameters expect.
        /// </summary>
        internal void mpPositioningParametersFeaturesTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The updater guard: when this control is being updated, the change is ignored. Only
            // otherwise is the control flagged as edited and the value forwarded. Later handlers
            // repeat this guard for their own control.
            if (!ControlUpdateBase.GetUpdater(this.mpPositioningParametersFeaturesTypeComboBox).IsCurrentlyUpdating())
            {
                ControlUpdateBase.GetUpdater(this.mpPositioningParametersFeaturesTypeComboBox).SetCurrentlyEditing(true);
                this.mpVxScanForm.GetFeaturesParameters().SetPositioningFeatureTypeIndex(this.mpPositioningParametersFeaturesTypeComboBox.SelectedIndex);
            }
        }

        /// <summary>
        /// The pending positioning values are applied by the form, not here; this handler only
        /// forwards the click.
        /// </summary>
        internal void mpPositioningParametersApplyButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.ApplyPositioningParameters();
        }

        /// <summary>
        /// Discarding the pending positioning values is likewise left to the form.
        /// </summary>
        internal void mpPositioningParametersCancelButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.CancelPositioningParameters();
        }

        /// <summary>
        /// Only raises OptimizePositioningParameters; the optimization itself is done by whichever
        /// code subscribes.
        /// </summary>
        internal void mpOptimizePositioningButton_Click(object sender, EventArgs e)
        {
            this.raise_OptimizePositioningParameters();
        }

        /// <summary>
        /// Collapses the nodes of the current scan in the tree view before raising
        /// ShowAiconFormRequested, so the tree is collapsed by the time subscribers react.
        /// </summary>
        internal void mpPositioningAiconButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.GetVxScanTreeView().CollapseAllNodesInCurrentScan();
            this.raise_ShowAiconFormRequested();
        }

        internal void mpSurfaceUseAutomaticVolumeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!ControlUpdateBase.GetUpdater(this.mpSurfaceUseAutomaticVolumeCheckBox).IsCurrentlyUpdating())
            {
                bool isChecked = this.mpSurfaceUseAutomaticVolumeCheckBox.Checked;
                ControlUpdateBase.GetUpdater(this.mpSurfaceUseAutomaticVolumeCheckBox).SetCurrentlyEditing(true);
                // The box and the setting match: checking "use automatic volume" passes
                // true to SetUseAutomaticOctree, and unchecking it passes false.
                this.mpVxScanForm.GetSurfaceParameters().SetUseAutomaticOctree(isChecked);
            }
        }

        /// <summary>
        /// Maps the combo position to a resolution level: 0 is High, 1 is Medium, 2 is Low. Any
        /// other index, including -1 when nothing is selected, falls back to Medium, so the items
        /// must stay in High/Medium/Low order.
        /// </summary>
        internal void mpSurfaceResolutionLevelComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!ControlUpdateBase.GetUpdater(this.mpSurfaceResolutionLevelComboBox).IsCurrentlyUpdating())
            {
                ControlUpdateBase.GetUpdater(this.mpSurfaceResolutionLevelComboBox).SetCurrentlyEditing(true);
                switch (this.mpSurfaceResolutionLevelComboBox.SelectedIndex)
                {
                    case 0:
                        this.mpVxScanForm.GetSurfaceParameters().SetResolutionLevel(ConfigurationGui.UserParametersBase.ResolutionLevel.High);
                        break;
                    case 1:
                        this.mpVxScanForm.GetSurfaceParameters().SetResolutionLevel(ConfigurationGui.UserParametersBase.ResolutionLevel.Medium);
                        break;
                    case 2:
                        this.mpVxScanForm.GetSurfaceParameters().SetResolutionLevel(ConfigurationGui.UserParametersBase.ResolutionLevel.Low);
                        break;
                    default:
                        this.mpVxScanForm.GetSurfaceParameters().SetResolutionLevel(ConfigurationGui.UserParametersBase.ResolutionLevel.Medium);
                        break;
                }
            }
        }

        internal void mpSurfaceParametersApplyButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.ApplySurfaceReconstructionParameters();
        }

        internal void mpSurfaceParametersCancelButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.CancelSurfaceReconstructionParameters();
        }

        internal void mpSurfaceParametersRefineButton_Click(object sender, EventArgs e)
        {
            this.raise_OptimizeSurfaceRequested();
        }

        /// <summary>
        /// Centering the reconstruction volume is done by the surface parameters object; this
        /// handler only forwards the click.
        /// </summary>
        internal void mpSurfaceParametersCenterButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.GetSurfaceParameters().CenterVolume();
        }

        /// <summary>
        /// The checkbox state goes directly to SetUseAutomaticVolumePositioning: checked passes
        /// true and unchecked passes false.
        /// </summary>
        internal void mpUseAutomaticVolumePositioningCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!ControlUpdateBase.GetUpdater(this.mpUseAutomaticVolumePositioningCheckBox).IsCurrentlyUpdating())
            {
                ControlUpdateBase.GetUpdater(this.mpUseAutomaticVolumePositioningCheckBox).SetCurrentlyEditing(true);
                this.mpVxScanForm.GetSurfaceParameters().SetUseAutomaticVolumePositioning(this.mpUseAutomaticVolumePositioningCheckBox.Checked);
            }
        }

        /// <summary>
        /// Forwards the clipping-plane checkbox state to SetUseClippingPlanes under the usual
        /// updater guard.
        /// </summary>
        internal void mpSurfaceUseClippingPlaneCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!ControlUpdateBase.GetUpdater(this.mpSurfaceUseClippingPlaneCheckBox).IsCurrentlyUpdating())
            {
                ControlUpdateBase.GetUpdater(this.mpSurfaceUseClippingPlaneCheckBox).SetCurrentlyEditing(true);
                this.mpVxScanForm.GetSurfaceParameters().SetUseClippingPlanes(this.mpSurfaceUseClippingPlaneCheckBox.Checked);
            }
        }

        /// <summary>
        /// Forwards the checkbox state to SetDeletePointsOutsideClippingPlanes, so checked sends
        /// true.
        /// </summary>
        internal void mpSurfaceDeleteOutsideClippingPlaneCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!ControlUpdateBase.GetUpdater(this.mpSurfaceDeleteOutsideClippingPlaneCheckBox).IsCurrentlyUpdating())
            {
                ControlUpdateBase.GetUpdater(this.mpSurfaceDeleteOutsideClippingPlaneCheckBox).SetCurrentlyEditing(true);
                this.mpVxScanForm.GetSurfaceParameters().SetDeletePointsOutsideClippingPlanes(this.mpSurfaceDeleteOutsideClippingPlaneCheckBox.Checked);
            }
        }

        /// <summary>
        /// Fitting the volume is delegated to the surface parameters object.
        /// </summary>
        internal void mpSurfaceParametersFitVolumeButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.GetSurfaceParameters().FitVolume();
        }

        /// <summary>
        /// This button is handled through CheckedChanged, so it acts as a toggle: its Checked state
        /// switches volume moving on or off, rather than running a single action like the Fit and
        /// Center buttons.
        /// </summary>
        internal void mpSurfaceParametersMoveVolumeButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!ControlUpdateBase.GetUpdater(this.mpSurfaceParametersMoveVolumeButton).IsCurrentlyUpdating())
            {
                ControlUpdateBase.GetUpdater(this.mpSurfaceParametersMoveVolumeButton).SetCurrentlyEditing(true);
                this.mpVxScanForm.GetSurfaceParameters().SetMovingVolume(this.mpSurfaceParametersMoveVolumeButton.Checked);
            }
        }

        /// <summary>
        /// A toggle like the move-volume button; its Checked state switches interactive adjustment
        /// of the clipping planes on or off.
        /// </summary>
        internal void mpSurfaceParametersAdjustPlanesButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!ControlUpdateBase.GetUpdater(this.mpSurfaceParametersAdjustPlanesButton).IsCurrentlyUpdating())
            {
                ControlUpdateBase.GetUpdater(this.mpSurfaceParametersAdjustPlanesButton).SetCurrentlyEditing(true);
                this.mpVxScanForm.GetSurfaceParameters().SetMovingClippingPlanes(this.mpSurfaceParametersAdjustPlanesButton.Checked);
            }
        }

        /// <summary>
        /// Surface regeneration goes through the configuration form, not through the surface
        /// parameters object.
        /// </summary>
        internal void mpSurfaceParametersUpdateSurfaceButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.GetConfigurationGuiForm().UpdateSurface();
        }

        /// <summary>
        /// Forwards the checkbox state to SetPositioningFeaturesFilling under the updater guard.
        /// </summary>
        internal void mpFacetsFillPositioningFeaturesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!ControlUpdateBase.GetUpdater(this.mpFacetsFillPositioningFeaturesCheckBox).IsCurrentlyUpdating())
            {
                ControlUpdateBase.GetUpdater(this.mpFacetsFillPositioningFeaturesCheckBox).SetCurrentlyEditing(true);
                this.mpVxScanForm.GetFacetsParameters().SetPositioningFeaturesFilling(this.mpFacetsFillPositioningFeaturesCheckBox.Checked);
            }
        }

        /// <summary>
        /// The trackbar's integer position is divided by 10.0 before it is stored, e.g. a position
        /// of 25 becomes a spike filter level of 2.5.
        /// </summary>
        internal void mpFacetsSpikeFilterTrackBar_Scroll(object sender, EventArgs e)
        {
            if (!ControlUpdateBase.GetUpdater(this.mpFacetsSpikeFilterTrackBar).IsCurrentlyUpdating())
            {
                ControlUpdateBase.GetUpdater(this.mpFacetsSpikeFilterTrackBar).SetCurrentlyEditing(true);
                this.mpVxScanForm.GetFacetsParameters().SetSpikeFilterLevel(this.mpFacetsSpikeFilterTrackBar.Value / 10.0);
            }
        }

        /// <summary>
        /// Scales the position by 1/100, e.g. 35 becomes a decimation threshold of 0.35.
        /// </summary>
        internal void mpFacetsDecimateTriangleTrackBar_Scroll(object sender, EventArgs e)
        {
            if (!ControlUpdateBase.GetUpdater(this.mpFacetsDecimateTriangleTrackBar).IsCurrentlyUpdating())
            {
                ControlUpdateBase.GetUpdater(this.mpFacetsDecimateTriangleTrackBar).SetCurrentlyEditing(true);
                this.mpVxScanForm.GetFacetsParameters().SetDecimateTriangleThreshold(this.mpFacetsDecimateTriangleTrackBar.Value / 100.0);
            }
        }

        /// <summary>
        /// Same 1/100 scaling, e.g. 5 becomes an isolated-patch threshold of 0.05.
        /// </summary>
        internal void mpRemoveIsolatedPatchesTrackBar_Scroll(object sender, EventArgs e)
        {
            if (!ControlUpdateBase.GetUpdater(this.mpRemoveIsolatedPatchesTrackBar).IsCurrentlyUpdating())
            {
                ControlUpdateBase.GetUpdater(this.mpRemoveIsolatedPatchesTrackBar).SetCurrentlyEditing(true);
                this.mpVxScanForm.GetFacetsParameters().SetRemoveIsolatedPatchesThreshold(this.mpRemoveIsolatedPatchesTrackBar.Value / 100.0);
            }
        }

        /// <summary>
        /// Same 1/100 scaling for the border filtering threshold, e.g. 120 becomes 1.2.
        /// </summary>
        internal void mpBorderFilteringTrackBar_Scroll(object sender, EventArgs e)
        {
            if (!ControlUpdateBase.GetUpdater(this.mpBorderFilteringTrackBar).IsCurrentlyUpdating())
            {
                ControlUpdateBase.GetUpdater(this.mpBorderFilteringTrackBar).SetCurrentlyEditing(true);
                this.mpVxScanForm.GetFacetsParameters().SetBorderFilteringThreshold(this.mpBorderFilteringTrackBar.Value / 100.0);
            }
        }

        /// <summary>
        /// Same 1/100 scaling for the fill-holes threshold, e.g. 50 becomes 0.5.
        /// </summary>
        internal void mpFacetsFillHolesTrackBar_Scroll(object sender, EventArgs e)
        {
            if (!ControlUpdateBase.GetUpdater(this.mpFacetsFillHolesTrackBar).IsCurrentlyUpdating())
            {
                ControlUpdateBase.GetUpdater(this.mpFacetsFillHolesTrackBar).SetCurrentlyEditing(true);
                this.mpVxScanForm.GetFacetsParameters().SetFillHolesThreshold(this.mpFacetsFillHolesTrackBar.Value / 100.0);
            }
        }

        /// <summary>
        /// Applying the pending facets values is done by the form.
        /// </summary>
        internal void mpFacetsApplyButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.ApplyFacetsParameters();
        }

        /// <summary>
        /// Discarding the pending facets values is done by the form.
        /// </summary>
        internal void mpFacetsCancelButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.CancelFacetsParameters();
        }

        /// <summary>
        /// Unlike the other toggles, this handler has no updater guard. The new state is offered to
        /// ProtectFacetsRequested, and when the event returns false the button is flipped back, so
        /// its state only stays changed when the request is accepted.
        /// </summary>
        internal void mpProtectFacetsButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.raise_ProtectFacetsRequested(this.mpProtectFacetsButton.Checked))
            {
                this.mpProtectFacetsButton.Checked = !this.mpProtectFacetsButton.Checked;
            }
        }

        /// <summary>
        /// Forwards the checkbox state to SetEnableTexture under the updater guard.
        /// </summary>
        internal void mpTextureEnableTextureCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!ControlUpdateBase.GetUpdater(this.mpTextureEnableTextureCheckBox).IsCurrentlyUpdating())
            {
                ControlUpdateBase.GetUpdater(this.mpTextureEnableTextureCheckBox).SetCurrentlyEditing(true);
                this.mpVxScanForm.GetTextureParameters().SetEnableTexture(this.mpTextureEnableTextureCheckBox.Checked);
            }
        }

        /// <summary>
        /// Maps the position to an offset around zero: Value / 100 - 1. A position of 100 gives 0,
        /// 150 gives 0.5 and 0 gives -1.0.
        /// </summary>
        internal void mpTextureContrastTrackBar_Scroll(object sender, EventArgs e)
        {
            if (!ControlUpdateBase.GetUpdater(this.mpTextureContrastTrackBar).IsCurrentlyUpdating())
            {
                ControlUpdateBase.GetUpdater(this.mpTextureContrastTrackBar).SetCurrentlyEditing(true);
                this.mpVxScanForm.GetTextureParameters().SetTextureContrast(this.mpTextureContrastTrackBar.Value / 100.0 - 1.0);
            }
        }

        /// <summary>
        /// Same mapping as contrast, e.g. 60 gives a brightness of -0.4 and 200 gives 1.0.
        /// </summary>
        internal void mpTextureBrightnessTrackBar_Scroll(object sender, EventArgs e)
        {
            if (!ControlUpdateBase.GetUpdater(this.mpTextureBrightnessTrackBar).IsCurrentlyUpdating())
            {
                ControlUpdateBase.GetUpdater(this.mpTextureBrightnessTrackBar).SetCurrentlyEditing(true);
                this.mpVxScanForm.GetTextureParameters().SetTextureBrightness(this.mpTextureBrightnessTrackBar.Value / 100.0 - 1.0);
            }
        }

        /// <summary>
        /// Forwards the checkbox state to SetPaintPositioningFeatures under the updater guard.
        /// </summary>
        internal void mpPaintPositioningFeaturesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!ControlUpdateBase.GetUpdater(this.mpPaintPositioningFeaturesCheckBox).IsCurrentlyUpdating())
            {
                ControlUpdateBase.GetUpdater(this.mpPaintPositioningFeaturesCheckBox).SetCurrentlyEditing(true);
                this.mpVxScanForm.GetTextureParameters().SetPaintPositioningFeatures(this.mpPaintPositioningFeaturesCheckBox.Checked);
            }
        }

        /// <summary>
        /// The projection type is the raw SelectedIndex, so the item order defines the type, and -1
        /// is passed through when nothing is selected.
        /// </summary>
        internal void mpTextureProjectionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!ControlUpdateBase.GetUpdater(this.mpTextureProjectionComboBox).IsCurrentlyUpdating())
            {
                ControlUpdateBase.GetUpdater(this.mpTextureProjectionComboBox).SetCurrentlyEditing(true);
                this.mpVxScanForm.GetTextureParameters().SetTextureProjectionType(this.mpTextureProjectionComboBox.SelectedIndex);
            }
        }

        /// <summary>
        /// The texture size is also the raw SelectedIndex, so the combo items must stay in the
        /// order the texture parameters expect.
        /// </summary>
        internal void mpTextureSizeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!ControlUpdateBase.GetUpdater(this.mpTextureSizeComboBox).IsCurrentlyUpdating())
            {
                ControlUpdateBase.GetUpdater(this.mpTextureSizeComboBox).SetCurrentlyEditing(true);
                this.mpVxScanForm.GetTextureParameters().SetTextureProjectionSize(this.mpTextureSizeComboBox.SelectedIndex);
            }
        }

        /// <summary>
        /// A plain click handler with no Checked state: every click asks the texture parameters to
        /// start moving the projection primitive.
        /// </summary>
        internal void mpTextureProjectionParametersMoveProjectionButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.GetTextureParameters().SetMovingTextureProjectionPrimitive();
        }

        /// <summary>
        /// Resetting is done by fitting the projection again through FitTextureProjection.
        /// </summary>
        internal void mpTextureProjectionParametersResetProjectionButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.GetTextureParameters().FitTextureProjection();
        }

        /// <summary>
        /// Texture optimization runs through the configuration form.
        /// </summary>
        internal void mpTextureOptimizeTextureButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.GetConfigurationGuiForm().OptimizeTexture();
        }

        /// <summary>
        /// Each click flips texture viewing on the configuration form; this control keeps no state
        /// of its own for it.
        /// </summary>
        internal void mpTextureViewTextureButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.GetConfigurationGuiForm().ToggleViewTexture();
        }

        /// <summary>
        /// Only raises OpenTexture; loading is left to the event's subscriber.
        /// </summary>
        internal void mpTextureOpenTextureButton_Click(object sender, EventArgs e)
        {
            this.raise_OpenTexture();
        }

        /// <summary>
        /// Only raises SaveTexture for the subscriber to handle.
        /// </summary>
        internal void mpTextureSaveTextureButton_Click(object sender, EventArgs e)
        {
            this.raise_SaveTexture();
        }

        /// <summary>
        /// Raises OpenTextureSnapshot for the subscriber to handle.
        /// </summary>
        internal void mpTextureOpenSnapshotButton_Click(object sender, EventArgs e)
        {
            this.raise_OpenTextureSnapshot();
        }

        /// <summary>
        /// Raises SaveTextureSnapshot for the subscriber to handle.
        /// </summary>
        internal void mpTextureSaveSnapshotButton_Click(object sender, EventArgs e)
        {
            this.raise_SaveTextureSnapshot();
        }

        /// <summary>
        /// Applying the texture values is delegated to the form.
        /// </summary>
        internal void mpTextureApplyButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.ApplyTextureParameters();
        }

        /// <summary>
        /// Discarding the pending texture values is delegated to the form.
        /// </summary>
        internal void mpTextureCancelButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.CancelTextureParameters();
        }

        /// <summary>
        /// First restores the selected deleted facets, then switches the display back to the
        /// recycle bin, then updates the form. Because of this order, the final view is redrawn
        /// with the facets already restored.
        /// </summary>
        internal void mpButtonRestore_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.GetConfigurationGuiForm().RestoreSelectedDeletedFacets();
            this.mpVxScanForm.GetSelectionManager().SetDisplayType(DisplayType.RecycleBin);
            this.mpVxScanForm.Update();
        }

        /// <summary>
        /// Clears only the recycle bin selection; the facets themselves are not changed.
        /// </summary>
        internal void mpRecycleBinClearSelectionButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.GetFacetsSelection().ClearSelectedRecycledFacets();
        }

        /// <summary>
        /// Activation applies to whichever scan features are currently selected.
        /// </summary>
        internal void mpActivateFeaturesButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.GetFeaturesSelection().ActivateSelectedScanFeatures();
        }

        /// <summary>
        /// Switches the display to features before clearing the features selection, so the clear
        /// happens while that view is shown.
        /// </summary>
        internal void mpClearSelectionFeaturesButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.GetSelectionManager().SetDisplayType(DisplayType.Features);
            this.mpVxScanForm.GetFeaturesSelection().ClearFeaturesSelection();
        }

        /// <summary>
        /// Clears the entity (reference) selection.
        /// </summary>
        internal void mpClearSelectionReferencesButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.GetEntitiesSelection().ClearEntitiesSelection();
        }

        /// <summary>
        /// Deactivation applies to whichever scan features are currently selected.
        /// </summary>
        internal void mpDeactivateFeaturesButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.GetFeaturesSelection().DeactivateSelectedScanFeatures();
        }

        /// <summary>
        /// Deletion applies to whichever scan features are currently selected.
        /// </summary>
        internal void mpDeleteFeaturesButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.GetFeaturesSelection().DeleteSelectedScanFeatures();
        }

        /// <summary>
        /// Acts only when exactly one entity is selected; with zero or several selected, the click
        /// does nothing.
        /// </summary>
        internal void mpSetAsOriginButton_Click(object sender, EventArgs e)
        {
            if (this.mpVxScanForm.GetEntitiesSelection().GetSelectedEntitiesCount() == 1)
            {
                this.mpVxScanForm.GetEntitiesSelection().SetSelectedEntityAsOrigin();
            }
        }

        /// <summary>
        /// Deletes every selected entity through the entities selection.
        /// </summary>
        internal void mpDeleteReferenceButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.GetEntitiesSelection().DeleteSelectedEntities();
        }

        /// <summary>
        /// Opens the rename dialog modally. When the parent form exists and is visible, the dialog
        /// is placed 40 pixels right of and 70 pixels below the parent's top-left corner, e.g. a
        /// parent at (100, 200) puts the dialog at (140, 270). Otherwise the dialog is centered on
        /// screen. The scan form is refreshed only when the dialog returns OK.
        /// </summary>
        internal void mpRenameReferenceButton_Click(object sender, EventArgs e)
        {
            RenameEntityForm renameForm = new RenameEntityForm(this.mpVxScanForm.GetConfigurationGuiForm());
            Form parentForm = this.mpVxScanForm.GetConfigurationGuiForm().GetParentForm();
            if (parentForm != null && parentForm.Visible)
            {
                renameForm.StartPosition = FormStartPosition.Manual;
                Point parentLocation = parentForm.Location;
                renameForm.Location = new Point(parentLocation.X + 40, parentLocation.Y + 70);
            }
            else
            {
                renameForm.StartPosition = FormStartPosition.CenterScreen;
            }
            if (renameForm.ShowDialog() == DialogResult.OK)
            {
                this.mpVxScanForm.Update();
            }
        }

        /// <summary>
        /// Inverts the entity color map flag, then applies the map with the selected entity, then
        /// refreshes the form. The new flag is set before SetShowEntityColorMapWithSelectedEntity
        /// reads it.
        /// </summary>
        internal void mpShowEntityColorMapButton_Click(object sender, EventArgs e)
        {
            VxScanForm vxScanForm = this.mpVxScanForm;
            vxScanForm.SetShowEntityColorMap(!vxScanForm.GetShowEntityColorMap());
            this.mpVxScanForm.SetShowEntityColorMapWithSelectedEntity();
            this.mpVxScanForm.Update();
        }

        /// <summary>
        /// Forwards the critical flag to the model features parameters under the updater guard.
        /// </summary>
        internal void mpTrackingFeatureCriticalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!ControlUpdateBase.GetUpdater(this.mpTrackingFeatureCriticalCheckBox).IsCurrentlyUpdating())
            {
                ControlUpdateBase.GetUpdater(this.mpTrackingFeatureCriticalCheckBox).SetCurrentlyEditing(true);
                this.mpVxScanForm.GetModelFeaturesParameters().SetCritical(this.mpTrackingFeatureCriticalCheckBox.Checked);
            }
        }

        /// <summary>
        /// Applying the model feature values is delegated to the form.
        /// </summary>
        internal void mpTrackingFeatureApplyButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.ApplyModelFeatureParameters();
        }

        /// <summary>
        /// Discarding the model feature values is delegated to the form.
        /// </summary>
        internal void mpTrackingFeatureCancelButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.CancelModelFeatureParameters();
        }

        /// <summary>
        /// Reads the selected TrackingOriginOffsetItem. For the Reference type, the reference name
        /// is stored before the offset type, so the name is already set when the type changes.
        /// Other types leave the stored reference name unchanged.
        /// </summary>
        internal void mpOriginOffsetTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!ControlUpdateBase.GetUpdater(this.mpOriginOffsetTypeComboBox).IsCurrentlyUpdating())
            {
                ControlUpdateBase.GetUpdater(this.mpOriginOffsetTypeComboBox).SetCurrentlyEditing(true);
                TrackingOriginOffsetItem offsetItem = (TrackingOriginOffsetItem)this.mpOriginOffsetTypeComboBox.SelectedItem;
                OriginOffsetType.Type offsetType = offsetItem.Type;
                if (offsetType == OriginOffsetType.Type.Reference)
                {
                    this.mpVxScanForm.GetModelParameters().SetOriginReferenceName(offsetItem.ReferenceName);
                }
                this.mpVxScanForm.GetModelParameters().SetOriginOffsetType(offsetType);
            }
        }

        /// <summary>
        /// Applying the model values is delegated to the form.
        /// </summary>
        internal void mpModelParametersApplyButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.ApplyModelParameters();
        }

        /// <summary>
        /// Discarding the model values is delegated to the form.
        /// </summary>
        internal void mpModelParametersCancelButton_Click(object sender, EventArgs e)
        {
            this.mpVxScanForm.CancelModelParameters();
        }
    }
}
