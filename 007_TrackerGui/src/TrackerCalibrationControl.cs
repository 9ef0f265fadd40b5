/*
 * Runs a tracker calibration session inside a user control. It holds a native calibration pointer,
 * turns the calibration's status, progress and error notifications into UI work, and draws the
 * tracker model and calibration aids in a front and a top 3D viewer. AttachSensorCalibration
 * passes the unmanaged pointers of three managed callbacks to the calibration and rebuilds both
 * viewers' command lists; given zero, it leaves only the background. Notifications may arrive off
 * the UI thread, so UpdateControl and RefreshDisplay re-post themselves with BeginInvoke and use
 * flags to keep at most one queued call each. Cancel, the canceled state and disposal pass null
 * pointers back through the same three calls before dropping the pointer.
 */
using System;
using System.Text;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using cts;
using UtilitiesCli;
using UtilitiesGui;
using ProcessGui;
using Viewer3d;
using PhotoDisplay;

namespace TrackerGui
{
    public partial class TrackerCalibrationControl : UserControl
    {
        /// <summary>
        /// Shared sub-registry name. UpdateViewer3dCommands passes this static value, not the
        /// instance copy, to every background command.
        /// </summary>
        private static String spSubRegistryPath = "VxScanViewer";

        internal TrackerManagerGui mpTrackerManagerGui;
        /// <summary>
        /// Zero means no calibration is attached. The button handlers, the status handler and the
        /// command builders check for zero before using it.
        /// </summary>
        internal unsafe InternalSensorCalibration* mpSensorCalibration;
        private ResourceManager mpStringManager;
        private ResourceManager mpImageManager;
        private ResourceManager mpModelManager;
        private String mpSubRegistryPath;
        /// <summary>
        /// True while an UpdateControl call is posted to the UI thread and has not yet run, so
        /// repeated cross-thread requests post only one.
        /// </summary>
        private bool mUpdateRequested;
        /// <summary>
        /// True while RefreshDisplay is redrawing on the UI thread; a call made on that thread
        /// during the redraw is dropped.
        /// </summary>
        private bool mInRefresh;
        /// <summary>
        /// Same role as mUpdateRequested, for posted RefreshDisplay calls.
        /// </summary>
        private bool mRefreshRequested;
        private TrackerCalibrationUpdate mpTrackerCalibrationUpdate;
        private TrackerCalibrationModelControl mpTrackerCalibrationModelControl;
        /// <summary>
        /// The three callbacks are created once in the constructor and live as long as the control.
        /// Their unmanaged pointers go to each attached calibration, and their ManagedNotification
        /// events lead to the three handlers below.
        /// </summary>
        private ManagedCallback mpCalibrationStatusCallback;
        private ManagedCallback mpCalibrationProgressCallback;
        private ManagedCallback mpCalibrationErrorCallback;
        /// <summary>
        /// Passed to every scale bar command. It is the same object that the constructor flips, so
        /// the commands see the flipped image.
        /// </summary>
        private Bitmap mpOverExposedBitmap;

