/*
 * A user control for editing photogrammetry parameters: a grid of scale bars and a reference frame
 * picker, with Apply and Cancel buttons. User edits in the grid go straight to the
 * UserParametersPhotogrammetry object. That object's Changed and Updated events bring the control
 * back in step through a lazily created updater. The grid and combo handlers skip their work while
 * the updater is filling the controls, so refreshes are not echoed back as user edits.
 * ReleaseCOMRessources undoes the constructor's subscriptions on explicit disposal.
 */
namespace PhotogrammetryGui
{
	using System;
	using System.Drawing;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using MathLib;
	using UtilitiesGui;
	using ProcessGui;

	public partial class UserParametersPhotogrammetryControl : System.Windows.Forms.UserControl
	{
		private	PhotogrammetryManagerGui		mpPhotogrammetryGui;
		/// <summary>
		/// Created by the first call to Update and reused after that.
		/// </summary>
		private	ControlUpdateBase				mpUpdater;
		/// <summary>
		/// Becomes true once the KeyPress handler has been attached to an editing control.
		/// </summary>
		private	Boolean							mEditingControlKeyPressAttached;

		internal UserParametersPhotogrammetry	mpParameters;
		internal System.Windows.Forms.Label mpScalebarLabel;
		internal System.Windows.Forms.DataGridView mpScalebarDataGridView;
		internal System.Windows.Forms.DataGridViewCheckBoxColumn mpSelectedColumn;
		internal System.Windows.Forms.DataGridViewTextBoxColumn mpNameColumn;
		internal System.Windows.Forms.DataGridViewTextBoxColumn mpCode1Column;
		internal System.Windows.Forms.DataGridViewTextBoxColumn mpCode2Column;
		internal System.Windows.Forms.DataGridViewTextBoxColumn mpLengthColumn;
		internal System.Windows.Forms.Label mpReferenceFrameLabel;
		internal System.Windows.Forms.ComboBox mpReferenceFrameComboBox;
		internal System.Windows.Forms.Button mpApplyButton;
		internal System.Windows.Forms.Button mpCancelButton;
		internal System.Windows.Forms.ContextMenuStrip mpScaleBarContextMenuStrip;
		internal System.Windows.Forms.ToolStripMenuItem mpDeleteScaleBarToolStripMenuItem;
		private System.ComponentModel.IContainer components;

