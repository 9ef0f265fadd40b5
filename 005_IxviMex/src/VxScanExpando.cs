/*
 * Shows scan details and parameters as collapsible expandos in a TaskPane, and passes user actions
 * on to the owning form as events. The constructor builds the designer components, loads the
 * string and image resource tables, and appends two photogrammetry expandos to the pane.
 * AttachVxScanForm must be called next: it links the owning form and creates the update helper.
 * Before that call, Update does nothing and UpdateDetails has no form to read from. Update hands
 * refreshing to the helper unless the helper is already updating. UpdateDetails reads counts from
 * the scan core through raw pointers and writes them to the detail labels.
 */
namespace IxviMex
{
    using System;
    using System.ComponentModel;
    using System.Resources;
    using System.Windows.Forms;
    using XPExplorerBar;

    /*===============================================================================
      CLASS GROUP
		IxviMex
	
	      CLASS DOCUMENTATION
	
		Name:				VxScanExpando
	
		Description:
	
		Expando control for the scanning section. Only one expando is defined for
		the scanning section, explaining the use of the TaskPane in it.
	
		Ancestor:			UserControl
	
		Interfaces:			None
	
		Events:				OptimizePositioningParameters
							ShowAiconFormRequested
							PopMessageBoxOk
							OptimizeSurfaceRequested
							ProtectFacetsRequested
							OpenTexture
							SaveTexture
							OpenTextureSnapshot
							SaveTextureSnapshot
	===============================================================================*/