        /// <summary>
        /// All fields get a value before InitializeComponent runs. If a later step throws, the
        /// finally block disposes the base control and the exception still propagates.
        /// </summary>
        public unsafe TrackerCalibrationControl(TrackerManagerGui ppTrackerGui)
        {
            mpTrackerManagerGui = ppTrackerGui;
            // Stays zero until AttachSensorCalibration is given a calibration.
            mpSensorCalibration = (InternalSensorCalibration*)0;
            mpStringManager = ppTrackerGui.GetStringManager();
            mpImageManager = ppTrackerGui.GetImageManager();
            mpModelManager = ppTrackerGui.GetModelManager();
            mpSubRegistryPath = spSubRegistryPath;
            mUpdateRequested = false;
            mInRefresh = false;
            mRefreshRequested = false;
            mpTrackerCalibrationUpdate = null;
            mpTrackerCalibrationModelControl = null;
            mpCalibrationStatusCallback = new ManagedCallback();
            mpCalibrationProgressCallback = new ManagedCallback();
            mpCalibrationErrorCallback = new ManagedCallback();
            mpOverExposedBitmap = null;
            bool success = false;
            try
            {
                InitializeComponent();
                // Must exist before InitializeControls, which ends with UpdateControl.
                // UpdateControl does nothing while this field is null.
                mpTrackerCalibrationUpdate = new TrackerCalibrationUpdate(this);
                InitializeControls();
                // Created after the viewers. AttachSensorCalibration and the refresh and status
                // paths forward to it only when it is not null.
                mpTrackerCalibrationModelControl = new TrackerCalibrationModelControl();
                // These handlers are removed again in CleanUp, using new delegates that compare
                // equal to these ones (same method, same target).
                mpCalibrationStatusCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(this.mpCalibrationStatusCallback_Notification);
                mpCalibrationProgressCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(this.mpCalibrationProgressCallback_Notification);
                mpCalibrationErrorCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate(this.mpCalibrationErrorCallback_Notification);
                // The bitmap is looked up by its string key. Rotate180FlipX, a 180° turn followed
                // by a horizontal flip, amounts to a vertical flip.
                Bitmap tmpBitmap = Utilities.GetBitmapFromStringTable("iOverexposed", mpImageManager);
                mpOverExposedBitmap = tmpBitmap;
                tmpBitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
                success = true;
            }
            finally
            {
                // The base.Dispose call is non-virtual, so the override below and its CleanUp do
                // not run for a failed construction.
                if (!success)
                    base.Dispose(true);
            }
        }

        public delegate void UpdateRequestedDelegate();
        /// <summary>
        /// Raised at the end of each status notification, unless the calibration was canceled.
        /// </summary>
        public event UpdateRequestedDelegate UpdateRequestedEvent;

        protected void raise_UpdateRequestedEvent()
        {
            // The handler list is copied to a local so that a handler removed between the null
            // check and the call cannot leave a null to invoke.
            UpdateRequestedDelegate eventHandlerTemp = UpdateRequestedEvent;
            if (eventHandlerTemp != null)
                eventHandlerTemp();
        }

        public delegate void CalibrationStoppedDelegate();
        /// <summary>
        /// Raised by the cancel button and when a status notification finds the canceled state.
        /// </summary>
        public event CalibrationStoppedDelegate CalibrationStoppedEvent;

        protected void raise_CalibrationStoppedEvent()
        {
            CalibrationStoppedDelegate eventHandlerTemp = CalibrationStoppedEvent;
            if (eventHandlerTemp != null)
                eventHandlerTemp();
        }

