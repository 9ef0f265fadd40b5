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
    public partial class BuildPoint2PointsControl : AddEntityMethodBase
    {
        internal System.Windows.Forms.GroupBox mpSelectionStepGroupBox;
        internal System.Windows.Forms.Label mpPointLabel;
        internal ConfigurationGui.EntitySelectorControl mpFirstPointEntitySelectorControl;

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
            this.mpFirstPointEntitySelectorControl.SelectionChanged -= new ConfigurationGui.EntitySelectorControl.SelectionChangedDelegate(this.mpFirstPointEntitySelectorControl_SelectionChanged);
            this.mpFirstPointEntitySelectorControl.HighlightedChanged -= new ConfigurationGui.EntitySelectorControl.HighlightedChangedDelegate(this.mpFirstPointEntitySelectorControl_HighlightedChanged);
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
                return this.mpFirstPointEntitySelectorControl.GetSelectedItem().Count == 2;
            }
            return base.CanGoNext();
        }

        public unsafe override Viewer3d.Viewer3dCommandBase GetBuildEntityViewer3dCommand()
        {
            return new BuildPoint2PointsCommand(mpPrimarySection, this);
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

        private void mpFirstPointEntitySelectorControl_SelectionChanged()
        {
            raise_EnableNextButton(CanGoNext(), true);
            InvalidateViewer();
        }

        private void mpFirstPointEntitySelectorControl_HighlightedChanged()
        {
            InvalidateViewer();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager ComponentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(BuildPoint2PointsControl));
            this.mpSelectionStepGroupBox = new System.Windows.Forms.GroupBox();
            this.mpFirstPointEntitySelectorControl = new ConfigurationGui.EntitySelectorControl();
            this.mpPointLabel = new System.Windows.Forms.Label();
            this.mpSelectionStepGroupBox.SuspendLayout();
            base.SuspendLayout();
            this.mpSelectionStepGroupBox.Controls.Add(this.mpFirstPointEntitySelectorControl);
            this.mpSelectionStepGroupBox.Controls.Add(this.mpPointLabel);
            ComponentResourceManager.ApplyResources(this.mpSelectionStepGroupBox, "mpSelectionStepGroupBox");
            this.mpSelectionStepGroupBox.Name = "mpSelectionStepGroupBox";
            this.mpSelectionStepGroupBox.TabStop = false;
            ComponentResourceManager.ApplyResources(this.mpFirstPointEntitySelectorControl, "mpFirstPointEntitySelectorControl");
            this.mpFirstPointEntitySelectorControl.Name = "mpFirstPointEntitySelectorControl";
            ComponentResourceManager.ApplyResources(this.mpPointLabel, "mpPointLabel");
            this.mpPointLabel.Name = "mpPointLabel";
            ComponentResourceManager.ApplyResources(this, "$this");
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mpSelectionStepGroupBox);
            base.Name = "BuildPoint2PointsControl";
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
