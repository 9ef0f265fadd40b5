/*
 * Runs a multi-step wizard for building a best-fit entity (sphere, plane, cylinder, circle or
 * polyline) from a selection of facets, moving through the base states Initialization, Selection,
 * ParametersAndResult and Finished. GoToNextState and GoToPreviousState pick the next state, and
 * SetCurrentState shows, hides, enables and positions the group boxes to match it. Only Circle
 * splits Selection into sub-steps (choose plane type, optionally pick an existing plane, then
 * select facets), tracked in mInternalState and mConstrainingEntityType. Parameter edits re-enable
 * the Rebuild button, which calls Apply(true). GetRestoreStateData and RestoreState save the
 * circle's plane choice and replay it by driving GoToNextState.
 */
namespace BuildEntityGui
{
    using ConfigurationGui;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using UtilitiesGui;
    using Viewer3d;

    public unsafe partial class BuildEntityBestFitControl : AddEntityMethodBase
    {
        /// <summary>
        /// Designer-created controls, built and laid out by InitializeComponent; the state methods
        /// toggle their Visible and Enabled flags.
        /// </summary>
        internal GroupBox mpStep1PlaneGroupBox;
        internal RadioButton mpStep1FitPlaneRadioButton;
        internal RadioButton mpStep1ExistingPlaneRadioButton;
        internal GroupBox mpStep2ChooseExistingConstrainingPlaneGroupBox;
        internal Label mpStep2ChooseConstrainingPlaneLabel;
        internal EntitySelectorControl mpStep2ChooseConstrainingPlaneEntitySelector;
        internal GroupBox mpStep1GroupBox;
        internal Label mpStep1Label;
        internal GroupBox mpSelectEdgeGroupBox;
        internal Button mpPreviousEdgeButton;
        internal Label mpCurrentEdgeIndexLabel;
        internal Label mpEdgeOfLabel;
        internal Label mpTotalEdgeCountLabel;
        internal Button mpNextEdgeButton;
        internal GroupBox mpParametersGroupBox;
        internal Label mpFittingMethodLabel;
        internal ComboBox mpFittingMethodComboBox;
        internal CheckBox mpMaximumDistanceCheckBox;
        internal TextBox mpMaximumDistanceTextBox;
        internal Label mpMaximumDistanceUnitLabel;
        internal CheckBox mpMaximumAngleCheckBox;
        internal TextBox mpMaximumAngleTextBox;
        internal Label mpMaximumAngleUnitLabel;
        internal Label mpDiameterLabel;
        internal TextBox mpDiameterTextBox;
        internal Label mpRadiusUnitLabel;
        internal Button mpRebuildButton;
        /// <summary>
        /// Chooses the flow: Circle adds the plane sub-steps, VxPolyline shows the edge navigator
        /// instead of parameters, and the other types go straight from facet selection to
        /// parameters.
        /// </summary>
        internal BestFitEntityType mType;
        /// <summary>
        /// Circle sub-step within Selection; the other types never change it.
        /// </summary>
        internal BuildEntityBestFitControl.InternalState mInternalState;
        /// <summary>
        /// Set only when leaving SelectPlaneType, from the radio buttons; it decides where the back
        /// step lands and which texts the facet and parameter boxes show.
        /// </summary>
        internal BuildEntityBestFitControl.ConstrainingEntityType mConstrainingEntityType;
        /// <summary>
        /// Zero-based index of the polyline edge; SetCurrentPolylineIndex shows it plus one.
        /// </summary>
        private uint mCurrentPolylineIndex;
        /// <summary>
        /// Native block read by byte offset; the 32-bit value at offset 0x1c is used as the total
        /// edge count.
        /// </summary>
        private IntPtr mpPolylineArray;
        private ConfigurationGuiForm mpConfigurationGuiForm;
        private ResourceManager mpResourceManager;
        private Container components;

