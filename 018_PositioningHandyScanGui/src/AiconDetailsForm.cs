/*
 * Shows photo, parameter and model-display tabs in a fixed-size window that hides rather than
 * closes when the user closes it. Only the photo control receives the integration pointer. Most
 * public calls reach the photo control or the parameters control's edit cancels, or do nothing.
 * ShowForm and HideForm raise the opened and closed events around showing and hiding. A timer
 * calls UpdateInterface once after construction and reports any exception through ExceptionForm.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ProcessGui;

namespace PositioningHandyScanGui
{
	public class AiconDetailsForm : Form
	{
		#region Delegates

        public delegate void AiconDetailsFormClosedDelegate();
        public delegate void AiconDetailsFormOpenedDelegate();

        #endregion

		#region Events

		public event ParametersChangedDelegate ParametersChanged;

        public event PositioningGuiBase.SaveAiconParametersRequestedDelegate SaveAiconParametersRequested;
        public event PositioningGuiBase.ResetAiconParametersRequestedDelegate ResetAiconParametersRequested;
        public event PositioningGuiBase.ApplyAiconParametersRequestedDelegate ApplyAiconParametersRequested;
        public event PositioningGuiBase.CancelAiconParametersRequestedDelegate CancelAiconParametersRequested;

        public event AiconDetailsFormOpenedDelegate AiconDetailsFormOpened;
        public event AiconDetailsFormClosedDelegate AiconDetailsFormClosed;

        #endregion

        #region Private Member Variables

        private Boolean mShowPopUps;
        private Boolean mInUpdate;

        private Int32 mMainThreadId;
        private Boolean mNeedUpdateInterface;
        private Boolean mNeedUpdateResult;

        #endregion

        #region Constructor

        public AiconDetailsForm()
        {
            //>>> Required for Windows Form Designer support.
            InitializeComponent();

            //>>> Initialize.
            InitializeUserControl();
        }

        /// <summary>
        /// Unlike AiconControl, this keeps no copy of the pointer and does not reject a repeat
        /// attach; only the photo control receives it.
        /// </summary>
        public unsafe void AttachAiconIntegration(AiconIntegration* ppAiconIntegration)
        {
            //<<< Check In.
            Check.IsTrue(AiconIntegration.IsValid(ppAiconIntegration), "AiconIntegration is not valid");

            //>>> Attach Aicon Video & Photo to Viewer3d.
            mpAiconPhotoControl.AttachAiconIntegration(ppAiconIntegration);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The opened event is raised before Show, so its handlers run while the form is still
        /// hidden.
        /// </summary>
        public void ShowForm()
        {
            if (AiconDetailsFormOpened != null)
            {
                AiconDetailsFormOpened();
            }

            Show();
        }

        /// <summary>
        /// Hides first and raises the closed event afterwards; the form object stays alive and can
        /// be shown again.
        /// </summary>
        public void HideForm()
        {
            Hide();

            if (AiconDetailsFormClosed != null)
            {
                AiconDetailsFormClosed();
            }
        }
        #endregion

        #region
        public void EnablePopUps()
        {
            mShowPopUps = true;
        }

        public void DisablePopUps()
        {
            mShowPopUps = false;
        }

        public void UpdateStatus(String ppStatus)
        {
        }

        public void UpdateInterface()
        {
        }

        /// <summary>
        /// Only the photo list is reloaded, and there is no re-entrancy guard here.
        /// </summary>
        public void UpdateParameters()
        {
            mpAiconPhotoControl.UpdatePhotos();
        }

        public void ResetResults()
        {
            mpAiconPhotoControl.ResetResults();
        }

        public void UpdateResults()
        {
        }

        public void ApplyAiconParameters(Boolean pXMLSaved)
        {
        }

        public void CancelAiconParameters(Boolean pXMLSaved)
        {
        }

        public void SetPhotoTabPageVisible()
        {
            mpTabControl.SelectedTab = mpPhotoTabPage;
        }

        public void CancelReferenceCrossEdition()
        {
            mpAiconParametersControl.CancelReferenceCrossEdition();
        }

        public void CancelScaleBarEdition()
        {
            mpAiconParametersControl.CancelScaleBarEdition();
        }

        public void SetMouseMode(Int32 pMouseMode)
        {
        }
        #endregion

        #region Methods

        #region UI Utilities

        /// <summary>
        /// Both need-update flags start true, so an early timer tick calls UpdateInterface, which
        /// does nothing in this form.
        /// </summary>
        private void InitializeUserControl()
        {
            mShowPopUps = true;
            mInUpdate = false;

            mMainThreadId = AppDomain.GetCurrentThreadId();
            mNeedUpdateInterface = true;
            mNeedUpdateResult = true;
        }

        private void TerminateUserControl()
        {
        }

        private void mpAiconPhotoControl_PhotoDeleted()
        {
        }

        /// <summary>
        /// Respond to Save Parameters Requested event
        /// </summary>
        private void mpAiconParametersControl_SaveAiconParametersRequested()
        {
        }

        /// <summary>
        /// Respond to Reset Parameters Requested event
        /// </summary>
        private void mpAiconParametersControl_ResetAiconParametersRequested()
        {
        }

        /// <summary>
        /// Respond to Apply Parameters Requested event
        /// </summary>
        private void mpAiconParametersControl_ApplyAiconParametersRequested()
        {
        }

        /// <summary>
        /// Respond to Cancel Parameters Requested event
        /// </summary>
        private void mpAiconParametersControl_CancelAiconParametersRequested()
        {
        }

        #endregion

        #region Event Subscription and Handling

        /// <summary>
        /// Main Timer for all Aicon dialogs to update interface.
        /// </summary>
        private void mpUpdateTimer_Tick(Object sender, EventArgs e)
        {
            try
            {
                // Cleared before the call, so a failure is reported only once.
                if (mNeedUpdateInterface)
                {
                    mNeedUpdateInterface = false;

                    this.UpdateInterface();
                }
            }
            catch (Exception lException)
            {
                // The full exception text, stack trace included, goes to ExceptionForm with this
                // form as owner.
                ProcessGui.ExceptionForm.Show("Aicon Details (Timer)", lException.ToString(), this);
            }
       }

        private void AiconDetailsForm_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // A close by the user is cancelled and turned into HideForm, so the instance survives
            // and the closed event still fires. Closes for any other reason, such as application
            // shutdown, go ahead normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;

                HideForm();
            }
        }
        #endregion

        #endregion

        #region Windows Form Designer generated code

        private System.Windows.Forms.TabControl mpTabControl;
        private System.Windows.Forms.TabPage mpPhotoTabPage;
        private AiconPhotoControl mpAiconPhotoControl;
        private System.Windows.Forms.TabPage mpParametersTabPage;
        private AiconParametersControl mpAiconParametersControl;
        private System.Windows.Forms.TabPage mpModelTabPage;
        private AiconModelControl mpAiconModelControl;
        private System.Windows.Forms.Timer mpUpdateTimer;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// MinimumSize equals MaximumSize and MaximizeBox is off, so the window cannot be resized.
        /// The timer has no Interval set and uses the 100 ms default.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mpTabControl = new System.Windows.Forms.TabControl();
            this.mpPhotoTabPage = new System.Windows.Forms.TabPage();
            this.mpParametersTabPage = new System.Windows.Forms.TabPage();
            this.mpModelTabPage = new System.Windows.Forms.TabPage();
            this.mpAiconPhotoControl = new AiconPhotoControl();
            this.mpAiconParametersControl = new AiconParametersControl();
            this.mpAiconModelControl = new AiconModelControl();
            this.mpUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.mpTabControl.SuspendLayout();
            this.SuspendLayout();
            // mpTabControl
            this.mpTabControl.Controls.Add(this.mpPhotoTabPage);
            this.mpTabControl.Controls.Add(this.mpParametersTabPage);
            this.mpTabControl.Controls.Add(this.mpModelTabPage);
            this.mpTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mpTabControl.Location = new System.Drawing.Point(0, 0);
            this.mpTabControl.Name = "mpTabControl";
            this.mpTabControl.SelectedIndex = 0;
            this.mpTabControl.Size = new System.Drawing.Size(714, 688);
            this.mpTabControl.TabIndex = 0;
            // mpPhotoTabPage
            this.mpPhotoTabPage.Controls.Add(this.mpAiconPhotoControl);
            this.mpPhotoTabPage.Location = new System.Drawing.Point(4, 22);
            this.mpPhotoTabPage.Name = "mpPhotoTabPage";
            this.mpPhotoTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.mpPhotoTabPage.Size = new System.Drawing.Size(706, 662);
            this.mpPhotoTabPage.TabIndex = 0;
            this.mpPhotoTabPage.Text = "Photos";
            this.mpPhotoTabPage.UseVisualStyleBackColor = true;
            // mpParametersTabPage
            this.mpParametersTabPage.Controls.Add(this.mpAiconParametersControl);
            this.mpParametersTabPage.Location = new System.Drawing.Point(4, 22);
            this.mpParametersTabPage.Name = "mpParametersTabPage";
            this.mpParametersTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.mpParametersTabPage.Size = new System.Drawing.Size(706, 662);
            this.mpParametersTabPage.TabIndex = 1;
            this.mpParametersTabPage.Text = "Parameters";
            this.mpParametersTabPage.UseVisualStyleBackColor = true;
            // mpModelTabPage
            this.mpModelTabPage.Controls.Add(this.mpAiconModelControl);
            this.mpModelTabPage.Location = new System.Drawing.Point(4, 22);
            this.mpModelTabPage.Name = "mpModelTabPage";
            this.mpModelTabPage.Size = new System.Drawing.Size(706, 662);
            this.mpModelTabPage.TabIndex = 2;
            this.mpModelTabPage.Text = "Model Display";
            this.mpModelTabPage.UseVisualStyleBackColor = true;
            // mpAiconPhotoControl
            this.mpAiconPhotoControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mpAiconPhotoControl.Name = "mpAiconPhotoControl";
            this.mpAiconPhotoControl.PhotoDeleted += new AiconPhotoControl.PhotoDeletedDelegate(this.mpAiconPhotoControl_PhotoDeleted);
            // mpAiconParametersControl
            this.mpAiconParametersControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mpAiconParametersControl.Name = "mpAiconParametersControl";
            this.mpAiconParametersControl.SaveAiconParametersRequested += new AiconParametersControl.SaveAiconParametersRequestedDelegate(this.mpAiconParametersControl_SaveAiconParametersRequested);
            this.mpAiconParametersControl.ResetAiconParametersRequested += new AiconParametersControl.ResetAiconParametersRequestedDelegate(this.mpAiconParametersControl_ResetAiconParametersRequested);
            this.mpAiconParametersControl.ApplyAiconParametersRequested += new AiconParametersControl.ApplyAiconParametersRequestedDelegate(this.mpAiconParametersControl_ApplyAiconParametersRequested);
            this.mpAiconParametersControl.CancelAiconParametersRequested += new AiconParametersControl.CancelAiconParametersRequestedDelegate(this.mpAiconParametersControl_CancelAiconParametersRequested);
            // mpAiconModelControl
            this.mpAiconModelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mpAiconModelControl.Name = "mpAiconModelControl";
            // mpUpdateTimer
            this.mpUpdateTimer.Enabled = true;
            this.mpUpdateTimer.Tick += new System.EventHandler(this.mpUpdateTimer_Tick);
            // AiconDetailsForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(714, 688);
            this.Controls.Add(this.mpTabControl);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(730, 724);
            this.MinimumSize = new System.Drawing.Size(730, 724);
            this.Name = "AiconDetailsForm";
            this.Text = "Aicon Details";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AiconDetailsForm_FormClosing);
            this.mpTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
