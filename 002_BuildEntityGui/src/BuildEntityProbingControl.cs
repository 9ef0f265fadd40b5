/*
 * Drives a step-by-step wizard for building an entity from probed points, with a parameters page
 * at the end. mCurrentState holds the outer state, and mInternalState divides the Selection state
 * into steps: choose the constraining entity type, then pick an existing constraining entity or
 * probe one, then probe the entity's own points. SetCurrentState shows, hides, enables and
 * positions the group boxes for each combination. CanGoBack and CanGoNext gate navigation, partly
 * by the point counts held in native point arrays. Grid refresh is deferred to Tick through
 * mNeedDataGridViewUpdate, and changes to any parameter control enable the rebuild button, which
 * calls Apply(true).
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace BuildEntityGui
{
   public unsafe partial class BuildEntityProbingControl : AddEntityMethodBase
   {

/// <summary>
/// Creates every child control, wires their event handlers and applies localized resources while
/// layout is suspended, so positions and sizes from ApplyResources take effect once at
/// ResumeLayout. The "existing entity" radio button in each step-1 group starts checked. Each
/// SetChildIndex(…, 0) call moves its box to the front, so the last box moved ends up frontmost.
/// </summary>
private void InitializeComponent()
{
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildEntityProbingControl));
    this.mpStep1PlaneGroupBox = new System.Windows.Forms.GroupBox();
    this.mpStep1ProbePlaneRadioButton = new System.Windows.Forms.RadioButton();
    this.mpStep1ExistingPlaneRadioButton = new System.Windows.Forms.RadioButton();
    this.mpParametersGroupBox = new System.Windows.Forms.GroupBox();
    this.mpErrorDetailsButton = new System.Windows.Forms.Button();
    this.mpCompensationMethodComboBox = new System.Windows.Forms.ComboBox();
    this.mpCompensationMethodLabel = new System.Windows.Forms.Label();
    this.mpMaximumDistanceCheckBox = new System.Windows.Forms.CheckBox();
    this.mpDiameterUnitLabel = new System.Windows.Forms.Label();
    this.mpDiameterTextBox = new System.Windows.Forms.TextBox();
    this.mpDiameterLabel = new System.Windows.Forms.Label();
    this.mpMaximumDistanceUnitLabel = new System.Windows.Forms.Label();
    this.mpRebuildButton = new System.Windows.Forms.Button();
    this.mpMaximumDistanceTextBox = new System.Windows.Forms.TextBox();
    this.mpFittingMethodComboBox = new System.Windows.Forms.ComboBox();
    this.mpFittingMethodLabel = new System.Windows.Forms.Label();
    this.mpStep2ChooseExistingConstrainingEntityGroupBox = new System.Windows.Forms.GroupBox();
    this.mpStep2ChooseExistingConstrainingEntityLabel = new System.Windows.Forms.Label();
    this.mpStep2ChooseExistingConstrainingEntityEntitySelector = new ConfigurationGui.EntitySelectorControl();
    this.mpStep2ProbeNewConstrainingEntityGroupBox = new System.Windows.Forms.GroupBox();
    this.mpStep2ProbePlaneDeleteButton = new System.Windows.Forms.Button();
    this.mpStep2ProbeConstrainingEntityDataGridView = new System.Windows.Forms.DataGridView();
    this.mpStep2DataGridViewIndexColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.mpStep2DataGridViewXColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.mpStep2DataGridViewYColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.mpStep2DataGridViewZColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.mpStep2ProbeNewConstrainingEntityLabel = new System.Windows.Forms.Label();
    this.mpStep3ProbeEntityGroupBox = new System.Windows.Forms.GroupBox();
    this.mpClosePolylineCheckBox = new System.Windows.Forms.CheckBox();
    this.mpStep3DeleteButton = new System.Windows.Forms.Button();
    this.mpStep3ProbeEntityDataGridView = new System.Windows.Forms.DataGridView();
    this.mpStep3DataGridViewIndexColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.mpStep3DataGridViewXColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.mpStep3DataGridViewYColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.mpStep3DataGridViewZColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
    this.mpStep3Label = new System.Windows.Forms.Label();
    this.mpStep1AxisGroupBox = new System.Windows.Forms.GroupBox();
    this.mpStep1ProbeAxisRadioButton = new System.Windows.Forms.RadioButton();
    this.mpStep1ExistingAxisRadioButton = new System.Windows.Forms.RadioButton();
    this.mpStep1NotRequiredAxisGroupBox = new System.Windows.Forms.GroupBox();
    this.mpStep1DontUseNotRequiredAxisRadioButton = new System.Windows.Forms.RadioButton();
    this.mpStep1ProbeNotRequiredAxisRadioButton = new System.Windows.Forms.RadioButton();
    this.mpStep1ExistingNotRequiredAxisRadioButton = new System.Windows.Forms.RadioButton();
    this.mpStep1PlaneGroupBox.SuspendLayout();
    this.mpParametersGroupBox.SuspendLayout();
    this.mpStep2ChooseExistingConstrainingEntityGroupBox.SuspendLayout();
    this.mpStep2ProbeNewConstrainingEntityGroupBox.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.mpStep2ProbeConstrainingEntityDataGridView)).BeginInit();
    this.mpStep3ProbeEntityGroupBox.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.mpStep3ProbeEntityDataGridView)).BeginInit();
    this.mpStep1AxisGroupBox.SuspendLayout();
    this.mpStep1NotRequiredAxisGroupBox.SuspendLayout();
    this.SuspendLayout();
    // 
    // mpStep1PlaneGroupBox
    // 
    this.mpStep1PlaneGroupBox.Controls.Add(this.mpStep1ProbePlaneRadioButton);
    this.mpStep1PlaneGroupBox.Controls.Add(this.mpStep1ExistingPlaneRadioButton);
    resources.ApplyResources(this.mpStep1PlaneGroupBox, "mpStep1PlaneGroupBox");
    this.mpStep1PlaneGroupBox.Name = "mpStep1PlaneGroupBox";
    this.mpStep1PlaneGroupBox.TabStop = false;
    // 
    // mpStep1ProbePlaneRadioButton
    // 
    resources.ApplyResources(this.mpStep1ProbePlaneRadioButton, "mpStep1ProbePlaneRadioButton");
    this.mpStep1ProbePlaneRadioButton.Name = "mpStep1ProbePlaneRadioButton";
    this.mpStep1ProbePlaneRadioButton.TabStop = true;
    this.mpStep1ProbePlaneRadioButton.UseVisualStyleBackColor = true;
    // 
    // mpStep1ExistingPlaneRadioButton
    // 
    this.mpStep1ExistingPlaneRadioButton.Checked = true;
    resources.ApplyResources(this.mpStep1ExistingPlaneRadioButton, "mpStep1ExistingPlaneRadioButton");
    this.mpStep1ExistingPlaneRadioButton.Name = "mpStep1ExistingPlaneRadioButton";
    this.mpStep1ExistingPlaneRadioButton.TabStop = true;
    this.mpStep1ExistingPlaneRadioButton.UseVisualStyleBackColor = true;
    // 
    // mpParametersGroupBox
    // 
    this.mpParametersGroupBox.Controls.Add(this.mpErrorDetailsButton);
    this.mpParametersGroupBox.Controls.Add(this.mpCompensationMethodComboBox);
    this.mpParametersGroupBox.Controls.Add(this.mpCompensationMethodLabel);
    this.mpParametersGroupBox.Controls.Add(this.mpMaximumDistanceCheckBox);
    this.mpParametersGroupBox.Controls.Add(this.mpDiameterUnitLabel);
    this.mpParametersGroupBox.Controls.Add(this.mpDiameterTextBox);
    this.mpParametersGroupBox.Controls.Add(this.mpDiameterLabel);
    this.mpParametersGroupBox.Controls.Add(this.mpMaximumDistanceUnitLabel);
    this.mpParametersGroupBox.Controls.Add(this.mpRebuildButton);
    this.mpParametersGroupBox.Controls.Add(this.mpMaximumDistanceTextBox);
    this.mpParametersGroupBox.Controls.Add(this.mpFittingMethodComboBox);
    this.mpParametersGroupBox.Controls.Add(this.mpFittingMethodLabel);
    resources.ApplyResources(this.mpParametersGroupBox, "mpParametersGroupBox");
    this.mpParametersGroupBox.Name = "mpParametersGroupBox";
    this.mpParametersGroupBox.TabStop = false;
    // 
    // mpErrorDetailsButton
    // 
    resources.ApplyResources(this.mpErrorDetailsButton, "mpErrorDetailsButton");
    this.mpErrorDetailsButton.Name = "mpErrorDetailsButton";
    this.mpErrorDetailsButton.UseVisualStyleBackColor = true;
    this.mpErrorDetailsButton.Click += new System.EventHandler(this.mpErrorDetailsButton_Click);
    // 
    // mpCompensationMethodComboBox
    // 
    this.mpCompensationMethodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.mpCompensationMethodComboBox.FormattingEnabled = true;
    resources.ApplyResources(this.mpCompensationMethodComboBox, "mpCompensationMethodComboBox");
    this.mpCompensationMethodComboBox.Name = "mpCompensationMethodComboBox";
    this.mpCompensationMethodComboBox.SelectedIndexChanged += new System.EventHandler(this.mpCompensationMethodComboBox_SelectedIndexChanged);
    // 
    // mpCompensationMethodLabel
    // 
    resources.ApplyResources(this.mpCompensationMethodLabel, "mpCompensationMethodLabel");
    this.mpCompensationMethodLabel.Name = "mpCompensationMethodLabel";
    // 
    // mpMaximumDistanceCheckBox
    // 
    resources.ApplyResources(this.mpMaximumDistanceCheckBox, "mpMaximumDistanceCheckBox");
    this.mpMaximumDistanceCheckBox.Name = "mpMaximumDistanceCheckBox";
    this.mpMaximumDistanceCheckBox.UseVisualStyleBackColor = true;
    this.mpMaximumDistanceCheckBox.CheckedChanged += new System.EventHandler(this.mpMaximumDistanceCheckBox_CheckedChanged);
    // 
    // mpDiameterUnitLabel
    // 
    resources.ApplyResources(this.mpDiameterUnitLabel, "mpDiameterUnitLabel");
    this.mpDiameterUnitLabel.Name = "mpDiameterUnitLabel";
    // 
    // mpDiameterTextBox
    // 
    resources.ApplyResources(this.mpDiameterTextBox, "mpDiameterTextBox");
    this.mpDiameterTextBox.Name = "mpDiameterTextBox";
    this.mpDiameterTextBox.TextChanged += new System.EventHandler(this.mpDiameterTextBox_TextChanged);
    this.mpDiameterTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
    // 
    // mpDiameterLabel
    // 
    resources.ApplyResources(this.mpDiameterLabel, "mpDiameterLabel");
    this.mpDiameterLabel.Name = "mpDiameterLabel";
    // 
    // mpMaximumDistanceUnitLabel
    // 
    resources.ApplyResources(this.mpMaximumDistanceUnitLabel, "mpMaximumDistanceUnitLabel");
    this.mpMaximumDistanceUnitLabel.Name = "mpMaximumDistanceUnitLabel";
    // 
    // mpRebuildButton
    // 
    resources.ApplyResources(this.mpRebuildButton, "mpRebuildButton");
    this.mpRebuildButton.Name = "mpRebuildButton";
    this.mpRebuildButton.UseVisualStyleBackColor = true;
    this.mpRebuildButton.Click += new System.EventHandler(this.mpRebuildButton_Click);
    // 
    // mpMaximumDistanceTextBox
    // 
    resources.ApplyResources(this.mpMaximumDistanceTextBox, "mpMaximumDistanceTextBox");
    this.mpMaximumDistanceTextBox.Name = "mpMaximumDistanceTextBox";
    this.mpMaximumDistanceTextBox.TextChanged += new System.EventHandler(this.mpMaximumDistanceTextBox_TextChanged);
    this.mpMaximumDistanceTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
    // 
    // mpFittingMethodComboBox
    // 
    this.mpFittingMethodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.mpFittingMethodComboBox.FormattingEnabled = true;
    resources.ApplyResources(this.mpFittingMethodComboBox, "mpFittingMethodComboBox");
    this.mpFittingMethodComboBox.Name = "mpFittingMethodComboBox";
    this.mpFittingMethodComboBox.SelectedIndexChanged += new System.EventHandler(this.mpFittingMethodComboBox_SelectedIndexChanged);
    // 
    // mpFittingMethodLabel
    // 
    resources.ApplyResources(this.mpFittingMethodLabel, "mpFittingMethodLabel");
    this.mpFittingMethodLabel.Name = "mpFittingMethodLabel";
    // 
    // mpStep2ChooseExistingConstrainingEntityGroupBox
    // 
    this.mpStep2ChooseExistingConstrainingEntityGroupBox.Controls.Add(this.mpStep2ChooseExistingConstrainingEntityLabel);
    this.mpStep2ChooseExistingConstrainingEntityGroupBox.Controls.Add(this.mpStep2ChooseExistingConstrainingEntityEntitySelector);
    resources.ApplyResources(this.mpStep2ChooseExistingConstrainingEntityGroupBox, "mpStep2ChooseExistingConstrainingEntityGroupBox");
    this.mpStep2ChooseExistingConstrainingEntityGroupBox.Name = "mpStep2ChooseExistingConstrainingEntityGroupBox";
    this.mpStep2ChooseExistingConstrainingEntityGroupBox.TabStop = false;
    // 
    // mpStep2ChooseExistingConstrainingEntityLabel
    // 
    resources.ApplyResources(this.mpStep2ChooseExistingConstrainingEntityLabel, "mpStep2ChooseExistingConstrainingEntityLabel");
    this.mpStep2ChooseExistingConstrainingEntityLabel.Name = "mpStep2ChooseExistingConstrainingEntityLabel";
    // 
    // mpStep2ChooseExistingConstrainingEntityEntitySelector
    // 
    resources.ApplyResources(this.mpStep2ChooseExistingConstrainingEntityEntitySelector, "mpStep2ChooseExistingConstrainingEntityEntitySelector");
    this.mpStep2ChooseExistingConstrainingEntityEntitySelector.Name = "mpStep2ChooseExistingConstrainingEntityEntitySelector";
    // 
    // mpStep2ProbeNewConstrainingEntityGroupBox
    // 
    this.mpStep2ProbeNewConstrainingEntityGroupBox.Controls.Add(this.mpStep2ProbePlaneDeleteButton);
    this.mpStep2ProbeNewConstrainingEntityGroupBox.Controls.Add(this.mpStep2ProbeConstrainingEntityDataGridView);
    this.mpStep2ProbeNewConstrainingEntityGroupBox.Controls.Add(this.mpStep2ProbeNewConstrainingEntityLabel);
    resources.ApplyResources(this.mpStep2ProbeNewConstrainingEntityGroupBox, "mpStep2ProbeNewConstrainingEntityGroupBox");
    this.mpStep2ProbeNewConstrainingEntityGroupBox.Name = "mpStep2ProbeNewConstrainingEntityGroupBox";
    this.mpStep2ProbeNewConstrainingEntityGroupBox.TabStop = false;
    // 
    // mpStep2ProbePlaneDeleteButton
    // 
    resources.ApplyResources(this.mpStep2ProbePlaneDeleteButton, "mpStep2ProbePlaneDeleteButton");
    this.mpStep2ProbePlaneDeleteButton.Name = "mpStep2ProbePlaneDeleteButton";
    this.mpStep2ProbePlaneDeleteButton.UseVisualStyleBackColor = true;
    this.mpStep2ProbePlaneDeleteButton.Click += new System.EventHandler(this.mpStep2ProbePlaneDeleteButton_Click);
    // 
    // mpStep2ProbeConstrainingEntityDataGridView
    // 
    this.mpStep2ProbeConstrainingEntityDataGridView.AllowUserToAddRows = false;
    this.mpStep2ProbeConstrainingEntityDataGridView.AllowUserToDeleteRows = false;
    this.mpStep2ProbeConstrainingEntityDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this.mpStep2ProbeConstrainingEntityDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.mpStep2DataGridViewIndexColumn,
            this.mpStep2DataGridViewXColumn,
            this.mpStep2DataGridViewYColumn,
            this.mpStep2DataGridViewZColumn});
    resources.ApplyResources(this.mpStep2ProbeConstrainingEntityDataGridView, "mpStep2ProbeConstrainingEntityDataGridView");
    this.mpStep2ProbeConstrainingEntityDataGridView.Name = "mpStep2ProbeConstrainingEntityDataGridView";
    this.mpStep2ProbeConstrainingEntityDataGridView.ReadOnly = true;
    this.mpStep2ProbeConstrainingEntityDataGridView.RowHeadersVisible = false;
    this.mpStep2ProbeConstrainingEntityDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
    this.mpStep2ProbeConstrainingEntityDataGridView.SelectionChanged += new System.EventHandler(this.mpStep2ProbePlaneDataGridView_SelectionChanged);
    // 
    // mpStep2DataGridViewIndexColumn
    // 
    this.mpStep2DataGridViewIndexColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
    this.mpStep2DataGridViewIndexColumn.FillWeight = 50F;
    resources.ApplyResources(this.mpStep2DataGridViewIndexColumn, "mpStep2DataGridViewIndexColumn");
    this.mpStep2DataGridViewIndexColumn.Name = "mpStep2DataGridViewIndexColumn";
    this.mpStep2DataGridViewIndexColumn.ReadOnly = true;
    // 
    // mpStep2DataGridViewXColumn
    // 
    this.mpStep2DataGridViewXColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
    resources.ApplyResources(this.mpStep2DataGridViewXColumn, "mpStep2DataGridViewXColumn");
    this.mpStep2DataGridViewXColumn.Name = "mpStep2DataGridViewXColumn";
    this.mpStep2DataGridViewXColumn.ReadOnly = true;
    // 
    // mpStep2DataGridViewYColumn
    // 
    this.mpStep2DataGridViewYColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
    resources.ApplyResources(this.mpStep2DataGridViewYColumn, "mpStep2DataGridViewYColumn");
    this.mpStep2DataGridViewYColumn.Name = "mpStep2DataGridViewYColumn";
    this.mpStep2DataGridViewYColumn.ReadOnly = true;
    // 
    // mpStep2DataGridViewZColumn
    // 
    this.mpStep2DataGridViewZColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
    resources.ApplyResources(this.mpStep2DataGridViewZColumn, "mpStep2DataGridViewZColumn");
    this.mpStep2DataGridViewZColumn.Name = "mpStep2DataGridViewZColumn";
    this.mpStep2DataGridViewZColumn.ReadOnly = true;
    // 
    // mpStep2ProbeNewConstrainingEntityLabel
    // 
    resources.ApplyResources(this.mpStep2ProbeNewConstrainingEntityLabel, "mpStep2ProbeNewConstrainingEntityLabel");
    this.mpStep2ProbeNewConstrainingEntityLabel.Name = "mpStep2ProbeNewConstrainingEntityLabel";
    // 
    // mpStep3ProbeEntityGroupBox
    // 
    this.mpStep3ProbeEntityGroupBox.Controls.Add(this.mpClosePolylineCheckBox);
    this.mpStep3ProbeEntityGroupBox.Controls.Add(this.mpStep3DeleteButton);
    this.mpStep3ProbeEntityGroupBox.Controls.Add(this.mpStep3ProbeEntityDataGridView);
    this.mpStep3ProbeEntityGroupBox.Controls.Add(this.mpStep3Label);
    resources.ApplyResources(this.mpStep3ProbeEntityGroupBox, "mpStep3ProbeEntityGroupBox");
    this.mpStep3ProbeEntityGroupBox.Name = "mpStep3ProbeEntityGroupBox";
    this.mpStep3ProbeEntityGroupBox.TabStop = false;
    // 
    // mpClosePolylineCheckBox
    // 
    resources.ApplyResources(this.mpClosePolylineCheckBox, "mpClosePolylineCheckBox");
    this.mpClosePolylineCheckBox.Name = "mpClosePolylineCheckBox";
    this.mpClosePolylineCheckBox.UseVisualStyleBackColor = true;
    // 
    // mpStep3DeleteButton
    // 
    resources.ApplyResources(this.mpStep3DeleteButton, "mpStep3DeleteButton");
    this.mpStep3DeleteButton.Name = "mpStep3DeleteButton";
    this.mpStep3DeleteButton.UseVisualStyleBackColor = true;
    this.mpStep3DeleteButton.Click += new System.EventHandler(this.mpStep3DeleteButton_Click);
    // 
    // mpStep3ProbeEntityDataGridView
    // 
    this.mpStep3ProbeEntityDataGridView.AllowUserToAddRows = false;
    this.mpStep3ProbeEntityDataGridView.AllowUserToDeleteRows = false;
    this.mpStep3ProbeEntityDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    this.mpStep3ProbeEntityDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.mpStep3DataGridViewIndexColumn,
            this.mpStep3DataGridViewXColumn,
            this.mpStep3DataGridViewYColumn,
            this.mpStep3DataGridViewZColumn});
    resources.ApplyResources(this.mpStep3ProbeEntityDataGridView, "mpStep3ProbeEntityDataGridView");
    this.mpStep3ProbeEntityDataGridView.Name = "mpStep3ProbeEntityDataGridView";
    this.mpStep3ProbeEntityDataGridView.ReadOnly = true;
    this.mpStep3ProbeEntityDataGridView.RowHeadersVisible = false;
    this.mpStep3ProbeEntityDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
    this.mpStep3ProbeEntityDataGridView.SelectionChanged += new System.EventHandler(this.mpStep3ProbeEntityDataGridView_SelectionChanged);
    // 
    // mpStep3DataGridViewIndexColumn
    // 
    this.mpStep3DataGridViewIndexColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
    this.mpStep3DataGridViewIndexColumn.FillWeight = 50F;
    resources.ApplyResources(this.mpStep3DataGridViewIndexColumn, "mpStep3DataGridViewIndexColumn");
    this.mpStep3DataGridViewIndexColumn.Name = "mpStep3DataGridViewIndexColumn";
    this.mpStep3DataGridViewIndexColumn.ReadOnly = true;
    // 
    // mpStep3DataGridViewXColumn
    // 
    this.mpStep3DataGridViewXColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
    resources.ApplyResources(this.mpStep3DataGridViewXColumn, "mpStep3DataGridViewXColumn");
    this.mpStep3DataGridViewXColumn.Name = "mpStep3DataGridViewXColumn";
    this.mpStep3DataGridViewXColumn.ReadOnly = true;
    // 
    // mpStep3DataGridViewYColumn
    // 
    this.mpStep3DataGridViewYColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
    resources.ApplyResources(this.mpStep3DataGridViewYColumn, "mpStep3DataGridViewYColumn");
    this.mpStep3DataGridViewYColumn.Name = "mpStep3DataGridViewYColumn";
    this.mpStep3DataGridViewYColumn.ReadOnly = true;
    // 
    // mpStep3DataGridViewZColumn
    // 
    this.mpStep3DataGridViewZColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
    resources.ApplyResources(this.mpStep3DataGridViewZColumn, "mpStep3DataGridViewZColumn");
    this.mpStep3DataGridViewZColumn.Name = "mpStep3DataGridViewZColumn";
    this.mpStep3DataGridViewZColumn.ReadOnly = true;
    // 
    // mpStep3Label
    // 
    resources.ApplyResources(this.mpStep3Label, "mpStep3Label");
    this.mpStep3Label.Name = "mpStep3Label";
    // 
    // mpStep1AxisGroupBox
    // 
    this.mpStep1AxisGroupBox.Controls.Add(this.mpStep1ProbeAxisRadioButton);
    this.mpStep1AxisGroupBox.Controls.Add(this.mpStep1ExistingAxisRadioButton);
    resources.ApplyResources(this.mpStep1AxisGroupBox, "mpStep1AxisGroupBox");
    this.mpStep1AxisGroupBox.Name = "mpStep1AxisGroupBox";
    this.mpStep1AxisGroupBox.TabStop = false;
    this.mpStep1AxisGroupBox.UseCompatibleTextRendering = true;
    // 
    // mpStep1ProbeAxisRadioButton
    // 
    resources.ApplyResources(this.mpStep1ProbeAxisRadioButton, "mpStep1ProbeAxisRadioButton");
    this.mpStep1ProbeAxisRadioButton.Name = "mpStep1ProbeAxisRadioButton";
    this.mpStep1ProbeAxisRadioButton.TabStop = true;
    this.mpStep1ProbeAxisRadioButton.UseVisualStyleBackColor = true;
    // 
    // mpStep1ExistingAxisRadioButton
    // 
    this.mpStep1ExistingAxisRadioButton.Checked = true;
    resources.ApplyResources(this.mpStep1ExistingAxisRadioButton, "mpStep1ExistingAxisRadioButton");
    this.mpStep1ExistingAxisRadioButton.Name = "mpStep1ExistingAxisRadioButton";
    this.mpStep1ExistingAxisRadioButton.TabStop = true;
    this.mpStep1ExistingAxisRadioButton.UseVisualStyleBackColor = true;
    // 
    // mpStep1NotRequiredAxisGroupBox
    // 
    this.mpStep1NotRequiredAxisGroupBox.Controls.Add(this.mpStep1DontUseNotRequiredAxisRadioButton);
    this.mpStep1NotRequiredAxisGroupBox.Controls.Add(this.mpStep1ProbeNotRequiredAxisRadioButton);
    this.mpStep1NotRequiredAxisGroupBox.Controls.Add(this.mpStep1ExistingNotRequiredAxisRadioButton);
    resources.ApplyResources(this.mpStep1NotRequiredAxisGroupBox, "mpStep1NotRequiredAxisGroupBox");
    this.mpStep1NotRequiredAxisGroupBox.Name = "mpStep1NotRequiredAxisGroupBox";
    this.mpStep1NotRequiredAxisGroupBox.TabStop = false;
    this.mpStep1NotRequiredAxisGroupBox.UseCompatibleTextRendering = true;
    // 
    // mpStep1DontUseNotRequiredAxisRadioButton
    // 
    resources.ApplyResources(this.mpStep1DontUseNotRequiredAxisRadioButton, "mpStep1DontUseNotRequiredAxisRadioButton");
    this.mpStep1DontUseNotRequiredAxisRadioButton.Name = "mpStep1DontUseNotRequiredAxisRadioButton";
    this.mpStep1DontUseNotRequiredAxisRadioButton.TabStop = true;
    this.mpStep1DontUseNotRequiredAxisRadioButton.UseVisualStyleBackColor = true;
    // 
    // mpStep1ProbeNotRequiredAxisRadioButton
    // 
    resources.ApplyResources(this.mpStep1ProbeNotRequiredAxisRadioButton, "mpStep1ProbeNotRequiredAxisRadioButton");
    this.mpStep1ProbeNotRequiredAxisRadioButton.Name = "mpStep1ProbeNotRequiredAxisRadioButton";
    this.mpStep1ProbeNotRequiredAxisRadioButton.TabStop = true;
    this.mpStep1ProbeNotRequiredAxisRadioButton.UseVisualStyleBackColor = true;
    // 
    // mpStep1ExistingNotRequiredAxisRadioButton
    // 
    this.mpStep1ExistingNotRequiredAxisRadioButton.Checked = true;
    resources.ApplyResources(this.mpStep1ExistingNotRequiredAxisRadioButton, "mpStep1ExistingNotRequiredAxisRadioButton");
    this.mpStep1ExistingNotRequiredAxisRadioButton.Name = "mpStep1ExistingNotRequiredAxisRadioButton";
    this.mpStep1ExistingNotRequiredAxisRadioButton.TabStop = true;
    this.mpStep1ExistingNotRequiredAxisRadioButton.UseVisualStyleBackColor = true;
    // 
    // BuildEntityProbingControl
    // 
    resources.ApplyResources(this, "$this");
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.Controls.Add(this.mpStep1NotRequiredAxisGroupBox);
    this.Controls.Add(this.mpStep1AxisGroupBox);
    this.Controls.Add(this.mpStep3ProbeEntityGroupBox);
    this.Controls.Add(this.mpStep2ProbeNewConstrainingEntityGroupBox);
    this.Controls.Add(this.mpStep2ChooseExistingConstrainingEntityGroupBox);
    this.Controls.Add(this.mpParametersGroupBox);
    this.Controls.Add(this.mpStep1PlaneGroupBox);
    this.Name = "BuildEntityProbingControl";
    this.Controls.SetChildIndex(this.mpStep1PlaneGroupBox, 0);
    this.Controls.SetChildIndex(this.mpParametersGroupBox, 0);
    this.Controls.SetChildIndex(this.mpStep2ChooseExistingConstrainingEntityGroupBox, 0);
    this.Controls.SetChildIndex(this.mpStep2ProbeNewConstrainingEntityGroupBox, 0);
    this.Controls.SetChildIndex(this.mpStep3ProbeEntityGroupBox, 0);
    this.Controls.SetChildIndex(this.mpStep1AxisGroupBox, 0);
    this.Controls.SetChildIndex(this.mpStep1NotRequiredAxisGroupBox, 0);
    this.mpStep1PlaneGroupBox.ResumeLayout(false);
    this.mpParametersGroupBox.ResumeLayout(false);
    this.mpParametersGroupBox.PerformLayout();
    this.mpStep2ChooseExistingConstrainingEntityGroupBox.ResumeLayout(false);
    this.mpStep2ProbeNewConstrainingEntityGroupBox.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.mpStep2ProbeConstrainingEntityDataGridView)).EndInit();
    this.mpStep3ProbeEntityGroupBox.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.mpStep3ProbeEntityDataGridView)).EndInit();
    this.mpStep1AxisGroupBox.ResumeLayout(false);
    this.mpStep1NotRequiredAxisGroupBox.ResumeLayout(false);
    this.ResumeLayout(false);

}


/// <summary>
/// Decides whether Back is allowed for the current wizard position; states not handled here fall
/// through to the base class.
/// </summary>
public override bool CanGoBack()
{
    switch (mCurrentState)
    {
        // The parameters page can always return to the probing steps.
        case ControlState.ParametersAndResult:
            return true;
        case ControlState.Selection:
            // The first step has nothing before it to go back to.
            if (mInternalState == ProbingEntityInternalState.ChooseConstrainingEntityType)
            {
                return false;
            }
            switch (mConstrainingType)
            {
                // With no constraining entity, the probing step is the first step of Selection, so
                // Back is refused there.
                case ConstrainingEntityType.None:
                    return false;
                case ConstrainingEntityType.Plane:
                case ConstrainingEntityType.Axis:
                case ConstrainingEntityType.NotRequiredAxis:
                    return true;
            }
            // An unlisted constraining type leaves the switch and defers to the base class.
            break;
    }
    return base.CanGoBack();
}


/// <summary>
/// Enables Next per Selection step, using the minimum number of points needed to define each
/// geometry. For example, a probed plane with 2 points returns false and with 3 returns true. Other
/// states defer to the base class.
/// </summary>
public override bool CanGoNext()
{
    if (mCurrentState == ControlState.Selection)
    {
        switch (mInternalState)
        {
            case ProbingEntityInternalState.ChooseConstrainingEntityType:
                return true;
            case ProbingEntityInternalState.ChooseConstrainingEntity:
                // Exactly one selected item is required; selecting none or several keeps Next
                // disabled.
                return mpStep2ChooseExistingConstrainingEntityEntitySelector.GetSelectedItem().Count == 1;
            case ProbingEntityInternalState.ProbeConstrainingEntity:
                // A null array means no constraining point has been probed or restored yet.
                if (mpConstrainingEntityPoints == null)
                {
                    return false;
                }
                if (mConstrainingType == ConstrainingEntityType.Plane)
                {
                    return ScanEntityNative.GetCount(mpConstrainingEntityPoints) >= 3u;
                }
                if (mConstrainingType == ConstrainingEntityType.Axis || mConstrainingType == ConstrainingEntityType.NotRequiredAxis)
                {
                    return ScanEntityNative.GetCount(mpConstrainingEntityPoints) >= 2u;
                }
                // With no constraining entity type, the entity's own points decide.
                return HasEnoughEntityPoints();
            case ProbingEntityInternalState.ProbeEntity:
                return HasEnoughEntityPoints();
        }
    }
    return base.CanGoNext();
}


/// <summary>
/// Returns true when mpPoints holds at least the minimum count for mType. For example, a Cylinder
/// with 3 points gives 3 &gt;= 4, which is false.
/// </summary>
private bool HasEnoughEntityPoints()
{
    if (mpPoints == null)
    {
        return false;
    }
    // An entity type not listed below keeps 0, so any non-null array passes.
    uint requiredCount = 0u;
    switch (mType)
    {
        case ProbingEntityType.Plane:
        case ProbingEntityType.Circle:
            requiredCount = 3u;
            break;
        case ProbingEntityType.Sphere:
        case ProbingEntityType.Cylinder:
            requiredCount = 4u;
            break;
        case ProbingEntityType.Line:
        case ProbingEntityType.VxPolyline:
            requiredCount = 2u;
            break;
        case ProbingEntityType.Point:
            requiredCount = 1u;
            break;
    }
    return ScanEntityNative.GetCount(mpPoints) >= requiredCount;
}


/// <summary>
/// Performs the deferred grid refresh. The flag is cleared only after a fill, so a request made
/// while mUpdating is set stays pending until a later tick.
/// </summary>
public override void Tick()
{
    if (mNeedDataGridViewUpdate && !mUpdating)
    {
        FillCurrentDataGridView();
        mNeedDataGridViewUpdate = false;
    }
}


/// <summary>
/// Vertex picks in the viewer do nothing in this control.
/// </summary>
public override void VertexSelected(Viewer3d.Viewer3dControl ppViewer3d, int pX, int pY)
{
}


/// <summary>
/// Returns a new command on each call, bound to the primary section and to this control.
/// </summary>
public override Viewer3d.Viewer3dCommandBase GetBuildEntityViewer3dCommand()
{
    return new BuildEntityProbingCommand(mpPrimarySection, this);
}


/// <summary>
/// Replays saved wizard choices. Each radio button is set before GoToNextState is called, because
/// SetCurrentState reads those radio buttons to lay out the following step.
/// </summary>
public override void RestoreState(RestoreStateData ppRestoreStateData)
{
    if (ppRestoreStateData != null)
    {
        System.Windows.Forms.RadioButton existingRadioButton;
        System.Windows.Forms.RadioButton probeRadioButton;
        System.Windows.Forms.RadioButton dontUseRadioButton = null;
        // Only the three constraining types have radio buttons; with None there is nothing to
        // restore.
        switch (mConstrainingType)
        {
            case ConstrainingEntityType.Plane:
                existingRadioButton = mpStep1ExistingPlaneRadioButton;
                probeRadioButton = mpStep1ProbePlaneRadioButton;
                break;
            case ConstrainingEntityType.Axis:
                existingRadioButton = mpStep1ExistingAxisRadioButton;
                probeRadioButton = mpStep1ProbeAxisRadioButton;
                break;
            case ConstrainingEntityType.NotRequiredAxis:
                existingRadioButton = mpStep1ExistingNotRequiredAxisRadioButton;
                probeRadioButton = mpStep1ProbeNotRequiredAxisRadioButton;
                dontUseRadioButton = mpStep1DontUseNotRequiredAxisRadioButton;
                break;
            default:
                return;
        }

        // StateInformation[0] selects the saved choice: 0 restores an existing entity, 1 restores
        // probed points, and 2 restores the "don't use" option.
        switch (ppRestoreStateData.StateInformation[0])
        {
            case 0:
                existingRadioButton.Checked = true;
                GoToNextState();
                // The selection is applied after the first advance, once the step-2 selector step
                // is active, and StateInformation[1] and [2] are passed through unchanged.
                mpStep2ChooseExistingConstrainingEntityEntitySelector.SetSelectedEntity(ppRestoreStateData.StateInformation[1], ppRestoreStateData.StateInformation[2]);
                GoToNextState();
                break;
            case 1:
                probeRadioButton.Checked = true;
                GoToNextState();
                // Fresh native arrays receive copies of the saved points.
                mpConstrainingEntityPoints = ScanEntityNative.CreatePointArray();
                mpConstrainingEntityDirections = ScanEntityNative.CreateDirectionArray();
                // Directions are read at the same indices as the points, so the direction array is
                // expected to hold at least one entry per point.
                for (uint index = 0u; index < ScanEntityNative.GetCount(ppRestoreStateData.EntityPoint); index++)
                {
                    ScanEntityNative.AddPoint(mpConstrainingEntityPoints, ScanEntityNative.GetPoint(ppRestoreStateData.EntityPoint, index));
                    ScanEntityNative.AddDirection(mpConstrainingEntityDirections, ScanEntityNative.GetDirection(ppRestoreStateData.EntityPointDirection, index));
                }
                // The restore data's arrays are deleted here after copying, so the caller must not
                // use them afterwards.
                if (ppRestoreStateData.EntityPoint != null)
                {
                    ScanEntityNative.DeletePointArray(ppRestoreStateData.EntityPoint);
                }
                if (ppRestoreStateData.EntityPointDirection != null)
                {
                    ScanEntityNative.DeleteDirectionArray(ppRestoreStateData.EntityPointDirection);
                }
                // Fills the step-2 grid immediately instead of waiting for Tick.
                FillCurrentDataGridView();
                GoToNextState();
                break;
            case 2:
                // Only the NotRequiredAxis type has a "don't use" option; for other types this
                // choice does nothing.
                if (dontUseRadioButton != null)
                {
                    dontUseRadioButton.Checked = true;
                    GoToNextState();
                }
                break;
        }
    }
}


/// <summary>
/// The state is stored first so that later reads of mCurrentState see the new value. The base
/// SetCurrentState is called only after all layout changes.
/// </summary>
protected override void SetCurrentState(ControlState pNewState)
{
    mCurrentState = pNewState;
    switch (pNewState)
    {
        case ControlState.Initialization:
            mpStep1PlaneGroupBox.Enabled = false;
            mpStep1AxisGroupBox.Enabled = false;
            mpStep1NotRequiredAxisGroupBox.Enabled = false;
            mpStep2ChooseExistingConstrainingEntityGroupBox.Visible = false;
            mpStep2ProbeNewConstrainingEntityGroupBox.Visible = false;
            mpStep3ProbeEntityGroupBox.Visible = false;
            mpParametersGroupBox.Visible = false;
            break;

        case ControlState.Selection:
            // Only the step-1 group for the current constraining type is visible; with None, all
            // three step-1 groups are hidden.
            switch (mConstrainingType)
            {
                case ConstrainingEntityType.None:
                    mpStep1PlaneGroupBox.Visible = false;
                    mpStep1AxisGroupBox.Visible = false;
                    mpStep1NotRequiredAxisGroupBox.Visible = false;
                    break;
                case ConstrainingEntityType.Plane:
                    mpStep1PlaneGroupBox.Visible = true;
                    mpStep1AxisGroupBox.Visible = false;
                    mpStep1NotRequiredAxisGroupBox.Visible = false;
                    break;
                case ConstrainingEntityType.Axis:
                    mpStep1PlaneGroupBox.Visible = false;
                    mpStep1AxisGroupBox.Visible = true;
                    mpStep1NotRequiredAxisGroupBox.Visible = false;
                    // Moves the axis box to the top position, since the plane box is hidden in
                    // this case.
                    mpStep1AxisGroupBox.Top = 3;
                    break;
                case ConstrainingEntityType.NotRequiredAxis:
                    mpStep1PlaneGroupBox.Visible = false;
                    mpStep1AxisGroupBox.Visible = false;
                    mpStep1NotRequiredAxisGroupBox.Visible = true;
                    mpStep1NotRequiredAxisGroupBox.Top = 3;
                    break;
            }

            // Each step disables the earlier step-1 choices and shows the box for the current
            // step. Later boxes are hidden, so going back removes them.
            switch (mInternalState)
            {
                case ProbingEntityInternalState.ChooseConstrainingEntityType:
                    mpStep1PlaneGroupBox.Enabled = true;
                    mpStep1AxisGroupBox.Enabled = true;
                    mpStep1NotRequiredAxisGroupBox.Enabled = true;
                    mpStep2ChooseExistingConstrainingEntityGroupBox.Visible = false;
                    mpStep2ProbeNewConstrainingEntityGroupBox.Visible = false;
                    mpStep3ProbeEntityGroupBox.Visible = false;
                    break;

                case ProbingEntityInternalState.ChooseConstrainingEntity:
                    mpStep1PlaneGroupBox.Enabled = false;
                    mpStep1AxisGroupBox.Enabled = false;
                    mpStep1NotRequiredAxisGroupBox.Enabled = false;
                    mpStep2ChooseExistingConstrainingEntityGroupBox.Visible = true;
                    mpStep2ChooseExistingConstrainingEntityGroupBox.Enabled = true;
                    if (mConstrainingType != ConstrainingEntityType.NotRequiredAxis)
                    {
                        // The plane box keeps its position even when hidden, so its Bottom is used
                        // as the anchor for both Plane and Axis.
                        mpStep2ChooseExistingConstrainingEntityGroupBox.Top = mpStep1PlaneGroupBox.Bottom + 4;
                    }
                    else
                    {
                        mpStep2ChooseExistingConstrainingEntityGroupBox.Top = mpStep1NotRequiredAxisGroupBox.Bottom + 4;
                    }
                    mpStep2ProbeNewConstrainingEntityGroupBox.Visible = false;
                    mpStep3ProbeEntityGroupBox.Visible = false;
                    break;

                case ProbingEntityInternalState.ProbeConstrainingEntity:
                    mpStep1PlaneGroupBox.Enabled = false;
                    mpStep1AxisGroupBox.Enabled = false;
                    mpStep1NotRequiredAxisGroupBox.Enabled = false;
                    mpStep2ChooseExistingConstrainingEntityGroupBox.Visible = false;
                    mpStep2ProbeNewConstrainingEntityGroupBox.Visible = true;
                    mpStep2ProbeNewConstrainingEntityGroupBox.Enabled = true;
                    if (mConstrainingType != ConstrainingEntityType.NotRequiredAxis)
                    {
                        mpStep2ProbeNewConstrainingEntityGroupBox.Top = mpStep1PlaneGroupBox.Bottom + 4;
                    }
                    else
                    {
                        mpStep2ProbeNewConstrainingEntityGroupBox.Top = mpStep1NotRequiredAxisGroupBox.Bottom + 4;
                    }
                    mpStep3ProbeEntityGroupBox.Visible = false;
                    break;

                case ProbingEntityInternalState.ProbeEntity:
                    mpStep1PlaneGroupBox.Enabled = false;
                    mpStep1AxisGroupBox.Enabled = false;
                    mpStep1NotRequiredAxisGroupBox.Enabled = false;
                    mpStep2ChooseExistingConstrainingEntityGroupBox.Enabled = false;
                    mpStep2ProbeNewConstrainingEntityGroupBox.Enabled = false;
                    mpStep3ProbeEntityGroupBox.Visible = true;
                    mpStep3ProbeEntityGroupBox.Enabled = true;
                    // Step 3 goes 6 pixels below whichever step-2 box was used, or to the top when
                    // there is no constraining entity.
                    switch (mConstrainingType)
                    {
                        case ConstrainingEntityType.None:
                            mpStep3ProbeEntityGroupBox.Top = 3;
                            break;
                        case ConstrainingEntityType.Plane:
                            if (mpStep1ExistingPlaneRadioButton.Checked)
                            {
                                mpStep3ProbeEntityGroupBox.Top = mpStep2ChooseExistingConstrainingEntityGroupBox.Bottom + 6;
                            }
                            else
                            {
                                mpStep3ProbeEntityGroupBox.Top = mpStep2ProbeNewConstrainingEntityGroupBox.Bottom + 6;
                            }
                            break;
                        case ConstrainingEntityType.Axis:
                            if (mpStep1ExistingAxisRadioButton.Checked)
                            {
                                mpStep3ProbeEntityGroupBox.Top = mpStep2ChooseExistingConstrainingEntityGroupBox.Bottom + 6;
                            }
                            else
                            {
                                mpStep3ProbeEntityGroupBox.Top = mpStep2ProbeNewConstrainingEntityGroupBox.Bottom + 6;
                            }
                            break;
                        case ConstrainingEntityType.NotRequiredAxis:
                            if (mpStep1ExistingNotRequiredAxisRadioButton.Checked)
                            {
                                // The title and compensation choice depend on which
                                // NotRequiredAxis option is checked.
                                mpStep3ProbeEntityGroupBox.Text = mpResourceManager.GetString("BuildEntityProbingStep3PointGroupBox");
                                mpStep3ProbeEntityGroupBox.Top = mpStep2ChooseExistingConstrainingEntityGroupBox.Bottom + 6;
                                mpCompensationMethodComboBox.SelectedIndex = 0;
                                mpCompensationMethodComboBox.Enabled = true;
                            }
                            else if (mpStep1ProbeNotRequiredAxisRadioButton.Checked)
                            {
                                mpStep3ProbeEntityGroupBox.Text = mpResourceManager.GetString("BuildEntityProbingStep3PointGroupBox");
                                mpStep3ProbeEntityGroupBox.Top = mpStep2ProbeNewConstrainingEntityGroupBox.Bottom + 6;
                                mpCompensationMethodComboBox.SelectedIndex = 0;
                                mpCompensationMethodComboBox.Enabled = true;
                            }
                            else
                            {
                                mpStep3ProbeEntityGroupBox.Text = mpResourceManager.GetString("BuildEntityProbingStep2PointGroupBox");
                                mpStep3ProbeEntityGroupBox.Top = mpStep1NotRequiredAxisGroupBox.Bottom + 6;
                                // When the axis is not used, the compensation combo is fixed at
                                // index 1 and locked; the other two branches reset it to index 0
                                // and unlock it.
                                mpCompensationMethodComboBox.SelectedIndex = 1;
                                mpCompensationMethodComboBox.Enabled = false;
                            }
                            break;
                    }
                    break;
            }
            // Parameters are never shown during Selection.
            mpParametersGroupBox.Visible = false;
            break;

        case ControlState.ParametersAndResult:
            mpStep1PlaneGroupBox.Enabled = false;
            mpStep1AxisGroupBox.Enabled = false;
            mpStep1NotRequiredAxisGroupBox.Enabled = false;
            mpStep2ChooseExistingConstrainingEntityGroupBox.Enabled = false;
            mpStep2ProbeNewConstrainingEntityGroupBox.Enabled = false;
            mpStep3ProbeEntityGroupBox.Enabled = false;
            // For Point, the parameters box is hidden when the compensation combo has only one
            // item, since there is nothing to choose.
            if (mType == ProbingEntityType.Point)
            {
                if (mpCompensationMethodComboBox.Items.Count == 1)
                {
                    mpParametersGroupBox.Visible = false;
                }
                else
                {
                    mpParametersGroupBox.Top = mpStep3ProbeEntityGroupBox.Bottom + 6;
                    mpParametersGroupBox.Visible = true;
                    mpParametersGroupBox.Enabled = true;
                }
            }
            else if (mType == ProbingEntityType.VxPolyline)
            {
                mpParametersGroupBox.Visible = false;
            }
            else
            {
                mpParametersGroupBox.Top = mpStep3ProbeEntityGroupBox.Bottom + 6;
                mpParametersGroupBox.Visible = true;
                mpParametersGroupBox.Enabled = true;
            }
            // The text box follows the checkbox, and Rebuild stays disabled until a parameter
            // changes.
            mpMaximumDistanceTextBox.Enabled = mpMaximumDistanceCheckBox.Checked;
            mpRebuildButton.Enabled = false;
            break;

        // Finished locks every group, leaving the results read-only.
        case ControlState.Finished:
            mpStep1PlaneGroupBox.Enabled = false;
            mpStep1AxisGroupBox.Enabled = false;
            mpStep1NotRequiredAxisGroupBox.Enabled = false;
            mpStep2ChooseExistingConstrainingEntityGroupBox.Enabled = false;
            mpStep2ProbeNewConstrainingEntityGroupBox.Enabled = false;
            mpStep3ProbeEntityGroupBox.Enabled = false;
            mpParametersGroupBox.Enabled = false;
            break;
    }
    base.SetCurrentState(pNewState);
}


protected override void InvalidateViewer()
{
    raise_NeedViewerRefresh();
}


/// <summary>
/// Passes new color-map boundaries to the error form only while it is shown, then lets the base
/// class handle them.
/// </summary>
protected override void ColorMapControl_ValueChanged(void* ppBoundaries)
{
    if (mpPointErrorForm != null && mpPointErrorForm.Visible)
    {
        mpPointErrorForm.SetErrorBoundaries(mpErrorDetails, (ErrorBoundaries*)ppBoundaries);
    }
    base.ColorMapControl_ValueChanged(ppBoundaries);
}


/// <summary>
/// Fills the grid that belongs to the current probing step; other steps and states, or an active
/// update, leave the grids untouched.
/// </summary>
private void FillCurrentDataGridView()
{
    if (mCurrentState == ControlState.Selection && !mUpdating)
    {
        if (mInternalState == ProbingEntityInternalState.ProbeConstrainingEntity)
        {
            FillDataGridViewWithPoints(mpConstrainingEntityPoints, mpStep2ProbeConstrainingEntityDataGridView);
        }
        else if (mInternalState == ProbingEntityInternalState.ProbeEntity)
        {
            FillDataGridViewWithPoints(mpPoints, mpStep3ProbeEntityDataGridView);
        }
    }
}


/// <summary>
/// The validate button advances from both Selection and ParametersAndResult.
/// </summary>
private void mpTrackerManagerGui_ValidateButtonEvent()
{
    if (mCurrentState == ControlState.Selection || mCurrentState == ControlState.ParametersAndResult)
    {
        raise_ForceGoToNextState();
    }
}


/// <summary>
/// In a probing step, cancel behaves as a click on that step's delete button; on the parameters
/// page it goes back. The viewer is refreshed in every case.
/// </summary>
private void mpTrackerManagerGui_CancelButtonEvent()
{
    if (mCurrentState == ControlState.Selection)
    {
        if (mInternalState == ProbingEntityInternalState.ProbeConstrainingEntity)
        {
            mpStep2ProbePlaneDeleteButton.PerformClick();
        }
        else if (mInternalState == ProbingEntityInternalState.ProbeEntity)
        {
            mpStep3DeleteButton.PerformClick();
        }
    }
    else if (mCurrentState == ControlState.ParametersAndResult)
    {
        raise_ForceGoToBackState();
    }
    InvalidateViewer();
}


private void mpStep2ChooseExistingPlaneEntitySelector_SelectionChanged()
{
    // Next is re-evaluated because CanGoNext requires exactly one selected entity.
    raise_EnableNextButton(CanGoNext(), true);
    InvalidateViewer();
}


private void mpStep2ChooseExistingPlaneEntitySelector_HighlightedChanged()
{
    InvalidateViewer();
}


/// <summary>
/// When the error form is hidden on the parameters page, the point selection it drove is cleared.
/// Nothing happens while mUpdating is set or when there is no selection array.
/// </summary>
private void mpPointErrorForm_VisibleChanged(object sender, System.EventArgs e)
{
    if (!mUpdating && mpSelectedPoints != null)
    {
        if (mCurrentState == ControlState.ParametersAndResult && !mpPointErrorForm.Visible)
        {
            ScanEntityNative.ClearSelectionPointArray(mpSelectedPoints, 0u);
        }
        InvalidateViewer();
    }
}


/// <summary>
/// Creates the error form once and attaches its handlers only at creation, so repeated clicks do
/// not add duplicate handlers. Each click reloads the points of entity mCurrentEntityIndex from the
/// primary section.
/// </summary>
private void mpErrorDetailsButton_Click(object sender, System.EventArgs e)
{
    if (mpPointErrorForm == null)
    {
        mpPointErrorForm = new BuildReferenceWithPointErrorForm(this.ParentForm);
        mpPointErrorForm.SelectionChanged += new System.EventHandler(mpPointErrorForm_SelectionChanged);
        mpPointErrorForm.VisibleChanged += new System.EventHandler(mpPointErrorForm_VisibleChanged);
    }
    mpPointErrorForm.SetPointArray(mpErrorDetails, ScanEntityNative.GetPoints(ScanEntityNative.GetReferenceData((ScanSection*)mpPrimarySection, (uint)mCurrentEntityIndex)));
    mpPointErrorForm.Show();
}


/// <summary>
/// Rebuilds with the current parameters, then disables Rebuild until another parameter changes.
/// </summary>
private void mpRebuildButton_Click(object sender, System.EventArgs e)
{
    Apply(true);
    mpRebuildButton.Enabled = false;
}


/// <summary>
/// Shows the diameter row only for a Sphere with fitting method value 3, then stacks the rows below
/// it. For example, if the diameter box's Bottom is 100, the compensation label goes to 107 and its
/// combo to 104, with the buttons 4 pixels below the combo. The group height is then fitted to the
/// buttons and SetHeight is called.
/// </summary>
private void mpFittingMethodComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
{
    bool visibility;
    if (mType == ProbingEntityType.Sphere && ((ComboBoxMethodItem)mpFittingMethodComboBox.SelectedItem).FittingMethod == 3)
    {
        visibility = true;
    }
    else
    {
        visibility = false;
    }
    mpDiameterLabel.Visible = visibility;
    mpDiameterTextBox.Visible = visibility;
    mpDiameterUnitLabel.Visible = visibility;
    if (visibility)
    {
        mpCompensationMethodLabel.Top = mpDiameterTextBox.Bottom + 7;
        mpCompensationMethodComboBox.Top = mpDiameterTextBox.Bottom + 4;
    }
    else
    {
        mpCompensationMethodLabel.Top = mpMaximumDistanceTextBox.Bottom + 7;
        mpCompensationMethodComboBox.Top = mpMaximumDistanceTextBox.Bottom + 4;
    }
    mpErrorDetailsButton.Top = mpCompensationMethodComboBox.Bottom + 4;
    mpRebuildButton.Top = mpCompensationMethodComboBox.Bottom + 4;
    mpParametersGroupBox.Height = mpRebuildButton.Bottom + 4;
    mpRebuildButton.Enabled = true;
    SetHeight();
}


private void mpCompensationMethodComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
{
    mpRebuildButton.Enabled = true;
}


/// <summary>
/// Passes the key filtering to the shared utility with its flag argument set to false.
/// </summary>
private void NumericalTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
{
    BuildEntityUtilities.NumericalTextBox_KeyPress(sender, e, false);
}


private void mpMaximumDistanceCheckBox_CheckedChanged(object sender, System.EventArgs e)
{
    mpMaximumDistanceTextBox.Enabled = mpMaximumDistanceCheckBox.Checked;
    mpRebuildButton.Enabled = true;
}


/// <summary>
/// Typing a distance turns the option on. That change raises CheckedChanged, which also enables the
/// text box.
/// </summary>
private void mpMaximumDistanceTextBox_TextChanged(object sender, System.EventArgs e)
{
    mpMaximumDistanceCheckBox.Checked = true;
    mpRebuildButton.Enabled = true;
}


private void mpDiameterTextBox_TextChanged(object sender, System.EventArgs e)
{
    mpRebuildButton.Enabled = true;
}


/// <summary>
/// ReleaseResources runs inside try, so base disposal still happens if it throws. The finalizer
/// path skips it.
/// </summary>
protected override void Dispose(bool pDisposing)
{
    if (pDisposing)
    {
        try
        {
            ReleaseResources();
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


internal System.Windows.Forms.GroupBox mpStep1PlaneGroupBox;


internal System.Windows.Forms.RadioButton mpStep1ProbePlaneRadioButton;


internal System.Windows.Forms.RadioButton mpStep1ExistingPlaneRadioButton;


internal System.Windows.Forms.GroupBox mpStep1AxisGroupBox;


internal System.Windows.Forms.RadioButton mpStep1ExistingAxisRadioButton;


internal System.Windows.Forms.RadioButton mpStep1ProbeAxisRadioButton;


internal System.Windows.Forms.GroupBox mpStep1NotRequiredAxisGroupBox;


internal System.Windows.Forms.RadioButton mpStep1ExistingNotRequiredAxisRadioButton;


internal System.Windows.Forms.RadioButton mpStep1ProbeNotRequiredAxisRadioButton;


internal System.Windows.Forms.RadioButton mpStep1DontUseNotRequiredAxisRadioButton;


internal System.Windows.Forms.GroupBox mpStep2ChooseExistingConstrainingEntityGroupBox;


internal System.Windows.Forms.Label mpStep2ChooseExistingConstrainingEntityLabel;


internal ConfigurationGui.EntitySelectorControl mpStep2ChooseExistingConstrainingEntityEntitySelector;


internal System.Windows.Forms.GroupBox mpStep2ProbeNewConstrainingEntityGroupBox;


internal System.Windows.Forms.Label mpStep2ProbeNewConstrainingEntityLabel;


internal System.Windows.Forms.DataGridView mpStep2ProbeConstrainingEntityDataGridView;


internal System.Windows.Forms.DataGridViewTextBoxColumn mpStep2DataGridViewIndexColumn;


internal System.Windows.Forms.DataGridViewTextBoxColumn mpStep2DataGridViewXColumn;


internal System.Windows.Forms.DataGridViewTextBoxColumn mpStep2DataGridViewYColumn;


internal System.Windows.Forms.DataGridViewTextBoxColumn mpStep2DataGridViewZColumn;


internal System.Windows.Forms.Button mpStep2ProbePlaneDeleteButton;


internal System.Windows.Forms.GroupBox mpStep3ProbeEntityGroupBox;


internal System.Windows.Forms.Label mpStep3Label;


internal System.Windows.Forms.DataGridView mpStep3ProbeEntityDataGridView;


internal System.Windows.Forms.DataGridViewTextBoxColumn mpStep3DataGridViewIndexColumn;


internal System.Windows.Forms.DataGridViewTextBoxColumn mpStep3DataGridViewXColumn;


internal System.Windows.Forms.DataGridViewTextBoxColumn mpStep3DataGridViewYColumn;


internal System.Windows.Forms.DataGridViewTextBoxColumn mpStep3DataGridViewZColumn;


internal System.Windows.Forms.Button mpStep3DeleteButton;


internal System.Windows.Forms.CheckBox mpClosePolylineCheckBox;


internal System.Windows.Forms.GroupBox mpParametersGroupBox;


internal System.Windows.Forms.Label mpFittingMethodLabel;


internal System.Windows.Forms.ComboBox mpFittingMethodComboBox;


internal System.Windows.Forms.CheckBox mpMaximumDistanceCheckBox;


internal System.Windows.Forms.TextBox mpMaximumDistanceTextBox;


internal System.Windows.Forms.Label mpMaximumDistanceUnitLabel;


internal System.Windows.Forms.Label mpDiameterLabel;


internal System.Windows.Forms.TextBox mpDiameterTextBox;


internal System.Windows.Forms.Label mpDiameterUnitLabel;


internal System.Windows.Forms.Label mpCompensationMethodLabel;


internal System.Windows.Forms.ComboBox mpCompensationMethodComboBox;


internal System.Windows.Forms.Button mpErrorDetailsButton;


internal System.Windows.Forms.Button mpRebuildButton;


/// <summary>
/// Selects which step-1 group is shown. NotRequiredAxis adds a "don't use" option, and None skips
/// steps 1 and 2.
/// </summary>
internal enum ConstrainingEntityType
{
   None = 0,
   Plane = 1,
   Axis = 2,
   NotRequiredAxis = 3,
} /* Enum ConstrainingEntityType */


