using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace IxviMex
{
	public partial class VxScanExpando : System.Windows.Forms.UserControl
	{
		#region Private Member Functions
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VxScanExpando));
			this.mpTaskPane = new XPExplorerBar.TaskPane();
			this.mpPositioningDetailsExpando = new XPExplorerBar.Expando();
			this.mpPositioningFeaturesDetailsLabel = new System.Windows.Forms.Label();
			this.mpObservedPositioningFeaturesDetailsLabel = new System.Windows.Forms.Label();
			this.mpCodedFeaturesDetailsLabel = new System.Windows.Forms.Label();
			this.mpPositioningParametersExpando = new XPExplorerBar.Expando();
			this.mpPositioningParametersApplyButton = new System.Windows.Forms.Button();
			this.mpPositioningParametersCancelButton = new System.Windows.Forms.Button();
			this.mpOptimizePositioningButton = new System.Windows.Forms.Button();
			this.mpPostioningParametersFeaturesTypeLabel = new System.Windows.Forms.Label();
			this.mpPositioningParametersFeaturesTypeComboBox = new System.Windows.Forms.ComboBox();
			this.mpPositioningAiconButton = new System.Windows.Forms.Button();
			this.mpPositioningListExpando = new XPExplorerBar.Expando();
			this.mpPositioningListView = new XPExplorerBar.XPListView();
			this.mpListViewImageList = new System.Windows.Forms.ImageList(this.components);
			this.mpDeactivateFeaturesButton = new System.Windows.Forms.Button();
			this.mpActivateFeaturesButton = new System.Windows.Forms.Button();
			this.mpDeleteFeaturesButton = new System.Windows.Forms.Button();
			this.mpClearSelectionFeaturesButton = new System.Windows.Forms.Button();
			this.mpEntitiesDetailsExpando = new XPExplorerBar.Expando();
			this.mpEntitiesDetailsLabel = new System.Windows.Forms.Label();
			this.mpReferenceListExpando = new XPExplorerBar.Expando();
			this.mpReferenceListView = new XPExplorerBar.XPListView();
			this.mpSetAsOriginButton = new System.Windows.Forms.Button();
			this.mpDeleteReferenceButton = new System.Windows.Forms.Button();
			this.mpRenameReferenceButton = new System.Windows.Forms.Button();
			this.mpClearSelectionReferencesButton = new System.Windows.Forms.Button();
			this.mpPointsDetailsExpando = new XPExplorerBar.Expando();
			this.mpPointsDetailsPrimaryCurvesLabel = new System.Windows.Forms.Label();
			this.mpPointsDetailsPrimaryPointsLabel = new System.Windows.Forms.Label();
			this.mpSurfaceDetailsExpando = new XPExplorerBar.Expando();
			this.mpSurfaceDetailsPrimaryResolutionLabel = new System.Windows.Forms.Label();
			this.mpSurfaceDetailsPrimaryVolumeSizeLabel = new System.Windows.Forms.Label();
			this.mpSurfaceDetailsEstimatedFacetCountLabel = new System.Windows.Forms.Label();
			this.mpSurfaceParametersExpando = new XPExplorerBar.Expando();
			this.mpSurfaceParametersApplyButton = new System.Windows.Forms.Button();
			this.mpSurfaceParametersCancelButton = new System.Windows.Forms.Button();
			this.mpSurfaceParametersRefineButton = new System.Windows.Forms.Button();
			this.mpSurfaceParametersCenterButton = new System.Windows.Forms.Button();
			this.mpSurfaceParametersFitVolumeButton = new System.Windows.Forms.Button();
			this.mpSurfaceUseClippingPlaneCheckBox = new System.Windows.Forms.CheckBox();
			this.mpSurfaceDeleteOutsideClippingPlaneCheckBox = new System.Windows.Forms.CheckBox();
			this.mpSurfaceParametersMoveVolumeButton = new System.Windows.Forms.CheckBox();
			this.mpSurfaceParametersAdjustPlanesButton = new System.Windows.Forms.CheckBox();
			this.mpUseAutomaticVolumePositioningCheckBox = new System.Windows.Forms.CheckBox();
			this.mpSurfaceUseAutomaticVolumeCheckBox = new System.Windows.Forms.CheckBox();
			this.mpSurfaceAutomaticVolumeGroupBox = new System.Windows.Forms.GroupBox();
			this.mpSurfaceVolumeResolutionRightLabel = new System.Windows.Forms.Label();
			this.mpSurfaceResolutionTextBox = new System.Windows.Forms.TextBox();
			this.mpSurfaceResolutionLabel = new System.Windows.Forms.Label();
			this.mpSurfaceManualVolumeGroupBox = new System.Windows.Forms.GroupBox();
			this.mpSurfaceVolumeSizeLeftLabel = new System.Windows.Forms.Label();
			this.mpSurfaceVolumeSizeTextBox = new System.Windows.Forms.TextBox();
			this.mpSurfaceResolutionLevelLabel = new System.Windows.Forms.Label();
			this.mpSurfaceResolutionLevelComboBox = new System.Windows.Forms.ComboBox();
			this.mpSurfaceVolumeSizeRightLabel = new System.Windows.Forms.Label();
			this.mpSurfacePositionLabel = new System.Windows.Forms.Label();
			this.mpSurfaceAngleUnitsLabel = new System.Windows.Forms.Label();
			this.mpSurfaceXLabel = new System.Windows.Forms.Label();
			this.mpSurfacePositionUnitsLabel = new System.Windows.Forms.Label();
			this.mpSurfaceYLabel = new System.Windows.Forms.Label();
			this.mpSurfaceAngleXTextBox = new System.Windows.Forms.TextBox();
			this.mpSurfaceZLabel = new System.Windows.Forms.Label();
			this.mpSurfaceAngleZTextBox = new System.Windows.Forms.TextBox();
			this.mpSurfacePositionXTextBox = new System.Windows.Forms.TextBox();
			this.mpSurfaceAngleYTextBox = new System.Windows.Forms.TextBox();
			this.mpSurfacePositionYTextBox = new System.Windows.Forms.TextBox();
			this.mpSurfaceAngleLabel = new System.Windows.Forms.Label();
			this.mpSurfacePositionZTextBox = new System.Windows.Forms.TextBox();
			this.mpSurfaceParametersSurfaceNotAvailablePictureBox = new System.Windows.Forms.PictureBox();
			this.mpSurfaceParametersSurfaceNotAvailableLabel = new System.Windows.Forms.Label();
			this.mpSurfaceParametersUpdateSurfaceButton = new System.Windows.Forms.Button();
			this.mpFacetsDetailsExpando = new XPExplorerBar.Expando();
			this.mpFacetsDetailsTrianglesLabel = new System.Windows.Forms.Label();
			this.mpFacetsDetailsVerticesLabel = new System.Windows.Forms.Label();
			this.mpBoundariesCountLabel = new System.Windows.Forms.Label();
			this.mpTextureDetailsExpando = new XPExplorerBar.Expando();
			this.mpTextureDetailsMaximumSizeLabel = new System.Windows.Forms.Label();
			this.mpTextureDetailsCurrentSizeLabel = new System.Windows.Forms.Label();
			this.mpTextureDetailsResolutionLabel = new System.Windows.Forms.Label();
			this.mpRecycleBinDetailExpando = new XPExplorerBar.Expando();
			this.mpRecycleBinDeletedDetailsLabel = new System.Windows.Forms.Label();
			this.mpDeletedFacetsExpando = new XPExplorerBar.Expando();
			this.mpDeletedFacetsListView = new XPExplorerBar.XPListView();
			this.mpButtonRestore = new System.Windows.Forms.Button();
			this.mpRecycleBinClearSelectionButton = new System.Windows.Forms.Button();
			this.mpDeletedFacetsDetailsExpando = new XPExplorerBar.Expando();
			this.mpDeletedFacetsTrianglesLabel = new System.Windows.Forms.Label();
			this.mpFeatureDetailsExpando = new XPExplorerBar.Expando();
			this.mpFeaturePositionLabel = new System.Windows.Forms.Label();
			this.mpFeatureNormalLabel = new System.Windows.Forms.Label();
			this.mpFeatureDetailsCenterLabel = new System.Windows.Forms.Label();
			this.mpFeatureDetailsNormalLabel = new System.Windows.Forms.Label();
			this.mpFeatureDetailsStatusLabel = new System.Windows.Forms.Label();
			this.mpFeatureStatusLabel = new System.Windows.Forms.Label();
			this.mpFeatureDetailsTypeLabel = new System.Windows.Forms.Label();
			this.mpFeatureTypeLabel = new System.Windows.Forms.Label();
			this.mpFeatureDetailsCodeLabel = new System.Windows.Forms.Label();
			this.mpFeatureCodeLabel = new System.Windows.Forms.Label();
			this.mpEntityDetailsExpando = new XPExplorerBar.Expando();
			this.mpShowEntityColorMapButton = new System.Windows.Forms.CheckBox();
			this.mpColorMapGroupBox = new System.Windows.Forms.GroupBox();
			this.mpEntityColorMapControl = new ProcessGui.ColorMapControl();
			this.mpBoundaryDetailExpando = new XPExplorerBar.Expando();
			this.mpBoundaryPointCountLabel = new System.Windows.Forms.Label();
			this.mpFacetsParametersExpando = new XPExplorerBar.Expando();
			this.mpFacetsFillPositioningFeaturesCheckBox = new System.Windows.Forms.CheckBox();
			this.mpFacetsApplyButton = new System.Windows.Forms.Button();
			this.mpFacetsCancelButton = new System.Windows.Forms.Button();
			this.mpFacetsSpikeFilterLabel = new System.Windows.Forms.Label();
			this.mpFacetsSpikeFilterTrackBar = new System.Windows.Forms.TrackBar();
			this.mpFacetsOffLabel = new System.Windows.Forms.Label();
			this.mpFacetsMaxLabel = new System.Windows.Forms.Label();
			this.mpProtectFacetsButton = new System.Windows.Forms.CheckBox();
			this.mpRemoveIsolatedPatchesTrackBar = new System.Windows.Forms.TrackBar();
			this.mpSmallerLabel = new System.Windows.Forms.Label();
			this.mpLargerLabel = new System.Windows.Forms.Label();
			this.mpIsolatedPatchesSizeLabel = new System.Windows.Forms.Label();
			this.mpFacetsDecimateTriangleLabel = new System.Windows.Forms.Label();
			this.mpFacetsDecimateTriangleOffLabel = new System.Windows.Forms.Label();
			this.mpFacetsDecimateTriangleMaxLabel = new System.Windows.Forms.Label();
			this.mpFacetsDecimateTriangleTrackBar = new System.Windows.Forms.TrackBar();
			this.mpBorderFilteringLabel = new System.Windows.Forms.Label();
			this.mpBorderFilteringOffLabel = new System.Windows.Forms.Label();
			this.mpBorderFilteringTrackBar = new System.Windows.Forms.TrackBar();
			this.mpBorderFilteringMaxLabel = new System.Windows.Forms.Label();
			this.mpFacetsFillHolesLabel = new System.Windows.Forms.Label();
			this.mpFacetsFillHolesTrackBar = new System.Windows.Forms.TrackBar();
			this.mpFacetsFillHolesSmallerLabel = new System.Windows.Forms.Label();
			this.mpFacetsFillHolesLargerLabel = new System.Windows.Forms.Label();
			this.mpTextureParametersExpando = new XPExplorerBar.Expando();
			this.mpTextureResolutionLabel = new System.Windows.Forms.Label();
			this.mpTextureResolutionValueTextBox = new System.Windows.Forms.TextBox();
			this.mpTextureResolutionDpiLabel = new System.Windows.Forms.Label();
			this.mpTextureDefaultColorLabel = new System.Windows.Forms.Label();
			this.mpTextureDefaultColorRedTextBox = new System.Windows.Forms.TextBox();
			this.mpTextureDefaultColorBlueTextBox = new System.Windows.Forms.TextBox();
			this.mpTextureDefaultColorGreenTextBox = new System.Windows.Forms.TextBox();
			this.mpTextureContrastLabel = new System.Windows.Forms.Label();
			this.mpTextureContrastMinLabel = new System.Windows.Forms.Label();
			this.mpTextureContrastMaxLabel = new System.Windows.Forms.Label();
			this.mpTextureContrastTrackBar = new System.Windows.Forms.TrackBar();
			this.mpTextureBrightnessLabel = new System.Windows.Forms.Label();
			this.mpTextureBrightnessMinLabel = new System.Windows.Forms.Label();
			this.mpTextureBrightnessMaxLabel = new System.Windows.Forms.Label();
			this.mpTextureBrightnessTrackBar = new System.Windows.Forms.TrackBar();
			this.mpTextureOptimizeTextureButton = new System.Windows.Forms.Button();
			this.mpTextureApplyButton = new System.Windows.Forms.Button();
			this.mpTextureCancelButton = new System.Windows.Forms.Button();
			this.mpTextureContrastTextBox = new System.Windows.Forms.TextBox();
			this.mpTextureBrightnessTextBox = new System.Windows.Forms.TextBox();
			this.mpPaintPositioningFeaturesCheckBox = new System.Windows.Forms.CheckBox();
			this.mpTextureDefaultColorRgbLabel = new System.Windows.Forms.Label();
			this.mpTextureSaveSnapshotButton = new System.Windows.Forms.Button();
			this.mpTextureOpenSnapshotButton = new System.Windows.Forms.Button();
			this.mpTextureProjectionLabel = new System.Windows.Forms.Label();
			this.mpTextureProjectionComboBox = new System.Windows.Forms.ComboBox();
			this.mpTextureSaveTextureButton = new System.Windows.Forms.Button();
			this.mpTextureOpenTextureButton = new System.Windows.Forms.Button();
			this.mpTextureProjectionParametersGroupBox = new System.Windows.Forms.GroupBox();
			this.mpTextureProjectionParametersResetProjectionButton = new System.Windows.Forms.Button();
			this.mpTextureProjectionParametersMoveProjectionButton = new System.Windows.Forms.CheckBox();
			this.mpTextureProjectionParametersAngleZTextBox = new System.Windows.Forms.TextBox();
			this.mpTextureProjectionParametersAngleYTextBox = new System.Windows.Forms.TextBox();
			this.mpTextureProjectionParametersAngleXTextBox = new System.Windows.Forms.TextBox();
			this.mpTextureProjectionParametersAngleLabel = new System.Windows.Forms.Label();
			this.mpTextureProjectionParametersPositionZTextBox = new System.Windows.Forms.TextBox();
			this.mpTextureProjectionParametersPositionYTextBox = new System.Windows.Forms.TextBox();
			this.mpTextureProjectionParametersPositionUnitLabel = new System.Windows.Forms.Label();
			this.mpTextureProjectionParametersPositionXTextBox = new System.Windows.Forms.TextBox();
			this.mpTextureProjectionParametersPositionLabel = new System.Windows.Forms.Label();
			this.mpTextureProjectionParametersXLabel = new System.Windows.Forms.Label();
			this.mpTextureProjectionParametersYLabel = new System.Windows.Forms.Label();
			this.mpTextureProjectionParametersZLabel = new System.Windows.Forms.Label();
			this.mpTextureProjectionParametersLengthZUnitLabel = new System.Windows.Forms.Label();
			this.mpTextureProjectionParametersLengthZTextBox = new System.Windows.Forms.TextBox();
			this.mpTextureProjectionParametersLengthZLabel = new System.Windows.Forms.Label();
			this.mpTextureProjectionParametersLengthYUnitLabel = new System.Windows.Forms.Label();
			this.mpTextureProjectionParametersLengthYTextBox = new System.Windows.Forms.TextBox();
			this.mpTextureProjectionParametersLengthYLabel = new System.Windows.Forms.Label();
			this.mpTextureProjectionParametersLengthXUnitLabel = new System.Windows.Forms.Label();
			this.mpTextureProjectionParametersLengthXTextBox = new System.Windows.Forms.TextBox();
			this.mpTextureProjectionParametersLengthXLabel = new System.Windows.Forms.Label();
			this.mpTextureSizeLabel = new System.Windows.Forms.Label();
			this.mpTextureSizeComboBox = new System.Windows.Forms.ComboBox();
			this.mpTextureViewTextureButton = new System.Windows.Forms.CheckBox();
			this.mpTextureEnableTextureCheckBox = new System.Windows.Forms.CheckBox();
			this.mpTrackingModelsDetailExpando = new XPExplorerBar.Expando();
			this.mpTrackingModelsCountLabel = new System.Windows.Forms.Label();
			this.mpTrackingModelDetailExpando = new XPExplorerBar.Expando();
			this.mpTrackingModelTargetCountLabel = new System.Windows.Forms.Label();
			this.mpTrackingModelParametersExpando = new XPExplorerBar.Expando();
			this.mpModelMinimumTargetToDetectLabel = new System.Windows.Forms.Label();
			this.mpModelMinimumTargetToDetectTextBox = new System.Windows.Forms.TextBox();
			this.mpModelOffsetGroupBox = new System.Windows.Forms.GroupBox();
			this.mpOriginOffsetTypeComboBox = new System.Windows.Forms.ComboBox();
			this.mpModelOffsetPositionLabel = new System.Windows.Forms.Label();
			this.mpModelOffsetPositionZTextBox = new System.Windows.Forms.TextBox();
			this.mpModelOffsetAngleLabel = new System.Windows.Forms.Label();
			this.mpModelOffsetAngleUnitLabel = new System.Windows.Forms.Label();
			this.mpModelOffsetPositionYTextBox = new System.Windows.Forms.TextBox();
			this.mpModelOffsetXLabel = new System.Windows.Forms.Label();
			this.mpModelOffsetAngleYTextBox = new System.Windows.Forms.TextBox();
			this.mpModelOffsetPositionUnitLabel = new System.Windows.Forms.Label();
			this.mpModelOffsetPositionXTextBox = new System.Windows.Forms.TextBox();
			this.mpModelOffsetYLabel = new System.Windows.Forms.Label();
			this.mpModelOffsetAngleZTextBox = new System.Windows.Forms.TextBox();
			this.mpModelOffsetAngleXTextBox = new System.Windows.Forms.TextBox();
			this.mpModelOffsetZLabel = new System.Windows.Forms.Label();
			this.mpModelParametersApplyButton = new System.Windows.Forms.Button();
			this.mpModelParametersCancelButton = new System.Windows.Forms.Button();
			this.mpTrackingTargetExpando = new XPExplorerBar.Expando();
			this.mpTrackingTargetCenterLabel = new System.Windows.Forms.Label();
			this.mpTrackingTargetNormalLabel = new System.Windows.Forms.Label();
			this.mpTrackingTargetDetailCenterLabel = new System.Windows.Forms.Label();
			this.mpTrackingTargetDetailNormalLabel = new System.Windows.Forms.Label();
			this.mpTrackingTargetDetailStateLabel = new System.Windows.Forms.Label();
			this.mpTrackingTargetStateLabel = new System.Windows.Forms.Label();
			this.mpTrackingTargetDetailTypeLabel = new System.Windows.Forms.Label();
			this.mpTrackingTargetTypeLabel = new System.Windows.Forms.Label();
			this.mpTrackingModelFeaturesParametersExpando = new XPExplorerBar.Expando();
			this.mpTrackingFeatureCriticalCheckBox = new System.Windows.Forms.CheckBox();
			this.mpTrackingFeatureApplyButton = new System.Windows.Forms.Button();
			this.mpTrackingFeatureCancelButton = new System.Windows.Forms.Button();
			this.mpTrackingSequencesExpando = new XPExplorerBar.Expando();
			this.mpTrackingSequencesCountLabel = new System.Windows.Forms.Label();
			this.mpTrackingParametersExpando = new XPExplorerBar.Expando();
			this.mpTrackingSequenceExpando = new XPExplorerBar.Expando();
			this.mpTrackingSequenceModelCountLabel = new System.Windows.Forms.Label();
			this.mpTrackingSequenceSelectedTimeLabel = new System.Windows.Forms.Label();
			this.mpSequenceDetailsSamplingRateLabel = new System.Windows.Forms.Label();
			this.mpSequenceDetailsTriggerLabel = new System.Windows.Forms.Label();
			this.mpSequenceDetailsFilteringLabel = new System.Windows.Forms.Label();
			this.mpSequenceDetailsOversamplingLabel = new System.Windows.Forms.Label();
			this.mpSequenceDetailsDetectedFeatureCountLabel = new System.Windows.Forms.Label();
			this.mpSequenceDetailsPolarityLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.mpTaskPane)).BeginInit();
			this.mpTaskPane.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpPositioningDetailsExpando)).BeginInit();
			this.mpPositioningDetailsExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpPositioningParametersExpando)).BeginInit();
			this.mpPositioningParametersExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpPositioningListExpando)).BeginInit();
			this.mpPositioningListExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpEntitiesDetailsExpando)).BeginInit();
			this.mpEntitiesDetailsExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpReferenceListExpando)).BeginInit();
			this.mpReferenceListExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpPointsDetailsExpando)).BeginInit();
			this.mpPointsDetailsExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpSurfaceDetailsExpando)).BeginInit();
			this.mpSurfaceDetailsExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpSurfaceParametersExpando)).BeginInit();
			this.mpSurfaceParametersExpando.SuspendLayout();
			this.mpSurfaceAutomaticVolumeGroupBox.SuspendLayout();
			this.mpSurfaceManualVolumeGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpSurfaceParametersSurfaceNotAvailablePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mpFacetsDetailsExpando)).BeginInit();
			this.mpFacetsDetailsExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpTextureDetailsExpando)).BeginInit();
			this.mpTextureDetailsExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpRecycleBinDetailExpando)).BeginInit();
			this.mpRecycleBinDetailExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpDeletedFacetsExpando)).BeginInit();
			this.mpDeletedFacetsExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpDeletedFacetsDetailsExpando)).BeginInit();
			this.mpDeletedFacetsDetailsExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpFeatureDetailsExpando)).BeginInit();
			this.mpFeatureDetailsExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpEntityDetailsExpando)).BeginInit();
			this.mpEntityDetailsExpando.SuspendLayout();
			this.mpColorMapGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpBoundaryDetailExpando)).BeginInit();
			this.mpBoundaryDetailExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpFacetsParametersExpando)).BeginInit();
			this.mpFacetsParametersExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpFacetsSpikeFilterTrackBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mpRemoveIsolatedPatchesTrackBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mpFacetsDecimateTriangleTrackBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mpBorderFilteringTrackBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mpFacetsFillHolesTrackBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mpTextureParametersExpando)).BeginInit();
			this.mpTextureParametersExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpTextureContrastTrackBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mpTextureBrightnessTrackBar)).BeginInit();
			this.mpTextureProjectionParametersGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpTrackingModelsDetailExpando)).BeginInit();
			this.mpTrackingModelsDetailExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpTrackingModelDetailExpando)).BeginInit();
			this.mpTrackingModelDetailExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpTrackingModelParametersExpando)).BeginInit();
			this.mpTrackingModelParametersExpando.SuspendLayout();
			this.mpModelOffsetGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpTrackingTargetExpando)).BeginInit();
			this.mpTrackingTargetExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpTrackingModelFeaturesParametersExpando)).BeginInit();
			this.mpTrackingModelFeaturesParametersExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpTrackingSequencesExpando)).BeginInit();
			this.mpTrackingSequencesExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpTrackingParametersExpando)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mpTrackingSequenceExpando)).BeginInit();
			this.mpTrackingSequenceExpando.SuspendLayout();
			this.SuspendLayout();
			// 
			// mpTaskPane
			// 
			resources.ApplyResources(this.mpTaskPane, "mpTaskPane");
			this.mpTaskPane.Expandos.AddRange(new XPExplorerBar.Expando[] {
            this.mpPositioningDetailsExpando,
            this.mpPositioningParametersExpando,
            this.mpPositioningListExpando,
            this.mpEntitiesDetailsExpando,
            this.mpReferenceListExpando,
            this.mpPointsDetailsExpando,
            this.mpSurfaceDetailsExpando,
            this.mpSurfaceParametersExpando,
            this.mpFacetsDetailsExpando,
            this.mpTextureDetailsExpando,
            this.mpRecycleBinDetailExpando,
            this.mpDeletedFacetsExpando,
            this.mpDeletedFacetsDetailsExpando,
            this.mpFeatureDetailsExpando,
            this.mpEntityDetailsExpando,
            this.mpBoundaryDetailExpando,
            this.mpFacetsParametersExpando,
            this.mpTextureParametersExpando,
            this.mpTrackingModelsDetailExpando,
            this.mpTrackingModelDetailExpando,
            this.mpTrackingModelParametersExpando,
            this.mpTrackingTargetExpando,
            this.mpTrackingModelFeaturesParametersExpando,
            this.mpTrackingSequencesExpando,
            this.mpTrackingParametersExpando,
            this.mpTrackingSequenceExpando});
			this.mpTaskPane.Name = "mpTaskPane";
			// 
			// mpPositioningDetailsExpando
			// 
			resources.ApplyResources(this.mpPositioningDetailsExpando, "mpPositioningDetailsExpando");
			this.mpPositioningDetailsExpando.Animate = true;
			this.mpPositioningDetailsExpando.Available = true;
			this.mpPositioningDetailsExpando.ExpandedHeight = 88;
			this.mpPositioningDetailsExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpPositioningFeaturesDetailsLabel,
            this.mpObservedPositioningFeaturesDetailsLabel,
            this.mpCodedFeaturesDetailsLabel});
			this.mpPositioningDetailsExpando.Name = "mpPositioningDetailsExpando";
			this.mpPositioningDetailsExpando.TabStop = false;
			// 
			// mpPositioningFeaturesDetailsLabel
			// 
			resources.ApplyResources(this.mpPositioningFeaturesDetailsLabel, "mpPositioningFeaturesDetailsLabel");
			this.mpPositioningFeaturesDetailsLabel.Name = "mpPositioningFeaturesDetailsLabel";
			// 
			// mpObservedPositioningFeaturesDetailsLabel
			// 
			resources.ApplyResources(this.mpObservedPositioningFeaturesDetailsLabel, "mpObservedPositioningFeaturesDetailsLabel");
			this.mpObservedPositioningFeaturesDetailsLabel.Name = "mpObservedPositioningFeaturesDetailsLabel";
			// 
			// mpCodedFeaturesDetailsLabel
			// 
			resources.ApplyResources(this.mpCodedFeaturesDetailsLabel, "mpCodedFeaturesDetailsLabel");
			this.mpCodedFeaturesDetailsLabel.Name = "mpCodedFeaturesDetailsLabel";
			// 
			// mpPositioningParametersExpando
			// 
			resources.ApplyResources(this.mpPositioningParametersExpando, "mpPositioningParametersExpando");
			this.mpPositioningParametersExpando.Animate = true;
			this.mpPositioningParametersExpando.Available = true;
			this.mpPositioningParametersExpando.ExpandedHeight = 181;
			this.mpPositioningParametersExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpPositioningParametersApplyButton,
            this.mpPositioningParametersCancelButton,
            this.mpOptimizePositioningButton,
            this.mpPostioningParametersFeaturesTypeLabel,
            this.mpPositioningParametersFeaturesTypeComboBox,
            this.mpPositioningAiconButton});
			this.mpPositioningParametersExpando.Name = "mpPositioningParametersExpando";
			// 
			// mpPositioningParametersApplyButton
			// 
			this.mpPositioningParametersApplyButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpPositioningParametersApplyButton, "mpPositioningParametersApplyButton");
			this.mpPositioningParametersApplyButton.Name = "mpPositioningParametersApplyButton";
			this.mpPositioningParametersApplyButton.UseVisualStyleBackColor = false;
			this.mpPositioningParametersApplyButton.Click += new System.EventHandler(this.mpPositioningParametersApplyButton_Click);
			// 
			// mpPositioningParametersCancelButton
			// 
			this.mpPositioningParametersCancelButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpPositioningParametersCancelButton, "mpPositioningParametersCancelButton");
			this.mpPositioningParametersCancelButton.Name = "mpPositioningParametersCancelButton";
			this.mpPositioningParametersCancelButton.UseVisualStyleBackColor = false;
			this.mpPositioningParametersCancelButton.Click += new System.EventHandler(this.mpPositioningParametersCancelButton_Click);
			// 
			// mpOptimizePositioningButton
			// 
			this.mpOptimizePositioningButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpOptimizePositioningButton, "mpOptimizePositioningButton");
			this.mpOptimizePositioningButton.Name = "mpOptimizePositioningButton";
			this.mpOptimizePositioningButton.UseVisualStyleBackColor = false;
			this.mpOptimizePositioningButton.Click += new System.EventHandler(this.mpOptimizePositioningButton_Click);
			// 
			// mpPostioningParametersFeaturesTypeLabel
			// 
			resources.ApplyResources(this.mpPostioningParametersFeaturesTypeLabel, "mpPostioningParametersFeaturesTypeLabel");
			this.mpPostioningParametersFeaturesTypeLabel.Name = "mpPostioningParametersFeaturesTypeLabel";
			// 
			// mpPositioningParametersFeaturesTypeComboBox
			// 
			this.mpPositioningParametersFeaturesTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mpPositioningParametersFeaturesTypeComboBox.FormattingEnabled = true;
			this.mpPositioningParametersFeaturesTypeComboBox.Items.AddRange(new object[] {
            resources.GetString("mpPositioningParametersFeaturesTypeComboBox.Items"),
            resources.GetString("mpPositioningParametersFeaturesTypeComboBox.Items1")});
			resources.ApplyResources(this.mpPositioningParametersFeaturesTypeComboBox, "mpPositioningParametersFeaturesTypeComboBox");
			this.mpPositioningParametersFeaturesTypeComboBox.Name = "mpPositioningParametersFeaturesTypeComboBox";
			this.mpPositioningParametersFeaturesTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.mpPositioningParametersFeaturesTypeComboBox_SelectedIndexChanged);
			// 
			// mpPositioningAiconButton
			// 
			this.mpPositioningAiconButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpPositioningAiconButton, "mpPositioningAiconButton");
			this.mpPositioningAiconButton.Name = "mpPositioningAiconButton";
			this.mpPositioningAiconButton.UseVisualStyleBackColor = false;
			this.mpPositioningAiconButton.Click += new System.EventHandler(this.mpPositioningAiconButton_Click);
			// 
			// mpPositioningListExpando
			// 
			resources.ApplyResources(this.mpPositioningListExpando, "mpPositioningListExpando");
			this.mpPositioningListExpando.Animate = true;
			this.mpPositioningListExpando.Available = true;
			this.mpPositioningListExpando.ExpandedHeight = 287;
			this.mpPositioningListExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpPositioningListView,
            this.mpDeactivateFeaturesButton,
            this.mpActivateFeaturesButton,
            this.mpDeleteFeaturesButton,
            this.mpClearSelectionFeaturesButton});
			this.mpPositioningListExpando.Name = "mpPositioningListExpando";
			// 
			// mpPositioningListView
			// 
			this.mpPositioningListView.HideSelection = false;
			this.mpPositioningListView.LargeImageList = this.mpListViewImageList;
			resources.ApplyResources(this.mpPositioningListView, "mpPositioningListView");
			this.mpPositioningListView.MultiSelect = false;
			this.mpPositioningListView.Name = "mpPositioningListView";
			this.mpPositioningListView.SmallImageList = this.mpListViewImageList;
			this.mpPositioningListView.UseCompatibleStateImageBehavior = false;
			this.mpPositioningListView.View = System.Windows.Forms.View.List;
			this.mpPositioningListView.SelectedIndexChanged += new System.EventHandler(this.mpPositioningListView_SelectedIndexChanged);
			// 
			// mpListViewImageList
			// 
			this.mpListViewImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			resources.ApplyResources(this.mpListViewImageList, "mpListViewImageList");
			this.mpListViewImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// mpDeactivateFeaturesButton
			// 
			resources.ApplyResources(this.mpDeactivateFeaturesButton, "mpDeactivateFeaturesButton");
			this.mpDeactivateFeaturesButton.Name = "mpDeactivateFeaturesButton";
			this.mpDeactivateFeaturesButton.UseVisualStyleBackColor = true;
			this.mpDeactivateFeaturesButton.Click += new System.EventHandler(this.mpDeactivateFeaturesButton_Click);
			// 
			// mpActivateFeaturesButton
			// 
			resources.ApplyResources(this.mpActivateFeaturesButton, "mpActivateFeaturesButton");
			this.mpActivateFeaturesButton.Name = "mpActivateFeaturesButton";
			this.mpActivateFeaturesButton.UseVisualStyleBackColor = true;
			this.mpActivateFeaturesButton.Click += new System.EventHandler(this.mpActivateFeaturesButton_Click);
			// 
			// mpDeleteFeaturesButton
			// 
			resources.ApplyResources(this.mpDeleteFeaturesButton, "mpDeleteFeaturesButton");
			this.mpDeleteFeaturesButton.Name = "mpDeleteFeaturesButton";
			this.mpDeleteFeaturesButton.UseVisualStyleBackColor = true;
			this.mpDeleteFeaturesButton.Click += new System.EventHandler(this.mpDeleteFeaturesButton_Click);
			// 
			// mpClearSelectionFeaturesButton
			// 
			resources.ApplyResources(this.mpClearSelectionFeaturesButton, "mpClearSelectionFeaturesButton");
			this.mpClearSelectionFeaturesButton.Name = "mpClearSelectionFeaturesButton";
			this.mpClearSelectionFeaturesButton.UseVisualStyleBackColor = true;
			this.mpClearSelectionFeaturesButton.Click += new System.EventHandler(this.mpClearSelectionFeaturesButton_Click);
			// 
			// mpEntitiesDetailsExpando
			// 
			resources.ApplyResources(this.mpEntitiesDetailsExpando, "mpEntitiesDetailsExpando");
			this.mpEntitiesDetailsExpando.Animate = true;
			this.mpEntitiesDetailsExpando.Available = true;
			this.mpEntitiesDetailsExpando.ExpandedHeight = 60;
			this.mpEntitiesDetailsExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpEntitiesDetailsLabel});
			this.mpEntitiesDetailsExpando.Name = "mpEntitiesDetailsExpando";
			this.mpEntitiesDetailsExpando.TabStop = false;
			// 
			// mpEntitiesDetailsLabel
			// 
			resources.ApplyResources(this.mpEntitiesDetailsLabel, "mpEntitiesDetailsLabel");
			this.mpEntitiesDetailsLabel.Name = "mpEntitiesDetailsLabel";
			// 
			// mpReferenceListExpando
			// 
			resources.ApplyResources(this.mpReferenceListExpando, "mpReferenceListExpando");
			this.mpReferenceListExpando.Animate = true;
			this.mpReferenceListExpando.Available = true;
			this.mpReferenceListExpando.ExpandedHeight = 287;
			this.mpReferenceListExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpReferenceListView,
            this.mpSetAsOriginButton,
            this.mpDeleteReferenceButton,
            this.mpRenameReferenceButton,
            this.mpClearSelectionReferencesButton});
			this.mpReferenceListExpando.Name = "mpReferenceListExpando";
			// 
			// mpReferenceListView
			// 
			this.mpReferenceListView.LargeImageList = this.mpListViewImageList;
			resources.ApplyResources(this.mpReferenceListView, "mpReferenceListView");
			this.mpReferenceListView.MultiSelect = false;
			this.mpReferenceListView.Name = "mpReferenceListView";
			this.mpReferenceListView.SmallImageList = this.mpListViewImageList;
			this.mpReferenceListView.UseCompatibleStateImageBehavior = false;
			this.mpReferenceListView.View = System.Windows.Forms.View.List;
			this.mpReferenceListView.SelectedIndexChanged += new System.EventHandler(this.mpReferenceListView_SelectedIndexChanged);
			// 
			// mpSetAsOriginButton
			// 
			resources.ApplyResources(this.mpSetAsOriginButton, "mpSetAsOriginButton");
			this.mpSetAsOriginButton.Name = "mpSetAsOriginButton";
			this.mpSetAsOriginButton.UseVisualStyleBackColor = true;
			this.mpSetAsOriginButton.Click += new System.EventHandler(this.mpSetAsOriginButton_Click);
			// 
			// mpDeleteReferenceButton
			// 
			resources.ApplyResources(this.mpDeleteReferenceButton, "mpDeleteReferenceButton");
			this.mpDeleteReferenceButton.Name = "mpDeleteReferenceButton";
			this.mpDeleteReferenceButton.UseVisualStyleBackColor = true;
			this.mpDeleteReferenceButton.Click += new System.EventHandler(this.mpDeleteReferenceButton_Click);
			// 
			// mpRenameReferenceButton
			// 
			resources.ApplyResources(this.mpRenameReferenceButton, "mpRenameReferenceButton");
			this.mpRenameReferenceButton.Name = "mpRenameReferenceButton";
			this.mpRenameReferenceButton.UseVisualStyleBackColor = true;
			this.mpRenameReferenceButton.Click += new System.EventHandler(this.mpRenameReferenceButton_Click);
			// 
			// mpClearSelectionReferencesButton
			// 
			resources.ApplyResources(this.mpClearSelectionReferencesButton, "mpClearSelectionReferencesButton");
			this.mpClearSelectionReferencesButton.Name = "mpClearSelectionReferencesButton";
			this.mpClearSelectionReferencesButton.UseVisualStyleBackColor = true;
			this.mpClearSelectionReferencesButton.Click += new System.EventHandler(this.mpClearSelectionReferencesButton_Click);
			// 
			// mpPointsDetailsExpando
			// 
			resources.ApplyResources(this.mpPointsDetailsExpando, "mpPointsDetailsExpando");
			this.mpPointsDetailsExpando.Animate = true;
			this.mpPointsDetailsExpando.Available = true;
			this.mpPointsDetailsExpando.ExpandedHeight = 72;
			this.mpPointsDetailsExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpPointsDetailsPrimaryCurvesLabel,
            this.mpPointsDetailsPrimaryPointsLabel});
			this.mpPointsDetailsExpando.Name = "mpPointsDetailsExpando";
			this.mpPointsDetailsExpando.TabStop = false;
			// 
			// mpPointsDetailsPrimaryCurvesLabel
			// 
			resources.ApplyResources(this.mpPointsDetailsPrimaryCurvesLabel, "mpPointsDetailsPrimaryCurvesLabel");
			this.mpPointsDetailsPrimaryCurvesLabel.Name = "mpPointsDetailsPrimaryCurvesLabel";
			// 
			// mpPointsDetailsPrimaryPointsLabel
			// 
			resources.ApplyResources(this.mpPointsDetailsPrimaryPointsLabel, "mpPointsDetailsPrimaryPointsLabel");
			this.mpPointsDetailsPrimaryPointsLabel.Name = "mpPointsDetailsPrimaryPointsLabel";
			// 
			// mpSurfaceDetailsExpando
			// 
			resources.ApplyResources(this.mpSurfaceDetailsExpando, "mpSurfaceDetailsExpando");
			this.mpSurfaceDetailsExpando.Animate = true;
			this.mpSurfaceDetailsExpando.Available = true;
			this.mpSurfaceDetailsExpando.ExpandedHeight = 88;
			this.mpSurfaceDetailsExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpSurfaceDetailsPrimaryResolutionLabel,
            this.mpSurfaceDetailsPrimaryVolumeSizeLabel,
            this.mpSurfaceDetailsEstimatedFacetCountLabel});
			this.mpSurfaceDetailsExpando.Name = "mpSurfaceDetailsExpando";
			this.mpSurfaceDetailsExpando.TabStop = false;
			// 
			// mpSurfaceDetailsPrimaryResolutionLabel
			// 
			resources.ApplyResources(this.mpSurfaceDetailsPrimaryResolutionLabel, "mpSurfaceDetailsPrimaryResolutionLabel");
			this.mpSurfaceDetailsPrimaryResolutionLabel.Name = "mpSurfaceDetailsPrimaryResolutionLabel";
			// 
			// mpSurfaceDetailsPrimaryVolumeSizeLabel
			// 
			resources.ApplyResources(this.mpSurfaceDetailsPrimaryVolumeSizeLabel, "mpSurfaceDetailsPrimaryVolumeSizeLabel");
			this.mpSurfaceDetailsPrimaryVolumeSizeLabel.Name = "mpSurfaceDetailsPrimaryVolumeSizeLabel";
			// 
			// mpSurfaceDetailsEstimatedFacetCountLabel
			// 
			resources.ApplyResources(this.mpSurfaceDetailsEstimatedFacetCountLabel, "mpSurfaceDetailsEstimatedFacetCountLabel");
			this.mpSurfaceDetailsEstimatedFacetCountLabel.Name = "mpSurfaceDetailsEstimatedFacetCountLabel";
			// 
			// mpSurfaceParametersExpando
			// 
			resources.ApplyResources(this.mpSurfaceParametersExpando, "mpSurfaceParametersExpando");
			this.mpSurfaceParametersExpando.Animate = true;
			this.mpSurfaceParametersExpando.Available = true;
			this.mpSurfaceParametersExpando.ExpandedHeight = 550;
			this.mpSurfaceParametersExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpSurfaceParametersApplyButton,
            this.mpSurfaceParametersCancelButton,
            this.mpSurfaceParametersRefineButton,
            this.mpSurfaceParametersCenterButton,
            this.mpSurfaceParametersFitVolumeButton,
            this.mpSurfaceUseClippingPlaneCheckBox,
            this.mpSurfaceDeleteOutsideClippingPlaneCheckBox,
            this.mpSurfaceParametersMoveVolumeButton,
            this.mpSurfaceParametersAdjustPlanesButton,
            this.mpUseAutomaticVolumePositioningCheckBox,
            this.mpSurfaceUseAutomaticVolumeCheckBox,
            this.mpSurfaceAutomaticVolumeGroupBox,
            this.mpSurfaceManualVolumeGroupBox,
            this.mpSurfaceParametersSurfaceNotAvailablePictureBox,
            this.mpSurfaceParametersSurfaceNotAvailableLabel,
            this.mpSurfaceParametersUpdateSurfaceButton});
			this.mpSurfaceParametersExpando.Name = "mpSurfaceParametersExpando";
			// 
			// mpSurfaceParametersApplyButton
			// 
			this.mpSurfaceParametersApplyButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpSurfaceParametersApplyButton, "mpSurfaceParametersApplyButton");
			this.mpSurfaceParametersApplyButton.Name = "mpSurfaceParametersApplyButton";
			this.mpSurfaceParametersApplyButton.UseVisualStyleBackColor = false;
			this.mpSurfaceParametersApplyButton.Click += new System.EventHandler(this.mpSurfaceParametersApplyButton_Click);
			// 
			// mpSurfaceParametersCancelButton
			// 
			this.mpSurfaceParametersCancelButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpSurfaceParametersCancelButton, "mpSurfaceParametersCancelButton");
			this.mpSurfaceParametersCancelButton.Name = "mpSurfaceParametersCancelButton";
			this.mpSurfaceParametersCancelButton.UseVisualStyleBackColor = false;
			this.mpSurfaceParametersCancelButton.Click += new System.EventHandler(this.mpSurfaceParametersCancelButton_Click);
			// 
			// mpSurfaceParametersRefineButton
			// 
			this.mpSurfaceParametersRefineButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpSurfaceParametersRefineButton, "mpSurfaceParametersRefineButton");
			this.mpSurfaceParametersRefineButton.Name = "mpSurfaceParametersRefineButton";
			this.mpSurfaceParametersRefineButton.UseVisualStyleBackColor = false;
			this.mpSurfaceParametersRefineButton.Click += new System.EventHandler(this.mpSurfaceParametersRefineButton_Click);
			// 
			// mpSurfaceParametersCenterButton
			// 
			this.mpSurfaceParametersCenterButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpSurfaceParametersCenterButton, "mpSurfaceParametersCenterButton");
			this.mpSurfaceParametersCenterButton.Name = "mpSurfaceParametersCenterButton";
			this.mpSurfaceParametersCenterButton.UseVisualStyleBackColor = false;
			this.mpSurfaceParametersCenterButton.Click += new System.EventHandler(this.mpSurfaceParametersCenterButton_Click);
			// 
			// mpSurfaceParametersFitVolumeButton
			// 
			this.mpSurfaceParametersFitVolumeButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpSurfaceParametersFitVolumeButton, "mpSurfaceParametersFitVolumeButton");
			this.mpSurfaceParametersFitVolumeButton.Name = "mpSurfaceParametersFitVolumeButton";
			this.mpSurfaceParametersFitVolumeButton.UseVisualStyleBackColor = false;
			this.mpSurfaceParametersFitVolumeButton.Click += new System.EventHandler(this.mpSurfaceParametersFitVolumeButton_Click);
			// 
			// mpSurfaceUseClippingPlaneCheckBox
			// 
			resources.ApplyResources(this.mpSurfaceUseClippingPlaneCheckBox, "mpSurfaceUseClippingPlaneCheckBox");
			this.mpSurfaceUseClippingPlaneCheckBox.Name = "mpSurfaceUseClippingPlaneCheckBox";
			this.mpSurfaceUseClippingPlaneCheckBox.UseVisualStyleBackColor = false;
			this.mpSurfaceUseClippingPlaneCheckBox.CheckedChanged += new System.EventHandler(this.mpSurfaceUseClippingPlaneCheckBox_CheckedChanged);
			// 
			// mpSurfaceDeleteOutsideClippingPlaneCheckBox
			// 
			resources.ApplyResources(this.mpSurfaceDeleteOutsideClippingPlaneCheckBox, "mpSurfaceDeleteOutsideClippingPlaneCheckBox");
			this.mpSurfaceDeleteOutsideClippingPlaneCheckBox.Name = "mpSurfaceDeleteOutsideClippingPlaneCheckBox";
			this.mpSurfaceDeleteOutsideClippingPlaneCheckBox.UseVisualStyleBackColor = false;
			this.mpSurfaceDeleteOutsideClippingPlaneCheckBox.CheckedChanged += new System.EventHandler(this.mpSurfaceDeleteOutsideClippingPlaneCheckBox_CheckedChanged);
			// 
			// mpSurfaceParametersMoveVolumeButton
			// 
			resources.ApplyResources(this.mpSurfaceParametersMoveVolumeButton, "mpSurfaceParametersMoveVolumeButton");
			this.mpSurfaceParametersMoveVolumeButton.BackColor = System.Drawing.SystemColors.Control;
			this.mpSurfaceParametersMoveVolumeButton.Name = "mpSurfaceParametersMoveVolumeButton";
			this.mpSurfaceParametersMoveVolumeButton.UseVisualStyleBackColor = false;
			this.mpSurfaceParametersMoveVolumeButton.CheckedChanged += new System.EventHandler(this.mpSurfaceParametersMoveVolumeButton_CheckedChanged);
			// 
			// mpSurfaceParametersAdjustPlanesButton
			// 
			resources.ApplyResources(this.mpSurfaceParametersAdjustPlanesButton, "mpSurfaceParametersAdjustPlanesButton");
			this.mpSurfaceParametersAdjustPlanesButton.BackColor = System.Drawing.SystemColors.Control;
			this.mpSurfaceParametersAdjustPlanesButton.Name = "mpSurfaceParametersAdjustPlanesButton";
			this.mpSurfaceParametersAdjustPlanesButton.UseVisualStyleBackColor = false;
			this.mpSurfaceParametersAdjustPlanesButton.CheckedChanged += new System.EventHandler(this.mpSurfaceParametersAdjustPlanesButton_CheckedChanged);
			// 
			// mpUseAutomaticVolumePositioningCheckBox
			// 
			resources.ApplyResources(this.mpUseAutomaticVolumePositioningCheckBox, "mpUseAutomaticVolumePositioningCheckBox");
			this.mpUseAutomaticVolumePositioningCheckBox.Name = "mpUseAutomaticVolumePositioningCheckBox";
			this.mpUseAutomaticVolumePositioningCheckBox.UseVisualStyleBackColor = true;
			this.mpUseAutomaticVolumePositioningCheckBox.CheckedChanged += new System.EventHandler(this.mpUseAutomaticVolumePositioningCheckBox_CheckedChanged);
			// 
			// mpSurfaceUseAutomaticVolumeCheckBox
			// 
			resources.ApplyResources(this.mpSurfaceUseAutomaticVolumeCheckBox, "mpSurfaceUseAutomaticVolumeCheckBox");
			this.mpSurfaceUseAutomaticVolumeCheckBox.Name = "mpSurfaceUseAutomaticVolumeCheckBox";
			this.mpSurfaceUseAutomaticVolumeCheckBox.UseVisualStyleBackColor = true;
			this.mpSurfaceUseAutomaticVolumeCheckBox.CheckedChanged += new System.EventHandler(this.mpSurfaceUseAutomaticVolumeCheckBox_CheckedChanged);
			// 
			// mpSurfaceAutomaticVolumeGroupBox
			// 
			this.mpSurfaceAutomaticVolumeGroupBox.Controls.Add(this.mpSurfaceVolumeResolutionRightLabel);
			this.mpSurfaceAutomaticVolumeGroupBox.Controls.Add(this.mpSurfaceResolutionTextBox);
			this.mpSurfaceAutomaticVolumeGroupBox.Controls.Add(this.mpSurfaceResolutionLabel);
			resources.ApplyResources(this.mpSurfaceAutomaticVolumeGroupBox, "mpSurfaceAutomaticVolumeGroupBox");
			this.mpSurfaceAutomaticVolumeGroupBox.Name = "mpSurfaceAutomaticVolumeGroupBox";
			this.mpSurfaceAutomaticVolumeGroupBox.TabStop = false;
			// 
			// mpSurfaceVolumeResolutionRightLabel
			// 
			resources.ApplyResources(this.mpSurfaceVolumeResolutionRightLabel, "mpSurfaceVolumeResolutionRightLabel");
			this.mpSurfaceVolumeResolutionRightLabel.Name = "mpSurfaceVolumeResolutionRightLabel";
			// 
			// mpSurfaceResolutionTextBox
			// 
			resources.ApplyResources(this.mpSurfaceResolutionTextBox, "mpSurfaceResolutionTextBox");
			this.mpSurfaceResolutionTextBox.Name = "mpSurfaceResolutionTextBox";
			this.mpSurfaceResolutionTextBox.TextChanged += new System.EventHandler(this.mpSurfaceResolutionTextBox_TextChanged);
			this.mpSurfaceResolutionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpSurfaceResolutionLabel
			// 
			resources.ApplyResources(this.mpSurfaceResolutionLabel, "mpSurfaceResolutionLabel");
			this.mpSurfaceResolutionLabel.Name = "mpSurfaceResolutionLabel";
			// 
			// mpSurfaceManualVolumeGroupBox
			// 
			this.mpSurfaceManualVolumeGroupBox.Controls.Add(this.mpSurfaceVolumeSizeLeftLabel);
			this.mpSurfaceManualVolumeGroupBox.Controls.Add(this.mpSurfaceVolumeSizeTextBox);
			this.mpSurfaceManualVolumeGroupBox.Controls.Add(this.mpSurfaceResolutionLevelLabel);
			this.mpSurfaceManualVolumeGroupBox.Controls.Add(this.mpSurfaceResolutionLevelComboBox);
			this.mpSurfaceManualVolumeGroupBox.Controls.Add(this.mpSurfaceVolumeSizeRightLabel);
			this.mpSurfaceManualVolumeGroupBox.Controls.Add(this.mpSurfacePositionLabel);
			this.mpSurfaceManualVolumeGroupBox.Controls.Add(this.mpSurfaceAngleUnitsLabel);
			this.mpSurfaceManualVolumeGroupBox.Controls.Add(this.mpSurfaceXLabel);
			this.mpSurfaceManualVolumeGroupBox.Controls.Add(this.mpSurfacePositionUnitsLabel);
			this.mpSurfaceManualVolumeGroupBox.Controls.Add(this.mpSurfaceYLabel);
			this.mpSurfaceManualVolumeGroupBox.Controls.Add(this.mpSurfaceAngleXTextBox);
			this.mpSurfaceManualVolumeGroupBox.Controls.Add(this.mpSurfaceZLabel);
			this.mpSurfaceManualVolumeGroupBox.Controls.Add(this.mpSurfaceAngleZTextBox);
			this.mpSurfaceManualVolumeGroupBox.Controls.Add(this.mpSurfacePositionXTextBox);
			this.mpSurfaceManualVolumeGroupBox.Controls.Add(this.mpSurfaceAngleYTextBox);
			this.mpSurfaceManualVolumeGroupBox.Controls.Add(this.mpSurfacePositionYTextBox);
			this.mpSurfaceManualVolumeGroupBox.Controls.Add(this.mpSurfaceAngleLabel);
			this.mpSurfaceManualVolumeGroupBox.Controls.Add(this.mpSurfacePositionZTextBox);
			resources.ApplyResources(this.mpSurfaceManualVolumeGroupBox, "mpSurfaceManualVolumeGroupBox");
			this.mpSurfaceManualVolumeGroupBox.Name = "mpSurfaceManualVolumeGroupBox";
			this.mpSurfaceManualVolumeGroupBox.TabStop = false;
			// 
			// mpSurfaceVolumeSizeLeftLabel
			// 
			resources.ApplyResources(this.mpSurfaceVolumeSizeLeftLabel, "mpSurfaceVolumeSizeLeftLabel");
			this.mpSurfaceVolumeSizeLeftLabel.Name = "mpSurfaceVolumeSizeLeftLabel";
			// 
			// mpSurfaceVolumeSizeTextBox
			// 
			resources.ApplyResources(this.mpSurfaceVolumeSizeTextBox, "mpSurfaceVolumeSizeTextBox");
			this.mpSurfaceVolumeSizeTextBox.Name = "mpSurfaceVolumeSizeTextBox";
			this.mpSurfaceVolumeSizeTextBox.TextChanged += new System.EventHandler(this.mpSurfaceVolumeSizeTextBox_TextChanged);
			this.mpSurfaceVolumeSizeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpSurfaceResolutionLevelLabel
			// 
			resources.ApplyResources(this.mpSurfaceResolutionLevelLabel, "mpSurfaceResolutionLevelLabel");
			this.mpSurfaceResolutionLevelLabel.Name = "mpSurfaceResolutionLevelLabel";
			// 
			// mpSurfaceResolutionLevelComboBox
			// 
			this.mpSurfaceResolutionLevelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.mpSurfaceResolutionLevelComboBox, "mpSurfaceResolutionLevelComboBox");
			this.mpSurfaceResolutionLevelComboBox.Items.AddRange(new object[] {
            resources.GetString("mpSurfaceResolutionLevelComboBox.Items"),
            resources.GetString("mpSurfaceResolutionLevelComboBox.Items1"),
            resources.GetString("mpSurfaceResolutionLevelComboBox.Items2")});
			this.mpSurfaceResolutionLevelComboBox.Name = "mpSurfaceResolutionLevelComboBox";
			this.mpSurfaceResolutionLevelComboBox.SelectedIndexChanged += new System.EventHandler(this.mpSurfaceResolutionLevelComboBox_SelectedIndexChanged);
			// 
			// mpSurfaceVolumeSizeRightLabel
			// 
			resources.ApplyResources(this.mpSurfaceVolumeSizeRightLabel, "mpSurfaceVolumeSizeRightLabel");
			this.mpSurfaceVolumeSizeRightLabel.Name = "mpSurfaceVolumeSizeRightLabel";
			// 
			// mpSurfacePositionLabel
			// 
			resources.ApplyResources(this.mpSurfacePositionLabel, "mpSurfacePositionLabel");
			this.mpSurfacePositionLabel.Name = "mpSurfacePositionLabel";
			// 
			// mpSurfaceAngleUnitsLabel
			// 
			resources.ApplyResources(this.mpSurfaceAngleUnitsLabel, "mpSurfaceAngleUnitsLabel");
			this.mpSurfaceAngleUnitsLabel.Name = "mpSurfaceAngleUnitsLabel";
			// 
			// mpSurfaceXLabel
			// 
			resources.ApplyResources(this.mpSurfaceXLabel, "mpSurfaceXLabel");
			this.mpSurfaceXLabel.Name = "mpSurfaceXLabel";
			// 
			// mpSurfacePositionUnitsLabel
			// 
			resources.ApplyResources(this.mpSurfacePositionUnitsLabel, "mpSurfacePositionUnitsLabel");
			this.mpSurfacePositionUnitsLabel.Name = "mpSurfacePositionUnitsLabel";
			// 
			// mpSurfaceYLabel
			// 
			resources.ApplyResources(this.mpSurfaceYLabel, "mpSurfaceYLabel");
			this.mpSurfaceYLabel.Name = "mpSurfaceYLabel";
			// 
			// mpSurfaceAngleXTextBox
			// 
			resources.ApplyResources(this.mpSurfaceAngleXTextBox, "mpSurfaceAngleXTextBox");
			this.mpSurfaceAngleXTextBox.Name = "mpSurfaceAngleXTextBox";
			this.mpSurfaceAngleXTextBox.TextChanged += new System.EventHandler(this.mpSurfaceAngleTextBox_TextChanged);
			this.mpSurfaceAngleXTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpSurfaceZLabel
			// 
			resources.ApplyResources(this.mpSurfaceZLabel, "mpSurfaceZLabel");
			this.mpSurfaceZLabel.Name = "mpSurfaceZLabel";
			// 
			// mpSurfaceAngleZTextBox
			// 
			resources.ApplyResources(this.mpSurfaceAngleZTextBox, "mpSurfaceAngleZTextBox");
			this.mpSurfaceAngleZTextBox.Name = "mpSurfaceAngleZTextBox";
			this.mpSurfaceAngleZTextBox.TextChanged += new System.EventHandler(this.mpSurfaceAngleTextBox_TextChanged);
			this.mpSurfaceAngleZTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpSurfacePositionXTextBox
			// 
			resources.ApplyResources(this.mpSurfacePositionXTextBox, "mpSurfacePositionXTextBox");
			this.mpSurfacePositionXTextBox.Name = "mpSurfacePositionXTextBox";
			this.mpSurfacePositionXTextBox.TextChanged += new System.EventHandler(this.mpSurfacePositionTextBox_TextChanged);
			this.mpSurfacePositionXTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpSurfaceAngleYTextBox
			// 
			resources.ApplyResources(this.mpSurfaceAngleYTextBox, "mpSurfaceAngleYTextBox");
			this.mpSurfaceAngleYTextBox.Name = "mpSurfaceAngleYTextBox";
			this.mpSurfaceAngleYTextBox.TextChanged += new System.EventHandler(this.mpSurfaceAngleTextBox_TextChanged);
			this.mpSurfaceAngleYTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpSurfacePositionYTextBox
			// 
			resources.ApplyResources(this.mpSurfacePositionYTextBox, "mpSurfacePositionYTextBox");
			this.mpSurfacePositionYTextBox.Name = "mpSurfacePositionYTextBox";
			this.mpSurfacePositionYTextBox.TextChanged += new System.EventHandler(this.mpSurfacePositionTextBox_TextChanged);
			this.mpSurfacePositionYTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpSurfaceAngleLabel
			// 
			resources.ApplyResources(this.mpSurfaceAngleLabel, "mpSurfaceAngleLabel");
			this.mpSurfaceAngleLabel.Name = "mpSurfaceAngleLabel";
			// 
			// mpSurfacePositionZTextBox
			// 
			resources.ApplyResources(this.mpSurfacePositionZTextBox, "mpSurfacePositionZTextBox");
			this.mpSurfacePositionZTextBox.Name = "mpSurfacePositionZTextBox";
			this.mpSurfacePositionZTextBox.TextChanged += new System.EventHandler(this.mpSurfacePositionTextBox_TextChanged);
			this.mpSurfacePositionZTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpSurfaceParametersSurfaceNotAvailablePictureBox
			// 
			resources.ApplyResources(this.mpSurfaceParametersSurfaceNotAvailablePictureBox, "mpSurfaceParametersSurfaceNotAvailablePictureBox");
			this.mpSurfaceParametersSurfaceNotAvailablePictureBox.Name = "mpSurfaceParametersSurfaceNotAvailablePictureBox";
			this.mpSurfaceParametersSurfaceNotAvailablePictureBox.TabStop = false;
			// 
			// mpSurfaceParametersSurfaceNotAvailableLabel
			// 
			resources.ApplyResources(this.mpSurfaceParametersSurfaceNotAvailableLabel, "mpSurfaceParametersSurfaceNotAvailableLabel");
			this.mpSurfaceParametersSurfaceNotAvailableLabel.Name = "mpSurfaceParametersSurfaceNotAvailableLabel";
			// 
			// mpSurfaceParametersUpdateSurfaceButton
			// 
			this.mpSurfaceParametersUpdateSurfaceButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpSurfaceParametersUpdateSurfaceButton, "mpSurfaceParametersUpdateSurfaceButton");
			this.mpSurfaceParametersUpdateSurfaceButton.Name = "mpSurfaceParametersUpdateSurfaceButton";
			this.mpSurfaceParametersUpdateSurfaceButton.UseVisualStyleBackColor = false;
			this.mpSurfaceParametersUpdateSurfaceButton.Click += new System.EventHandler(this.mpSurfaceParametersUpdateSurfaceButton_Click);
			// 
			// mpFacetsDetailsExpando
			// 
			resources.ApplyResources(this.mpFacetsDetailsExpando, "mpFacetsDetailsExpando");
			this.mpFacetsDetailsExpando.Animate = true;
			this.mpFacetsDetailsExpando.Available = true;
			this.mpFacetsDetailsExpando.ExpandedHeight = 89;
			this.mpFacetsDetailsExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpFacetsDetailsTrianglesLabel,
            this.mpFacetsDetailsVerticesLabel,
            this.mpBoundariesCountLabel});
			this.mpFacetsDetailsExpando.Name = "mpFacetsDetailsExpando";
			this.mpFacetsDetailsExpando.TabStop = false;
			// 
			// mpFacetsDetailsTrianglesLabel
			// 
			resources.ApplyResources(this.mpFacetsDetailsTrianglesLabel, "mpFacetsDetailsTrianglesLabel");
			this.mpFacetsDetailsTrianglesLabel.Name = "mpFacetsDetailsTrianglesLabel";
			// 
			// mpFacetsDetailsVerticesLabel
			// 
			resources.ApplyResources(this.mpFacetsDetailsVerticesLabel, "mpFacetsDetailsVerticesLabel");
			this.mpFacetsDetailsVerticesLabel.Name = "mpFacetsDetailsVerticesLabel";
			// 
			// mpBoundariesCountLabel
			// 
			resources.ApplyResources(this.mpBoundariesCountLabel, "mpBoundariesCountLabel");
			this.mpBoundariesCountLabel.Name = "mpBoundariesCountLabel";
			// 
			// mpTextureDetailsExpando
			// 
			resources.ApplyResources(this.mpTextureDetailsExpando, "mpTextureDetailsExpando");
			this.mpTextureDetailsExpando.Animate = true;
			this.mpTextureDetailsExpando.Available = true;
			this.mpTextureDetailsExpando.ExpandedHeight = 84;
			this.mpTextureDetailsExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpTextureDetailsMaximumSizeLabel,
            this.mpTextureDetailsCurrentSizeLabel,
            this.mpTextureDetailsResolutionLabel});
			this.mpTextureDetailsExpando.Name = "mpTextureDetailsExpando";
			// 
			// mpTextureDetailsMaximumSizeLabel
			// 
			resources.ApplyResources(this.mpTextureDetailsMaximumSizeLabel, "mpTextureDetailsMaximumSizeLabel");
			this.mpTextureDetailsMaximumSizeLabel.Name = "mpTextureDetailsMaximumSizeLabel";
			// 
			// mpTextureDetailsCurrentSizeLabel
			// 
			resources.ApplyResources(this.mpTextureDetailsCurrentSizeLabel, "mpTextureDetailsCurrentSizeLabel");
			this.mpTextureDetailsCurrentSizeLabel.Name = "mpTextureDetailsCurrentSizeLabel";
			// 
			// mpTextureDetailsResolutionLabel
			// 
			resources.ApplyResources(this.mpTextureDetailsResolutionLabel, "mpTextureDetailsResolutionLabel");
			this.mpTextureDetailsResolutionLabel.Name = "mpTextureDetailsResolutionLabel";
			// 
			// mpRecycleBinDetailExpando
			// 
			resources.ApplyResources(this.mpRecycleBinDetailExpando, "mpRecycleBinDetailExpando");
			this.mpRecycleBinDetailExpando.Animate = true;
			this.mpRecycleBinDetailExpando.Available = true;
			this.mpRecycleBinDetailExpando.ExpandedHeight = 56;
			this.mpRecycleBinDetailExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpRecycleBinDeletedDetailsLabel});
			this.mpRecycleBinDetailExpando.Name = "mpRecycleBinDetailExpando";
			this.mpRecycleBinDetailExpando.TabStop = false;
			// 
			// mpRecycleBinDeletedDetailsLabel
			// 
			resources.ApplyResources(this.mpRecycleBinDeletedDetailsLabel, "mpRecycleBinDeletedDetailsLabel");
			this.mpRecycleBinDeletedDetailsLabel.Name = "mpRecycleBinDeletedDetailsLabel";
			// 
			// mpDeletedFacetsExpando
			// 
			resources.ApplyResources(this.mpDeletedFacetsExpando, "mpDeletedFacetsExpando");
			this.mpDeletedFacetsExpando.Animate = true;
			this.mpDeletedFacetsExpando.Available = true;
			this.mpDeletedFacetsExpando.ExpandedHeight = 256;
			this.mpDeletedFacetsExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpDeletedFacetsListView,
            this.mpButtonRestore,
            this.mpRecycleBinClearSelectionButton});
			this.mpDeletedFacetsExpando.Name = "mpDeletedFacetsExpando";
			// 
			// mpDeletedFacetsListView
			// 
			this.mpDeletedFacetsListView.HideSelection = false;
			this.mpDeletedFacetsListView.LargeImageList = this.mpListViewImageList;
			resources.ApplyResources(this.mpDeletedFacetsListView, "mpDeletedFacetsListView");
			this.mpDeletedFacetsListView.MultiSelect = false;
			this.mpDeletedFacetsListView.Name = "mpDeletedFacetsListView";
			this.mpDeletedFacetsListView.SmallImageList = this.mpListViewImageList;
			this.mpDeletedFacetsListView.UseCompatibleStateImageBehavior = false;
			this.mpDeletedFacetsListView.View = System.Windows.Forms.View.List;
			this.mpDeletedFacetsListView.SelectedIndexChanged += new System.EventHandler(this.mpDeletedFacetsListView_SelectedIndexChanged);
			// 
			// mpButtonRestore
			// 
			resources.ApplyResources(this.mpButtonRestore, "mpButtonRestore");
			this.mpButtonRestore.Name = "mpButtonRestore";
			this.mpButtonRestore.UseVisualStyleBackColor = true;
			this.mpButtonRestore.Click += new System.EventHandler(this.mpButtonRestore_Click);
			// 
			// mpRecycleBinClearSelectionButton
			// 
			resources.ApplyResources(this.mpRecycleBinClearSelectionButton, "mpRecycleBinClearSelectionButton");
			this.mpRecycleBinClearSelectionButton.Name = "mpRecycleBinClearSelectionButton";
			this.mpRecycleBinClearSelectionButton.UseVisualStyleBackColor = true;
			this.mpRecycleBinClearSelectionButton.Click += new System.EventHandler(this.mpRecycleBinClearSelectionButton_Click);
			// 
			// mpDeletedFacetsDetailsExpando
			// 
			resources.ApplyResources(this.mpDeletedFacetsDetailsExpando, "mpDeletedFacetsDetailsExpando");
			this.mpDeletedFacetsDetailsExpando.Animate = true;
			this.mpDeletedFacetsDetailsExpando.Available = true;
			this.mpDeletedFacetsDetailsExpando.ExpandedHeight = 56;
			this.mpDeletedFacetsDetailsExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpDeletedFacetsTrianglesLabel});
			this.mpDeletedFacetsDetailsExpando.Name = "mpDeletedFacetsDetailsExpando";
			this.mpDeletedFacetsDetailsExpando.TabStop = false;
			// 
			// mpDeletedFacetsTrianglesLabel
			// 
			resources.ApplyResources(this.mpDeletedFacetsTrianglesLabel, "mpDeletedFacetsTrianglesLabel");
			this.mpDeletedFacetsTrianglesLabel.Name = "mpDeletedFacetsTrianglesLabel";
			// 
			// mpFeatureDetailsExpando
			// 
			resources.ApplyResources(this.mpFeatureDetailsExpando, "mpFeatureDetailsExpando");
			this.mpFeatureDetailsExpando.Animate = true;
			this.mpFeatureDetailsExpando.Available = true;
			this.mpFeatureDetailsExpando.ExpandedHeight = 119;
			this.mpFeatureDetailsExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpFeaturePositionLabel,
            this.mpFeatureNormalLabel,
            this.mpFeatureDetailsCenterLabel,
            this.mpFeatureDetailsNormalLabel,
            this.mpFeatureDetailsStatusLabel,
            this.mpFeatureStatusLabel,
            this.mpFeatureDetailsTypeLabel,
            this.mpFeatureTypeLabel,
            this.mpFeatureDetailsCodeLabel,
            this.mpFeatureCodeLabel});
			this.mpFeatureDetailsExpando.Name = "mpFeatureDetailsExpando";
			this.mpFeatureDetailsExpando.TabStop = false;
			// 
			// mpFeaturePositionLabel
			// 
			resources.ApplyResources(this.mpFeaturePositionLabel, "mpFeaturePositionLabel");
			this.mpFeaturePositionLabel.Name = "mpFeaturePositionLabel";
			// 
			// mpFeatureNormalLabel
			// 
			resources.ApplyResources(this.mpFeatureNormalLabel, "mpFeatureNormalLabel");
			this.mpFeatureNormalLabel.Name = "mpFeatureNormalLabel";
			// 
			// mpFeatureDetailsCenterLabel
			// 
			resources.ApplyResources(this.mpFeatureDetailsCenterLabel, "mpFeatureDetailsCenterLabel");
			this.mpFeatureDetailsCenterLabel.Name = "mpFeatureDetailsCenterLabel";
			// 
			// mpFeatureDetailsNormalLabel
			// 
			resources.ApplyResources(this.mpFeatureDetailsNormalLabel, "mpFeatureDetailsNormalLabel");
			this.mpFeatureDetailsNormalLabel.Name = "mpFeatureDetailsNormalLabel";
			// 
			// mpFeatureDetailsStatusLabel
			// 
			resources.ApplyResources(this.mpFeatureDetailsStatusLabel, "mpFeatureDetailsStatusLabel");
			this.mpFeatureDetailsStatusLabel.Name = "mpFeatureDetailsStatusLabel";
			// 
			// mpFeatureStatusLabel
			// 
			resources.ApplyResources(this.mpFeatureStatusLabel, "mpFeatureStatusLabel");
			this.mpFeatureStatusLabel.Name = "mpFeatureStatusLabel";
			// 
			// mpFeatureDetailsTypeLabel
			// 
			resources.ApplyResources(this.mpFeatureDetailsTypeLabel, "mpFeatureDetailsTypeLabel");
			this.mpFeatureDetailsTypeLabel.Name = "mpFeatureDetailsTypeLabel";
			// 
			// mpFeatureTypeLabel
			// 
			resources.ApplyResources(this.mpFeatureTypeLabel, "mpFeatureTypeLabel");
			this.mpFeatureTypeLabel.Name = "mpFeatureTypeLabel";
			// 
			// mpFeatureDetailsCodeLabel
			// 
			resources.ApplyResources(this.mpFeatureDetailsCodeLabel, "mpFeatureDetailsCodeLabel");
			this.mpFeatureDetailsCodeLabel.Name = "mpFeatureDetailsCodeLabel";
			// 
			// mpFeatureCodeLabel
			// 
			resources.ApplyResources(this.mpFeatureCodeLabel, "mpFeatureCodeLabel");
			this.mpFeatureCodeLabel.Name = "mpFeatureCodeLabel";
			// 
			// mpEntityDetailsExpando
			// 
			resources.ApplyResources(this.mpEntityDetailsExpando, "mpEntityDetailsExpando");
			this.mpEntityDetailsExpando.Available = true;
			this.mpEntityDetailsExpando.ExpandedHeight = 153;
			this.mpEntityDetailsExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpShowEntityColorMapButton,
            this.mpColorMapGroupBox});
			this.mpEntityDetailsExpando.Name = "mpEntityDetailsExpando";
			// 
			// mpShowEntityColorMapButton
			// 
			resources.ApplyResources(this.mpShowEntityColorMapButton, "mpShowEntityColorMapButton");
			this.mpShowEntityColorMapButton.Name = "mpShowEntityColorMapButton";
			this.mpShowEntityColorMapButton.UseVisualStyleBackColor = true;
			this.mpShowEntityColorMapButton.Click += new System.EventHandler(this.mpShowEntityColorMapButton_Click);
			// 
			// mpColorMapGroupBox
			// 
			this.mpColorMapGroupBox.Controls.Add(this.mpEntityColorMapControl);
			resources.ApplyResources(this.mpColorMapGroupBox, "mpColorMapGroupBox");
			this.mpColorMapGroupBox.Name = "mpColorMapGroupBox";
			this.mpColorMapGroupBox.TabStop = false;
			// 
			// mpEntityColorMapControl
			// 
			resources.ApplyResources(this.mpEntityColorMapControl, "mpEntityColorMapControl");
			this.mpEntityColorMapControl.Name = "mpEntityColorMapControl";
			this.mpEntityColorMapControl.ShowColorPictureBox = true;
			// 
			// mpBoundaryDetailExpando
			// 
			resources.ApplyResources(this.mpBoundaryDetailExpando, "mpBoundaryDetailExpando");
			this.mpBoundaryDetailExpando.Available = true;
			this.mpBoundaryDetailExpando.ExpandedHeight = 56;
			this.mpBoundaryDetailExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpBoundaryPointCountLabel});
			this.mpBoundaryDetailExpando.Name = "mpBoundaryDetailExpando";
			// 
			// mpBoundaryPointCountLabel
			// 
			resources.ApplyResources(this.mpBoundaryPointCountLabel, "mpBoundaryPointCountLabel");
			this.mpBoundaryPointCountLabel.Name = "mpBoundaryPointCountLabel";
			// 
			// mpFacetsParametersExpando
			// 
			resources.ApplyResources(this.mpFacetsParametersExpando, "mpFacetsParametersExpando");
			this.mpFacetsParametersExpando.Animate = true;
			this.mpFacetsParametersExpando.Available = true;
			this.mpFacetsParametersExpando.ExpandedHeight = 473;
			this.mpFacetsParametersExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpFacetsFillPositioningFeaturesCheckBox,
            this.mpFacetsApplyButton,
            this.mpFacetsCancelButton,
            this.mpFacetsSpikeFilterLabel,
            this.mpFacetsSpikeFilterTrackBar,
            this.mpFacetsOffLabel,
            this.mpFacetsMaxLabel,
            this.mpProtectFacetsButton,
            this.mpRemoveIsolatedPatchesTrackBar,
            this.mpSmallerLabel,
            this.mpLargerLabel,
            this.mpIsolatedPatchesSizeLabel,
            this.mpFacetsDecimateTriangleLabel,
            this.mpFacetsDecimateTriangleOffLabel,
            this.mpFacetsDecimateTriangleMaxLabel,
            this.mpFacetsDecimateTriangleTrackBar,
            this.mpBorderFilteringLabel,
            this.mpBorderFilteringOffLabel,
            this.mpBorderFilteringTrackBar,
            this.mpBorderFilteringMaxLabel,
            this.mpFacetsFillHolesLabel,
            this.mpFacetsFillHolesTrackBar,
            this.mpFacetsFillHolesSmallerLabel,
            this.mpFacetsFillHolesLargerLabel});
			this.mpFacetsParametersExpando.Name = "mpFacetsParametersExpando";
			// 
			// mpFacetsFillPositioningFeaturesCheckBox
			// 
			resources.ApplyResources(this.mpFacetsFillPositioningFeaturesCheckBox, "mpFacetsFillPositioningFeaturesCheckBox");
			this.mpFacetsFillPositioningFeaturesCheckBox.Name = "mpFacetsFillPositioningFeaturesCheckBox";
			this.mpFacetsFillPositioningFeaturesCheckBox.CheckedChanged += new System.EventHandler(this.mpFacetsFillPositioningFeaturesCheckBox_CheckedChanged);
			// 
			// mpFacetsApplyButton
			// 
			this.mpFacetsApplyButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpFacetsApplyButton, "mpFacetsApplyButton");
			this.mpFacetsApplyButton.Name = "mpFacetsApplyButton";
			this.mpFacetsApplyButton.UseVisualStyleBackColor = false;
			this.mpFacetsApplyButton.Click += new System.EventHandler(this.mpFacetsApplyButton_Click);
			// 
			// mpFacetsCancelButton
			// 
			this.mpFacetsCancelButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpFacetsCancelButton, "mpFacetsCancelButton");
			this.mpFacetsCancelButton.Name = "mpFacetsCancelButton";
			this.mpFacetsCancelButton.UseVisualStyleBackColor = false;
			this.mpFacetsCancelButton.Click += new System.EventHandler(this.mpFacetsCancelButton_Click);
			// 
			// mpFacetsSpikeFilterLabel
			// 
			resources.ApplyResources(this.mpFacetsSpikeFilterLabel, "mpFacetsSpikeFilterLabel");
			this.mpFacetsSpikeFilterLabel.Name = "mpFacetsSpikeFilterLabel";
			// 
			// mpFacetsSpikeFilterTrackBar
			// 
			resources.ApplyResources(this.mpFacetsSpikeFilterTrackBar, "mpFacetsSpikeFilterTrackBar");
			this.mpFacetsSpikeFilterTrackBar.LargeChange = 1;
			this.mpFacetsSpikeFilterTrackBar.Name = "mpFacetsSpikeFilterTrackBar";
			this.mpFacetsSpikeFilterTrackBar.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.mpFacetsSpikeFilterTrackBar.ValueChanged += new System.EventHandler(this.mpFacetsSpikeFilterTrackBar_Scroll);
			this.mpFacetsSpikeFilterTrackBar.Scroll += new System.EventHandler(this.mpFacetsSpikeFilterTrackBar_Scroll);
			// 
			// mpFacetsOffLabel
			// 
			resources.ApplyResources(this.mpFacetsOffLabel, "mpFacetsOffLabel");
			this.mpFacetsOffLabel.Name = "mpFacetsOffLabel";
			// 
			// mpFacetsMaxLabel
			// 
			resources.ApplyResources(this.mpFacetsMaxLabel, "mpFacetsMaxLabel");
			this.mpFacetsMaxLabel.Name = "mpFacetsMaxLabel";
			// 
			// mpProtectFacetsButton
			// 
			resources.ApplyResources(this.mpProtectFacetsButton, "mpProtectFacetsButton");
			this.mpProtectFacetsButton.BackColor = System.Drawing.SystemColors.Control;
			this.mpProtectFacetsButton.Name = "mpProtectFacetsButton";
			this.mpProtectFacetsButton.UseVisualStyleBackColor = false;
			this.mpProtectFacetsButton.CheckedChanged += new System.EventHandler(this.mpProtectFacetsButton_CheckedChanged);
			// 
			// mpRemoveIsolatedPatchesTrackBar
			// 
			resources.ApplyResources(this.mpRemoveIsolatedPatchesTrackBar, "mpRemoveIsolatedPatchesTrackBar");
			this.mpRemoveIsolatedPatchesTrackBar.LargeChange = 1;
			this.mpRemoveIsolatedPatchesTrackBar.Maximum = 100;
			this.mpRemoveIsolatedPatchesTrackBar.Name = "mpRemoveIsolatedPatchesTrackBar";
			this.mpRemoveIsolatedPatchesTrackBar.TickFrequency = 10;
			this.mpRemoveIsolatedPatchesTrackBar.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.mpRemoveIsolatedPatchesTrackBar.Value = 10;
			this.mpRemoveIsolatedPatchesTrackBar.ValueChanged += new System.EventHandler(this.mpRemoveIsolatedPatchesTrackBar_Scroll);
			this.mpRemoveIsolatedPatchesTrackBar.Scroll += new System.EventHandler(this.mpRemoveIsolatedPatchesTrackBar_Scroll);
			// 
			// mpSmallerLabel
			// 
			resources.ApplyResources(this.mpSmallerLabel, "mpSmallerLabel");
			this.mpSmallerLabel.Name = "mpSmallerLabel";
			// 
			// mpLargerLabel
			// 
			resources.ApplyResources(this.mpLargerLabel, "mpLargerLabel");
			this.mpLargerLabel.Name = "mpLargerLabel";
			// 
			// mpIsolatedPatchesSizeLabel
			// 
			resources.ApplyResources(this.mpIsolatedPatchesSizeLabel, "mpIsolatedPatchesSizeLabel");
			this.mpIsolatedPatchesSizeLabel.Name = "mpIsolatedPatchesSizeLabel";
			// 
			// mpFacetsDecimateTriangleLabel
			// 
			resources.ApplyResources(this.mpFacetsDecimateTriangleLabel, "mpFacetsDecimateTriangleLabel");
			this.mpFacetsDecimateTriangleLabel.Name = "mpFacetsDecimateTriangleLabel";
			// 
			// mpFacetsDecimateTriangleOffLabel
			// 
			resources.ApplyResources(this.mpFacetsDecimateTriangleOffLabel, "mpFacetsDecimateTriangleOffLabel");
			this.mpFacetsDecimateTriangleOffLabel.Name = "mpFacetsDecimateTriangleOffLabel";
			// 
			// mpFacetsDecimateTriangleMaxLabel
			// 
			resources.ApplyResources(this.mpFacetsDecimateTriangleMaxLabel, "mpFacetsDecimateTriangleMaxLabel");
			this.mpFacetsDecimateTriangleMaxLabel.Name = "mpFacetsDecimateTriangleMaxLabel";
			// 
			// mpFacetsDecimateTriangleTrackBar
			// 
			resources.ApplyResources(this.mpFacetsDecimateTriangleTrackBar, "mpFacetsDecimateTriangleTrackBar");
			this.mpFacetsDecimateTriangleTrackBar.LargeChange = 1;
			this.mpFacetsDecimateTriangleTrackBar.Maximum = 100;
			this.mpFacetsDecimateTriangleTrackBar.Name = "mpFacetsDecimateTriangleTrackBar";
			this.mpFacetsDecimateTriangleTrackBar.TickFrequency = 10;
			this.mpFacetsDecimateTriangleTrackBar.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.mpFacetsDecimateTriangleTrackBar.ValueChanged += new System.EventHandler(this.mpFacetsDecimateTriangleTrackBar_Scroll);
			this.mpFacetsDecimateTriangleTrackBar.Scroll += new System.EventHandler(this.mpFacetsDecimateTriangleTrackBar_Scroll);
			// 
			// mpBorderFilteringLabel
			// 
			resources.ApplyResources(this.mpBorderFilteringLabel, "mpBorderFilteringLabel");
			this.mpBorderFilteringLabel.Name = "mpBorderFilteringLabel";
			// 
			// mpBorderFilteringOffLabel
			// 
			resources.ApplyResources(this.mpBorderFilteringOffLabel, "mpBorderFilteringOffLabel");
			this.mpBorderFilteringOffLabel.Name = "mpBorderFilteringOffLabel";
			// 
			// mpBorderFilteringTrackBar
			// 
			resources.ApplyResources(this.mpBorderFilteringTrackBar, "mpBorderFilteringTrackBar");
			this.mpBorderFilteringTrackBar.LargeChange = 1;
			this.mpBorderFilteringTrackBar.Maximum = 100;
			this.mpBorderFilteringTrackBar.Name = "mpBorderFilteringTrackBar";
			this.mpBorderFilteringTrackBar.TickFrequency = 10;
			this.mpBorderFilteringTrackBar.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.mpBorderFilteringTrackBar.ValueChanged += new System.EventHandler(this.mpBorderFilteringTrackBar_Scroll);
			this.mpBorderFilteringTrackBar.Scroll += new System.EventHandler(this.mpBorderFilteringTrackBar_Scroll);
			// 
			// mpBorderFilteringMaxLabel
			// 
			resources.ApplyResources(this.mpBorderFilteringMaxLabel, "mpBorderFilteringMaxLabel");
			this.mpBorderFilteringMaxLabel.Name = "mpBorderFilteringMaxLabel";
			// 
			// mpFacetsFillHolesLabel
			// 
			resources.ApplyResources(this.mpFacetsFillHolesLabel, "mpFacetsFillHolesLabel");
			this.mpFacetsFillHolesLabel.Name = "mpFacetsFillHolesLabel";
			// 
			// mpFacetsFillHolesTrackBar
			// 
			resources.ApplyResources(this.mpFacetsFillHolesTrackBar, "mpFacetsFillHolesTrackBar");
			this.mpFacetsFillHolesTrackBar.LargeChange = 1;
			this.mpFacetsFillHolesTrackBar.Maximum = 100;
			this.mpFacetsFillHolesTrackBar.Name = "mpFacetsFillHolesTrackBar";
			this.mpFacetsFillHolesTrackBar.TickFrequency = 10;
			this.mpFacetsFillHolesTrackBar.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.mpFacetsFillHolesTrackBar.Value = 10;
			this.mpFacetsFillHolesTrackBar.ValueChanged += new System.EventHandler(this.mpFacetsFillHolesTrackBar_Scroll);
			this.mpFacetsFillHolesTrackBar.Scroll += new System.EventHandler(this.mpFacetsFillHolesTrackBar_Scroll);
			// 
			// mpFacetsFillHolesSmallerLabel
			// 
			resources.ApplyResources(this.mpFacetsFillHolesSmallerLabel, "mpFacetsFillHolesSmallerLabel");
			this.mpFacetsFillHolesSmallerLabel.Name = "mpFacetsFillHolesSmallerLabel";
			// 
			// mpFacetsFillHolesLargerLabel
			// 
			resources.ApplyResources(this.mpFacetsFillHolesLargerLabel, "mpFacetsFillHolesLargerLabel");
			this.mpFacetsFillHolesLargerLabel.Name = "mpFacetsFillHolesLargerLabel";
			// 
			// mpTextureParametersExpando
			// 
			resources.ApplyResources(this.mpTextureParametersExpando, "mpTextureParametersExpando");
			this.mpTextureParametersExpando.Animate = true;
			this.mpTextureParametersExpando.Available = true;
			this.mpTextureParametersExpando.ExpandedHeight = 700;
			this.mpTextureParametersExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpTextureResolutionLabel,
            this.mpTextureResolutionValueTextBox,
            this.mpTextureResolutionDpiLabel,
            this.mpTextureDefaultColorLabel,
            this.mpTextureDefaultColorRedTextBox,
            this.mpTextureDefaultColorBlueTextBox,
            this.mpTextureDefaultColorGreenTextBox,
            this.mpTextureContrastLabel,
            this.mpTextureContrastMinLabel,
            this.mpTextureContrastMaxLabel,
            this.mpTextureContrastTrackBar,
            this.mpTextureBrightnessLabel,
            this.mpTextureBrightnessMinLabel,
            this.mpTextureBrightnessMaxLabel,
            this.mpTextureBrightnessTrackBar,
            this.mpTextureOptimizeTextureButton,
            this.mpTextureApplyButton,
            this.mpTextureCancelButton,
            this.mpTextureContrastTextBox,
            this.mpTextureBrightnessTextBox,
            this.mpPaintPositioningFeaturesCheckBox,
            this.mpTextureDefaultColorRgbLabel,
            this.mpTextureSaveSnapshotButton,
            this.mpTextureOpenSnapshotButton,
            this.mpTextureProjectionLabel,
            this.mpTextureProjectionComboBox,
            this.mpTextureSaveTextureButton,
            this.mpTextureOpenTextureButton,
            this.mpTextureProjectionParametersGroupBox,
            this.mpTextureViewTextureButton,
            this.mpTextureEnableTextureCheckBox});
			this.mpTextureParametersExpando.Name = "mpTextureParametersExpando";
			// 
			// mpTextureResolutionLabel
			// 
			resources.ApplyResources(this.mpTextureResolutionLabel, "mpTextureResolutionLabel");
			this.mpTextureResolutionLabel.Name = "mpTextureResolutionLabel";
			// 
			// mpTextureResolutionValueTextBox
			// 
			resources.ApplyResources(this.mpTextureResolutionValueTextBox, "mpTextureResolutionValueTextBox");
			this.mpTextureResolutionValueTextBox.Name = "mpTextureResolutionValueTextBox";
			this.mpTextureResolutionValueTextBox.TextChanged += new System.EventHandler(this.mpTextureResolutionValueTextBox_TextChanged);
			this.mpTextureResolutionValueTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpTextureResolutionDpiLabel
			// 
			resources.ApplyResources(this.mpTextureResolutionDpiLabel, "mpTextureResolutionDpiLabel");
			this.mpTextureResolutionDpiLabel.Name = "mpTextureResolutionDpiLabel";
			// 
			// mpTextureDefaultColorLabel
			// 
			resources.ApplyResources(this.mpTextureDefaultColorLabel, "mpTextureDefaultColorLabel");
			this.mpTextureDefaultColorLabel.Name = "mpTextureDefaultColorLabel";
			// 
			// mpTextureDefaultColorRedTextBox
			// 
			resources.ApplyResources(this.mpTextureDefaultColorRedTextBox, "mpTextureDefaultColorRedTextBox");
			this.mpTextureDefaultColorRedTextBox.Name = "mpTextureDefaultColorRedTextBox";
			this.mpTextureDefaultColorRedTextBox.TextChanged += new System.EventHandler(this.mpTextureDefaultColorRedTextBox_TextChanged);
			this.mpTextureDefaultColorRedTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpTextureDefaultColorBlueTextBox
			// 
			resources.ApplyResources(this.mpTextureDefaultColorBlueTextBox, "mpTextureDefaultColorBlueTextBox");
			this.mpTextureDefaultColorBlueTextBox.Name = "mpTextureDefaultColorBlueTextBox";
			this.mpTextureDefaultColorBlueTextBox.TextChanged += new System.EventHandler(this.mpTextureDefaultColorBlueTextBox_TextChanged);
			this.mpTextureDefaultColorBlueTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpTextureDefaultColorGreenTextBox
			// 
			resources.ApplyResources(this.mpTextureDefaultColorGreenTextBox, "mpTextureDefaultColorGreenTextBox");
			this.mpTextureDefaultColorGreenTextBox.Name = "mpTextureDefaultColorGreenTextBox";
			this.mpTextureDefaultColorGreenTextBox.TextChanged += new System.EventHandler(this.mpTextureDefaultColorGreenTextBox_TextChanged);
			this.mpTextureDefaultColorGreenTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpTextureContrastLabel
			// 
			resources.ApplyResources(this.mpTextureContrastLabel, "mpTextureContrastLabel");
			this.mpTextureContrastLabel.Name = "mpTextureContrastLabel";
			// 
			// mpTextureContrastMinLabel
			// 
			resources.ApplyResources(this.mpTextureContrastMinLabel, "mpTextureContrastMinLabel");
			this.mpTextureContrastMinLabel.Name = "mpTextureContrastMinLabel";
			// 
			// mpTextureContrastMaxLabel
			// 
			resources.ApplyResources(this.mpTextureContrastMaxLabel, "mpTextureContrastMaxLabel");
			this.mpTextureContrastMaxLabel.Name = "mpTextureContrastMaxLabel";
			// 
			// mpTextureContrastTrackBar
			// 
			resources.ApplyResources(this.mpTextureContrastTrackBar, "mpTextureContrastTrackBar");
			this.mpTextureContrastTrackBar.LargeChange = 10;
			this.mpTextureContrastTrackBar.Maximum = 200;
			this.mpTextureContrastTrackBar.Name = "mpTextureContrastTrackBar";
			this.mpTextureContrastTrackBar.TickFrequency = 10;
			this.mpTextureContrastTrackBar.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.mpTextureContrastTrackBar.ValueChanged += new System.EventHandler(this.mpTextureContrastTrackBar_Scroll);
			this.mpTextureContrastTrackBar.Scroll += new System.EventHandler(this.mpTextureContrastTrackBar_Scroll);
			// 
			// mpTextureBrightnessLabel
			// 
			resources.ApplyResources(this.mpTextureBrightnessLabel, "mpTextureBrightnessLabel");
			this.mpTextureBrightnessLabel.Name = "mpTextureBrightnessLabel";
			// 
			// mpTextureBrightnessMinLabel
			// 
			resources.ApplyResources(this.mpTextureBrightnessMinLabel, "mpTextureBrightnessMinLabel");
			this.mpTextureBrightnessMinLabel.Name = "mpTextureBrightnessMinLabel";
			// 
			// mpTextureBrightnessMaxLabel
			// 
			resources.ApplyResources(this.mpTextureBrightnessMaxLabel, "mpTextureBrightnessMaxLabel");
			this.mpTextureBrightnessMaxLabel.Name = "mpTextureBrightnessMaxLabel";
			// 
			// mpTextureBrightnessTrackBar
			// 
			resources.ApplyResources(this.mpTextureBrightnessTrackBar, "mpTextureBrightnessTrackBar");
			this.mpTextureBrightnessTrackBar.LargeChange = 10;
			this.mpTextureBrightnessTrackBar.Maximum = 200;
			this.mpTextureBrightnessTrackBar.Name = "mpTextureBrightnessTrackBar";
			this.mpTextureBrightnessTrackBar.TickFrequency = 10;
			this.mpTextureBrightnessTrackBar.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.mpTextureBrightnessTrackBar.ValueChanged += new System.EventHandler(this.mpTextureBrightnessTrackBar_Scroll);
			this.mpTextureBrightnessTrackBar.Scroll += new System.EventHandler(this.mpTextureBrightnessTrackBar_Scroll);
			// 
			// mpTextureOptimizeTextureButton
			// 
			this.mpTextureOptimizeTextureButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpTextureOptimizeTextureButton, "mpTextureOptimizeTextureButton");
			this.mpTextureOptimizeTextureButton.Name = "mpTextureOptimizeTextureButton";
			this.mpTextureOptimizeTextureButton.UseVisualStyleBackColor = false;
			this.mpTextureOptimizeTextureButton.Click += new System.EventHandler(this.mpTextureOptimizeTextureButton_Click);
			// 
			// mpTextureApplyButton
			// 
			this.mpTextureApplyButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpTextureApplyButton, "mpTextureApplyButton");
			this.mpTextureApplyButton.Name = "mpTextureApplyButton";
			this.mpTextureApplyButton.UseVisualStyleBackColor = false;
			this.mpTextureApplyButton.Click += new System.EventHandler(this.mpTextureApplyButton_Click);
			// 
			// mpTextureCancelButton
			// 
			this.mpTextureCancelButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpTextureCancelButton, "mpTextureCancelButton");
			this.mpTextureCancelButton.Name = "mpTextureCancelButton";
			this.mpTextureCancelButton.UseVisualStyleBackColor = false;
			this.mpTextureCancelButton.Click += new System.EventHandler(this.mpTextureCancelButton_Click);
			// 
			// mpTextureContrastTextBox
			// 
			resources.ApplyResources(this.mpTextureContrastTextBox, "mpTextureContrastTextBox");
			this.mpTextureContrastTextBox.Name = "mpTextureContrastTextBox";
			this.mpTextureContrastTextBox.TextChanged += new System.EventHandler(this.mpTextureContrastTextBox_TextChanged);
			this.mpTextureContrastTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpTextureBrightnessTextBox
			// 
			resources.ApplyResources(this.mpTextureBrightnessTextBox, "mpTextureBrightnessTextBox");
			this.mpTextureBrightnessTextBox.Name = "mpTextureBrightnessTextBox";
			this.mpTextureBrightnessTextBox.TextChanged += new System.EventHandler(this.mpTextureBrightnessTextBox_TextChanged);
			this.mpTextureBrightnessTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpPaintPositioningFeaturesCheckBox
			// 
			resources.ApplyResources(this.mpPaintPositioningFeaturesCheckBox, "mpPaintPositioningFeaturesCheckBox");
			this.mpPaintPositioningFeaturesCheckBox.Name = "mpPaintPositioningFeaturesCheckBox";
			this.mpPaintPositioningFeaturesCheckBox.UseVisualStyleBackColor = true;
			this.mpPaintPositioningFeaturesCheckBox.CheckedChanged += new System.EventHandler(this.mpPaintPositioningFeaturesCheckBox_CheckedChanged);
			// 
			// mpTextureDefaultColorRgbLabel
			// 
			resources.ApplyResources(this.mpTextureDefaultColorRgbLabel, "mpTextureDefaultColorRgbLabel");
			this.mpTextureDefaultColorRgbLabel.Name = "mpTextureDefaultColorRgbLabel";
			// 
			// mpTextureSaveSnapshotButton
			// 
			this.mpTextureSaveSnapshotButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpTextureSaveSnapshotButton, "mpTextureSaveSnapshotButton");
			this.mpTextureSaveSnapshotButton.Name = "mpTextureSaveSnapshotButton";
			this.mpTextureSaveSnapshotButton.UseVisualStyleBackColor = false;
			this.mpTextureSaveSnapshotButton.Click += new System.EventHandler(this.mpTextureSaveSnapshotButton_Click);
			// 
			// mpTextureOpenSnapshotButton
			// 
			this.mpTextureOpenSnapshotButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpTextureOpenSnapshotButton, "mpTextureOpenSnapshotButton");
			this.mpTextureOpenSnapshotButton.Name = "mpTextureOpenSnapshotButton";
			this.mpTextureOpenSnapshotButton.UseVisualStyleBackColor = false;
			this.mpTextureOpenSnapshotButton.Click += new System.EventHandler(this.mpTextureOpenSnapshotButton_Click);
			// 
			// mpTextureProjectionLabel
			// 
			resources.ApplyResources(this.mpTextureProjectionLabel, "mpTextureProjectionLabel");
			this.mpTextureProjectionLabel.Name = "mpTextureProjectionLabel";
			// 
			// mpTextureProjectionComboBox
			// 
			this.mpTextureProjectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.mpTextureProjectionComboBox, "mpTextureProjectionComboBox");
			this.mpTextureProjectionComboBox.Items.AddRange(new object[] {
            resources.GetString("mpTextureProjectionComboBox.Items"),
            resources.GetString("mpTextureProjectionComboBox.Items1"),
            resources.GetString("mpTextureProjectionComboBox.Items2"),
            resources.GetString("mpTextureProjectionComboBox.Items3")});
			this.mpTextureProjectionComboBox.Name = "mpTextureProjectionComboBox";
			this.mpTextureProjectionComboBox.SelectedIndexChanged += new System.EventHandler(this.mpTextureProjectionComboBox_SelectedIndexChanged);
			// 
			// mpTextureSaveTextureButton
			// 
			this.mpTextureSaveTextureButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpTextureSaveTextureButton, "mpTextureSaveTextureButton");
			this.mpTextureSaveTextureButton.Name = "mpTextureSaveTextureButton";
			this.mpTextureSaveTextureButton.UseVisualStyleBackColor = false;
			this.mpTextureSaveTextureButton.Click += new System.EventHandler(this.mpTextureSaveTextureButton_Click);
			// 
			// mpTextureOpenTextureButton
			// 
			this.mpTextureOpenTextureButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpTextureOpenTextureButton, "mpTextureOpenTextureButton");
			this.mpTextureOpenTextureButton.Name = "mpTextureOpenTextureButton";
			this.mpTextureOpenTextureButton.UseVisualStyleBackColor = false;
			this.mpTextureOpenTextureButton.Click += new System.EventHandler(this.mpTextureOpenTextureButton_Click);
			// 
			// mpTextureProjectionParametersGroupBox
			// 
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureProjectionParametersResetProjectionButton);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureProjectionParametersMoveProjectionButton);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureProjectionParametersAngleZTextBox);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureProjectionParametersAngleYTextBox);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureProjectionParametersAngleXTextBox);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureProjectionParametersAngleLabel);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureProjectionParametersPositionZTextBox);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureProjectionParametersPositionYTextBox);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureProjectionParametersPositionUnitLabel);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureProjectionParametersPositionXTextBox);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureProjectionParametersPositionLabel);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureProjectionParametersXLabel);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureProjectionParametersYLabel);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureProjectionParametersZLabel);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureProjectionParametersLengthZUnitLabel);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureProjectionParametersLengthZTextBox);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureProjectionParametersLengthZLabel);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureProjectionParametersLengthYUnitLabel);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureProjectionParametersLengthYTextBox);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureProjectionParametersLengthYLabel);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureProjectionParametersLengthXUnitLabel);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureProjectionParametersLengthXTextBox);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureProjectionParametersLengthXLabel);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureSizeLabel);
			this.mpTextureProjectionParametersGroupBox.Controls.Add(this.mpTextureSizeComboBox);
			resources.ApplyResources(this.mpTextureProjectionParametersGroupBox, "mpTextureProjectionParametersGroupBox");
			this.mpTextureProjectionParametersGroupBox.Name = "mpTextureProjectionParametersGroupBox";
			this.mpTextureProjectionParametersGroupBox.TabStop = false;
			// 
			// mpTextureProjectionParametersResetProjectionButton
			// 
			this.mpTextureProjectionParametersResetProjectionButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpTextureProjectionParametersResetProjectionButton, "mpTextureProjectionParametersResetProjectionButton");
			this.mpTextureProjectionParametersResetProjectionButton.Name = "mpTextureProjectionParametersResetProjectionButton";
			this.mpTextureProjectionParametersResetProjectionButton.UseVisualStyleBackColor = false;
			this.mpTextureProjectionParametersResetProjectionButton.Click += new System.EventHandler(this.mpTextureProjectionParametersResetProjectionButton_Click);
			// 
			// mpTextureProjectionParametersMoveProjectionButton
			// 
			resources.ApplyResources(this.mpTextureProjectionParametersMoveProjectionButton, "mpTextureProjectionParametersMoveProjectionButton");
			this.mpTextureProjectionParametersMoveProjectionButton.BackColor = System.Drawing.SystemColors.Control;
			this.mpTextureProjectionParametersMoveProjectionButton.Name = "mpTextureProjectionParametersMoveProjectionButton";
			this.mpTextureProjectionParametersMoveProjectionButton.UseVisualStyleBackColor = false;
			this.mpTextureProjectionParametersMoveProjectionButton.Click += new System.EventHandler(this.mpTextureProjectionParametersMoveProjectionButton_Click);
			// 
			// mpTextureProjectionParametersAngleZTextBox
			// 
			resources.ApplyResources(this.mpTextureProjectionParametersAngleZTextBox, "mpTextureProjectionParametersAngleZTextBox");
			this.mpTextureProjectionParametersAngleZTextBox.Name = "mpTextureProjectionParametersAngleZTextBox";
			this.mpTextureProjectionParametersAngleZTextBox.TextChanged += new System.EventHandler(this.mpTextureProjectionParametersAngleTextBox_TextChanged);
			this.mpTextureProjectionParametersAngleZTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpTextureProjectionParametersAngleYTextBox
			// 
			resources.ApplyResources(this.mpTextureProjectionParametersAngleYTextBox, "mpTextureProjectionParametersAngleYTextBox");
			this.mpTextureProjectionParametersAngleYTextBox.Name = "mpTextureProjectionParametersAngleYTextBox";
			this.mpTextureProjectionParametersAngleYTextBox.TextChanged += new System.EventHandler(this.mpTextureProjectionParametersAngleTextBox_TextChanged);
			this.mpTextureProjectionParametersAngleYTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpTextureProjectionParametersAngleXTextBox
			// 
			resources.ApplyResources(this.mpTextureProjectionParametersAngleXTextBox, "mpTextureProjectionParametersAngleXTextBox");
			this.mpTextureProjectionParametersAngleXTextBox.Name = "mpTextureProjectionParametersAngleXTextBox";
			this.mpTextureProjectionParametersAngleXTextBox.TextChanged += new System.EventHandler(this.mpTextureProjectionParametersAngleTextBox_TextChanged);
			this.mpTextureProjectionParametersAngleXTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpTextureProjectionParametersAngleLabel
			// 
			resources.ApplyResources(this.mpTextureProjectionParametersAngleLabel, "mpTextureProjectionParametersAngleLabel");
			this.mpTextureProjectionParametersAngleLabel.Name = "mpTextureProjectionParametersAngleLabel";
			// 
			// mpTextureProjectionParametersPositionZTextBox
			// 
			resources.ApplyResources(this.mpTextureProjectionParametersPositionZTextBox, "mpTextureProjectionParametersPositionZTextBox");
			this.mpTextureProjectionParametersPositionZTextBox.Name = "mpTextureProjectionParametersPositionZTextBox";
			this.mpTextureProjectionParametersPositionZTextBox.TextChanged += new System.EventHandler(this.mpTextureProjectionParametersPositionTextBox_TextChanged);
			this.mpTextureProjectionParametersPositionZTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpTextureProjectionParametersPositionYTextBox
			// 
			resources.ApplyResources(this.mpTextureProjectionParametersPositionYTextBox, "mpTextureProjectionParametersPositionYTextBox");
			this.mpTextureProjectionParametersPositionYTextBox.Name = "mpTextureProjectionParametersPositionYTextBox";
			this.mpTextureProjectionParametersPositionYTextBox.TextChanged += new System.EventHandler(this.mpTextureProjectionParametersPositionTextBox_TextChanged);
			this.mpTextureProjectionParametersPositionYTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpTextureProjectionParametersPositionUnitLabel
			// 
			resources.ApplyResources(this.mpTextureProjectionParametersPositionUnitLabel, "mpTextureProjectionParametersPositionUnitLabel");
			this.mpTextureProjectionParametersPositionUnitLabel.Name = "mpTextureProjectionParametersPositionUnitLabel";
			// 
			// mpTextureProjectionParametersPositionXTextBox
			// 
			resources.ApplyResources(this.mpTextureProjectionParametersPositionXTextBox, "mpTextureProjectionParametersPositionXTextBox");
			this.mpTextureProjectionParametersPositionXTextBox.Name = "mpTextureProjectionParametersPositionXTextBox";
			this.mpTextureProjectionParametersPositionXTextBox.TextChanged += new System.EventHandler(this.mpTextureProjectionParametersPositionTextBox_TextChanged);
			this.mpTextureProjectionParametersPositionXTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpTextureProjectionParametersPositionLabel
			// 
			resources.ApplyResources(this.mpTextureProjectionParametersPositionLabel, "mpTextureProjectionParametersPositionLabel");
			this.mpTextureProjectionParametersPositionLabel.Name = "mpTextureProjectionParametersPositionLabel";
			// 
			// mpTextureProjectionParametersXLabel
			// 
			resources.ApplyResources(this.mpTextureProjectionParametersXLabel, "mpTextureProjectionParametersXLabel");
			this.mpTextureProjectionParametersXLabel.Name = "mpTextureProjectionParametersXLabel";
			// 
			// mpTextureProjectionParametersYLabel
			// 
			resources.ApplyResources(this.mpTextureProjectionParametersYLabel, "mpTextureProjectionParametersYLabel");
			this.mpTextureProjectionParametersYLabel.Name = "mpTextureProjectionParametersYLabel";
			// 
			// mpTextureProjectionParametersZLabel
			// 
			resources.ApplyResources(this.mpTextureProjectionParametersZLabel, "mpTextureProjectionParametersZLabel");
			this.mpTextureProjectionParametersZLabel.Name = "mpTextureProjectionParametersZLabel";
			// 
			// mpTextureProjectionParametersLengthZUnitLabel
			// 
			resources.ApplyResources(this.mpTextureProjectionParametersLengthZUnitLabel, "mpTextureProjectionParametersLengthZUnitLabel");
			this.mpTextureProjectionParametersLengthZUnitLabel.Name = "mpTextureProjectionParametersLengthZUnitLabel";
			// 
			// mpTextureProjectionParametersLengthZTextBox
			// 
			resources.ApplyResources(this.mpTextureProjectionParametersLengthZTextBox, "mpTextureProjectionParametersLengthZTextBox");
			this.mpTextureProjectionParametersLengthZTextBox.Name = "mpTextureProjectionParametersLengthZTextBox";
			this.mpTextureProjectionParametersLengthZTextBox.TextChanged += new System.EventHandler(this.mpTextureProjectionParametersLengthZTextBox_TextChanged);
			this.mpTextureProjectionParametersLengthZTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpTextureProjectionParametersLengthZLabel
			// 
			resources.ApplyResources(this.mpTextureProjectionParametersLengthZLabel, "mpTextureProjectionParametersLengthZLabel");
			this.mpTextureProjectionParametersLengthZLabel.Name = "mpTextureProjectionParametersLengthZLabel";
			// 
			// mpTextureProjectionParametersLengthYUnitLabel
			// 
			resources.ApplyResources(this.mpTextureProjectionParametersLengthYUnitLabel, "mpTextureProjectionParametersLengthYUnitLabel");
			this.mpTextureProjectionParametersLengthYUnitLabel.Name = "mpTextureProjectionParametersLengthYUnitLabel";
			// 
			// mpTextureProjectionParametersLengthYTextBox
			// 
			resources.ApplyResources(this.mpTextureProjectionParametersLengthYTextBox, "mpTextureProjectionParametersLengthYTextBox");
			this.mpTextureProjectionParametersLengthYTextBox.Name = "mpTextureProjectionParametersLengthYTextBox";
			this.mpTextureProjectionParametersLengthYTextBox.TextChanged += new System.EventHandler(this.mpTextureProjectionParametersLengthYTextBox_TextChanged);
			this.mpTextureProjectionParametersLengthYTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpTextureProjectionParametersLengthYLabel
			// 
			resources.ApplyResources(this.mpTextureProjectionParametersLengthYLabel, "mpTextureProjectionParametersLengthYLabel");
			this.mpTextureProjectionParametersLengthYLabel.Name = "mpTextureProjectionParametersLengthYLabel";
			// 
			// mpTextureProjectionParametersLengthXUnitLabel
			// 
			resources.ApplyResources(this.mpTextureProjectionParametersLengthXUnitLabel, "mpTextureProjectionParametersLengthXUnitLabel");
			this.mpTextureProjectionParametersLengthXUnitLabel.Name = "mpTextureProjectionParametersLengthXUnitLabel";
			// 
			// mpTextureProjectionParametersLengthXTextBox
			// 
			resources.ApplyResources(this.mpTextureProjectionParametersLengthXTextBox, "mpTextureProjectionParametersLengthXTextBox");
			this.mpTextureProjectionParametersLengthXTextBox.Name = "mpTextureProjectionParametersLengthXTextBox";
			this.mpTextureProjectionParametersLengthXTextBox.TextChanged += new System.EventHandler(this.mpTextureProjectionParametersLengthXTextBox_TextChanged);
			this.mpTextureProjectionParametersLengthXTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpTextureProjectionParametersLengthXLabel
			// 
			resources.ApplyResources(this.mpTextureProjectionParametersLengthXLabel, "mpTextureProjectionParametersLengthXLabel");
			this.mpTextureProjectionParametersLengthXLabel.Name = "mpTextureProjectionParametersLengthXLabel";
			// 
			// mpTextureSizeLabel
			// 
			resources.ApplyResources(this.mpTextureSizeLabel, "mpTextureSizeLabel");
			this.mpTextureSizeLabel.Name = "mpTextureSizeLabel";
			// 
			// mpTextureSizeComboBox
			// 
			this.mpTextureSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.mpTextureSizeComboBox, "mpTextureSizeComboBox");
			this.mpTextureSizeComboBox.Items.AddRange(new object[] {
            resources.GetString("mpTextureSizeComboBox.Items"),
            resources.GetString("mpTextureSizeComboBox.Items1"),
            resources.GetString("mpTextureSizeComboBox.Items2"),
            resources.GetString("mpTextureSizeComboBox.Items3")});
			this.mpTextureSizeComboBox.Name = "mpTextureSizeComboBox";
			this.mpTextureSizeComboBox.SelectedIndexChanged += new System.EventHandler(this.mpTextureSizeComboBox_SelectedIndexChanged);
			// 
			// mpTextureViewTextureButton
			// 
			resources.ApplyResources(this.mpTextureViewTextureButton, "mpTextureViewTextureButton");
			this.mpTextureViewTextureButton.BackColor = System.Drawing.SystemColors.Control;
			this.mpTextureViewTextureButton.Name = "mpTextureViewTextureButton";
			this.mpTextureViewTextureButton.UseVisualStyleBackColor = false;
			this.mpTextureViewTextureButton.Click += new System.EventHandler(this.mpTextureViewTextureButton_Click);
			// 
			// mpTextureEnableTextureCheckBox
			// 
			resources.ApplyResources(this.mpTextureEnableTextureCheckBox, "mpTextureEnableTextureCheckBox");
			this.mpTextureEnableTextureCheckBox.Name = "mpTextureEnableTextureCheckBox";
			this.mpTextureEnableTextureCheckBox.UseVisualStyleBackColor = true;
			this.mpTextureEnableTextureCheckBox.CheckedChanged += new System.EventHandler(this.mpTextureEnableTextureCheckBox_CheckedChanged);
			// 
			// mpTrackingModelsDetailExpando
			// 
			resources.ApplyResources(this.mpTrackingModelsDetailExpando, "mpTrackingModelsDetailExpando");
			this.mpTrackingModelsDetailExpando.Animate = true;
			this.mpTrackingModelsDetailExpando.Available = true;
			this.mpTrackingModelsDetailExpando.ExpandedHeight = 56;
			this.mpTrackingModelsDetailExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpTrackingModelsCountLabel});
			this.mpTrackingModelsDetailExpando.Name = "mpTrackingModelsDetailExpando";
			// 
			// mpTrackingModelsCountLabel
			// 
			resources.ApplyResources(this.mpTrackingModelsCountLabel, "mpTrackingModelsCountLabel");
			this.mpTrackingModelsCountLabel.Name = "mpTrackingModelsCountLabel";
			// 
			// mpTrackingModelDetailExpando
			// 
			resources.ApplyResources(this.mpTrackingModelDetailExpando, "mpTrackingModelDetailExpando");
			this.mpTrackingModelDetailExpando.Animate = true;
			this.mpTrackingModelDetailExpando.Available = true;
			this.mpTrackingModelDetailExpando.ExpandedHeight = 56;
			this.mpTrackingModelDetailExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpTrackingModelTargetCountLabel});
			this.mpTrackingModelDetailExpando.Name = "mpTrackingModelDetailExpando";
			// 
			// mpTrackingModelTargetCountLabel
			// 
			resources.ApplyResources(this.mpTrackingModelTargetCountLabel, "mpTrackingModelTargetCountLabel");
			this.mpTrackingModelTargetCountLabel.Name = "mpTrackingModelTargetCountLabel";
			// 
			// mpTrackingModelParametersExpando
			// 
			resources.ApplyResources(this.mpTrackingModelParametersExpando, "mpTrackingModelParametersExpando");
			this.mpTrackingModelParametersExpando.Animate = true;
			this.mpTrackingModelParametersExpando.Available = true;
			this.mpTrackingModelParametersExpando.ExpandedHeight = 217;
			this.mpTrackingModelParametersExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpModelMinimumTargetToDetectLabel,
            this.mpModelMinimumTargetToDetectTextBox,
            this.mpModelOffsetGroupBox,
            this.mpModelParametersApplyButton,
            this.mpModelParametersCancelButton});
			this.mpTrackingModelParametersExpando.Name = "mpTrackingModelParametersExpando";
			// 
			// mpModelMinimumTargetToDetectLabel
			// 
			resources.ApplyResources(this.mpModelMinimumTargetToDetectLabel, "mpModelMinimumTargetToDetectLabel");
			this.mpModelMinimumTargetToDetectLabel.Name = "mpModelMinimumTargetToDetectLabel";
			// 
			// mpModelMinimumTargetToDetectTextBox
			// 
			resources.ApplyResources(this.mpModelMinimumTargetToDetectTextBox, "mpModelMinimumTargetToDetectTextBox");
			this.mpModelMinimumTargetToDetectTextBox.Name = "mpModelMinimumTargetToDetectTextBox";
			this.mpModelMinimumTargetToDetectTextBox.TextChanged += new System.EventHandler(this.mpModelMinimumTargetToDetectTextBox_TextChanged);
			this.mpModelMinimumTargetToDetectTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpModelOffsetGroupBox
			// 
			this.mpModelOffsetGroupBox.Controls.Add(this.mpOriginOffsetTypeComboBox);
			this.mpModelOffsetGroupBox.Controls.Add(this.mpModelOffsetPositionLabel);
			this.mpModelOffsetGroupBox.Controls.Add(this.mpModelOffsetPositionZTextBox);
			this.mpModelOffsetGroupBox.Controls.Add(this.mpModelOffsetAngleLabel);
			this.mpModelOffsetGroupBox.Controls.Add(this.mpModelOffsetAngleUnitLabel);
			this.mpModelOffsetGroupBox.Controls.Add(this.mpModelOffsetPositionYTextBox);
			this.mpModelOffsetGroupBox.Controls.Add(this.mpModelOffsetXLabel);
			this.mpModelOffsetGroupBox.Controls.Add(this.mpModelOffsetAngleYTextBox);
			this.mpModelOffsetGroupBox.Controls.Add(this.mpModelOffsetPositionUnitLabel);
			this.mpModelOffsetGroupBox.Controls.Add(this.mpModelOffsetPositionXTextBox);
			this.mpModelOffsetGroupBox.Controls.Add(this.mpModelOffsetYLabel);
			this.mpModelOffsetGroupBox.Controls.Add(this.mpModelOffsetAngleZTextBox);
			this.mpModelOffsetGroupBox.Controls.Add(this.mpModelOffsetAngleXTextBox);
			this.mpModelOffsetGroupBox.Controls.Add(this.mpModelOffsetZLabel);
			resources.ApplyResources(this.mpModelOffsetGroupBox, "mpModelOffsetGroupBox");
			this.mpModelOffsetGroupBox.Name = "mpModelOffsetGroupBox";
			this.mpModelOffsetGroupBox.TabStop = false;
			// 
			// mpOriginOffsetTypeComboBox
			// 
			this.mpOriginOffsetTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mpOriginOffsetTypeComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.mpOriginOffsetTypeComboBox, "mpOriginOffsetTypeComboBox");
			this.mpOriginOffsetTypeComboBox.Name = "mpOriginOffsetTypeComboBox";
			this.mpOriginOffsetTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.mpOriginOffsetTypeComboBox_SelectedIndexChanged);
			// 
			// mpModelOffsetPositionLabel
			// 
			resources.ApplyResources(this.mpModelOffsetPositionLabel, "mpModelOffsetPositionLabel");
			this.mpModelOffsetPositionLabel.Name = "mpModelOffsetPositionLabel";
			// 
			// mpModelOffsetPositionZTextBox
			// 
			resources.ApplyResources(this.mpModelOffsetPositionZTextBox, "mpModelOffsetPositionZTextBox");
			this.mpModelOffsetPositionZTextBox.Name = "mpModelOffsetPositionZTextBox";
			this.mpModelOffsetPositionZTextBox.TextChanged += new System.EventHandler(this.mpModelOffsetPositionTextBox_TextChanged);
			this.mpModelOffsetPositionZTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpModelOffsetAngleLabel
			// 
			resources.ApplyResources(this.mpModelOffsetAngleLabel, "mpModelOffsetAngleLabel");
			this.mpModelOffsetAngleLabel.Name = "mpModelOffsetAngleLabel";
			// 
			// mpModelOffsetAngleUnitLabel
			// 
			resources.ApplyResources(this.mpModelOffsetAngleUnitLabel, "mpModelOffsetAngleUnitLabel");
			this.mpModelOffsetAngleUnitLabel.Name = "mpModelOffsetAngleUnitLabel";
			// 
			// mpModelOffsetPositionYTextBox
			// 
			resources.ApplyResources(this.mpModelOffsetPositionYTextBox, "mpModelOffsetPositionYTextBox");
			this.mpModelOffsetPositionYTextBox.Name = "mpModelOffsetPositionYTextBox";
			this.mpModelOffsetPositionYTextBox.TextChanged += new System.EventHandler(this.mpModelOffsetPositionTextBox_TextChanged);
			this.mpModelOffsetPositionYTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpModelOffsetXLabel
			// 
			resources.ApplyResources(this.mpModelOffsetXLabel, "mpModelOffsetXLabel");
			this.mpModelOffsetXLabel.Name = "mpModelOffsetXLabel";
			// 
			// mpModelOffsetAngleYTextBox
			// 
			resources.ApplyResources(this.mpModelOffsetAngleYTextBox, "mpModelOffsetAngleYTextBox");
			this.mpModelOffsetAngleYTextBox.Name = "mpModelOffsetAngleYTextBox";
			this.mpModelOffsetAngleYTextBox.TextChanged += new System.EventHandler(this.mpModelOffsetAngleTextBox_TextChanged);
			this.mpModelOffsetAngleYTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpModelOffsetPositionUnitLabel
			// 
			resources.ApplyResources(this.mpModelOffsetPositionUnitLabel, "mpModelOffsetPositionUnitLabel");
			this.mpModelOffsetPositionUnitLabel.Name = "mpModelOffsetPositionUnitLabel";
			// 
			// mpModelOffsetPositionXTextBox
			// 
			resources.ApplyResources(this.mpModelOffsetPositionXTextBox, "mpModelOffsetPositionXTextBox");
			this.mpModelOffsetPositionXTextBox.Name = "mpModelOffsetPositionXTextBox";
			this.mpModelOffsetPositionXTextBox.TextChanged += new System.EventHandler(this.mpModelOffsetPositionTextBox_TextChanged);
			this.mpModelOffsetPositionXTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpModelOffsetYLabel
			// 
			resources.ApplyResources(this.mpModelOffsetYLabel, "mpModelOffsetYLabel");
			this.mpModelOffsetYLabel.Name = "mpModelOffsetYLabel";
			// 
			// mpModelOffsetAngleZTextBox
			// 
			resources.ApplyResources(this.mpModelOffsetAngleZTextBox, "mpModelOffsetAngleZTextBox");
			this.mpModelOffsetAngleZTextBox.Name = "mpModelOffsetAngleZTextBox";
			this.mpModelOffsetAngleZTextBox.TextChanged += new System.EventHandler(this.mpModelOffsetAngleTextBox_TextChanged);
			this.mpModelOffsetAngleZTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpModelOffsetAngleXTextBox
			// 
			resources.ApplyResources(this.mpModelOffsetAngleXTextBox, "mpModelOffsetAngleXTextBox");
			this.mpModelOffsetAngleXTextBox.Name = "mpModelOffsetAngleXTextBox";
			this.mpModelOffsetAngleXTextBox.TextChanged += new System.EventHandler(this.mpModelOffsetAngleTextBox_TextChanged);
			this.mpModelOffsetAngleXTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpModelOffsetZLabel
			// 
			resources.ApplyResources(this.mpModelOffsetZLabel, "mpModelOffsetZLabel");
			this.mpModelOffsetZLabel.Name = "mpModelOffsetZLabel";
			// 
			// mpModelParametersApplyButton
			// 
			this.mpModelParametersApplyButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpModelParametersApplyButton, "mpModelParametersApplyButton");
			this.mpModelParametersApplyButton.Name = "mpModelParametersApplyButton";
			this.mpModelParametersApplyButton.UseVisualStyleBackColor = false;
			this.mpModelParametersApplyButton.Click += new System.EventHandler(this.mpModelParametersApplyButton_Click);
			// 
			// mpModelParametersCancelButton
			// 
			this.mpModelParametersCancelButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpModelParametersCancelButton, "mpModelParametersCancelButton");
			this.mpModelParametersCancelButton.Name = "mpModelParametersCancelButton";
			this.mpModelParametersCancelButton.UseVisualStyleBackColor = false;
			this.mpModelParametersCancelButton.Click += new System.EventHandler(this.mpModelParametersCancelButton_Click);
			// 
			// mpTrackingTargetExpando
			// 
			resources.ApplyResources(this.mpTrackingTargetExpando, "mpTrackingTargetExpando");
			this.mpTrackingTargetExpando.Animate = true;
			this.mpTrackingTargetExpando.Available = true;
			this.mpTrackingTargetExpando.ExpandedHeight = 105;
			this.mpTrackingTargetExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpTrackingTargetCenterLabel,
            this.mpTrackingTargetNormalLabel,
            this.mpTrackingTargetDetailCenterLabel,
            this.mpTrackingTargetDetailNormalLabel,
            this.mpTrackingTargetDetailStateLabel,
            this.mpTrackingTargetStateLabel,
            this.mpTrackingTargetDetailTypeLabel,
            this.mpTrackingTargetTypeLabel});
			this.mpTrackingTargetExpando.Name = "mpTrackingTargetExpando";
			// 
			// mpTrackingTargetCenterLabel
			// 
			resources.ApplyResources(this.mpTrackingTargetCenterLabel, "mpTrackingTargetCenterLabel");
			this.mpTrackingTargetCenterLabel.Name = "mpTrackingTargetCenterLabel";
			// 
			// mpTrackingTargetNormalLabel
			// 
			resources.ApplyResources(this.mpTrackingTargetNormalLabel, "mpTrackingTargetNormalLabel");
			this.mpTrackingTargetNormalLabel.Name = "mpTrackingTargetNormalLabel";
			// 
			// mpTrackingTargetDetailCenterLabel
			// 
			resources.ApplyResources(this.mpTrackingTargetDetailCenterLabel, "mpTrackingTargetDetailCenterLabel");
			this.mpTrackingTargetDetailCenterLabel.Name = "mpTrackingTargetDetailCenterLabel";
			// 
			// mpTrackingTargetDetailNormalLabel
			// 
			resources.ApplyResources(this.mpTrackingTargetDetailNormalLabel, "mpTrackingTargetDetailNormalLabel");
			this.mpTrackingTargetDetailNormalLabel.Name = "mpTrackingTargetDetailNormalLabel";
			// 
			// mpTrackingTargetDetailStateLabel
			// 
			resources.ApplyResources(this.mpTrackingTargetDetailStateLabel, "mpTrackingTargetDetailStateLabel");
			this.mpTrackingTargetDetailStateLabel.Name = "mpTrackingTargetDetailStateLabel";
			// 
			// mpTrackingTargetStateLabel
			// 
			resources.ApplyResources(this.mpTrackingTargetStateLabel, "mpTrackingTargetStateLabel");
			this.mpTrackingTargetStateLabel.Name = "mpTrackingTargetStateLabel";
			// 
			// mpTrackingTargetDetailTypeLabel
			// 
			resources.ApplyResources(this.mpTrackingTargetDetailTypeLabel, "mpTrackingTargetDetailTypeLabel");
			this.mpTrackingTargetDetailTypeLabel.Name = "mpTrackingTargetDetailTypeLabel";
			// 
			// mpTrackingTargetTypeLabel
			// 
			resources.ApplyResources(this.mpTrackingTargetTypeLabel, "mpTrackingTargetTypeLabel");
			this.mpTrackingTargetTypeLabel.Name = "mpTrackingTargetTypeLabel";
			// 
			// mpTrackingModelFeaturesParametersExpando
			// 
			resources.ApplyResources(this.mpTrackingModelFeaturesParametersExpando, "mpTrackingModelFeaturesParametersExpando");
			this.mpTrackingModelFeaturesParametersExpando.Animate = true;
			this.mpTrackingModelFeaturesParametersExpando.Available = true;
			this.mpTrackingModelFeaturesParametersExpando.ExpandedHeight = 86;
			this.mpTrackingModelFeaturesParametersExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpTrackingFeatureCriticalCheckBox,
            this.mpTrackingFeatureApplyButton,
            this.mpTrackingFeatureCancelButton});
			this.mpTrackingModelFeaturesParametersExpando.Name = "mpTrackingModelFeaturesParametersExpando";
			// 
			// mpTrackingFeatureCriticalCheckBox
			// 
			resources.ApplyResources(this.mpTrackingFeatureCriticalCheckBox, "mpTrackingFeatureCriticalCheckBox");
			this.mpTrackingFeatureCriticalCheckBox.Name = "mpTrackingFeatureCriticalCheckBox";
			this.mpTrackingFeatureCriticalCheckBox.UseVisualStyleBackColor = true;
			this.mpTrackingFeatureCriticalCheckBox.CheckedChanged += new System.EventHandler(this.mpTrackingFeatureCriticalCheckBox_CheckedChanged);
			// 
			// mpTrackingFeatureApplyButton
			// 
			this.mpTrackingFeatureApplyButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpTrackingFeatureApplyButton, "mpTrackingFeatureApplyButton");
			this.mpTrackingFeatureApplyButton.Name = "mpTrackingFeatureApplyButton";
			this.mpTrackingFeatureApplyButton.UseVisualStyleBackColor = false;
			this.mpTrackingFeatureApplyButton.Click += new System.EventHandler(this.mpTrackingFeatureApplyButton_Click);
			// 
			// mpTrackingFeatureCancelButton
			// 
			this.mpTrackingFeatureCancelButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpTrackingFeatureCancelButton, "mpTrackingFeatureCancelButton");
			this.mpTrackingFeatureCancelButton.Name = "mpTrackingFeatureCancelButton";
			this.mpTrackingFeatureCancelButton.UseVisualStyleBackColor = false;
			this.mpTrackingFeatureCancelButton.Click += new System.EventHandler(this.mpTrackingFeatureCancelButton_Click);
			// 
			// mpTrackingSequencesExpando
			// 
			resources.ApplyResources(this.mpTrackingSequencesExpando, "mpTrackingSequencesExpando");
			this.mpTrackingSequencesExpando.Animate = true;
			this.mpTrackingSequencesExpando.Available = true;
			this.mpTrackingSequencesExpando.ExpandedHeight = 56;
			this.mpTrackingSequencesExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpTrackingSequencesCountLabel});
			this.mpTrackingSequencesExpando.Name = "mpTrackingSequencesExpando";
			// 
			// mpTrackingSequencesCountLabel
			// 
			resources.ApplyResources(this.mpTrackingSequencesCountLabel, "mpTrackingSequencesCountLabel");
			this.mpTrackingSequencesCountLabel.Name = "mpTrackingSequencesCountLabel";
			// 
			// mpTrackingParametersExpando
			// 
			resources.ApplyResources(this.mpTrackingParametersExpando, "mpTrackingParametersExpando");
			this.mpTrackingParametersExpando.Animate = true;
			this.mpTrackingParametersExpando.Available = true;
			this.mpTrackingParametersExpando.ExpandedHeight = 288;
			this.mpTrackingParametersExpando.Name = "mpTrackingParametersExpando";
			// 
			// mpTrackingSequenceExpando
			// 
			resources.ApplyResources(this.mpTrackingSequenceExpando, "mpTrackingSequenceExpando");
			this.mpTrackingSequenceExpando.Animate = true;
			this.mpTrackingSequenceExpando.Available = true;
			this.mpTrackingSequenceExpando.ExpandedHeight = 167;
			this.mpTrackingSequenceExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpTrackingSequenceModelCountLabel,
            this.mpTrackingSequenceSelectedTimeLabel,
            this.mpSequenceDetailsSamplingRateLabel,
            this.mpSequenceDetailsTriggerLabel,
            this.mpSequenceDetailsFilteringLabel,
            this.mpSequenceDetailsOversamplingLabel,
            this.mpSequenceDetailsDetectedFeatureCountLabel,
            this.mpSequenceDetailsPolarityLabel});
			this.mpTrackingSequenceExpando.Name = "mpTrackingSequenceExpando";
			// 
			// mpTrackingSequenceModelCountLabel
			// 
			resources.ApplyResources(this.mpTrackingSequenceModelCountLabel, "mpTrackingSequenceModelCountLabel");
			this.mpTrackingSequenceModelCountLabel.Name = "mpTrackingSequenceModelCountLabel";
			// 
			// mpTrackingSequenceSelectedTimeLabel
			// 
			resources.ApplyResources(this.mpTrackingSequenceSelectedTimeLabel, "mpTrackingSequenceSelectedTimeLabel");
			this.mpTrackingSequenceSelectedTimeLabel.Name = "mpTrackingSequenceSelectedTimeLabel";
			// 
			// mpSequenceDetailsSamplingRateLabel
			// 
			resources.ApplyResources(this.mpSequenceDetailsSamplingRateLabel, "mpSequenceDetailsSamplingRateLabel");
			this.mpSequenceDetailsSamplingRateLabel.Name = "mpSequenceDetailsSamplingRateLabel";
			// 
			// mpSequenceDetailsTriggerLabel
			// 
			resources.ApplyResources(this.mpSequenceDetailsTriggerLabel, "mpSequenceDetailsTriggerLabel");
			this.mpSequenceDetailsTriggerLabel.Name = "mpSequenceDetailsTriggerLabel";
			// 
			// mpSequenceDetailsFilteringLabel
			// 
			resources.ApplyResources(this.mpSequenceDetailsFilteringLabel, "mpSequenceDetailsFilteringLabel");
			this.mpSequenceDetailsFilteringLabel.Name = "mpSequenceDetailsFilteringLabel";
			// 
			// mpSequenceDetailsOversamplingLabel
			// 
			resources.ApplyResources(this.mpSequenceDetailsOversamplingLabel, "mpSequenceDetailsOversamplingLabel");
			this.mpSequenceDetailsOversamplingLabel.Name = "mpSequenceDetailsOversamplingLabel";
			// 
			// mpSequenceDetailsDetectedFeatureCountLabel
			// 
			resources.ApplyResources(this.mpSequenceDetailsDetectedFeatureCountLabel, "mpSequenceDetailsDetectedFeatureCountLabel");
			this.mpSequenceDetailsDetectedFeatureCountLabel.Name = "mpSequenceDetailsDetectedFeatureCountLabel";
			// 
			// mpSequenceDetailsPolarityLabel
			// 
			resources.ApplyResources(this.mpSequenceDetailsPolarityLabel, "mpSequenceDetailsPolarityLabel");
			this.mpSequenceDetailsPolarityLabel.Name = "mpSequenceDetailsPolarityLabel";
			// 
			// VxScanExpando
			// 
			this.Controls.Add(this.mpTaskPane);
			this.Name = "VxScanExpando";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.mpTaskPane)).EndInit();
			this.mpTaskPane.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpPositioningDetailsExpando)).EndInit();
			this.mpPositioningDetailsExpando.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpPositioningParametersExpando)).EndInit();
			this.mpPositioningParametersExpando.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpPositioningListExpando)).EndInit();
			this.mpPositioningListExpando.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpEntitiesDetailsExpando)).EndInit();
			this.mpEntitiesDetailsExpando.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpReferenceListExpando)).EndInit();
			this.mpReferenceListExpando.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpPointsDetailsExpando)).EndInit();
			this.mpPointsDetailsExpando.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpSurfaceDetailsExpando)).EndInit();
			this.mpSurfaceDetailsExpando.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpSurfaceParametersExpando)).EndInit();
			this.mpSurfaceParametersExpando.ResumeLayout(false);
			this.mpSurfaceAutomaticVolumeGroupBox.ResumeLayout(false);
			this.mpSurfaceAutomaticVolumeGroupBox.PerformLayout();
			this.mpSurfaceManualVolumeGroupBox.ResumeLayout(false);
			this.mpSurfaceManualVolumeGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpSurfaceParametersSurfaceNotAvailablePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mpFacetsDetailsExpando)).EndInit();
			this.mpFacetsDetailsExpando.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpTextureDetailsExpando)).EndInit();
			this.mpTextureDetailsExpando.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpRecycleBinDetailExpando)).EndInit();
			this.mpRecycleBinDetailExpando.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpDeletedFacetsExpando)).EndInit();
			this.mpDeletedFacetsExpando.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpDeletedFacetsDetailsExpando)).EndInit();
			this.mpDeletedFacetsDetailsExpando.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpFeatureDetailsExpando)).EndInit();
			this.mpFeatureDetailsExpando.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpEntityDetailsExpando)).EndInit();
			this.mpEntityDetailsExpando.ResumeLayout(false);
			this.mpColorMapGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpBoundaryDetailExpando)).EndInit();
			this.mpBoundaryDetailExpando.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpFacetsParametersExpando)).EndInit();
			this.mpFacetsParametersExpando.ResumeLayout(false);
			this.mpFacetsParametersExpando.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpFacetsSpikeFilterTrackBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mpRemoveIsolatedPatchesTrackBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mpFacetsDecimateTriangleTrackBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mpBorderFilteringTrackBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mpFacetsFillHolesTrackBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mpTextureParametersExpando)).EndInit();
			this.mpTextureParametersExpando.ResumeLayout(false);
			this.mpTextureParametersExpando.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpTextureContrastTrackBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mpTextureBrightnessTrackBar)).EndInit();
			this.mpTextureProjectionParametersGroupBox.ResumeLayout(false);
			this.mpTextureProjectionParametersGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpTrackingModelsDetailExpando)).EndInit();
			this.mpTrackingModelsDetailExpando.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpTrackingModelDetailExpando)).EndInit();
			this.mpTrackingModelDetailExpando.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpTrackingModelParametersExpando)).EndInit();
			this.mpTrackingModelParametersExpando.ResumeLayout(false);
			this.mpTrackingModelParametersExpando.PerformLayout();
			this.mpModelOffsetGroupBox.ResumeLayout(false);
			this.mpModelOffsetGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpTrackingTargetExpando)).EndInit();
			this.mpTrackingTargetExpando.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpTrackingModelFeaturesParametersExpando)).EndInit();
			this.mpTrackingModelFeaturesParametersExpando.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpTrackingSequencesExpando)).EndInit();
			this.mpTrackingSequencesExpando.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpTrackingParametersExpando)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mpTrackingSequenceExpando)).EndInit();
			this.mpTrackingSequenceExpando.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