    public partial class VxScanExpando : UserControl
    {
        #region Fields
        /// <summary>
        /// Created by AttachVxScanForm and null until then; Update checks for null and returns
        /// without doing anything while the control is unattached.
        /// </summary>
        private VxScanExpandoUpdate mpControlUpdate;
        /// <summary>
        /// The owning form, set by AttachVxScanForm. UpdateDetails calls GetConfigurationGuiForm on
        /// it directly, so attaching has to come before any UpdateDetails call.
        /// </summary>
        private VxScanForm mpVxScanForm;
        /// <summary>
        /// Loaded in the constructor right after InitializeComponent from the executing assembly;
        /// expando titles are looked up in it by key.
        /// </summary>
        internal ResourceManager mpResourceManager;
        /// <summary>
        /// Loaded from the same assembly as the string table, and set before InitializeImageList
        /// runs in the constructor.
        /// </summary>
        internal ResourceManager mpImageManager;
        internal ImageList mpListViewImageList;
        /// <summary>
        /// Holds every expando of the scanning section; the constructor appends the photogrammetry
        /// expandos to its Expandos collection, and Update calls PerformLayout on it after each
        /// refresh.
        /// </summary>
        internal TaskPane mpTaskPane;
        internal Expando mpPositioningDetailsExpando;
        internal Label mpPositioningFeaturesDetailsLabel;
        internal Label mpCodedFeaturesDetailsLabel;
        internal Label mpObservedPositioningFeaturesDetailsLabel;
        internal Expando mpPositioningParametersExpando;
        internal Label mpPostioningParametersFeaturesTypeLabel;
        internal ComboBox mpPositioningParametersFeaturesTypeComboBox;
        internal Button mpPositioningParametersApplyButton;
        internal Button mpPositioningParametersCancelButton;
        internal Button mpOptimizePositioningButton;
        internal Button mpPositioningAiconButton;
        internal Expando mpFeatureDetailsExpando;
        internal Label mpFeatureDetailsTypeLabel;
        internal Label mpFeatureTypeLabel;
        internal Label mpFeaturePositionLabel;
        internal Label mpFeatureNormalLabel;
        internal Label mpFeatureDetailsCenterLabel;
        internal Label mpFeatureDetailsNormalLabel;
        internal Label mpFeatureDetailsStatusLabel;
        internal Label mpFeatureStatusLabel;
        internal Label mpFeatureDetailsCodeLabel;
        internal Label mpFeatureCodeLabel;
        internal Expando mpEntitiesDetailsExpando;
        internal Label mpEntitiesDetailsLabel;
        internal Expando mpReferenceListExpando;
        /// <summary>
        /// These controls are internal rather than private, so other types in the IxviMex assembly,
        /// such as the update helper built in AttachVxScanForm, can reach them.
        /// </summary>
        internal XPListView mpReferenceListView;
        internal Button mpSetAsOriginButton;
        internal Button mpDeleteReferenceButton;
        internal Button mpRenameReferenceButton;
        internal Button mpClearSelectionReferencesButton;
        internal Expando mpPointsDetailsExpando;
        internal Label mpPointsDetailsPrimaryCurvesLabel;
        internal Label mpPointsDetailsPrimaryPointsLabel;
        internal Expando mpSurfaceDetailsExpando;
        internal Label mpSurfaceDetailsPrimaryResolutionLabel;
        internal Label mpSurfaceDetailsEstimatedFacetCountLabel;
        internal Label mpSurfaceDetailsPrimaryVolumeSizeLabel;
        internal Expando mpSurfaceParametersExpando;
        internal CheckBox mpSurfaceUseAutomaticVolumeCheckBox;
        internal GroupBox mpSurfaceAutomaticVolumeGroupBox;
        internal Label mpSurfaceResolutionLabel;
        internal TextBox mpSurfaceResolutionTextBox;
        internal Label mpSurfaceVolumeResolutionRightLabel;
        internal Button mpSurfaceParametersApplyButton;
        internal GroupBox mpSurfaceManualVolumeGroupBox;
        internal Label mpSurfaceResolutionLevelLabel;
        internal Label mpSurfaceVolumeSizeLeftLabel;
        internal Label mpSurfaceVolumeSizeRightLabel;
        internal TextBox mpSurfaceVolumeSizeTextBox;
        internal ComboBox mpSurfaceResolutionLevelComboBox;
        internal Label mpSurfacePositionLabel;
        internal Label mpSurfaceXLabel;
        internal Label mpSurfaceYLabel;
        internal Label mpSurfaceZLabel;
        internal TextBox mpSurfacePositionXTextBox;
        internal TextBox mpSurfacePositionYTextBox;
        internal TextBox mpSurfacePositionZTextBox;
        internal Label mpSurfacePositionUnitsLabel;
        internal Label mpSurfaceAngleLabel;
        internal TextBox mpSurfaceAngleXTextBox;
        internal TextBox mpSurfaceAngleYTextBox;
        internal TextBox mpSurfaceAngleZTextBox;
        internal Label mpSurfaceAngleUnitsLabel;
        internal PictureBox mpSurfaceParametersSurfaceNotAvailablePictureBox;
        internal Label mpSurfaceParametersSurfaceNotAvailableLabel;
        internal Button mpSurfaceParametersUpdateSurfaceButton;
        internal CheckBox mpUseAutomaticVolumePositioningCheckBox;
        internal CheckBox mpSurfaceUseClippingPlaneCheckBox;
        internal CheckBox mpSurfaceDeleteOutsideClippingPlaneCheckBox;
        internal CheckBox mpSurfaceParametersMoveVolumeButton;
        internal CheckBox mpSurfaceParametersAdjustPlanesButton;
        internal Button mpSurfaceParametersCancelButton;
        internal Button mpSurfaceParametersRefineButton;
        internal Button mpSurfaceParametersCenterButton;
        internal Button mpSurfaceParametersFitVolumeButton;
        internal Expando mpFacetsDetailsExpando;
        internal Label mpFacetsDetailsTrianglesLabel;
        internal Label mpFacetsDetailsVerticesLabel;
        internal Label mpBoundariesCountLabel;
        internal Expando mpTextureDetailsExpando;
        internal Label mpTextureDetailsResolutionLabel;
        internal Label mpTextureDetailsMaximumSizeLabel;
        internal Label mpTextureDetailsCurrentSizeLabel;
        internal Expando mpFacetsParametersExpando;
        internal CheckBox mpFacetsFillPositioningFeaturesCheckBox;
        internal Label mpFacetsSpikeFilterLabel;
        internal TrackBar mpFacetsSpikeFilterTrackBar;
        internal Label mpFacetsOffLabel;
        internal Label mpFacetsMaxLabel;
        internal Label mpFacetsDecimateTriangleLabel;
        internal Label mpFacetsDecimateTriangleOffLabel;
        internal Label mpFacetsDecimateTriangleMaxLabel;
        internal TrackBar mpFacetsDecimateTriangleTrackBar;
        internal TrackBar mpRemoveIsolatedPatchesTrackBar;
        internal Label mpSmallerLabel;
        internal Label mpLargerLabel;
        internal Label mpIsolatedPatchesSizeLabel;
        internal Label mpBorderFilteringLabel;
        internal Label mpBorderFilteringOffLabel;
        internal TrackBar mpBorderFilteringTrackBar;
        internal Label mpBorderFilteringMaxLabel;
        internal Label mpFacetsFillHolesLabel;
        internal Label mpFacetsFillHolesSmallerLabel;
        internal TrackBar mpFacetsFillHolesTrackBar;
        internal Label mpFacetsFillHolesLargerLabel;
        internal CheckBox mpProtectFacetsButton;
        internal Button mpFacetsApplyButton;
        internal Button mpFacetsCancelButton;
        internal Expando mpTextureParametersExpando;
        internal CheckBox mpTextureEnableTextureCheckBox;
        internal Label mpTextureResolutionLabel;
        internal TextBox mpTextureResolutionValueTextBox;
        internal Label mpTextureResolutionDpiLabel;
        internal Label mpTextureDefaultColorLabel;
        internal TextBox mpTextureDefaultColorRedTextBox;
        internal TextBox mpTextureDefaultColorBlueTextBox;
        internal TextBox mpTextureDefaultColorGreenTextBox;
        internal Label mpTextureDefaultColorRgbLabel;
        internal Label mpTextureContrastLabel;
        internal Label mpTextureContrastMinLabel;
        internal Label mpTextureContrastMaxLabel;
        internal TrackBar mpTextureContrastTrackBar;
        internal TextBox mpTextureContrastTextBox;
        internal Label mpTextureBrightnessLabel;
        internal Label mpTextureBrightnessMinLabel;
        internal Label mpTextureBrightnessMaxLabel;
        internal TrackBar mpTextureBrightnessTrackBar;
        internal TextBox mpTextureBrightnessTextBox;
        internal CheckBox mpPaintPositioningFeaturesCheckBox;
        internal Label mpTextureProjectionLabel;
        internal ComboBox mpTextureProjectionComboBox;
        internal GroupBox mpTextureProjectionParametersGroupBox;
        internal Label mpTextureSizeLabel;
        internal ComboBox mpTextureSizeComboBox;
        internal Label mpTextureProjectionParametersLengthXLabel;
        internal TextBox mpTextureProjectionParametersLengthXTextBox;
        internal Label mpTextureProjectionParametersLengthXUnitLabel;
        internal Label mpTextureProjectionParametersLengthYLabel;
        internal TextBox mpTextureProjectionParametersLengthYTextBox;
        internal Label mpTextureProjectionParametersLengthYUnitLabel;
        internal Label mpTextureProjectionParametersLengthZLabel;
        internal TextBox mpTextureProjectionParametersLengthZTextBox;
        internal Label mpTextureProjectionParametersLengthZUnitLabel;
        internal Label mpTextureProjectionParametersXLabel;
        internal Label mpTextureProjectionParametersYLabel;
        internal Label mpTextureProjectionParametersZLabel;
        internal Label mpTextureProjectionParametersPositionLabel;
        internal TextBox mpTextureProjectionParametersPositionXTextBox;
        internal TextBox mpTextureProjectionParametersPositionYTextBox;
        internal TextBox mpTextureProjectionParametersPositionZTextBox;
        internal Label mpTextureProjectionParametersPositionUnitLabel;
        internal Label mpTextureProjectionParametersAngleLabel;
        internal TextBox mpTextureProjectionParametersAngleXTextBox;
        internal TextBox mpTextureProjectionParametersAngleYTextBox;
        internal TextBox mpTextureProjectionParametersAngleZTextBox;
        internal CheckBox mpTextureProjectionParametersMoveProjectionButton;
        internal Button mpTextureProjectionParametersResetProjectionButton;
        internal Button mpTextureOptimizeTextureButton;
        internal CheckBox mpTextureViewTextureButton;
        internal Button mpTextureSaveTextureButton;
        internal Button mpTextureOpenTextureButton;
        internal Button mpTextureSaveSnapshotButton;
        internal Button mpTextureOpenSnapshotButton;
        internal Button mpTextureApplyButton;
        internal Button mpTextureCancelButton;
        internal Expando mpRecycleBinDetailExpando;
        internal Label mpRecycleBinDeletedDetailsLabel;
        internal Expando mpDeletedFacetsExpando;
        internal XPListView mpDeletedFacetsListView;
        internal Button mpButtonRestore;
        internal Button mpRecycleBinClearSelectionButton;
        internal Expando mpDeletedFacetsDetailsExpando;
        internal Label mpDeletedFacetsTrianglesLabel;
        internal Expando mpEntityDetailsExpando;
        internal CheckBox mpShowEntityColorMapButton;
        internal GroupBox mpColorMapGroupBox;
        internal ProcessGui.ColorMapControl mpEntityColorMapControl;
        internal Expando mpPositioningListExpando;
        internal XPListView mpPositioningListView;
        internal Button mpDeactivateFeaturesButton;
        internal Button mpActivateFeaturesButton;
        internal Button mpDeleteFeaturesButton;
        internal Button mpClearSelectionFeaturesButton;
        internal Expando mpBoundaryDetailExpando;
        internal Label mpBoundaryPointCountLabel;
        internal Expando mpTrackingModelsDetailExpando;
        internal Label mpTrackingModelsCountLabel;
        internal Expando mpTrackingModelDetailExpando;
        internal Label mpTrackingModelTargetCountLabel;
        internal Expando mpTrackingModelParametersExpando;
        internal Label mpModelMinimumTargetToDetectLabel;
        internal TextBox mpModelMinimumTargetToDetectTextBox;
        internal GroupBox mpModelOffsetGroupBox;
        internal ComboBox mpOriginOffsetTypeComboBox;
        internal Label mpModelOffsetXLabel;
        internal Label mpModelOffsetYLabel;
        internal Label mpModelOffsetZLabel;
        internal Label mpModelOffsetPositionLabel;
        internal TextBox mpModelOffsetPositionXTextBox;
        internal TextBox mpModelOffsetPositionYTextBox;
        internal TextBox mpModelOffsetPositionZTextBox;
        internal Label mpModelOffsetPositionUnitLabel;
        internal Label mpModelOffsetAngleLabel;
        internal TextBox mpModelOffsetAngleXTextBox;
        internal TextBox mpModelOffsetAngleYTextBox;
        internal TextBox mpModelOffsetAngleZTextBox;
        internal Label mpModelOffsetAngleUnitLabel;
        internal Button mpModelParametersApplyButton;
        internal Button mpModelParametersCancelButton;
        internal Expando mpTrackingTargetExpando;
        internal Label mpTrackingTargetDetailTypeLabel;
        internal Label mpTrackingTargetTypeLabel;
        internal Label mpTrackingTargetDetailStateLabel;
        internal Label mpTrackingTargetStateLabel;
        internal Label mpTrackingTargetCenterLabel;
        internal Label mpTrackingTargetNormalLabel;
        internal Label mpTrackingTargetDetailCenterLabel;
        internal Label mpTrackingTargetDetailNormalLabel;
        internal Expando mpTrackingModelFeaturesParametersExpando;
        internal CheckBox mpTrackingFeatureCriticalCheckBox;
        internal Button mpTrackingFeatureApplyButton;
        internal Button mpTrackingFeatureCancelButton;
        internal Expando mpTrackingSequencesExpando;
        internal Label mpTrackingSequencesCountLabel;
        internal Expando mpTrackingParametersExpando;
        internal Expando mpTrackingSequenceExpando;
        internal Label mpTrackingSequenceModelCountLabel;
        internal Label mpTrackingSequenceSelectedTimeLabel;
        internal Label mpSequenceDetailsDetectedFeatureCountLabel;
        internal Label mpSequenceDetailsSamplingRateLabel;
        internal Label mpSequenceDetailsTriggerLabel;
        internal Label mpSequenceDetailsPolarityLabel;
        internal Label mpSequenceDetailsFilteringLabel;
        internal Label mpSequenceDetailsOversamplingLabel;
        /// <summary>
        /// Given a new Expando in the constructor after InitializeComponent has run, so it is
        /// titled and added to the pane in code.
        /// </summary>
        internal Expando mpPhotogrammetryDetailsExpando;
        internal Expando mpPhotogrammetryParametersExpando;
        /// <summary>
        /// Designer component container; Dispose releases it only on the disposing path.
        /// </summary>
        private IContainer components;
        #endregion