        /// <summary>
        /// Undoes one step and returns the resulting state; in Selection for non-circle types, and
        /// in SelectPlaneType for circles, nothing changes.
        /// </summary>
        public override AddEntityMethodBase.ControlState GoToPreviousState()
        {
            switch (this.mCurrentState)
            {
                case AddEntityMethodBase.ControlState.Selection:
                    if (this.mType == BestFitEntityType.Circle)
                    {
                        switch (this.mInternalState)
                        {
                            // SetCurrentState is called with the same Selection state so the group
                            // boxes are redrawn for the new sub-step.
                            case InternalState.SelectPlane:
                                this.mInternalState = InternalState.SelectPlaneType;
                                this.SetCurrentState(AddEntityMethodBase.ControlState.Selection);
                                break;

                            // Triangle-only facet selection is switched off before leaving the
                            // facet step; where it goes back to depends on whether an existing
                            // plane was chosen.
                            case InternalState.SelectFacet:
                                this.raise_EnableFacetsSelectTriangleOnly(false);
                                switch (this.mConstrainingEntityType)
                                {
                                    case ConstrainingEntityType.None:
                                        this.mInternalState = InternalState.SelectPlaneType;
                                        this.SetCurrentState(AddEntityMethodBase.ControlState.Selection);
                                        break;

                                    case ConstrainingEntityType.Plane:
                                        this.mInternalState = InternalState.SelectPlane;
                                        this.SetCurrentState(AddEntityMethodBase.ControlState.Selection);
                                        break;
                                }
                                break;
                        }
                    }
                    break;

                // Deletes the entity built by Apply, marks it as not created and re-enables facet
                // selection. For Circle, mInternalState is still SelectFacet, so the user returns
                // to the facet step rather than the plane choice.
                case AddEntityMethodBase.ControlState.ParametersAndResult:
                    NativeMethods.globalDeleteEntity(this.mpPrimarySection);
                    this.mEntityCreated = false;
                    this.raise_EnableFacetsSelectTriangleOnly(true);
                    NativeMethods.globalForceUiToDirty(this.mpPrimarySection);
                    this.SetCurrentState(AddEntityMethodBase.ControlState.Selection);
                    break;
            }
            return this.mCurrentState;
        }

        /// <summary>
        /// Advances one step and returns the resulting state; the circle sub-steps return early so
        /// that Apply runs only after facet selection.
        /// </summary>
        public override AddEntityMethodBase.ControlState GoToNextState()
        {
            switch (this.mCurrentState)
            {
                case AddEntityMethodBase.ControlState.Initialization:
                    NativeMethods.globalInitiateCreateOfNewAxes(this.mpPrimarySection);
                    // Non-circle types select facets right away, so triangle-only selection is
                    // turned on here; circles turn it on only on reaching SelectFacet.
                    if (this.mType != BestFitEntityType.Circle)
                    {
                        this.raise_EnableFacetsSelectTriangleOnly(true);
                    }
                    this.SetCurrentState(AddEntityMethodBase.ControlState.Selection);
                    break;

                case AddEntityMethodBase.ControlState.Selection:
                    if (this.mType == BestFitEntityType.Circle)
                    {
                        switch (this.mInternalState)
                        {
                            // The fit-plane radio button, checked by default, skips the
                            // existing-plane step; otherwise the plane selector is shown next.
                            case InternalState.SelectPlaneType:
                                if (this.mpStep1FitPlaneRadioButton.Checked)
                                {
                                    this.raise_EnableFacetsSelectTriangleOnly(true);
                                    this.mConstrainingEntityType = ConstrainingEntityType.None;
                                    this.mInternalState = InternalState.SelectFacet;
                                    this.SetCurrentState(AddEntityMethodBase.ControlState.Selection);
                                }
                                else
                                {
                                    this.mConstrainingEntityType = ConstrainingEntityType.Plane;
                                    this.mInternalState = InternalState.SelectPlane;
                                    this.SetCurrentState(AddEntityMethodBase.ControlState.Selection);
                                }
                                return this.mCurrentState;

                            case InternalState.SelectPlane:
                                this.raise_EnableFacetsSelectTriangleOnly(true);
                                this.mInternalState = InternalState.SelectFacet;
                                this.SetCurrentState(AddEntityMethodBase.ControlState.Selection);
                                return this.mCurrentState;
                        }
                    }
                    // Reached for non-circle types and for circles in SelectFacet: builds the
                    // entity, ends facet selection, then shows any warning from CheckForMessage,
                    // titled with the software name followed by the warning resource string.
                    this.Apply(false);
                    this.raise_EnableFacetsSelectTriangleOnly(false);
                    this.SetCurrentState(AddEntityMethodBase.ControlState.ParametersAndResult);
                    string message = this.CheckForMessage();
                    if (!message.Equals(""))
                    {
                        this.raise_PopMessageBoxOk(message, GlobalDefinitionsBase.Instance().GetSoftwareName() + this.mpResourceManager.GetString("MessageTitleWarning"));
                    }
                    break;

                // Clears the triangle-only selection before finishing, as Cancel does.
                case AddEntityMethodBase.ControlState.ParametersAndResult:
                    this.mpConfigurationGuiForm.GetSelectionManager().ClearTriangleOnlySelection();
                    this.SetCurrentState(AddEntityMethodBase.ControlState.Finished);
                    break;
            }
            return this.mCurrentState;
        }

        /// <summary>
        /// Clears the triangle-only selection before the base cancels, so highlighted facets do not
        /// outlive the wizard.
        /// </summary>
        public override void Cancel()
        {
            this.mpConfigurationGuiForm.GetSelectionManager().ClearTriangleOnlySelection();
            base.Cancel();
        }

