namespace IxviMex {
    using System.Windows.Forms;

    public partial class VxScanToolBar : UserControl {

        private void InitializeComponent() {
            System.Type oResource = typeof(VxScanToolBar);
            System.ComponentModel.ComponentResourceManager oManager =
                    new System.ComponentModel.ComponentResourceManager(oResource);

            this.components = new System.ComponentModel.Container();
            this.mpStaticPanel = new System.Windows.Forms.Panel();
            this.mpPhotogrammetryButton = new ProcessGui.VxScanToolBarButton();
            this.mpAiconButton = new ProcessGui.VxScanToolBarButton();
            this.mpTrackingButton = new ProcessGui.VxScanToolBarButton();
            this.mpNewSessionButton = new ProcessGui.VxScanToolBarButton();
            this.mpOpenSessionButton = new ProcessGui.VxScanToolBarButton();
            this.mpSaveSessionButton = new ProcessGui.VxScanToolBarButton();
            this.mpStaticPanelSeparator1 = new ProcessGui.VxScanToolBarButton();
            this.mpResetProjectButton = new ProcessGui.VxScanToolBarButton();
            this.mpScanButton = new ProcessGui.VxScanToolBarButton();
            this.mpProbingButton = new ProcessGui.VxScanToolBarButton();
            this.mpDetectModelButton = new ProcessGui.VxScanToolBarButton();
            this.mpOpenModelButton = new ProcessGui.VxScanToolBarButton();
            this.mpFeaturesPanel = new System.Windows.Forms.Panel();
            this.mpOpenFeaturesButton = new ProcessGui.VxScanToolBarButton();
            this.mpCopyFeaturesButton = new ProcessGui.VxScanToolBarButton();
            this.mpSaveFeaturesButton = new ProcessGui.VxScanToolBarButton();
            this.mpFeaturesSelectionButton = new ProcessGui.VxScanToolBarButton();
            this.mpFeaturesMoveObjectButton = new ProcessGui.VxScanToolBarButton();
            this.mpDetectFeaturesButton = new ProcessGui.VxScanToolBarButton();
            this.mpCTrackPanel = new System.Windows.Forms.Panel();
            this.mpHighResolutionButton = new ProcessGui.VxScanToolBarButton();
            this.mpReferencingModeButton = new ProcessGui.VxScanToolBarButton();
            this.mpEntitiesPanel = new System.Windows.Forms.Panel();
            this.mpExportEntityButton = new ProcessGui.VxScanToolBarButton();
            this.mpAddEntityButton = new ProcessGui.VxScanToolBarButton();
            this.mpAlignButton = new ProcessGui.VxScanToolBarButton();
            this.mpPointsPanel = new System.Windows.Forms.Panel();
            this.mpSurfacePanel = new System.Windows.Forms.Panel();
            this.mpSurfaceSelectionButton = new ProcessGui.VxScanToolBarButton();
            this.mpSurfaceMoveObjectButton = new ProcessGui.VxScanToolBarButton();
            this.mpFitVolumeButton = new ProcessGui.VxScanToolBarButton();
            this.mpMoveVolumeButton = new ProcessGui.VxScanToolBarButton();
            this.mpCenterVolumeButton = new ProcessGui.VxScanToolBarButton();
            this.mpFacetsPanel = new System.Windows.Forms.Panel();
            this.mpSaveFacetsButton = new ProcessGui.VxScanToolBarButton();
            this.mpEditFacetsButton = new ProcessGui.VxScanToolBarButton();
            this.mpFacetsEditModeButton = new ProcessGui.VxScanToolBarButton();
            this.mpFacetsSelectionButton = new ProcessGui.VxScanToolBarButton();
            this.mpFacetsMoveObjectButton = new ProcessGui.VxScanToolBarButton();
            this.mpScanModeContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mpScanModeSurfaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpScanModePositioningFeaturesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpScanModeCalibrationTargetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpFeaturesSelectionContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mpFeaturesSelectionRectangleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpFeaturesSelectionFreeFormToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpFeaturesSelectionToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.mpFeaturesSelectionClearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpFeaturesReverseSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpFacetsEditModeContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mpFacetsEditModeRecycleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpFacetsEditModeDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpFacetsEditModeIncreaseResolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpFacetsEditModeDecreaseResolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpFacetsEditModeProtectFacetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpFacetsEditModeUnprotectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpFacetsSelectionContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mpFacetsSelectionRectangleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpFacetsSelectionFreeFormToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpFacetsSelectionBrushToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpFacetsSelectionSmallBrushToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpFacetsSelectionMediumBrushToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpFacetsSelectionLargeBrushToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpFacetsSelectionToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.mpFacetsSelectionSelectThroughToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpFacetsSelectionSelectVisibleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpFacetsSelectionClearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpFacetsReverseSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpSurfaceFitVolumeTypeContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mpSurfaceFitVolumeFitAllCurvesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpSurfaceFitVolumeFitSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpSurfaceSelectionContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mpSurfaceSelectionRectangleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpSurfaceSelectionFreeFormToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpSurfaceSelectionBrushToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpSurfaceSelectionSmallBrushToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpSurfaceSelectionMediumBrushToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpSurfaceSelectionLargeBrushToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpSurfaceSelectionToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.mpSurfaceSelectionSelectThroughToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpSurfaceSelectionSelectVisibleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpSurfaceSelectionClearSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpSurfaceSelectionReverseSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpTexturePanel = new System.Windows.Forms.Panel();
            this.mpMoveTextureProjectionPrimitiveButton = new ProcessGui.VxScanToolBarButton();
            this.mpViewTextureButton = new ProcessGui.VxScanToolBarButton();
            this.mpSeparatorTexture2 = new ProcessGui.VxScanToolBarButton();
            this.mpSeparatorTexture1 = new ProcessGui.VxScanToolBarButton();
            this.mpSaveTextureButton = new ProcessGui.VxScanToolBarButton();
            this.mpOpenTextureButton = new ProcessGui.VxScanToolBarButton();
            this.mpAddEntityContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mpAddReferenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpAddPlaneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpAddLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpAddPointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpAddSphereToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpAddCylinderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpAddCircleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpAddPolylineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpAddDistanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpReferencingModeContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mpReferencingModeDynamicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpReferencingModeStaticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpReferencingModeSensorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpTrackingModelsPanel = new System.Windows.Forms.Panel();
            this.mpSaveModelButton = new ProcessGui.VxScanToolBarButton();
            this.mpTrackingSequencePanel = new System.Windows.Forms.Panel();
            this.mpCopySequenceButton = new ProcessGui.VxScanToolBarButton();
            this.mpExportSequenceButton = new ProcessGui.VxScanToolBarButton();
            this.mpAddSequenceButton = new ProcessGui.VxScanToolBarButton();
            this.mpPhotogrammetryPanel = new System.Windows.Forms.Panel();
            this.mpPhotogrammetryDisplayModeButton = new ProcessGui.VxScanToolBarButton();
            this.mpPhotogrammetryFinalizeButton = new ProcessGui.VxScanToolBarButton();
            this.mpPhotogrammetryAcquisitionButton = new ProcessGui.VxScanToolBarButton();
            this.mpPhotogrammetryDisplayModeContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mpPhotogrammetryDisplayMode3DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpPhotogrammetryDisplayMode2DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpPhotogrammetryDisplayModeCombinedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpStaticPanel.SuspendLayout();
            this.mpFeaturesPanel.SuspendLayout();
            this.mpCTrackPanel.SuspendLayout();
            this.mpEntitiesPanel.SuspendLayout();
            this.mpSurfacePanel.SuspendLayout();
            this.mpFacetsPanel.SuspendLayout();
            this.mpScanModeContextMenuStrip.SuspendLayout();
            this.mpFeaturesSelectionContextMenuStrip.SuspendLayout();
            this.mpFacetsEditModeContextMenuStrip.SuspendLayout();
            this.mpFacetsSelectionContextMenuStrip.SuspendLayout();
            this.mpSurfaceFitVolumeTypeContextMenuStrip.SuspendLayout();
            this.mpSurfaceSelectionContextMenuStrip.SuspendLayout();
            this.mpTexturePanel.SuspendLayout();
            this.mpAddEntityContextMenuStrip.SuspendLayout();
            this.mpReferencingModeContextMenuStrip.SuspendLayout();
            this.mpTrackingModelsPanel.SuspendLayout();
            this.mpTrackingSequencePanel.SuspendLayout();
            this.mpPhotogrammetryPanel.SuspendLayout();
            this.mpPhotogrammetryDisplayModeContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mpStaticPanel
            // 
            this.mpStaticPanel.AccessibleDescription = null;
            this.mpStaticPanel.AccessibleName = null;
            oManager.ApplyResources(this.mpStaticPanel, "mpStaticPanel");
            this.mpStaticPanel.BackgroundImage = null;
            this.mpStaticPanel.Controls.Add(this.mpPhotogrammetryButton);
            this.mpStaticPanel.Controls.Add(this.mpAiconButton);
            this.mpStaticPanel.Controls.Add(this.mpTrackingButton);
            this.mpStaticPanel.Controls.Add(this.mpNewSessionButton);
            this.mpStaticPanel.Controls.Add(this.mpOpenSessionButton);
            this.mpStaticPanel.Controls.Add(this.mpSaveSessionButton);
            this.mpStaticPanel.Controls.Add(this.mpStaticPanelSeparator1);
            this.mpStaticPanel.Controls.Add(this.mpResetProjectButton);
            this.mpStaticPanel.Controls.Add(this.mpScanButton);
            this.mpStaticPanel.Controls.Add(this.mpProbingButton);
            this.mpStaticPanel.Font = null;
            this.mpStaticPanel.Name = "mpStaticPanel";
            this.mpStaticPanel.TabStop = true;
            // 
            // mpPhotogrammetryButton
            // 
            this.mpPhotogrammetryButton.AccessibleDescription = null;
            this.mpPhotogrammetryButton.AccessibleName = null;
            oManager.ApplyResources(this.mpPhotogrammetryButton, "mpPhotogrammetryButton");
            this.mpPhotogrammetryButton.BackgroundImage = null;
            this.mpPhotogrammetryButton.Font = null;
            this.mpPhotogrammetryButton.Name = "mpPhotogrammetryButton";
            this.mpPhotogrammetryButton.VxScanButtonShowText = true;
            this.mpPhotogrammetryButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpPhotogrammetryButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpPhotogrammetryButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Toggle;
            // 
            // mpAiconButton
            // 
            this.mpAiconButton.AccessibleDescription = null;
            this.mpAiconButton.AccessibleName = null;
            oManager.ApplyResources(this.mpAiconButton, "mpAiconButton");
            this.mpAiconButton.BackgroundImage = null;
            this.mpAiconButton.Font = null;
            this.mpAiconButton.Name = "mpAiconButton";
            this.mpAiconButton.VxScanButtonShowText = true;
            this.mpAiconButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpAiconButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpAiconButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Toggle;
            // 
            // mpTrackingButton
            // 
            this.mpTrackingButton.AccessibleDescription = null;
            this.mpTrackingButton.AccessibleName = null;
            oManager.ApplyResources(this.mpTrackingButton, "mpTrackingButton");
            this.mpTrackingButton.BackgroundImage = null;
            this.mpTrackingButton.Font = null;
            this.mpTrackingButton.Name = "mpTrackingButton";
            this.mpTrackingButton.VxScanButtonShowText = true;
            this.mpTrackingButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpTrackingButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpTrackingButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Toggle;
            // 
            // mpNewSessionButton
            // 
            this.mpNewSessionButton.AccessibleDescription = null;
            this.mpNewSessionButton.AccessibleName = null;
            oManager.ApplyResources(this.mpNewSessionButton, "mpNewSessionButton");
            this.mpNewSessionButton.BackgroundImage = null;
            this.mpNewSessionButton.Font = null;
            this.mpNewSessionButton.Name = "mpNewSessionButton";
            this.mpNewSessionButton.VxScanButtonShowText = true;
            this.mpNewSessionButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpNewSessionButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpNewSessionButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpOpenSessionButton
            // 
            this.mpOpenSessionButton.AccessibleDescription = null;
            this.mpOpenSessionButton.AccessibleName = null;
            oManager.ApplyResources(this.mpOpenSessionButton, "mpOpenSessionButton");
            this.mpOpenSessionButton.BackgroundImage = null;
            this.mpOpenSessionButton.Font = null;
            this.mpOpenSessionButton.Name = "mpOpenSessionButton";
            this.mpOpenSessionButton.VxScanButtonShowText = true;
            this.mpOpenSessionButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpOpenSessionButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpOpenSessionButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpSaveSessionButton
            // 
            this.mpSaveSessionButton.AccessibleDescription = null;
            this.mpSaveSessionButton.AccessibleName = null;
            oManager.ApplyResources(this.mpSaveSessionButton, "mpSaveSessionButton");
            this.mpSaveSessionButton.BackgroundImage = null;
            this.mpSaveSessionButton.Font = null;
            this.mpSaveSessionButton.Name = "mpSaveSessionButton";
            this.mpSaveSessionButton.VxScanButtonShowText = true;
            this.mpSaveSessionButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpSaveSessionButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpSaveSessionButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpStaticPanelSeparator1
            // 
            this.mpStaticPanelSeparator1.AccessibleDescription = null;
            this.mpStaticPanelSeparator1.AccessibleName = null;
            oManager.ApplyResources(this.mpStaticPanelSeparator1, "mpStaticPanelSeparator1");
            this.mpStaticPanelSeparator1.BackgroundImage = null;
            this.mpStaticPanelSeparator1.Font = null;
            this.mpStaticPanelSeparator1.Name = "mpStaticPanelSeparator1";
            this.mpStaticPanelSeparator1.VxScanButtonShowText = true;
            this.mpStaticPanelSeparator1.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpStaticPanelSeparator1.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpStaticPanelSeparator1.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Separator;
            // 
            // mpResetProjectButton
            // 
            this.mpResetProjectButton.AccessibleDescription = null;
            this.mpResetProjectButton.AccessibleName = null;
            oManager.ApplyResources(this.mpResetProjectButton, "mpResetProjectButton");
            this.mpResetProjectButton.BackgroundImage = null;
            this.mpResetProjectButton.Font = null;
            this.mpResetProjectButton.Name = "mpResetProjectButton";
            this.mpResetProjectButton.VxScanButtonShowText = true;
            this.mpResetProjectButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpResetProjectButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpResetProjectButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpScanButton
            // 
            this.mpScanButton.AccessibleDescription = null;
            this.mpScanButton.AccessibleName = null;
            oManager.ApplyResources(this.mpScanButton, "mpScanButton");
            this.mpScanButton.BackgroundImage = null;
            this.mpScanButton.Font = null;
            this.mpScanButton.Name = "mpScanButton";
            this.mpScanButton.VxScanButtonShowText = true;
            this.mpScanButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpScanButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpScanButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.DropDownToggle;
            // 
            // mpProbingButton
            // 
            this.mpProbingButton.AccessibleDescription = null;
            this.mpProbingButton.AccessibleName = null;
            oManager.ApplyResources(this.mpProbingButton, "mpProbingButton");
            this.mpProbingButton.BackgroundImage = null;
            this.mpProbingButton.Font = null;
            this.mpProbingButton.Name = "mpProbingButton";
            this.mpProbingButton.VxScanButtonShowText = true;
            this.mpProbingButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpProbingButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpProbingButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Toggle;
            // 
            // mpDetectModelButton
            // 
            this.mpDetectModelButton.AccessibleDescription = null;
            this.mpDetectModelButton.AccessibleName = null;
            oManager.ApplyResources(this.mpDetectModelButton, "mpDetectModelButton");
            this.mpDetectModelButton.BackgroundImage = null;
            this.mpDetectModelButton.Font = null;
            this.mpDetectModelButton.Name = "mpDetectModelButton";
            this.mpDetectModelButton.VxScanButtonShowText = true;
            this.mpDetectModelButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpDetectModelButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpDetectModelButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpOpenModelButton
            // 
            this.mpOpenModelButton.AccessibleDescription = null;
            this.mpOpenModelButton.AccessibleName = null;
            oManager.ApplyResources(this.mpOpenModelButton, "mpOpenModelButton");
            this.mpOpenModelButton.BackgroundImage = null;
            this.mpOpenModelButton.Font = null;
            this.mpOpenModelButton.Name = "mpOpenModelButton";
            this.mpOpenModelButton.VxScanButtonShowText = true;
            this.mpOpenModelButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpOpenModelButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpOpenModelButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpFeaturesPanel
            // 
            this.mpFeaturesPanel.AccessibleDescription = null;
            this.mpFeaturesPanel.AccessibleName = null;
            oManager.ApplyResources(this.mpFeaturesPanel, "mpFeaturesPanel");
            this.mpFeaturesPanel.BackgroundImage = null;
            this.mpFeaturesPanel.Controls.Add(this.mpOpenFeaturesButton);
            this.mpFeaturesPanel.Controls.Add(this.mpCopyFeaturesButton);
            this.mpFeaturesPanel.Controls.Add(this.mpSaveFeaturesButton);
            this.mpFeaturesPanel.Controls.Add(this.mpFeaturesSelectionButton);
            this.mpFeaturesPanel.Controls.Add(this.mpFeaturesMoveObjectButton);
            this.mpFeaturesPanel.Font = null;
            this.mpFeaturesPanel.Name = "mpFeaturesPanel";
            this.mpFeaturesPanel.TabStop = true;
            // 
            // mpOpenFeaturesButton
            // 
            this.mpOpenFeaturesButton.AccessibleDescription = null;
            this.mpOpenFeaturesButton.AccessibleName = null;
            oManager.ApplyResources(this.mpOpenFeaturesButton, "mpOpenFeaturesButton");
            this.mpOpenFeaturesButton.BackgroundImage = null;
            this.mpOpenFeaturesButton.Font = null;
            this.mpOpenFeaturesButton.Name = "mpOpenFeaturesButton";
            this.mpOpenFeaturesButton.VxScanButtonShowText = true;
            this.mpOpenFeaturesButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpOpenFeaturesButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpOpenFeaturesButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpCopyFeaturesButton
            // 
            this.mpCopyFeaturesButton.AccessibleDescription = null;
            this.mpCopyFeaturesButton.AccessibleName = null;
            oManager.ApplyResources(this.mpCopyFeaturesButton, "mpCopyFeaturesButton");
            this.mpCopyFeaturesButton.BackgroundImage = null;
            this.mpCopyFeaturesButton.Font = null;
            this.mpCopyFeaturesButton.Name = "mpCopyFeaturesButton";
            this.mpCopyFeaturesButton.VxScanButtonShowText = true;
            this.mpCopyFeaturesButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpCopyFeaturesButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpCopyFeaturesButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpSaveFeaturesButton
            // 
            this.mpSaveFeaturesButton.AccessibleDescription = null;
            this.mpSaveFeaturesButton.AccessibleName = null;
            oManager.ApplyResources(this.mpSaveFeaturesButton, "mpSaveFeaturesButton");
            this.mpSaveFeaturesButton.BackgroundImage = null;
            this.mpSaveFeaturesButton.Font = null;
            this.mpSaveFeaturesButton.Name = "mpSaveFeaturesButton";
            this.mpSaveFeaturesButton.VxScanButtonShowText = true;
            this.mpSaveFeaturesButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpSaveFeaturesButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpSaveFeaturesButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpFeaturesSelectionButton
            // 
            this.mpFeaturesSelectionButton.AccessibleDescription = null;
            this.mpFeaturesSelectionButton.AccessibleName = null;
            oManager.ApplyResources(this.mpFeaturesSelectionButton, "mpFeaturesSelectionButton");
            this.mpFeaturesSelectionButton.BackgroundImage = null;
            this.mpFeaturesSelectionButton.Font = null;
            this.mpFeaturesSelectionButton.Name = "mpFeaturesSelectionButton";
            this.mpFeaturesSelectionButton.VxScanButtonShowText = true;
            this.mpFeaturesSelectionButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpFeaturesSelectionButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpFeaturesSelectionButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.DropDownToggle;
            // 
            // mpFeaturesMoveObjectButton
            // 
            this.mpFeaturesMoveObjectButton.AccessibleDescription = null;
            this.mpFeaturesMoveObjectButton.AccessibleName = null;
            oManager.ApplyResources(this.mpFeaturesMoveObjectButton, "mpFeaturesMoveObjectButton");
            this.mpFeaturesMoveObjectButton.BackgroundImage = null;
            this.mpFeaturesMoveObjectButton.Font = null;
            this.mpFeaturesMoveObjectButton.Name = "mpFeaturesMoveObjectButton";
            this.mpFeaturesMoveObjectButton.VxScanButtonShowText = true;
            this.mpFeaturesMoveObjectButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpFeaturesMoveObjectButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpFeaturesMoveObjectButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Toggle;
            // 
            // mpDetectFeaturesButton
            // 
            this.mpDetectFeaturesButton.AccessibleDescription = null;
            this.mpDetectFeaturesButton.AccessibleName = null;
            oManager.ApplyResources(this.mpDetectFeaturesButton, "mpDetectFeaturesButton");
            this.mpDetectFeaturesButton.BackgroundImage = null;
            this.mpDetectFeaturesButton.Font = null;
            this.mpDetectFeaturesButton.Name = "mpDetectFeaturesButton";
            this.mpDetectFeaturesButton.VxScanButtonShowText = true;
            this.mpDetectFeaturesButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpDetectFeaturesButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpDetectFeaturesButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Toggle;
            // 
            // mpCTrackPanel
            // 
            this.mpCTrackPanel.AccessibleDescription = null;
            this.mpCTrackPanel.AccessibleName = null;
            oManager.ApplyResources(this.mpCTrackPanel, "mpCTrackPanel");
            this.mpCTrackPanel.BackgroundImage = null;
            this.mpCTrackPanel.Controls.Add(this.mpHighResolutionButton);
            this.mpCTrackPanel.Controls.Add(this.mpReferencingModeButton);
            this.mpCTrackPanel.Controls.Add(this.mpDetectFeaturesButton);
            this.mpCTrackPanel.Font = null;
            this.mpCTrackPanel.Name = "mpCTrackPanel";
            // 
            // mpHighResolutionButton
            // 
            this.mpHighResolutionButton.AccessibleDescription = null;
            this.mpHighResolutionButton.AccessibleName = null;
            oManager.ApplyResources(this.mpHighResolutionButton, "mpHighResolutionButton");
            this.mpHighResolutionButton.BackgroundImage = null;
            this.mpHighResolutionButton.Font = null;
            this.mpHighResolutionButton.Name = "mpHighResolutionButton";
            this.mpHighResolutionButton.VxScanButtonShowText = true;
            this.mpHighResolutionButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpHighResolutionButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpHighResolutionButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Toggle;
            // 
            // mpReferencingModeButton
            // 
            this.mpReferencingModeButton.AccessibleDescription = null;
            this.mpReferencingModeButton.AccessibleName = null;
            oManager.ApplyResources(this.mpReferencingModeButton, "mpReferencingModeButton");
            this.mpReferencingModeButton.BackgroundImage = null;
            this.mpReferencingModeButton.Font = null;
            this.mpReferencingModeButton.Name = "mpReferencingModeButton";
            this.mpReferencingModeButton.VxScanButtonEnabledMainButton = false;
            this.mpReferencingModeButton.VxScanButtonShowText = true;
            this.mpReferencingModeButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpReferencingModeButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpReferencingModeButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.DropDown;
            // 
            // mpEntitiesPanel
            // 
            this.mpEntitiesPanel.AccessibleDescription = null;
            this.mpEntitiesPanel.AccessibleName = null;
            oManager.ApplyResources(this.mpEntitiesPanel, "mpEntitiesPanel");
            this.mpEntitiesPanel.BackgroundImage = null;
            this.mpEntitiesPanel.Controls.Add(this.mpExportEntityButton);
            this.mpEntitiesPanel.Controls.Add(this.mpAddEntityButton);
            this.mpEntitiesPanel.Controls.Add(this.mpAlignButton);
            this.mpEntitiesPanel.Font = null;
            this.mpEntitiesPanel.Name = "mpEntitiesPanel";
            this.mpEntitiesPanel.TabStop = true;
            // 
            // mpExportEntityButton
            // 
            this.mpExportEntityButton.AccessibleDescription = null;
            this.mpExportEntityButton.AccessibleName = null;
            oManager.ApplyResources(this.mpExportEntityButton, "mpExportEntityButton");
            this.mpExportEntityButton.BackgroundImage = null;
            this.mpExportEntityButton.Font = null;
            this.mpExportEntityButton.Name = "mpExportEntityButton";
            this.mpExportEntityButton.VxScanButtonShowText = true;
            this.mpExportEntityButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpExportEntityButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpExportEntityButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpAddEntityButton
            // 
            this.mpAddEntityButton.AccessibleDescription = null;
            this.mpAddEntityButton.AccessibleName = null;
            oManager.ApplyResources(this.mpAddEntityButton, "mpAddEntityButton");
            this.mpAddEntityButton.BackgroundImage = null;
            this.mpAddEntityButton.Font = null;
            this.mpAddEntityButton.Name = "mpAddEntityButton";
            this.mpAddEntityButton.VxScanButtonShowText = true;
            this.mpAddEntityButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpAddEntityButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpAddEntityButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.DropDown;
            // 
            // mpAlignButton
            // 
            this.mpAlignButton.AccessibleDescription = null;
            this.mpAlignButton.AccessibleName = null;
            oManager.ApplyResources(this.mpAlignButton, "mpAlignButton");
            this.mpAlignButton.BackgroundImage = null;
            this.mpAlignButton.Font = null;
            this.mpAlignButton.Name = "mpAlignButton";
            this.mpAlignButton.VxScanButtonShowText = true;
            this.mpAlignButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpAlignButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpAlignButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpPointsPanel
            // 
            this.mpPointsPanel.AccessibleDescription = null;
            this.mpPointsPanel.AccessibleName = null;
            oManager.ApplyResources(this.mpPointsPanel, "mpPointsPanel");
            this.mpPointsPanel.BackgroundImage = null;
            this.mpPointsPanel.Font = null;
            this.mpPointsPanel.Name = "mpPointsPanel";
            // 
            // mpSurfacePanel
            // 
            this.mpSurfacePanel.AccessibleDescription = null;
            this.mpSurfacePanel.AccessibleName = null;
            oManager.ApplyResources(this.mpSurfacePanel, "mpSurfacePanel");
            this.mpSurfacePanel.BackgroundImage = null;
            this.mpSurfacePanel.Controls.Add(this.mpSurfaceSelectionButton);
            this.mpSurfacePanel.Controls.Add(this.mpSurfaceMoveObjectButton);
            this.mpSurfacePanel.Controls.Add(this.mpFitVolumeButton);
            this.mpSurfacePanel.Controls.Add(this.mpMoveVolumeButton);
            this.mpSurfacePanel.Controls.Add(this.mpCenterVolumeButton);
            this.mpSurfacePanel.Font = null;
            this.mpSurfacePanel.Name = "mpSurfacePanel";
            this.mpSurfacePanel.TabStop = true;
            // 
            // mpSurfaceSelectionButton
            // 
            this.mpSurfaceSelectionButton.AccessibleDescription = null;
            this.mpSurfaceSelectionButton.AccessibleName = null;
            oManager.ApplyResources(this.mpSurfaceSelectionButton, "mpSurfaceSelectionButton");
            this.mpSurfaceSelectionButton.BackgroundImage = null;
            this.mpSurfaceSelectionButton.Font = null;
            this.mpSurfaceSelectionButton.Name = "mpSurfaceSelectionButton";
            this.mpSurfaceSelectionButton.VxScanButtonShowText = true;
            this.mpSurfaceSelectionButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpSurfaceSelectionButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpSurfaceSelectionButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.DropDownToggle;
            // 
            // mpSurfaceMoveObjectButton
            // 
            this.mpSurfaceMoveObjectButton.AccessibleDescription = null;
            this.mpSurfaceMoveObjectButton.AccessibleName = null;
            oManager.ApplyResources(this.mpSurfaceMoveObjectButton, "mpSurfaceMoveObjectButton");
            this.mpSurfaceMoveObjectButton.BackgroundImage = null;
            this.mpSurfaceMoveObjectButton.Font = null;
            this.mpSurfaceMoveObjectButton.Name = "mpSurfaceMoveObjectButton";
            this.mpSurfaceMoveObjectButton.VxScanButtonShowText = true;
            this.mpSurfaceMoveObjectButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpSurfaceMoveObjectButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpSurfaceMoveObjectButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Toggle;
            // 
            // mpFitVolumeButton
            // 
            this.mpFitVolumeButton.AccessibleDescription = null;
            this.mpFitVolumeButton.AccessibleName = null;
            oManager.ApplyResources(this.mpFitVolumeButton, "mpFitVolumeButton");
            this.mpFitVolumeButton.BackgroundImage = null;
            this.mpFitVolumeButton.Font = null;
            this.mpFitVolumeButton.Name = "mpFitVolumeButton";
            this.mpFitVolumeButton.VxScanButtonShowText = true;
            this.mpFitVolumeButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpFitVolumeButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpFitVolumeButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.DropDown;
            // 
            // mpMoveVolumeButton
            // 
            this.mpMoveVolumeButton.AccessibleDescription = null;
            this.mpMoveVolumeButton.AccessibleName = null;
            oManager.ApplyResources(this.mpMoveVolumeButton, "mpMoveVolumeButton");
            this.mpMoveVolumeButton.BackgroundImage = null;
            this.mpMoveVolumeButton.Font = null;
            this.mpMoveVolumeButton.Name = "mpMoveVolumeButton";
            this.mpMoveVolumeButton.VxScanButtonShowText = true;
            this.mpMoveVolumeButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpMoveVolumeButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpMoveVolumeButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Toggle;
            // 
            // mpCenterVolumeButton
            // 
            this.mpCenterVolumeButton.AccessibleDescription = null;
            this.mpCenterVolumeButton.AccessibleName = null;
            oManager.ApplyResources(this.mpCenterVolumeButton, "mpCenterVolumeButton");
            this.mpCenterVolumeButton.BackgroundImage = null;
            this.mpCenterVolumeButton.Font = null;
            this.mpCenterVolumeButton.Name = "mpCenterVolumeButton";
            this.mpCenterVolumeButton.VxScanButtonShowText = true;
            this.mpCenterVolumeButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpCenterVolumeButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpCenterVolumeButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpFacetsPanel
            // 
            this.mpFacetsPanel.AccessibleDescription = null;
            this.mpFacetsPanel.AccessibleName = null;
            oManager.ApplyResources(this.mpFacetsPanel, "mpFacetsPanel");
            this.mpFacetsPanel.BackgroundImage = null;
            this.mpFacetsPanel.Controls.Add(this.mpSaveFacetsButton);
            this.mpFacetsPanel.Controls.Add(this.mpEditFacetsButton);
            this.mpFacetsPanel.Controls.Add(this.mpFacetsEditModeButton);
            this.mpFacetsPanel.Controls.Add(this.mpFacetsSelectionButton);
            this.mpFacetsPanel.Controls.Add(this.mpFacetsMoveObjectButton);
            this.mpFacetsPanel.Font = null;
            this.mpFacetsPanel.Name = "mpFacetsPanel";
            this.mpFacetsPanel.TabStop = true;
            // 
            // mpSaveFacetsButton
            // 
            this.mpSaveFacetsButton.AccessibleDescription = null;
            this.mpSaveFacetsButton.AccessibleName = null;
            oManager.ApplyResources(this.mpSaveFacetsButton, "mpSaveFacetsButton");
            this.mpSaveFacetsButton.BackgroundImage = null;
            this.mpSaveFacetsButton.Font = null;
            this.mpSaveFacetsButton.Name = "mpSaveFacetsButton";
            this.mpSaveFacetsButton.VxScanButtonShowText = true;
            this.mpSaveFacetsButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpSaveFacetsButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpSaveFacetsButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpEditFacetsButton
            // 
            this.mpEditFacetsButton.AccessibleDescription = null;
            this.mpEditFacetsButton.AccessibleName = null;
            oManager.ApplyResources(this.mpEditFacetsButton, "mpEditFacetsButton");
            this.mpEditFacetsButton.BackgroundImage = null;
            this.mpEditFacetsButton.Font = null;
            this.mpEditFacetsButton.Name = "mpEditFacetsButton";
            this.mpEditFacetsButton.VxScanButtonShowText = true;
            this.mpEditFacetsButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpEditFacetsButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpEditFacetsButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Toggle;
            // 
            // mpFacetsEditModeButton
            // 
            this.mpFacetsEditModeButton.AccessibleDescription = null;
            this.mpFacetsEditModeButton.AccessibleName = null;
            oManager.ApplyResources(this.mpFacetsEditModeButton, "mpFacetsEditModeButton");
            this.mpFacetsEditModeButton.BackgroundImage = null;
            this.mpFacetsEditModeButton.Font = null;
            this.mpFacetsEditModeButton.Name = "mpFacetsEditModeButton";
            this.mpFacetsEditModeButton.VxScanButtonShowText = true;
            this.mpFacetsEditModeButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpFacetsEditModeButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpFacetsEditModeButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.DropDown;
            // 
            // mpFacetsSelectionButton
            // 
            this.mpFacetsSelectionButton.AccessibleDescription = null;
            this.mpFacetsSelectionButton.AccessibleName = null;
            oManager.ApplyResources(this.mpFacetsSelectionButton, "mpFacetsSelectionButton");
            this.mpFacetsSelectionButton.BackgroundImage = null;
            this.mpFacetsSelectionButton.Font = null;
            this.mpFacetsSelectionButton.Name = "mpFacetsSelectionButton";
            this.mpFacetsSelectionButton.VxScanButtonShowText = true;
            this.mpFacetsSelectionButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpFacetsSelectionButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpFacetsSelectionButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.DropDownToggle;
            // 
            // mpFacetsMoveObjectButton
            // 
            this.mpFacetsMoveObjectButton.AccessibleDescription = null;
            this.mpFacetsMoveObjectButton.AccessibleName = null;
            oManager.ApplyResources(this.mpFacetsMoveObjectButton, "mpFacetsMoveObjectButton");
            this.mpFacetsMoveObjectButton.BackgroundImage = null;
            this.mpFacetsMoveObjectButton.Font = null;
            this.mpFacetsMoveObjectButton.Name = "mpFacetsMoveObjectButton";
            this.mpFacetsMoveObjectButton.VxScanButtonShowText = true;
            this.mpFacetsMoveObjectButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpFacetsMoveObjectButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpFacetsMoveObjectButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Toggle;
            // 
            // mpScanModeContextMenuStrip
            // 
            this.mpScanModeContextMenuStrip.AccessibleDescription = null;
            this.mpScanModeContextMenuStrip.AccessibleName = null;
            oManager.ApplyResources(this.mpScanModeContextMenuStrip, "mpScanModeContextMenuStrip");
            this.mpScanModeContextMenuStrip.BackgroundImage = null;
            this.mpScanModeContextMenuStrip.Font = null;
            this.mpScanModeContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpScanModeSurfaceToolStripMenuItem,
            this.mpScanModePositioningFeaturesToolStripMenuItem,
            this.mpScanModeCalibrationTargetToolStripMenuItem});
            this.mpScanModeContextMenuStrip.Name = "mpScanModeContextMenuStrip";
            // 
            // mpScanModeSurfaceToolStripMenuItem
            // 
            this.mpScanModeSurfaceToolStripMenuItem.AccessibleDescription = null;
            this.mpScanModeSurfaceToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpScanModeSurfaceToolStripMenuItem, "mpScanModeSurfaceToolStripMenuItem");
            this.mpScanModeSurfaceToolStripMenuItem.BackgroundImage = null;
            this.mpScanModeSurfaceToolStripMenuItem.Name = "mpScanModeSurfaceToolStripMenuItem";
            this.mpScanModeSurfaceToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpScanModeSurfaceToolStripMenuItem.Click += new System.EventHandler(this.mpScanModeSurfaceToolStripMenuItem_Click);
            // 
            // mpScanModePositioningFeaturesToolStripMenuItem
            // 
            this.mpScanModePositioningFeaturesToolStripMenuItem.AccessibleDescription = null;
            this.mpScanModePositioningFeaturesToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpScanModePositioningFeaturesToolStripMenuItem, "mpScanModePositioningFeaturesToolStripMenuItem");
            this.mpScanModePositioningFeaturesToolStripMenuItem.BackgroundImage = null;
            this.mpScanModePositioningFeaturesToolStripMenuItem.Name = "mpScanModePositioningFeaturesToolStripMenuItem";
            this.mpScanModePositioningFeaturesToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpScanModePositioningFeaturesToolStripMenuItem.Click += new System.EventHandler(this.mpScanModePositioningFeaturesToolStripMenuItem_Click);
            // 
            // mpScanModeCalibrationTargetToolStripMenuItem
            // 
            this.mpScanModeCalibrationTargetToolStripMenuItem.AccessibleDescription = null;
            this.mpScanModeCalibrationTargetToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpScanModeCalibrationTargetToolStripMenuItem, "mpScanModeCalibrationTargetToolStripMenuItem");
            this.mpScanModeCalibrationTargetToolStripMenuItem.BackgroundImage = null;
            this.mpScanModeCalibrationTargetToolStripMenuItem.Name = "mpScanModeCalibrationTargetToolStripMenuItem";
            this.mpScanModeCalibrationTargetToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpScanModeCalibrationTargetToolStripMenuItem.Click += new System.EventHandler(this.mpScanModeCalibrationTargetToolStripMenuItem_Click);
            // 
            // mpFeaturesSelectionContextMenuStrip
            // 
            this.mpFeaturesSelectionContextMenuStrip.AccessibleDescription = null;
            this.mpFeaturesSelectionContextMenuStrip.AccessibleName = null;
            oManager.ApplyResources(this.mpFeaturesSelectionContextMenuStrip, "mpFeaturesSelectionContextMenuStrip");
            this.mpFeaturesSelectionContextMenuStrip.BackgroundImage = null;
            this.mpFeaturesSelectionContextMenuStrip.Font = null;
            this.mpFeaturesSelectionContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpFeaturesSelectionRectangleToolStripMenuItem,
            this.mpFeaturesSelectionFreeFormToolStripMenuItem,
            this.mpFeaturesSelectionToolStripSeparator,
            this.mpFeaturesSelectionClearToolStripMenuItem,
            this.mpFeaturesReverseSelectionToolStripMenuItem});
            this.mpFeaturesSelectionContextMenuStrip.Name = "mpFeaturesSelectionContextMenuStrip";
            // 
            // mpFeaturesSelectionRectangleToolStripMenuItem
            // 
            this.mpFeaturesSelectionRectangleToolStripMenuItem.AccessibleDescription = null;
            this.mpFeaturesSelectionRectangleToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpFeaturesSelectionRectangleToolStripMenuItem, "mpFeaturesSelectionRectangleToolStripMenuItem");
            this.mpFeaturesSelectionRectangleToolStripMenuItem.BackgroundImage = null;
            this.mpFeaturesSelectionRectangleToolStripMenuItem.Name = "mpFeaturesSelectionRectangleToolStripMenuItem";
            this.mpFeaturesSelectionRectangleToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpFeaturesSelectionRectangleToolStripMenuItem.Click += new System.EventHandler(this.mpFeaturesSelectionRectangleToolStripMenuItem_Click);
            // 
            // mpFeaturesSelectionFreeFormToolStripMenuItem
            // 
            this.mpFeaturesSelectionFreeFormToolStripMenuItem.AccessibleDescription = null;
            this.mpFeaturesSelectionFreeFormToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpFeaturesSelectionFreeFormToolStripMenuItem, "mpFeaturesSelectionFreeFormToolStripMenuItem");
            this.mpFeaturesSelectionFreeFormToolStripMenuItem.BackgroundImage = null;
            this.mpFeaturesSelectionFreeFormToolStripMenuItem.Name = "mpFeaturesSelectionFreeFormToolStripMenuItem";
            this.mpFeaturesSelectionFreeFormToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpFeaturesSelectionFreeFormToolStripMenuItem.Click += new System.EventHandler(this.mpFeaturesSelectionFreeFormToolStripMenuItem_Click);
            // 
            // mpFeaturesSelectionToolStripSeparator
            // 
            this.mpFeaturesSelectionToolStripSeparator.AccessibleDescription = null;
            this.mpFeaturesSelectionToolStripSeparator.AccessibleName = null;
            oManager.ApplyResources(this.mpFeaturesSelectionToolStripSeparator, "mpFeaturesSelectionToolStripSeparator");
            this.mpFeaturesSelectionToolStripSeparator.Name = "mpFeaturesSelectionToolStripSeparator";
            // 
            // mpFeaturesSelectionClearToolStripMenuItem
            // 
            this.mpFeaturesSelectionClearToolStripMenuItem.AccessibleDescription = null;
            this.mpFeaturesSelectionClearToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpFeaturesSelectionClearToolStripMenuItem, "mpFeaturesSelectionClearToolStripMenuItem");
            this.mpFeaturesSelectionClearToolStripMenuItem.BackgroundImage = null;
            this.mpFeaturesSelectionClearToolStripMenuItem.Name = "mpFeaturesSelectionClearToolStripMenuItem";
            this.mpFeaturesSelectionClearToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpFeaturesSelectionClearToolStripMenuItem.Click += new System.EventHandler(this.mpFeaturesSelectionClearToolStripMenuItem_Click);
            // 
            // mpFeaturesReverseSelectionToolStripMenuItem
            // 
            this.mpFeaturesReverseSelectionToolStripMenuItem.AccessibleDescription = null;
            this.mpFeaturesReverseSelectionToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpFeaturesReverseSelectionToolStripMenuItem, "mpFeaturesReverseSelectionToolStripMenuItem");
            this.mpFeaturesReverseSelectionToolStripMenuItem.BackgroundImage = null;
            this.mpFeaturesReverseSelectionToolStripMenuItem.Name = "mpFeaturesReverseSelectionToolStripMenuItem";
            this.mpFeaturesReverseSelectionToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpFeaturesReverseSelectionToolStripMenuItem.Click += new System.EventHandler(this.mpFeaturesReverseSelectionToolStripMenuItem_Click);
            // 
            // mpFacetsEditModeContextMenuStrip
            // 
            this.mpFacetsEditModeContextMenuStrip.AccessibleDescription = null;
            this.mpFacetsEditModeContextMenuStrip.AccessibleName = null;
            oManager.ApplyResources(this.mpFacetsEditModeContextMenuStrip, "mpFacetsEditModeContextMenuStrip");
            this.mpFacetsEditModeContextMenuStrip.BackgroundImage = null;
            this.mpFacetsEditModeContextMenuStrip.Font = null;
            this.mpFacetsEditModeContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpFacetsEditModeRecycleToolStripMenuItem,
            this.mpFacetsEditModeDeleteToolStripMenuItem,
            this.mpFacetsEditModeIncreaseResolutionToolStripMenuItem,
            this.mpFacetsEditModeDecreaseResolutionToolStripMenuItem,
            this.mpFacetsEditModeProtectFacetsToolStripMenuItem,
            this.mpFacetsEditModeUnprotectToolStripMenuItem});
            this.mpFacetsEditModeContextMenuStrip.Name = "mpFacetsEditModeContextMenuStrip";
            // 
            // mpFacetsEditModeRecycleToolStripMenuItem
            // 
            this.mpFacetsEditModeRecycleToolStripMenuItem.AccessibleDescription = null;
            this.mpFacetsEditModeRecycleToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpFacetsEditModeRecycleToolStripMenuItem, "mpFacetsEditModeRecycleToolStripMenuItem");
            this.mpFacetsEditModeRecycleToolStripMenuItem.BackgroundImage = null;
            this.mpFacetsEditModeRecycleToolStripMenuItem.Name = "mpFacetsEditModeRecycleToolStripMenuItem";
            this.mpFacetsEditModeRecycleToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpFacetsEditModeRecycleToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsEditModeRecycleToolStripMenuItem_Click);
            // 
            // mpFacetsEditModeDeleteToolStripMenuItem
            // 
            this.mpFacetsEditModeDeleteToolStripMenuItem.AccessibleDescription = null;
            this.mpFacetsEditModeDeleteToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpFacetsEditModeDeleteToolStripMenuItem, "mpFacetsEditModeDeleteToolStripMenuItem");
            this.mpFacetsEditModeDeleteToolStripMenuItem.BackgroundImage = null;
            this.mpFacetsEditModeDeleteToolStripMenuItem.Name = "mpFacetsEditModeDeleteToolStripMenuItem";
            this.mpFacetsEditModeDeleteToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpFacetsEditModeDeleteToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsEditModeDeleteToolStripMenuItem_Click);
            // 
            // mpFacetsEditModeIncreaseResolutionToolStripMenuItem
            // 
            this.mpFacetsEditModeIncreaseResolutionToolStripMenuItem.AccessibleDescription = null;
            this.mpFacetsEditModeIncreaseResolutionToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpFacetsEditModeIncreaseResolutionToolStripMenuItem, "mpFacetsEditModeIncreaseResolutionToolStripMenuItem");
            this.mpFacetsEditModeIncreaseResolutionToolStripMenuItem.BackgroundImage = null;
            this.mpFacetsEditModeIncreaseResolutionToolStripMenuItem.Name = "mpFacetsEditModeIncreaseResolutionToolStripMenuItem";
            this.mpFacetsEditModeIncreaseResolutionToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpFacetsEditModeIncreaseResolutionToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsEditModeIncreaseResolutionToolStripMenuItem_Click);
            // 
            // mpFacetsEditModeDecreaseResolutionToolStripMenuItem
            // 
            this.mpFacetsEditModeDecreaseResolutionToolStripMenuItem.AccessibleDescription = null;
            this.mpFacetsEditModeDecreaseResolutionToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpFacetsEditModeDecreaseResolutionToolStripMenuItem, "mpFacetsEditModeDecreaseResolutionToolStripMenuItem");
            this.mpFacetsEditModeDecreaseResolutionToolStripMenuItem.BackgroundImage = null;
            this.mpFacetsEditModeDecreaseResolutionToolStripMenuItem.Name = "mpFacetsEditModeDecreaseResolutionToolStripMenuItem";
            this.mpFacetsEditModeDecreaseResolutionToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpFacetsEditModeDecreaseResolutionToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsEditModeDecreaseResolutionToolStripMenuItem_Click);
            // 
            // mpFacetsEditModeProtectFacetsToolStripMenuItem
            // 
            this.mpFacetsEditModeProtectFacetsToolStripMenuItem.AccessibleDescription = null;
            this.mpFacetsEditModeProtectFacetsToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpFacetsEditModeProtectFacetsToolStripMenuItem, "mpFacetsEditModeProtectFacetsToolStripMenuItem");
            this.mpFacetsEditModeProtectFacetsToolStripMenuItem.BackgroundImage = null;
            this.mpFacetsEditModeProtectFacetsToolStripMenuItem.Name = "mpFacetsEditModeProtectFacetsToolStripMenuItem";
            this.mpFacetsEditModeProtectFacetsToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpFacetsEditModeProtectFacetsToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsEditModeProtectFacetsToolStripMenuItem_Click);
            // 
            // mpFacetsEditModeUnprotectToolStripMenuItem
            // 
            this.mpFacetsEditModeUnprotectToolStripMenuItem.AccessibleDescription = null;
            this.mpFacetsEditModeUnprotectToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpFacetsEditModeUnprotectToolStripMenuItem, "mpFacetsEditModeUnprotectToolStripMenuItem");
            this.mpFacetsEditModeUnprotectToolStripMenuItem.BackgroundImage = null;
            this.mpFacetsEditModeUnprotectToolStripMenuItem.Name = "mpFacetsEditModeUnprotectToolStripMenuItem";
            this.mpFacetsEditModeUnprotectToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpFacetsEditModeUnprotectToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsEditModeUnprotectToolStripMenuItem_Click);
            // 
            // mpFacetsSelectionContextMenuStrip
            // 
            this.mpFacetsSelectionContextMenuStrip.AccessibleDescription = null;
            this.mpFacetsSelectionContextMenuStrip.AccessibleName = null;
            oManager.ApplyResources(this.mpFacetsSelectionContextMenuStrip, "mpFacetsSelectionContextMenuStrip");
            this.mpFacetsSelectionContextMenuStrip.BackgroundImage = null;
            this.mpFacetsSelectionContextMenuStrip.Font = null;
            this.mpFacetsSelectionContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpFacetsSelectionRectangleToolStripMenuItem,
            this.mpFacetsSelectionFreeFormToolStripMenuItem,
            this.mpFacetsSelectionBrushToolStripMenuItem,
            this.mpFacetsSelectionToolStripSeparator,
            this.mpFacetsSelectionSelectThroughToolStripMenuItem,
            this.mpFacetsSelectionSelectVisibleToolStripMenuItem,
            this.mpFacetsSelectionClearToolStripMenuItem,
            this.mpFacetsReverseSelectionToolStripMenuItem});
            this.mpFacetsSelectionContextMenuStrip.Name = "mpFacetsSelectionContextMenuStrip";
            // 
            // mpFacetsSelectionRectangleToolStripMenuItem
            // 
            this.mpFacetsSelectionRectangleToolStripMenuItem.AccessibleDescription = null;
            this.mpFacetsSelectionRectangleToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpFacetsSelectionRectangleToolStripMenuItem, "mpFacetsSelectionRectangleToolStripMenuItem");
            this.mpFacetsSelectionRectangleToolStripMenuItem.BackgroundImage = null;
            this.mpFacetsSelectionRectangleToolStripMenuItem.Name = "mpFacetsSelectionRectangleToolStripMenuItem";
            this.mpFacetsSelectionRectangleToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpFacetsSelectionRectangleToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsSelectionRectangleToolStripMenuItem_Click);
            // 
            // mpFacetsSelectionFreeFormToolStripMenuItem
            // 
            this.mpFacetsSelectionFreeFormToolStripMenuItem.AccessibleDescription = null;
            this.mpFacetsSelectionFreeFormToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpFacetsSelectionFreeFormToolStripMenuItem, "mpFacetsSelectionFreeFormToolStripMenuItem");
            this.mpFacetsSelectionFreeFormToolStripMenuItem.BackgroundImage = null;
            this.mpFacetsSelectionFreeFormToolStripMenuItem.Name = "mpFacetsSelectionFreeFormToolStripMenuItem";
            this.mpFacetsSelectionFreeFormToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpFacetsSelectionFreeFormToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsSelectionFreeFormToolStripMenuItem_Click);
            // 
            // mpFacetsSelectionBrushToolStripMenuItem
            // 
            this.mpFacetsSelectionBrushToolStripMenuItem.AccessibleDescription = null;
            this.mpFacetsSelectionBrushToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpFacetsSelectionBrushToolStripMenuItem, "mpFacetsSelectionBrushToolStripMenuItem");
            this.mpFacetsSelectionBrushToolStripMenuItem.BackgroundImage = null;
            this.mpFacetsSelectionBrushToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpFacetsSelectionSmallBrushToolStripMenuItem,
            this.mpFacetsSelectionMediumBrushToolStripMenuItem,
            this.mpFacetsSelectionLargeBrushToolStripMenuItem});
            this.mpFacetsSelectionBrushToolStripMenuItem.Name = "mpFacetsSelectionBrushToolStripMenuItem";
            this.mpFacetsSelectionBrushToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // mpFacetsSelectionSmallBrushToolStripMenuItem
            // 
            this.mpFacetsSelectionSmallBrushToolStripMenuItem.AccessibleDescription = null;
            this.mpFacetsSelectionSmallBrushToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpFacetsSelectionSmallBrushToolStripMenuItem, "mpFacetsSelectionSmallBrushToolStripMenuItem");
            this.mpFacetsSelectionSmallBrushToolStripMenuItem.BackgroundImage = null;
            this.mpFacetsSelectionSmallBrushToolStripMenuItem.Name = "mpFacetsSelectionSmallBrushToolStripMenuItem";
            this.mpFacetsSelectionSmallBrushToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpFacetsSelectionSmallBrushToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsSelectionSmallBrushToolStripMenuItem_Click);
            // 
            // mpFacetsSelectionMediumBrushToolStripMenuItem
            // 
            this.mpFacetsSelectionMediumBrushToolStripMenuItem.AccessibleDescription = null;
            this.mpFacetsSelectionMediumBrushToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpFacetsSelectionMediumBrushToolStripMenuItem, "mpFacetsSelectionMediumBrushToolStripMenuItem");
            this.mpFacetsSelectionMediumBrushToolStripMenuItem.BackgroundImage = null;
            this.mpFacetsSelectionMediumBrushToolStripMenuItem.Name = "mpFacetsSelectionMediumBrushToolStripMenuItem";
            this.mpFacetsSelectionMediumBrushToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpFacetsSelectionMediumBrushToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsSelectionMediumBrushToolStripMenuItem_Click);
            // 
            // mpFacetsSelectionLargeBrushToolStripMenuItem
            // 
            this.mpFacetsSelectionLargeBrushToolStripMenuItem.AccessibleDescription = null;
            this.mpFacetsSelectionLargeBrushToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpFacetsSelectionLargeBrushToolStripMenuItem, "mpFacetsSelectionLargeBrushToolStripMenuItem");
            this.mpFacetsSelectionLargeBrushToolStripMenuItem.BackgroundImage = null;
            this.mpFacetsSelectionLargeBrushToolStripMenuItem.Name = "mpFacetsSelectionLargeBrushToolStripMenuItem";
            this.mpFacetsSelectionLargeBrushToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpFacetsSelectionLargeBrushToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsSelectionLargeBrushToolStripMenuItem_Click);
            // 
            // mpFacetsSelectionToolStripSeparator
            // 
            this.mpFacetsSelectionToolStripSeparator.AccessibleDescription = null;
            this.mpFacetsSelectionToolStripSeparator.AccessibleName = null;
            oManager.ApplyResources(this.mpFacetsSelectionToolStripSeparator, "mpFacetsSelectionToolStripSeparator");
            this.mpFacetsSelectionToolStripSeparator.Name = "mpFacetsSelectionToolStripSeparator";
            // 
            // mpFacetsSelectionSelectThroughToolStripMenuItem
            // 
            this.mpFacetsSelectionSelectThroughToolStripMenuItem.AccessibleDescription = null;
            this.mpFacetsSelectionSelectThroughToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpFacetsSelectionSelectThroughToolStripMenuItem, "mpFacetsSelectionSelectThroughToolStripMenuItem");
            this.mpFacetsSelectionSelectThroughToolStripMenuItem.BackgroundImage = null;
            this.mpFacetsSelectionSelectThroughToolStripMenuItem.Name = "mpFacetsSelectionSelectThroughToolStripMenuItem";
            this.mpFacetsSelectionSelectThroughToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpFacetsSelectionSelectThroughToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsSelectionSelectThroughToolStripMenuItem_Click);
            // 
            // mpFacetsSelectionSelectVisibleToolStripMenuItem
            // 
            this.mpFacetsSelectionSelectVisibleToolStripMenuItem.AccessibleDescription = null;
            this.mpFacetsSelectionSelectVisibleToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpFacetsSelectionSelectVisibleToolStripMenuItem, "mpFacetsSelectionSelectVisibleToolStripMenuItem");
            this.mpFacetsSelectionSelectVisibleToolStripMenuItem.BackgroundImage = null;
            this.mpFacetsSelectionSelectVisibleToolStripMenuItem.Checked = true;
            this.mpFacetsSelectionSelectVisibleToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mpFacetsSelectionSelectVisibleToolStripMenuItem.Name = "mpFacetsSelectionSelectVisibleToolStripMenuItem";
            this.mpFacetsSelectionSelectVisibleToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpFacetsSelectionSelectVisibleToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsSelectionSelectVisibleToolStripMenuItem_Click);
            // 
            // mpFacetsSelectionClearToolStripMenuItem
            // 
            this.mpFacetsSelectionClearToolStripMenuItem.AccessibleDescription = null;
            this.mpFacetsSelectionClearToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpFacetsSelectionClearToolStripMenuItem, "mpFacetsSelectionClearToolStripMenuItem");
            this.mpFacetsSelectionClearToolStripMenuItem.BackgroundImage = null;
            this.mpFacetsSelectionClearToolStripMenuItem.Name = "mpFacetsSelectionClearToolStripMenuItem";
            this.mpFacetsSelectionClearToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpFacetsSelectionClearToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsSelectionClearToolStripMenuItem_Click);
            // 
            // mpFacetsReverseSelectionToolStripMenuItem
            // 
            this.mpFacetsReverseSelectionToolStripMenuItem.AccessibleDescription = null;
            this.mpFacetsReverseSelectionToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpFacetsReverseSelectionToolStripMenuItem, "mpFacetsReverseSelectionToolStripMenuItem");
            this.mpFacetsReverseSelectionToolStripMenuItem.BackgroundImage = null;
            this.mpFacetsReverseSelectionToolStripMenuItem.Name = "mpFacetsReverseSelectionToolStripMenuItem";
            this.mpFacetsReverseSelectionToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpFacetsReverseSelectionToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsReverseSelectionToolStripMenuItem_Click);
            // 
            // mpSurfaceFitVolumeTypeContextMenuStrip
            // 
            this.mpSurfaceFitVolumeTypeContextMenuStrip.AccessibleDescription = null;
            this.mpSurfaceFitVolumeTypeContextMenuStrip.AccessibleName = null;
            oManager.ApplyResources(this.mpSurfaceFitVolumeTypeContextMenuStrip, "mpSurfaceFitVolumeTypeContextMenuStrip");
            this.mpSurfaceFitVolumeTypeContextMenuStrip.BackgroundImage = null;
            this.mpSurfaceFitVolumeTypeContextMenuStrip.Font = null;
            this.mpSurfaceFitVolumeTypeContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpSurfaceFitVolumeFitAllCurvesToolStripMenuItem,
            this.mpSurfaceFitVolumeFitSelectionToolStripMenuItem});
            this.mpSurfaceFitVolumeTypeContextMenuStrip.Name = "mpSurfaceFitVolumeTypeContextMenuStrip";
            // 
            // mpSurfaceFitVolumeFitAllCurvesToolStripMenuItem
            // 
            this.mpSurfaceFitVolumeFitAllCurvesToolStripMenuItem.AccessibleDescription = null;
            this.mpSurfaceFitVolumeFitAllCurvesToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpSurfaceFitVolumeFitAllCurvesToolStripMenuItem, "mpSurfaceFitVolumeFitAllCurvesToolStripMenuItem");
            this.mpSurfaceFitVolumeFitAllCurvesToolStripMenuItem.BackgroundImage = null;
            this.mpSurfaceFitVolumeFitAllCurvesToolStripMenuItem.Name = "mpSurfaceFitVolumeFitAllCurvesToolStripMenuItem";
            this.mpSurfaceFitVolumeFitAllCurvesToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpSurfaceFitVolumeFitAllCurvesToolStripMenuItem.Click += new System.EventHandler(this.mpSurfaceFitVolumeFitAllCurvesToolStripMenuItem_Click);
            // 
            // mpSurfaceFitVolumeFitSelectionToolStripMenuItem
            // 
            this.mpSurfaceFitVolumeFitSelectionToolStripMenuItem.AccessibleDescription = null;
            this.mpSurfaceFitVolumeFitSelectionToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpSurfaceFitVolumeFitSelectionToolStripMenuItem, "mpSurfaceFitVolumeFitSelectionToolStripMenuItem");
            this.mpSurfaceFitVolumeFitSelectionToolStripMenuItem.BackgroundImage = null;
            this.mpSurfaceFitVolumeFitSelectionToolStripMenuItem.Name = "mpSurfaceFitVolumeFitSelectionToolStripMenuItem";
            this.mpSurfaceFitVolumeFitSelectionToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpSurfaceFitVolumeFitSelectionToolStripMenuItem.Click += new System.EventHandler(this.mpSurfaceFitVolumeFitSelectionToolStripMenuItem_Click);
            // 
            // mpSurfaceSelectionContextMenuStrip
            // 
            this.mpSurfaceSelectionContextMenuStrip.AccessibleDescription = null;
            this.mpSurfaceSelectionContextMenuStrip.AccessibleName = null;
            oManager.ApplyResources(this.mpSurfaceSelectionContextMenuStrip, "mpSurfaceSelectionContextMenuStrip");
            this.mpSurfaceSelectionContextMenuStrip.BackgroundImage = null;
            this.mpSurfaceSelectionContextMenuStrip.Font = null;
            this.mpSurfaceSelectionContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpSurfaceSelectionRectangleToolStripMenuItem,
            this.mpSurfaceSelectionFreeFormToolStripMenuItem,
            this.mpSurfaceSelectionBrushToolStripMenuItem,
            this.mpSurfaceSelectionToolStripSeparator,
            this.mpSurfaceSelectionSelectThroughToolStripMenuItem,
            this.mpSurfaceSelectionSelectVisibleToolStripMenuItem,
            this.mpSurfaceSelectionClearSelectionToolStripMenuItem,
            this.mpSurfaceSelectionReverseSelectionToolStripMenuItem});
            this.mpSurfaceSelectionContextMenuStrip.Name = "mpSurfaceSelectionContextMenuStrip";
            // 
            // mpSurfaceSelectionRectangleToolStripMenuItem
            // 
            this.mpSurfaceSelectionRectangleToolStripMenuItem.AccessibleDescription = null;
            this.mpSurfaceSelectionRectangleToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpSurfaceSelectionRectangleToolStripMenuItem, "mpSurfaceSelectionRectangleToolStripMenuItem");
            this.mpSurfaceSelectionRectangleToolStripMenuItem.BackgroundImage = null;
            this.mpSurfaceSelectionRectangleToolStripMenuItem.Name = "mpSurfaceSelectionRectangleToolStripMenuItem";
            this.mpSurfaceSelectionRectangleToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpSurfaceSelectionRectangleToolStripMenuItem.Click += new System.EventHandler(this.mpSurfaceSelectionRectangleToolStripMenuItem_Click);
            // 
            // mpSurfaceSelectionFreeFormToolStripMenuItem
            // 
            this.mpSurfaceSelectionFreeFormToolStripMenuItem.AccessibleDescription = null;
            this.mpSurfaceSelectionFreeFormToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpSurfaceSelectionFreeFormToolStripMenuItem, "mpSurfaceSelectionFreeFormToolStripMenuItem");
            this.mpSurfaceSelectionFreeFormToolStripMenuItem.BackgroundImage = null;
            this.mpSurfaceSelectionFreeFormToolStripMenuItem.Name = "mpSurfaceSelectionFreeFormToolStripMenuItem";
            this.mpSurfaceSelectionFreeFormToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpSurfaceSelectionFreeFormToolStripMenuItem.Click += new System.EventHandler(this.mpSurfaceSelectionFreeFormToolStripMenuItem_Click);
            // 
            // mpSurfaceSelectionBrushToolStripMenuItem
            // 
            this.mpSurfaceSelectionBrushToolStripMenuItem.AccessibleDescription = null;
            this.mpSurfaceSelectionBrushToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpSurfaceSelectionBrushToolStripMenuItem, "mpSurfaceSelectionBrushToolStripMenuItem");
            this.mpSurfaceSelectionBrushToolStripMenuItem.BackgroundImage = null;
            this.mpSurfaceSelectionBrushToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpSurfaceSelectionSmallBrushToolStripMenuItem,
            this.mpSurfaceSelectionMediumBrushToolStripMenuItem,
            this.mpSurfaceSelectionLargeBrushToolStripMenuItem});
            this.mpSurfaceSelectionBrushToolStripMenuItem.Name = "mpSurfaceSelectionBrushToolStripMenuItem";
            this.mpSurfaceSelectionBrushToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // mpSurfaceSelectionSmallBrushToolStripMenuItem
            // 
            this.mpSurfaceSelectionSmallBrushToolStripMenuItem.AccessibleDescription = null;
            this.mpSurfaceSelectionSmallBrushToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpSurfaceSelectionSmallBrushToolStripMenuItem, "mpSurfaceSelectionSmallBrushToolStripMenuItem");
            this.mpSurfaceSelectionSmallBrushToolStripMenuItem.BackgroundImage = null;
            this.mpSurfaceSelectionSmallBrushToolStripMenuItem.Name = "mpSurfaceSelectionSmallBrushToolStripMenuItem";
            this.mpSurfaceSelectionSmallBrushToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpSurfaceSelectionSmallBrushToolStripMenuItem.Click += new System.EventHandler(this.mpSurfaceSelectionSmallBrushToolStripMenuItem_Click);
            // 
            // mpSurfaceSelectionMediumBrushToolStripMenuItem
            // 
            this.mpSurfaceSelectionMediumBrushToolStripMenuItem.AccessibleDescription = null;
            this.mpSurfaceSelectionMediumBrushToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpSurfaceSelectionMediumBrushToolStripMenuItem, "mpSurfaceSelectionMediumBrushToolStripMenuItem");
            this.mpSurfaceSelectionMediumBrushToolStripMenuItem.BackgroundImage = null;
            this.mpSurfaceSelectionMediumBrushToolStripMenuItem.Name = "mpSurfaceSelectionMediumBrushToolStripMenuItem";
            this.mpSurfaceSelectionMediumBrushToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpSurfaceSelectionMediumBrushToolStripMenuItem.Click += new System.EventHandler(this.mpSurfaceSelectionMediumBrushToolStripMenuItem_Click);
            // 
            // mpSurfaceSelectionLargeBrushToolStripMenuItem
            // 
            this.mpSurfaceSelectionLargeBrushToolStripMenuItem.AccessibleDescription = null;
            this.mpSurfaceSelectionLargeBrushToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpSurfaceSelectionLargeBrushToolStripMenuItem, "mpSurfaceSelectionLargeBrushToolStripMenuItem");
            this.mpSurfaceSelectionLargeBrushToolStripMenuItem.BackgroundImage = null;
            this.mpSurfaceSelectionLargeBrushToolStripMenuItem.Name = "mpSurfaceSelectionLargeBrushToolStripMenuItem";
            this.mpSurfaceSelectionLargeBrushToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpSurfaceSelectionLargeBrushToolStripMenuItem.Click += new System.EventHandler(this.mpSurfaceSelectionLargeBrushToolStripMenuItem_Click);
            // 
            // mpSurfaceSelectionToolStripSeparator
            // 
            this.mpSurfaceSelectionToolStripSeparator.AccessibleDescription = null;
            this.mpSurfaceSelectionToolStripSeparator.AccessibleName = null;
            oManager.ApplyResources(this.mpSurfaceSelectionToolStripSeparator, "mpSurfaceSelectionToolStripSeparator");
            this.mpSurfaceSelectionToolStripSeparator.Name = "mpSurfaceSelectionToolStripSeparator";
            // 
            // mpSurfaceSelectionSelectThroughToolStripMenuItem
            // 
            this.mpSurfaceSelectionSelectThroughToolStripMenuItem.AccessibleDescription = null;
            this.mpSurfaceSelectionSelectThroughToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpSurfaceSelectionSelectThroughToolStripMenuItem, "mpSurfaceSelectionSelectThroughToolStripMenuItem");
            this.mpSurfaceSelectionSelectThroughToolStripMenuItem.BackgroundImage = null;
            this.mpSurfaceSelectionSelectThroughToolStripMenuItem.Name = "mpSurfaceSelectionSelectThroughToolStripMenuItem";
            this.mpSurfaceSelectionSelectThroughToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpSurfaceSelectionSelectThroughToolStripMenuItem.Click += new System.EventHandler(this.mpSurfaceSelectionSelectThroughToolStripMenuItem_Click);
            // 
            // mpSurfaceSelectionSelectVisibleToolStripMenuItem
            // 
            this.mpSurfaceSelectionSelectVisibleToolStripMenuItem.AccessibleDescription = null;
            this.mpSurfaceSelectionSelectVisibleToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpSurfaceSelectionSelectVisibleToolStripMenuItem, "mpSurfaceSelectionSelectVisibleToolStripMenuItem");
            this.mpSurfaceSelectionSelectVisibleToolStripMenuItem.BackgroundImage = null;
            this.mpSurfaceSelectionSelectVisibleToolStripMenuItem.Checked = true;
            this.mpSurfaceSelectionSelectVisibleToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mpSurfaceSelectionSelectVisibleToolStripMenuItem.Name = "mpSurfaceSelectionSelectVisibleToolStripMenuItem";
            this.mpSurfaceSelectionSelectVisibleToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpSurfaceSelectionSelectVisibleToolStripMenuItem.Click += new System.EventHandler(this.mpSurfaceSelectionSelectVisibleToolStripMenuItem_Click);
            // 
            // mpSurfaceSelectionClearSelectionToolStripMenuItem
            // 
            this.mpSurfaceSelectionClearSelectionToolStripMenuItem.AccessibleDescription = null;
            this.mpSurfaceSelectionClearSelectionToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpSurfaceSelectionClearSelectionToolStripMenuItem, "mpSurfaceSelectionClearSelectionToolStripMenuItem");
            this.mpSurfaceSelectionClearSelectionToolStripMenuItem.BackgroundImage = null;
            this.mpSurfaceSelectionClearSelectionToolStripMenuItem.Name = "mpSurfaceSelectionClearSelectionToolStripMenuItem";
            this.mpSurfaceSelectionClearSelectionToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpSurfaceSelectionClearSelectionToolStripMenuItem.Click += new System.EventHandler(this.mpSurfaceSelectionClearSelectionToolStripMenuItem_Click);
            // 
            // mpSurfaceSelectionReverseSelectionToolStripMenuItem
            // 
            this.mpSurfaceSelectionReverseSelectionToolStripMenuItem.AccessibleDescription = null;
            this.mpSurfaceSelectionReverseSelectionToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpSurfaceSelectionReverseSelectionToolStripMenuItem, "mpSurfaceSelectionReverseSelectionToolStripMenuItem");
            this.mpSurfaceSelectionReverseSelectionToolStripMenuItem.BackgroundImage = null;
            this.mpSurfaceSelectionReverseSelectionToolStripMenuItem.Name = "mpSurfaceSelectionReverseSelectionToolStripMenuItem";
            this.mpSurfaceSelectionReverseSelectionToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpSurfaceSelectionReverseSelectionToolStripMenuItem.Click += new System.EventHandler(this.mpSurfaceSelectionReverseSelectionToolStripMenuItem_Click);
            // 
            // mpTexturePanel
            // 
            this.mpTexturePanel.AccessibleDescription = null;
            this.mpTexturePanel.AccessibleName = null;
            oManager.ApplyResources(this.mpTexturePanel, "mpTexturePanel");
            this.mpTexturePanel.BackgroundImage = null;
            this.mpTexturePanel.Controls.Add(this.mpMoveTextureProjectionPrimitiveButton);
            this.mpTexturePanel.Controls.Add(this.mpViewTextureButton);
            this.mpTexturePanel.Controls.Add(this.mpSeparatorTexture2);
            this.mpTexturePanel.Controls.Add(this.mpSeparatorTexture1);
            this.mpTexturePanel.Controls.Add(this.mpSaveTextureButton);
            this.mpTexturePanel.Controls.Add(this.mpOpenTextureButton);
            this.mpTexturePanel.Font = null;
            this.mpTexturePanel.Name = "mpTexturePanel";
            // 
            // mpMoveTextureProjectionPrimitiveButton
            // 
            this.mpMoveTextureProjectionPrimitiveButton.AccessibleDescription = null;
            this.mpMoveTextureProjectionPrimitiveButton.AccessibleName = null;
            oManager.ApplyResources(this.mpMoveTextureProjectionPrimitiveButton, "mpMoveTextureProjectionPrimitiveButton");
            this.mpMoveTextureProjectionPrimitiveButton.BackgroundImage = null;
            this.mpMoveTextureProjectionPrimitiveButton.Font = null;
            this.mpMoveTextureProjectionPrimitiveButton.Name = "mpMoveTextureProjectionPrimitiveButton";
            this.mpMoveTextureProjectionPrimitiveButton.VxScanButtonShowText = true;
            this.mpMoveTextureProjectionPrimitiveButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpMoveTextureProjectionPrimitiveButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpMoveTextureProjectionPrimitiveButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Toggle;
            // 
            // mpViewTextureButton
            // 
            this.mpViewTextureButton.AccessibleDescription = null;
            this.mpViewTextureButton.AccessibleName = null;
            oManager.ApplyResources(this.mpViewTextureButton, "mpViewTextureButton");
            this.mpViewTextureButton.BackgroundImage = null;
            this.mpViewTextureButton.Font = null;
            this.mpViewTextureButton.Name = "mpViewTextureButton";
            this.mpViewTextureButton.VxScanButtonShowText = true;
            this.mpViewTextureButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpViewTextureButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpViewTextureButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Toggle;
            // 
            // mpSeparatorTexture2
            // 
            this.mpSeparatorTexture2.AccessibleDescription = null;
            this.mpSeparatorTexture2.AccessibleName = null;
            oManager.ApplyResources(this.mpSeparatorTexture2, "mpSeparatorTexture2");
            this.mpSeparatorTexture2.BackgroundImage = null;
            this.mpSeparatorTexture2.Font = null;
            this.mpSeparatorTexture2.Name = "mpSeparatorTexture2";
            this.mpSeparatorTexture2.VxScanButtonShowText = true;
            this.mpSeparatorTexture2.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpSeparatorTexture2.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpSeparatorTexture2.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Separator;
            // 
            // mpSeparatorTexture1
            // 
            this.mpSeparatorTexture1.AccessibleDescription = null;
            this.mpSeparatorTexture1.AccessibleName = null;
            oManager.ApplyResources(this.mpSeparatorTexture1, "mpSeparatorTexture1");
            this.mpSeparatorTexture1.BackgroundImage = null;
            this.mpSeparatorTexture1.Font = null;
            this.mpSeparatorTexture1.Name = "mpSeparatorTexture1";
            this.mpSeparatorTexture1.VxScanButtonShowText = true;
            this.mpSeparatorTexture1.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpSeparatorTexture1.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpSeparatorTexture1.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Separator;
            // 
            // mpSaveTextureButton
            // 
            this.mpSaveTextureButton.AccessibleDescription = null;
            this.mpSaveTextureButton.AccessibleName = null;
            oManager.ApplyResources(this.mpSaveTextureButton, "mpSaveTextureButton");
            this.mpSaveTextureButton.BackgroundImage = null;
            this.mpSaveTextureButton.Font = null;
            this.mpSaveTextureButton.Name = "mpSaveTextureButton";
            this.mpSaveTextureButton.VxScanButtonShowText = true;
            this.mpSaveTextureButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpSaveTextureButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpSaveTextureButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpOpenTextureButton
            // 
            this.mpOpenTextureButton.AccessibleDescription = null;
            this.mpOpenTextureButton.AccessibleName = null;
            oManager.ApplyResources(this.mpOpenTextureButton, "mpOpenTextureButton");
            this.mpOpenTextureButton.BackgroundImage = null;
            this.mpOpenTextureButton.Font = null;
            this.mpOpenTextureButton.Name = "mpOpenTextureButton";
            this.mpOpenTextureButton.VxScanButtonShowText = true;
            this.mpOpenTextureButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpOpenTextureButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpOpenTextureButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpAddEntityContextMenuStrip
            // 
            this.mpAddEntityContextMenuStrip.AccessibleDescription = null;
            this.mpAddEntityContextMenuStrip.AccessibleName = null;
            oManager.ApplyResources(this.mpAddEntityContextMenuStrip, "mpAddEntityContextMenuStrip");
            this.mpAddEntityContextMenuStrip.BackgroundImage = null;
            this.mpAddEntityContextMenuStrip.Font = null;
            this.mpAddEntityContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpAddReferenceToolStripMenuItem,
            this.mpAddPlaneToolStripMenuItem,
            this.mpAddLineToolStripMenuItem,
            this.mpAddPointToolStripMenuItem,
            this.mpAddSphereToolStripMenuItem,
            this.mpAddCylinderToolStripMenuItem,
            this.mpAddCircleToolStripMenuItem,
            this.mpAddPolylineToolStripMenuItem,
            this.mpAddDistanceToolStripMenuItem});
            this.mpAddEntityContextMenuStrip.Name = "mpAddEntityContextMenuStrip";
            // 
            // mpAddReferenceToolStripMenuItem
            // 
            this.mpAddReferenceToolStripMenuItem.AccessibleDescription = null;
            this.mpAddReferenceToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpAddReferenceToolStripMenuItem, "mpAddReferenceToolStripMenuItem");
            this.mpAddReferenceToolStripMenuItem.BackgroundImage = null;
            this.mpAddReferenceToolStripMenuItem.Name = "mpAddReferenceToolStripMenuItem";
            this.mpAddReferenceToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpAddReferenceToolStripMenuItem.Click += new System.EventHandler(this.mpAddReferenceToolStripMenuItem_Click);
            // 
            // mpAddPlaneToolStripMenuItem
            // 
            this.mpAddPlaneToolStripMenuItem.AccessibleDescription = null;
            this.mpAddPlaneToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpAddPlaneToolStripMenuItem, "mpAddPlaneToolStripMenuItem");
            this.mpAddPlaneToolStripMenuItem.BackgroundImage = null;
            this.mpAddPlaneToolStripMenuItem.Name = "mpAddPlaneToolStripMenuItem";
            this.mpAddPlaneToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpAddPlaneToolStripMenuItem.Click += new System.EventHandler(this.mpAddPlaneToolStripMenuItem_Click);
            // 
            // mpAddLineToolStripMenuItem
            // 
            this.mpAddLineToolStripMenuItem.AccessibleDescription = null;
            this.mpAddLineToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpAddLineToolStripMenuItem, "mpAddLineToolStripMenuItem");
            this.mpAddLineToolStripMenuItem.BackgroundImage = null;
            this.mpAddLineToolStripMenuItem.Name = "mpAddLineToolStripMenuItem";
            this.mpAddLineToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpAddLineToolStripMenuItem.Click += new System.EventHandler(this.mpAddLineToolStripMenuItem_Click);
            // 
            // mpAddPointToolStripMenuItem
            // 
            this.mpAddPointToolStripMenuItem.AccessibleDescription = null;
            this.mpAddPointToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpAddPointToolStripMenuItem, "mpAddPointToolStripMenuItem");
            this.mpAddPointToolStripMenuItem.BackgroundImage = null;
            this.mpAddPointToolStripMenuItem.Name = "mpAddPointToolStripMenuItem";
            this.mpAddPointToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpAddPointToolStripMenuItem.Click += new System.EventHandler(this.mpAddPointToolStripMenuItem_Click);
            // 
            // mpAddSphereToolStripMenuItem
            // 
            this.mpAddSphereToolStripMenuItem.AccessibleDescription = null;
            this.mpAddSphereToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpAddSphereToolStripMenuItem, "mpAddSphereToolStripMenuItem");
            this.mpAddSphereToolStripMenuItem.BackgroundImage = null;
            this.mpAddSphereToolStripMenuItem.Name = "mpAddSphereToolStripMenuItem";
            this.mpAddSphereToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpAddSphereToolStripMenuItem.Click += new System.EventHandler(this.mpAddSphereToolStripMenuItem_Click);
            // 
            // mpAddCylinderToolStripMenuItem
            // 
            this.mpAddCylinderToolStripMenuItem.AccessibleDescription = null;
            this.mpAddCylinderToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpAddCylinderToolStripMenuItem, "mpAddCylinderToolStripMenuItem");
            this.mpAddCylinderToolStripMenuItem.BackgroundImage = null;
            this.mpAddCylinderToolStripMenuItem.Name = "mpAddCylinderToolStripMenuItem";
            this.mpAddCylinderToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpAddCylinderToolStripMenuItem.Click += new System.EventHandler(this.mpAddCylinderToolStripMenuItem_Click);
            // 
            // mpAddCircleToolStripMenuItem
            // 
            this.mpAddCircleToolStripMenuItem.AccessibleDescription = null;
            this.mpAddCircleToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpAddCircleToolStripMenuItem, "mpAddCircleToolStripMenuItem");
            this.mpAddCircleToolStripMenuItem.BackgroundImage = null;
            this.mpAddCircleToolStripMenuItem.Name = "mpAddCircleToolStripMenuItem";
            this.mpAddCircleToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpAddCircleToolStripMenuItem.Click += new System.EventHandler(this.mpAddCircleToolStripMenuItem_Click);
            // 
            // mpAddPolylineToolStripMenuItem
            // 
            this.mpAddPolylineToolStripMenuItem.AccessibleDescription = null;
            this.mpAddPolylineToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpAddPolylineToolStripMenuItem, "mpAddPolylineToolStripMenuItem");
            this.mpAddPolylineToolStripMenuItem.BackgroundImage = null;
            this.mpAddPolylineToolStripMenuItem.Name = "mpAddPolylineToolStripMenuItem";
            this.mpAddPolylineToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpAddPolylineToolStripMenuItem.Click += new System.EventHandler(this.mpAddPolylineToolStripMenuItem_Click);
            // 
            // mpAddDistanceToolStripMenuItem
            // 
            this.mpAddDistanceToolStripMenuItem.AccessibleDescription = null;
            this.mpAddDistanceToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpAddDistanceToolStripMenuItem, "mpAddDistanceToolStripMenuItem");
            this.mpAddDistanceToolStripMenuItem.BackgroundImage = null;
            this.mpAddDistanceToolStripMenuItem.Name = "mpAddDistanceToolStripMenuItem";
            this.mpAddDistanceToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpAddDistanceToolStripMenuItem.Click += new System.EventHandler(this.mpAddDistanceToolStripMenuItem_Click);
            // 
            // mpReferencingModeContextMenuStrip
            // 
            this.mpReferencingModeContextMenuStrip.AccessibleDescription = null;
            this.mpReferencingModeContextMenuStrip.AccessibleName = null;
            oManager.ApplyResources(this.mpReferencingModeContextMenuStrip, "mpReferencingModeContextMenuStrip");
            this.mpReferencingModeContextMenuStrip.BackgroundImage = null;
            this.mpReferencingModeContextMenuStrip.Font = null;
            this.mpReferencingModeContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpReferencingModeDynamicToolStripMenuItem,
            this.mpReferencingModeStaticToolStripMenuItem,
            this.mpReferencingModeSensorToolStripMenuItem});
            this.mpReferencingModeContextMenuStrip.Name = "mpReferencingModeContextMenuStrip";
            // 
            // mpReferencingModeDynamicToolStripMenuItem
            // 
            this.mpReferencingModeDynamicToolStripMenuItem.AccessibleDescription = null;
            this.mpReferencingModeDynamicToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpReferencingModeDynamicToolStripMenuItem, "mpReferencingModeDynamicToolStripMenuItem");
            this.mpReferencingModeDynamicToolStripMenuItem.BackgroundImage = null;
            this.mpReferencingModeDynamicToolStripMenuItem.Name = "mpReferencingModeDynamicToolStripMenuItem";
            this.mpReferencingModeDynamicToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpReferencingModeDynamicToolStripMenuItem.Click += new System.EventHandler(this.mpReferencingModeDynamicToolStripMenuItem_Click);
            // 
            // mpReferencingModeStaticToolStripMenuItem
            // 
            this.mpReferencingModeStaticToolStripMenuItem.AccessibleDescription = null;
            this.mpReferencingModeStaticToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpReferencingModeStaticToolStripMenuItem, "mpReferencingModeStaticToolStripMenuItem");
            this.mpReferencingModeStaticToolStripMenuItem.BackgroundImage = null;
            this.mpReferencingModeStaticToolStripMenuItem.Name = "mpReferencingModeStaticToolStripMenuItem";
            this.mpReferencingModeStaticToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpReferencingModeStaticToolStripMenuItem.Click += new System.EventHandler(this.mpReferencingModeStaticToolStripMenuItem_Click);
            // 
            // mpReferencingModeSensorToolStripMenuItem
            // 
            this.mpReferencingModeSensorToolStripMenuItem.AccessibleDescription = null;
            this.mpReferencingModeSensorToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpReferencingModeSensorToolStripMenuItem, "mpReferencingModeSensorToolStripMenuItem");
            this.mpReferencingModeSensorToolStripMenuItem.BackgroundImage = null;
            this.mpReferencingModeSensorToolStripMenuItem.Name = "mpReferencingModeSensorToolStripMenuItem";
            this.mpReferencingModeSensorToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpReferencingModeSensorToolStripMenuItem.Click += new System.EventHandler(this.mpReferencingModeSensorToolStripMenuItem_Click);
            // 
            // mpTrackingModelsPanel
            // 
            this.mpTrackingModelsPanel.AccessibleDescription = null;
            this.mpTrackingModelsPanel.AccessibleName = null;
            oManager.ApplyResources(this.mpTrackingModelsPanel, "mpTrackingModelsPanel");
            this.mpTrackingModelsPanel.BackgroundImage = null;
            this.mpTrackingModelsPanel.Controls.Add(this.mpSaveModelButton);
            this.mpTrackingModelsPanel.Controls.Add(this.mpDetectModelButton);
            this.mpTrackingModelsPanel.Controls.Add(this.mpOpenModelButton);
            this.mpTrackingModelsPanel.Font = null;
            this.mpTrackingModelsPanel.Name = "mpTrackingModelsPanel";
            // 
            // mpSaveModelButton
            // 
            this.mpSaveModelButton.AccessibleDescription = null;
            this.mpSaveModelButton.AccessibleName = null;
            oManager.ApplyResources(this.mpSaveModelButton, "mpSaveModelButton");
            this.mpSaveModelButton.BackgroundImage = null;
            this.mpSaveModelButton.Font = null;
            this.mpSaveModelButton.Name = "mpSaveModelButton";
            this.mpSaveModelButton.VxScanButtonShowText = true;
            this.mpSaveModelButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpSaveModelButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpSaveModelButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpTrackingSequencePanel
            // 
            this.mpTrackingSequencePanel.AccessibleDescription = null;
            this.mpTrackingSequencePanel.AccessibleName = null;
            oManager.ApplyResources(this.mpTrackingSequencePanel, "mpTrackingSequencePanel");
            this.mpTrackingSequencePanel.BackgroundImage = null;
            this.mpTrackingSequencePanel.Controls.Add(this.mpCopySequenceButton);
            this.mpTrackingSequencePanel.Controls.Add(this.mpExportSequenceButton);
            this.mpTrackingSequencePanel.Controls.Add(this.mpAddSequenceButton);
            this.mpTrackingSequencePanel.Font = null;
            this.mpTrackingSequencePanel.Name = "mpTrackingSequencePanel";
            // 
            // mpCopySequenceButton
            // 
            this.mpCopySequenceButton.AccessibleDescription = null;
            this.mpCopySequenceButton.AccessibleName = null;
            oManager.ApplyResources(this.mpCopySequenceButton, "mpCopySequenceButton");
            this.mpCopySequenceButton.BackgroundImage = null;
            this.mpCopySequenceButton.Font = null;
            this.mpCopySequenceButton.Name = "mpCopySequenceButton";
            this.mpCopySequenceButton.VxScanButtonShowText = true;
            this.mpCopySequenceButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpCopySequenceButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpCopySequenceButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpExportSequenceButton
            // 
            this.mpExportSequenceButton.AccessibleDescription = null;
            this.mpExportSequenceButton.AccessibleName = null;
            oManager.ApplyResources(this.mpExportSequenceButton, "mpExportSequenceButton");
            this.mpExportSequenceButton.BackgroundImage = null;
            this.mpExportSequenceButton.Font = null;
            this.mpExportSequenceButton.Name = "mpExportSequenceButton";
            this.mpExportSequenceButton.VxScanButtonShowText = true;
            this.mpExportSequenceButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpExportSequenceButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpExportSequenceButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpAddSequenceButton
            // 
            this.mpAddSequenceButton.AccessibleDescription = null;
            this.mpAddSequenceButton.AccessibleName = null;
            oManager.ApplyResources(this.mpAddSequenceButton, "mpAddSequenceButton");
            this.mpAddSequenceButton.BackgroundImage = null;
            this.mpAddSequenceButton.Font = null;
            this.mpAddSequenceButton.Name = "mpAddSequenceButton";
            this.mpAddSequenceButton.VxScanButtonShowText = true;
            this.mpAddSequenceButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpAddSequenceButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpAddSequenceButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpPhotogrammetryPanel
            // 
            this.mpPhotogrammetryPanel.AccessibleDescription = null;
            this.mpPhotogrammetryPanel.AccessibleName = null;
            oManager.ApplyResources(this.mpPhotogrammetryPanel, "mpPhotogrammetryPanel");
            this.mpPhotogrammetryPanel.BackgroundImage = null;
            this.mpPhotogrammetryPanel.Controls.Add(this.mpPhotogrammetryDisplayModeButton);
            this.mpPhotogrammetryPanel.Controls.Add(this.mpPhotogrammetryFinalizeButton);
            this.mpPhotogrammetryPanel.Controls.Add(this.mpPhotogrammetryAcquisitionButton);
            this.mpPhotogrammetryPanel.Font = null;
            this.mpPhotogrammetryPanel.Name = "mpPhotogrammetryPanel";
            // 
            // mpPhotogrammetryDisplayModeButton
            // 
            this.mpPhotogrammetryDisplayModeButton.AccessibleDescription = null;
            this.mpPhotogrammetryDisplayModeButton.AccessibleName = null;
            oManager.ApplyResources(this.mpPhotogrammetryDisplayModeButton, "mpPhotogrammetryDisplayModeButton");
            this.mpPhotogrammetryDisplayModeButton.BackgroundImage = null;
            this.mpPhotogrammetryDisplayModeButton.Font = null;
            this.mpPhotogrammetryDisplayModeButton.Name = "mpPhotogrammetryDisplayModeButton";
            this.mpPhotogrammetryDisplayModeButton.VxScanButtonShowText = true;
            this.mpPhotogrammetryDisplayModeButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpPhotogrammetryDisplayModeButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpPhotogrammetryDisplayModeButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.DropDown;
            // 
            // mpPhotogrammetryFinalizeButton
            // 
            this.mpPhotogrammetryFinalizeButton.AccessibleDescription = null;
            this.mpPhotogrammetryFinalizeButton.AccessibleName = null;
            oManager.ApplyResources(this.mpPhotogrammetryFinalizeButton, "mpPhotogrammetryFinalizeButton");
            this.mpPhotogrammetryFinalizeButton.BackgroundImage = null;
            this.mpPhotogrammetryFinalizeButton.Font = null;
            this.mpPhotogrammetryFinalizeButton.Name = "mpPhotogrammetryFinalizeButton";
            this.mpPhotogrammetryFinalizeButton.VxScanButtonShowText = true;
            this.mpPhotogrammetryFinalizeButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpPhotogrammetryFinalizeButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpPhotogrammetryFinalizeButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpPhotogrammetryAcquisitionButton
            // 
            this.mpPhotogrammetryAcquisitionButton.AccessibleDescription = null;
            this.mpPhotogrammetryAcquisitionButton.AccessibleName = null;
            oManager.ApplyResources(this.mpPhotogrammetryAcquisitionButton, "mpPhotogrammetryAcquisitionButton");
            this.mpPhotogrammetryAcquisitionButton.BackgroundImage = null;
            this.mpPhotogrammetryAcquisitionButton.Font = null;
            this.mpPhotogrammetryAcquisitionButton.Name = "mpPhotogrammetryAcquisitionButton";
            this.mpPhotogrammetryAcquisitionButton.VxScanButtonShowText = true;
            this.mpPhotogrammetryAcquisitionButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            this.mpPhotogrammetryAcquisitionButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Top;
            this.mpPhotogrammetryAcquisitionButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpPhotogrammetryDisplayModeContextMenuStrip
            // 
            this.mpPhotogrammetryDisplayModeContextMenuStrip.AccessibleDescription = null;
            this.mpPhotogrammetryDisplayModeContextMenuStrip.AccessibleName = null;
            oManager.ApplyResources(this.mpPhotogrammetryDisplayModeContextMenuStrip, "mpPhotogrammetryDisplayModeContextMenuStrip");
            this.mpPhotogrammetryDisplayModeContextMenuStrip.BackgroundImage = null;
            this.mpPhotogrammetryDisplayModeContextMenuStrip.Font = null;
            this.mpPhotogrammetryDisplayModeContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpPhotogrammetryDisplayMode3DToolStripMenuItem,
            this.mpPhotogrammetryDisplayMode2DToolStripMenuItem,
            this.mpPhotogrammetryDisplayModeCombinedToolStripMenuItem});
            this.mpPhotogrammetryDisplayModeContextMenuStrip.Name = "mpPhotogrammetryDisplayModeContextMenuStrip";
            // 
            // mpPhotogrammetryDisplayMode3DToolStripMenuItem
            // 
            this.mpPhotogrammetryDisplayMode3DToolStripMenuItem.AccessibleDescription = null;
            this.mpPhotogrammetryDisplayMode3DToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpPhotogrammetryDisplayMode3DToolStripMenuItem, "mpPhotogrammetryDisplayMode3DToolStripMenuItem");
            this.mpPhotogrammetryDisplayMode3DToolStripMenuItem.BackgroundImage = null;
            this.mpPhotogrammetryDisplayMode3DToolStripMenuItem.Name = "mpPhotogrammetryDisplayMode3DToolStripMenuItem";
            this.mpPhotogrammetryDisplayMode3DToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpPhotogrammetryDisplayMode3DToolStripMenuItem.Click += new System.EventHandler(this.mpPhotogrammetryDisplayMode3DToolStripMenuItem_Click);
            // 
            // mpPhotogrammetryDisplayMode2DToolStripMenuItem
            // 
            this.mpPhotogrammetryDisplayMode2DToolStripMenuItem.AccessibleDescription = null;
            this.mpPhotogrammetryDisplayMode2DToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpPhotogrammetryDisplayMode2DToolStripMenuItem, "mpPhotogrammetryDisplayMode2DToolStripMenuItem");
            this.mpPhotogrammetryDisplayMode2DToolStripMenuItem.BackgroundImage = null;
            this.mpPhotogrammetryDisplayMode2DToolStripMenuItem.Name = "mpPhotogrammetryDisplayMode2DToolStripMenuItem";
            this.mpPhotogrammetryDisplayMode2DToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpPhotogrammetryDisplayMode2DToolStripMenuItem.Click += new System.EventHandler(this.mpPhotogrammetryDisplayMode2DToolStripMenuItem_Click);
            // 
            // mpPhotogrammetryDisplayModeCombinedToolStripMenuItem
            // 
            this.mpPhotogrammetryDisplayModeCombinedToolStripMenuItem.AccessibleDescription = null;
            this.mpPhotogrammetryDisplayModeCombinedToolStripMenuItem.AccessibleName = null;
            oManager.ApplyResources(this.mpPhotogrammetryDisplayModeCombinedToolStripMenuItem, "mpPhotogrammetryDisplayModeCombinedToolStripMenuItem");
            this.mpPhotogrammetryDisplayModeCombinedToolStripMenuItem.BackgroundImage = null;
            this.mpPhotogrammetryDisplayModeCombinedToolStripMenuItem.Name = "mpPhotogrammetryDisplayModeCombinedToolStripMenuItem";
            this.mpPhotogrammetryDisplayModeCombinedToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpPhotogrammetryDisplayModeCombinedToolStripMenuItem.Click += new System.EventHandler(this.mpPhotogrammetryDisplayModeCombinedToolStripMenuItem_Click);
            // 
            // VxScanToolBar
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            oManager.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.mpPhotogrammetryPanel);
            this.Controls.Add(this.mpTrackingSequencePanel);
            this.Controls.Add(this.mpTrackingModelsPanel);
            this.Controls.Add(this.mpStaticPanel);
            this.Controls.Add(this.mpCTrackPanel);
            this.Controls.Add(this.mpFeaturesPanel);
            this.Controls.Add(this.mpEntitiesPanel);
            this.Controls.Add(this.mpSurfacePanel);
            this.Controls.Add(this.mpPointsPanel);
            this.Controls.Add(this.mpFacetsPanel);
            this.Controls.Add(this.mpTexturePanel);
            this.Font = null;
            this.Name = "VxScanToolBar";
            this.mpStaticPanel.ResumeLayout(false);
            this.mpFeaturesPanel.ResumeLayout(false);
            this.mpCTrackPanel.ResumeLayout(false);
            this.mpEntitiesPanel.ResumeLayout(false);
            this.mpSurfacePanel.ResumeLayout(false);
            this.mpFacetsPanel.ResumeLayout(false);
            this.mpScanModeContextMenuStrip.ResumeLayout(false);
            this.mpFeaturesSelectionContextMenuStrip.ResumeLayout(false);
            this.mpFacetsEditModeContextMenuStrip.ResumeLayout(false);
            this.mpFacetsSelectionContextMenuStrip.ResumeLayout(false);
            this.mpSurfaceFitVolumeTypeContextMenuStrip.ResumeLayout(false);
            this.mpSurfaceSelectionContextMenuStrip.ResumeLayout(false);
            this.mpTexturePanel.ResumeLayout(false);
            this.mpAddEntityContextMenuStrip.ResumeLayout(false);
            this.mpReferencingModeContextMenuStrip.ResumeLayout(false);
            this.mpTrackingModelsPanel.ResumeLayout(false);
            this.mpTrackingSequencePanel.ResumeLayout(false);
            this.mpPhotogrammetryPanel.ResumeLayout(false);
            this.mpPhotogrammetryDisplayModeContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