        #region Events
        /// <summary>
        /// Every event below is raised through a matching raise_ method that first checks for a
        /// subscriber, so firing with no subscriber is a no-op.
        /// </summary>
        public event OptimizePositioningParametersDelegate OptimizePositioningParameters;
        public event ShowAiconFormRequestedDelegate ShowAiconFormRequested;
        /// <summary>
        /// Carries a title and a message string supplied by the caller of raise_PopMessageBoxOk.
        /// </summary>
        public event PopMessageBoxOkDelegate PopMessageBoxOk;
        public event OptimizeSurfaceRequestedDelegate OptimizeSurfaceRequested;
        /// <summary>
        /// The only event whose delegate returns a value; raise_ProtectFacetsRequested passes that
        /// bool result back to its caller.
        /// </summary>
        public event ProtectFacetsRequestedDelegate ProtectFacetsRequested;
        public event OpenTextureDelegate OpenTexture;
        public event SaveTextureDelegate SaveTexture;
        public event OpenTextureSnapshotDelegate OpenTextureSnapshot;
        public event SaveTextureSnapshotDelegate SaveTextureSnapshot;
        #endregion

        #region Protected / Private methods (Event dispatching)
        /// <summary>
        /// Invokes the subscribers only when the event field is not null; with no subscribers
        /// nothing happens and no exception is thrown.
        /// </summary>
        protected void raise_OptimizePositioningParameters()
        {
            if (OptimizePositioningParameters != null)
            {
                OptimizePositioningParameters();
            }
        }

