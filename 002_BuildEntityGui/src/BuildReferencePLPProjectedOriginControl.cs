/*
 * Drives a three-step wizard page that collects a plane, a line and a point from three entity
 * selector controls, then hands them to a viewer command that builds the reference entity.
 * Navigation works on two levels: the base class's ControlState, and inside Selection the
 * mInternalSelectionState sub-step, which goes back from Point to Line to Plane. SetCurrentState
 * enables only the active step's group box and uses the axis codes in mSelectedAxes to decide
 * which step 2 direction buttons are allowed and which nominal label step 3 shows. Selection,
 * highlight and radio-button events recompute whether Next is allowed and ask the host to repaint
 * the 3D viewer through NeedViewerRefresh. Going back clears the viewer selection and the axis
 * code of the step being left.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using Viewer3d;
using ConfigurationGui;

namespace BuildEntityGui
{
    public unsafe partial class BuildReferencePLPProjectedOriginControl : AddEntityMethodBase
    {
        #region Nested Public Enums
        public enum InternalSelectionState
        {
            Point = 2,
            Line = 1,
            Plane = 0
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Steps back one stage and returns the resulting mCurrentState. Within Selection, leaving
        /// Line or Point resets that step's axis code to -1 and clears the viewer selection. From
        /// ParametersAndResult the built entity is deleted and the wizard returns to the Point step
        /// with mSelectedAxes[1] kept, so SetCurrentState can restore the step 3 label. In any
        /// other state nothing changes.
        /// </summary>
        public override AddEntityMethodBase.ControlState GoToPreviousState()
        {
            switch (mCurrentState)
            {
                case AddEntityMethodBase.ControlState.Selection:
                    switch (mInternalSelectionState)
                    {
                        case BuildReferencePLPProjectedOriginControl.InternalSelectionState.Plane:
                            // Plane is the first sub-step, so there is nothing to undo; CanGoBack
                            // reports false here.
                            break;
                        case BuildReferencePLPProjectedOriginControl.InternalSelectionState.Line:
                            // Forget the axis code recorded for the plane step before returning to
                            // it; -1 is the cleared value used for both entries.
                            mSelectedAxes[0] = -1;
                            mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection().ClearEntitiesSelection();
                            InvalidateViewer();
                            mInternalSelectionState = BuildReferencePLPProjectedOriginControl.InternalSelectionState.Plane;
                            // Re-entering Selection after changing the sub-step makes
                            // SetCurrentState enable the step 1 group box and disable the other
                            // two.
                            this.SetCurrentState(AddEntityMethodBase.ControlState.Selection);
                            break;
                        case BuildReferencePLPProjectedOriginControl.InternalSelectionState.Point:
                            // Only the line's axis code is cleared; mSelectedAxes[0] stays, so
                            // SetCurrentState can rebuild the step 2 radio-button enablement from
                            // it.
                            mSelectedAxes[1] = -1;
                            mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection().ClearEntitiesSelection();
                            InvalidateViewer();
                            mInternalSelectionState = BuildReferencePLPProjectedOriginControl.InternalSelectionState.Line;
                            this.SetCurrentState(AddEntityMethodBase.ControlState.Selection);
                            break;
                    }
                    break;
                case AddEntityMethodBase.ControlState.ParametersAndResult:
                    // Go back to the selection, to the point state
                    this.DeleteBuiltReferencePLPProjectedOrigin(ref this.mpPrimarySection);
                    // The entity was removed above, so the flag is reset to match before the
                    // selection is cleared and the viewer repainted.
                    this.mEntityCreated = false;
                    mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection().ClearEntitiesSelection();
                    this.InvalidateViewer();
                    // Returning to Point rather than Plane keeps the plane and line choices and
                    // reopens only the point step.
                    mInternalSelectionState = BuildReferencePLPProjectedOriginControl.InternalSelectionState.Point;
                    this.SetCurrentState(AddEntityMethodBase.ControlState.Selection);
                    break;
            }

            return this.mCurrentState;
        }

        /// <summary>
        /// True everywhere except the Plane sub-step of Selection and the states that reach the
        /// default branch, such as Initialization and Finished.
        /// </summary>
        public override bool CanGoBack()
        {
            bool lCanGoBack;

            switch (this.mCurrentState)
            {
                case AddEntityMethodBase.ControlState.Selection:
                    // Can go back to the previous step if we are not at the first state of selection
                    lCanGoBack = (this.mInternalSelectionState != BuildReferencePLPProjectedOriginControl.InternalSelectionState.Plane);
                    break;
                case AddEntityMethodBase.ControlState.ParametersAndResult:
                    // In result and parameters state, we can always go back
                    lCanGoBack = true;
                    break;
                default:
                    lCanGoBack = false;
                    break;
            }

            return lCanGoBack;
        }

        /// <summary>
        /// In a selection sub-step Next is allowed only when that step's selector holds exactly one
        /// item, so zero or two selected entities both keep it disabled. Other control states use
        /// the base class rule.
        /// </summary>
        public override bool CanGoNext()
        {
            bool lCanGoNext;
            switch (this.mCurrentState)
            {
                case AddEntityMethodBase.ControlState.Selection:
                    switch (mInternalSelectionState)
                    {
                        case BuildReferencePLPProjectedOriginControl.InternalSelectionState.Plane:
                            lCanGoNext = mpStep1EntitySelectorControl.GetSelectedItem().Count == 1;
                            break;
                        case BuildReferencePLPProjectedOriginControl.InternalSelectionState.Line:
                            lCanGoNext = mpStep2EntitySelectorControl.GetSelectedItem().Count == 1;
                            break;
                        case BuildReferencePLPProjectedOriginControl.InternalSelectionState.Point:
                            lCanGoNext = mpStep3EntitySelectorControl.GetSelectedItem().Count == 1;
                            break;
                        default:
                            lCanGoNext = base.CanGoNext();
                            break;
                    }
                    break;
                default:
                    lCanGoNext = base.CanGoNext();
                    break;
            }

            return lCanGoNext;
        }

        /// <summary>
        /// Creates a new command on each call, passing the primary section and this control.
        /// </summary>
        public override Viewer3dCommandBase GetBuildEntityViewer3dCommand()
        {
            return new BuildReferencePLPProjectedOriginCommand(this.mpPrimarySection, this);
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Stores the new state first so every method reading mCurrentState sees it, then enables
        /// only the group box of the active step and updates that step's options.
        /// base.SetCurrentState runs last, after all the controls are set.
        /// </summary>
        protected override void SetCurrentState(AddEntityMethodBase.ControlState pNewState)
        {
            this.mCurrentState = pNewState;
            switch (pNewState)
            {
                case AddEntityMethodBase.ControlState.Initialization:
                    this.mpStep1GroupBox.Enabled = false;
                    this.mpStep2GroupBox.Enabled = false;
                    this.mpStep3GroupBox.Enabled = false;
                    break;
                case AddEntityMethodBase.ControlState.Selection:
                    switch (mInternalSelectionState)
                    {
                        case BuildReferencePLPProjectedOriginControl.InternalSelectionState.Plane:
                            this.mpStep1GroupBox.Enabled = true;
                            this.mpStep2GroupBox.Enabled = false;
                            this.mpStep3GroupBox.Enabled = false;
                            break;
                        case BuildReferencePLPProjectedOriginControl.InternalSelectionState.Line:
                            // Activate or disable the step 2 options
                            this.mpStep1GroupBox.Enabled = false;
                            this.mpStep2GroupBox.Enabled = true;
                            this.mpStep3GroupBox.Enabled = false;
                            // The plane code comes in pairs: 0 and 1 rule out the X buttons, 2 and
                            // 3 the Y buttons, 4 and 5 the Z buttons, so the line direction can
                            // only lie along one of the two other axes. Any other value, such as
                            // the cleared -1, leaves the enablement as it was.
                            switch (mSelectedAxes[0])
                            {
                                case 0:
                                case 1:
                                    this.mpStep2XAxisRadioButton.Enabled = false;
                                    this.mpStep2MinusXAxisRadioButton.Enabled = false;
                                    this.mpStep2YAxisRadioButton.Enabled = true;
                                    this.mpStep2MinusYAxisRadioButton.Enabled = true;
                                    this.mpStep2ZAxisRadioButton.Enabled = true;
                                    this.mpStep2MinusZAxisRadioButton.Enabled = true;
                                    break;
                                case 2:
                                case 3:
                                    this.mpStep2XAxisRadioButton.Enabled = true;
                                    this.mpStep2MinusXAxisRadioButton.Enabled = true;
                                    this.mpStep2YAxisRadioButton.Enabled = false;
                                    this.mpStep2MinusYAxisRadioButton.Enabled = false;
                                    this.mpStep2ZAxisRadioButton.Enabled = true;
                                    this.mpStep2MinusZAxisRadioButton.Enabled = true;
                                    break;
                                case 4:
                                case 5:
                                    this.mpStep2XAxisRadioButton.Enabled = true;
                                    this.mpStep2MinusXAxisRadioButton.Enabled = true;
                                    this.mpStep2YAxisRadioButton.Enabled = true;
                                    this.mpStep2MinusYAxisRadioButton.Enabled = true;
                                    this.mpStep2ZAxisRadioButton.Enabled = false;
                                    this.mpStep2MinusZAxisRadioButton.Enabled = false;
                                    break;
                            }

                            // Check one of the two remaining available radio buttons if none is checked
                            bool lOneChecked = false;
                            // Only controls whose exact type is RadioButton are checked, and a
                            // checked button that has just been disabled does not count, so a
                            // choice made under a different plane axis gets replaced.
                            foreach (Control lControl in this.mpStep2GroupBox.Controls)
                            {
                                if (lControl.GetType() == typeof(RadioButton))
                                {
                                    RadioButton lRadioButton = (RadioButton)lControl;
                                    if (lRadioButton.Enabled == true &&
                                        lRadioButton.Checked == true)
                                    {
                                        // One is already checked.
                                        lOneChecked = true;
                                        break;
                                    }
                                }
                            }
                            // Fallback choice: Y when the plane code is 0 or 1, where X is
                            // disabled, otherwise X, which also covers -1. With the default
                            // AutoCheck, checking it unchecks the other buttons in the same group
                            // box, and the resulting CheckedChanged updates the step 2 nominal
                            // label.
                            if (!lOneChecked)
                            {
                                switch (mSelectedAxes[0])
                                {
                                    case 0:
                                    case 1:
                                        this.mpStep2YAxisRadioButton.Checked = true;
                                        break;
                                    default:
                                        this.mpStep2XAxisRadioButton.Checked = true;
                                        break;
                                }
                            }
                            break;
                        case BuildReferencePLPProjectedOriginControl.InternalSelectionState.Point:
                            this.mpStep1GroupBox.Enabled = false;
                            this.mpStep2GroupBox.Enabled = false;
                            this.mpStep3GroupBox.Enabled = true;

                            // The point step's label follows the line's axis code with the same
                            // pairing, 0 or 1 for X, 2 or 3 for Y, 4 or 5 for Z; a code outside 0
                            // to 5 leaves the label text unchanged.
                            switch (mSelectedAxes[1])
                            {
                                case 0:
                                case 1:
                                    this.mpStep3NominalLabel.Text = mpResourceManager.GetString("BuildReferencePLPProjectedOriginNominalAlongXPoint");
                                    break;
                                case 2:
                                case 3:
                                    this.mpStep3NominalLabel.Text = mpResourceManager.GetString("BuildReferencePLPProjectedOriginNominalAlongYPoint");
                                    break;
                                case 4:
                                case 5:
                                    this.mpStep3NominalLabel.Text = mpResourceManager.GetString("BuildReferencePLPProjectedOriginNominalAlongZPoint");
                                    break;
                            }
                            break;
                    }
                    break;
                // In both ParametersAndResult and Finished, all three selection steps are locked.
                case AddEntityMethodBase.ControlState.ParametersAndResult:
                    this.mpStep1GroupBox.Enabled = false;
                    this.mpStep2GroupBox.Enabled = false;
                    this.mpStep3GroupBox.Enabled = false;
                    break;
                case AddEntityMethodBase.ControlState.Finished:
                    this.mpStep1GroupBox.Enabled = false;
                    this.mpStep2GroupBox.Enabled = false;
                    this.mpStep3GroupBox.Enabled = false;
                    break;
            }

            base.SetCurrentState(pNewState);
        }

        /// <summary>
        /// Every selection, highlight and radio-button change funnels through here; the repaint
        /// itself is left to whoever handles NeedViewerRefresh.
        /// </summary>
        protected override void InvalidateViewer()
        {
            // Emit the needViewerRefresh event
            this.raise_NeedViewerRefresh();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Each selection change re-evaluates CanGoNext for the current sub-step, so the Next
        /// button follows the one-item rule, then requests a repaint.
        /// </summary>
        private void mpStep1EntitySelectorControl_SelectionChanged()
        {
            raise_EnableNextButton(this.CanGoNext(), false);
            InvalidateViewer();
        }

        private void mpStep2EntitySelectorControl_SelectionChanged()
        {
            raise_EnableNextButton(this.CanGoNext(), false);
            InvalidateViewer();
        }

        private void mpStep3EntitySelectorControl_SelectionChanged()
        {
            raise_EnableNextButton(this.CanGoNext(), false);
            InvalidateViewer();
        }

        /// <summary>
        /// Highlight changes affect only what the viewer draws, not whether Next is allowed, so
        /// they just request a repaint.
        /// </summary>
        private void mpStep1EntitySelectorControl_HighlightedChanged()
        {
            InvalidateViewer();
        }

        private void mpStep2EntitySelectorControl_HighlightedChanged()
        {
            InvalidateViewer();
        }

        private void mpStep3EntitySelectorControl_HighlightedChanged()
        {
            InvalidateViewer();
        }

        /// <summary>
        /// Step 1 handlers set the nominal label by axis only and ignore the sign, so X and minus X
        /// show the same text. They do not test Checked, so they also run when a button becomes
        /// unchecked.
        /// </summary>
        private void mpStep1XAxisRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.mpStep1NominalLabel.Text = mpResourceManager.GetString("BuildReferencePLPProjectedOriginNominalAlongXPlane");
            InvalidateViewer();
        }

        private void mpStep1MinusXAxisRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.mpStep1NominalLabel.Text = mpResourceManager.GetString("BuildReferencePLPProjectedOriginNominalAlongXPlane");
            InvalidateViewer();
        }

        private void mpStep1YAxisRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.mpStep1NominalLabel.Text = mpResourceManager.GetString("BuildReferencePLPProjectedOriginNominalAlongYPlane");
            InvalidateViewer();
        }

        private void mpStep1MinusYAxisRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.mpStep1NominalLabel.Text = mpResourceManager.GetString("BuildReferencePLPProjectedOriginNominalAlongYPlane");
            InvalidateViewer();
        }

        private void mpStep1ZAxisRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.mpStep1NominalLabel.Text = mpResourceManager.GetString("BuildReferencePLPProjectedOriginNominalAlongZPlane");
            InvalidateViewer();
        }

        private void mpStep1MinusZAxisRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.mpStep1NominalLabel.Text = mpResourceManager.GetString("BuildReferencePLPProjectedOriginNominalAlongZPlane");
            InvalidateViewer();
        }

        /// <summary>
        /// Step 2 labels name the axis that is neither ruled out by the plane code nor chosen for
        /// the line. Example: plane code 2 disables Y, and choosing X leaves Z, so the Z-axis
        /// string is shown; with code 4, Z is disabled and X leaves Y. Codes 0 and 1 disable this
        /// button, so they are not handled and leave the label as it is.
        /// </summary>
        private void mpStep2XAxisRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            switch (mSelectedAxes[0])
            {
                case 2:
                case 3:
                    this.mpStep2NominalLabel.Text = mpResourceManager.GetString("BuildReferencePLPProjectedOriginNominalAlongZAxis");
                    break;
                case 4:
                case 5:
                    this.mpStep2NominalLabel.Text = mpResourceManager.GetString("BuildReferencePLPProjectedOriginNominalAlongYAxis");
                    break;
            }
            InvalidateViewer();
        }

        private void mpStep2MinusXAxisRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            switch (mSelectedAxes[0])
            {
                case 2:
                case 3:
                    this.mpStep2NominalLabel.Text = mpResourceManager.GetString("BuildReferencePLPProjectedOriginNominalAlongZAxis");
                    break;
                case 4:
                case 5:
                    this.mpStep2NominalLabel.Text = mpResourceManager.GetString("BuildReferencePLPProjectedOriginNominalAlongYAxis");
                    break;
            }
            InvalidateViewer();
        }

        /// <summary>
        /// Same rule for Y: code 0 or 1 excludes X and leaves Z, and code 4 or 5 excludes Z and
        /// leaves X.
        /// </summary>
        private void mpStep2YAxisRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            switch (mSelectedAxes[0])
            {
                case 0:
                case 1:
                    this.mpStep2NominalLabel.Text = mpResourceManager.GetString("BuildReferencePLPProjectedOriginNominalAlongZAxis");
                    break;
                case 4:
                case 5:
                    this.mpStep2NominalLabel.Text = mpResourceManager.GetString("BuildReferencePLPProjectedOriginNominalAlongXAxis");
                    break;
            }
            InvalidateViewer();
        }

        private void mpStep2MinusYAxisRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            switch (mSelectedAxes[0])
            {
                case 0:
                case 1:
                    this.mpStep2NominalLabel.Text = mpResourceManager.GetString("BuildReferencePLPProjectedOriginNominalAlongZAxis");
                    break;
                case 4:
                case 5:
                    this.mpStep2NominalLabel.Text = mpResourceManager.GetString("BuildReferencePLPProjectedOriginNominalAlongXAxis");
                    break;
            }
            InvalidateViewer();
        }

        /// <summary>
        /// For Z: code 0 or 1 leaves Y and code 2 or 3 leaves X; codes 4 and 5 disable this button.
        /// </summary>
        private void mpStep2ZAxisRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            switch (mSelectedAxes[0])
            {
                case 0:
                case 1:
                    this.mpStep2NominalLabel.Text = mpResourceManager.GetString("BuildReferencePLPProjectedOriginNominalAlongYAxis");
                    break;
                case 2:
                case 3:
                    this.mpStep2NominalLabel.Text = mpResourceManager.GetString("BuildReferencePLPProjectedOriginNominalAlongXAxis");
                    break;
            }
            InvalidateViewer();
        }

        private void mpStep2MinusZAxisRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            switch (mSelectedAxes[0])
            {
                case 0:
                case 1:
                    this.mpStep2NominalLabel.Text = mpResourceManager.GetString("BuildReferencePLPProjectedOriginNominalAlongYAxis");
                    break;
                case 2:
                case 3:
                    this.mpStep2NominalLabel.Text = mpResourceManager.GetString("BuildReferencePLPProjectedOriginNominalAlongXAxis");
                    break;
            }
            InvalidateViewer();
        }

        /// <summary>
        /// Shared KeyPress handler for all three nominal text boxes; the key filtering itself is
        /// done in BuildEntityUtilities.
        /// </summary>
        private void NumericalTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {

            BuildEntityUtilities.NumericalTextBox_KeyPress(sender, e, true);
        }
        #endregion

        #region Private Data Members
        /// <summary>
        /// Source of the selection manager whose entity selection GoToPreviousState clears.
        /// </summary>
        private ConfigurationGuiForm mpConfigurationGuiForm;
        /// <summary>
        /// Designer component container; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Two axis codes from 0 to 5, entry 0 for the plane step and entry 1 for the line step,
        /// with -1 meaning cleared. Each pair of codes maps to one axis: 0 and 1 to X, 2 and 3 to
        /// Y, 4 and 5 to Z.
        /// </summary>
        private int[] mSelectedAxes;
        private double mPlaneNominal;
        private double mLineNominal;
        private double mPointNominal;
        /// <summary>
        /// Looks up the localized nominal-label texts by key.
        /// </summary>
        private ResourceManager mpResourceManager;
        #endregion

        #region Windows Forms Designer
        internal System.Windows.Forms.GroupBox mpStep1GroupBox;
        internal System.Windows.Forms.Label mpStep1Text1Label;
        internal ConfigurationGui.EntitySelectorControl mpStep1EntitySelectorControl;
        internal System.Windows.Forms.Label mpStep1Label;
        internal System.Windows.Forms.RadioButton mpStep1XAxisRadioButton;
        internal System.Windows.Forms.RadioButton mpStep1YAxisRadioButton;
        internal System.Windows.Forms.RadioButton mpStep1ZAxisRadioButton;
        internal System.Windows.Forms.RadioButton mpStep1MinusXAxisRadioButton;
        internal System.Windows.Forms.RadioButton mpStep1MinusYAxisRadioButton;
        internal System.Windows.Forms.RadioButton mpStep1MinusZAxisRadioButton;
        internal System.Windows.Forms.Label mpStep1NominalLabel;
        internal System.Windows.Forms.TextBox mpStep1TextBox;
        internal System.Windows.Forms.Label mpStep1UnitLabel;
        internal System.Windows.Forms.GroupBox mpStep2GroupBox;
        internal System.Windows.Forms.Label mpStep2Text1Label;
        internal ConfigurationGui.EntitySelectorControl mpStep2EntitySelectorControl;
        internal System.Windows.Forms.Label mpStep2Label;
        internal System.Windows.Forms.RadioButton mpStep2XAxisRadioButton;
        internal System.Windows.Forms.RadioButton mpStep2YAxisRadioButton;
        internal System.Windows.Forms.RadioButton mpStep2ZAxisRadioButton;
        internal System.Windows.Forms.RadioButton mpStep2MinusXAxisRadioButton;
        internal System.Windows.Forms.RadioButton mpStep2MinusYAxisRadioButton;
        internal System.Windows.Forms.RadioButton mpStep2MinusZAxisRadioButton;
        internal System.Windows.Forms.Label mpStep2NominalLabel;
        internal System.Windows.Forms.TextBox mpStep2TextBox;
        internal System.Windows.Forms.Label mpStep2UnitLabel;
        internal System.Windows.Forms.GroupBox mpStep3GroupBox;
        internal ConfigurationGui.EntitySelectorControl mpStep3EntitySelectorControl;
        internal System.Windows.Forms.Label mpStep3Text1Label;
        internal System.Windows.Forms.Label mpStep3NominalLabel;
        internal System.Windows.Forms.TextBox mpStep3TextBox;
        internal System.Windows.Forms.Label mpStep3UnitLabel;
        /// <summary>
        /// Current sub-step inside ControlState.Selection; CanGoNext, CanGoBack and SetCurrentState
        /// all branch on it.
        /// </summary>
        internal BuildReferencePLPProjectedOriginControl.InternalSelectionState mInternalSelectionState;

        /// <summary>
        /// Builds the three step group boxes, applies localized layout and text from the resource
        /// file, and wires the radio buttons' CheckedChanged and the text boxes' KeyPress handlers.
        /// Layout is suspended while the controls are configured and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildReferencePLPProjectedOriginControl));
            this.mpStep3GroupBox = new System.Windows.Forms.GroupBox();
            this.mpStep3Text1Label = new System.Windows.Forms.Label();
            this.mpStep3NominalLabel = new System.Windows.Forms.Label();
            this.mpStep3EntitySelectorControl = new ConfigurationGui.EntitySelectorControl();
            this.mpStep3TextBox = new System.Windows.Forms.TextBox();
            this.mpStep3UnitLabel = new System.Windows.Forms.Label();
            this.mpStep2GroupBox = new System.Windows.Forms.GroupBox();
            this.mpStep2Text1Label = new System.Windows.Forms.Label();
            this.mpStep2NominalLabel = new System.Windows.Forms.Label();
            this.mpStep2EntitySelectorControl = new ConfigurationGui.EntitySelectorControl();
            this.mpStep2MinusZAxisRadioButton = new System.Windows.Forms.RadioButton();
            this.mpStep2MinusYAxisRadioButton = new System.Windows.Forms.RadioButton();
            this.mpStep2MinusXAxisRadioButton = new System.Windows.Forms.RadioButton();
            this.mpStep2Label = new System.Windows.Forms.Label();
            this.mpStep2ZAxisRadioButton = new System.Windows.Forms.RadioButton();
            this.mpStep2YAxisRadioButton = new System.Windows.Forms.RadioButton();
            this.mpStep2XAxisRadioButton = new System.Windows.Forms.RadioButton();
            this.mpStep2TextBox = new System.Windows.Forms.TextBox();
            this.mpStep2UnitLabel = new System.Windows.Forms.Label();
            this.mpStep1GroupBox = new System.Windows.Forms.GroupBox();
            this.mpStep1Text1Label = new System.Windows.Forms.Label();
            this.mpStep1NominalLabel = new System.Windows.Forms.Label();
            this.mpStep1MinusZAxisRadioButton = new System.Windows.Forms.RadioButton();
            this.mpStep1MinusYAxisRadioButton = new System.Windows.Forms.RadioButton();
            this.mpStep1MinusXAxisRadioButton = new System.Windows.Forms.RadioButton();
            this.mpStep1EntitySelectorControl = new ConfigurationGui.EntitySelectorControl();
            this.mpStep1Label = new System.Windows.Forms.Label();
            this.mpStep1ZAxisRadioButton = new System.Windows.Forms.RadioButton();
            this.mpStep1YAxisRadioButton = new System.Windows.Forms.RadioButton();
            this.mpStep1XAxisRadioButton = new System.Windows.Forms.RadioButton();
            this.mpStep1UnitLabel = new System.Windows.Forms.Label();
            this.mpStep1TextBox = new System.Windows.Forms.TextBox();
            this.mpStep3GroupBox.SuspendLayout();
            this.mpStep2GroupBox.SuspendLayout();
            this.mpStep1GroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mpStep3GroupBox
            // 
            this.mpStep3GroupBox.Controls.Add(this.mpStep3Text1Label);
            this.mpStep3GroupBox.Controls.Add(this.mpStep3NominalLabel);
            this.mpStep3GroupBox.Controls.Add(this.mpStep3EntitySelectorControl);
            this.mpStep3GroupBox.Controls.Add(this.mpStep3TextBox);
            this.mpStep3GroupBox.Controls.Add(this.mpStep3UnitLabel);
            resources.ApplyResources(this.mpStep3GroupBox, "mpStep3GroupBox");
            this.mpStep3GroupBox.Name = "mpStep3GroupBox";
            this.mpStep3GroupBox.TabStop = false;
            // 
            // mpStep3Text1Label
            // 
            resources.ApplyResources(this.mpStep3Text1Label, "mpStep3Text1Label");
            this.mpStep3Text1Label.Name = "mpStep3Text1Label";
            // 
            // mpStep3NominalLabel
            // 
            resources.ApplyResources(this.mpStep3NominalLabel, "mpStep3NominalLabel");
            this.mpStep3NominalLabel.Name = "mpStep3NominalLabel";
            // 
            // mpStep3EntitySelectorControl
            // 
            resources.ApplyResources(this.mpStep3EntitySelectorControl, "mpStep3EntitySelectorControl");
            this.mpStep3EntitySelectorControl.Name = "mpStep3EntitySelectorControl";
            // 
            // mpStep3TextBox
            // 
            resources.ApplyResources(this.mpStep3TextBox, "mpStep3TextBox");
            this.mpStep3TextBox.Name = "mpStep3TextBox";
            this.mpStep3TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
            // 
            // mpStep3UnitLabel
            // 
            resources.ApplyResources(this.mpStep3UnitLabel, "mpStep3UnitLabel");
            this.mpStep3UnitLabel.Name = "mpStep3UnitLabel";
            // 
            // mpStep2GroupBox
            // 
            this.mpStep2GroupBox.Controls.Add(this.mpStep2Text1Label);
            this.mpStep2GroupBox.Controls.Add(this.mpStep2NominalLabel);
            this.mpStep2GroupBox.Controls.Add(this.mpStep2EntitySelectorControl);
            this.mpStep2GroupBox.Controls.Add(this.mpStep2MinusZAxisRadioButton);
            this.mpStep2GroupBox.Controls.Add(this.mpStep2MinusYAxisRadioButton);
            this.mpStep2GroupBox.Controls.Add(this.mpStep2MinusXAxisRadioButton);
            this.mpStep2GroupBox.Controls.Add(this.mpStep2Label);
            this.mpStep2GroupBox.Controls.Add(this.mpStep2ZAxisRadioButton);
            this.mpStep2GroupBox.Controls.Add(this.mpStep2YAxisRadioButton);
            this.mpStep2GroupBox.Controls.Add(this.mpStep2XAxisRadioButton);
            this.mpStep2GroupBox.Controls.Add(this.mpStep2TextBox);
            this.mpStep2GroupBox.Controls.Add(this.mpStep2UnitLabel);
            resources.ApplyResources(this.mpStep2GroupBox, "mpStep2GroupBox");
            this.mpStep2GroupBox.Name = "mpStep2GroupBox";
            this.mpStep2GroupBox.TabStop = false;
            // 
            // mpStep2Text1Label
            // 
            resources.ApplyResources(this.mpStep2Text1Label, "mpStep2Text1Label");
            this.mpStep2Text1Label.Name = "mpStep2Text1Label";
            // 
            // mpStep2NominalLabel
            // 
            resources.ApplyResources(this.mpStep2NominalLabel, "mpStep2NominalLabel");
            this.mpStep2NominalLabel.Name = "mpStep2NominalLabel";
            // 
            // mpStep2EntitySelectorControl
            // 
            resources.ApplyResources(this.mpStep2EntitySelectorControl, "mpStep2EntitySelectorControl");
            this.mpStep2EntitySelectorControl.Name = "mpStep2EntitySelectorControl";
            // 
            // mpStep2MinusZAxisRadioButton
            // 
            resources.ApplyResources(this.mpStep2MinusZAxisRadioButton, "mpStep2MinusZAxisRadioButton");
            this.mpStep2MinusZAxisRadioButton.Name = "mpStep2MinusZAxisRadioButton";
            this.mpStep2MinusZAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep2MinusZAxisRadioButton_CheckedChanged);
            // 
            // mpStep2MinusYAxisRadioButton
            // 
            resources.ApplyResources(this.mpStep2MinusYAxisRadioButton, "mpStep2MinusYAxisRadioButton");
            this.mpStep2MinusYAxisRadioButton.Name = "mpStep2MinusYAxisRadioButton";
            this.mpStep2MinusYAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep2MinusYAxisRadioButton_CheckedChanged);
            // 
            // mpStep2MinusXAxisRadioButton
            // 
            resources.ApplyResources(this.mpStep2MinusXAxisRadioButton, "mpStep2MinusXAxisRadioButton");
            this.mpStep2MinusXAxisRadioButton.Name = "mpStep2MinusXAxisRadioButton";
            this.mpStep2MinusXAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep2MinusXAxisRadioButton_CheckedChanged);
            // 
            // mpStep2Label
            // 
            resources.ApplyResources(this.mpStep2Label, "mpStep2Label");
            this.mpStep2Label.Name = "mpStep2Label";
            // 
            // mpStep2ZAxisRadioButton
            // 
            resources.ApplyResources(this.mpStep2ZAxisRadioButton, "mpStep2ZAxisRadioButton");
            this.mpStep2ZAxisRadioButton.Name = "mpStep2ZAxisRadioButton";
            this.mpStep2ZAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep2ZAxisRadioButton_CheckedChanged);
            // 
            // mpStep2YAxisRadioButton
            // 
            resources.ApplyResources(this.mpStep2YAxisRadioButton, "mpStep2YAxisRadioButton");
            this.mpStep2YAxisRadioButton.Name = "mpStep2YAxisRadioButton";
            this.mpStep2YAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep2YAxisRadioButton_CheckedChanged);
            // 
            // mpStep2XAxisRadioButton
            // 
            resources.ApplyResources(this.mpStep2XAxisRadioButton, "mpStep2XAxisRadioButton");
            this.mpStep2XAxisRadioButton.Name = "mpStep2XAxisRadioButton";
            this.mpStep2XAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep2XAxisRadioButton_CheckedChanged);
            // 
            // mpStep2TextBox
            // 
            resources.ApplyResources(this.mpStep2TextBox, "mpStep2TextBox");
            this.mpStep2TextBox.Name = "mpStep2TextBox";
            this.mpStep2TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
            // 
            // mpStep2UnitLabel
            // 
            resources.ApplyResources(this.mpStep2UnitLabel, "mpStep2UnitLabel");
            this.mpStep2UnitLabel.Name = "mpStep2UnitLabel";
            // 
            // mpStep1GroupBox
            // 
            this.mpStep1GroupBox.Controls.Add(this.mpStep1Text1Label);
            this.mpStep1GroupBox.Controls.Add(this.mpStep1NominalLabel);
            this.mpStep1GroupBox.Controls.Add(this.mpStep1MinusZAxisRadioButton);
            this.mpStep1GroupBox.Controls.Add(this.mpStep1MinusYAxisRadioButton);
            this.mpStep1GroupBox.Controls.Add(this.mpStep1MinusXAxisRadioButton);
            this.mpStep1GroupBox.Controls.Add(this.mpStep1EntitySelectorControl);
            this.mpStep1GroupBox.Controls.Add(this.mpStep1Label);
            this.mpStep1GroupBox.Controls.Add(this.mpStep1ZAxisRadioButton);
            this.mpStep1GroupBox.Controls.Add(this.mpStep1YAxisRadioButton);
            this.mpStep1GroupBox.Controls.Add(this.mpStep1XAxisRadioButton);
            this.mpStep1GroupBox.Controls.Add(this.mpStep1UnitLabel);
            this.mpStep1GroupBox.Controls.Add(this.mpStep1TextBox);
            resources.ApplyResources(this.mpStep1GroupBox, "mpStep1GroupBox");
            this.mpStep1GroupBox.Name = "mpStep1GroupBox";
            this.mpStep1GroupBox.TabStop = false;
            // 
            // mpStep1Text1Label
            // 
            resources.ApplyResources(this.mpStep1Text1Label, "mpStep1Text1Label");
            this.mpStep1Text1Label.Name = "mpStep1Text1Label";
            // 
            // mpStep1NominalLabel
            // 
            resources.ApplyResources(this.mpStep1NominalLabel, "mpStep1NominalLabel");
            this.mpStep1NominalLabel.Name = "mpStep1NominalLabel";
            // 
            // mpStep1MinusZAxisRadioButton
            // 
            resources.ApplyResources(this.mpStep1MinusZAxisRadioButton, "mpStep1MinusZAxisRadioButton");
            this.mpStep1MinusZAxisRadioButton.Name = "mpStep1MinusZAxisRadioButton";
            this.mpStep1MinusZAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep1MinusZAxisRadioButton_CheckedChanged);
            // 
            // mpStep1MinusYAxisRadioButton
            // 
            resources.ApplyResources(this.mpStep1MinusYAxisRadioButton, "mpStep1MinusYAxisRadioButton");
            this.mpStep1MinusYAxisRadioButton.Name = "mpStep1MinusYAxisRadioButton";
            this.mpStep1MinusYAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep1MinusYAxisRadioButton_CheckedChanged);
            // 
            // mpStep1MinusXAxisRadioButton
            // 
            resources.ApplyResources(this.mpStep1MinusXAxisRadioButton, "mpStep1MinusXAxisRadioButton");
            this.mpStep1MinusXAxisRadioButton.Name = "mpStep1MinusXAxisRadioButton";
            this.mpStep1MinusXAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep1MinusXAxisRadioButton_CheckedChanged);
            // 
            // mpStep1EntitySelectorControl
            // 
            resources.ApplyResources(this.mpStep1EntitySelectorControl, "mpStep1EntitySelectorControl");
            this.mpStep1EntitySelectorControl.Name = "mpStep1EntitySelectorControl";
            // 
            // mpStep1Label
            // 
            resources.ApplyResources(this.mpStep1Label, "mpStep1Label");
            this.mpStep1Label.Name = "mpStep1Label";
            // 
            // mpStep1ZAxisRadioButton
            // 
            resources.ApplyResources(this.mpStep1ZAxisRadioButton, "mpStep1ZAxisRadioButton");
            this.mpStep1ZAxisRadioButton.Name = "mpStep1ZAxisRadioButton";
            this.mpStep1ZAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep1ZAxisRadioButton_CheckedChanged);
            // 
            // mpStep1YAxisRadioButton
            // 
            resources.ApplyResources(this.mpStep1YAxisRadioButton, "mpStep1YAxisRadioButton");
            this.mpStep1YAxisRadioButton.Name = "mpStep1YAxisRadioButton";
            this.mpStep1YAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep1YAxisRadioButton_CheckedChanged);
            // 
            // mpStep1XAxisRadioButton
            // 
            resources.ApplyResources(this.mpStep1XAxisRadioButton, "mpStep1XAxisRadioButton");
            this.mpStep1XAxisRadioButton.Name = "mpStep1XAxisRadioButton";
            this.mpStep1XAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep1XAxisRadioButton_CheckedChanged);
            // 
            // mpStep1UnitLabel
            // 
            resources.ApplyResources(this.mpStep1UnitLabel, "mpStep1UnitLabel");
            this.mpStep1UnitLabel.Name = "mpStep1UnitLabel";
            // 
            // mpStep1TextBox
            // 
            resources.ApplyResources(this.mpStep1TextBox, "mpStep1TextBox");
            this.mpStep1TextBox.Name = "mpStep1TextBox";
            this.mpStep1TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
            // 
            // BuildReferencePLPProjectedOriginControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mpStep3GroupBox);
            this.Controls.Add(this.mpStep2GroupBox);
            this.Controls.Add(this.mpStep1GroupBox);
            this.Name = "BuildReferencePLPProjectedOriginControl";
            this.ShowConfirmation = true;
            this.Controls.SetChildIndex(this.mpStep1GroupBox, 0);
            this.Controls.SetChildIndex(this.mpStep2GroupBox, 0);
            this.Controls.SetChildIndex(this.mpStep3GroupBox, 0);
            this.mpStep3GroupBox.ResumeLayout(false);
            this.mpStep3GroupBox.PerformLayout();
            this.mpStep2GroupBox.ResumeLayout(false);
            this.mpStep2GroupBox.PerformLayout();
            this.mpStep1GroupBox.ResumeLayout(false);
            this.mpStep1GroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposing; the selector event handlers are detached
            // here so the selectors no longer call back into this control.
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }

                    // Removing with a newly built delegate works because delegates compare equal
                    // when they share the same target and method.
                    mpStep1EntitySelectorControl.SelectionChanged -= new ConfigurationGui.EntitySelectorControl.SelectionChangedDelegate(this.mpStep1EntitySelectorControl_SelectionChanged);
                    mpStep2EntitySelectorControl.SelectionChanged -= new ConfigurationGui.EntitySelectorControl.SelectionChangedDelegate(this.mpStep2EntitySelectorControl_SelectionChanged);
                    mpStep3EntitySelectorControl.SelectionChanged -= new ConfigurationGui.EntitySelectorControl.SelectionChangedDelegate(this.mpStep3EntitySelectorControl_SelectionChanged);

                    mpStep1EntitySelectorControl.HighlightedChanged -= new ConfigurationGui.EntitySelectorControl.HighlightedChangedDelegate(this.mpStep1EntitySelectorControl_HighlightedChanged);
                    mpStep2EntitySelectorControl.HighlightedChanged -= new ConfigurationGui.EntitySelectorControl.HighlightedChangedDelegate(this.mpStep2EntitySelectorControl_HighlightedChanged);
                    mpStep3EntitySelectorControl.HighlightedChanged -= new ConfigurationGui.EntitySelectorControl.HighlightedChangedDelegate(this.mpStep3EntitySelectorControl_HighlightedChanged);
                }
                finally
                {
                    // Placed in finally so the base control is disposed even if an unsubscription
                    // throws.
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion
    }
}
