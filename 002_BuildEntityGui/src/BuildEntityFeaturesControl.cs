/*
 * A wizard step control that builds a line or plane entity from selected scan features.
 * GoToNextState and GoToPreviousState move mCurrentState through Initialization, Selection,
 * ParametersAndResult and Finished, and SetCurrentState shows or enables the matching group boxes
 * for each state. Leaving Initialization adds the build-entity features to the primary section,
 * and stepping back from ParametersAndResult removes them again. In Selection, the feature
 * selection count decides whether Next is allowed. In the parameter step, each edit re-enables the
 * rebuild button, which reruns Apply with true.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using UtilitiesGui;
using Viewer3d;
using ConfigurationGui;
using System.Resources;

namespace BuildEntityGui
{
    public partial class BuildEntityFeaturesControl : AddEntityMethodBase
    {
        /// <summary>
        /// Kind of entity being built; CanGoNext uses it for the minimum feature count, and
        /// SetCurrentState uses it to decide whether to collapse the parameter layout.
        /// </summary>
        public enum BuildEntityType
        {
            Line = 1,
            Plane = 0
        }

        internal System.Windows.Forms.GroupBox mpStep1GroupBox;
        internal System.Windows.Forms.Label mpStep1Text1Label;
        internal ConfigurationGui.EntitySelectorControl mpFeaturesEntitySelectorControl;
        internal System.Windows.Forms.GroupBox mpParametersGroupBox;
        internal System.Windows.Forms.Label mpFittingMethodLabel;
        internal System.Windows.Forms.ComboBox mpFittingMethodComboBox;
        internal System.Windows.Forms.CheckBox mpMaximumDistanceCheckBox;
        internal System.Windows.Forms.TextBox mpMaximumDistanceTextBox;
        internal System.Windows.Forms.Label mpMaximumDistanceUnitLabel;
        internal System.Windows.Forms.CheckBox mpMaximumAngleCheckBox;
        internal System.Windows.Forms.TextBox mpMaximumAngleTextBox;
        internal System.Windows.Forms.Label mpMaximumAngleUnitLabel;
        internal System.Windows.Forms.Button mpRebuildButton;

        private BuildEntityType mType;
        /// <summary>
        /// Supplies the selection manager whose selected scan feature count gates the Next button
        /// in the Selection state.
        /// </summary>
        private ConfigurationGuiForm mpConfigurationGuiForm;
        private double mPositioningFeaturesThickness;

        // resource manager for embedded language string
        ResourceManager mpResourceManager;

        private System.ComponentModel.Container components;

        /// <summary>
        /// The selector handlers are detached only when disposing, so the selector stops calling
        /// back into this control; removal with a new delegate works because delegates compare
        /// equal by target and method. The finally block lets the base dispose run even if
        /// unhooking throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                    mpFeaturesEntitySelectorControl.SelectionChanged -= new ConfigurationGui.EntitySelectorControl.SelectionChangedDelegate(mpFeaturesEntitySelectorControl_SelectionChanged);
                    mpFeaturesEntitySelectorControl.HighlightedChanged -= new ConfigurationGui.EntitySelectorControl.HighlightedChangedDelegate(mpFeaturesEntitySelectorControl_HighlightedChanged);
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Only ParametersAndResult can step back. It removes the build-entity features added when
        /// leaving Initialization, clears mEntityCreated, refreshes the viewer and returns to
        /// Selection. Any other state is returned unchanged.
        /// </summary>
        public override ControlState GoToPreviousState()
        {
            switch (mCurrentState)
            {
                case ControlState.ParametersAndResult:
                    unsafe
                    {
                        BuildEntityUtilities.RemoveBuildEntityFeaturesFromPrimarySection(mpPrimarySection);
                    }
                    mEntityCreated = false;
                    InvalidateViewer();
                    SetCurrentState(ControlState.Selection);
                    break;
                default:
                    break;
            }

            return mCurrentState;
        }

        public override ControlState GoToNextState()
        {
            switch (mCurrentState)
            {
                case ControlState.Initialization:
                    unsafe
                    {
                        BuildEntityUtilities.AddBuildEntityFeaturesToPrimarySection(mpPrimarySection);
                    }
                    SetCurrentState(ControlState.Selection);
                    break;
                case ControlState.Selection:
                    // The first build here passes false to Apply, while the rebuild button passes
                    // true.
                    Apply(false);
                    InvalidateViewer();

                    SetCurrentState(ControlState.ParametersAndResult);

                    // The state has already switched before this check. An empty string means no
                    // popup; any other text is shown in an OK box titled with the software name
                    // followed by the localized warning title.
                    string erreurMessage;
                    erreurMessage = CheckForMessage();
                    if (!erreurMessage.Equals(""))
                    {
                        raise_PopMessageBoxOk(erreurMessage, GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("MessageTitleWarning"));
                    }
                    break;
                case ControlState.ParametersAndResult:
                    SetCurrentState(ControlState.Finished);
                    break;
                default:
                    break;
            }

            return mCurrentState;
        }

        /// <summary>
        /// In Selection, Next needs at least 3 selected scan features for a plane or 2 for a line;
        /// for example, two features allow a line but not a plane. If mType matches neither value,
        /// the minimum stays 0 and any count passes. Other states defer to the base class.
        /// </summary>
        public override bool CanGoNext()
        {
            if (mCurrentState == ControlState.Selection)
            {
                UInt32 minFeaturesCount = 0;
                if (mType == BuildEntityType.Plane)
                    minFeaturesCount = 3;
                else if (mType == BuildEntityType.Line)
                    minFeaturesCount = 2;
                if (mpConfigurationGuiForm.GetSelectionManager().GetFeaturesSelection().GetSelectedScanFeaturesCount() >= minFeaturesCount)
                    return true;
                return false;
            }
            return base.CanGoNext();
        }

        /// <summary>
        /// Both viewer commands wrap the same primary section and this control; this one passes
        /// null as its third argument.
        /// </summary>
        public override unsafe Viewer3dCommandBase GetBuildEntityFeaturesViewer3dCommand()
        {
            return new BuildEntityPositioningFeaturesCommand(mpPrimarySection, this, null);
        }

        public override unsafe Viewer3dCommandBase GetBuildEntityViewer3dCommand()
        {
            return new BuildEntityFeaturesCommand(mpPrimarySection, this);
        }

        protected override void SetCurrentState(ControlState pNewState)
        {
            // The new state is stored before the controls are updated, and the base class is
            // notified last.
            mCurrentState = pNewState;

            switch (pNewState)
            {
                case ControlState.Initialization:
                    mpStep1GroupBox.Enabled = false;
                    mpParametersGroupBox.Visible = false;
                    mpParametersGroupBox.Enabled = false;
                    break;
                case ControlState.Selection:
                    mpStep1GroupBox.Enabled = true;
                    mpParametersGroupBox.Visible = false;
                    mpParametersGroupBox.Enabled = false;
                    break;
                case ControlState.ParametersAndResult:
                    mpStep1GroupBox.Enabled = false;
                    mpParametersGroupBox.Visible = true;
                    mpParametersGroupBox.Enabled = true;
                    mpRebuildButton.Enabled = false;
                    // The limit text boxes follow their check boxes, so an unchecked limit cannot
                    // be edited.
                    mpMaximumDistanceTextBox.Enabled = mpMaximumDistanceCheckBox.Checked;
                    mpMaximumAngleTextBox.Enabled = mpMaximumAngleCheckBox.Checked;

                    // For a line, the fitting method and angle rows are hidden and the distance
                    // row moves up to the fitting method label's top. The rebuild button then sits
                    // 4 pixels below the distance box, and the group box ends 4 pixels below the
                    // button. Every position comes from the label's unchanged top, so entering
                    // this state again gives the same layout.
                    if (mType == BuildEntityType.Line)
                    {
                        mpFittingMethodLabel.Visible = false;
                        mpFittingMethodComboBox.Visible = false;
                        mpMaximumDistanceCheckBox.Top = mpFittingMethodLabel.Top;
                        mpMaximumDistanceTextBox.Top = mpFittingMethodLabel.Top;
                        mpMaximumDistanceUnitLabel.Top = mpFittingMethodLabel.Top;
                        mpMaximumAngleCheckBox.Visible = false;
                        mpMaximumAngleTextBox.Visible = false;
                        mpMaximumAngleUnitLabel.Visible = false;
                        mpRebuildButton.Top = mpMaximumDistanceTextBox.Bottom + 4;
                        mpParametersGroupBox.Height = mpRebuildButton.Bottom + 4;
                    }
                    break;
                case ControlState.Finished:
                    mpStep1GroupBox.Enabled = false;
                    mpParametersGroupBox.Enabled = false;
                    break;
                default:
                    break;
            }

            base.SetCurrentState(pNewState);
        }

        protected override void InvalidateViewer()
        {
            raise_NeedViewerRefresh();
        }

        /// <summary>
        /// A selection change can cross the minimum feature count, so the Next button state is
        /// re-evaluated before the viewer redraws.
        /// </summary>
        private void mpFeaturesEntitySelectorControl_SelectionChanged()
        {
            raise_EnableNextButton(CanGoNext(), false);
            InvalidateViewer();
        }

        private void mpFeaturesEntitySelectorControl_HighlightedChanged()
        {
            InvalidateViewer();
        }

        /// <summary>
        /// The rebuild button disables itself after rebuilding; only a parameter edit handler turns
        /// it back on.
        /// </summary>
        private void mpRebuildButton_Click(object sender, EventArgs e)
        {
            Apply(true);
            mpRebuildButton.Enabled = false;
        }

        private void mpFittingMethodComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            mpRebuildButton.Enabled = true;
            SetHeight();
        }

        /// <summary>
        /// Both limit text boxes share this key filter, which passes false as the third argument.
        /// </summary>
        private void NumericalTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            BuildEntityUtilities.NumericalTextBox_KeyPress(sender, e, false);
        }

        private void mpMaximumDistanceCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            mpMaximumDistanceTextBox.Enabled = mpMaximumDistanceCheckBox.Checked;
            mpRebuildButton.Enabled = true;
        }

        private void mpMaximumAngleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            mpMaximumAngleTextBox.Enabled = mpMaximumAngleCheckBox.Checked;
            mpRebuildButton.Enabled = true;
        }

        /// <summary>
        /// Typing in the distance box ticks its check box. If that changes the box state, the
        /// CheckedChanged handler also runs and enables the text box.
        /// </summary>
        private void mpMaximumDistanceTextBox_TextChanged(object sender, EventArgs e)
        {
            mpMaximumDistanceCheckBox.Checked = true;
            mpRebuildButton.Enabled = true;
        }

        private void mpMaximumAngleTextBox_TextChanged(object sender, EventArgs e)
        {
            mpMaximumAngleCheckBox.Checked = true;
            mpRebuildButton.Enabled = true;
        }

        /// <summary>
        /// Applies the localized layout from the resource file and wires the parameter edit
        /// handlers. The final SetChildIndex calls leave the parameters group box at child index 0.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildEntityFeaturesControl));
            mpStep1GroupBox = new System.Windows.Forms.GroupBox();
            mpStep1Text1Label = new System.Windows.Forms.Label();
            mpParametersGroupBox = new System.Windows.Forms.GroupBox();
            mpMaximumAngleCheckBox = new System.Windows.Forms.CheckBox();
            mpMaximumDistanceCheckBox = new System.Windows.Forms.CheckBox();
            mpMaximumDistanceUnitLabel = new System.Windows.Forms.Label();
            mpMaximumAngleUnitLabel = new System.Windows.Forms.Label();
            mpRebuildButton = new System.Windows.Forms.Button();
            mpMaximumAngleTextBox = new System.Windows.Forms.TextBox();
            mpMaximumDistanceTextBox = new System.Windows.Forms.TextBox();
            mpFittingMethodComboBox = new System.Windows.Forms.ComboBox();
            mpFittingMethodLabel = new System.Windows.Forms.Label();
            mpFeaturesEntitySelectorControl = new ConfigurationGui.EntitySelectorControl();
            mpStep1GroupBox.SuspendLayout();
            mpParametersGroupBox.SuspendLayout();
            SuspendLayout();
            //
            // mpStep1GroupBox
            //
            mpStep1GroupBox.Controls.Add(mpFeaturesEntitySelectorControl);
            mpStep1GroupBox.Controls.Add(mpStep1Text1Label);
            resources.ApplyResources(mpStep1GroupBox, "mpStep1GroupBox");
            mpStep1GroupBox.Name = "mpStep1GroupBox";
            mpStep1GroupBox.TabStop = false;
            //
            // mpStep1Text1Label
            //
            resources.ApplyResources(mpStep1Text1Label, "mpStep1Text1Label");
            mpStep1Text1Label.Name = "mpStep1Text1Label";
            //
            // mpParametersGroupBox
            //
            mpParametersGroupBox.Controls.Add(mpMaximumAngleCheckBox);
            mpParametersGroupBox.Controls.Add(mpMaximumDistanceCheckBox);
            mpParametersGroupBox.Controls.Add(mpMaximumDistanceUnitLabel);
            mpParametersGroupBox.Controls.Add(mpMaximumAngleUnitLabel);
            mpParametersGroupBox.Controls.Add(mpRebuildButton);
            mpParametersGroupBox.Controls.Add(mpMaximumAngleTextBox);
            mpParametersGroupBox.Controls.Add(mpMaximumDistanceTextBox);
            mpParametersGroupBox.Controls.Add(mpFittingMethodComboBox);
            mpParametersGroupBox.Controls.Add(mpFittingMethodLabel);
            resources.ApplyResources(mpParametersGroupBox, "mpParametersGroupBox");
            mpParametersGroupBox.Name = "mpParametersGroupBox";
            mpParametersGroupBox.TabStop = false;
            //
            // mpMaximumAngleCheckBox
            //
            resources.ApplyResources(mpMaximumAngleCheckBox, "mpMaximumAngleCheckBox");
            mpMaximumAngleCheckBox.Name = "mpMaximumAngleCheckBox";
            mpMaximumAngleCheckBox.UseVisualStyleBackColor = true;
            mpMaximumAngleCheckBox.CheckedChanged += new System.EventHandler(mpMaximumAngleCheckBox_CheckedChanged);
            //
            // mpMaximumDistanceCheckBox
            //
            resources.ApplyResources(mpMaximumDistanceCheckBox, "mpMaximumDistanceCheckBox");
            mpMaximumDistanceCheckBox.Name = "mpMaximumDistanceCheckBox";
            mpMaximumDistanceCheckBox.UseVisualStyleBackColor = true;
            mpMaximumDistanceCheckBox.CheckedChanged += new System.EventHandler(mpMaximumDistanceCheckBox_CheckedChanged);
            //
            // mpMaximumDistanceUnitLabel
            //
            resources.ApplyResources(mpMaximumDistanceUnitLabel, "mpMaximumDistanceUnitLabel");
            mpMaximumDistanceUnitLabel.Name = "mpMaximumDistanceUnitLabel";
            //
            // mpMaximumAngleUnitLabel
            //
            resources.ApplyResources(mpMaximumAngleUnitLabel, "mpMaximumAngleUnitLabel");
            mpMaximumAngleUnitLabel.Name = "mpMaximumAngleUnitLabel";
            //
            // mpRebuildButton
            //
            resources.ApplyResources(mpRebuildButton, "mpRebuildButton");
            mpRebuildButton.Name = "mpRebuildButton";
            mpRebuildButton.UseVisualStyleBackColor = true;
            mpRebuildButton.Click += new System.EventHandler(mpRebuildButton_Click);
            //
            // mpMaximumAngleTextBox
            //
            resources.ApplyResources(mpMaximumAngleTextBox, "mpMaximumAngleTextBox");
            mpMaximumAngleTextBox.Name = "mpMaximumAngleTextBox";
            mpMaximumAngleTextBox.TextChanged += new System.EventHandler(mpMaximumAngleTextBox_TextChanged);
            mpMaximumAngleTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(NumericalTextBox_KeyPress);
            //
            // mpMaximumDistanceTextBox
            //
            resources.ApplyResources(mpMaximumDistanceTextBox, "mpMaximumDistanceTextBox");
            mpMaximumDistanceTextBox.Name = "mpMaximumDistanceTextBox";
            mpMaximumDistanceTextBox.TextChanged += new System.EventHandler(mpMaximumDistanceTextBox_TextChanged);
            mpMaximumDistanceTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(NumericalTextBox_KeyPress);
            //
            // mpFittingMethodComboBox
            //
            mpFittingMethodComboBox.FormattingEnabled = true;
            resources.ApplyResources(mpFittingMethodComboBox, "mpFittingMethodComboBox");
            mpFittingMethodComboBox.Name = "mpFittingMethodComboBox";
            mpFittingMethodComboBox.SelectedIndexChanged += new System.EventHandler(mpFittingMethodComboBox_SelectedIndexChanged);
            //
            // mpFittingMethodLabel
            //
            resources.ApplyResources(mpFittingMethodLabel, "mpFittingMethodLabel");
            mpFittingMethodLabel.Name = "mpFittingMethodLabel";
            //
            // mpFeaturesEntitySelectorControl
            //
            resources.ApplyResources(mpFeaturesEntitySelectorControl, "mpFeaturesEntitySelectorControl");
            mpFeaturesEntitySelectorControl.Name = "mpFeaturesEntitySelectorControl";
            //
            // BuildEntityFeaturesControl
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(mpParametersGroupBox);
            Controls.Add(mpStep1GroupBox);
            Name = "BuildEntityFeaturesControl";
            Controls.SetChildIndex(mpStep1GroupBox, 0);
            Controls.SetChildIndex(mpParametersGroupBox, 0);
            mpStep1GroupBox.ResumeLayout(false);
            mpParametersGroupBox.ResumeLayout(false);
            mpParametersGroupBox.PerformLayout();
            ResumeLayout(false);
        }
    }
}