        //cleanup any resources being used.
        private unsafe void CleanUp()
        {
            // Passes null pointers through jm, jl and jk, the calls that AttachSensorCalibration
            // makes with the callback pointers. This runs before the callback objects are disposed
            // further down.
            if (mpSensorCalibration != (InternalSensorCalibration*)0)
            {
                Module1.jm(mpSensorCalibration, (CallbackBase*)0);
                Module1.jl(mpSensorCalibration, (CallbackBase*)0);
                Module1.jk(mpSensorCalibration, (CallbackBase*)0);
                mpSensorCalibration = (InternalSensorCalibration*)0;
            }
            mpCalibrationStatusCallback.ManagedNotification -= new ManagedCallback.ManagedNotificationDelegate(this.mpCalibrationStatusCallback_Notification);
            mpCalibrationProgressCallback.ManagedNotification -= new ManagedCallback.ManagedNotificationDelegate(this.mpCalibrationProgressCallback_Notification);
            mpCalibrationErrorCallback.ManagedNotification -= new ManagedCallback.ManagedNotificationDelegate(this.mpCalibrationErrorCallback_Notification);
            if (mpCalibrationStatusCallback != null)
            {
                mpCalibrationStatusCallback.Dispose();
            }
            if (mpCalibrationProgressCallback != null)
            {
                mpCalibrationProgressCallback.Dispose();
            }
            if (mpCalibrationErrorCallback != null)
            {
                mpCalibrationErrorCallback.Dispose();
            }
            // Nulled after disposal, so later refresh or status work skips the model control.
            if (mpTrackerCalibrationModelControl != null)
            {
                mpTrackerCalibrationModelControl.Dispose();
                mpTrackerCalibrationModelControl = null;
            }
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// Switches to a new calibration, or to none when given zero. Any old calibration first
        /// gets null pointers through jm, jl and jk; a non-zero new one gets the status, progress
        /// and error callback pointers. Passing the current pointer again clears it and then sets
        /// it again.
        /// </summary>
        public unsafe void AttachSensorCalibration(InternalSensorCalibration* ppSensorCalibration)
        {
            if (mpSensorCalibration != (InternalSensorCalibration*)0)
            {
                Module1.jm(mpSensorCalibration, (CallbackBase*)0);
                Module1.jl(mpSensorCalibration, (CallbackBase*)0);
                Module1.jk(mpSensorCalibration, (CallbackBase*)0);
            }
            // Stored before the viewer rebuild, so UpdateViewer3dCommands sees the new pointer.
            mpSensorCalibration = ppSensorCalibration;
            if (ppSensorCalibration != (InternalSensorCalibration*)0)
            {
                if (mpTrackerCalibrationModelControl != null)
                {
                    // The model control is attached before the callback pointers are handed over.
                    mpTrackerCalibrationModelControl.AttachSensorCalibration(ppSensorCalibration);
                }
                Module1.jm(mpSensorCalibration, (CallbackBase*)mpCalibrationStatusCallback.GetUnmanagedCallback());
                Module1.jl(mpSensorCalibration, (CallbackBase*)mpCalibrationProgressCallback.GetUnmanagedCallback());
                Module1.jk(mpSensorCalibration, (CallbackBase*)mpCalibrationErrorCallback.GetUnmanagedCallback());
                // False gives both viewers the full command set. The detach branch passes true,
                // which leaves only the background.
                UpdateViewer3dCommands(false);
                UpdateControl();
            }
            else
            {
                if (mpTrackerCalibrationModelControl != null)
                {
                    mpTrackerCalibrationModelControl.AttachSensorCalibration((InternalSensorCalibration*)0);
                }
                UpdateViewer3dCommands(true);
            }
        }

        public void UpdateControl()
        {
            // This does nothing until the constructor has created mpTrackerCalibrationUpdate.
            if (mpTrackerCalibrationUpdate != null)
            {
                // Example: three status notifications arrive from another thread before the UI
                // thread runs. Only the first posts a BeginInvoke, because the flag stays true
                // until the posted call clears it.
                if (this.InvokeRequired == true)
                {
                    //Delay update request to be processed by main thread
                    if (mUpdateRequested == false)
                    {
                        mUpdateRequested = true;
                        this.BeginInvoke(new System.Windows.Forms.MethodInvoker(UpdateControl));
                    }
                }
                else
                {
                    // The update is skipped while one is already running. mUpdateRequested is
                    // cleared first, so cross-thread requests made during an update queue another.
                    mUpdateRequested = false;
                    // Copied to a local before the busy check and the update call.
                    TrackerCalibrationUpdate tmpTrackerCalibrationUpdate = mpTrackerCalibrationUpdate;
                    if (tmpTrackerCalibrationUpdate.IsCurrentlyUpdating() == false)
                    {
                        tmpTrackerCalibrationUpdate.Update();
                    }
                }
            }
        }

        public void RefreshDisplay()
        {
            // Same posting pattern as UpdateControl. Example: a burst of progress notifications
            // from another thread leads to one queued redraw.
            if (this.InvokeRequired == true)
            {
                //Delay redisplay request to be processed by main thread
                if (mRefreshRequested == false)
                {
                    mRefreshRequested = true;
                    this.BeginInvoke(new System.Windows.Forms.MethodInvoker(RefreshDisplay));
                }
            }
            else
            {
                mRefreshRequested = false;
                // A call made on the UI thread while a redraw is already running is dropped, not
                // queued.
                if (mInRefresh == false)
                {
                    mInRefresh = true;
                    mpFrontViewer3dControl.RefreshDisplay();
                    mpTopViewer3dControl.RefreshDisplay();
                    if (mpTrackerCalibrationModelControl != null)
                    {
                        // The model control is told about progress on each redraw that actually
                        // runs.
                        mpTrackerCalibrationModelControl.ProgressChanged();
                    }
                    // mRefreshRequested is cleared before the redraw, so requests that arrive
                    // during it are queued rather than dropped.
                    mInRefresh = false;
                }
            }
        }

        /// <summary>
        /// Refreshes the control and rebuilds both command lists. The model and the aids appear
        /// only if a calibration is attached.
        /// </summary>
        public void StartCalibration()
        {
            UpdateControl();
            UpdateViewer3dCommands(false);
        }

        /// <summary>
        /// Returns true only when a calibration is attached and jo returns StateInitializing. Any
        /// other state, or no calibration, gives false.
        /// </summary>
        public unsafe bool IsPossibleToChangeParameters()
        {
            if ((mpSensorCalibration != (InternalSensorCalibration*)0) && (Module1.jo(mpSensorCalibration) == PublicSensorCalib.State.StateInitializing))
                return true;
            return false;
        }

        public TrackerCalibrationModelControl GetTrackerCalibrationModelControl()
        {
            return mpTrackerCalibrationModelControl;
        }

        #region Create and delete user interface

        /// <summary>
        /// The two viewers are created here, not in InitializeComponent. Both get the same settings
        /// and are docked to fill their designer panels. This method ends with UpdateControl, which
        /// needs mpTrackerCalibrationUpdate to exist already.
        /// </summary>
        private void InitializeControls()
        {
            mpFrontViewer3dControl = new Viewer3dControl();
            mpFrontViewer3dControl.BackColor = System.Drawing.SystemColors.ControlDark;
            mpFrontViewer3dControl.CurrentMoveMode = MoveMode.Move3D;
            mpFrontViewer3dControl.Dock = System.Windows.Forms.DockStyle.Fill;
            mpFrontViewer3dControl.DrawAxisSystem = true;
            mpFrontViewer3dControl.ManipulationMode = TransformationMode.MoveViewpoint;
            mpFrontViewer3dControl.Name = "mpFrontViewer3dControl";
            mpFrontViewerPanel.Controls.Add(mpFrontViewer3dControl);
            mpTopViewer3dControl = new Viewer3dControl();
            mpTopViewer3dControl.BackColor = System.Drawing.SystemColors.ControlDark;
            mpTopViewer3dControl.CurrentMoveMode = MoveMode.Move3D;
            mpTopViewer3dControl.Dock = System.Windows.Forms.DockStyle.Fill;
            mpTopViewer3dControl.DrawAxisSystem = true;
            mpTopViewer3dControl.ManipulationMode = TransformationMode.MoveViewpoint;
            mpTopViewer3dControl.Name = "mpTopViewer3dControl";
            mpTopViewerPanel.Controls.Add(mpTopViewer3dControl);
            UpdateControl();
        }

        /// <summary>
        /// The viewpoint is updated first. Each viewer's list is then rebuilt between
        /// BeginUpdateCommands and EndUpdateCommands. The background always goes in; the model
        /// parts and calibration aids are added only when pClearViewer is false and a pointer is
        /// attached.
        /// </summary>
        private unsafe void UpdateViewer3dCommands(bool pClearViewer)
        {
            UpdateViewer3dViewpoint(pClearViewer);

            mpFrontViewer3dControl.BeginUpdateCommands();
            mpFrontViewer3dControl.ClearCommands();
            mpFrontViewer3dControl.AddCommand(new DrawBackgroundCommand(spSubRegistryPath));
            if ((pClearViewer == false) && (mpSensorCalibration != (InternalSensorCalibration*)0))
            {
                // Five model entries, looked up by key in mpModelManager: one in gray, two in
                // black and two in light gray.
                mpFrontViewer3dControl.AddCommand(new DrawObjModelCommand(mpModelManager, "ctrack_corps",
                    new Color3d(System.Drawing.Color.Gray), true));
                mpFrontViewer3dControl.AddCommand(new DrawObjModelCommand(mpModelManager, "ctrack_cote_droite",
                    new Color3d(System.Drawing.Color.Black), true));
                mpFrontViewer3dControl.AddCommand(new DrawObjModelCommand(mpModelManager, "ctrack_cote_gauche",
                    new Color3d(System.Drawing.Color.Black), true));
                mpFrontViewer3dControl.AddCommand(new DrawObjModelCommand(mpModelManager, "ctrack_lentille_droite",
                    new Color3d(System.Drawing.Color.LightGray), true));
                mpFrontViewer3dControl.AddCommand(new DrawObjModelCommand(mpModelManager, "ctrack_lentille_gauche",
                    new Color3d(System.Drawing.Color.LightGray), true));
                // The scale bar gets black, white and an orange of RGB (192, 96, 0), plus the
                // flipped overexposure bitmap.
                mpFrontViewer3dControl.AddCommand(new DrawScaleBarCommand(mpSensorCalibration,
                    new Color3d(System.Drawing.Color.Black), new Color3d(System.Drawing.Color.White),
                    new Color3d(System.Drawing.Color.FromArgb(192, 96, 0)), mpOverExposedBitmap));
                // Both helper box colors have alpha 160 of 255, about 63% opaque. One is mostly
                // green (50, 220, 50) and one mostly red (220, 50, 50).
                mpFrontViewer3dControl.AddCommand(new DrawHelperBoxCommand(mpSensorCalibration,
                    new Color3d(System.Drawing.Color.FromArgb(160, 50, 220, 50)),
                    new Color3d(System.Drawing.Color.FromArgb(160, 220, 50, 50))));
                mpFrontViewer3dControl.AddCommand(new DrawHelperArrowCommand(mpSensorCalibration,
                    new Color3d(System.Drawing.Color.Yellow)));
            }

            mpFrontViewer3dControl.EndUpdateCommands();

            mpTopViewer3dControl.BeginUpdateCommands();
            mpTopViewer3dControl.ClearCommands();
            mpTopViewer3dControl.AddCommand(new DrawBackgroundCommand(spSubRegistryPath));
            if ((pClearViewer == false) && (mpSensorCalibration != (InternalSensorCalibration*)0))
            {
                mpTopViewer3dControl.AddCommand(new DrawObjModelCommand(mpModelManager, "ctrack_corps",
                    new Color3d(System.Drawing.Color.Gray), true));
                mpTopViewer3dControl.AddCommand(new DrawObjModelCommand(mpModelManager, "ctrack_cote_droite",
                    new Color3d(System.Drawing.Color.Black), true));
                mpTopViewer3dControl.AddCommand(new DrawObjModelCommand(mpModelManager, "ctrack_cote_gauche",
                    new Color3d(System.Drawing.Color.Black), true));
                mpTopViewer3dControl.AddCommand(new DrawObjModelCommand(mpModelManager, "ctrack_lentille_droite",
                    new Color3d(System.Drawing.Color.LightGray), true));
                mpTopViewer3dControl.AddCommand(new DrawObjModelCommand(mpModelManager, "ctrack_lentille_gauche",
                    new Color3d(System.Drawing.Color.LightGray), true));
                mpTopViewer3dControl.AddCommand(new DrawScaleBarCommand(mpSensorCalibration,
                    new Color3d(System.Drawing.Color.Black), new Color3d(System.Drawing.Color.White),
                    new Color3d(System.Drawing.Color.FromArgb(192, 96, 0)), mpOverExposedBitmap));
                mpTopViewer3dControl.AddCommand(new DrawHelperBoxCommand(mpSensorCalibration,
                    new Color3d(System.Drawing.Color.FromArgb(160, 50, 220, 50)),
                    new Color3d(System.Drawing.Color.FromArgb(160, 220, 50, 50))));
                mpTopViewer3dControl.AddCommand(new DrawHelperArrowCommand(mpSensorCalibration,
                    new Color3d(System.Drawing.Color.Yellow)));
                // Only the top viewer gets the progress command, so its list holds one more
                // command than the front list.
                mpTopViewer3dControl.AddCommand(new DrawCalibrationProgressCommand(mpSensorCalibration));
            }
            mpTopViewer3dControl.EndUpdateCommands();
        }

        #endregion

        #region Handle calibration state change and error

        /// <summary>
        /// Posted through BeginInvoke, so the dialog opens on the UI thread, with its title from
        /// the string table and the parent form as owner.
        /// </summary>
        private void ShowErrorMessage(String pErrorText)
        {
            ExceptionForm.Show(mpStringManager.GetString("TrackerCalibrationFailed"),
                pErrorText, this.ParentForm);
        }

        /// <summary>
        /// Reads the pointer once into a local, then switches on jo's result. pData is not used by
        /// this handler or the other two.
        /// </summary>
        private unsafe void mpCalibrationStatusCallback_Notification(UInt32 pData)
        {
            InternalSensorCalibration* tmpSensorCalibration = mpSensorCalibration;
            if (tmpSensorCalibration != (InternalSensorCalibration*)0)
            {
                switch (Module1.jo(tmpSensorCalibration))
                {
                case PublicSensorCalib.State.StateFinished:
                    // AskToSaveResult is queued to the UI thread. Control then falls through to
                    // the model, control and event updates below.
                    this.BeginInvoke(new System.Windows.Forms.MethodInvoker(AskToSaveResult));
                    break;
                // Failed and Error take the same path. The message text is read before the next
                // call on the calibration, and the dialog showing it is queued to the UI thread.
                case PublicSensorCalib.State.StateFailed:
                case PublicSensorCalib.State.StateError:
                    this.BeginInvoke(new Action<String>(ShowErrorMessage), new String(Module1.jg(tmpSensorCalibration)));
                    Module1.jh(tmpSensorCalibration);
                    break;
                case PublicSensorCalib.State.StateAccepted:
                    //Do nothing
                    break;
                // The same teardown as the cancel button. The early return skips StatusChanged,
                // UpdateControl and UpdateRequestedEvent, so only CalibrationStoppedEvent is
                // raised.
                case PublicSensorCalib.State.StateCanceled:
                {
                    Module1.jf(mpSensorCalibration);
                    Module1.jm(mpSensorCalibration, (CallbackBase*)0);
                    Module1.jl(mpSensorCalibration, (CallbackBase*)0);
                    Module1.jk(mpSensorCalibration, (CallbackBase*)0);
                    mpSensorCalibration = (InternalSensorCalibration*)0;
                    raise_CalibrationStoppedEvent();
                    return;
                }
                }
            }

            // Reached for every state except canceled, and also when no calibration is attached.
            if (mpTrackerCalibrationModelControl != null)
            {
                mpTrackerCalibrationModelControl.StatusChanged();
            }
            UpdateControl();
            raise_UpdateRequestedEvent();
        }

        /// <summary>
        /// Progress only redraws the viewers. Control state and events are left alone.
        /// </summary>
        private void mpCalibrationProgressCallback_Notification(UInt32 pData)
        {
            RefreshDisplay();
        }

        private unsafe void mpCalibrationErrorCallback_Notification(UInt32 pData)
        {
            // Error notifications only queue the message, read now. Unlike the status path, they
            // do not change the state or ask for an update.
            this.BeginInvoke(new Action<String>(ShowErrorMessage), new String(Module1.jg(mpSensorCalibration)));
        }

        #endregion

        #region Handle button events

        /// <summary>
        /// jh is called only in StateReceivingData. The control update and the full command rebuild
        /// run in every case, even with no calibration attached.
        /// </summary>
        private unsafe void mpResetButton_Click(object sender, EventArgs e)
        {
            InternalSensorCalibration* tmpSensorCalibration = mpSensorCalibration;
            if ((tmpSensorCalibration != (InternalSensorCalibration*)0) &&
                (Module1.jo(tmpSensorCalibration) == PublicSensorCalib.State.StateReceivingData))
            {
                Module1.jh(mpSensorCalibration);
            }
            UpdateControl();
            UpdateViewer3dCommands(false);
        }

        /// <summary>
        /// Calls je, jd or jc depending on whether jo returns Initializing, Running or
        /// ReceivingData. Other states, or no calibration, do nothing. This handler does not
        /// refresh the control itself.
        /// </summary>
        private unsafe void mpSuspendButton_Click(object sender, EventArgs e)
        {
            InternalSensorCalibration* tmpSensorCalibration = mpSensorCalibration;
            if (tmpSensorCalibration != (InternalSensorCalibration*)0)
            {
                PublicSensorCalib.State tmpState = Module1.jo(tmpSensorCalibration);
                switch (tmpState)
                {
                case PublicSensorCalib.State.StateInitializing:
                    Module1.je(mpSensorCalibration);
                    break;
                case PublicSensorCalib.State.StateRunning:
                    Module1.jd(mpSensorCalibration);
                    break;
                case PublicSensorCalib.State.StateReceivingData:
                    Module1.jc(mpSensorCalibration);
                    break;
                }
            }
        }

        /// <summary>
        /// jf comes first, then null pointers through jm, jl and jk, and then the pointer is
        /// dropped. CalibrationStoppedEvent is raised even when no calibration was attached.
        /// </summary>
        private unsafe void mpCancelButton_Click(object sender, EventArgs e)
        {
            InternalSensorCalibration* tmpSensorCalibration = mpSensorCalibration;
            if (tmpSensorCalibration != (InternalSensorCalibration*)0)
            {
                Module1.jf(tmpSensorCalibration);
                Module1.jm(mpSensorCalibration, (CallbackBase*)0);
                Module1.jl(mpSensorCalibration, (CallbackBase*)0);
                Module1.jk(mpSensorCalibration, (CallbackBase*)0);
                mpSensorCalibration = (InternalSensorCalibration*)0;
            }
            raise_CalibrationStoppedEvent();
        }

        #endregion

        #region Event handling

        /// <summary>
        /// A resize only asks for a control update. It posts nothing if called off the UI thread
        /// while a request is already queued.
        /// </summary>
        private void TrackerCalibrationControl_Resize(object sender, EventArgs e)
        {
            UpdateControl();
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrackerCalibrationControl));
            this.mpViewerPanel = new System.Windows.Forms.Panel();
            this.mpTopViewerPanel = new System.Windows.Forms.Panel();
            this.mpFrontViewerPanel = new System.Windows.Forms.Panel();
            this.mpBottomPanel = new System.Windows.Forms.Panel();
            this.mpResetButton = new System.Windows.Forms.Button();
            this.mpCalibrationStatusTextBox = new System.Windows.Forms.TextBox();
            this.mpSuspendButton = new System.Windows.Forms.Button();
            this.mpCancelButton = new System.Windows.Forms.Button();
            this.mpViewerPanel.SuspendLayout();
            this.mpBottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mpViewerPanel
            // 
            this.mpViewerPanel.AccessibleDescription = null;
            this.mpViewerPanel.AccessibleName = null;
            resources.ApplyResources(this.mpViewerPanel, "mpViewerPanel");
            this.mpViewerPanel.BackgroundImage = null;
            this.mpViewerPanel.Controls.Add(this.mpTopViewerPanel);
            this.mpViewerPanel.Controls.Add(this.mpFrontViewerPanel);
            this.mpViewerPanel.Font = null;
            this.mpViewerPanel.Name = "mpViewerPanel";
            // 
            // mpTopViewerPanel
            // 
            this.mpTopViewerPanel.AccessibleDescription = null;
            this.mpTopViewerPanel.AccessibleName = null;
            resources.ApplyResources(this.mpTopViewerPanel, "mpTopViewerPanel");
            this.mpTopViewerPanel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.mpTopViewerPanel.BackgroundImage = null;
            this.mpTopViewerPanel.Font = null;
            this.mpTopViewerPanel.Name = "mpTopViewerPanel";
            // 
            // mpFrontViewerPanel
            // 
            this.mpFrontViewerPanel.AccessibleDescription = null;
            this.mpFrontViewerPanel.AccessibleName = null;
            resources.ApplyResources(this.mpFrontViewerPanel, "mpFrontViewerPanel");
            this.mpFrontViewerPanel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.mpFrontViewerPanel.BackgroundImage = null;
            this.mpFrontViewerPanel.Font = null;
            this.mpFrontViewerPanel.Name = "mpFrontViewerPanel";
            // 
            // mpBottomPanel
            // 
            this.mpBottomPanel.AccessibleDescription = null;
            this.mpBottomPanel.AccessibleName = null;
            resources.ApplyResources(this.mpBottomPanel, "mpBottomPanel");
            this.mpBottomPanel.BackgroundImage = null;
            this.mpBottomPanel.Controls.Add(this.mpResetButton);
            this.mpBottomPanel.Controls.Add(this.mpCalibrationStatusTextBox);
            this.mpBottomPanel.Controls.Add(this.mpSuspendButton);
            this.mpBottomPanel.Controls.Add(this.mpCancelButton);
            this.mpBottomPanel.Font = null;
            this.mpBottomPanel.Name = "mpBottomPanel";
            // 
            // mpResetButton
            // 
            this.mpResetButton.AccessibleDescription = null;
            this.mpResetButton.AccessibleName = null;
            resources.ApplyResources(this.mpResetButton, "mpResetButton");
            this.mpResetButton.BackgroundImage = null;
            this.mpResetButton.Font = null;
            this.mpResetButton.Name = "mpResetButton";
            this.mpResetButton.UseVisualStyleBackColor = true;
            this.mpResetButton.Click += new System.EventHandler(this.mpResetButton_Click);
            // 
            // mpCalibrationStatusTextBox
            // 
            this.mpCalibrationStatusTextBox.AccessibleDescription = null;
            this.mpCalibrationStatusTextBox.AccessibleName = null;
            resources.ApplyResources(this.mpCalibrationStatusTextBox, "mpCalibrationStatusTextBox");
            this.mpCalibrationStatusTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.mpCalibrationStatusTextBox.BackgroundImage = null;
            this.mpCalibrationStatusTextBox.CausesValidation = false;
            this.mpCalibrationStatusTextBox.Font = null;
            this.mpCalibrationStatusTextBox.Name = "mpCalibrationStatusTextBox";
            this.mpCalibrationStatusTextBox.ReadOnly = true;
            this.mpCalibrationStatusTextBox.TabStop = false;
            // 
            // mpSuspendButton
            // 
            this.mpSuspendButton.AccessibleDescription = null;
            this.mpSuspendButton.AccessibleName = null;
            resources.ApplyResources(this.mpSuspendButton, "mpSuspendButton");
            this.mpSuspendButton.BackgroundImage = null;
            this.mpSuspendButton.Font = null;
            this.mpSuspendButton.Name = "mpSuspendButton";
            this.mpSuspendButton.UseVisualStyleBackColor = true;
            this.mpSuspendButton.Click += new System.EventHandler(this.mpSuspendButton_Click);
            // 
            // mpCancelButton
            // 
            this.mpCancelButton.AccessibleDescription = null;
            this.mpCancelButton.AccessibleName = null;
            resources.ApplyResources(this.mpCancelButton, "mpCancelButton");
            this.mpCancelButton.BackgroundImage = null;
            this.mpCancelButton.Font = null;
            this.mpCancelButton.Name = "mpCancelButton";
            this.mpCancelButton.UseVisualStyleBackColor = true;
            this.mpCancelButton.Click += new System.EventHandler(this.mpCancelButton_Click);
            // 
            // TrackerCalibrationControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.mpViewerPanel);
            this.Controls.Add(this.mpBottomPanel);
            this.Font = null;
            this.Name = "TrackerCalibrationControl";
            this.Resize += new System.EventHandler(this.TrackerCalibrationControl_Resize);
            this.mpViewerPanel.ResumeLayout(false);
            this.mpBottomPanel.ResumeLayout(false);
            this.mpBottomPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        internal System.Windows.Forms.Panel mpViewerPanel;
        internal System.Windows.Forms.Panel mpTopViewerPanel;
        internal System.Windows.Forms.Panel mpFrontViewerPanel;
        /// <summary>
        /// The two viewer fields are filled by InitializeControls, after InitializeComponent has
        /// created their host panels.
        /// </summary>
        internal Viewer3dControl mpFrontViewer3dControl;
        internal Viewer3dControl mpTopViewer3dControl;
        internal System.Windows.Forms.Panel mpBottomPanel;
        internal System.Windows.Forms.TextBox mpCalibrationStatusTextBox;
        internal System.Windows.Forms.Button mpResetButton;
        internal System.Windows.Forms.Button mpSuspendButton;
        internal System.Windows.Forms.Button mpCancelButton;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // With disposing true, CleanUp runs and the base is disposed in finally even if
            // CleanUp throws; the return skips the second call. With false, only the base is
            // disposed and CleanUp does not run.
            if (disposing)
            {
                try
                {
                    CleanUp();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }
        #endregion
    }
}
