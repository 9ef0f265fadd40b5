/*
 * A Windows Forms control that shows the settings of a surface reconstruction process next to a 3D
 * view of its results. The constructor builds the widgets, wraps the 3D control in a viewer object
 * and puts both combo boxes on their first entry. AttachProcess hands a native process pointer to
 * that viewer and creates the debug bounding box parameters object that the bounding box buttons
 * work on. Each bounding box action changes that parameters object, then refreshes the group box
 * through the updater, then redraws the viewer. Parameter widgets only raise ParametersChanged,
 * and UpdateStatus locks or unlocks the viewing combos.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Viewer3d;
using UtilitiesGui;
using ProcessGui;

namespace SurfaceReconstructionHandyScanGui
{
    public partial class SurfaceReconstructionHandyScanGuiControl : UserControl
    {
        // ----- public events
        public event ProcessGui.ParametersChangedDelegate ParametersChanged;

        /// <summary>
        /// The delegate is copied to a local first, so a handler that unsubscribes between the null
        /// check and the call cannot turn the call into a null invocation.
        /// </summary>
        protected void RaiseParametersChanged()
        {
            ProcessGui.ParametersChangedDelegate lHandler = ParametersChanged;
            if (lHandler != null)
            {
                lHandler();
            }
        }

        // ----- public methods
        unsafe public SurfaceReconstructionHandyScanGuiControl()
        {
            // Both fields start as null, so a constructor that fails partway leaves no reference
            // to a half-built viewer.
            mpProcess = null;
            mpSurfaceReconstructionHandyScanGuiViewer = null;
            bool lRes = false;

            // lRes becomes true only after the last step succeeds. Any exception leaves it false,
            // so the finally block runs the base disposal before the exception leaves the
            // constructor. That path calls base.Dispose directly and skips DisposeEntities.
            try
            {
                InitializeComponent();

                mpSurfaceReconstructionHandyScanGuiViewer = new SurfaceReconstructionHandyScanGuiViewer();
                // This must come after InitializeComponent, because that is where mpViewer3d is
                // created.
                mpSurfaceReconstructionHandyScanGuiViewer.AttachViewer3d(mpViewer3d);

                FillDisplayModeComboBox();
                // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the
                // viewer is given the initial mode (index 0) here.
                mpSurfaceReconstructionHandyScanGuiViewer.SetDisplayMode(mpViewer3dStateComboBox.SelectedIndex);
                // The viewer's mouse mode and the combo box are both set to 0 so that they agree
                // at startup.
                mpSurfaceReconstructionHandyScanGuiViewer.SetMouseMode(0);
                mpViewer3dMouseModeComboBox.SelectedIndex = 0;
                // The updater is created last. Any earlier call into
                // CreateDebugBoundingBoxParameters therefore finds it null and skips the group box
                // refresh.
                mpDebugBoundingBoxGroupBoxUpdate = new DebugBoundingBoxGroupBoxUpdate(this, mpDebugBoundingBoxGroupBox);
                lRes = true;
            }

            finally
            {
                if (!lRes)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// The handler is removed before the parameters object is disposed, so that object no
        /// longer calls back into this control. The viewer is detached from the 3D control before
        /// that control is disposed.
        /// </summary>
        unsafe private void DisposeEntities()
        {
            // dispose of entities
            if (mpDebugBoundingBoxParameters != null)
            {
                // A new delegate built on the same target and method compares equal to the one
                // that was added, so -= removes the earlier subscription.
                mpDebugBoundingBoxParameters.DebugBoundingBoxUserParametersChanged -= new SurfaceReconstructionUserPararameters.DebugBoundingBoxUserParametersChangedDelegate(this.DebugBoundingBox_ParametersChanged);
                mpDebugBoundingBoxParameters.Dispose();
                mpDebugBoundingBoxParameters = null;
            }

            if (mpViewer3d != null)
            {
                mpSurfaceReconstructionHandyScanGuiViewer.AttachViewer3d(null);
                mpViewer3dStateComboBox.SelectionChangeCommitted -= new System.EventHandler(this.mpViewer3dStateComboBox_SelectionChangeCommitted);

                mpViewer3d.Dispose();
                mpViewer3d = null;
            }

            // Only the reference is cleared here; the native process is not released by this
            // control.
            mpProcess = null;

            // dispose components container
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// The try/finally makes the base disposal run even if DisposeEntities throws. On the
        /// finalizer path (pDisposing false), managed members are not touched.
        /// </summary>
        protected override void Dispose(bool pDisposing)
        {
            if (pDisposing)
            {
                try
                {
                    DisposeEntities();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// With a non-null pointer, any existing parameters object is disposed and replaced by one
        /// bound to the new process, and both are handed to the viewer. With null, the parameters
        /// object is only removed and the viewer is detached. Calling this twice in a row is
        /// allowed, because the old object is always disposed first.
        /// </summary>
        unsafe public void AttachProcess(SurfaceReconstructionHandyScan* ppProcess)
        {
            // set process
            mpProcess = ppProcess;

            // attach process to entities
            if (ppProcess != null)
            {
                CreateDebugBoundingBoxParameters(false);
                mpSurfaceReconstructionHandyScanGuiViewer.AttachProcess(mpProcess, mpDebugBoundingBoxParameters);
                
            }
            else
            {
                CreateDebugBoundingBoxParameters(true);
                mpSurfaceReconstructionHandyScanGuiViewer.AttachProcess(null, null);
            }
        }

        /// <summary>
        /// Only the exact, case-sensitive strings "Running" and "Stopped" change the viewer and the
        /// combo boxes. Any other text is shown but leaves both combos as they were. When the
        /// viewer exists, ppStatus must not be null, because Equals is called on it.
        /// </summary>
        public void UpdateStatus(string ppStatus)
        {
            mpStatusTextBox.Text = ppStatus;

            // mainain GUI interactivity for viewing
            if (mpSurfaceReconstructionHandyScanGuiViewer != null)
            {
                if (ppStatus.Equals("Running"))
                {
                    mpSurfaceReconstructionHandyScanGuiViewer.SetRunning(true);
                    mpViewer3dMouseModeComboBox.Enabled = false;
                    mpViewer3dStateComboBox.Enabled = false;
                }
                else if (ppStatus.Equals("Stopped"))
                {
                    mpSurfaceReconstructionHandyScanGuiViewer.SetRunning(false);
                    mpViewer3dMouseModeComboBox.Enabled = true;
                    mpViewer3dStateComboBox.Enabled = true;
                }
            }
        }

        // ----- private methods
        private void FillDisplayModeComboBox()
        {
            // The position of each entry is the mode number sent to SetDisplayMode. Inserting or
            // reordering entries changes which mode each one selects.
            mpViewer3dStateComboBox.Items.Add("Scan");
            mpViewer3dStateComboBox.Items.Add("PositioningFeatures");
            mpViewer3dStateComboBox.Items.Add("Entities");
            mpViewer3dStateComboBox.Items.Add("Points");
            mpViewer3dStateComboBox.Items.Add("Surface");
            mpViewer3dStateComboBox.Items.Add("Texture");
            mpViewer3dStateComboBox.Items.Add("Facets");
            mpViewer3dStateComboBox.Items.Add("EditFacets");
            mpViewer3dStateComboBox.Items.Add("EditFacets_Selection");
            mpViewer3dStateComboBox.Items.Add("ProtectFacets");
            mpViewer3dStateComboBox.Items.Add("RecycleBin");
            mpViewer3dStateComboBox.Items.Add("DeletedFacets");
            mpViewer3dStateComboBox.Items.Add("Points and Facets");
            // The handler is wired here rather than in InitializeComponent and is removed again in
            // DisposeEntities.
            mpViewer3dStateComboBox.SelectionChangeCommitted += new System.EventHandler(this.mpViewer3dStateComboBox_SelectionChangeCommitted);
            mpViewer3dStateComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// When pDeleteOnly is true, this only tears down the existing parameters object. Otherwise
        /// it also builds a new one on the current mpProcess, subscribes to its change event,
        /// resets it and refreshes the group box.
        /// </summary>
        unsafe private void CreateDebugBoundingBoxParameters(bool pDeleteOnly)
        {
            if (mpDebugBoundingBoxParameters != null)
            {
                mpDebugBoundingBoxParameters.DebugBoundingBoxUserParametersChanged -= new SurfaceReconstructionUserPararameters.DebugBoundingBoxUserParametersChangedDelegate(this.DebugBoundingBox_ParametersChanged);
                mpDebugBoundingBoxParameters.Dispose();
                mpDebugBoundingBoxParameters = null;
            }

            if (!pDeleteOnly)
            {
                // The process pointer is passed as its base-type pointer. mpProcess has to be
                // assigned before this call, as AttachProcess does.
                mpDebugBoundingBoxParameters = new SurfaceReconstructionUserPararameters((SurfaceReconstructionBase*)mpProcess);
                mpDebugBoundingBoxParameters.DebugBoundingBoxUserParametersChanged += new SurfaceReconstructionUserPararameters.DebugBoundingBoxUserParametersChangedDelegate(this.DebugBoundingBox_ParametersChanged);

                // The reset runs before the group box refresh, so the fields show the new object's
                // values.
                mpDebugBoundingBoxParameters.ResetParameters();

                if (mpDebugBoundingBoxGroupBoxUpdate != null)
                {
                    mpDebugBoundingBoxGroupBoxUpdate.Update();
                }
            }
        }

        /// <summary>
        /// Raised by the parameters object, so that changes made outside the group box are shown in
        /// it.
        /// </summary>
        private void DebugBoundingBox_ParametersChanged()
        {
            if (mpDebugBoundingBoxGroupBoxUpdate != null)
            {
                mpDebugBoundingBoxGroupBoxUpdate.Update();
            }
        }

        /// <summary>
        /// This and the widget handlers below do not read any widget value. They only tell
        /// subscribers that something changed.
        /// </summary>
        private void mpEnvelopeSizeVoxelsUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            RaiseParametersChanged();
        }

        private void mpVolumeSizeUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            RaiseParametersChanged();
        }

        private void mpNumberOfOctreeLevelsUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            RaiseParametersChanged();
        }

        private void mpSegmentationThresholdUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            RaiseParametersChanged();
        }

        private void mpTangentFilterSizeUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            RaiseParametersChanged();
        }

        private void mpTangentFilteringLevelUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            RaiseParametersChanged();
        }

        private void mpReconstructionFilterTypeComboBox_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            RaiseParametersChanged();
        }

        private void mpParallelCurvesCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            RaiseParametersChanged();
        }

        private void mpCurveRegistrationCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            RaiseParametersChanged();
        }

        /// <summary>
        /// Scroll fires for user moves of the trackbar, not for Value changes made in code.
        /// </summary>
        private void mpFacetsSpikeFilterTrackBar_Scroll(object sender, System.EventArgs e)
        {
            RaiseParametersChanged();
        }

        private void mpFacetsFillPositioningFeaturesCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            RaiseParametersChanged();
        }

        private void SurfaceReconstructionHandyScanGuiControl_VisibleChanged(object sender, System.EventArgs e)
        {
        }

        private void mpLogGui_ParametersChanged()
        {
            RaiseParametersChanged();
        }

        /// <summary>
        /// Moving the bounding box is turned off before the display mode changes, so a move does
        /// not carry over into the new mode.
        /// </summary>
        private void mpViewer3dStateComboBox_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if (mpDebugBoundingBoxParameters != null)
            {
                mpDebugBoundingBoxParameters.SetMovingBoundingBox(false);
            }

            mpSurfaceReconstructionHandyScanGuiViewer.SetDisplayMode(mpViewer3dStateComboBox.SelectedIndex);
        }

        private void mpViewer3dMouseModeComboBox_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // The selected index goes to the viewer unchanged, so the order of entries in this
            // combo is the mouse mode number.
            mpSurfaceReconstructionHandyScanGuiViewer.SetMouseMode(mpViewer3dMouseModeComboBox.SelectedIndex);
        }

        private void mpRefreshViewer3dButton_Click(object sender, System.EventArgs e)
        {
            // The viewpoint reset is queued first, then Update redraws the view using it.
            mpSurfaceReconstructionHandyScanGuiViewer.CreateViewpointScanCommand(ResetViewpoint.ToSensorViewpoint);
            mpSurfaceReconstructionHandyScanGuiViewer.Update();
        }

        /// <summary>
        /// The viewer is redrawn even when no process is attached, but only the parameters object
        /// actually turns the box on or off.
        /// </summary>
        private void mpUseDebugBoudingBoxCheckBox_CheckStateChanged(object sender, System.EventArgs e)
        {
            if (mpDebugBoundingBoxParameters != null)
            {
                mpDebugBoundingBoxParameters.ActivateDebugBoundingBox(mpUseDebugBoudingBoxCheckBox.Checked);
            }
            mpSurfaceReconstructionHandyScanGuiViewer.Update();

            if (mpDebugBoundingBoxGroupBoxUpdate != null)
            {
                mpDebugBoundingBoxGroupBoxUpdate.Update();
            }
        }

        private void mpMoveDebugBoundingBoxButton_CheckStateChanged(object sender, System.EventArgs e)
        {
            // When the updater sets Checked from code, CheckStateChanged still fires. The
            // IsCurrentlyUpdating check stops that change from being fed back into the parameters
            // object and triggering another group box update.
            if ((mpDebugBoundingBoxParameters != null) && (!ControlUpdateBase.GetUpdater(mpMoveDebugBoundingBoxButton).IsCurrentlyUpdating()))
            {
                mpDebugBoundingBoxParameters.SetMovingBoundingBox(mpMoveDebugBoundingBoxButton.Checked);
                if (mpDebugBoundingBoxGroupBoxUpdate != null)
                {
                    mpDebugBoundingBoxGroupBoxUpdate.Update();
                }
                mpSurfaceReconstructionHandyScanGuiViewer.Update();
            }
        }

        /// <summary>
        /// Apply commits the entered values. Cancel below resets them instead. Both refresh the
        /// group box before redrawing the viewer.
        /// </summary>
        private void mpApplyDebugBoundingBoxButton_Click(object sender, System.EventArgs e)
        {
            if (mpDebugBoundingBoxParameters != null)
            {
                mpDebugBoundingBoxParameters.ApplyParameters();

                if (mpDebugBoundingBoxGroupBoxUpdate != null)
                {
                    mpDebugBoundingBoxGroupBoxUpdate.Update();
                }

                mpSurfaceReconstructionHandyScanGuiViewer.Update();
            }
        }

        private void mpCancelDebugBoundingBoxButton_Click(object sender, System.EventArgs e)
        {
            if (mpDebugBoundingBoxParameters != null)
            {
                mpDebugBoundingBoxParameters.ResetParameters();

                if (mpDebugBoundingBoxGroupBoxUpdate != null)
                {
                    mpDebugBoundingBoxGroupBoxUpdate.Update();
                }

                mpSurfaceReconstructionHandyScanGuiViewer.Update();
            }
        }

        /// <summary>
        /// Creates and lays out every widget and wires most event handlers. It sets these ranges:
        /// voxel size 1–15, octree levels 1–16, volume size 100–10000, threshold up to 50,
        /// filtering level up to 10, and spike filter 0–100 in steps of 10. Apply and Cancel start
        /// disabled. Layout is suspended around the setup and resumed afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.mpDataTagLabel = new System.Windows.Forms.Label();
            this.mpDataTagTextBox = new System.Windows.Forms.TextBox();
            this.mpStatusTextBox = new System.Windows.Forms.TextBox();
            this.mpStatusLabel = new System.Windows.Forms.Label();
            this.mpEnvelopeSizeVoxelsUpDown = new System.Windows.Forms.NumericUpDown();
            this.mpEnvelopeSizeVoxelsLabel = new System.Windows.Forms.Label();
            this.mpNumberOfOctreeLevelsUpDown = new System.Windows.Forms.NumericUpDown();
            this.mpNumberOfOctreeLevelsLabel = new System.Windows.Forms.Label();
            this.mpVolumeSizeUpDown = new System.Windows.Forms.NumericUpDown();
            this.mpVolumeSizeLabel = new System.Windows.Forms.Label();
            this.mpSegmentationThresholdUpDown = new System.Windows.Forms.NumericUpDown();
            this.mpSegmentationThresholdLabel = new System.Windows.Forms.Label();
            this.mpTangentFilterSizeUpDown = new System.Windows.Forms.NumericUpDown();
            this.mpTangentFilterSizeLabel = new System.Windows.Forms.Label();
            this.mpTangentFilteringLevelUpDown = new System.Windows.Forms.NumericUpDown();
            this.mpTangentFilteringLevelLabel = new System.Windows.Forms.Label();
            this.mpDebugFileSaveDialog = new System.Windows.Forms.SaveFileDialog();
            this.mpOptimizeSurfaceButton = new System.Windows.Forms.Button();
            this.mpCurveRegistrationCheckBox = new System.Windows.Forms.CheckBox();
            this.mpElapsedTimeTextBox = new System.Windows.Forms.TextBox();
            this.mpElapsedTimeLabel = new System.Windows.Forms.Label();
            this.mpUpdateScanButton = new System.Windows.Forms.Button();
            this.mpCurveArrayFileSaveDialog = new System.Windows.Forms.SaveFileDialog();
            this.mpCurveArrayFileOpenDialog = new System.Windows.Forms.OpenFileDialog();
            this.mpPointCloudFileSaveDialog = new System.Windows.Forms.SaveFileDialog();
            this.mpTaskPane = new XPExplorerBar.TaskPane();
            this.mpStatusExpando = new XPExplorerBar.Expando();
            this.mpSurfaceParametersExpando = new XPExplorerBar.Expando();
            this.mpOptimizeTextureButton = new System.Windows.Forms.Button();
            this.mpFacetsParametersExpando = new XPExplorerBar.Expando();
            this.mpFacetsFillPositioningFeaturesCheckBox = new System.Windows.Forms.CheckBox();
            this.mpFacetsSpikeFilterLabel = new System.Windows.Forms.Label();
            this.mpFacetsSpikeFilterTrackBar = new System.Windows.Forms.TrackBar();
            this.mpFacetsOffLabel = new System.Windows.Forms.Label();
            this.mpFacetsMaxLabel = new System.Windows.Forms.Label();
            this.mpResultsTabControl = new System.Windows.Forms.TabControl();
            this.mpViewer3dTabPage = new System.Windows.Forms.TabPage();
            this.mpDebugBoundingBoxGroupBox = new System.Windows.Forms.GroupBox();
            this.mpMovePanel = new System.Windows.Forms.Panel();
            this.mpMoveDebugBoundingBoxButton = new System.Windows.Forms.CheckBox();
            this.mpUseDebugBoudingBoxCheckBox = new System.Windows.Forms.CheckBox();
            this.mpCancelDebugBoundingBoxButton = new System.Windows.Forms.Button();
            this.mpDebugBoundingBoxPositionLabel = new System.Windows.Forms.Label();
            this.mpDebugBoundingBoxPositionXTextBox = new System.Windows.Forms.TextBox();
            this.mpDebugBoundingBoxPositionYTextBox = new System.Windows.Forms.TextBox();
            this.mpDebugBoundingBoxPositionZTextBox = new System.Windows.Forms.TextBox();
            this.mpDebugBoundingBoxAngleLabel = new System.Windows.Forms.Label();
            this.mpDebugBoundingBoxAngleYTextBox = new System.Windows.Forms.TextBox();
            this.mpDebugBoundingBoxAngleZTextBox = new System.Windows.Forms.TextBox();
            this.mpDebugBoundingBoxAngleXTextBox = new System.Windows.Forms.TextBox();
            this.mpDebugBoundingBoxPositionUnitLabel = new System.Windows.Forms.Label();
            this.mpDebugBoundingBoxAngleUnitLabel = new System.Windows.Forms.Label();
            this.mpDebugBoundingBoxSizeLabel = new System.Windows.Forms.Label();
            this.mpDebugBoundingBoxSizeUnitLabel = new System.Windows.Forms.Label();
            this.mpDebugBoundingBoxSizeTextBox = new System.Windows.Forms.TextBox();
            this.mpApplyDebugBoundingBoxButton = new System.Windows.Forms.Button();
            this.mpRefreshViewer3dButton = new System.Windows.Forms.Button();
            this.mpViewer3dMouseModeLabel = new System.Windows.Forms.Label();
            this.mpViewer3dMouseModeComboBox = new System.Windows.Forms.ComboBox();
            this.mpViewer3dStateLabel = new System.Windows.Forms.Label();
            this.mpViewer3dStateComboBox = new System.Windows.Forms.ComboBox();
            this.mpViewer3d = new Viewer3d.Viewer3dControl();
            ((System.ComponentModel.ISupportInitialize)(this.mpEnvelopeSizeVoxelsUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpNumberOfOctreeLevelsUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpVolumeSizeUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpSegmentationThresholdUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpTangentFilterSizeUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpTangentFilteringLevelUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpTaskPane)).BeginInit();
            this.mpTaskPane.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpStatusExpando)).BeginInit();
            this.mpStatusExpando.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpSurfaceParametersExpando)).BeginInit();
            this.mpSurfaceParametersExpando.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpFacetsParametersExpando)).BeginInit();
            this.mpFacetsParametersExpando.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpFacetsSpikeFilterTrackBar)).BeginInit();
            this.mpResultsTabControl.SuspendLayout();
            this.mpViewer3dTabPage.SuspendLayout();
            this.mpDebugBoundingBoxGroupBox.SuspendLayout();
            this.mpMovePanel.SuspendLayout();
            this.SuspendLayout();
            // mpDataTagLabel
            this.mpDataTagLabel.Location = new System.Drawing.Point(16, 68);
            this.mpDataTagLabel.Name = "mpDataTagLabel";
            this.mpDataTagLabel.Size = new System.Drawing.Size(72, 16);
            this.mpDataTagLabel.TabIndex = 1;
            this.mpDataTagLabel.Text = "Data Tag";
            // mpDataTagTextBox
            this.mpDataTagTextBox.Location = new System.Drawing.Point(96, 64);
            this.mpDataTagTextBox.Name = "mpDataTagTextBox";
            this.mpDataTagTextBox.ReadOnly = true;
            this.mpDataTagTextBox.Size = new System.Drawing.Size(80, 21);
            this.mpDataTagTextBox.TabIndex = 6;
            // mpStatusTextBox
            this.mpStatusTextBox.Location = new System.Drawing.Point(96, 33);
            this.mpStatusTextBox.Name = "mpStatusTextBox";
            this.mpStatusTextBox.ReadOnly = true;
            this.mpStatusTextBox.Size = new System.Drawing.Size(80, 21);
            this.mpStatusTextBox.TabIndex = 13;
            // mpStatusLabel
            this.mpStatusLabel.Location = new System.Drawing.Point(16, 36);
            this.mpStatusLabel.Name = "mpStatusLabel";
            this.mpStatusLabel.Size = new System.Drawing.Size(72, 16);
            this.mpStatusLabel.TabIndex = 12;
            this.mpStatusLabel.Text = "Status";
            // mpEnvelopeSizeVoxelsUpDown
            this.mpEnvelopeSizeVoxelsUpDown.Location = new System.Drawing.Point(113, 32);
            this.mpEnvelopeSizeVoxelsUpDown.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.mpEnvelopeSizeVoxelsUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mpEnvelopeSizeVoxelsUpDown.Name = "mpEnvelopeSizeVoxelsUpDown";
            this.mpEnvelopeSizeVoxelsUpDown.Size = new System.Drawing.Size(64, 21);
            this.mpEnvelopeSizeVoxelsUpDown.TabIndex = 44;
            this.mpEnvelopeSizeVoxelsUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mpEnvelopeSizeVoxelsUpDown.ValueChanged += new System.EventHandler(this.mpEnvelopeSizeVoxelsUpDown_ValueChanged);
            // mpEnvelopeSizeVoxelsLabel
            this.mpEnvelopeSizeVoxelsLabel.Location = new System.Drawing.Point(16, 40);
            this.mpEnvelopeSizeVoxelsLabel.Name = "mpEnvelopeSizeVoxelsLabel";
            this.mpEnvelopeSizeVoxelsLabel.Size = new System.Drawing.Size(80, 16);
            this.mpEnvelopeSizeVoxelsLabel.TabIndex = 43;
            this.mpEnvelopeSizeVoxelsLabel.Text = "Voxel Size";
            // mpNumberOfOctreeLevelsUpDown
            this.mpNumberOfOctreeLevelsUpDown.Location = new System.Drawing.Point(113, 96);
            this.mpNumberOfOctreeLevelsUpDown.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.mpNumberOfOctreeLevelsUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mpNumberOfOctreeLevelsUpDown.Name = "mpNumberOfOctreeLevelsUpDown";
            this.mpNumberOfOctreeLevelsUpDown.Size = new System.Drawing.Size(64, 21);
            this.mpNumberOfOctreeLevelsUpDown.TabIndex = 46;
            this.mpNumberOfOctreeLevelsUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mpNumberOfOctreeLevelsUpDown.ValueChanged += new System.EventHandler(this.mpNumberOfOctreeLevelsUpDown_ValueChanged);
            // mpNumberOfOctreeLevelsLabel
            this.mpNumberOfOctreeLevelsLabel.Location = new System.Drawing.Point(16, 104);
            this.mpNumberOfOctreeLevelsLabel.Name = "mpNumberOfOctreeLevelsLabel";
            this.mpNumberOfOctreeLevelsLabel.Size = new System.Drawing.Size(80, 16);
            this.mpNumberOfOctreeLevelsLabel.TabIndex = 45;
            this.mpNumberOfOctreeLevelsLabel.Text = "Octree Levels";
            // mpVolumeSizeUpDown
            this.mpVolumeSizeUpDown.Location = new System.Drawing.Point(113, 64);
            this.mpVolumeSizeUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.mpVolumeSizeUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.mpVolumeSizeUpDown.Name = "mpVolumeSizeUpDown";
            this.mpVolumeSizeUpDown.Size = new System.Drawing.Size(64, 21);
            this.mpVolumeSizeUpDown.TabIndex = 48;
            this.mpVolumeSizeUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.mpVolumeSizeUpDown.ValueChanged += new System.EventHandler(this.mpVolumeSizeUpDown_ValueChanged);
            // mpVolumeSizeLabel
            this.mpVolumeSizeLabel.Location = new System.Drawing.Point(16, 72);
            this.mpVolumeSizeLabel.Name = "mpVolumeSizeLabel";
            this.mpVolumeSizeLabel.Size = new System.Drawing.Size(80, 16);
            this.mpVolumeSizeLabel.TabIndex = 47;
            this.mpVolumeSizeLabel.Text = "Volume Size";
            // mpSegmentationThresholdUpDown
            this.mpSegmentationThresholdUpDown.Location = new System.Drawing.Point(113, 128);
            this.mpSegmentationThresholdUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.mpSegmentationThresholdUpDown.Name = "mpSegmentationThresholdUpDown";
            this.mpSegmentationThresholdUpDown.Size = new System.Drawing.Size(64, 21);
            this.mpSegmentationThresholdUpDown.TabIndex = 50;
            this.mpSegmentationThresholdUpDown.ValueChanged += new System.EventHandler(this.mpSegmentationThresholdUpDown_ValueChanged);
            // mpSegmentationThresholdLabel
            this.mpSegmentationThresholdLabel.Location = new System.Drawing.Point(16, 136);
            this.mpSegmentationThresholdLabel.Name = "mpSegmentationThresholdLabel";
            this.mpSegmentationThresholdLabel.Size = new System.Drawing.Size(80, 16);
            this.mpSegmentationThresholdLabel.TabIndex = 49;
            this.mpSegmentationThresholdLabel.Text = "Threshold";
            // mpTangentFilterSizeUpDown
            this.mpTangentFilterSizeUpDown.Location = new System.Drawing.Point(113, 160);
            this.mpTangentFilterSizeUpDown.Name = "mpTangentFilterSizeUpDown";
            this.mpTangentFilterSizeUpDown.Size = new System.Drawing.Size(64, 21);
            this.mpTangentFilterSizeUpDown.TabIndex = 52;
            this.mpTangentFilterSizeUpDown.ValueChanged += new System.EventHandler(this.mpTangentFilterSizeUpDown_ValueChanged);
            // mpTangentFilterSizeLabel
            this.mpTangentFilterSizeLabel.Location = new System.Drawing.Point(16, 168);
            this.mpTangentFilterSizeLabel.Name = "mpTangentFilterSizeLabel";
            this.mpTangentFilterSizeLabel.Size = new System.Drawing.Size(80, 16);
            this.mpTangentFilterSizeLabel.TabIndex = 51;
            this.mpTangentFilterSizeLabel.Text = "Filter Size";
            // mpTangentFilteringLevelUpDown
            this.mpTangentFilteringLevelUpDown.Location = new System.Drawing.Point(113, 192);
            this.mpTangentFilteringLevelUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.mpTangentFilteringLevelUpDown.Name = "mpTangentFilteringLevelUpDown";
            this.mpTangentFilteringLevelUpDown.Size = new System.Drawing.Size(64, 21);
            this.mpTangentFilteringLevelUpDown.TabIndex = 54;
            this.mpTangentFilteringLevelUpDown.ValueChanged += new System.EventHandler(this.mpTangentFilteringLevelUpDown_ValueChanged);
            // mpTangentFilteringLevelLabel
            this.mpTangentFilteringLevelLabel.Location = new System.Drawing.Point(16, 200);
            this.mpTangentFilteringLevelLabel.Name = "mpTangentFilteringLevelLabel";
            this.mpTangentFilteringLevelLabel.Size = new System.Drawing.Size(80, 16);
            this.mpTangentFilteringLevelLabel.TabIndex = 53;
            this.mpTangentFilteringLevelLabel.Text = "Filtering Level";
            // mpDebugFileSaveDialog
            this.mpDebugFileSaveDialog.Filter = "All Files (*.*)|*.*";
            // mpOptimizeSurfaceButton
            this.mpOptimizeSurfaceButton.Location = new System.Drawing.Point(19, 277);
            this.mpOptimizeSurfaceButton.Name = "mpOptimizeSurfaceButton";
            this.mpOptimizeSurfaceButton.Size = new System.Drawing.Size(160, 24);
            this.mpOptimizeSurfaceButton.TabIndex = 69;
            this.mpOptimizeSurfaceButton.Text = "Refine Surface";
            this.mpOptimizeSurfaceButton.Click += new System.EventHandler(this.mpOptimizeSurfaceButton_Click);
            // mpCurveRegistrationCheckBox
            this.mpCurveRegistrationCheckBox.Location = new System.Drawing.Point(19, 219);
            this.mpCurveRegistrationCheckBox.Name = "mpCurveRegistrationCheckBox";
            this.mpCurveRegistrationCheckBox.Size = new System.Drawing.Size(160, 16);
            this.mpCurveRegistrationCheckBox.TabIndex = 71;
            this.mpCurveRegistrationCheckBox.Text = "On-Line Curve Registration";
            this.mpCurveRegistrationCheckBox.CheckedChanged += new System.EventHandler(this.mpCurveRegistrationCheckBox_CheckedChanged);
            // mpElapsedTimeTextBox
            this.mpElapsedTimeTextBox.Location = new System.Drawing.Point(96, 96);
            this.mpElapsedTimeTextBox.Name = "mpElapsedTimeTextBox";
            this.mpElapsedTimeTextBox.ReadOnly = true;
            this.mpElapsedTimeTextBox.Size = new System.Drawing.Size(80, 21);
            this.mpElapsedTimeTextBox.TabIndex = 73;
            // mpElapsedTimeLabel
            this.mpElapsedTimeLabel.Location = new System.Drawing.Point(16, 100);
            this.mpElapsedTimeLabel.Name = "mpElapsedTimeLabel";
            this.mpElapsedTimeLabel.Size = new System.Drawing.Size(72, 16);
            this.mpElapsedTimeLabel.TabIndex = 72;
            this.mpElapsedTimeLabel.Text = "Time (msec)";
            // mpUpdateScanButton
            this.mpUpdateScanButton.Location = new System.Drawing.Point(19, 243);
            this.mpUpdateScanButton.Name = "mpUpdateScanButton";
            this.mpUpdateScanButton.Size = new System.Drawing.Size(160, 24);
            this.mpUpdateScanButton.TabIndex = 74;
            this.mpUpdateScanButton.Text = "Update Scan";
            this.mpUpdateScanButton.Click += new System.EventHandler(this.mpUpdateScanButton_Click);
            // mpCurveArrayFileSaveDialog
            this.mpCurveArrayFileSaveDialog.Filter = "Curve Array Files (*.txt)|*.txt|All Files (*.*)|*.*";
            // mpCurveArrayFileOpenDialog
            this.mpCurveArrayFileOpenDialog.Filter = "Curve Array Files (*.txt)|*.txt|All Files (*.*)|*.*";
            // mpPointCloudFileSaveDialog
            this.mpPointCloudFileSaveDialog.Filter = "Point Cloud Files (*.txt)|*.txt|All Files (*.*)|*.*";
            // mpTaskPane
            this.mpTaskPane.AutoScroll = true;
            this.mpTaskPane.AutoScrollMargin = new System.Drawing.Size(12, 12);
            this.mpTaskPane.Expandos.AddRange(new XPExplorerBar.Expando[] {
            this.mpStatusExpando,
            this.mpSurfaceParametersExpando,
            this.mpFacetsParametersExpando});
            this.mpTaskPane.Location = new System.Drawing.Point(8, 8);
            this.mpTaskPane.Name = "mpTaskPane";
            this.mpTaskPane.Size = new System.Drawing.Size(232, 576);
            this.mpTaskPane.TabIndex = 89;
            // mpStatusExpando
            this.mpStatusExpando.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top;
            this.mpStatusExpando.Animate = true;
            this.mpStatusExpando.Available = true;
            this.mpStatusExpando.ExpandedHeight = 128;
            this.mpStatusExpando.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mpStatusExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpElapsedTimeTextBox,
            this.mpElapsedTimeLabel,
            this.mpStatusLabel,
            this.mpStatusTextBox,
            this.mpDataTagTextBox,
            this.mpDataTagLabel});
            this.mpStatusExpando.Location = new System.Drawing.Point(12, 12);
            this.mpStatusExpando.Name = "mpStatusExpando";
            this.mpStatusExpando.Size = new System.Drawing.Size(191, 128);
            this.mpStatusExpando.TabIndex = 0;
            this.mpStatusExpando.Text = "Status";
            // mpSurfaceParametersExpando
            this.mpSurfaceParametersExpando.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top;
            this.mpSurfaceParametersExpando.Animate = true;
            this.mpSurfaceParametersExpando.Available = true;
            this.mpSurfaceParametersExpando.ExpandedHeight = 342;
            this.mpSurfaceParametersExpando.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mpSurfaceParametersExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpCurveRegistrationCheckBox,
            this.mpUpdateScanButton,
            this.mpEnvelopeSizeVoxelsUpDown,
            this.mpEnvelopeSizeVoxelsLabel,
            this.mpNumberOfOctreeLevelsUpDown,
            this.mpNumberOfOctreeLevelsLabel,
            this.mpVolumeSizeUpDown,
            this.mpVolumeSizeLabel,
            this.mpSegmentationThresholdUpDown,
            this.mpSegmentationThresholdLabel,
            this.mpTangentFilterSizeUpDown,
            this.mpTangentFilterSizeLabel,
            this.mpTangentFilteringLevelUpDown,
            this.mpTangentFilteringLevelLabel,
            this.mpOptimizeSurfaceButton,
            this.mpOptimizeTextureButton});
            this.mpSurfaceParametersExpando.Location = new System.Drawing.Point(12, 152);
            this.mpSurfaceParametersExpando.Name = "mpSurfaceParametersExpando";
            this.mpSurfaceParametersExpando.Size = new System.Drawing.Size(191, 342);
            this.mpSurfaceParametersExpando.TabIndex = 1;
            this.mpSurfaceParametersExpando.Text = "Surface Parameters";
            // mpOptimizeTextureButton
            this.mpOptimizeTextureButton.Location = new System.Drawing.Point(19, 311);
            this.mpOptimizeTextureButton.Name = "mpOptimizeTextureButton";
            this.mpOptimizeTextureButton.Size = new System.Drawing.Size(160, 24);
            this.mpOptimizeTextureButton.TabIndex = 75;
            this.mpOptimizeTextureButton.Text = "Optimize Texture";
            this.mpOptimizeTextureButton.Click += new System.EventHandler(this.mpOptimizeTextureButton_Click);
            // mpFacetsParametersExpando
            this.mpFacetsParametersExpando.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top;
            this.mpFacetsParametersExpando.Animate = true;
            this.mpFacetsParametersExpando.Available = true;
            this.mpFacetsParametersExpando.ExpandedHeight = 125;
            this.mpFacetsParametersExpando.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mpFacetsParametersExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpFacetsFillPositioningFeaturesCheckBox,
            this.mpFacetsSpikeFilterLabel,
            this.mpFacetsSpikeFilterTrackBar,
            this.mpFacetsOffLabel,
            this.mpFacetsMaxLabel});
            this.mpFacetsParametersExpando.Location = new System.Drawing.Point(12, 506);
            this.mpFacetsParametersExpando.Name = "mpFacetsParametersExpando";
            this.mpFacetsParametersExpando.Size = new System.Drawing.Size(191, 125);
            this.mpFacetsParametersExpando.TabIndex = 9;
            this.mpFacetsParametersExpando.Text = "Facets Parameters";
            // mpFacetsFillPositioningFeaturesCheckBox
            this.mpFacetsFillPositioningFeaturesCheckBox.Location = new System.Drawing.Point(16, 96);
            this.mpFacetsFillPositioningFeaturesCheckBox.Name = "mpFacetsFillPositioningFeaturesCheckBox";
            this.mpFacetsFillPositioningFeaturesCheckBox.Size = new System.Drawing.Size(184, 16);
            this.mpFacetsFillPositioningFeaturesCheckBox.TabIndex = 7;
            this.mpFacetsFillPositioningFeaturesCheckBox.Text = "Fill Positioning Features";
            this.mpFacetsFillPositioningFeaturesCheckBox.CheckedChanged += new System.EventHandler(this.mpFacetsFillPositioningFeaturesCheckBox_CheckedChanged);
            // mpFacetsSpikeFilterLabel
            this.mpFacetsSpikeFilterLabel.Location = new System.Drawing.Point(16, 32);
            this.mpFacetsSpikeFilterLabel.Name = "mpFacetsSpikeFilterLabel";
            this.mpFacetsSpikeFilterLabel.Size = new System.Drawing.Size(64, 16);
            this.mpFacetsSpikeFilterLabel.TabIndex = 8;
            this.mpFacetsSpikeFilterLabel.Text = "Spike Filter";
            // mpFacetsSpikeFilterTrackBar
            this.mpFacetsSpikeFilterTrackBar.LargeChange = 10;
            this.mpFacetsSpikeFilterTrackBar.Location = new System.Drawing.Point(40, 56);
            this.mpFacetsSpikeFilterTrackBar.Maximum = 100;
            this.mpFacetsSpikeFilterTrackBar.Name = "mpFacetsSpikeFilterTrackBar";
            this.mpFacetsSpikeFilterTrackBar.Size = new System.Drawing.Size(112, 45);
            this.mpFacetsSpikeFilterTrackBar.SmallChange = 10;
            this.mpFacetsSpikeFilterTrackBar.TabIndex = 9;
            this.mpFacetsSpikeFilterTrackBar.TickFrequency = 10;
            this.mpFacetsSpikeFilterTrackBar.Scroll += new System.EventHandler(this.mpFacetsSpikeFilterTrackBar_Scroll);
            // mpFacetsOffLabel
            this.mpFacetsOffLabel.Location = new System.Drawing.Point(16, 61);
            this.mpFacetsOffLabel.Name = "mpFacetsOffLabel";
            this.mpFacetsOffLabel.Size = new System.Drawing.Size(24, 16);
            this.mpFacetsOffLabel.TabIndex = 10;
            this.mpFacetsOffLabel.Text = "Off";
            // mpFacetsMaxLabel
            this.mpFacetsMaxLabel.Location = new System.Drawing.Point(152, 59);
            this.mpFacetsMaxLabel.Name = "mpFacetsMaxLabel";
            this.mpFacetsMaxLabel.Size = new System.Drawing.Size(32, 16);
            this.mpFacetsMaxLabel.TabIndex = 11;
            this.mpFacetsMaxLabel.Text = "Max";
            // mpResultsTabControl
            this.mpResultsTabControl.Controls.Add(this.mpViewer3dTabPage);
            this.mpResultsTabControl.Location = new System.Drawing.Point(248, 8);
            this.mpResultsTabControl.Name = "mpResultsTabControl";
            this.mpResultsTabControl.SelectedIndex = 0;
            this.mpResultsTabControl.Size = new System.Drawing.Size(680, 581);
            this.mpResultsTabControl.TabIndex = 90;
            // mpViewer3dTabPage
            this.mpViewer3dTabPage.Controls.Add(this.mpDebugBoundingBoxGroupBox);
            this.mpViewer3dTabPage.Controls.Add(this.mpRefreshViewer3dButton);
            this.mpViewer3dTabPage.Controls.Add(this.mpViewer3dMouseModeLabel);
            this.mpViewer3dTabPage.Controls.Add(this.mpViewer3dMouseModeComboBox);
            this.mpViewer3dTabPage.Controls.Add(this.mpViewer3dStateLabel);
            this.mpViewer3dTabPage.Controls.Add(this.mpViewer3dStateComboBox);
            this.mpViewer3dTabPage.Controls.Add(this.mpViewer3d);
            this.mpViewer3dTabPage.Location = new System.Drawing.Point(4, 22);
            this.mpViewer3dTabPage.Name = "mpViewer3dTabPage";
            this.mpViewer3dTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.mpViewer3dTabPage.Size = new System.Drawing.Size(672, 555);
            this.mpViewer3dTabPage.TabIndex = 1;
            this.mpViewer3dTabPage.Text = "Surface Display";
            this.mpViewer3dTabPage.UseVisualStyleBackColor = true;
            // mpDebugBoundingBoxGroupBox
            this.mpDebugBoundingBoxGroupBox.Controls.Add(this.mpMovePanel);
            this.mpDebugBoundingBoxGroupBox.Controls.Add(this.mpUseDebugBoudingBoxCheckBox);
            this.mpDebugBoundingBoxGroupBox.Controls.Add(this.mpCancelDebugBoundingBoxButton);
            this.mpDebugBoundingBoxGroupBox.Controls.Add(this.mpDebugBoundingBoxPositionLabel);
            this.mpDebugBoundingBoxGroupBox.Controls.Add(this.mpDebugBoundingBoxPositionXTextBox);
            this.mpDebugBoundingBoxGroupBox.Controls.Add(this.mpDebugBoundingBoxPositionYTextBox);
            this.mpDebugBoundingBoxGroupBox.Controls.Add(this.mpDebugBoundingBoxPositionZTextBox);
            this.mpDebugBoundingBoxGroupBox.Controls.Add(this.mpDebugBoundingBoxAngleLabel);
            this.mpDebugBoundingBoxGroupBox.Controls.Add(this.mpDebugBoundingBoxAngleYTextBox);
            this.mpDebugBoundingBoxGroupBox.Controls.Add(this.mpDebugBoundingBoxAngleZTextBox);
            this.mpDebugBoundingBoxGroupBox.Controls.Add(this.mpDebugBoundingBoxAngleXTextBox);
            this.mpDebugBoundingBoxGroupBox.Controls.Add(this.mpDebugBoundingBoxPositionUnitLabel);
            this.mpDebugBoundingBoxGroupBox.Controls.Add(this.mpDebugBoundingBoxAngleUnitLabel);
            this.mpDebugBoundingBoxGroupBox.Controls.Add(this.mpDebugBoundingBoxSizeLabel);
            this.mpDebugBoundingBoxGroupBox.Controls.Add(this.mpDebugBoundingBoxSizeUnitLabel);
            this.mpDebugBoundingBoxGroupBox.Controls.Add(this.mpDebugBoundingBoxSizeTextBox);
            this.mpDebugBoundingBoxGroupBox.Controls.Add(this.mpApplyDebugBoundingBoxButton);
            this.mpDebugBoundingBoxGroupBox.Location = new System.Drawing.Point(6, 491);
            this.mpDebugBoundingBoxGroupBox.Name = "mpDebugBoundingBoxGroupBox";
            this.mpDebugBoundingBoxGroupBox.Size = new System.Drawing.Size(662, 61);
            this.mpDebugBoundingBoxGroupBox.TabIndex = 96;
            this.mpDebugBoundingBoxGroupBox.TabStop = false;
            this.mpDebugBoundingBoxGroupBox.Text = "Debug Bounding Box";
            // mpMovePanel
            this.mpMovePanel.Controls.Add(this.mpMoveDebugBoundingBoxButton);
            this.mpMovePanel.Location = new System.Drawing.Point(407, 16);
            this.mpMovePanel.Name = "mpMovePanel";
            this.mpMovePanel.Size = new System.Drawing.Size(81, 39);
            this.mpMovePanel.TabIndex = 115;
            // mpMoveDebugBoundingBoxButton
            this.mpMoveDebugBoundingBoxButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.mpMoveDebugBoundingBoxButton.BackColor = System.Drawing.SystemColors.Control;
            this.mpMoveDebugBoundingBoxButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mpMoveDebugBoundingBoxButton.Location = new System.Drawing.Point(3, 8);
            this.mpMoveDebugBoundingBoxButton.Name = "mpMoveDebugBoundingBoxButton";
            this.mpMoveDebugBoundingBoxButton.Size = new System.Drawing.Size(75, 24);
            this.mpMoveDebugBoundingBoxButton.TabIndex = 111;
            this.mpMoveDebugBoundingBoxButton.Text = "Move";
            this.mpMoveDebugBoundingBoxButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.mpMoveDebugBoundingBoxButton.UseVisualStyleBackColor = false;
            this.mpMoveDebugBoundingBoxButton.CheckStateChanged += new System.EventHandler(this.mpMoveDebugBoundingBoxButton_CheckStateChanged);
            // mpUseDebugBoudingBoxCheckBox
            this.mpUseDebugBoudingBoxCheckBox.AutoSize = true;
            this.mpUseDebugBoudingBoxCheckBox.Location = new System.Drawing.Point(10, 14);
            this.mpUseDebugBoudingBoxCheckBox.Name = "mpUseDebugBoudingBoxCheckBox";
            this.mpUseDebugBoudingBoxCheckBox.Size = new System.Drawing.Size(149, 17);
            this.mpUseDebugBoudingBoxCheckBox.TabIndex = 97;
            this.mpUseDebugBoudingBoxCheckBox.Text = "Use Debug Bounding Box";
            this.mpUseDebugBoudingBoxCheckBox.UseVisualStyleBackColor = true;
            this.mpUseDebugBoudingBoxCheckBox.CheckStateChanged += new System.EventHandler(this.mpUseDebugBoudingBoxCheckBox_CheckStateChanged);
            // mpCancelDebugBoundingBoxButton
            this.mpCancelDebugBoundingBoxButton.BackColor = System.Drawing.SystemColors.Control;
            this.mpCancelDebugBoundingBoxButton.Enabled = false;
            this.mpCancelDebugBoundingBoxButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mpCancelDebugBoundingBoxButton.Location = new System.Drawing.Point(575, 24);
            this.mpCancelDebugBoundingBoxButton.Name = "mpCancelDebugBoundingBoxButton";
            this.mpCancelDebugBoundingBoxButton.Size = new System.Drawing.Size(75, 24);
            this.mpCancelDebugBoundingBoxButton.TabIndex = 114;
            this.mpCancelDebugBoundingBoxButton.Text = "Cancel";
            this.mpCancelDebugBoundingBoxButton.UseVisualStyleBackColor = false;
            this.mpCancelDebugBoundingBoxButton.Click += new System.EventHandler(this.mpCancelDebugBoundingBoxButton_Click);
            // mpDebugBoundingBoxPositionLabel
            this.mpDebugBoundingBoxPositionLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mpDebugBoundingBoxPositionLabel.Location = new System.Drawing.Point(197, 11);
            this.mpDebugBoundingBoxPositionLabel.Name = "mpDebugBoundingBoxPositionLabel";
            this.mpDebugBoundingBoxPositionLabel.Size = new System.Drawing.Size(46, 21);
            this.mpDebugBoundingBoxPositionLabel.TabIndex = 101;
            this.mpDebugBoundingBoxPositionLabel.Text = "Position";
            this.mpDebugBoundingBoxPositionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // mpDebugBoundingBoxPositionXTextBox
            this.mpDebugBoundingBoxPositionXTextBox.Location = new System.Drawing.Point(243, 11);
            this.mpDebugBoundingBoxPositionXTextBox.Name = "mpDebugBoundingBoxPositionXTextBox";
            this.mpDebugBoundingBoxPositionXTextBox.Size = new System.Drawing.Size(40, 20);
            this.mpDebugBoundingBoxPositionXTextBox.TabIndex = 102;
            this.mpDebugBoundingBoxPositionXTextBox.Text = "0";
            this.mpDebugBoundingBoxPositionXTextBox.TextChanged += new System.EventHandler(this.mpDebugBoundingBoxPositionTextBox_TextChanged);
            // mpDebugBoundingBoxPositionYTextBox
            this.mpDebugBoundingBoxPositionYTextBox.Location = new System.Drawing.Point(289, 11);
            this.mpDebugBoundingBoxPositionYTextBox.Name = "mpDebugBoundingBoxPositionYTextBox";
            this.mpDebugBoundingBoxPositionYTextBox.Size = new System.Drawing.Size(40, 20);
            this.mpDebugBoundingBoxPositionYTextBox.TabIndex = 103;
            this.mpDebugBoundingBoxPositionYTextBox.Text = "0";
            this.mpDebugBoundingBoxPositionYTextBox.TextChanged += new System.EventHandler(this.mpDebugBoundingBoxPositionTextBox_TextChanged);
            // mpDebugBoundingBoxPositionZTextBox
            this.mpDebugBoundingBoxPositionZTextBox.Location = new System.Drawing.Point(335, 11);
            this.mpDebugBoundingBoxPositionZTextBox.Name = "mpDebugBoundingBoxPositionZTextBox";
            this.mpDebugBoundingBoxPositionZTextBox.Size = new System.Drawing.Size(40, 20);
            this.mpDebugBoundingBoxPositionZTextBox.TabIndex = 104;
            this.mpDebugBoundingBoxPositionZTextBox.Text = "0";
            this.mpDebugBoundingBoxPositionZTextBox.TextChanged += new System.EventHandler(this.mpDebugBoundingBoxPositionTextBox_TextChanged);
            // mpDebugBoundingBoxAngleLabel
            this.mpDebugBoundingBoxAngleLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mpDebugBoundingBoxAngleLabel.Location = new System.Drawing.Point(197, 36);
            this.mpDebugBoundingBoxAngleLabel.Name = "mpDebugBoundingBoxAngleLabel";
            this.mpDebugBoundingBoxAngleLabel.Size = new System.Drawing.Size(38, 21);
            this.mpDebugBoundingBoxAngleLabel.TabIndex = 106;
            this.mpDebugBoundingBoxAngleLabel.Text = "Angle";
            this.mpDebugBoundingBoxAngleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // mpDebugBoundingBoxAngleYTextBox
            this.mpDebugBoundingBoxAngleYTextBox.Location = new System.Drawing.Point(289, 36);
            this.mpDebugBoundingBoxAngleYTextBox.Name = "mpDebugBoundingBoxAngleYTextBox";
            this.mpDebugBoundingBoxAngleYTextBox.Size = new System.Drawing.Size(40, 20);
            this.mpDebugBoundingBoxAngleYTextBox.TabIndex = 108;
            this.mpDebugBoundingBoxAngleYTextBox.Text = "0";
            this.mpDebugBoundingBoxAngleYTextBox.TextChanged += new System.EventHandler(this.mpDebugBoundingBoxAngleTextBox_TextChanged);
            // mpDebugBoundingBoxAngleZTextBox
            this.mpDebugBoundingBoxAngleZTextBox.Location = new System.Drawing.Point(335, 36);
            this.mpDebugBoundingBoxAngleZTextBox.Name = "mpDebugBoundingBoxAngleZTextBox";
            this.mpDebugBoundingBoxAngleZTextBox.Size = new System.Drawing.Size(40, 20);
            this.mpDebugBoundingBoxAngleZTextBox.TabIndex = 109;
            this.mpDebugBoundingBoxAngleZTextBox.Text = "0";
            this.mpDebugBoundingBoxAngleZTextBox.TextChanged += new System.EventHandler(this.mpDebugBoundingBoxAngleTextBox_TextChanged);
            // mpDebugBoundingBoxAngleXTextBox
            this.mpDebugBoundingBoxAngleXTextBox.Location = new System.Drawing.Point(244, 36);
            this.mpDebugBoundingBoxAngleXTextBox.Name = "mpDebugBoundingBoxAngleXTextBox";
            this.mpDebugBoundingBoxAngleXTextBox.Size = new System.Drawing.Size(40, 20);
            this.mpDebugBoundingBoxAngleXTextBox.TabIndex = 107;
            this.mpDebugBoundingBoxAngleXTextBox.Text = "0";
            this.mpDebugBoundingBoxAngleXTextBox.TextChanged += new System.EventHandler(this.mpDebugBoundingBoxAngleTextBox_TextChanged);
            // mpDebugBoundingBoxPositionUnitLabel
            this.mpDebugBoundingBoxPositionUnitLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mpDebugBoundingBoxPositionUnitLabel.Location = new System.Drawing.Point(376, 10);
            this.mpDebugBoundingBoxPositionUnitLabel.Name = "mpDebugBoundingBoxPositionUnitLabel";
            this.mpDebugBoundingBoxPositionUnitLabel.Size = new System.Drawing.Size(24, 21);
            this.mpDebugBoundingBoxPositionUnitLabel.TabIndex = 105;
            this.mpDebugBoundingBoxPositionUnitLabel.Text = "mm";
            this.mpDebugBoundingBoxPositionUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // mpDebugBoundingBoxAngleUnitLabel
            this.mpDebugBoundingBoxAngleUnitLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mpDebugBoundingBoxAngleUnitLabel.Location = new System.Drawing.Point(376, 35);
            this.mpDebugBoundingBoxAngleUnitLabel.Name = "mpDebugBoundingBoxAngleUnitLabel";
            this.mpDebugBoundingBoxAngleUnitLabel.Size = new System.Drawing.Size(16, 21);
            this.mpDebugBoundingBoxAngleUnitLabel.TabIndex = 110;
            this.mpDebugBoundingBoxAngleUnitLabel.Text = "°";
            this.mpDebugBoundingBoxAngleUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // mpDebugBoundingBoxSizeLabel
            this.mpDebugBoundingBoxSizeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mpDebugBoundingBoxSizeLabel.Location = new System.Drawing.Point(7, 36);
            this.mpDebugBoundingBoxSizeLabel.Name = "mpDebugBoundingBoxSizeLabel";
            this.mpDebugBoundingBoxSizeLabel.Size = new System.Drawing.Size(69, 21);
            this.mpDebugBoundingBoxSizeLabel.TabIndex = 98;
            this.mpDebugBoundingBoxSizeLabel.Text = "Size";
            this.mpDebugBoundingBoxSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // mpDebugBoundingBoxSizeUnitLabel
            this.mpDebugBoundingBoxSizeUnitLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mpDebugBoundingBoxSizeUnitLabel.Location = new System.Drawing.Point(161, 35);
            this.mpDebugBoundingBoxSizeUnitLabel.Name = "mpDebugBoundingBoxSizeUnitLabel";
            this.mpDebugBoundingBoxSizeUnitLabel.Size = new System.Drawing.Size(30, 21);
            this.mpDebugBoundingBoxSizeUnitLabel.TabIndex = 100;
            this.mpDebugBoundingBoxSizeUnitLabel.Text = "mm";
            this.mpDebugBoundingBoxSizeUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // mpDebugBoundingBoxSizeTextBox
            this.mpDebugBoundingBoxSizeTextBox.Location = new System.Drawing.Point(82, 36);
            this.mpDebugBoundingBoxSizeTextBox.Name = "mpDebugBoundingBoxSizeTextBox";
            this.mpDebugBoundingBoxSizeTextBox.Size = new System.Drawing.Size(73, 20);
            this.mpDebugBoundingBoxSizeTextBox.TabIndex = 99;
            this.mpDebugBoundingBoxSizeTextBox.Text = "0";
            this.mpDebugBoundingBoxSizeTextBox.TextChanged += new System.EventHandler(this.mpDebugBoundingBoxSizeTextBox_TextChanged);
            // mpApplyDebugBoundingBoxButton
            this.mpApplyDebugBoundingBoxButton.BackColor = System.Drawing.SystemColors.Control;
            this.mpApplyDebugBoundingBoxButton.Enabled = false;
            this.mpApplyDebugBoundingBoxButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mpApplyDebugBoundingBoxButton.Location = new System.Drawing.Point(494, 24);
            this.mpApplyDebugBoundingBoxButton.Name = "mpApplyDebugBoundingBoxButton";
            this.mpApplyDebugBoundingBoxButton.Size = new System.Drawing.Size(75, 24);
            this.mpApplyDebugBoundingBoxButton.TabIndex = 113;
            this.mpApplyDebugBoundingBoxButton.Text = "Apply";
            this.mpApplyDebugBoundingBoxButton.UseVisualStyleBackColor = false;
            this.mpApplyDebugBoundingBoxButton.Click += new System.EventHandler(this.mpApplyDebugBoundingBoxButton_Click);
            // mpRefreshViewer3dButton
            this.mpRefreshViewer3dButton.Location = new System.Drawing.Point(556, 465);
            this.mpRefreshViewer3dButton.Name = "mpRefreshViewer3dButton";
            this.mpRefreshViewer3dButton.Size = new System.Drawing.Size(100, 24);
            this.mpRefreshViewer3dButton.TabIndex = 95;
            this.mpRefreshViewer3dButton.Text = "Refresh Viewer";
            this.mpRefreshViewer3dButton.UseVisualStyleBackColor = true;
            this.mpRefreshViewer3dButton.Click += new System.EventHandler(this.mpRefreshViewer3dButton_Click);
            // mpViewer3dMouseModeLabel
            this.mpViewer3dMouseModeLabel.AutoSize = true;
            this.mpViewer3dMouseModeLabel.Location = new System.Drawing.Point(222, 468);
            this.mpViewer3dMouseModeLabel.Name = "mpViewer3dMouseModeLabel";
            this.mpViewer3dMouseModeLabel.Size = new System.Drawing.Size(113, 13);
            this.mpViewer3dMouseModeLabel.TabIndex = 94;
            this.mpViewer3dMouseModeLabel.Text = "Viewer3d MouseMode";
            // mpViewer3dMouseModeComboBox
            this.mpViewer3dMouseModeComboBox.FormattingEnabled = true;
            this.mpViewer3dMouseModeComboBox.Items.AddRange(new object[] {
            "VxScan",
            "Geomagic",
            "Catia",
            "Polyworks",
            "Rapidform"});
            this.mpViewer3dMouseModeComboBox.Location = new System.Drawing.Point(341, 465);
            this.mpViewer3dMouseModeComboBox.Name = "mpViewer3dMouseModeComboBox";
            this.mpViewer3dMouseModeComboBox.Size = new System.Drawing.Size(121, 21);
            this.mpViewer3dMouseModeComboBox.TabIndex = 93;
            this.mpViewer3dMouseModeComboBox.SelectionChangeCommitted += new System.EventHandler(this.mpViewer3dMouseModeComboBox_SelectionChangeCommitted);
            // mpViewer3dStateLabel
            this.mpViewer3dStateLabel.AutoSize = true;
            this.mpViewer3dStateLabel.Location = new System.Drawing.Point(10, 468);
            this.mpViewer3dStateLabel.Name = "mpViewer3dStateLabel";
            this.mpViewer3dStateLabel.Size = new System.Drawing.Size(79, 13);
            this.mpViewer3dStateLabel.TabIndex = 92;
            this.mpViewer3dStateLabel.Text = "Viewer3d State";
            // mpViewer3dStateComboBox
            this.mpViewer3dStateComboBox.FormattingEnabled = true;
            this.mpViewer3dStateComboBox.Location = new System.Drawing.Point(95, 465);
            this.mpViewer3dStateComboBox.MaxDropDownItems = 15;
            this.mpViewer3dStateComboBox.Name = "mpViewer3dStateComboBox";
            this.mpViewer3dStateComboBox.Size = new System.Drawing.Size(121, 21);
            this.mpViewer3dStateComboBox.TabIndex = 91;
            // mpViewer3d
            this.mpViewer3d.BackColor = System.Drawing.SystemColors.ControlDark;
            this.mpViewer3d.CurrentMoveMode = Viewer3d.MoveMode.Move3D;
            this.mpViewer3d.Location = new System.Drawing.Point(4, 4);
            this.mpViewer3d.ManipulationMode = Viewer3d.TransformationMode.MoveViewpoint;
            this.mpViewer3d.Name = "mpViewer3d";
            this.mpViewer3d.Size = new System.Drawing.Size(664, 455);
            this.mpViewer3d.TabIndex = 90;
            // SurfaceReconstructionHandyScanGuiControl
            this.Controls.Add(this.mpResultsTabControl);
            this.Controls.Add(this.mpTaskPane);
            this.Name = "SurfaceReconstructionHandyScanGuiControl";
            this.Size = new System.Drawing.Size(936, 592);
            this.VisibleChanged += new System.EventHandler(this.SurfaceReconstructionHandyScanGuiControl_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.mpEnvelopeSizeVoxelsUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpNumberOfOctreeLevelsUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpVolumeSizeUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpSegmentationThresholdUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpTangentFilterSizeUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpTangentFilteringLevelUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpTaskPane)).EndInit();
            this.mpTaskPane.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mpStatusExpando)).EndInit();
            this.mpStatusExpando.ResumeLayout(false);
            this.mpStatusExpando.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpSurfaceParametersExpando)).EndInit();
            this.mpSurfaceParametersExpando.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mpFacetsParametersExpando)).EndInit();
            this.mpFacetsParametersExpando.ResumeLayout(false);
            this.mpFacetsParametersExpando.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpFacetsSpikeFilterTrackBar)).EndInit();
            this.mpResultsTabControl.ResumeLayout(false);
            this.mpViewer3dTabPage.ResumeLayout(false);
            this.mpViewer3dTabPage.PerformLayout();
            this.mpDebugBoundingBoxGroupBox.ResumeLayout(false);
            this.mpDebugBoundingBoxGroupBox.PerformLayout();
            this.mpMovePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        // ----- internal members
        // debug bounding box
        internal SurfaceReconstructionUserPararameters mpDebugBoundingBoxParameters;

        // Debug Bounding Box
        internal System.Windows.Forms.CheckBox mpUseDebugBoudingBoxCheckBox;
        /// <summary>
        /// These are internal so that other types in the assembly can read and write the bounding
        /// box fields.
        /// </summary>
        internal System.Windows.Forms.TextBox mpDebugBoundingBoxPositionXTextBox;
        internal System.Windows.Forms.TextBox mpDebugBoundingBoxPositionYTextBox;
        internal System.Windows.Forms.TextBox mpDebugBoundingBoxPositionZTextBox;
        internal System.Windows.Forms.TextBox mpDebugBoundingBoxAngleYTextBox;
        internal System.Windows.Forms.TextBox mpDebugBoundingBoxAngleZTextBox;
        internal System.Windows.Forms.TextBox mpDebugBoundingBoxAngleXTextBox;
        internal System.Windows.Forms.TextBox mpDebugBoundingBoxSizeTextBox;
        internal System.Windows.Forms.Panel mpMovePanel;
        internal System.Windows.Forms.CheckBox mpMoveDebugBoundingBoxButton;
        internal System.Windows.Forms.Button mpApplyDebugBoundingBoxButton;
        internal System.Windows.Forms.Button mpCancelDebugBoundingBoxButton;

        // ----- private members
        unsafe private SurfaceReconstructionHandyScan* mpProcess;

        /// <summary>
        /// Created in the constructor and used by every view action. Handlers call it without a
        /// null check, so it must exist once construction succeeds.
        /// </summary>
        private SurfaceReconstructionHandyScanGuiViewer mpSurfaceReconstructionHandyScanGuiViewer;
        /// <summary>
        /// Refreshes the bounding box group box from the parameters object. It stays null until the
        /// end of the constructor.
        /// </summary>
        private DebugBoundingBoxGroupBoxUpdate mpDebugBoundingBoxGroupBoxUpdate;

        private XPExplorerBar.TaskPane mpTaskPane;
        private XPExplorerBar.Expando mpStatusExpando;
        private System.Windows.Forms.Label mpStatusLabel;
        private System.Windows.Forms.TextBox mpStatusTextBox;
        private System.Windows.Forms.Label mpDataTagLabel;
        private System.Windows.Forms.TextBox mpDataTagTextBox;
        private XPExplorerBar.Expando mpSurfaceParametersExpando;
        private System.Windows.Forms.Label mpElapsedTimeLabel;
        private System.Windows.Forms.TextBox mpElapsedTimeTextBox;
        private System.Windows.Forms.Label mpEnvelopeSizeVoxelsLabel;
        private System.Windows.Forms.NumericUpDown mpEnvelopeSizeVoxelsUpDown;
        private System.Windows.Forms.Label mpVolumeSizeLabel;
        private System.Windows.Forms.NumericUpDown mpVolumeSizeUpDown;
        private System.Windows.Forms.Label mpNumberOfOctreeLevelsLabel;
        private System.Windows.Forms.NumericUpDown mpNumberOfOctreeLevelsUpDown;
        private System.Windows.Forms.Label mpSegmentationThresholdLabel;
        private System.Windows.Forms.NumericUpDown mpSegmentationThresholdUpDown;
        private System.Windows.Forms.Label mpTangentFilterSizeLabel;
        private System.Windows.Forms.NumericUpDown mpTangentFilterSizeUpDown;
        private System.Windows.Forms.Label mpTangentFilteringLevelLabel;
        private System.Windows.Forms.NumericUpDown mpTangentFilteringLevelUpDown;
        private System.Windows.Forms.CheckBox mpCurveRegistrationCheckBox;
        private System.Windows.Forms.Button mpUpdateScanButton;
        private System.Windows.Forms.Button mpOptimizeSurfaceButton;
        private System.Windows.Forms.Button mpOptimizeTextureButton;
        private XPExplorerBar.Expando mpFacetsParametersExpando;
        private System.Windows.Forms.CheckBox mpFacetsFillPositioningFeaturesCheckBox;
        private System.Windows.Forms.Label mpFacetsSpikeFilterLabel;
        private System.Windows.Forms.TrackBar mpFacetsSpikeFilterTrackBar;
        private System.Windows.Forms.Label mpFacetsOffLabel;
        private System.Windows.Forms.Label mpFacetsMaxLabel;

        private System.Windows.Forms.SaveFileDialog mpDebugFileSaveDialog;

        private System.Windows.Forms.SaveFileDialog mpCurveArrayFileSaveDialog;
        private System.Windows.Forms.OpenFileDialog mpCurveArrayFileOpenDialog;

        private System.Windows.Forms.SaveFileDialog mpPointCloudFileSaveDialog;

        private System.Windows.Forms.TabControl mpResultsTabControl;
        private System.Windows.Forms.TabPage mpViewer3dTabPage;
        /// <summary>
        /// Set to null after disposal; DisposeEntities uses that null to avoid detaching and
        /// disposing twice.
        /// </summary>
        private Viewer3dControl mpViewer3d;
        private System.Windows.Forms.Label mpViewer3dStateLabel;
        private System.Windows.Forms.ComboBox mpViewer3dStateComboBox;
        private System.Windows.Forms.Label mpViewer3dMouseModeLabel;
        private System.Windows.Forms.ComboBox mpViewer3dMouseModeComboBox;
        private System.Windows.Forms.Button mpRefreshViewer3dButton;
        private System.Windows.Forms.GroupBox mpDebugBoundingBoxGroupBox;
        private System.Windows.Forms.Label mpDebugBoundingBoxPositionLabel;
        private System.Windows.Forms.Label mpDebugBoundingBoxAngleLabel;
        private System.Windows.Forms.Label mpDebugBoundingBoxPositionUnitLabel;
        private System.Windows.Forms.Label mpDebugBoundingBoxAngleUnitLabel;
        private System.Windows.Forms.Label mpDebugBoundingBoxSizeLabel;
        private System.Windows.Forms.Label mpDebugBoundingBoxSizeUnitLabel;

        private System.ComponentModel.Container components;
    }
}
