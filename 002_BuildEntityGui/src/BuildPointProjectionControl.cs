/*
 * Runs a two-step selection page inside the shared ControlState flow. The user first picks exactly
 * one point in one selector, then exactly one second element in another selector. After that,
 * GetBuildEntityViewer3dCommand hands the primary section and this control to a
 * BuildPointProjectionCommand. The current sub-step lives in mInternalSelectionState.
 * SetCurrentState reads that field to decide which group box is enabled, so it must be set before
 * each SetCurrentState(Selection) call. Selector events re-check CanGoNext and ask the viewer to
 * redraw.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Viewer3d;
using Viewer3d.Commands;

namespace BuildEntityGui
{
    public partial class BuildPointProjectionControl : AddEntityMethodBase
    {
        public enum ElementOnWichToProject
        {
            Axis,
            Plane
        }
        /// <summary>
        /// Sub-step within ControlState.Selection: Point comes first and SecondElement second, and
        /// back navigation moves from SecondElement to Point.
        /// </summary>
        public enum InternalSelectionState
        {
            Point,
            SecondElement
        }

        // We have to save here what the user selected from to choices
        ElementOnWichToProject mElementOnWichToProject;
        // We need a flag for the selection state, because the GetSelection interface
        // is the same for both element selection and axis or plane selection
        internal InternalSelectionState mInternalSelectionState;

        #region GUI controls
        internal System.Windows.Forms.GroupBox mpSelectionStepGroupBox;
        internal System.Windows.Forms.Label mpPointLabel;
        internal ConfigurationGui.EntitySelectorControl mpPointEntitySelectorControl;
        internal System.Windows.Forms.GroupBox mpStep2GroupBox;
        internal System.Windows.Forms.Label mpLinePlaneLabel;
        internal ConfigurationGui.EntitySelectorControl mpSecondElementEntitySelectorControl;
        #endregion

        private ConfigurationGui.ConfigurationGuiForm mpConfigurationGuiForm;
        private System.Resources.ResourceManager mpResourceManager;

        #region Constructors and destructors

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// On the disposing path the handler cleanup runs inside try, so base.Dispose(true) still
        /// runs in finally if it throws; the finalizer path (disposing false) skips managed cleanup
        /// and only calls the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                try
                {
                    Dispose_Windows_Designer_generated_code();
                }
                finally
                {
                    base.Dispose( true );
                }
            }
            else
                base.Dispose( false );
        }

        /// <summary>
        /// Detaches the four selector handlers; removing with a freshly created delegate works
        /// because delegates compare equal by target and method.
        /// </summary>
        void Dispose_Windows_Designer_generated_code()
        {
            if( components != null )
            {
                components.Dispose();
            }
            mpPointEntitySelectorControl.SelectionChanged -= new ConfigurationGui.EntitySelectorControl.SelectionChangedDelegate(this.mpPointEntitySelectorControl_SelectionChanged);
            mpSecondElementEntitySelectorControl.SelectionChanged -= new ConfigurationGui.EntitySelectorControl.SelectionChangedDelegate(this.mpSecondElementEntitySelectorControl_SelectionChanged);
            mpPointEntitySelectorControl.HighlightedChanged -= new ConfigurationGui.EntitySelectorControl.HighlightedChangedDelegate(this.mpPointEntitySelectorControl_HighlightedChanged);
            mpSecondElementEntitySelectorControl.HighlightedChanged -= new ConfigurationGui.EntitySelectorControl.HighlightedChangedDelegate(this.mpSecondElementEntitySelectorControl_HighlightedChanged);
        }

        #endregion

        #region AddEntityMethodBase Members
        /// <summary>
        /// Steps back one stage and returns the state after the move. From ParametersAndResult it
        /// clears the current result, the created flag and the entity selection, then lands on the
        /// SecondElement step rather than the Point step. From Selection with SecondElement it
        /// drops to Point. From Selection with Point, or any other state, nothing changes.
        /// </summary>
        public unsafe override ControlState GoToPreviousState()
        {
            switch( mCurrentState )
            {
                case ControlState.ParametersAndResult:
                    Globals.CSweepComponentsClearCurrentResult(mpPrimarySection);
                    mEntityCreated = false;
                    mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection().ClearEntitiesSelection();	// Clear the selection
                    // Set before SetCurrentState so its Selection case enables the step-2 group
                    // box.
                    mInternalSelectionState = InternalSelectionState.SecondElement;
                    SetCurrentState(ControlState.Selection);
                    break;                  
                case ControlState.Selection:
                    if( mInternalSelectionState == InternalSelectionState.SecondElement )
                    {
                        mInternalSelectionState = InternalSelectionState.Point;
                        SetCurrentState(ControlState.Selection);
                    }
                    break;
            }
            return mCurrentState;
        }

        /// <summary>
        /// Matches the cases that GoToPreviousState actually moves: true for ParametersAndResult
        /// and for Selection past the Point step, false for Selection/Point and for every other
        /// state.
        /// </summary>
        public override bool CanGoBack()
        {
            bool bCanGoBack = false;
            switch( mCurrentState )
            {
                case ControlState.Selection:
                    if( mInternalSelectionState != InternalSelectionState.Point )
                        bCanGoBack = true;
                    break;
                case ControlState.ParametersAndResult:
                    bCanGoBack = true;
                    break;
            }
            return bCanGoBack;
        }

        /// <summary>
        /// During selection, Next depends on the active sub-step's selector holding exactly one
        /// item, so zero or two items keep it off. In other states the base class decides.
        /// </summary>
        public override bool CanGoNext()
        {
            bool bCanGoNext = false;
            if( mCurrentState == ControlState.Selection )
            {
                switch( mInternalSelectionState )
                {
                    case InternalSelectionState.SecondElement:
                        // The user can go next if exactly one axis or plane is selected
                        if( mpSecondElementEntitySelectorControl.GetSelectedItem().Count == 1 )
                            bCanGoNext = true;
                        break;
                    case InternalSelectionState.Point:
                        // The user can go next if exactly one point is selected
                        if( mpPointEntitySelectorControl.GetSelectedItem().Count == 1 )
                            bCanGoNext = true;
                        break;
                }
            }
            else
                bCanGoNext = base.CanGoNext();
            return bCanGoNext;
        }


        /// <summary>
        /// Creates a new command on each call, passing the primary section and this control.
        /// </summary>
        public unsafe override Viewer3dCommandBase GetBuildEntityViewer3dCommand()
        {
            BuildPointProjectionCommand pBuildPointProjectionCommand = new BuildPointProjectionCommand(mpPrimarySection, this);
            return pBuildPointProjectionCommand;
        }

        #endregion

        #region AddEntityMethodBase implementation
        /// <summary>
        /// Stores the new state first, then sets the two group boxes. In Selection the sub-step
        /// picks one box: Point enables the first box, SecondElement enables the step-2 box.
        /// Initialization, ParametersAndResult and Finished disable both. The base call runs last,
        /// after the controls are adjusted.
        /// </summary>
        protected override void SetCurrentState(ControlState pNewState)
        {
            mCurrentState = pNewState;
            switch( pNewState )
            {
                case ControlState.Initialization:
                    mpSelectionStepGroupBox.Enabled = false;
                    mpStep2GroupBox.Enabled = false;
                    break;
                case ControlState.Selection:
                    switch( mInternalSelectionState )
                    {
                        case InternalSelectionState.Point:
                            mpSelectionStepGroupBox.Enabled = true;
                            mpStep2GroupBox.Enabled = false;
                            break;
                        case InternalSelectionState.SecondElement:
                            mpSelectionStepGroupBox.Enabled = false;
                            mpStep2GroupBox.Enabled = true;
                            break;
                    }
                    break;
                case ControlState.ParametersAndResult:
                    mpSelectionStepGroupBox.Enabled = false;
                    mpStep2GroupBox.Enabled = false;
                    break;
                case ControlState.Finished:
                    mpSelectionStepGroupBox.Enabled = false;
                    mpStep2GroupBox.Enabled = false;
                    break;
            }
            base.SetCurrentState(pNewState);
        }

        protected override void InvalidateViewer()
        {
            raise_NeedViewerRefresh();
        }
        #endregion

        #region GUI Event handlers
        /// <summary>
        /// A selection change can flip the exactly-one condition, so Next is re-evaluated before
        /// the redraw is requested.
        /// </summary>
        private void mpPointEntitySelectorControl_SelectionChanged()
        {
            raise_EnableNextButton(CanGoNext(), true);
            InvalidateViewer();
        }

        private void mpSecondElementEntitySelectorControl_SelectionChanged()
        {
            raise_EnableNextButton(CanGoNext(), true);
            InvalidateViewer();
        }

        /// <summary>
        /// Highlighting does not affect navigation, so only a redraw is requested.
        /// </summary>
        private void mpPointEntitySelectorControl_HighlightedChanged()
        {
            InvalidateViewer();
        }

        private void mpSecondElementEntitySelectorControl_HighlightedChanged()
        {
            InvalidateViewer();
        }

        #endregion

        #region GUI
        /// <summary>
        /// Text, size and position for each control come from the resource file through
        /// ApplyResources. Layout stays suspended while children are added, and the two
        /// SetChildIndex calls leave the step-2 box at index 0 with the first box behind it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildPointProjectionControl));
            this.mpSelectionStepGroupBox = new System.Windows.Forms.GroupBox();
            this.mpPointEntitySelectorControl = new ConfigurationGui.EntitySelectorControl();
            this.mpPointLabel = new System.Windows.Forms.Label();
            this.mpSecondElementEntitySelectorControl = new ConfigurationGui.EntitySelectorControl();
            this.mpLinePlaneLabel = new System.Windows.Forms.Label();
            this.mpStep2GroupBox = new System.Windows.Forms.GroupBox();
            this.mpSelectionStepGroupBox.SuspendLayout();
            this.mpStep2GroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mpSelectionStepGroupBox
            // 
            this.mpSelectionStepGroupBox.Controls.Add(this.mpPointEntitySelectorControl);
            this.mpSelectionStepGroupBox.Controls.Add(this.mpPointLabel);
            resources.ApplyResources(this.mpSelectionStepGroupBox, "mpSelectionStepGroupBox");
            this.mpSelectionStepGroupBox.Name = "mpSelectionStepGroupBox";
            this.mpSelectionStepGroupBox.TabStop = false;
            // 
            // mpPointEntitySelectorControl
            // 
            resources.ApplyResources(this.mpPointEntitySelectorControl, "mpPointEntitySelectorControl");
            this.mpPointEntitySelectorControl.Name = "mpPointEntitySelectorControl";
            // 
            // mpPointLabel
            // 
            resources.ApplyResources(this.mpPointLabel, "mpPointLabel");
            this.mpPointLabel.Name = "mpPointLabel";
            // 
            // mpSecondElementEntitySelectorControl
            // 
            resources.ApplyResources(this.mpSecondElementEntitySelectorControl, "mpSecondElementEntitySelectorControl");
            this.mpSecondElementEntitySelectorControl.Name = "mpSecondElementEntitySelectorControl";
            // 
            // mpLinePlaneLabel
            // 
            resources.ApplyResources(this.mpLinePlaneLabel, "mpLinePlaneLabel");
            this.mpLinePlaneLabel.Name = "mpLinePlaneLabel";
            // 
            // mpStep2GroupBox
            // 
            this.mpStep2GroupBox.Controls.Add(this.mpSecondElementEntitySelectorControl);
            this.mpStep2GroupBox.Controls.Add(this.mpLinePlaneLabel);
            resources.ApplyResources(this.mpStep2GroupBox, "mpStep2GroupBox");
            this.mpStep2GroupBox.Name = "mpStep2GroupBox";
            this.mpStep2GroupBox.TabStop = false;
            // 
            // BuildPointProjectionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mpStep2GroupBox);
            this.Controls.Add(this.mpSelectionStepGroupBox);
            this.Name = "BuildPointProjectionControl";
            this.Controls.SetChildIndex(this.mpSelectionStepGroupBox, 0);
            this.Controls.SetChildIndex(this.mpStep2GroupBox, 0);
            this.mpSelectionStepGroupBox.ResumeLayout(false);
            this.mpStep2GroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