        /// <summary>
        /// Same null-guarded pattern: the form that shows the requested window must subscribe, or
        /// the request is silently dropped.
        /// </summary>
        protected void raise_ShowAiconFormRequested()
        {
            if (ShowAiconFormRequested != null)
            {
                ShowAiconFormRequested();
            }
        }

        /// <summary>
        /// Forwards title and message unchanged; if nothing is subscribed, the message is never
        /// shown anywhere.
        /// </summary>
        protected void raise_PopMessageBoxOk(String strTitle, String strMessage)
        {
            if (PopMessageBoxOk != null)
            {
                PopMessageBoxOk(strTitle, strMessage);
            }
        }

        /// <summary>
        /// Null-guarded like the other raise methods; it has no result, so the caller cannot tell
        /// whether anyone handled the request.
        /// </summary>
        protected void raise_OptimizeSurfaceRequested()
        {
            if (OptimizeSurfaceRequested != null)
            {
                OptimizeSurfaceRequested();
            }
        }

        /// <summary>
        /// Returns the subscriber's answer. With several subscribers, a multicast delegate yields
        /// the result of the last one invoked. With none, the method returns false, so callers
        /// treat a missing handler as a refusal.
        /// </summary>
        protected bool raise_ProtectFacetsRequested(bool bReset)
        {
            if (ProtectFacetsRequested != null)
            {
                return ProtectFacetsRequested(bReset);
            }
            return false;
        }

