using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System;
using System.Runtime.InteropServices;
using Object = System.Object;
using tvmet;
using Graphic;
using ProcessGui;

namespace Viewer3d
{
	public unsafe partial class Viewer3dControl : System.Windows.Forms.UserControl
	{
		internal Viewer3dPainter mpPainter;
		private bool mInitialized;
		private bool mDelayedRefreshNeeded;
		private bool mReactivateCommand;
		private bool mReactivateCommandRequested;
		private bool mQuickRendering;
		private bool mQuickRenderingEnable;
		private bool mContextMenuVisible;
		private bool mEnableContextMenu;
		private bool mDrawAxisSystem;
		private bool mCenterViewpointEnabled;
		private TransformationMode mManipulationMode;
		private MoveMode mCurrentMoveMode;
		private Viewer3dColorForm mpColorForm;
		private Color3d mpNavigationCircleColor;
		private System.Collections.ArrayList mpCommandArray;
		private System.Collections.ArrayList mpSelectionCommandArray;
		private Viewer3dMouseManagerBase mpViewer3dMouseManager;
		private ViewpointManager mpViewpointManager;
		private Viewer3dCache mpViewerCache;
		private int mMaximumTextureSize;
		private float[] mFloatAxisX;
		private float[] mFloatAxisY;
		private double mAspectRatio;
		private double mHeight;
		private double mWidth;
		private double mCenterX;
		private double mCenterY;
		private System.Threading.Mutex mpUserInterfaceMutex;
		private System.TimeSpan mRefreshTime;
		private System.Windows.Forms.ContextMenuStrip mpContextMenuStrip;
		private System.Drawing.Point mContextMenuStripOpenLocation;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer mpRefreshTimer;
		private System.Windows.Forms.Timer mpQuickTimer;

		// Time and position of the last single click, used to detect double clicks.
		private static double sLastClickTime;
		private static int sLastClickX;
		private static int sLastClickY;

		[DllImport("user32.dll")]
		private static extern IntPtr GetDC(IntPtr hWnd);

		[DllImport("user32.dll")]
		private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

		//Mouse3dEventClickDelegate
		public event Mouse3dEventClickDelegate Mouse3dEventClick;
		public delegate void Mouse3dEventClickDelegate(int pX, int pY, Viewer3d.MouseButtonUsed pButton);
		//! Protected methods for generating events
		protected void raise_Mouse3dEventClick(int value0, int value1, Viewer3d.MouseButtonUsed value2)
		{
			if (Mouse3dEventClick != null)
				Mouse3dEventClick(value0, value1, value2);
		}

		////Mouse3dEventDoubleClickDelegate
		public event Mouse3dEventDoubleClickDelegate Mouse3dEventDoubleClick;
		public delegate void Mouse3dEventDoubleClickDelegate(int pX, int pY, Viewer3d.MouseButtonUsed pButton);
		//! Protected methods for generating events
		protected void raise_Mouse3dEventDoubleClick(int value0, int value1, Viewer3d.MouseButtonUsed value2)
		{
			if (Mouse3dEventDoubleClick != null)
				Mouse3dEventDoubleClick(value0, value1, value2);
		}

		////Mouse3dEventUpDelegate
		public event Mouse3dEventUpDelegate Mouse3dEventUp;
		public delegate void Mouse3dEventUpDelegate(int pX, int pY, Viewer3d.MouseButtonUsed pButton);
		//! Protected methods for generating events
		protected void raise_Mouse3dEventUp(int value0, int value1, Viewer3d.MouseButtonUsed value2)
		{
			if (Mouse3dEventUp != null)
				Mouse3dEventUp(value0, value1, value2);
		}

		////Mouse3dEventWheelDelegate
		public event Mouse3dEventWheelDelegate Mouse3dEventWheel;
		public delegate void Mouse3dEventWheelDelegate(int pDelta);
		//! Protected methods for generating events
		protected void raise_Mouse3dEventWheel(int value0)
		{
			if (Mouse3dEventWheel != null)
				Mouse3dEventWheel(value0);
		}

		////Mouse2dEventDownDelegate
		public event Mouse2dEventDownDelegate Mouse2dEventDown;
		public delegate void Mouse2dEventDownDelegate(int pX, int pY, Viewer3d.MouseButtonUsed pButton);
		//! Protected methods for generating events
		protected void raise_Mouse2dEventDown(int value0, int value1, Viewer3d.MouseButtonUsed value2)
		{
			if (Mouse2dEventDown != null)
				Mouse2dEventDown(value0, value1, value2);
		}

		////Mouse2dEventUpDelegate
		public event Mouse2dEventUpDelegate Mouse2dEventUp;
		public delegate void Mouse2dEventUpDelegate(int pX, int pY, Viewer3d.MouseButtonUsed pButton);
		//! Protected methods for generating events
		protected void raise_Mouse2dEventUp(int value0, int value1, Viewer3d.MouseButtonUsed value2)
		{
			if (Mouse2dEventUp != null)
				Mouse2dEventUp(value0, value1, value2);
		}

		////Mouse2dEventMoveDelegate
		public event Mouse2dEventMoveDelegate Mouse2dEventMove;
		public delegate void Mouse2dEventMoveDelegate(int pMoveX, int pMoveY, Viewer3d.MouseButtonUsed pButton);
		//! Protected methods for generating events
		protected void raise_Mouse2dEventMove(int value0, int value1, Viewer3d.MouseButtonUsed value2)
		{
			if (Mouse2dEventMove != null)
				Mouse2dEventMove(value0, value1, value2);
		}

		//////CtrlKeyDownDelegate
		public event CtrlKeyDownDelegate CtrlKeyDown;
		public delegate void CtrlKeyDownDelegate();
		//! Protected methods for generating events
		protected void raise_CtrlKeyDown()
		{
			if (CtrlKeyDown != null)
				CtrlKeyDown();
		}

		//////CtrlKeyUpDelegate
		public event CtrlKeyUpDelegate CtrlKeyUp;
		public delegate void CtrlKeyUpDelegate();
		//! Protected methods for generating events
		protected void raise_CtrlKeyUp()
		{
			if (CtrlKeyUp != null)
				CtrlKeyUp();
		}

		//////SpecialKeyDownDelegate
		public event SpecialKeyDownDelegate SpecialKeyDown;
		public delegate void SpecialKeyDownDelegate(ProcessGui.SpecialKey pKey);

		//////SpecialKeyUpDelegate
		public event SpecialKeyUpDelegate SpecialKeyUp;
		public delegate void SpecialKeyUpDelegate(ProcessGui.SpecialKey pKey);