internal enum ProbingCompensationMethod
{
   Auto = 0,
   None = 1,
   Inside = 2,
   Outside = 3,
   Negative = 4,
   Positive = 5,
} /* Enum ProbingCompensationMethod */


/// <summary>
/// The steps inside the Selection state, in the order shown by SetCurrentState.
/// </summary>
internal enum ProbingEntityInternalState
{
   ChooseConstrainingEntityType = 0,
   ChooseConstrainingEntity = 1,
   ProbeConstrainingEntity = 2,
   ProbeEntity = 3,
} /* Enum ProbingEntityInternalState */


/// <summary>
/// mType uses these values to pick minimum point counts and to decide parameter visibility.
/// </summary>
public enum ProbingEntityType
{
   Plane = 0,
   Sphere = 1,
   Line = 2,
   Circle = 3,
   Cylinder = 4,
   Point = 5,
   VxPolyline = 6,
} /* Enum ProbingEntityType */


/// <summary>
/// While set, grid refreshes and error-form visibility handling are suppressed.
/// </summary>
internal bool mUpdating;


/// <summary>
/// Set to request a grid refresh; Tick performs it and then clears the flag.
/// </summary>
private bool mNeedDataGridViewUpdate;


internal float mProbeTipRadius;


/// <summary>
/// Native array of constraining-entity points; it is null until probing or a restore creates it.
/// </summary>
internal ScanEntityPointArray* mpConstrainingEntityPoints;


