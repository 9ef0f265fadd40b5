/*
 * A Windows Forms control that builds the right-hand task pane of expandable sections for tracker
 * calibration, scanner status, feature detection, probing and tracking, and passes user actions on
 * them to the tracker manager GUI reached through the attached VxScanForm. AttachVxScanForm must
 * run before any handler that uses the scan form. It creates the VxRightSideControlUpdate helper
 * that refreshes the controls and subscribes to the collapsing parent's events, which Terminate
 * removes again. Update runs that helper inside a suspended task pane layout. Combo box and grid
 * handlers ask ControlUpdateBase for each control's updater, so changes made while a refresh is
 * running are not treated as user input.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using Microsoft.Win32;

using UtilitiesGui;
using XPExplorerBar;

namespace IxviMex
{
	/// <summary>
	/// Summary description for VxRightSideControl.
	/// </summary>
    public partial class VxRightSideControl : VxUserControl
	{
		/// <summary>
		/// Created in AttachVxScanForm and null until then; while it is null, Update does nothing.
		/// </summary>
		VxRightSideControlUpdate mpControlUpdate;
		/// <summary>
		/// Null until AttachVxScanForm; the event handlers dereference it without a check, so they
		/// depend on the attach having happened.
		/// </summary>
		VxScanForm mpVxScanForm;
		internal System.Resources.ResourceManager mpResourceManager;

		/// <summary>
		/// Set when a right click over a row has already opened the context menu in CellMouseUp, so
		/// the grid's MouseUp for the same release does not open it a second time; MouseUp clears
		/// it again.
		/// </summary>
		internal bool mCellMouseUpBefore;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Assigned only by AttachCollapsingParent for a non-null parent; UpdateVerticalLabels
		/// reads it without a null check.
		/// </summary>
		private CollapsingControl mpCollapsingParent;

		#region Win Delegates

		#endregion

	    #region Controls

        internal System.Windows.Forms.Panel mpToolBarPanel;
        internal XPExplorerBar.TaskPane mpRightSideTaskPane;
        internal XPExplorerBar.Expando mpTrackerExpando;
        internal System.Windows.Forms.Label mpTrackerStatusLabel;
        internal System.Windows.Forms.GroupBox mpTrackerCalibrationtGroupBox;
        internal System.Windows.Forms.Label mpVolumeLabel;
        internal System.Windows.Forms.ComboBox mpVolumeComboBox;
        internal System.Windows.Forms.Label mpScaleBarLabel;
        internal System.Windows.Forms.ComboBox mpScaleBarComboBox;
        internal System.Windows.Forms.Panel mpCTrackCalibrationModelPanel;
        internal VxExpandoControl mpReferenceStatusExpandoControl;
        internal XPExplorerBar.Expando mpScannerExpando;
        internal VxExpandoControl mpScannerStatusExpandoControl;
        internal XPExplorerBar.Expando mpDetectFeaturesExpando;
        internal XPExplorerBar.Expando mpProbingExpando;
        internal System.Windows.Forms.ToolTip mpProbeTipToolTip;
        internal System.Windows.Forms.Label mpProbingStatusLabel;
        internal UtilitiesGui.BatteryLevelControl mpBatteryLevelControl;
        internal System.Windows.Forms.GroupBox mpProbesGroupBox;
        internal System.Windows.Forms.DataGridView mpProbesDataGridView;
        internal System.Windows.Forms.DataGridViewImageColumn mpTipsBendedColumn;
        internal System.Windows.Forms.DataGridViewTextBoxColumn mpTipNameColumn;
        internal System.Windows.Forms.ContextMenuStrip mpProbesContextMenuStrip;
        internal System.Windows.Forms.ToolStripMenuItem mpSelectProbeToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpAddProbeToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpRemoveProbeToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpCalibrateProbeToolStripMenuItem;
        internal VxExpandoControl mpProbeDetectionStatusExpandoControl;
        internal VxExpandoControl mpProbePositionExpandoControl;
        internal XPExplorerBar.Expando mpTrackingExpando;
        internal VxExpandoControl mpTrackingModelsPositionExpandoControl;
        internal System.Windows.Forms.DataGridViewCellStyle mpBoldStyle;

		#endregion

		#region Member Functions

		public VxRightSideControl()
		{
			// Fields start cleared so handlers fired during designer initialisation see no
			// attached form.
			mpControlUpdate = null;
			mpVxScanForm = null;
			mCellMouseUpBefore = false;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Built after InitializeComponent because it derives its bold font from the grid's
            // font, which exists only once the grid is created.
            this.mpBoldStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.mpBoldStyle.Font = new System.Drawing.Font(this.mpProbesDataGridView.Font, System.Drawing.FontStyle.Bold);

			// Create resource manager for string tables.
			this.mpResourceManager = new System.Resources.ResourceManager("IxviMex.StringTable", System.Reflection.Assembly.GetExecutingAssembly());
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed children are disposed only on an explicit dispose, not from the finalizer
			// path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public void AttachVxScanForm(VxScanForm ppVxScanForm)
		{
			mpVxScanForm = ppVxScanForm;
			mpControlUpdate = new VxRightSideControlUpdate(ppVxScanForm, this);

			// The collapsing control is taken from the scan form; if it is null, no collapse or
			// extend events are subscribed.
			this.AttachCollapsingParent(mpVxScanForm.mpRightCollapsingControl);		
		}

		public override void Terminate() 
		{
			// Each removal builds a new delegate, which still matches the one added because
			// delegates compare equal by target and method.
			if (mpCollapsingParent != null) 
			{
				mpCollapsingParent.BeforeCollapse -= new CollapsingControl.BeforeCollapseDelegate(this.mpCollapsingParent_BeforeCollapse);
				mpCollapsingParent.AfterCollapse -= new CollapsingControl.AfterCollapseDelegate(this.mpCollapsingParent_AfterCollapse);
				mpCollapsingParent.BeforeExtend -= new CollapsingControl.BeforeExtendDelegate(this.mpCollapsingParent_BeforeExtend);
				mpCollapsingParent.AfterExtend -= new CollapsingControl.AfterExtendDelegate(this.mpCollapsingParent_AfterExtend);
				mpCollapsingParent.VerticalLabelMouseClickEvent -= new CollapsingControl.VerticalLabelMouseClickDelegate(this.mpCollapsingParent_VerticalLabelMouseClick);
			}
		}

		public void Update()
		{
			// A call made while the helper reports it is already updating is dropped rather than
			// nested.
			if (mpControlUpdate != null && !mpControlUpdate.IsCurrentlyUpdating()) 
			{
				this.mpRightSideTaskPane.SuspendLayout();					

				mpControlUpdate.Update();

				// Resuming with true runs the layout deferred during the refresh in a single pass.
				this.mpRightSideTaskPane.ResumeLayout(true);
			}
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			// In the designer the child controls are removed and only a ControlDark background is
			// drawn.
			if (DesignMode) 
			{
				Controls.Clear();
				Graphics g = e.Graphics;
				g.Clear(SystemColors.ControlDark);
			}
			else
			{
				base.OnPaint(e);
			}
		}

		#endregion

		#region Internal Class Functions


		#endregion

		#region Internal & Private Functions

		internal void UpdateVerticalLabels() 
		{
			// Labels are rebuilt only when the parent is shown extended, either by its own state
			// or by its forced state.
			if (mpCollapsingParent.ControlShowState == CollapsingControl.ShowState.ShowExtended || 
				mpCollapsingParent.ForcedShowState == CollapsingControl.ShowState.ShowExtended) 
			{
				mpCollapsingParent.BeginVerticalLabelEdit();
				// Each available expando gives one vertical label, using its Text both as the
				// label and as its tag; unavailable sections are left out.
				foreach (XPExplorerBar.Expando lExpando in this.mpRightSideTaskPane.Expandos)
				{
					if (lExpando.Available) 
					{
						mpCollapsingParent.AddVerticalLabel(lExpando.Text, lExpando.Text);
					}
				}				
				mpCollapsingParent.EndVerticalLabelEdit();
			}
		}

		private void AttachCollapsingParent(CollapsingControl ppCollapsingParent) 
		{
			if (ppCollapsingParent != null) 
			{
				mpCollapsingParent = ppCollapsingParent;
				mpCollapsingParent.BeforeCollapse += new CollapsingControl.BeforeCollapseDelegate(this.mpCollapsingParent_BeforeCollapse);
				mpCollapsingParent.AfterCollapse += new CollapsingControl.AfterCollapseDelegate(this.mpCollapsingParent_AfterCollapse);
				mpCollapsingParent.BeforeExtend += new CollapsingControl.BeforeExtendDelegate(this.mpCollapsingParent_BeforeExtend);
				mpCollapsingParent.AfterExtend += new CollapsingControl.AfterExtendDelegate(this.mpCollapsingParent_AfterExtend);
				mpCollapsingParent.VerticalLabelMouseClickEvent += new CollapsingControl.VerticalLabelMouseClickDelegate(this.mpCollapsingParent_VerticalLabelMouseClick);
			}
		}

		/// <summary>
		/// The content is refreshed before the pane collapses and again after it extends, so both
		/// views show current data.
		/// </summary>
		private void mpCollapsingParent_BeforeCollapse() 
		{
			Update();
		}

		private void mpCollapsingParent_AfterCollapse() 
		{
		}

		private void mpCollapsingParent_BeforeExtend() 
		{
		}
		
		private void mpCollapsingParent_AfterExtend() 
		{
			Update();
		}
		
		private void mpCollapsingParent_VerticalLabelMouseClick(Object ppTag) 
		{
			// Clicking any vertical label collapses an extended parent; the tag passed in is
			// ignored.
			if (mpCollapsingParent != null && mpCollapsingParent.ControlShowState == CollapsingControl.ShowState.ShowExtended) 
			{
				mpCollapsingParent.ControlShowState = CollapsingControl.ShowState.ShowCollapsed;
			}
		}

		#endregion

		#region Event Delegates

        private void AddProbe()
        {
            // The probe and tips form is shown with this control's parent form as owner.
            mpVxScanForm.GetConfigurationGuiForm().GetTrackerManagerGui().ShowProbeAndTipsForm(this.ParentForm, true);
        }

        private void RemoveProbe()
        {
            // GetFirstRow returns -1 when no row is selected, and that value is passed on
            // unchanged.
            mpVxScanForm.GetConfigurationGuiForm().GetTrackerManagerGui().RemoveTip(mpProbesDataGridView.Rows.GetFirstRow(DataGridViewElementStates.Selected));
        }

        private void mpVolumeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Skipped while a refresh is filling the box, so only user choices reach the tracker.
            if (!(ControlUpdateBase.GetUpdater(mpVolumeComboBox).IsCurrentlyUpdating()))
            {
                ControlUpdateBase.GetUpdater(mpVolumeComboBox).SetCurrentlyEditing(true);

                ValueType[] lVolumeList = mpVxScanForm.GetTrackerManagerGui().GetVolumeList();

                if ( mpVolumeComboBox.SelectedIndex < lVolumeList.Length )
                {
                    mpVxScanForm.GetTrackerManagerGui().SetCurrentVolume(Convert.ToDouble(lVolumeList[mpVolumeComboBox.SelectedIndex]));
                }

                mpVxScanForm.Update();
            }
        }

        private void mpScaleBarComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!(ControlUpdateBase.GetUpdater(mpScaleBarComboBox).IsCurrentlyUpdating()))
            {
                // The entry whose text equals the string table value
                // "VxRightControlAddCtrackScaleBar" starts an import instead of choosing a scale
                // bar, and the editing flag is cleared rather than set.
                if (mpScaleBarComboBox.Text.Equals(mpResourceManager.GetString("VxRightControlAddCtrackScaleBar")))
                {
                    // Add a Ctrack Scalebar
                    mpVxScanForm.GetTrackerManagerGui().ImportScalebar(null);

                    ControlUpdateBase.GetUpdater(mpScaleBarComboBox).SetCurrentlyEditing(false);
                }
                else
                {
                    ControlUpdateBase.GetUpdater(mpScaleBarComboBox).SetCurrentlyEditing(true);
                    // else we select this scalebar
                    mpVxScanForm.GetTrackerManagerGui().SetCurrentScaleBar((UInt32)mpScaleBarComboBox.SelectedIndex);
                    mpVxScanForm.Update();
                }
            }
        }

        private void mpProbesDataGridView_SelectionChanged(object sender, System.EventArgs e)
        {
            // A selection change made by the user marks the grid as being edited; one caused by a
            // refresh does not.
            if (!ControlUpdateBase.GetUpdater(mpProbesDataGridView).IsCurrentlyUpdating())
            {
                ControlUpdateBase.GetUpdater(mpProbesDataGridView).SetCurrentlyEditing(true);
            }
        }

        private void mpProbesDataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Ignored while probe calibration is running, on the header row (index -1) and during
            // a refresh; otherwise the clicked row becomes the active tip.
            if (!mpVxScanForm.GetTrackerManagerGui().IsProbeCalibrationStarted() && (e.RowIndex > -1) && !ControlUpdateBase.GetUpdater(mpProbesDataGridView).IsCurrentlyUpdating() && e.RowIndex >= 0)
            {
                // clicked into tip row
                mpVxScanForm.GetTrackerManagerGui().SetActiveTipIndex(e.RowIndex);
                Update();
            }
        }
        
        private void mpProbesDataGridView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e) 
		{
			// Only right clicks on data rows are handled here; header clicks and clicks outside
			// any row fall through to MouseUp.
			if (e.RowIndex > -1 && e.Button == MouseButtons.Right) 
			{
				// The clicked row is selected and the grid marked as edited before Update, and the
				// menu opens only after that refresh.
				ControlUpdateBase.GetUpdater(mpProbesDataGridView).SetCurrentlyEditing(true);
				mpProbesDataGridView.Rows[e.RowIndex].Selected = true;
                mCellMouseUpBefore = true;

				Point lPoint = this.PointToClient(mpProbesDataGridView.PointToScreen(new Point(e.X, e.Y)));

				this.Update();

				this.mpProbesContextMenuStrip.Show(this, lPoint);
			}
		}

		/// <summary>The tip's tool tip is on while the pointer is over a probe row (the leave handler turns it off).</summary>
		private void mpProbesDataGridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e) 
		{
			this.mpProbeTipToolTip.Active = e.RowIndex > -1;
		}

		private void mpProbesDataGridView_CellMouseLeave(object sender, DataGridViewCellEventArgs e) 
		{
			this.mpProbeTipToolTip.Active = false;
		}

        private void mpProbesDataGridView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Opens the menu for right clicks that CellMouseUp did not handle, such as a click
                // on empty grid area below the last row.
                if (mCellMouseUpBefore == false)
                {
                    Point lPoint = this.PointToClient(mpProbesDataGridView.PointToScreen(new Point(e.X, e.Y)));

                    this.Update();

                    this.mpProbesContextMenuStrip.Show(this, lPoint);
                }
                //else the mpProbesDataGridView_CellMouseUp has done your work
                
                mCellMouseUpBefore = false;
            }
        }

		private void mpSelectProbeToolStripMenuItem_Click(object sender, EventArgs e)
		{			
			// Uses the first selected row as the tip index, so it acts on the row the right click
			// selected.
			mpVxScanForm.GetTrackerManagerGui().SetActiveTipIndex(mpProbesDataGridView.Rows.GetFirstRow(DataGridViewElementStates.Selected));
			Update();
		}

		private void mpAddProbeToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The editing flag is cleared before the probe form opens, unlike the selection
			// handlers, which set it.
			ControlUpdateBase.GetUpdater(mpProbesDataGridView).SetCurrentlyEditing(false);

			AddProbe();
		}

		private void mpRemoveProbeToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// As with adding, the editing flag is cleared before the tip is removed.
			ControlUpdateBase.GetUpdater(mpProbesDataGridView).SetCurrentlyEditing(false);

			RemoveProbe();
		}

		private void mpCalibrateProbeToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            // Receives -1 when no row is selected, as in RemoveProbe.
            mpVxScanForm.GetConfigurationGuiForm().GetTrackerManagerGui().StartProbeCalibration(mpProbesDataGridView.Rows.GetFirstRow(DataGridViewElementStates.Selected) );
		}

		/// <summary>
		/// The button handlers call the same helpers as the menu items but leave the editing flag
		/// unchanged.
		/// </summary>
		private void mpAddProbeButton_Click(object sender, System.EventArgs e)
		{
			AddProbe();
		}

		private void mpRemoveProbeButton_Click(object sender, System.EventArgs e)
		{
			RemoveProbe();
		}

		private void mpReferenceExpandoControl_StateChanged()
		{
			// Each StateChanged handler forwards the new State of its status expando control to
			// the tracker manager GUI.
			mpVxScanForm.GetTrackerManagerGui().SetReferenceDetectionStatusState(mpReferenceStatusExpandoControl.State);
		}

		private void mpScannerExpandoControl_StateChanged()
		{
			// Unlike the other status handlers, the scanner state goes to the positioning GUI and
			// also receives the scan form.
			mpVxScanForm.GetConfigurationGuiForm().GetPositioningGui().SetScannerDetectionStatusState(this.mpScannerStatusExpandoControl.State, mpVxScanForm);
		}

	
		private void mpProbeExpandoControl_StateChanged()
		{
			mpVxScanForm.GetConfigurationGuiForm().GetTrackerManagerGui().SetProbeDetectionStatusState(mpProbeDetectionStatusExpandoControl.State);
		}

		private void mpProbePositionExpandoControl_StateChanged()
		{
			mpVxScanForm.GetConfigurationGuiForm().GetTrackerManagerGui().SetProbePositionState(mpProbePositionExpandoControl.State);
		}

		private void mpTrackingModelsPositionExpandoControl_StateChanged()
		{
			mpVxScanForm.GetTrackerManagerGui().SetTrackingModelsPositionState(mpTrackingModelsPositionExpandoControl.State);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// The designer sets up five expandos in order: tracker, scanner, detect features, probing
		/// and tracking. Texts and sizes come from the resources, every status expando control
		/// starts Hidden, and the probe grid is read-only with single full-row selection, so tips
		/// change only through the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VxRightSideControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.mpRightSideTaskPane = new XPExplorerBar.TaskPane();
            this.mpTrackerExpando = new XPExplorerBar.Expando();
            this.mpTrackerCalibrationtGroupBox = new System.Windows.Forms.GroupBox();
            this.mpCTrackCalibrationModelPanel = new System.Windows.Forms.Panel();
            this.mpScaleBarComboBox = new System.Windows.Forms.ComboBox();
            this.mpVolumeComboBox = new System.Windows.Forms.ComboBox();
            this.mpScaleBarLabel = new System.Windows.Forms.Label();
            this.mpVolumeLabel = new System.Windows.Forms.Label();
            this.mpReferenceStatusExpandoControl = new UtilitiesGui.VxExpandoControl();
            this.mpTrackerStatusLabel = new System.Windows.Forms.Label();
            this.mpScannerExpando = new XPExplorerBar.Expando();
            this.mpScannerStatusExpandoControl = new UtilitiesGui.VxExpandoControl();
            this.mpDetectFeaturesExpando = new XPExplorerBar.Expando();
            this.mpProbingExpando = new XPExplorerBar.Expando();
            this.mpBatteryLevelControl = new UtilitiesGui.BatteryLevelControl();
            this.mpProbesGroupBox = new System.Windows.Forms.GroupBox();
            this.mpProbesDataGridView = new System.Windows.Forms.DataGridView();
            this.mpTipsBendedColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.mpTipNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mpProbeDetectionStatusExpandoControl = new UtilitiesGui.VxExpandoControl();
            this.mpProbePositionExpandoControl = new UtilitiesGui.VxExpandoControl();
            this.mpProbingStatusLabel = new System.Windows.Forms.Label();
            this.mpTrackingExpando = new XPExplorerBar.Expando();
            this.mpTrackingModelsPositionExpandoControl = new UtilitiesGui.VxExpandoControl();
            this.mpProbesContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mpSelectProbeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpCalibrateProbeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpRemoveProbeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpAddProbeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpProbeTipToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mpToolBarPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.mpRightSideTaskPane)).BeginInit();
            this.mpRightSideTaskPane.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpTrackerExpando)).BeginInit();
            this.mpTrackerExpando.SuspendLayout();
            this.mpTrackerCalibrationtGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpScannerExpando)).BeginInit();
            this.mpScannerExpando.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpDetectFeaturesExpando)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpProbingExpando)).BeginInit();
            this.mpProbingExpando.SuspendLayout();
            this.mpProbesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpProbesDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpTrackingExpando)).BeginInit();
            this.mpTrackingExpando.SuspendLayout();
            this.mpProbesContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mpRightSideTaskPane
            // 
            resources.ApplyResources(this.mpRightSideTaskPane, "mpRightSideTaskPane");
            this.mpRightSideTaskPane.Expandos.AddRange(new XPExplorerBar.Expando[] {
            this.mpTrackerExpando,
            this.mpScannerExpando,
            this.mpDetectFeaturesExpando,
            this.mpProbingExpando,
            this.mpTrackingExpando});
            this.mpRightSideTaskPane.Name = "mpRightSideTaskPane";
            // 
            // mpTrackerExpando
            // 
            resources.ApplyResources(this.mpTrackerExpando, "mpTrackerExpando");
            this.mpTrackerExpando.Animate = true;
            this.mpTrackerExpando.Available = true;
            this.mpTrackerExpando.ExpandedHeight = 400;
            this.mpTrackerExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpTrackerCalibrationtGroupBox,
            this.mpReferenceStatusExpandoControl,
            this.mpTrackerStatusLabel});
            this.mpTrackerExpando.Name = "mpTrackerExpando";
            // 
            // mpTrackerCalibrationtGroupBox
            // 
            this.mpTrackerCalibrationtGroupBox.Controls.Add(this.mpCTrackCalibrationModelPanel);
            this.mpTrackerCalibrationtGroupBox.Controls.Add(this.mpScaleBarComboBox);
            this.mpTrackerCalibrationtGroupBox.Controls.Add(this.mpVolumeComboBox);
            this.mpTrackerCalibrationtGroupBox.Controls.Add(this.mpScaleBarLabel);
            this.mpTrackerCalibrationtGroupBox.Controls.Add(this.mpVolumeLabel);
            resources.ApplyResources(this.mpTrackerCalibrationtGroupBox, "mpTrackerCalibrationtGroupBox");
            this.mpTrackerCalibrationtGroupBox.Name = "mpTrackerCalibrationtGroupBox";
            this.mpTrackerCalibrationtGroupBox.TabStop = false;
            // 
            // mpCTrackCalibrationModelPanel
            // 
            this.mpCTrackCalibrationModelPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.mpCTrackCalibrationModelPanel, "mpCTrackCalibrationModelPanel");
            this.mpCTrackCalibrationModelPanel.Name = "mpCTrackCalibrationModelPanel";
            // 
            // mpScaleBarComboBox
            // 
            this.mpScaleBarComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mpScaleBarComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.mpScaleBarComboBox, "mpScaleBarComboBox");
            this.mpScaleBarComboBox.Name = "mpScaleBarComboBox";
            this.mpScaleBarComboBox.SelectedIndexChanged += new System.EventHandler(this.mpScaleBarComboBox_SelectedIndexChanged);
            // 
            // mpVolumeComboBox
            // 
            this.mpVolumeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mpVolumeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.mpVolumeComboBox, "mpVolumeComboBox");
            this.mpVolumeComboBox.Name = "mpVolumeComboBox";
            this.mpVolumeComboBox.SelectedIndexChanged += new System.EventHandler(this.mpVolumeComboBox_SelectedIndexChanged);
            // 
            // mpScaleBarLabel
            // 
            resources.ApplyResources(this.mpScaleBarLabel, "mpScaleBarLabel");
            this.mpScaleBarLabel.Name = "mpScaleBarLabel";
            // 
            // mpVolumeLabel
            // 
            resources.ApplyResources(this.mpVolumeLabel, "mpVolumeLabel");
            this.mpVolumeLabel.Name = "mpVolumeLabel";
            // 
            // mpReferenceStatusExpandoControl
            // 
            resources.ApplyResources(this.mpReferenceStatusExpandoControl, "mpReferenceStatusExpandoControl");
            this.mpReferenceStatusExpandoControl.Name = "mpReferenceStatusExpandoControl";
            this.mpReferenceStatusExpandoControl.State = UtilitiesGui.StatusFormState.Hidden;
            this.mpReferenceStatusExpandoControl.StateChanged += new UtilitiesGui.VxExpandoControl.StateChangedDelegate(this.mpReferenceExpandoControl_StateChanged);
            // 
            // mpTrackerStatusLabel
            // 
            this.mpTrackerStatusLabel.BackColor = System.Drawing.SystemColors.Control;
            this.mpTrackerStatusLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.mpTrackerStatusLabel, "mpTrackerStatusLabel");
            this.mpTrackerStatusLabel.Name = "mpTrackerStatusLabel";
            // 
            // mpScannerExpando
            // 
            resources.ApplyResources(this.mpScannerExpando, "mpScannerExpando");
            this.mpScannerExpando.Available = true;
            this.mpScannerExpando.ExpandedHeight = 160;
            this.mpScannerExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpScannerStatusExpandoControl});
            this.mpScannerExpando.Name = "mpScannerExpando";
            // 
            // mpScannerStatusExpandoControl
            // 
            resources.ApplyResources(this.mpScannerStatusExpandoControl, "mpScannerStatusExpandoControl");
            this.mpScannerStatusExpandoControl.Name = "mpScannerStatusExpandoControl";
            this.mpScannerStatusExpandoControl.State = UtilitiesGui.StatusFormState.Hidden;
            this.mpScannerStatusExpandoControl.StateChanged += new UtilitiesGui.VxExpandoControl.StateChangedDelegate(this.mpScannerExpandoControl_StateChanged);
            // 
            // mpDetectFeaturesExpando
            // 
            resources.ApplyResources(this.mpDetectFeaturesExpando, "mpDetectFeaturesExpando");
            this.mpDetectFeaturesExpando.Available = true;
            this.mpDetectFeaturesExpando.ExpandedHeight = 50;
            this.mpDetectFeaturesExpando.Name = "mpDetectFeaturesExpando";
            // 
            // mpProbingExpando
            // 
            resources.ApplyResources(this.mpProbingExpando, "mpProbingExpando");
            this.mpProbingExpando.Animate = true;
            this.mpProbingExpando.Available = true;
            this.mpProbingExpando.ExpandedHeight = 450;
            this.mpProbingExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpBatteryLevelControl,
            this.mpProbesGroupBox,
            this.mpProbeDetectionStatusExpandoControl,
            this.mpProbePositionExpandoControl,
            this.mpProbingStatusLabel});
            this.mpProbingExpando.Name = "mpProbingExpando";
            // 
            // mpBatteryLevelControl
            // 
            resources.ApplyResources(this.mpBatteryLevelControl, "mpBatteryLevelControl");
            this.mpBatteryLevelControl.MinimumSize = new System.Drawing.Size(22, 22);
            this.mpBatteryLevelControl.Name = "mpBatteryLevelControl";
            this.mpBatteryLevelControl.ShowText = false;
            this.mpBatteryLevelControl.ShowTextLocation = new System.Drawing.Point(1, 26);
            this.mpBatteryLevelControl.ShowTextWidth = 85;
            // 
            // mpProbesGroupBox
            // 
            this.mpProbesGroupBox.Controls.Add(this.mpProbesDataGridView);
            resources.ApplyResources(this.mpProbesGroupBox, "mpProbesGroupBox");
            this.mpProbesGroupBox.Name = "mpProbesGroupBox";
            this.mpProbesGroupBox.TabStop = false;
            // 
            // mpProbesDataGridView
            // 
            this.mpProbesDataGridView.AllowUserToAddRows = false;
            this.mpProbesDataGridView.AllowUserToDeleteRows = false;
            this.mpProbesDataGridView.AllowUserToResizeColumns = false;
            this.mpProbesDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mpProbesDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.mpProbesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mpProbesDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.mpTipsBendedColumn,
            this.mpTipNameColumn});
            this.mpProbesDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            resources.ApplyResources(this.mpProbesDataGridView, "mpProbesDataGridView");
            this.mpProbesDataGridView.MultiSelect = false;
            this.mpProbesDataGridView.Name = "mpProbesDataGridView";
            this.mpProbesDataGridView.ReadOnly = true;
            this.mpProbesDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.mpProbesDataGridView.RowHeadersVisible = false;
            this.mpProbesDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mpProbesDataGridView.ShowCellErrors = false;
            this.mpProbesDataGridView.ShowCellToolTips = false;
            this.mpProbesDataGridView.ShowEditingIcon = false;
            this.mpProbesDataGridView.ShowRowErrors = false;
            this.mpProbeTipToolTip.SetToolTip(this.mpProbesDataGridView, resources.GetString("mpProbesDataGridView.ToolTip"));
            this.mpProbesDataGridView.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.mpProbesDataGridView_CellMouseUp);
            this.mpProbesDataGridView.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.mpProbesDataGridView_CellMouseEnter);
            this.mpProbesDataGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.mpProbesDataGridView_CellMouseDoubleClick);
            this.mpProbesDataGridView.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.mpProbesDataGridView_CellMouseLeave);
            this.mpProbesDataGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mpProbesDataGridView_MouseUp);
            this.mpProbesDataGridView.SelectionChanged += new System.EventHandler(this.mpProbesDataGridView_SelectionChanged);
            // 
            // mpTipsBendedColumn
            // 
            resources.ApplyResources(this.mpTipsBendedColumn, "mpTipsBendedColumn");
            this.mpTipsBendedColumn.Name = "mpTipsBendedColumn";
            this.mpTipsBendedColumn.ReadOnly = true;
            // 
            // mpTipNameColumn
            // 
            resources.ApplyResources(this.mpTipNameColumn, "mpTipNameColumn");
            this.mpTipNameColumn.Name = "mpTipNameColumn";
            this.mpTipNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.mpTipNameColumn.ReadOnly = true;
            this.mpTipNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // mpProbeDetectionStatusExpandoControl
            // 
            resources.ApplyResources(this.mpProbeDetectionStatusExpandoControl, "mpProbeDetectionStatusExpandoControl");
            this.mpProbeDetectionStatusExpandoControl.Name = "mpProbeDetectionStatusExpandoControl";
            this.mpProbeDetectionStatusExpandoControl.State = UtilitiesGui.StatusFormState.Hidden;
            this.mpProbeDetectionStatusExpandoControl.StateChanged += new UtilitiesGui.VxExpandoControl.StateChangedDelegate(this.mpProbeExpandoControl_StateChanged);
            // 
            // mpProbePositionExpandoControl
            // 
            resources.ApplyResources(this.mpProbePositionExpandoControl, "mpProbePositionExpandoControl");
            this.mpProbePositionExpandoControl.Name = "mpProbePositionExpandoControl";
            this.mpProbePositionExpandoControl.State = UtilitiesGui.StatusFormState.Hidden;
            this.mpProbePositionExpandoControl.StateChanged += new UtilitiesGui.VxExpandoControl.StateChangedDelegate(this.mpProbePositionExpandoControl_StateChanged);
            // 
            // mpProbingStatusLabel
            // 
            this.mpProbingStatusLabel.BackColor = System.Drawing.SystemColors.Control;
            this.mpProbingStatusLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.mpProbingStatusLabel, "mpProbingStatusLabel");
            this.mpProbingStatusLabel.Name = "mpProbingStatusLabel";
            // 
            // mpTrackingExpando
            // 
            resources.ApplyResources(this.mpTrackingExpando, "mpTrackingExpando");
            this.mpTrackingExpando.Available = true;
            this.mpTrackingExpando.ExpandedHeight = 160;
            this.mpTrackingExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpTrackingModelsPositionExpandoControl});
            this.mpTrackingExpando.Name = "mpTrackingExpando";
            // 
            // mpTrackingModelsPositionExpandoControl
            // 
            resources.ApplyResources(this.mpTrackingModelsPositionExpandoControl, "mpTrackingModelsPositionExpandoControl");
            this.mpTrackingModelsPositionExpandoControl.Name = "mpTrackingModelsPositionExpandoControl";
            this.mpTrackingModelsPositionExpandoControl.State = UtilitiesGui.StatusFormState.Hidden;
            this.mpTrackingModelsPositionExpandoControl.StateChanged += new UtilitiesGui.VxExpandoControl.StateChangedDelegate(this.mpTrackingModelsPositionExpandoControl_StateChanged);
            // 
            // mpProbesContextMenuStrip
            // 
            this.mpProbesContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpSelectProbeToolStripMenuItem,
            this.mpCalibrateProbeToolStripMenuItem,
            this.mpRemoveProbeToolStripMenuItem,
            this.mpAddProbeToolStripMenuItem});
            this.mpProbesContextMenuStrip.Name = "mpProbesContextMenuStrip";
            resources.ApplyResources(this.mpProbesContextMenuStrip, "mpProbesContextMenuStrip");
            // 
            // mpSelectProbeToolStripMenuItem
            // 
            resources.ApplyResources(this.mpSelectProbeToolStripMenuItem, "mpSelectProbeToolStripMenuItem");
            this.mpSelectProbeToolStripMenuItem.Name = "mpSelectProbeToolStripMenuItem";
            this.mpSelectProbeToolStripMenuItem.Click += new System.EventHandler(this.mpSelectProbeToolStripMenuItem_Click);
            // 
            // mpCalibrateProbeToolStripMenuItem
            // 
            this.mpCalibrateProbeToolStripMenuItem.Name = "mpCalibrateProbeToolStripMenuItem";
            resources.ApplyResources(this.mpCalibrateProbeToolStripMenuItem, "mpCalibrateProbeToolStripMenuItem");
            this.mpCalibrateProbeToolStripMenuItem.Click += new System.EventHandler(this.mpCalibrateProbeToolStripMenuItem_Click);
            // 
            // mpRemoveProbeToolStripMenuItem
            // 
            this.mpRemoveProbeToolStripMenuItem.Name = "mpRemoveProbeToolStripMenuItem";
            resources.ApplyResources(this.mpRemoveProbeToolStripMenuItem, "mpRemoveProbeToolStripMenuItem");
            this.mpRemoveProbeToolStripMenuItem.Click += new System.EventHandler(this.mpRemoveProbeToolStripMenuItem_Click);
            // 
            // mpAddProbeToolStripMenuItem
            // 
            this.mpAddProbeToolStripMenuItem.Name = "mpAddProbeToolStripMenuItem";
            resources.ApplyResources(this.mpAddProbeToolStripMenuItem, "mpAddProbeToolStripMenuItem");
            this.mpAddProbeToolStripMenuItem.Click += new System.EventHandler(this.mpAddProbeToolStripMenuItem_Click);
            // 
            // mpToolBarPanel
            // 
            resources.ApplyResources(this.mpToolBarPanel, "mpToolBarPanel");
            this.mpToolBarPanel.Name = "mpToolBarPanel";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mpRightSideTaskPane);
            this.Controls.Add(this.mpToolBarPanel);
            this.Name = "VxRightSideControl";
            ((System.ComponentModel.ISupportInitialize)(this.mpRightSideTaskPane)).EndInit();
            this.mpRightSideTaskPane.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mpTrackerExpando)).EndInit();
            this.mpTrackerExpando.ResumeLayout(false);
            this.mpTrackerCalibrationtGroupBox.ResumeLayout(false);
            this.mpTrackerCalibrationtGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpScannerExpando)).EndInit();
            this.mpScannerExpando.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mpDetectFeaturesExpando)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpProbingExpando)).EndInit();
            this.mpProbingExpando.ResumeLayout(false);
            this.mpProbesGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mpProbesDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpTrackingExpando)).EndInit();
            this.mpTrackingExpando.ResumeLayout(false);
            this.mpProbesContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion
	}
}