		/** Constructor.
		*/
		public Viewer3dControl()
		{
			this.mpPainter = null;
			this.mInitialized = false;

			this.mDelayedRefreshNeeded = false;
			this.mReactivateCommand = false;
			this.mQuickRendering = false;
			this.mQuickRenderingEnable = false;

			this.mContextMenuVisible = false;
			this.mEnableContextMenu = true;
			this.mCenterViewpointEnabled = true;

			this.mManipulationMode = TransformationMode.MoveViewpoint;
			this.mCurrentMoveMode = MoveMode.Move3D;

			this.mpColorForm = null;
			this.mpCommandArray = null;
			this.mpSelectionCommandArray = null;

			this.mpViewer3dMouseManager = null;
			this.mpViewpointManager = null;
			this.mpViewerCache = null;

			this.mMaximumTextureSize = -1;

			this.mpUserInterfaceMutex = null;
			this.mpContextMenuStrip = null;
			this.mContextMenuStripOpenLocation = new System.Drawing.Point(0, 0);

			// The flag is set to true on both normal exits, the design-mode return and full
			// success. The finally block therefore disposes only when an exception escapes the
			// constructor.
			bool lIsDisposed = false;
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				// In design mode no mutex, lists, viewpoint manager or mouse manager are created
				// and mInitialized stays false. Most public methods would then fail, and OnPaint
				// draws only a plain fill.
				if (this.DesignMode)
				{
					lIsDisposed = true;
					return;
				}

				this.mpUserInterfaceMutex = new System.Threading.Mutex();

				this.mpCommandArray = new ArrayList();
				this.mpSelectionCommandArray = new ArrayList();

				ViewpointManager lpVM = new ViewpointManager();
				this.mpViewpointManager = lpVM;
				lpVM.SetLookDistance(300);
				double lAspect = this.Width;
				this.mpViewpointManager.SetAspectRatio(lAspect / this.Height);

				this.mpViewerCache = new Viewer3dCache(5);

				Color lBlue = Color.White;
				this.mpNavigationCircleColor = new Color3d("Navigation Circle", lBlue);

				// The mouse manager is created last because its constructors take the mutex and
				// the navigation circle colour, which must already exist.
				this.SetMouseMode(0);

				System.DateTime lDate = DateTime.Now;
				System.TimeSpan lSpan = lDate.TimeOfDay;
				// The refresh time is set before the timer starts so the first tick has a valid
				// reference.
				mRefreshTime = lSpan;

				mpRefreshTimer.Start();

				this.mInitialized = true;
				lIsDisposed = true;
			}
			finally
			{
				if (!lIsDisposed)
				{
					base.Dispose(true);
				}
			}
		}

