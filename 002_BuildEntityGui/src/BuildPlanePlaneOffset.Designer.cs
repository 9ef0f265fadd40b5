using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Core;
using SdsBase;
using PhotoDisplay;
using ConfigurationGui;
using ProcessGui;

namespace BuildEntityGui
{
    public partial class BuildPlanePlaneOffset : AddEntityMethodBase
    {
        internal System.Windows.Forms.GroupBox mpSelectionStepGroupBox;
        internal System.Windows.Forms.Label mpPlaneLabel;
        internal ConfigurationGui.EntitySelectorControl mpPlaneEntitySelectorControl;
        internal System.Windows.Forms.GroupBox mpConstructionGroupBox;
        internal System.Windows.Forms.Label mpOffsetLabel;
        internal System.Windows.Forms.TextBox mpOffsetTextBox;
        internal System.Windows.Forms.Label mpUnitLabel;
        internal System.Windows.Forms.GroupBox mpPointSelectionGroupBox;
        internal System.Windows.Forms.Label mpPointSelectionLabel;
        internal ConfigurationGui.EntitySelectorControl mpPointEntitySelectorControl;

        internal enum InternalSelectionState
        {
            Point = 1,
            Plane = 0
        }
        public enum OffsetType
        {
            Point = 1,
            Value = 0
        }
        internal BuildPlanePlaneOffset.InternalSelectionState mSelectionState;

        private BuildPlanePlaneOffset.OffsetType mType;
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
            this.mpPlaneEntitySelectorControl.SelectionChanged -= new ConfigurationGui.EntitySelectorControl.SelectionChangedDelegate(this.mpPlaneEntitySelectorControl_SelectionChanged);
            this.mpPlaneEntitySelectorControl.HighlightedChanged -= new ConfigurationGui.EntitySelectorControl.HighlightedChangedDelegate(this.mpPlaneEntitySelectorControl_HighlightedChanged);
            this.mpPointEntitySelectorControl.SelectionChanged -= new ConfigurationGui.EntitySelectorControl.SelectionChangedDelegate(this.mpPointEntitySelectorControl_SelectionChanged);
            this.mpPointEntitySelectorControl.HighlightedChanged -= new ConfigurationGui.EntitySelectorControl.HighlightedChangedDelegate(this.mpPointEntitySelectorControl_HighlightedChanged);
        }

        public unsafe override AddEntityMethodBase.ControlState GoToPreviousState()
        {
            AddEntityMethodBase.ControlState ControlState = mCurrentState;
            if (ControlState != AddEntityMethodBase.ControlState.Selection)
            {
                if (ControlState == AddEntityMethodBase.ControlState.ParametersAndResult)
                {
                    Functions.nl(mpPrimarySection);
                    mEntityCreated = false;
                    BuildPlanePlaneOffset.OffsetType OffsetType = mType;
                    if (OffsetType != BuildPlanePlaneOffset.OffsetType.Value)
                    {
                        if (OffsetType == BuildPlanePlaneOffset.OffsetType.Point)
                        {
                            Functions.ye(mpPrimarySection, EntityType.Type.Point); // was: Reference3d, the native spelling of the point kind
                            this.mSelectionState = BuildPlanePlaneOffset.InternalSelectionState.Point;
                        }
                    }
                    else
                    {
                        Functions.ye(mpPrimarySection, EntityType.Type.Reference);
                        this.mSelectionState = BuildPlanePlaneOffset.InternalSelectionState.Plane;
                    }
                    Functions.pf(mpPrimarySection);
                    InvalidateViewer();
                    SetCurrentState(AddEntityMethodBase.ControlState.Selection);
                }
            }
            else if (mType == BuildPlanePlaneOffset.OffsetType.Point && this.mSelectionState == BuildPlanePlaneOffset.InternalSelectionState.Point)
            {
                this.mSelectionState = BuildPlanePlaneOffset.InternalSelectionState.Plane;
                SetCurrentState(AddEntityMethodBase.ControlState.Selection);
            }
            return mCurrentState;
        }

