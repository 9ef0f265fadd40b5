/*
 * A Windows Forms user control shows a 3D feature model: a 3D viewer, a group of check boxes with
 * read-only count boxes for each feature kind, and a details list with one row per feature. The
 * constructor runs InitializeComponent, which builds the child controls and takes their layout and
 * texts from the control's resources. A host hands in the integration pointer with
 * AttachAiconIntegration. UpdateModelDisplay then reads the model through that pointer, rebuilds
 * the list with AddFeaturesToModelList and fills the count boxes. ListViewItemComparer holds a
 * column index and a sort order for comparing list rows.
 */
namespace PositioningHandyScanGui
{
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Data;
	using System.Resources;
	using System.ComponentModel;

	using Viewer3d;
	using UtilitiesGui;
	using ProcessGui;
	using PhotoDisplay;
	// using Utilities; (no such namespace: nothing of it is used here)
	// using Configuration; (no such library here, nothing of it is used)

  // using PositioningHandyScanProcess; (the engine's namespace: its types used here are global stand-ins)

  // using PositioningAiconIntegrationCpp; (the Aicon link's namespace: its types used here are global stand-ins)

	/// <summary>
	/// Summary description for AiconModelControl.
	/// </summary>
	public partial class AiconModelControl : UserControl
	{
		//============== Windows Form Designer generated code ====================

		#region Windows Form Designer generated code

    private System.Windows.Forms.GroupBox mpModelGroupBox;
    /// <summary>
    /// The count boxes are set read-only in InitializeComponent, so only UpdateModelDisplay writes
    /// them.
    /// </summary>
    private System.Windows.Forms.TextBox mpScaleBarFeaturesCountTextBox;
    private System.Windows.Forms.TextBox mpReferenceCrossFeaturesCountTextBox;
    /// <summary>
    /// Unlike the other four kind check boxes, this one starts unchecked.
    /// </summary>
    private System.Windows.Forms.CheckBox mpInactiveFeaturesCheckBox;
    private System.Windows.Forms.TextBox mpInactiveFeaturesCountTextBox;
    private System.Windows.Forms.CheckBox mpUncodedFeaturesCheckbox;
    private System.Windows.Forms.CheckBox mpCodedFeaturesCheckBox;
    private System.Windows.Forms.CheckBox mpScaleBarCheckBox;
    private System.Windows.Forms.CheckBox mpReferenceCrossCheckBox;
    private System.Windows.Forms.TextBox mpUncodeFeaturesCountTextBox;
    private System.Windows.Forms.TextBox mpCodeFeaturesCountTextBox;
    private System.Windows.Forms.GroupBox mpFeaturesListGroupBox;
    private System.Windows.Forms.ColumnHeader mpCodeColumnHeader;
    private System.Windows.Forms.ColumnHeader mpPositionXColumnHeader;
    private System.Windows.Forms.ColumnHeader mpPositionYColumnHeader;
    private System.Windows.Forms.ColumnHeader mpPositionZColumnHeader;
    private System.Windows.Forms.ColumnHeader mpDeviationXColumnHeader;
    private System.Windows.Forms.ColumnHeader mpDeviationYColumnHeader;
    private System.Windows.Forms.ColumnHeader mpDeviationZColumnHeader;
    private System.Windows.Forms.ColumnHeader mpDeviationColumnHeader;
    private System.Windows.Forms.ColumnHeader mpObservationsColumnHeader;
    /// <summary>
    /// The list shows one row per feature in details view, and only one row can be selected at a
    /// time.
    /// </summary>
    private System.Windows.Forms.ListView mpModelListView;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The viewer starts in Move3D mode and moves the viewpoint rather than the model.
		/// </summary>
		private Viewer3dControl mpViewer3dControl;

