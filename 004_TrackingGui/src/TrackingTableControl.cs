/*
 * A Windows Forms user control that shows tracking data in a read-only, full-row-select
 * DataGridView whose columns are grouped per tracked object. Each column's Tag holds a
 * ColumnInformation, and mpObjectsFirstColumn keeps the first column of every object group, so an
 * object can be found and removed as a contiguous run of columns. EmptyDataQueue can be called
 * from any thread: it marshals itself to the UI thread through BeginInvoke, then applies the
 * pending selection and scroll before calling PutQueueDataInTable. The control also declares
 * events for asking its host to switch views or for reporting a selected time.
 */
namespace TrackingGui
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;
    using Microsoft.VisualC;
    using System.Runtime.InteropServices;

    /// <summary>Represents the TrackingTableControl control.</summary>
    public partial class TrackingTableControl : UserControl
    {
        // Events
        public delegate void SwitchToGraphViewDelegate();
        public delegate void SwitchToProjectionViewDelegate();
        public delegate void SelectedTimeChangeDelegate(uint pSelectedTime);
        public event SwitchToGraphViewDelegate SwitchToGraphView;
        protected void raise_SwitchToGraphView()
        {
            // Copying the delegate to a local first means that a handler unsubscribed on another
            // thread between the null check and the call cannot cause a NullReferenceException;
            // the two raisers below follow the same pattern.
            SwitchToGraphViewDelegate lpHandler = SwitchToGraphView;
            if (lpHandler != null)
                lpHandler();
        }
        public event SwitchToProjectionViewDelegate SwitchToProjectionView;
        protected void raise_SwitchToProjectionView()
        {
            SwitchToProjectionViewDelegate lpHandler = SwitchToProjectionView;
            if (lpHandler != null)
                lpHandler();
        }
        public event SelectedTimeChangeDelegate SelectedTimeChange;
        protected void raise_SelectedTimeChange(uint value0)
        {
            SelectedTimeChangeDelegate lpHandler = SelectedTimeChange;
            if (lpHandler != null)
                lpHandler(value0);
        }

        // Constructor
        public TrackingTableControl()
        {
            mLastTrackingTimestamp = 0;
            mLastTimestampValid = false;
            mOldModelCount = -1;
            mInUpdate = false;
            mpObjectsFirstColumn = new System.Collections.ArrayList();
            mpLastClickedCell = new int[2];
            mpDataQueue = new System.Collections.Queue();
            mpDataQueueMutex = new System.Threading.Mutex();
            mUpdateRequested = false;
            // If any step below throws, the finally block disposes the partly built control before
            // the exception propagates, so a failed construction does not leave the grid and its
            // handles alive.
            bool lSucceeded = false;
            try
            {
                this.InitializeComponent();

                this.mpStringManager = new System.Resources.ResourceManager("TrackingGui.StringTable", System.Reflection.Assembly.GetExecutingAssembly());

                // This menu, built with both flags false, becomes the grid's general context menu,
                // separate from the per-object menus that ColumnInformation creates.
                TrackingObjectsMenu lpObjectMenu = new TrackingObjectsMenu(this, false, false);
                this.mpDataGridView.ContextMenuStrip = lpObjectMenu.GetMenuStrip();
                lSucceeded = true;
            }
            finally
            {
                if (!lSucceeded)
                    base.Dispose(true);
            }
        }
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.mpDataGridView = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.mpDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // mpDataGridView
            // 
            this.mpDataGridView.AllowUserToAddRows = false;
            this.mpDataGridView.AllowUserToDeleteRows = false;
            this.mpDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mpDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
            this.mpDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mpDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mpDataGridView.Location = new System.Drawing.Point(0, 0);
            this.mpDataGridView.Name = "mpDataGridView";
            this.mpDataGridView.ReadOnly = true;
            this.mpDataGridView.RowHeadersVisible = false;
            this.mpDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mpDataGridView.Size = new System.Drawing.Size(482, 479);
            this.mpDataGridView.TabIndex = 0;
            this.mpDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.mpDataGridView_CellMouseDown);
            this.mpDataGridView.SelectionChanged += new System.EventHandler(this.mpDataGridView_SelectionChanged);
            // 
            // TrackingTableControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mpDataGridView);
            this.Name = "TrackingTableControl";
            this.Size = new System.Drawing.Size(482, 479);
            ((System.ComponentModel.ISupportInitialize)(this.mpDataGridView)).EndInit();
            this.ResumeLayout(false);

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // base.Dispose runs in finally so that the control is torn down even if disposing
                // components throws.
                try
                {
                    DisposeMyEvents();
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
        private void DisposeMyEvents()
        {
            if (this.components != null)
                this.components.Dispose();
        }

        #region Getter and Setter
        // Getter and Setter
        [Category("Graph")]
        [Description("Get of Set the selected time")]
        [DefaultValue(0)]
        public int SelectedTime
        {
            get
            {
                // Returns the index of the first selected row, or -1 when no row is selected, so
                // the selected time is a row index.
                return this.mpDataGridView.Rows.GetFirstRow(DataGridViewElementStates.Selected);
            }
            set
            {
                this.SelectRow(value);
            }
        }
        #endregion

        #region Interface
        // Interface
        public unsafe void AddNewObject(String ppObjectName, int pModelIndex, int pFeatureIndex, [MarshalAs(UnmanagedType.U1)]bool pIsCoded, [MarshalAs(UnmanagedType.U1)]bool pUpdateGraphics, [MarshalAs(UnmanagedType.U1)]bool pCanUseRotation, TrackingSequence* ppSequence)
        {
            // Forwards -1 as pIndex to the eight-argument overload.
            this.AddNewObject(ppObjectName, pModelIndex, pFeatureIndex, pIsCoded, pUpdateGraphics, pCanUseRotation, -1, ppSequence);
        }
        public unsafe void AddNewObject(String ppObjectName, int pModelIndex, [MarshalAs(UnmanagedType.U1)]bool pUpdateGraphics, [MarshalAs(UnmanagedType.U1)]bool pCanUseRotation, int pIndex, TrackingSequence* ppSequence)
        {
            // For objects without a feature, forwards feature index -1 and coded false.
            this.AddNewObject(ppObjectName, pModelIndex, -1, false, pUpdateGraphics, pCanUseRotation, pIndex, ppSequence);
        }
        public unsafe void AddNewObject(String ppObjectName, int pModelIndex, [MarshalAs(UnmanagedType.U1)]bool pUpdateGraphics, [MarshalAs(UnmanagedType.U1)]bool pCanUseRotation, TrackingSequence* ppSequence)
        {
            this.AddNewObject(ppObjectName, pModelIndex, pUpdateGraphics, pCanUseRotation, -1, ppSequence);
        }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool ContainObject(String ppObjectName)
        {
            // Only first columns are scanned, one per object, and String.Equals makes the name
            // match case-sensitive and ordinal.
            foreach (DataGridViewTextBoxColumn lpColumn in this.mpObjectsFirstColumn)
            {
                if (((ColumnInformation)lpColumn.Tag).ObjectName.Equals(ppObjectName))
                    return true;
            }
            return false;
        }
        public void RemoveObject(String ppObjectName, [MarshalAs(UnmanagedType.U1)]bool pUpdateGraphics)
        {
            int liColumnIndex;
            ColumnInformation lpInformation;
            DataGridViewTextBoxColumn lpColumn;
            foreach (DataGridViewTextBoxColumn lpColumnFirst in this.mpObjectsFirstColumn)
            {
                lpColumn = lpColumnFirst;
                lpInformation = (ColumnInformation)(lpColumn.Tag);
                if (lpInformation.ObjectName.Equals(ppObjectName))
                {
                    // Takes the grid position before removing the entry from mpObjectsFirstColumn.
                    // The loop must break right after, because the list's enumerator is invalid
                    // once the list has changed.
                    liColumnIndex = this.mpDataGridView.Columns.IndexOf(lpColumn);
                    this.mpObjectsFirstColumn.Remove(lpColumn);

                    if ((liColumnIndex < 0) || (liColumnIndex >= this.mpDataGridView.Columns.Count))
                        break;
                    // Removes columns at the same index while they belong to this object, because
                    // each RemoveAt shifts the next column into liColumnIndex. Example: with A0 A1
                    // A2 B0 and A0 at index 3, index 3 is removed three times; then B0's Tag
                    // carries another name and the loop stops.
                    for ( ; lpInformation.ObjectName.Equals(ppObjectName); )
                    {
                        this.mpDataGridView.Columns.RemoveAt(liColumnIndex);
                        // Stops when this object's columns were the last in the grid, because no
                        // column remains at that index to read.
                        if (liColumnIndex >= this.mpDataGridView.Columns.Count)
                            break;
                        lpInformation = (ColumnInformation)this.mpDataGridView.Columns[liColumnIndex].Tag;
                    }
                    break;
                }
            }
        }
        public void ClearTable()
        {
            // Clears the first-column list, every grid column and then the rows; when there are no
            // columns it does nothing, rows included.
            if (this.mpDataGridView.Columns.Count != 0)
            {
                this.mpObjectsFirstColumn.Clear();
                if (this.mpDataGridView.Columns.Count > 0)
                {
                    do
                    {
                        this.mpDataGridView.Columns.RemoveAt(0);
                    }
                    while (this.mpDataGridView.Columns.Count > 0);
                }
                this.mpDataGridView.Rows.Clear();
            }
        }

        public void InvalidateLastTime()
        {
            this.mLastTimestampValid = false;
        }
        internal void Send_SwitchToGraphView()
        {
            this.raise_SwitchToGraphView();
        }
        internal void Send_SwitchToProjectionView()
        {
            this.raise_SwitchToProjectionView();
        }
        #endregion

        #region Event Handling
        // Event Handling
        internal void mpDataGridView_CellMouseDown(Object sender, DataGridViewCellMouseEventArgs e)
        {
            // Stores the last pressed cell as column then row; a click on a header gives -1 for
            // the matching index.
            this.mpLastClickedCell[0] = e.ColumnIndex;
            this.mpLastClickedCell[1] = e.RowIndex;
        }
        #endregion

        // Fields
        private System.Resources.ResourceManager mpStringManager;
        private unsafe TrackingSequence* mpSequence;
        private uint mLastTrackingTimestamp;
        private bool mLastTimestampValid;
        private int mOldModelCount;
        private bool mInUpdate;
        private System.Collections.ArrayList mpObjectsFirstColumn;
        private int[] mpLastClickedCell;
        private System.Collections.Queue mpDataQueue;
        private System.Threading.Mutex mpDataQueueMutex;
        /// <summary>
        /// Set while a BeginInvoke of EmptyDataQueue is pending, so repeated calls from other
        /// threads post only one update.
        /// </summary>
        private System.Boolean mUpdateRequested;
        private System.Int32 mNextSelectedTime;
        private System.Boolean mScrollToSelection;
        internal System.Windows.Forms.DataGridView mpDataGridView;
        private System.ComponentModel.IContainer components;

        #region Update data column handling
        private void EmptyDataQueue()
        {
            // On a non-UI thread, this posts one asynchronous call back to itself and returns at
            // once; mUpdateRequested drops further calls made before that call runs.
            if (this.InvokeRequired)
            {
                if (!this.mUpdateRequested)
                {
                    this.mUpdateRequested = true;
                    this.BeginInvoke(new MethodInvoker(EmptyDataQueue));
                }
            }
            else
            {
                // On the UI thread, pending window messages are processed first, and then
                // mNextSelectedTime is applied through SelectedTime.
                Application.DoEvents();
                this.SelectedTime = this.mNextSelectedTime;
                // When scrolling is wanted, the first selected row is scrolled to the top; if no
                // row is selected, the grid scrolls to its last row.
                if (this.mpDataGridView.Rows.Count > 0 && this.mScrollToSelection)
                {
                    if (this.mpDataGridView.SelectedRows.Count > 0)
                        this.mpDataGridView.FirstDisplayedScrollingRowIndex = this.mpDataGridView.Rows.GetFirstRow(DataGridViewElementStates.Selected);
                    else
                        this.mpDataGridView.FirstDisplayedScrollingRowIndex = this.mpDataGridView.Rows.Count - 1;
                }
                this.PutQueueDataInTable();
                // Cleared only after the table has been filled, so calls arriving from other
                // threads in the meantime do not post a second update.
                this.mUpdateRequested = false;
            }
        }
        #endregion
    }
}
