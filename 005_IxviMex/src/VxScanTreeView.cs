/*
 * Builds and runs the scan session tree: one top-level node per scan of the configuration form,
 * each holding optional folders for positioning features, entities, tracking models and sequences,
 * points, surface, facets, texture and the recycle bin, plus a two-button toolbar and a shared
 * context menu. UpdateTreeViewProjectNodes reconciles the top-level nodes with the scan list, and
 * UpdateTreeViewNodes walks the tree to rebuild children and paint selection from the selection
 * objects of the attached VxScanForm. The tree's Before and After event handlers decide what may
 * be selected, expanded, collapsed or renamed from the GUI state, probing, tracking and diagnostic
 * mode. The shared mInUpdate flag marks programmatic changes so the handlers that test it ignore
 * the events those changes raise. Most members dereference both the scan form and the
 * configuration form, so AttachVxScanForm and a configuration form must be in place before the
 * tree is used.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using IxviMex;
using UtilitiesGui;
using ConfigurationGui;


namespace IxviMex
{
    //*******************************************************************************

    public partial class VxScanTreeView : System.Windows.Forms.UserControl
    {
        //*******************************************************************************

        public enum ButtonID
        {
            /// <summary>
            /// Identifies which toolbar button raised TreeViewButtonClick: AddProject comes from
            /// mpAddProjectButton and RemoveProject from mpRemoveProjectButton.
            /// </summary>
            AddProject,
            RemoveProject
        }

        /// <summary>
        /// The node images of the designer's image stream, in its order; the images added in
        /// InitializeImageList follow them.
        /// </summary>
        public enum ImageIndex
        {
            /// <summary>
            /// Each value is a position in mpNodeImageList and is passed as both the normal and the
            /// selected image when folder nodes are built in UpdateTreeViewProjectNodes. With the
            /// 11 images keyed in the designer, the 16 bitmaps that InitializeImageList appends
            /// take positions 11 to 26, so the sphere entity image is at 11 and the coded feature
            /// image at 26; no member of this enum names those positions.
            /// </summary>
            ProjectIndex,
            FeaturesClosedIndex,
            AliveFeaturesIndex,
            DeadFeaturesIndex,
            EntitiesIndex,
            PointsIndex,
            SurfaceIndex,
            FacetsIndex,
            EmptyRecycleBinIndex,
            FullRecycleBinIndex,
            TextureIndex
        }

        /// <summary>
        /// Raised only by the two toolbar click handlers, which do nothing else, so the work of
        /// adding or removing a project belongs to whichever subscriber handles the event.
        /// </summary>
        public delegate void TreeViewButtonClickDelegate(ButtonID pButtonID);
        public event TreeViewButtonClickDelegate TreeViewButtonClick;

        /// <summary>
        /// Raised from mpSessionTreeView_BeforeExpand once a folder of the selected project has
        /// been rebuilt, carrying the selected project text, the expanded node's display type and
        /// its Data value.
        /// </summary>
        public delegate void TreeViewSelectionChangeDelegate(String ppScanName,
            DisplayType pType, int pNodeData);
        public event TreeViewSelectionChangeDelegate TreeViewSelectionChange;

        /// <summary>
        /// Raised by the two restore handlers of the context menu, after the deleted facets have
        /// come back and the recycle bin folder has been rebuilt.
        /// </summary>
        public delegate void SessionChangedDelegate();
        public event SessionChangedDelegate SessionChanged;

        //*******************************************************************************

        internal bool mInUpdate;
        /// <summary>
        /// Created by AttachVxScanForm and null until then; while it is null, Update only suspends
        /// and resumes layout. Update calls its Update with mInUpdate set, so tree events raised
        /// during that pass are ignored by the handlers that test the flag.
        /// </summary>
        internal VxScanTreeViewUpdate mpTreeViewUpdate;
        internal VxScanForm mpVxScanForm;
        internal ConfigurationGuiForm mpConfigurationGuiForm;
        internal System.Resources.ResourceManager mpStringManager;
        internal System.Resources.ResourceManager mpImageManager;
        /// <summary>
        /// Text of the project node treated as the selected scan. GetCurrentProjectNode finds nodes
        /// by it, and BeforeSelect and mpSessionTreeView_BeforeExpand compare each node's project
        /// name with it to keep work inside the selected scan. Clear and UpdateTreeViewProjectNodes
        /// reset it to an empty string.
        /// </summary>
        internal String mpSelectedProjectNodeText;
        /// <summary>
        /// Both buttons are created in InitializeToolBarButton; DisableToolBarButton unhooks their
        /// click handlers during Dispose and skips a button that is still null.
        /// </summary>
        internal VxToolBarButton mpAddProjectButton;
        internal VxToolBarButton mpRemoveProjectButton;

        //*******************************************************************************

        public VxScanTreeView(ConfigurationGuiForm ppConfigurationGui)
        {
            // Variant that receives the configuration form up front. It stores the form but,
            // unlike AttachConfigurationGuiForm, does not pass it on to VxScanTreeNode.
            mInUpdate = false;
            mpVxScanForm = null;
            mpConfigurationGuiForm = ppConfigurationGui;
            mpStringManager = null;
            mpImageManager = null;
            mpSelectedProjectNodeText = "";

            // Becomes true only after every initialization step has returned. If any step throws,
            // the finally block disposes the control through the base class and the exception
            // still propagates to the caller, so no half-built control is handed back.
            bool lIsWorking = false;

            try
            {
                InitializeComponent();

                // Both resource managers must exist before InitializeImageList and
                // InitializeToolBarButton run, because those read bitmaps and strings from them by
                // name; swapping this order would leave them reading from null managers.
                mpStringManager = new System.Resources
                    .ResourceManager("IxviMex.StringTable", System.Reflection.Assembly
                    .GetExecutingAssembly());

                mpImageManager = new System.Resources
                    .ResourceManager("IxviMex.ImageTable", System.Reflection.Assembly
                    .GetExecutingAssembly());

                InitializeImageList();

                InitializeToolBarButton();

                // mpTreeViewUpdate has not been created yet at this point, so this Update only
                // suspends and resumes layout and builds no nodes.
                Update();

                lIsWorking = true;
            }
            finally
            {
                if (lIsWorking == false)
                    base.Dispose(true);
            }
        }

        //*******************************************************************************

        public VxScanTreeView()
        {
            // Leaves mpConfigurationGuiForm null, so UpdateTreeViewProjectNodes does nothing and
            // the handlers that dereference the form need AttachConfigurationGuiForm to have been
            // called first. The initialization steps and their failure handling match the other
            // constructor.
            mInUpdate = false;
            mpVxScanForm = null;
            mpConfigurationGuiForm = null;
            mpStringManager = null;
            mpImageManager = null;
            mpSelectedProjectNodeText = "";

            bool lIsWorking = false;

            try
            {
                InitializeComponent();

                mpStringManager = new System.Resources
                    .ResourceManager("IxviMex.StringTable", System.Reflection.Assembly
                    .GetExecutingAssembly());

                mpImageManager = new System.Resources
                    .ResourceManager("IxviMex.ImageTable", System.Reflection.Assembly
                    .GetExecutingAssembly());

                InitializeImageList();

                InitializeToolBarButton();

                Update();

                lIsWorking = true;
            }
            finally
            {
                if (lIsWorking == false)
                    base.Dispose(true);
            }
        }

        //*******************************************************************************

        private void DisableToolBarButton()
        {
            // Removing a freshly built delegate works because delegates over the same method and
            // target compare equal, so these lines undo exactly the subscriptions made in
            // InitializeToolBarButton.
            if (mpAddProjectButton != null)
                mpAddProjectButton.VxToolBarButton_Click -= new VxToolBarButton.VxToolBarButton_ClickDelegate(mpAddProjectButton_VxToolBarButton_Click);

            if (mpRemoveProjectButton != null) 
                mpRemoveProjectButton.VxToolBarButton_Click -= new VxToolBarButton.VxToolBarButton_ClickDelegate(mpRemoveProjectButton_VxToolBarButton_Click);
        }

        //*******************************************************************************

        protected override void Dispose(bool disposing)
        {
            // On the disposing path the toolbar handlers are unhooked and the designer container
            // is disposed, which owns the node image list and the context menu strip. The finally
            // block makes the base Dispose run even if either step throws; on the finalizer path
            // only the base runs.
            if (disposing == true)
            {
                try
                {
                    DisableToolBarButton();

                    if (components != null) 
                        components.Dispose();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
                base.Dispose(disposing);
        }

        //*******************************************************************************

        public void AttachVxScanForm(VxScanForm ppVxScanForm)
        {
            // Must come before Update, Clear and any handler that touches the scan form. It also
            // builds the VxScanTreeViewUpdate that Update delegates to, bound to this view and the
            // given form; attaching again replaces it.
            mpVxScanForm = ppVxScanForm;

            mpTreeViewUpdate = new VxScanTreeViewUpdate(ppVxScanForm, this);
        }

        //*******************************************************************************

        public void AttachConfigurationGuiForm(ConfigurationGuiForm ppConfigurationGui)
        {
            mpConfigurationGuiForm = ppConfigurationGui;
            // The call goes through the VxScanTreeNode type, so the form is shared by every tree
            // node rather than stored per node.
            VxScanTreeNode.AttachConfigurationGuiForm(ppConfigurationGui);
        }

        //*******************************************************************************

        public void RefreshFeaturesChildNodes()
        {
            // Setting mInUpdate and calling BeginUpdate first means the BeforeExpand raised by
            // Expand below is ignored by mpSessionTreeView_BeforeExpand, and the tree repaints
            // only once at EndUpdate.
            mInUpdate = true;
            mpSessionTreeView.BeginUpdate();

            // Get the current project node
            if (GetCurrentProjectNode() != null)
            {
                // Get the features node
                VxScanTreeNode lFeaturesNode = (VxScanTreeNode)TreeViewMS.GetTreeNodeFromText(
                    GetCurrentProjectNode().Nodes, mpConfigurationGuiForm
                    .GetStringManager().GetPositioningNodeName());

                // The folder is found by its localized text among the children of the current
                // project node, so nothing is rebuilt when no project is current or when the
                // positioning folder was not created for that scan.
                if (lFeaturesNode != null)
                {
                    // Collapsed before the rebuild and expanded after it, so the folder ends up
                    // open on its fresh children; the rebuild itself is done by the overload that
                    // takes the folder node.
                    lFeaturesNode.Collapse();

                    // Refresh the features sub nodes
                    RefreshFeaturesChildNodes(lFeaturesNode);

                    lFeaturesNode.Expand();
                }
            }

            // EndUpdate and the reset of mInUpdate run whether or not the folder was found,
            // balancing the two calls at the top; the same holds for the other Refresh methods.
            mpSessionTreeView.EndUpdate();
            mInUpdate = false;
        }

        //*******************************************************************************

        public void RefreshEntitiesChildNodes()
        {
            // Same pattern as RefreshFeaturesChildNodes, applied to the entities folder. The two
            // entity ordering menu items call this to rebuild the list after the order changes.
            mInUpdate = true;
            mpSessionTreeView.BeginUpdate();

            // Get the current project node
            if (GetCurrentProjectNode() != null)
            {
                // Get the entities node
                VxScanTreeNode lEntitiesNode = (VxScanTreeNode)TreeViewMS.GetTreeNodeFromText(
                    GetCurrentProjectNode().Nodes, mpConfigurationGuiForm
                    .GetStringManager().GetEntitiesNodeName());

                if (lEntitiesNode != null)
                {
                    lEntitiesNode.Collapse();

                    // Refresh the entities sub nodes
                    RefreshEntitiesChildNodes(lEntitiesNode);

                    lEntitiesNode.Expand();
                }
            }

            mpSessionTreeView.EndUpdate();
            mInUpdate = false;
        }

        //*******************************************************************************

        public void RefreshRecycleBinChildNodes()
        {
            // Same pattern for the recycle bin folder; both restore handlers call it after facets
            // leave the bin, so the folder's children match what remains.
            mInUpdate = true;
            mpSessionTreeView.BeginUpdate();

            // Get the current project node
            if (GetCurrentProjectNode() != null)
            {
                // Get the recycle bin node
                VxScanTreeNode lRecycleBinNode = (VxScanTreeNode)TreeViewMS.GetTreeNodeFromText(
                    GetCurrentProjectNode().Nodes, mpConfigurationGuiForm.GetStringManager()
                    .GetRecycleBinName());

                if (lRecycleBinNode != null)
                {
                    lRecycleBinNode.Collapse();

                    // Refresh the recycle bin sub nodes
                    RefreshRecycleBinChildNodes(lRecycleBinNode);

                    lRecycleBinNode.Expand();
                }
            }

            mpSessionTreeView.EndUpdate();
            mInUpdate = false;
        }

        //*******************************************************************************

        public void RefreshBoundariesChildNodes()
        {
            // The boundaries live under the folder named by GetFacetsNodeName, which is the folder
            // UpdateTreeViewProjectNodes creates with DisplayType.Facets.
            mInUpdate = true;
            mpSessionTreeView.BeginUpdate();

            // Get the current project node
            if (GetCurrentProjectNode() != null)
            {
                // Get the boundaries node
                VxScanTreeNode lBoundariesNode = (VxScanTreeNode)TreeViewMS.GetTreeNodeFromText(
                    GetCurrentProjectNode().Nodes, mpConfigurationGuiForm.GetStringManager()
                    .GetFacetsNodeName());

                if (lBoundariesNode != null)
                {
                    lBoundariesNode.Collapse();

                    // Refresh the boundaries sub nodes
                    RefreshBoundariesChildNodes(lBoundariesNode);

                    lBoundariesNode.Expand();
                }
            }

            mpSessionTreeView.EndUpdate();
            mInUpdate = false;
        }

        //*******************************************************************************

        public void RefreshTrackingModelsChildNodes()
        {
            // The tracking folders rebuild through the node's own RefreshChildNode rather than
            // through an overload of this class.
            mInUpdate = true;
            mpSessionTreeView.BeginUpdate();

            // Get the current project node
            if (GetCurrentProjectNode() != null)
            {
                // Get the Tracking models node
                VxScanTreeNode lTrackingModelsNode = (VxScanTreeNode)TreeViewMS.GetTreeNodeFromText(
                    GetCurrentProjectNode().Nodes, mpConfigurationGuiForm.GetStringManager()
                    .GetTrackingModelsNodeName());

                if (lTrackingModelsNode != null)
                {
                    lTrackingModelsNode.Collapse();
                    // Refresh the tracking model sub nodes
                    lTrackingModelsNode.RefreshChildNode();
                    // Expanded only when the rebuild produced children, so an empty models folder
                    // stays collapsed.
                    if (lTrackingModelsNode.Nodes.Count > 0)
                        lTrackingModelsNode.Expand();
                }
            }

            mpSessionTreeView.EndUpdate();
            mInUpdate = false;
        }

        //*******************************************************************************

        public void RefreshTrackingSequencesChildNodes()
        {
            // Also called after a tracking model is removed from the tracking manager, so that
            // sequences which held that model are rebuilt.
            mInUpdate = true;
            mpSessionTreeView.BeginUpdate();

            // Get the current project node
            if (GetCurrentProjectNode() != null)
            {
                // Get the tracking sequences node
                VxScanTreeNode lTrackingSequencesNode = (VxScanTreeNode)TreeViewMS.GetTreeNodeFromText(
                    GetCurrentProjectNode().Nodes, mpConfigurationGuiForm.GetStringManager()
                    .GetTrackingSequencesNodeName());

                if (lTrackingSequencesNode != null)
                {
                    lTrackingSequencesNode.Collapse();
                    // Refresh the tracking sequences sub nodes
                    lTrackingSequencesNode.RefreshChildNode();
                    // Unlike the models folder, the sequences folder is expanded whether or not
                    // the rebuild left it any children.
                    lTrackingSequencesNode.Expand();
                }
            }

            mpSessionTreeView.EndUpdate();
            mInUpdate = false;
        }

        //*******************************************************************************


        public void CollapseAllNodesInCurrentScan()
        {
            // Finds the scan by the configuration form's current scan name, not by
            // mpSelectedProjectNodeText, and collapses only that scan's direct folders; deeper
            // nodes keep their own expanded flag. Nothing happens when no top-level node has that
            // name.
            TreeNodeMS lCurrentScanNode = TreeViewMS.GetTreeNodeFromText(
                mpSessionTreeView.Nodes, mpConfigurationGuiForm
                .GetScanName());
            if (lCurrentScanNode != null)
            {
                // The foreach casts each child to VxScanTreeNode, so every folder under a project
                // must be that type or derive from it.
                foreach (VxScanTreeNode lNode in lCurrentScanNode.Nodes)
                {
                    if (lNode.IsExpanded)
                        lNode.Collapse();
                }
            }

        }

        //*******************************************************************************

        public void Clear()
        {
            // Requires AttachVxScanForm first, since it dereferences the scan form. mInUpdate is
            // held while the nodes are removed so the handlers that test it ignore events raised
            // by the removal, and every selection object is emptied so none keeps referring to
            // items of nodes that are gone.
            mInUpdate = true;

            // Clear the current tree view
            mpSessionTreeView.Nodes.Clear();
            mpSelectedProjectNodeText = "";
            mpSessionTreeView.ClearNodesSelection();
            mpVxScanForm.GetFeaturesSelection().ClearFeaturesSelection();
            mpVxScanForm.GetEntitiesSelection().ClearEntitiesSelection();
            mpVxScanForm.GetFacetsSelection().ClearSelectedRecycledFacets();
            mpVxScanForm.GetBoundariesSelection().ClearBoundariesSelection();

            mInUpdate = false;
        }

        //*******************************************************************************

        public new void Update()
        {
            // Hides Control.Update. The mInUpdate test makes a call that arrives while another
            // update or a Refresh method holds the flag return at once, and layout stays suspended
            // for the whole pass.
            if (mInUpdate == false)
            {
                this.SuspendLayout();
                mInUpdate = true;

                if (mpTreeViewUpdate != null)
                    mpTreeViewUpdate.Update();

                mInUpdate = false;
                this.ResumeLayout();
            }
        }

        //*******************************************************************************

        protected override void OnPaint(PaintEventArgs e)
        {
            // In the designer the child controls are removed and the surface is filled with the
            // dark control colour instead of running normal painting.
            if (this.DesignMode == true)
            {
                this.Controls.Clear();
                e.Graphics.Clear(SystemColors.ControlDark);
            }
            else
                base.OnPaint(e);
        }

        //*******************************************************************************

        internal VxScanTreeNode GetCurrentProjectNode()
        {
            // Returns the top-level node whose text equals mpSelectedProjectNodeText; the Refresh
            // methods test the result for null before using it.
            return (VxScanTreeNode)TreeViewMS.GetTreeNodeFromText(mpSessionTreeView.Nodes,
                mpSelectedProjectNodeText);
        }

        //*******************************************************************************

        internal Image GetStateImage(System.Windows.Forms.VisualStyles
            .CheckBoxState state)
        {
            // Draws one check box glyph centred on a 16 by 16 bitmap for the tree's state image
            // list. With a 13 by 13 glyph the offset is ((16 - 13) / 2, (16 - 13) / 2), which
            // integer division turns into (1, 1).
            Bitmap bmp = new Bitmap(16, 16);
            Graphics g = Graphics.FromImage(bmp);

            Point p = new Point();
            Size s = CheckBoxRenderer.GetGlyphSize(g, state);
            p = new Point((16 - s.Width) / 2, (16 - s.Height) / 2);

            CheckBoxRenderer.DrawCheckBox(g, p, state);

            return bmp;
        }

        //*******************************************************************************

        internal void InitializeImageList()
        {
            // Create and populate the image list
            mpNodeImageList.Images[(int)ImageIndex.ProjectIndex] =
                Utilities.GetBitmapFromStringTable("mpNewProject16",
                mpImageManager);
            // Assigning by index replaces the designer's images in place, so each ImageIndex
            // position takes its bitmap from mpImageManager while keeping its position.
            mpNodeImageList.Images[(int)ImageIndex.FeaturesClosedIndex] =
                Utilities.GetBitmapFromStringTable("mpPostionning16",
                mpImageManager);
            mpNodeImageList.Images[(int)ImageIndex.AliveFeaturesIndex] =
                Utilities.GetBitmapFromStringTable("mpAliveFeatures16",
                mpImageManager);
            mpNodeImageList.Images[(int)ImageIndex.DeadFeaturesIndex] =
                Utilities.GetBitmapFromStringTable("mpDeadFeatures16",
                mpImageManager);
            mpNodeImageList.Images[(int)ImageIndex.EntitiesIndex] =
                Utilities.GetBitmapFromStringTable("mpEntities16",
                mpImageManager);
            mpNodeImageList.Images[(int)ImageIndex.PointsIndex] =
                Utilities.GetBitmapFromStringTable("mpPoints16",
                mpImageManager);
            mpNodeImageList.Images[(int)ImageIndex.SurfaceIndex] =
                Utilities.GetBitmapFromStringTable("mpSurface16",
                mpImageManager);
            mpNodeImageList.Images[(int)ImageIndex.FacetsIndex] =
                Utilities.GetBitmapFromStringTable("mpFacets16",
                mpImageManager);
            mpNodeImageList.Images[(int)ImageIndex.EmptyRecycleBinIndex] =
                Utilities.GetBitmapFromStringTable("mpEmptyRecycleBin16",
                mpImageManager);
            mpNodeImageList.Images[(int)ImageIndex.FullRecycleBinIndex] =
                Utilities.GetBitmapFromStringTable("mpFullRecycleBin16",
                mpImageManager);
            mpNodeImageList.Images[(int)ImageIndex.TextureIndex] =
                Utilities.GetBitmapFromStringTable("mpTexture16",
                mpImageManager);

            // Appended after the replaced entries, so their positions follow the last ImageIndex
            // value; anything that selects these images by number depends on this exact order, and
            // inserting or moving a line shifts every later image.
            mpNodeImageList.Images.Add(Utilities.GetBitmapFromStringTable
                ("mpSphereEntity16", mpImageManager));
            mpNodeImageList.Images.Add(Utilities.GetBitmapFromStringTable
                ("mpCylinderEntity16", mpImageManager));
            mpNodeImageList.Images.Add(Utilities.GetBitmapFromStringTable
                ("mpPlaneEntity16", mpImageManager));
            mpNodeImageList.Images.Add(Utilities.GetBitmapFromStringTable
                ("mpCircleEntity16", mpImageManager));
            mpNodeImageList.Images.Add(Utilities.GetBitmapFromStringTable
                ("mpLineEntity16", mpImageManager));
            mpNodeImageList.Images.Add(Utilities.GetBitmapFromStringTable
                ("mpPointEntity16", mpImageManager));
            mpNodeImageList.Images.Add(Utilities.GetBitmapFromStringTable
                ("mpDistanceEntity16", mpImageManager));
            mpNodeImageList.Images.Add(Utilities.GetBitmapFromStringTable
                ("mpVxPolyLineEntity16", mpImageManager));
            mpNodeImageList.Images.Add(Utilities.GetBitmapFromStringTable
                ("mpReferenceEntity16", mpImageManager));
            mpNodeImageList.Images.Add(Utilities.GetBitmapFromStringTable
                ("mpTrackingModels16", mpImageManager));
            mpNodeImageList.Images.Add(Utilities.GetBitmapFromStringTable
                ("mpTrackingModel16", mpImageManager));
            mpNodeImageList.Images.Add(Utilities.GetBitmapFromStringTable
                ("mpTrackingModelRelation16", mpImageManager));
            mpNodeImageList.Images.Add(Utilities.GetBitmapFromStringTable
                ("mpTrackingSequences16", mpImageManager));
            mpNodeImageList.Images.Add(Utilities.GetBitmapFromStringTable
                ("mpTrackingSequence16", mpImageManager));
            mpNodeImageList.Images.Add(Utilities.GetBitmapFromStringTable
                ("mpTrackingSequence16", mpImageManager));
            mpNodeImageList.Images.Add(Utilities.GetBitmapFromStringTable
                ("mpCodedFeature16", mpImageManager));

            // State images for the check boxes. The StateImageIndex values set in
            // UpdateTreeViewNodes index this list: position 0 is a blank bitmap, then checked,
            // unchecked, checked disabled and mixed, in the order added.
            ImageList list = new ImageList();
            list.Images.Add(new Bitmap(16, 16));
            list.Images.Add(GetStateImage(
                System.Windows.Forms.VisualStyles.CheckBoxState
                .CheckedNormal));
            list.Images.Add(GetStateImage(
                System.Windows.Forms.VisualStyles.CheckBoxState
                .UncheckedNormal));
            list.Images.Add(GetStateImage(
                System.Windows.Forms.VisualStyles.CheckBoxState
                .CheckedDisabled));
            list.Images.Add(GetStateImage(
                System.Windows.Forms.VisualStyles.CheckBoxState
                .MixedNormal));
            mpSessionTreeView.StateImageList = list;
        }

        //*******************************************************************************

        internal void InitializeToolBarButton()
        {
            // Add all project management buttons

            mpAddProjectButton = new VxToolBarButton();
            // Both buttons are push buttons with the image above the text. Images and texts come
            // from the resource managers built in the constructor, which is why this method must
            // run after them.
            mpAddProjectButton.Name = "mpAddProjectButton";
            mpAddProjectButton.VxButtonLayout = VxToolBarButton.ImageTextAlign
                .ImageAboveText;
            mpAddProjectButton.VxToolBarButtonStyle = VxToolBarButton
                .ButtonStyle.Push;
            mpAddProjectButton.AttachButtonImage("mpAddProject22",
                mpImageManager);
            mpAddProjectButton.VxButtonText = mpStringManager
                .GetString("VxScanTreeViewAddProjectButtonText");
            mpAddProjectButton.VxButtonToolTip = mpStringManager
                .GetString("VxScanTreeViewAddProjectButtonToolTip");
            mpAddProjectButton.VxButtonPaddingToAdd = 2;
            // The click handlers only forward to TreeViewButtonClick; Dispose removes these
            // subscriptions through DisableToolBarButton.
            mpAddProjectButton.VxToolBarButton_Click += new
                VxToolBarButton.VxToolBarButton_ClickDelegate(
                mpAddProjectButton_VxToolBarButton_Click);

            mpRemoveProjectButton = new VxToolBarButton();
            mpRemoveProjectButton.Name = "mpRemoveProjectButton";
            mpRemoveProjectButton.VxButtonLayout = VxToolBarButton.ImageTextAlign
                .ImageAboveText;
            mpRemoveProjectButton.VxToolBarButtonStyle = VxToolBarButton
                .ButtonStyle.Push;
            mpRemoveProjectButton.AttachButtonImage("mpRemoveProject22",
                mpImageManager);
            mpRemoveProjectButton.VxButtonText = mpStringManager
                .GetString("VxScanTreeViewRemoveProjectButtonText");
            mpRemoveProjectButton.VxButtonToolTip = mpStringManager
                .GetString("VxScanTreeViewRemoveProjectButtonToolTip");
            mpRemoveProjectButton.VxButtonPaddingToAdd = 2;
            mpRemoveProjectButton.VxToolBarButton_Click += new
                VxToolBarButton.VxToolBarButton_ClickDelegate(
                mpRemoveProjectButton_VxToolBarButton_Click);

            // Added in this order, so the add button comes before the remove button on the
            // toolbar.
            mpVxToolBarControl.AddButton(mpAddProjectButton);
            mpVxToolBarControl.AddButton(mpRemoveProjectButton);
        }

        //*******************************************************************************

        internal void UpdateTreeViewProjectNodes()
        {
            // Reconciles the top-level nodes with the configuration form's scan list: nodes whose
            // text matches no scan name are removed, and a project node with its folders is built
            // for each scan that has none. Nothing happens without a configuration form or while
            // the GUI state is AllDisabled.
            if (mpConfigurationGuiForm != null)
            {
                if (mpConfigurationGuiForm.GetGuiState() != ConfigurationGuiForm
                    .GuiState.AllDisabled)
                {
                    // With no scans the tree is emptied and the selected project text reset;
                    // returning here, before BeginUpdate, keeps BeginUpdate and EndUpdate paired.
                    if (mpConfigurationGuiForm.GetScanCount() <= 0)
                    {
                        mpSessionTreeView.Nodes.Clear();
                        mpSelectedProjectNodeText = "";
                        return;
                    }

                    mpSessionTreeView.BeginUpdate();

                    // First find out any project node that needs to be removed
                    bool[] lFound = new bool[mpConfigurationGuiForm.GetScanCount()];

                    for (int i = 0; i < mpConfigurationGuiForm.GetScanCount(); i++)
                        lFound[i] = false;

                    // Walking from the last node down lets RemoveAt delete node i without shifting
                    // nodes still to be visited. Example: scans A, B, C and nodes A, X. At i = 1,
                    // X matches no name and is removed when j reaches 2; at i = 0, A matches and
                    // marks lFound[0].
                    for (int i = mpSessionTreeView.Nodes.Count - 1; i > -1; --i)
                    {
                        String lNodeString = mpSessionTreeView.Nodes[i].Text;

                        // Find if this node text match a scan name
                        for (int j = 0; j < mpConfigurationGuiForm.GetScanCount(); ++j)
                        {
                            // Node text and scan name are compared with exact, case-sensitive
                            // string equality, so a scan whose name changed loses its old node and
                            // gets a new one.
                            if (lNodeString.Equals(mpConfigurationGuiForm.GetScanName(j)))
                            {   // This project node still exist so we mark it
                                lFound[(int)j] = true;
                                break;
                            }

                            // Reached only after the last scan name failed to match, because a
                            // match breaks out of the loop first.
                            if (j == (int)(mpConfigurationGuiForm.GetScanCount() - 1))
                                mpSessionTreeView.Nodes.RemoveAt(i);
                        }
                    }


                    // Each scan still unmarked gets a node inserted at its own scan index.
                    // Continuing the example, B goes in at 1 and C at 2, leaving the nodes A, B,
                    // C.
                    for (int i = 0; i < mpConfigurationGuiForm.GetScanCount(); ++i)
                    {
                        if (lFound[i] == false)
                        {
                            // Project nodes use the project image for both states and do not take
                            // part in multi-selection.
                            VxScanTreeNode lNewScanNode = new VxScanTreeNode(mpConfigurationGuiForm
                                .GetScanName(i), (int)ImageIndex.ProjectIndex,
                                (int)ImageIndex.ProjectIndex);

                            lNewScanNode.Type = DisplayType.Project;
                            lNewScanNode.MultiSelection = false;

                            // The new node is inserted before its folders are added. Each folder
                            // below appears only when the scan form shows it in the tree and the
                            // configuration reports the matching support; points, surface, facets
                            // and the recycle bin all depend on scan support, and the folders are
                            // added in the order written.
                            mpSessionTreeView.Nodes.Insert(i, lNewScanNode);

                            // Create subfolders for features and entities
                            if (mpVxScanForm.GetShowPositioningInTree() &&
                                mpConfigurationGuiForm.IsFeaturesSupported())
                            {
                                VxScanTreeNode lNewFeaturesNode = new VxScanTreeNode(mpConfigurationGuiForm
                                .GetStringManager().GetPositioningNodeName(), (int)ImageIndex.FeaturesClosedIndex,
                                    (int)ImageIndex.FeaturesClosedIndex);

                                lNewFeaturesNode.Type = DisplayType.Features;
                                lNewFeaturesNode.MultiSelection = false;
                                lNewScanNode.Nodes.Add(lNewFeaturesNode);
                            }
                            if (mpVxScanForm.GetShowEntitiesInTree() && mpConfigurationGuiForm
                                    .IsEntitySupported())
                            {
                                VxScanTreeNode lNewEntitiesNode = new VxScanTreeNode(mpConfigurationGuiForm
                                .GetStringManager().GetEntitiesNodeName(), (int)ImageIndex.EntitiesIndex, 
                                    (int)ImageIndex.EntitiesIndex);

                                lNewEntitiesNode.Type = DisplayType.Entities;
                                lNewEntitiesNode.MultiSelection = false;
                                lNewScanNode.Nodes.Add(lNewEntitiesNode);
                            }
                            if (mpVxScanForm.GetShowTrackingInTree() && mpConfigurationGuiForm
                                    .IsTrackingSupported())
                            {
                                // Tracking models and sequences use their own node types built
                                // from the localized name alone, and both depend on the same
                                // tracking show flag and tracking support, so they appear or are
                                // left out together.
                                ModelsTreeNode lnewTrackingModelsNode = new ModelsTreeNode(mpConfigurationGuiForm
                                    .GetStringManager().GetTrackingModelsNodeName());

                                lnewTrackingModelsNode.Type = DisplayType.TrackingModels;
                                lnewTrackingModelsNode.MultiSelection = false;
                                lNewScanNode.Nodes.Add(lnewTrackingModelsNode);

                            }
                            if (mpVxScanForm.GetShowTrackingInTree() && mpConfigurationGuiForm
                                    .IsTrackingSupported())
                            {
                                SequencesTreeNode lnewTrackingSequencesNode = new SequencesTreeNode(mpConfigurationGuiForm
                                    .GetStringManager().GetTrackingSequencesNodeName());

                                lnewTrackingSequencesNode.Type = DisplayType.TrackingSequences;
                                lnewTrackingSequencesNode.MultiSelection = false;
                                lNewScanNode.Nodes.Add(lnewTrackingSequencesNode);

                            }
                            if (mpVxScanForm.GetShowPointsInTree() && mpConfigurationGuiForm
                                    .IsScanSupported())
                            {
                                VxScanTreeNode lNewPointsNode = new VxScanTreeNode(mpConfigurationGuiForm
                                .GetStringManager().GetPointsNodeName(), (int)ImageIndex.PointsIndex,
                                    (int)ImageIndex.PointsIndex);

                                lNewPointsNode.Type = DisplayType.Points;
                                lNewPointsNode.MultiSelection = false;
                                lNewScanNode.Nodes.Add(lNewPointsNode);
                            }
                            if (mpVxScanForm.GetShowSurfaceInTree() &&
                                mpConfigurationGuiForm.IsScanSupported())
                            {
                                VxScanTreeNode lNewSurfaceNode = new VxScanTreeNode(mpConfigurationGuiForm
                                    .GetStringManager().GetSurfaceNodeName(), (int)ImageIndex
                                    .SurfaceIndex, (int)ImageIndex.SurfaceIndex);

                                lNewSurfaceNode.Type = DisplayType.Surface;
                                lNewSurfaceNode.MultiSelection = false;
                                lNewScanNode.Nodes.Add(lNewSurfaceNode);
                            }
                            if (mpVxScanForm.GetShowFacetsInTree() && mpConfigurationGuiForm
                                    .IsScanSupported())
                            {
                                VxScanTreeNode lNewBoundariesNode = new VxScanTreeNode(mpConfigurationGuiForm
                                    .GetStringManager().GetFacetsNodeName(), (int)ImageIndex.FacetsIndex,
                                     (int)ImageIndex.FacetsIndex);

                                lNewBoundariesNode.Type = DisplayType.Facets;
                                lNewBoundariesNode.MultiSelection = false;
                                lNewScanNode.Nodes.Add(lNewBoundariesNode);
                            }
                            if (mpVxScanForm.GetShowTextureInTree() && mpConfigurationGuiForm
                                    .IsTextureSupported())
                            {
                                VxScanTreeNode lNewTextureNode = new VxScanTreeNode(mpConfigurationGuiForm
                                    .GetStringManager().GetTextureNodeName(), (int)ImageIndex.TextureIndex,
                                    (int)ImageIndex.TextureIndex);

                                lNewTextureNode.Type = DisplayType.Texture;
                                lNewTextureNode.MultiSelection = false;
                                lNewScanNode.Nodes.Add(lNewTextureNode);
                            }
                            if (mpVxScanForm.GetShowRecycleBinInTree() && mpConfigurationGuiForm.IsScanSupported())
                            {
                                // The recycle bin folder starts with the empty bin image.
                                VxScanTreeNode lNewRecycleBinNode = new VxScanTreeNode(mpConfigurationGuiForm
                                    .GetStringManager().GetRecycleBinName(), (int)ImageIndex
                                    .EmptyRecycleBinIndex, (int)ImageIndex.EmptyRecycleBinIndex);

                                lNewRecycleBinNode.Type = DisplayType.RecycleBin;
                                lNewRecycleBinNode.MultiSelection = false;
                                lNewScanNode.Nodes.Add(lNewRecycleBinNode);
                            }
                            // A newly built project node opens onto its folders.
                            lNewScanNode.Expand();
                        }
                    }

                    mpSessionTreeView.EndUpdate();
                }
            }
        }

        //*******************************************************************************

        internal void UpdateTreeViewNodes(TreeNodeCollection ppRootCollection)
        {
            // Recursive pass that refreshes children and repaints selection from the scan form's
            // selection objects. lEnabled never changes, so the test below simply checks that the
            // control is enabled.
            bool lEnabled = true;

            // The foreach casts every node of the collection to VxScanTreeNode, so all nodes in
            // the tree must be that type or derive from it.
            foreach (VxScanTreeNode lNode in ppRootCollection)
            {
                // If this node is not in the current project we make sure that no selections
                // are inside
                if ((lNode.Type == DisplayType.Project) && (lNode.Text.Equals(mpConfigurationGuiForm
                    .GetScanName()) == false))
                {
                    // Only the project whose text equals the current scan name is processed. Any
                    // other project has the selection in its subtree cleared and is not descended
                    // into, because the recursive call sits in the else branch.
                    mpSessionTreeView.ClearNodesSelection(lNode);
                }
                else // Standard update
                {
                    Color lBackgroundColor;
                    Color lForegroundColor;

                    // Enable the back and fore colors
                    if (Enabled == lEnabled)
                    {
                        bool lSelected;

                        // Folder nodes take their selection from CurrentlySelected, while feature,
                        // entity, boundary and deleted facet leaves ask the matching selection
                        // object about their Data.
                        switch (lNode.Type)
                        {
                            case DisplayType.Features:

                                // The positioning folder is rebuilt whenever it is collapsed,
                                // while the entities, facets and recycle bin folders below are
                                // rebuilt only when their selection object holds items.
                                if (lNode.IsExpanded == false)
                                    RefreshFeaturesChildNodes(lNode);

                                lSelected = lNode.CurrentlySelected;

                                break;

                            case DisplayType.Feature:

                                // Coded and regular features are looked up in separate sets of the
                                // features selection, chosen by IsCoded.
                                if (((FeatureTreeNode)lNode).IsCoded)
                                    lSelected = mpVxScanForm.GetFeaturesSelection()
                                        .IsScanCodedFeatureSelected(lNode.Data);
                                else
                                    lSelected = mpVxScanForm.GetFeaturesSelection()
                                        .IsScanFeatureSelected(lNode.Data);

                                // We need to expand the parent node if it is not
                                if ((lSelected) &&
                                        (lNode.Parent.IsExpanded == false) &&
                                        ((mpVxScanForm.GetSelectionManager().GetDisplayType() ==
                                        DisplayType.Features) ||
                                        (mpVxScanForm.GetSelectionManager().GetDisplayType() ==
                                        DisplayType.Feature)))
                                {
                                    // A selected feature opens its folder only while the displayed
                                    // type is Features or Feature, so a selection made under
                                    // another display type does not open the folder.
                                    lNode.Parent.Expand();
                                }

                                break;
                            case DisplayType.Entities:

                                // Expand the node to show it's items if they exist
                                if ((mpVxScanForm.GetEntitiesSelection().GetEntitiesCount() > 0) &&
                                    (lNode.IsExpanded == false))
                                {
                                    // Goes to the overload that rebuilds the given folder, not the
                                    // public one that looks the folder up by name.
                                    RefreshEntitiesChildNodes(lNode);
                                }

                                lSelected = lNode.CurrentlySelected;

                                break;

                            case DisplayType.Entity:

                                lSelected = mpVxScanForm.GetEntitiesSelection()
                                    .IsEntitySelected(lNode.Data);

                                // We need to expand the parent node if it is not
                                if ((lSelected) &&
                                        (lNode.Parent.IsExpanded == false))
                                {
                                    if ((mpVxScanForm.GetSelectionManager().GetDisplayType() ==
                                        DisplayType.Entities) ||
                                        (mpVxScanForm.GetSelectionManager().GetDisplayType() ==
                                        DisplayType.Entity))
                                    {
                                        lNode.Parent.Expand();
                                    }
                                }

                                // The tests are ordered: an origin reference shows the checked
                                // disabled image whatever its visibility; any other entity is
                                // checked or unchecked by its visibility.
                                if (mpVxScanForm.GetEntitiesSelection().IsOriginReference(lNode.Data))
                                    lNode.StateImageIndex = (int)TreeViewMS.ImageState.CheckedDisabled;
                                else if (mpVxScanForm.GetEntitiesSelection().IsEntityVisible(lNode.Data))
                                    lNode.StateImageIndex = (int)TreeViewMS.ImageState.Checked;
                                else
                                    lNode.StateImageIndex = (int)TreeViewMS.ImageState.Unchecked;

                                break;

                            case DisplayType.Points:

                                lSelected = lNode.CurrentlySelected;

                                break;

                            case DisplayType.Surface:

                                lSelected = lNode.CurrentlySelected;

                                break;


                            case DisplayType.Texture:

                                lSelected = lNode.CurrentlySelected;

                                break;

                            // The tracking folders and items only report their own
                            // CurrentlySelected flag.
                            case DisplayType.TrackingModels:
                                lSelected = lNode.CurrentlySelected;
                                break;
                            case DisplayType.TrackingSequences:
                                lSelected = lNode.CurrentlySelected;
                                break;
                            case DisplayType.TrackingSequence:
                                lSelected = lNode.CurrentlySelected;
                                break;
                            case DisplayType.TrackingModel:
                                lSelected = lNode.CurrentlySelected;
                                break;
                            case DisplayType.TrackingModelFeature:
                                lSelected = lNode.CurrentlySelected;
                                break;

                            case DisplayType.Facets:

                                // Expand the node to show it's items if they exist
                                if ((mpVxScanForm.GetBoundariesSelection().GetBoundariesCount() > 0) &&
                                    (lNode.IsExpanded == false))
                                {
                                    // Uses the overload taking the folder node, so the boundaries
                                    // are rebuilt under this node directly.
                                    RefreshBoundariesChildNodes(lNode);
                                }

                                lSelected = lNode.CurrentlySelected;

                                break;

                            case DisplayType.Boundary:

                                lSelected = mpVxScanForm.GetBoundariesSelection()
                                    .IsBoundarySelected(lNode.Data);

                                // We need to expand the parent node if it is not
                                if ((lSelected) &&
                                        (lNode.Parent.IsExpanded == false) &&
                                        ((mpVxScanForm.GetSelectionManager().GetDisplayType() ==
                                        DisplayType.Boundary)))
                                {
                                    // Boundaries open their folder only while the displayed type
                                    // is Boundary itself, a narrower rule than for features.
                                    lNode.Parent.Expand();
                                }

                                break;

                            case DisplayType.RecycleBin:

                                // Expand the node to show it's items if they exist
                                if ((mpVxScanForm.GetFacetsSelection().GetRecycledFacetCount() > 0) &&
                                    (lNode.IsExpanded == false))
                                {
                                    // The recycle bin is rebuilt here only when the facets
                                    // selection reports recycled facets and the folder is
                                    // collapsed.
                                    RefreshRecycleBinChildNodes(lNode);
                                }

                                lSelected = lNode.CurrentlySelected;

                                break;

                            case DisplayType.DeletedFacets:

                                lSelected = mpVxScanForm.GetFacetsSelection()
                                    .IsRecycledFacetSelected(lNode.Data);

                                // We need to expand the parent node if it is not
                                if ((lSelected) &&
                                        (lNode.Parent.IsExpanded == false) &&
                                        ((mpVxScanForm.GetSelectionManager().GetDisplayType() ==
                                        DisplayType.Facets) ||
                                        (mpVxScanForm.GetSelectionManager().GetDisplayType() ==
                                        DisplayType.DeletedFacets) ||
                                        (mpVxScanForm.GetSelectionManager().GetDisplayType() ==
                                        DisplayType.RecycleBin)))
                                {
                                    // A selected deleted facet opens its parent when the displayed
                                    // type is any of Facets, DeletedFacets or RecycleBin.
                                    lNode.Parent.Expand();
                                }

                                break;

                            default:
                                // Any type not listed above, including projects, relies on
                                // CurrentlySelected.
                                lSelected = lNode.CurrentlySelected;

                                break;
                        }

                        // Refresh the sub nodes before deciding to show the expand nodes
                        if ((lNode.IsExpanded == false) ||
                            (lNode.Nodes.Count == 0) ||
                            (lNode.NeedRefreshChildNode() == true))
                        {
                            // Children are rebuilt when the node is collapsed, has no children or
                            // reports that it needs a refresh; an expanded node with children that
                            // needs none keeps its current child nodes.
                            lNode.RefreshChildNode();
                        }

                        lNode.ResfreshStateImage();

                        // Selected nodes get highlight colours and are registered with the
                        // multi-selection tree as its current node.
                        if (lSelected)
                        {
                            lNode.BackColor = SystemColors.Highlight;
                            lNode.ForeColor = SystemColors.HighlightText;

                            mpSessionTreeView.SetCurrentSelectedNode(lNode);
                        }
                        else
                        {
                            // Clearing the native SelectedNode stops the tree from drawing its own
                            // highlight on a node the selection objects no longer hold.
                            if (lNode == mpSessionTreeView.SelectedNode)
                                mpSessionTreeView.SelectedNode = null;

                            lBackgroundColor = SystemColors.Window;
                            lNode.BackColor = lBackgroundColor;
                            lForegroundColor = SystemColors.WindowText;
                            lNode.ForeColor = lForegroundColor;
                        }
                    }
                    else // The tree view appears disabled
                    {
                        // With the control disabled, nodes are drawn in grey, no selection is
                        // evaluated and no children are rebuilt, though the recursion below still
                        // visits them.
                        lBackgroundColor = SystemColors.Window;
                        lNode.BackColor = lBackgroundColor;
                        lForegroundColor = SystemColors.GrayText;
                        lNode.ForeColor = lForegroundColor;
                    }

                    // Update the sub nodes
                    if ((lNode.Nodes != null) && (lNode.Nodes.Count > 0))
                    {
                        // Update the node
                        UpdateTreeViewNodes(lNode.Nodes);
                    }
                }
            }
        }

        //*******************************************************************************

        internal void BeforeSelect(VxScanTreeNode ppNode, ref bool prCancel)
        {
            // Decides whether a selection may go ahead, vetoing it by setting prCancel; it never
            // sets prCancel to false, so the caller's initial value stands when nothing vetoes. It
            // also clears selections when the user moves to another scan or another node type.
            if (ppNode == null)
                prCancel = true;
            else
            {
                // The old scan is mpSelectedProjectNodeText; this method does not update that
                // field, and only SelectScan receives the new name.
                String lSelectedScanName;
                String lOldScanName = mpSelectedProjectNodeText;

                lSelectedScanName = ppNode.GetProjectName();

                DisplayType lType = ppNode.Type;

                // While running, only the Features, Project or Surface nodes of the same scan can
                // be selected. Example: clicking Entities of the current scan, or any node of
                // another scan, is cancelled.
                if (mpConfigurationGuiForm.GetGuiState() == ConfigurationGuiForm.GuiState.Running)
                {
                    if ((((lType == DisplayType.Features) || (lType == DisplayType.Project) ||
                        (lType == DisplayType.Surface)) &&
                        (lSelectedScanName.Equals(lOldScanName))) == false)
                    {
                        prCancel = true;
                        return;
                    }
                }

                // While probing, only entities of the same scan may be selected; this test runs
                // after the running test, so a node must pass both.
                if (mpVxScanForm.GetTrackerManagerGui().IsProbingStarted() == true)
                {
                    if (((lType == DisplayType.Entities) || (lType == DisplayType.Entity))
                        && lSelectedScanName.Equals(lOldScanName))
                    {
                        // Let them select
                    }
                    else
                    {
                        prCancel = true;
                        return;
                    }
                }

                // Diagnostic mode pins the current scan. Otherwise, on a scan change the old scan
                // is collapsed before SelectScan, because CollapseAllNodesInCurrentScan looks the
                // scan up by the configuration's current name and would otherwise collapse the new
                // one.
                if ((mpConfigurationGuiForm.IsDiagnosticModeEnable() == true) &&
                    (lSelectedScanName.Equals(lOldScanName) == false))
                {
                    prCancel = true;
                }
                else if (lSelectedScanName.Equals(lOldScanName) == false)
                {   // User changed of scan
                    // Collapse all nodes in current scan for better visibility
                    CollapseAllNodesInCurrentScan();

                    // Select the current scan in the scan manager
                    mpConfigurationGuiForm.SelectScan(lSelectedScanName);

                    // Clear all selections
                    mpSessionTreeView.ClearNodesSelection();
                    // All four selection objects are emptied together with the tree's node
                    // selection, so nothing selected in the old scan carries over.
                    mpVxScanForm.GetFeaturesSelection().ClearFeaturesSelection();
                    mpVxScanForm.GetEntitiesSelection().ClearEntitiesSelection();
                    mpVxScanForm.GetFacetsSelection().ClearSelectedRecycledFacets();
                    mpVxScanForm.GetBoundariesSelection().ClearBoundariesSelection();
                }
                else // Same scan
                {
                    // Within the same scan, moving to a node of another display type also empties
                    // every selection, so a selection never mixes node types.
                    if (lType != mpVxScanForm.GetSelectionManager().GetDisplayType())
                    {   // New node type
                        // Clear all selections
                        mpSessionTreeView.ClearNodesSelection();
                        mpVxScanForm.GetFeaturesSelection().ClearFeaturesSelection();
                        mpVxScanForm.GetEntitiesSelection().ClearEntitiesSelection();
                        mpVxScanForm.GetFacetsSelection().ClearSelectedRecycledFacets();
                        mpVxScanForm.GetBoundariesSelection().ClearBoundariesSelection();
                    }
                }
            }
        }

        //*******************************************************************************

        internal void AfterSelect(VxScanTreeNode ppNode)
        {
            // Trims selections once a node is selected: the Features, Entities, Facets and
            // RecycleBin folders clear the items under them, leaf nodes clear the tree's
            // multi-node selection, and the remaining types change nothing.
            switch (ppNode.Type)
            {
                case DisplayType.Features:

                    // While rigid body creation is under way the feature selection is kept when
                    // the positioning folder is selected.
                    if (mpConfigurationGuiForm.GetTrackerManagerGui().IsRigidBodyCreationStarted() == false)
                        mpVxScanForm.GetFeaturesSelection().ClearFeaturesSelection();

                    break;
                case DisplayType.Feature:

                    // A feature leaf clears the tree's node selection only; the entity, boundary
                    // and deleted facet cases below do the same.
                    mpSessionTreeView.ClearNodesSelection();
                    break;

                case DisplayType.Entities:

                    mpVxScanForm.GetEntitiesSelection().ClearEntitiesSelection();

                    break;

                case DisplayType.Entity:
                    mpSessionTreeView.ClearNodesSelection();
                    break;

                // Points, surface, texture and all tracking types leave every selection as it is.
                case DisplayType.Points:
                  
                    break;

                case DisplayType.Surface:

                    break;

                case DisplayType.Texture:

                    break;
                case DisplayType.TrackingModels:
                    break;
                case DisplayType.TrackingSequences:
                    break;
                case DisplayType.TrackingSequence:
                    break;
                case DisplayType.TrackingModel:
                    break;
                case DisplayType.TrackingModelFeature:
                    break;
                case DisplayType.Facets:

                    // The boundaries selection is cleared only when it holds at least one
                    // boundary.
                    if (mpVxScanForm.GetBoundariesSelection().GetSelectedBoundariesCount() > 0)
                        mpVxScanForm.GetBoundariesSelection().ClearBoundariesSelection();

                    break;

                case DisplayType.Boundary:

                    mpSessionTreeView.ClearNodesSelection();

                    break;

                case DisplayType.RecycleBin:

                    mpVxScanForm.GetFacetsSelection().ClearSelectedRecycledFacets();

                    break;

                case DisplayType.DeletedFacets:

                    mpSessionTreeView.ClearNodesSelection();
                   
                    break;
            }
        }

        //*******************************************************************************

        internal void mpAddProjectButton_VxToolBarButton_Click()
        {
            // Without subscribers the click has no effect.
            if (TreeViewButtonClick != null)
                TreeViewButtonClick(ButtonID.AddProject);
        }

        //*******************************************************************************

        internal void mpRemoveProjectButton_VxToolBarButton_Click()
        {
            if (TreeViewButtonClick != null)
                TreeViewButtonClick(ButtonID.RemoveProject);
        }

        //*******************************************************************************

        internal void mpSessionTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Ignored while mInUpdate is set. Only keyboard navigation is passed to
            // NodeMouseClick; the node is null there when it is not a VxScanTreeNode, because of
            // the as cast.
            if (mInUpdate == false)
            {
                if (e.Action == TreeViewAction.ByKeyboard)
                {
                    VxScanTreeNode lCurrentNode = e.Node as VxScanTreeNode;
                    NodeMouseClick(lCurrentNode);
                }
            }
        }

        //*******************************************************************************

        internal void mpSessionTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Applies only to multi-selection nodes. Folder types keep the native selection, while
            // a leaf keeps it only when it is the single item in its selection object; otherwise
            // SelectedNode is set back to null.
            if(mpSessionTreeView.SelectedNode != null && mpSessionTreeView != null)
            {
                VxScanTreeNode lCurrentNode;
                lCurrentNode = (VxScanTreeNode)(mpSessionTreeView.SelectedNode);
                if (lCurrentNode != null && lCurrentNode.MultiSelection == true)
                {
                    switch (lCurrentNode.Type)
                    {
                        case DisplayType.Project:
                        case DisplayType.Entities:
                        case DisplayType.Facets:
                        case DisplayType.RecycleBin:
                        case DisplayType.Features:
                        case DisplayType.Surface:
                        case DisplayType.Points:
                        // case DisplayType.Entity: (the entity node has its own case below)
                        case DisplayType.TrackingModels:
                        case DisplayType.TrackingSequences:
                        case DisplayType.TrackingModel:
                        case DisplayType.TrackingSequence:
                            break;
                        
                        case DisplayType.Feature:

                            // Example: with two features selected the count is 2, so the node
                            // loses the native selection even if it is one of them; with one
                            // selected, it keeps it only if that one is this node's Data, looked
                            // up in the coded or regular set by IsCoded.
                            if ((mpConfigurationGuiForm.GetSelectionManager().GetFeaturesSelection()
                                .GetSelectedScanFeaturesCount() != 1) ||
                                ((lCurrentNode as FeatureTreeNode).IsCoded &&
                                !mpConfigurationGuiForm.GetSelectionManager().GetFeaturesSelection()
                                    .IsScanCodedFeatureSelected(lCurrentNode.Data)) ||
                                (!(lCurrentNode as FeatureTreeNode).IsCoded &&
                                !mpConfigurationGuiForm.GetSelectionManager().GetFeaturesSelection()
                                    .IsScanFeatureSelected(lCurrentNode.Data)))
                            {
                                mpSessionTreeView.SelectedNode = null;
                            }

                                break;

                        case DisplayType.Entity:

                            // Same single-item rule against the entities selection; the boundary
                            // and deleted facet cases below apply it to their own selection
                            // objects.
                            if ((mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection()
                                .GetSelectedEntitiesCount() != 1) ||
                                (mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection().
                                    IsEntitySelected(lCurrentNode.Data) == false))
                            {
                                mpSessionTreeView.SelectedNode = null;
                            }

                            break;

                        case DisplayType.Texture:
                          
                            break;

                        case DisplayType.Boundary:

                            if ((mpConfigurationGuiForm.GetSelectionManager().GetBoundariesSelection()
                                .GetSelectedBoundariesCount() != 1) ||
                                (mpConfigurationGuiForm.GetSelectionManager().GetBoundariesSelection().
                                    IsBoundarySelected(lCurrentNode.Data) == false))
                            {
                                mpSessionTreeView.SelectedNode = null;
                            }

                            break;

                        case DisplayType.DeletedFacets:

                            if ((mpConfigurationGuiForm.GetSelectionManager().GetFacetsSelection()
                                .GetSelectedRecycledFacetCount() != 1) ||
                                (mpConfigurationGuiForm.GetSelectionManager().GetFacetsSelection().
                                    IsRecycledFacetSelected(lCurrentNode.Data) == false))
                            {
                                mpSessionTreeView.SelectedNode = null;
                            }

                            break;
                    }
                }
            }
        }

        //*******************************************************************************

        internal void mpSessionTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Ignored while mInUpdate is set, so the Expand calls of the Refresh methods pass
            // untouched. Any other expansion is refused while the configuration is running,
            // probing or tracking.
            if (mInUpdate == false)
            {
                if ((mpConfigurationGuiForm.IsRunning() == false) &&
                    (mpConfigurationGuiForm.GetTrackerManagerGui().IsProbingStarted() == false) &&
                    (mpConfigurationGuiForm.GetTrackerManagerGui().IsTrackingStarted() == false))
                {   // Only expand the node if the user is not doing anything else
                    VxScanTreeNode lNode = e.Node as VxScanTreeNode;

                    if (lNode != null)
                    {
                        String lScanName;
                        // Top-level project nodes skip the type tests and reach only the
                        // empty-children test at the end.
                        if (lNode.Parent != null)
                        {
                            lScanName = lNode.GetProjectName();

                            if (lScanName != null)
                            {
                                switch (lNode.Type)
                                {
                                    case DisplayType.Features:
                                        {
                                            // Probing on the scan form's tracker manager cancels
                                            // opening the positioning folder as well.
                                            if (mpVxScanForm.GetTrackerManagerGui().IsProbingStarted() == true)
                                            {
                                                e.Cancel = true;
                                                return;
                                            }

                                            // A folder of another project cannot be opened. For
                                            // the selected project it is rebuilt with mInUpdate
                                            // held, so events raised by the rebuild are ignored,
                                            // and only then are subscribers told.
                                            if (lScanName.Equals(mpSelectedProjectNodeText))
                                            {
                                                mInUpdate = true;
                                                RefreshFeaturesChildNodes(e.Node as VxScanTreeNode);
                                                mInUpdate = false;

                                                if (TreeViewSelectionChange != null)
                                                    TreeViewSelectionChange(mpSelectedProjectNodeText,
                                                        lNode.Type, lNode.Data);
                                            }
                                            else
                                                e.Cancel = true;

                                            break;
                                        }

                                    case DisplayType.Entities:

                                        if (lScanName.Equals(mpSelectedProjectNodeText))
                                        {
                                            mInUpdate = true;
                                            RefreshEntitiesChildNodes(e.Node as VxScanTreeNode);
                                            mInUpdate = false;

                                            if (TreeViewSelectionChange != null)
                                                TreeViewSelectionChange(mpSelectedProjectNodeText,
                                                    lNode.Type, lNode.Data);
                                        }
                                        else
                                            e.Cancel = true;

                                        break;

                                    // Point marks, points and texture have no rebuild of their own
                                    // here and go on to the generic refresh below.
                                    case DisplayType.PointMark:
                                        break;

                                    case DisplayType.Points:
                                      break;

                                    case DisplayType.Texture:
                                       break;

                                    case DisplayType.Facets:

                                        if (lScanName.Equals(mpSelectedProjectNodeText))
                                        {
                                            mInUpdate = true;
                                            RefreshBoundariesChildNodes(e.Node as VxScanTreeNode);
                                            mInUpdate = false;

                                            if (TreeViewSelectionChange != null)
                                                TreeViewSelectionChange(mpSelectedProjectNodeText,
                                                    lNode.Type, lNode.Data);
                                        }
                                        else
                                            e.Cancel = true;

                                        break;

                                    case DisplayType.RecycleBin:

                                        if (mpVxScanForm.GetTrackerManagerGui().IsProbingStarted() == true)
                                        {
                                            e.Cancel = true;
                                            return;
                                        }

                                        if (lScanName.Equals(mpSelectedProjectNodeText))
                                        {
                                            mInUpdate = true;
                                            RefreshRecycleBinChildNodes(e.Node as VxScanTreeNode);
                                            // The selection event is raised while mInUpdate is
                                            // still set, so tree events caused by subscribers are
                                            // also ignored by the handlers that test it.
                                            if (TreeViewSelectionChange != null)
                                                TreeViewSelectionChange(mpSelectedProjectNodeText,
                                                    lNode.Type, lNode.Data);
                                            mInUpdate = false;
                                        }
                                        else
                                            e.Cancel = true;

                                        break;
                                }

                                // Every non-root node of the selected project that reaches this
                                // point is refreshed through RefreshChildNode and reported to
                                // subscribers; a node of another project has its expansion
                                // cancelled.
                                if (lScanName.Equals(mpSelectedProjectNodeText))
                                {
                                    mInUpdate = true;
                                    (e.Node as VxScanTreeNode).RefreshChildNode();
                                    mInUpdate = false;

                                    if (TreeViewSelectionChange != null)
                                        TreeViewSelectionChange(mpSelectedProjectNodeText,
                                            lNode.Type, lNode.Data);
                                }
                                else
                                    e.Cancel = true;
                            }
                        }
                    }

                    // Tested after any rebuild, so a node still without children stays collapsed;
                    // this also covers top-level nodes.
                    if (e.Node.Nodes.Count == 0)    // Cannot expand if no children
                        e.Cancel = true;
                }
                else
                    e.Cancel = true;
            }
        }

        internal void mpSessionTreeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // Collapsing is refused while the configuration runs; this test does not look at
            // mInUpdate.
            if(mpConfigurationGuiForm.IsRunning())
            {
                e.Cancel = true;
            }
        }

        //*******************************************************************************

        internal void mpSessionTreeView_BeforeLabelEdit (object sender, NodeLabelEditEventArgs e)
        {
            if (mInUpdate == false)
            {
                // Only projects, entities and nodes whose CanChangeName returns true can be
                // renamed; any other node has its edit cancelled.
                if (((e.Node as VxScanTreeNode).Type != DisplayType.Project) &&
                    ((e.Node as VxScanTreeNode).Type != DisplayType.Entity) &&
                    ((e.Node as VxScanTreeNode).CanChangeName() == false))
                {
                    e.CancelEdit = true;
                }
                else
                {
                    Color lBackgroundColor;
                    Color lForegroundColor;

                    mpVxScanForm.mpShortcutManager.CancelInterception = true;

                    // The native selection and highlight are cleared so the label being edited is
                    // drawn in normal window colours. Under Mono the edit begins within the tree's
                    // mouse-down, which goes on with the selected node: the clearing waits for it.
                    mpSessionTreeView.BeginInvoke(new MethodInvoker(delegate { mpSessionTreeView.SelectedNode = null; }));

                    // The node itself is recoloured to normal window colours straight away, since
                    // UpdateTreeViewNodes may have painted it with highlight colours.
                    lBackgroundColor = SystemColors.Window;
                    ((TreeNode)e.Node).BackColor = lBackgroundColor;
                    lForegroundColor = SystemColors.WindowText;
                    ((TreeNode)e.Node).ForeColor = lForegroundColor;
                }
            }
        }

        //*******************************************************************************

        internal void mpSessionTreeView_MouseClick(object sender, MouseEventArgs e)
        {
            // The context menu opens only on a right click and only in the Stopped or AllEnabled
            // states.
            if (e.Button == MouseButtons.Right)
            {
                // Check if the right click in process is compatible with the
                // actual state.

                if ((mpConfigurationGuiForm.GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) ||
                    (mpConfigurationGuiForm.GetGuiState() == ConfigurationGuiForm.GuiState.AllEnabled))
                {
                    // The node used is the multi-selection tree's current node, not a hit test at
                    // the click point.
                    VxScanTreeNode lcurrentNode = (VxScanTreeNode)mpSessionTreeView.GetCurrentSelectedNode();

                    if (lcurrentNode != null)
                    {
                        // If this project or if no sub node selection, then sends the context menu
                        if ((lcurrentNode.Type == DisplayType.Project) ||
                            (lcurrentNode.Type == DisplayType.Feature) ||
                            (lcurrentNode.Type == DisplayType.Entities) ||
                            (lcurrentNode.Type == DisplayType.Entity) ||
                            (lcurrentNode.Type == DisplayType.Boundary) ||
                            (lcurrentNode.Type == DisplayType.RecycleBin) ||
                            (lcurrentNode.Type == DisplayType.DeletedFacets) ||
                            (lcurrentNode.HaveContextMenu()))
                        {
                            // ConfigureContextMenu of this view gets the first chance; when it
                            // returns false the node fills the strip itself, and no menu is shown
                            // if the node then reports having none.
                            if (ConfigureContextMenu(lcurrentNode) == false)
                            {
                                // Let the node configure the context menu
                                lcurrentNode.ConfigureContextMenu(mpTreeViewContextMenuStrip, this);

                                // If there is nothing, we do not show the context menu
                                if (lcurrentNode.HaveContextMenu() == false)
                                    return;
                            }

                            // The click point is in tree coordinates but the strip is shown
                            // relative to this control, so it passes through screen coordinates.
                            // Example: with the tree 40 pixels below this control's top, a click
                            // at (10, 5) becomes (10, 45).
                            Point lStartPoint = new Point(e.X, e.Y);

                            Point lScreenPoint = mpSessionTreeView.PointToScreen(lStartPoint);

                            Point lviewportpoint = this.PointToClient(lScreenPoint);

                            mpTreeViewContextMenuStrip.Show(this, lviewportpoint);
                        }
                    }
                }
            }
        }

        //*******************************************************************************

        internal void mpSessionTreeView_VisibleChanged(object sender, EventArgs e)
        {
            // Keeps the width but sets it to 4 and back, putting the tree through two resizes
            // after Scrollable is set; the final width is the original one.
            int lSize;

            lSize = mpSessionTreeView.Width;

            mpSessionTreeView.Scrollable = true;

            mpSessionTreeView.Width = 4;

            mpSessionTreeView.Width = lSize;
        }

        //*******************************************************************************

        internal void mpRestoreAllFacetsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Restores first, then rebuilds the recycle bin folder so its children match, and only
            // after that raises SessionChanged.
            mpConfigurationGuiForm.RestoreAllDeletedFacets();
            RefreshRecycleBinChildNodes();

            if (SessionChanged != null)
                SessionChanged();
        }

        //*******************************************************************************

        internal void mpRestoreFacetsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same order as restoring all, limited to the selected deleted facets.
            mpConfigurationGuiForm.RestoreSelectedDeletedFacets();
            RefreshRecycleBinChildNodes();
            if (SessionChanged != null)
                SessionChanged();
        }

        //*******************************************************************************

        internal void mpActivateFeaturesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The feature handlers act on the scan form's current features selection, so which
            // features change depends on what the tree's selection has put there.
            mpVxScanForm.GetFeaturesSelection().ActivateSelectedScanFeatures();
        }

        //*******************************************************************************

        internal void mpDeactivateFeaturesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpVxScanForm.GetFeaturesSelection().DeactivateSelectedScanFeatures();
        }

        //*******************************************************************************

        internal void mpDeleteFeaturesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpVxScanForm.GetFeaturesSelection().DeleteSelectedScanFeatures();
        }

        //*******************************************************************************

        internal void mpMakeOriginToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Acts on the tree's current node, and only when it is an entity with a non-negative
            // Data value.
            VxScanTreeNode lcurrentNode = (VxScanTreeNode)mpSessionTreeView.GetCurrentSelectedNode();

            if (lcurrentNode != null)
            {
                if ((lcurrentNode.Type == DisplayType.Entity) &&
                    (lcurrentNode.Data >= 0))
                {
                    // Set the reference as the new origin reference
                    mpVxScanForm.GetEntitiesSelection().SetReferenceAsOrigin(lcurrentNode.Data);
                }
            }
        }

        //*******************************************************************************

        internal void mpDeleteEntitiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Deletion acts on the current entities selection; this handler does not rebuild the
            // tree.
            mpVxScanForm.GetEntitiesSelection().DeleteSelectedEntities();
        }

        //*******************************************************************************

        internal void mpExportEntityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpVxScanForm.ExportEntity();
        }

        //*******************************************************************************



        internal void mpPermanantlyDeleteFacetsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The two permanent deletions act on recycled facets: the selected ones here, all of
            // them in the next handler.
            mpVxScanForm.GetFacetsSelection().DeleteSelectedRecycledFacets();
        }

        //*******************************************************************************

        internal void mpPermanantlyDeleteAllRecycledFacetsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpVxScanForm.GetFacetsSelection().DeleteAllRecycledFacets();
        }

        //*******************************************************************************

        internal void mpShowAllEntitiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After the visibility change the whole tree is walked so every entity check image
            // follows the new state, then the viewer is redrawn.
            mpVxScanForm.GetEntitiesSelection().ShowAllEntity();
            UpdateTreeViewNodes(mpSessionTreeView.Nodes);

            mpVxScanForm.RefreshViewer();
        }

        //*******************************************************************************

        private void mpHideAllEntitiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpVxScanForm.GetEntitiesSelection().HideAllEntity();
            UpdateTreeViewNodes(mpSessionTreeView.Nodes);

            mpVxScanForm.RefreshViewer();
        }

        //*******************************************************************************

        private void mpEntityOrderEntityTypeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The two ordering items are kept mutually exclusive by hand, with entity type checked
            // at start by the designer, and the entities folder of the current project is rebuilt
            // after each change.
            mpEntityOrderEntityTypeToolStripMenuItem.Checked = true;
            mpEntityOrderCreationOrderToolStripMenuItem.Checked = false;
            RefreshEntitiesChildNodes();
        }

        //*******************************************************************************

        private void mpEntityOrderCreationOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpEntityOrderEntityTypeToolStripMenuItem.Checked = false;
            mpEntityOrderCreationOrderToolStripMenuItem.Checked = true;
            RefreshEntitiesChildNodes();
        }

        //*******************************************************************************

        private unsafe void mpImportScansToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the import form without waiting for it, passing the configuration form and the
            // scan form's surface parameters.
            new ImportScansForm(mpConfigurationGuiForm, mpVxScanForm.GetSurfaceParameters(), null, ImportScansForm.NewFlag(true)).Show();
        }

        private void mpAddSingleCodedFeatureModelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the coded feature form closes, so the tracking models folder
            // is refreshed only after any model it added; the refresh goes through the scan form's
            // tree view accessor.
            TrackerGui.AddCodedFeatureForm lAddCodedFeatureForm = new
                TrackerGui.AddCodedFeatureForm(mpVxScanForm.GetTrackerManagerGui());
            lAddCodedFeatureForm.ShowDialog();
            mpVxScanForm.GetVxScanTreeView().RefreshTrackingModelsChildNodes();
        }

        private void mpSequenceAddModelToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void mpSequenceAddRelationToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void mpSequenceRemoveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Removes the tracking sequence identified by the Data of the tree's current node.
            VxScanTreeNode ltreeNode = (VxScanTreeNode)(mpSessionTreeView.GetCurrentSelectedNode());
            
            mpConfigurationGuiForm.RemoveTrackingSequence(ltreeNode.Data);
        }

        private void mpSequenceRemoveAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After the selected sequence's models are removed, the native selected node, if any,
            // is collapsed.
            mpConfigurationGuiForm.RemoveAllModelInSelectedSequence();
            if (mpSessionTreeView.SelectedNode != null)
                mpSessionTreeView.SelectedNode.Collapse();
        }

        private void mpRemoveModelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            VxScanTreeNode ltreeNode = (VxScanTreeNode)(mpSessionTreeView.GetCurrentSelectedNode());
            // A TrackingModel node is a model inside a sequence: the parent's Data gives the
            // sequence and the node's Data the model. Any other node removes the model from the
            // tracking manager, after which the sequences folder is rebuilt. Either way the scan
            // form updates at the end.
            if(ltreeNode.Type == DisplayType.TrackingModel)
            {
                mpConfigurationGuiForm.RemoveModelInSequence(ltreeNode.VxScanParent.Data, ltreeNode.Data);
            }
            else
            {
                // remove the model from the tracking manager
                mpConfigurationGuiForm.RemoveTrackingModel(ltreeNode.Data);
                // refresh sequences node to be sure that all models on sequences are erased
                RefreshTrackingSequencesChildNodes();
            }
            // refresh the node list
            mpVxScanForm.Update();
        }

        private void mpExportToCsvToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes false; the selected-model export item below passes true to the same export.
            mpVxScanForm.ExportTrackingSequence(false);
        }
        
        private void mpExportSelectedModelToCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpVxScanForm.ExportTrackingSequence(true);
        }

        // Manage Force open/close/default parameters on boundaries
        
        private void mpOpenSelectedBoundariesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each boundary fill handler runs only when a configuration form is attached and
            // changes fill types through the scan form's facets parameters, either for the
            // selected boundaries or for all of them.
            if (mpConfigurationGuiForm != null)
            {
                mpVxScanForm.GetFacetsParameters().SetSelectedBoundaryToForceOpen();
            }
        }

        private void mpCloseSelectedBoundariesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mpConfigurationGuiForm != null)
            {
                mpVxScanForm.GetFacetsParameters().SetSelectedBoundaryToForceFill();
            }
        }

        private void mpResetSelectedBoundariesToDefaultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mpConfigurationGuiForm != null)
            {
                mpVxScanForm.GetFacetsParameters().ResetSelectedBoundaryFillType();
            }

        }

        private void mpOpenAllBoundariesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mpConfigurationGuiForm != null)
            {
                mpVxScanForm.GetFacetsParameters().SetAllBoundaryToForceOpen();
            }
        }

        private void mpCloseAllBoundariesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mpConfigurationGuiForm != null)
            {
                mpVxScanForm.GetFacetsParameters().SetAllBoundaryToForceFill();
            }
        }

        private void mpResetAllBoundariesToDefaultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mpConfigurationGuiForm != null)
            {
                mpVxScanForm.GetFacetsParameters().ResetAllBoundaryFillType();
            }
        }

        /// <summary>
        /// The apply and cancel items go straight to the scan form.
        /// </summary>
        private void mpApplyFacetsParametersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpVxScanForm.ApplyFacetsParameters();
        }

        private void mpCancelFacetsParametersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpVxScanForm.CancelFacetsParameters();
        }
 



        //*******************************************************************************

        /// <summary>
        /// This is essentially just to handle resize events. 
        /// </summary>
        void VxScanTreeView_SizeChanged(object sender, EventArgs e)
        {
            // Only the height is copied; width and position come from the resources applied in
            // InitializeComponent.
            mpSessionTreeView.Height = this.Height;
        }

        //*******************************************************************************
        //*******************************************************************************
    }
}
