/*
 * Drives a two-step wizard page that picks a point, then a second element, and builds a distance
 * entity from them. SetCurrentState records the outer wizard state and enables only the group box
 * for the active step. Within Selection, mInternalSelectionState tracks which of the two selector
 * steps is active. CanGoNext and CanGoBack answer the wizard's navigation buttons from that pair
 * of states, and GoToPreviousState walks them backwards, undoing the created entity when leaving
 * ParametersAndResult. Selector events re-check the Next button and request a viewer refresh, and
 * drawing is handed to a BuildDistanceCommand built over the same primary section.
 */
#pragma warning disable 1591

namespace BuildEntityGui
{
    partial class BuildDistanceControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        private void ClearEvents()
        {
            // components is null when no designer-managed components were created, so its disposal
            // is guarded.
            if (components != null)
            {
                components.Dispose();
            }

            // Each handler is removed with a new delegate instance, which works because delegate
            // removal matches by target and method rather than by instance.
            mpStep1EntitySelectorControl.SelectionChanged             -= new ConfigurationGui.EntitySelectorControl.SelectionChangedDelegate(mpStep1EntitySelectorControl_SelectionChanged);
            mpStep2EntitySelectorControl.SelectionChanged             -= new ConfigurationGui.EntitySelectorControl.SelectionChangedDelegate(mpStep2EntitySelectorControl_SelectionChanged);
            mpStep1EntitySelectorControl.HighlightedChanged           -= new ConfigurationGui.EntitySelectorControl.HighlightedChangedDelegate(mpStep1EntitySelectorControl_HighlightedChanged);
            mpStep2EntitySelectorControl.HighlightedChanged           -= new ConfigurationGui.EntitySelectorControl.HighlightedChangedDelegate(mpStep2EntitySelectorControl_HighlightedChanged);
        }

        #region Public Methods

        /// <summary>
        /// Steps back one level: from the second selection step to the point step, or from
        /// ParametersAndResult back to the second selection step after undoing the created entity.
        /// In the point step nothing changes and Selection is returned.
        /// </summary>
        public override unsafe AddEntityMethodBase.ControlState GoToPreviousState()
        {
            switch (mCurrentState)
            {
                case AddEntityMethodBase.ControlState.Selection:
                    if (mInternalSelectionState == InternalSelectionState.SecondElement)
                    {
                        // Re-entering Selection through SetCurrentState re-enables the step-1 box
                        // and disables the step-2 box for the new internal state.
                        mInternalSelectionState = InternalSelectionState.Point;

                        SetCurrentState(AddEntityMethodBase.ControlState.Selection);
                    }
                    break;
                // The entity built on the way forward is deleted from the primary section, and
                // distances are recomputed after the deletion. Only then is the selection cleared
                // and the page returned to the second step.
                case AddEntityMethodBase.ControlState.ParametersAndResult:
                    ((data_management.ScanSection*)mpPrimarySection)->DeleteEntity(mLastCreatedEntityId);

                    mEntityCreated = false;

                    ((data_management.ScanSection*)mpPrimarySection)->ComputeDistances();

                    mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection().ClearEntitiesSelection();

                    mInternalSelectionState = InternalSelectionState.SecondElement;

                    SetCurrentState(AddEntityMethodBase.ControlState.Selection);
                    break;
            }

            return mCurrentState;
        }