		public UserParametersPhotogrammetryControl(PhotogrammetryManagerGui ppPhotogrammetryGui,UserParametersPhotogrammetry ppParameters)
		{
			mpPhotogrammetryGui=ppPhotogrammetryGui;
			mpUpdater=null;
			mEditingControlKeyPressAttached=false;

			mpParameters=ppParameters;

			// If InitializeComponent or a subscription throws, the half-built control is disposed
			// before the exception leaves the constructor.
			Boolean lSuccess=false;
			try
			{
				InitializeComponent();

				mpParameters.ParametersChanged+=new UserParametersPhotogrammetry.ParametersChangedDelegate(mpParameters_ParametersChanged);
				mpParameters.ParametersUpdated+=new UserParametersPhotogrammetry.ParametersUpdatedDelegate(mpParameters_ParametersUpdated);

				// Fills the controls from the parameters after the subscriptions are in place.
				this.Update();

				lSuccess=true;
			}
			finally
			{
				if(!lSuccess)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Removes the handlers added in the constructor, so the parameters object no longer holds
		/// or calls into this control after disposal.
		/// </summary>
		private void ReleaseCOMRessources()
		{
			mpParameters.ParametersChanged-=new UserParametersPhotogrammetry.ParametersChangedDelegate(mpParameters_ParametersChanged);
			mpParameters.ParametersUpdated-=new UserParametersPhotogrammetry.ParametersUpdatedDelegate(mpParameters_ParametersUpdated);
			// Mono empties the grid when it is disposed: those rows are not the user's to remove.
			mpScalebarDataGridView.RowsRemoved-=new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.mpScalebarDataGridView_RowsRemoved);

			// Clean up any resources being used.
			if( components != null )
				components.Dispose();
		}

		#region "General"
		/// <summary>
		/// This hides Control.Update. Every refresh goes through the same updater instance.
		/// </summary>
		public void Update()
		{
			if(mpUpdater==null)
			{
				mpUpdater=new ParametersPhotogrammetryControlUpdate(this,mpPhotogrammetryGui);
			}
			mpUpdater.Update();
		}
		#endregion

		#region "Event Handlers"
		private void mpParameters_ParametersChanged()
		{
			this.Update();
		}

		private void mpParameters_ParametersUpdated()
		{
			this.Update();
		}

		private void mpScalebarDataGridView_RowsAdded(object sender,System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
		{
			// Rows that the updater itself adds are ignored. Only rows the user adds reach the
			// parameters, and the grid is then marked as being edited.
			if(!ControlUpdateBase.GetUpdater(mpScalebarDataGridView).IsCurrentlyUpdating())
			{
				ControlUpdateBase.GetUpdater(mpScalebarDataGridView).SetCurrentlyEditing(true);

				// As we disable sorting, row is added at the end of the collection.
				// The row index is always increasing and we don't need to use e.RowIndex to find which row
				// was added.
				mpParameters.AddScaleBar();
			}
		}
	
		private void mpScalebarDataGridView_RowsRemoved(object sender,System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
		{
			// e.RowIndex and e.RowCount give the removed block, which is passed unchanged to
			// RemoveScaleBar.
			if(!ControlUpdateBase.GetUpdater(mpScalebarDataGridView).IsCurrentlyUpdating())
			{
				ControlUpdateBase.GetUpdater(mpScalebarDataGridView).SetCurrentlyEditing(true);
				// Do not parse here as it does not necessary mean that row has been modified.
				// This value could be passed as a transition variable
				mpParameters.RemoveScaleBar(e.RowIndex,e.RowCount);
			}
		}

		private void mpScalebarDataGridView_RowValidating(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
		{
			// Not used. See the mpScalebarDataGridView_CellValueChanged event
		}

		private void mpScalebarDataGridView_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Solve a problem when the user click on the check box.  It won't be validated unless
			// the user moved from the row or wait 1 second after a single click
			if(e.ColumnIndex==0)
			{
				// Commits the checkbox edit at once instead of waiting for the user to leave the
				// row.
				mpScalebarDataGridView.EndEdit();
			}
		}
		
		private void mpScalebarDataGridView_EditingControlShowing(object sender,System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
		{
			// The handler is attached only to the first editing control shown; later editing
			// sessions do not add it again.
			if(!mEditingControlKeyPressAttached)
			{
				e.Control.KeyPress+=new KeyPressEventHandler(this.mpScalebarDataGridView_EditingControl_KeyPress);
				mEditingControlKeyPressAttached=true;
			}
		}

		private void mpScalebarDataGridView_EditingControl_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Per the column order in InitializeComponent, column 4 is the length and column 1 the
			// name. The name stays free text, and the code columns get NumericOnly with its last
			// argument false.
			if(mpScalebarDataGridView.CurrentCell.ColumnIndex==4)
			{
				UtilitiesGui.Utilities.NumericOnly(e,false,true);
			}
			else if(mpScalebarDataGridView.CurrentCell.ColumnIndex!=1)
			{
				UtilitiesGui.Utilities.NumericOnly(e,false,false);
			}
		}

		private void mpReferenceFrameComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!ControlUpdateBase.GetUpdater(mpReferenceFrameComboBox).IsCurrentlyUpdating())
			{
				// The last item is not a frame. Choosing it starts adding a reference frame
				// instead of selecting an index.
				Int32 lLastElementIndex=mpReferenceFrameComboBox.Items.Count - 1;
				if(mpReferenceFrameComboBox.SelectedIndex==lLastElementIndex)
				{
                    mpPhotogrammetryGui.AddReferenceFrame(null);
				}
				else
				{
					mpParameters.SetSelectedReferenceFrameIndex(mpReferenceFrameComboBox.SelectedIndex);
				}
			}
		}

		private void mpApplyButton_Click(object sender, System.EventArgs e)
		{
			// Frame index 0 is applied at once. Any other frame is applied without asking only if
			// the photogrammetry is empty; otherwise the user must confirm, and Cancel applies
			// nothing.
			Int32 lChange=mpParameters.GetSelectedReferenceFrameIndex()==0 ? 0 : 1;

			if(lChange==0 || mpPhotogrammetryGui.IsPhotogrammetryEmpty())
			{
				mpParameters.ApplyParameters();
			}
			else
			{
				if(MessageBox.Show(this,mpPhotogrammetryGui.GetStringManager().GetString("UserParametersPhotogrammetryResetNeeded"),
										UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName()+mpPhotogrammetryGui.GetStringManager().GetString("MessageTitleWarning"),
										MessageBoxButtons.OKCancel,
										MessageBoxIcon.Question)==DialogResult.OK)
				{
					mpParameters.ApplyParameters();
				}
			}
		}

		private void mpCancelButton_Click(object sender, System.EventArgs e)
		{
			mpParameters.ResetParameters();
		}
		#endregion

		private void mpDeleteScaleBarToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Int32 lSelectedRow=-1;
			Int32 lCount=-1;
			// Removes the whole block from the lowest to the highest selected row, and lCount
			// holds the lowest row index. For example, cells in rows 4, 2 and 3 give
			// RemoveScaleBar(2,3). Rows 1 and 5 alone give RemoveScaleBar(1,5), which includes the
			// rows in between.
			if(mpScalebarDataGridView.SelectedCells.Count>0)
			{
				Boolean lFirstCellEncountered=false;
				foreach(DataGridViewCell lCell in mpScalebarDataGridView.SelectedCells)
				{
					if(!lFirstCellEncountered)
					{
						lSelectedRow=lCell.RowIndex;
						lCount=lSelectedRow;
						lFirstCellEncountered=true;
					}
					else
					{
						lCount=lCount< lCell.RowIndex ? lCount : lCell.RowIndex;
						lSelectedRow=lSelectedRow>  lCell.RowIndex ? lSelectedRow : lCell.RowIndex;
					}
				}
				mpParameters.RemoveScaleBar(lCount,(lSelectedRow-lCount+1));
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Layout and text come from the resource file through ApplyResources. The column order set
		/// here (checkbox 0, name 1, codes 2 and 3, length 4) is what the click and key handlers
		/// test by index.
		/// </summary>
		internal void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserParametersPhotogrammetryControl));
			this.mpScalebarDataGridView = new System.Windows.Forms.DataGridView();
			this.mpSelectedColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.mpNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.mpCode1Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.mpCode2Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.mpLengthColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.mpScaleBarContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mpDeleteScaleBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mpScalebarLabel = new System.Windows.Forms.Label();
			this.mpApplyButton = new System.Windows.Forms.Button();
			this.mpCancelButton = new System.Windows.Forms.Button();
			this.mpReferenceFrameLabel = new System.Windows.Forms.Label();
			this.mpReferenceFrameComboBox = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.mpScalebarDataGridView)).BeginInit();
			this.mpScaleBarContextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// mpScalebarDataGridView
			// 
			this.mpScalebarDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.mpScalebarDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.mpSelectedColumn,
            this.mpNameColumn,
            this.mpCode1Column,
            this.mpCode2Column,
            this.mpLengthColumn});
			this.mpScalebarDataGridView.ContextMenuStrip = this.mpScaleBarContextMenuStrip;
			resources.ApplyResources(this.mpScalebarDataGridView, "mpScalebarDataGridView");
			this.mpScalebarDataGridView.Name = "mpScalebarDataGridView";
			this.mpScalebarDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.mpScalebarDataGridView_CellValueChanged);
			this.mpScalebarDataGridView.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.mpScalebarDataGridView_RowValidating);
			this.mpScalebarDataGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.mpScalebarDataGridView_RowsAdded);
			this.mpScalebarDataGridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.mpScalebarDataGridView_EditingControlShowing);
			this.mpScalebarDataGridView.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.mpScalebarDataGridView_RowsRemoved);
			this.mpScalebarDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.mpScalebarDataGridView_CellContentClick);
			// 
			// mpSelectedColumn
			// 
			this.mpSelectedColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			resources.ApplyResources(this.mpSelectedColumn, "mpSelectedColumn");
			this.mpSelectedColumn.Name = "mpSelectedColumn";
			// 
			// mpNameColumn
			// 
			this.mpNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.mpNameColumn.FillWeight = 80.60345F;
			resources.ApplyResources(this.mpNameColumn, "mpNameColumn");
			this.mpNameColumn.Name = "mpNameColumn";
			// 
			// mpCode1Column
			// 
			this.mpCode1Column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			resources.ApplyResources(this.mpCode1Column, "mpCode1Column");
			this.mpCode1Column.Name = "mpCode1Column";
			// 
			// mpCode2Column
			// 
			this.mpCode2Column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			resources.ApplyResources(this.mpCode2Column, "mpCode2Column");
			this.mpCode2Column.Name = "mpCode2Column";
			// 
			// mpLengthColumn
			// 
			this.mpLengthColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.mpLengthColumn.FillWeight = 89.39655F;
			resources.ApplyResources(this.mpLengthColumn, "mpLengthColumn");
			this.mpLengthColumn.Name = "mpLengthColumn";
			// 
			// mpScaleBarContextMenuStrip
			// 
			this.mpScaleBarContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpDeleteScaleBarToolStripMenuItem});
			this.mpScaleBarContextMenuStrip.Name = "mpScaleBarContextMenuStrip";
			resources.ApplyResources(this.mpScaleBarContextMenuStrip, "mpScaleBarContextMenuStrip");
			// 
			// mpDeleteScaleBarToolStripMenuItem
			// 
			this.mpDeleteScaleBarToolStripMenuItem.Name = "mpDeleteScaleBarToolStripMenuItem";
			resources.ApplyResources(this.mpDeleteScaleBarToolStripMenuItem, "mpDeleteScaleBarToolStripMenuItem");
			this.mpDeleteScaleBarToolStripMenuItem.Click += new System.EventHandler(this.mpDeleteScaleBarToolStripMenuItem_Click);
			// 
			// mpScalebarLabel
			// 
			resources.ApplyResources(this.mpScalebarLabel, "mpScalebarLabel");
			this.mpScalebarLabel.Name = "mpScalebarLabel";
			// 
			// mpApplyButton
			// 
			this.mpApplyButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpApplyButton, "mpApplyButton");
			this.mpApplyButton.Name = "mpApplyButton";
			this.mpApplyButton.UseVisualStyleBackColor = false;
			this.mpApplyButton.Click += new System.EventHandler(this.mpApplyButton_Click);
			// 
			// mpCancelButton
			// 
			this.mpCancelButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpCancelButton, "mpCancelButton");
			this.mpCancelButton.Name = "mpCancelButton";
			this.mpCancelButton.UseVisualStyleBackColor = false;
			this.mpCancelButton.Click += new System.EventHandler(this.mpCancelButton_Click);
			// 
			// mpReferenceFrameLabel
			// 
			resources.ApplyResources(this.mpReferenceFrameLabel, "mpReferenceFrameLabel");
			this.mpReferenceFrameLabel.Name = "mpReferenceFrameLabel";
			// 
			// mpReferenceFrameComboBox
			// 
			this.mpReferenceFrameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mpReferenceFrameComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.mpReferenceFrameComboBox, "mpReferenceFrameComboBox");
			this.mpReferenceFrameComboBox.Name = "mpReferenceFrameComboBox";
			this.mpReferenceFrameComboBox.SelectedIndexChanged += new System.EventHandler(this.mpReferenceFrameComboBox_SelectedIndexChanged);
			// 
			// UserParametersPhotogrammetryControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mpReferenceFrameComboBox);
			this.Controls.Add(this.mpReferenceFrameLabel);
			this.Controls.Add(this.mpApplyButton);
			this.Controls.Add(this.mpCancelButton);
			this.Controls.Add(this.mpScalebarLabel);
			this.Controls.Add(this.mpScalebarDataGridView);
			this.Name = "UserParametersPhotogrammetryControl";
			((System.ComponentModel.ISupportInitialize)(this.mpScalebarDataGridView)).EndInit();
			this.mpScaleBarContextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Only explicit disposal unsubscribes and disposes the components. base.Dispose runs in
		/// the finally block even if that release throws.
		/// </summary>
		protected override void Dispose(Boolean e)
		{
			if(e)
			{
				try
				{
					this.ReleaseCOMRessources();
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
