using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Core;
using SdsBase;
using MathUtilities;
using PhotoDisplay;
using ProcessGui;
using ConfigurationGui;
using Viewer3d;

namespace BuildEntityGui
{
    public partial class BuildPoint2LinesControl : AddEntityMethodBase
    {
        internal System.Windows.Forms.GroupBox mpSelectionStepGroupBox;
        internal System.Windows.Forms.Label mpLineLabel;
        internal ConfigurationGui.EntitySelectorControl mpFirstAxisEntitySelectorControl;

        private ConfigurationGuiForm mpConfigurationGuiForm;
        private ResourceManager mpResourceManager;
        private System.ComponentModel.Container components = null;

        private void ReleaseComponents()
        {
            System.ComponentModel.Container container = this.components;
            if (container != null)
            {
                container.Dispose();
            }
            this.mpFirstAxisEntitySelectorControl.SelectionChanged -= new ConfigurationGui.EntitySelectorControl.SelectionChangedDelegate(this.mpFirstAxisEntitySelectorControl_SelectionChanged);
            this.mpFirstAxisEntitySelectorControl.HighlightedChanged -= new ConfigurationGui.EntitySelectorControl.HighlightedChangedDelegate(this.mpFirstAxisEntitySelectorControl_HighlightedChanged);
        }

        public unsafe override AddEntityMethodBase.ControlState GoToPreviousState()
        {
            if (mCurrentState == AddEntityMethodBase.ControlState.ParametersAndResult)
            {
                Functions.nl(mpPrimarySection);
                mEntityCreated = false;
                mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection().ClearEntitiesSelection();
                SetCurrentState(AddEntityMethodBase.ControlState.Selection);
            }
            return mCurrentState;
        }

        public override bool CanGoNext()
        {
            if (mCurrentState == AddEntityMethodBase.ControlState.Selection)
            {
                return this.mpFirstAxisEntitySelectorControl.GetSelectedItem().Count == 2;
            }
            return base.CanGoNext();
        }

        public unsafe override Viewer3d.Viewer3dCommandBase GetBuildEntityViewer3dCommand()
        {
            return new BuildPoint2LinesCommand(mpPrimarySection, this);
        }

        protected override void SetCurrentState(AddEntityMethodBase.ControlState pNewState)
        {
            mCurrentState = pNewState;
            switch (pNewState)
            {
            case AddEntityMethodBase.ControlState.Initialization:
                this.mpSelectionStepGroupBox.Enabled = false;
                break;
            case AddEntityMethodBase.ControlState.Selection:
                this.mpSelectionStepGroupBox.Enabled = true;
                break;
            case AddEntityMethodBase.ControlState.ParametersAndResult:
                this.mpSelectionStepGroupBox.Enabled = false;
                break;
            case AddEntityMethodBase.ControlState.Finished:
                this.mpSelectionStepGroupBox.Enabled = false;
                break;
            }
            base.SetCurrentState(pNewState);
        }

        protected override void InvalidateViewer()
        {
            raise_NeedViewerRefresh();
        }

        private void mpFirstAxisEntitySelectorControl_SelectionChanged()
        {
            raise_EnableNextButton(CanGoNext(), true);
            InvalidateViewer();
        }

        private void mpFirstAxisEntitySelectorControl_HighlightedChanged()
        {
            InvalidateViewer();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager ComponentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(BuildPoint2LinesControl));
            this.mpSelectionStepGroupBox = new System.Windows.Forms.GroupBox();
            this.mpFirstAxisEntitySelectorControl = new ConfigurationGui.EntitySelectorControl();
            this.mpLineLabel = new System.Windows.Forms.Label();
            this.mpSelectionStepGroupBox.SuspendLayout();
            base.SuspendLayout();
            this.mpSelectionStepGroupBox.Controls.Add(this.mpFirstAxisEntitySelectorControl);
            this.mpSelectionStepGroupBox.Controls.Add(this.mpLineLabel);
            ComponentResourceManager.ApplyResources(this.mpSelectionStepGroupBox, "mpSelectionStepGroupBox");
            this.mpSelectionStepGroupBox.Name = "mpSelectionStepGroupBox";
            this.mpSelectionStepGroupBox.TabStop = false;
            ComponentResourceManager.ApplyResources(this.mpFirstAxisEntitySelectorControl, "mpFirstAxisEntitySelectorControl");
            this.mpFirstAxisEntitySelectorControl.Name = "mpFirstAxisEntitySelectorControl";
            ComponentResourceManager.ApplyResources(this.mpLineLabel, "mpLineLabel");
            this.mpLineLabel.Name = "mpLineLabel";
            ComponentResourceManager.ApplyResources(this, "$this");
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mpSelectionStepGroupBox);
            base.Name = "BuildPoint2LinesControl";
            this.Controls.SetChildIndex(this.mpSelectionStepGroupBox, 0);
            this.mpSelectionStepGroupBox.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        protected unsafe override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseComponents();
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
    }
}