        public override bool CanGoBack()
        {
            AddEntityMethodBase.ControlState ControlState = mCurrentState;
            if (ControlState == AddEntityMethodBase.ControlState.ParametersAndResult)
            {
                return true;
            }
            if (ControlState == AddEntityMethodBase.ControlState.Selection && this.mSelectionState != BuildPlanePlaneOffset.InternalSelectionState.Plane)
            {
                return true;
            }
            return false;
        }

        public override bool CanGoNext()
        {
            if (mCurrentState == AddEntityMethodBase.ControlState.Selection)
            {
                BuildPlanePlaneOffset.OffsetType OffsetType = mType;
                if (OffsetType == BuildPlanePlaneOffset.OffsetType.Value)
                {
                    return this.mpPlaneEntitySelectorControl.GetSelectedItem().Count == 1;
                }
                if (OffsetType == BuildPlanePlaneOffset.OffsetType.Point)
                {
                    BuildPlanePlaneOffset.InternalSelectionState InternalSelectionState = this.mSelectionState;
                    if (InternalSelectionState == BuildPlanePlaneOffset.InternalSelectionState.Plane)
                    {
                        return this.mpPlaneEntitySelectorControl.GetSelectedItem().Count == 1;
                    }
                    if (InternalSelectionState == BuildPlanePlaneOffset.InternalSelectionState.Point)
                    {
                        return this.mpPointEntitySelectorControl.GetSelectedItem().Count == 1;
                    }
                }
            }
            return base.CanGoNext();
        }

        public unsafe override Viewer3d.Viewer3dCommandBase GetBuildEntityViewer3dCommand()
        {
            return new BuildPlanePlaneOffsetCommand(mpPrimarySection, this);
        }

        protected override void SetCurrentState(AddEntityMethodBase.ControlState pNewState)
        {
            mCurrentState = pNewState;
            switch (pNewState)
            {
            case AddEntityMethodBase.ControlState.Initialization:
                this.mpSelectionStepGroupBox.Enabled = false;
                this.mpConstructionGroupBox.Visible = false;
                this.mpPointSelectionGroupBox.Visible = false;
                break;
            case AddEntityMethodBase.ControlState.Selection:
                this.mpSelectionStepGroupBox.Enabled = true;
                this.mpConstructionGroupBox.Visible = false;
                BuildPlanePlaneOffset.OffsetType OffsetType = mType;
                BuildPlanePlaneOffset.InternalSelectionState InternalSelectionState;
                if (OffsetType != BuildPlanePlaneOffset.OffsetType.Value)
                {
                    if (OffsetType == BuildPlanePlaneOffset.OffsetType.Point)
                    {
                        InternalSelectionState = this.mSelectionState;
                        if (InternalSelectionState != BuildPlanePlaneOffset.InternalSelectionState.Plane)
                        {
                            if (InternalSelectionState == BuildPlanePlaneOffset.InternalSelectionState.Point)
                            {
                                this.mpPointSelectionGroupBox.Visible = true;
                            }
                        }
                        else
                        {
                            this.mpPointSelectionGroupBox.Visible = false;
                        }
                    }
                }
                else
                {
                    this.mpPointSelectionGroupBox.Visible = false;
                }
                break;
            case AddEntityMethodBase.ControlState.ParametersAndResult:
                this.mpSelectionStepGroupBox.Enabled = false;
                OffsetType = mType;
                if (OffsetType == BuildPlanePlaneOffset.OffsetType.Point)
                {
                    this.mpConstructionGroupBox.Visible = false;
                }
                else if (OffsetType == BuildPlanePlaneOffset.OffsetType.Value)
                {
                    this.mpConstructionGroupBox.Visible = true;
                }
                break;
            case AddEntityMethodBase.ControlState.Finished:
                this.mpSelectionStepGroupBox.Enabled = false;
                this.mpConstructionGroupBox.Enabled = false;
                this.mpPointSelectionGroupBox.Visible = false;
                break;
            }
            base.SetCurrentState(pNewState);
        }

