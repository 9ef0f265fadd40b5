/*
 * A Windows Forms user control that displays and edits sensor parameters reached through the
 * unmanaged pointer mpParameters. InitializeComponent builds a task pane of three collapsible
 * groups (sensor, stereo-pair and color settings) beside a three-page tab control. The editable
 * text boxes and the calibration date picker all route to mpTextBox_TextChanged, and the camera
 * and laser child-control handlers also call raise_ParametersChanged, so every such edit surfaces
 * as a single argument-less ParametersChanged event. DisplaySensorTransform reads two 4x4 matrices
 * through the pointer into list views, and Dispose clears the pointer before the base class
 * releases the controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Permissions;

namespace SensorParametersHandyScanGui
{
	unsafe public partial class SensorParametersHandyScanGuiControl : UserControl
    {
        /// <summary>
        /// Carries no data, so subscribers must read the current values back from the control or
        /// the parameters after it fires.
        /// </summary>
        public event ProcessGui.ParametersChangedDelegate ParametersChanged;

		#region Constructor/Destructor
		// Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
            // CleanUp runs only on the explicit-dispose path, and the finally block still lets the
            // base class release its controls if CleanUp throws.
            if (disposing) 
            {
            	try
            	{
            		CleanUp();
            	}
            	finally
            	{
            		base.Dispose( disposing );
            	}
            }
            else
            	base.Dispose(false);
        }
		#endregion

		#region Events
		protected void raise_ParametersChanged()
        {
            // make local copy
            ProcessGui.ParametersChangedDelegate parametersChanged = ParametersChanged;
            
            // Testing the local copy rather than the field means a last subscriber detaching
            // between the test and the call cannot cause a null invocation.
            if (parametersChanged!=null)
            {
                parametersChanged();
            }
        }
		#endregion
		
		#region Private Functions
        /// <summary>
        /// Only drops the pointer and does not release the memory it refers to.
        /// </summary>
        private unsafe void CleanUp()
        {
            mpParameters = null;

            if(components != null)
                components.Dispose();
        }

        /// <summary>
        /// Each grid gets four rows, each with a row-number label followed by four cells, matching
        /// the blank header plus headers 0 to 3 set in InitializeComponent.
        /// </summary>
        unsafe private void DisplaySensorTransform()
        {
            // Clearing both grids before the null check means repeated calls never append
            // duplicate rows, and a null pointer leaves both grids empty.
            mpInitialSensorTransformListView.Items.Clear();
            mpSensorTransformListView.Items.Clear();
            
            if(mpParameters == null)
                return;
            
            for(uint irow = 0; irow<4; irow++)
            {
                ListViewItem initialTransformNewItem = mpInitialSensorTransformListView.Items.Add(irow.ToString());
                ListViewItem transformNewItem = mpSensorTransformListView.Items.Add(irow.ToString());
                
                for(uint icol = 0; icol<4; icol++)
                {
                    // The value is read through the double pointer that Module1.mg returns for
                    // this row and column, and a cell holding 1 shows as "1.000000".
                    double value = (*Module1.mg(Module1.mn(mpParameters), (int)irow, (int)icol));
                    initialTransformNewItem.SubItems.Add(value.ToString("0.000000"));
                    value = (*Module1.mg(Module1.mm(mpParameters), (int)irow, (int)icol));
                    transformNewItem.SubItems.Add(value.ToString("0.000000"));
                }
            }
        }
		#endregion 
        #region Static Functions
        /// <summary>
        /// Writes each non-empty line of a redirected process stream to the console and skips null
        /// or empty lines, including the null Data sent when the stream ends.
        /// </summary>
        static void OutputRedirector(Object sendingProcess, DataReceivedEventArgs outLine)
        {
            if (!String.IsNullOrEmpty(outLine.Data))
            {
                Console.WriteLine(outLine.Data);
            }
        }
        #endregion

        #region Components Events
		void CameraModelGuiControl_ParametersChanged()
		{
            raise_ParametersChanged();
		}
		void LaserModelGuiControl_ParametersChanged()
		{
            raise_ParametersChanged();
		}

		/// <summary>
		/// Shared by every editable text box and by the date picker's ValueChanged, so each
		/// keystroke or date pick raises ParametersChanged once.
		/// </summary>
		void mpTextBox_TextChanged(object sender, System.EventArgs e)
		{
            raise_ParametersChanged();
		}
		
		/// <summary>
		/// Module1.lc is applied to mpParameters before UpdateInterface so the refreshed controls
		/// show the values after the call.
		/// </summary>
		unsafe void mpResetCalibrationButton_Click(object sender, EventArgs e)
		{
			Module1.lc(mpParameters);
			UpdateInterface();
		}

		/// <summary>
		/// Switching between Red, Green and Blue only redisplays color values and does not raise
		/// ParametersChanged.
		/// </summary>
		void mpChannelComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			DisplayColorParameters();
		}
		#endregion
        #region Initialization
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            mpRecalibrationTargetIdLabel = new System.Windows.Forms.Label();
            mpPositioningModelTextBox = new System.Windows.Forms.TextBox();
            mpPositioningModelListView = new System.Windows.Forms.ListView();
            mpThicknessTextBox = new System.Windows.Forms.TextBox();
            mpParametersTabControl = new System.Windows.Forms.TabControl();
            mpSensorTransformTabPage = new System.Windows.Forms.TabPage();
            mpInitialSensorTransformLabel = new System.Windows.Forms.Label();
            mpInitialSensorTransformListView = new System.Windows.Forms.ListView();
            mpSensorTransformLabel = new System.Windows.Forms.Label();
            mpSensorTransformListView = new System.Windows.Forms.ListView();
            mpCalibrationTargetTabPage = new System.Windows.Forms.TabPage();
            mpImportCalibrationTargetButton = new System.Windows.Forms.Button();
            mpImportCalibrationTargetFromAiconRadioButton = new System.Windows.Forms.RadioButton();
            mpImportCalibrationTargetFromScanRadioButton = new System.Windows.Forms.RadioButton();
            mpSensorTargetsTabPage = new System.Windows.Forms.TabPage();
            mpImportSensorTargetsButton = new System.Windows.Forms.Button();
            mpSensorTargetsLabel = new System.Windows.Forms.Label();
            mpSensorTargetsTextBox = new System.Windows.Forms.TextBox();
            mpSensorTargetsListView = new System.Windows.Forms.ListView();
            mpTaskPane = new XPExplorerBar.TaskPane();
            mpSensorParametersExpando = new XPExplorerBar.Expando();
            mpLastOptimizationDateLabel = new System.Windows.Forms.Label();
            mpSensorIdTextBox = new System.Windows.Forms.TextBox();
            mpRecalibrationTargetIdTextBox = new System.Windows.Forms.TextBox();
            mpResetCalibrationButton = new System.Windows.Forms.Button();
            mpCalibrationDateTimePicker = new System.Windows.Forms.DateTimePicker();
            mpStereoParametersExpando = new XPExplorerBar.Expando();
            mpEpipolarErrorThresholdTextBox = new System.Windows.Forms.TextBox();
            mpColorParametersExpando = new XPExplorerBar.Expando();
            mpColorReferenceTextBox = new System.Windows.Forms.TextBox();
            mpColorOptimizationTextBox = new System.Windows.Forms.TextBox();
            mpWhiteBalanceGainTextBox = new System.Windows.Forms.TextBox();
            mpStaticGainTextBox = new System.Windows.Forms.TextBox();
            mpGammaTextBox = new System.Windows.Forms.TextBox();
            mpChannelComboBox = new System.Windows.Forms.ComboBox();
            mpColorContrastBalanceTextBox = new System.Windows.Forms.TextBox();
            mpColorContrastCenterTextBox = new System.Windows.Forms.TextBox();
            mpColorContrastTextBox = new System.Windows.Forms.TextBox();
            mpBroadcastCheckBox = new System.Windows.Forms.CheckBox();

            System.Windows.Forms.Label label3;
            System.Windows.Forms.ColumnHeader columnHeader35;
            System.Windows.Forms.ColumnHeader columnHeader36;
            System.Windows.Forms.ColumnHeader columnHeader37;
            System.Windows.Forms.ColumnHeader columnHeader38;
            System.Windows.Forms.Label label21;
            System.Windows.Forms.Label label25;
            System.Windows.Forms.Label label26;
            System.Windows.Forms.Label label27;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label28;
            System.Windows.Forms.Label label19;
            System.Windows.Forms.Label label20;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label6;
            System.Windows.Forms.Label label7;
            System.Windows.Forms.Label label8;
            label3 = new System.Windows.Forms.Label();
            columnHeader35 = new System.Windows.Forms.ColumnHeader();
            columnHeader36 = new System.Windows.Forms.ColumnHeader();
            columnHeader37 = new System.Windows.Forms.ColumnHeader();
            columnHeader38 = new System.Windows.Forms.ColumnHeader();
            label21 = new System.Windows.Forms.Label();
            label25 = new System.Windows.Forms.Label();
            label26 = new System.Windows.Forms.Label();
            label27 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label28 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            label20 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            System.Windows.Forms.ColumnHeader columnHeader28;
            System.Windows.Forms.ColumnHeader columnHeader27;
            System.Windows.Forms.ColumnHeader columnHeader26;
            System.Windows.Forms.ColumnHeader columnHeader25;
            System.Windows.Forms.ColumnHeader columnHeader24;
            System.Windows.Forms.ColumnHeader columnHeader23;
            System.Windows.Forms.ColumnHeader columnHeader22;
            System.Windows.Forms.ColumnHeader columnHeader21;
            System.Windows.Forms.ColumnHeader columnHeader16;
            System.Windows.Forms.ColumnHeader columnHeader17;
            System.Windows.Forms.ColumnHeader columnHeader18;
            System.Windows.Forms.ColumnHeader columnHeader19;
            System.Windows.Forms.ColumnHeader columnHeader20;
            System.Windows.Forms.ColumnHeader columnHeader15;
            System.Windows.Forms.ColumnHeader columnHeader14;
            System.Windows.Forms.ColumnHeader columnHeader13;
            System.Windows.Forms.ColumnHeader columnHeader12;
            columnHeader28 = new System.Windows.Forms.ColumnHeader();
            columnHeader27 = new System.Windows.Forms.ColumnHeader();
            columnHeader26 = new System.Windows.Forms.ColumnHeader();
            columnHeader25 = new System.Windows.Forms.ColumnHeader();
            columnHeader24 = new System.Windows.Forms.ColumnHeader();
            columnHeader23 = new System.Windows.Forms.ColumnHeader();
            columnHeader22 = new System.Windows.Forms.ColumnHeader();
            columnHeader21 = new System.Windows.Forms.ColumnHeader();
            columnHeader16 = new System.Windows.Forms.ColumnHeader();
            columnHeader17 = new System.Windows.Forms.ColumnHeader();
            columnHeader18 = new System.Windows.Forms.ColumnHeader();
            columnHeader19 = new System.Windows.Forms.ColumnHeader();
            columnHeader20 = new System.Windows.Forms.ColumnHeader();
            columnHeader15 = new System.Windows.Forms.ColumnHeader();
            columnHeader14 = new System.Windows.Forms.ColumnHeader();
            columnHeader13 = new System.Windows.Forms.ColumnHeader();
            columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.mpParametersTabControl.SuspendLayout();
            this.mpSensorTransformTabPage.SuspendLayout();
            this.mpCalibrationTargetTabPage.SuspendLayout();
            this.mpSensorTargetsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpTaskPane)).BeginInit();
            this.mpTaskPane.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpSensorParametersExpando)).BeginInit();
            this.mpSensorParametersExpando.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpStereoParametersExpando)).BeginInit();
            this.mpStereoParametersExpando.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpColorParametersExpando)).BeginInit();
            this.mpColorParametersExpando.SuspendLayout();
            this.SuspendLayout();
            // 
            // columnHeader28
            // 
            columnHeader28.Text = "Index";
            columnHeader28.Width = 50;
            // 
            // columnHeader27
            // 
            columnHeader27.Text = "X Coordinate";
            columnHeader27.Width = 90;
            // 
            // columnHeader26
            // 
            columnHeader26.Text = "Y Coordinate";
            columnHeader26.Width = 90;
            // 
            // columnHeader25
            // 
            columnHeader25.Text = "Z Coordinate";
            columnHeader25.Width = 90;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(160, 22);
            label3.Name = "mpPositioningModelLabel";
            label3.Size = new System.Drawing.Size(79, 13);
            label3.TabIndex = 2;
            label3.Text = "Points in Model";
            // 
            // columnHeader16
            // 
            columnHeader16.Text = "Index";
            columnHeader16.Width = 42;
            // 
            // columnHeader17
            // 
            columnHeader17.Text = "X Position";
            columnHeader17.Width = 90;
            // 
            // columnHeader18
            // 
            columnHeader18.Text = "Y Position";
            columnHeader18.Width = 90;
            // 
            // columnHeader19
            // 
            columnHeader19.Text = "Z Position";
            columnHeader19.Width = 90;
            // 
            // columnHeader20
            // 
            columnHeader20.Text = "X Normal";
            columnHeader20.Width = 90;
            // 
            // columnHeader15
            // 
            columnHeader15.Text = "Y Normal";
            columnHeader15.Width = 90;
            // 
            // columnHeader14
            // 
            columnHeader14.Text = "Z Normal";
            columnHeader14.Width = 90;
            // 
            // label21
            // 
            label21.Location = new System.Drawing.Point(331, 20);
            label21.Name = "mpThicknessLabel";
            label21.Size = new System.Drawing.Size(96, 16);
            label21.TabIndex = 0;
            label21.Text = "Targets Thickness";
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Location = new System.Drawing.Point(4, 96);
            label25.Name = "mpLastCalibrationLabel";
            label25.Size = new System.Drawing.Size(58, 13);
            label25.TabIndex = 27;
            label25.Text = "Calibration";
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Location = new System.Drawing.Point(4, 124);
            label26.Name = "mpLastOptimizationLabel";
            label26.Size = new System.Drawing.Size(66, 13);
            label26.TabIndex = 28;
            label26.Text = "Optimization";
            // 
            // label27
            // 
            label27.AutoSize = true;
            label27.Location = new System.Drawing.Point(4, 33);
            label27.Name = "mpSensorIdLabel";
            label27.Size = new System.Drawing.Size(54, 13);
            label27.TabIndex = 31;
            label27.Text = "Sensor ID";
            // 
            // mpRecalibrationTargetIdLabel
            // 
            this.mpRecalibrationTargetIdLabel.AutoSize = true;
            this.mpRecalibrationTargetIdLabel.Location = new System.Drawing.Point(4, 65);
            this.mpRecalibrationTargetIdLabel.Name = "mpRecalibrationTargetIdLabel";
            this.mpRecalibrationTargetIdLabel.Size = new System.Drawing.Size(72, 13);
            this.mpRecalibrationTargetIdLabel.TabIndex = 31;
            this.mpRecalibrationTargetIdLabel.Text = "Calibration ID";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(4, 125);
            label4.Name = "mpWhiteBalanceGainLabel";
            label4.Size = new System.Drawing.Size(76, 13);
            label4.TabIndex = 49;
            label4.Text = "White-Balance";
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.Location = new System.Drawing.Point(4, 152);
            label28.Name = "mpStaticGainLabel";
            label28.Size = new System.Drawing.Size(63, 13);
            label28.TabIndex = 56;
            label28.Text = "Static Gains";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(4, 179);
            label19.Name = "mpGammaLabel";
            label19.Size = new System.Drawing.Size(42, 13);
            label19.TabIndex = 63;
            label19.Text = "Gamma";
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new System.Drawing.Point(4, 71);
            label20.Name = "mpColorReferenceLabel";
            label20.Size = new System.Drawing.Size(85, 13);
            label20.TabIndex = 70;
            label20.Text = "Reference Color";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(4, 98);
            label1.Name = "mpColorOptimizationLabel";
            label1.Size = new System.Drawing.Size(94, 13);
            label1.TabIndex = 77;
            label1.Text = "Color Optimization";
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(4, 43);
            label2.Name = "label1";
            label2.Size = new System.Drawing.Size(102, 18);
            label2.TabIndex = 84;
            label2.Text = "Channel";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(4, 206);
            label5.Name = "mpColorContrastLabel";
            label5.Size = new System.Drawing.Size(49, 13);
            label5.TabIndex = 85;
            label5.Text = "Contrast";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(4, 233);
            label6.Name = "mpColorContrastCenterLabel";
            label6.Size = new System.Drawing.Size(85, 13);
            label6.TabIndex = 86;
            label6.Text = "Contrast Center";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(4, 260);
            label7.Name = "mpColorContrastBalanceLabel";
            label7.Size = new System.Drawing.Size(89, 13);
            label7.TabIndex = 87;
            label7.Text = "Contrast Balance";
            // 
            // label8
            // 
            label8.Location = new System.Drawing.Point(4, 35);
            label8.Name = "mpEpipolarErrorThresholdLabel";
            label8.Size = new System.Drawing.Size(104, 16);
            label8.TabIndex = 21;
            label8.Text = "Epipolar Threshold";
            // 
            // columnHeader21
            // 
            columnHeader21.Text = "";
            columnHeader21.Width = 28;
            // 
            // columnHeader22
            // 
            columnHeader22.Text = "0";
            columnHeader22.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            columnHeader22.Width = 90;
            // 
            // columnHeader23
            // 
            columnHeader23.Text = "1";
            columnHeader23.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            columnHeader23.Width = 90;
            // 
            // columnHeader24
            // 
            columnHeader24.Text = "2";
            columnHeader24.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            columnHeader24.Width = 90;
            // 
            // columnHeader12
            // 
            columnHeader12.Text = "";
            columnHeader12.Width = 28;
            // 
            // columnHeader13
            // 
            columnHeader13.Text = "0";
            columnHeader13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            columnHeader13.Width = 90;
            // 
            // columnHeader38
            // 
            columnHeader38.Text = "1";
            columnHeader38.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            columnHeader38.Width = 90;
            // 
            // columnHeader37
            // 
            columnHeader37.Text = "2";
            columnHeader37.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            columnHeader37.Width = 90;
            // 
            // columnHeader36
            // 
            columnHeader36.Text = "3";
            columnHeader36.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            columnHeader36.Width = 90;
            // 
            // columnHeader35
            // 
            columnHeader35.Text = "3";
            columnHeader35.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            columnHeader35.Width = 90;
            // 
            // mpPositioningModelTextBox
            // 
            this.mpPositioningModelTextBox.Location = new System.Drawing.Point(245, 18);
            this.mpPositioningModelTextBox.Name = "mpPositioningModelTextBox";
            this.mpPositioningModelTextBox.ReadOnly = true;
            this.mpPositioningModelTextBox.Size = new System.Drawing.Size(80, 20);
            this.mpPositioningModelTextBox.TabIndex = 1;
            // 
            // mpPositioningModelListView
            // 
            this.mpPositioningModelListView.AutoArrange = false;
            this.mpPositioningModelListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader28,
            columnHeader27,
            columnHeader26,
            columnHeader25});
            this.mpPositioningModelListView.FullRowSelect = true;
            this.mpPositioningModelListView.GridLines = true;
            this.mpPositioningModelListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.mpPositioningModelListView.HideSelection = false;
            this.mpPositioningModelListView.Location = new System.Drawing.Point(160, 46);
            this.mpPositioningModelListView.MultiSelect = false;
            this.mpPositioningModelListView.Name = "mpPositioningModelListView";
            this.mpPositioningModelListView.Size = new System.Drawing.Size(352, 486);
            this.mpPositioningModelListView.TabIndex = 0;
            this.mpPositioningModelListView.UseCompatibleStateImageBehavior = false;
            this.mpPositioningModelListView.View = System.Windows.Forms.View.Details;
            // 
            // mpThicknessTextBox
            // 
            this.mpThicknessTextBox.Location = new System.Drawing.Point(433, 18);
            this.mpThicknessTextBox.Name = "mpThicknessTextBox";
            this.mpThicknessTextBox.Size = new System.Drawing.Size(80, 20);
            this.mpThicknessTextBox.TabIndex = 1;
            this.mpThicknessTextBox.TextChanged += new System.EventHandler(this.mpTextBox_TextChanged);
            // 
            // mpParametersTabControl
            // 
            this.mpParametersTabControl.Controls.Add(this.mpSensorTransformTabPage);
            this.mpParametersTabControl.Controls.Add(this.mpCalibrationTargetTabPage);
            this.mpParametersTabControl.Controls.Add(this.mpSensorTargetsTabPage);
            this.mpParametersTabControl.Location = new System.Drawing.Point(246, 8);
            this.mpParametersTabControl.Name = "mpParametersTabControl";
            this.mpParametersTabControl.SelectedIndex = 0;
            this.mpParametersTabControl.Size = new System.Drawing.Size(680, 576);
            this.mpParametersTabControl.TabIndex = 2;
            // 
            // mpSensorTransformTabPage
            // 
            this.mpSensorTransformTabPage.Controls.Add(this.mpInitialSensorTransformLabel);
            this.mpSensorTransformTabPage.Controls.Add(this.mpInitialSensorTransformListView);
            this.mpSensorTransformTabPage.Controls.Add(this.mpSensorTransformLabel);
            this.mpSensorTransformTabPage.Controls.Add(this.mpSensorTransformListView);
            this.mpSensorTransformTabPage.Location = new System.Drawing.Point(4, 22);
            this.mpSensorTransformTabPage.Name = "mpSensorTransformTabPage";
            this.mpSensorTransformTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.mpSensorTransformTabPage.Size = new System.Drawing.Size(672, 550);
            this.mpSensorTransformTabPage.TabIndex = 4;
            this.mpSensorTransformTabPage.Text = "Sensor Transform";
            this.mpSensorTransformTabPage.UseVisualStyleBackColor = true;
            // 
            // mpInitialSensorTransformLabel
            // 
            this.mpInitialSensorTransformLabel.Location = new System.Drawing.Point(136, 116);
            this.mpInitialSensorTransformLabel.Name = "mpInitialSensorTransformLabel";
            this.mpInitialSensorTransformLabel.Size = new System.Drawing.Size(400, 16);
            this.mpInitialSensorTransformLabel.TabIndex = 38;
            this.mpInitialSensorTransformLabel.Text = "Initial Offset Pose";
            // 
            // mpInitialSensorTransformListView
            // 
            this.mpInitialSensorTransformListView.AutoArrange = false;
            this.mpInitialSensorTransformListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader21,
            columnHeader22,
            columnHeader23,
            columnHeader24,
            columnHeader35});
            this.mpInitialSensorTransformListView.FullRowSelect = true;
            this.mpInitialSensorTransformListView.GridLines = true;
            this.mpInitialSensorTransformListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.mpInitialSensorTransformListView.HideSelection = false;
            this.mpInitialSensorTransformListView.Location = new System.Drawing.Point(136, 135);
            this.mpInitialSensorTransformListView.MultiSelect = false;
            this.mpInitialSensorTransformListView.Name = "mpInitialSensorTransformListView";
            this.mpInitialSensorTransformListView.Size = new System.Drawing.Size(400, 104);
            this.mpInitialSensorTransformListView.TabIndex = 37;
            this.mpInitialSensorTransformListView.UseCompatibleStateImageBehavior = false;
            this.mpInitialSensorTransformListView.View = System.Windows.Forms.View.Details;
            // 
            // mpSensorTransformLabel
            // 
            this.mpSensorTransformLabel.Location = new System.Drawing.Point(136, 312);
            this.mpSensorTransformLabel.Name = "mpSensorTransformLabel";
            this.mpSensorTransformLabel.Size = new System.Drawing.Size(400, 16);
            this.mpSensorTransformLabel.TabIndex = 36;
            this.mpSensorTransformLabel.Text = "Current Offset Pose";
            // 
            // mpSensorTransformListView
            // 
            this.mpSensorTransformListView.AutoArrange = false;
            this.mpSensorTransformListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader12,
            columnHeader13,
            columnHeader38,
            columnHeader37,
            columnHeader36});
            this.mpSensorTransformListView.FullRowSelect = true;
            this.mpSensorTransformListView.GridLines = true;
            this.mpSensorTransformListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.mpSensorTransformListView.HideSelection = false;
            this.mpSensorTransformListView.Location = new System.Drawing.Point(139, 331);
            this.mpSensorTransformListView.MultiSelect = false;
            this.mpSensorTransformListView.Name = "mpSensorTransformListView";
            this.mpSensorTransformListView.Size = new System.Drawing.Size(397, 104);
            this.mpSensorTransformListView.TabIndex = 35;
            this.mpSensorTransformListView.UseCompatibleStateImageBehavior = false;
            this.mpSensorTransformListView.View = System.Windows.Forms.View.Details;
            // 
            // mpCalibrationTargetTabPage
            // 
            this.mpCalibrationTargetTabPage.Controls.Add(this.mpImportCalibrationTargetButton);
            this.mpCalibrationTargetTabPage.Controls.Add(this.mpImportCalibrationTargetFromAiconRadioButton);
            this.mpCalibrationTargetTabPage.Controls.Add(this.mpImportCalibrationTargetFromScanRadioButton);
            this.mpCalibrationTargetTabPage.Controls.Add(label3);
            this.mpCalibrationTargetTabPage.Controls.Add(this.mpPositioningModelTextBox);
            this.mpCalibrationTargetTabPage.Controls.Add(this.mpPositioningModelListView);
            this.mpCalibrationTargetTabPage.Controls.Add(label21);
            this.mpCalibrationTargetTabPage.Controls.Add(this.mpThicknessTextBox);
            this.mpCalibrationTargetTabPage.Location = new System.Drawing.Point(4, 22);
            this.mpCalibrationTargetTabPage.Name = "mpCalibrationTargetTabPage";
            this.mpCalibrationTargetTabPage.Size = new System.Drawing.Size(672, 550);
            this.mpCalibrationTargetTabPage.TabIndex = 2;
            this.mpCalibrationTargetTabPage.Text = "Calibration Target";
            this.mpCalibrationTargetTabPage.UseVisualStyleBackColor = true;
            // 
            // mpImportCalibrationTargetButton
            // 
            this.mpImportCalibrationTargetButton.Location = new System.Drawing.Point(548, 16);
            this.mpImportCalibrationTargetButton.Name = "mpImportCalibrationTargetButton";
            this.mpImportCalibrationTargetButton.Size = new System.Drawing.Size(67, 23);
            this.mpImportCalibrationTargetButton.TabIndex = 7;
            this.mpImportCalibrationTargetButton.Text = "Import";
            this.mpImportCalibrationTargetButton.UseVisualStyleBackColor = true;
            this.mpImportCalibrationTargetButton.Click += new System.EventHandler(this.mpImportCalibrationTargetButton_Click);
            // 
            // mpImportCalibrationTargetFromAiconRadioButton
            // 
            this.mpImportCalibrationTargetFromAiconRadioButton.Location = new System.Drawing.Point(528, 50);
            this.mpImportCalibrationTargetFromAiconRadioButton.Name = "mpImportCalibrationTargetFromAiconRadioButton";
            this.mpImportCalibrationTargetFromAiconRadioButton.Size = new System.Drawing.Size(200, 23);
            this.mpImportCalibrationTargetFromAiconRadioButton.TabIndex = 8;
            this.mpImportCalibrationTargetFromAiconRadioButton.Text = "From Aicon";
            this.mpImportCalibrationTargetFromAiconRadioButton.Checked = true;
            // 
            // mpImportCalibrationTargetFromScanRadioButton
            // 
            this.mpImportCalibrationTargetFromScanRadioButton.Location = new System.Drawing.Point(528, 72);
            this.mpImportCalibrationTargetFromScanRadioButton.Name = "mpImportCalibrationTargetFromScanRadioButton";
            this.mpImportCalibrationTargetFromScanRadioButton.Size = new System.Drawing.Size(80, 23);
            this.mpImportCalibrationTargetFromScanRadioButton.TabIndex = 9;
            this.mpImportCalibrationTargetFromScanRadioButton.Text = "From Scan";
            this.mpImportCalibrationTargetFromScanRadioButton.Checked = false;
            // 
            // mpSensorTargetsTabPage
            // 
            this.mpSensorTargetsTabPage.Controls.Add(this.mpImportSensorTargetsButton);
            this.mpSensorTargetsTabPage.Controls.Add(this.mpSensorTargetsLabel);
            this.mpSensorTargetsTabPage.Controls.Add(this.mpSensorTargetsTextBox);
            this.mpSensorTargetsTabPage.Controls.Add(this.mpSensorTargetsListView);
            this.mpSensorTargetsTabPage.Location = new System.Drawing.Point(4, 22);
            this.mpSensorTargetsTabPage.Name = "mpSensorTargetsTabPage";
            this.mpSensorTargetsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.mpSensorTargetsTabPage.Size = new System.Drawing.Size(672, 550);
            this.mpSensorTargetsTabPage.TabIndex = 3;
            this.mpSensorTargetsTabPage.Text = "Sensor Targets";
            this.mpSensorTargetsTabPage.UseVisualStyleBackColor = true;
            // 
            // mpImportSensorTargetsButton
            // 
            this.mpImportSensorTargetsButton.Location = new System.Drawing.Point(588, 16);
            this.mpImportSensorTargetsButton.Name = "mpImportSensorTargetsButton";
            this.mpImportSensorTargetsButton.Size = new System.Drawing.Size(67, 23);
            this.mpImportSensorTargetsButton.TabIndex = 7;
            this.mpImportSensorTargetsButton.Text = "Import";
            this.mpImportSensorTargetsButton.UseVisualStyleBackColor = true;
            this.mpImportSensorTargetsButton.Click += new System.EventHandler(this.mpImportSensorTargetsButton_Click);
            // 
            // mpSensorTargetsLabel
            // 
            this.mpSensorTargetsLabel.Location = new System.Drawing.Point(408, 21);
            this.mpSensorTargetsLabel.Name = "mpSensorTargetsLabel";
            this.mpSensorTargetsLabel.Size = new System.Drawing.Size(88, 16);
            this.mpSensorTargetsLabel.TabIndex = 6;
            this.mpSensorTargetsLabel.Text = "Points in Model";
            // 
            // mpSensorTargetsTextBox
            // 
            this.mpSensorTargetsTextBox.Location = new System.Drawing.Point(502, 18);
            this.mpSensorTargetsTextBox.Name = "mpSensorTargetsTextBox";
            this.mpSensorTargetsTextBox.ReadOnly = true;
            this.mpSensorTargetsTextBox.Size = new System.Drawing.Size(80, 20);
            this.mpSensorTargetsTextBox.TabIndex = 5;
            // 
            // mpSensorTargetsListView
            // 
            this.mpSensorTargetsListView.AutoArrange = false;
            this.mpSensorTargetsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader16,
            columnHeader17,
            columnHeader18,
            columnHeader19,
            columnHeader20,
            columnHeader15,
            columnHeader14});
            this.mpSensorTargetsListView.FullRowSelect = true;
            this.mpSensorTargetsListView.GridLines = true;
            this.mpSensorTargetsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.mpSensorTargetsListView.HideSelection = false;
            this.mpSensorTargetsListView.Location = new System.Drawing.Point(18, 44);
            this.mpSensorTargetsListView.MultiSelect = false;
            this.mpSensorTargetsListView.Name = "mpSensorTargetsListView";
            this.mpSensorTargetsListView.Size = new System.Drawing.Size(637, 491);
            this.mpSensorTargetsListView.TabIndex = 4;
            this.mpSensorTargetsListView.UseCompatibleStateImageBehavior = false;
            this.mpSensorTargetsListView.View = System.Windows.Forms.View.Details;
            // 
            // mpTaskPane
            // 
            this.mpTaskPane.AutoScroll = true;
            this.mpTaskPane.AutoScrollMargin = new System.Drawing.Size(12,12);
            this.mpTaskPane.Expandos.AddRange(new XPExplorerBar.Expando[] {
            this.mpSensorParametersExpando,
            this.mpStereoParametersExpando,
            this.mpColorParametersExpando});
            this.mpTaskPane.Location = new System.Drawing.Point(8, 8);
            this.mpTaskPane.Name = "mpTaskPane";
            this.mpTaskPane.Size = new System.Drawing.Size(232, 576);
            this.mpTaskPane.TabIndex = 16;
            // 
            // mpSensorParametersExpando
            // 
            this.mpSensorParametersExpando.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.mpSensorParametersExpando.Animate = true;
            this.mpSensorParametersExpando.Available = true;
            this.mpSensorParametersExpando.ExpandedHeight = 150;
            this.mpSensorParametersExpando.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mpSensorParametersExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            label25,
            label26,
            this.mpLastOptimizationDateLabel,
            label27,
            this.mpSensorIdTextBox,
            this.mpRecalibrationTargetIdLabel,
            this.mpRecalibrationTargetIdTextBox,
            this.mpResetCalibrationButton,
            this.mpCalibrationDateTimePicker});
            this.mpSensorParametersExpando.Location = new System.Drawing.Point(12, 12);
            this.mpSensorParametersExpando.Name = "mpSensorParametersExpando";
            this.mpSensorParametersExpando.Size = new System.Drawing.Size(191, 188);
            this.mpSensorParametersExpando.TabIndex = 4;
            this.mpSensorParametersExpando.Text = "Sensor Parameters";
            // 
            // mpLastOptimizationDateLabel
            // 
            this.mpLastOptimizationDateLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mpLastOptimizationDateLabel.Location = new System.Drawing.Point(97, 123);
            this.mpLastOptimizationDateLabel.Name = "mpLastOptimizationDateLabel";
            this.mpLastOptimizationDateLabel.Size = new System.Drawing.Size(78, 21);
            this.mpLastOptimizationDateLabel.TabIndex = 30;
            // 
            // mpSensorIdTextBox
            // 
            this.mpSensorIdTextBox.Location = new System.Drawing.Point(79, 30);
            this.mpSensorIdTextBox.Name = "mpSensorIdTextBox";
            this.mpSensorIdTextBox.Size = new System.Drawing.Size(96, 21);
            this.mpSensorIdTextBox.TabIndex = 32;
            this.mpSensorIdTextBox.TextChanged += new System.EventHandler(this.mpTextBox_TextChanged);
            // 
            // mpRecalibrationTargetIdTextBox
            // 
            this.mpRecalibrationTargetIdTextBox.Location = new System.Drawing.Point(79, 62);
            this.mpRecalibrationTargetIdTextBox.Name = "mpRecalibrationTargetIdTextBox";
            this.mpRecalibrationTargetIdTextBox.Size = new System.Drawing.Size(96, 21);
            this.mpRecalibrationTargetIdTextBox.TabIndex = 32;
            this.mpRecalibrationTargetIdTextBox.TextChanged += new System.EventHandler(this.mpTextBox_TextChanged);
            // 
            // mpResetCalibrationButton
            // 
            this.mpResetCalibrationButton.Location = new System.Drawing.Point(11, 151);
            this.mpResetCalibrationButton.Name = "mpResetCalibrationButton";
            this.mpResetCalibrationButton.Size = new System.Drawing.Size(164, 23);
            this.mpResetCalibrationButton.TabIndex = 33;
            this.mpResetCalibrationButton.Text = "Reset Calibration";
            this.mpResetCalibrationButton.UseVisualStyleBackColor = true;
            this.mpResetCalibrationButton.Click += new System.EventHandler(this.mpResetCalibrationButton_Click);
            // 
            // mpCalibrationDateTimePicker
            // 
            this.mpCalibrationDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.mpCalibrationDateTimePicker.Location = new System.Drawing.Point(79, 94);
            this.mpCalibrationDateTimePicker.Name = "mpCalibrationDateTimePicker";
            this.mpCalibrationDateTimePicker.Size = new System.Drawing.Size(96, 21);
            this.mpCalibrationDateTimePicker.TabIndex = 35;
            this.mpCalibrationDateTimePicker.ValueChanged += new System.EventHandler(this.mpTextBox_TextChanged);
            // 
            // mpStereoParametersExpando
            // 
            this.mpStereoParametersExpando.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.mpStereoParametersExpando.Available = true;
            this.mpStereoParametersExpando.ExpandedHeight = 60;
            this.mpStereoParametersExpando.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mpStereoParametersExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpEpipolarErrorThresholdTextBox,
            label8});
            this.mpStereoParametersExpando.Location = new System.Drawing.Point(12, 206);
            this.mpStereoParametersExpando.Name = "mpStereoParametersExpando";
            this.mpStereoParametersExpando.Size = new System.Drawing.Size(191, 60);
            this.mpStereoParametersExpando.TabIndex = 7;
            this.mpStereoParametersExpando.Text = "Stereo-Pair Parameters";
            // 
            // mpEpipolarErrorThresholdTextBox
            // 
            this.mpEpipolarErrorThresholdTextBox.Location = new System.Drawing.Point(114, 32);
            this.mpEpipolarErrorThresholdTextBox.Name = "mpEpipolarErrorThresholdTextBox";
            this.mpEpipolarErrorThresholdTextBox.Size = new System.Drawing.Size(48, 21);
            this.mpEpipolarErrorThresholdTextBox.TabIndex = 22;
            this.mpEpipolarErrorThresholdTextBox.TextChanged += new System.EventHandler(this.mpTextBox_TextChanged);
            // 
            // mpColorParametersExpando
            // 
            this.mpColorParametersExpando.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.mpColorParametersExpando.Available = true;
            this.mpColorParametersExpando.ExpandedHeight = 325;
            this.mpColorParametersExpando.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mpColorParametersExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            label4,
            label28,
            label19,
            label20,
            label1,
            this.mpColorReferenceTextBox,
            this.mpColorOptimizationTextBox,
            this.mpWhiteBalanceGainTextBox,
            this.mpStaticGainTextBox,
            this.mpGammaTextBox,
            this.mpChannelComboBox,
            label2,
            this.mpColorContrastBalanceTextBox,
            this.mpColorContrastCenterTextBox,
            this.mpColorContrastTextBox,
            label5,
            label6,
            label7,
            this.mpBroadcastCheckBox});
            this.mpColorParametersExpando.Location = new System.Drawing.Point(12, 272);
            this.mpColorParametersExpando.Name = "mpColorParametersExpando";
            this.mpColorParametersExpando.Size = new System.Drawing.Size(191, 325);
            this.mpColorParametersExpando.TabIndex = 8;
            this.mpColorParametersExpando.Text = "Color Parameters";
            // 
            // mpColorReferenceTextBox
            // 
            this.mpColorReferenceTextBox.Location = new System.Drawing.Point(98, 68);
            this.mpColorReferenceTextBox.Name = "mpColorReferenceTextBox";
            this.mpColorReferenceTextBox.Size = new System.Drawing.Size(78, 21);
            this.mpColorReferenceTextBox.TabIndex = 78;
            this.mpColorReferenceTextBox.TextChanged += new System.EventHandler(this.mpTextBox_TextChanged);
            // 
            // mpColorOptimizationTextBox
            // 
            this.mpColorOptimizationTextBox.Location = new System.Drawing.Point(98, 95);
            this.mpColorOptimizationTextBox.Name = "mpColorOptimizationTextBox";
            this.mpColorOptimizationTextBox.Size = new System.Drawing.Size(78, 21);
            this.mpColorOptimizationTextBox.TabIndex = 79;
            this.mpColorOptimizationTextBox.TextChanged += new System.EventHandler(this.mpTextBox_TextChanged);
            // 
            // mpWhiteBalanceGainTextBox
            // 
            this.mpWhiteBalanceGainTextBox.Location = new System.Drawing.Point(98, 122);
            this.mpWhiteBalanceGainTextBox.Name = "mpWhiteBalanceGainTextBox";
            this.mpWhiteBalanceGainTextBox.Size = new System.Drawing.Size(78, 21);
            this.mpWhiteBalanceGainTextBox.TabIndex = 80;
            this.mpWhiteBalanceGainTextBox.TextChanged += new System.EventHandler(this.mpTextBox_TextChanged);
            // 
            // mpStaticGainTextBox
            // 
            this.mpStaticGainTextBox.Location = new System.Drawing.Point(98, 149);
            this.mpStaticGainTextBox.Name = "mpStaticGainTextBox";
            this.mpStaticGainTextBox.Size = new System.Drawing.Size(78, 21);
            this.mpStaticGainTextBox.TabIndex = 81;
            this.mpStaticGainTextBox.TextChanged += new System.EventHandler(this.mpTextBox_TextChanged);
            // 
            // mpGammaTextBox
            // 
            this.mpGammaTextBox.Location = new System.Drawing.Point(98, 176);
            this.mpGammaTextBox.Name = "mpGammaTextBox";
            this.mpGammaTextBox.Size = new System.Drawing.Size(78, 21);
            this.mpGammaTextBox.TabIndex = 82;
            this.mpGammaTextBox.TextChanged += new System.EventHandler(this.mpTextBox_TextChanged);
            // 
            // mpChannelComboBox
            // 
            this.mpChannelComboBox.DisplayMember = "0";
            this.mpChannelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mpChannelComboBox.FormattingEnabled = true;
            this.mpChannelComboBox.Items.AddRange(new object[] {
            "Red",
            "Green",
            "Blue"});
            this.mpChannelComboBox.Location = new System.Drawing.Point(98, 40);
            this.mpChannelComboBox.Name = "mpChannelComboBox";
            this.mpChannelComboBox.Size = new System.Drawing.Size(78, 21);
            this.mpChannelComboBox.TabIndex = 83;
            this.mpChannelComboBox.ValueMember = "0";
            this.mpChannelComboBox.SelectedIndexChanged += new System.EventHandler(this.mpChannelComboBox_SelectedIndexChanged);
            // 
            // mpColorContrastBalanceTextBox
            // 
            this.mpColorContrastBalanceTextBox.Location = new System.Drawing.Point(98, 257);
            this.mpColorContrastBalanceTextBox.Name = "mpColorContrastBalanceTextBox";
            this.mpColorContrastBalanceTextBox.Size = new System.Drawing.Size(78, 21);
            this.mpColorContrastBalanceTextBox.TabIndex = 90;
            this.mpColorContrastBalanceTextBox.TextChanged += new System.EventHandler(this.mpTextBox_TextChanged);
            // 
            // mpColorContrastCenterTextBox
            // 
            this.mpColorContrastCenterTextBox.Location = new System.Drawing.Point(98, 230);
            this.mpColorContrastCenterTextBox.Name = "mpColorContrastCenterTextBox";
            this.mpColorContrastCenterTextBox.Size = new System.Drawing.Size(78, 21);
            this.mpColorContrastCenterTextBox.TabIndex = 89;
            this.mpColorContrastCenterTextBox.TextChanged += new System.EventHandler(this.mpTextBox_TextChanged);
            // 
            // mpColorContrastTextBox
            // 
            this.mpColorContrastTextBox.Location = new System.Drawing.Point(98, 203);
            this.mpColorContrastTextBox.Name = "mpColorContrastTextBox";
            this.mpColorContrastTextBox.Size = new System.Drawing.Size(78, 21);
            this.mpColorContrastTextBox.TabIndex = 88;
            this.mpColorContrastTextBox.TextChanged += new System.EventHandler(this.mpTextBox_TextChanged);
            // 
            // mpBroadcastCheckBox
            // 
            this.mpBroadcastCheckBox.AutoSize = true;
            this.mpBroadcastCheckBox.Location = new System.Drawing.Point(7, 296);
            this.mpBroadcastCheckBox.Name = "mpBroadcastCheckBox";
            this.mpBroadcastCheckBox.Size = new System.Drawing.Size(177, 17);
            this.mpBroadcastCheckBox.TabIndex = 91;
            this.mpBroadcastCheckBox.Text = "Broadcast changes to  all colors";
            this.mpBroadcastCheckBox.UseVisualStyleBackColor = true;
            // 
            // SensorParametersHandyScanGuiControl
            // 
            this.Controls.Add(this.mpTaskPane);
            this.Controls.Add(this.mpParametersTabControl);
            this.Name = "SensorParametersHandyScanGuiControl";
            this.Size = new System.Drawing.Size(936, 592);
            this.mpParametersTabControl.ResumeLayout(false);
            this.mpSensorTransformTabPage.ResumeLayout(false);
            this.mpCalibrationTargetTabPage.ResumeLayout(false);
            this.mpCalibrationTargetTabPage.PerformLayout();
            this.mpSensorTargetsTabPage.ResumeLayout(false);
            this.mpSensorTargetsTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpTaskPane)).EndInit();
            this.mpTaskPane.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mpSensorParametersExpando)).EndInit();
            this.mpSensorParametersExpando.ResumeLayout(false);
            this.mpSensorParametersExpando.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpStereoParametersExpando)).EndInit();
            this.mpStereoParametersExpando.ResumeLayout(false);
            this.mpStereoParametersExpando.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpColorParametersExpando)).EndInit();
            this.mpColorParametersExpando.ResumeLayout(false);
            this.mpColorParametersExpando.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
        #region Private Members
        /// <summary>
        /// Disposed in CleanUp when not null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Null means nothing is shown, and DisplaySensorTransform then leaves both grids empty.
        /// </summary>
        private unsafe SensorParametersHandyScan* mpParameters;
        private CameraModelGuiControl[] mpCameraGuiArray;
        private LaserModelGuiControl[] mpLaserGuiArray;
        private System.Windows.Forms.TextBox mpSensorIdTextBox;
        private System.Windows.Forms.TextBox mpRecalibrationTargetIdTextBox;
        private System.Windows.Forms.DateTimePicker mpCalibrationDateTimePicker;
        private System.Windows.Forms.Label mpLastOptimizationDateLabel;
        private System.Windows.Forms.Button mpResetCalibrationButton;
        private XPExplorerBar.Expando mpSensorParametersExpando;
        private XPExplorerBar.TaskPane mpTaskPane;
        private System.Windows.Forms.TabControl mpParametersTabControl;
        private System.Windows.Forms.TabPage mpCalibrationTargetTabPage;
        private System.Windows.Forms.ListView mpPositioningModelListView;
        private System.Windows.Forms.TextBox mpThicknessTextBox;
        private System.Windows.Forms.TextBox mpPositioningModelTextBox;
        private System.Windows.Forms.RadioButton mpImportCalibrationTargetFromAiconRadioButton;
        private System.Windows.Forms.RadioButton mpImportCalibrationTargetFromScanRadioButton;
        private System.Windows.Forms.Button mpImportCalibrationTargetButton;
        private System.Windows.Forms.TabPage mpSensorTargetsTabPage;
        private System.Windows.Forms.Button mpImportSensorTargetsButton;
        private System.Windows.Forms.Label mpSensorTargetsLabel;
        private System.Windows.Forms.TextBox mpSensorTargetsTextBox;
        private System.Windows.Forms.ListView mpSensorTargetsListView;
        private System.Windows.Forms.Label mpSensorTransformLabel;
        private System.Windows.Forms.ListView mpSensorTransformListView;
        private System.Windows.Forms.Label mpRecalibrationTargetIdLabel;
        private System.Windows.Forms.TabPage mpSensorTransformTabPage;
        private System.Windows.Forms.Label mpInitialSensorTransformLabel;
        private System.Windows.Forms.ListView mpInitialSensorTransformListView;
        private XPExplorerBar.Expando mpStereoParametersExpando;
        private System.Windows.Forms.TextBox mpEpipolarErrorThresholdTextBox;
        private XPExplorerBar.Expando mpColorParametersExpando;
        private System.Windows.Forms.ComboBox mpChannelComboBox;
        private System.Windows.Forms.TextBox mpColorReferenceTextBox;
        private System.Windows.Forms.TextBox mpColorOptimizationTextBox;
        private System.Windows.Forms.TextBox mpWhiteBalanceGainTextBox;
        private System.Windows.Forms.TextBox mpStaticGainTextBox;
        private System.Windows.Forms.TextBox mpGammaTextBox;
        private System.Windows.Forms.TextBox mpColorContrastBalanceTextBox;
        private System.Windows.Forms.TextBox mpColorContrastCenterTextBox;
        private System.Windows.Forms.TextBox mpColorContrastTextBox;
        /// <summary>
        /// InitializeComponent attaches no event handler to this box, so toggling it raises no
        /// ParametersChanged.
        /// </summary>
        private System.Windows.Forms.CheckBox mpBroadcastCheckBox;
		#endregion
    }
}
