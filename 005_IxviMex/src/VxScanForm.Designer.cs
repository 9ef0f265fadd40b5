namespace IxviMex
{
  public partial class VxScanForm
  {
    //! Method used to build the GUI.
    internal void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources =
        new System.ComponentModel.ComponentResourceManager(typeof(VxScanForm));
      this.mpQuitTimer = new System.Windows.Forms.Timer(this.components);
      this.mpStatusBar = new System.Windows.Forms.StatusBar();
      this.mpStateStatusBarPanel = new System.Windows.Forms.StatusBarPanel();
      this.mpInfoStatusBarPanel = new System.Windows.Forms.StatusBarPanel();
      this.mpFramesPerSecondStatusBarPanel = new System.Windows.Forms.StatusBarPanel();
      this.mpMemoryStatusBarPanel = new System.Windows.Forms.StatusBarPanel();
      this.mpLeftCollapsingControl = new UtilitiesGui.CollapsingControl();
      this.mpMainPanel = new System.Windows.Forms.Panel();
      this.mpCentralPanel = new System.Windows.Forms.Panel();
      this.mpRightCollapsingControl = new UtilitiesGui.CollapsingControl();
      this.mpToolbarPanel = new System.Windows.Forms.Panel();
      this.mpMainMenuStrip = new System.Windows.Forms.MenuStrip();
      this.mpFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpFileNewSessionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpFileOpenSessionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpFileOpenPositioningFeaturesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpFileOpenTextureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpFileOpenTexturePhotoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpFileOpenTrackingModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpFileToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.mpFileSaveSessionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpFileSaveFacetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpFileSavePositioningFeaturesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpFileSaveTextureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpFileSaveTexturePhotoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpFileSaveTrackingModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpFileExportTrackingSequenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpFileExportEntityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpFileToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.mpFileImportSurfaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpFileToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.mpFileQuitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditDetectFeaturesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditDetectModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditReferencingModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditReferencingModeDynamicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditReferencingModeStaticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditReferencingModeSensorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditCopyPositioningFeaturesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditMoveVolumeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditCenterVolumeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditFitVolumeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditAddEntityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditBuildReferenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditAddPlaneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditAddLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditAddPointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditAddSphereToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditAddCylinderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditAddCircleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditAddPolylineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditAddDistanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditAlignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditFacetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditViewTextureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditMoveTextureProjectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditAddTrackingSequenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditCopyTrackingSequenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditFinalizeModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditPhotogrammetryDisplayModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpPhotoDisplayMode3dToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpPhotoDisplayMode2dToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.mpPhotoDisplayModeCombinedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.mpEditFeaturesSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpFeaturesSelectionRectangleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpFeaturesSelectionFreeFormToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpFeaturesSelectionToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.mpFeaturesSelectionClearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpFeaturesReverseSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditFeaturesMoveObjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditFacetsModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpRecycleFacetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpDeleteFacetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpIncreaseFacetsResolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpDecreaseFacetsResolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpProtectFacetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpUnprotectFacetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditFacetsSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditFacetsSelectionRectangleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditFacetsSelectionFreeFormToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditFacetsSelectionBrushToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditFacetsSelectionSmallBrushToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditFacetsSelectionMediumBrushToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditFacetsSelectionLargeBrushToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditFacetsSelectionModeToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.mpEditFacetsSelectionSelectThroughToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditFacetsSelectionSelectVisibleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditFacetsSelectionClearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpFacetsReverseSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpEditFacetsMoveObjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpProjectAddProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpProjectRemoveProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpProjectResetProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpProjectToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.mpProjectChangeScanModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpProjectProjectScanModeSurfaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpProjectScanModePositioningFeaturesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpProjectScanModeCalibrationTargetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpProjectScanningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpProjectProbingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpProjectTrackingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpProjectAiconToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpProjectPhotogrammetryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpProjectPhotogrammetryAcquisitionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpProjectHighResolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpViewProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpViewPositioningFeaturesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpViewEntitiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpViewTrackingModelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpViewTrackingSequencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpViewPointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpViewSurfaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpViewFacetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpViewTextureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpViewRecycleBinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpConfigureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpConfigureScannerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpConfigureScannerCalibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpConfigureScannerConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpConfigureTestScannerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpConfigureTrackerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpConfigureTrackerCalibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpConfigureTrackerConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpConfigureTrackerViewImagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpConfigureProbesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpConfigureAddProbeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpConfigureToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.mpConfigureSystemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpConfigureProbeEmulatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpConfigureAssociateProbeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpConfigureDiagnosticModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpConfigureToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.mpConfigureSessionParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpConfigureSessionParametersSaveCurrentSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpConfigureSessionParametersResetToDefaultParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpConfigureSessionParametersRestoreFactorySettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpConfigureToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.mpConfigureSensorManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpConfigureOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpHelpContentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpHelpSearchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpHelpIndexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpHelpToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.mpHelpKeyboardShortcutsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpHelpToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.mpHelpAboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpUpdateTimer = new System.Windows.Forms.Timer(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.mpStateStatusBarPanel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mpInfoStatusBarPanel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mpFramesPerSecondStatusBarPanel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mpMemoryStatusBarPanel)).BeginInit();
      this.mpMainPanel.SuspendLayout();
      this.mpMainMenuStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // mpQuitTimer
      // 
      this.mpQuitTimer.Tick += new System.EventHandler(this.mpQuitTimer_Tick);
      // 
      // mpStatusBar
      // 
      resources.ApplyResources(this.mpStatusBar, "mpStatusBar");
      this.mpStatusBar.Name = "mpStatusBar";
      this.mpStatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.mpStateStatusBarPanel,
            this.mpInfoStatusBarPanel,
            this.mpFramesPerSecondStatusBarPanel,
            this.mpMemoryStatusBarPanel});
      this.mpStatusBar.ShowPanels = true;
      // 
      // mpStateStatusBarPanel
      // 
      resources.ApplyResources(this.mpStateStatusBarPanel, "mpStateStatusBarPanel");
      // 
      // mpInfoStatusBarPanel
      // 
      resources.ApplyResources(this.mpInfoStatusBarPanel, "mpInfoStatusBarPanel");
      // 
      // mpFramesPerSecondStatusBarPanel
      // 
      resources.ApplyResources(this.mpFramesPerSecondStatusBarPanel, "mpFramesPerSecondStatusBarPanel");
      // 
      // mpMemoryStatusBarPanel
      // 
      resources.ApplyResources(this.mpMemoryStatusBarPanel, "mpMemoryStatusBarPanel");
      this.mpMemoryStatusBarPanel.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
      // 
      // mpLeftCollapsingControl
      // 
      this.mpLeftCollapsingControl.ButtonHeight = 25;
      this.mpLeftCollapsingControl.CollapsedWidth = 25;
      this.mpLeftCollapsingControl.ControlCollapsingSide = UtilitiesGui.CollapsingControl.CollapsingSide.Left;
      this.mpLeftCollapsingControl.ControlShowState = UtilitiesGui.CollapsingControl.ShowState.Initializing;
      resources.ApplyResources(this.mpLeftCollapsingControl, "mpLeftCollapsingControl");
      this.mpLeftCollapsingControl.ForcedShowState = UtilitiesGui.CollapsingControl.ShowState.Initializing;
      this.mpLeftCollapsingControl.FullWidth = 284;
      this.mpLeftCollapsingControl.Name = "mpLeftCollapsingControl";
      // 
      // mpMainPanel
      // 
      this.mpMainPanel.Controls.Add(this.mpCentralPanel);
      this.mpMainPanel.Controls.Add(this.mpRightCollapsingControl);
      this.mpMainPanel.Controls.Add(this.mpLeftCollapsingControl);
      this.mpMainPanel.Controls.Add(this.mpToolbarPanel);
      this.mpMainPanel.Controls.Add(this.mpMainMenuStrip);
      resources.ApplyResources(this.mpMainPanel, "mpMainPanel");
      this.mpMainPanel.Name = "mpMainPanel";
      // 
      // mpCentralPanel
      // 
      this.mpCentralPanel.BackColor = System.Drawing.SystemColors.ControlDark;
      resources.ApplyResources(this.mpCentralPanel, "mpCentralPanel");
      this.mpCentralPanel.Name = "mpCentralPanel";
      // 
      // mpRightCollapsingControl
      // 
      this.mpRightCollapsingControl.ButtonHeight = 25;
      this.mpRightCollapsingControl.CollapsedWidth = 25;
      this.mpRightCollapsingControl.ControlCollapsingSide = UtilitiesGui.CollapsingControl.CollapsingSide.Right;
      this.mpRightCollapsingControl.ControlShowState = UtilitiesGui.CollapsingControl.ShowState.Initializing;
      resources.ApplyResources(this.mpRightCollapsingControl, "mpRightCollapsingControl");
      this.mpRightCollapsingControl.ForcedShowState = UtilitiesGui.CollapsingControl.ShowState.Initializing;
      this.mpRightCollapsingControl.FullWidth = 184;
      this.mpRightCollapsingControl.Name = "mpRightCollapsingControl";
      // 
      // mpToolbarPanel
      // 
      resources.ApplyResources(this.mpToolbarPanel, "mpToolbarPanel");
      this.mpToolbarPanel.Name = "mpToolbarPanel";
      // 
      // mpMainMenuStrip
      // 
      this.mpMainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpFileToolStripMenuItem,
            this.mpEditToolStripMenuItem,
            this.mpProjectToolStripMenuItem,
            this.mpViewToolStripMenuItem,
            this.mpConfigureToolStripMenuItem,
            this.mpHelpToolStripMenuItem});
      resources.ApplyResources(this.mpMainMenuStrip, "mpMainMenuStrip");
      this.mpMainMenuStrip.Name = "mpMainMenuStrip";
      // 
      // mpFileToolStripMenuItem
      // 
      this.mpFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpFileNewSessionToolStripMenuItem,
            this.mpFileOpenSessionToolStripMenuItem,
            this.mpFileOpenPositioningFeaturesToolStripMenuItem,
            this.mpFileOpenTextureToolStripMenuItem,
            this.mpFileOpenTexturePhotoToolStripMenuItem,
            this.mpFileOpenTrackingModelToolStripMenuItem,
            this.mpFileToolStripSeparator1,
            this.mpFileSaveSessionToolStripMenuItem,
            this.mpFileSaveFacetsToolStripMenuItem,
            this.mpFileSavePositioningFeaturesToolStripMenuItem,
            this.mpFileSaveTextureToolStripMenuItem,
            this.mpFileSaveTexturePhotoToolStripMenuItem,
            this.mpFileSaveTrackingModelToolStripMenuItem,
            this.mpFileExportTrackingSequenceToolStripMenuItem,
            this.mpFileExportEntityToolStripMenuItem,
            this.mpFileToolStripSeparator3,
            this.mpFileImportSurfaceToolStripMenuItem,
            this.mpFileToolStripSeparator2,
            this.mpFileQuitToolStripMenuItem});
      this.mpFileToolStripMenuItem.Name = "mpFileToolStripMenuItem";
      resources.ApplyResources(this.mpFileToolStripMenuItem, "mpFileToolStripMenuItem");
      // 
      // mpFileNewSessionToolStripMenuItem
      // 
      this.mpFileNewSessionToolStripMenuItem.Name = "mpFileNewSessionToolStripMenuItem";
      resources.ApplyResources(this.mpFileNewSessionToolStripMenuItem, "mpFileNewSessionToolStripMenuItem");
      this.mpFileNewSessionToolStripMenuItem.Click += new System.EventHandler(this.mpFileNewSessionToolStripMenuItem_Click);
      // 
      // mpFileOpenSessionToolStripMenuItem
      // 
      this.mpFileOpenSessionToolStripMenuItem.Name = "mpFileOpenSessionToolStripMenuItem";
      resources.ApplyResources(this.mpFileOpenSessionToolStripMenuItem, "mpFileOpenSessionToolStripMenuItem");
      this.mpFileOpenSessionToolStripMenuItem.Click += new System.EventHandler(this.mpFileOpenSessionToolStripMenuItem_Click);
      // 
      // mpFileOpenPositioningFeaturesToolStripMenuItem
      // 
      this.mpFileOpenPositioningFeaturesToolStripMenuItem.Name = "mpFileOpenPositioningFeaturesToolStripMenuItem";
      resources.ApplyResources(this.mpFileOpenPositioningFeaturesToolStripMenuItem, "mpFileOpenPositioningFeaturesToolStripMenuItem");
      this.mpFileOpenPositioningFeaturesToolStripMenuItem.Click += new System.EventHandler(this.mpFileOpenPositioningFeaturesToolStripMenuItem_Click);
      // 
      // mpFileOpenTextureToolStripMenuItem
      // 
      this.mpFileOpenTextureToolStripMenuItem.Name = "mpFileOpenTextureToolStripMenuItem";
      resources.ApplyResources(this.mpFileOpenTextureToolStripMenuItem, "mpFileOpenTextureToolStripMenuItem");
      this.mpFileOpenTextureToolStripMenuItem.Click += new System.EventHandler(this.mpFileOpenTextureToolStripMenuItem_Click);
      // 
      // mpFileOpenTexturePhotoToolStripMenuItem
      // 
      this.mpFileOpenTexturePhotoToolStripMenuItem.Name = "mpFileOpenTexturePhotoToolStripMenuItem";
      resources.ApplyResources(this.mpFileOpenTexturePhotoToolStripMenuItem, "mpFileOpenTexturePhotoToolStripMenuItem");
      this.mpFileOpenTexturePhotoToolStripMenuItem.Click += new System.EventHandler(this.mpFileOpenTexturePhotoToolStripMenuItem_Click);
      // 
      // mpFileOpenTrackingModelToolStripMenuItem
      // 
      this.mpFileOpenTrackingModelToolStripMenuItem.Name = "mpFileOpenTrackingModelToolStripMenuItem";
      resources.ApplyResources(this.mpFileOpenTrackingModelToolStripMenuItem, "mpFileOpenTrackingModelToolStripMenuItem");
      this.mpFileOpenTrackingModelToolStripMenuItem.Click += new System.EventHandler(this.mpOpenTrackingModelToolStripMenuItem_Click);
      // 
      // mpFileToolStripSeparator1
      // 
      this.mpFileToolStripSeparator1.Name = "mpFileToolStripSeparator1";
      resources.ApplyResources(this.mpFileToolStripSeparator1, "mpFileToolStripSeparator1");
      // 
      // mpFileSaveSessionToolStripMenuItem
      // 
      this.mpFileSaveSessionToolStripMenuItem.Name = "mpFileSaveSessionToolStripMenuItem";
      resources.ApplyResources(this.mpFileSaveSessionToolStripMenuItem, "mpFileSaveSessionToolStripMenuItem");
      this.mpFileSaveSessionToolStripMenuItem.Click += new System.EventHandler(this.mpFileSaveSessionToolStripMenuItem_Click);
      // 
      // mpFileSaveFacetsToolStripMenuItem
      // 
      this.mpFileSaveFacetsToolStripMenuItem.Name = "mpFileSaveFacetsToolStripMenuItem";
      resources.ApplyResources(this.mpFileSaveFacetsToolStripMenuItem, "mpFileSaveFacetsToolStripMenuItem");
      this.mpFileSaveFacetsToolStripMenuItem.Click += new System.EventHandler(this.mpFileSaveFacetsToolStripMenuItem_Click);
      // 
      // mpFileSavePositioningFeaturesToolStripMenuItem
      // 
      this.mpFileSavePositioningFeaturesToolStripMenuItem.Name = "mpFileSavePositioningFeaturesToolStripMenuItem";
      resources.ApplyResources(this.mpFileSavePositioningFeaturesToolStripMenuItem, "mpFileSavePositioningFeaturesToolStripMenuItem");
      this.mpFileSavePositioningFeaturesToolStripMenuItem.Click += new System.EventHandler(this.mpFileSavePositioningFeaturesToolStripMenuItem_Click);
      // 
      // mpFileSaveTextureToolStripMenuItem
      // 
      this.mpFileSaveTextureToolStripMenuItem.Name = "mpFileSaveTextureToolStripMenuItem";
      resources.ApplyResources(this.mpFileSaveTextureToolStripMenuItem, "mpFileSaveTextureToolStripMenuItem");
      this.mpFileSaveTextureToolStripMenuItem.Click += new System.EventHandler(this.mpFileSaveTextureToolStripMenuItem_Click);
      // 
      // mpFileSaveTexturePhotoToolStripMenuItem
      // 
      this.mpFileSaveTexturePhotoToolStripMenuItem.Name = "mpFileSaveTexturePhotoToolStripMenuItem";
      resources.ApplyResources(this.mpFileSaveTexturePhotoToolStripMenuItem, "mpFileSaveTexturePhotoToolStripMenuItem");
      this.mpFileSaveTexturePhotoToolStripMenuItem.Click += new System.EventHandler(this.mpFileSaveTexturePhotoToolStripMenuItem_Click);
      // 
      // mpFileSaveTrackingModelToolStripMenuItem
      // 
      this.mpFileSaveTrackingModelToolStripMenuItem.Name = "mpFileSaveTrackingModelToolStripMenuItem";
      resources.ApplyResources(this.mpFileSaveTrackingModelToolStripMenuItem, "mpFileSaveTrackingModelToolStripMenuItem");
      this.mpFileSaveTrackingModelToolStripMenuItem.Click += new System.EventHandler(this.mpSaveTrackingModelToolStripMenuItem_Click);
      // 
      // mpFileExportTrackingSequenceToolStripMenuItem
      // 
      this.mpFileExportTrackingSequenceToolStripMenuItem.Name = "mpFileExportTrackingSequenceToolStripMenuItem";
      resources.ApplyResources(this.mpFileExportTrackingSequenceToolStripMenuItem, "mpFileExportTrackingSequenceToolStripMenuItem");
      this.mpFileExportTrackingSequenceToolStripMenuItem.Click += new System.EventHandler(this.mpFileExportTrackingSequenceToolStripMenuItem_Click);
      // 
      // mpFileExportEntityToolStripMenuItem
      // 
      this.mpFileExportEntityToolStripMenuItem.Name = "mpFileExportEntityToolStripMenuItem";
      resources.ApplyResources(this.mpFileExportEntityToolStripMenuItem, "mpFileExportEntityToolStripMenuItem");
      this.mpFileExportEntityToolStripMenuItem.Click += new System.EventHandler(this.mpFileExportEntityToolStripMenuItem_Click);
      // 
      // mpFileToolStripSeparator3
      // 
      this.mpFileToolStripSeparator3.Name = "mpFileToolStripSeparator3";
      resources.ApplyResources(this.mpFileToolStripSeparator3, "mpFileToolStripSeparator3");
      // 
      // mpFileImportSurfaceToolStripMenuItem
      // 
      this.mpFileImportSurfaceToolStripMenuItem.Name = "mpFileImportSurfaceToolStripMenuItem";
      resources.ApplyResources(this.mpFileImportSurfaceToolStripMenuItem, "mpFileImportSurfaceToolStripMenuItem");
      this.mpFileImportSurfaceToolStripMenuItem.Click += new System.EventHandler(this.mpFileImportSurfaceToolStripMenuItem_Click);
      // 
      // mpFileToolStripSeparator2
      // 
      this.mpFileToolStripSeparator2.Name = "mpFileToolStripSeparator2";
      resources.ApplyResources(this.mpFileToolStripSeparator2, "mpFileToolStripSeparator2");
      // 
      // mpFileQuitToolStripMenuItem
      // 
      this.mpFileQuitToolStripMenuItem.Name = "mpFileQuitToolStripMenuItem";
      resources.ApplyResources(this.mpFileQuitToolStripMenuItem, "mpFileQuitToolStripMenuItem");
      this.mpFileQuitToolStripMenuItem.Click += new System.EventHandler(this.mpFileQuitToolStripMenuItem_Click);
      // 
      // mpEditToolStripMenuItem
      // 
      this.mpEditToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpEditDetectFeaturesToolStripMenuItem,
            this.mpEditDetectModelToolStripMenuItem,
            this.mpEditReferencingModeToolStripMenuItem,
            this.mpEditCopyPositioningFeaturesToolStripMenuItem,
            this.mpEditMoveVolumeToolStripMenuItem,
            this.mpEditCenterVolumeToolStripMenuItem,
            this.mpEditFitVolumeToolStripMenuItem,
            this.mpEditAddEntityToolStripMenuItem,
            this.mpEditAlignToolStripMenuItem,
            this.mpEditFacetsToolStripMenuItem,
            this.mpEditViewTextureToolStripMenuItem,
            this.mpEditMoveTextureProjectionToolStripMenuItem,
            this.mpEditAddTrackingSequenceToolStripMenuItem,
            this.mpEditCopyTrackingSequenceToolStripMenuItem,
            this.mpEditFinalizeModelToolStripMenuItem,
            this.mpEditPhotogrammetryDisplayModeToolStripMenuItem,
            this.mpEditToolStripSeparator1,
            this.mpEditFeaturesSelectionToolStripMenuItem,
            this.mpEditFeaturesMoveObjectToolStripMenuItem,
            this.mpEditFacetsModeToolStripMenuItem,
            this.mpEditFacetsSelectionToolStripMenuItem,
            this.mpEditFacetsMoveObjectToolStripMenuItem});
      this.mpEditToolStripMenuItem.Name = "mpEditToolStripMenuItem";
      resources.ApplyResources(this.mpEditToolStripMenuItem, "mpEditToolStripMenuItem");
      // 
      // mpEditDetectFeaturesToolStripMenuItem
      // 
      this.mpEditDetectFeaturesToolStripMenuItem.Name = "mpEditDetectFeaturesToolStripMenuItem";
      resources.ApplyResources(this.mpEditDetectFeaturesToolStripMenuItem, "mpEditDetectFeaturesToolStripMenuItem");
      this.mpEditDetectFeaturesToolStripMenuItem.Click += new System.EventHandler(this.mpEditDetectFeaturesToolStripMenuItem_Click);
      // 
      // mpEditDetectModelToolStripMenuItem
      // 
      this.mpEditDetectModelToolStripMenuItem.Name = "mpEditDetectModelToolStripMenuItem";
      resources.ApplyResources(this.mpEditDetectModelToolStripMenuItem, "mpEditDetectModelToolStripMenuItem");
      this.mpEditDetectModelToolStripMenuItem.Click += new System.EventHandler(this.mpDetectModelToolStripMenuItem_Click);
      // 
      // mpEditReferencingModeToolStripMenuItem
      // 
      this.mpEditReferencingModeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpEditReferencingModeDynamicToolStripMenuItem,
            this.mpEditReferencingModeStaticToolStripMenuItem,
            this.mpEditReferencingModeSensorToolStripMenuItem});
      this.mpEditReferencingModeToolStripMenuItem.Name = "mpEditReferencingModeToolStripMenuItem";
      resources.ApplyResources(this.mpEditReferencingModeToolStripMenuItem, "mpEditReferencingModeToolStripMenuItem");
      // 
      // mpEditReferencingModeDynamicToolStripMenuItem
      // 
      this.mpEditReferencingModeDynamicToolStripMenuItem.Name = "mpEditReferencingModeDynamicToolStripMenuItem";
      resources.ApplyResources(this.mpEditReferencingModeDynamicToolStripMenuItem, "mpEditReferencingModeDynamicToolStripMenuItem");
      this.mpEditReferencingModeDynamicToolStripMenuItem.Click += new System.EventHandler(this.mpEditReferencingModeDynamicToolStripMenuItem_Click);
      // 
      // mpEditReferencingModeStaticToolStripMenuItem
      // 
      this.mpEditReferencingModeStaticToolStripMenuItem.Name = "mpEditReferencingModeStaticToolStripMenuItem";
      resources.ApplyResources(this.mpEditReferencingModeStaticToolStripMenuItem, "mpEditReferencingModeStaticToolStripMenuItem");
      this.mpEditReferencingModeStaticToolStripMenuItem.Click += new System.EventHandler(this.mpEditReferencingModeStaticToolStripMenuItem_Click);
      // 
      // mpEditReferencingModeSensorToolStripMenuItem
      // 
      this.mpEditReferencingModeSensorToolStripMenuItem.Name = "mpEditReferencingModeSensorToolStripMenuItem";
      resources.ApplyResources(this.mpEditReferencingModeSensorToolStripMenuItem, "mpEditReferencingModeSensorToolStripMenuItem");
      this.mpEditReferencingModeSensorToolStripMenuItem.Click += new System.EventHandler(this.mpEditReferencingModeSensorToolStripMenuItem_Click);
      // 
      // mpEditCopyPositioningFeaturesToolStripMenuItem
      // 
      this.mpEditCopyPositioningFeaturesToolStripMenuItem.Name = "mpEditCopyPositioningFeaturesToolStripMenuItem";
      resources.ApplyResources(this.mpEditCopyPositioningFeaturesToolStripMenuItem, "mpEditCopyPositioningFeaturesToolStripMenuItem");
      this.mpEditCopyPositioningFeaturesToolStripMenuItem.Click += new System.EventHandler(this.mpEditCopyPositioningFeaturesToolStripMenuItem_Click);
      // 
      // mpEditMoveVolumeToolStripMenuItem
      // 
      this.mpEditMoveVolumeToolStripMenuItem.Name = "mpEditMoveVolumeToolStripMenuItem";
      resources.ApplyResources(this.mpEditMoveVolumeToolStripMenuItem, "mpEditMoveVolumeToolStripMenuItem");
      this.mpEditMoveVolumeToolStripMenuItem.Click += new System.EventHandler(this.mpEditMoveVolumeToolStripMenuItem_Click);
      // 
      // mpEditCenterVolumeToolStripMenuItem
      // 
      this.mpEditCenterVolumeToolStripMenuItem.Name = "mpEditCenterVolumeToolStripMenuItem";
      resources.ApplyResources(this.mpEditCenterVolumeToolStripMenuItem, "mpEditCenterVolumeToolStripMenuItem");
      this.mpEditCenterVolumeToolStripMenuItem.Click += new System.EventHandler(this.mpEditCenterVolumeToolStripMenuItem_Click);
      // 
      // mpEditFitVolumeToolStripMenuItem
      // 
      this.mpEditFitVolumeToolStripMenuItem.Name = "mpEditFitVolumeToolStripMenuItem";
      resources.ApplyResources(this.mpEditFitVolumeToolStripMenuItem, "mpEditFitVolumeToolStripMenuItem");
      this.mpEditFitVolumeToolStripMenuItem.Click += new System.EventHandler(this.mpEditFitVolumeToolStripMenuItem_Click);
      // 
      // mpEditAddEntityToolStripMenuItem
      // 
      this.mpEditAddEntityToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpEditBuildReferenceToolStripMenuItem,
            this.mpEditAddPlaneToolStripMenuItem,
            this.mpEditAddLineToolStripMenuItem,
            this.mpEditAddPointToolStripMenuItem,
            this.mpEditAddSphereToolStripMenuItem,
            this.mpEditAddCylinderToolStripMenuItem,
            this.mpEditAddCircleToolStripMenuItem,
            this.mpEditAddPolylineToolStripMenuItem,
            this.mpEditAddDistanceToolStripMenuItem});
      this.mpEditAddEntityToolStripMenuItem.Name = "mpEditAddEntityToolStripMenuItem";
      resources.ApplyResources(this.mpEditAddEntityToolStripMenuItem, "mpEditAddEntityToolStripMenuItem");
      // 
      // mpEditBuildReferenceToolStripMenuItem
      // 
      this.mpEditBuildReferenceToolStripMenuItem.Name = "mpEditBuildReferenceToolStripMenuItem";
      resources.ApplyResources(this.mpEditBuildReferenceToolStripMenuItem, "mpEditBuildReferenceToolStripMenuItem");
      this.mpEditBuildReferenceToolStripMenuItem.Click += new System.EventHandler(this.mpEditBuildReferenceToolStripMenuItem_Click);
      // 
      // mpEditAddPlaneToolStripMenuItem
      // 
      this.mpEditAddPlaneToolStripMenuItem.Name = "mpEditAddPlaneToolStripMenuItem";
      resources.ApplyResources(this.mpEditAddPlaneToolStripMenuItem, "mpEditAddPlaneToolStripMenuItem");
      this.mpEditAddPlaneToolStripMenuItem.Click += new System.EventHandler(this.mpEditAddPlaneToolStripMenuItem_Click);
      // 
      // mpEditAddLineToolStripMenuItem
      // 
      this.mpEditAddLineToolStripMenuItem.Name = "mpEditAddLineToolStripMenuItem";
      resources.ApplyResources(this.mpEditAddLineToolStripMenuItem, "mpEditAddLineToolStripMenuItem");
      this.mpEditAddLineToolStripMenuItem.Click += new System.EventHandler(this.mpEditAddLineToolStripMenuItem_Click);
      // 
      // mpEditAddPointToolStripMenuItem
      // 
      this.mpEditAddPointToolStripMenuItem.Name = "mpEditAddPointToolStripMenuItem";
      resources.ApplyResources(this.mpEditAddPointToolStripMenuItem, "mpEditAddPointToolStripMenuItem");
      this.mpEditAddPointToolStripMenuItem.Click += new System.EventHandler(this.mpEditAddPointToolStripMenuItem_Click);
      // 
      // mpEditAddSphereToolStripMenuItem
      // 
      this.mpEditAddSphereToolStripMenuItem.Name = "mpEditAddSphereToolStripMenuItem";
      resources.ApplyResources(this.mpEditAddSphereToolStripMenuItem, "mpEditAddSphereToolStripMenuItem");
      this.mpEditAddSphereToolStripMenuItem.Click += new System.EventHandler(this.mpEditAddSphereToolStripMenuItem_Click);
      // 
      // mpEditAddCylinderToolStripMenuItem
      // 
      this.mpEditAddCylinderToolStripMenuItem.Name = "mpEditAddCylinderToolStripMenuItem";
      resources.ApplyResources(this.mpEditAddCylinderToolStripMenuItem, "mpEditAddCylinderToolStripMenuItem");
      this.mpEditAddCylinderToolStripMenuItem.Click += new System.EventHandler(this.mpEditAddCylinderToolStripMenuItem_Click);
      // 
      // mpEditAddCircleToolStripMenuItem
      // 
      this.mpEditAddCircleToolStripMenuItem.Name = "mpEditAddCircleToolStripMenuItem";
      resources.ApplyResources(this.mpEditAddCircleToolStripMenuItem, "mpEditAddCircleToolStripMenuItem");
      this.mpEditAddCircleToolStripMenuItem.Click += new System.EventHandler(this.mpEditAddCircleToolStripMenuItem_Click);
      // 
      // mpEditAddPolylineToolStripMenuItem
      // 
      this.mpEditAddPolylineToolStripMenuItem.Name = "mpEditAddPolylineToolStripMenuItem";
      resources.ApplyResources(this.mpEditAddPolylineToolStripMenuItem, "mpEditAddPolylineToolStripMenuItem");
      this.mpEditAddPolylineToolStripMenuItem.Click += new System.EventHandler(this.mpEditAddPolylineToolStripMenuItem_Click);
      // 
      // mpEditAddDistanceToolStripMenuItem
      // 
      this.mpEditAddDistanceToolStripMenuItem.Name = "mpEditAddDistanceToolStripMenuItem";
      resources.ApplyResources(this.mpEditAddDistanceToolStripMenuItem, "mpEditAddDistanceToolStripMenuItem");
      this.mpEditAddDistanceToolStripMenuItem.Click += new System.EventHandler(this.mpEditAddDistanceToolStripMenuItem_Click);
      // 
      // mpEditAlignToolStripMenuItem
      // 
      this.mpEditAlignToolStripMenuItem.Name = "mpEditAlignToolStripMenuItem";
      resources.ApplyResources(this.mpEditAlignToolStripMenuItem, "mpEditAlignToolStripMenuItem");
      this.mpEditAlignToolStripMenuItem.Click += new System.EventHandler(this.mpEditAlignToolStripMenuItem_Click);
      // 
      // mpEditFacetsToolStripMenuItem
      // 
      this.mpEditFacetsToolStripMenuItem.Name = "mpEditFacetsToolStripMenuItem";
      resources.ApplyResources(this.mpEditFacetsToolStripMenuItem, "mpEditFacetsToolStripMenuItem");
      this.mpEditFacetsToolStripMenuItem.Click += new System.EventHandler(this.mpEditFacetsToolStripMenuItem_Click);
      // 
      // mpEditViewTextureToolStripMenuItem
      // 
      this.mpEditViewTextureToolStripMenuItem.Name = "mpEditViewTextureToolStripMenuItem";
      resources.ApplyResources(this.mpEditViewTextureToolStripMenuItem, "mpEditViewTextureToolStripMenuItem");
      this.mpEditViewTextureToolStripMenuItem.Click += new System.EventHandler(this.mpEditViewTextureToolStripMenuItem_Click);
      // 
      // mpEditMoveTextureProjectionToolStripMenuItem
      // 
      this.mpEditMoveTextureProjectionToolStripMenuItem.Name = "mpEditMoveTextureProjectionToolStripMenuItem";
      resources.ApplyResources(this.mpEditMoveTextureProjectionToolStripMenuItem, "mpEditMoveTextureProjectionToolStripMenuItem");
      this.mpEditMoveTextureProjectionToolStripMenuItem.Click += new System.EventHandler(this.mpEditMoveTextureProjectionToolStripMenuItem_Click);
      // 
      // mpEditAddTrackingSequenceToolStripMenuItem
      // 
      this.mpEditAddTrackingSequenceToolStripMenuItem.Name = "mpEditAddTrackingSequenceToolStripMenuItem";
      resources.ApplyResources(this.mpEditAddTrackingSequenceToolStripMenuItem, "mpEditAddTrackingSequenceToolStripMenuItem");
      this.mpEditAddTrackingSequenceToolStripMenuItem.Click += new System.EventHandler(this.mpEditAddTrackingSequenceToolStripMenuItem_Click);
      // 
      // mpEditCopyTrackingSequenceToolStripMenuItem
      // 
      this.mpEditCopyTrackingSequenceToolStripMenuItem.Name = "mpEditCopyTrackingSequenceToolStripMenuItem";
      resources.ApplyResources(this.mpEditCopyTrackingSequenceToolStripMenuItem, "mpEditCopyTrackingSequenceToolStripMenuItem");
      this.mpEditCopyTrackingSequenceToolStripMenuItem.Click += new System.EventHandler(this.mpCopyTrackingSequenceToolStripMenuItem_Click);
      // 
      // mpEditFinalizeModelToolStripMenuItem
      // 
      this.mpEditFinalizeModelToolStripMenuItem.Name = "mpEditFinalizeModelToolStripMenuItem";
      resources.ApplyResources(this.mpEditFinalizeModelToolStripMenuItem, "mpEditFinalizeModelToolStripMenuItem");
      this.mpEditFinalizeModelToolStripMenuItem.Click += new System.EventHandler(this.mpEditFinalizeModelToolStripMenuItem_Click);
      // 
      // mpEditPhotogrammetryDisplayModeToolStripMenuItem
      // 
      this.mpEditPhotogrammetryDisplayModeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpPhotoDisplayMode3dToolStripMenuItem,
            this.mpPhotoDisplayMode2dToolStripMenuItem1,
            this.mpPhotoDisplayModeCombinedToolStripMenuItem});
      this.mpEditPhotogrammetryDisplayModeToolStripMenuItem.Name = "mpEditPhotogrammetryDisplayModeToolStripMenuItem";
      resources.ApplyResources(this.mpEditPhotogrammetryDisplayModeToolStripMenuItem, "mpEditPhotogrammetryDisplayModeToolStripMenuItem");
      // 
      // mpPhotoDisplayMode3dToolStripMenuItem
      // 
      this.mpPhotoDisplayMode3dToolStripMenuItem.Name = "mpPhotoDisplayMode3dToolStripMenuItem";
      resources.ApplyResources(this.mpPhotoDisplayMode3dToolStripMenuItem, "mpPhotoDisplayMode3dToolStripMenuItem");
      this.mpPhotoDisplayMode3dToolStripMenuItem.Click += new System.EventHandler(this.mpPhotoDisplayMode3dToolStripMenuItem_Click);
      // 
      // mpPhotoDisplayMode2dToolStripMenuItem1
      // 
      this.mpPhotoDisplayMode2dToolStripMenuItem1.Name = "mpPhotoDisplayMode2dToolStripMenuItem1";
      resources.ApplyResources(this.mpPhotoDisplayMode2dToolStripMenuItem1, "mpPhotoDisplayMode2dToolStripMenuItem1");
      this.mpPhotoDisplayMode2dToolStripMenuItem1.Click += new System.EventHandler(this.mpPhotoDisplayMode2dToolStripMenuItem1_Click);
      // 
      // mpPhotoDisplayModeCombinedToolStripMenuItem
      // 
      this.mpPhotoDisplayModeCombinedToolStripMenuItem.Name = "mpPhotoDisplayModeCombinedToolStripMenuItem";
      resources.ApplyResources(this.mpPhotoDisplayModeCombinedToolStripMenuItem, "mpPhotoDisplayModeCombinedToolStripMenuItem");
      this.mpPhotoDisplayModeCombinedToolStripMenuItem.Click += new System.EventHandler(this.mpPhotoDisplayModeCombinedToolStripMenuItem_Click);
      // 
      // mpEditToolStripSeparator1
      // 
      this.mpEditToolStripSeparator1.Name = "mpEditToolStripSeparator1";
      resources.ApplyResources(this.mpEditToolStripSeparator1, "mpEditToolStripSeparator1");
      // 
      // mpEditFeaturesSelectionToolStripMenuItem
      // 
      this.mpEditFeaturesSelectionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpFeaturesSelectionRectangleToolStripMenuItem,
            this.mpFeaturesSelectionFreeFormToolStripMenuItem,
            this.mpFeaturesSelectionToolStripSeparator,
            this.mpFeaturesSelectionClearToolStripMenuItem,
            this.mpFeaturesReverseSelectionToolStripMenuItem});
      this.mpEditFeaturesSelectionToolStripMenuItem.Name = "mpEditFeaturesSelectionToolStripMenuItem";
      resources.ApplyResources(this.mpEditFeaturesSelectionToolStripMenuItem, "mpEditFeaturesSelectionToolStripMenuItem");
      // 
      // mpFeaturesSelectionRectangleToolStripMenuItem
      // 
      this.mpFeaturesSelectionRectangleToolStripMenuItem.Name = "mpFeaturesSelectionRectangleToolStripMenuItem";
      resources.ApplyResources(this.mpFeaturesSelectionRectangleToolStripMenuItem, "mpFeaturesSelectionRectangleToolStripMenuItem");
      this.mpFeaturesSelectionRectangleToolStripMenuItem.Click += new System.EventHandler(this.mpFeaturesSelectionRectangleToolStripMenuItem_Click);
      // 
      // mpFeaturesSelectionFreeFormToolStripMenuItem
      // 
      this.mpFeaturesSelectionFreeFormToolStripMenuItem.Name = "mpFeaturesSelectionFreeFormToolStripMenuItem";
      resources.ApplyResources(this.mpFeaturesSelectionFreeFormToolStripMenuItem, "mpFeaturesSelectionFreeFormToolStripMenuItem");
      this.mpFeaturesSelectionFreeFormToolStripMenuItem.Click += new System.EventHandler(this.mpFeaturesSelectionFreeFormToolStripMenuItem_Click);
      // 
      // mpFeaturesSelectionToolStripSeparator
      // 
      this.mpFeaturesSelectionToolStripSeparator.Name = "mpFeaturesSelectionToolStripSeparator";
      resources.ApplyResources(this.mpFeaturesSelectionToolStripSeparator, "mpFeaturesSelectionToolStripSeparator");
      // 
      // mpFeaturesSelectionClearToolStripMenuItem
      // 
      this.mpFeaturesSelectionClearToolStripMenuItem.Name = "mpFeaturesSelectionClearToolStripMenuItem";
      resources.ApplyResources(this.mpFeaturesSelectionClearToolStripMenuItem, "mpFeaturesSelectionClearToolStripMenuItem");
      this.mpFeaturesSelectionClearToolStripMenuItem.Click += new System.EventHandler(this.mpFeaturesSelectionClearToolStripMenuItem_Click);
      // 
      // mpFeaturesReverseSelectionToolStripMenuItem
      // 
      this.mpFeaturesReverseSelectionToolStripMenuItem.Name = "mpFeaturesReverseSelectionToolStripMenuItem";
      resources.ApplyResources(this.mpFeaturesReverseSelectionToolStripMenuItem, "mpFeaturesReverseSelectionToolStripMenuItem");
      this.mpFeaturesReverseSelectionToolStripMenuItem.Click += new System.EventHandler(this.mpFeaturesReverseSelectionToolStripMenuItem_Click);
      // 
      // mpEditFeaturesMoveObjectToolStripMenuItem
      // 
      this.mpEditFeaturesMoveObjectToolStripMenuItem.Name = "mpEditFeaturesMoveObjectToolStripMenuItem";
      resources.ApplyResources(this.mpEditFeaturesMoveObjectToolStripMenuItem, "mpEditFeaturesMoveObjectToolStripMenuItem");
      this.mpEditFeaturesMoveObjectToolStripMenuItem.Click += new System.EventHandler(this.mpEditFeaturesMoveObjectToolStripMenuItem_Click);
      // 
      // mpEditFacetsModeToolStripMenuItem
      // 
      this.mpEditFacetsModeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpRecycleFacetsToolStripMenuItem,
            this.mpDeleteFacetsToolStripMenuItem,
            this.mpIncreaseFacetsResolutionToolStripMenuItem,
            this.mpDecreaseFacetsResolutionToolStripMenuItem,
            this.mpProtectFacetsToolStripMenuItem,
            this.mpUnprotectFacetsToolStripMenuItem});
      this.mpEditFacetsModeToolStripMenuItem.Name = "mpEditFacetsModeToolStripMenuItem";
      resources.ApplyResources(this.mpEditFacetsModeToolStripMenuItem, "mpEditFacetsModeToolStripMenuItem");
      // 
      // mpRecycleFacetsToolStripMenuItem
      // 
      this.mpRecycleFacetsToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
      this.mpRecycleFacetsToolStripMenuItem.Name = "mpRecycleFacetsToolStripMenuItem";
      resources.ApplyResources(this.mpRecycleFacetsToolStripMenuItem, "mpRecycleFacetsToolStripMenuItem");
      this.mpRecycleFacetsToolStripMenuItem.Click += new System.EventHandler(this.mpRecycleFacetsToolStripMenuItem_Click);
      // 
      // mpDeleteFacetsToolStripMenuItem
      // 
      this.mpDeleteFacetsToolStripMenuItem.Name = "mpDeleteFacetsToolStripMenuItem";
      resources.ApplyResources(this.mpDeleteFacetsToolStripMenuItem, "mpDeleteFacetsToolStripMenuItem");
      this.mpDeleteFacetsToolStripMenuItem.Click += new System.EventHandler(this.mpDeleteFacetsToolStripMenuItem_Click);
      // 
      // mpIncreaseFacetsResolutionToolStripMenuItem
      // 
      this.mpIncreaseFacetsResolutionToolStripMenuItem.Name = "mpIncreaseFacetsResolutionToolStripMenuItem";
      resources.ApplyResources(this.mpIncreaseFacetsResolutionToolStripMenuItem, "mpIncreaseFacetsResolutionToolStripMenuItem");
      this.mpIncreaseFacetsResolutionToolStripMenuItem.Click += new System.EventHandler(this.mpIncreaseFacetsResolutionToolStripMenuItem_Click);
      // 
      // mpDecreaseFacetsResolutionToolStripMenuItem
      // 
      this.mpDecreaseFacetsResolutionToolStripMenuItem.Name = "mpDecreaseFacetsResolutionToolStripMenuItem";
      resources.ApplyResources(this.mpDecreaseFacetsResolutionToolStripMenuItem, "mpDecreaseFacetsResolutionToolStripMenuItem");
      this.mpDecreaseFacetsResolutionToolStripMenuItem.Click += new System.EventHandler(this.mpDecreaseFacetsResolutionToolStripMenuItem_Click);
      // 
      // mpProtectFacetsToolStripMenuItem
      // 
      this.mpProtectFacetsToolStripMenuItem.Name = "mpProtectFacetsToolStripMenuItem";
      resources.ApplyResources(this.mpProtectFacetsToolStripMenuItem, "mpProtectFacetsToolStripMenuItem");
      this.mpProtectFacetsToolStripMenuItem.Click += new System.EventHandler(this.mpProtectFacetsToolStripMenuItem_Click);
      // 
      // mpUnprotectFacetsToolStripMenuItem
      // 
      this.mpUnprotectFacetsToolStripMenuItem.Name = "mpUnprotectFacetsToolStripMenuItem";
      resources.ApplyResources(this.mpUnprotectFacetsToolStripMenuItem, "mpUnprotectFacetsToolStripMenuItem");
      this.mpUnprotectFacetsToolStripMenuItem.Click += new System.EventHandler(this.mpUnprotectFacetsToolStripMenuItem_Click);
      // 
      // mpEditFacetsSelectionToolStripMenuItem
      // 
      this.mpEditFacetsSelectionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpEditFacetsSelectionRectangleToolStripMenuItem,
            this.mpEditFacetsSelectionFreeFormToolStripMenuItem,
            this.mpEditFacetsSelectionBrushToolStripMenuItem,
            this.mpEditFacetsSelectionModeToolStripSeparator,
            this.mpEditFacetsSelectionSelectThroughToolStripMenuItem,
            this.mpEditFacetsSelectionSelectVisibleToolStripMenuItem,
            this.mpEditFacetsSelectionClearToolStripMenuItem,
            this.mpFacetsReverseSelectionToolStripMenuItem});
      this.mpEditFacetsSelectionToolStripMenuItem.Name = "mpEditFacetsSelectionToolStripMenuItem";
      resources.ApplyResources(this.mpEditFacetsSelectionToolStripMenuItem, "mpEditFacetsSelectionToolStripMenuItem");
      // 
      // mpEditFacetsSelectionRectangleToolStripMenuItem
      // 
      this.mpEditFacetsSelectionRectangleToolStripMenuItem.Name = "mpEditFacetsSelectionRectangleToolStripMenuItem";
      resources.ApplyResources(this.mpEditFacetsSelectionRectangleToolStripMenuItem, "mpEditFacetsSelectionRectangleToolStripMenuItem");
      this.mpEditFacetsSelectionRectangleToolStripMenuItem.Click += new System.EventHandler(this.mpEditFacetsSelectionRectangleToolStripMenuItem_Click);
      // 
      // mpEditFacetsSelectionFreeFormToolStripMenuItem
      // 
      this.mpEditFacetsSelectionFreeFormToolStripMenuItem.Name = "mpEditFacetsSelectionFreeFormToolStripMenuItem";
      resources.ApplyResources(this.mpEditFacetsSelectionFreeFormToolStripMenuItem, "mpEditFacetsSelectionFreeFormToolStripMenuItem");
      this.mpEditFacetsSelectionFreeFormToolStripMenuItem.Click += new System.EventHandler(this.mpEditFacetsSelectionFreeFormToolStripMenuItem_Click);
      // 
      // mpEditFacetsSelectionBrushToolStripMenuItem
      // 
      this.mpEditFacetsSelectionBrushToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpEditFacetsSelectionSmallBrushToolStripMenuItem,
            this.mpEditFacetsSelectionMediumBrushToolStripMenuItem,
            this.mpEditFacetsSelectionLargeBrushToolStripMenuItem});
      this.mpEditFacetsSelectionBrushToolStripMenuItem.Name = "mpEditFacetsSelectionBrushToolStripMenuItem";
      resources.ApplyResources(this.mpEditFacetsSelectionBrushToolStripMenuItem, "mpEditFacetsSelectionBrushToolStripMenuItem");
      // 
      // mpEditFacetsSelectionSmallBrushToolStripMenuItem
      // 
      this.mpEditFacetsSelectionSmallBrushToolStripMenuItem.Name = "mpEditFacetsSelectionSmallBrushToolStripMenuItem";
      resources.ApplyResources(this.mpEditFacetsSelectionSmallBrushToolStripMenuItem, "mpEditFacetsSelectionSmallBrushToolStripMenuItem");
      this.mpEditFacetsSelectionSmallBrushToolStripMenuItem.Click += new System.EventHandler(this.mpEditFacetsSelectionSmallBrushToolStripMenuItem_Click);
      // 
      // mpEditFacetsSelectionMediumBrushToolStripMenuItem
      // 
      this.mpEditFacetsSelectionMediumBrushToolStripMenuItem.Name = "mpEditFacetsSelectionMediumBrushToolStripMenuItem";
      resources.ApplyResources(this.mpEditFacetsSelectionMediumBrushToolStripMenuItem, "mpEditFacetsSelectionMediumBrushToolStripMenuItem");
      this.mpEditFacetsSelectionMediumBrushToolStripMenuItem.Click += new System.EventHandler(this.mpEditFacetsSelectionMediumBrushToolStripMenuItem_Click);
      // 
      // mpEditFacetsSelectionLargeBrushToolStripMenuItem
      // 
      this.mpEditFacetsSelectionLargeBrushToolStripMenuItem.Name = "mpEditFacetsSelectionLargeBrushToolStripMenuItem";
      resources.ApplyResources(this.mpEditFacetsSelectionLargeBrushToolStripMenuItem, "mpEditFacetsSelectionLargeBrushToolStripMenuItem");
      this.mpEditFacetsSelectionLargeBrushToolStripMenuItem.Click += new System.EventHandler(this.mpEditFacetsSelectionLargeBrushToolStripMenuItem_Click);
      // 
      // mpEditFacetsSelectionModeToolStripSeparator
      // 
      this.mpEditFacetsSelectionModeToolStripSeparator.Name = "mpEditFacetsSelectionModeToolStripSeparator";
      resources.ApplyResources(this.mpEditFacetsSelectionModeToolStripSeparator, "mpEditFacetsSelectionModeToolStripSeparator");
      // 
      // mpEditFacetsSelectionSelectThroughToolStripMenuItem
      // 
      this.mpEditFacetsSelectionSelectThroughToolStripMenuItem.Name = "mpEditFacetsSelectionSelectThroughToolStripMenuItem";
      resources.ApplyResources(this.mpEditFacetsSelectionSelectThroughToolStripMenuItem, "mpEditFacetsSelectionSelectThroughToolStripMenuItem");
      this.mpEditFacetsSelectionSelectThroughToolStripMenuItem.Click += new System.EventHandler(this.mpEditFacetsSelectionSelectThroughToolStripMenuItem_Click);
      // 
      // mpEditFacetsSelectionSelectVisibleToolStripMenuItem
      // 
      this.mpEditFacetsSelectionSelectVisibleToolStripMenuItem.Checked = true;
      this.mpEditFacetsSelectionSelectVisibleToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
      this.mpEditFacetsSelectionSelectVisibleToolStripMenuItem.Name = "mpEditFacetsSelectionSelectVisibleToolStripMenuItem";
      resources.ApplyResources(this.mpEditFacetsSelectionSelectVisibleToolStripMenuItem, "mpEditFacetsSelectionSelectVisibleToolStripMenuItem");
      this.mpEditFacetsSelectionSelectVisibleToolStripMenuItem.Click += new System.EventHandler(this.mpEditFacetsSelectionSelectVisibleToolStripMenuItem_Click);
      // 
      // mpEditFacetsSelectionClearToolStripMenuItem
      // 
      this.mpEditFacetsSelectionClearToolStripMenuItem.Name = "mpEditFacetsSelectionClearToolStripMenuItem";
      resources.ApplyResources(this.mpEditFacetsSelectionClearToolStripMenuItem, "mpEditFacetsSelectionClearToolStripMenuItem");
      this.mpEditFacetsSelectionClearToolStripMenuItem.Click += new System.EventHandler(this.mpEditFacetsSelectionClearToolStripMenuItem_Click);
      // 
      // mpFacetsReverseSelectionToolStripMenuItem
      // 
      this.mpFacetsReverseSelectionToolStripMenuItem.Name = "mpFacetsReverseSelectionToolStripMenuItem";
      resources.ApplyResources(this.mpFacetsReverseSelectionToolStripMenuItem, "mpFacetsReverseSelectionToolStripMenuItem");
      this.mpFacetsReverseSelectionToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsReverseSelectionToolStripMenuItem_Click);
      // 
      // mpEditFacetsMoveObjectToolStripMenuItem
      // 
      this.mpEditFacetsMoveObjectToolStripMenuItem.Name = "mpEditFacetsMoveObjectToolStripMenuItem";
      resources.ApplyResources(this.mpEditFacetsMoveObjectToolStripMenuItem, "mpEditFacetsMoveObjectToolStripMenuItem");
      this.mpEditFacetsMoveObjectToolStripMenuItem.Click += new System.EventHandler(this.mpEditFacetsMoveObjectToolStripMenuItem_Click);
      // 
      // mpProjectToolStripMenuItem
      // 
      this.mpProjectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpProjectAddProjectToolStripMenuItem,
            this.mpProjectRemoveProjectToolStripMenuItem,
            this.mpProjectResetProjectToolStripMenuItem,
            this.mpProjectToolStripSeparator1,
            this.mpProjectChangeScanModeToolStripMenuItem,
            this.mpProjectScanningToolStripMenuItem,
            this.mpProjectProbingToolStripMenuItem,
            this.mpProjectTrackingToolStripMenuItem,
            this.mpProjectAiconToolStripMenuItem,
            this.mpProjectPhotogrammetryToolStripMenuItem,
            this.mpProjectPhotogrammetryAcquisitionToolStripMenuItem,
            this.mpProjectHighResolutionToolStripMenuItem});
      this.mpProjectToolStripMenuItem.Name = "mpProjectToolStripMenuItem";
      resources.ApplyResources(this.mpProjectToolStripMenuItem, "mpProjectToolStripMenuItem");
      // 
      // mpProjectAddProjectToolStripMenuItem
      // 
      this.mpProjectAddProjectToolStripMenuItem.Name = "mpProjectAddProjectToolStripMenuItem";
      resources.ApplyResources(this.mpProjectAddProjectToolStripMenuItem, "mpProjectAddProjectToolStripMenuItem");
      this.mpProjectAddProjectToolStripMenuItem.Click += new System.EventHandler(this.mpProjectAddProjectToolStripMenuItem_Click);
      // 
      // mpProjectRemoveProjectToolStripMenuItem
      // 
      this.mpProjectRemoveProjectToolStripMenuItem.Name = "mpProjectRemoveProjectToolStripMenuItem";
      resources.ApplyResources(this.mpProjectRemoveProjectToolStripMenuItem, "mpProjectRemoveProjectToolStripMenuItem");
      this.mpProjectRemoveProjectToolStripMenuItem.Click += new System.EventHandler(this.mpProjectRemoveProjectToolStripMenuItem_Click);
      // 
      // mpProjectResetProjectToolStripMenuItem
      // 
      this.mpProjectResetProjectToolStripMenuItem.Name = "mpProjectResetProjectToolStripMenuItem";
      resources.ApplyResources(this.mpProjectResetProjectToolStripMenuItem, "mpProjectResetProjectToolStripMenuItem");
      this.mpProjectResetProjectToolStripMenuItem.Click += new System.EventHandler(this.mpProjectResetProjectToolStripMenuItem_Click);
      // 
      // mpProjectToolStripSeparator1
      // 
      this.mpProjectToolStripSeparator1.Name = "mpProjectToolStripSeparator1";
      resources.ApplyResources(this.mpProjectToolStripSeparator1, "mpProjectToolStripSeparator1");
      // 
      // mpProjectChangeScanModeToolStripMenuItem
      // 
      this.mpProjectChangeScanModeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpProjectProjectScanModeSurfaceToolStripMenuItem,
            this.mpProjectScanModePositioningFeaturesToolStripMenuItem,
            this.mpProjectScanModeCalibrationTargetToolStripMenuItem});
      this.mpProjectChangeScanModeToolStripMenuItem.Name = "mpProjectChangeScanModeToolStripMenuItem";
      resources.ApplyResources(this.mpProjectChangeScanModeToolStripMenuItem, "mpProjectChangeScanModeToolStripMenuItem");
      // 
      // mpProjectProjectScanModeSurfaceToolStripMenuItem
      // 
      this.mpProjectProjectScanModeSurfaceToolStripMenuItem.Checked = true;
      this.mpProjectProjectScanModeSurfaceToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
      this.mpProjectProjectScanModeSurfaceToolStripMenuItem.Name = "mpProjectProjectScanModeSurfaceToolStripMenuItem";
      resources.ApplyResources(this.mpProjectProjectScanModeSurfaceToolStripMenuItem, "mpProjectProjectScanModeSurfaceToolStripMenuItem");
      this.mpProjectProjectScanModeSurfaceToolStripMenuItem.Click += new System.EventHandler(this.mpProjectProjectScanModeSurfaceToolStripMenuItem_Click);
      // 
      // mpProjectScanModePositioningFeaturesToolStripMenuItem
      // 
      this.mpProjectScanModePositioningFeaturesToolStripMenuItem.Name = "mpProjectScanModePositioningFeaturesToolStripMenuItem";
      resources.ApplyResources(this.mpProjectScanModePositioningFeaturesToolStripMenuItem, "mpProjectScanModePositioningFeaturesToolStripMenuItem");
      this.mpProjectScanModePositioningFeaturesToolStripMenuItem.Click += new System.EventHandler(this.mpProjectScanModePositioningFeaturesToolStripMenuItem_Click);
      // 
      // mpProjectScanModeCalibrationTargetToolStripMenuItem
      // 
      this.mpProjectScanModeCalibrationTargetToolStripMenuItem.Name = "mpProjectScanModeCalibrationTargetToolStripMenuItem";
      resources.ApplyResources(this.mpProjectScanModeCalibrationTargetToolStripMenuItem, "mpProjectScanModeCalibrationTargetToolStripMenuItem");
      this.mpProjectScanModeCalibrationTargetToolStripMenuItem.Click += new System.EventHandler(this.mpProjectScanModeCalibrationTargetToolStripMenuItem_Click);
      // 
      // mpProjectScanningToolStripMenuItem
      // 
      this.mpProjectScanningToolStripMenuItem.Name = "mpProjectScanningToolStripMenuItem";
      resources.ApplyResources(this.mpProjectScanningToolStripMenuItem, "mpProjectScanningToolStripMenuItem");
      this.mpProjectScanningToolStripMenuItem.Click += new System.EventHandler(this.mpProjectScanningToolStripMenuItem_Click);
      // 
      // mpProjectProbingToolStripMenuItem
      // 
      this.mpProjectProbingToolStripMenuItem.Name = "mpProjectProbingToolStripMenuItem";
      resources.ApplyResources(this.mpProjectProbingToolStripMenuItem, "mpProjectProbingToolStripMenuItem");
      this.mpProjectProbingToolStripMenuItem.Click += new System.EventHandler(this.mpProjectProbingToolStripMenuItem_Click);
      // 
      // mpProjectTrackingToolStripMenuItem
      // 
      this.mpProjectTrackingToolStripMenuItem.Name = "mpProjectTrackingToolStripMenuItem";
      resources.ApplyResources(this.mpProjectTrackingToolStripMenuItem, "mpProjectTrackingToolStripMenuItem");
      this.mpProjectTrackingToolStripMenuItem.Click += new System.EventHandler(this.mpProjectTrackingToolStripMenuItem_Click);
      // 
      // mpProjectAiconToolStripMenuItem
      // 
      this.mpProjectAiconToolStripMenuItem.Name = "mpProjectAiconToolStripMenuItem";
      resources.ApplyResources(this.mpProjectAiconToolStripMenuItem, "mpProjectAiconToolStripMenuItem");
      this.mpProjectAiconToolStripMenuItem.Click += new System.EventHandler(this.mpProjectAiconToolStripMenuItem_Click);
      // 
      // mpProjectPhotogrammetryToolStripMenuItem
      // 
      this.mpProjectPhotogrammetryToolStripMenuItem.Name = "mpProjectPhotogrammetryToolStripMenuItem";
      resources.ApplyResources(this.mpProjectPhotogrammetryToolStripMenuItem, "mpProjectPhotogrammetryToolStripMenuItem");
      this.mpProjectPhotogrammetryToolStripMenuItem.Click += new System.EventHandler(this.mpProjectPhotogrammetryToolStripMenuItem_Click);
      // 
      // mpProjectPhotogrammetryAcquisitionToolStripMenuItem
      // 
      this.mpProjectPhotogrammetryAcquisitionToolStripMenuItem.Name = "mpProjectPhotogrammetryAcquisitionToolStripMenuItem";
      resources.ApplyResources(this.mpProjectPhotogrammetryAcquisitionToolStripMenuItem, "mpProjectPhotogrammetryAcquisitionToolStripMenuItem");
      this.mpProjectPhotogrammetryAcquisitionToolStripMenuItem.Click += new System.EventHandler(this.mpProjectPhotogrammetryAcquisitionToolStripMenuItem_Click);
      // 
      // mpProjectHighResolutionToolStripMenuItem
      // 
      this.mpProjectHighResolutionToolStripMenuItem.Name = "mpProjectHighResolutionToolStripMenuItem";
      resources.ApplyResources(this.mpProjectHighResolutionToolStripMenuItem, "mpProjectHighResolutionToolStripMenuItem");
      this.mpProjectHighResolutionToolStripMenuItem.Click += new System.EventHandler(this.mpProjectHighResolutionToolStripMenuItem_Click);
      // 
      // mpViewToolStripMenuItem
      // 
      this.mpViewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpViewProjectToolStripMenuItem,
            this.mpViewPositioningFeaturesToolStripMenuItem,
            this.mpViewEntitiesToolStripMenuItem,
            this.mpViewTrackingModelsToolStripMenuItem,
            this.mpViewTrackingSequencesToolStripMenuItem,
            this.mpViewPointsToolStripMenuItem,
            this.mpViewSurfaceToolStripMenuItem,
            this.mpViewFacetsToolStripMenuItem,
            this.mpViewTextureToolStripMenuItem,
            this.mpViewRecycleBinToolStripMenuItem});
      this.mpViewToolStripMenuItem.Name = "mpViewToolStripMenuItem";
      resources.ApplyResources(this.mpViewToolStripMenuItem, "mpViewToolStripMenuItem");
      // 
      // mpViewProjectToolStripMenuItem
      // 
      this.mpViewProjectToolStripMenuItem.Name = "mpViewProjectToolStripMenuItem";
      resources.ApplyResources(this.mpViewProjectToolStripMenuItem, "mpViewProjectToolStripMenuItem");
      this.mpViewProjectToolStripMenuItem.Click += new System.EventHandler(this.mpViewProjectToolStripMenuItem_Click);
      // 
      // mpViewPositioningFeaturesToolStripMenuItem
      // 
      this.mpViewPositioningFeaturesToolStripMenuItem.Name = "mpViewPositioningFeaturesToolStripMenuItem";
      resources.ApplyResources(this.mpViewPositioningFeaturesToolStripMenuItem, "mpViewPositioningFeaturesToolStripMenuItem");
      this.mpViewPositioningFeaturesToolStripMenuItem.Click += new System.EventHandler(this.mpViewPositioningFeaturesToolStripMenuItem_Click);
      // 
      // mpViewEntitiesToolStripMenuItem
      // 
      resources.ApplyResources(this.mpViewEntitiesToolStripMenuItem, "mpViewEntitiesToolStripMenuItem");
      this.mpViewEntitiesToolStripMenuItem.Name = "mpViewEntitiesToolStripMenuItem";
      this.mpViewEntitiesToolStripMenuItem.Click += new System.EventHandler(this.mpViewEntitiesToolStripMenuItem_Click);
      // 
      // mpViewTrackingModelsToolStripMenuItem
      // 
      this.mpViewTrackingModelsToolStripMenuItem.Name = "mpViewTrackingModelsToolStripMenuItem";
      resources.ApplyResources(this.mpViewTrackingModelsToolStripMenuItem, "mpViewTrackingModelsToolStripMenuItem");
      this.mpViewTrackingModelsToolStripMenuItem.Click += new System.EventHandler(this.mpViewTrackingModelsToolStripMenuItem_Click);
      // 
      // mpViewTrackingSequencesToolStripMenuItem
      // 
      this.mpViewTrackingSequencesToolStripMenuItem.Name = "mpViewTrackingSequencesToolStripMenuItem";
      resources.ApplyResources(this.mpViewTrackingSequencesToolStripMenuItem, "mpViewTrackingSequencesToolStripMenuItem");
      this.mpViewTrackingSequencesToolStripMenuItem.Click += new System.EventHandler(this.mpViewTrackingSequencesToolStripMenuItem_Click);
      // 
      // mpViewPointsToolStripMenuItem
      // 
      this.mpViewPointsToolStripMenuItem.Name = "mpViewPointsToolStripMenuItem";
      resources.ApplyResources(this.mpViewPointsToolStripMenuItem, "mpViewPointsToolStripMenuItem");
      this.mpViewPointsToolStripMenuItem.Click += new System.EventHandler(this.mpViewPointsToolStripMenuItem_Click);
      // 
      // mpViewSurfaceToolStripMenuItem
      // 
      this.mpViewSurfaceToolStripMenuItem.Name = "mpViewSurfaceToolStripMenuItem";
      resources.ApplyResources(this.mpViewSurfaceToolStripMenuItem, "mpViewSurfaceToolStripMenuItem");
      this.mpViewSurfaceToolStripMenuItem.Click += new System.EventHandler(this.mpViewSurfaceToolStripMenuItem_Click);
      // 
      // mpViewFacetsToolStripMenuItem
      // 
      this.mpViewFacetsToolStripMenuItem.Name = "mpViewFacetsToolStripMenuItem";
      resources.ApplyResources(this.mpViewFacetsToolStripMenuItem, "mpViewFacetsToolStripMenuItem");
      this.mpViewFacetsToolStripMenuItem.Click += new System.EventHandler(this.mpViewFacetsToolStripMenuItem_Click);
      // 
      // mpViewTextureToolStripMenuItem
      // 
      this.mpViewTextureToolStripMenuItem.Name = "mpViewTextureToolStripMenuItem";
      resources.ApplyResources(this.mpViewTextureToolStripMenuItem, "mpViewTextureToolStripMenuItem");
      this.mpViewTextureToolStripMenuItem.Click += new System.EventHandler(this.mpViewTextureToolStripMenuItem_Click);
      // 
      // mpViewRecycleBinToolStripMenuItem
      // 
      this.mpViewRecycleBinToolStripMenuItem.Name = "mpViewRecycleBinToolStripMenuItem";
      resources.ApplyResources(this.mpViewRecycleBinToolStripMenuItem, "mpViewRecycleBinToolStripMenuItem");
      this.mpViewRecycleBinToolStripMenuItem.Click += new System.EventHandler(this.mpViewRecycleBinToolStripMenuItem_Click);
      // 
      // mpConfigureToolStripMenuItem
      // 
      this.mpConfigureToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpConfigureScannerToolStripMenuItem,
            this.mpConfigureTrackerToolStripMenuItem,
            this.mpConfigureProbesToolStripMenuItem,
            this.mpConfigureToolStripSeparator1,
            this.mpConfigureSystemToolStripMenuItem,
            this.mpConfigureProbeEmulatorToolStripMenuItem,
            this.mpConfigureAssociateProbeToolStripMenuItem,
            this.mpConfigureDiagnosticModeToolStripMenuItem,
            this.mpConfigureToolStripSeparator2,
            this.mpConfigureSessionParametersToolStripMenuItem,
            this.mpConfigureToolStripSeparator3,
            this.mpConfigureSensorManagerToolStripMenuItem,
            this.mpConfigureOptionsToolStripMenuItem});
      this.mpConfigureToolStripMenuItem.Name = "mpConfigureToolStripMenuItem";
      resources.ApplyResources(this.mpConfigureToolStripMenuItem, "mpConfigureToolStripMenuItem");
      // 
      // mpConfigureScannerToolStripMenuItem
      // 
      this.mpConfigureScannerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpConfigureScannerCalibrationToolStripMenuItem,
            this.mpConfigureScannerConfigurationToolStripMenuItem,
            this.mpConfigureTestScannerToolStripMenuItem});
      this.mpConfigureScannerToolStripMenuItem.Name = "mpConfigureScannerToolStripMenuItem";
      resources.ApplyResources(this.mpConfigureScannerToolStripMenuItem, "mpConfigureScannerToolStripMenuItem");
      // 
      // mpConfigureScannerCalibrationToolStripMenuItem
      // 
      this.mpConfigureScannerCalibrationToolStripMenuItem.Name = "mpConfigureScannerCalibrationToolStripMenuItem";
      resources.ApplyResources(this.mpConfigureScannerCalibrationToolStripMenuItem, "mpConfigureScannerCalibrationToolStripMenuItem");
      this.mpConfigureScannerCalibrationToolStripMenuItem.Click += new System.EventHandler(this.mpConfigureScannerCalibrationToolStripMenuItem_Click);
      // 
      // mpConfigureScannerConfigurationToolStripMenuItem
      // 
      this.mpConfigureScannerConfigurationToolStripMenuItem.Name = "mpConfigureScannerConfigurationToolStripMenuItem";
      resources.ApplyResources(this.mpConfigureScannerConfigurationToolStripMenuItem, "mpConfigureScannerConfigurationToolStripMenuItem");
      this.mpConfigureScannerConfigurationToolStripMenuItem.Click += new System.EventHandler(this.mpConfigureScannerConfigurationToolStripMenuItem_Click);
      // 
      // mpConfigureTestScannerToolStripMenuItem
      // 
      this.mpConfigureTestScannerToolStripMenuItem.Name = "mpConfigureTestScannerToolStripMenuItem";
      resources.ApplyResources(this.mpConfigureTestScannerToolStripMenuItem, "mpConfigureTestScannerToolStripMenuItem");
      this.mpConfigureTestScannerToolStripMenuItem.Click += new System.EventHandler(this.mpConfigureTestScannerToolStripMenuItem_Click);
      // 
      // mpConfigureTrackerToolStripMenuItem
      // 
      this.mpConfigureTrackerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpConfigureTrackerCalibrationToolStripMenuItem,
            this.mpConfigureTrackerConfigurationToolStripMenuItem,
            this.mpConfigureTrackerViewImagesToolStripMenuItem});
      this.mpConfigureTrackerToolStripMenuItem.Name = "mpConfigureTrackerToolStripMenuItem";
      resources.ApplyResources(this.mpConfigureTrackerToolStripMenuItem, "mpConfigureTrackerToolStripMenuItem");
      // 
      // mpConfigureTrackerCalibrationToolStripMenuItem
      // 
      this.mpConfigureTrackerCalibrationToolStripMenuItem.Name = "mpConfigureTrackerCalibrationToolStripMenuItem";
      resources.ApplyResources(this.mpConfigureTrackerCalibrationToolStripMenuItem, "mpConfigureTrackerCalibrationToolStripMenuItem");
      this.mpConfigureTrackerCalibrationToolStripMenuItem.Click += new System.EventHandler(this.mpConfigureTrackerCalibrationToolStripMenuItem_Click);
      // 
      // mpConfigureTrackerConfigurationToolStripMenuItem
      // 
      this.mpConfigureTrackerConfigurationToolStripMenuItem.Name = "mpConfigureTrackerConfigurationToolStripMenuItem";
      resources.ApplyResources(this.mpConfigureTrackerConfigurationToolStripMenuItem, "mpConfigureTrackerConfigurationToolStripMenuItem");
      this.mpConfigureTrackerConfigurationToolStripMenuItem.Click += new System.EventHandler(this.mpConfigureTrackerConfigurationToolStripMenuItem_Click);
      // 
      // mpConfigureTrackerViewImagesToolStripMenuItem
      // 
      this.mpConfigureTrackerViewImagesToolStripMenuItem.Name = "mpConfigureTrackerViewImagesToolStripMenuItem";
      resources.ApplyResources(this.mpConfigureTrackerViewImagesToolStripMenuItem, "mpConfigureTrackerViewImagesToolStripMenuItem");
      this.mpConfigureTrackerViewImagesToolStripMenuItem.Click += new System.EventHandler(this.mpConfigureTrackerViewImagesToolStripMenuItem_Click);
      // 
      // mpConfigureProbesToolStripMenuItem
      // 
      this.mpConfigureProbesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpConfigureAddProbeToolStripMenuItem});
      this.mpConfigureProbesToolStripMenuItem.Name = "mpConfigureProbesToolStripMenuItem";
      resources.ApplyResources(this.mpConfigureProbesToolStripMenuItem, "mpConfigureProbesToolStripMenuItem");
      // 
      // mpConfigureAddProbeToolStripMenuItem
      // 
      this.mpConfigureAddProbeToolStripMenuItem.Name = "mpConfigureAddProbeToolStripMenuItem";
      resources.ApplyResources(this.mpConfigureAddProbeToolStripMenuItem, "mpConfigureAddProbeToolStripMenuItem");
      this.mpConfigureAddProbeToolStripMenuItem.Click += new System.EventHandler(this.mpConfigureAddProbeToolStripMenuItem_Click);
      // 
      // mpConfigureToolStripSeparator1
      // 
      this.mpConfigureToolStripSeparator1.Name = "mpConfigureToolStripSeparator1";
      resources.ApplyResources(this.mpConfigureToolStripSeparator1, "mpConfigureToolStripSeparator1");
      // 
      // mpConfigureSystemToolStripMenuItem
      // 
      this.mpConfigureSystemToolStripMenuItem.Name = "mpConfigureSystemToolStripMenuItem";
      resources.ApplyResources(this.mpConfigureSystemToolStripMenuItem, "mpConfigureSystemToolStripMenuItem");
      this.mpConfigureSystemToolStripMenuItem.Click += new System.EventHandler(this.mpConfigureSystemToolStripMenuItem_Click);
      // 
      // mpConfigureProbeEmulatorToolStripMenuItem
      // 
      this.mpConfigureProbeEmulatorToolStripMenuItem.Name = "mpConfigureProbeEmulatorToolStripMenuItem";
      resources.ApplyResources(this.mpConfigureProbeEmulatorToolStripMenuItem, "mpConfigureProbeEmulatorToolStripMenuItem");
      this.mpConfigureProbeEmulatorToolStripMenuItem.Click += new System.EventHandler(this.mpConfigureProbeEmulatorToolStripMenuItem_Click);
      // 
      // mpConfigureAssociateProbeToolStripMenuItem
      // 
      this.mpConfigureAssociateProbeToolStripMenuItem.Name = "mpConfigureAssociateProbeToolStripMenuItem";
      resources.ApplyResources(this.mpConfigureAssociateProbeToolStripMenuItem, "mpConfigureAssociateProbeToolStripMenuItem");
      this.mpConfigureAssociateProbeToolStripMenuItem.Click += new System.EventHandler(this.mpConfigureAssociateProbeToolStripMenuItem_Click);
      // 
      // mpConfigureDiagnosticModeToolStripMenuItem
      // 
      this.mpConfigureDiagnosticModeToolStripMenuItem.Name = "mpConfigureDiagnosticModeToolStripMenuItem";
      resources.ApplyResources(this.mpConfigureDiagnosticModeToolStripMenuItem, "mpConfigureDiagnosticModeToolStripMenuItem");
      this.mpConfigureDiagnosticModeToolStripMenuItem.Click += new System.EventHandler(this.mpConfigureDiagnosticModeToolStripMenuItem_Click);
      // 
      // mpConfigureToolStripSeparator2
      // 
      this.mpConfigureToolStripSeparator2.Name = "mpConfigureToolStripSeparator2";
      resources.ApplyResources(this.mpConfigureToolStripSeparator2, "mpConfigureToolStripSeparator2");
      // 
      // mpConfigureSessionParametersToolStripMenuItem
      // 
      this.mpConfigureSessionParametersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpConfigureSessionParametersSaveCurrentSettingsToolStripMenuItem,
            this.mpConfigureSessionParametersResetToDefaultParametersToolStripMenuItem,
            this.mpConfigureSessionParametersRestoreFactorySettingsToolStripMenuItem});
      this.mpConfigureSessionParametersToolStripMenuItem.Name = "mpConfigureSessionParametersToolStripMenuItem";
      resources.ApplyResources(this.mpConfigureSessionParametersToolStripMenuItem, "mpConfigureSessionParametersToolStripMenuItem");
      // 
      // mpConfigureSessionParametersSaveCurrentSettingsToolStripMenuItem
      // 
      this.mpConfigureSessionParametersSaveCurrentSettingsToolStripMenuItem.Name = "mpConfigureSessionParametersSaveCurrentSettingsToolStripMenuItem";
      resources.ApplyResources(this.mpConfigureSessionParametersSaveCurrentSettingsToolStripMenuItem, "mpConfigureSessionParametersSaveCurrentSettingsToolStripMenuItem");
      this.mpConfigureSessionParametersSaveCurrentSettingsToolStripMenuItem.Click += new System.EventHandler(this.mpConfigureSessionParametersSaveCurrentSettingsToolStripMenuItem_Click);
      // 
      // mpConfigureSessionParametersResetToDefaultParametersToolStripMenuItem
      // 
      this.mpConfigureSessionParametersResetToDefaultParametersToolStripMenuItem.Name = "mpConfigureSessionParametersResetToDefaultParametersToolStripMenuItem";
      resources.ApplyResources(this.mpConfigureSessionParametersResetToDefaultParametersToolStripMenuItem, "mpConfigureSessionParametersResetToDefaultParametersToolStripMenuItem");
      this.mpConfigureSessionParametersResetToDefaultParametersToolStripMenuItem.Click += new System.EventHandler(this.mpConfigureSessionParametersResetToDefaultParametersToolStripMenuItem_Click);
      // 
      // mpConfigureSessionParametersRestoreFactorySettingsToolStripMenuItem
      // 
      this.mpConfigureSessionParametersRestoreFactorySettingsToolStripMenuItem.Name = "mpConfigureSessionParametersRestoreFactorySettingsToolStripMenuItem";
      resources.ApplyResources(this.mpConfigureSessionParametersRestoreFactorySettingsToolStripMenuItem, "mpConfigureSessionParametersRestoreFactorySettingsToolStripMenuItem");
      this.mpConfigureSessionParametersRestoreFactorySettingsToolStripMenuItem.Click += new System.EventHandler(this.mpConfigureSessionParametersRestoreFactorySettingsToolStripMenuItem_Click);
      // 
      // mpConfigureToolStripSeparator3
      // 
      this.mpConfigureToolStripSeparator3.Name = "mpConfigureToolStripSeparator3";
      resources.ApplyResources(this.mpConfigureToolStripSeparator3, "mpConfigureToolStripSeparator3");
      // 
      // mpConfigureSensorManagerToolStripMenuItem
      // 
      this.mpConfigureSensorManagerToolStripMenuItem.Name = "mpConfigureSensorManagerToolStripMenuItem";
      resources.ApplyResources(this.mpConfigureSensorManagerToolStripMenuItem, "mpConfigureSensorManagerToolStripMenuItem");
      this.mpConfigureSensorManagerToolStripMenuItem.Click += new System.EventHandler(this.mpConfigureSensorManagerToolStripMenuItem_Click);
      // 
      // mpConfigureOptionsToolStripMenuItem
      // 
      this.mpConfigureOptionsToolStripMenuItem.Name = "mpConfigureOptionsToolStripMenuItem";
      resources.ApplyResources(this.mpConfigureOptionsToolStripMenuItem, "mpConfigureOptionsToolStripMenuItem");
      this.mpConfigureOptionsToolStripMenuItem.Click += new System.EventHandler(this.mpConfigureOptionsToolStripMenuItem_Click);
      // 
      // mpHelpToolStripMenuItem
      // 
      this.mpHelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpHelpContentsToolStripMenuItem,
            this.mpHelpSearchToolStripMenuItem,
            this.mpHelpIndexToolStripMenuItem,
            this.mpHelpToolStripSeparator1,
            this.mpHelpKeyboardShortcutsToolStripMenuItem,
            this.mpHelpToolStripSeparator2,
            this.mpHelpAboutToolStripMenuItem});
      this.mpHelpToolStripMenuItem.Name = "mpHelpToolStripMenuItem";
      resources.ApplyResources(this.mpHelpToolStripMenuItem, "mpHelpToolStripMenuItem");
      // 
      // mpHelpContentsToolStripMenuItem
      // 
      this.mpHelpContentsToolStripMenuItem.Name = "mpHelpContentsToolStripMenuItem";
      resources.ApplyResources(this.mpHelpContentsToolStripMenuItem, "mpHelpContentsToolStripMenuItem");
      this.mpHelpContentsToolStripMenuItem.Click += new System.EventHandler(this.mpHelpContentsToolStripMenuItem_Click);
      // 
      // mpHelpSearchToolStripMenuItem
      // 
      this.mpHelpSearchToolStripMenuItem.Name = "mpHelpSearchToolStripMenuItem";
      resources.ApplyResources(this.mpHelpSearchToolStripMenuItem, "mpHelpSearchToolStripMenuItem");
      this.mpHelpSearchToolStripMenuItem.Click += new System.EventHandler(this.mpHelpSearchToolStripMenuItem_Click);
      // 
      // mpHelpIndexToolStripMenuItem
      // 
      this.mpHelpIndexToolStripMenuItem.Name = "mpHelpIndexToolStripMenuItem";
      resources.ApplyResources(this.mpHelpIndexToolStripMenuItem, "mpHelpIndexToolStripMenuItem");
      this.mpHelpIndexToolStripMenuItem.Click += new System.EventHandler(this.mpHelpIndexToolStripMenuItem_Click);
      // 
      // mpHelpToolStripSeparator1
      // 
      this.mpHelpToolStripSeparator1.Name = "mpHelpToolStripSeparator1";
      resources.ApplyResources(this.mpHelpToolStripSeparator1, "mpHelpToolStripSeparator1");
      // 
      // mpHelpKeyboardShortcutsToolStripMenuItem
      // 
      this.mpHelpKeyboardShortcutsToolStripMenuItem.Name = "mpHelpKeyboardShortcutsToolStripMenuItem";
      resources.ApplyResources(this.mpHelpKeyboardShortcutsToolStripMenuItem, "mpHelpKeyboardShortcutsToolStripMenuItem");
      this.mpHelpKeyboardShortcutsToolStripMenuItem.Click += new System.EventHandler(this.mpHelpKeyboardShortcutsToolStripMenuItem_Click);
      // 
      // mpHelpToolStripSeparator2
      // 
      this.mpHelpToolStripSeparator2.Name = "mpHelpToolStripSeparator2";
      resources.ApplyResources(this.mpHelpToolStripSeparator2, "mpHelpToolStripSeparator2");
      // 
      // mpHelpAboutToolStripMenuItem
      // 
      this.mpHelpAboutToolStripMenuItem.Name = "mpHelpAboutToolStripMenuItem";
      resources.ApplyResources(this.mpHelpAboutToolStripMenuItem, "mpHelpAboutToolStripMenuItem");
      this.mpHelpAboutToolStripMenuItem.Click += new System.EventHandler(this.mpHelpAboutToolStripMenuItem_Click);
      // 
      // mpUpdateTimer
      // 
      this.mpUpdateTimer.Enabled = true;
      this.mpUpdateTimer.Tick += new System.EventHandler(this.mpUpdateTimer_Tick);
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.mpMainPanel);
      this.Controls.Add(this.mpStatusBar);
      this.MainMenuStrip = this.mpMainMenuStrip;
      this.Name = "VxScanForm";
      this.Load += new System.EventHandler(this.VxScanForm_Load);
      this.VisibleChanged += new System.EventHandler(this.VxScanForm_VisibleChanged);
      this.Closing += new System.ComponentModel.CancelEventHandler(this.VxScanForm_Closing);
      this.Resize += new System.EventHandler(this.VxScanForm_Resize);
      ((System.ComponentModel.ISupportInitialize)(this.mpStateStatusBarPanel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mpInfoStatusBarPanel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mpFramesPerSecondStatusBarPanel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mpMemoryStatusBarPanel)).EndInit();
      this.mpMainPanel.ResumeLayout(false);
      this.mpMainPanel.PerformLayout();
      this.mpMainMenuStrip.ResumeLayout(false);
      this.mpMainMenuStrip.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
