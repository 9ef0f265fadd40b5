/*
 * A Windows Forms user control that lists model features in a grid and offers accept and clear
 * buttons for rigid-body creation. Each grid row has a read-only name and a combo-box feature
 * type. The constructor builds localized lookup tables of feature types, fills the combo column
 * and widens its drop-down to fit the longest label. Choosing a type commits the edit and passes
 * the matching enum value to the probing manager, using the row index. The buttons act on the
 * tracker manager and raise UpdateRequestedEvent. UpdateControl moves refresh requests onto the UI
 * thread and runs the update object unless it is already updating.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace TrackerGui {

public class CreateModelControl : System.Windows.Forms.UserControl {

    /// <summary>
    /// Display items for the type column, built in the constructor. Their order is the order of the
    /// drop-down entries. Edits are mapped back to an enum value by matching the cell text against
    /// each item's ToString.
    /// </summary>
    internal TrackerGui.FeatureTypeItem[] mpFeatureTypeItemArray;

    /// <summary>
    /// Pairs the two coded feature types with localized labels, in the same way as the feature type
    /// table.
    /// </summary>
    internal TrackerGui.CodedFeatureTypeItem[] mpCodedFeatureTypeItemArray;

    /// <summary>
    /// Raised after an accept or clear click has changed the manager's rigid-body state. It runs on
    /// the thread that handled the click.
    /// </summary>
    public event TrackerGui.CreateModelControl.UpdateRequestedDelegate UpdateRequestedEvent;

    internal TrackerGui.TrackerManagerGui mpTrackerManagerGui;

    internal System.Windows.Forms.DataGridView mpModelListDataGridView;

    internal System.Windows.Forms.DataGridViewTextBoxColumn mpModelListNameColumn;

    internal System.Windows.Forms.DataGridViewComboBoxColumn mpModelListFeatureTypeColumn;

    internal System.Windows.Forms.Button mpAcceptModelButton;

    internal System.Windows.Forms.Button mpClearModelButton;

    private System.Resources.ResourceManager mpStringManager;

    /// <summary>
    /// Volatile because worker threads set it in UpdateControl and the UI thread clears it. It is
    /// true while a marshalled UpdateControl call is queued.
    /// </summary>
    private volatile bool mUpdateRequested;

    private TrackerGui.CreateModelUpdate mpCreateModelUpdate;

    private System.ComponentModel.IContainer components;

    /// <summary>
    /// The manager argument is dereferenced before the try block, so a null argument throws before
    /// any controls are built.
    /// </summary>
    public CreateModelControl (TrackerGui.TrackerManagerGui ppTrackerManagerGui) {
        this.mpTrackerManagerGui = ppTrackerManagerGui;
        this.mpStringManager = ppTrackerManagerGui.GetStringManager();
        this.mUpdateRequested = false;
        
        try {
            // this call is required by the Windows.Forms Designer.
            this.InitializeComponent();
            UtilitiesGui.LocalizationManager.Instance().AttachRegistryLanguage();
            // The array length fixes the drop-down at eleven entries, in this order.
            this.mpFeatureTypeItemArray = new TrackerGui.FeatureTypeItem[11];
            this.mpFeatureTypeItemArray[0] = new TrackerGui.FeatureTypeItem(Positioning3dFeatureType.Type.RegularSphere, this.mpStringManager.GetString("FeatureTypeRegular6"));
            this.mpFeatureTypeItemArray[1] = new TrackerGui.FeatureTypeItem(Positioning3dFeatureType.Type.BlackContourSphere, this.mpStringManager.GetString("FeatureTypeBlackContour6"));
            this.mpFeatureTypeItemArray[2] = new TrackerGui.FeatureTypeItem(Positioning3dFeatureType.Type.BlackContourSphereLightAdhesive, this.mpStringManager.GetString("FeatureTypeBlackContourLightAdhesive6"));
            this.mpFeatureTypeItemArray[3] = new TrackerGui.FeatureTypeItem(Positioning3dFeatureType.Type.BlackContourSphereMagnetic, this.mpStringManager.GetString("FeatureTypeBlackContourMagnetic6"));
            this.mpFeatureTypeItemArray[4] = new TrackerGui.FeatureTypeItem(Positioning3dFeatureType.Type.HighReflectivitySphereLightAdhesive, this.mpStringManager.GetString("FeatureTypeHighReflectivityLightAdhesive6"));
            this.mpFeatureTypeItemArray[5] = new TrackerGui.FeatureTypeItem(Positioning3dFeatureType.Type.HighReflectivitySphereMagnetic, this.mpStringManager.GetString("FeatureTypeHighReflectivityMagnetic6"));
            this.mpFeatureTypeItemArray[6] = new TrackerGui.FeatureTypeItem(Positioning3dFeatureType.Type.HandyProbeSwivel, this.mpStringManager.GetString("FeatureTypeHandyProbeSwivel6"));
            this.mpFeatureTypeItemArray[7] = new TrackerGui.FeatureTypeItem(Positioning3dFeatureType.Type.HandyProbeFixedToolCenterPoint, this.mpStringManager.GetString("FeatureTypeHandyProbeFixed8"));
            this.mpFeatureTypeItemArray[8] = new TrackerGui.FeatureTypeItem(Positioning3dFeatureType.Type.HandyProbeSwivelToolCenterPoint, this.mpStringManager.GetString("FeatureTypeHandyProbeSwivel8"));
            this.mpFeatureTypeItemArray[9] = new TrackerGui.FeatureTypeItem(Positioning3dFeatureType.Type.HandyProbeFixedFingerAboveSphere, this.mpStringManager.GetString("FeatureTypeHandyProbeFixed10"));
            this.mpFeatureTypeItemArray[10] = new TrackerGui.FeatureTypeItem(Positioning3dFeatureType.Type.HandyProbeSwivelFingerAboveSphere, this.mpStringManager.GetString("FeatureTypeHandyProbeSwivel10"));

            this.mpCodedFeatureTypeItemArray = new TrackerGui.CodedFeatureTypeItem[2];
            this.mpCodedFeatureTypeItemArray[0] = new TrackerGui.CodedFeatureTypeItem(CodedFeatureType.Type.CDT7_6mm, this.mpStringManager.GetString("CodedFeatureTypeT7_6mm"));
            this.mpCodedFeatureTypeItemArray[1] = new TrackerGui.CodedFeatureTypeItem(CodedFeatureType.Type.CDT7_8mm, this.mpStringManager.GetString("CodedFeatureTypeT7_8mm"));
            
            // Assigned after the item tables exist. Until this line runs, UpdateControl does
            // nothing.
            this.mpCreateModelUpdate = new CreateModelUpdate(this);
            
            this.mpModelListNameColumn.HeaderText = this.mpStringManager.GetString("FeatureListNameColumnText");
            this.mpModelListFeatureTypeColumn.HeaderText = this.mpStringManager.GetString("FeatureListFeatureTypeColumnText");
            
            // A 1x1 bitmap gives a Graphics object for measuring text without drawing on screen.
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(new Bitmap(1, 1));
            for (int i = 0; i < this.mpFeatureTypeItemArray.Length; i++) {
                this.mpModelListFeatureTypeColumn.Items.Add(this.mpFeatureTypeItemArray[i].ToString());
                // The 2000-pixel layout width wraps longer labels, so a measured width cannot
                // exceed about 2000.
                SizeF textSize = graphics.MeasureString(this.mpFeatureTypeItemArray[i].ToString(), this.mpModelListDataGridView.Font, 2000);
                float dropDownWidth = this.mpModelListFeatureTypeColumn.DropDownWidth;
                // The drop-down only ever grows. For a label measured at 143.6 pixels and a
                // smaller current width, the new width is (int)(143.6 + 1) = 144, which covers the
                // fractional width.
                if (dropDownWidth < textSize.Width) {
                    this.mpModelListFeatureTypeColumn.DropDownWidth = (int)(textSize.Width + 1d);
                }
            }
        } catch {
            // Releases the child controls already created before the exception propagates.
            base.Dispose(true);
            throw;
        }
    }

    /// <summary>
    /// Copies the delegate to a local first, so a handler removed after the null check cannot lead
    /// to a call on null.
    /// </summary>
    protected void RaiseUpdateRequestedEvent() {
        TrackerGui.CreateModelControl.UpdateRequestedDelegate handler = this.UpdateRequestedEvent;
        if (handler != null) {
            handler();
        }
    }
    
    /// <summary>
    /// Can be called from any thread; calls from other threads are re-posted to the UI thread.
    /// </summary>
    public void UpdateControl() {
        if (this.mpCreateModelUpdate != null) {
            if (this.InvokeRequired) {
                // Repeated calls from other threads while one marshalled update is pending are
                // collapsed into a single BeginInvoke; the flag is cleared on the UI thread
                // before the update runs, so changes made during it queue another update.
                if (!this.mUpdateRequested) {
                    this.mUpdateRequested = true;
                    // Re-enters this method on the UI thread, where InvokeRequired is false and
                    // the update branch runs.
                    this.BeginInvoke(new System.Windows.Forms.MethodInvoker (UpdateControl));
                }
            } else {
                // An update already in progress is not re-entered; the pending flag is cleared
                // first, so later cross-thread calls queue another update.
                this.mUpdateRequested = false;
                if (!this.mpCreateModelUpdate.IsCurrentlyUpdating()) {
                    this.mpCreateModelUpdate.Update();
                }
            }
        }
    }
    
    /// <summary>
    /// Disposes the designer container, if one was assigned.
    /// </summary>
    private void DisposeComponents() {
        System.ComponentModel.IContainer container = this.components;
        if ((container != null)) {
            container.Dispose();
        }
    }
    
    private void mpModelListDataGridView_SelectionChanged(object sender, System.EventArgs e) {
    }
    
    /// <summary>
    /// Looks up the grid's updater through its Tag and does nothing while that updater is
    /// refreshing. Without this check, filling cells programmatically would be sent back to the
    /// probing manager as user edits.
    /// </summary>
    private unsafe void mpModelListDataGridView_CurrentCellDirtyStateChanged(object sender, System.EventArgs e) {
        if (!ControlUpdateBase.GetUpdater(this.mpModelListDataGridView).IsCurrentlyUpdating()) {
            if (this.mpModelListDataGridView.IsCurrentCellDirty) {
                // Commits the combo choice at once, so the new value is already in the cell when
                // it is read below. Otherwise it would only arrive after leaving the cell.
                this.mpModelListDataGridView.CommitEdit(System.Windows.Forms.DataGridViewDataErrorContexts.Commit);
            }
            
            int rowIndex = this.mpModelListDataGridView.CurrentCell.RowIndex;
            int columnIndex = this.mpModelListDataGridView.CurrentCell.ColumnIndex;
            
            if (columnIndex == this.mpModelListFeatureTypeColumn.Index) {
                // The cell holds the display string, not the enum. The row index is used directly
                // as the feature index, so grid rows must stay in the manager's feature order. For
                // example, picking the HandyProbeSwivel label in row 3 calls
                // SetFeatureType(manager, 3, HandyProbeSwivel). The first matching label wins; if
                // no label matches, nothing is sent.
                String cellText = this.mpModelListDataGridView.Rows[rowIndex].Cells[columnIndex].Value.ToString();
                for (int i = 0; i < this.mpFeatureTypeItemArray.Length; i++) {
                    if (cellText.Equals(this.mpFeatureTypeItemArray[i].ToString())) {
                        ProbingFunctions.SetFeatureType(this.mpTrackerManagerGui.GetProbingManager(), rowIndex, this.mpFeatureTypeItemArray[i].FeatureType);
                        return;
                    }
                }
            }
        }
    }
    
    private void mpModelListDataGridView_CellMouseDown(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e) {
    }
    
    private void mpModelListDataGridView_CellMouseUp(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e) {
        if ((e.RowIndex > -1)) {
            MouseButtons mouseButtons = e.Button;
        }
    }
    
    /// <summary>
    /// Clicks are ignored, and no update is requested, unless rigid-body creation has started.
    /// </summary>
    private void mpAcceptModelButton_Click(object sender, System.EventArgs e) {
        if (this.mpTrackerManagerGui.IsRigidBodyCreationStarted()) {
            this.mpTrackerManagerGui.CreateRigidBody();
            this.RaiseUpdateRequestedEvent();
        }
    }
    
    /// <summary>
    /// Uses the same guard as the accept button; here the anchors collected so far are cleared.
    /// </summary>
    private void mpClearModelButton_Click(object sender, System.EventArgs e) {
        if (this.mpTrackerManagerGui.IsRigidBodyCreationStarted()) {
            this.mpTrackerManagerGui.ClearRigidBodyAnchors();
            this.RaiseUpdateRequestedEvent();
        }
    }
    
    /// <summary>
    /// Texts, sizes and positions come from the resource file through ApplyResources. The grid
    /// allows a single full-row selection only, and opens the editor as soon as a cell is entered.
    /// The fill weights 12 and 88 give the name column 12% of the width and the type column 88%.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent() {
        ComponentResourceManager resources = new ComponentResourceManager(typeof (CreateModelControl));
        this.mpAcceptModelButton = new System.Windows.Forms.Button();
        this.mpClearModelButton = new System.Windows.Forms.Button();
        this.mpModelListDataGridView = new System.Windows.Forms.DataGridView();
        this.mpModelListNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.mpModelListFeatureTypeColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
        ((System.ComponentModel.ISupportInitialize)(this.mpModelListDataGridView)).BeginInit();
        this.SuspendLayout();
        // 
        // mpAcceptModelButton
        // 
        this.mpAcceptModelButton.AccessibleDescription = null;
        this.mpAcceptModelButton.AccessibleName = null;
        resources.ApplyResources(this.mpAcceptModelButton, "mpAcceptModelButton");
        this.mpAcceptModelButton.BackgroundImage = null;
        this.mpAcceptModelButton.Font = null;
        this.mpAcceptModelButton.Name = "mpAcceptModelButton";
        this.mpAcceptModelButton.UseVisualStyleBackColor = true;
        this.mpAcceptModelButton.Click += new System.EventHandler(this.mpAcceptModelButton_Click);
        // 
        // mpClearModelButton
        // 
        this.mpClearModelButton.AccessibleDescription = null;
        this.mpClearModelButton.AccessibleName = null;
        resources.ApplyResources(this.mpClearModelButton, "mpClearModelButton");
        this.mpClearModelButton.BackgroundImage = null;
        this.mpClearModelButton.Font = null;
        this.mpClearModelButton.Name = "mpClearModelButton";
        this.mpClearModelButton.UseVisualStyleBackColor = true;
        this.mpClearModelButton.Click += new System.EventHandler(this.mpClearModelButton_Click);
        // 
        // mpModelListDataGridView
        // 
        this.mpModelListDataGridView.AccessibleDescription = null;
        this.mpModelListDataGridView.AccessibleName = null;
        this.mpModelListDataGridView.AllowUserToAddRows = false;
        this.mpModelListDataGridView.AllowUserToDeleteRows = false;
        this.mpModelListDataGridView.AllowUserToResizeColumns = false;
        this.mpModelListDataGridView.AllowUserToResizeRows = false;
        resources.ApplyResources(this.mpModelListDataGridView, "mpModelListDataGridView");
        this.mpModelListDataGridView.BackgroundImage = null;
        this.mpModelListDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        System.Windows.Forms.DataGridViewColumn[] columns = new System.Windows.Forms.DataGridViewColumn[] {
            this.mpModelListNameColumn,
            this.mpModelListFeatureTypeColumn};
        this.mpModelListDataGridView.Columns.AddRange(columns);
        this.mpModelListDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
        this.mpModelListDataGridView.Font = null;
        this.mpModelListDataGridView.MultiSelect = false;
        this.mpModelListDataGridView.Name = "mpModelListDataGridView";
        this.mpModelListDataGridView.RowHeadersVisible = false;
        this.mpModelListDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.mpModelListDataGridView.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.mpModelListDataGridView_CellMouseUp);
        this.mpModelListDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.mpModelListDataGridView_CellMouseDown);
        this.mpModelListDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.mpModelListDataGridView_CurrentCellDirtyStateChanged);
        this.mpModelListDataGridView.SelectionChanged += new System.EventHandler(this.mpModelListDataGridView_SelectionChanged);
        // 
        // mpModelListNameColumn
        // 
        this.mpModelListNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.mpModelListNameColumn.FillWeight = 12F;
        resources.ApplyResources(this.mpModelListNameColumn, "mpModelListNameColumn");
        this.mpModelListNameColumn.Name = "mpModelListNameColumn";
        this.mpModelListNameColumn.ReadOnly = true;
        this.mpModelListNameColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.mpModelListNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        // 
        // mpModelListFeatureTypeColumn
        // 
        this.mpModelListFeatureTypeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.mpModelListFeatureTypeColumn.FillWeight = 88F;
        resources.ApplyResources(this.mpModelListFeatureTypeColumn, "mpModelListFeatureTypeColumn");
        this.mpModelListFeatureTypeColumn.Name = "mpModelListFeatureTypeColumn";
        // 
        // CreateModelControl
        // 
        this.AccessibleDescription = null;
        this.AccessibleName = null;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackgroundImage = null;
        this.Controls.Add(this.mpAcceptModelButton);
        this.Controls.Add(this.mpClearModelButton);
        this.Controls.Add(this.mpModelListDataGridView);
        this.Font = null;
        this.Name = "CreateModelControl";
        ((System.ComponentModel.ISupportInitialize)(this.mpModelListDataGridView)).EndInit();
        this.ResumeLayout(false);
    }
    
    /// <summary>
    /// The container is disposed first. The finally block makes sure base.Dispose(true) still runs
    /// if that throws.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing) {
            try {
                this.DisposeComponents();
            } finally {
                base.Dispose(true);
            }
        } else {
            base.Dispose(false);
        }
    }
    
    public delegate void UpdateRequestedDelegate();
}

/// <summary>
/// Pairs a feature type enum value with its label. ToString returns the label, which is both the
/// combo text and the key used to look the type up again.
/// </summary>
public class FeatureTypeItem {
    
    private System.String mpString;

    private Positioning3dFeatureType.Type mFeatureType;

    public FeatureTypeItem (Positioning3dFeatureType.Type pFeatureType, System.String ppString) {
        this.mpString = ppString;
        this.mFeatureType = pFeatureType;
    }

    public Positioning3dFeatureType.Type FeatureType {
        get {
            return this.mFeatureType;
        }
    }

    public override System.String ToString() {
        return this.mpString;
    }
}

/// <summary>
/// Coded-type counterpart of FeatureTypeItem, with the same pairing of an enum value and its
/// ToString label.
/// </summary>
public class CodedFeatureTypeItem {
    
    private System.String mpString;

    private CodedFeatureType.Type mFeatureType;

    public CodedFeatureTypeItem (CodedFeatureType.Type pFeatureType, System.String ppString) {
        this.mpString = ppString;
        this.mFeatureType = pFeatureType;
    }

    public CodedFeatureType.Type FeatureType {
        get {
            return this.mFeatureType;
        }
    }

    public override System.String ToString() {
        return this.mpString;
    }
}

/// <summary>
/// A numeric code with a selection flag. Equality and ordering use the code only, so two items with
/// the same code compare equal whatever their Selected value.
/// </summary>
internal class CodedFeatureItem : System.IComparable {
    
    private int mCode;

    private bool mSelected;

    public CodedFeatureItem (int pCode) {
        this.mCode = pCode;
        this.mSelected = false;
    }

    public override System.String ToString() {
        int code = this.mCode;
        return code.ToString();
    }

    public int Code {
        get {
            return this.mCode;
        }
    }

    public bool Selected {
        get {
            return this.mSelected;
        }
        set {
            this.mSelected = value;
        }
    }

    public override bool Equals(object obj) {
        TrackerGui.CodedFeatureItem other = ((TrackerGui.CodedFeatureItem )obj);
        return this.mCode == other.mCode;
    }

    /// <summary>
    /// Returns the difference of the codes. For codes 5 and 12 the result is -7, so 5 sorts first.
    /// </summary>
    public virtual int CompareTo(object obj) {
        TrackerGui.CodedFeatureItem other = (( TrackerGui.CodedFeatureItem )obj);
        return (this.mCode - other.mCode);
    }
}

/// <summary>
/// Wraps a text so that list controls show it through ToString.
/// </summary>
internal class ModelOriginItem : System.Object {
    
    private System.String mpText;

    public ModelOriginItem (System.String ppText) : 
            base() {
        this.mpText = ppText;
    }

    public override System.String ToString() {
        return this.mpText;
    }
}

/// <summary>
/// Base for objects that refresh a control and its child updaters. Event handlers read
/// IsCurrentlyUpdating to tell programmatic changes from user input.
/// </summary>
internal class ControlUpdateBase {
    
    protected TrackerGui.TrackerManagerGui mpTrackerManagerGui;

    protected System.Collections.ArrayList mpChilds;

    protected bool mCurrentlyUpdating;

    protected bool mCurrentlyEditing;

    public ControlUpdateBase (TrackerGui.TrackerManagerGui ppTrackerGui) : 
            base() {
        this.mpTrackerManagerGui = ppTrackerGui;
        this.mCurrentlyUpdating = false;
        this.mCurrentlyEditing = false;
        this.mpChilds = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Reads the updater stored in the control's Tag. Returns null when the Tag is empty; a Tag of
    /// another type makes the cast throw InvalidCastException.
    /// </summary>
    public static ControlUpdateBase GetUpdater (System.Windows.Forms.Control pControl) {
        if ((pControl.Tag == null)) {
            return null;
        }
        return ((TrackerGui.ControlUpdateBase )pControl.Tag);
    }

    public bool IsCurrentlyUpdating() {
        return this.mCurrentlyUpdating;
    }

    public void SetCurrentlyUpdating (bool pUpdating) {
        this.mCurrentlyUpdating = pUpdating;
    }

    public bool IsCurrentlyEditing() {
        return this.mCurrentlyEditing;
    }

    public void SetCurrentlyEditing (bool pEditing) {
        this.mCurrentlyEditing = pEditing;
    }

    public void AddChild (TrackerGui.ControlUpdateBase ppChild) {
        this.mpChilds.Add(ppChild);
    }

    /// <summary>
    /// These hooks do nothing here; subclasses override the ones they need, and Update calls them
    /// in a fixed order.
    /// </summary>
    public virtual void SetState() {
    }

    public virtual void SetEnabled() {
    }

    public virtual void SetVisible() {
    }

    public virtual void SetAvailable() {
    }

    public virtual void SetLocation() {
    }

    public TrackerGui.TrackerManagerGui GetTrackerManagerGui() {
        return this.mpTrackerManagerGui;
    }

    public System.Resources.ResourceManager GetStringManager() {
        return this.mpTrackerManagerGui.GetStringManager();
    }

    public System.Resources.ResourceManager GetImageManager() {
        return this.mpTrackerManagerGui.GetImageManager();
    }

    public System.Resources.ResourceManager GetModelManager() {
        return this.mpTrackerManagerGui.GetModelManager();
    }

    /// <summary>
    /// The flag stays set for the whole pass, children included. Visibility and availability are
    /// set before the children update, and state, enablement and location after them. For a parent
    /// with children A and B the order is: parent SetVisible and SetAvailable, A.Update, B.Update,
    /// then parent SetState, SetEnabled and SetLocation.
    /// </summary>
    public void Update() {
        this.mCurrentlyUpdating = true;
        this.SetVisible();
        this.SetAvailable();
        System.Collections.IEnumerator enumerator = this.mpChilds.GetEnumerator();
        if (enumerator.MoveNext()) {
            do {
                ((ControlUpdateBase)enumerator.Current).Update();
            } while (enumerator.MoveNext());
        }
        
        SetState();
        SetEnabled();
        SetLocation();
        mCurrentlyUpdating = false;
        return;
    }
}

/// <summary>
/// Gives updater subclasses access to the CreateModelControl whose grid and buttons they refresh.
/// </summary>
internal class CreateModelUpdateBase : TrackerGui.ControlUpdateBase {
    
    internal TrackerGui.CreateModelControl mpControl;

    public CreateModelUpdateBase (TrackerGui.TrackerManagerGui ppTrackerGui, TrackerGui.CreateModelControl ppControl) : 
            base(ppTrackerGui) {
        this.mpControl = ppControl;
    }
}
}
