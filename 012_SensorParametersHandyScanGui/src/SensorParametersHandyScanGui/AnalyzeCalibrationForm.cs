/*
 * A Windows Forms window that shows calibration error results in three side-by-side panels for
 * stereo, laser and color, each with a diagram above a grid of Last, Avg, Max and Min columns,
 * plus a read-only temperature box. The constructor builds the controls, sets up two colour
 * palettes, clears every result and, when the value behind ExpertModeFlag is zero, hides the color
 * panel and narrows the window. AttachRecorder stores a native recorder pointer that the Reset
 * button passes on. Closing the window or pressing Close only hides it, clears the results and
 * raises FormHide, so one instance can be shown again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UtilitiesGui;

namespace SensorParametersHandyScanGui 
{
	/// <summary>
	/// Summary description for AnalyzeCalibrationForm.
	/// </summary>
	public partial class AnalyzeCalibrationForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Raised after the form hides itself through either the Close button or the window close
		/// box.
		/// </summary>
		public event FormHideDelegate FormHide;

		/// <summary>
		/// Checks for null first because invoking an event with no subscribers would throw.
		/// </summary>
		protected void raise_FormHide()
		{
			if(FormHide != null)
				FormHide();
		}

		unsafe public AnalyzeCalibrationForm()
		{
			// The pointer and result arrays start null, so ResetResults and Dispose see a known
			// state even if InitializeComponent throws.
			mpRecorder = null;
			mpStereoErrorsArray = null;
			mpLaserErrorsArray = null;
			mpColorErrorsArrayR = null;
			mpColorErrorsArrayG = null;
			mpColorErrorsArrayB = null;

			try
			{
				//
				// Required for Windows Form Designer support
				//
				LocalizationManager.Instance().AttachRegistryLanguage();
				InitializeComponent();

				//
				// Icons
				//
				Icon SoftwareIcon = GlobalDefinitionsBase.Instance().GetSoftwareIcon();

				if( SoftwareIcon == null )
					ShowIcon = false;
				else
				{
					Icon = SoftwareIcon;
					ShowIcon = true;
				}

				// The two palettes are parallel: index i holds a strong colour in mpColors and a
				// lighter shade of it in mpLightColors, for example Red with Pink at index 0.
				mpColors = new System.Drawing.Color[8];
				mpColors[0] = Color.Red;
				mpColors[1] = Color.Green;
				mpColors[2] = Color.Blue;
				mpColors[3] = Color.Gray;
				mpColors[4] = Color.DarkOrange;
				mpColors[5] = Color.SaddleBrown;
				mpColors[6] = Color.DarkViolet;
				mpColors[7] = Color.Yellow;

				mpLightColors = new System.Drawing.Color[8];
				mpLightColors[0] = Color.Pink;
				mpLightColors[1] = Color.LightGreen;
				mpLightColors[2] = Color.LightBlue;
				mpLightColors[3] = Color.LightGray;
				mpLightColors[4] = Color.Orange;
				mpLightColors[5] = Color.Tan;
				mpLightColors[6] = Color.Violet;
				mpLightColors[7] = Color.LightYellow;

				// Must run after InitializeComponent, because it calls Reset and Rows.Clear on
				// controls that method creates.
				ResetResults();

                // Check if we are using expert mode...
                unsafe
				{
                    // When the flag is zero, the color panel is hidden and its width is removed
                    // from the form.
                    if( * ExpertModeFlag == 0 )
                    {
                        // Color
                        this.Width = this.Width - mpColorErrorsDiagram.Width;
                        this.mpColorErrorsDiagram.Visible = false;
                        this.mpColorDataGridView.Visible = false;

                        // Move to the center
                        int iHalfWidth = mpBottomPanel.Width / 2;
                        // Recentres the button panel in the narrower form. For example, a panel
                        // width of 677 gives a half width of 338, so Left becomes Width / 2 - 338.
                        mpBottomPanel.Left = this.Width / 2 - iHalfWidth;
                    }

                }
			}
			catch
			{
				// Disposes whatever controls were already built before the exception is rethrown
				// to the caller.
				base.Dispose(true);
				throw;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the three diagram controls explicitly as well as the designer container.
			if( disposing )
			{
				if(mpStereoErrorsDiagram != null)
					mpStereoErrorsDiagram.Dispose();

				if(mpLaserErrorsDiagram != null)
					mpLaserErrorsDiagram.Dispose();

				if(mpColorErrorsDiagram != null)
					mpColorErrorsDiagram.Dispose();

				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

        /// <summary>
        /// Keeps the native pointer without copying it. Dispose never frees it, so the caller must
        /// keep the recorder alive while this form can still use it.
        /// </summary>
        unsafe public void AttachRecorder( CalibrationErrorsRecorder * ppRecorder )
        {
            mpRecorder = ppRecorder;
        }

        /// <summary>
        /// Drops the cached result arrays, resets the three diagrams, clears all grid rows and sets
        /// the temperature box back to "0".
        /// </summary>
        public void ResetResults()
        {
			if(mpStereoErrorsArray != null)
				mpStereoErrorsArray = null;

			if(mpLaserErrorsArray != null)
				mpLaserErrorsArray = null;

			if(mpColorErrorsArrayR != null)
				mpColorErrorsArrayR = null;

			if(mpColorErrorsArrayG != null)
				mpColorErrorsArrayG = null;

			if(mpColorErrorsArrayB != null)
				mpColorErrorsArrayB = null;

			mpStereoErrorsDiagram.Reset();
			mpLaserErrorsDiagram.Reset();
			mpColorErrorsDiagram.Reset();

			mpStereoDataGridView.Rows.Clear();
			mpLaserDataGridView.Rows.Clear();
			mpColorDataGridView.Rows.Clear();

			mpTemperatureTextBox.Text = "0";
        }

		private void AnalyzeCalibrationForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling the close keeps the form and its handle alive, so the caller can show
			// this same instance again later.
			e.Cancel = true;
			Hide();

			ResetResults();

			raise_FormHide();
		}

		/// <summary>
		/// Clears the attached recorder first and then the on-screen results. The pointer is passed
		/// as stored, so it is null if AttachRecorder was never called.
		/// </summary>
		unsafe private void mpResetButton_Click(object sender, System.EventArgs e)
		{
			ResetCalibrationErrorsRecorder( mpRecorder );

			ResetResults();
		}

		/// <summary>
		/// Follows the same hide, reset and notify order as the window close box.
		/// </summary>
		private void mpCloseButton_Click(object sender, System.EventArgs e)
		{
			Hide();

			ResetResults();

			raise_FormHide();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.Label mpTemperatureLabel;
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalyzeCalibrationForm));
			mpStereoErrorsDiagram = new ProcessGui.DiagramDisplayControl();
			mpCloseButton = new System.Windows.Forms.Button();
			mpResetButton = new System.Windows.Forms.Button();
			mpLaserErrorsDiagram = new ProcessGui.DiagramDisplayControl();
			mpColorErrorsDiagram = new ProcessGui.DiagramDisplayControl();
			mpTemperatureTextBox = new System.Windows.Forms.TextBox();
			mpColorDataGridView = new System.Windows.Forms.DataGridView();
			dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			Min = new System.Windows.Forms.DataGridViewTextBoxColumn();
			mpLaserDataGridView = new System.Windows.Forms.DataGridView();
			dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			mpStereoDataGridView = new System.Windows.Forms.DataGridView();
			dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			mpBottomPanel = new System.Windows.Forms.Panel();
			mpTemperatureLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(mpColorDataGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(mpLaserDataGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(mpStereoDataGridView)).BeginInit();
			mpBottomPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mpTemperatureLabel
			// 
			mpTemperatureLabel.AutoSize = true;
			mpTemperatureLabel.Location = new System.Drawing.Point(42, 18);
			mpTemperatureLabel.Name = "mpTemperatureLabel";
			mpTemperatureLabel.Size = new System.Drawing.Size(67, 13);
			mpTemperatureLabel.TabIndex = 98;
			mpTemperatureLabel.Text = "Temperature";
			// 
			// mpStereoErrorsDiagram
			// 
			mpStereoErrorsDiagram.DiagramTitle = "Stereo Calibration";
			mpStereoErrorsDiagram.DisplayGrid = true;
			mpStereoErrorsDiagram.Location = new System.Drawing.Point(12, 12);
			mpStereoErrorsDiagram.Name = "mpStereoErrorsDiagram";
			mpStereoErrorsDiagram.PreventUpdates = false;
			mpStereoErrorsDiagram.ShowXAxis = true;
			mpStereoErrorsDiagram.Size = new System.Drawing.Size(335, 240);
			mpStereoErrorsDiagram.TabIndex = 0;
			mpStereoErrorsDiagram.XAxisTitle = "";
			mpStereoErrorsDiagram.XAxisUnit = "Frame";
			mpStereoErrorsDiagram.YAxisTitle = "Error";
			mpStereoErrorsDiagram.YAxisUnit = "pixels";
			// 
			// mpCloseButton
			// 
			mpCloseButton.Location = new System.Drawing.Point(538, 12);
			mpCloseButton.Name = "mpCloseButton";
			mpCloseButton.Size = new System.Drawing.Size(97, 24);
			mpCloseButton.TabIndex = 14;
			mpCloseButton.Text = "Close";
			mpCloseButton.Click += new System.EventHandler(mpCloseButton_Click);
			// 
			// mpResetButton
			// 
			mpResetButton.Location = new System.Drawing.Point(413, 12);
			mpResetButton.Name = "mpResetButton";
			mpResetButton.Size = new System.Drawing.Size(97, 24);
			mpResetButton.TabIndex = 15;
			mpResetButton.Text = "Reset Results";
			mpResetButton.Click += new System.EventHandler(mpResetButton_Click);
			// 
			// mpLaserErrorsDiagram
			// 
			mpLaserErrorsDiagram.DiagramTitle = "Laser Calibration";
			mpLaserErrorsDiagram.DisplayGrid = true;
			mpLaserErrorsDiagram.Location = new System.Drawing.Point(353, 12);
			mpLaserErrorsDiagram.Name = "mpLaserErrorsDiagram";
			mpLaserErrorsDiagram.PreventUpdates = false;
			mpLaserErrorsDiagram.ShowXAxis = true;
			mpLaserErrorsDiagram.Size = new System.Drawing.Size(336, 240);
			mpLaserErrorsDiagram.TabIndex = 1;
			mpLaserErrorsDiagram.XAxisTitle = "";
			mpLaserErrorsDiagram.XAxisUnit = "Frame";
			mpLaserErrorsDiagram.YAxisTitle = "Error";
			mpLaserErrorsDiagram.YAxisUnit = "( mm )";
			// 
			// mpColorErrorsDiagram
			// 
			mpColorErrorsDiagram.DiagramTitle = "Color Calibration";
			mpColorErrorsDiagram.DisplayGrid = true;
			mpColorErrorsDiagram.Location = new System.Drawing.Point(695, 12);
			mpColorErrorsDiagram.Name = "mpColorErrorsDiagram";
			mpColorErrorsDiagram.PreventUpdates = false;
			mpColorErrorsDiagram.ShowXAxis = true;
			mpColorErrorsDiagram.Size = new System.Drawing.Size(336, 240);
			mpColorErrorsDiagram.TabIndex = 2;
			mpColorErrorsDiagram.XAxisTitle = "";
			mpColorErrorsDiagram.XAxisUnit = "Frame";
			mpColorErrorsDiagram.YAxisTitle = "Intensity";
			mpColorErrorsDiagram.YAxisUnit = "( 0-255 )";
			// 
			// mpTemperatureTextBox
			// 
			mpTemperatureTextBox.BackColor = System.Drawing.SystemColors.Window;
			mpTemperatureTextBox.Location = new System.Drawing.Point(137, 15);
			mpTemperatureTextBox.Name = "mpTemperatureTextBox";
			mpTemperatureTextBox.ReadOnly = true;
			mpTemperatureTextBox.Size = new System.Drawing.Size(123, 20);
			mpTemperatureTextBox.TabIndex = 99;
			// 
			// mpColorDataGridView
			// 
			mpColorDataGridView.AllowUserToAddRows = false;
			mpColorDataGridView.AllowUserToDeleteRows = false;
			mpColorDataGridView.AllowUserToResizeColumns = false;
			mpColorDataGridView.AllowUserToResizeRows = false;
			mpColorDataGridView.BackgroundColor = System.Drawing.SystemColors.Control;
			mpColorDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle5.Format = "N4";
			dataGridViewCellStyle5.NullValue = null;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			mpColorDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
			mpColorDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			mpColorDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            dataGridViewTextBoxColumn4,
            dataGridViewTextBoxColumn5,
            dataGridViewTextBoxColumn6,
            Min});
			mpColorDataGridView.Cursor = System.Windows.Forms.Cursors.Default;
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle6.Format = "N4";
			dataGridViewCellStyle6.NullValue = null;
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			mpColorDataGridView.DefaultCellStyle = dataGridViewCellStyle6;
			mpColorDataGridView.Location = new System.Drawing.Point(695, 258);
			mpColorDataGridView.MultiSelect = false;
			mpColorDataGridView.Name = "mpColorDataGridView";
			mpColorDataGridView.RowHeadersWidth = 135;
			mpColorDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			mpColorDataGridView.RowTemplate.ReadOnly = true;
			mpColorDataGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			mpColorDataGridView.ScrollBars = System.Windows.Forms.ScrollBars.None;
			mpColorDataGridView.ShowCellErrors = false;
			mpColorDataGridView.ShowCellToolTips = false;
			mpColorDataGridView.ShowEditingIcon = false;
			mpColorDataGridView.ShowRowErrors = false;
			mpColorDataGridView.Size = new System.Drawing.Size(336, 200);
			mpColorDataGridView.TabIndex = 130;
			// 
			// dataGridViewTextBoxColumn4
			// 
			dataGridViewTextBoxColumn4.HeaderText = "Last";
			dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			dataGridViewTextBoxColumn4.Width = 50;
			// 
			// dataGridViewTextBoxColumn5
			// 
			dataGridViewTextBoxColumn5.HeaderText = "Avg";
			dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
			dataGridViewTextBoxColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			dataGridViewTextBoxColumn5.Width = 50;
			// 
			// dataGridViewTextBoxColumn6
			// 
			dataGridViewTextBoxColumn6.HeaderText = "Max";
			dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
			dataGridViewTextBoxColumn6.ReadOnly = true;
			dataGridViewTextBoxColumn6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			dataGridViewTextBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			dataGridViewTextBoxColumn6.Width = 50;
			// 
			// Min
			// 
			Min.HeaderText = "Min";
			Min.Name = "Min";
			Min.ReadOnly = true;
			Min.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			Min.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			Min.Width = 50;
			// 
			// mpLaserDataGridView
			// 
			mpLaserDataGridView.AllowUserToAddRows = false;
			mpLaserDataGridView.AllowUserToDeleteRows = false;
			mpLaserDataGridView.AllowUserToResizeColumns = false;
			mpLaserDataGridView.AllowUserToResizeRows = false;
			mpLaserDataGridView.BackgroundColor = System.Drawing.SystemColors.Control;
			mpLaserDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle7.Format = "N4";
			dataGridViewCellStyle7.NullValue = null;
			dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			mpLaserDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
			mpLaserDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			mpLaserDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            dataGridViewTextBoxColumn1,
            dataGridViewTextBoxColumn2,
            dataGridViewTextBoxColumn3,
            dataGridViewTextBoxColumn7});
			mpLaserDataGridView.Cursor = System.Windows.Forms.Cursors.Default;
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle8.Format = "N4";
			dataGridViewCellStyle8.NullValue = null;
			dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			mpLaserDataGridView.DefaultCellStyle = dataGridViewCellStyle8;
			mpLaserDataGridView.Location = new System.Drawing.Point(353, 258);
			mpLaserDataGridView.MultiSelect = false;
			mpLaserDataGridView.Name = "mpLaserDataGridView";
			mpLaserDataGridView.RowHeadersWidth = 135;
			mpLaserDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			mpLaserDataGridView.RowTemplate.ReadOnly = true;
			mpLaserDataGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			mpLaserDataGridView.ScrollBars = System.Windows.Forms.ScrollBars.None;
			mpLaserDataGridView.ShowCellErrors = false;
			mpLaserDataGridView.ShowCellToolTips = false;
			mpLaserDataGridView.ShowEditingIcon = false;
			mpLaserDataGridView.ShowRowErrors = false;
			mpLaserDataGridView.Size = new System.Drawing.Size(336, 200);
			mpLaserDataGridView.TabIndex = 131;
			// 
			// dataGridViewTextBoxColumn1
			// 
			dataGridViewTextBoxColumn1.HeaderText = "Last";
			dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			dataGridViewTextBoxColumn1.Width = 50;
			// 
			// dataGridViewTextBoxColumn2
			// 
			dataGridViewTextBoxColumn2.HeaderText = "Avg";
			dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			dataGridViewTextBoxColumn2.Width = 50;
			// 
			// dataGridViewTextBoxColumn3
			// 
			dataGridViewTextBoxColumn3.HeaderText = "Max";
			dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			dataGridViewTextBoxColumn3.ReadOnly = true;
			dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			dataGridViewTextBoxColumn3.Width = 50;
			// 
			// dataGridViewTextBoxColumn7
			// 
			dataGridViewTextBoxColumn7.HeaderText = "Min";
			dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
			dataGridViewTextBoxColumn7.ReadOnly = true;
			dataGridViewTextBoxColumn7.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			dataGridViewTextBoxColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			dataGridViewTextBoxColumn7.Width = 50;
			// 
			// mpStereoDataGridView
			// 
			mpStereoDataGridView.AllowUserToAddRows = false;
			mpStereoDataGridView.AllowUserToDeleteRows = false;
			mpStereoDataGridView.AllowUserToResizeColumns = false;
			mpStereoDataGridView.AllowUserToResizeRows = false;
			mpStereoDataGridView.BackgroundColor = System.Drawing.SystemColors.Control;
			mpStereoDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.Format = "N4";
			dataGridViewCellStyle1.NullValue = null;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			mpStereoDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			mpStereoDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			mpStereoDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            dataGridViewTextBoxColumn8,
            dataGridViewTextBoxColumn9,
            dataGridViewTextBoxColumn10,
            dataGridViewTextBoxColumn11});
			mpStereoDataGridView.Cursor = System.Windows.Forms.Cursors.Default;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.Format = "N4";
			dataGridViewCellStyle2.NullValue = null;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			mpStereoDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
			mpStereoDataGridView.Location = new System.Drawing.Point(11, 258);
			mpStereoDataGridView.MultiSelect = false;
			mpStereoDataGridView.Name = "mpStereoDataGridView";
			mpStereoDataGridView.RowHeadersWidth = 135;
			mpStereoDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.Red;
			mpStereoDataGridView.RowsDefaultCellStyle = dataGridViewCellStyle3;
			mpStereoDataGridView.RowTemplate.ReadOnly = true;
			mpStereoDataGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			mpStereoDataGridView.ScrollBars = System.Windows.Forms.ScrollBars.None;
			mpStereoDataGridView.ShowCellErrors = false;
			mpStereoDataGridView.ShowCellToolTips = false;
			mpStereoDataGridView.ShowEditingIcon = false;
			mpStereoDataGridView.ShowRowErrors = false;
			mpStereoDataGridView.Size = new System.Drawing.Size(336, 200);
			mpStereoDataGridView.TabIndex = 132;
			// 
			// dataGridViewTextBoxColumn8
			// 
			dataGridViewTextBoxColumn8.HeaderText = "Last";
			dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
			dataGridViewTextBoxColumn8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			dataGridViewTextBoxColumn8.Width = 50;
			// 
			// dataGridViewTextBoxColumn9
			// 
			dataGridViewTextBoxColumn9.HeaderText = "Avg";
			dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
			dataGridViewTextBoxColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			dataGridViewTextBoxColumn9.Width = 50;
			// 
			// dataGridViewTextBoxColumn10
			// 
			dataGridViewTextBoxColumn10.HeaderText = "Max";
			dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
			dataGridViewTextBoxColumn10.ReadOnly = true;
			dataGridViewTextBoxColumn10.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			dataGridViewTextBoxColumn10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			dataGridViewTextBoxColumn10.Width = 50;
			// 
			// dataGridViewTextBoxColumn11
			// 
			dataGridViewTextBoxColumn11.HeaderText = "Min";
			dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
			dataGridViewTextBoxColumn11.ReadOnly = true;
			dataGridViewTextBoxColumn11.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			dataGridViewTextBoxColumn11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			dataGridViewTextBoxColumn11.Width = 50;
			// 
			// mpBottomPanel
			// 
			mpBottomPanel.Controls.Add(mpTemperatureTextBox);
			mpBottomPanel.Controls.Add(mpCloseButton);
			mpBottomPanel.Controls.Add(mpResetButton);
			mpBottomPanel.Controls.Add(mpTemperatureLabel);
			mpBottomPanel.Location = new System.Drawing.Point(126, 464);
			mpBottomPanel.Name = "mpBottomPanel";
			mpBottomPanel.Size = new System.Drawing.Size(677, 49);
			mpBottomPanel.TabIndex = 133;
			// 
			// AnalyzeCalibrationForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(1039, 512);
			this.Controls.Add(mpBottomPanel);
			this.Controls.Add(mpStereoDataGridView);
			this.Controls.Add(mpLaserDataGridView);
			this.Controls.Add(mpColorDataGridView);
			this.Controls.Add(mpColorErrorsDiagram);
			this.Controls.Add(mpLaserErrorsDiagram);
			this.Controls.Add(mpStereoErrorsDiagram);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AnalyzeCalibrationForm";
			this.Text = "Analyze Calibration";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.AnalyzeCalibrationForm_Closing);
			((System.ComponentModel.ISupportInitialize)(mpColorDataGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(mpLaserDataGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(mpStereoDataGridView)).EndInit();
			mpBottomPanel.ResumeLayout(false);
			mpBottomPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private const int sMaxCount = 3000;
		private unsafe CalibrationErrorsRecorder* mpRecorder;

		private float[][] mpStereoErrorsArray;
		private float[][] mpLaserErrorsArray;
		private float[][] mpColorErrorsArrayR;
		private float[][] mpColorErrorsArrayG;
		private float[][] mpColorErrorsArrayB;
		/// <summary>
		/// Both arrays hold 8 entries, filled in the constructor.
		/// </summary>
		private Color[] mpColors;
		private Color[] mpLightColors;
		private ProcessGui.DiagramDisplayControl mpStereoErrorsDiagram;
		private ProcessGui.DiagramDisplayControl mpLaserErrorsDiagram;
		private ProcessGui.DiagramDisplayControl mpColorErrorsDiagram;
		private DataGridView mpStereoDataGridView;
		private DataGridView mpLaserDataGridView;
		private DataGridView mpColorDataGridView;
		private Panel mpBottomPanel;
		private TextBox mpTemperatureTextBox;
		private Button mpResetButton;
		private Button mpCloseButton;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
		private DataGridViewTextBoxColumn Min;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
		private System.ComponentModel.Container components;
	}
}
