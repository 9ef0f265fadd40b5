/*
 * Runs a step-based panel whose Step 1 group box holds a read-only, full-row-select grid with
 * index, X, Y and Z columns, a delete button and a close check box. SetCurrentState enables that
 * group box only in Selection, CanGoNext gates leaving Selection on the native structure at
 * mpVertex, and GoToPreviousState steps from ParametersAndResult back to Selection.
 * GetBuildEntityViewer3dCommand gives the viewer a command bound to this control and the same
 * primary section.
 */
namespace BuildEntityGui
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using ConfigurationGui;
    using Viewer3d;

    public partial class BuildVxPolylineVertexControl : AddEntityMethodBase
    {
        internal GroupBox mpStep1GroupBox;
        internal Label mpStep1Label;
        internal DataGridView mpStep1DataGridView;
        internal DataGridViewTextBoxColumn mpStep1DataGridViewIndexColumn;
        internal DataGridViewTextBoxColumn mpStep1DataGridViewXColumn;
        internal DataGridViewTextBoxColumn mpStep1DataGridViewYColumn;
        internal DataGridViewTextBoxColumn mpStep1DataGridViewZColumn;
        internal Button mpStep1DeleteButton;
        internal CheckBox mpClosePolylineCheckBox;
        /// <summary>
        /// Native pointer that CanGoNext reads; while it is null the Selection state cannot
        /// advance.
        /// </summary>
        internal unsafe VXPOLYLINE* mpVertex;
        internal unsafe VXPOLYLINE* mpSelectedVertex;
        private ConfigurationGuiForm mpConfigurationGuiForm;
        private ResourceManager mpResourceManager;
        private Container components;

        /// <summary>
        /// Only ParametersAndResult steps back; from any other state the current state is returned
        /// unchanged.
        /// </summary>
        public override unsafe AddEntityMethodBase.ControlState GoToPreviousState()
        {
            if (this.mCurrentState == AddEntityMethodBase.ControlState.ParametersAndResult)
            {
                // mpPrimarySection is cast to ScanSection* for each call, and these calls plus the
                // mEntityCreated reset all run before SetCurrentState switches to Selection.
                Module1.nl((ScanSection*)this.mpPrimarySection);
                this.mEntityCreated = false;
                Module1.pg((ScanSection*)this.mpPrimarySection);
                Module1.pf((ScanSection*)this.mpPrimarySection);
                this.SetCurrentState(AddEntityMethodBase.ControlState.Selection);
            }
            return this.mCurrentState;
        }

        public override unsafe bool CanGoNext()
        {
            // Only the Selection state has its own rule; every other state defers to the base
            // class.
            if (this.mCurrentState != AddEntityMethodBase.ControlState.Selection)
            {
                return base.CanGoNext();
            }
            if (this.mpVertex == null)
            {
                return false;
            }
            // Reads the unsigned 32-bit value 28 bytes into the structure at mpVertex; a value of
            // 1 gives false, 2 or more gives true.
            return *(uint*)((byte*)this.mpVertex + 28) >= 2u;
        }

        /// <summary>
        /// Each call creates a new command on the same primary section and this control.
        /// </summary>
        public override unsafe Viewer3dCommandBase GetBuildEntityViewer3dCommand()
        {
            return new BuildVxPolylineVertexCommand(this.mpPrimarySection, this);
        }

        /// <summary>
        /// ApplyResources sets layout and text from resources keyed by each control's name; the
        /// grid is read-only with user add and delete off, so rows change only from code, and its
        /// SelectionChanged and the delete button's Click go to their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager1 = new ComponentResourceManager(typeof(BuildVxPolylineVertexControl));
            this.mpStep1GroupBox = new GroupBox();
            this.mpClosePolylineCheckBox = new CheckBox();
            this.mpStep1DeleteButton = new Button();
            this.mpStep1DataGridView = new DataGridView();
            this.mpStep1DataGridViewIndexColumn = new DataGridViewTextBoxColumn();
            this.mpStep1DataGridViewXColumn = new DataGridViewTextBoxColumn();
            this.mpStep1DataGridViewYColumn = new DataGridViewTextBoxColumn();
            this.mpStep1DataGridViewZColumn = new DataGridViewTextBoxColumn();
            this.mpStep1Label = new Label();
            this.mpStep1GroupBox.SuspendLayout();
            ((ISupportInitialize)this.mpStep1DataGridView).BeginInit();
            this.SuspendLayout();
            this.mpStep1GroupBox.Controls.Add(this.mpClosePolylineCheckBox);
            this.mpStep1GroupBox.Controls.Add(this.mpStep1DeleteButton);
            this.mpStep1GroupBox.Controls.Add(this.mpStep1DataGridView);
            this.mpStep1GroupBox.Controls.Add(this.mpStep1Label);
            componentResourceManager1.ApplyResources(this.mpStep1GroupBox, "mpStep1GroupBox");
            this.mpStep1GroupBox.Name = "mpStep1GroupBox";
            this.mpStep1GroupBox.TabStop = false;
            componentResourceManager1.ApplyResources(this.mpClosePolylineCheckBox, "mpClosePolylineCheckBox");
            this.mpClosePolylineCheckBox.Name = "mpClosePolylineCheckBox";
            this.mpClosePolylineCheckBox.UseVisualStyleBackColor = true;
            componentResourceManager1.ApplyResources(this.mpStep1DeleteButton, "mpStep1DeleteButton");
            this.mpStep1DeleteButton.Name = "mpStep1DeleteButton";
            this.mpStep1DeleteButton.UseVisualStyleBackColor = true;
            this.mpStep1DeleteButton.Click += new EventHandler(this.mpStep1DeleteButton_Click);
            this.mpStep1DataGridView.AllowUserToAddRows = false;
            this.mpStep1DataGridView.AllowUserToDeleteRows = false;
            this.mpStep1DataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DataGridViewColumn[] viewColumnArray1 = new DataGridViewColumn[] { this.mpStep1DataGridViewIndexColumn, this.mpStep1DataGridViewXColumn, this.mpStep1DataGridViewYColumn, this.mpStep1DataGridViewZColumn };
            this.mpStep1DataGridView.Columns.AddRange(viewColumnArray1);
            componentResourceManager1.ApplyResources(this.mpStep1DataGridView, "mpStep1DataGridView");
            this.mpStep1DataGridView.Name = "mpStep1DataGridView";
            this.mpStep1DataGridView.ReadOnly = true;
            this.mpStep1DataGridView.RowHeadersVisible = false;
            this.mpStep1DataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.mpStep1DataGridView.SelectionChanged += new EventHandler(this.mpStep1DataGridView_SelectionChanged);
            this.mpStep1DataGridViewIndexColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.mpStep1DataGridViewIndexColumn.FillWeight = 50f;
            componentResourceManager1.ApplyResources(this.mpStep1DataGridViewIndexColumn, "mpStep1DataGridViewIndexColumn");
            this.mpStep1DataGridViewIndexColumn.Name = "mpStep1DataGridViewIndexColumn";
            this.mpStep1DataGridViewIndexColumn.ReadOnly = true;
            this.mpStep1DataGridViewXColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            componentResourceManager1.ApplyResources(this.mpStep1DataGridViewXColumn, "mpStep1DataGridViewXColumn");
            this.mpStep1DataGridViewXColumn.Name = "mpStep1DataGridViewXColumn";
            this.mpStep1DataGridViewXColumn.ReadOnly = true;
            this.mpStep1DataGridViewYColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            componentResourceManager1.ApplyResources(this.mpStep1DataGridViewYColumn, "mpStep1DataGridViewYColumn");
            this.mpStep1DataGridViewYColumn.Name = "mpStep1DataGridViewYColumn";
            this.mpStep1DataGridViewYColumn.ReadOnly = true;
            this.mpStep1DataGridViewZColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            componentResourceManager1.ApplyResources(this.mpStep1DataGridViewZColumn, "mpStep1DataGridViewZColumn");
            this.mpStep1DataGridViewZColumn.Name = "mpStep1DataGridViewZColumn";
            this.mpStep1DataGridViewZColumn.ReadOnly = true;
            componentResourceManager1.ApplyResources(this.mpStep1Label, "mpStep1Label");
            this.mpStep1Label.Name = "mpStep1Label";
            componentResourceManager1.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mpStep1GroupBox);
            this.Name = "BuildVxPolylineVertexControl";
            this.Controls.SetChildIndex(this.mpStep1GroupBox, 0);
            this.mpStep1GroupBox.ResumeLayout(false);
            ((ISupportInitialize)this.mpStep1DataGridView).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The state is stored first, then the Step 1 group box is enabled only for Selection,
        /// before the base class handles the same state; a value outside the four cases leaves the
        /// box as it was.
        /// </summary>
        protected override void SetCurrentState(AddEntityMethodBase.ControlState pNewState)
        {
            this.mCurrentState = pNewState;
            switch (pNewState)
            {
                case AddEntityMethodBase.ControlState.Initialization:
                    this.mpStep1GroupBox.Enabled = false;
                    break;
                case AddEntityMethodBase.ControlState.Selection:
                    this.mpStep1GroupBox.Enabled = true;
                    break;
                case AddEntityMethodBase.ControlState.ParametersAndResult:
                    this.mpStep1GroupBox.Enabled = false;
                    break;
                case AddEntityMethodBase.ControlState.Finished:
                    this.mpStep1GroupBox.Enabled = false;
                    break;
            }
            base.SetCurrentState(pNewState);
            return;
        }

        protected override void InvalidateViewer()
        {
            // Asks listeners to redraw by raising NeedViewerRefresh.
            this.raise_NeedViewerRefresh();
            return;
        }

        /// <summary>
        /// DestroyComponents runs inside try so base.Dispose(true) still runs if it throws; the
        /// finalizer path skips it and only calls base.Dispose(false).
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DestroyComponents();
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
    }
}