        /// <summary>
        /// Back is allowed from ParametersAndResult and from the second selection step. It is
        /// refused from the point step and from Initialization or Finished.
        /// </summary>
        public override bool CanGoBack()
        {
            switch (mCurrentState)
            {
                case AddEntityMethodBase.ControlState.ParametersAndResult:
                    return true;
                case AddEntityMethodBase.ControlState.Selection:
                    if ((mInternalSelectionState == InternalSelectionState.SecondElement)
                        || (mType == SecondElementType.Plane) && (mInternalSelectionState == InternalSelectionState.SecondElement))
                    {
                        return true;
                    }
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Next is enabled only when the active step's selector holds exactly one item; for
        /// example, zero or two selected items both return false. States other than Selection defer
        /// to the base class.
        /// </summary>
        public override bool CanGoNext()
        {
            switch (mCurrentState)
            {
                case AddEntityMethodBase.ControlState.Selection:
                    switch (mInternalSelectionState)
                    {
                        case InternalSelectionState.Point:
                            if (mpStep1EntitySelectorControl.GetSelectedItem().Count == 1)
                            {
                                return true;
                            }

                            return false;
                        case InternalSelectionState.SecondElement:
                            if (mpStep2EntitySelectorControl.GetSelectedItem().Count == 1)
                            {
                                return true;
                            }

                            return false;
                    }
                    break;
            }

            return base.CanGoNext();

        }

        /// <summary>
        /// A fresh command is created on each call, bound to the primary section and to this
        /// control.
        /// </summary>
        public override unsafe Viewer3d.Viewer3dCommandBase GetBuildEntityViewer3dCommand()
        {
            return new BuildDistanceCommand(mpPrimarySection, this);
        }

        #endregion

        /// <summary>
        /// mCurrentState is assigned before the switch. During Selection exactly one step box is
        /// enabled, and in every other state both are disabled.
        /// </summary>
        protected override void SetCurrentState(AddEntityMethodBase.ControlState pNewState)
        {
            mCurrentState = pNewState;

            switch (pNewState)
            {
                case AddEntityMethodBase.ControlState.Initialization:
                    mpStep1GroupBox.Enabled = false;
                    mpStep2GroupBox.Enabled = false;
                    break;
                case AddEntityMethodBase.ControlState.Selection:
                    switch (mInternalSelectionState)
                    {
                        case InternalSelectionState.Point:
                            mpStep1GroupBox.Enabled = true;
                            mpStep2GroupBox.Enabled = false;
                            break;
                        case InternalSelectionState.SecondElement:
                            mpStep1GroupBox.Enabled = false;
                            mpStep2GroupBox.Enabled = true;
                            break;
                    }
                    break;
                case AddEntityMethodBase.ControlState.ParametersAndResult:
                    mpStep1GroupBox.Enabled = false;
                    mpStep2GroupBox.Enabled = false;
                    break;
                case AddEntityMethodBase.ControlState.Finished:
                    mpStep1GroupBox.Enabled = false;
                    mpStep2GroupBox.Enabled = false;
                    break;
            }

            base.SetCurrentState(pNewState);
        }

        protected override void InvalidateViewer()
        {
            raise_NeedViewerRefresh();
        }

        #region Event Handlers

        /// <summary>
        /// A selection change can flip the result of CanGoNext, so the Next button is re-evaluated
        /// on every change before the viewer is refreshed.
        /// </summary>
        private void mpStep1EntitySelectorControl_SelectionChanged()
        {
            raise_EnableNextButton(CanGoNext(), true);
            InvalidateViewer();
        }

        private void mpStep2EntitySelectorControl_SelectionChanged()
        {
            raise_EnableNextButton(CanGoNext(), true);
            InvalidateViewer();
        }

        /// <summary>
        /// Highlight changes do not affect navigation, so only a redraw is requested.
        /// </summary>
        private void mpStep1EntitySelectorControl_HighlightedChanged()
        {
            InvalidateViewer();
        }

        private void mpStep2EntitySelectorControl_HighlightedChanged()
        {
            InvalidateViewer();
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildDistanceControl));
            mpStep1GroupBox = new System.Windows.Forms.GroupBox();
            mpStep1EntitySelectorControl = new ConfigurationGui.EntitySelectorControl();
            mpStep1Label = new System.Windows.Forms.Label();
            mpStep2EntitySelectorControl = new ConfigurationGui.EntitySelectorControl();
            mpStep2Label = new System.Windows.Forms.Label();
            mpStep2GroupBox = new System.Windows.Forms.GroupBox();
            this.mpStep1GroupBox.SuspendLayout();
            this.mpStep2GroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mpStep1GroupBox
            // 
            this.mpStep1GroupBox.Controls.Add(this.
                mpStep1EntitySelectorControl);
            this.mpStep1GroupBox.Controls.Add(this.mpStep1Label);
            resources.ApplyResources(this.mpStep1GroupBox, "mpStep1GroupBox");
            this.mpStep1GroupBox.Name = "mpStep1GroupBox";
            this.mpStep1GroupBox.TabStop = false;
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
            // mpStep2EntitySelectorControl
            // 
            resources.ApplyResources(this.mpStep2EntitySelectorControl, "mpStep2EntitySelectorControl");
            this.mpStep2EntitySelectorControl.Name = "mpStep2EntitySelectorControl";
            // 
            // mpStep2Label
            // 
            resources.ApplyResources(this.mpStep2Label, "mpStep2Label");
            this.mpStep2Label.Name = "mpStep2Label";
            // 
            // mpStep2GroupBox
            // 
            this.mpStep2GroupBox.Controls.Add(this.
                mpStep2EntitySelectorControl);
            this.mpStep2GroupBox.Controls.Add(this.mpStep2Label);
            resources.ApplyResources(this.mpStep2GroupBox, "mpStep2GroupBox");
            this.mpStep2GroupBox.Name = "mpStep2GroupBox";
            this.mpStep2GroupBox.TabStop = false;
            // 
            // BuildDistanceControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mpStep2GroupBox);
            this.Controls.Add(this.mpStep1GroupBox);
            this.Name = "BuildDistanceControl";
            this.Controls.SetChildIndex(this.mpStep1GroupBox, 0);
            this.Controls.SetChildIndex(this.mpStep2GroupBox, 0);
            this.mpStep1GroupBox.ResumeLayout(false);
            this.mpStep2GroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // ClearEvents runs only on explicit disposal, and the finally block makes sure base
            // disposal still happens if detaching the handlers throws.
            if (disposing)
            {
                try
                {
                    ClearEvents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }
    }
}
