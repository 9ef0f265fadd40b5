/*
 * Hosts a Viewer3dControl that draws a photogrammetry scene (background, origin, targets, scale
 * bars, reference frame, camera poses and a distance meter) and lets the user switch between 3D
 * navigation and 2D selection. Context menu toggles and mode changes all lead to
 * UpdateViewer3dCommands, which rebuilds the viewer's whole command list from the menu check
 * states. That method can be called from any thread: off the UI thread it posts itself once with
 * BeginInvoke, and a flag folds repeated requests into one rebuild. While move mode is off,
 * UpdateSelectionCommands installs a Selection2dWrapper that receives the 2D mouse events. Holding
 * the key mapped to ZoomOnRegion turns move mode on only until that key is released.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using static cpe;
using SelectionMode = Viewer3d.SelectionMode;
using Viewer3d;
using ProcessGui;

namespace PhotogrammetryGui
{
   
    public partial class Viewer3dPhotogrammetry : UserControl
    {
        //Sub-registry path where color are stored
        internal static string spSubRegistryPath = "VxScanViewer";

        internal bool mCancelNextViewpoint;

        /// <summary>
        /// Fields are set before InitializeComponent, because the command rebuild at the end reads
        /// them. mMoveObjetEnabled starts true, so the first rebuild takes the move branch and
        /// creates no selection wrapper. InitializeComponent must run before
        /// AttachContextMenuStrip, because it creates mpContextMenuStrip.
        /// </summary>
        public unsafe Viewer3dPhotogrammetry(PhotogrammetryManagerGui ppPhotogrammetryManagerGui)
        {
            mCancelNextViewpoint = false;

            mMoveObjetEnabled = true;
            mMoveFromSpecialKey = false;
            mSelectionMode = SelectionMode.Rectangle;

            mpPhotogrammetryManagerGui = ppPhotogrammetryManagerGui;

            mpDrawCameraPoseCommand = null;
            mpDrawUncodedTargetCommand = null;
            mpDrawCodedTargetCommand = null;
            mpDrawCodedScaleBar = null;
            mpDrawReferenceFrame = null;

            mpSelectionWrapper = null;

            mpFloatAxisX = (tvmet.f*)Marshal.AllocHGlobal(12).ToPointer();
            mpFloatAxisY = (tvmet.f*)Marshal.AllocHGlobal(12).ToPointer();

            // With both request flags false, the first call from another thread posts a
            // BeginInvoke rather than being dropped.
            mUpdateCommandsRequested = false;
            mClearCommandsRequested = false;

            //Indispensable
            InitializeComponent();

            //Create the 3dviewer
            mpViewer3dControl = new Viewer3dControl();

            //In proportion with the control
            mpViewer3dControl.Dock = DockStyle.Fill;

            //Activate context menu
            mpViewer3dControl.AttachContextMenuStrip(mpContextMenuStrip);

            //Activate rendering mode
            mpViewer3dControl.QuickRenderingEnable = true;

            //Add to window
            this.Controls.Add(mpViewer3dControl);

            //Enable necessary mouse 3d event
            mpViewer3dControl.EnableMouseClickEvent(true);

            //Set mouse event handler
            mpViewer3dControl.Mouse3dEventClick +=
                new Viewer3dControl.Mouse3dEventClickDelegate(this.mpViewer3dControl_Mouse3dEventClick);
            mpViewer3dControl.Mouse3dEventDoubleClick +=
                new Viewer3dControl.Mouse3dEventDoubleClickDelegate(this.mpViewer3dControl_Mouse3dEventDoubleClick);
            mpViewer3dControl.Mouse2dEventDown +=
                new Viewer3dControl.Mouse2dEventDownDelegate(this.mpViewer3dControl_Mouse2dEventDown);
            mpViewer3dControl.Mouse2dEventMove +=
                new Viewer3dControl.Mouse2dEventMoveDelegate(this.mpViewer3dControl_Mouse2dEventMove);
            mpViewer3dControl.Mouse2dEventUp +=
                new Viewer3dControl.Mouse2dEventUpDelegate(this.mpViewer3dControl_Mouse2dEventUp);

            // This must come after mpViewer3dControl is created, because it fills that control's
            // color form. It must also come before UpdateViewer3dCommands, which passes the
            // background and pose Color3d fields to the draw commands.
            InitializeColor3d();

            // Calls the three-flag overload with only the first flag set. The reset menu item
            // passes only the second flag, and the lock items pass none.
            UpdateViewpointCommand(true, false, false);
            UpdateViewer3dCommands();
        }

        /// <summary>
        /// Removes the five mouse handlers so the viewer control no longer calls into this
        /// instance. Removing a newly created delegate works because delegate equality compares the
        /// target and the method. It then disposes the designer container that owns the context
        /// menu.
        /// </summary>
        private void ReleaseResources()
        {
            mpViewer3dControl.Mouse3dEventClick -= new Viewer3dControl.Mouse3dEventClickDelegate(mpViewer3dControl_Mouse3dEventClick);
            mpViewer3dControl.Mouse3dEventDoubleClick -= new Viewer3dControl.Mouse3dEventDoubleClickDelegate(mpViewer3dControl_Mouse3dEventDoubleClick);
            mpViewer3dControl.Mouse2dEventDown -= new Viewer3dControl.Mouse2dEventDownDelegate(mpViewer3dControl_Mouse2dEventDown);
            mpViewer3dControl.Mouse2dEventMove -= new Viewer3dControl.Mouse2dEventMoveDelegate(mpViewer3dControl_Mouse2dEventMove);
            mpViewer3dControl.Mouse2dEventUp -= new Viewer3dControl.Mouse2dEventUpDelegate(mpViewer3dControl_Mouse2dEventUp);
            if (components != null)
            {
                components.Dispose();
            }
        }

        #region Public Member Function

        public ViewpointManager GetViewpointManager()
        {
            return mpViewer3dControl.GetViewpointManager();
        }

        /// <summary>
        /// Rebuilds the scene from scratch rather than editing it in place. Each optional draw
        /// command is added only if its menu item is checked, and the matching field holds either
        /// that new instance or null. The order is: background, origin, uncoded targets, uncoded
        /// scale bar, coded scale bar, reference frame, coded targets, camera poses, distance
        /// meter, and then the selection overlay. Everything happens between BeginUpdateCommands
        /// and EndUpdateCommands, so no half-built list is rendered.
        /// </summary>
        public void UpdateViewer3dCommands()
        {
            // Example: a worker thread calls this three times before the UI thread runs. The first
            // call sets the flag and posts the method. The next two see the flag set and return,
            // so only one rebuild runs.
            if (this.InvokeRequired)
            {
                // Warning(2013) It is preferable to use BeginInvoke to avoid waiting for the end of the execution of the method invoked.
                if (!mUpdateCommandsRequested)
                {
                    mUpdateCommandsRequested = true;
                    this.BeginInvoke(new System.Windows.Forms.MethodInvoker(UpdateViewer3dCommands));
                }
            }
            else
            {
                // The flag is cleared before the rebuild, so a request that arrives during or
                // after this pass posts a new rebuild instead of being lost.
                mUpdateCommandsRequested = false;

                // Disable the viewer3d rendering to avoid seeing intermediate commands
                mpViewer3dControl.BeginUpdateCommands();
                mpViewer3dControl.ClearCommands();
                mpViewer3dControl.ClearSelectionCommands();

                // The background is added first, and its four corner colors come from
                // InitializeColor3d.
                mpViewer3dControl.AddCommand(new DrawBackgroundCommand(
                    mpBackgroundTopLeftColor,
                    mpBackgroundTopRightColor,
                    mpBackgroundBottomLeftColor,
                    mpBackgroundBottomRightColor));

                // Draw Origin command
                Color lColor = Color.Yellow;
                mpViewer3dControl.AddCommand(
                    new DrawOriginCommand(
                        /* pTagVisibility */ false,
                        /* pDepthTest */ false,
                        new Color3d(lColor),
                        /* pSize */ 3.0f));
                if (mpShowUncodedFeatureToolStripMenuItem.Checked)
                {
                    mpDrawUncodedTargetCommand = new DrawUncodedTarget(mpPhotogrammetryManagerGui);
                    mpViewer3dControl.AddCommand(mpDrawUncodedTargetCommand);
                }
                else
                {
                    mpDrawUncodedTargetCommand = null;
                }

                if (mpShowAccessoriesToolStripMenuItem.Checked)
                {
                    //Scale bar must be drawn before the reference frame because it sets some gl parameters
                    Boolean lCircularMode = !mpShowCodedFeatureToolStripMenuItem.Checked;
                    mpDrawCodedScaleBar = new DrawCodedScaleBar(mpPhotogrammetryManagerGui, lCircularMode);
                    //In circular mode, switch to 2d mode for the reference frame
                    Boolean l2dMode = !mpShowCodedFeatureToolStripMenuItem.Checked;
                    mpDrawReferenceFrame = new DrawReferenceFrame(mpPhotogrammetryManagerGui, l2dMode);

                    //Store values form selected paper and claibre image into the viewer3d for circular scale bar
                    mpViewer3dControl.AddCommand(new DrawUncodedScaleBar(mpPhotogrammetryManagerGui));

                    mpViewer3dControl.AddCommand(mpDrawCodedScaleBar);
                    mpViewer3dControl.AddCommand(mpDrawReferenceFrame);
                }
                else
                {
                    mpDrawCodedScaleBar = null;
                    mpDrawReferenceFrame = null;
                }

                if (mpShowCodedFeatureToolStripMenuItem.Checked)
                {
                   // The coded-feature ID item's check state is passed through here. Its Enabled
                   // state has no effect on this argument.
                   mpDrawCodedTargetCommand = new DrawCodedTarget(mpPhotogrammetryManagerGui,mpShowCodedFeatureIdToolStripMenuItem.Checked);
                   mpViewer3dControl.AddCommand(mpDrawCodedTargetCommand);
                }
                else
                {
                    mpDrawCodedTargetCommand = null;
                }

                // The pose command is added on every rebuild, whatever the menu says. The
                // show-all-pose check state and the pose color are only passed to it.
                DrawCameraPose lPoseCommand = new DrawCameraPose(mpPhotogrammetryManagerGui, mpPoseColor, mpShowAllPoseToolStripMenuItem.Checked);
                mpDrawCameraPoseCommand = lPoseCommand;

                //Add the new command to the viewer3d
                mpViewer3dControl.AddCommand(lPoseCommand);

                mpViewer3dControl.AddCommand(new DrawPhotogrammetryDistanceMeterCommand(mpPhotogrammetryManagerGui, 5000));

                // ClearSelectionCommands ran above, so the selection overlay is re-added on each
                // rebuild inside the same update bracket.
                UpdateSelectionCommands();

                // Enable the viewer3d rendering
                mpViewer3dControl.EndUpdateCommands();
            }
        }

        /// <summary>
        /// Uses the same BeginInvoke coalescing as UpdateViewer3dCommands, but with its own flag,
        /// so a pending clear and a pending update do not block each other. Afterwards only the
        /// background command remains in the list.
        /// </summary>
        public void ClearViewer3dCommands()
        {
            if (this.InvokeRequired)
            {
                // Warning(2013) It is preferable to use BeginInvoke to avoid waiting for the end of the execution of the method invoked.
                if (!mClearCommandsRequested)
                {
                    mClearCommandsRequested = true;
                    this.BeginInvoke(new System.Windows.Forms.MethodInvoker(ClearViewer3dCommands));
                }
            }
            else
            {
                mClearCommandsRequested = false;

                // Disable the viewer3d rendering to avoid seeing intermediate commands
                mpViewer3dControl.BeginUpdateCommands();
                mpViewer3dControl.ClearCommands();
                mpViewer3dControl.ClearSelectionCommands();

                mpViewer3dControl.AddCommand(new DrawBackgroundCommand(
                    mpBackgroundTopLeftColor,
                    mpBackgroundTopRightColor,
                    mpBackgroundBottomLeftColor,
                    mpBackgroundBottomRightColor));

                // Set some command to null
                mpDrawUncodedTargetCommand = null;
                mpDrawCodedTargetCommand = null;
                mpDrawCameraPoseCommand = null;

                // Enable the viewer3d rendering
                mpViewer3dControl.EndUpdateCommands();
            }
        }

        /// <summary>
        /// Passes all three flags as false. Both lock menu handlers use this overload after
        /// changing their check states.
        /// </summary>
        public void UpdateViewpointCommand()
        {
            UpdateViewpointCommand(false, false, false);
        }

        public void FitViewpointToScreen()
        {
            mpViewer3dControl.FitViewpointToScreen();
        }

        /// <summary>
        /// MarshalAs U1 makes the Boolean parameter a one-byte value when the method is called
        /// through interop. The view is fitted first when asked, so the rendering that follows
        /// already uses the new viewpoint.
        /// </summary>
        public void RefreshViewer3d([MarshalAs(UnmanagedType.U1)] Boolean pFitViewpoint)
        {
            if (pFitViewpoint)
            {
                mpViewer3dControl.FitViewpointToScreen();
            }

            // Request rendering
            mpViewer3dControl.RefreshRequested(true);
        }

        #endregion

        #region Public MoveObject and SelectionMode Management

        /// <summary>
        /// Rebuilds only when the state actually changes, so repeated calls cost nothing.
        /// </summary>
        public void EnableMoveObjectMode()
        {
            if (!mMoveObjetEnabled)
            {
                mMoveObjetEnabled = true;
                UpdateViewer3dCommands();
            }
        }

        /// <summary>
        /// Turning move mode off makes the rebuild install a selection wrapper for the current
        /// mSelectionMode.
        /// </summary>
        public void DisableMoveObjectMode()
        {
            if (mMoveObjetEnabled)
            {
                mMoveObjetEnabled = false;
                UpdateViewer3dCommands();
            }
        }

        /// <summary>
        /// The return value is marshalled as one byte for interop callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)] public Boolean IsFeaturesMoveObjectModeEnabled()
        {
            return mMoveObjetEnabled;
        }

        /// <summary>
        /// The rebuild runs even while move mode is on. In that case UpdateSelectionCommands takes
        /// the move branch, and the new mode takes effect the next time move mode is turned off.
        /// </summary>
        public void SetSelectionMode(SelectionMode pSelectionMode)
        {
            if (mSelectionMode != pSelectionMode)
            {
                mSelectionMode = pSelectionMode;
                UpdateViewer3dCommands();
            }
        }

        public SelectionMode GetFeaturesSelectionMode()
        {
            return mSelectionMode;
        }

        /// <summary>
        /// Only the key mapped to ZoomOnRegion is handled here; every other key is passed to the
        /// viewer's mouse manager. Releasing that key leaves move mode only if pressing it turned
        /// move mode on. Example: in selection mode, press sets both flags true, and release sets
        /// both false and restores selection. If move mode was already on at the press,
        /// mMoveFromSpecialKey stays false and the release changes nothing.
        /// </summary>
        public void SetSpecialKeyUp(SpecialKey pKey)
        {
            if (pKey == mpViewer3dControl.GetViewerMouseManager().GetSpecialKeyCode(ModifierKey.ZoomOnRegion))
            {
                if (mMoveFromSpecialKey)
                {
                    mMoveFromSpecialKey = false;
                    mMoveObjetEnabled = false;

                    UpdateViewer3dCommands();

                    // Request viewer3d update in processmanager, viewpoint has changed
                    mpPhotogrammetryManagerGui.Send_UpdateRequested();
                }
            }
            else
            {
                mpViewer3dControl.GetViewerMouseManager().SetSpecialKeyUp(pKey);
            }
        }

        /// <summary>
        /// Pressing the key switches to move mode only when it is off, and records through
        /// mMoveFromSpecialKey that the key caused the switch. The process manager is then told to
        /// update, because the viewer commands have changed.
        /// </summary>
        public void SetSpecialKeyDown(SpecialKey pKey)
        {
            if (pKey == mpViewer3dControl.GetViewerMouseManager().GetSpecialKeyCode(ModifierKey.ZoomOnRegion))
            {
                if (!mMoveObjetEnabled)
                {
                    mMoveFromSpecialKey = true;
                    mMoveObjetEnabled = true;

                    UpdateViewer3dCommands();

                    // Request viewer3d update in processmanager, viewpoint has changed
                    mpPhotogrammetryManagerGui.Send_UpdateRequested();
                }
            }
            else
            {
                mpViewer3dControl.GetViewerMouseManager().SetSpecialKeyDown(pKey);
            }
        }

        #endregion

        #region Private MoveObject and SelectionMode Management

        /// <summary>
        /// True means 3D navigation with no selection wrapper; false means 2D selection through
        /// mpSelectionWrapper.
        /// </summary>
        internal bool mMoveObjetEnabled;
        /// <summary>
        /// Set only while move mode was turned on by holding the ZoomOnRegion key; SetSpecialKeyUp
        /// checks it before going back to selection.
        /// </summary>
        internal bool mMoveFromSpecialKey;
        /// <summary>
        /// Chooses the cursor resource, the wrapper shape and how a confirmed selection is handled.
        /// </summary>
        internal SelectionMode mSelectionMode;

        /// <summary>
        /// Each Color3d receives a localized label from the string manager, a default color, the
        /// shared registry sub-path and its own value name. The two top corners share one default
        /// (191,191,255) and the two bottom corners share a darker one (64,64,255), so by default
        /// left and right match. The pose default is opaque black. Calling this again replaces the
        /// fields and, because the form is cleared first, does not duplicate entries in the color
        /// form.
        /// </summary>
        internal void InitializeColor3d()
        {
            // Color of background
            Color lDefaultColorOfBackgroundTopLeft = Color.FromArgb(255, 191, 191, 255);
            mpBackgroundTopLeftColor = new Color3d(mpPhotogrammetryManagerGui.GetStringManager().GetString("Viewer3dBackgroundTopLeftColor3d"),
                lDefaultColorOfBackgroundTopLeft, spSubRegistryPath, "ColorOfBackgroundTopLeft");

            Color lDefaultColorOfBackgroundTopRight = Color.FromArgb(255, 191, 191, 255);
            mpBackgroundTopRightColor = new Color3d(mpPhotogrammetryManagerGui.GetStringManager().GetString("Viewer3dBackgroundTopRightColor3d"),
                lDefaultColorOfBackgroundTopRight, spSubRegistryPath, "ColorOfBackgroundTopRight");

            Color lDefaultColorOfBackgroundBottomLeft = Color.FromArgb(255, 64, 64, 255);
            mpBackgroundBottomLeftColor = new Color3d(mpPhotogrammetryManagerGui.GetStringManager().GetString("Viewer3dBackgroundBottomLeftColor3d"),
                lDefaultColorOfBackgroundBottomLeft, spSubRegistryPath, "ColorOfBackgroundBottomLeft");

            Color lDefaultColorOfBackgroundBottomRight = Color.FromArgb(255, 64, 64, 255);
            mpBackgroundBottomRightColor = new Color3d(mpPhotogrammetryManagerGui.GetStringManager().GetString("Viewer3dBackgroundBottomRightColor3d"),
                lDefaultColorOfBackgroundBottomRight, spSubRegistryPath, "ColorOfBackgroundBottomRight");

            Color lDefaultColorOfPose = Color.FromArgb(255, 0, 0, 0);
            mpPoseColor = new Color3d(mpPhotogrammetryManagerGui.GetStringManager().GetString("Viewer3dPoseColor3d"),
                lDefaultColorOfPose, spSubRegistryPath, "ColorOfPose");

            // Always clear the color form first
            if (mpViewer3dControl.GetColorForm() != null)
            {
                mpViewer3dControl.GetColorForm().ClearColor();
            }

            // Add color to the form
            mpViewer3dControl.AddColorToColorForm(mpBackgroundTopLeftColor);
            mpViewer3dControl.AddColorToColorForm(mpBackgroundTopRightColor);
            mpViewer3dControl.AddColorToColorForm(mpBackgroundBottomLeftColor);
            mpViewer3dControl.AddColorToColorForm(mpBackgroundBottomRightColor);
            mpViewer3dControl.AddColorToColorForm(mpPoseColor);

            // The selected color and three state colors are fetched through static
            // PhotogrammetryManagerGui methods and placed in the same color form as this viewer's
            // own colors.
            mpViewer3dControl.AddColorToColorForm(PhotogrammetryManagerGui.GetSelectedColor());
            mpViewer3dControl.AddColorToColorForm(PhotogrammetryManagerGui.GetColorFromState(status_t.GSTATE_INVALID, false));
            mpViewer3dControl.AddColorToColorForm(PhotogrammetryManagerGui.GetColorFromState(status_t.GSTATE_GOOD, false));
            mpViewer3dControl.AddColorToColorForm(PhotogrammetryManagerGui.GetColorFromState(status_t.GSTATE_FAIR, false));

            mpViewer3dControl.GetColorForm().SetSubRegistryPath(spSubRegistryPath);
        }

        /// <summary>
        /// In move mode it unsubscribes and disposes any wrapper and sets mpSelectionWrapper to
        /// null, which makes the 2D mouse handlers do nothing, and then restores the default cursor
        /// with 3D movement. In selection mode it loads a cursor for the mode, creates a wrapper,
        /// subscribes to its confirmation event, adds its draw command and switches to 2D movement.
        /// </summary>
        private void UpdateSelectionCommands()
        {
            // Mode move
            if (mMoveObjetEnabled)
            {
                if (mpSelectionWrapper != null)
                {
                    mpSelectionWrapper.SelectionConfirmed -= new Viewer3d.Selection2dWrapper.SelectionConfirmedDelegate(this.mpSelectionWrapper_SelectionConfirmed);
                    if ((IDisposable)mpSelectionWrapper != null)
                    {
                        ((IDisposable)mpSelectionWrapper).Dispose();
                    }
                    mpSelectionWrapper = null;
                }
                mpViewer3dControl.Cursor = Cursors.Default;

                mpViewer3dControl.CurrentMoveMode = Viewer3d.MoveMode.Move3D;
            } // Mode selection
            else
            {
                // Cursors come from manifest resources of the executing assembly. The three brush
                // sizes share one cursor.
                Assembly lAssembly = Assembly.GetExecutingAssembly();
                Stream lStream = null;

                switch (mSelectionMode)
                {
                    case SelectionMode.Rectangle:
                        lStream = lAssembly.GetManifestResourceStream("select.cur");
                        break;
                    case SelectionMode.FreeForm:
                        lStream = lAssembly.GetManifestResourceStream("fselect.cur");
                        break;
                    case SelectionMode.SmallBrush:
                    case SelectionMode.MediumBrush:
                    case SelectionMode.LargeBrush:
                        lStream = lAssembly.GetManifestResourceStream("bselect.cur");
                        break;
                    default:
                        break;
                }

                mpViewer3dControl.Cursor = new
                    Cursor(lStream);

                // The wrapper takes the control's width and height at the moment of the rebuild.
                mpSelectionWrapper = new
                    Selection2dWrapper(mSelectionMode, mpViewer3dControl.Width, mpViewer3dControl.Height);
                mpSelectionWrapper.SelectionConfirmed +=
                    new Viewer3d.Selection2dWrapper.SelectionConfirmedDelegate(this.mpSelectionWrapper_SelectionConfirmed);
                mpViewer3dControl.AddSelectionCommand(new DrawSelectionCommand(mpSelectionWrapper));

                mpViewer3dControl.CurrentMoveMode = Viewer3d.MoveMode.Move2D;
            }
        }

        #endregion

        #region Private Selection Management

        private void BrushSelectionConfirmed()
        {
            // The selection process is already done during BrushChanging method
            // Nothing to do, automatic update
        }

        /// <summary>
        /// These three handlers pass 2D mouse events to the wrapper only while one exists, which
        /// means only in selection mode.
        /// </summary>
        private void mpViewer3dControl_Mouse2dEventDown(int pX, int pY, MouseButtonUsed pButton)
        {
            if (mpSelectionWrapper != null)
            {
                mpSelectionWrapper.Mouse2dEventDown(pX, pY, pButton);
            }
        }

        private void mpViewer3dControl_Mouse2dEventMove(int pX, int pY, MouseButtonUsed pButton)
        {
            if (mpSelectionWrapper != null)
            {
                mpSelectionWrapper.Mouse2dEventMove(pX, pY, pButton);
            }
        }

        private void mpViewer3dControl_Mouse2dEventUp(int pX, int pY, MouseButtonUsed pButton)
        {
            if (mpSelectionWrapper != null)
            {
                mpSelectionWrapper.Mouse2dEventUp(pX, pY, pButton);
            }
        }

        #endregion
        #region Private Selection Management

        /**
         * Methods called when a viewer3d selection button is released
         */
        private void mpSelectionWrapper_SelectionConfirmed(Selection2dWrapper ppWrapper)
        {
            // Dispatches on the current mSelectionMode. Rectangle and free-form both close a path.
            // Free-form and every brush size also cancel the context menu when the mouse button is
            // released; rectangle does not.
            switch (mSelectionMode)
            {
                case SelectionMode.Rectangle:
                    ClosePathSelectionConfirmed();
                    break;
                case SelectionMode.FreeForm:
                    ClosePathSelectionConfirmed();

                    // Cancel context menu on mouse up
                    mpViewer3dControl.CancelContextMenu();
                    break;
                case SelectionMode.SmallBrush:
                case SelectionMode.MediumBrush:
                case SelectionMode.LargeBrush:
                    BrushSelectionConfirmed();

                    // Cancel context menu on mouse up
                    mpViewer3dControl.CancelContextMenu();
                    break;
                default:
                    break;
            }
        }

        #endregion
        #region Private Event

        /// <summary>
        /// Calls the three-flag overload with only the second flag set.
        /// </summary>
        private void mpResetViewpointToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateViewpointCommand(false, true, false);
        }

        /// <summary>
        /// Uses the point where the context menu was opened, so the spot that was right-clicked
        /// becomes the view center.
        /// </summary>
        private void mpCenterViewpointToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Point lPoint = mpViewer3dControl.GetContextMenuOpenLocation();
            mpViewer3dControl.CenterOnCoordinate(lPoint.X, lPoint.Y);
        }

        /// <summary>
        /// Zoom lock and viewpoint lock exclude each other: each handler toggles its own item and
        /// unchecks the other. Example: with zoom locked, clicking viewpoint lock leaves zoom
        /// unlocked and viewpoint locked.
        /// </summary>
        private void mpLockZoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpLockZoomToolStripMenuItem.Checked = !mpLockZoomToolStripMenuItem.Checked;
            mpLockViewpointToolStripMenuItem.Checked = false;

            // Update the viewpoint
            UpdateViewpointCommand();
        }

        private void mpLockViewpointToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpLockZoomToolStripMenuItem.Checked = false;
            mpLockViewpointToolStripMenuItem.Checked = !mpLockViewpointToolStripMenuItem.Checked;

            // Update the viewpoint
            UpdateViewpointCommand();
        }

        private void mpChangeDisplayColorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpViewer3dControl.ShowColorForm();
        }

        /// <summary>
        /// Each show-item handler toggles its check state and then rebuilds, because
        /// UpdateViewer3dCommands reads these check states directly.
        /// </summary>
        private void mpShowAllPoseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpShowAllPoseToolStripMenuItem.Checked = !mpShowAllPoseToolStripMenuItem.Checked;
            UpdateViewer3dCommands();
        }

        private void mpShowUncodedFeatureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpShowUncodedFeatureToolStripMenuItem.Checked = !mpShowUncodedFeatureToolStripMenuItem.Checked;
            UpdateViewer3dCommands();
        }

        private void mpShowCodedFeatureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpShowCodedFeatureToolStripMenuItem.Checked = !mpShowCodedFeatureToolStripMenuItem.Checked;
            // The ID item can be used only while coded features are shown. Its Checked value is
            // kept, so IDs reappear as before when the features are shown again.
            mpShowCodedFeatureIdToolStripMenuItem.Enabled = mpShowCodedFeatureToolStripMenuItem.Checked;
            UpdateViewer3dCommands();
        }

        private void mpShowCodedFeatureIdToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpShowCodedFeatureIdToolStripMenuItem.Checked = !mpShowCodedFeatureIdToolStripMenuItem.Checked;
            UpdateViewer3dCommands();
        }

        private void mpShowAccessoriesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpShowAccessoriesToolStripMenuItem.Checked = !mpShowAccessoriesToolStripMenuItem.Checked;
            UpdateViewer3dCommands();
        }

        /// <summary>
        /// Creates the context menu items in display order, applies localized text and layout from
        /// the class's resources, and connects each item's click handler. The uncoded, coded,
        /// coded-ID and accessories items start checked, and show-all-pose starts unchecked. Layout
        /// is suspended until every item is configured.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager lRes = new System.ComponentModel.ComponentResourceManager(typeof(Viewer3dPhotogrammetry));
            this.mpContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mpResetViewpointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpCenterViewpointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpLockZoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpLockViewpointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpChangeDisplayColorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mpShowAllPoseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpShowUncodedFeatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpShowCodedFeatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpShowCodedFeatureIdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpShowAccessoriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            this.mpContextMenuStrip.AccessibleDescription = null;
            this.mpContextMenuStrip.AccessibleName = null;
            lRes.ApplyResources(this.mpContextMenuStrip, "mpContextMenuStrip");
            this.mpContextMenuStrip.BackgroundImage = null;
            this.mpContextMenuStrip.Font = null;
            this.mpContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpResetViewpointToolStripMenuItem,
            this.mpCenterViewpointToolStripMenuItem,
            this.mpLockZoomToolStripMenuItem,
            this.mpLockViewpointToolStripMenuItem,
            this.mpChangeDisplayColorsToolStripMenuItem,
            this.mpToolStripSeparator1,
            this.mpShowAllPoseToolStripMenuItem,
            this.mpShowUncodedFeatureToolStripMenuItem,
            this.mpShowCodedFeatureToolStripMenuItem,
            this.mpShowCodedFeatureIdToolStripMenuItem,
            this.mpShowAccessoriesToolStripMenuItem});
            this.mpContextMenuStrip.Name = "mpContextMenuStrip";
            this.mpResetViewpointToolStripMenuItem.AccessibleDescription = null;
            this.mpResetViewpointToolStripMenuItem.AccessibleName = null;
            lRes.ApplyResources(this.mpResetViewpointToolStripMenuItem, "mpResetViewpointToolStripMenuItem");
            this.mpResetViewpointToolStripMenuItem.BackgroundImage = null;
            this.mpResetViewpointToolStripMenuItem.Name = "mpResetViewpointToolStripMenuItem";
            this.mpResetViewpointToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpResetViewpointToolStripMenuItem.Click += new System.EventHandler(this.mpResetViewpointToolStripMenuItem_Click);
            this.mpCenterViewpointToolStripMenuItem.AccessibleDescription = null;
            this.mpCenterViewpointToolStripMenuItem.AccessibleName = null;
            lRes.ApplyResources(this.mpCenterViewpointToolStripMenuItem, "mpCenterViewpointToolStripMenuItem");
            this.mpCenterViewpointToolStripMenuItem.BackgroundImage = null;
            this.mpCenterViewpointToolStripMenuItem.Name = "mpCenterViewpointToolStripMenuItem";
            this.mpCenterViewpointToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpCenterViewpointToolStripMenuItem.Click += new System.EventHandler(this.mpCenterViewpointToolStripMenuItem_Click);
            this.mpLockZoomToolStripMenuItem.AccessibleDescription = null;
            this.mpLockZoomToolStripMenuItem.AccessibleName = null;
            lRes.ApplyResources(this.mpLockZoomToolStripMenuItem, "mpLockZoomToolStripMenuItem");
            this.mpLockZoomToolStripMenuItem.BackgroundImage = null;
            this.mpLockZoomToolStripMenuItem.Name = "mpLockZoomToolStripMenuItem";
            this.mpLockZoomToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpLockZoomToolStripMenuItem.Click += new System.EventHandler(this.mpLockZoomToolStripMenuItem_Click);
            this.mpLockViewpointToolStripMenuItem.AccessibleDescription = null;
            this.mpLockViewpointToolStripMenuItem.AccessibleName = null;
            lRes.ApplyResources(this.mpLockViewpointToolStripMenuItem, "mpLockViewpointToolStripMenuItem");
            this.mpLockViewpointToolStripMenuItem.BackgroundImage = null;
            this.mpLockViewpointToolStripMenuItem.Name = "mpLockViewpointToolStripMenuItem";
            this.mpLockViewpointToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpLockViewpointToolStripMenuItem.Click += new System.EventHandler(this.mpLockViewpointToolStripMenuItem_Click);
            this.mpChangeDisplayColorsToolStripMenuItem.AccessibleDescription = null;
            this.mpChangeDisplayColorsToolStripMenuItem.AccessibleName = null;
            lRes.ApplyResources(this.mpChangeDisplayColorsToolStripMenuItem, "mpChangeDisplayColorsToolStripMenuItem");
            this.mpChangeDisplayColorsToolStripMenuItem.BackgroundImage = null;
            this.mpChangeDisplayColorsToolStripMenuItem.Name = "mpChangeDisplayColorsToolStripMenuItem";
            this.mpChangeDisplayColorsToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpChangeDisplayColorsToolStripMenuItem.Click += new System.EventHandler(this.mpChangeDisplayColorsToolStripMenuItem_Click);
            this.mpToolStripSeparator1.AccessibleDescription = null;
            this.mpToolStripSeparator1.AccessibleName = null;
            lRes.ApplyResources(this.mpToolStripSeparator1, "mpToolStripSeparator1");
            this.mpToolStripSeparator1.Name = "mpToolStripSeparator1";
            this.mpShowAllPoseToolStripMenuItem.AccessibleDescription = null;
            this.mpShowAllPoseToolStripMenuItem.AccessibleName = null;
            lRes.ApplyResources(this.mpShowAllPoseToolStripMenuItem, "mpShowAllPoseToolStripMenuItem");
            this.mpShowAllPoseToolStripMenuItem.BackgroundImage = null;
            this.mpShowAllPoseToolStripMenuItem.Name = "mpShowAllPoseToolStripMenuItem";
            this.mpShowAllPoseToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpShowAllPoseToolStripMenuItem.Click += new System.EventHandler(this.mpShowAllPoseToolStripMenuItem_Click);
            this.mpShowUncodedFeatureToolStripMenuItem.AccessibleDescription = null;
            this.mpShowUncodedFeatureToolStripMenuItem.AccessibleName = null;
            lRes.ApplyResources(this.mpShowUncodedFeatureToolStripMenuItem, "mpShowUncodedFeatureToolStripMenuItem");
            this.mpShowUncodedFeatureToolStripMenuItem.BackgroundImage = null;
            this.mpShowUncodedFeatureToolStripMenuItem.Checked = true;
            this.mpShowUncodedFeatureToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mpShowUncodedFeatureToolStripMenuItem.Name = "mpShowUncodedFeatureToolStripMenuItem";
            this.mpShowUncodedFeatureToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpShowUncodedFeatureToolStripMenuItem.Click += new System.EventHandler(this.mpShowUncodedFeatureToolStripMenuItem_Click);
            this.mpShowCodedFeatureToolStripMenuItem.AccessibleDescription = null;
            this.mpShowCodedFeatureToolStripMenuItem.AccessibleName = null;
            lRes.ApplyResources(this.mpShowCodedFeatureToolStripMenuItem, "mpShowCodedFeatureToolStripMenuItem");
            this.mpShowCodedFeatureToolStripMenuItem.BackgroundImage = null;
            this.mpShowCodedFeatureToolStripMenuItem.Checked = true;
            this.mpShowCodedFeatureToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mpShowCodedFeatureToolStripMenuItem.Name = "mpShowCodedFeatureToolStripMenuItem";
            this.mpShowCodedFeatureToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpShowCodedFeatureToolStripMenuItem.Click += new System.EventHandler(this.mpShowCodedFeatureToolStripMenuItem_Click);
            this.mpShowCodedFeatureIdToolStripMenuItem.AccessibleDescription = null;
            this.mpShowCodedFeatureIdToolStripMenuItem.AccessibleName = null;
            lRes.ApplyResources(this.mpShowCodedFeatureIdToolStripMenuItem, "mpShowCodedFeatureIdToolStripMenuItem");
            this.mpShowCodedFeatureIdToolStripMenuItem.BackgroundImage = null;
            this.mpShowCodedFeatureIdToolStripMenuItem.Checked = true;
            this.mpShowCodedFeatureIdToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mpShowCodedFeatureIdToolStripMenuItem.Name = "mpShowCodedFeatureIdToolStripMenuItem";
            this.mpShowCodedFeatureIdToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpShowCodedFeatureIdToolStripMenuItem.Click += new System.EventHandler(this.mpShowCodedFeatureIdToolStripMenuItem_Click);
            this.mpShowAccessoriesToolStripMenuItem.AccessibleDescription = null;
            this.mpShowAccessoriesToolStripMenuItem.AccessibleName = null;
            lRes.ApplyResources(this.mpShowAccessoriesToolStripMenuItem, "mpShowAccessoriesToolStripMenuItem");
            this.mpShowAccessoriesToolStripMenuItem.BackgroundImage = null;
            this.mpShowAccessoriesToolStripMenuItem.Checked = true;
            this.mpShowAccessoriesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mpShowAccessoriesToolStripMenuItem.Name = "mpShowAccessoriesToolStripMenuItem";
            this.mpShowAccessoriesToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpShowAccessoriesToolStripMenuItem.Click += new System.EventHandler(this.mpShowAccessoriesToolStripMenuItem_Click);
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            lRes.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Font = null;
            this.Name = "Viewer3dPhotogrammetry";
            this.mpContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// When disposing, handlers and components are released first. base.Dispose runs in a
        /// finally block, so it runs even if the release throws. On the finalizer path only the
        /// base class cleanup runs.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseResources();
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

        #endregion
        #region Private Member

        private PhotogrammetryManagerGui mpPhotogrammetryManagerGui;
        private Viewer3dControl mpViewer3dControl;
        /// <summary>
        /// Each of these fields holds the command instance now in the list, or null when its menu
        /// item is off or after ClearViewer3dCommands.
        /// </summary>
        DrawCameraPose mpDrawCameraPoseCommand;
        DrawUncodedTarget mpDrawUncodedTargetCommand;
        DrawCodedTarget mpDrawCodedTargetCommand;
        DrawCodedScaleBar mpDrawCodedScaleBar;
        DrawReferenceFrame mpDrawReferenceFrame;
        Selection2dWrapper mpSelectionWrapper;

        /// <summary>
        /// These colors are filled by InitializeColor3d and read on every rebuild.
        /// </summary>
        Color3d mpBackgroundTopLeftColor;
        Color3d mpBackgroundTopRightColor;
        Color3d mpBackgroundBottomLeftColor;
        Color3d mpBackgroundBottomRightColor;

        Color3d mpPoseColor;

        unsafe tvmet.f * mpFloatAxisX;
        unsafe tvmet.f * mpFloatAxisY;

        private double mHeight;
        private double mWidth;
        private double mCenterX;
        private double mCenterY;

        /// <summary>
        /// The coalescing flags for the BeginInvoke requests. They are read and written off the UI
        /// thread and cleared on it.
        /// </summary>
        bool mUpdateCommandsRequested;
        bool mClearCommandsRequested;

        private IContainer components;

        internal  ContextMenuStrip mpContextMenuStrip;
        internal  ToolStripMenuItem mpResetViewpointToolStripMenuItem;
        internal  ToolStripMenuItem mpCenterViewpointToolStripMenuItem;
        internal  ToolStripMenuItem mpLockZoomToolStripMenuItem;
        internal  ToolStripMenuItem mpLockViewpointToolStripMenuItem;
        internal  ToolStripMenuItem mpChangeDisplayColorsToolStripMenuItem;
        internal  ToolStripSeparator mpToolStripSeparator1;
        internal  ToolStripMenuItem mpShowAllPoseToolStripMenuItem;
        internal  ToolStripMenuItem mpShowUncodedFeatureToolStripMenuItem;
        internal  ToolStripMenuItem mpShowCodedFeatureToolStripMenuItem;
        internal  ToolStripMenuItem mpShowCodedFeatureIdToolStripMenuItem;
        internal  ToolStripMenuItem mpShowAccessoriesToolStripMenuItem;

        #endregion
    }
}
