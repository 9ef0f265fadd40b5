namespace IxviMex
{
    partial class VxScanTreeView
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VxScanTreeView));
            this.mpNodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.mpTreeViewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mpRestoreAllFacetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpRestoreFacetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpActivateFeaturesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpDeactivateFeaturesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpDeleteFeaturesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpMakeOriginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpDeleteEntitiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpExportEntityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpPermanantlyDeleteFacetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpPermanantlyDeleteAllRecycledFacetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpShowAllEntitiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpHideAllEntitiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpEntityOrderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpEntityOrderEntityTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpEntityOrderCreationOrderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpImportScansToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpAddSingleCodedFeatureModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpSequenceAddModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpSequenceAddRelationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpSequenceAddRelationGlobalReferentialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpRemoveModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpSequenceRemoveAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpExportToCsvToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpExportSelectedModelToCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpSequenceRemoveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpOpenSelectedBoundariesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpCloseSelectedBoundariesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpResetSelectedBoundariesToDefaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpOpenAllBoundariesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpCloseAllBoundariesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpResetAllBoundariesToDefaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mpApplyFacetsParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpCancelFacetsParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpSessionTreeView = new UtilitiesGui.TreeViewMS();
            this.mpVxToolBarControl = new UtilitiesGui.VxToolBarControl();
            this.mpToolBarPanel = new System.Windows.Forms.Panel();
            this.mpTreeViewContextMenuStrip.SuspendLayout();
            this.mpToolBarPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mpNodeImageList
            // 
            this.mpNodeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mpNodeImageList.ImageStream")));
            this.mpNodeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.mpNodeImageList.Images.SetKeyName(0, "");
            this.mpNodeImageList.Images.SetKeyName(1, "");
            this.mpNodeImageList.Images.SetKeyName(2, "");
            this.mpNodeImageList.Images.SetKeyName(3, "");
            this.mpNodeImageList.Images.SetKeyName(4, "");
            this.mpNodeImageList.Images.SetKeyName(5, "");
            this.mpNodeImageList.Images.SetKeyName(6, "");
            this.mpNodeImageList.Images.SetKeyName(7, "");
            this.mpNodeImageList.Images.SetKeyName(8, "");
            this.mpNodeImageList.Images.SetKeyName(9, "");
            this.mpNodeImageList.Images.SetKeyName(10, "");
            // 
            // mpTreeViewContextMenuStrip
            // 
            this.mpTreeViewContextMenuStrip.AccessibleDescription = null;
            this.mpTreeViewContextMenuStrip.AccessibleName = null;
            resources.ApplyResources(this.mpTreeViewContextMenuStrip, "mpTreeViewContextMenuStrip");
            this.mpTreeViewContextMenuStrip.BackgroundImage = null;
            this.mpTreeViewContextMenuStrip.Font = null;
            this.mpTreeViewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpRestoreAllFacetsToolStripMenuItem,
            this.mpRestoreFacetsToolStripMenuItem,
            this.mpActivateFeaturesToolStripMenuItem,
            this.mpDeactivateFeaturesToolStripMenuItem,
            this.mpDeleteFeaturesToolStripMenuItem,
            this.mpMakeOriginToolStripMenuItem,
            this.mpDeleteEntitiesToolStripMenuItem,
            this.mpExportEntityToolStripMenuItem,
            this.mpPermanantlyDeleteFacetsToolStripMenuItem,
            this.mpPermanantlyDeleteAllRecycledFacetsToolStripMenuItem,
            this.mpShowAllEntitiesToolStripMenuItem,
            this.mpHideAllEntitiesToolStripMenuItem,
            this.mpEntityOrderToolStripMenuItem,
            this.mpImportScansToolStripMenuItem,
            this.mpAddSingleCodedFeatureModelToolStripMenuItem,
            this.mpSequenceAddModelToolStripMenuItem,
            this.mpSequenceAddRelationToolStripMenuItem,
            this.mpSequenceAddRelationGlobalReferentialToolStripMenuItem,
            this.mpRemoveModelToolStripMenuItem,
            this.mpSequenceRemoveAllToolStripMenuItem,
            this.mpExportToCsvToolStripMenuItem,
            this.mpExportSelectedModelToCSVToolStripMenuItem,
            this.mpSequenceRemoveToolStripMenuItem,
            this.mpOpenSelectedBoundariesToolStripMenuItem,
            this.mpCloseSelectedBoundariesToolStripMenuItem,
            this.mpResetSelectedBoundariesToDefaultToolStripMenuItem,
            this.mpOpenAllBoundariesToolStripMenuItem,
            this.mpCloseAllBoundariesToolStripMenuItem,
            this.mpResetAllBoundariesToDefaultToolStripMenuItem,
            this.mpToolStripSeparator1,
            this.mpApplyFacetsParametersToolStripMenuItem,
            this.mpCancelFacetsParametersToolStripMenuItem});
            this.mpTreeViewContextMenuStrip.Name = "mpTreeViewContextMenuStrip";
            // 
            // mpRestoreAllFacetsToolStripMenuItem
            // 
            this.mpRestoreAllFacetsToolStripMenuItem.AccessibleDescription = null;
            this.mpRestoreAllFacetsToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpRestoreAllFacetsToolStripMenuItem, "mpRestoreAllFacetsToolStripMenuItem");
            this.mpRestoreAllFacetsToolStripMenuItem.BackgroundImage = null;
            this.mpRestoreAllFacetsToolStripMenuItem.Name = "mpRestoreAllFacetsToolStripMenuItem";
            this.mpRestoreAllFacetsToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpRestoreAllFacetsToolStripMenuItem.Click += new System.EventHandler(this.mpRestoreAllFacetsToolStripMenuItem_Click);
            // 
            // mpRestoreFacetsToolStripMenuItem
            // 
            this.mpRestoreFacetsToolStripMenuItem.AccessibleDescription = null;
            this.mpRestoreFacetsToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpRestoreFacetsToolStripMenuItem, "mpRestoreFacetsToolStripMenuItem");
            this.mpRestoreFacetsToolStripMenuItem.BackgroundImage = null;
            this.mpRestoreFacetsToolStripMenuItem.Name = "mpRestoreFacetsToolStripMenuItem";
            this.mpRestoreFacetsToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpRestoreFacetsToolStripMenuItem.Click += new System.EventHandler(this.mpRestoreFacetsToolStripMenuItem_Click);
            // 
            // mpActivateFeaturesToolStripMenuItem
            // 
            this.mpActivateFeaturesToolStripMenuItem.AccessibleDescription = null;
            this.mpActivateFeaturesToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpActivateFeaturesToolStripMenuItem, "mpActivateFeaturesToolStripMenuItem");
            this.mpActivateFeaturesToolStripMenuItem.BackgroundImage = null;
            this.mpActivateFeaturesToolStripMenuItem.Name = "mpActivateFeaturesToolStripMenuItem";
            this.mpActivateFeaturesToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpActivateFeaturesToolStripMenuItem.Click += new System.EventHandler(this.mpActivateFeaturesToolStripMenuItem_Click);
            // 
            // mpDeactivateFeaturesToolStripMenuItem
            // 
            this.mpDeactivateFeaturesToolStripMenuItem.AccessibleDescription = null;
            this.mpDeactivateFeaturesToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpDeactivateFeaturesToolStripMenuItem, "mpDeactivateFeaturesToolStripMenuItem");
            this.mpDeactivateFeaturesToolStripMenuItem.BackgroundImage = null;
            this.mpDeactivateFeaturesToolStripMenuItem.Name = "mpDeactivateFeaturesToolStripMenuItem";
            this.mpDeactivateFeaturesToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpDeactivateFeaturesToolStripMenuItem.Click += new System.EventHandler(this.mpDeactivateFeaturesToolStripMenuItem_Click);
            // 
            // mpDeleteFeaturesToolStripMenuItem
            // 
            this.mpDeleteFeaturesToolStripMenuItem.AccessibleDescription = null;
            this.mpDeleteFeaturesToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpDeleteFeaturesToolStripMenuItem, "mpDeleteFeaturesToolStripMenuItem");
            this.mpDeleteFeaturesToolStripMenuItem.BackgroundImage = null;
            this.mpDeleteFeaturesToolStripMenuItem.Name = "mpDeleteFeaturesToolStripMenuItem";
            this.mpDeleteFeaturesToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpDeleteFeaturesToolStripMenuItem.Click += new System.EventHandler(this.mpDeleteFeaturesToolStripMenuItem_Click);
            // 
            // mpMakeOriginToolStripMenuItem
            // 
            this.mpMakeOriginToolStripMenuItem.AccessibleDescription = null;
            this.mpMakeOriginToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpMakeOriginToolStripMenuItem, "mpMakeOriginToolStripMenuItem");
            this.mpMakeOriginToolStripMenuItem.BackgroundImage = null;
            this.mpMakeOriginToolStripMenuItem.Name = "mpMakeOriginToolStripMenuItem";
            this.mpMakeOriginToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpMakeOriginToolStripMenuItem.Click += new System.EventHandler(this.mpMakeOriginToolStripMenuItem_Click);
            // 
            // mpDeleteEntitiesToolStripMenuItem
            // 
            this.mpDeleteEntitiesToolStripMenuItem.AccessibleDescription = null;
            this.mpDeleteEntitiesToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpDeleteEntitiesToolStripMenuItem, "mpDeleteEntitiesToolStripMenuItem");
            this.mpDeleteEntitiesToolStripMenuItem.BackgroundImage = null;
            this.mpDeleteEntitiesToolStripMenuItem.Name = "mpDeleteEntitiesToolStripMenuItem";
            this.mpDeleteEntitiesToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpDeleteEntitiesToolStripMenuItem.Click += new System.EventHandler(this.mpDeleteEntitiesToolStripMenuItem_Click);
            // 
            // mpExportEntityToolStripMenuItem
            // 
            this.mpExportEntityToolStripMenuItem.AccessibleDescription = null;
            this.mpExportEntityToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpExportEntityToolStripMenuItem, "mpExportEntityToolStripMenuItem");
            this.mpExportEntityToolStripMenuItem.BackgroundImage = null;
            this.mpExportEntityToolStripMenuItem.Name = "mpExportEntityToolStripMenuItem";
            this.mpExportEntityToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpExportEntityToolStripMenuItem.Click += new System.EventHandler(this.mpExportEntityToolStripMenuItem_Click);
            // 
            // mpPermanantlyDeleteFacetsToolStripMenuItem
            // 
            this.mpPermanantlyDeleteFacetsToolStripMenuItem.AccessibleDescription = null;
            this.mpPermanantlyDeleteFacetsToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpPermanantlyDeleteFacetsToolStripMenuItem, "mpPermanantlyDeleteFacetsToolStripMenuItem");
            this.mpPermanantlyDeleteFacetsToolStripMenuItem.BackgroundImage = null;
            this.mpPermanantlyDeleteFacetsToolStripMenuItem.Name = "mpPermanantlyDeleteFacetsToolStripMenuItem";
            this.mpPermanantlyDeleteFacetsToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpPermanantlyDeleteFacetsToolStripMenuItem.Click += new System.EventHandler(this.mpPermanantlyDeleteFacetsToolStripMenuItem_Click);
            // 
            // mpPermanantlyDeleteAllRecycledFacetsToolStripMenuItem
            // 
            this.mpPermanantlyDeleteAllRecycledFacetsToolStripMenuItem.AccessibleDescription = null;
            this.mpPermanantlyDeleteAllRecycledFacetsToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpPermanantlyDeleteAllRecycledFacetsToolStripMenuItem, "mpPermanantlyDeleteAllRecycledFacetsToolStripMenuItem");
            this.mpPermanantlyDeleteAllRecycledFacetsToolStripMenuItem.BackgroundImage = null;
            this.mpPermanantlyDeleteAllRecycledFacetsToolStripMenuItem.Name = "mpPermanantlyDeleteAllRecycledFacetsToolStripMenuItem";
            this.mpPermanantlyDeleteAllRecycledFacetsToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpPermanantlyDeleteAllRecycledFacetsToolStripMenuItem.Click += new System.EventHandler(this.mpPermanantlyDeleteAllRecycledFacetsToolStripMenuItem_Click);
            // 
            // mpShowAllEntitiesToolStripMenuItem
            // 
            this.mpShowAllEntitiesToolStripMenuItem.AccessibleDescription = null;
            this.mpShowAllEntitiesToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpShowAllEntitiesToolStripMenuItem, "mpShowAllEntitiesToolStripMenuItem");
            this.mpShowAllEntitiesToolStripMenuItem.BackgroundImage = null;
            this.mpShowAllEntitiesToolStripMenuItem.Name = "mpShowAllEntitiesToolStripMenuItem";
            this.mpShowAllEntitiesToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpShowAllEntitiesToolStripMenuItem.Click += new System.EventHandler(this.mpShowAllEntitiesToolStripMenuItem_Click);
            // 
            // mpHideAllEntitiesToolStripMenuItem
            // 
            this.mpHideAllEntitiesToolStripMenuItem.AccessibleDescription = null;
            this.mpHideAllEntitiesToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpHideAllEntitiesToolStripMenuItem, "mpHideAllEntitiesToolStripMenuItem");
            this.mpHideAllEntitiesToolStripMenuItem.BackgroundImage = null;
            this.mpHideAllEntitiesToolStripMenuItem.Name = "mpHideAllEntitiesToolStripMenuItem";
            this.mpHideAllEntitiesToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpHideAllEntitiesToolStripMenuItem.Click += new System.EventHandler(this.mpHideAllEntitiesToolStripMenuItem_Click);
            // 
            // mpEntityOrderToolStripMenuItem
            // 
            this.mpEntityOrderToolStripMenuItem.AccessibleDescription = null;
            this.mpEntityOrderToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpEntityOrderToolStripMenuItem, "mpEntityOrderToolStripMenuItem");
            this.mpEntityOrderToolStripMenuItem.BackgroundImage = null;
            this.mpEntityOrderToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpEntityOrderEntityTypeToolStripMenuItem,
            this.mpEntityOrderCreationOrderToolStripMenuItem});
            this.mpEntityOrderToolStripMenuItem.Name = "mpEntityOrderToolStripMenuItem";
            this.mpEntityOrderToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // mpEntityOrderEntityTypeToolStripMenuItem
            // 
            this.mpEntityOrderEntityTypeToolStripMenuItem.AccessibleDescription = null;
            this.mpEntityOrderEntityTypeToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpEntityOrderEntityTypeToolStripMenuItem, "mpEntityOrderEntityTypeToolStripMenuItem");
            this.mpEntityOrderEntityTypeToolStripMenuItem.BackgroundImage = null;
            this.mpEntityOrderEntityTypeToolStripMenuItem.Checked = true;
            this.mpEntityOrderEntityTypeToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mpEntityOrderEntityTypeToolStripMenuItem.Name = "mpEntityOrderEntityTypeToolStripMenuItem";
            this.mpEntityOrderEntityTypeToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpEntityOrderEntityTypeToolStripMenuItem.Click += new System.EventHandler(this.mpEntityOrderEntityTypeToolStripMenuItem_Click);
            // 
            // mpEntityOrderCreationOrderToolStripMenuItem
            // 
            this.mpEntityOrderCreationOrderToolStripMenuItem.AccessibleDescription = null;
            this.mpEntityOrderCreationOrderToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpEntityOrderCreationOrderToolStripMenuItem, "mpEntityOrderCreationOrderToolStripMenuItem");
            this.mpEntityOrderCreationOrderToolStripMenuItem.BackgroundImage = null;
            this.mpEntityOrderCreationOrderToolStripMenuItem.Name = "mpEntityOrderCreationOrderToolStripMenuItem";
            this.mpEntityOrderCreationOrderToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpEntityOrderCreationOrderToolStripMenuItem.Click += new System.EventHandler(this.mpEntityOrderCreationOrderToolStripMenuItem_Click);
            // 
            // mpImportScansToolStripMenuItem
            // 
            this.mpImportScansToolStripMenuItem.AccessibleDescription = null;
            this.mpImportScansToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpImportScansToolStripMenuItem, "mpImportScansToolStripMenuItem");
            this.mpImportScansToolStripMenuItem.BackgroundImage = null;
            this.mpImportScansToolStripMenuItem.Name = "mpImportScansToolStripMenuItem";
            this.mpImportScansToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpImportScansToolStripMenuItem.Click += new System.EventHandler(this.mpImportScansToolStripMenuItem_Click);
            // 
            // mpAddSingleCodedFeatureModelToolStripMenuItem
            // 
            this.mpAddSingleCodedFeatureModelToolStripMenuItem.AccessibleDescription = null;
            this.mpAddSingleCodedFeatureModelToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpAddSingleCodedFeatureModelToolStripMenuItem, "mpAddSingleCodedFeatureModelToolStripMenuItem");
            this.mpAddSingleCodedFeatureModelToolStripMenuItem.BackgroundImage = null;
            this.mpAddSingleCodedFeatureModelToolStripMenuItem.Name = "mpAddSingleCodedFeatureModelToolStripMenuItem";
            this.mpAddSingleCodedFeatureModelToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpAddSingleCodedFeatureModelToolStripMenuItem.Click += new System.EventHandler(this.mpAddSingleCodedFeatureModelToolStripMenuItem_Click);
            // 
            // mpSequenceAddModelToolStripMenuItem
            // 
            this.mpSequenceAddModelToolStripMenuItem.AccessibleDescription = null;
            this.mpSequenceAddModelToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpSequenceAddModelToolStripMenuItem, "mpSequenceAddModelToolStripMenuItem");
            this.mpSequenceAddModelToolStripMenuItem.BackgroundImage = null;
            this.mpSequenceAddModelToolStripMenuItem.Name = "mpSequenceAddModelToolStripMenuItem";
            this.mpSequenceAddModelToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpSequenceAddModelToolStripMenuItem.Click += new System.EventHandler(this.mpSequenceAddModelToolStripMenuItem_Click);
            // 
            // mpSequenceAddRelationToolStripMenuItem
            // 
            this.mpSequenceAddRelationToolStripMenuItem.AccessibleDescription = null;
            this.mpSequenceAddRelationToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpSequenceAddRelationToolStripMenuItem, "mpSequenceAddRelationToolStripMenuItem");
            this.mpSequenceAddRelationToolStripMenuItem.BackgroundImage = null;
            this.mpSequenceAddRelationToolStripMenuItem.Name = "mpSequenceAddRelationToolStripMenuItem";
            this.mpSequenceAddRelationToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpSequenceAddRelationToolStripMenuItem.Click += new System.EventHandler(this.mpSequenceAddRelationToolStripMenuItem_Click);
            // 
            // mpSequenceAddRelationGlobalReferentialToolStripMenuItem
            // 
            this.mpSequenceAddRelationGlobalReferentialToolStripMenuItem.AccessibleDescription = null;
            this.mpSequenceAddRelationGlobalReferentialToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpSequenceAddRelationGlobalReferentialToolStripMenuItem, "mpSequenceAddRelationGlobalReferentialToolStripMenuItem");
            this.mpSequenceAddRelationGlobalReferentialToolStripMenuItem.BackgroundImage = null;
            this.mpSequenceAddRelationGlobalReferentialToolStripMenuItem.Name = "mpSequenceAddRelationGlobalReferentialToolStripMenuItem";
            this.mpSequenceAddRelationGlobalReferentialToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // mpRemoveModelToolStripMenuItem
            // 
            this.mpRemoveModelToolStripMenuItem.AccessibleDescription = null;
            this.mpRemoveModelToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpRemoveModelToolStripMenuItem, "mpRemoveModelToolStripMenuItem");
            this.mpRemoveModelToolStripMenuItem.BackgroundImage = null;
            this.mpRemoveModelToolStripMenuItem.Name = "mpRemoveModelToolStripMenuItem";
            this.mpRemoveModelToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpRemoveModelToolStripMenuItem.Click += new System.EventHandler(this.mpRemoveModelToolStripMenuItem_Click);
            // 
            // mpSequenceRemoveAllToolStripMenuItem
            // 
            this.mpSequenceRemoveAllToolStripMenuItem.AccessibleDescription = null;
            this.mpSequenceRemoveAllToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpSequenceRemoveAllToolStripMenuItem, "mpSequenceRemoveAllToolStripMenuItem");
            this.mpSequenceRemoveAllToolStripMenuItem.BackgroundImage = null;
            this.mpSequenceRemoveAllToolStripMenuItem.Name = "mpSequenceRemoveAllToolStripMenuItem";
            this.mpSequenceRemoveAllToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpSequenceRemoveAllToolStripMenuItem.Click += new System.EventHandler(this.mpSequenceRemoveAllToolStripMenuItem_Click);
            // 
            // mpExportToCsvToolStripMenuItem
            // 
            this.mpExportToCsvToolStripMenuItem.AccessibleDescription = null;
            this.mpExportToCsvToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpExportToCsvToolStripMenuItem, "mpExportToCsvToolStripMenuItem");
            this.mpExportToCsvToolStripMenuItem.BackgroundImage = null;
            this.mpExportToCsvToolStripMenuItem.Name = "mpExportToCsvToolStripMenuItem";
            this.mpExportToCsvToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpExportToCsvToolStripMenuItem.Click += new System.EventHandler(this.mpExportToCsvToolStripMenuItem_Click);
            // 
            // mpExportSelectedModelToCSVToolStripMenuItem
            // 
            this.mpExportSelectedModelToCSVToolStripMenuItem.AccessibleDescription = null;
            this.mpExportSelectedModelToCSVToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpExportSelectedModelToCSVToolStripMenuItem, "mpExportSelectedModelToCSVToolStripMenuItem");
            this.mpExportSelectedModelToCSVToolStripMenuItem.BackgroundImage = null;
            this.mpExportSelectedModelToCSVToolStripMenuItem.Name = "mpExportSelectedModelToCSVToolStripMenuItem";
            this.mpExportSelectedModelToCSVToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpExportSelectedModelToCSVToolStripMenuItem.Click += new System.EventHandler(this.mpExportSelectedModelToCSVToolStripMenuItem_Click);
            // 
            // mpSequenceRemoveToolStripMenuItem
            // 
            this.mpSequenceRemoveToolStripMenuItem.AccessibleDescription = null;
            this.mpSequenceRemoveToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpSequenceRemoveToolStripMenuItem, "mpSequenceRemoveToolStripMenuItem");
            this.mpSequenceRemoveToolStripMenuItem.BackgroundImage = null;
            this.mpSequenceRemoveToolStripMenuItem.Name = "mpSequenceRemoveToolStripMenuItem";
            this.mpSequenceRemoveToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpSequenceRemoveToolStripMenuItem.Click += new System.EventHandler(this.mpSequenceRemoveToolStripMenuItem_Click);
            // 
            // mpOpenSelectedBoundariesToolStripMenuItem
            // 
            this.mpOpenSelectedBoundariesToolStripMenuItem.AccessibleDescription = null;
            this.mpOpenSelectedBoundariesToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpOpenSelectedBoundariesToolStripMenuItem, "mpOpenSelectedBoundariesToolStripMenuItem");
            this.mpOpenSelectedBoundariesToolStripMenuItem.BackgroundImage = null;
            this.mpOpenSelectedBoundariesToolStripMenuItem.Name = "mpOpenSelectedBoundariesToolStripMenuItem";
            this.mpOpenSelectedBoundariesToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpOpenSelectedBoundariesToolStripMenuItem.Click += new System.EventHandler(this.mpOpenSelectedBoundariesToolStripMenuItem_Click);
            // 
            // mpCloseSelectedBoundariesToolStripMenuItem
            // 
            this.mpCloseSelectedBoundariesToolStripMenuItem.AccessibleDescription = null;
            this.mpCloseSelectedBoundariesToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpCloseSelectedBoundariesToolStripMenuItem, "mpCloseSelectedBoundariesToolStripMenuItem");
            this.mpCloseSelectedBoundariesToolStripMenuItem.BackgroundImage = null;
            this.mpCloseSelectedBoundariesToolStripMenuItem.Name = "mpCloseSelectedBoundariesToolStripMenuItem";
            this.mpCloseSelectedBoundariesToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpCloseSelectedBoundariesToolStripMenuItem.Click += new System.EventHandler(this.mpCloseSelectedBoundariesToolStripMenuItem_Click);
            // 
            // mpResetSelectedBoundariesToDefaultToolStripMenuItem
            // 
            this.mpResetSelectedBoundariesToDefaultToolStripMenuItem.AccessibleDescription = null;
            this.mpResetSelectedBoundariesToDefaultToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpResetSelectedBoundariesToDefaultToolStripMenuItem, "mpResetSelectedBoundariesToDefaultToolStripMenuItem");
            this.mpResetSelectedBoundariesToDefaultToolStripMenuItem.BackgroundImage = null;
            this.mpResetSelectedBoundariesToDefaultToolStripMenuItem.Name = "mpResetSelectedBoundariesToDefaultToolStripMenuItem";
            this.mpResetSelectedBoundariesToDefaultToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpResetSelectedBoundariesToDefaultToolStripMenuItem.Click += new System.EventHandler(this.mpResetSelectedBoundariesToDefaultToolStripMenuItem_Click);
            // 
            // mpOpenAllBoundariesToolStripMenuItem
            // 
            this.mpOpenAllBoundariesToolStripMenuItem.AccessibleDescription = null;
            this.mpOpenAllBoundariesToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpOpenAllBoundariesToolStripMenuItem, "mpOpenAllBoundariesToolStripMenuItem");
            this.mpOpenAllBoundariesToolStripMenuItem.BackgroundImage = null;
            this.mpOpenAllBoundariesToolStripMenuItem.Name = "mpOpenAllBoundariesToolStripMenuItem";
            this.mpOpenAllBoundariesToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpOpenAllBoundariesToolStripMenuItem.Click += new System.EventHandler(this.mpOpenAllBoundariesToolStripMenuItem_Click);
            // 
            // mpCloseAllBoundariesToolStripMenuItem
            // 
            this.mpCloseAllBoundariesToolStripMenuItem.AccessibleDescription = null;
            this.mpCloseAllBoundariesToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpCloseAllBoundariesToolStripMenuItem, "mpCloseAllBoundariesToolStripMenuItem");
            this.mpCloseAllBoundariesToolStripMenuItem.BackgroundImage = null;
            this.mpCloseAllBoundariesToolStripMenuItem.Name = "mpCloseAllBoundariesToolStripMenuItem";
            this.mpCloseAllBoundariesToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpCloseAllBoundariesToolStripMenuItem.Click += new System.EventHandler(this.mpCloseAllBoundariesToolStripMenuItem_Click);
            // 
            // mpResetAllBoundariesToDefaultToolStripMenuItem
            // 
            this.mpResetAllBoundariesToDefaultToolStripMenuItem.AccessibleDescription = null;
            this.mpResetAllBoundariesToDefaultToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpResetAllBoundariesToDefaultToolStripMenuItem, "mpResetAllBoundariesToDefaultToolStripMenuItem");
            this.mpResetAllBoundariesToDefaultToolStripMenuItem.BackgroundImage = null;
            this.mpResetAllBoundariesToDefaultToolStripMenuItem.Name = "mpResetAllBoundariesToDefaultToolStripMenuItem";
            this.mpResetAllBoundariesToDefaultToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpResetAllBoundariesToDefaultToolStripMenuItem.Click += new System.EventHandler(this.mpResetAllBoundariesToDefaultToolStripMenuItem_Click);
            // 
            // mpToolStripSeparator1
            // 
            this.mpToolStripSeparator1.AccessibleDescription = null;
            this.mpToolStripSeparator1.AccessibleName = null;
            resources.ApplyResources(this.mpToolStripSeparator1, "mpToolStripSeparator1");
            this.mpToolStripSeparator1.Name = "mpToolStripSeparator1";
            // 
            // mpApplyFacetsParametersToolStripMenuItem
            // 
            this.mpApplyFacetsParametersToolStripMenuItem.AccessibleDescription = null;
            this.mpApplyFacetsParametersToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpApplyFacetsParametersToolStripMenuItem, "mpApplyFacetsParametersToolStripMenuItem");
            this.mpApplyFacetsParametersToolStripMenuItem.BackgroundImage = null;
            this.mpApplyFacetsParametersToolStripMenuItem.Name = "mpApplyFacetsParametersToolStripMenuItem";
            this.mpApplyFacetsParametersToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpApplyFacetsParametersToolStripMenuItem.Click += new System.EventHandler(this.mpApplyFacetsParametersToolStripMenuItem_Click);
            // 
            // mpCancelFacetsParametersToolStripMenuItem
            // 
            this.mpCancelFacetsParametersToolStripMenuItem.AccessibleDescription = null;
            this.mpCancelFacetsParametersToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpCancelFacetsParametersToolStripMenuItem, "mpCancelFacetsParametersToolStripMenuItem");
            this.mpCancelFacetsParametersToolStripMenuItem.BackgroundImage = null;
            this.mpCancelFacetsParametersToolStripMenuItem.Name = "mpCancelFacetsParametersToolStripMenuItem";
            this.mpCancelFacetsParametersToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpCancelFacetsParametersToolStripMenuItem.Click += new System.EventHandler(this.mpCancelFacetsParametersToolStripMenuItem_Click);
            // 
            // mpSessionTreeView
            // 
            this.mpSessionTreeView.AccessibleDescription = null;
            this.mpSessionTreeView.AccessibleName = null;
            resources.ApplyResources(this.mpSessionTreeView, "mpSessionTreeView");
            this.mpSessionTreeView.BackgroundImage = null;
            this.mpSessionTreeView.Font = null;
            this.mpSessionTreeView.ImageList = this.mpNodeImageList;
            this.mpSessionTreeView.ItemHeight = 25;
            this.mpSessionTreeView.LabelEdit = true;
            this.mpSessionTreeView.Name = "mpSessionTreeView";
            this.mpSessionTreeView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mpSessionTreeView_MouseClick);
            this.mpSessionTreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.mpSessionTreeView_AfterLabelEdit);
            this.mpSessionTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.mpSessionTreeView_BeforeExpand);
            this.mpSessionTreeView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.mpSessionTreeView_BeforeCollapse);
            this.mpSessionTreeView.VisibleChanged += new System.EventHandler(this.mpSessionTreeView_VisibleChanged);
            this.mpSessionTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.mpSessionTreeView_AfterSelect);
            this.mpSessionTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.mpSessionTreeView_NodeMouseClick);
            this.mpSessionTreeView.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.mpSessionTreeView_BeforeLabelEdit);
            this.mpSessionTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.mpSessionTreeView_BeforeSelect);
            // 
            // mpVxToolBarControl
            // 
            this.mpVxToolBarControl.AccessibleDescription = null;
            this.mpVxToolBarControl.AccessibleName = null;
            resources.ApplyResources(this.mpVxToolBarControl, "mpVxToolBarControl");
            this.mpVxToolBarControl.BackgroundImage = null;
            this.mpVxToolBarControl.Font = null;
            this.mpVxToolBarControl.Name = "mpVxToolBarControl";
            this.mpVxToolBarControl.VxToolBarControlShowText = true;
            // 
            // mpToolBarPanel
            // 
            this.mpToolBarPanel.AccessibleDescription = null;
            this.mpToolBarPanel.AccessibleName = null;
            resources.ApplyResources(this.mpToolBarPanel, "mpToolBarPanel");
            this.mpToolBarPanel.BackgroundImage = null;
            this.mpToolBarPanel.Controls.Add(this.mpVxToolBarControl);
            this.mpToolBarPanel.Font = null;
            this.mpToolBarPanel.Name = "mpToolBarPanel";
            // 
            // VxScanTreeView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.mpSessionTreeView);
            this.Controls.Add(this.mpToolBarPanel);
            this.Font = null;
            this.Name = "VxScanTreeView";
            this.SizeChanged += new System.EventHandler(this.VxScanTreeView_SizeChanged);
            this.mpTreeViewContextMenuStrip.ResumeLayout(false);
            this.mpToolBarPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.Panel mpToolBarPanel;
        internal UtilitiesGui.VxToolBarControl mpVxToolBarControl;
        internal UtilitiesGui.TreeViewMS mpSessionTreeView;
        internal System.Windows.Forms.ImageList mpNodeImageList;
        internal System.Windows.Forms.ContextMenuStrip mpTreeViewContextMenuStrip;
        internal System.Windows.Forms.ToolStripMenuItem mpRestoreAllFacetsToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpRestoreFacetsToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpActivateFeaturesToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpDeactivateFeaturesToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpDeleteFeaturesToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpMakeOriginToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpDeleteEntitiesToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpExportEntityToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpPermanantlyDeleteFacetsToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpPermanantlyDeleteAllRecycledFacetsToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpShowAllEntitiesToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpHideAllEntitiesToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpEntityOrderToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpEntityOrderEntityTypeToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpEntityOrderCreationOrderToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpImportScansToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpAddSingleCodedFeatureModelToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpSequenceAddModelToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpSequenceAddRelationToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpSequenceAddRelationGlobalReferentialToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpSequenceRemoveToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpSequenceRemoveAllToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpExportToCsvToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpExportSelectedModelToCSVToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpRemoveModelToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpOpenSelectedBoundariesToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpCloseSelectedBoundariesToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpResetSelectedBoundariesToDefaultToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpOpenAllBoundariesToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpCloseAllBoundariesToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpResetAllBoundariesToDefaultToolStripMenuItem;
        internal System.Windows.Forms.ToolStripSeparator mpToolStripSeparator1;
        internal System.Windows.Forms.ToolStripMenuItem mpApplyFacetsParametersToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpCancelFacetsParametersToolStripMenuItem;
    }
}
