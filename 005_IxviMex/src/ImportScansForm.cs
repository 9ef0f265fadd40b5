/*
 * Presents a dialog that gathers session files, lists their scans in a grid, previews them in a 3D
 * viewer and holds surface reconstruction parameters. The constructor caches the configuration
 * form's GUI state and switches it to entity creation, and disposal restores the cached state, so
 * the two stay paired. Adding sessions passes the chosen file names through a field to a worker
 * thread while the UI thread pumps messages behind a waiting form; afterwards the scan list and
 * viewer are refreshed. Each scan row carries its session and scan indices in its Tag, and an
 * optional main-surface row sits first in the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ProcessGui;
using System.Resources;
using UtilitiesGui;
using Viewer3d;
using System.Threading;
using ConfigurationGui;

namespace IxviMex {
    public partial class ImportScansForm : Form
    {   
        #region Constructors

        /// <summary>
        /// The main model pointer shapes the grid: when it is null no main-surface row is added,
        /// scan colors count from row zero and the headers show session and scan titles.
        /// </summary>
        public unsafe ImportScansForm(ConfigurationGuiForm ppConfigurationGuiForm, UserParametersSurface ppUserParametersSurface, TriangleModelHeapAllocator* ppMainTriangleModel, bool* ppMainModelVisible)
        {
            mpConfigurationGuiForm = ppConfigurationGuiForm;
            mpUserParametersSurface = ppUserParametersSurface;
            InitializeComponent();
            mpResourceManager = new ResourceManager("IxviMex.StringTable", System.Reflection.Assembly.GetExecutingAssembly());
            // The previous state must be read before it is overwritten below, because
            // ReleaseResources hands it back to the configuration form on disposal.
            mVxScanFormGuiStateBeforeWizard = mpConfigurationGuiForm.GetGuiState();
            mpConfigurationGuiForm.SetGuiState(ConfigurationGuiForm.GuiState.EntityCreation);
            mpMainTriangleModel = ppMainTriangleModel;
            mpMainModelVisible = ppMainModelVisible;
            mpMainTriangleRow = null;
            mMainTriangleModelIsValid = false;
            mpSessionImporter = null;
            
            // The main-surface row gets the same five cells as scan rows so it lines up with the
            // designer columns; its import box starts unchecked, its color cell stays white and it
            // has no Tag.
            if (mpMainTriangleModel != null)
            {
                mpMainTriangleRow = new DataGridViewRow();
                mpMainTriangleRow.Cells.Add(new DataGridViewTextBoxCell());
                mpMainTriangleRow.Cells.Add(new DataGridViewTextBoxCell());
                mpMainTriangleRow.Cells.Add(new DataGridViewCheckBoxCell());
                mpMainTriangleRow.Cells.Add(new DataGridViewCheckBoxCell());
                mpMainTriangleRow.Cells.Add(new DataGridViewTextBoxCell());

                mpMainTriangleRow.Cells[0].Value = StaticStrings.mMainSurfaceSessionName;
                mpMainTriangleRow.Cells[1].Value = StaticStrings.mMainSurfaceScanName;
                mpMainTriangleRow.Cells[2].Value = *ppMainModelVisible;
                mpMainTriangleRow.Cells[3].Value = false;
                mpMainTriangleRow.Cells[4].Value = string.Empty;
                mpMainTriangleRow.Cells[4].Style.BackColor = System.Drawing.Color.White;

                mpSessionsDataGridView.Rows.Add(mpMainTriangleRow);
                mMainTriangleModelIsValid = mpMainTriangleModel != null;
            }
            // initialize the GUI
            mpSurfaceUseManualVolumeCheckBox.Checked = !ppUserParametersSurface.GetUseAutomaticOctree();
            // Assigning Text raises TextChanged, which rebuilds the resolution list only when the
            // text actually changes; the explicit call below rebuilds it either way.
            mpVolumeSizeTextBox.Text = ppUserParametersSurface.GetVolumeSize().ToString(UnitsManager.LengthUnitSmallFormat());
            mpResolutionTextBox.Text = ppUserParametersSurface.GetOctreeResolution().ToString(UnitsManager.LengthUnitSmallFormat());
            UpdateResolutionComboBox();

            SetBodyTitle();
        }

        private void SetBodyTitle()
        {
            if (mMainTriangleModelIsValid)
            {
                mpSessionColumn.HeaderText = mpResourceManager.GetString("ImportScansMainSurfaceColumn");
                mpScanColumn.HeaderText = mpResourceManager.GetString("ImportScansVersionColumn");
            }
            else
            {
                mpSessionColumn.HeaderText = mpResourceManager.GetString("ImportScansSessionColumn");
                mpScanColumn.HeaderText = mpResourceManager.GetString("ImportScansScanColumn");
            }
        }

        #endregion

        #region Destructor

        /// <summary>
        /// Called only from Dispose(true): disposes designer components, passes the visibility flag
        /// pointer to delete, releases and deletes the session importer when one is set, and last
        /// restores the cached GUI state.
        /// </summary>
        private unsafe void ReleaseResources()
        {
            if (components != null)
            {
                components.Dispose();
            }
            delete((void*)mpMainModelVisible);
            SessionImporter* sessionImporter = mpSessionImporter;
            if (sessionImporter != null)
            {
                Release(sessionImporter);
                delete(sessionImporter);
            }
            mpConfigurationGuiForm.SetGuiState(mVxScanFormGuiStateBeforeWizard);
        }

        /// <summary>
        /// The finally block lets base disposal run even if ReleaseResources throws; the
        /// non-disposing path skips ReleaseResources, so the GUI state is restored only on explicit
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseResources();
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

        #endregion

        #region Public Methods

        /// <summary>
        /// Appends one scan row whose five cells mirror the designer columns; the import box starts
        /// checked and the Tag records the session and scan indices.
        /// </summary>
        private unsafe void AddScanRow(string ppSessionName, string ppScanName, int pSession, int pScan, bool pVisible)
        {
            var scanRow = new DataGridViewRow();
            var sessionCell = new DataGridViewTextBoxCell();
            var scanCell = new DataGridViewTextBoxCell();
            var visibleCell = new DataGridViewCheckBoxCell();
            var importCell = new DataGridViewCheckBoxCell();
            var colorCell = new DataGridViewTextBoxCell();

            sessionCell.Value = ppSessionName;
            scanCell.Value = ppScanName;
            visibleCell.Value = pVisible;
            importCell.Value = true;

            if (mpMainTriangleModel != null)
            {
                // Subtracting one discounts the main-surface row, so colors follow position among
                // scan rows: the first scan row (Count 1) gets index 0, Cyan, and the sixth (Count
                // 6) wraps back to Cyan.
                switch ((mpSessionsDataGridView.Rows.Count - 1) % 5)
                {
                    case 0:
                        colorCell.Style.BackColor = System.Drawing.Color.Cyan;
                        break;
                    case 1:
                        colorCell.Style.BackColor = System.Drawing.Color.Magenta;
                        break;
                    case 2:
                        colorCell.Style.BackColor = System.Drawing.Color.Yellow;
                        break;
                    case 3:
                        colorCell.Style.BackColor = System.Drawing.Color.Orange;
                        break;
                    case 4:
                        colorCell.Style.BackColor = System.Drawing.Color.Red;
                        break;
                    default:
                        colorCell.Style.BackColor = System.Drawing.Color.Cyan;
                        break;
                }
            }
            else
            {
                // Without a main-surface row every row is a scan row: an empty grid gives index 0,
                // Cyan, and a grid already holding two rows gives index 2, Yellow.
                switch (mpSessionsDataGridView.Rows.Count % 5)
                {
                    case 0:
                        colorCell.Style.BackColor = System.Drawing.Color.Cyan;
                        break;
                    case 1:
                        colorCell.Style.BackColor = System.Drawing.Color.Magenta;
                        break;
                    case 2:
                        colorCell.Style.BackColor = System.Drawing.Color.Yellow;
                        break;
                    case 3:
                        colorCell.Style.BackColor = System.Drawing.Color.Orange;
                        break;
                    case 4:
                        colorCell.Style.BackColor = System.Drawing.Color.Red;
                        break;
                    default:
                        colorCell.Style.BackColor = System.Drawing.Color.Cyan;
                        break;
                }
            }

            scanRow.Cells.Add(sessionCell);
            scanRow.Cells.Add(scanCell);
            scanRow.Cells.Add(visibleCell);
            scanRow.Cells.Add(importCell);
            scanRow.Cells.Add(colorCell);
            scanRow.Tag = new ScanRowInformation(pSession, pScan);

            mpSessionsDataGridView.Rows.Add(scanRow);
        }

        #endregion

        #region Private Methods

        private void UpdateResolutionComboBox()
        {
            // remember the current selection
            int selectedResolution = mpResolutionComboBox.SelectedIndex;

            // if nothing has been selected yet select the medium resolution per default
            if (selectedResolution < 0)
            {
                selectedResolution = 1;
            }
            
            double surfaceVolumeSize;
            // On unparsable text the method returns before clearing, so the list keeps its
            // previous entries and selection.
            if (!double.TryParse(mpVolumeSizeTextBox.Text, out surfaceVolumeSize))
            {
                return;
            }

            // Each choice divides the volume size by a power of two; a size of 512 gives high 1,
            // medium 2 and low 4 in the current length unit.
            double highRes = surfaceVolumeSize/Math.Pow(2, 9);
            double mediumRes = surfaceVolumeSize/Math.Pow(2, 8);
            double lowRes = surfaceVolumeSize/Math.Pow(2, 7);

            mpResolutionComboBox.BeginUpdate();
            // Clear drops the selection, which is why the index was captured first and is restored
            // after refilling.
            mpResolutionComboBox.Items.Clear();
            mpResolutionComboBox.Items.Add(mpResourceManager.GetString("VxScanExpandoSurfaceHighResolution") + " : " + highRes.ToString(UnitsManager.LengthUnitSmallFormat()) + " " + UnitsManager.LengthUnitSymbol());
            mpResolutionComboBox.Items.Add(mpResourceManager.GetString("VxScanExpandoSurfaceMediumResolution") + " : " + mediumRes.ToString(UnitsManager.LengthUnitSmallFormat()) + " " + UnitsManager.LengthUnitSymbol());
            mpResolutionComboBox.Items.Add(mpResourceManager.GetString("VxScanExpandoSurfaceLowResolution") + " : " + lowRes.ToString(UnitsManager.LengthUnitSmallFormat()) + " " + UnitsManager.LengthUnitSymbol());
            mpResolutionComboBox.SelectedIndex = selectedResolution;
            mpResolutionComboBox.EndUpdate();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Shows only the group box for the chosen mode and sizes the parameter panel to the check
        /// box plus that box; in automatic mode the automatic box is moved to the manual box's Top
        /// so it fills the same slot.
        /// </summary>
        private void mpSurfaceUseManualVolumeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            int space;
            if (mpSurfaceUseManualVolumeCheckBox.Checked)
            {
                mpAutomaticReconstructionGroupBox.Visible = false;
                mpManualReconstructionGroupBox.Visible = true;
                space = mpSurfaceUseManualVolumeCheckBox.Height + mpManualReconstructionGroupBox.Height;
                mpSurfaceParametersPanel.Height = space + mpSurfaceParametersPanel.Padding.Top + 17;//this 17 is to take into account the height of the text. we want to see the bottom, though
            }
            else
            {
                mpAutomaticReconstructionGroupBox.Visible = true;
                mpManualReconstructionGroupBox.Visible = false;
                mpAutomaticReconstructionGroupBox.Top = mpManualReconstructionGroupBox.Top;
                space = mpSurfaceUseManualVolumeCheckBox.Height + mpAutomaticReconstructionGroupBox.Height;
                mpSurfaceParametersPanel.Height = space + mpSurfaceParametersPanel.Padding.Top + 17;//this 17 is to take into account the height of the text. we want to see the bottom, though
            }
            UpdateSurfaceParameters();

        }

        private void mpVolumeSizeTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateResolutionComboBox();
        }

        private void mpResolutionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void mpResolutionTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        private void NumericalTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            Utilities.NumericOnly(e);
        }

        /// <summary>
        /// Runs on the worker thread and reads mpSessionFileNames, so that field must be set before
        /// the thread starts; files are added in the order the dialog returned them.
        /// </summary>
        private void AddSessionWrapper()
        {
            foreach (string i in mpSessionFileNames)
            {
                AddSession(i);
            }
        }

        private void mpAddSessionButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = FileAccessControl.Instance().GetSessionOpenDialog();
            dialog.Multiselect = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Disabling the form keeps clicks handled by the message pumping in
                // StartAndWaitForCompletion from reaching this form's controls while the worker
                // runs.
                Enabled = false;
                mpWaitingForm = new WaitingForm(true);
                mpWaitingForm.ShowForm(GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("ImportScansFormAddSession"), this, true);
                mpSessionFileNames = dialog.FileNames;
                StartAndWaitForCompletion(new System.Threading.ThreadStart(AddSessionWrapper));
                mpWaitingForm.CloseForm();
                mpWaitingForm.Dispose();
                mpWaitingForm = null;
                Enabled = true;
                // Activate returns focus after the waiting form closes; the grid and viewer are
                // refreshed only once every selected file has been added.
                Activate();
                RefreshScanList();
                mpViewer3d.RefreshRequested();
            }
            // Multiselect is turned back off whether or not the dialog was confirmed.
            dialog.Multiselect = false;
        }

        private void mpCancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        /// <summary>
        /// Starts the worker and polls it every 20 ms, calling Application.DoEvents each time so
        /// the UI thread keeps painting, the waiting form included; the caller regains control only
        /// after the thread ends.
        /// </summary>
        private static void StartAndWaitForCompletion(ThreadStart ppWorkerThreadStart)
        {
            Thread workerThread = new Thread(ppWorkerThreadStart);
            workerThread.Start();
            do
            {
                Application.DoEvents();
                Thread.Sleep(20);
            } while (workerThread.IsAlive);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportScansForm));
            this.mpSplitContainer = new System.Windows.Forms.SplitContainer();
            this.mpSurfaceParametersPanel = new System.Windows.Forms.Panel();
            this.mpSurfaceParametersGroupBox = new System.Windows.Forms.GroupBox();
            this.mpManualReconstructionGroupBox = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.mpVolumeSizeTextBox = new System.Windows.Forms.TextBox();
            this.mpVolumeSizeLabel = new System.Windows.Forms.Label();
            this.mpVolumeSizeUnitLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mpResolutionComboBox = new System.Windows.Forms.ComboBox();
            this.mpManualResolutionLabel = new System.Windows.Forms.Label();
            this.mpAutomaticReconstructionGroupBox = new System.Windows.Forms.GroupBox();
            this.mpResolutionTextBox = new System.Windows.Forms.TextBox();
            this.mpResolutionUnitLabel = new System.Windows.Forms.Label();
            this.mpResolutionLabel = new System.Windows.Forms.Label();
            this.mpSurfaceUseManualVolumeCheckBox = new System.Windows.Forms.CheckBox();
            this.mpSessionsDataGridView = new System.Windows.Forms.DataGridView();
            this.mpSessionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mpScanColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mpVisibleColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.mpImportColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.mpColorColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mpViewer3d = new Viewer3d.Viewer3dControl();
            this.mpAddSessionButton = new System.Windows.Forms.Button();
            this.mpImportButton = new System.Windows.Forms.Button();
            this.mpCancelButton = new System.Windows.Forms.Button();
            this.mpButtonPanel = new System.Windows.Forms.Panel();
            this.mpMainPanel = new System.Windows.Forms.Panel();
            this.mpSplitContainer.Panel1.SuspendLayout();
            this.mpSplitContainer.Panel2.SuspendLayout();
            this.mpSplitContainer.SuspendLayout();
            this.mpSurfaceParametersPanel.SuspendLayout();
            this.mpSurfaceParametersGroupBox.SuspendLayout();
            this.mpManualReconstructionGroupBox.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.mpAutomaticReconstructionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpSessionsDataGridView)).BeginInit();
            this.mpButtonPanel.SuspendLayout();
            this.mpMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mpSplitContainer
            // 
            resources.ApplyResources(this.mpSplitContainer, "mpSplitContainer");
            this.mpSplitContainer.Name = "mpSplitContainer";
            // 
            // mpSplitContainer.Panel1
            // 
            this.mpSplitContainer.Panel1.Controls.Add(this.mpSessionsDataGridView);
            this.mpSplitContainer.Panel1.Controls.Add(this.mpSurfaceParametersPanel);
            resources.ApplyResources(this.mpSplitContainer.Panel1, "mpSplitContainer.Panel1");
            // 
            // mpSplitContainer.Panel2
            // 
            this.mpSplitContainer.Panel2.Controls.Add(this.mpViewer3d);
            resources.ApplyResources(this.mpSplitContainer.Panel2, "mpSplitContainer.Panel2");
            // 
            // mpSurfaceParametersPanel
            // 
            this.mpSurfaceParametersPanel.Controls.Add(this.mpSurfaceParametersGroupBox);
            resources.ApplyResources(this.mpSurfaceParametersPanel, "mpSurfaceParametersPanel");
            this.mpSurfaceParametersPanel.Name = "mpSurfaceParametersPanel";
            // 
            // mpSurfaceParametersGroupBox
            // 
            this.mpSurfaceParametersGroupBox.Controls.Add(this.mpManualReconstructionGroupBox);
            this.mpSurfaceParametersGroupBox.Controls.Add(this.mpAutomaticReconstructionGroupBox);
            this.mpSurfaceParametersGroupBox.Controls.Add(this.mpSurfaceUseManualVolumeCheckBox);
            resources.ApplyResources(this.mpSurfaceParametersGroupBox, "mpSurfaceParametersGroupBox");
            this.mpSurfaceParametersGroupBox.Name = "mpSurfaceParametersGroupBox";
            this.mpSurfaceParametersGroupBox.TabStop = false;
            // 
            // mpManualReconstructionGroupBox
            // 
            this.mpManualReconstructionGroupBox.Controls.Add(this.panel2);
            this.mpManualReconstructionGroupBox.Controls.Add(this.panel1);
            resources.ApplyResources(this.mpManualReconstructionGroupBox, "mpManualReconstructionGroupBox");
            this.mpManualReconstructionGroupBox.Name = "mpManualReconstructionGroupBox";
            this.mpManualReconstructionGroupBox.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.mpVolumeSizeTextBox);
            this.panel2.Controls.Add(this.mpVolumeSizeLabel);
            this.panel2.Controls.Add(this.mpVolumeSizeUnitLabel);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // mpVolumeSizeTextBox
            // 
            resources.ApplyResources(this.mpVolumeSizeTextBox, "mpVolumeSizeTextBox");
            this.mpVolumeSizeTextBox.Name = "mpVolumeSizeTextBox";
            this.mpVolumeSizeTextBox.TextChanged += new System.EventHandler(this.mpVolumeSizeTextBox_TextChanged);
            this.mpVolumeSizeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
            // 
            // mpVolumeSizeLabel
            // 
            resources.ApplyResources(this.mpVolumeSizeLabel, "mpVolumeSizeLabel");
            this.mpVolumeSizeLabel.Name = "mpVolumeSizeLabel";
            // 
            // mpVolumeSizeUnitLabel
            // 
            resources.ApplyResources(this.mpVolumeSizeUnitLabel, "mpVolumeSizeUnitLabel");
            this.mpVolumeSizeUnitLabel.Name = "mpVolumeSizeUnitLabel";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.mpResolutionComboBox);
            this.panel1.Controls.Add(this.mpManualResolutionLabel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // mpResolutionComboBox
            // 
            resources.ApplyResources(this.mpResolutionComboBox, "mpResolutionComboBox");
            this.mpResolutionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mpResolutionComboBox.FormattingEnabled = true;
            this.mpResolutionComboBox.Name = "mpResolutionComboBox";
            this.mpResolutionComboBox.SelectedIndexChanged += new System.EventHandler(this.mpResolutionComboBox_SelectedIndexChanged);
            // 
            // mpManualResolutionLabel
            // 
            resources.ApplyResources(this.mpManualResolutionLabel, "mpManualResolutionLabel");
            this.mpManualResolutionLabel.Name = "mpManualResolutionLabel";
            // 
            // mpAutomaticReconstructionGroupBox
            // 
            this.mpAutomaticReconstructionGroupBox.Controls.Add(this.mpResolutionTextBox);
            this.mpAutomaticReconstructionGroupBox.Controls.Add(this.mpResolutionUnitLabel);
            this.mpAutomaticReconstructionGroupBox.Controls.Add(this.mpResolutionLabel);
            resources.ApplyResources(this.mpAutomaticReconstructionGroupBox, "mpAutomaticReconstructionGroupBox");
            this.mpAutomaticReconstructionGroupBox.Name = "mpAutomaticReconstructionGroupBox";
            this.mpAutomaticReconstructionGroupBox.TabStop = false;
            // 
            // mpResolutionTextBox
            // 
            resources.ApplyResources(this.mpResolutionTextBox, "mpResolutionTextBox");
            this.mpResolutionTextBox.Name = "mpResolutionTextBox";
            this.mpResolutionTextBox.TextChanged += new System.EventHandler(this.mpResolutionTextBox_TextChanged);
            this.mpResolutionTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
            // 
            // mpResolutionUnitLabel
            // 
            resources.ApplyResources(this.mpResolutionUnitLabel, "mpResolutionUnitLabel");
            this.mpResolutionUnitLabel.Name = "mpResolutionUnitLabel";
            // 
            // mpResolutionLabel
            // 
            resources.ApplyResources(this.mpResolutionLabel, "mpResolutionLabel");
            this.mpResolutionLabel.Name = "mpResolutionLabel";
            // 
            // mpSurfaceUseManualVolumeCheckBox
            // 
            resources.ApplyResources(this.mpSurfaceUseManualVolumeCheckBox, "mpSurfaceUseManualVolumeCheckBox");
            this.mpSurfaceUseManualVolumeCheckBox.Name = "mpSurfaceUseManualVolumeCheckBox";
            this.mpSurfaceUseManualVolumeCheckBox.UseVisualStyleBackColor = true;
            this.mpSurfaceUseManualVolumeCheckBox.CheckedChanged += new System.EventHandler(this.mpSurfaceUseManualVolumeCheckBox_CheckedChanged);
            // 
            // mpSessionsDataGridView
            // 
            this.mpSessionsDataGridView.AllowUserToAddRows = false;
            this.mpSessionsDataGridView.AllowUserToDeleteRows = false;
            this.mpSessionsDataGridView.AllowUserToResizeColumns = false;
            this.mpSessionsDataGridView.AllowUserToResizeRows = false;
            this.mpSessionsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mpSessionsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.mpSessionColumn,
            this.mpScanColumn,
            this.mpVisibleColumn,
            this.mpImportColumn,
            this.mpColorColumn});
            resources.ApplyResources(this.mpSessionsDataGridView, "mpSessionsDataGridView");
            this.mpSessionsDataGridView.MultiSelect = false;
            this.mpSessionsDataGridView.Name = "mpSessionsDataGridView";
            this.mpSessionsDataGridView.ReadOnly = true;
            this.mpSessionsDataGridView.RowHeadersVisible = false;
            this.mpSessionsDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.mpSessionsDataGridView_CellClick);
            // 
            // mpSessionColumn
            // 
            this.mpSessionColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.mpSessionColumn, "mpSessionColumn");
            this.mpSessionColumn.Name = "mpSessionColumn";
            this.mpSessionColumn.ReadOnly = true;
            this.mpSessionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // mpScanColumn
            // 
            this.mpScanColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.mpScanColumn, "mpScanColumn");
            this.mpScanColumn.Name = "mpScanColumn";
            this.mpScanColumn.ReadOnly = true;
            this.mpScanColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // mpVisibleColumn
            // 
            resources.ApplyResources(this.mpVisibleColumn, "mpVisibleColumn");
            this.mpVisibleColumn.Name = "mpVisibleColumn";
            this.mpVisibleColumn.ReadOnly = true;
            // 
            // mpImportColumn
            // 
            resources.ApplyResources(this.mpImportColumn, "mpImportColumn");
            this.mpImportColumn.Name = "mpImportColumn";
            this.mpImportColumn.ReadOnly = true;
            // 
            // mpColorColumn
            // 
            resources.ApplyResources(this.mpColorColumn, "mpColorColumn");
            this.mpColorColumn.Name = "mpColorColumn";
            this.mpColorColumn.ReadOnly = true;
            this.mpColorColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // mpViewer3d
            // 
            this.mpViewer3d.BackColor = System.Drawing.SystemColors.ControlDark;
            this.mpViewer3d.CurrentMoveMode = Viewer3d.MoveMode.Move3D;
            resources.ApplyResources(this.mpViewer3d, "mpViewer3d");
            this.mpViewer3d.ManipulationMode = Viewer3d.TransformationMode.MoveViewpoint;
            this.mpViewer3d.Name = "mpViewer3d";
            // 
            // mpAddSessionButton
            // 
            resources.ApplyResources(this.mpAddSessionButton, "mpAddSessionButton");
            this.mpAddSessionButton.Name = "mpAddSessionButton";
            this.mpAddSessionButton.UseVisualStyleBackColor = true;
            this.mpAddSessionButton.Click += new System.EventHandler(this.mpAddSessionButton_Click);
            // 
            // mpImportButton
            // 
            resources.ApplyResources(this.mpImportButton, "mpImportButton");
            this.mpImportButton.Name = "mpImportButton";
            this.mpImportButton.UseVisualStyleBackColor = true;
            this.mpImportButton.Click += new System.EventHandler(this.mpImportButton_Click);
            // 
            // mpCancelButton
            // 
            resources.ApplyResources(this.mpCancelButton, "mpCancelButton");
            this.mpCancelButton.Name = "mpCancelButton";
            this.mpCancelButton.UseVisualStyleBackColor = true;
            this.mpCancelButton.Click += new System.EventHandler(this.mpCancelButton_Click);
            // 
            // mpButtonPanel
            // 
            this.mpButtonPanel.Controls.Add(this.mpAddSessionButton);
            this.mpButtonPanel.Controls.Add(this.mpImportButton);
            this.mpButtonPanel.Controls.Add(this.mpCancelButton);
            resources.ApplyResources(this.mpButtonPanel, "mpButtonPanel");
            this.mpButtonPanel.Name = "mpButtonPanel";
            // 
            // mpMainPanel
            // 
            this.mpMainPanel.Controls.Add(this.mpSplitContainer);
            this.mpMainPanel.Controls.Add(this.mpButtonPanel);
            resources.ApplyResources(this.mpMainPanel, "mpMainPanel");
            this.mpMainPanel.Name = "mpMainPanel";
            // 
            // ImportScansForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mpMainPanel);
            this.Name = "ImportScansForm";
            this.mpSplitContainer.Panel1.ResumeLayout(false);
            this.mpSplitContainer.Panel2.ResumeLayout(false);
            this.mpSplitContainer.ResumeLayout(false);
            this.mpSurfaceParametersPanel.ResumeLayout(false);
            this.mpSurfaceParametersGroupBox.ResumeLayout(false);
            this.mpManualReconstructionGroupBox.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.mpAutomaticReconstructionGroupBox.ResumeLayout(false);
            this.mpAutomaticReconstructionGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpSessionsDataGridView)).EndInit();
            this.mpButtonPanel.ResumeLayout(false);
            this.mpMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Fields

        /// <summary>
        /// Same subkey value as the one the viewer command in this namespace uses for its color
        /// settings.
        /// </summary>
        private static string spSubRegistryPath = "VxScanViewer";

        // externally supplied
        private ConfigurationGuiForm mpConfigurationGuiForm;
        /// <summary>
        /// Source of the initial manual-volume flag, volume size and octree resolution shown by the
        /// constructor.
        /// </summary>
        private UserParametersSurface mpUserParametersSurface;

        // locally maintained
        private ResourceManager mpResourceManager;

        // cached GUI state when the import scans form was opened (state is restored when leaving the wizard)
        private ConfigurationGuiForm.GuiState mVxScanFormGuiStateBeforeWizard;
        
        /// <summary>
        /// Null when no main surface was supplied; decides whether the grid has a main-surface row
        /// and how scan colors are counted.
        /// </summary>
        unsafe private TriangleModelHeapAllocator* mpMainTriangleModel;
        /// <summary>
        /// Its value seeds the main row's visible cell; ReleaseResources passes the pointer to
        /// delete.
        /// </summary>
        unsafe private bool* mpMainModelVisible;
        
        private bool mMainTriangleModelIsValid;
        private DataGridViewRow mpMainTriangleRow;

        /// <summary>
        /// Starts null; ReleaseResources releases and deletes it only when it is non-null.
        /// </summary>
        unsafe private SessionImporter* mpSessionImporter;

        private WaitingForm mpWaitingForm;

        /// <summary>
        /// Hand-off of the selected file names from the UI thread to AddSessionWrapper.
        /// </summary>
        private string[] mpSessionFileNames;

        // designer controls
        private System.Windows.Forms.Panel mpMainPanel;
        private System.Windows.Forms.SplitContainer mpSplitContainer;
        private System.Windows.Forms.DataGridView mpSessionsDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn mpSessionColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn mpScanColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn mpVisibleColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn mpImportColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn mpColorColumn;
        private Viewer3d.Viewer3dControl mpViewer3d;
        private System.Windows.Forms.Panel mpSurfaceParametersPanel;
        private System.Windows.Forms.GroupBox mpSurfaceParametersGroupBox;
        private System.Windows.Forms.CheckBox mpSurfaceUseManualVolumeCheckBox;
        private System.Windows.Forms.GroupBox mpManualReconstructionGroupBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label mpVolumeSizeLabel;
        private System.Windows.Forms.TextBox mpVolumeSizeTextBox;
        private System.Windows.Forms.Label mpVolumeSizeUnitLabel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label mpManualResolutionLabel;
        private System.Windows.Forms.ComboBox mpResolutionComboBox;
        private System.Windows.Forms.GroupBox mpAutomaticReconstructionGroupBox;
        private System.Windows.Forms.Label mpResolutionLabel;
        private System.Windows.Forms.TextBox mpResolutionTextBox;
        private System.Windows.Forms.Label mpResolutionUnitLabel;
        private System.Windows.Forms.Panel mpButtonPanel;
        private System.Windows.Forms.Button mpAddSessionButton;
        private System.Windows.Forms.Button mpImportButton;
        private System.Windows.Forms.Button mpCancelButton;
        private System.ComponentModel.Container components;

        #endregion
    }
}
