using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using Viewer3d;

using BuildEntityGui;

/// Project:  VXScan
/// File:  EntityFrameWizard.cs
/// 
/// Description:  Frame wizard to add entity
///
/// Abstract:
/// This script defines a window that displays the methods to add an entity and guides
/// the operator with the different steps to follow.

namespace IxviMex
{
    /// <summary>
    /// Summary description for EntityFrameWizard.
    /// </summary>
    public partial class EntityFrameWizard : System.Windows.Forms.Form
    {
        #region Enum
        // Different states of the wizard 
        private enum WizardState
        {
            Initialization = 0,     // At the beginning, between methods
            InMethod = 1,           // During a method
            Finished = 2            // After finishing a method
        }
        #endregion Enum

        #region Static attribute
        // Store the state for the next time this
        // control is created
        private static AddEntityMode mLastAddEntityMode = AddEntityMode.AddReference;
        /// <summary>
        /// Written only in Dispose, so they carry the last mode and method over to the next wizard
        /// created in this process.
        /// </summary>
        private static int mLastSelectedMethod = 0;
        #endregion Static attribute

        #region Member Attributes

        // Used to know if wizard needs to restart after validation
        private bool mRestartWizard;

        // This may be needed to ensure that the stuffs running on main thread
        // are not running on some other thread. GoToPreviousState can be
        // called from AddEntityMethodFeatures else if item is modified while 
        // editing an entity.
        private int mMainThreadId;

        // Truc pour recevoir les input du VXTrack
        private bool mGoBackNeeded;
        /// <summary>
        /// Set from another thread and consumed by mpUpdateTimer_Tick, which runs the step on the
        /// UI thread.
        /// </summary>
        private bool mGoNextNeeded;

        // Variable pour savoir si on a le droit d'utiliser l'autonext
        private bool mCanUseAutoNext;

        // Saving stuff
        private bool mInShowMessageBox;
        /// <summary>
        /// mInShowMessageBox is true only while mpAddEntityMethod_PopMessageBoxOk is showing its
        /// box.
        /// </summary>
        private string mpMessageBoxTitle;

        // Multiligual
        private System.Resources.ResourceManager mpResourceManager;
        private System.Resources.ResourceManager mpEntityFrameWizardResource;

        private VxScanForm mpVxScanForm;

        private WizardState mCurrentState;
        private AddEntityMethodBase mpAddEntityMethod;
        private RestoreStateData mpRestoreStateData;
        
        // GuiState and DisplayType of the VxScanForm before the wizard
        private ConfigurationGui.ConfigurationGuiForm.GuiState mVxScanFormGuiStateBeforeWizard;

        // Required designer variable.
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel mpScrollablePanel;
        private System.Windows.Forms.Panel mpBuildingModePanel;
        private System.Windows.Forms.GroupBox mpBuildingModeGroupBox;
        private System.Windows.Forms.Label mpBuildingModeTextLabel;
        private System.Windows.Forms.Label mpBuildingModeLabel;
        private System.Windows.Forms.ComboBox mpBuildingModeComboBox;
        private System.Windows.Forms.Panel mpControlPanel;
        private System.Windows.Forms.Panel mpButtonPanel;
        private System.Windows.Forms.Button mpAcceptButton;
        private System.Windows.Forms.Button mpBackButton;
        private System.Windows.Forms.Button mpNextButton;
        private System.Windows.Forms.Button mpCancelButton;

        // Wanted enabled state of the buttons
        private bool mpAcceptButtonState;
        /// <summary>
        /// The wanted states are kept apart from the buttons so that UpdateButtonState can apply
        /// them later on the UI thread.
        /// </summary>
        private bool mpBackButtonState;
        private bool mpNextButtonState;

        private System.Windows.Forms.Timer mpUpdateTimer;
        #endregion Member Attributes

        #region Constructors / Destructor
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }

                #region Unsubscribe to delegates

                // NOTE: If you add another subscription to this class code, don't forget
                //       to unsubscribe in this method, else, it will be still referenced
                //       and will not be garbage collected, which will use more memory and
                //       lead to poor performance

