/*
 * Implements a wizard-style panel that builds a geometric entity from picked points, with an extra
 * sub-flow for circles. The base class drives the control through Initialization, Selection,
 * ParametersAndResult and Finished via GoToNextState and GoToPreviousState. SetCurrentState turns
 * each state into group box visibility, enablement and position. For circles, Selection is split
 * into choosing the plane type, optionally choosing an existing constraining plane, and then
 * choosing points; mInternalState and mConstrainingEntityType hold that position, and
 * GetRestoreStateData and RestoreState save and replay it. Selector, text box and button callbacks
 * keep the Next button, the viewer and the Rebuild button in step with the user's edits.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace BuildEntityGui
{
    public partial class BuildEntityWithPointControl : AddEntityMethodBase
    {
        #region Type Definitions

        /// <summary>
        /// Declaration order differs from numeric order (Line is 1, Circle is 2), so any code that
        /// casts these values to or from integers depends on the numbers, not on the listed order.
        /// </summary>
        public enum BuildEntityType
        {
            Plane = 0,
            Circle = 2,
            Line = 1,
            Reference = 3,
        }

        /// <summary>
        /// Sub-steps of the Selection state, used only when mType is Circle.
        /// </summary>
        internal enum InternalState
        {
            SelectPlaneType = 0,
            SelectPlane = 1,
            SelectPoints = 2,
        }

        /// <summary>
        /// The numeric value of this enum is stored as element 0 of the restore data, and
        /// RestoreState matches it against the literals 0 and 1, so the numbers must stay as they
        /// are.
        /// </summary>
        internal enum ConstrainingEntityType
        {
            None = 0,
            Plane = 1,
        }

        #endregion Type Definitions


        #region Init / Exit

        public BuildEntityWithPointControl()
            : base()
        {
            InitializeComponent();

            // Supplies the shared text strings, such as the warning title suffix shown by
            // GoToNextState.
            mpResourceManager = new System.Resources.ResourceManager("BuildEntityGui.BuildEntityWithPointGlobalText", typeof(BuildEntityWithPointControl).Assembly);
            mpBuildEntityWithPointControlResourceManager = new System.Resources.ResourceManager("BuildEntityGui.BuildEntityWithPointControl", typeof(BuildEntityWithPointControl).Assembly);

            // Starts at Selection with the circle sub-flow at its first step and no constraining
            // plane chosen.
            mCurrentState = ControlState.Selection;
            mInternalState = InternalState.SelectPlaneType;
            mConstrainingEntityType = ConstrainingEntityType.None;
            unsafe
            {
                // Native point data starts null, so Dispose and the error form visibility callback
                // skip their native work until something assigns it.
                mpSelectedPoints = null;
            }
            mpNominalArrayList = null;
        }

        /// <summary>
        /// Releases designer components and the native point buffer, then detaches the event
        /// handlers attached to the error form and both entity selectors, before the base class
        /// disposes.
        /// </summary>
        protected override unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (mpSelectedPoints != null)
                {
                    unsafe
                    {
                        // The pointer is copied and the field cleared afterwards, so a second
                        // Dispose call finds null and does not touch the native data again.
                        global::CircleFittingPointData * pData = mpSelectedPoints;

                        global::CircleFittingPointData.Free(pData);
                        pData->delete();

                        mpSelectedPoints = null;
                    }
                }

                // The error form exists only after Error Details has been clicked at least once,
                // so its handlers are detached only when it was created.
                if (mpPointErrorForm != null)
                {
                    mpPointErrorForm.SelectionChanged -= new EventHandler(mpPointErrorForm_SelectionChanged);
                    mpPointErrorForm.VisibleChanged -= new EventHandler(mpPointErrorForm_VisibleChanged);
                }

                mpPointEntitySelectorControl.SelectionChanged -= new ConfigurationGui.EntitySelectorControl.SelectionChangedDelegate(mpPointEntitySelectorControl_SelectionChanged);
                mpPointEntitySelectorControl.HighlightedChanged -= new ConfigurationGui.EntitySelectorControl.HighlightedChangedDelegate(mpPointEntitySelectorControl_HighlightedChanged);

                mpStep2ChooseConstrainingPlaneEntitySelector.SelectionChanged -= new ConfigurationGui.EntitySelectorControl.SelectionChangedDelegate(mpStep2ChooseConstrainingPlaneEntitySelector_SelectionChanged);
                mpStep2ChooseConstrainingPlaneEntitySelector.HighlightedChanged -= new ConfigurationGui.EntitySelectorControl.HighlightedChangedDelegate(mpStep2ChooseConstrainingPlaneEntitySelector_HighlightedChanged);
            
            }

            base.Dispose(disposing);
        }

        #endregion Init / Exit

        
        #region Public functions

        /// <summary>
        /// For a circle in Selection, this steps back one sub-step: from points to the plane
        /// choice, or to the plane-type choice when no plane constrains the fit. From
        /// ParametersAndResult it discards the built entity and returns to Selection with
        /// mInternalState unchanged, so a circle reopens at the points step. Non-circle types in
        /// Selection keep their state.
        /// </summary>
        public override AddEntityMethodBase.ControlState GoToPreviousState()
        {
            switch (mCurrentState)
            {
                case ControlState.Selection:
                    switch (mType)
                    {
                        case BuildEntityType.Circle:
                            switch (mInternalState)
                            {
                                case InternalState.SelectPoints:
                                    switch (mConstrainingEntityType)
                                    {
                                        case ConstrainingEntityType.None:
                                            mInternalState = InternalState.SelectPlaneType;
                                            SetCurrentState(ControlState.Selection);
                                            break;
                                        case ConstrainingEntityType.Plane:
                                            mInternalState = InternalState.SelectPlane;
                                            SetCurrentState(ControlState.Selection);
                                            break;
                                    }
                                    break;
                                case InternalState.SelectPlane:
                                    mInternalState = InternalState.SelectPlaneType;
                                    SetCurrentState(ControlState.Selection);
                                    break;
                            }
                            break;
                    }
                    break;
                case ControlState.ParametersAndResult:
                    unsafe
                    {
                        // Leaves the parameter view, marks the entity as not created and asks the
                        // section to discard it and re-check its rebuild state, before the panel
                        // switches back to the selection layout.
                        global::ScanSection.SetInJobParameterView1((global::ScanSection*)mpPrimarySection, false);

                        mEntityCreated = false;
                        global::ScanSection.DiscardEntityCreation((global::ScanSection*)mpPrimarySection);
                        global::ScanSection.CheckStateRebuildEntity((global::ScanSection*)mpPrimarySection);
                    }

                    SetCurrentState(ControlState.Selection);
                    break;
            }
            return (mCurrentState);
        }

        /// <summary>
        /// Advances one step and returns the new state. Circle sub-steps before the points step
        /// return early, so Apply runs only once the points are chosen. Leaving Selection builds
        /// the entity with Apply(false), shows the parameter panel and pops a warning if
        /// CheckForMessage returns text. Leaving ParametersAndResult optionally makes the new
        /// reference the origin and then finishes.
        /// </summary>
        public override AddEntityMethodBase.ControlState GoToNextState()
        {
            switch (mCurrentState)
            {
                case ControlState.Initialization:
                    unsafe
                    {
                        global::ScanSection.CheckStateRebuildEntity((global::ScanSection*)mpPrimarySection);
                    }
                    // Passes true to raise_EnableFacetsSelectTriangleOnly before point selection
                    // starts.
                    raise_EnableFacetsSelectTriangleOnly(true);

                    SetCurrentState(ControlState.Selection);
                    break;

                case ControlState.Selection:

                    switch (mType)
                    {
                        case BuildEntityType.Circle:
                            switch (mInternalState)
                            {
                                case InternalState.SelectPlaneType:

                                    // The fit-plane radio button is checked by default in
                                    // InitializeComponent, so without user action the flow skips
                                    // the constraining-plane step.
                                    if (mpStep1FitPlaneRadioButton.Checked)
                                    {
                                        mConstrainingEntityType = ConstrainingEntityType.None;
                                        mInternalState = InternalState.SelectPoints;

                                        SetCurrentState(ControlState.Selection);
                                    }
                                    else
                                    {
                                        mConstrainingEntityType = ConstrainingEntityType.Plane;
                                        mInternalState = InternalState.SelectPlane;

                                        SetCurrentState(ControlState.Selection);
                                    }
                                    return (mCurrentState);
                                case InternalState.SelectPlane:
                                    mInternalState = InternalState.SelectPoints;
                                    SetCurrentState(ControlState.Selection);

                                    return (mCurrentState);
                            }
                            break;
                    }

                    // Reached by circles in the SelectPoints sub-step and by every other entity
                    // type in Selection.
                    Apply(false);
                    SetCurrentState(ControlState.ParametersAndResult);

                    {
                        string message = CheckForMessage();

                        // An empty message means there is nothing to warn about, so no dialog is
                        // shown.
                        if (!(message.Equals("")))
                        {
                            raise_PopMessageBoxOk(message, UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("MessageTitleWarning"));
                        }
                    }
                    break;

                case ControlState.ParametersAndResult:
                    // The current entity index becomes the reference origin only when the
                    // make-as-origin option is checked.
                    if (GetMakeAsOriginChecked())
                    {
                        mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection().SetReferenceAsOrigin(mCurrentEntityIndex);
                    }

                    SetCurrentState(ControlState.Finished);
                    break;
            }
            return (mCurrentState);
        }

        /// <summary>
        /// A circle cannot go back from its first sub-step, plane-type selection, because nothing
        /// comes before it within Selection; other cases defer to the base class.
        /// </summary>
        public override bool CanGoBack()
        {
            if (mType == BuildEntityType.Circle && mCurrentState == ControlState.Selection)
            {
                return (mInternalState != InternalState.SelectPlaneType);
            }
            else
            {
                return (base.CanGoBack());
            }
        }
        
        /// <summary>
        /// During Selection, Next is allowed when enough points are picked: 2 for Line and 3 for
        /// Plane, Circle or Reference. For example, a line with 2 selected points returns true and
        /// one with 1 returns false. The circle plane-type step always allows Next, and the plane
        /// step needs exactly one selected plane. Outside Selection the base class decides.
        /// </summary>
        public override bool CanGoNext()
        {
            if (mCurrentState == ControlState.Selection)
            {
                switch (mType)
                {
                    case BuildEntityType.Circle:
                        switch (mInternalState)
                        {
                            case InternalState.SelectPlaneType:
                                return (true);
                            case InternalState.SelectPlane:
                                return (mpStep2ChooseConstrainingPlaneEntitySelector.GetSelectedItem().Count == 1);
                            case InternalState.SelectPoints:

                                #region Minimum number of points selected

                                int numPointsRequired = 0;

                                // Inside the Circle branch mType is always Circle here, so this
                                // block always requires 3 points.
                                switch (mType)
                                {
                                    case BuildEntityType.Circle:
                                    case BuildEntityType.Plane:
                                    case BuildEntityType.Reference:
                                        numPointsRequired = 3;
                                        break;
                                    case BuildEntityType.Line:
                                        numPointsRequired = 2;
                                        break;
                                }

                                // Uses at least, not equality, so selecting more points than the
                                // minimum still enables Next.
                                return (mpPointEntitySelectorControl.GetSelectedItem().Count >= numPointsRequired);

                                #endregion
                        }
                        // Breaking out of the Circle case without returning is not possible from
                        // the three listed sub-steps; execution falls to the shared count below
                        // only for non-circle types.
                        break;
                }

                #region Minimum number of points selected

                {
                    int numPointsRequired = 0;

                    switch (mType)
                    {
                        case BuildEntityType.Circle:
                        case BuildEntityType.Plane:
                        case BuildEntityType.Reference:
                            numPointsRequired = 3;
                            break;
                        case BuildEntityType.Line:
                            numPointsRequired = 2;
                            break;
                    }

                    return (mpPointEntitySelectorControl.GetSelectedItem().Count >= numPointsRequired);
                }

                #endregion

            }
            else
            {
                return (base.CanGoNext());
            }
        }


        /// <summary>
        /// The viewer command is given the primary section and this control so it can read the
        /// current selection state while drawing.
        /// </summary>
        public override unsafe Viewer3d.Viewer3dCommandBase GetBuildEntityViewer3dCommand()
        {
            return (new BuildEntityWithPointCommand(mpPrimarySection, this));
        }

        #region State Saving and Restoration

        /// <summary>
        /// Only circles have state to save. Element 0 holds the constraining type, and elements 1
        /// and 2 hold the entity index and data position of the single selected plane when one is
        /// used. They stay 0 otherwise. Other types return null, which RestoreState treats as
        /// nothing to restore.
        /// </summary>
        public override RestoreStateData GetRestoreStateData()
        {
            if (mType == BuildEntityType.Circle)
            {
                RestoreStateData data = new RestoreStateData();

                data.StateInformation = new Int32[3];
                data.StateInformation[0] = (Int32)mConstrainingEntityType;

                if (mConstrainingEntityType != ConstrainingEntityType.None)
                {
                    // Safe to index [0] only because a plane-constrained circle cannot pass
                    // CanGoNext without exactly one selected plane.
                    data.StateInformation[1] = (Int32)((ConfigurationGui.EntitySelectorItem)mpStep2ChooseConstrainingPlaneEntitySelector.GetSelectedItem()[0]).EntityIndex;
                    data.StateInformation[2] = (Int32)((ConfigurationGui.EntitySelectorItem)mpStep2ChooseConstrainingPlaneEntitySelector.GetSelectedItem()[0]).DataPosition;
                }

                return (data);
            }
            else
            {
                return (null);
            }
        }

        /// <summary>
        /// Replays the circle sub-flow by setting the radio button first, because GoToNextState
        /// reads it to pick the constraining type. The first GoToNextState assumes the control is
        /// at the plane-type step. When a plane is used, the saved entity is selected before the
        /// second GoToNextState moves on to the points step. A value in element 0 other than 0 or 1
        /// leaves the radio buttons as they are.
        /// </summary>
        override public void RestoreState(RestoreStateData ppRestoreStateData)
        {
            if (ppRestoreStateData != null)
            {
                switch (ppRestoreStateData.StateInformation[0])
                {
                    case 0:
                        mpStep1FitPlaneRadioButton.Checked = true;
                        break;
                    case 1:
                        mpStep1ExistingPlaneRadioButton.Checked = true;
                        break;
                }
                GoToNextState();

                // Checks the field set by the first GoToNextState rather than the saved value, so
                // both always agree.
                if (mConstrainingEntityType != ConstrainingEntityType.None)
                {
                    Int32[] StateInformation = ppRestoreStateData.StateInformation;
                    mpStep2ChooseConstrainingPlaneEntitySelector.SetSelectedEntity(StateInformation[1], StateInformation[2]);
                    GoToNextState();
                }
            }
        }

        #endregion State Saving and Restoration

        #endregion Public functions


        #region Protected functions

        /// <summary>
        /// The state field is written before the layout switch and before the base call, so
        /// anything the base class or the layout reads already sees the new state.
        /// </summary>
        override protected void SetCurrentState(ControlState pNewState)
        {
            mCurrentState = pNewState;

            switch (pNewState)
            {
                case ControlState.Initialization:
                    mpStep1GroupBox.Enabled = false;
                    mpStep2ChooseExistingConstrainingPlaneGroupBox.Visible = false;
                    mpStep1GroupBox.Enabled = false;
                    mpParametersGroupBox.Visible = false;
                    mpParametersGroupBox.Enabled = false;
                    break;
                case ControlState.Selection:
                    switch (mType)
                    {
                        case BuildEntityType.Circle:
                            switch (mInternalState)
                            {
                                case InternalState.SelectPlaneType:
                                    // Shows only the plane-type choice; the point and plane
                                    // selector boxes are hidden.
                                    mpStep1PlaneGroupBox.Visible = true;
                                    mpStep1PlaneGroupBox.Enabled = true;
                                    mpStep1GroupBox.Visible = false;
                                    mpStep2ChooseExistingConstrainingPlaneGroupBox.Visible = false;

                                    break;
                                case InternalState.SelectPlane:
                                    // The plane-type box stays visible but disabled so the earlier
                                    // choice remains readable.
                                    mpStep1PlaneGroupBox.Enabled = false;
                                    mpStep1GroupBox.Visible = false;
                                    mpStep2ChooseExistingConstrainingPlaneGroupBox.Visible = true;
                                    mpStep2ChooseExistingConstrainingPlaneGroupBox.Enabled = true;
                                    break;
                                case InternalState.SelectPoints:
                                    // The earlier step boxes are disabled rather than hidden,
                                    // leaving previous choices visible above the point selector.
                                    mpStep1PlaneGroupBox.Enabled = false;
                                    mpStep1GroupBox.Visible = true;
                                    mpStep1GroupBox.Enabled = true;
                                    mpStep2ChooseExistingConstrainingPlaneGroupBox.Enabled = false;
                                    switch (mConstrainingEntityType)
                                    {
                                        case ConstrainingEntityType.None:
                                            // Without a constraining plane the point box takes the
                                            // slot of the hidden plane selector box, so no empty
                                            // gap is left.
                                            mpStep1GroupBox.Top = mpStep2ChooseExistingConstrainingPlaneGroupBox.Top;
                                            break;
                                        case ConstrainingEntityType.Plane:
                                            // With a constraining plane the point box sits 4
                                            // pixels below the still-visible plane selector box.
                                            mpStep1GroupBox.Top = mpStep2ChooseExistingConstrainingPlaneGroupBox.Bottom + 4;
                                            break;
                                    }
                                    break;
                            }
                            break;
                        // Non-circle types have no sub-steps; only the point selection box is
                        // enabled.
                        default:
                            mpStep1GroupBox.Enabled = true;
                            break;
                    }
                    mpParametersGroupBox.Visible = false;
                    mpParametersGroupBox.Enabled = false;
                    break;
                case ControlState.ParametersAndResult:
                    mpStep1PlaneGroupBox.Enabled = false;
                    mpStep2ChooseExistingConstrainingPlaneGroupBox.Enabled = false;
                    mpStep1GroupBox.Enabled = false;
                    mpParametersGroupBox.Visible = true;
                    mpParametersGroupBox.Enabled = true;
                    // Parameters are stacked 4 pixels under the point box, whichever position
                    // SetCurrentState gave that box.
                    mpParametersGroupBox.Top = mpStep1GroupBox.Bottom + 4;
                    // The distance text box follows the checkbox so a stale value is not editable
                    // while the limit is off.
                    mpMaximumDistanceTextBox.Enabled = mpMaximumDistanceCheckBox.Checked;
                    // Rebuild starts disabled and is re-enabled by any parameter change callback,
                    // so it is only offered when there is something new to apply.
                    mpRebuildButton.Enabled = false;
                    break;
                case ControlState.Finished:
                    mpStep1PlaneGroupBox.Enabled = false;
                    mpStep2ChooseExistingConstrainingPlaneGroupBox.Enabled = false;
                    mpStep1GroupBox.Enabled = false;
                    mpParametersGroupBox.Visible = false;
                    mpParametersGroupBox.Enabled = false;
                    break;
            }

            base.SetCurrentState(pNewState);
        }

        #endregion Protected functions


        #region Protected methods

        override protected void InvalidateViewer()
        {
            raise_NeedViewerRefresh();
        }

        #endregion Protected methods


        #region Private callbacks

        /// <summary>
        /// For Reference entities, rebuilds the nominal list to follow the current point selection.
        /// Entries whose selector item is the same object as a selected item are kept, selected
        /// items with no entry get a new empty NominalPoint, and entries for deselected points are
        /// dropped. The new list follows the selector's order.
        /// </summary>
        private void mpPointEntitySelectorControl_SelectionChanged()
        {
            if (mType == BuildEntityType.Reference)
            {
                ArrayList pNewNominalArrayList = new ArrayList();

                foreach (ConfigurationGui.EntitySelectorItem pSelectedItem in mpPointEntitySelectorControl.GetSelectedItem())
                {
                    bool found = false;

                    if (mpNominalArrayList != null)
                    {
                        for (Int32 nNominalPoint = 0; nNominalPoint < mpNominalArrayList.Count; nNominalPoint++)
                        {
                            // Matching is by object reference, not value, so a re-created selector
                            // item gets a fresh NominalPoint even if it names the same entity.
                            if (pSelectedItem == ((NominalPoint)(mpNominalArrayList[nNominalPoint])).EntitySelectorItem)
                            {
                                found = true;
                                pNewNominalArrayList.Add(mpNominalArrayList[nNominalPoint]);
                            }
                        }
                    }

                    if (!found)
                    {
                        NominalPoint pNominalPoint = new NominalPoint();
                        pNominalPoint.EntitySelectorItem = pSelectedItem;
                        pNewNominalArrayList.Add(pNominalPoint);
                    }
                }
                mpNominalArrayList = pNewNominalArrayList;


                // Import and export of nominal values need at least one selected point.
                mpImportNominalButton.Enabled = pNewNominalArrayList.Count > 0;
                mpExportNominalButton.Enabled = mpNominalArrayList.Count > 0;
            }

            // Next availability depends on the selected point count, so it is re-checked after
            // every selection change.
            raise_EnableNextButton(CanGoNext(), false);
            InvalidateViewer();
        }

        private void mpStep2ChooseConstrainingPlaneEntitySelector_SelectionChanged()
        {
            raise_EnableNextButton(CanGoNext(), true);
            InvalidateViewer();
        }

        private void mpStep2ChooseConstrainingPlaneEntitySelector_HighlightedChanged()
        {
            this.InvalidateViewer();
        }


        /// <summary>
        /// When the error form is hidden while parameters are shown, the result flag on the native
        /// point data is reset to 0. Either way the viewer is refreshed, but only once native point
        /// data exists.
        /// </summary>
        private void mpPointErrorForm_VisibleChanged(object sender, EventArgs e)
        {
            unsafe
            {
                if (mpSelectedPoints != null)
                {
                    if (mCurrentState == ControlState.ParametersAndResult && !mpPointErrorForm.Visible)
                    {
                        global::CircleFittingPointData.SetResultFlag(mpSelectedPoints, 0x0);
                    }
                    InvalidateViewer();
                }
            }
        }

        /// <summary>
        /// A new fitting method makes the current result outdated, so Rebuild is offered; SetHeight
        /// runs after each change.
        /// </summary>
        private void mpFittingMethodComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            mpRebuildButton.Enabled = true;

            SetHeight();
        }

        private void mpMaximumDistanceCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            mpMaximumDistanceTextBox.Enabled = mpMaximumDistanceCheckBox.Checked;
            mpRebuildButton.Enabled = true;
        }

        /// <summary>
        /// Typing a distance turns the limit on automatically; if that changes the checkbox, its
        /// own handler then enables the text box.
        /// </summary>
        private void mpMaximumDistanceTextBox_TextChanged(object sender, EventArgs e)
        {
            mpMaximumDistanceCheckBox.Checked = true;
            mpRebuildButton.Enabled = true;
        }

        /// <summary>
        /// Rebuilds with the current parameters, then disables the button until another parameter
        /// changes.
        /// </summary>
        private void mpRebuildButton_Click(object sender, EventArgs e)
        {
            Apply(true);

            mpRebuildButton.Enabled = false;
        }

        /// <summary>
        /// The error form is created and subscribed once and reused afterwards, which is why
        /// Dispose unsubscribes only when it exists. Each click reloads it with the current point
        /// selection and mpNominalError before showing it.
        /// </summary>
        private void mpErrorDetailsButton_Click(object sender, EventArgs e)
        {
            if (mpPointErrorForm == null)
            {
                mpPointErrorForm = new BuildReferenceWithPointErrorForm(this.ParentForm);

                mpPointErrorForm.SelectionChanged += new EventHandler(mpPointErrorForm_SelectionChanged);
                mpPointErrorForm.VisibleChanged += new EventHandler(mpPointErrorForm_VisibleChanged);
            }

            mpPointErrorForm.SetPointArray(mpPointEntitySelectorControl.GetSelectedItem(), mpNominalError);

            mpPointErrorForm.Show();
        }

        private ConfigurationGui.ConfigurationGuiForm mpConfigurationGuiForm;

        /// <summary>
        /// Shared key filter for the nominal X, Y and Z text boxes and the maximum distance text
        /// box, which InitializeComponent wires to this handler.
        /// </summary>
        private void NumericalTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            BuildEntityUtilities.NumericalTextBox_KeyPress(sender, e, true);
        }

        #endregion Private callbacks


        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the control tree and applies localized layout resources while layout is
        /// suspended. It wires the text box, button, checkbox and combo box events; the entity
        /// selector events that Dispose detaches are not attached here. The repeated SetChildIndex
        /// calls to 0 leave the last one set, the constraining-plane box, at the front.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildEntityWithPointControl));
            this.mpStep1GroupBox = new System.Windows.Forms.GroupBox();
            this.mpNominalPositionGroupBox = new System.Windows.Forms.GroupBox();
            this.mpNominalXTextBox = new System.Windows.Forms.TextBox();
            this.mpExportNominalButton = new System.Windows.Forms.Button();
            this.mpNominalYTextBox = new System.Windows.Forms.TextBox();
            this.mpImportNominalButton = new System.Windows.Forms.Button();
            this.mpNominalZTextBox = new System.Windows.Forms.TextBox();
            this.mpNominalZLabel = new System.Windows.Forms.Label();
            this.mpNominalLabel = new System.Windows.Forms.Label();
            this.mpNominalUnitLabel = new System.Windows.Forms.Label();
            this.mpNominalYLabel = new System.Windows.Forms.Label();
            this.mpNominalXLabel = new System.Windows.Forms.Label();
            this.mpPointEntitySelectorControl = new ConfigurationGui.EntitySelectorControl();
            this.mpPointLabel = new System.Windows.Forms.Label();
            this.mpParametersGroupBox = new System.Windows.Forms.GroupBox();
            this.mpErrorDetailsButton = new System.Windows.Forms.Button();
            this.mpMaximumDistanceCheckBox = new System.Windows.Forms.CheckBox();
            this.mpMaximumDistanceUnitLabel = new System.Windows.Forms.Label();
            this.mpRebuildButton = new System.Windows.Forms.Button();
            this.mpMaximumDistanceTextBox = new System.Windows.Forms.TextBox();
            this.mpFittingMethodComboBox = new System.Windows.Forms.ComboBox();
            this.mpFittingMethodLabel = new System.Windows.Forms.Label();
            this.mpStep2ChooseExistingConstrainingPlaneGroupBox = new System.Windows.Forms.GroupBox();
            this.mpStep2ChooseConstrainingPlaneLabel = new System.Windows.Forms.Label();
            this.mpStep2ChooseConstrainingPlaneEntitySelector = new ConfigurationGui.EntitySelectorControl();
            this.mpStep1PlaneGroupBox = new System.Windows.Forms.GroupBox();
            this.mpStep1FitPlaneRadioButton = new System.Windows.Forms.RadioButton();
            this.mpStep1ExistingPlaneRadioButton = new System.Windows.Forms.RadioButton();
            this.mpStep1GroupBox.SuspendLayout();
            this.mpNominalPositionGroupBox.SuspendLayout();
            this.mpParametersGroupBox.SuspendLayout();
            this.mpStep2ChooseExistingConstrainingPlaneGroupBox.SuspendLayout();
            this.mpStep1PlaneGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mpStep1GroupBox
            // 
            this.mpStep1GroupBox.Controls.Add(this.mpNominalPositionGroupBox);
            this.mpStep1GroupBox.Controls.Add(this.mpPointEntitySelectorControl);
            this.mpStep1GroupBox.Controls.Add(this.mpPointLabel);
            resources.ApplyResources(this.mpStep1GroupBox, "mpStep1GroupBox");
            this.mpStep1GroupBox.Name = "mpStep1GroupBox";
            this.mpStep1GroupBox.TabStop = false;
            // 
            // mpNominalPositionGroupBox
            // 
            this.mpNominalPositionGroupBox.Controls.Add(this.mpNominalXTextBox);
            this.mpNominalPositionGroupBox.Controls.Add(this.mpExportNominalButton);
            this.mpNominalPositionGroupBox.Controls.Add(this.mpNominalYTextBox);
            this.mpNominalPositionGroupBox.Controls.Add(this.mpImportNominalButton);
            this.mpNominalPositionGroupBox.Controls.Add(this.mpNominalZTextBox);
            this.mpNominalPositionGroupBox.Controls.Add(this.mpNominalZLabel);
            this.mpNominalPositionGroupBox.Controls.Add(this.mpNominalLabel);
            this.mpNominalPositionGroupBox.Controls.Add(this.mpNominalUnitLabel);
            this.mpNominalPositionGroupBox.Controls.Add(this.mpNominalYLabel);
            this.mpNominalPositionGroupBox.Controls.Add(this.mpNominalXLabel);
            resources.ApplyResources(this.mpNominalPositionGroupBox, "mpNominalPositionGroupBox");
            this.mpNominalPositionGroupBox.Name = "mpNominalPositionGroupBox";
            this.mpNominalPositionGroupBox.TabStop = false;
            // 
            // mpNominalXTextBox
            // 
            resources.ApplyResources(this.mpNominalXTextBox, "mpNominalXTextBox");
            this.mpNominalXTextBox.Name = "mpNominalXTextBox";
            this.mpNominalXTextBox.TextChanged += new System.EventHandler(this.mpNominalXTextBox_TextChanged);
            this.mpNominalXTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
            // 
            // mpExportNominalButton
            // 
            resources.ApplyResources(this.mpExportNominalButton, "mpExportNominalButton");
            this.mpExportNominalButton.Name = "mpExportNominalButton";
            this.mpExportNominalButton.UseVisualStyleBackColor = true;
            this.mpExportNominalButton.Click += new System.EventHandler(this.mpExportNominalButton_Click);
            // 
            // mpNominalYTextBox
            // 
            resources.ApplyResources(this.mpNominalYTextBox, "mpNominalYTextBox");
            this.mpNominalYTextBox.Name = "mpNominalYTextBox";
            this.mpNominalYTextBox.TextChanged += new System.EventHandler(this.mpNominalYTextBox_TextChanged);
            this.mpNominalYTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
            // 
            // mpImportNominalButton
            // 
            resources.ApplyResources(this.mpImportNominalButton, "mpImportNominalButton");
            this.mpImportNominalButton.Name = "mpImportNominalButton";
            this.mpImportNominalButton.UseVisualStyleBackColor = true;
            this.mpImportNominalButton.Click += new System.EventHandler(this.mpImportNominalButton_Click);
            // 
            // mpNominalZTextBox
            // 
            resources.ApplyResources(this.mpNominalZTextBox, "mpNominalZTextBox");
            this.mpNominalZTextBox.Name = "mpNominalZTextBox";
            this.mpNominalZTextBox.TextChanged += new System.EventHandler(this.mpNominalZTextBox_TextChanged);
            this.mpNominalZTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
            // 
            // mpNominalZLabel
            // 
            resources.ApplyResources(this.mpNominalZLabel, "mpNominalZLabel");
            this.mpNominalZLabel.Name = "mpNominalZLabel";
            // 
            // mpNominalLabel
            // 
            resources.ApplyResources(this.mpNominalLabel, "mpNominalLabel");
            this.mpNominalLabel.Name = "mpNominalLabel";
            // 
            // mpNominalUnitLabel
            // 
            resources.ApplyResources(this.mpNominalUnitLabel, "mpNominalUnitLabel");
            this.mpNominalUnitLabel.Name = "mpNominalUnitLabel";
            // 
            // mpNominalYLabel
            // 
            resources.ApplyResources(this.mpNominalYLabel, "mpNominalYLabel");
            this.mpNominalYLabel.Name = "mpNominalYLabel";
            // 
            // mpNominalXLabel
            // 
            resources.ApplyResources(this.mpNominalXLabel, "mpNominalXLabel");
            this.mpNominalXLabel.Name = "mpNominalXLabel";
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
            // mpParametersGroupBox
            // 
            this.mpParametersGroupBox.Controls.Add(this.mpErrorDetailsButton);
            this.mpParametersGroupBox.Controls.Add(this.mpMaximumDistanceCheckBox);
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
            // mpMaximumDistanceCheckBox
            // 
            resources.ApplyResources(this.mpMaximumDistanceCheckBox, "mpMaximumDistanceCheckBox");
            this.mpMaximumDistanceCheckBox.Name = "mpMaximumDistanceCheckBox";
            this.mpMaximumDistanceCheckBox.UseVisualStyleBackColor = true;
            this.mpMaximumDistanceCheckBox.CheckedChanged += new System.EventHandler(this.mpMaximumDistanceCheckBox_CheckedChanged);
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
            // mpStep2ChooseExistingConstrainingPlaneGroupBox
            // 
            this.mpStep2ChooseExistingConstrainingPlaneGroupBox.Controls.Add(this.mpStep2ChooseConstrainingPlaneLabel);
            this.mpStep2ChooseExistingConstrainingPlaneGroupBox.Controls.Add(this.mpStep2ChooseConstrainingPlaneEntitySelector);
            resources.ApplyResources(this.mpStep2ChooseExistingConstrainingPlaneGroupBox, "mpStep2ChooseExistingConstrainingPlaneGroupBox");
            this.mpStep2ChooseExistingConstrainingPlaneGroupBox.Name = "mpStep2ChooseExistingConstrainingPlaneGroupBox";
            this.mpStep2ChooseExistingConstrainingPlaneGroupBox.TabStop = false;
            // 
            // mpStep2ChooseConstrainingPlaneLabel
            // 
            resources.ApplyResources(this.mpStep2ChooseConstrainingPlaneLabel, "mpStep2ChooseConstrainingPlaneLabel");
            this.mpStep2ChooseConstrainingPlaneLabel.Name = "mpStep2ChooseConstrainingPlaneLabel";
            // 
            // mpStep2ChooseConstrainingPlaneEntitySelector
            // 
            resources.ApplyResources(this.mpStep2ChooseConstrainingPlaneEntitySelector, "mpStep2ChooseConstrainingPlaneEntitySelector");
            this.mpStep2ChooseConstrainingPlaneEntitySelector.Name = "mpStep2ChooseConstrainingPlaneEntitySelector";
            // 
            // mpStep1PlaneGroupBox
            // 
            this.mpStep1PlaneGroupBox.Controls.Add(this.mpStep1FitPlaneRadioButton);
            this.mpStep1PlaneGroupBox.Controls.Add(this.mpStep1ExistingPlaneRadioButton);
            resources.ApplyResources(this.mpStep1PlaneGroupBox, "mpStep1PlaneGroupBox");
            this.mpStep1PlaneGroupBox.Name = "mpStep1PlaneGroupBox";
            this.mpStep1PlaneGroupBox.TabStop = false;
            // 
            // mpStep1FitPlaneRadioButton
            // 
            this.mpStep1FitPlaneRadioButton.Checked = true;
            resources.ApplyResources(this.mpStep1FitPlaneRadioButton, "mpStep1FitPlaneRadioButton");
            this.mpStep1FitPlaneRadioButton.Name = "mpStep1FitPlaneRadioButton";
            this.mpStep1FitPlaneRadioButton.TabStop = true;
            this.mpStep1FitPlaneRadioButton.UseVisualStyleBackColor = true;
            // 
            // mpStep1ExistingPlaneRadioButton
            // 
            resources.ApplyResources(this.mpStep1ExistingPlaneRadioButton, "mpStep1ExistingPlaneRadioButton");
            this.mpStep1ExistingPlaneRadioButton.Name = "mpStep1ExistingPlaneRadioButton";
            this.mpStep1ExistingPlaneRadioButton.UseVisualStyleBackColor = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mpStep2ChooseExistingConstrainingPlaneGroupBox);
            this.Controls.Add(this.mpStep1PlaneGroupBox);
            this.Controls.Add(this.mpParametersGroupBox);
            this.Controls.Add(this.mpStep1GroupBox);
            this.Name = "BuildEntityWithPointControl";
            this.Controls.SetChildIndex(this.mpStep1GroupBox, 0);
            this.Controls.SetChildIndex(this.mpParametersGroupBox, 0);
            this.Controls.SetChildIndex(this.mpStep1PlaneGroupBox, 0);
            this.Controls.SetChildIndex(this.mpStep2ChooseExistingConstrainingPlaneGroupBox, 0);
            this.mpStep1GroupBox.ResumeLayout(false);
            this.mpNominalPositionGroupBox.ResumeLayout(false);
            this.mpNominalPositionGroupBox.PerformLayout();
            this.mpParametersGroupBox.ResumeLayout(false);
            this.mpParametersGroupBox.PerformLayout();
            this.mpStep2ChooseExistingConstrainingPlaneGroupBox.ResumeLayout(false);
            this.mpStep1PlaneGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

        #region Member items declaration

        #region Controls
        /// <summary>
        /// Plane-type choice shown first in the circle sub-flow.
        /// </summary>
        internal System.Windows.Forms.GroupBox mpStep1PlaneGroupBox;
        internal System.Windows.Forms.RadioButton mpStep1FitPlaneRadioButton;
        internal System.Windows.Forms.RadioButton mpStep1ExistingPlaneRadioButton;

        /// <summary>
        /// Selector for an existing plane that constrains the circle fit.
        /// </summary>
        internal System.Windows.Forms.GroupBox mpStep2ChooseExistingConstrainingPlaneGroupBox;
        internal System.Windows.Forms.Label mpStep2ChooseConstrainingPlaneLabel;
        internal ConfigurationGui.EntitySelectorControl mpStep2ChooseConstrainingPlaneEntitySelector;

        /// <summary>
        /// Point selection box, with the nominal position editor used for references.
        /// </summary>
        internal System.Windows.Forms.GroupBox mpStep1GroupBox;
        internal System.Windows.Forms.Label mpPointLabel;
        internal ConfigurationGui.EntitySelectorControl mpPointEntitySelectorControl;
        internal System.Windows.Forms.GroupBox mpNominalPositionGroupBox;
        internal System.Windows.Forms.Label mpNominalXLabel;
        internal System.Windows.Forms.Label mpNominalYLabel;
        internal System.Windows.Forms.Label mpNominalZLabel;
        internal System.Windows.Forms.Label mpNominalLabel;
        internal System.Windows.Forms.TextBox mpNominalXTextBox;
        internal System.Windows.Forms.TextBox mpNominalYTextBox;
        internal System.Windows.Forms.TextBox mpNominalZTextBox;
        internal System.Windows.Forms.Label mpNominalUnitLabel;
        internal System.Windows.Forms.Button mpImportNominalButton;
        internal System.Windows.Forms.Button mpExportNominalButton;

        /// <summary>
        /// Fit parameters and result actions shown in ParametersAndResult.
        /// </summary>
        internal System.Windows.Forms.GroupBox mpParametersGroupBox;
        internal System.Windows.Forms.Label mpFittingMethodLabel;
        internal System.Windows.Forms.ComboBox mpFittingMethodComboBox;
        internal System.Windows.Forms.CheckBox mpMaximumDistanceCheckBox;
        internal System.Windows.Forms.TextBox mpMaximumDistanceTextBox;
        internal System.Windows.Forms.Label mpMaximumDistanceUnitLabel;
        internal System.Windows.Forms.Button mpRebuildButton;
        internal System.Windows.Forms.Button mpErrorDetailsButton;

        #endregion Controls

        #region Private member variables

        /// <summary>
        /// Chooses the flow: only Circle uses the internal sub-steps and saves restore data, and
        /// only Reference keeps the nominal list.
        /// </summary>
        internal BuildEntityType mType;
        /// <summary>
        /// Meaningful only when mType is Circle.
        /// </summary>
        internal InternalState mInternalState;
        internal ConstrainingEntityType mConstrainingEntityType;

        /// <summary>
        /// Native point data checked for null before use, freed in Dispose and then reset to null.
        /// </summary>
        internal unsafe global::CircleFittingPointData * mpSelectedPoints;
        /// <summary>
        /// One NominalPoint per selected point, kept only for Reference; null until the first
        /// selection change.
        /// </summary>
        System.Collections.ArrayList mpNominalArrayList = null;

        /// <summary>
        /// Per-point error values handed to the error form with the current selection.
        /// </summary>
        float[,] mpNominalError = null;

        private System.ComponentModel.Container components = null;
        private System.Resources.ResourceManager mpResourceManager;
        private System.Resources.ResourceManager mpBuildEntityWithPointControlResourceManager;
        /// <summary>
        /// Created on the first Error Details click and reused afterwards.
        /// </summary>
        private BuildReferenceWithPointErrorForm mpPointErrorForm = null;
        #endregion Private member variables

        #endregion Member items declaration
    }
}