        protected override void InvalidateViewer()
        {
            raise_NeedViewerRefresh();
        }

        private void mpOffsetTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            BuildEntityUtilities.NumericalTextBox_KeyPress(sender, e, true);
        }

        private void mpPlaneEntitySelectorControl_SelectionChanged()
        {
            raise_EnableNextButton(CanGoNext(), true);
            InvalidateViewer();
        }

        private void mpPlaneEntitySelectorControl_HighlightedChanged()
        {
            InvalidateViewer();
        }

        private void mpPointEntitySelectorControl_SelectionChanged()
        {
            raise_EnableNextButton(CanGoNext(), true);
            InvalidateViewer();
        }

        private void mpPointEntitySelectorControl_HighlightedChanged()
        {
            InvalidateViewer();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager ComponentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(BuildPlanePlaneOffset));
            this.mpSelectionStepGroupBox = new System.Windows.Forms.GroupBox();
            this.mpPlaneEntitySelectorControl = new ConfigurationGui.EntitySelectorControl();
            this.mpPlaneLabel = new System.Windows.Forms.Label();
            this.mpUnitLabel = new System.Windows.Forms.Label();
            this.mpOffsetTextBox = new System.Windows.Forms.TextBox();
            this.mpOffsetLabel = new System.Windows.Forms.Label();
            this.mpConstructionGroupBox = new System.Windows.Forms.GroupBox();
            this.mpPointSelectionGroupBox = new System.Windows.Forms.GroupBox();
            this.mpPointEntitySelectorControl = new ConfigurationGui.EntitySelectorControl();
            this.mpPointSelectionLabel = new System.Windows.Forms.Label();
            this.mpSelectionStepGroupBox.SuspendLayout();
            this.mpConstructionGroupBox.SuspendLayout();
            this.mpPointSelectionGroupBox.SuspendLayout();
            base.SuspendLayout();
            this.mpSelectionStepGroupBox.AccessibleDescription = null;
            this.mpSelectionStepGroupBox.AccessibleName = null;
            ComponentResourceManager.ApplyResources(this.mpSelectionStepGroupBox, "mpSelectionStepGroupBox");
            this.mpSelectionStepGroupBox.BackgroundImage = null;
            this.mpSelectionStepGroupBox.Controls.Add(this.mpPlaneEntitySelectorControl);
            this.mpSelectionStepGroupBox.Controls.Add(this.mpPlaneLabel);
            this.mpSelectionStepGroupBox.Font = null;
            this.mpSelectionStepGroupBox.Name = "mpSelectionStepGroupBox";
            this.mpSelectionStepGroupBox.TabStop = false;
            this.mpPlaneEntitySelectorControl.AccessibleDescription = null;
            this.mpPlaneEntitySelectorControl.AccessibleName = null;
            ComponentResourceManager.ApplyResources(this.mpPlaneEntitySelectorControl, "mpPlaneEntitySelectorControl");
            this.mpPlaneEntitySelectorControl.BackgroundImage = null;
            this.mpPlaneEntitySelectorControl.Font = null;
            this.mpPlaneEntitySelectorControl.Name = "mpPlaneEntitySelectorControl";
            this.mpPlaneLabel.AccessibleDescription = null;
            this.mpPlaneLabel.AccessibleName = null;
            ComponentResourceManager.ApplyResources(this.mpPlaneLabel, "mpPlaneLabel");
            this.mpPlaneLabel.Font = null;
            this.mpPlaneLabel.Name = "mpPlaneLabel";
            this.mpUnitLabel.AccessibleDescription = null;
            this.mpUnitLabel.AccessibleName = null;
            ComponentResourceManager.ApplyResources(this.mpUnitLabel, "mpUnitLabel");
            this.mpUnitLabel.Font = null;
            this.mpUnitLabel.Name = "mpUnitLabel";
            this.mpOffsetTextBox.AccessibleDescription = null;
            this.mpOffsetTextBox.AccessibleName = null;
            ComponentResourceManager.ApplyResources(this.mpOffsetTextBox, "mpOffsetTextBox");
            this.mpOffsetTextBox.BackgroundImage = null;
            this.mpOffsetTextBox.Font = null;
            this.mpOffsetTextBox.Name = "mpOffsetTextBox";
            this.mpOffsetTextBox.TextChanged += new System.EventHandler(this.mpOffsetTextBox_TextChanged);
            this.mpOffsetTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mpOffsetTextBox_KeyPress);
            this.mpOffsetLabel.AccessibleDescription = null;
            this.mpOffsetLabel.AccessibleName = null;
            ComponentResourceManager.ApplyResources(this.mpOffsetLabel, "mpOffsetLabel");
            this.mpOffsetLabel.Font = null;
            this.mpOffsetLabel.Name = "mpOffsetLabel";
            this.mpConstructionGroupBox.AccessibleDescription = null;
            this.mpConstructionGroupBox.AccessibleName = null;
            ComponentResourceManager.ApplyResources(this.mpConstructionGroupBox, "mpConstructionGroupBox");
            this.mpConstructionGroupBox.BackgroundImage = null;
            this.mpConstructionGroupBox.Controls.Add(this.mpUnitLabel);
            this.mpConstructionGroupBox.Controls.Add(this.mpOffsetLabel);
            this.mpConstructionGroupBox.Controls.Add(this.mpOffsetTextBox);
            this.mpConstructionGroupBox.Font = null;
            this.mpConstructionGroupBox.Name = "mpConstructionGroupBox";
            this.mpConstructionGroupBox.TabStop = false;
            this.mpPointSelectionGroupBox.AccessibleDescription = null;
            this.mpPointSelectionGroupBox.AccessibleName = null;
            ComponentResourceManager.ApplyResources(this.mpPointSelectionGroupBox, "mpPointSelectionGroupBox");
            this.mpPointSelectionGroupBox.BackgroundImage = null;
            this.mpPointSelectionGroupBox.Controls.Add(this.mpPointEntitySelectorControl);
            this.mpPointSelectionGroupBox.Controls.Add(this.mpPointSelectionLabel);
            this.mpPointSelectionGroupBox.Font = null;
            this.mpPointSelectionGroupBox.Name = "mpPointSelectionGroupBox";
            this.mpPointSelectionGroupBox.TabStop = false;
            this.mpPointEntitySelectorControl.AccessibleDescription = null;
            this.mpPointEntitySelectorControl.AccessibleName = null;
            ComponentResourceManager.ApplyResources(this.mpPointEntitySelectorControl, "mpPointEntitySelectorControl");
            this.mpPointEntitySelectorControl.BackgroundImage = null;
            this.mpPointEntitySelectorControl.Font = null;
            this.mpPointEntitySelectorControl.Name = "mpPointEntitySelectorControl";
            this.mpPointSelectionLabel.AccessibleDescription = null;
            this.mpPointSelectionLabel.AccessibleName = null;
            ComponentResourceManager.ApplyResources(this.mpPointSelectionLabel, "mpPointSelectionLabel");
            this.mpPointSelectionLabel.Font = null;
            this.mpPointSelectionLabel.Name = "mpPointSelectionLabel";
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            ComponentResourceManager.ApplyResources(this, "$this");
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.mpPointSelectionGroupBox);
            this.Controls.Add(this.mpConstructionGroupBox);
            this.Controls.Add(this.mpSelectionStepGroupBox);
            this.Font = null;
            base.Name = "BuildPlanePlaneOffset";
            this.Controls.SetChildIndex(this.mpSelectionStepGroupBox, 0);
            this.Controls.SetChildIndex(this.mpConstructionGroupBox, 0);
            this.Controls.SetChildIndex(this.mpPointSelectionGroupBox, 0);
            this.mpSelectionStepGroupBox.ResumeLayout(false);
            this.mpConstructionGroupBox.ResumeLayout(false);
            this.mpConstructionGroupBox.PerformLayout();
            this.mpPointSelectionGroupBox.ResumeLayout(false);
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
