/*
 * Hosts an unmanaged Aicon integration object inside a three-tab user control, whose photo,
 * parameter and model child controls all receive the same integration pointer through
 * AttachAiconIntegration. Public update and reset calls are passed on to those children behind the
 * mInUpdate flag, so a call that arrives while another update is running is dropped rather than
 * nested. Model creation and editing run the native call on a separate thread while the UI thread
 * keeps pumping messages. A returned creation code is then turned into a success flag. Requests
 * from the parameters tab are checked against the integration state, partly handled here, and then
 * raised again as this control's own events.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Resources;
using System.Threading;

using ProcessGui;

namespace PositioningHandyScanGui
{
    /// <summary>
    /// Declared unsafe because it stores and dereferences a raw AiconIntegration pointer and
    /// handles native window handle pointers.
    /// </summary>
    public unsafe class AiconControl : UserControl
    {
        #region Events

        public event ParametersChangedDelegate ParametersChanged;

        public event PositioningGuiBase.SaveAiconParametersRequestedDelegate SaveAiconParametersRequested;
        public event PositioningGuiBase.ResetAiconParametersRequestedDelegate ResetAiconParametersRequested;
        public event PositioningGuiBase.ApplyAiconParametersRequestedDelegate ApplyAiconParametersRequested;
        public event PositioningGuiBase.CancelAiconParametersRequestedDelegate CancelAiconParametersRequested;

        #endregion

        #region Delegates

        public delegate Boolean WindowEnumDelegate(HWND__* hwnd, Int32 lParam);

        #endregion

        #region Private Member Variables

        private ResourceManager mpResourceManager;

        /// <summary>
        /// Read only by IsCurrentProcessActive, which reports false whenever this is cleared;
        /// EnablePopUps and DisablePopUps are the only public setters.
        /// </summary>
        private Boolean mShowPopUps;
        /// <summary>
        /// Re-entrancy guard shared by UpdateInterface, UpdateParameters and UpdateResults: while
        /// one of them runs, a call to any of the three returns without doing anything. Each one
        /// resets it in a finally block, so an exception cannot leave it stuck at true.
        /// </summary>
        private Boolean mInUpdate;

        /// <summary>
        /// Follows the parent form's Activated and Deactivate events once AttachEventToForm has
        /// subscribed to them.
        /// </summary>
        private Boolean mParentFormActive;
        private Boolean mParentFormMove;
        /// <summary>
        /// Screen cursor position captured when the control is constructed.
        /// </summary>
        private System.Drawing.Point mInitialLocation;

        /// <summary>
        /// Id of the thread that built the control; the worker threads pass their own id to
        /// SetDialog instead.
        /// </summary>
        private Int32 mMainThreadId;
        /// <summary>
        /// Set true at initialization and cleared by the timer tick that then runs UpdateInterface,
        /// so each setting yields one refresh.
        /// </summary>
        private Boolean mNeedUpdateInterface;
        private Boolean mNeedUpdateResult;

        /// <summary>
        /// Carries the project name from CreateAiconModel or EditAiconModel to the worker-thread
        /// delegate; UpdateInterface also overwrites it with the name the integration reports.
        /// </summary>
        private String mpProjectName;
        private Boolean* mpAutoClose;
        /// <summary>
        /// Written by the worker-thread delegate and read by CreateAiconModel only after that
        /// thread has been joined, so the read sees the worker's final code.
        /// </summary>
        private AiconErrorCode.Type mResult;

        /// <summary>
        /// Raw native pointer, null until AttachAiconIntegration is called; most public methods
        /// dereference it with no null test, so attaching must come first. TerminateUserControl
        /// only sets it back to null; nothing in this class frees it.
        /// </summary>
        private AiconIntegration* mpAiconIntegration;

        #endregion

        #region Constructor

        /// <summary>
        /// The resource manager is keyed by this type's full name and assembly, and supplies the
        /// strings that UpdateInterface, the timer handler and the tab captions format.
        /// </summary>
        public AiconControl()
        {
            //>>> Create resource manager.
            mpResourceManager = new ResourceManager(this.GetType().FullName, this.GetType().Assembly);

            //>>> Required for Windows Form Designer support.
            InitializeComponent();

            //>>> Initialize.
            InitializeUserControl();
        }

        /// <summary>
        /// Passes the pointer to this control and to all three child controls. The Check.IsNull
        /// assertion rejects a second attach while a pointer is already held.
        /// </summary>
        public unsafe void AttachAiconIntegration(AiconIntegration* ppAiconIntegration)
        {
            //>>> Check In.
            Check.IsTrue(AiconIntegration.IsValid(ppAiconIntegration), "AiconIntegration is not valid");
            Check.IsNull(mpAiconIntegration);

            //>>> Attach Aicon Integration.
            mpAiconIntegration = ppAiconIntegration;

            //>>> Attach Aicon Video & Photo to Viewer3d.
            mpAiconPhotoControl.AttachAiconIntegration(ppAiconIntegration);

            //>>> Attach Aicon Parameters to Viewer3d.
            mpAiconParametersControl.AttachAiconIntegration(ppAiconIntegration);

            //>>> Attach Aicon Model Display to Viewer3d.
            mpAiconModelControl.AttachAiconIntegration(ppAiconIntegration);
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

        /// <summary>
        /// Refreshes the photo tab caption from the integration, then asks each child control to
        /// refresh. The caption is the AiconControlTabTextMessage resource with its StrValue1
        /// placeholder replaced: a count string of 12 gives that text with 12 where StrValue1
        /// stood.
        /// </summary>
        public void UpdateInterface()
        {
            //>>> Local Variables.
            String lMessage;
            String lNumberOfPhotoString;

            if (!mInUpdate)
            {
                try
                {
                    mInUpdate = true;

                    if (mpAiconIntegration->IsObjectCreated())
                    {
                        mpAiconIntegration->GetProjectName(out mpProjectName);
                        mpAiconIntegration->GetNumberPhotos(out lNumberOfPhotoString);

                        // When the integration reports the count as unknown (compared
                        // case-insensitively), the previous caption is kept rather than replaced.
                        if (!lNumberOfPhotoString.Equals("unknown", StringComparison.InvariantCultureIgnoreCase))
                        {
                            lMessage = mpResourceManager.GetString("AiconControlTabTextMessage").Replace("StrValue1", lNumberOfPhotoString);

                            mpPhotoTabPage.Text = lMessage;
                        }
                    }
                    else
                    {
                        // With no created integration object, the placeholder is filled from the
                        // UnknownDataString resource instead.
                        mpPhotoTabPage.Text = mpResourceManager.GetString("AiconControlTabTextMessage").
                            Replace("StrValue1", mpResourceManager.GetString("UnknownDataString"));
                    }

                    // Children are refreshed whether or not the integration object exists.
                    mpAiconPhotoControl.UpdateInterface();
                    mpAiconParametersControl.UpdateInterface();
                    mpAiconModelControl.UpdateInterface();
                }

                finally
                {
                    mInUpdate = false;
                }
            }
        }

        /// <summary>
        /// Reloads the photos and the model display; it is skipped entirely if another guarded
        /// update is already running.
        /// </summary>
        public void UpdateParameters()
        {
            Check.IsTrue(mpAiconIntegration->IsObjectCreated(), "AiconIntegration is not created");

            if (!mInUpdate)
            {
                try
                {
                    mInUpdate = true;

                    mpAiconPhotoControl.UpdatePhotos();

                    mpAiconModelControl.UpdateAiconModel();
                }

                finally
                {
                    mInUpdate = false;
                }
            }
        }

        /// <summary>
        /// Requires a created integration that is not processing; only the photo control is reset
        /// here.
        /// </summary>
        public void ResetResults()
        {
            Check.IsTrue(mpAiconIntegration->IsObjectCreated(), "AiconIntegration is not created.");
            Check.IsFalse(mpAiconIntegration->IsProcessing(), "AiconIntegration is processing");

            mpAiconPhotoControl.ResetResults();
        }

        /// <summary>
        /// Uses the same guard as UpdateParameters, but the photo control refreshes its results
        /// rather than its photo list before the model display is updated.
        /// </summary>
        public void UpdateResults()
        {
            Check.IsTrue(mpAiconIntegration->IsObjectCreated(), "AiconIntegration is not created");

            if (!mInUpdate)
            {
                try
                {
                    mInUpdate = true;

                    mpAiconPhotoControl.UpdateResults();

                    mpAiconModelControl.UpdateAiconModel();
                }

                finally
                {
                    mInUpdate = false;
                }
            }
        }

        /// <summary>
        /// Stores the name for the worker delegate and runs model creation on a worker thread,
        /// blocking until it ends. It then maps the code the worker left in mResult through
        /// ProcessAiconReturnCode, so the result is true only for the success codes listed there.
        /// </summary>
        public Boolean CreateAiconModel(String ppProjectName)
        {
            //>>> Local Variables.
            Boolean lResult = false;

            //<<< Check In.
            Check.IsTrue(mpAiconIntegration->IsObjectCreated(), "AiconIntegration is not created");

            //<<< Set temporary property.
            mpProjectName = ppProjectName;

            CreateAiconModelWrapper();

            lResult = ProcessAiconReturnCode(mResult);

            return (lResult);
        }

        /// <summary>
        /// Runs the edit on a worker thread in the same way as CreateAiconModel, but the code left
        /// in mResult is neither examined nor returned here.
        /// </summary>
        public void EditAiconModel(String ppProjectName)
        {
            Check.IsTrue(mpAiconIntegration->IsObjectCreated(), "AiconIntegration is not created");

            mpProjectName = ppProjectName;

            EditAiconModelWrapper();
        }

        public Boolean IsAiconModelReady()
        {
            return mpAiconModelControl.IsAiconModelReady();
        }

        public Boolean IsParametersChanged()
        {
            return (mpAiconParametersControl.IsParametersChanged());
        }

        public Boolean IsParametersSaved()
        {
            return (mpAiconParametersControl.IsParametersSaved());
        }

        public void ApplyAiconParameters(Boolean pXMLSaved)
        {
            mpAiconParametersControl.ApplyAiconParameters(pXMLSaved);
        }

        public void CancelAiconParameters(Boolean pXMLSaved)
        {
            mpAiconParametersControl.CancelAiconParameters(pXMLSaved);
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

        /// <summary>
        /// The integer is cast to MouseMode without a range check. Only Select, Pan, Rotate, Spin
        /// and Zoom reach the model control; any other value, including one outside the enum, is
        /// ignored.
        /// </summary>
        public void SetMouseMode(Int32 pMouseMode)
        {
            //>>> Local Variables.
            MouseMode lMouseMode;

            lMouseMode = (MouseMode)pMouseMode;

            switch (lMouseMode)
            {
                case MouseMode.Select:
                case MouseMode.Pan:
                case MouseMode.Rotate:
                case MouseMode.Spin:
                case MouseMode.Zoom:
                    mpAiconModelControl.SetMouseMode((Int32)lMouseMode);
                    break;
            }
        }

        /// <summary>
        /// Each of the five listed keys is passed unchanged to the photo control first and then the
        /// model control. The parameters control is not told, and values outside the five are
        /// dropped.
        /// </summary>
        public void SpecialKeyDown(SpecialKey pSpecialKey)
        {
            switch (pSpecialKey)
            {
                case SpecialKey.None:
                    mpAiconPhotoControl.SpecialKeyDown(SpecialKey.None);
                    mpAiconModelControl.SpecialKeyDown(SpecialKey.None);
                    break;

                case SpecialKey.Esc:
                    mpAiconPhotoControl.SpecialKeyDown(SpecialKey.Esc);
                    mpAiconModelControl.SpecialKeyDown(SpecialKey.Esc);
                    break;

                case SpecialKey.Ctrl:
                    mpAiconPhotoControl.SpecialKeyDown(SpecialKey.Ctrl);
                    mpAiconModelControl.SpecialKeyDown(SpecialKey.Ctrl);
                    break;

                case SpecialKey.Shift:
                    mpAiconPhotoControl.SpecialKeyDown(SpecialKey.Shift);
                    mpAiconModelControl.SpecialKeyDown(SpecialKey.Shift);
                    break;

                case SpecialKey.Alt:
                    mpAiconPhotoControl.SpecialKeyDown(SpecialKey.Alt);
                    mpAiconModelControl.SpecialKeyDown(SpecialKey.Alt);
                    break;
            }
        }

        /// <summary>
        /// Mirrors SpecialKeyDown for key release, with the same targets and order.
        /// </summary>
        public void SpecialKeyUp(SpecialKey pSpecialKey)
        {
            switch (pSpecialKey)
            {
                case SpecialKey.None:
                    mpAiconPhotoControl.SpecialKeyUp(SpecialKey.None);
                    mpAiconModelControl.SpecialKeyUp(SpecialKey.None);
                    break;

                case SpecialKey.Esc:
                    mpAiconPhotoControl.SpecialKeyUp(SpecialKey.Esc);
                    mpAiconModelControl.SpecialKeyUp(SpecialKey.Esc);
                    break;

                case SpecialKey.Ctrl:
                    mpAiconPhotoControl.SpecialKeyUp(SpecialKey.Ctrl);
                    mpAiconModelControl.SpecialKeyUp(SpecialKey.Ctrl);
                    break;

                case SpecialKey.Shift:
                    mpAiconPhotoControl.SpecialKeyUp(SpecialKey.Shift);
                    mpAiconModelControl.SpecialKeyUp(SpecialKey.Shift);
                    break;

                case SpecialKey.Alt:
                    mpAiconPhotoControl.SpecialKeyUp(SpecialKey.Alt);
                    mpAiconModelControl.SpecialKeyUp(SpecialKey.Alt);
                    break;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs after InitializeComponent. Pop-ups start enabled and both need-update flags start
        /// true, so an early timer tick triggers an interface refresh.
        /// </summary>
        private void InitializeUserControl()
        {
            mShowPopUps = true;
            mInUpdate = false;

            mInitialLocation = new System.Drawing.Point(Cursor.Position.X, Cursor.Position.Y);

            mMainThreadId = AppDomain.GetCurrentThreadId();
            mNeedUpdateInterface = true;
            mNeedUpdateResult = true;

            mpAiconIntegration = null;
        }

        private void TerminateUserControl()
        {
            mpAiconIntegration = null;
        }

        /// <summary>
        /// OK and the two SAVED codes count as success; the two NOT_SAVED codes and a user cancel
        /// fail quietly. Every other code also fails, and shows a warning box with the text from
        /// AiconErrorCode.ConvertToString.
        /// </summary>
        private Boolean ProcessAiconReturnCode(AiconErrorCode.Type pCode)
        {
            Boolean lResult = false;

            switch (pCode)
            {
                case AiconErrorCode.Type.ERR_OK:
                case AiconErrorCode.Type.ERR_POINTS_COORDINATES_SAVED:
                case AiconErrorCode.Type.ERR_TARGET_CAMERA_ANGLES_SAVED:
                    lResult = true;

                    break;

                case AiconErrorCode.Type.ERR_POINTS_COORDINATES_NOT_SAVED:
                case AiconErrorCode.Type.ERR_TARGET_CAMERA_ANGLES_NOT_SAVED:
                case AiconErrorCode.Type.ERR_AICON_PROCESSING_CANCELED_BY_USER:
                    lResult = false;

                    break;

                default:
                    MessageBox.Show(AiconErrorCode.ConvertToString(pCode), "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    lResult = false;

                    break;
            }

            return (lResult);
        }

        /// <summary>
        /// Respond to the Photo Deleted event.
        /// </summary>
        private void mpAiconPhotoControl_PhotoDeleted()
        {
            //<<< Check In.
            Check.IsTrue(mpAiconIntegration->IsObjectCreated(), "AiconIntegration is not created");
            // Both checks come before any change, so a deletion while the integration is
            // processing is rejected before the parameter and model controls are touched.
            Check.IsFalse(mpAiconIntegration->IsProcessing(), "AiconIntegration is processing");

            //<<< Update.
            mpAiconParametersControl.ResetLabelScaleValue();

            // The scale label and parameter results are cleared first, then the model display is
            // redrawn.
            mpAiconParametersControl.ResetResults();

            mpAiconModelControl.UpdateAiconModel();
        }

        /// <summary>
        /// Respond to Save Parameters Requested event
        /// </summary>
        private void mpAiconParametersControl_SaveAiconParametersRequested()
        {
            //<<< Check In.
            Check.IsTrue(mpAiconIntegration->IsObjectCreated(), "AiconIntegration is not created");
            // Save and Apply are only checked and raised again; the null test lets the request
            // pass silently when nothing has subscribed.
            Check.IsFalse(mpAiconIntegration->IsProcessing(), "AiconIntegration is processing");

            //<<< Raise event.
            if (SaveAiconParametersRequested != null)
            {
                SaveAiconParametersRequested();
            }
        }

        /// <summary>
        /// Respond to Reset Parameters Requested event
        /// </summary>
        private void mpAiconParametersControl_ResetAiconParametersRequested()
        {
            //<<< Check In.
            Check.IsTrue(mpAiconIntegration->IsObjectCreated(), "AiconIntegration is not created");
            // Reset clears the scale label and results and redraws the model before raising the
            // outward event, so subscribers see the controls already cleared.
            Check.IsFalse(mpAiconIntegration->IsProcessing(), "AiconIntegration is processing");

            //<<< Update.
            mpAiconParametersControl.ResetLabelScaleValue();

            mpAiconParametersControl.ResetResults();

            mpAiconModelControl.UpdateAiconModel();

            //<<< Raise event.
            if (ResetAiconParametersRequested != null)
            {
                ResetAiconParametersRequested();
            }
        }

        /// <summary>
        /// Respond to Apply Parameters Requested event
        /// </summary>
        private void mpAiconParametersControl_ApplyAiconParametersRequested()
        {
            //<<< Check In.
            Check.IsTrue(mpAiconIntegration->IsObjectCreated(), "AiconIntegration is not created");
            Check.IsFalse(mpAiconIntegration->IsProcessing(), "AiconIntegration is processing");

            //<<< Raise event.
            if (ApplyAiconParametersRequested != null)
            {
                ApplyAiconParametersRequested();
            }
        }

        /// <summary>
        /// Respond to Cancel Parameters Requested event
        /// </summary>
        private void mpAiconParametersControl_CancelAiconParametersRequested()
        {
            //<<< Check In.
            Check.IsTrue(mpAiconIntegration->IsObjectCreated(), "AiconIntegration is not created");
            // Cancel runs the same local clean-up as Reset before its event is raised.
            Check.IsFalse(mpAiconIntegration->IsProcessing(), "AiconIntegration is processing");

            //<<< Update.
            mpAiconParametersControl.ResetLabelScaleValue();

            mpAiconParametersControl.ResetResults();

            mpAiconModelControl.UpdateAiconModel();

            //<<< Raise event.
            if (CancelAiconParametersRequested != null)
            {
                CancelAiconParametersRequested();
            }
        }

        /// <summary>
        /// Returns the containing form's native window handle, cast to the HWND__ pointer type, or
        /// null when the control is not on a form.
        /// </summary>
        private unsafe HWND__* GetParentFormHWND()
        {
            //>>> Local Variables.
            Form lParentForm;
            HWND__* lResult;

            lParentForm = FindForm();

            if (lParentForm != null)
            {
                lResult = (HWND__*)lParentForm.Handle.ToPointer();
            }
            else
            {
                lResult = null;
            }

            return (lResult);
        }

        /// <summary>
        /// The delegate runs on the worker thread. It registers that thread's id and the parent
        /// window with the integration, performs the native creation, unregisters, and only then
        /// publishes the code to mResult.
        /// </summary>
        private void CreateAiconModelWrapper()
        {
            StartAndWaitCreateAiconModel(delegate
            {
                Int32 lCode = 0;

                mpAiconIntegration->SetDialog(AppDomain.GetCurrentThreadId(), this.GetParentFormHWND());
                mpAiconIntegration->CreateAiconModel(mpProjectName, ref lCode);
                mpAiconIntegration->RemoveDialog();

                mResult = (AiconErrorCode.Type)lCode;
            });
        }

        /// <summary>
        /// Starts the delegate on a new highest-priority thread and does not return until it ends,
        /// so the caller behaves synchronously while the window stays responsive.
        /// </summary>
        private void StartAndWaitCreateAiconModel(ThreadStart ppWorkerThreadStart)
        {
            //>>> Local Variables.
            Thread lWorkerThread;

            lWorkerThread = new Thread(ppWorkerThreadStart);
            lWorkerThread.Priority = ThreadPriority.Highest;
            lWorkerThread.Start();

            WaitForThreadToComplete(lWorkerThread, false);
        }

        /// <summary>
        /// Same sequence as CreateAiconModelWrapper, but calling EditAiconModel.
        /// </summary>
        private void EditAiconModelWrapper()
        {
            StartAndWaitEditAiconModel(delegate
            {
                Int32 lCode = 0;

                mpAiconIntegration->SetDialog(AppDomain.GetCurrentThreadId(), this.GetParentFormHWND());
                mpAiconIntegration->EditAiconModel(mpProjectName, ref lCode);
                mpAiconIntegration->RemoveDialog();

                mResult = (AiconErrorCode.Type)lCode;
            });
        }

        /// <summary>
        /// Identical to StartAndWaitCreateAiconModel; the two differ only in the delegate they are
        /// given.
        /// </summary>
        private void StartAndWaitEditAiconModel(ThreadStart ppWorkerThreadStart)
        {
            //>>> Local Variables.
            Thread lWorkerThread;

            lWorkerThread = new Thread(ppWorkerThreadStart);
            lWorkerThread.Priority = ThreadPriority.Highest;
            lWorkerThread.Start();

            WaitForThreadToComplete(lWorkerThread, false);
        }

        /// <summary>
        /// Is Current Process Active.
        /// </summary>
        private Boolean IsCurrentProcessActive()
        {
            //<<< Check In.
            if (!mShowPopUps)
            {
                // With pop-ups disabled the result is always false. Otherwise it is the parent
                // form's visibility, and false when there is no parent form.
                return false;
            }

            //>>> Local Variables.
            Form lParentForm = FindForm();

            if (lParentForm != null)
            {
                return lParentForm.Visible;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Polls Join with a 10 ms timeout until the thread ends. It pumps pending messages between polls.
        /// </summary>
        private void WaitForThreadToComplete(Thread ppThread, Boolean pCreateWindow)
        {
            //<<< Wait for thread to complete, but process all of our messages so the
            //<<< GUI works correclty.
            while (!ppThread.Join(10))
            {
                // Pumping messages keeps the UI painting during a long native call. It also lets
                // other handlers on this thread, such as timer ticks and clicks, run before the
                // wait ends.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Each subscription here must be paired with DetachEventFromForm; removal matches the same
        /// handler method on this instance.
        /// </summary>
        private void AttachEventToForm(Form ppParentForm)
        {
            ppParentForm.Activated += this.ParentForm_Activated;
            ppParentForm.Deactivate += this.ParentForm_Deactivated;
        }

        private void AttachEventToControl(Control ppControl)
        {
            ppControl.LocationChanged += this.ParentForm_LocationChanged;
        }

        private void DetachEventFromForm(Form ppParentForm)
        {
            ppParentForm.Activated -= this.ParentForm_Activated;
            ppParentForm.Deactivate -= this.ParentForm_Deactivated;
        }

        private void DetachEventFromControl(Control ppControl)
        {
            ppControl.LocationChanged -= this.ParentForm_LocationChanged;
        }

        private void ParentForm_Activated(Object sender, EventArgs e)
        {
            mParentFormActive = true;
        }

        private void ParentForm_Deactivated(Object sender, EventArgs e)
        {
            mParentFormActive = false;
        }

        private void ParentForm_Move(Object sender, EventArgs e)
        {
        }

        private void ParentForm_LocationChanged(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Main Timer for all Aicon dialogs to update interface.
        /// </summary>
        private void mpUpdateTimer_Tick(Object sender, EventArgs e)
        {
            try
            {
                // The flag is cleared before UpdateInterface runs, so a failing refresh shows its
                // warning once rather than on every tick.
                if (mNeedUpdateInterface)
                {
                    mNeedUpdateInterface = false;

                    this.UpdateInterface();
                }
            }
            catch (Exception lException)
            {
                String lMessage;

                // The UpdateTimerError resource text is followed by a newline and the exception
                // message.
                lMessage = mpResourceManager.GetString("UpdateTimerError") + "\n" +
                    lException.Message;

                MessageBox.Show(lMessage, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
       }

        #endregion

        #region Component Designer generated code

        private System.Windows.Forms.TabControl mpTabControl;
        private System.Windows.Forms.TabPage mpPhotoTabPage;
        private AiconPhotoControl mpAiconPhotoControl;
        private System.Windows.Forms.TabPage mpParametersTabPage;
        private AiconParametersControl mpAiconParametersControl;
        private System.Windows.Forms.TabPage mpModelDisplayTabPage;
        private AiconModelControl mpAiconModelControl;
        /// <summary>
        /// Enabled in InitializeComponent with no Interval set, so it ticks at the Windows Forms
        /// default of 100 ms on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer mpUpdateTimer;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Layout values come from the resx through ComponentResourceManager.ApplyResources. This
        /// method also wires the photo-deleted event and the four parameter-request events to the
        /// private handlers above, which is what routes child requests outward.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AiconControl));
            this.mpTabControl = new System.Windows.Forms.TabControl();
            this.mpPhotoTabPage = new System.Windows.Forms.TabPage();
            this.mpParametersTabPage = new System.Windows.Forms.TabPage();
            this.mpModelDisplayTabPage = new System.Windows.Forms.TabPage();
            this.mpAiconPhotoControl = new AiconPhotoControl();
            this.mpAiconParametersControl = new AiconParametersControl();
            this.mpAiconModelControl = new AiconModelControl();
            this.mpUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.mpTabControl.SuspendLayout();
            this.SuspendLayout();
            // mpTabControl
            this.mpTabControl.AccessibleDescription = null;
            this.mpTabControl.AccessibleName = null;
            resources.ApplyResources(this.mpTabControl, "mpTabControl");
            this.mpTabControl.BackgroundImage = null;
            this.mpTabControl.Controls.Add(this.mpPhotoTabPage);
            this.mpTabControl.Controls.Add(this.mpParametersTabPage);
            this.mpTabControl.Controls.Add(this.mpModelDisplayTabPage);
            this.mpTabControl.Font = null;
            this.mpTabControl.Name = "mpTabControl";
            this.mpTabControl.SelectedIndex = 0;
            // mpPhotoTabPage
            this.mpPhotoTabPage.AccessibleDescription = null;
            this.mpPhotoTabPage.AccessibleName = null;
            resources.ApplyResources(this.mpPhotoTabPage, "mpPhotoTabPage");
            this.mpPhotoTabPage.BackgroundImage = null;
            this.mpPhotoTabPage.Font = null;
            this.mpPhotoTabPage.Controls.Add(this.mpAiconPhotoControl);
            this.mpPhotoTabPage.Name = "mpPhotoTabPage";
            this.mpPhotoTabPage.UseVisualStyleBackColor = true;
            // mpParametersTabPage
            this.mpParametersTabPage.AccessibleDescription = null;
            this.mpParametersTabPage.AccessibleName = null;
            resources.ApplyResources(this.mpParametersTabPage, "mpParametersTabPage");
            this.mpParametersTabPage.BackgroundImage = null;
            this.mpParametersTabPage.Font = null;
            this.mpParametersTabPage.Controls.Add(this.mpAiconParametersControl);
            this.mpParametersTabPage.Name = "mpParametersTabPage";
            this.mpParametersTabPage.UseVisualStyleBackColor = true;
            // mpModelDisplayTabPage
            this.mpModelDisplayTabPage.AccessibleDescription = null;
            this.mpModelDisplayTabPage.AccessibleName = null;
            resources.ApplyResources(this.mpModelDisplayTabPage, "mpModelDisplayTabPage");
            this.mpModelDisplayTabPage.BackgroundImage = null;
            this.mpModelDisplayTabPage.Font = null;
            this.mpModelDisplayTabPage.Controls.Add(this.mpAiconModelControl);
            this.mpModelDisplayTabPage.Name = "mpModelDisplayTabPage";
            this.mpModelDisplayTabPage.UseVisualStyleBackColor = true;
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
            // AiconControl
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.mpTabControl);
            this.Font = null;
            this.Name = "AiconControl";
            this.mpTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