/// <summary>
/// Holds one direction per constraining point, at the same index as its point.
/// </summary>
private ScanEntityPointDirectionArray* mpConstrainingEntityDirections;


/// <summary>
/// Selection state of points highlighted through the error form.
/// </summary>
internal ScanEntityPointArray* mpSelectedPoints;


private ScanEntityPointDirectionArray* mpDirection;


internal Plane* mpConstrainingPlane;


internal Axis* mpConstrainingAxis;


/// <summary>
/// Native array of the entity's own probed points, counted by HasEnoughEntityPoints.
/// </summary>
internal ScanEntityPointArray* mpPoints;


/// <summary>
/// Per-point error data handed to the error form and to its boundary updates.
/// </summary>
private float[,] mpErrorDetails;


internal ProbingEntityType mType;


internal ConstrainingEntityType mConstrainingType;


internal ProbingEntityInternalState mInternalState;


/// <summary>
/// Created on the first click of the error details button and reused afterwards.
/// </summary>
private BuildReferenceWithPointErrorForm mpPointErrorForm;


private ConfigurationGui.ConfigurationGuiForm mpConfigurationGuiForm;


private TrackerGui.TrackerManagerGui mpTrackerManagerGui;


/// <summary>
/// Supplies the step-3 group titles for the NotRequiredAxis cases.
/// </summary>
private System.Resources.ResourceManager mpResourceManager;


private System.ComponentModel.Container components;
   } /* Class BuildEntityProbingControl */
} /* Namespace BuildEntityGui */