        /// <summary>
        /// For Circle in Selection, back is allowed from every sub-step except the first
        /// (SelectPlaneType); all other cases defer to the base.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool CanGoBack()
        {
            if ((this.mType == BestFitEntityType.Circle) && (this.mCurrentState == AddEntityMethodBase.ControlState.Selection))
            {
                return (this.mInternalState != InternalState.SelectPlaneType);
            }
            return base.CanGoBack();
        }

        /// <summary>
        /// Builds the child controls, applies localized resources and wires the events; the three
        /// numeric text boxes share NumericalTextBox_KeyPress. Each SetChildIndex(…, 0) moves that
        /// box to the front of the child order, so the last one set (the existing-plane box) ends
        /// at index 0. The fit-plane radio button starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(BuildEntityBestFitControl));
            this.mpStep1GroupBox = new GroupBox();
            this.mpStep1Label = new Label();
            this.mpParametersGroupBox = new GroupBox();
            this.mpMaximumAngleCheckBox = new CheckBox();
            this.mpMaximumDistanceCheckBox = new CheckBox();
            this.mpRadiusUnitLabel = new Label();
            this.mpDiameterTextBox = new TextBox();
            this.mpDiameterLabel = new Label();
            this.mpMaximumDistanceUnitLabel = new Label();
            this.mpMaximumAngleUnitLabel = new Label();
            this.mpRebuildButton = new Button();
            this.mpMaximumAngleTextBox = new TextBox();
            this.mpMaximumDistanceTextBox = new TextBox();
            this.mpFittingMethodComboBox = new ComboBox();
            this.mpFittingMethodLabel = new Label();
            this.mpSelectEdgeGroupBox = new GroupBox();
            this.mpEdgeOfLabel = new Label();
            this.mpTotalEdgeCountLabel = new Label();
            this.mpCurrentEdgeIndexLabel = new Label();
            this.mpNextEdgeButton = new Button();
            this.mpPreviousEdgeButton = new Button();
            this.mpStep1PlaneGroupBox = new GroupBox();
            this.mpStep1FitPlaneRadioButton = new RadioButton();
            this.mpStep1ExistingPlaneRadioButton = new RadioButton();
            this.mpStep2ChooseExistingConstrainingPlaneGroupBox = new GroupBox();
            this.mpStep2ChooseConstrainingPlaneLabel = new Label();
            this.mpStep2ChooseConstrainingPlaneEntitySelector = new EntitySelectorControl();
            this.mpStep1GroupBox.SuspendLayout();
            this.mpParametersGroupBox.SuspendLayout();
            this.mpSelectEdgeGroupBox.SuspendLayout();
            this.mpStep1PlaneGroupBox.SuspendLayout();
            this.mpStep2ChooseExistingConstrainingPlaneGroupBox.SuspendLayout();
            base.SuspendLayout();
            this.mpStep1GroupBox.Controls.Add(this.mpStep1Label);
            manager.ApplyResources(this.mpStep1GroupBox, "mpStep1GroupBox");
            this.mpStep1GroupBox.Name = "mpStep1GroupBox";
            this.mpStep1GroupBox.TabStop = false;
            manager.ApplyResources(this.mpStep1Label, "mpStep1Label");
            this.mpStep1Label.Name = "mpStep1Label";
            this.mpParametersGroupBox.Controls.Add(this.mpMaximumAngleCheckBox);
            this.mpParametersGroupBox.Controls.Add(this.mpMaximumDistanceCheckBox);
            this.mpParametersGroupBox.Controls.Add(this.mpRadiusUnitLabel);
            this.mpParametersGroupBox.Controls.Add(this.mpDiameterTextBox);
            this.mpParametersGroupBox.Controls.Add(this.mpDiameterLabel);
            this.mpParametersGroupBox.Controls.Add(this.mpMaximumDistanceUnitLabel);
            this.mpParametersGroupBox.Controls.Add(this.mpMaximumAngleUnitLabel);
            this.mpParametersGroupBox.Controls.Add(this.mpRebuildButton);
            this.mpParametersGroupBox.Controls.Add(this.mpMaximumAngleTextBox);
            this.mpParametersGroupBox.Controls.Add(this.mpMaximumDistanceTextBox);
            this.mpParametersGroupBox.Controls.Add(this.mpFittingMethodComboBox);
            this.mpParametersGroupBox.Controls.Add(this.mpFittingMethodLabel);
            manager.ApplyResources(this.mpParametersGroupBox, "mpParametersGroupBox");
            this.mpParametersGroupBox.Name = "mpParametersGroupBox";
            this.mpParametersGroupBox.TabStop = false;
            manager.ApplyResources(this.mpMaximumAngleCheckBox, "mpMaximumAngleCheckBox");
            this.mpMaximumAngleCheckBox.Name = "mpMaximumAngleCheckBox";
            this.mpMaximumAngleCheckBox.UseVisualStyleBackColor = true;
            this.mpMaximumAngleCheckBox.CheckedChanged += new EventHandler(this.mpMaximumAngleCheckBox_CheckedChanged);
            manager.ApplyResources(this.mpMaximumDistanceCheckBox, "mpMaximumDistanceCheckBox");
            this.mpMaximumDistanceCheckBox.Name = "mpMaximumDistanceCheckBox";
            this.mpMaximumDistanceCheckBox.UseVisualStyleBackColor = true;
            this.mpMaximumDistanceCheckBox.CheckedChanged += new EventHandler(this.mpMaximumDistanceCheckBox_CheckedChanged);
            manager.ApplyResources(this.mpRadiusUnitLabel, "mpRadiusUnitLabel");
            this.mpRadiusUnitLabel.Name = "mpRadiusUnitLabel";
            manager.ApplyResources(this.mpDiameterTextBox, "mpDiameterTextBox");
            this.mpDiameterTextBox.Name = "mpDiameterTextBox";
            this.mpDiameterTextBox.TextChanged += new EventHandler(this.mpDiameterTextBox_TextChanged);
            this.mpDiameterTextBox.KeyPress += new KeyPressEventHandler(this.NumericalTextBox_KeyPress);
            manager.ApplyResources(this.mpDiameterLabel, "mpDiameterLabel");
            this.mpDiameterLabel.Name = "mpDiameterLabel";
            manager.ApplyResources(this.mpMaximumDistanceUnitLabel, "mpMaximumDistanceUnitLabel");
            this.mpMaximumDistanceUnitLabel.Name = "mpMaximumDistanceUnitLabel";
            manager.ApplyResources(this.mpMaximumAngleUnitLabel, "mpMaximumAngleUnitLabel");
            this.mpMaximumAngleUnitLabel.Name = "mpMaximumAngleUnitLabel";
            manager.ApplyResources(this.mpRebuildButton, "mpRebuildButton");
            this.mpRebuildButton.Name = "mpRebuildButton";
            this.mpRebuildButton.UseVisualStyleBackColor = true;
            this.mpRebuildButton.Click += new EventHandler(this.mpRebuildButton_Click);
            manager.ApplyResources(this.mpMaximumAngleTextBox, "mpMaximumAngleTextBox");
            this.mpMaximumAngleTextBox.Name = "mpMaximumAngleTextBox";
            this.mpMaximumAngleTextBox.TextChanged += new EventHandler(this.mpMaximumAngleTextBox_TextChanged);
            this.mpMaximumAngleTextBox.KeyPress += new KeyPressEventHandler(this.NumericalTextBox_KeyPress);
            manager.ApplyResources(this.mpMaximumDistanceTextBox, "mpMaximumDistanceTextBox");
            this.mpMaximumDistanceTextBox.Name = "mpMaximumDistanceTextBox";
            this.mpMaximumDistanceTextBox.TextChanged += new EventHandler(this.mpMaximumDistanceTextBox_TextChanged);
            this.mpMaximumDistanceTextBox.KeyPress += new KeyPressEventHandler(this.NumericalTextBox_KeyPress);
            this.mpFittingMethodComboBox.FormattingEnabled = true;
            manager.ApplyResources(this.mpFittingMethodComboBox, "mpFittingMethodComboBox");
            this.mpFittingMethodComboBox.Name = "mpFittingMethodComboBox";
            this.mpFittingMethodComboBox.SelectedIndexChanged += new EventHandler(this.mpFittingMethodComboBox_SelectedIndexChanged);
            manager.ApplyResources(this.mpFittingMethodLabel, "mpFittingMethodLabel");
            this.mpFittingMethodLabel.Name = "mpFittingMethodLabel";
            this.mpSelectEdgeGroupBox.Controls.Add(this.mpEdgeOfLabel);
            this.mpSelectEdgeGroupBox.Controls.Add(this.mpTotalEdgeCountLabel);
            this.mpSelectEdgeGroupBox.Controls.Add(this.mpCurrentEdgeIndexLabel);
            this.mpSelectEdgeGroupBox.Controls.Add(this.mpNextEdgeButton);
            this.mpSelectEdgeGroupBox.Controls.Add(this.mpPreviousEdgeButton);
            manager.ApplyResources(this.mpSelectEdgeGroupBox, "mpSelectEdgeGroupBox");
            this.mpSelectEdgeGroupBox.Name = "mpSelectEdgeGroupBox";
            this.mpSelectEdgeGroupBox.TabStop = false;
            manager.ApplyResources(this.mpEdgeOfLabel, "mpEdgeOfLabel");
            this.mpEdgeOfLabel.Name = "mpEdgeOfLabel";
            manager.ApplyResources(this.mpTotalEdgeCountLabel, "mpTotalEdgeCountLabel");
            this.mpTotalEdgeCountLabel.Name = "mpTotalEdgeCountLabel";
            manager.ApplyResources(this.mpCurrentEdgeIndexLabel, "mpCurrentEdgeIndexLabel");
            this.mpCurrentEdgeIndexLabel.Name = "mpCurrentEdgeIndexLabel";
            manager.ApplyResources(this.mpNextEdgeButton, "mpNextEdgeButton");
            this.mpNextEdgeButton.Name = "mpNextEdgeButton";
            this.mpNextEdgeButton.UseVisualStyleBackColor = true;
            this.mpNextEdgeButton.Click += new EventHandler(this.mpNextEdgeButton_Click);
            manager.ApplyResources(this.mpPreviousEdgeButton, "mpPreviousEdgeButton");
            this.mpPreviousEdgeButton.Name = "mpPreviousEdgeButton";
            this.mpPreviousEdgeButton.UseVisualStyleBackColor = true;
            this.mpPreviousEdgeButton.Click += new EventHandler(this.mpPreviousEdgeButton_Click);
            this.mpStep1PlaneGroupBox.Controls.Add(this.mpStep1FitPlaneRadioButton);
            this.mpStep1PlaneGroupBox.Controls.Add(this.mpStep1ExistingPlaneRadioButton);
            manager.ApplyResources(this.mpStep1PlaneGroupBox, "mpStep1PlaneGroupBox");
            this.mpStep1PlaneGroupBox.Name = "mpStep1PlaneGroupBox";
            this.mpStep1PlaneGroupBox.TabStop = false;
            this.mpStep1FitPlaneRadioButton.Checked = true;
            manager.ApplyResources(this.mpStep1FitPlaneRadioButton, "mpStep1FitPlaneRadioButton");
            this.mpStep1FitPlaneRadioButton.Name = "mpStep1FitPlaneRadioButton";
            this.mpStep1FitPlaneRadioButton.TabStop = true;
            this.mpStep1FitPlaneRadioButton.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.mpStep1ExistingPlaneRadioButton, "mpStep1ExistingPlaneRadioButton");
            this.mpStep1ExistingPlaneRadioButton.Name = "mpStep1ExistingPlaneRadioButton";
            this.mpStep1ExistingPlaneRadioButton.UseVisualStyleBackColor = true;
            this.mpStep2ChooseExistingConstrainingPlaneGroupBox.Controls.Add(this.mpStep2ChooseConstrainingPlaneLabel);
            this.mpStep2ChooseExistingConstrainingPlaneGroupBox.Controls.Add(this.mpStep2ChooseConstrainingPlaneEntitySelector);
            manager.ApplyResources(this.mpStep2ChooseExistingConstrainingPlaneGroupBox, "mpStep2ChooseExistingConstrainingPlaneGroupBox");
            this.mpStep2ChooseExistingConstrainingPlaneGroupBox.Name = "mpStep2ChooseExistingConstrainingPlaneGroupBox";
            this.mpStep2ChooseExistingConstrainingPlaneGroupBox.TabStop = false;
            manager.ApplyResources(this.mpStep2ChooseConstrainingPlaneLabel, "mpStep2ChooseConstrainingPlaneLabel");
            this.mpStep2ChooseConstrainingPlaneLabel.Name = "mpStep2ChooseConstrainingPlaneLabel";
            manager.ApplyResources(this.mpStep2ChooseConstrainingPlaneEntitySelector, "mpStep2ChooseConstrainingPlaneEntitySelector");
            this.mpStep2ChooseConstrainingPlaneEntitySelector.Name = "mpStep2ChooseConstrainingPlaneEntitySelector";
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.mpStep2ChooseExistingConstrainingPlaneGroupBox);
            base.Controls.Add(this.mpStep1PlaneGroupBox);
            base.Controls.Add(this.mpSelectEdgeGroupBox);
            base.Controls.Add(this.mpParametersGroupBox);
            base.Controls.Add(this.mpStep1GroupBox);
            base.Name = "BuildEntityBestFitControl";
            base.Controls.SetChildIndex(this.mpStep1GroupBox, 0);
            base.Controls.SetChildIndex(this.mpParametersGroupBox, 0);
            base.Controls.SetChildIndex(this.mpSelectEdgeGroupBox, 0);
            base.Controls.SetChildIndex(this.mpStep1PlaneGroupBox, 0);
            base.Controls.SetChildIndex(this.mpStep2ChooseExistingConstrainingPlaneGroupBox, 0);
            this.mpStep1GroupBox.ResumeLayout(false);
            this.mpParametersGroupBox.ResumeLayout(false);
            this.mpParametersGroupBox.PerformLayout();
            this.mpSelectEdgeGroupBox.ResumeLayout(false);
            this.mpStep1PlaneGroupBox.ResumeLayout(false);
            this.mpStep2ChooseExistingConstrainingPlaneGroupBox.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Any parameter edit re-enables Rebuild, which stays disabled after a rebuild until
        /// something changes.
        /// </summary>
        private void mpDiameterTextBox_TextChanged(object sender, EventArgs e)
        {
            this.mpRebuildButton.Enabled = true;
        }

        /// <summary>
        /// The diameter row appears only for Sphere when the selected item's FittingMethod is 3.
        /// The &amp;&amp; short-circuits, so for other types SelectedItem is not read; for Sphere a
        /// selected item must exist. Rebuild sits 4 pixels below the last visible row, and the
        /// group box ends 4 pixels below Rebuild before SetHeight runs.
        /// </summary>
        private void mpFittingMethodComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool visible = (this.mType == BestFitEntityType.Sphere) && (((ComboBoxMethodItem)this.mpFittingMethodComboBox.SelectedItem).FittingMethod == 3);
            this.mpDiameterLabel.Visible = visible;
            this.mpDiameterTextBox.Visible = visible;
            this.mpRadiusUnitLabel.Visible = visible;
            if (visible)
            {
                this.mpRebuildButton.Top = this.mpDiameterTextBox.Bottom + 4;
            }
            else
            {
                this.mpRebuildButton.Top = this.mpMaximumAngleUnitLabel.Bottom + 4;
            }
            this.mpParametersGroupBox.Height = this.mpRebuildButton.Bottom + 4;
            this.mpRebuildButton.Enabled = true;
            this.SetHeight();
        }

        private void mpMaximumAngleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.mpMaximumAngleTextBox.Enabled = this.mpMaximumAngleCheckBox.Checked;
            this.mpRebuildButton.Enabled = true;
        }

        /// <summary>
        /// Typing a value ticks the matching checkbox, whose CheckedChanged handler then enables
        /// this box; the distance text box follows the same pattern.
        /// </summary>
        private void mpMaximumAngleTextBox_TextChanged(object sender, EventArgs e)
        {
            this.mpMaximumAngleCheckBox.Checked = true;
            this.mpRebuildButton.Enabled = true;
        }

        private void mpMaximumDistanceCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.mpMaximumDistanceTextBox.Enabled = this.mpMaximumDistanceCheckBox.Checked;
            this.mpRebuildButton.Enabled = true;
        }

        private void mpMaximumDistanceTextBox_TextChanged(object sender, EventArgs e)
        {
            this.mpMaximumDistanceCheckBox.Checked = true;
            this.mpRebuildButton.Enabled = true;
        }

        /// <summary>
        /// Apply(true) rebuilds with the current parameters; Rebuild is then disabled until the
        /// next parameter change.
        /// </summary>
        private void mpRebuildButton_Click(object sender, EventArgs e)
        {
            this.Apply(true);
            this.mpRebuildButton.Enabled = false;
        }

        private void mpStep2ChooseConstrainingPlaneEntitySelector_HighlightedChanged()
        {
            this.InvalidateViewer();
        }

        /// <summary>
        /// A change in the chosen plane can make Next valid or invalid, so it is re-evaluated and
        /// the viewer is redrawn.
        /// </summary>
        private void mpStep2ChooseConstrainingPlaneEntitySelector_SelectionChanged()
        {
            this.raise_EnableNextButton(this.CanGoNext(), true);
            this.InvalidateViewer();
        }

        private void NumericalTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            BuildEntityUtilities.NumericalTextBox_KeyPress(sender, e, false);
        }

        /// <summary>
        /// base.Dispose(true) sits in a finally block so the base is disposed even if disposing the
        /// components throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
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

        protected override void InvalidateViewer()
        {
            this.raise_NeedViewerRefresh();
        }

        /// <summary>
        /// A new command bound to the primary section and this control is made on each call.
        /// </summary>
        public override Viewer3d.Viewer3dCommandBase GetBuildEntityViewer3dCommand()
        {
            return new BuildEntityBestFitCommand(this.mpPrimarySection, this);
        }

        /// <summary>
        /// Only Circle has state to save; other types return null. Slot 0 holds the constraining
        /// type, and slots 1 and 2 hold the chosen plane's entity index and data position; they
        /// stay 0 when no plane was chosen. With a plane, the selector must have a selected item,
        /// since index 0 of its selection is read.
        /// </summary>
        public override RestoreStateData GetRestoreStateData()
        {
            if (this.mType != BestFitEntityType.Circle)
            {
                return null;
            }
            RestoreStateData data = new RestoreStateData
            {
                StateInformation = new int[3]
            };
            data.StateInformation[0] = (int) this.mConstrainingEntityType;
            if (this.mConstrainingEntityType != ConstrainingEntityType.None)
            {
                data.StateInformation[1] = (int) ((EntitySelectorItem) this.mpStep2ChooseConstrainingPlaneEntitySelector.GetSelectedItem()[0]).EntityIndex;
                data.StateInformation[2] = ((EntitySelectorItem) this.mpStep2ChooseConstrainingPlaneEntitySelector.GetSelectedItem()[0]).DataPosition;
            }
            return data;
        }

        /// <summary>
        /// Expects the control to be in Selection at SelectPlaneType. Setting the radio button and
        /// calling GoToNextState replays the user's choice; with a plane, the selector is set
        /// before the second advance so that SelectFacet is reached with that plane chosen.
        /// Example: {1, 7, 2} checks the existing-plane button, moves to SelectPlane, selects
        /// entity 7 at position 2, then moves to SelectFacet.
        /// </summary>
        public override void RestoreState(RestoreStateData ppRestoreStateData)
        {
            if (ppRestoreStateData != null)
            {
                // Values 0 and 1 match ConstrainingEntityType None and Plane; any other value
                // leaves the radio buttons as they are.
                switch (ppRestoreStateData.StateInformation[0])
                {
                    case 0:
                        this.mpStep1FitPlaneRadioButton.Checked = true;
                        break;

                    case 1:
                        this.mpStep1ExistingPlaneRadioButton.Checked = true;
                        break;
                }
                this.GoToNextState();
                if (this.mConstrainingEntityType != ConstrainingEntityType.None)
                {
                    int[] stateInformation = ppRestoreStateData.StateInformation;
                    this.mpStep2ChooseConstrainingPlaneEntitySelector.SetSelectedEntity(stateInformation[1], stateInformation[2]);
                    this.GoToNextState();
                }
            }
        }

        /// <summary>
        /// Next is enabled once the selection finishes, if CanGoNext allows it.
        /// </summary>
        public override void SelectionCompleted()
        {
            this.raise_EnableNextButton(this.CanGoNext(), false);
        }

        private void SetCurrentPolylineIndex()
        {
            // Shown one-based: index 0 displays as "1".
            this.mpCurrentEdgeIndexLabel.Text = (this.mCurrentPolylineIndex + 1).ToString();
            this.mpTotalEdgeCountLabel.Text = ((uint)Marshal.ReadInt32(this.mpPolylineArray, 0x1c)).ToString();
        }

        /// <summary>
        /// The new state is stored first so the switch and any helpers see it; base.SetCurrentState
        /// runs last, after the controls are arranged.
        /// </summary>
        protected override void SetCurrentState(AddEntityMethodBase.ControlState pNewState)
        {
            this.mCurrentState = pNewState;
            switch (pNewState)
            {
                case AddEntityMethodBase.ControlState.Initialization:
                    this.mpStep1GroupBox.Enabled = false;
                    this.mpStep2ChooseExistingConstrainingPlaneGroupBox.Visible = false;
                    this.mpStep1GroupBox.Enabled = false;
                    this.mpSelectEdgeGroupBox.Visible = false;
                    this.mpParametersGroupBox.Visible = false;
                    this.mpParametersGroupBox.Enabled = false;
                    break;

                case AddEntityMethodBase.ControlState.Selection:
                    if (this.mType == BestFitEntityType.Circle)
                    {
                        switch (this.mInternalState)
                        {
                            case InternalState.SelectPlaneType:
                                this.mpStep1PlaneGroupBox.Visible = true;
                                this.mpStep1PlaneGroupBox.Enabled = true;
                                this.mpStep1GroupBox.Visible = false;
                                this.mpStep2ChooseExistingConstrainingPlaneGroupBox.Visible = false;
                                break;

                            case InternalState.SelectPlane:
                                this.mpStep1PlaneGroupBox.Enabled = false;
                                this.mpStep1GroupBox.Visible = false;
                                this.mpStep2ChooseExistingConstrainingPlaneGroupBox.Visible = true;
                                this.mpStep2ChooseExistingConstrainingPlaneGroupBox.Enabled = true;
                                break;

                            case InternalState.SelectFacet:
                                this.mpStep1PlaneGroupBox.Enabled = false;
                                this.mpStep1GroupBox.Visible = true;
                                this.mpStep1GroupBox.Enabled = true;
                                this.mpStep2ChooseExistingConstrainingPlaneGroupBox.Enabled = false;
                                switch (this.mConstrainingEntityType)
                                {
                                    case ConstrainingEntityType.None:
                                        // With no existing plane the hidden plane-selection box
                                        // leaves its slot free, so the facet box takes its Top;
                                        // with a plane the facet box sits 4 pixels below it.
                                        this.mpStep1GroupBox.Top = this.mpStep2ChooseExistingConstrainingPlaneGroupBox.Top;
                                        this.mpStep1GroupBox.Text = this.mpResourceManager.GetString("BuildEntityBestFitSelectFacetCircleFitPlane");
                                        break;

                                    case ConstrainingEntityType.Plane:
                                        this.mpStep1GroupBox.Top = this.mpStep2ChooseExistingConstrainingPlaneGroupBox.Bottom + 4;
                                        this.mpStep1GroupBox.Text = this.mpResourceManager.GetString("BuildEntityBestFitSelectFacetCircleChoosePlane");
                                        break;
                                }
                                break;
                        }
                    }
                    else
                    {
                        // Non-circle types have a single selection step, so only the facet group
                        // box needs enabling.
                        this.mpStep1GroupBox.Enabled = true;
                    }
                    this.mpSelectEdgeGroupBox.Visible = false;
                    this.mpParametersGroupBox.Visible = false;
                    this.mpParametersGroupBox.Enabled = false;
                    break;

                case AddEntityMethodBase.ControlState.ParametersAndResult:
                    this.mpStep1PlaneGroupBox.Enabled = false;
                    this.mpStep2ChooseExistingConstrainingPlaneGroupBox.Enabled = false;
                    this.mpStep1GroupBox.Enabled = false;
                    if (this.mType == BestFitEntityType.Circle)
                    {
                        switch (this.mConstrainingEntityType)
                        {
                            case ConstrainingEntityType.None:
                                this.mpParametersGroupBox.Text = this.mpResourceManager.GetString("BuildEntityBestFitParameterCircleFitPlane");
                                break;

                            case ConstrainingEntityType.Plane:
                                this.mpParametersGroupBox.Text = this.mpResourceManager.GetString("BuildEntityBestFitParameterCircleChoosePlane");
                                break;
                        }
                    }
                    if (this.mType == BestFitEntityType.VxPolyline)
                    {
                        // The edge navigator is shown only when the count read from the native
                        // array exceeds 1; for example, 1 edge keeps it hidden. Polylines use no
                        // fitting parameters, so that box is hidden.
                        this.mpSelectEdgeGroupBox.Visible = (uint)Marshal.ReadInt32(this.mpPolylineArray, 0x1c) > 1;
                        this.mpSelectEdgeGroupBox.Enabled = true;
                        this.mpParametersGroupBox.Visible = false;
                        this.mpParametersGroupBox.Enabled = false;
                        break;
                    }
                    this.mpSelectEdgeGroupBox.Visible = false;
                    this.mpSelectEdgeGroupBox.Enabled = false;
                    this.mpParametersGroupBox.Visible = true;
                    this.mpParametersGroupBox.Enabled = true;
                    // The parameter box is placed 4 pixels below the facet box, and Rebuild starts
                    // disabled because the entity was just built; the text boxes follow their
                    // checkboxes.
                    this.mpParametersGroupBox.Top = this.mpStep1GroupBox.Bottom + 4;
                    this.mpRebuildButton.Enabled = false;
                    this.mpMaximumDistanceTextBox.Enabled = this.mpMaximumDistanceCheckBox.Checked;
                    this.mpMaximumAngleTextBox.Enabled = this.mpMaximumAngleCheckBox.Checked;
                    break;

                case AddEntityMethodBase.ControlState.Finished:
                    this.mpStep1PlaneGroupBox.Enabled = false;
                    this.mpStep2ChooseExistingConstrainingPlaneGroupBox.Enabled = false;
                    this.mpStep1GroupBox.Enabled = false;
                    this.mpParametersGroupBox.Visible = false;
                    this.mpParametersGroupBox.Enabled = false;
                    this.mpSelectEdgeGroupBox.Visible = false;
                    this.mpSelectEdgeGroupBox.Enabled = false;
                    break;
            }
            base.SetCurrentState(pNewState);
        }

        /// <summary>
        /// Values are fixed explicitly and do not follow declaration order: Sphere is 0 and
        /// VxPolyline is 4.
        /// </summary>
        public enum BestFitEntityType
        {
            Cylinder = 2,
            Plane = 1,
            Sphere = 0,
            Circle = 3,
            VxPolyline = 4
        }

        /// <summary>
        /// None is 0 and Plane is 1; GetRestoreStateData stores these values and RestoreState reads
        /// them back.
        /// </summary>
        internal enum ConstrainingEntityType
        {
            None,
            Plane
        }

        /// <summary>
        /// Circle sub-steps in forward order; GoToNextState may skip SelectPlane when a plane is
        /// fitted instead of chosen.
        /// </summary>
        internal enum InternalState
        {
            SelectPlaneType,
            SelectPlane,
            SelectFacet
        }
    }
}
