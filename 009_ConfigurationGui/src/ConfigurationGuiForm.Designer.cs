using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
namespace ConfigurationGui
{
    public partial class ConfigurationGuiForm : System.Windows.Forms.Form
    {
        // The designer variable "components" is declared once, in ConfigurationGuiForm.cs.

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationGuiForm));
            this.mpScannerTemplateVersionTextBox = new System.Windows.Forms.TextBox();
            this.mpScannerTemplateTextBox = new System.Windows.Forms.TextBox();
            this.mpOpenScannerTemplateButton = new System.Windows.Forms.Button();
            this.mpBlankScannerTemplateButton = new System.Windows.Forms.Button();
            this.mpSaveScannerTemplateButton = new System.Windows.Forms.Button();
            this.mpNewSessionButton = new System.Windows.Forms.Button();
            this.mpSessionFileLoadButton = new System.Windows.Forms.Button();
            this.mpSessionFileTextBox = new System.Windows.Forms.TextBox();
            this.mpSessionFileSaveButton = new System.Windows.Forms.Button();
            this.mpTrackerTemplateVersionTextBox = new System.Windows.Forms.TextBox();
            this.mpTrackerTemplateTextBox = new System.Windows.Forms.TextBox();
            this.mpOpenTrackerTemplateButton = new System.Windows.Forms.Button();
            this.mpBlankTrackerTemplateButton = new System.Windows.Forms.Button();
            this.mpSaveTrackerTemplateButton = new System.Windows.Forms.Button();
            this.mpPhotogrammetryTemplateVersionTextBox = new System.Windows.Forms.TextBox();
            this.mpPhotogrammetryTemplateTextBox = new System.Windows.Forms.TextBox();
            this.mpOpenPhotogrammetryTemplateButton = new System.Windows.Forms.Button();
            this.mpBlankPhotogrammetryTemplateButton = new System.Windows.Forms.Button();
            this.mpSavePhotogrammetryTemplateButton = new System.Windows.Forms.Button();
            this.mpOkButton = new System.Windows.Forms.Button();
            this.mpCancelButton = new System.Windows.Forms.Button();
            this.mpDefaultsButton = new System.Windows.Forms.Button();
            this.mpApplyButton = new System.Windows.Forms.Button();
            this.mpRestoreButton = new System.Windows.Forms.Button();
            this.mpBufferStatusTimer = new System.Windows.Forms.Timer(this.components);
            this.mpProcessResetButton = new System.Windows.Forms.Button();
            this.mpProcessStepButton = new System.Windows.Forms.Button();
            this.mpProcessResumeButton = new System.Windows.Forms.Button();
            this.mpProcessStopButton = new System.Windows.Forms.Button();
            this.mpProcessSuspendButton = new System.Windows.Forms.Button();
            this.mpProcessStartButton = new System.Windows.Forms.Button();
            this.mpDataTagTextBox = new System.Windows.Forms.TextBox();
            this.mpDataTagLabel = new System.Windows.Forms.Label();
            this.mpProcessModeComboBox = new System.Windows.Forms.ComboBox();
            this.mpProcessModeLabel = new System.Windows.Forms.Label();
            this.mpScannerTabPage = new System.Windows.Forms.TabPage();
            this.mpScannerPanel = new System.Windows.Forms.Panel();
            this.mpScannerTabControl = new System.Windows.Forms.TabControl();
            this.mpProcessFlowsTabPage = new System.Windows.Forms.TabPage();
            this.mpBuffersGroupBox = new System.Windows.Forms.GroupBox();
            this.mpTransformed3dImageArrayBufferLengthUpDown = new System.Windows.Forms.NumericUpDown();
            this.mpTransformed3dImageArrayBufferProgressBar = new System.Windows.Forms.ProgressBar();
            this.mp3dImageCopyArrayBufferLengthUpDown = new System.Windows.Forms.NumericUpDown();
            this.mp3dImageCopyArrayBufferProgressBar = new System.Windows.Forms.ProgressBar();
            this.mp3dImageArrayBufferLengthUpDown = new System.Windows.Forms.NumericUpDown();
            this.mp3dImageArrayBufferProgressBar = new System.Windows.Forms.ProgressBar();
            this.mpImageArrayBufferLengthUpDown = new System.Windows.Forms.NumericUpDown();
            this.mpImageArrayBufferProgressBar = new System.Windows.Forms.ProgressBar();
            this.mpCurve2dArrayBufferLengthUpDown = new System.Windows.Forms.NumericUpDown();
            this.mpCurve2dArrayBufferProgressBar = new System.Windows.Forms.ProgressBar();
            this.mpPositioning2dFeaturesArrayBufferLengthUpDown = new System.Windows.Forms.NumericUpDown();
            this.mpPositioning2dFeaturesArrayBufferProgressBar = new System.Windows.Forms.ProgressBar();
            this.mpScanCommandArrayBufferProgressBar = new System.Windows.Forms.ProgressBar();
            this.mpPose3dArrayBufferLengthUpDown = new System.Windows.Forms.NumericUpDown();
            this.mpScanCommandArrayBufferLengthUpDown = new System.Windows.Forms.NumericUpDown();
            this.mpPose3dArrayBufferProgressBar = new System.Windows.Forms.ProgressBar();
            this.mpCurve3dArrayBufferProgressBar = new System.Windows.Forms.ProgressBar();
            this.mpCurve3dArrayBufferLengthUpDown = new System.Windows.Forms.NumericUpDown();
            this.mpProcessesGroupBox = new System.Windows.Forms.GroupBox();
            this.mpAcquisitionProcessTextBox = new System.Windows.Forms.TextBox();
            this.mpImageProcessingProcessTextBox = new System.Windows.Forms.TextBox();
            this.mpPositioningProcessTextBox = new System.Windows.Forms.TextBox();
            this.mpCurveReconstructionProcessTextBox = new System.Windows.Forms.TextBox();
            this.mpSurfaceReconstructionProcessTextBox = new System.Windows.Forms.TextBox();
            this.mpAcquisitionProcessChangeButton = new System.Windows.Forms.Button();
            this.mpImageProcessingProcessChangeButton = new System.Windows.Forms.Button();
            this.mpSurfaceReconstructionProcessImportButton = new System.Windows.Forms.Button();
            this.mpPositioningProcessChangeButton = new System.Windows.Forms.Button();
            this.mpCurveReconstructionProcessImportButton = new System.Windows.Forms.Button();
            this.mpCurveReconstructionProcessChangeButton = new System.Windows.Forms.Button();
            this.mpPositioningProcessImportButton = new System.Windows.Forms.Button();
            this.mpSurfaceReconstructionProcessChangeButton = new System.Windows.Forms.Button();
            this.mpImageProcessingProcessImportButton = new System.Windows.Forms.Button();
            this.mpAcquisitionProcessImportButton = new System.Windows.Forms.Button();
            this.mpSensorParametersTextBox = new System.Windows.Forms.TextBox();
            this.mpSensorParametersImportButton = new System.Windows.Forms.Button();
            this.mpSensorParametersChangeButton = new System.Windows.Forms.Button();
            this.mpAcquisitionTabPage = new System.Windows.Forms.TabPage();
            this.mpImageProcessingTabPage = new System.Windows.Forms.TabPage();
            this.mpPositioningTabPage = new System.Windows.Forms.TabPage();
            this.mpCurveReconstructionTabPage = new System.Windows.Forms.TabPage();
            this.mpSurfaceReconstructionTabPage = new System.Windows.Forms.TabPage();
            this.mpSensorParametersTabPage = new System.Windows.Forms.TabPage();
            this.mpPhotogrammetryTabPage = new System.Windows.Forms.TabPage();
            this.mpGeneralTabPage = new System.Windows.Forms.TabPage();
            this.mpMainControl = new System.Windows.Forms.TabControl();
            this.mpLogTabPage = new System.Windows.Forms.TabPage();
            System.Windows.Forms.GroupBox mpScannerTemplateGroupBox;
            System.Windows.Forms.Label mpScannerTemplateVersionLabel;
            System.Windows.Forms.GroupBox mpTrackerTemplateGroupBox;
            System.Windows.Forms.Label mpTrackerTemplateVersionLabel;
            System.Windows.Forms.GroupBox mpSessionGroupBox;
            System.Windows.Forms.Label mpTransformed3dImageArrayBufferLengthLabel;
            System.Windows.Forms.Label mp3dImageCopyArrayBufferLengthLabel;
            System.Windows.Forms.Label mp3dImageArrayBufferLengthLabel;
            System.Windows.Forms.Label mpImageArrayBufferLengthLabel;
            System.Windows.Forms.Label mpCurve2dArrayBufferLengthLabel;
            System.Windows.Forms.Label mpPositioning2dFeaturesArrayBufferLengthLabel;
            System.Windows.Forms.Label mpPose3dArrayBufferLengthLabel;
            System.Windows.Forms.Label mpScanCommandArrayBufferLengthLabel;
            System.Windows.Forms.Label mpCurve3dArrayBufferLengthLabel;
            System.Windows.Forms.Label mpAcquisitionProcessLabel;
            System.Windows.Forms.Label mpImageProcessingProcessLabel;
            System.Windows.Forms.Label mpPositioningProcessLabel;
            System.Windows.Forms.Label mpCurveReconstructionProcessLabel;
            System.Windows.Forms.Label mpSurfaceReconstructionProcessLabel;
            System.Windows.Forms.Label mpSensorParametersLabel;
            System.Windows.Forms.GroupBox mpPhotogrammetryTemplateGroupBox;
            System.Windows.Forms.Label mpPhotogrammetryTemplateVersionLabel;
            mpScannerTemplateGroupBox = new System.Windows.Forms.GroupBox();
            mpScannerTemplateVersionLabel = new System.Windows.Forms.Label();
            mpTrackerTemplateGroupBox = new System.Windows.Forms.GroupBox();
            mpTrackerTemplateVersionLabel = new System.Windows.Forms.Label();
            mpSessionGroupBox = new System.Windows.Forms.GroupBox();
            mpTransformed3dImageArrayBufferLengthLabel = new System.Windows.Forms.Label();
            mp3dImageCopyArrayBufferLengthLabel = new System.Windows.Forms.Label();
            mp3dImageArrayBufferLengthLabel = new System.Windows.Forms.Label();
            mpImageArrayBufferLengthLabel = new System.Windows.Forms.Label();
            mpCurve2dArrayBufferLengthLabel = new System.Windows.Forms.Label();
            mpPositioning2dFeaturesArrayBufferLengthLabel = new System.Windows.Forms.Label();
            mpPose3dArrayBufferLengthLabel = new System.Windows.Forms.Label();
            mpScanCommandArrayBufferLengthLabel = new System.Windows.Forms.Label();
            mpCurve3dArrayBufferLengthLabel = new System.Windows.Forms.Label();
            mpAcquisitionProcessLabel = new System.Windows.Forms.Label();
            mpImageProcessingProcessLabel = new System.Windows.Forms.Label();
            mpPositioningProcessLabel = new System.Windows.Forms.Label();
            mpCurveReconstructionProcessLabel = new System.Windows.Forms.Label();
            mpSurfaceReconstructionProcessLabel = new System.Windows.Forms.Label();
            mpSensorParametersLabel = new System.Windows.Forms.Label();
            mpPhotogrammetryTemplateGroupBox = new System.Windows.Forms.GroupBox();
            mpPhotogrammetryTemplateVersionLabel = new System.Windows.Forms.Label();
            mpScannerTemplateGroupBox.SuspendLayout();
            mpTrackerTemplateGroupBox.SuspendLayout();
            mpSessionGroupBox.SuspendLayout();
            mpPhotogrammetryTemplateGroupBox.SuspendLayout();
            this.mpScannerTabPage.SuspendLayout();
            this.mpScannerPanel.SuspendLayout();
            this.mpScannerTabControl.SuspendLayout();
            this.mpProcessFlowsTabPage.SuspendLayout();
            this.mpBuffersGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpTransformed3dImageArrayBufferLengthUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mp3dImageCopyArrayBufferLengthUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mp3dImageArrayBufferLengthUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpImageArrayBufferLengthUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpCurve2dArrayBufferLengthUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpPositioning2dFeaturesArrayBufferLengthUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpPose3dArrayBufferLengthUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpScanCommandArrayBufferLengthUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpCurve3dArrayBufferLengthUpDown)).BeginInit();
            this.mpProcessesGroupBox.SuspendLayout();
            this.mpGeneralTabPage.SuspendLayout();
            this.mpMainControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // mpScannerTemplateGroupBox
            // 
            mpScannerTemplateGroupBox.Controls.Add(this.mpScannerTemplateVersionTextBox);
            mpScannerTemplateGroupBox.Controls.Add(mpScannerTemplateVersionLabel);
            mpScannerTemplateGroupBox.Controls.Add(this.mpScannerTemplateTextBox);
            mpScannerTemplateGroupBox.Controls.Add(this.mpOpenScannerTemplateButton);
            mpScannerTemplateGroupBox.Controls.Add(this.mpBlankScannerTemplateButton);
            mpScannerTemplateGroupBox.Controls.Add(this.mpSaveScannerTemplateButton);
            resources.ApplyResources(mpScannerTemplateGroupBox, "mpScannerTemplateGroupBox");
            mpScannerTemplateGroupBox.Name = "mpScannerTemplateGroupBox";
            mpScannerTemplateGroupBox.TabStop = false;
            // 
            // mpScannerTemplateVersionTextBox
            // 
            resources.ApplyResources(this.mpScannerTemplateVersionTextBox, "mpScannerTemplateVersionTextBox");
            this.mpScannerTemplateVersionTextBox.Name = "mpScannerTemplateVersionTextBox";
            this.mpScannerTemplateVersionTextBox.ReadOnly = true;
            // 
            // mpScannerTemplateVersionLabel
            // 
            resources.ApplyResources(mpScannerTemplateVersionLabel, "mpScannerTemplateVersionLabel");
            mpScannerTemplateVersionLabel.Name = "mpScannerTemplateVersionLabel";
            // 
            // mpScannerTemplateTextBox
            // 
            resources.ApplyResources(this.mpScannerTemplateTextBox, "mpScannerTemplateTextBox");
            this.mpScannerTemplateTextBox.Name = "mpScannerTemplateTextBox";
            this.mpScannerTemplateTextBox.ReadOnly = true;
            // 
            // mpOpenScannerTemplateButton
            // 
            resources.ApplyResources(this.mpOpenScannerTemplateButton, "mpOpenScannerTemplateButton");
            this.mpOpenScannerTemplateButton.Name = "mpOpenScannerTemplateButton";
            this.mpOpenScannerTemplateButton.Click += new System.EventHandler(this.mpOpenScannerTemplateButton_Click);
            // 
            // mpBlankScannerTemplateButton
            // 
            resources.ApplyResources(this.mpBlankScannerTemplateButton, "mpBlankScannerTemplateButton");
            this.mpBlankScannerTemplateButton.Name = "mpBlankScannerTemplateButton";
            this.mpBlankScannerTemplateButton.Click += new System.EventHandler(this.mpBlankScannerTemplateButton_Click);
            // 
            // mpSaveScannerTemplateButton
            // 
            resources.ApplyResources(this.mpSaveScannerTemplateButton, "mpSaveScannerTemplateButton");
            this.mpSaveScannerTemplateButton.Name = "mpSaveScannerTemplateButton";
            this.mpSaveScannerTemplateButton.Click += new System.EventHandler(this.mpSaveScannerTemplateButton_Click);
            // 
            // mpTrackerTemplateGroupBox
            // 
            mpTrackerTemplateGroupBox.Controls.Add(this.mpTrackerTemplateVersionTextBox);
            mpTrackerTemplateGroupBox.Controls.Add(mpTrackerTemplateVersionLabel);
            mpTrackerTemplateGroupBox.Controls.Add(this.mpTrackerTemplateTextBox);
            mpTrackerTemplateGroupBox.Controls.Add(this.mpOpenTrackerTemplateButton);
            mpTrackerTemplateGroupBox.Controls.Add(this.mpBlankTrackerTemplateButton);
            mpTrackerTemplateGroupBox.Controls.Add(this.mpSaveTrackerTemplateButton);
            resources.ApplyResources(mpTrackerTemplateGroupBox, "mpTrackerTemplateGroupBox");
            mpTrackerTemplateGroupBox.Name = "mpTrackerTemplateGroupBox";
            mpTrackerTemplateGroupBox.TabStop = false;
            // 
            // mpTrackerTemplateVersionTextBox
            // 
            resources.ApplyResources(this.mpTrackerTemplateVersionTextBox, "mpTrackerTemplateVersionTextBox");
            this.mpTrackerTemplateVersionTextBox.Name = "mpTrackerTemplateVersionTextBox";
            this.mpTrackerTemplateVersionTextBox.ReadOnly = true;
            // 
            // mpTrackerTemplateVersionLabel
            // 
            resources.ApplyResources(mpTrackerTemplateVersionLabel, "mpTrackerTemplateVersionLabel");
            mpTrackerTemplateVersionLabel.Name = "mpTrackerTemplateVersionLabel";
            // 
            // mpTrackerTemplateTextBox
            // 
            resources.ApplyResources(this.mpTrackerTemplateTextBox, "mpTrackerTemplateTextBox");
            this.mpTrackerTemplateTextBox.Name = "mpTrackerTemplateTextBox";
            this.mpTrackerTemplateTextBox.ReadOnly = true;
            // 
            // mpOpenTrackerTemplateButton
            // 
            resources.ApplyResources(this.mpOpenTrackerTemplateButton, "mpOpenTrackerTemplateButton");
            this.mpOpenTrackerTemplateButton.Name = "mpOpenTrackerTemplateButton";
            this.mpOpenTrackerTemplateButton.Click += new System.EventHandler(this.mpOpenTrackerTemplateButton_Click);
            // 
            // mpBlankTrackerTemplateButton
            // 
            resources.ApplyResources(this.mpBlankTrackerTemplateButton, "mpBlankTrackerTemplateButton");
            this.mpBlankTrackerTemplateButton.Name = "mpBlankTrackerTemplateButton";
            this.mpBlankTrackerTemplateButton.Click += new System.EventHandler(this.mpBlankTrackerTemplateButton_Click);
            // 
            // mpSaveTrackerTemplateButton
            // 
            resources.ApplyResources(this.mpSaveTrackerTemplateButton, "mpSaveTrackerTemplateButton");
            this.mpSaveTrackerTemplateButton.Name = "mpSaveTrackerTemplateButton";
            this.mpSaveTrackerTemplateButton.Click += new System.EventHandler(this.mpSaveTrackerTemplateButton_Click);
            // 
            // mpSessionGroupBox
            // 
            mpSessionGroupBox.Controls.Add(this.mpNewSessionButton);
            mpSessionGroupBox.Controls.Add(this.mpSessionFileLoadButton);
            mpSessionGroupBox.Controls.Add(this.mpSessionFileTextBox);
            mpSessionGroupBox.Controls.Add(this.mpSessionFileSaveButton);
            resources.ApplyResources(mpSessionGroupBox, "mpSessionGroupBox");
            mpSessionGroupBox.Name = "mpSessionGroupBox";
            mpSessionGroupBox.TabStop = false;
            // 
            // mpNewSessionButton
            // 
            resources.ApplyResources(this.mpNewSessionButton, "mpNewSessionButton");
            this.mpNewSessionButton.Name = "mpNewSessionButton";
            this.mpNewSessionButton.Click += new System.EventHandler(this.mpNewSessionButton_Click);
            // 
            // mpSessionFileLoadButton
            // 
            resources.ApplyResources(this.mpSessionFileLoadButton, "mpSessionFileLoadButton");
            this.mpSessionFileLoadButton.Name = "mpSessionFileLoadButton";
            this.mpSessionFileLoadButton.Click += new System.EventHandler(this.mpSessionFileLoadButton_Click);
            // 
            // mpSessionFileTextBox
            // 
            resources.ApplyResources(this.mpSessionFileTextBox, "mpSessionFileTextBox");
            this.mpSessionFileTextBox.Name = "mpSessionFileTextBox";
            this.mpSessionFileTextBox.ReadOnly = true;
            // 
            // mpSessionFileSaveButton
            // 
            resources.ApplyResources(this.mpSessionFileSaveButton, "mpSessionFileSaveButton");
            this.mpSessionFileSaveButton.Name = "mpSessionFileSaveButton";
            this.mpSessionFileSaveButton.Click += new System.EventHandler(this.mpSessionFileSaveButton_Click);
            // 
            // mpPhotogrammetryTemplateGroupBox
            // 
            mpPhotogrammetryTemplateGroupBox.Controls.Add(this.mpPhotogrammetryTemplateVersionTextBox);
            mpPhotogrammetryTemplateGroupBox.Controls.Add(mpPhotogrammetryTemplateVersionLabel);
            mpPhotogrammetryTemplateGroupBox.Controls.Add(this.mpPhotogrammetryTemplateTextBox);
            mpPhotogrammetryTemplateGroupBox.Controls.Add(this.mpOpenPhotogrammetryTemplateButton);
            mpPhotogrammetryTemplateGroupBox.Controls.Add(this.mpBlankPhotogrammetryTemplateButton);
            mpPhotogrammetryTemplateGroupBox.Controls.Add(this.mpSavePhotogrammetryTemplateButton);
            resources.ApplyResources(mpPhotogrammetryTemplateGroupBox, "mpPhotogrammetryTemplateGroupBox");
            mpPhotogrammetryTemplateGroupBox.Name = "mpPhotogrammetryTemplateGroupBox";
            mpPhotogrammetryTemplateGroupBox.TabStop = false;
            // 
            // mpPhotogrammetryTemplateVersionTextBox
            // 
            resources.ApplyResources(this.mpPhotogrammetryTemplateVersionTextBox, "mpPhotogrammetryTemplateVersionTextBox");
            this.mpPhotogrammetryTemplateVersionTextBox.Name = "mpPhotogrammetryTemplateVersionTextBox";
            this.mpPhotogrammetryTemplateVersionTextBox.ReadOnly = true;
            // 
            // mpPhotogrammetryTemplateVersionLabel
            // 
            resources.ApplyResources(mpPhotogrammetryTemplateVersionLabel, "mpPhotogrammetryTemplateVersionLabel");
            mpPhotogrammetryTemplateVersionLabel.Name = "mpPhotogrammetryTemplateVersionLabel";
            // 
            // mpPhotogrammetryTemplateTextBox
            // 
            resources.ApplyResources(this.mpPhotogrammetryTemplateTextBox, "mpPhotogrammetryTemplateTextBox");
            this.mpPhotogrammetryTemplateTextBox.Name = "mpPhotogrammetryTemplateTextBox";
            this.mpPhotogrammetryTemplateTextBox.ReadOnly = true;
            // 
            // mpOpenPhotogrammetryTemplateButton
            // 
            resources.ApplyResources(this.mpOpenPhotogrammetryTemplateButton, "mpOpenPhotogrammetryTemplateButton");
            this.mpOpenPhotogrammetryTemplateButton.Name = "mpOpenPhotogrammetryTemplateButton";
            this.mpOpenPhotogrammetryTemplateButton.Click += new System.EventHandler(this.mpOpenPhotogrammetryTemplateButton_Click);
            // 
            // mpBlankPhotogrammetryTemplateButton
            // 
            resources.ApplyResources(this.mpBlankPhotogrammetryTemplateButton, "mpBlankPhotogrammetryTemplateButton");
            this.mpBlankPhotogrammetryTemplateButton.Name = "mpBlankPhotogrammetryTemplateButton";
            this.mpBlankPhotogrammetryTemplateButton.Click += new System.EventHandler(this.mpBlankPhotogrammetryTemplateButton_Click);
            // 
            // mpSavePhotogrammetryTemplateButton
            // 
            resources.ApplyResources(this.mpSavePhotogrammetryTemplateButton, "mpSavePhotogrammetryTemplateButton");
            this.mpSavePhotogrammetryTemplateButton.Name = "mpSavePhotogrammetryTemplateButton";
            this.mpSavePhotogrammetryTemplateButton.Click += new System.EventHandler(this.mpSavePhotogrammetryTemplateButton_Click);
            // 
            // mpTransformed3dImageArrayBufferLengthLabel
            // 
            resources.ApplyResources(mpTransformed3dImageArrayBufferLengthLabel, "mpTransformed3dImageArrayBufferLengthLabel");
            mpTransformed3dImageArrayBufferLengthLabel.Name = "mpTransformed3dImageArrayBufferLengthLabel";
            // 
            // mp3dImageCopyArrayBufferLengthLabel
            // 
            resources.ApplyResources(mp3dImageCopyArrayBufferLengthLabel, "mp3dImageCopyArrayBufferLengthLabel");
            mp3dImageCopyArrayBufferLengthLabel.Name = "mp3dImageCopyArrayBufferLengthLabel";
            // 
            // mp3dImageArrayBufferLengthLabel
            // 
            resources.ApplyResources(mp3dImageArrayBufferLengthLabel, "mp3dImageArrayBufferLengthLabel");
            mp3dImageArrayBufferLengthLabel.Name = "mp3dImageArrayBufferLengthLabel";
            // 
            // mpImageArrayBufferLengthLabel
            // 
            resources.ApplyResources(mpImageArrayBufferLengthLabel, "mpImageArrayBufferLengthLabel");
            mpImageArrayBufferLengthLabel.Name = "mpImageArrayBufferLengthLabel";
            // 
            // mpCurve2dArrayBufferLengthLabel
            // 
            resources.ApplyResources(mpCurve2dArrayBufferLengthLabel, "mpCurve2dArrayBufferLengthLabel");
            mpCurve2dArrayBufferLengthLabel.Name = "mpCurve2dArrayBufferLengthLabel";
            // 
            // mpPositioning2dFeaturesArrayBufferLengthLabel
            // 
            resources.ApplyResources(mpPositioning2dFeaturesArrayBufferLengthLabel, "mpPositioning2dFeaturesArrayBufferLengthLabel");
            mpPositioning2dFeaturesArrayBufferLengthLabel.Name = "mpPositioning2dFeaturesArrayBufferLengthLabel";
            // 
            // mpPose3dArrayBufferLengthLabel
            // 
            resources.ApplyResources(mpPose3dArrayBufferLengthLabel, "mpPose3dArrayBufferLengthLabel");
            mpPose3dArrayBufferLengthLabel.Name = "mpPose3dArrayBufferLengthLabel";
            // 
            // mpScanCommandArrayBufferLengthLabel
            // 
            resources.ApplyResources(mpScanCommandArrayBufferLengthLabel, "mpScanCommandArrayBufferLengthLabel");
            mpScanCommandArrayBufferLengthLabel.Name = "mpScanCommandArrayBufferLengthLabel";
            // 
            // mpCurve3dArrayBufferLengthLabel
            // 
            resources.ApplyResources(mpCurve3dArrayBufferLengthLabel, "mpCurve3dArrayBufferLengthLabel");
            mpCurve3dArrayBufferLengthLabel.Name = "mpCurve3dArrayBufferLengthLabel";
            // 
            // mpOkButton
            // 
            resources.ApplyResources(this.mpOkButton, "mpOkButton");
            this.mpOkButton.Name = "mpOkButton";
            this.mpOkButton.Click += new System.EventHandler(this.mpOkButton_Click);
            // 
            // mpCancelButton
            // 
            resources.ApplyResources(this.mpCancelButton, "mpCancelButton");
            this.mpCancelButton.Name = "mpCancelButton";
            this.mpCancelButton.Click += new System.EventHandler(this.mpCancelButton_Click);
            // 
            // mpDefaultsButton
            // 
            resources.ApplyResources(this.mpDefaultsButton, "mpDefaultsButton");
            this.mpDefaultsButton.Name = "mpDefaultsButton";
            this.mpDefaultsButton.Click += new System.EventHandler(this.mpDefaultsButton_Click);
            // 
            // mpApplyButton
            // 
            resources.ApplyResources(this.mpApplyButton, "mpApplyButton");
            this.mpApplyButton.Name = "mpApplyButton";
            this.mpApplyButton.Click += new System.EventHandler(this.mpApplyButton_Click);
            // 
            // mpRestoreButton
            // 
            resources.ApplyResources(this.mpRestoreButton, "mpRestoreButton");
            this.mpRestoreButton.Name = "mpRestoreButton";
            this.mpRestoreButton.Click += new System.EventHandler(this.mpRestoreButton_Click);
            // 
            // mpBufferStatusTimer
            // 
            this.mpBufferStatusTimer.Tick += new System.EventHandler(this.mpBufferStatusTimer_Tick);
            // 
            // mpProcessResetButton
            // 
            resources.ApplyResources(this.mpProcessResetButton, "mpProcessResetButton");
            this.mpProcessResetButton.Name = "mpProcessResetButton";
            this.mpProcessResetButton.Click += new System.EventHandler(this.mpProcessResetButton_Click);
            // 
            // mpProcessStepButton
            // 
            resources.ApplyResources(this.mpProcessStepButton, "mpProcessStepButton");
            this.mpProcessStepButton.Name = "mpProcessStepButton";
            this.mpProcessStepButton.Click += new System.EventHandler(this.mpProcessStepButton_Click);
            // 
            // mpProcessResumeButton
            // 
            resources.ApplyResources(this.mpProcessResumeButton, "mpProcessResumeButton");
            this.mpProcessResumeButton.Name = "mpProcessResumeButton";
            this.mpProcessResumeButton.Click += new System.EventHandler(this.mpProcessResumeButton_Click);
            // 
            // mpProcessStopButton
            // 
            resources.ApplyResources(this.mpProcessStopButton, "mpProcessStopButton");
            this.mpProcessStopButton.Name = "mpProcessStopButton";
            this.mpProcessStopButton.Click += new System.EventHandler(this.mpProcessStopButton_Click);
            // 
            // mpProcessSuspendButton
            // 
            resources.ApplyResources(this.mpProcessSuspendButton, "mpProcessSuspendButton");
            this.mpProcessSuspendButton.Name = "mpProcessSuspendButton";
            this.mpProcessSuspendButton.Click += new System.EventHandler(this.mpProcessSuspendButton_Click);
            // 
            // mpProcessStartButton
            // 
            resources.ApplyResources(this.mpProcessStartButton, "mpProcessStartButton");
            this.mpProcessStartButton.Name = "mpProcessStartButton";
            this.mpProcessStartButton.Click += new System.EventHandler(this.mpProcessStartButton_Click);
            // 
            // mpDataTagTextBox
            // 
            resources.ApplyResources(this.mpDataTagTextBox, "mpDataTagTextBox");
            this.mpDataTagTextBox.Name = "mpDataTagTextBox";
            this.mpDataTagTextBox.ReadOnly = true;
            // 
            // mpDataTagLabel
            // 
            this.mpDataTagLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.mpDataTagLabel, "mpDataTagLabel");
            this.mpDataTagLabel.Name = "mpDataTagLabel";
            // 
            // mpProcessModeComboBox
            // 
            resources.ApplyResources(this.mpProcessModeComboBox, "mpProcessModeComboBox");
            this.mpProcessModeComboBox.Items.AddRange(new object[] {
            resources.GetString("mpProcessModeComboBox.Items"),
            resources.GetString("mpProcessModeComboBox.Items1"),
            resources.GetString("mpProcessModeComboBox.Items2"),
            resources.GetString("mpProcessModeComboBox.Items3"),
            resources.GetString("mpProcessModeComboBox.Items4"),
            resources.GetString("mpProcessModeComboBox.Items5"),
            resources.GetString("mpProcessModeComboBox.Items6"),
            resources.GetString("mpProcessModeComboBox.Items7")});
            this.mpProcessModeComboBox.Name = "mpProcessModeComboBox";
            this.mpProcessModeComboBox.SelectedIndexChanged += new System.EventHandler(this.mpProcessModeComboBox_SelectedIndexChanged);
            // 
            // mpProcessModeLabel
            // 
            resources.ApplyResources(this.mpProcessModeLabel, "mpProcessModeLabel");
            this.mpProcessModeLabel.Name = "mpProcessModeLabel";
            // 
            // mpScannerTabPage
            // 
            this.mpScannerTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.mpScannerTabPage.Controls.Add(this.mpScannerPanel);
            this.mpScannerTabPage.Controls.Add(this.mpScannerTabControl);
            resources.ApplyResources(this.mpScannerTabPage, "mpScannerTabPage");
            this.mpScannerTabPage.Name = "mpScannerTabPage";
            // 
            // mpScannerPanel
            // 
            this.mpScannerPanel.BackColor = System.Drawing.SystemColors.Control;
            this.mpScannerPanel.Controls.Add(this.mpProcessModeLabel);
            this.mpScannerPanel.Controls.Add(this.mpApplyButton);
            this.mpScannerPanel.Controls.Add(this.mpProcessModeComboBox);
            this.mpScannerPanel.Controls.Add(this.mpProcessResetButton);
            this.mpScannerPanel.Controls.Add(this.mpDataTagTextBox);
            this.mpScannerPanel.Controls.Add(this.mpProcessStopButton);
            this.mpScannerPanel.Controls.Add(this.mpDataTagLabel);
            this.mpScannerPanel.Controls.Add(this.mpProcessResumeButton);
            this.mpScannerPanel.Controls.Add(this.mpDefaultsButton);
            this.mpScannerPanel.Controls.Add(this.mpProcessSuspendButton);
            this.mpScannerPanel.Controls.Add(this.mpProcessStartButton);
            this.mpScannerPanel.Controls.Add(this.mpRestoreButton);
            this.mpScannerPanel.Controls.Add(this.mpProcessStepButton);
            this.mpScannerPanel.Controls.Add(this.mpOkButton);
            this.mpScannerPanel.Controls.Add(this.mpCancelButton);
            resources.ApplyResources(this.mpScannerPanel, "mpScannerPanel");
            this.mpScannerPanel.Name = "mpScannerPanel";
            // 
            // mpScannerTabControl
            // 
            this.mpScannerTabControl.Controls.Add(this.mpProcessFlowsTabPage);
            this.mpScannerTabControl.Controls.Add(this.mpAcquisitionTabPage);
            this.mpScannerTabControl.Controls.Add(this.mpImageProcessingTabPage);
            this.mpScannerTabControl.Controls.Add(this.mpPositioningTabPage);
            this.mpScannerTabControl.Controls.Add(this.mpCurveReconstructionTabPage);
            this.mpScannerTabControl.Controls.Add(this.mpSurfaceReconstructionTabPage);
            this.mpScannerTabControl.Controls.Add(this.mpSensorParametersTabPage);
            resources.ApplyResources(this.mpScannerTabControl, "mpScannerTabControl");
            this.mpScannerTabControl.Name = "mpScannerTabControl";
            this.mpScannerTabControl.SelectedIndex = 0;
            // 
            // mpProcessFlowsTabPage
            // 
            this.mpProcessFlowsTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.mpProcessFlowsTabPage.Controls.Add(this.mpBuffersGroupBox);
            this.mpProcessFlowsTabPage.Controls.Add(this.mpProcessesGroupBox);
            resources.ApplyResources(this.mpProcessFlowsTabPage, "mpProcessFlowsTabPage");
            this.mpProcessFlowsTabPage.Name = "mpProcessFlowsTabPage";
            // 
            // mpBuffersGroupBox
            // 
            this.mpBuffersGroupBox.Controls.Add(mpTransformed3dImageArrayBufferLengthLabel);
            this.mpBuffersGroupBox.Controls.Add(this.mpTransformed3dImageArrayBufferLengthUpDown);
            this.mpBuffersGroupBox.Controls.Add(this.mpTransformed3dImageArrayBufferProgressBar);
            this.mpBuffersGroupBox.Controls.Add(mp3dImageCopyArrayBufferLengthLabel);
            this.mpBuffersGroupBox.Controls.Add(this.mp3dImageCopyArrayBufferLengthUpDown);
            this.mpBuffersGroupBox.Controls.Add(this.mp3dImageCopyArrayBufferProgressBar);
            this.mpBuffersGroupBox.Controls.Add(mp3dImageArrayBufferLengthLabel);
            this.mpBuffersGroupBox.Controls.Add(this.mp3dImageArrayBufferLengthUpDown);
            this.mpBuffersGroupBox.Controls.Add(this.mp3dImageArrayBufferProgressBar);
            this.mpBuffersGroupBox.Controls.Add(mpImageArrayBufferLengthLabel);
            this.mpBuffersGroupBox.Controls.Add(this.mpImageArrayBufferLengthUpDown);
            this.mpBuffersGroupBox.Controls.Add(this.mpImageArrayBufferProgressBar);
            this.mpBuffersGroupBox.Controls.Add(mpCurve2dArrayBufferLengthLabel);
            this.mpBuffersGroupBox.Controls.Add(this.mpCurve2dArrayBufferLengthUpDown);
            this.mpBuffersGroupBox.Controls.Add(this.mpCurve2dArrayBufferProgressBar);
            this.mpBuffersGroupBox.Controls.Add(mpPositioning2dFeaturesArrayBufferLengthLabel);
            this.mpBuffersGroupBox.Controls.Add(this.mpPositioning2dFeaturesArrayBufferLengthUpDown);
            this.mpBuffersGroupBox.Controls.Add(this.mpPositioning2dFeaturesArrayBufferProgressBar);
            this.mpBuffersGroupBox.Controls.Add(mpPose3dArrayBufferLengthLabel);
            this.mpBuffersGroupBox.Controls.Add(this.mpScanCommandArrayBufferProgressBar);
            this.mpBuffersGroupBox.Controls.Add(this.mpPose3dArrayBufferLengthUpDown);
            this.mpBuffersGroupBox.Controls.Add(this.mpScanCommandArrayBufferLengthUpDown);
            this.mpBuffersGroupBox.Controls.Add(this.mpPose3dArrayBufferProgressBar);
            this.mpBuffersGroupBox.Controls.Add(mpScanCommandArrayBufferLengthLabel);
            this.mpBuffersGroupBox.Controls.Add(mpCurve3dArrayBufferLengthLabel);
            this.mpBuffersGroupBox.Controls.Add(this.mpCurve3dArrayBufferProgressBar);
            this.mpBuffersGroupBox.Controls.Add(this.mpCurve3dArrayBufferLengthUpDown);
            resources.ApplyResources(this.mpBuffersGroupBox, "mpBuffersGroupBox");
            this.mpBuffersGroupBox.Name = "mpBuffersGroupBox";
            this.mpBuffersGroupBox.TabStop = false;
            // 
            // mpTransformed3dImageArrayBufferLengthUpDown
            // 
            resources.ApplyResources(this.mpTransformed3dImageArrayBufferLengthUpDown, "mpTransformed3dImageArrayBufferLengthUpDown");
            this.mpTransformed3dImageArrayBufferLengthUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mpTransformed3dImageArrayBufferLengthUpDown.Name = "mpTransformed3dImageArrayBufferLengthUpDown";
            this.mpTransformed3dImageArrayBufferLengthUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mpTransformed3dImageArrayBufferLengthUpDown.ValueChanged += new System.EventHandler(this.mpBufferLengthUpDown_ValueChanged);
            // 
            // mpTransformed3dImageArrayBufferProgressBar
            // 
            resources.ApplyResources(this.mpTransformed3dImageArrayBufferProgressBar, "mpTransformed3dImageArrayBufferProgressBar");
            this.mpTransformed3dImageArrayBufferProgressBar.Name = "mpTransformed3dImageArrayBufferProgressBar";
            // 
            // mp3dImageCopyArrayBufferLengthUpDown
            // 
            resources.ApplyResources(this.mp3dImageCopyArrayBufferLengthUpDown, "mp3dImageCopyArrayBufferLengthUpDown");
            this.mp3dImageCopyArrayBufferLengthUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mp3dImageCopyArrayBufferLengthUpDown.Name = "mp3dImageCopyArrayBufferLengthUpDown";
            this.mp3dImageCopyArrayBufferLengthUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mp3dImageCopyArrayBufferLengthUpDown.ValueChanged += new System.EventHandler(this.mpBufferLengthUpDown_ValueChanged);
            // 
            // mp3dImageCopyArrayBufferProgressBar
            // 
            resources.ApplyResources(this.mp3dImageCopyArrayBufferProgressBar, "mp3dImageCopyArrayBufferProgressBar");
            this.mp3dImageCopyArrayBufferProgressBar.Name = "mp3dImageCopyArrayBufferProgressBar";
            // 
            // mp3dImageArrayBufferLengthUpDown
            // 
            resources.ApplyResources(this.mp3dImageArrayBufferLengthUpDown, "mp3dImageArrayBufferLengthUpDown");
            this.mp3dImageArrayBufferLengthUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mp3dImageArrayBufferLengthUpDown.Name = "mp3dImageArrayBufferLengthUpDown";
            this.mp3dImageArrayBufferLengthUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mp3dImageArrayBufferLengthUpDown.ValueChanged += new System.EventHandler(this.mpBufferLengthUpDown_ValueChanged);
            // 
            // mp3dImageArrayBufferProgressBar
            // 
            resources.ApplyResources(this.mp3dImageArrayBufferProgressBar, "mp3dImageArrayBufferProgressBar");
            this.mp3dImageArrayBufferProgressBar.Name = "mp3dImageArrayBufferProgressBar";
            // 
            // mpImageArrayBufferLengthUpDown
            // 
            resources.ApplyResources(this.mpImageArrayBufferLengthUpDown, "mpImageArrayBufferLengthUpDown");
            this.mpImageArrayBufferLengthUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mpImageArrayBufferLengthUpDown.Name = "mpImageArrayBufferLengthUpDown";
            this.mpImageArrayBufferLengthUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mpImageArrayBufferLengthUpDown.ValueChanged += new System.EventHandler(this.mpBufferLengthUpDown_ValueChanged);
            // 
            // mpImageArrayBufferProgressBar
            // 
            resources.ApplyResources(this.mpImageArrayBufferProgressBar, "mpImageArrayBufferProgressBar");
            this.mpImageArrayBufferProgressBar.Name = "mpImageArrayBufferProgressBar";
            // 
            // mpCurve2dArrayBufferLengthUpDown
            // 
            resources.ApplyResources(this.mpCurve2dArrayBufferLengthUpDown, "mpCurve2dArrayBufferLengthUpDown");
            this.mpCurve2dArrayBufferLengthUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mpCurve2dArrayBufferLengthUpDown.Name = "mpCurve2dArrayBufferLengthUpDown";
            this.mpCurve2dArrayBufferLengthUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mpCurve2dArrayBufferLengthUpDown.ValueChanged += new System.EventHandler(this.mpBufferLengthUpDown_ValueChanged);
            // 
            // mpCurve2dArrayBufferProgressBar
            // 
            resources.ApplyResources(this.mpCurve2dArrayBufferProgressBar, "mpCurve2dArrayBufferProgressBar");
            this.mpCurve2dArrayBufferProgressBar.Name = "mpCurve2dArrayBufferProgressBar";
            // 
            // mpPositioning2dFeaturesArrayBufferLengthUpDown
            // 
            resources.ApplyResources(this.mpPositioning2dFeaturesArrayBufferLengthUpDown, "mpPositioning2dFeaturesArrayBufferLengthUpDown");
            this.mpPositioning2dFeaturesArrayBufferLengthUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mpPositioning2dFeaturesArrayBufferLengthUpDown.Name = "mpPositioning2dFeaturesArrayBufferLengthUpDown";
            this.mpPositioning2dFeaturesArrayBufferLengthUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mpPositioning2dFeaturesArrayBufferLengthUpDown.ValueChanged += new System.EventHandler(this.mpBufferLengthUpDown_ValueChanged);
            // 
            // mpPositioning2dFeaturesArrayBufferProgressBar
            // 
            resources.ApplyResources(this.mpPositioning2dFeaturesArrayBufferProgressBar, "mpPositioning2dFeaturesArrayBufferProgressBar");
            this.mpPositioning2dFeaturesArrayBufferProgressBar.Name = "mpPositioning2dFeaturesArrayBufferProgressBar";
            // 
            // mpScanCommandArrayBufferProgressBar
            // 
            resources.ApplyResources(this.mpScanCommandArrayBufferProgressBar, "mpScanCommandArrayBufferProgressBar");
            this.mpScanCommandArrayBufferProgressBar.Name = "mpScanCommandArrayBufferProgressBar";
            // 
            // mpPose3dArrayBufferLengthUpDown
            // 
            resources.ApplyResources(this.mpPose3dArrayBufferLengthUpDown, "mpPose3dArrayBufferLengthUpDown");
            this.mpPose3dArrayBufferLengthUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mpPose3dArrayBufferLengthUpDown.Name = "mpPose3dArrayBufferLengthUpDown";
            this.mpPose3dArrayBufferLengthUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mpPose3dArrayBufferLengthUpDown.ValueChanged += new System.EventHandler(this.mpBufferLengthUpDown_ValueChanged);
            // 
            // mpScanCommandArrayBufferLengthUpDown
            // 
            resources.ApplyResources(this.mpScanCommandArrayBufferLengthUpDown, "mpScanCommandArrayBufferLengthUpDown");
            this.mpScanCommandArrayBufferLengthUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mpScanCommandArrayBufferLengthUpDown.Name = "mpScanCommandArrayBufferLengthUpDown";
            this.mpScanCommandArrayBufferLengthUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mpScanCommandArrayBufferLengthUpDown.ValueChanged += new System.EventHandler(this.mpBufferLengthUpDown_ValueChanged);
            // 
            // mpPose3dArrayBufferProgressBar
            // 
            resources.ApplyResources(this.mpPose3dArrayBufferProgressBar, "mpPose3dArrayBufferProgressBar");
            this.mpPose3dArrayBufferProgressBar.Name = "mpPose3dArrayBufferProgressBar";
            // 
            // mpCurve3dArrayBufferProgressBar
            // 
            resources.ApplyResources(this.mpCurve3dArrayBufferProgressBar, "mpCurve3dArrayBufferProgressBar");
            this.mpCurve3dArrayBufferProgressBar.Name = "mpCurve3dArrayBufferProgressBar";
            // 
            // mpCurve3dArrayBufferLengthUpDown
            // 
            resources.ApplyResources(this.mpCurve3dArrayBufferLengthUpDown, "mpCurve3dArrayBufferLengthUpDown");
            this.mpCurve3dArrayBufferLengthUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mpCurve3dArrayBufferLengthUpDown.Name = "mpCurve3dArrayBufferLengthUpDown";
            this.mpCurve3dArrayBufferLengthUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mpCurve3dArrayBufferLengthUpDown.ValueChanged += new System.EventHandler(this.mpBufferLengthUpDown_ValueChanged);
            // 
            // mpProcessesGroupBox
            // 
            this.mpProcessesGroupBox.Controls.Add(mpAcquisitionProcessLabel);
            this.mpProcessesGroupBox.Controls.Add(this.mpAcquisitionProcessTextBox);
            this.mpProcessesGroupBox.Controls.Add(mpImageProcessingProcessLabel);
            this.mpProcessesGroupBox.Controls.Add(this.mpImageProcessingProcessTextBox);
            this.mpProcessesGroupBox.Controls.Add(mpPositioningProcessLabel);
            this.mpProcessesGroupBox.Controls.Add(this.mpPositioningProcessTextBox);
            this.mpProcessesGroupBox.Controls.Add(mpCurveReconstructionProcessLabel);
            this.mpProcessesGroupBox.Controls.Add(this.mpCurveReconstructionProcessTextBox);
            this.mpProcessesGroupBox.Controls.Add(mpSurfaceReconstructionProcessLabel);
            this.mpProcessesGroupBox.Controls.Add(this.mpSurfaceReconstructionProcessTextBox);
            this.mpProcessesGroupBox.Controls.Add(this.mpAcquisitionProcessChangeButton);
            this.mpProcessesGroupBox.Controls.Add(this.mpImageProcessingProcessChangeButton);
            this.mpProcessesGroupBox.Controls.Add(this.mpSurfaceReconstructionProcessImportButton);
            this.mpProcessesGroupBox.Controls.Add(this.mpPositioningProcessChangeButton);
            this.mpProcessesGroupBox.Controls.Add(this.mpCurveReconstructionProcessImportButton);
            this.mpProcessesGroupBox.Controls.Add(this.mpCurveReconstructionProcessChangeButton);
            this.mpProcessesGroupBox.Controls.Add(this.mpPositioningProcessImportButton);
            this.mpProcessesGroupBox.Controls.Add(this.mpSurfaceReconstructionProcessChangeButton);
            this.mpProcessesGroupBox.Controls.Add(this.mpImageProcessingProcessImportButton);
            this.mpProcessesGroupBox.Controls.Add(mpSensorParametersLabel);
            this.mpProcessesGroupBox.Controls.Add(this.mpAcquisitionProcessImportButton);
            this.mpProcessesGroupBox.Controls.Add(this.mpSensorParametersTextBox);
            this.mpProcessesGroupBox.Controls.Add(this.mpSensorParametersImportButton);
            this.mpProcessesGroupBox.Controls.Add(this.mpSensorParametersChangeButton);
            resources.ApplyResources(this.mpProcessesGroupBox, "mpProcessesGroupBox");
            this.mpProcessesGroupBox.Name = "mpProcessesGroupBox";
            this.mpProcessesGroupBox.TabStop = false;
            // 
            // mpAcquisitionProcessLabel
            // 
            resources.ApplyResources(mpAcquisitionProcessLabel, "mpAcquisitionProcessLabel");
            mpAcquisitionProcessLabel.Name = "mpAcquisitionProcessLabel";
            // 
            // mpAcquisitionProcessTextBox
            // 
            resources.ApplyResources(this.mpAcquisitionProcessTextBox, "mpAcquisitionProcessTextBox");
            this.mpAcquisitionProcessTextBox.Name = "mpAcquisitionProcessTextBox";
            this.mpAcquisitionProcessTextBox.ReadOnly = true;
            // 
            // mpImageProcessingProcessLabel
            // 
            resources.ApplyResources(mpImageProcessingProcessLabel, "mpImageProcessingProcessLabel");
            mpImageProcessingProcessLabel.Name = "mpImageProcessingProcessLabel";
            // 
            // mpImageProcessingProcessTextBox
            // 
            resources.ApplyResources(this.mpImageProcessingProcessTextBox, "mpImageProcessingProcessTextBox");
            this.mpImageProcessingProcessTextBox.Name = "mpImageProcessingProcessTextBox";
            this.mpImageProcessingProcessTextBox.ReadOnly = true;
            // 
            // mpPositioningProcessLabel
            // 
            resources.ApplyResources(mpPositioningProcessLabel, "mpPositioningProcessLabel");
            mpPositioningProcessLabel.Name = "mpPositioningProcessLabel";
            // 
            // mpPositioningProcessTextBox
            // 
            resources.ApplyResources(this.mpPositioningProcessTextBox, "mpPositioningProcessTextBox");
            this.mpPositioningProcessTextBox.Name = "mpPositioningProcessTextBox";
            this.mpPositioningProcessTextBox.ReadOnly = true;
            // 
            // mpCurveReconstructionProcessLabel
            // 
            resources.ApplyResources(mpCurveReconstructionProcessLabel, "mpCurveReconstructionProcessLabel");
            mpCurveReconstructionProcessLabel.Name = "mpCurveReconstructionProcessLabel";
            // 
            // mpCurveReconstructionProcessTextBox
            // 
            resources.ApplyResources(this.mpCurveReconstructionProcessTextBox, "mpCurveReconstructionProcessTextBox");
            this.mpCurveReconstructionProcessTextBox.Name = "mpCurveReconstructionProcessTextBox";
            this.mpCurveReconstructionProcessTextBox.ReadOnly = true;
            // 
            // mpSurfaceReconstructionProcessLabel
            // 
            resources.ApplyResources(mpSurfaceReconstructionProcessLabel, "mpSurfaceReconstructionProcessLabel");
            mpSurfaceReconstructionProcessLabel.Name = "mpSurfaceReconstructionProcessLabel";
            // 
            // mpSurfaceReconstructionProcessTextBox
            // 
            resources.ApplyResources(this.mpSurfaceReconstructionProcessTextBox, "mpSurfaceReconstructionProcessTextBox");
            this.mpSurfaceReconstructionProcessTextBox.Name = "mpSurfaceReconstructionProcessTextBox";
            this.mpSurfaceReconstructionProcessTextBox.ReadOnly = true;
            // 
            // mpAcquisitionProcessChangeButton
            // 
            resources.ApplyResources(this.mpAcquisitionProcessChangeButton, "mpAcquisitionProcessChangeButton");
            this.mpAcquisitionProcessChangeButton.Name = "mpAcquisitionProcessChangeButton";
            this.mpAcquisitionProcessChangeButton.Click += new System.EventHandler(this.mpAcquisitionProcessChangeButton_Click);
            // 
            // mpImageProcessingProcessChangeButton
            // 
            resources.ApplyResources(this.mpImageProcessingProcessChangeButton, "mpImageProcessingProcessChangeButton");
            this.mpImageProcessingProcessChangeButton.Name = "mpImageProcessingProcessChangeButton";
            this.mpImageProcessingProcessChangeButton.Click += new System.EventHandler(this.mpImageProcessingProcessChangeButton_Click);
            // 
            // mpSurfaceReconstructionProcessImportButton
            // 
            resources.ApplyResources(this.mpSurfaceReconstructionProcessImportButton, "mpSurfaceReconstructionProcessImportButton");
            this.mpSurfaceReconstructionProcessImportButton.Name = "mpSurfaceReconstructionProcessImportButton";
            this.mpSurfaceReconstructionProcessImportButton.Click += new System.EventHandler(this.mpSurfaceReconstructionProcessImportButton_Click);
            // 
            // mpPositioningProcessChangeButton
            // 
            resources.ApplyResources(this.mpPositioningProcessChangeButton, "mpPositioningProcessChangeButton");
            this.mpPositioningProcessChangeButton.Name = "mpPositioningProcessChangeButton";
            this.mpPositioningProcessChangeButton.Click += new System.EventHandler(this.mpPositioningProcessChangeButton_Click);
            // 
            // mpCurveReconstructionProcessImportButton
            // 
            resources.ApplyResources(this.mpCurveReconstructionProcessImportButton, "mpCurveReconstructionProcessImportButton");
            this.mpCurveReconstructionProcessImportButton.Name = "mpCurveReconstructionProcessImportButton";
            this.mpCurveReconstructionProcessImportButton.Click += new System.EventHandler(this.mpCurveReconstructionProcessImportButton_Click);
            // 
            // mpCurveReconstructionProcessChangeButton
            // 
            resources.ApplyResources(this.mpCurveReconstructionProcessChangeButton, "mpCurveReconstructionProcessChangeButton");
            this.mpCurveReconstructionProcessChangeButton.Name = "mpCurveReconstructionProcessChangeButton";
            this.mpCurveReconstructionProcessChangeButton.Click += new System.EventHandler(this.mpCurveReconstructionProcessChangeButton_Click);
            // 
            // mpPositioningProcessImportButton
            // 
            resources.ApplyResources(this.mpPositioningProcessImportButton, "mpPositioningProcessImportButton");
            this.mpPositioningProcessImportButton.Name = "mpPositioningProcessImportButton";
            this.mpPositioningProcessImportButton.Click += new System.EventHandler(this.mpPositioningProcessImportButton_Click);
            // 
            // mpSurfaceReconstructionProcessChangeButton
            // 
            resources.ApplyResources(this.mpSurfaceReconstructionProcessChangeButton, "mpSurfaceReconstructionProcessChangeButton");
            this.mpSurfaceReconstructionProcessChangeButton.Name = "mpSurfaceReconstructionProcessChangeButton";
            this.mpSurfaceReconstructionProcessChangeButton.Click += new System.EventHandler(this.mpSurfaceReconstructionProcessChangeButton_Click);
            // 
            // mpImageProcessingProcessImportButton
            // 
            resources.ApplyResources(this.mpImageProcessingProcessImportButton, "mpImageProcessingProcessImportButton");
            this.mpImageProcessingProcessImportButton.Name = "mpImageProcessingProcessImportButton";
            this.mpImageProcessingProcessImportButton.Click += new System.EventHandler(this.mpImageProcessingProcessImportButton_Click);
            // 
            // mpAcquisitionProcessImportButton
            // 
            resources.ApplyResources(this.mpAcquisitionProcessImportButton, "mpAcquisitionProcessImportButton");
            this.mpAcquisitionProcessImportButton.Name = "mpAcquisitionProcessImportButton";
            this.mpAcquisitionProcessImportButton.Click += new System.EventHandler(this.mpAcquisitionProcessImportButton_Click);
            // 
            // mpSensorParametersLabel
            // 
            resources.ApplyResources(mpSensorParametersLabel, "mpSensorParametersLabel");
            mpSensorParametersLabel.Name = "mpSensorParametersLabel";
            // 
            // mpSensorParametersTextBox
            // 
            resources.ApplyResources(this.mpSensorParametersTextBox, "mpSensorParametersTextBox");
            this.mpSensorParametersTextBox.Name = "mpSensorParametersTextBox";
            this.mpSensorParametersTextBox.ReadOnly = true;
            // 
            // mpSensorParametersImportButton
            // 
            resources.ApplyResources(this.mpSensorParametersImportButton, "mpSensorParametersImportButton");
            this.mpSensorParametersImportButton.Name = "mpSensorParametersImportButton";
            this.mpSensorParametersImportButton.Click += new System.EventHandler(this.mpSensorParametersImportButton_Click);
            // 
            // mpSensorParametersChangeButton
            // 
            resources.ApplyResources(this.mpSensorParametersChangeButton, "mpSensorParametersChangeButton");
            this.mpSensorParametersChangeButton.Name = "mpSensorParametersChangeButton";
            this.mpSensorParametersChangeButton.Click += new System.EventHandler(this.mpSensorParametersChangeButton_Click);
            // 
            // mpAcquisitionTabPage
            // 
            this.mpAcquisitionTabPage.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.mpAcquisitionTabPage, "mpAcquisitionTabPage");
            this.mpAcquisitionTabPage.Name = "mpAcquisitionTabPage";
            // 
            // mpImageProcessingTabPage
            // 
            this.mpImageProcessingTabPage.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.mpImageProcessingTabPage, "mpImageProcessingTabPage");
            this.mpImageProcessingTabPage.Name = "mpImageProcessingTabPage";
            // 
            // mpPositioningTabPage
            // 
            this.mpPositioningTabPage.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.mpPositioningTabPage, "mpPositioningTabPage");
            this.mpPositioningTabPage.Name = "mpPositioningTabPage";
            // 
            // mpCurveReconstructionTabPage
            // 
            this.mpCurveReconstructionTabPage.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.mpCurveReconstructionTabPage, "mpCurveReconstructionTabPage");
            this.mpCurveReconstructionTabPage.Name = "mpCurveReconstructionTabPage";
            // 
            // mpSurfaceReconstructionTabPage
            // 
            this.mpSurfaceReconstructionTabPage.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.mpSurfaceReconstructionTabPage, "mpSurfaceReconstructionTabPage");
            this.mpSurfaceReconstructionTabPage.Name = "mpSurfaceReconstructionTabPage";
            // 
            // mpSensorParametersTabPage
            // 
            this.mpSensorParametersTabPage.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.mpSensorParametersTabPage, "mpSensorParametersTabPage");
            this.mpSensorParametersTabPage.Name = "mpSensorParametersTabPage";
            // 
            // mpPhotogrammetryTabPage
            // 
            this.mpPhotogrammetryTabPage.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.mpPhotogrammetryTabPage, "mpPhotogrammetryTabPage");
            this.mpPhotogrammetryTabPage.Name = "mpPhotogrammetryTabPage";
            // 
            // mpGeneralTabPage
            // 
            this.mpGeneralTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.mpGeneralTabPage.Controls.Add(mpPhotogrammetryTemplateGroupBox);
            this.mpGeneralTabPage.Controls.Add(mpTrackerTemplateGroupBox);
            this.mpGeneralTabPage.Controls.Add(mpSessionGroupBox);
            this.mpGeneralTabPage.Controls.Add(mpScannerTemplateGroupBox);
            resources.ApplyResources(this.mpGeneralTabPage, "mpGeneralTabPage");
            this.mpGeneralTabPage.Name = "mpGeneralTabPage";
            // 
            // mpMainControl
            // 
            this.mpMainControl.Controls.Add(this.mpGeneralTabPage);
            this.mpMainControl.Controls.Add(this.mpLogTabPage);
            this.mpMainControl.Controls.Add(this.mpScannerTabPage);
            this.mpMainControl.Controls.Add(this.mpPhotogrammetryTabPage);
            resources.ApplyResources(this.mpMainControl, "mpMainControl");
            this.mpMainControl.Name = "mpMainControl";
            this.mpMainControl.SelectedIndex = 0;
            // 
            // mpLogTabPage
            // 
            this.mpLogTabPage.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.mpLogTabPage, "mpLogTabPage");
            this.mpLogTabPage.Name = "mpLogTabPage";
            // 
            // ConfigurationGuiForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mpMainControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ConfigurationGuiForm";
            this.VisibleChanged += new System.EventHandler(this.ConfigurationGuiForm_VisibleChanged);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ConfigurationGuiForm_Closing);
            mpScannerTemplateGroupBox.ResumeLayout(false);
            mpScannerTemplateGroupBox.PerformLayout();
            mpTrackerTemplateGroupBox.ResumeLayout(false);
            mpTrackerTemplateGroupBox.PerformLayout();
            mpSessionGroupBox.ResumeLayout(false);
            mpSessionGroupBox.PerformLayout();
            mpPhotogrammetryTemplateGroupBox.ResumeLayout(false);
            mpPhotogrammetryTemplateGroupBox.PerformLayout();
            this.mpScannerTabPage.ResumeLayout(false);
            this.mpScannerPanel.ResumeLayout(false);
            this.mpScannerPanel.PerformLayout();
            this.mpScannerTabControl.ResumeLayout(false);
            this.mpProcessFlowsTabPage.ResumeLayout(false);
            this.mpBuffersGroupBox.ResumeLayout(false);
            this.mpBuffersGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpTransformed3dImageArrayBufferLengthUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mp3dImageCopyArrayBufferLengthUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mp3dImageArrayBufferLengthUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpImageArrayBufferLengthUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpCurve2dArrayBufferLengthUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpPositioning2dFeaturesArrayBufferLengthUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpPose3dArrayBufferLengthUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpScanCommandArrayBufferLengthUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpCurve3dArrayBufferLengthUpDown)).EndInit();
            this.mpProcessesGroupBox.ResumeLayout(false);
            this.mpProcessesGroupBox.PerformLayout();
            this.mpGeneralTabPage.ResumeLayout(false);
            this.mpMainControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
