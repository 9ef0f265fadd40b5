/*
 * Builds the fixed part of the acquisition control's interface. On the right is a tab control
 * holding one image display for camera 0. On the left is a task pane of seven collapsible Expando
 * groups: status, devices, trigger, internal trigger, cameras, image sequence and Aicon. All
 * groups except status start collapsed. Most editable controls share the ControlValueChanged
 * handler, while the buttons, track bars, serial-number list and combo box, preview and
 * camera-trigger boxes, the timer and the visibility change have their own handlers in the partial
 * class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XPExplorerBar;
using ImageDisplay;
using ProcessGui;
// using Utilities; (no such namespace: nothing of it is used here)

namespace AcquisitionHandyScanGui
{
	unsafe public partial class AcquisitionHandyScanGuiControl
	{
        #region Designer code

        /// <summary>
        /// Creates every child control, then sets its layout and handlers while container layout is
        /// suspended and each ISupportInitialize control sits between BeginInit and EndInit, so the
        /// pane and groups lay out once at the end. The frame-rate increment bits {1,0,0,65536}
        /// carry a decimal scale of 1 in the last word, giving 0.1 per step, shown with two
        /// decimals over 0 to 120. The first and last image boxes range from 0 to 100000.
        /// </summary>
        private void InitializeComponent()
		{            
            this.components = new System.ComponentModel.Container();
            this.mpDataTagTextBox = new System.Windows.Forms.TextBox();
            this.mpDataTagLabel = new System.Windows.Forms.Label();
            this.mpStatusTextBox = new System.Windows.Forms.TextBox();
            this.mpStatusLabel = new System.Windows.Forms.Label();
            this.mpCameraTabControl = new System.Windows.Forms.TabControl();
            this.mpCamera0TabPage = new System.Windows.Forms.TabPage();
            this.mpCamera0ImageDisplay = new ImageDisplay.ImageDisplayControl();
            this.mpBrowseButton = new System.Windows.Forms.Button();
            this.mpPathTextBox = new System.Windows.Forms.TextBox();
            this.mpPathLabel = new System.Windows.Forms.Label();
            this.mpImageFileSaveDialog = new System.Windows.Forms.SaveFileDialog();
            this.mpImageSaveCheckBox = new System.Windows.Forms.CheckBox();
            this.mpResetButton = new System.Windows.Forms.Button();
            this.mpLastImageUpDown = new System.Windows.Forms.NumericUpDown();
            this.mpFirstImageUpDown = new System.Windows.Forms.NumericUpDown();
            this.mpLastImageLabel = new System.Windows.Forms.Label();
            this.mpFirstImageLabel = new System.Windows.Forms.Label();
            this.mpCurrentImageTextBox = new System.Windows.Forms.TextBox();
            this.mpCurrentImageLabel = new System.Windows.Forms.Label();
            this.mpLaserPowerLabel = new System.Windows.Forms.Label();
            this.mpLaserPowerTrackBar = new System.Windows.Forms.TrackBar();
            this.mpCameraTriggerCheckBox = new System.Windows.Forms.CheckBox();
            this.mpTriggerModeComboBox = new System.Windows.Forms.ComboBox();
            this.mpTriggerModeLabel = new System.Windows.Forms.Label();
            this.mpTriggerStateTextBox = new System.Windows.Forms.TextBox();
            this.mpTriggerStateLabel = new System.Windows.Forms.Label();
            this.mpUpdateInterfaceTimer = new System.Windows.Forms.Timer(this.components);
            this.mpCameraSerialNumberLabel = new System.Windows.Forms.Label();
            this.mpCameraPropertiesButton = new System.Windows.Forms.Button();
            this.mpPreviewCheckBox = new System.Windows.Forms.CheckBox();
            this.mpLightingCheckBox = new System.Windows.Forms.CheckBox();
            this.mpLaserPowerTextBox = new System.Windows.Forms.TextBox();
            this.mpFrameStateTextBox = new System.Windows.Forms.TextBox();
            this.mpTemperatureTextBox = new System.Windows.Forms.TextBox();
            this.mpTemperatureLabel = new System.Windows.Forms.Label();
            this.mpTaskPane = new XPExplorerBar.TaskPane();
            this.mpStatusExpando = new XPExplorerBar.Expando();
            this.mpFirmwareLabel = new System.Windows.Forms.Label();
            this.mpFirmwareTextBox = new System.Windows.Forms.TextBox();
            this.mpTimestampLabel = new System.Windows.Forms.Label();
            this.mpTimestamptextBox = new System.Windows.Forms.TextBox();
            this.mpDevicesExpando = new XPExplorerBar.Expando();
            this.mpLaserStrobingCheckBox = new System.Windows.Forms.CheckBox();
            this.mpLightingPowerTrackBar = new System.Windows.Forms.TrackBar();
            this.mpLightingPowerTextBox = new System.Windows.Forms.TextBox();
            this.mpLightingPowerLabel = new System.Windows.Forms.Label();
            this.mpAutomaticLightingPowerCheckBox = new System.Windows.Forms.CheckBox();
            this.mpTriggerExpando = new XPExplorerBar.Expando();
            this.mpInternalTriggerExpando = new XPExplorerBar.Expando();
            this.mpInternalTriggerActiveLengthLabel = new System.Windows.Forms.Label();
            this.mpInternalTriggerInactiveLengthLabel = new System.Windows.Forms.Label();
            this.mpInternalTriggerActiveLengthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.mpInternalTriggerInactiveLengthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.mpInternalTriggerPolarityLabel = new System.Windows.Forms.Label();
            this.mpInternalTriggerModeComboBox = new System.Windows.Forms.ComboBox();
            this.mpCamerasExpando = new XPExplorerBar.Expando();
            this.mpCameraSerialNumberListView = new System.Windows.Forms.ListView();
            this.mpCameraSerialNumberColumn1Header = new System.Windows.Forms.ColumnHeader();
            this.mpCameraSerialNumberColumn2Header = new System.Windows.Forms.ColumnHeader();
            this.mpCameraSerialNumberComboBox = new System.Windows.Forms.ComboBox();
            this.mpSynchroModeLabel = new System.Windows.Forms.Label();
            this.mpSynchroModeComboBox = new System.Windows.Forms.ComboBox();
            this.mpFrameRateLabel = new System.Windows.Forms.Label();
            this.mpFrameRateNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.mpImageSequenceExpando = new XPExplorerBar.Expando();
            this.mpImageFileFormatLabel = new System.Windows.Forms.Label();
            this.mpImageFileFormatComboBox = new System.Windows.Forms.ComboBox();
            this.mpAiconExpando = new XPExplorerBar.Expando();
            this.mpPhotoIndexLabel = new System.Windows.Forms.Label();
            this.mpPhotoIndexTextBox = new System.Windows.Forms.TextBox();
            this.mpPhotoPathLabel = new System.Windows.Forms.Label();
            this.mpPhotoPathTextBox = new System.Windows.Forms.TextBox();
            this.mpCameraTabControl.SuspendLayout();
            this.mpCamera0TabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpLastImageUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpFirstImageUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpLaserPowerTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpTaskPane)).BeginInit();
            this.mpTaskPane.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpStatusExpando)).BeginInit();
            this.mpStatusExpando.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpDevicesExpando)).BeginInit();
            this.mpDevicesExpando.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpLightingPowerTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpTriggerExpando)).BeginInit();
            this.mpTriggerExpando.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpInternalTriggerExpando)).BeginInit();
            this.mpInternalTriggerExpando.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpInternalTriggerActiveLengthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpInternalTriggerInactiveLengthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpCamerasExpando)).BeginInit();
            this.mpCamerasExpando.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpFrameRateNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpImageSequenceExpando)).BeginInit();
            this.mpImageSequenceExpando.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpAiconExpando)).BeginInit();
            this.mpAiconExpando.SuspendLayout();
            this.SuspendLayout();
            // 
            // mpDataTagTextBox
            // 
            this.mpDataTagTextBox.Location = new System.Drawing.Point(96, 160);
            this.mpDataTagTextBox.Name = "mpDataTagTextBox";
            this.mpDataTagTextBox.ReadOnly = true;
            this.mpDataTagTextBox.Size = new System.Drawing.Size(80, 21);
            this.mpDataTagTextBox.TabIndex = 9;
            // 
            // mpDataTagLabel
            // 
            this.mpDataTagLabel.Location = new System.Drawing.Point(16, 164);
            this.mpDataTagLabel.Name = "mpDataTagLabel";
            this.mpDataTagLabel.Size = new System.Drawing.Size(72, 16);
            this.mpDataTagLabel.TabIndex = 8;
            this.mpDataTagLabel.Text = "Data Tag";
            // 
            // mpStatusTextBox
            // 
            this.mpStatusTextBox.Location = new System.Drawing.Point(96, 33);
            this.mpStatusTextBox.Name = "mpStatusTextBox";
            this.mpStatusTextBox.ReadOnly = true;
            this.mpStatusTextBox.Size = new System.Drawing.Size(80, 21);
            this.mpStatusTextBox.TabIndex = 11;
            // 
            // mpStatusLabel
            // 
            this.mpStatusLabel.Location = new System.Drawing.Point(16, 36);
            this.mpStatusLabel.Name = "mpStatusLabel";
            this.mpStatusLabel.Size = new System.Drawing.Size(72, 16);
            this.mpStatusLabel.TabIndex = 10;
            this.mpStatusLabel.Text = "Status";
            // 
            // mpCameraTabControl
            // 
            this.mpCameraTabControl.Controls.Add(this.mpCamera0TabPage);
            this.mpCameraTabControl.Location = new System.Drawing.Point(248, 8);
            this.mpCameraTabControl.Name = "mpCameraTabControl";
            this.mpCameraTabControl.SelectedIndex = 0;
            this.mpCameraTabControl.Size = new System.Drawing.Size(680, 536);
            this.mpCameraTabControl.TabIndex = 12;
            // 
            // mpCamera0TabPage
            // 
            this.mpCamera0TabPage.Controls.Add(this.mpCamera0ImageDisplay);
            this.mpCamera0TabPage.Location = new System.Drawing.Point(4, 22);
            this.mpCamera0TabPage.Name = "mpCamera0TabPage";
            this.mpCamera0TabPage.Size = new System.Drawing.Size(672, 510);
            this.mpCamera0TabPage.TabIndex = 0;
            this.mpCamera0TabPage.Text = "Camera 0";
            // 
            // mpCamera0ImageDisplay
            // 
            this.mpCamera0ImageDisplay.BackColor = System.Drawing.SystemColors.Control;
            this.mpCamera0ImageDisplay.Location = new System.Drawing.Point(0, 0);
            this.mpCamera0ImageDisplay.Name = "mpCamera0ImageDisplay";
            this.mpCamera0ImageDisplay.Size = new System.Drawing.Size(666, 506);
            this.mpCamera0ImageDisplay.TabIndex = 0;
            // 
            // mpBrowseButton
            // 
            this.mpBrowseButton.BackColor = System.Drawing.SystemColors.Control;
            this.mpBrowseButton.Location = new System.Drawing.Point(104, 236);
            this.mpBrowseButton.Name = "mpBrowseButton";
            this.mpBrowseButton.Size = new System.Drawing.Size(72, 24);
            this.mpBrowseButton.TabIndex = 38;
            this.mpBrowseButton.Text = "Browse";
            this.mpBrowseButton.UseVisualStyleBackColor = false;
            this.mpBrowseButton.Click += new System.EventHandler(this.mpBrowseButton_Click);
            // 
            // mpPathTextBox
            // 
            this.mpPathTextBox.Location = new System.Drawing.Point(16, 262);
            this.mpPathTextBox.Name = "mpPathTextBox";
            this.mpPathTextBox.ReadOnly = true;
            this.mpPathTextBox.Size = new System.Drawing.Size(160, 21);
            this.mpPathTextBox.TabIndex = 37;
            // 
            // mpPathLabel
            // 
            this.mpPathLabel.AutoSize = true;
            this.mpPathLabel.Location = new System.Drawing.Point(16, 242);
            this.mpPathLabel.Name = "mpPathLabel";
            this.mpPathLabel.Size = new System.Drawing.Size(29, 13);
            this.mpPathLabel.TabIndex = 36;
            this.mpPathLabel.Text = "Path";
            // 
            // mpImageFileSaveDialog
            // 
            this.mpImageFileSaveDialog.Filter = "All Files (*.*)|*.*";
            // 
            // mpImageSaveCheckBox
            // 
            this.mpImageSaveCheckBox.Location = new System.Drawing.Point(16, 32);
            this.mpImageSaveCheckBox.Name = "mpImageSaveCheckBox";
            this.mpImageSaveCheckBox.Size = new System.Drawing.Size(160, 16);
            this.mpImageSaveCheckBox.TabIndex = 39;
            this.mpImageSaveCheckBox.Text = "Save Image Sequence";
            this.mpImageSaveCheckBox.CheckedChanged += new System.EventHandler(this.ControlValueChanged);
            // 
            // mpResetButton
            // 
            this.mpResetButton.BackColor = System.Drawing.SystemColors.Control;
            this.mpResetButton.Location = new System.Drawing.Point(16, 206);
            this.mpResetButton.Name = "mpResetButton";
            this.mpResetButton.Size = new System.Drawing.Size(160, 24);
            this.mpResetButton.TabIndex = 44;
            this.mpResetButton.Text = "Reset";
            this.mpResetButton.UseVisualStyleBackColor = false;
            this.mpResetButton.Click += new System.EventHandler(this.mpResetButton_Click);
            // 
            // mpLastImageUpDown
            // 
            this.mpLastImageUpDown.Location = new System.Drawing.Point(96, 174);
            this.mpLastImageUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.mpLastImageUpDown.Name = "mpLastImageUpDown";
            this.mpLastImageUpDown.Size = new System.Drawing.Size(80, 21);
            this.mpLastImageUpDown.TabIndex = 43;
            this.mpLastImageUpDown.ValueChanged += new System.EventHandler(this.ControlValueChanged);
            // 
            // mpFirstImageUpDown
            // 
            this.mpFirstImageUpDown.Location = new System.Drawing.Point(96, 142);
            this.mpFirstImageUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.mpFirstImageUpDown.Name = "mpFirstImageUpDown";
            this.mpFirstImageUpDown.Size = new System.Drawing.Size(80, 21);
            this.mpFirstImageUpDown.TabIndex = 42;
            this.mpFirstImageUpDown.ValueChanged += new System.EventHandler(this.ControlValueChanged);
            // 
            // mpLastImageLabel
            // 
            this.mpLastImageLabel.Location = new System.Drawing.Point(16, 178);
            this.mpLastImageLabel.Name = "mpLastImageLabel";
            this.mpLastImageLabel.Size = new System.Drawing.Size(64, 16);
            this.mpLastImageLabel.TabIndex = 41;
            this.mpLastImageLabel.Text = "Last Image";
            // 
            // mpFirstImageLabel
            // 
            this.mpFirstImageLabel.Location = new System.Drawing.Point(16, 146);
            this.mpFirstImageLabel.Name = "mpFirstImageLabel";
            this.mpFirstImageLabel.Size = new System.Drawing.Size(72, 16);
            this.mpFirstImageLabel.TabIndex = 40;
            this.mpFirstImageLabel.Text = "First Image";
            // 
            // mpCurrentImageTextBox
            // 
            this.mpCurrentImageTextBox.Location = new System.Drawing.Point(96, 110);
            this.mpCurrentImageTextBox.Name = "mpCurrentImageTextBox";
            this.mpCurrentImageTextBox.ReadOnly = true;
            this.mpCurrentImageTextBox.Size = new System.Drawing.Size(80, 21);
            this.mpCurrentImageTextBox.TabIndex = 46;
            // 
            // mpCurrentImageLabel
            // 
            this.mpCurrentImageLabel.Location = new System.Drawing.Point(16, 114);
            this.mpCurrentImageLabel.Name = "mpCurrentImageLabel";
            this.mpCurrentImageLabel.Size = new System.Drawing.Size(80, 16);
            this.mpCurrentImageLabel.TabIndex = 45;
            this.mpCurrentImageLabel.Text = "Current Image";
            // 
            // mpLaserPowerLabel
            // 
            this.mpLaserPowerLabel.Location = new System.Drawing.Point(13, 180);
            this.mpLaserPowerLabel.Name = "mpLaserPowerLabel";
            this.mpLaserPowerLabel.Size = new System.Drawing.Size(72, 16);
            this.mpLaserPowerLabel.TabIndex = 60;
            this.mpLaserPowerLabel.Text = "Laser Power";
            // 
            // mpLaserPowerTrackBar
            // 
            this.mpLaserPowerTrackBar.LargeChange = 1;
            this.mpLaserPowerTrackBar.Location = new System.Drawing.Point(4, 196);
            this.mpLaserPowerTrackBar.Maximum = 100;
            this.mpLaserPowerTrackBar.Name = "mpLaserPowerTrackBar";
            this.mpLaserPowerTrackBar.Size = new System.Drawing.Size(176, 45);
            this.mpLaserPowerTrackBar.TabIndex = 59;
            this.mpLaserPowerTrackBar.TickFrequency = 5;
            this.mpLaserPowerTrackBar.Scroll += new System.EventHandler(this.mpLaserPowerTrackBar_Scroll);
            // 
            // mpCameraTriggerCheckBox
            // 
            this.mpCameraTriggerCheckBox.Location = new System.Drawing.Point(16, 104);
            this.mpCameraTriggerCheckBox.Name = "mpCameraTriggerCheckBox";
            this.mpCameraTriggerCheckBox.Size = new System.Drawing.Size(160, 16);
            this.mpCameraTriggerCheckBox.TabIndex = 58;
            this.mpCameraTriggerCheckBox.Text = "Camera Trigger";
            this.mpCameraTriggerCheckBox.CheckedChanged += new System.EventHandler(this.mpCameraTriggerCheckBox_CheckedChanged);
            // 
            // mpTriggerModeComboBox
            // 
            this.mpTriggerModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mpTriggerModeComboBox.Items.AddRange(new object[] {
            "Continuous",
            "Software",
            "Hardware",
            "Snapshot",
            "Calibration"});
            this.mpTriggerModeComboBox.Location = new System.Drawing.Point(96, 32);
            this.mpTriggerModeComboBox.Name = "mpTriggerModeComboBox";
            this.mpTriggerModeComboBox.Size = new System.Drawing.Size(80, 21);
            this.mpTriggerModeComboBox.TabIndex = 57;
            this.mpTriggerModeComboBox.SelectionChangeCommitted += new System.EventHandler(this.ControlValueChanged);
            // 
            // mpTriggerModeLabel
            // 
            this.mpTriggerModeLabel.Location = new System.Drawing.Point(16, 36);
            this.mpTriggerModeLabel.Name = "mpTriggerModeLabel";
            this.mpTriggerModeLabel.Size = new System.Drawing.Size(72, 16);
            this.mpTriggerModeLabel.TabIndex = 56;
            this.mpTriggerModeLabel.Text = "Trigger Mode";
            // 
            // mpTriggerStateTextBox
            // 
            this.mpTriggerStateTextBox.Location = new System.Drawing.Point(96, 64);
            this.mpTriggerStateTextBox.Name = "mpTriggerStateTextBox";
            this.mpTriggerStateTextBox.ReadOnly = true;
            this.mpTriggerStateTextBox.Size = new System.Drawing.Size(80, 21);
            this.mpTriggerStateTextBox.TabIndex = 55;
            // 
            // mpTriggerStateLabel
            // 
            this.mpTriggerStateLabel.Location = new System.Drawing.Point(16, 68);
            this.mpTriggerStateLabel.Name = "mpTriggerStateLabel";
            this.mpTriggerStateLabel.Size = new System.Drawing.Size(72, 16);
            this.mpTriggerStateLabel.TabIndex = 54;
            this.mpTriggerStateLabel.Text = "Trigger State";
            // 
            // mpUpdateInterfaceTimer
            // 
            this.mpUpdateInterfaceTimer.Interval = 5000;
            this.mpUpdateInterfaceTimer.Tick += new System.EventHandler(this.mpUpdateInterfaceTimer_Tick);
            // 
            // mpCameraSerialNumberLabel
            // 
            this.mpCameraSerialNumberLabel.Location = new System.Drawing.Point(13, 123);
            this.mpCameraSerialNumberLabel.Name = "mpCameraSerialNumberLabel";
            this.mpCameraSerialNumberLabel.Size = new System.Drawing.Size(72, 16);
            this.mpCameraSerialNumberLabel.TabIndex = 61;
            this.mpCameraSerialNumberLabel.Text = "Camera S/N";
            // 
            // mpCameraPropertiesButton
            // 
            this.mpCameraPropertiesButton.BackColor = System.Drawing.SystemColors.Control;
            this.mpCameraPropertiesButton.Location = new System.Drawing.Point(16, 221);
            this.mpCameraPropertiesButton.Name = "mpCameraPropertiesButton";
            this.mpCameraPropertiesButton.Size = new System.Drawing.Size(160, 24);
            this.mpCameraPropertiesButton.TabIndex = 65;
            this.mpCameraPropertiesButton.Text = "Camera Properties";
            this.mpCameraPropertiesButton.UseVisualStyleBackColor = false;
            this.mpCameraPropertiesButton.Click += new System.EventHandler(this.mpCameraPropertiesButton_Click);
            // 
            // mpPreviewCheckBox
            // 
            this.mpPreviewCheckBox.AutoSize = true;
            this.mpPreviewCheckBox.Location = new System.Drawing.Point(16, 251);
            this.mpPreviewCheckBox.Name = "mpPreviewCheckBox";
            this.mpPreviewCheckBox.Size = new System.Drawing.Size(102, 17);
            this.mpPreviewCheckBox.TabIndex = 66;
            this.mpPreviewCheckBox.Text = "Preview Images";
            this.mpPreviewCheckBox.CheckedChanged += new System.EventHandler(this.mpPreviewCheckBox_CheckedChanged);
            // 
            // mpLightingCheckBox
            // 
            this.mpLightingCheckBox.Location = new System.Drawing.Point(16, 32);
            this.mpLightingCheckBox.Name = "mpLightingCheckBox";
            this.mpLightingCheckBox.Size = new System.Drawing.Size(160, 18);
            this.mpLightingCheckBox.TabIndex = 67;
            this.mpLightingCheckBox.Text = "Lighting";
            this.mpLightingCheckBox.CheckedChanged += new System.EventHandler(this.ControlValueChanged);
            // 
            // mpLaserPowerTextBox
            // 
            this.mpLaserPowerTextBox.Location = new System.Drawing.Point(110, 178);
            this.mpLaserPowerTextBox.Name = "mpLaserPowerTextBox";
            this.mpLaserPowerTextBox.ReadOnly = true;
            this.mpLaserPowerTextBox.Size = new System.Drawing.Size(58, 21);
            this.mpLaserPowerTextBox.TabIndex = 68;
            // 
            // mpFrameStateTextBox
            // 
            this.mpFrameStateTextBox.Location = new System.Drawing.Point(16, 64);
            this.mpFrameStateTextBox.Name = "mpFrameStateTextBox";
            this.mpFrameStateTextBox.ReadOnly = true;
            this.mpFrameStateTextBox.Size = new System.Drawing.Size(160, 21);
            this.mpFrameStateTextBox.TabIndex = 70;
            this.mpFrameStateTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // mpTemperatureTextBox
            // 
            this.mpTemperatureTextBox.Location = new System.Drawing.Point(96, 96);
            this.mpTemperatureTextBox.Name = "mpTemperatureTextBox";
            this.mpTemperatureTextBox.ReadOnly = true;
            this.mpTemperatureTextBox.Size = new System.Drawing.Size(80, 21);
            this.mpTemperatureTextBox.TabIndex = 73;
            // 
            // mpTemperatureLabel
            // 
            this.mpTemperatureLabel.Location = new System.Drawing.Point(16, 100);
            this.mpTemperatureLabel.Name = "mpTemperatureLabel";
            this.mpTemperatureLabel.Size = new System.Drawing.Size(72, 16);
            this.mpTemperatureLabel.TabIndex = 72;
            this.mpTemperatureLabel.Text = "Temperature";
            // 
            // mpTaskPane
            // 
            this.mpTaskPane.AutoScroll = true;
            this.mpTaskPane.AutoScrollMargin = new System.Drawing.Size(12, 12);
            this.mpTaskPane.Expandos.AddRange(new XPExplorerBar.Expando[] {
            this.mpStatusExpando,
            this.mpDevicesExpando,
            this.mpTriggerExpando,
            this.mpInternalTriggerExpando,
            this.mpCamerasExpando,
            this.mpImageSequenceExpando,
            this.mpAiconExpando});
            this.mpTaskPane.Location = new System.Drawing.Point(8, 8);
            this.mpTaskPane.Name = "mpTaskPane";
            this.mpTaskPane.Size = new System.Drawing.Size(232, 576);
            this.mpTaskPane.TabIndex = 74;
            // 
            // mpStatusExpando
            // 
            this.mpStatusExpando.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mpStatusExpando.Animate = true;
            this.mpStatusExpando.Available = true;
            this.mpStatusExpando.ExpandedHeight = 225;
            this.mpStatusExpando.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mpStatusExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpStatusTextBox,
            this.mpStatusLabel,
            this.mpFrameStateTextBox,
            this.mpTemperatureTextBox,
            this.mpTemperatureLabel,
            this.mpDataTagTextBox,
            this.mpDataTagLabel,
            this.mpFirmwareLabel,
            this.mpFirmwareTextBox,
            this.mpTimestampLabel,
            this.mpTimestamptextBox});
            this.mpStatusExpando.Location = new System.Drawing.Point(12, 12);
            this.mpStatusExpando.Name = "mpStatusExpando";
            this.mpStatusExpando.Size = new System.Drawing.Size(208, 225);
            this.mpStatusExpando.TabIndex = 0;
            this.mpStatusExpando.Text = "Status";
            // 
            // mpFirmwareLabel
            // 
            this.mpFirmwareLabel.Location = new System.Drawing.Point(16, 132);
            this.mpFirmwareLabel.Name = "mpFirmwareLabel";
            this.mpFirmwareLabel.Size = new System.Drawing.Size(72, 16);
            this.mpFirmwareLabel.TabIndex = 74;
            this.mpFirmwareLabel.Text = "Firmware";
            // 
            // mpFirmwareTextBox
            // 
            this.mpFirmwareTextBox.Location = new System.Drawing.Point(96, 128);
            this.mpFirmwareTextBox.Name = "mpFirmwareTextBox";
            this.mpFirmwareTextBox.ReadOnly = true;
            this.mpFirmwareTextBox.Size = new System.Drawing.Size(80, 21);
            this.mpFirmwareTextBox.TabIndex = 75;
            // 
            // mpTimestampLabel
            // 
            this.mpTimestampLabel.Location = new System.Drawing.Point(16, 195);
            this.mpTimestampLabel.Name = "mpTimestampLabel";
            this.mpTimestampLabel.Size = new System.Drawing.Size(72, 16);
            this.mpTimestampLabel.TabIndex = 78;
            this.mpTimestampLabel.Text = "Timestamp";
            // 
            // mpTimestamptextBox
            // 
            this.mpTimestamptextBox.Location = new System.Drawing.Point(96, 192);
            this.mpTimestamptextBox.Name = "mpTimestamptextBox";
            this.mpTimestamptextBox.ReadOnly = true;
            this.mpTimestamptextBox.Size = new System.Drawing.Size(80, 21);
            this.mpTimestamptextBox.TabIndex = 79;
            // 
            // mpDevicesExpando
            // 
            this.mpDevicesExpando.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mpDevicesExpando.Animate = true;
            this.mpDevicesExpando.Available = true;
            this.mpDevicesExpando.Collapsed = true;
            this.mpDevicesExpando.ExpandedHeight = 235;
            this.mpDevicesExpando.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mpDevicesExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpLaserPowerTrackBar,
            this.mpLaserPowerTextBox,
            this.mpLightingCheckBox,
            this.mpLaserPowerLabel,
            this.mpLaserStrobingCheckBox,
            this.mpLightingPowerTrackBar,
            this.mpLightingPowerTextBox,
            this.mpLightingPowerLabel,
            this.mpAutomaticLightingPowerCheckBox});
            this.mpDevicesExpando.Location = new System.Drawing.Point(12, 249);
            this.mpDevicesExpando.Name = "mpDevicesExpando";
            this.mpDevicesExpando.Size = new System.Drawing.Size(208, 25);
            this.mpDevicesExpando.TabIndex = 3;
            this.mpDevicesExpando.Text = "Devices";
            // 
            // mpLaserStrobingCheckBox
            // 
            this.mpLaserStrobingCheckBox.Location = new System.Drawing.Point(16, 80);
            this.mpLaserStrobingCheckBox.Name = "mpLaserStrobingCheckBox";
            this.mpLaserStrobingCheckBox.Size = new System.Drawing.Size(160, 19);
            this.mpLaserStrobingCheckBox.TabIndex = 69;
            this.mpLaserStrobingCheckBox.Text = "Laser Strobing";
            this.mpLaserStrobingCheckBox.CheckedChanged += new System.EventHandler(this.ControlValueChanged);
            // 
            // mpLightingPowerTrackBar
            // 
            this.mpLightingPowerTrackBar.LargeChange = 1;
            this.mpLightingPowerTrackBar.Location = new System.Drawing.Point(4, 134);
            this.mpLightingPowerTrackBar.Maximum = 100;
            this.mpLightingPowerTrackBar.Name = "mpLightingPowerTrackBar";
            this.mpLightingPowerTrackBar.Size = new System.Drawing.Size(176, 45);
            this.mpLightingPowerTrackBar.TabIndex = 70;
            this.mpLightingPowerTrackBar.TickFrequency = 5;
            this.mpLightingPowerTrackBar.Scroll += new System.EventHandler(this.mpLightingPowerTrackBar_Scroll);
            // 
            // mpLightingPowerTextBox
            // 
            this.mpLightingPowerTextBox.Location = new System.Drawing.Point(110, 116);
            this.mpLightingPowerTextBox.Name = "mpLightingPowerTextBox";
            this.mpLightingPowerTextBox.ReadOnly = true;
            this.mpLightingPowerTextBox.Size = new System.Drawing.Size(58, 21);
            this.mpLightingPowerTextBox.TabIndex = 72;
            // 
            // mpLightingPowerLabel
            // 
            this.mpLightingPowerLabel.Location = new System.Drawing.Point(13, 117);
            this.mpLightingPowerLabel.Name = "mpLightingPowerLabel";
            this.mpLightingPowerLabel.Size = new System.Drawing.Size(91, 18);
            this.mpLightingPowerLabel.TabIndex = 71;
            this.mpLightingPowerLabel.Text = "Lighting Power";
            // 
            // mpAutomaticLightingPowerCheckBox
            // 
            this.mpAutomaticLightingPowerCheckBox.Location = new System.Drawing.Point(16, 56);
            this.mpAutomaticLightingPowerCheckBox.Name = "mpAutomaticLightingPowerCheckBox";
            this.mpAutomaticLightingPowerCheckBox.Size = new System.Drawing.Size(160, 18);
            this.mpAutomaticLightingPowerCheckBox.TabIndex = 73;
            this.mpAutomaticLightingPowerCheckBox.Text = "Automatic Lighting Power";
            this.mpAutomaticLightingPowerCheckBox.CheckedChanged += new System.EventHandler(this.ControlValueChanged);
            // 
            // mpTriggerExpando
            // 
            this.mpTriggerExpando.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mpTriggerExpando.Animate = true;
            this.mpTriggerExpando.Available = true;
            this.mpTriggerExpando.Collapsed = true;
            this.mpTriggerExpando.ExpandedHeight = 128;
            this.mpTriggerExpando.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mpTriggerExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpTriggerModeComboBox,
            this.mpTriggerModeLabel,
            this.mpTriggerStateLabel,
            this.mpTriggerStateTextBox,
            this.mpCameraTriggerCheckBox});
            this.mpTriggerExpando.Location = new System.Drawing.Point(12, 286);
            this.mpTriggerExpando.Name = "mpTriggerExpando";
            this.mpTriggerExpando.Size = new System.Drawing.Size(208, 25);
            this.mpTriggerExpando.TabIndex = 2;
            this.mpTriggerExpando.Text = "Trigger";
            // 
            // mpInternalTriggerExpando
            // 
            this.mpInternalTriggerExpando.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mpInternalTriggerExpando.Animate = true;
            this.mpInternalTriggerExpando.Available = true;
            this.mpInternalTriggerExpando.Collapsed = true;
            this.mpInternalTriggerExpando.ExpandedHeight = 118;
            this.mpInternalTriggerExpando.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mpInternalTriggerExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpInternalTriggerActiveLengthLabel,
            this.mpInternalTriggerInactiveLengthLabel,
            this.mpInternalTriggerActiveLengthNumericUpDown,
            this.mpInternalTriggerInactiveLengthNumericUpDown,
            this.mpInternalTriggerPolarityLabel,
            this.mpInternalTriggerModeComboBox});
            this.mpInternalTriggerExpando.Location = new System.Drawing.Point(12, 323);
            this.mpInternalTriggerExpando.Name = "mpInternalTriggerExpando";
            this.mpInternalTriggerExpando.Size = new System.Drawing.Size(208, 25);
            this.mpInternalTriggerExpando.TabIndex = 7;
            this.mpInternalTriggerExpando.Text = "Internal Trigger";
            // 
            // mpInternalTriggerActiveLengthLabel
            // 
            this.mpInternalTriggerActiveLengthLabel.Location = new System.Drawing.Point(16, 34);
            this.mpInternalTriggerActiveLengthLabel.Name = "mpInternalTriggerActiveLengthLabel";
            this.mpInternalTriggerActiveLengthLabel.Size = new System.Drawing.Size(88, 16);
            this.mpInternalTriggerActiveLengthLabel.TabIndex = 63;
            this.mpInternalTriggerActiveLengthLabel.Text = "Active Length";
            // 
            // mpInternalTriggerInactiveLengthLabel
            // 
            this.mpInternalTriggerInactiveLengthLabel.Location = new System.Drawing.Point(16, 61);
            this.mpInternalTriggerInactiveLengthLabel.Name = "mpInternalTriggerInactiveLengthLabel";
            this.mpInternalTriggerInactiveLengthLabel.Size = new System.Drawing.Size(88, 16);
            this.mpInternalTriggerInactiveLengthLabel.TabIndex = 65;
            this.mpInternalTriggerInactiveLengthLabel.Text = "Inactive Length";
            // 
            // mpInternalTriggerActiveLengthNumericUpDown
            // 
            this.mpInternalTriggerActiveLengthNumericUpDown.Location = new System.Drawing.Point(112, 32);
            this.mpInternalTriggerActiveLengthNumericUpDown.Name = "mpInternalTriggerActiveLengthNumericUpDown";
            this.mpInternalTriggerActiveLengthNumericUpDown.Size = new System.Drawing.Size(56, 21);
            this.mpInternalTriggerActiveLengthNumericUpDown.TabIndex = 66;
            this.mpInternalTriggerActiveLengthNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mpInternalTriggerActiveLengthNumericUpDown.ValueChanged += new System.EventHandler(this.ControlValueChanged);
            // 
            // mpInternalTriggerInactiveLengthNumericUpDown
            // 
            this.mpInternalTriggerInactiveLengthNumericUpDown.Location = new System.Drawing.Point(112, 59);
            this.mpInternalTriggerInactiveLengthNumericUpDown.Name = "mpInternalTriggerInactiveLengthNumericUpDown";
            this.mpInternalTriggerInactiveLengthNumericUpDown.Size = new System.Drawing.Size(56, 21);
            this.mpInternalTriggerInactiveLengthNumericUpDown.TabIndex = 67;
            this.mpInternalTriggerInactiveLengthNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.mpInternalTriggerInactiveLengthNumericUpDown.ValueChanged += new System.EventHandler(this.ControlValueChanged);
            // 
            // mpInternalTriggerPolarityLabel
            // 
            this.mpInternalTriggerPolarityLabel.Location = new System.Drawing.Point(16, 88);
            this.mpInternalTriggerPolarityLabel.Name = "mpInternalTriggerPolarityLabel";
            this.mpInternalTriggerPolarityLabel.Size = new System.Drawing.Size(56, 16);
            this.mpInternalTriggerPolarityLabel.TabIndex = 68;
            this.mpInternalTriggerPolarityLabel.Text = "Polarity";
            // 
            // mpInternalTriggerModeComboBox
            // 
            this.mpInternalTriggerModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mpInternalTriggerModeComboBox.Items.AddRange(new object[] {
            "Off",
            "Low",
            "High"});
            this.mpInternalTriggerModeComboBox.Location = new System.Drawing.Point(88, 86);
            this.mpInternalTriggerModeComboBox.Name = "mpInternalTriggerModeComboBox";
            this.mpInternalTriggerModeComboBox.Size = new System.Drawing.Size(80, 21);
            this.mpInternalTriggerModeComboBox.TabIndex = 69;
            this.mpInternalTriggerModeComboBox.SelectedIndexChanged += new System.EventHandler(this.ControlValueChanged);
            // 
            // mpCamerasExpando
            // 
            this.mpCamerasExpando.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mpCamerasExpando.Animate = true;
            this.mpCamerasExpando.Available = true;
            this.mpCamerasExpando.Collapsed = true;
            this.mpCamerasExpando.ExpandedHeight = 273;
            this.mpCamerasExpando.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mpCamerasExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpCameraSerialNumberLabel,
            this.mpCameraPropertiesButton,
            this.mpPreviewCheckBox,
            this.mpCameraSerialNumberListView,
            this.mpCameraSerialNumberComboBox,
            this.mpSynchroModeLabel,
            this.mpSynchroModeComboBox,
            this.mpFrameRateLabel,
            this.mpFrameRateNumericUpDown});
            this.mpCamerasExpando.Location = new System.Drawing.Point(12, 360);
            this.mpCamerasExpando.Name = "mpCamerasExpando";
            this.mpCamerasExpando.Size = new System.Drawing.Size(208, 25);
            this.mpCamerasExpando.TabIndex = 4;
            this.mpCamerasExpando.Text = "Cameras";
            // 
            // mpCameraSerialNumberListView
            // 
            this.mpCameraSerialNumberListView.CheckBoxes = true;
            this.mpCameraSerialNumberListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mpCameraSerialNumberColumn1Header,
            this.mpCameraSerialNumberColumn2Header});
            this.mpCameraSerialNumberListView.FullRowSelect = true;
            this.mpCameraSerialNumberListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.mpCameraSerialNumberListView.HideSelection = false;
            this.mpCameraSerialNumberListView.Location = new System.Drawing.Point(16, 32);
            this.mpCameraSerialNumberListView.MultiSelect = false;
            this.mpCameraSerialNumberListView.Name = "mpCameraSerialNumberListView";
            this.mpCameraSerialNumberListView.Size = new System.Drawing.Size(160, 82);
            this.mpCameraSerialNumberListView.TabIndex = 67;
            this.mpCameraSerialNumberListView.UseCompatibleStateImageBehavior = false;
            this.mpCameraSerialNumberListView.View = System.Windows.Forms.View.Details;
            this.mpCameraSerialNumberListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.mpCameraSerialNumberListView_ItemChecked);
            this.mpCameraSerialNumberListView.SelectedIndexChanged += new System.EventHandler(this.mpCameraSerialNumberListView_SelectedIndexChanged);
            // 
            // mpCameraSerialNumberColumn1Header
            // 
            this.mpCameraSerialNumberColumn1Header.Text = "Camera";
            this.mpCameraSerialNumberColumn1Header.Width = 49;
            // 
            // mpCameraSerialNumberColumn2Header
            // 
            this.mpCameraSerialNumberColumn2Header.Text = "S/N";
            this.mpCameraSerialNumberColumn2Header.Width = 78;
            // 
            // mpCameraSerialNumberComboBox
            // 
            this.mpCameraSerialNumberComboBox.FormattingEnabled = true;
            this.mpCameraSerialNumberComboBox.Location = new System.Drawing.Point(88, 120);
            this.mpCameraSerialNumberComboBox.Name = "mpCameraSerialNumberComboBox";
            this.mpCameraSerialNumberComboBox.Size = new System.Drawing.Size(88, 21);
            this.mpCameraSerialNumberComboBox.TabIndex = 68;
            this.mpCameraSerialNumberComboBox.SelectedIndexChanged += new System.EventHandler(this.mpCameraSerialNumberComboBox_SelectedIndexChanged);
            this.mpCameraSerialNumberComboBox.TextUpdate += new System.EventHandler(this.mpCameraSerialNumberComboBox_TextUpdate);
            this.mpCameraSerialNumberComboBox.DropDown += new System.EventHandler(this.mpCameraSerialNumberComboBox_DropDown);
            // 
            // mpSynchroModeLabel
            // 
            this.mpSynchroModeLabel.Location = new System.Drawing.Point(13, 173);
            this.mpSynchroModeLabel.Name = "mpSynchroModeLabel";
            this.mpSynchroModeLabel.Size = new System.Drawing.Size(163, 18);
            this.mpSynchroModeLabel.TabIndex = 69;
            this.mpSynchroModeLabel.Text = "Synchronization Mode";
            // 
            // mpSynchroModeComboBox
            // 
            this.mpSynchroModeComboBox.DisplayMember = "2";
            this.mpSynchroModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mpSynchroModeComboBox.Items.AddRange(new object[] {
            "Free Running",
            "Synchronized Next",
            "Synchronized Latest"});
            this.mpSynchroModeComboBox.Location = new System.Drawing.Point(16, 194);
            this.mpSynchroModeComboBox.Name = "mpSynchroModeComboBox";
            this.mpSynchroModeComboBox.Size = new System.Drawing.Size(160, 21);
            this.mpSynchroModeComboBox.TabIndex = 70;
            this.mpSynchroModeComboBox.ValueMember = "2";
            this.mpSynchroModeComboBox.SelectionChangeCommitted += new System.EventHandler(this.ControlValueChanged);
            // 
            // mpFrameRateLabel
            // 
            this.mpFrameRateLabel.Location = new System.Drawing.Point(13, 148);
            this.mpFrameRateLabel.Name = "mpFrameRateLabel";
            this.mpFrameRateLabel.Size = new System.Drawing.Size(64, 16);
            this.mpFrameRateLabel.TabIndex = 71;
            this.mpFrameRateLabel.Text = "Frame Rate";
            // 
            // mpFrameRateNumericUpDown
            // 
            this.mpFrameRateNumericUpDown.DecimalPlaces = 2;
            this.mpFrameRateNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.mpFrameRateNumericUpDown.Location = new System.Drawing.Point(88, 146);
            this.mpFrameRateNumericUpDown.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.mpFrameRateNumericUpDown.Name = "mpFrameRateNumericUpDown";
            this.mpFrameRateNumericUpDown.Size = new System.Drawing.Size(88, 21);
            this.mpFrameRateNumericUpDown.TabIndex = 72;
            this.mpFrameRateNumericUpDown.ValueChanged += new System.EventHandler(this.ControlValueChanged);
            // 
            // mpImageSequenceExpando
            // 
            this.mpImageSequenceExpando.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mpImageSequenceExpando.Animate = true;
            this.mpImageSequenceExpando.Available = true;
            this.mpImageSequenceExpando.Collapsed = true;
            this.mpImageSequenceExpando.ExpandedHeight = 290;
            this.mpImageSequenceExpando.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mpImageSequenceExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpCurrentImageTextBox,
            this.mpCurrentImageLabel,
            this.mpImageSaveCheckBox,
            this.mpFirstImageUpDown,
            this.mpFirstImageLabel,
            this.mpLastImageUpDown,
            this.mpLastImageLabel,
            this.mpResetButton,
            this.mpPathLabel,
            this.mpBrowseButton,
            this.mpPathTextBox,
            this.mpImageFileFormatLabel,
            this.mpImageFileFormatComboBox});
            this.mpImageSequenceExpando.Location = new System.Drawing.Point(12, 397);
            this.mpImageSequenceExpando.Name = "mpImageSequenceExpando";
            this.mpImageSequenceExpando.Size = new System.Drawing.Size(208, 25);
            this.mpImageSequenceExpando.TabIndex = 1;
            this.mpImageSequenceExpando.Text = "Image Sequence";
            // 
            // mpImageFileFormatLabel
            // 
            this.mpImageFileFormatLabel.Location = new System.Drawing.Point(16, 59);
            this.mpImageFileFormatLabel.Name = "mpImageFileFormatLabel";
            this.mpImageFileFormatLabel.Size = new System.Drawing.Size(163, 18);
            this.mpImageFileFormatLabel.TabIndex = 71;
            this.mpImageFileFormatLabel.Text = "Image File Format :";
            // 
            // mpImageFileFormatComboBox
            // 
            this.mpImageFileFormatComboBox.DisplayMember = "2";
            this.mpImageFileFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mpImageFileFormatComboBox.Items.AddRange(new object[] {
            "Raw",
            "Compressed Raw",
            "Windows Bitmap (BMP)"});
            this.mpImageFileFormatComboBox.Location = new System.Drawing.Point(19, 80);
            this.mpImageFileFormatComboBox.Name = "mpImageFileFormatComboBox";
            this.mpImageFileFormatComboBox.Size = new System.Drawing.Size(157, 21);
            this.mpImageFileFormatComboBox.TabIndex = 72;
            this.mpImageFileFormatComboBox.ValueMember = "2";
            this.mpImageFileFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.ControlValueChanged);
            // 
            // mpAiconExpando
            // 
            this.mpAiconExpando.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mpAiconExpando.Animate = true;
            this.mpAiconExpando.Available = true;
            this.mpAiconExpando.Collapsed = true;
            this.mpAiconExpando.ExpandedHeight = 125;
            this.mpAiconExpando.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mpAiconExpando.Items.AddRange(new System.Windows.Forms.Control[] {
            this.mpPhotoIndexLabel,
            this.mpPhotoIndexTextBox,
            this.mpPhotoPathLabel,
            this.mpPhotoPathTextBox});
            this.mpAiconExpando.Location = new System.Drawing.Point(12, 434);
            this.mpAiconExpando.Name = "mpAiconExpando";
            this.mpAiconExpando.Size = new System.Drawing.Size(208, 25);
            this.mpAiconExpando.TabIndex = 9;
            this.mpAiconExpando.Text = "Aicon";
            // 
            // mpPhotoIndexLabel
            // 
            this.mpPhotoIndexLabel.Location = new System.Drawing.Point(13, 33);
            this.mpPhotoIndexLabel.Name = "mpPhotoIndexLabel";
            this.mpPhotoIndexLabel.Size = new System.Drawing.Size(115, 16);
            this.mpPhotoIndexLabel.TabIndex = 13;
            this.mpPhotoIndexLabel.Text = "Photo Index";
            // 
            // mpPhotoIndexTextBox
            // 
            this.mpPhotoIndexTextBox.Location = new System.Drawing.Point(19, 52);
            this.mpPhotoIndexTextBox.Name = "mpPhotoIndexTextBox";
            this.mpPhotoIndexTextBox.ReadOnly = true;
            this.mpPhotoIndexTextBox.Size = new System.Drawing.Size(157, 21);
            this.mpPhotoIndexTextBox.TabIndex = 14;
            this.mpPhotoIndexTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // mpPhotoPathLabel
            // 
            this.mpPhotoPathLabel.AutoSize = true;
            this.mpPhotoPathLabel.Location = new System.Drawing.Point(13, 81);
            this.mpPhotoPathLabel.Name = "mpPhotoPathLabel";
            this.mpPhotoPathLabel.Size = new System.Drawing.Size(60, 13);
            this.mpPhotoPathLabel.TabIndex = 73;
            this.mpPhotoPathLabel.Text = "Photo Path";
            // 
            // mpPhotoPathTextBox
            // 
            this.mpPhotoPathTextBox.Location = new System.Drawing.Point(16, 97);
            this.mpPhotoPathTextBox.Name = "mpPhotoPathTextBox";
            this.mpPhotoPathTextBox.Size = new System.Drawing.Size(160, 21);
            this.mpPhotoPathTextBox.TabIndex = 74;
            this.mpPhotoPathTextBox.TextChanged += new System.EventHandler(this.ControlValueChanged);
            // 
            // AcquisitionHandyScanGuiControl
            // 
            this.Controls.Add(this.mpTaskPane);
            this.Controls.Add(this.mpCameraTabControl);
            this.Name = "AcquisitionHandyScanGuiControl";
            this.Size = new System.Drawing.Size(936, 592);
            this.VisibleChanged += new System.EventHandler(this.AcquisitionHandyScanGuiControl_VisibleChanged);
            this.mpCameraTabControl.ResumeLayout(false);
            this.mpCamera0TabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mpLastImageUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpFirstImageUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpLaserPowerTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpTaskPane)).EndInit();
            this.mpTaskPane.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mpStatusExpando)).EndInit();
            this.mpStatusExpando.ResumeLayout(false);
            this.mpStatusExpando.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpDevicesExpando)).EndInit();
            this.mpDevicesExpando.ResumeLayout(false);
            this.mpDevicesExpando.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpLightingPowerTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpTriggerExpando)).EndInit();
            this.mpTriggerExpando.ResumeLayout(false);
            this.mpTriggerExpando.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpInternalTriggerExpando)).EndInit();
            this.mpInternalTriggerExpando.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mpInternalTriggerActiveLengthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpInternalTriggerInactiveLengthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpCamerasExpando)).EndInit();
            this.mpCamerasExpando.ResumeLayout(false);
            this.mpCamerasExpando.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpFrameRateNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpImageSequenceExpando)).EndInit();
            this.mpImageSequenceExpando.ResumeLayout(false);
            this.mpImageSequenceExpando.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpAiconExpando)).EndInit();
            this.mpAiconExpando.ResumeLayout(false);
            this.mpAiconExpando.PerformLayout();
            this.ResumeLayout(false);

		}
        #endregion

		#region Declarations
        private TabControl mpCameraTabControl;
        private TabPage mpCamera0TabPage;
        private ImageDisplayControl mpCamera0ImageDisplay;

        /// <summary>
        /// One display per camera, with slot 0 holding the designer-made mpCamera0ImageDisplay; the
        /// constructor creates the others and the matching tab pages.
        /// </summary>
        private ImageDisplayControl[] mpCameraImageDisplay;
        #endregion
		
		//Control arrary		
        private TabPage[] mpCameraTabPage;

        private TaskPane mpTaskPane;
        private Expando mpStatusExpando;
        private Label mpStatusLabel;
        private TextBox mpStatusTextBox;
        private TextBox mpFrameStateTextBox;
        private Label mpTemperatureLabel;
        private TextBox mpTemperatureTextBox;
        private Label mpDataTagLabel;
        private TextBox mpDataTagTextBox;
        private Label mpFirmwareLabel;
        private TextBox mpFirmwareTextBox;
        private Label mpTimestampLabel;
        private TextBox mpTimestamptextBox;
        private Expando mpDevicesExpando;
        private CheckBox mpLightingCheckBox;
        private CheckBox mpAutomaticLightingPowerCheckBox;
        private TrackBar mpLightingPowerTrackBar;
        private TextBox mpLightingPowerTextBox;
        private Label mpLightingPowerLabel;
        private Label mpLaserPowerLabel;
        private TextBox mpLaserPowerTextBox;
        private TrackBar mpLaserPowerTrackBar;
        private CheckBox mpLaserStrobingCheckBox;
        private Expando mpTriggerExpando;
        private Label mpTriggerModeLabel;
        private ComboBox mpTriggerModeComboBox;
        private Label mpTriggerStateLabel;
        private TextBox mpTriggerStateTextBox;
        private CheckBox mpCameraTriggerCheckBox;
        /// <summary>
        /// Ticks every 5000 ms once started; it is started when the control becomes visible and
        /// stopped in Dispose.
        /// </summary>
        private Timer mpUpdateInterfaceTimer;
        private Expando mpInternalTriggerExpando;
        private Label mpInternalTriggerActiveLengthLabel;
        private Label mpInternalTriggerInactiveLengthLabel;
        private NumericUpDown mpInternalTriggerActiveLengthNumericUpDown;
        private NumericUpDown mpInternalTriggerInactiveLengthNumericUpDown;
        private Label mpInternalTriggerPolarityLabel;
        private ComboBox mpInternalTriggerModeComboBox;
        private Expando mpCamerasExpando;
        private ListView mpCameraSerialNumberListView;
        private ColumnHeader mpCameraSerialNumberColumn1Header;
        private ColumnHeader mpCameraSerialNumberColumn2Header;
        private Label mpCameraSerialNumberLabel;
        private ComboBox mpCameraSerialNumberComboBox;
        private Label mpSynchroModeLabel;
        private ComboBox mpSynchroModeComboBox;
        private NumericUpDown mpFrameRateNumericUpDown;
        private Label mpFrameRateLabel;
        private Button mpCameraPropertiesButton;

		
		private CheckBox mpPreviewCheckBox;
        private Expando mpImageSequenceExpando;
        private CheckBox mpImageSaveCheckBox;
        private Label mpImageFileFormatLabel;
        private ComboBox mpImageFileFormatComboBox;
        private Label mpCurrentImageLabel;
        private TextBox mpCurrentImageTextBox;
        private Label mpFirstImageLabel;
        private NumericUpDown mpFirstImageUpDown;
        private Label mpLastImageLabel;
        private NumericUpDown mpLastImageUpDown;
        private Button mpResetButton;
        private Label mpPathLabel;
        private TextBox mpPathTextBox;
        private Button mpBrowseButton;
        /// <summary>
        /// Opened by the Browse button with an all-files filter; the chosen name goes into the
        /// read-only path box.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog mpImageFileSaveDialog;
        private Label mpPhotoPathLabel;
        private TextBox mpPhotoPathTextBox;
        private Expando mpAiconExpando;
        private Label mpPhotoIndexLabel;
        private TextBox mpPhotoIndexTextBox;
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
	}
}
