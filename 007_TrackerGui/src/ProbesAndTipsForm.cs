/*
 * Runs the dialog where tips are listed, picked, added and removed, and tells listeners on close
 * whether the edits are kept or reverted. Control handlers call UpdateForm, which hands the
 * refresh to a ProbesAndTipsUpdate built in the constructor. The updaters read mpProbingManager,
 * mSimpleMode and mSelectedProbeTipIndex from this form. UpdateForm does nothing while the form is
 * hidden, so tip data shows only after ShowForm. A user close hides the form instead of destroying
 * it, so one instance serves repeated ShowForm and HideForm cycles.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using UtilitiesGui;

namespace TrackerGui
{
	public partial class ProbesAndTipsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// HideForm raises exactly one of these two events per call, chosen by its argument, and
		/// passes this form as the owner.
		/// </summary>
		public delegate void UpdateTemplateWithConfigurationRequestedDelegate(System.Windows.Forms.Form ppOwner);
		public event UpdateTemplateWithConfigurationRequestedDelegate UpdateTemplateWithConfigurationRequested;
		public delegate void UpdateConfigurationWithTemplateRequestedDelegate(System.Windows.Forms.Form ppOwner);
		public event UpdateConfigurationWithTemplateRequestedDelegate UpdateConfigurationWithTemplateRequested;
		#region "Windows Form Designer generated code "
		public unsafe ProbesAndTipsForm(TrackerManagerGui ppTrackerGui) : base()
		{
			mpTrackerGui = ppTrackerGui;
			mpProbingManager = null;
			mSimpleMode = false;
			mSelectedProbeTipIndex = -1;
			mUpdateRequested = false;
			// While this stays null, UpdateForm returns at once, so change events raised inside
			// InitializeComponent start no refresh.
			mpProbesAndTipsUpdate = null;
			// tConstructed turns true only after the last step, so an exception anywhere before it
			// reaches the finally block with the flag still false.
			bool tConstructed = false;
			try
			{
				LocalizationManager.Instance().AttachRegistryLanguage();
				
				//This call is required by the Windows Form Designer.
				InitializeComponent();
				
				//Add any initialization after the InitializeComponent() call
				string tBaseFormTitle = GlobalDefinitionsBase.Instance().GetSoftwareName() + Text;
				// The title is the software name followed by the designer Text, and it is also
				// kept in mBaseFormTitle.
				mBaseFormTitle = tBaseFormTitle;
				Text = tBaseFormTitle;
				
				Icon tSoftwareIcon = GlobalDefinitionsBase.Instance().GetSoftwareIcon();
				// Without a software icon, the title bar shows no icon at all.
				if (tSoftwareIcon == null) {
					ShowIcon = false;
				}
				else {
					Icon = tSoftwareIcon;
					ShowIcon = true;
				}
				
				// This is created last; from here on, UpdateForm can refresh the controls.
				mpProbesAndTipsUpdate = new ProbesAndTipsUpdate(this);
				tConstructed = true;
			}
			finally
			{
				//Dispose to prevent the orphan window on failure to display form.
				if (! tConstructed) {
					base.Dispose(true);
				}
			}
		}
		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// components is disposed inside try so that base.Dispose still runs if it throws.
				try {
					if (components != null) {
						components.Dispose();
					}
				}
				finally {
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}
		public void AttachOwner(System.Windows.Forms.Form ppForm)
		{
			this.Owner = ppForm;
		}
		//***********************************************************************
		//***                       AttachProbingManager                      ***
		//***********************************************************************
		public unsafe void AttachProbingManager(ProbingManager* ppProbingManager)
		{
			// A null pointer is accepted; the updaters skip reading tips while it is null.
			mpProbingManager = ppProbingManager;
			UpdateForm();
		}

		public void ShowForm(bool pSimpleMode)
		{
			mSimpleMode = pSimpleMode;
			// The entry fields are reset for a new tip on every show.
			mpTipNameTextBox.Text = "";
			mpTipDiameterTextBox.Text = "";
			mpTipStraightRadioButton.Checked = true;
			
			// Show must come before UpdateForm, because UpdateForm returns at once while the form
			// is not Visible.
			Show();
			UpdateForm();
		}
		public void HideForm(bool pKeepConfiguration)
		{
			// true raises UpdateTemplateWithConfigurationRequested (OK); false raises
			// UpdateConfigurationWithTemplateRequested (Cancel or user close).
			if (pKeepConfiguration) {
				// Copying the event into a local keeps the null test and the call on the same
				// delegate.
				UpdateTemplateWithConfigurationRequestedDelegate tHandler = UpdateTemplateWithConfigurationRequested;
				if (tHandler != null) {
					tHandler(this);
				}
			}
			else {
				UpdateConfigurationWithTemplateRequestedDelegate tHandler = UpdateConfigurationWithTemplateRequested;
				if (tHandler != null) {
					tHandler(this);
				}
			}
			
			this.Hide();
		}
		public void UpdateForm()
		{
			// Nothing happens before the updater exists or while the form is hidden.
			if (mpProbesAndTipsUpdate != null && this.Visible) {
				
				if (this.InvokeRequired)
				{
					// A call from another thread is posted to the UI thread at most once until the
					// posted call runs, so a burst of requests collapses into one refresh.
					if (! mUpdateRequested) {
						mUpdateRequested = true;
						this.BeginInvoke(new MethodInvoker(UpdateForm));
					}
				}
				else
				{
					ProbesAndTipsUpdate tpProbesAndTipsUpdate = mpProbesAndTipsUpdate;
					// The flag is cleared before the refresh, so changes made during it queue
					// another one.
					mUpdateRequested = false;
					// A request that arrives while a refresh is running is dropped, so writes made
					// by the updaters cannot re-enter Update.
					if (! tpProbesAndTipsUpdate.IsCurrentlyUpdating()) {
						tpProbesAndTipsUpdate.Update();
					}
				}
			}
		}
		//*****************************************************************************
		//***                          IsProbeTipAlreadyExist                       ***
		//*****************************************************************************
		internal bool IsProbeTipAlreadyExist()
		{
			// The check uses the name typed in the field, not the grid selection.
			return this.mpTrackerGui.IsProbeTipAlreadyExist(mpTipNameTextBox.Text);
		}
		//Required by the Windows Form Designer
		private IContainer components = null;
		
		internal Panel mpMainPanel;

		internal Label mpTipNameLabel;

		internal TextBox mpTipNameTextBox;

		internal Label mpTipDiameterLabel;

		internal TextBox mpTipDiameterTextBox;

		internal RadioButton mpTipStraightRadioButton;

		internal RadioButton mpTipBendedRadioButton;

		internal Button mpAddTipButton;

		internal Button mpRemoveTipButton;

		internal Button mpCalibrateTipButton;

		internal DataGridView mpTipsDataGridView;
		
		internal DataGridViewImageColumn mpTipsBendedColumn;
		
		internal DataGridViewTextBoxColumn mpTipNameColumn;
		
		internal DataGridViewTextBoxColumn mpTipDiameterColumn;

		internal Panel mpButtonPanel;

		internal Button mpOkButton;

		internal Button mpCancelButton;
		
		private void mpConfigureProbeButton_Click(object sender, System.EventArgs e)
		{
			UpdateForm();
		}
		private void mpTipNameTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// A change written by the updater during a refresh is ignored; only user input marks
			// the field as edited and triggers a refresh.
			if (! ControlUpdateBase.GetUpdater(mpTipNameTextBox).IsCurrentlyUpdating())
			{
				ControlUpdateBase.GetUpdater(mpTipNameTextBox).SetCurrentlyEditing(true);
				UpdateForm();
			}
		}
		
		private void mpTipDiameterTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (! ControlUpdateBase.GetUpdater(mpTipDiameterTextBox).IsCurrentlyUpdating())
			{
				ControlUpdateBase.GetUpdater(mpTipDiameterTextBox).SetCurrentlyEditing(true);
				UpdateForm();
			}
		}

		private void mpTipDiameterTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			UtilitiesGui.Utilities.NumericOnly(e, false, true);
		}
		private void mpTipStraightRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if (! ControlUpdateBase.GetUpdater(mpTipStraightRadioButton).IsCurrentlyUpdating())
			{
				ControlUpdateBase.GetUpdater(mpTipStraightRadioButton).SetCurrentlyEditing(true);
				UpdateForm();
			}
		}
		
		private void mpTipBendedRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if (! ControlUpdateBase.GetUpdater(mpTipBendedRadioButton).IsCurrentlyUpdating())
			{
				ControlUpdateBase.GetUpdater(mpTipBendedRadioButton).SetCurrentlyEditing(true);
				UpdateForm();
			}
		}
		
		private void mpAddTipButton_Click(object sender, System.EventArgs e)
		{
			AddTip();
		}

		private void mpRemoveTipButton_Click(object sender, System.EventArgs e)
		{
			// The tracker's active tip is removed, not necessarily the highlighted row, and the
			// refresh then rebuilds the grid.
			this.mpTrackerGui.RemoveActiveTip();
			UpdateForm();
		}
		private void mpCalibrateTipButton_Click(object sender, System.EventArgs e)
		{
			UpdateForm();
		}

		private void mpTipsDataGridView_SelectionChanged(object sender, System.EventArgs e)
		{
			if (! ControlUpdateBase.GetUpdater(mpTipsDataGridView).IsCurrentlyUpdating())
			{
				ControlUpdateBase.GetUpdater(mpTipsDataGridView).SetCurrentlyEditing(true);
				// Picking a row clears the editing mark on the entry fields, so the refresh it
				// triggers can refill them from the chosen tip.
				ControlUpdateBase.GetUpdater(mpTipNameTextBox).SetCurrentlyEditing(false);
				DataGridViewRowCollection rows = mpTipsDataGridView.Rows;
				// GetFirstRow returns -1 when no row is selected, and the updaters read -1 as no
				// tip chosen.
				mSelectedProbeTipIndex = rows.GetFirstRow(DataGridViewElementStates.Selected);
				UpdateForm();
			}
		}

		private void mpTipsDataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (! ControlUpdateBase.GetUpdater(mpTipsDataGridView).IsCurrentlyUpdating())
			{
				// RowIndex is -1 for a double-click on the header, which is ignored.
				if (e.RowIndex >= 0) {
					this.mpTrackerGui.SetActiveTipIndex(e.RowIndex);
					mSelectedProbeTipIndex = e.RowIndex;
					UpdateForm();
				}
			}
		}

		private void mpOkButton_Click(object sender, System.EventArgs e)
		{
			// In simple mode, OK first adds the tip typed in the fields and then keeps the edits.
			if (mSimpleMode) {
				AddTip();
			}
			HideForm(true);
		}

		private void mpCloseButton_Click(object sender, System.EventArgs e)
		{
			HideForm(false);
		}

		private void ProbesAndTipsForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only a user close is turned into cancel-and-hide; any other close reason lets the
			// form close.
			if (e.CloseReason == CloseReason.UserClosing) {
				e.Cancel = true;
				HideForm(false);
			}
		}

		//***********************************************************************
		//***                          InitializeComponent                    ***
		//***********************************************************************
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProbesAndTipsForm));
			this.mpTipNameLabel = new System.Windows.Forms.Label();
			this.mpTipDiameterLabel = new System.Windows.Forms.Label();
			this.mpTipsDataGridView = new System.Windows.Forms.DataGridView();
			this.mpTipsBendedColumn = new System.Windows.Forms.DataGridViewImageColumn();
			this.mpTipNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.mpTipDiameterColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.mpButtonPanel = new System.Windows.Forms.Panel();
			this.mpOkButton = new System.Windows.Forms.Button();
			this.mpCancelButton = new System.Windows.Forms.Button();
			this.mpCalibrateTipButton = new System.Windows.Forms.Button();
			this.mpRemoveTipButton = new System.Windows.Forms.Button();
			this.mpAddTipButton = new System.Windows.Forms.Button();
			this.mpTipStraightRadioButton = new System.Windows.Forms.RadioButton();
			this.mpTipBendedRadioButton = new System.Windows.Forms.RadioButton();
			this.mpTipDiameterTextBox = new System.Windows.Forms.TextBox();
			this.mpTipNameTextBox = new System.Windows.Forms.TextBox();
			this.mpMainPanel = new System.Windows.Forms.Panel();
		((System.ComponentModel.ISupportInitialize)this.mpTipsDataGridView).BeginInit();
		this.mpButtonPanel.SuspendLayout();
		this.mpMainPanel.SuspendLayout();
		this.SuspendLayout();
		//'mpTipNameLabel
		this.mpTipNameLabel.AccessibleDescription = null;
		this.mpTipNameLabel.AccessibleName = null;
		resources.ApplyResources(this.mpTipNameLabel, "mpTipNameLabel");
		this.mpTipNameLabel.Font = null;
		this.mpTipNameLabel.Name = "mpTipNameLabel";
		//'mpTipDiameterLabel
		this.mpTipDiameterLabel.AccessibleDescription = null;
		this.mpTipDiameterLabel.AccessibleName = null;
		resources.ApplyResources(this.mpTipDiameterLabel, "mpTipDiameterLabel");
		this.mpTipDiameterLabel.Font = null;
		this.mpTipDiameterLabel.Name = "mpTipDiameterLabel";
		//'mpTipsDataGridView
		this.mpTipsDataGridView.AccessibleDescription = null;
		this.mpTipsDataGridView.AccessibleName = null;
		this.mpTipsDataGridView.AllowUserToAddRows = false;
		this.mpTipsDataGridView.AllowUserToDeleteRows = false;
		this.mpTipsDataGridView.AllowUserToResizeColumns = false;
		this.mpTipsDataGridView.AllowUserToResizeRows = false;
		resources.ApplyResources(this.mpTipsDataGridView, "mpTipsDataGridView");
		this.mpTipsDataGridView.BackgroundImage = null;
		this.mpTipsDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.mpTipsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {this.mpTipsBendedColumn, this.mpTipNameColumn, this.mpTipDiameterColumn});
		DataGridViewCellStyle DataGridViewCellStyle1 = new DataGridViewCellStyle();
		DataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		DataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
		DataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
		DataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
		DataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
		DataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
		DataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
		this.mpTipsDataGridView.DefaultCellStyle = DataGridViewCellStyle1;
		this.mpTipsDataGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
		this.mpTipsDataGridView.Font = null;
		this.mpTipsDataGridView.MultiSelect = false;
		this.mpTipsDataGridView.Name = "mpTipsDataGridView";
		this.mpTipsDataGridView.ReadOnly = true;
		this.mpTipsDataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		this.mpTipsDataGridView.RowHeadersVisible = false;
		this.mpTipsDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		this.mpTipsDataGridView.ShowCellErrors = false;
		this.mpTipsDataGridView.ShowCellToolTips = false;
		this.mpTipsDataGridView.ShowEditingIcon = false;
		this.mpTipsDataGridView.ShowRowErrors = false;
		this.mpTipsDataGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.mpTipsDataGridView_CellMouseDoubleClick);
		this.mpTipsDataGridView.SelectionChanged += new System.EventHandler(this.mpTipsDataGridView_SelectionChanged);
		//'mpTipsBendedColumn
		resources.ApplyResources(this.mpTipsBendedColumn, "mpTipsBendedColumn");
		this.mpTipsBendedColumn.Name = "mpTipsBendedColumn";
		this.mpTipsBendedColumn.ReadOnly = true;
		//'mpTipNameColumn
		resources.ApplyResources(this.mpTipNameColumn, "mpTipNameColumn");
		this.mpTipNameColumn.Name = "mpTipNameColumn";
		this.mpTipNameColumn.ReadOnly = true;
		this.mpTipNameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
		//'mpTipDiameterColumn
		resources.ApplyResources(this.mpTipDiameterColumn, "mpTipDiameterColumn");
		this.mpTipDiameterColumn.Name = "mpTipDiameterColumn";
		this.mpTipDiameterColumn.ReadOnly = true;
		this.mpTipDiameterColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
		//'mpButtonPanel
		this.mpButtonPanel.AccessibleDescription = null;
		this.mpButtonPanel.AccessibleName = null;
		resources.ApplyResources(this.mpButtonPanel, "mpButtonPanel");
		this.mpButtonPanel.BackgroundImage = null;
		this.mpButtonPanel.Controls.Add(this.mpOkButton);
		this.mpButtonPanel.Controls.Add(this.mpCancelButton);
		this.mpButtonPanel.Font = null;
		this.mpButtonPanel.Name = "mpButtonPanel";
		//'mpOkButton
		this.mpOkButton.AccessibleDescription = null;
		this.mpOkButton.AccessibleName = null;
		resources.ApplyResources(this.mpOkButton, "mpOkButton");
		this.mpOkButton.BackgroundImage = null;
		this.mpOkButton.Font = null;
		this.mpOkButton.Name = "mpOkButton";
		this.mpOkButton.Click += new System.EventHandler(this.mpOkButton_Click);
		//'mpCancelButton
		this.mpCancelButton.AccessibleDescription = null;
		this.mpCancelButton.AccessibleName = null;
		resources.ApplyResources(this.mpCancelButton, "mpCancelButton");
		this.mpCancelButton.BackgroundImage = null;
		this.mpCancelButton.Font = null;
		this.mpCancelButton.Name = "mpCancelButton";
		this.mpCancelButton.Click += new System.EventHandler(this.mpCloseButton_Click);
		//'mpCalibrateTipButton
		this.mpCalibrateTipButton.AccessibleDescription = null;
		this.mpCalibrateTipButton.AccessibleName = null;
		resources.ApplyResources(this.mpCalibrateTipButton, "mpCalibrateTipButton");
		this.mpCalibrateTipButton.BackgroundImage = null;
		this.mpCalibrateTipButton.Font = null;
		this.mpCalibrateTipButton.Name = "mpCalibrateTipButton";
		this.mpCalibrateTipButton.UseVisualStyleBackColor = true;
		this.mpCalibrateTipButton.Click += new System.EventHandler(this.mpCalibrateTipButton_Click);
		//'mpRemoveTipButton
		this.mpRemoveTipButton.AccessibleDescription = null;
		this.mpRemoveTipButton.AccessibleName = null;
		resources.ApplyResources(this.mpRemoveTipButton, "mpRemoveTipButton");
		this.mpRemoveTipButton.BackgroundImage = null;
		this.mpRemoveTipButton.Font = null;
		this.mpRemoveTipButton.Name = "mpRemoveTipButton";
		this.mpRemoveTipButton.UseVisualStyleBackColor = true;
		this.mpRemoveTipButton.Click += new System.EventHandler(this.mpRemoveTipButton_Click);
		//'mpAddTipButton
		this.mpAddTipButton.AccessibleDescription = null;
		this.mpAddTipButton.AccessibleName = null;
		resources.ApplyResources(this.mpAddTipButton, "mpAddTipButton");
		this.mpAddTipButton.BackgroundImage = null;
		this.mpAddTipButton.Font = null;
		this.mpAddTipButton.Name = "mpAddTipButton";
		this.mpAddTipButton.UseVisualStyleBackColor = true;
		this.mpAddTipButton.Click += new System.EventHandler(this.mpAddTipButton_Click);
		//'mpTipStraightRadioButton
		this.mpTipStraightRadioButton.AccessibleDescription = null;
		this.mpTipStraightRadioButton.AccessibleName = null;
		resources.ApplyResources(this.mpTipStraightRadioButton, "mpTipStraightRadioButton");
		this.mpTipStraightRadioButton.BackgroundImage = null;
		this.mpTipStraightRadioButton.Checked = true;
		this.mpTipStraightRadioButton.Font = null;
		this.mpTipStraightRadioButton.Name = "mpTipStraightRadioButton";
		this.mpTipStraightRadioButton.TabStop = true;
		this.mpTipStraightRadioButton.UseVisualStyleBackColor = true;
		this.mpTipStraightRadioButton.CheckedChanged += new System.EventHandler(this.mpTipStraightRadioButton_CheckedChanged);
		//'mpTipBendedRadioButton
		this.mpTipBendedRadioButton.AccessibleDescription = null;
		this.mpTipBendedRadioButton.AccessibleName = null;
		resources.ApplyResources(this.mpTipBendedRadioButton, "mpTipBendedRadioButton");
		this.mpTipBendedRadioButton.BackgroundImage = null;
		this.mpTipBendedRadioButton.Font = null;
		this.mpTipBendedRadioButton.Name = "mpTipBendedRadioButton";
		this.mpTipBendedRadioButton.UseVisualStyleBackColor = true;
		this.mpTipBendedRadioButton.CheckedChanged += new System.EventHandler(this.mpTipBendedRadioButton_CheckedChanged);
		//'mpTipDiameterTextBox
		this.mpTipDiameterTextBox.AccessibleDescription = null;
		this.mpTipDiameterTextBox.AccessibleName = null;
		resources.ApplyResources(this.mpTipDiameterTextBox, "mpTipDiameterTextBox");
		this.mpTipDiameterTextBox.BackgroundImage = null;
		this.mpTipDiameterTextBox.Font = null;
		this.mpTipDiameterTextBox.Name = "mpTipDiameterTextBox";
		this.mpTipDiameterTextBox.TextChanged += new System.EventHandler(this.mpTipDiameterTextBox_TextChanged);
		this.mpTipDiameterTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mpTipDiameterTextBox_KeyPress);
		//'mpTipNameTextBox
		this.mpTipNameTextBox.AccessibleDescription = null;
		this.mpTipNameTextBox.AccessibleName = null;
		resources.ApplyResources(this.mpTipNameTextBox, "mpTipNameTextBox");
		this.mpTipNameTextBox.BackgroundImage = null;
		this.mpTipNameTextBox.Font = null;
		this.mpTipNameTextBox.Name = "mpTipNameTextBox";
		this.mpTipNameTextBox.TextChanged += new System.EventHandler(this.mpTipNameTextBox_TextChanged);
		//'mpMainPanel
		this.mpMainPanel.AccessibleDescription = null;
		this.mpMainPanel.AccessibleName = null;
		resources.ApplyResources(this.mpMainPanel, "mpMainPanel");
		this.mpMainPanel.BackgroundImage = null;
		this.mpMainPanel.Controls.Add(this.mpTipNameLabel);
		this.mpMainPanel.Controls.Add(this.mpTipStraightRadioButton);
		this.mpMainPanel.Controls.Add(this.mpAddTipButton);
		this.mpMainPanel.Controls.Add(this.mpTipBendedRadioButton);
		this.mpMainPanel.Controls.Add(this.mpCalibrateTipButton);
		this.mpMainPanel.Controls.Add(this.mpTipNameTextBox);
		this.mpMainPanel.Controls.Add(this.mpTipDiameterTextBox);
		this.mpMainPanel.Controls.Add(this.mpRemoveTipButton);
		this.mpMainPanel.Controls.Add(this.mpTipsDataGridView);
		this.mpMainPanel.Controls.Add(this.mpTipDiameterLabel);
		this.mpMainPanel.Font = null;
		this.mpMainPanel.Name = "mpMainPanel";
		//'ProbesAndTipsForm
		this.AccessibleDescription = null;
		this.AccessibleName = null;
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackgroundImage = null;
		this.Controls.Add(this.mpButtonPanel);
		this.Controls.Add(this.mpMainPanel);
		this.Font = null;
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
		this.Icon = null;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "ProbesAndTipsForm";
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProbesAndTipsForm_FormClosing);
		((System.ComponentModel.ISupportInitialize)this.mpTipsDataGridView).EndInit();
		this.mpButtonPanel.ResumeLayout(false);
		this.mpMainPanel.ResumeLayout(false);
		this.mpMainPanel.PerformLayout();
		this.ResumeLayout(false);
	}
	#endregion 	//Attributes
		//Pointers
		internal TrackerManagerGui mpTrackerGui;
		/// <summary>
		/// Raw pointer to the probing manager, null until AttachProbingManager is called; the
		/// updaters read it.
		/// </summary>
		internal unsafe ProbingManager* mpProbingManager;
		//Normal variables
		internal string mBaseFormTitle;
		internal bool mSimpleMode;
		/// <summary>
		/// Index into both the tip array and the grid rows, shared with the updaters; -1 means no
		/// tip is chosen.
		/// </summary>
		internal int mSelectedProbeTipIndex;
		//Private
		private bool mUpdateRequested;
		private ProbesAndTipsUpdate mpProbesAndTipsUpdate;
	}
}