        /// <summary>
        /// Null-guarded dispatch; opening the texture is left entirely to the subscriber.
        /// </summary>
        protected void raise_OpenTexture()
        {
            if (OpenTexture != null)
            {
                OpenTexture();
            }
        }

        /// <summary>
        /// Null-guarded dispatch of the save-texture request.
        /// </summary>
        protected void raise_SaveTexture()
        {
            if (SaveTexture != null)
            {
                SaveTexture();
            }
        }

        /// <summary>
        /// Null-guarded dispatch of the open-snapshot request.
        /// </summary>
        protected void raise_OpenTextureSnapshot()
        {
            if (OpenTextureSnapshot != null)
            {
                OpenTextureSnapshot();
            }
        }

        /// <summary>
        /// Null-guarded dispatch of the save-snapshot request.
        /// </summary>
        protected void raise_SaveTextureSnapshot()
        {
            if (SaveTextureSnapshot != null)
            {
                SaveTextureSnapshot();
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Builds the control in a fixed order. The designer components come first, because
        /// mpTaskPane must exist before expandos are added. The resource managers come next,
        /// because the titles are read from the string table.
        /// </summary>
        public VxScanExpando()
        {
            // Fields start as null so that an unattached control is recognisable: Update tests
            // mpControlUpdate against null.
            mpControlUpdate = null;
            mpVxScanForm = null;
            mpResourceManager = null;
            mpImageManager = null;

            // Required for Windows Form Designer support
            bool bSuccess = false;
            // bSuccess becomes true only after the last step, so any exception thrown inside this
            // block leaves it false for the finally clause.
            try
            {
                // Creates the designer-built controls, including mpTaskPane, which the steps below
                // rely on.
                this.InitializeComponent();

                // Loads the resource manager
                mpResourceManager = new ResourceManager("IxviMex.StringTable", System.Reflection.Assembly.GetExecutingAssembly());
                // Opens the image table from the same assembly as the string table.
                mpImageManager = new ResourceManager("IxviMex.ImageTable", System.Reflection.Assembly.GetExecutingAssembly());

                // Initializes
                InitializeImageList();

                //----------------------
                // Photogrammetry detail
                //----------------------
                mpPhotogrammetryDetailsExpando = new Expando();
                // Title looked up by key in the string table; ResourceManager.GetString returns
                // null when the key is absent, which leaves the header without text.
                mpPhotogrammetryDetailsExpando.Text = mpResourceManager.GetString("VxScanExpandoPhotogrammetryDetails");
                // Expanding and collapsing this expando are animated.
                mpPhotogrammetryDetailsExpando.Animate = true;
                // Appended after any expandos already in the pane, so it appears below them.
                mpTaskPane.Expandos.Add(mpPhotogrammetryDetailsExpando);

                //---------------------------
                // Photogrammetry parameters
                //---------------------------
                // Expando
                mpPhotogrammetryParametersExpando = new Expando();
                // Same lookup pattern as the details expando, with its own key.
                mpPhotogrammetryParametersExpando.Text = mpResourceManager.GetString("VxScanExpandoPhotogrammetryParameters");
                mpPhotogrammetryParametersExpando.Animate = true;
                // Added after the details expando, so the parameters expando is listed directly
                // below it.
                mpTaskPane.Expandos.Add(mpPhotogrammetryParametersExpando);

                // Reached only if every step above completed without throwing.
                bSuccess = true;
            }
            finally
            {
                // On a failed construction, the partly built control is disposed through the base
                // class before the exception continues to the caller.
                if (!bSuccess)
                {
                    base.Dispose(true);
                }
            }
        }

        // Releases resources
        protected override void Dispose(bool bDisposing)
        {
            // Managed components are released only when called with true, meaning from Dispose()
            // rather than a finalizer.
            if (bDisposing)
            {
                // Copied into a local before the null test, and disposed only if the designer
                // actually created a container.
                IContainer components = this.components;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Always called, whatever the flag, so the UserControl releases its own handle and
            // children.
            base.Dispose(bDisposing);
        }

        // Attaches to VxScanForm
        public void AttachVxScanForm(VxScanForm ppVxScanForm)
        {
            // Calling this again replaces both the form and the helper, binding the control to the
            // new form; the previous helper is simply dropped.
            mpVxScanForm = ppVxScanForm;
            // The helper receives both the form and this control, giving it what it needs to
            // refresh the expando fields.
            mpControlUpdate = new VxScanExpandoUpdate(ppVxScanForm, this);
        }

        // Updates the expando (does nothing before AttachVxScanForm has been called)
        // Note: Should not be called during an update since the update might be occuring
        //       due to a value changed event of some control of the ExpandoForm.
        public void Update()
        {
            // While the control is unattached, Update returns silently.
            if (mpControlUpdate != null)
            {
                // Guards against re-entry: if a refresh is already in progress, for example
                // because changing a control fired an event that led back here, this call is
                // skipped.
                if (!mpControlUpdate.IsCurrentlyUpdating())
                {
                    // The actual refresh is delegated to the helper; the layout pass below runs
                    // only after it returns.
                    mpControlUpdate.Update();
                    // Need to performlayout so XPlistView update itself until
                    // When hidden (not visible) they appear as multicolumn with no details
                    this.mpTaskPane.PerformLayout();
                }
            }
        }

        /// <summary>
        /// Marked unsafe because GetScan's result is cast to a Scan pointer and read through -&gt;.
        /// Requires AttachVxScanForm to have been called, since mpVxScanForm is dereferenced at
        /// once.
        /// </summary>
        public unsafe void UpdateDetails()
        {
            // Retrieves the configuration form visible in the VxScanForm
            ConfigurationGui.ConfigurationGuiForm gDisplayedConfiguration = mpVxScanForm.GetConfigurationGuiForm();

            // Obtains data from the core
            int iSectionCurveCount, iObservedFeatureCount, iPrimaryPointCount, iSlavePositioningFeatureCount, iFiducialCount, iEstimatedFacetCount;

            // Every count defaults to zero, so when there is no configuration, no scan or no
            // current section, the labels are reset to 0 rather than left with old values.
            iPrimaryPointCount = 0;
            iSlavePositioningFeatureCount = 0;
            iSectionCurveCount = 0;
            iFiducialCount = 0;
            iObservedFeatureCount = 0;
            iEstimatedFacetCount = 0;
            // Both checks are needed: a displayed configuration may exist without a scan, and
            // either missing sends all counts as zero.
            if ((gDisplayedConfiguration != null) && (gDisplayedConfiguration.GetScan() != null))
            {
                // The observed count comes from the scan's core and is set even when there is no
                // current section; in that case it is the only non-zero count.
                iObservedFeatureCount = ((Scan*)gDisplayedConfiguration.GetScan())->core.MasterCount;

                // Only the current section is read; counts from other sections of the scan are not
                // summed here.
                ScanSection* pkSection = ((Scan*)gDisplayedConfiguration.GetScan())->Current;
                // A scan with no current section still reports its observed feature count, but the
                // section-based counts stay at zero.
                if (pkSection != null)
                {
                    // Segment count of the current section, shown as the number of primary curves.
                    iSectionCurveCount = pkSection->core.SegmentCount;
                    // Point count of the current section, shown as primary points.
                    iPrimaryPointCount = pkSection->core.SectionPointCount;
                    // Slave count of the section, shown as positioning features.
                    iSlavePositioningFeatureCount = pkSection->core.SlaveCount;
                    // Target count of the section, shown as coded features.
                    iFiducialCount = pkSection->core.TargetCount;
                    // The estimate is a quarter of the section's volume facet count, truncated
                    // toward zero; for example 1,000 volume facets give 250 and 3
                    // give 0.
                    iEstimatedFacetCount = (int)(pkSection->stats.VolumeFacetCount * 0.25);
                }
            }
            // All six label updates run on every call, including the all-zero case, so each label
            // always reflects the latest read.
            UpdatePointsDetailsPrimaryCurvesLabel(iSectionCurveCount);
            UpdatePointsDetailsPrimaryPointsLabel(iPrimaryPointCount);
            UpdatePositioningFeaturesDetailsLabel(iSlavePositioningFeatureCount);
            UpdateCodedFeaturesDetailsLabel(iFiducialCount);
            UpdateObservedPositioningFeaturesDetailsLabel(iObservedFeatureCount);
            // Receives the truncated quarter-of-volume estimate computed above, or zero when no
            // section is current.
            UpdateEstimatedFacetCountLabel(iEstimatedFacetCount);
        }
        #endregion
    }
}