		protected override void Dispose(bool pDisposing)
		{
			if (pDisposing)
			{
				try
				{
					this.privateDispose();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			base.Dispose(false);
		}
		unsafe private void privateDispose()
		{
			// Initialization is cleared first, so OnPaint and OnResize stop touching members that
			// are about to be disposed.
			this.mInitialized = false;

			this.mpRefreshTimer.Stop();

			if (this.mpViewer3dMouseManager != null)
			{
				// The manager is detached and its handlers removed before it is disposed, so no
				// event reaches this control during or after disposal.
				this.mpViewer3dMouseManager.AttachViewer3dControl(null);

				this.mpViewer3dMouseManager.Mouse3dEventClick -= new Viewer3dMouseManagerBase.Mouse3dEventClickDelegate(mpViewer3dMouseManager_Mouse3dEventClick);
				this.mpViewer3dMouseManager.DisableContextMenuRequested -= new Viewer3dMouseManagerBase.DisableContextMenuRequestedDelegate(mpViewer3dMouseManager_DisableContextMenuRequested);
				this.mpViewer3dMouseManager.Mouse3dEventUp -= new Viewer3dMouseManagerBase.Mouse3dEventUpDelegate(mpViewer3dMouseManager_Mouse3dEventUp);
				this.mpViewer3dMouseManager.Mouse3dEventWheel -= new Viewer3dMouseManagerBase.Mouse3dEventWheelDelegate(mpViewer3dMouseManager_Mouse3dEventWheel);
				this.mpViewer3dMouseManager.TransformationObjectRequest -= new Viewer3dMouseManagerBase.TransformationObjectRequestDelegate(mpViewer3dMouseManager_TransformationObjectRequest);
				this.mpViewer3dMouseManager.ViewpointTransformationObjectRequest -= new Viewer3dMouseManagerBase.ViewpointTransformationObjectRequestDelegate(mpViewer3dMouseManager_ViewpointTransformationObjectRequest);
				this.mpViewer3dMouseManager.MouseEventDown -= new Viewer3dMouseManagerBase.MouseEventDownDelegate(mpViewer3dMouseManager_MouseEventDown);
				this.mpViewer3dMouseManager.MouseEventMove -= new Viewer3dMouseManagerBase.MouseEventMoveDelegate(mpViewer3dMouseManager_MouseEventMove);
				this.mpViewer3dMouseManager.MouseEventUp -= new Viewer3dMouseManagerBase.MouseEventUpDelegate(mpViewer3dMouseManager_MouseEventUp);
				this.mpViewer3dMouseManager.SpecialKeyDown -= new Viewer3dMouseManagerBase.SpecialKeyDownDelegate(mpViewer3dMouseManager_SpecialKeyDown);
				this.mpViewer3dMouseManager.SpecialKeyUp -= new Viewer3dMouseManagerBase.SpecialKeyUpDelegate(mpViewer3dMouseManager_SpecialKeyUp);
				
				this.mpViewer3dMouseManager.Dispose();

				this.mpViewer3dMouseManager = null;
			}

			if (this.mpPainter != null)
			{
				this.mpPainter.Dispose();
				this.mpPainter = null;
			}

			if (this.mpViewpointManager != null)
			{
				this.mpViewpointManager.Dispose();
				this.mpViewpointManager = null;
			}

			if (mpContextMenuStrip != null)
			{
				this.mpContextMenuStrip.Closed -= new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.mpContextMenuStrip_Closed);
				this.mpContextMenuStrip.Opened -= new System.EventHandler(this.mpContextMenuStrip_Opened);
				this.mpContextMenuStrip.Opening -= new System.ComponentModel.CancelEventHandler(this.mpContextMenuStrip_Opening);
			}

			if (components != null)
				components.Dispose();
		}

		/** Method that gets which mouse mode is used.
  *  \return the current mouse mode.
  */
        public int GetMouseMode()
        {
            return this.mpViewer3dMouseManager.GetMouseMode();
        }

        /** Method that sets which mouse mode is used.
          * \param pMouseMode  the new mouse mode.
        */
        public void SetMouseMode(int pMouseMode)
        {
            // Setting the mode that is already active does nothing, which keeps the current
            // manager and its state.
            if ((mpViewer3dMouseManager == null) || (mpViewer3dMouseManager.GetMouseMode() !=
                      pMouseMode))
            {

                if (mpViewer3dMouseManager != null)
                {
                    mpViewer3dMouseManager.AttachViewer3dControl(null);

                    mpViewer3dMouseManager.Mouse3dEventClick -= new Viewer3dMouseManagerBase.Mouse3dEventClickDelegate(mpViewer3dMouseManager_Mouse3dEventClick);
                    mpViewer3dMouseManager.DisableContextMenuRequested -= new Viewer3dMouseManagerBase.DisableContextMenuRequestedDelegate(mpViewer3dMouseManager_DisableContextMenuRequested);
                    mpViewer3dMouseManager.Mouse3dEventUp -= new Viewer3dMouseManagerBase.Mouse3dEventUpDelegate(mpViewer3dMouseManager_Mouse3dEventUp);
                    mpViewer3dMouseManager.Mouse3dEventWheel -= new Viewer3dMouseManagerBase.Mouse3dEventWheelDelegate(mpViewer3dMouseManager_Mouse3dEventWheel);
                    mpViewer3dMouseManager.TransformationObjectRequest -= new Viewer3dMouseManagerBase.TransformationObjectRequestDelegate(mpViewer3dMouseManager_TransformationObjectRequest);
                    mpViewer3dMouseManager.ViewpointTransformationObjectRequest -= new Viewer3dMouseManagerBase.ViewpointTransformationObjectRequestDelegate(mpViewer3dMouseManager_ViewpointTransformationObjectRequest);
                    mpViewer3dMouseManager.MouseEventDown -= new Viewer3dMouseManagerBase.MouseEventDownDelegate(mpViewer3dMouseManager_MouseEventDown);
                    mpViewer3dMouseManager.MouseEventMove -= new Viewer3dMouseManagerBase.MouseEventMoveDelegate(mpViewer3dMouseManager_MouseEventMove);
                    mpViewer3dMouseManager.MouseEventUp -= new Viewer3dMouseManagerBase.MouseEventUpDelegate(mpViewer3dMouseManager_MouseEventUp);
                    mpViewer3dMouseManager.SpecialKeyDown -= new Viewer3dMouseManagerBase.SpecialKeyDownDelegate(mpViewer3dMouseManager_SpecialKeyDown);
                    mpViewer3dMouseManager.SpecialKeyUp -= new Viewer3dMouseManagerBase.SpecialKeyUpDelegate(mpViewer3dMouseManager_SpecialKeyUp);
                    
                    mpViewer3dMouseManager.Dispose();
                    mpViewer3dMouseManager = null;
                }

                // Modes 0 to 4 select the five manager classes. Any other value falls back to the
                // mode-0 class, while the value stored and returned by GetMouseMode comes from the
                // manager.
                switch (pMouseMode)
                {
                    case 0:
                        this.mpViewer3dMouseManager = new Viewer3dMouseMode1(this.mpUserInterfaceMutex);
                        break;
                    case 1:
                        this.mpViewer3dMouseManager = new Viewer3dMouseMode2(this.mpUserInterfaceMutex, mpNavigationCircleColor);
                        break;
                    case 2:
                        this.mpViewer3dMouseManager = new Viewer3dMouseMode3(this.mpUserInterfaceMutex,
                                                                              mpNavigationCircleColor);
                        break;
                    case 3:
                        this.mpViewer3dMouseManager = new Viewer3dMouseMode4(this.mpUserInterfaceMutex);
                        break;
                    case 4:
                        this.mpViewer3dMouseManager = new Viewer3dMouseMode5(this.mpUserInterfaceMutex);
                        break;
                    default:
                        this.mpViewer3dMouseManager = new Viewer3dMouseMode1(this.mpUserInterfaceMutex);
                        break;
                }

                // The new manager is attached before its events are subscribed, matching the
                // reverse order used when a manager is removed.
                mpViewer3dMouseManager.AttachViewer3dControl(this);


                mpViewer3dMouseManager.Mouse3dEventClick += new Viewer3dMouseManagerBase.Mouse3dEventClickDelegate(mpViewer3dMouseManager_Mouse3dEventClick);
                mpViewer3dMouseManager.DisableContextMenuRequested += new Viewer3dMouseManagerBase.DisableContextMenuRequestedDelegate(mpViewer3dMouseManager_DisableContextMenuRequested);
                mpViewer3dMouseManager.Mouse3dEventUp += new Viewer3dMouseManagerBase.Mouse3dEventUpDelegate(mpViewer3dMouseManager_Mouse3dEventUp);
                mpViewer3dMouseManager.Mouse3dEventWheel += new Viewer3dMouseManagerBase.Mouse3dEventWheelDelegate(mpViewer3dMouseManager_Mouse3dEventWheel);
                mpViewer3dMouseManager.TransformationObjectRequest += new Viewer3dMouseManagerBase.TransformationObjectRequestDelegate(mpViewer3dMouseManager_TransformationObjectRequest);
                mpViewer3dMouseManager.ViewpointTransformationObjectRequest += new Viewer3dMouseManagerBase.ViewpointTransformationObjectRequestDelegate(mpViewer3dMouseManager_ViewpointTransformationObjectRequest);
                mpViewer3dMouseManager.MouseEventDown += new Viewer3dMouseManagerBase.MouseEventDownDelegate(mpViewer3dMouseManager_MouseEventDown);
                mpViewer3dMouseManager.MouseEventMove += new Viewer3dMouseManagerBase.MouseEventMoveDelegate(mpViewer3dMouseManager_MouseEventMove);
                mpViewer3dMouseManager.MouseEventUp += new Viewer3dMouseManagerBase.MouseEventUpDelegate(mpViewer3dMouseManager_MouseEventUp);
                mpViewer3dMouseManager.SpecialKeyDown += new Viewer3dMouseManagerBase.SpecialKeyDownDelegate(mpViewer3dMouseManager_SpecialKeyDown);
                mpViewer3dMouseManager.SpecialKeyUp += new Viewer3dMouseManagerBase.SpecialKeyUpDelegate(mpViewer3dMouseManager_SpecialKeyUp);
            }
        }

        [Description("Is initialized"), DefaultValue(false), Category("Viewer3d")]
        public bool IsInitialized
        {
            get {return this.mInitialized;}
        }

        /** Method that adds a new 3d color to the color list.
		*  \param ppColor  a pointer to the new color.
		*/
		public void AddColorToColorForm(Color3d ppColor)
		{
			// The colour form is created on first use by either method and kept for the lifetime
			// of the control.
			if(mpColorForm == null)
			{
				mpColorForm = new Viewer3dColorForm();
			}

			mpColorForm.AddColor(ppColor);
		}

		/** Method that opens a dialog box that allows control of colors.
		*/
		public void ShowColorForm()
		{
			if(mpColorForm == null)
			{
				mpColorForm = new Viewer3dColorForm();
			}

			// The dialog is modal. The redraw is requested only after it closes, so colour changes
			// show in one refresh.
			mpColorForm.ShowDialog(this);

			RefreshRequested();
		}

		/** Method that returns the 3d color dialog box.
		*  \return the color form.
		*/
		public Viewer3dColorForm GetColorForm()
		{
			return mpColorForm;
		}

		[Category("Viewer3d Quick Rendering"), Description("Quick rendering delay"), DefaultValue(500)]
		public int QuickRenderingDelay
		{
			set {mpQuickTimer.Interval = value;}
			get {return mpQuickTimer.Interval;}
		}

		[Category("Viewer3d Quick Rendering"), Description("Enable Quick Rendering"), DefaultValue(false)]
		public bool QuickRenderingEnable
		{
			set {mQuickRenderingEnable = value;}
			get {return mQuickRenderingEnable;}
		}

		[Category("Viewer3d Quick Rendering"), Description("Activate Quick Rendering"), DefaultValue(false)]
		public bool QuickRendering
		{
			set {mQuickRendering = value;}
			get {return mQuickRendering;}
		}

		[Category("Viewer3d"), Description("Refresh rendering delay"), DefaultValue(100)]
		public int RefreshRenderingDelay
		{
			set {mpRefreshTimer.Interval = value;}
			get {return mpRefreshTimer.Interval;}
		}

		[Category("Viewer3d"), Description("Manipulation Mode : move viewpoint, move object in the viewer, ...")]
		public TransformationMode ManipulationMode
		{
			set {UpdateManipulationMode(value);}
			get {return mManipulationMode;}
		}

		[Category("Viewer3d"), Description("Sets or Gets the Control Mode.")]
		public MoveMode CurrentMoveMode
		{
			set {UpdateMoveMode(value);}
			get {return mCurrentMoveMode;}
		}

		[Category("OpenGL Specifications"), Description("Maximum size of the 2D texture"), DefaultValue(-1)]
		public int MaximumTextureSize
		{
			get {return mMaximumTextureSize;}
		}

		[Category("Viewer3d"), Description("Draw a Axis system in the lower left corner"), DefaultValue(false)]
		public bool DrawAxisSystem
		{
			set {mDrawAxisSystem = value;}
			get {return mDrawAxisSystem;}
		}

		[Category("Viewer3d"), Description("Enabled Center Viewpoint possibility"), DefaultValue(true)]
		public bool CenterViewpointEnabled
		{
			set {mCenterViewpointEnabled = value;}
			get {return mCenterViewpointEnabled;}
		}

		/** Method that attached the context menu strip to the control.
		*  \param ppMenuStrip  a pointer to the MenuStrip component.
		*/
		public void AttachContextMenuStrip(System.Windows.Forms.ContextMenuStrip ppMenuStrip)
		{
			if (mpContextMenuStrip != null)
			{
				this.mpContextMenuStrip.Closed -= new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.mpContextMenuStrip_Closed);
				this.mpContextMenuStrip.Opened -= new System.EventHandler(this.mpContextMenuStrip_Opened);
				this.mpContextMenuStrip.Opening -= new System.ComponentModel.CancelEventHandler(this.mpContextMenuStrip_Opening);
			}
			mpContextMenuStrip = ppMenuStrip;
			this.ContextMenuStrip = ppMenuStrip;

			if (mpContextMenuStrip != null)
			{
				this.mpContextMenuStrip.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.mpContextMenuStrip_Closed);
				this.mpContextMenuStrip.Opened += new System.EventHandler(this.mpContextMenuStrip_Opened);
				this.mpContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.mpContextMenuStrip_Opening);
			}
		}

		/** Referenced by OpenGL renderers to lock their data structure against */
		/** change by the interface */
		public void BeginUpdateCommands()
		{
			// A Mutex belongs to the thread that acquired it, so EndUpdateCommands must be called
			// on the same thread as BeginUpdateCommands.
			mpUserInterfaceMutex.WaitOne();
		}

		/** Referenced by OpenGL renderers to reallow access to their data structure  */
		/** by the interface */
		public void EndUpdateCommands()
		{
			mpUserInterfaceMutex.ReleaseMutex();

			// Ending an update only flags a refresh and does not invalidate, so the redraw happens
			// later, not synchronously.
			RefreshRequested();
		}

		/** Method that adds a new command that will be executed.
		*  \param ppCommand  a pointer to the new command.
		*/
		public void AddCommand(Viewer3dCommandBase ppCommand)
		{
			mpCommandArray.Add(ppCommand);
		}

		/** Method that removes all commands that were set.
		*/
		public void ClearCommands()
		{
			mpCommandArray.Clear();
		}

		/** Method that adds a new selection command that will be executed.
		*  \param ppCommand  a pointer to the new command.
		*/
		public void AddSelectionCommand(Viewer3dCommandBase ppCommand)
		{
			mpSelectionCommandArray.Add(ppCommand);
		}

		/** Method that removes all selection commands that were set.
		*/
		public void ClearSelectionCommands()
		{
			mpSelectionCommandArray.Clear();
		}

		/** Method that force the control redraw.
		*  \param pReactivateCommand  boolean defining if the command will be complitely reapplied before rendering or not.
		*/
		public void RefreshRequested(bool pReactivateCommand)
		{
			// This only sets flags; RefreshDisplay is what actually invalidates the control.
			mDelayedRefreshNeeded = true;
			mReactivateCommandRequested = pReactivateCommand;
		}

		/** Method that force the control redraw.
		*/
		public void RefreshRequested()
		{
			RefreshRequested(false);
		}

		/** Method that force the control redraw by duplicating an OnPaint event.
		*/
		public void RefreshDisplay()
		{
			System.DateTime lDate = DateTime.Now;
			System.TimeSpan lSpan = lDate.TimeOfDay;
			mRefreshTime = lSpan;

			Invalidate();
		}

		/** Method that changes the viewpoint command.
		*  \param ppCommand  a pointer to the SetViewpointCommand object.
		*/
		public void ChangeViewpointCommand(SetViewpointCommand ppCommand)
		{
			if (ppCommand == null)
			{
				return;
			}
			if (mpViewpointManager == null)
			{
				return;
			}

			// When called from another thread, the change is queued on the UI thread and the
			// method returns before it is applied.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new ChangeViewpointCommandDelegate(this.ChangeViewpointCommand), new object[]{ppCommand});
			}
			else
			{
				// The viewpoint command is swapped under the mutex so a paint in progress never
				// sees it half replaced.
				this.BeginUpdateCommands();

				mpViewpointManager.SetViewpointCommand(ppCommand);

				this.EndUpdateCommands();
			}
		}

		public delegate void ChangeViewpointCommandDelegate(SetViewpointCommand ppCommand);

		/** Method that changes the viewpoint to the specified one and modify the distance between the eye to look.
		*  \param pView  a pointer to the MoveViewpointTo object.
		*  \param pDistance  a double defining the depth scene.
		*/
		public void ChangeViewpoint(MoveViewpointTo pView, double pDistance)
		{
			// The distance is set before the view is applied, so the move uses the new depth.
			mpViewpointManager.SetLookDistance(pDistance);
			ChangeViewpoint(pView);
		}


		/** Method that retrieves the rotation center.
		*  \param prCenter  a pointer to the vector to contain the rotation center.
		*/
		unsafe public bool GetViewpointRotationCenter(k* prCenter)
		{
			return mpViewpointManager.GetRotationCenter((float*)prCenter);
		}

		/** Method that sets the rotation center to the specified one.
		*  \param prCenter  a pointer to the rotation center.
		*/
		unsafe public void SetViewpointRotationCenter(k* prCenter)
		{
			mpViewpointManager.SetRotationCenter((tvmet.Vector3f*)prCenter);
		}

		/** Method that returns the ViewpointManager class.
		*  \return the ViewpointManager.
		*/
		public ViewpointManager GetViewpointManager()
		{
			return mpViewpointManager;
		}

		/** Method that gets the Viewer3dMouseManagerBase.
		*  \return the Viewer3dMouseManagerBase.
		*/
		public Viewer3dMouseManagerBase GetViewerMouseManager()
		{
			return mpViewer3dMouseManager;
		}

		/** Method that returns the painter used for 3d drawing.
		*  \return the painter.
		*/
		public Viewer3dPainter GetViewerPainter()
		{
			return mpPainter;
		}

		/** Method that returns the cache container.
		*  \return the cache container.
		*/
		public Viewer3dCache GetViewerCache()
		{
			return mpViewerCache;
		}

		/** Method that enables or disables the "Mouse Click" event.
		*  \param pEnable  a boolean defining if the event should be triggered or not (default is disabled).
		*/
		public void EnableMouseClickEvent(bool pEnable)
		{
			mpViewer3dMouseManager.EnableMouseClickEvent(pEnable);
		}

		/** Method that retrieves if the 'Mouse click' event is enabled or not.
		*  \return a boolean.
		*/
		public bool IsMouseClickEventEnabled()
		{
			return mpViewer3dMouseManager.IsMouseClickEventEnabled();
		}

		/** Method that force the cleaning of the cache.
		*/
		public void ClearViewerCache()
		{
			// Need clean painter and cache after so when object is deleted, it is also deleted in renderer.
			ClearPainterData();

			if (mpViewerCache != null) mpViewerCache.ClearCache();
		}

        /** Method that force the Viewer3dPainter object to remove its stored data.
		*/
        public void ClearPainterData()
        {
            if (mpPainter != null) mpPainter.ClearStoredData();
        }

		

		/** Method that cancels the context Menu.
		*/
		public void CancelContextMenu()
		{
			// This method MUST be called only in Mouse3dEventUp event.
			mEnableContextMenu = false;
		}

		/** Method that changes the navigation circle color (mode 2,3).
		*  \param ppColor  a pointer to the color used.
		*/
		unsafe public void SetCircleColor(float* ppColor)
		{
			Color lNewColor;

			Color lColor = mpNavigationCircleColor.GetColor();
			// Components are expected in 0 to 1 and are scaled to 0 to 255 with truncation, for
			// example 0.5 gives 127, and the existing alpha is kept. Values outside that range
			// make Color.FromArgb throw.
			lNewColor = Color.FromArgb(lColor.A, (int) (ppColor[0] * 255),(int) (ppColor[1] * 255),(int) (ppColor[2] * 255));
			mpNavigationCircleColor.SetColor(lNewColor);

			// The mouse manager is given the updated colour explicitly, because the modes that
			// draw a navigation circle received it when they were constructed.
			mpViewer3dMouseManager.UpdateNavigationCircleColor(mpNavigationCircleColor);
		}

		/** Method that take a snapshot of buffer (front buffer).
		*  \param prWidth  width of image.
		*  \param prHeight  height of image
		*  \param ppData  container of data image
		*  \param prDataLength  the length of data
		*/
		unsafe public void TakeScreenshot(uint* prWidth, uint* prHeight, byte** ppData, int* prDataLength)
		{
			TakeScreenshot(prWidth, prHeight, ppData, prDataLength, true);
		}

		/** Method that returns ratio from pixel to 1 mm at look distance.
		 *  \return ratio.
		 */
		unsafe public double GetPixel2MmRatio()
		{
			// The result is 0 until the first paint has created the painter, so callers must not
			// divide by this value without checking it.
			if (mpPainter == null) {
				return 0;
			}

			double lFovAngleRadian = mpViewpointManager.GetFovAngle() * Math.PI / 180;
			double lTanFov = Math.Tan(lFovAngleRadian);
			// The pixel-to-millimetre ratio is half the visible height at the look distance
			// divided by half the viewport height in pixels. For example, look distance 300, FOV
			// angle 30 degrees (tan 0.577) and viewport height 600 give 300 * 0.577 / 300 = 0.577
			// mm per pixel. Element 3 of the viewport is its height. The halving is integer
			// division, so a height of 601 also gives 300.
			return (mpViewpointManager.GetLookDistance() * lTanFov / (mpPainter.GetViewport()[3] / 2));
		}

		/** Method that returns a point 3d under the position specified in parameter.
		  * \param pX  x coordinate in the window.
		  * \param pY  y coordinate in the window.
		  * \param ppPoint3d  contains up to 3 values, x = component 0, y = component 1, z = component 2.
		  * \return a bool if a point has been found.
		*/
		unsafe public bool GetPoint3dAt(int pX, int pY, float* ppPoint3d)
		{
			if (mpPainter == null) {
				return false;
			}

            if (!mCenterViewpointEnabled) {
                return false;
            }

			// The window DC is fetched here because this method runs outside OnPaint, where no
			// Graphics-provided HDC exists.
			IntPtr lhdc = GetDC(this.Handle);

			mpUserInterfaceMutex.WaitOne();

			// The commands are re-executed into the current context before the depth is read, so
			// the depth buffer matches the scene as it stands, not the last frame shown.
			mpPainter.Activate(lhdc, mpViewpointManager);
			this.ExecuteViewer3dCommand();

			// Window coordinates count rows from the top, while the painter's depth and
			// unprojection calls count from the bottom, so Y is flipped against the control
			// height. For example, with Height 400 a click at row 10 is read at row 390.
			pY = this.Height - pY;

			float ld = mpPainter.GetDepthAt(pX, pY);
			// A depth above 0.5 is treated as "nothing under the cursor". The method then returns
			// false and leaves ppPoint3d unwritten, so callers must check the result before
			// reading the point.
			if (ld > 0.5f) {
				// Every exit after WaitOne must both deactivate the painter and release the mutex,
				// or the next paint blocks or draws into the wrong context.
				mpPainter.Deactivate();
				mpUserInterfaceMutex.ReleaseMutex();
				ReleaseDC(this.Handle, lhdc);
				return false;
			}

			mpPainter.GetPoint3dAt(pX, pY, ld, ppPoint3d);

			mpPainter.Deactivate();

			mpUserInterfaceMutex.ReleaseMutex();

			ReleaseDC(this.Handle, lhdc);

			return true;
		}

		/** Method called when a mouse 3d click occurs.
		*  \param pX  x mouse position.
		*  \param pY  y mouse position.
		*  \param pButton  the button used to click.
		*/
		private void mpViewer3dMouseManager_Mouse3dEventClick(int pX, int pY, Viewer3d.MouseButtonUsed pButton)
		{
			// A middle-button click never takes part in click or double-click detection; it only
			// recentres the view on the clicked point.
			if (pButton == Viewer3d.MouseButtonUsed.Middle)
			{
				CenterOnCoordinate(pX, pY);
			}
			else
			{
				double ld;

				System.DateTime lDate = DateTime.Now;
				System.TimeSpan lSpan = lDate.TimeOfDay;
				// Click times come from the time of day in milliseconds and are compared with the
				// system double-click interval and rectangle. A second click counts as a double
				// click only when all three limits hold.
				ld = lSpan.TotalMilliseconds - sLastClickTime;

				if (ld < System.Windows.Forms.SystemInformation.DoubleClickTime)
				{
					int ldx;
					ldx = pX - sLastClickX;
					if (Math.Abs(ldx) < System.Windows.Forms.SystemInformation.DoubleClickSize.Width)
					{
						int ldy;
						ldy = pY - sLastClickY;
						if (Math.Abs(ldy) < System.Windows.Forms.SystemInformation.DoubleClickSize.Height)
						{
							// A double click returns before the stored click is updated. The next
							// click is therefore compared with the first click of the pair again,
							// not with the second.
							this.raise_Mouse3dEventDoubleClick(pX, pY, pButton);
							return;
						}
					}
				}

				this.raise_Mouse3dEventClick(pX, pY, pButton);

				System.DateTime lDate1 = DateTime.Now;
				System.TimeSpan lSpan1 = lDate1.TimeOfDay;

				// The last-click time and position are static, so they are shared by every
				// instance of this control.
				sLastClickTime = lSpan1.TotalMilliseconds;
				sLastClickX = pX;
				sLastClickY = pY;
			}
		}

		private void mpViewer3dMouseManager_DisableContextMenuRequested(int pX, int pY, MouseButtonUsed pButton, [MarshalAs(UnmanagedType.U1)] bool pDisable)
		{
			// The mouse manager can veto the menu after a right press, for example after a
			// right-button drag. A veto lasts until the next Opening or the next press.
			mEnableContextMenu = !pDisable;
		}

		/** Method called when a mouse 3d up event occurs.
		*  \param pX  x mouse position.
		*  \param pY  y mouse position.
		*  \param pButton  the button released.
		*/
		private void mpViewer3dMouseManager_Mouse3dEventUp(int pX, int pY, MouseButtonUsed pButton)
		{
			this.raise_Mouse3dEventUp(pX, pY, pButton);
		}

		/** Method called when an event to zoom in/out occurs.
		*  \param pDelta  the wheel delta.
		*/
		private void mpViewer3dMouseManager_Mouse3dEventWheel(int pDelta)
		{
			// The transformations are applied before the event is raised, so handlers of the wheel
			// event already see the zoomed state.
			ApplyCommandsTransformation();
			this.raise_Mouse3dEventWheel(pDelta);
		}

		/** Method called to retrieve all object to transform during the mouse manager action.
		*  \param ppArrayList  an ArrayList filled with ManageTransformation objects.
		*  \param ppProjectionMatrix  receives the current projection matrix.
		*  \param ppModelViewMatrix  receives the current model view matrix.
		*  \param ppViewport  receives the current viewport, if not null.
		*/
		unsafe private void mpViewer3dMouseManager_TransformationObjectRequest(ArrayList ppArrayList, double* ppProjectionMatrix, double* ppModelViewMatrix, int* ppViewport)
		{
			// Before the first paint there is no painter. The request then returns with the list
			// and the matrix buffers untouched, so the caller receives no matrices.
			if (mpPainter == null)
			{
				return;
			}

			this.mpUserInterfaceMutex.WaitOne();

			// The list handed back to the mouse manager decides what a drag moves. MoveViewpoint
			// gives the camera only. MoveViewpointAndArrows gives the camera plus commands whose
			// transformation uses arrows. MoveObject gives the commands only. MoveObjectWithZoom
			// gives the camera with rotation and translation turned off, which leaves zoom, plus
			// every command.
			switch (mManipulationMode)
			{
				case Viewer3d.TransformationMode.MoveViewpoint:
				{
					ManageTransformation lpViewTrans = mpViewpointManager.GetViewpointTransformation(mpViewer3dMouseManager);
					if(lpViewTrans != null)
					{
						ppArrayList.Add(lpViewTrans);
					}

					break;
				}
				case Viewer3d.TransformationMode.MoveViewpointAndArrows:
				{
					ManageTransformation lpViewTrans = mpViewpointManager.GetViewpointTransformation(mpViewer3dMouseManager);
					if(lpViewTrans != null)
					{
						ppArrayList.Add(lpViewTrans);
					}

					IEnumerator lEnum = mpCommandArray.GetEnumerator();
					while(lEnum.MoveNext())
					{
						ManageTransformation lpObjTrans = ((Viewer3dCommandBase)lEnum.Current).GetManageTransformation(mpViewpointManager, mpPainter);
						if((lpObjTrans != null) && lpObjTrans.IsUsingArrows())
						{
							ppArrayList.Add(lpObjTrans);
						}
					}

					break;
				}
				case Viewer3d.TransformationMode.MoveObject:
				{
					IEnumerator lEnum = mpCommandArray.GetEnumerator();
					while(lEnum.MoveNext())
					{
						ManageTransformation lpObjTrans = ((Viewer3dCommandBase)lEnum.Current).GetManageTransformation(mpViewpointManager, mpPainter);
						if(lpObjTrans != null)
						{
							ppArrayList.Add(lpObjTrans);
						}
					}

					break;
				}
				case Viewer3d.TransformationMode.MoveObjectWithZoom:
				{
					ManageTransformation lpViewTrans = mpViewpointManager.GetViewpointTransformation(mpViewer3dMouseManager);
					if(lpViewTrans != null)
					{
						lpViewTrans.EnableCanDoRotation(false);
						lpViewTrans.EnableCanDoTranslation(false);
						ppArrayList.Add(lpViewTrans);
					}

					IEnumerator lEnum = mpCommandArray.GetEnumerator();
					while(lEnum.MoveNext())
					{
						ManageTransformation lpObjTrans = ((Viewer3dCommandBase)lEnum.Current).GetManageTransformation(mpViewpointManager, mpPainter);
						if(lpObjTrans != null)
						{
							ppArrayList.Add(lpObjTrans);
						}
					}

					break;
				}
			}

			int i;
			i = 0;
			// The projection and model-view buffers must each hold 16 doubles and are always
			// written. The viewport buffer needs 4 ints and is skipped when null.
			do
			{
				ppProjectionMatrix[i] = ((double*)mpPainter.GetProjectionMatrix())[i];
				ppModelViewMatrix[i] = ((double*)mpPainter.GetModelViewMatrix())[i];
				i = i + 1;
			} while (i < 16);
			if (ppViewport != null)
			{
				int lj;
				lj = 0;
				do
				{
					ppViewport[lj] = mpPainter.GetViewport()[lj];
					lj = lj + 1;
				} while (lj < 4);
			}

			mpUserInterfaceMutex.ReleaseMutex();
		}

		/** Method called to retrieve the viewpoint transformation during the mouse manager action.
		*  \param ppArrayList  an ArrayList filled with ManageTransformation objects.
		*/
		private void mpViewer3dMouseManager_ViewpointTransformationObjectRequest(ArrayList ppArrayList)
		{
			ManageTransformation lpViewTrans = mpViewpointManager.GetViewpointTransformation(mpViewer3dMouseManager);
			if(lpViewTrans != null)
			{
				ppArrayList.Add(lpViewTrans);
			}
		}

		/** Method called when a mouse 2d event start occurs.
		*  \param pX  x mouse position.
		*  \param pY  y mouse position.
		*  \param pButton  the button pushed down.
		*/
		private void mpViewer3dMouseManager_MouseEventDown(int pX, int pY, MouseButtonUsed pButton)
		{
			// Only a right-button press arms the context menu. Any other button disarms it, so the
			// menu opened by the framework after a drag with another button is refused in Opening.
			if (pButton == MouseButtonUsed.Right)
			{
				mEnableContextMenu = true;
			}
			else
			{
				mEnableContextMenu = false;
			}

			raise_Mouse2dEventDown(pX, pY, pButton);
		}

		/** Method called when a mouse 2d event end occurs.
		*  \param pX  x mouse position.
		*  \param pY  y mouse position.
		*  \param pButton  the button released.
		*/
		private void mpViewer3dMouseManager_MouseEventUp(int pX, int pY, MouseButtonUsed pButton)
		{
			raise_Mouse2dEventUp(pX, pY, pButton);
		}

		/** Method called when a mouse 2d event move occurs.
		*  \param pMoveX  relative x move.
		*  \param pMoveY  relative y move.
		*  \param pButton  the button used to move.
		*/
		private void mpViewer3dMouseManager_MouseEventMove(int pMoveX, int pMoveY, MouseButtonUsed pButton)
		{
			raise_Mouse2dEventMove(pMoveX, pMoveY, pButton);
		}

		/** Method called when a special key is pushed down.
		*  \param pKey  the key pushed down.
		*/
		private void mpViewer3dMouseManager_SpecialKeyDown(ProcessGui.SpecialKey pKey)
		{
			raise_SpecialKeyDown(pKey);
		}

		/** Method called when a special key is released.
		*  \param pKey  the key released.
		*/
		private void mpViewer3dMouseManager_SpecialKeyUp(ProcessGui.SpecialKey pKey)
		{
			raise_SpecialKeyUp(pKey);
		}



		/** Method that initialize the painter when the parent control is shown for the first time.
		*  \param pManagedDC  device context used.
		*/
		private void InitializePainter(IntPtr pManagedDC)
		{
			// An existing painter is disposed, and the cache cleared, before a new one is made, so
			// cached data is never reused with a different renderer.
			if (mpPainter != null)
			{
				mpPainter.Dispose();
				mpPainter = null;
			}

			this.ClearViewerCache();

			mpPainter = new Viewer3dPainter();
			// InitializePainter returns the maximum texture size, which is what MaximumTextureSize
			// later reports. It stays -1 until the first paint.
			mMaximumTextureSize = mpPainter.InitializePainter(pManagedDC, this.Width, this.Height);
		}

		/** Method called by a timer to redraw after a short delay.
		*  \param eventSender  the object that called the event.
		*  \param eventArgs  a pointer to the arguments passed with the event.
		*/
		private void mpQuickTimer_Tick(System.Object eventSender, System.EventArgs eventArgs)
		{
			// The quick timer is one-shot. It stops itself, turns quick rendering off and forces a
			// full redraw.
			mpQuickTimer.Stop();

			mQuickRendering = false;
			RefreshDisplay();
		}

		/** Method called when the ContextMenuStrip close.
		*  \param sender  the component that sended the message.
		*  \param e  content of the event so the menu that triggered it.
		*/
		private void mpContextMenuStrip_Closed(System.Object sender, System.Windows.Forms.ToolStripDropDownClosedEventArgs e)
		{
			mContextMenuVisible = false;
		}

		private void mpContextMenuStrip_Opened(object sender, EventArgs e)
		{
			System.Windows.Forms.ContextMenuStrip lMenuStrip = (System.Windows.Forms.ContextMenuStrip)sender;
			System.Drawing.Point lPos = lMenuStrip.Location;
			// The menu reports its position in screen coordinates. It is stored in client
			// coordinates so that GetContextMenuOpenLocation can be used with the same coordinates
			// as the mouse events.
			System.Drawing.Point contextMenuStripApparitionLocation = this.PointToClient(lPos);

			this.mContextMenuStripOpenLocation = contextMenuStripApparitionLocation;

			mContextMenuVisible = true;
		}

		private void mpContextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			// A refused opening re-arms the flag at once, so the veto applies to exactly one
			// opening attempt.
			if (!mEnableContextMenu)
			{
				e.Cancel = true;
				mEnableContextMenu = true;
			}
		}

		public System.Drawing.Point GetContextMenuOpenLocation()
		{
			return this.mContextMenuStripOpenLocation;
		}

		/** Method that changes the camera mode.
		*  \param pMoveMode  value containing the camera mode.
		*/
		private void UpdateMoveMode(MoveMode pMoveMode)
		{
			mCurrentMoveMode = pMoveMode;
			switch(pMoveMode)
			{
				case MoveMode.Move3D:
				{
					// Switching to Move3D re-arms the context menu. Other modes leave the flag as
					// it is.
					mEnableContextMenu = true;
					break;
				}
			}
		}

		/** Method that changes the manipulation mode.
  *  \param pMode  value containing the manipulation (camera) mode.
  */
		private void UpdateManipulationMode(TransformationMode pMode)
		{
			// The mode changes only the content of the transformation request. Nothing is rebuilt
			// here.
			if (mManipulationMode != pMode){
				mManipulationMode = pMode;
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// The background is never erased, because the painter covers the whole client area and
			// an erase would show as flicker between frames.
			return;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (this.DesignMode)
			{
				// In the designer no painter exists, so the control just fills itself with the
				// design-time colour.
				this.Controls.Clear();
				e.Graphics.Clear(System.Drawing.SystemColors.ControlDark);
			}
			else if (mInitialized && this.Visible)
			{
				// The reactivation request is moved into mReactivateCommand only at paint time.
				// Several RefreshRequested calls between paints therefore collapse into one, and
				// the value passed last wins.
				if (mReactivateCommandRequested)
				{
					mReactivateCommand = true;
					mReactivateCommandRequested = false;
				}

				// The HDC is taken from the paint Graphics before the painter may be created,
				// because the painter is initialised on that same DC.
				System.IntPtr lpHdc = e.Graphics.GetHdc();

				if (mpPainter == null)
				{
					InitializePainter(lpHdc);
				}

				this.mpUserInterfaceMutex.WaitOne();

				mpViewpointManager.ExecuteViewpointCommand(this, mReactivateCommand);

				mpPainter.Activate(lpHdc, mpViewpointManager);

				// Buffers are swapped only when ExecuteViewer3dCommand reports true. Otherwise the
				// previous frame stays on screen.
				if (this.ExecuteViewer3dCommand())
				{
					mpPainter.Swap();
				}

				mpPainter.Deactivate();
				// The HDC must be released before the Graphics object is used again or disposed by
				// the framework.
				e.Graphics.ReleaseHdc(lpHdc);

				this.mpUserInterfaceMutex.ReleaseMutex();
			}
		}

		protected override void OnResize(EventArgs e)
		{
			// Before construction finishes, or after disposal, resizes are ignored, including the
			// base handler.
			if (mInitialized)
			{
				this.mpUserInterfaceMutex.WaitOne();

				double lAspect = this.Width;
				this.mpViewpointManager.SetAspectRatio(lAspect / this.Height);

				if (this.mpPainter != null)
				{
					// The painter was initialised with the old width and height, so it is thrown
					// away and recreated lazily on the next paint. The cache is cleared with it so
					// no stored data outlives its renderer.
					this.mpPainter.Dispose();
					this.mpPainter = null;
				}

				ClearViewerCache();

				this.mpUserInterfaceMutex.ReleaseMutex();

				this.RefreshDisplay();

				base.OnResize(e);
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.ControlKey)
			{
				this.raise_CtrlKeyDown();
			}

			base.OnKeyDown(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.ControlKey)
			{
				this.raise_CtrlKeyUp();
			}

			base.OnKeyUp(e);
		}

		private void ApplyCommandsTransformation()
		{
			if (mpPainter != null)
			{
				// Order matters: first the mouse mode's 3D transformation, then each command, then
				// the mouse mode's 2D transformation, and only in Move2D the selection commands.
				// Later steps see the state left by earlier ones.
				mpViewer3dMouseManager.ApplyMouseMode3dCommandTransformation(mpViewpointManager, mpPainter, mpViewerCache);

				IEnumerator lEnum;
				lEnum = mpCommandArray.GetEnumerator();
				while(lEnum.MoveNext())
				{
					((Viewer3dCommandBase)lEnum.Current).ApplyTransformation(mpViewpointManager, mpPainter, mpViewer3dMouseManager, mpViewerCache);
				}

				this.mpViewer3dMouseManager.ApplyMouseMode2dCommandTransformation(mpViewpointManager, mpPainter, mpViewerCache);

				if(mCurrentMoveMode == MoveMode.Move2D)
				{
					lEnum = mpSelectionCommandArray.GetEnumerator();
					while(lEnum.MoveNext())
					{
						((Viewer3dCommandBase)lEnum.Current).ApplyTransformation(mpViewpointManager, mpPainter, mpViewer3dMouseManager, mpViewerCache);
					}
				}
			}
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mpRefreshTimer = new System.Windows.Forms.Timer(this.components);
			this.mpQuickTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// mpRefreshTimer
			// 
			this.mpRefreshTimer.Tick += new System.EventHandler(this.mpRefreshTimer_Tick);
			// 
			// mpQuickTimer
			// 
			this.mpQuickTimer.Interval = 500;
			this.mpQuickTimer.Tick += new System.EventHandler(this.mpQuickTimer_Tick);
			// 
			// Viewer3dControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlDark;
			this.Name = "Viewer3dControl";
			this.ResumeLayout(false);
		}
	}
}