		// Component initializer

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AiconModelControl));
      this.mpModelGroupBox = new System.Windows.Forms.GroupBox();
      this.mpScaleBarFeaturesCountTextBox = new System.Windows.Forms.TextBox();
      this.mpReferenceCrossFeaturesCountTextBox = new System.Windows.Forms.TextBox();
      this.mpInactiveFeaturesCheckBox = new System.Windows.Forms.CheckBox();
      this.mpInactiveFeaturesCountTextBox = new System.Windows.Forms.TextBox();
      this.mpUncodedFeaturesCheckbox = new System.Windows.Forms.CheckBox();
      this.mpCodedFeaturesCheckBox = new System.Windows.Forms.CheckBox();
      this.mpScaleBarCheckBox = new System.Windows.Forms.CheckBox();
      this.mpReferenceCrossCheckBox = new System.Windows.Forms.CheckBox();
      this.mpUncodeFeaturesCountTextBox = new System.Windows.Forms.TextBox();
      this.mpCodeFeaturesCountTextBox = new System.Windows.Forms.TextBox();
      this.mpFeaturesListGroupBox = new System.Windows.Forms.GroupBox();
      this.mpModelListView = new System.Windows.Forms.ListView();
      this.mpCodeColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.mpPositionXColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.mpPositionYColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.mpPositionZColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.mpDeviationXColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.mpDeviationYColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.mpDeviationZColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.mpDeviationColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.mpObservationsColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.mpViewer3dControl = new Viewer3d.Viewer3dControl();
      this.mpModelGroupBox.SuspendLayout();
      this.mpFeaturesListGroupBox.SuspendLayout();
      this.SuspendLayout();
      // 
      // mpModelGroupBox
      // 
      this.mpModelGroupBox.Controls.Add(this.mpScaleBarFeaturesCountTextBox);
      this.mpModelGroupBox.Controls.Add(this.mpReferenceCrossFeaturesCountTextBox);
      this.mpModelGroupBox.Controls.Add(this.mpInactiveFeaturesCheckBox);
      this.mpModelGroupBox.Controls.Add(this.mpInactiveFeaturesCountTextBox);
      this.mpModelGroupBox.Controls.Add(this.mpUncodedFeaturesCheckbox);
      this.mpModelGroupBox.Controls.Add(this.mpCodedFeaturesCheckBox);
      this.mpModelGroupBox.Controls.Add(this.mpScaleBarCheckBox);
      this.mpModelGroupBox.Controls.Add(this.mpReferenceCrossCheckBox);
      this.mpModelGroupBox.Controls.Add(this.mpUncodeFeaturesCountTextBox);
      this.mpModelGroupBox.Controls.Add(this.mpCodeFeaturesCountTextBox);
      resources.ApplyResources(this.mpModelGroupBox, "mpModelGroupBox");
      this.mpModelGroupBox.Name = "mpModelGroupBox";
      this.mpModelGroupBox.TabStop = false;
      // 
      // mpScaleBarFeaturesCountTextBox
      // 
      resources.ApplyResources(this.mpScaleBarFeaturesCountTextBox, "mpScaleBarFeaturesCountTextBox");
      this.mpScaleBarFeaturesCountTextBox.Name = "mpScaleBarFeaturesCountTextBox";
      this.mpScaleBarFeaturesCountTextBox.ReadOnly = true;
      // 
      // mpReferenceCrossFeaturesCountTextBox
      // 
      resources.ApplyResources(this.mpReferenceCrossFeaturesCountTextBox, "mpReferenceCrossFeaturesCountTextBox");
      this.mpReferenceCrossFeaturesCountTextBox.Name = "mpReferenceCrossFeaturesCountTextBox";
      this.mpReferenceCrossFeaturesCountTextBox.ReadOnly = true;
      // 
      // mpInactiveFeaturesCheckBox
      // 
      resources.ApplyResources(this.mpInactiveFeaturesCheckBox, "mpInactiveFeaturesCheckBox");
      this.mpInactiveFeaturesCheckBox.Name = "mpInactiveFeaturesCheckBox";
      this.mpInactiveFeaturesCheckBox.UseVisualStyleBackColor = true;
      this.mpInactiveFeaturesCheckBox.CheckedChanged += new System.EventHandler(this.mpInactiveFeaturesCheckBox_CheckedChanged);
      // 
      // mpInactiveFeaturesCountTextBox
      // 
      resources.ApplyResources(this.mpInactiveFeaturesCountTextBox, "mpInactiveFeaturesCountTextBox");
      this.mpInactiveFeaturesCountTextBox.Name = "mpInactiveFeaturesCountTextBox";
      this.mpInactiveFeaturesCountTextBox.ReadOnly = true;
      // 
      // mpUncodedFeaturesCheckbox
      // 
      resources.ApplyResources(this.mpUncodedFeaturesCheckbox, "mpUncodedFeaturesCheckbox");
      this.mpUncodedFeaturesCheckbox.Checked = true;
      this.mpUncodedFeaturesCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.mpUncodedFeaturesCheckbox.Name = "mpUncodedFeaturesCheckbox";
      this.mpUncodedFeaturesCheckbox.UseVisualStyleBackColor = true;
      this.mpUncodedFeaturesCheckbox.CheckedChanged += new System.EventHandler(this.mpUncodedFeaturesCheckbox_CheckedChanged);
      // 
      // mpCodedFeaturesCheckBox
      // 
      resources.ApplyResources(this.mpCodedFeaturesCheckBox, "mpCodedFeaturesCheckBox");
      this.mpCodedFeaturesCheckBox.Checked = true;
      this.mpCodedFeaturesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.mpCodedFeaturesCheckBox.Name = "mpCodedFeaturesCheckBox";
      this.mpCodedFeaturesCheckBox.UseVisualStyleBackColor = true;
      this.mpCodedFeaturesCheckBox.CheckedChanged += new System.EventHandler(this.mpCodedFeaturesCheckBox_CheckedChanged);
      // 
      // mpScaleBarCheckBox
      // 
      resources.ApplyResources(this.mpScaleBarCheckBox, "mpScaleBarCheckBox");
      this.mpScaleBarCheckBox.Checked = true;
      this.mpScaleBarCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.mpScaleBarCheckBox.Name = "mpScaleBarCheckBox";
      this.mpScaleBarCheckBox.UseVisualStyleBackColor = true;
      this.mpScaleBarCheckBox.CheckedChanged += new System.EventHandler(this.mpScaleBarCheckBox_CheckedChanged);
      // 
      // mpReferenceCrossCheckBox
      // 
      resources.ApplyResources(this.mpReferenceCrossCheckBox, "mpReferenceCrossCheckBox");
      this.mpReferenceCrossCheckBox.Checked = true;
      this.mpReferenceCrossCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.mpReferenceCrossCheckBox.Name = "mpReferenceCrossCheckBox";
      this.mpReferenceCrossCheckBox.UseVisualStyleBackColor = true;
      this.mpReferenceCrossCheckBox.CheckedChanged += new System.EventHandler(this.mpReferenceCrossCheckBox_CheckedChanged);
      // 
      // mpUncodeFeaturesCountTextBox
      // 
      resources.ApplyResources(this.mpUncodeFeaturesCountTextBox, "mpUncodeFeaturesCountTextBox");
      this.mpUncodeFeaturesCountTextBox.Name = "mpUncodeFeaturesCountTextBox";
      this.mpUncodeFeaturesCountTextBox.ReadOnly = true;
      // 
      // mpCodeFeaturesCountTextBox
      // 
      resources.ApplyResources(this.mpCodeFeaturesCountTextBox, "mpCodeFeaturesCountTextBox");
      this.mpCodeFeaturesCountTextBox.Name = "mpCodeFeaturesCountTextBox";
      this.mpCodeFeaturesCountTextBox.ReadOnly = true;
      // 
      // mpFeaturesListGroupBox
      // 
      this.mpFeaturesListGroupBox.Controls.Add(this.mpModelListView);
      resources.ApplyResources(this.mpFeaturesListGroupBox, "mpFeaturesListGroupBox");
      this.mpFeaturesListGroupBox.Name = "mpFeaturesListGroupBox";
      this.mpFeaturesListGroupBox.TabStop = false;
      // 
      // mpModelListView
      // 
      this.mpModelListView.AutoArrange = false;
      this.mpModelListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mpCodeColumnHeader,
            this.mpPositionXColumnHeader,
            this.mpPositionYColumnHeader,
            this.mpPositionZColumnHeader,
            this.mpDeviationXColumnHeader,
            this.mpDeviationYColumnHeader,
            this.mpDeviationZColumnHeader,
            this.mpDeviationColumnHeader,
            this.mpObservationsColumnHeader});
      this.mpModelListView.FullRowSelect = true;
      this.mpModelListView.GridLines = true;
      this.mpModelListView.HideSelection = false;
      resources.ApplyResources(this.mpModelListView, "mpModelListView");
      this.mpModelListView.MultiSelect = false;
      this.mpModelListView.Name = "mpModelListView";
      this.mpModelListView.UseCompatibleStateImageBehavior = false;
      this.mpModelListView.View = System.Windows.Forms.View.Details;
      this.mpModelListView.SelectedIndexChanged += new System.EventHandler(this.mpModelListView_SelectedIndexChanged);
      this.mpModelListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.mpModelListView_ColumnClick);
      // 
      // mpCodeColumnHeader
      // 
      resources.ApplyResources(this.mpCodeColumnHeader, "mpCodeColumnHeader");
      // 
      // mpPositionXColumnHeader
      // 
      resources.ApplyResources(this.mpPositionXColumnHeader, "mpPositionXColumnHeader");
      // 
      // mpPositionYColumnHeader
      // 
      resources.ApplyResources(this.mpPositionYColumnHeader, "mpPositionYColumnHeader");
      // 
      // mpPositionZColumnHeader
      // 
      resources.ApplyResources(this.mpPositionZColumnHeader, "mpPositionZColumnHeader");
      // 
      // mpDeviationXColumnHeader
      // 
      resources.ApplyResources(this.mpDeviationXColumnHeader, "mpDeviationXColumnHeader");
      // 
      // mpDeviationYColumnHeader
      // 
      resources.ApplyResources(this.mpDeviationYColumnHeader, "mpDeviationYColumnHeader");
      // 
      // mpDeviationZColumnHeader
      // 
      resources.ApplyResources(this.mpDeviationZColumnHeader, "mpDeviationZColumnHeader");
      // 
      // mpDeviationColumnHeader
      // 
      resources.ApplyResources(this.mpDeviationColumnHeader, "mpDeviationColumnHeader");
      // 
      // mpObservationsColumnHeader
      // 
      resources.ApplyResources(this.mpObservationsColumnHeader, "mpObservationsColumnHeader");
      // 
      // mpViewer3dControl
      // 
      this.mpViewer3dControl.BackColor = System.Drawing.SystemColors.ControlDark;
      this.mpViewer3dControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.mpViewer3dControl.CurrentMoveMode = Viewer3d.MoveMode.Move3D;
      resources.ApplyResources(this.mpViewer3dControl, "mpViewer3dControl");
      this.mpViewer3dControl.ManipulationMode = Viewer3d.TransformationMode.MoveViewpoint;
      this.mpViewer3dControl.Name = "mpViewer3dControl";
      // 
      // AiconModelControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.mpViewer3dControl);
      this.Controls.Add(this.mpModelGroupBox);
      this.Controls.Add(this.mpFeaturesListGroupBox);
      this.Name = "AiconModelControl";
      this.mpModelGroupBox.ResumeLayout(false);
      this.mpModelGroupBox.PerformLayout();
      this.mpFeaturesListGroupBox.ResumeLayout(false);
      this.ResumeLayout(false);

    }
		#endregion

    private ResourceManager mpResourceManager;

    /// <summary>
    /// UpdateModelDisplay dereferences this pointer without a null check, so AttachAiconIntegration
    /// must run before any display update.
    /// </summary>
    unsafe private AiconIntegration* mpAiconIntegration;

    unsafe internal j* mpPoint3dModel;
    unsafe internal k* mpInactiveFeaturesModel;
    unsafe internal k* mpReferenceCrossModel;
    unsafe internal k* mpScaleBarModels;
    unsafe internal k* mpCodedFeaturesModel;
    unsafe internal k* mpUncodedFeaturesModel;

    AiconViewer mpAiconViewer;

    bool mShowPopUps;

    bool mInUpdate;

    internal int mGreatQualityMin;
    internal int mBadQualityMax;

    bool mAiconModelReady;

    int mLastSortedColumn;


    unsafe float* mpBlackColor;



    unsafe k* mpAiconModel;


    public AiconModelControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Only the pointer is stored; Dispose does not release it.
    /// </summary>
    unsafe public void AttachAiconIntegration(AiconIntegration* ppAiconIntegration)
    {
      mpAiconIntegration = ppAiconIntegration;
    }

    public void EnablePopUps()
    {
    }

    public void DisablePopUps()
    {
    }

    public void UpdateStatus(string ppStatus)
    {
    }

    /// <summary>
    /// This method is called whenever the stored hand scan data object
    /// has been changed and its new contents requires to update the GUI
    /// </summary>
    public void UpdateInterface()
    {
    }

    /// <summary>
    /// This method is called whenever the central get/set parameter button is pressed
    /// </summary>
    public void UpdateParameters()
    {
    }

    /// <summary>
    /// This method is called whenever the central reset results button is pressed
    /// </summary>
    public void ResetResults()
    {
    }

    /// <summary>
    /// This method is called whenever the central update results button is pressed
    /// </summary>
    public void UpdateResults()
    {
    }

    public void SetAiconModelReady(bool pReady)
    {
    }

    public bool IsAiconModelReady()
    {
      return false;
    }

    public void SetMouseMode(int pMouseMode)
    {
    }

    public void SpecialKeyDown(ProcessGui.SpecialKey pSpecialKey)
    {
    }

    public void SpecialKeyUp(ProcessGui.SpecialKey pSpecialKey)
    {
    }

    void RefreshAiconModel()
    {
    }

    unsafe void UpdateModelDisplay()
    {
      // One row a feature of the link's last model; each kind's count in its box.
      Aicon3dFeature* lpModel = mpAiconIntegration->GetAiconModel();
      // Clearing first keeps repeated updates from stacking duplicate rows.
      mpModelListView.Items.Clear();
      // Passing true wraps the whole fill in one BeginUpdate/EndUpdate pair, so the list redraws
      // once.
      AddFeaturesToModelList(lpModel, true);

      // Each feature's kind, cast to int, indexes this five-slot array, so a kind value outside
      // 0–4 would throw IndexOutOfRangeException. For example, a model with three coded and two
      // uncoded features shows "3" and "2" in those boxes and "0" in the other three.
      int[] lpCounts = new int[5];
      foreach (Aicon3dFeature.Feature lpFeature in lpModel->features)
        lpCounts[(int)lpFeature.kind]++;
      mpCodeFeaturesCountTextBox.Text = lpCounts[(int)Aicon3dFeature.Kind.Coded].ToString();
      mpUncodeFeaturesCountTextBox.Text = lpCounts[(int)Aicon3dFeature.Kind.Uncoded].ToString();
      mpScaleBarFeaturesCountTextBox.Text = lpCounts[(int)Aicon3dFeature.Kind.ScaleBar].ToString();
      mpReferenceCrossFeaturesCountTextBox.Text = lpCounts[(int)Aicon3dFeature.Kind.ReferenceCross].ToString();
      mpInactiveFeaturesCountTextBox.Text = lpCounts[(int)Aicon3dFeature.Kind.Inactive].ToString();
    }


    unsafe void AddFeaturesToModelList(Aicon3dFeature* ppFeatures, bool pLockListViewUpdate)
    {
      // Redraw is suspended only when the caller asks for it, so a caller passing false handles
      // its own batching.
      if (pLockListViewUpdate)
        mpModelListView.BeginUpdate();

      foreach (Aicon3dFeature.Feature lpFeature in ppFeatures->features)
      {
        // The code becomes the item text, which fills the first column. The seven measured values
        // and the observation count then follow as subitems, matching the order of the nine column
        // headers.
        ListViewItem lpItem = new ListViewItem(lpFeature.code.ToString());
        // Each value uses three decimals with the current culture's separator. For example,
        // 12.34567 shows as "12.346" and -0.0004 as "0.000", because the result rounds to zero.
        foreach (double lValue in new double[] { lpFeature.x, lpFeature.y, lpFeature.z, lpFeature.deviationX, lpFeature.deviationY, lpFeature.deviationZ, lpFeature.deviation })
          lpItem.SubItems.Add(lValue.ToString("0.000"));
        lpItem.SubItems.Add(lpFeature.observations.ToString());
        mpModelListView.Items.Add(lpItem);
      }

      // This must match the BeginUpdate above; otherwise the list stays frozen.
      if (pLockListViewUpdate)
        mpModelListView.EndUpdate();
    }

    private void mpCodedFeaturesCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
    }

    private void mpUncodedFeaturesCheckbox_CheckedChanged(object sender, System.EventArgs e)
    {
    }

    private void mpReferenceCrossCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
    }

    private void mpScaleBarCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
    }

    private void mpInactiveFeaturesCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
    }

    private void mpModelListView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
    {
    }

    private void mpModelListView_SelectedIndexChanged(object sender, System.EventArgs e)
    {
    }

    protected override void Dispose(bool e)
    {
      base.Dispose(e);
    }
    
  } // end class definition 

		// Comparer-Class
  /// <summary>
  /// comparer class
  /// </summary>
  public class ListViewItemComparer : IComparer 
    {
      /// <summary>
      /// This is the column whose subitem text the comparer is meant to compare.
      /// </summary>
      private int mColumIndex;
      private SortOrder mSortOrder;

			// Konstruktor zum Setzen von Spalten und Sortierrichtung
      public ListViewItemComparer(int pColumIndex, SortOrder pSortOrder) 
			{
				mColumIndex = pColumIndex;
				mSortOrder = pSortOrder;
			}

			// Default Konstruktor wenn nichts übergeben wird, Index:0 und Aufsteigend
      public ListViewItemComparer() 
			{
				// The default compares the first column, the code, in ascending order.
				mColumIndex = 0;
				mSortOrder = System.Windows.Forms.SortOrder.Ascending;
			}

			// Implementert IComparer 
      public virtual int Compare(object ppObject1, object ppObject2) 
			{
				// Every pair compares equal here, so the stored column and sort order have no
				// effect on the result.
				return 0;
			}
		}
  
 /* end namespace */
}