                // Unsubscribe our local selection delegates from the selection manager
                if (mpVxScanForm != null)
                {
                    // Removing a new delegate built on the same method and target detaches the
                    // original handler, because delegates compare by target and method.
                    mpVxScanForm.GetConfigurationGuiForm().GetSelectionManager().FacetsSelectionChanged -= new ConfigurationGui.UserSelectionManager.FacetsSelectionChangedDelegate(mpSelectionManager_FacetsSelectionChanged);
                    // and the viewer as well
                    mpVxScanForm.GetVxScanViewer().SelectionCompleted -= new VxScanViewer.SelectionCompletedDelegate(mpVxScanViewer_SelectionCompleted);
                }

                if (mpAddEntityMethod != null)
                {
                    mpAddEntityMethod.PopMessageBoxOk -= new BuildEntityGui.AddEntityMethodBase.PopMessageBoxOkDelegate(mpAddEntityMethod_PopMessageBoxOk);
                    mpAddEntityMethod.EnableFacetsSelectTriangleOnly -= new BuildEntityGui.AddEntityMethodBase.EnableFacetsSelectTriangleOnlyDelegate(mpAddEntityMethod_EnableFacetsSelectTriangleOnly);
                    mpAddEntityMethod.EnableNextButton -= new BuildEntityGui.AddEntityMethodBase.EnableNextButtonDelegate(mpAddEntityMethod_EnableNextButton);
                    mpAddEntityMethod.ForceGoToNextState -= new BuildEntityGui.AddEntityMethodBase.ForceGoToNextStateDelegate(mpAddEntityMethod_ForceGoToNextState);
                    mpAddEntityMethod.ForceGoToBackState -= new BuildEntityGui.AddEntityMethodBase.ForceGoToBackStateDelegate(mpAddEntityMethod_ForceGoToBackState);
                    mpAddEntityMethod.SizeChanged -= new EventHandler(mpAddEntityMethod_SizeChanged);
                    mpAddEntityMethod.NeedViewerRefresh -= new BuildEntityGui.AddEntityMethodBase.NeedViewerRefreshDelegate(mpAddEntityMethod_NeedViewerRefresh);
                }
                #endregion 
                // Store configuration for the next time the controls are shown
                mLastAddEntityMode = mpVxScanForm.GetAddEntityMode();
                // The index is -1 when nothing is selected.
                mLastSelectedMethod = mpBuildingModeComboBox.SelectedIndex;
            }
            base.Dispose(disposing);
        }
        #endregion Constructors / Destructor

        #region Show Form
        public void ShowForm()
        {
            // Set the same level of topmost
            if (Owner != null)
            {
                // Matches the owner's TopMost so that a topmost owner does not cover the wizard.
                TopMost = Owner.TopMost;
            }

            // Show the form, but allow the code to continue
            Show();
        }
        #endregion Show Form

        #region Public methods
        /// <summary>
        /// Get the Viewer3dCommandBase used to build the entity features
        /// </summary>
        /// <returns>The Viewer3dCommandBase to use during this 'wizard'</returns>
        public Viewer3dCommandBase GetBuildEntityFeaturesViewer3dCommand()
        {
            // A local copy is used so the null check and the call see the same reference.
            AddEntityMethodBase OurMethod = mpAddEntityMethod;
            if (OurMethod != null)
            {
                return(OurMethod.GetBuildEntityFeaturesViewer3dCommand());
            }
            else 
            {
                return(null);
            }
        }

        /// <summary>
        /// Get the Viewer3dCommandBase used to point the entity
        /// </summary>
        /// <returns>The Viewer3dCommandBase to use during this 'wizard'</returns>
        public Viewer3dCommandBase GetBuildEntityViewer3dCommand()
        {
            AddEntityMethodBase OurMethod = mpAddEntityMethod;
            if (OurMethod != null)
            {
                return(OurMethod.GetBuildEntityViewer3dCommand());
            }
            else 
            {
                return(null);
            }
        }

        internal void mpAddEntityMethod_MouseClick(int pX, int pY)
        {
            // Get current method
            AddEntityMethodBase CurrentMethod = mpAddEntityMethod;
            if(CurrentMethod != null)
            {
                CurrentMethod.VertexSelected(mpVxScanForm.GetViewer3dControl(), pX, pY);
            }
        }
        #endregion Public methods

        #region Private methods

        private void GoToPreviousState()
        {
            // Off the main thread, this only raises the flag and polls every 100 ms until the
            // timer tick clears it. The tick clears the flag before the step runs, so the caller
            // can resume while the step is still in progress. It must not be called from a thread
            // the UI thread is waiting on, or the timer never fires and the loop never ends.
            if (mMainThreadId != (int)Module1.GetCurrentThreadId())
            {
                mGoBackNeeded = true;
                do
                {
                    Thread.Sleep(100);
                } while (mGoBackNeeded);
                return;
            }

            // The only way to get here is if the current state is InMethod
            // because the button is disabled otherwise
            if (mCurrentState == WizardState.InMethod)
            {
                // Let the method handle it
                if (mpAddEntityMethod.GoToPreviousState() == AddEntityMethodBase.ControlState.Selection)
                {
                    // If the wizard ask to go before the last state, reset
                    // a few things
                    mpVxScanForm.SetShowEntityColorMap(false);
                    // we set mpVxScanForm.CanSelectEntityInEntityCreation() to true only if we have to.
                    // This way, when we return to BuildingEntity.Construction we know that
                    // we had a selection displayed.
                    byte NewShowSelection = (mpVxScanForm.GetSelectionManager().GetDisplayType() == ConfigurationGui.DisplayType.Entity) ? (byte) 1 : (byte) 0;
                    mpVxScanForm.SetCanSelectEntityInEntityCreation(NewShowSelection != 0);
                    mpNextButton.Text = mpEntityFrameWizardResource.GetString("mpNextButton.Text");
                    // Accept is disabled only when the method is back at its first state.
                    mpAcceptButtonState = false;
                    mpVxScanForm.Update();

                    UpdateButtonState();
                }

                // Adjust back/next buttons
                mpBackButtonState = mpAddEntityMethod.CanGoBack();
                mpNextButtonState = mpAddEntityMethod.CanGoNext();

                UpdateButtonState();
            }
        }

        /// <summary>
        /// Make sure the panel is big enough so that all items are accessible
        /// </summary>
        private void AdjustSize()
        {
            // Don't bring back the scrollbar too fast, so we properly resize
            MaximumSize = new Size(0, 0);
            // Lifting MaximumSize and turning auto-scroll off lets ClientSize grow to fit the
            // content without scrollbars interfering.
            mpScrollablePanel.AutoScroll = false;

            mpScrollablePanel.Top = 0;
            mpBuildingModePanel.Top = 0;
            mpControlPanel.Top = mpBuildingModePanel.Bottom;
            

            AddEntityMethodBase CurrentMethod = mpAddEntityMethod;
            if (CurrentMethod != null)
            {
                mpControlPanel.Height = CurrentMethod.Height;
            }
            else
            {
                mpControlPanel.Height = 0;
            }

            // Resize the properties panel to the minimum size we need.
            mpScrollablePanel.Height = mpControlPanel.Bottom;

            // Now we should be able to know what the client's size needs to be
            ClientSize = new Size(mpButtonPanel.Right, mpButtonPanel.Height + mpScrollablePanel.Bottom);

            // Reactivate the automatic scrollbars.
            mpScrollablePanel.AutoScroll = true;
            
            // If window goes beyond screen, make it at its maximum size
            Rectangle lPrimaryMonitor = Screen.PrimaryScreen.Bounds;
            // For example, a 1080 px screen with Y=600 and Height=500 gives 1080 - 30 - 600 - 500
            // = -50, so the form moves up to Y=550. It moves only if the new Y stays above 0. This
            // uses the primary screen, not the screen that holds the form.
            int VerticalSpace = lPrimaryMonitor.Height - 30 - Location.Y - Height;
            if (VerticalSpace < 0 && mpVxScanForm != null)
            {
                if (Location.Y + VerticalSpace > 0)
                {
                    Location = new Point(Location.X, Location.Y + VerticalSpace);
                }
            }
            // If the form is still taller than the screen minus 30 px, it is pinned to the top and
            // cut to that height. It is widened by 20 px for the vertical scrollbar, and the panel
            // is scrolled to the bottom.
            if ((lPrimaryMonitor.Height - 30) < Height)
            {
                Location = new Point(Location.X, 0);
                Height = Screen.PrimaryScreen.Bounds.Height - 30;
                Width += 20;
                mpScrollablePanel.AutoScrollPosition = new Point(0, mpScrollablePanel.VerticalScroll.Maximum);
            }

            // Locks the maximum to the fitted size so the user cannot stretch the form past its
            // content.
            MaximumSize = new Size(Width, Height);
        }

        /// <summary>
        /// Update the buttons, use invoke if needed
        /// </summary>
        private void UpdateButtonState()
        {
            if (InvokeRequired)
            {
                // BeginInvoke does not wait, so the buttons may not have changed yet when this
                // returns.
                BeginInvoke(new MethodInvoker(UpdateButtonState));
            }
            else
            {
                mpAcceptButton.Enabled = mpAcceptButtonState;
                mpBackButton.Enabled = mpBackButtonState;
                mpNextButton.Enabled = mpNextButtonState;
            }
        }
        #endregion Private methods

        #region Delegates for the AddEntityMethodBase
        private void mpAddEntityMethod_PopMessageBoxOk(string pMessage, string pTitle)
        {
            mInShowMessageBox = true;
            mpMessageBoxTitle = pTitle;

            mpVxScanForm.PopMessageBoxOk(pMessage, pTitle);
            mInShowMessageBox = false;
        }

        private void mpAddEntityMethod_EnableFacetsSelectTriangleOnly(bool pEnable)
        {
            if (pEnable)
            {
                mpVxScanForm.EnableFacetsSelectTriangleOnly();
            }
            else
            {
                mpVxScanForm.DisableFacetsSelectTriangleOnly();
            }
            mpVxScanForm.Update();
        }

        private void mpAddEntityMethod_EnableNextButton(bool pEnable, bool pCanUseAutoNext)
        {
            mpNextButtonState = pEnable;

            // Accept follows entity validity on every call, whatever pEnable is.
            mpAcceptButtonState = (mpAddEntityMethod.IsEntityValid());

            UpdateButtonState();

            // if we can use AutoNext, go get the next state
            if (mCanUseAutoNext && pEnable && pCanUseAutoNext)
            {
                GoToNextState();
            }
        }

        private void mpAddEntityMethod_ForceGoToBackState()
        {
            // Update the item if possible
            if (mpBackButtonState)
            {
                // No risk of infinite recursive loop; always going back

                // This is needed if the viper was meanwhile attached/disattached
                // ie: the default state changes
                GoToPreviousState();
            }
        }

        private void mpAddEntityMethod_SizeChanged(object sender, EventArgs e)
        {
            // Re-lays out the form whenever the method control changes size.
            AdjustSize();
        }

        private void mpAddEntityMethod_NeedViewerRefresh()
        {
            mpVxScanForm.GetViewer3dControl().RefreshDisplay();
        }
        #endregion Delegates for the AddEntityMethodBase

        #region Events

        private void mpUpdateTimer_Tick(object sender, System.EventArgs e)
        {
            // Back takes priority over next, and only one step runs per tick. The flag is cleared
            // before the step runs.
            if(mGoBackNeeded)
            {
                mGoBackNeeded = false;
                GoToPreviousState();
            }
            else if(mGoNextNeeded)
            {
                mGoNextNeeded = false;
                GoToNextState();
            }

            // Tick
            AddEntityMethodBase currentMethod = mpAddEntityMethod;
            if(currentMethod != null)
            {
                // Forwarded on every tick, whether or not a step ran.
                currentMethod.Tick();
            }
        }

        #region Buttons
        private void mpAcceptButton_Click(object sender, System.EventArgs e)
        {
            // Set before GoToNextState so that step can see the wizard should restart.
            mRestartWizard = true;
            GoToNextState();
        }

        private void mpBackButton_Click(object sender, System.EventArgs e)
        {
            GoToPreviousState();
        }

        private void mpNextButton_Click(object sender, System.EventArgs e)
        {
            GoToNextState();
        }
        
        private void mpCancelButton_Click(object sender, System.EventArgs e)
        {
            // Removed from the owner before Close, which then runs the cleanup in FormClosing.
            mpVxScanForm.RemoveOwnedForm(this);
            Close();
        }
        #endregion Buttons

        #region Delegates

        /// <summary>
        /// When the selection has changed, it lets the add entity methods knows it
        /// </summary>
        private void mpSelectionManager_FacetsSelectionChanged()
        {
            AddEntityMethodBase OurMethod = mpAddEntityMethod;
            if (OurMethod != null)
            {
                OurMethod.SelectionCompleted();
            }
        }

        /// <summary>
        /// When the selection has changed, it lets the add entity methods knows it
        /// </summary>
        private void mpVxScanViewer_SelectionCompleted()
        {
            AddEntityMethodBase OurMethod = mpAddEntityMethod;
            if (OurMethod != null)
            {
                OurMethod.SelectionCompleted();
            }
        }
        #endregion Delegates

        #region Form events

        private void EntityFrameWizard_Resize(object sender, EventArgs e)
        {
            // Change the size of the scrollable panel
            mpScrollablePanel.Height = ClientSize.Height - mpButtonPanel.Height;
        }

        private void EntityFrameWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Make sure the application cannot exit
            if (e.CloseReason == CloseReason.FormOwnerClosing)
            {
                e.Cancel = true;
                return;
            }

            // if we are in the middle of the method, call Cancel() now.
            if (mCurrentState == WizardState.InMethod)
            {
                // Only a method in progress is cancelled; in the other states there is nothing
                // pending.
                mpAddEntityMethod.Cancel();
            }

            unsafe
            {
                // Both the reference and the sketch entity lists of the scan are emptied, however
                // the wizard ended.
                Module1.EmptyReferenceEntities(Module1.GetEntities(mpVxScanForm.GetConfigurationGuiForm().GetScan()));
                Module1.EmptySketchEntities(Module1.GetEntities(mpVxScanForm.GetConfigurationGuiForm().GetScan()));
            }
            mpVxScanForm.SetCreatingEntity(false);
            mpVxScanForm.DisableFacetsSelectTriangleOnly();
            mpVxScanForm.SetShowEntityColorMap(false);

            // To ensure that the Viper is displayed correctly (ie: all mesh shown)
            // before we refresh the treeview and the list selection
            mpVxScanForm.GetVxScanTreeView().RefreshEntitiesChildNodes();
            mpVxScanForm.GetSelectionManager().SetDisplayType(ConfigurationGui.DisplayType.Facets);

            // Restore previously saved state
            mpVxScanForm.GetConfigurationGuiForm().SetGuiState(this.mVxScanFormGuiStateBeforeWizard);
        }

        #endregion Form events

    #endregion Events

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntityFrameWizard));
            this.mpBackButton = new System.Windows.Forms.Button();
            this.mpBuildingModeComboBox = new System.Windows.Forms.ComboBox();
            this.mpControlPanel = new System.Windows.Forms.Panel();
            this.mpButtonPanel = new System.Windows.Forms.Panel();
            this.mpAcceptButton = new System.Windows.Forms.Button();
            this.mpCancelButton = new System.Windows.Forms.Button();
            this.mpNextButton = new System.Windows.Forms.Button();
            this.mpBuildingModeTextLabel = new System.Windows.Forms.Label();
            this.mpBuildingModeGroupBox = new System.Windows.Forms.GroupBox();
            this.mpBuildingModeLabel = new System.Windows.Forms.Label();
            this.mpBuildingModePanel = new System.Windows.Forms.Panel();
            this.mpScrollablePanel = new System.Windows.Forms.Panel();
            this.mpUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.mpButtonPanel.SuspendLayout();
            this.mpBuildingModeGroupBox.SuspendLayout();
            this.mpBuildingModePanel.SuspendLayout();
            this.mpScrollablePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mpBackButton
            // 
            resources.ApplyResources(this.mpBackButton, "mpBackButton");
            this.mpBackButton.Name = "mpBackButton";
            this.mpBackButton.Click += new System.EventHandler(this.mpBackButton_Click);
            // 
            // mpBuildingModeComboBox
            // 
            this.mpBuildingModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.mpBuildingModeComboBox, "mpBuildingModeComboBox");
            this.mpBuildingModeComboBox.Name = "mpBuildingModeComboBox";
            // 
            // mpControlPanel
            // 
            resources.ApplyResources(this.mpControlPanel, "mpControlPanel");
            this.mpControlPanel.Name = "mpControlPanel";
            // 
            // mpButtonPanel
            // 
            this.mpButtonPanel.Controls.Add(this.mpAcceptButton);
            this.mpButtonPanel.Controls.Add(this.mpBackButton);
            this.mpButtonPanel.Controls.Add(this.mpCancelButton);
            this.mpButtonPanel.Controls.Add(this.mpNextButton);
            resources.ApplyResources(this.mpButtonPanel, "mpButtonPanel");
            this.mpButtonPanel.Name = "mpButtonPanel";
            // 
            // mpAcceptButton
            // 
            resources.ApplyResources(this.mpAcceptButton, "mpAcceptButton");
            this.mpAcceptButton.Name = "mpAcceptButton";
            this.mpAcceptButton.Click += new System.EventHandler(this.mpAcceptButton_Click);
            // 
            // mpCancelButton
            // 
            resources.ApplyResources(this.mpCancelButton, "mpCancelButton");
            this.mpCancelButton.Name = "mpCancelButton";
            this.mpCancelButton.Click += new System.EventHandler(this.mpCancelButton_Click);
            // 
            // mpNextButton
            // 
            resources.ApplyResources(this.mpNextButton, "mpNextButton");
            this.mpNextButton.Name = "mpNextButton";
            this.mpNextButton.Click += new System.EventHandler(this.mpNextButton_Click);
            // 
            // mpBuildingModeTextLabel
            // 
            resources.ApplyResources(this.mpBuildingModeTextLabel, "mpBuildingModeTextLabel");
            this.mpBuildingModeTextLabel.Name = "mpBuildingModeTextLabel";
            // 
            // mpBuildingModeGroupBox
            // 
            this.mpBuildingModeGroupBox.Controls.Add(this.mpBuildingModeComboBox);
            this.mpBuildingModeGroupBox.Controls.Add(this.mpBuildingModeLabel);
            this.mpBuildingModeGroupBox.Controls.Add(this.mpBuildingModeTextLabel);
            resources.ApplyResources(this.mpBuildingModeGroupBox, "mpBuildingModeGroupBox");
            this.mpBuildingModeGroupBox.Name = "mpBuildingModeGroupBox";
            this.mpBuildingModeGroupBox.TabStop = false;
            // 
            // mpBuildingModeLabel
            // 
            resources.ApplyResources(this.mpBuildingModeLabel, "mpBuildingModeLabel");
            this.mpBuildingModeLabel.Name = "mpBuildingModeLabel";
            // 
            // mpBuildingModePanel
            // 
            this.mpBuildingModePanel.Controls.Add(this.mpBuildingModeGroupBox);
            resources.ApplyResources(this.mpBuildingModePanel, "mpBuildingModePanel");
            this.mpBuildingModePanel.Name = "mpBuildingModePanel";
            // 
            // mpScrollablePanel
            // 
            resources.ApplyResources(this.mpScrollablePanel, "mpScrollablePanel");
            this.mpScrollablePanel.Controls.Add(this.mpBuildingModePanel);
            this.mpScrollablePanel.Controls.Add(this.mpControlPanel);
            this.mpScrollablePanel.Name = "mpScrollablePanel";
            // 
            // mpUpdateTimer
            // 
            this.mpUpdateTimer.Enabled = true;
            this.mpUpdateTimer.Tick += new System.EventHandler(this.mpUpdateTimer_Tick);
            // 
            // EntityFrameWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mpScrollablePanel);
            this.Controls.Add(this.mpButtonPanel);
            this.Name = "EntityFrameWizard";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EntityFrameWizard_FormClosing);
            this.Resize += new System.EventHandler(this.EntityFrameWizard_Resize);
            this.mpButtonPanel.ResumeLayout(false);
            this.mpBuildingModeGroupBox.ResumeLayout(false);
            this.mpBuildingModePanel.ResumeLayout(false);
            this.mpScrollablePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
