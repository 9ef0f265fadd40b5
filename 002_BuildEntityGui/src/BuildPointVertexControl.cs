/*
 * Runs a single-step page in the same ControlState flow. The selected vertex is held in mpVertex,
 * and Next is allowed in Selection once that field is non-null. GetBuildEntityViewer3dCommand
 * passes the primary section and this control to a BuildPointVertexCommand. Stepping back from the
 * result stage clears the current result, resets the created flag and calls the two
 * display-component setters before re-entering Selection.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Viewer3d;
using Viewer3d.Commands;

namespace BuildEntityGui
{
    public partial class BuildPointVertexControl : AddEntityMethodBase
    {
        // Selected vertex
        internal float[] mpVertex;

        #region GUI controls
        internal System.Windows.Forms.GroupBox mpStep1GroupBox;
        internal System.Windows.Forms.Label mpStep1Label;
        internal System.Windows.Forms.Label mpStep1XLabel;
        internal System.Windows.Forms.Label mpStep1YLabel;
        internal System.Windows.Forms.Label mpStep1ZLabel;
        internal System.Windows.Forms.Label mpStep1VertexLabel;
        internal System.Windows.Forms.TextBox mpStep1VertexXTextBox;
        internal System.Windows.Forms.TextBox mpStep1VertexYTextBox;
        internal System.Windows.Forms.TextBox mpStep1VertexZTextBox;
        #endregion

        private ConfigurationGui.ConfigurationGuiForm mpConfigurationGuiForm;
        private System.Resources.ResourceManager mpResourceManager;

        #region Constructors and destructors

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The try/finally makes base.Dispose(true) run even if the component cleanup throws; the
        /// non-disposing path only calls the base.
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

        void Dispose_Windows_Designer_generated_code()
        {
            if( components != null )
            {
                components.Dispose();
            }
        }

        #endregion

        #region AddEntityMethodBase Members
        /// <summary>
        /// Only ParametersAndResult moves back, to Selection; every other state is returned
        /// unchanged. CanGoBack is not overridden here, so the base class decides when Back is
        /// offered.
        /// </summary>
        public unsafe override ControlState GoToPreviousState()
        {
            switch( mCurrentState )
            {
                case ControlState.ParametersAndResult:
                    Globals.CSweepComponentsClearCurrentResult(mpPrimarySection);
                    mEntityCreated = false;
                    Globals.BuildEntityDisplayComponentsSetResultData(mpPrimarySection);
                    Globals.BuildEntityDisplayComponentsSetVertex(mpPrimarySection);
                    SetCurrentState(ControlState.Selection);
                    break;
            }
            return mCurrentState;
        }

        /// <summary>
        /// In Selection only non-null is checked; the array's length and values are not examined.
        /// Other states defer to the base class.
        /// </summary>
        public override bool CanGoNext()
        {
            bool bCanGoNext = false;
            if (mCurrentState == ControlState.Selection)
            {
                if (mpVertex != null)
                    bCanGoNext = true;
            }
            else
                bCanGoNext = base.CanGoNext();
            return bCanGoNext;
        }


        public unsafe override Viewer3dCommandBase GetBuildEntityViewer3dCommand()
        {
            BuildPointVertexCommand pBuildPointVertexCommand = new BuildPointVertexCommand(mpPrimarySection, this);
            return pBuildPointVertexCommand;
        }

        #endregion

        #region AddEntityMethodBase implementation
        /// <summary>
        /// The single group box is enabled only in Selection and disabled in the other listed
        /// states. The field is stored before the switch and the base call runs last.
        /// </summary>
        protected override void SetCurrentState(ControlState pNewState)
        {
            mCurrentState = pNewState;
            switch( pNewState )
            {
                case ControlState.Initialization:
                    mpStep1GroupBox.Enabled = false;
                    break;
                case ControlState.Selection:
                    mpStep1GroupBox.Enabled = true;
                    break;
                case ControlState.ParametersAndResult:
                    mpStep1GroupBox.Enabled = false;
                    break;
                case ControlState.Finished:
                    mpStep1GroupBox.Enabled = false;
                    break;
            }
            base.SetCurrentState(pNewState);
        }

        protected override void InvalidateViewer()
        {
            raise_NeedViewerRefresh();
        }
        #endregion

        #region GUI
        /// <summary>
        /// The coordinate text boxes are ReadOnly, so the user cannot type values. Setting Font,
        /// BackgroundImage and the accessibility strings to null leaves them to the resource file
        /// or the parent control's ambient values.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildPointVertexControl));
            mpStep1GroupBox = new System.Windows.Forms.GroupBox();
            mpStep1VertexYTextBox = new System.Windows.Forms.TextBox();
            mpStep1VertexZTextBox = new System.Windows.Forms.TextBox();
            mpStep1VertexXTextBox = new System.Windows.Forms.TextBox();
            mpStep1VertexLabel = new System.Windows.Forms.Label();
            mpStep1YLabel = new System.Windows.Forms.Label();
            mpStep1ZLabel = new System.Windows.Forms.Label();
            mpStep1XLabel = new System.Windows.Forms.Label();
            mpStep1Label = new System.Windows.Forms.Label();
            mpStep1GroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // mpStep1GroupBox
            // 
            mpStep1GroupBox.AccessibleDescription = null;
            mpStep1GroupBox.AccessibleName = null;
            resources.ApplyResources(mpStep1GroupBox, "mpStep1GroupBox");
            mpStep1GroupBox.BackgroundImage = null;
            mpStep1GroupBox.Controls.Add(this.mpStep1VertexYTextBox);
            mpStep1GroupBox.Controls.Add(this.mpStep1VertexZTextBox);
            mpStep1GroupBox.Controls.Add(this.mpStep1VertexXTextBox);
            mpStep1GroupBox.Controls.Add(this.mpStep1VertexLabel);
            mpStep1GroupBox.Controls.Add(this.mpStep1YLabel);
            mpStep1GroupBox.Controls.Add(this.mpStep1ZLabel);
            mpStep1GroupBox.Controls.Add(this.mpStep1XLabel);
            mpStep1GroupBox.Controls.Add(this.mpStep1Label);
            mpStep1GroupBox.Font = null;
            mpStep1GroupBox.Name = "mpStep1GroupBox";
            mpStep1GroupBox.TabStop = false;
            // 
            // mpStep1VertexYTextBox
            // 
            mpStep1VertexYTextBox.AccessibleDescription = null;
            mpStep1VertexYTextBox.AccessibleName = null;
            resources.ApplyResources(mpStep1VertexYTextBox, "mpStep1VertexYTextBox");
            mpStep1VertexYTextBox.BackgroundImage = null;
            mpStep1VertexYTextBox.Font = null;
            mpStep1VertexYTextBox.Name = "mpStep1VertexYTextBox";
            mpStep1VertexYTextBox.ReadOnly = true;
            // 
            // mpStep1VertexZTextBox
            // 
            mpStep1VertexZTextBox.AccessibleDescription = null;
            mpStep1VertexZTextBox.AccessibleName = null;
            resources.ApplyResources(mpStep1VertexZTextBox, "mpStep1VertexZTextBox");
            mpStep1VertexZTextBox.BackgroundImage = null;
            mpStep1VertexZTextBox.Font = null;
            mpStep1VertexZTextBox.Name = "mpStep1VertexZTextBox";
            mpStep1VertexZTextBox.ReadOnly = true;
            // 
            // mpStep1VertexXTextBox
            // 
            mpStep1VertexXTextBox.AccessibleDescription = null;
            mpStep1VertexXTextBox.AccessibleName = null;
            resources.ApplyResources(mpStep1VertexXTextBox, "mpStep1VertexXTextBox");
            mpStep1VertexXTextBox.BackgroundImage = null;
            mpStep1VertexXTextBox.Font = null;
            mpStep1VertexXTextBox.Name = "mpStep1VertexXTextBox";
            mpStep1VertexXTextBox.ReadOnly = true;
            // 
            // mpStep1VertexLabel
            // 
            mpStep1VertexLabel.AccessibleDescription = null;
            mpStep1VertexLabel.AccessibleName = null;
            resources.ApplyResources(mpStep1VertexLabel, "mpStep1VertexLabel");
            mpStep1VertexLabel.Font = null;
            mpStep1VertexLabel.Name = "mpStep1VertexLabel";
            // 
            // mpStep1YLabel
            // 
            mpStep1YLabel.AccessibleDescription = null;
            mpStep1YLabel.AccessibleName = null;
            resources.ApplyResources(mpStep1YLabel, "mpStep1YLabel");
            mpStep1YLabel.Font = null;
            mpStep1YLabel.Name = "mpStep1YLabel";
            // 
            // mpStep1ZLabel
            // 
            mpStep1ZLabel.AccessibleDescription = null;
            mpStep1ZLabel.AccessibleName = null;
            resources.ApplyResources(mpStep1ZLabel, "mpStep1ZLabel");
            mpStep1ZLabel.Font = null;
            mpStep1ZLabel.Name = "mpStep1ZLabel";
            // 
            // mpStep1XLabel
            // 
            mpStep1XLabel.AccessibleDescription = null;
            mpStep1XLabel.AccessibleName = null;
            resources.ApplyResources(mpStep1XLabel, "mpStep1XLabel");
            mpStep1XLabel.Font = null;
            mpStep1XLabel.Name = "mpStep1XLabel";
            // 
            // mpStep1Label
            // 
            mpStep1Label.AccessibleDescription = null;
            mpStep1Label.AccessibleName = null;
            resources.ApplyResources(mpStep1Label, "mpStep1Label");
            mpStep1Label.Font = null;
            mpStep1Label.Name = "mpStep1Label";
            // 
            // BuildPointVertexControl
            // 
            AccessibleDescription = null;
            AccessibleName = null;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = null;
            Controls.Add(mpStep1GroupBox);
            Font = null;
            Name = "BuildPointVertexControl";
            Controls.SetChildIndex(mpStep1GroupBox, 0);
            mpStep1GroupBox.ResumeLayout(false);
            mpStep1GroupBox.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
