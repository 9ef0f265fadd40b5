/*
 * Abstract base for a mouse manager that hooks a Viewer3dControl's mouse events. It filters them
 * by whether the control is initialized and whether the pointer is inside it, then forwards
 * presses, moves and releases to the abstract MouseDown, MouseMove and MouseUp of a subclass.
 * Wheel input is handled here: subscribers to TransformationObjectRequest fill a list of
 * ManageTransformation objects and two native matrix buffers, each transformation that allows it
 * gets one move-in step, and the display is refreshed. The class also holds navigation-circle
 * state (a native three-float center and a radius), the current special key, stored mouse
 * positions, optional 2D and 3D mouse commands, and cached localized action texts.
 * AttachViewer3dControl connects the input, and Dispose unhooks the control and frees the native
 * buffers allocated in the constructor.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using ProcessGui;
// using Utilities; (no such namespace: nothing of it is used here)

namespace Viewer3d
{
    public unsafe abstract partial class Viewer3dMouseManagerBase : IDisposable
    {
        #region Delegate types
        public delegate void  Mouse3dEventClickDelegate(Int32 pX, Int32 pY, MouseButtonUsed pButton);
        public delegate void  Mouse3dEventWheelDelegate(Int32 pDelta);
        public delegate void  Mouse3dEventUpDelegate(Int32 pX, Int32 pY, MouseButtonUsed pButton);
        /// <summary>
        /// Receivers add ManageTransformation items to ppTransformations and write into the two
        /// matrix buffers; this class passes its own 16-double native buffers and, from MouseWheel,
        /// a null viewport pointer.
        /// </summary>
        public unsafe delegate void TransformationObjectRequestDelegate(ArrayList ppTransformations, Double* ppProjectionMatrix, Double* ppModelViewMatrix, Int32* ppViewport);
        public delegate void  ViewpointTransformationObjectRequestDelegate(ArrayList ppTransformations);
        /// <summary>
        /// The MarshalAs U1 attributes here and below marshal Boolean as a single byte when a
        /// delegate or method crosses into native code.
        /// </summary>
        public delegate void DisableContextMenuRequestedDelegate(Int32 pX, Int32 pY, MouseButtonUsed pButton, [MarshalAs(UnmanagedType.U1)] Boolean pDisable);
        public delegate void MouseEventDownDelegate(Int32 pX, Int32 pY, MouseButtonUsed pButton);
        public delegate void MouseEventUpDelegate(Int32 pX, Int32 pY, MouseButtonUsed pButton);
        public delegate void MouseEventMoveDelegate(Int32 pMoveX, Int32 pMoveY, MouseButtonUsed pButton);
        public delegate void SpecialKeyDownDelegate(ProcessGui.SpecialKey pKey);
        public delegate void SpecialKeyUpDelegate(ProcessGui.SpecialKey pKey);
        #endregion

        #region Initialization
        /// <summary>
        /// Puts every flag in its resting state, allocates the three-float circle center and two
        /// 16-double matrix buffers in native memory, and binds the Viewer3d.StringTable resources
        /// used by GetActionText. These native buffers are released only through Dispose.
        /// </summary>
        public Viewer3dMouseManagerBase(Mutex ppMutex)
        {
            mpUserInterfaceMutex = ppMutex;
            mMouseInCircle = true;
            mShowCircle = false;
            mStaticCircle = false;
            mShowNowPoint = false;
            mShowCircleCenter = false;
            mShowCircleAroundLine = false;
            mpToClickVectorMm = null;
            mpToNowVectorMm = null;
            mpCircleNormal = null;

            mpViewer3dControl = null;
            mMouseIn = false;
            mMouseDown = false;
            mMouseHaveMoved = false;
            mMouseClickEventEnabled = false;
            mSpecialKeyDownEventSend = false;
            mSpecialKeyDown = SpecialKey.None;
            mCircleSize = 0;
            mCircleSizeMm = 0;

            // The center is zeroed only when the allocation returned a pointer; otherwise
            // mpCircleCenter is stored as null.
            tvmet.Vector3f* lpCircleCenter = (tvmet.Vector3f*)NativeMemory.New(3 * sizeof(Single));
            if (lpCircleCenter != null)
            {
                ((Single*)lpCircleCenter)[0] = 0;
                ((Single*)lpCircleCenter)[1] = 0;
                ((Single*)lpCircleCenter)[2] = 0;
            }
            mpCircleCenter = lpCircleCenter;
            mpMouseCommand3d = null;
            mpMouseCommand2d = null;
            mpActionTextMoveViewpoint = null;
            mpActionTextMoveObject = null;
            mpActionTextMoveObjectWithZoom = null;
            mpSelectionRectangleActionText = null;
            mpSelectionFreeFormBrushActionText = null;

            mMousePoint = new PointF(0, 0);
            mMouseDownPoint = new PointF(0, 0);
            mMouseZoomPoint = new PointF(0, 0);

            mpTransformationsArray =
               new ArrayList();
            // Each buffer holds 16 doubles, the size of a 4x4 matrix; the contents are not set
            // here and are written by TransformationObjectRequest subscribers.
            mpProjectionMatrix = (Double*)NativeMemory.Allocate(16 * sizeof(Double));
            mpModelViewMatrix = (Double*)NativeMemory.Allocate(16 * sizeof(Double));

            mpResourceManager = new ResourceManager("Viewer3d.StringTable", Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// Unhooks the six control handlers, empties the transformation list, and frees each native
        /// buffer that is non-null. Each pointer is set to null after freeing, so a second call
        /// skips it. The three vectors that start null are freed here only if something assigned
        /// them.
        /// </summary>
        private void Deinitialization()
        {
            #region Event handler
            if (this.mpViewer3dControl != null)
            {
                // Removing a newly created delegate works because delegate equality compares
                // target and method, so it matches the one added in AttachViewer3dControl.
                mpViewer3dControl.MouseDown -= new MouseEventHandler(this.mpViewer3dControl_MouseDown);
                mpViewer3dControl.MouseMove -= new MouseEventHandler(this.mpViewer3dControl_MouseMove);
                mpViewer3dControl.MouseUp -= new MouseEventHandler(this.mpViewer3dControl_MouseUp);
                mpViewer3dControl.MouseWheel -= new MouseEventHandler(this.mpViewer3dControl_MouseWheel);
                mpViewer3dControl.MouseEnter -= new EventHandler(this.mpViewer3dControl_MouseEnter);
                mpViewer3dControl.MouseLeave -= new EventHandler(this.mpViewer3dControl_MouseLeave);
            }
            // The list is only emptied, so mpTransformationsArray stays non-null after disposal.
            mpTransformationsArray.Clear();
            #endregion

            if (mpProjectionMatrix != null)
            {
                NativeMemory.Free(mpProjectionMatrix);
                mpProjectionMatrix = null;
            }
            if (mpModelViewMatrix != null)
            {
                NativeMemory.Free(mpModelViewMatrix);
                mpModelViewMatrix = null;
            }
            if (mpCircleCenter != null)
            {
                NativeMemory.Delete(mpCircleCenter);
                mpCircleCenter = null;
            }
            if (mpToClickVectorMm != null)
            {
                NativeMemory.Delete(mpToClickVectorMm);
                mpToClickVectorMm = null;
            }
            if (mpToNowVectorMm != null)
            {
                NativeMemory.Delete(mpToNowVectorMm);
                mpToNowVectorMm = null;
            }
            if (mpCircleNormal != null)
            {
                NativeMemory.Delete(mpCircleNormal);
                mpCircleNormal = null;
            }
        }
        #endregion

        #region Management of the events handling
        public event Mouse3dEventClickDelegate Mouse3dEventClick;
        public event Mouse3dEventWheelDelegate Mouse3dEventWheel;
        public event Mouse3dEventUpDelegate Mouse3dEventUp;
        public event TransformationObjectRequestDelegate TransformationObjectRequest;
        public event ViewpointTransformationObjectRequestDelegate ViewpointTransformationObjectRequest;
        public event DisableContextMenuRequestedDelegate DisableContextMenuRequested;
        public event MouseEventDownDelegate MouseEventDown;
        public event MouseEventUpDelegate MouseEventUp;
        public event MouseEventMoveDelegate MouseEventMove;
        public event SpecialKeyDownDelegate SpecialKeyDown;
        public event SpecialKeyUpDelegate SpecialKeyUp;
        #endregion

        #region Management of the event raise
        /// <summary>
        /// Each raise_ helper invokes its event only when a handler is attached, so subclasses can
        /// call these without checking for subscribers.
        /// </summary>
        protected void raise_Mouse3dEventClick(Int32 value0, Int32 value1, MouseButtonUsed value2) {
            if (Mouse3dEventClick != null) Mouse3dEventClick(value0, value1, value2);
        }
        protected void raise_Mouse3dEventWheel(Int32 value0) {
            if (Mouse3dEventWheel != null) Mouse3dEventWheel(value0);
        }
        protected void raise_Mouse3dEventUp(Int32 value0, Int32 value1, MouseButtonUsed value2) {
            if (Mouse3dEventUp != null) Mouse3dEventUp(value0, value1, value2);
        }
        protected void raise_TransformationObjectRequest(ArrayList value0, Double* value1, Double* value2, Int32* value3)  {
            if (TransformationObjectRequest != null) TransformationObjectRequest(value0, value1, value2, value3);
        }
        protected void raise_ViewpointTransformationObjectRequest(ArrayList value0)  {
            if (ViewpointTransformationObjectRequest != null) ViewpointTransformationObjectRequest(value0);
        }
        protected void raise_DisableContextMenuRequested(Int32 value0, Int32 value1, MouseButtonUsed value2, [MarshalAs(UnmanagedType.U1)] Boolean value3) {
            if (DisableContextMenuRequested != null) DisableContextMenuRequested(value0, value1, value2, value3);
        }
        protected void raise_MouseEventDown(Int32 value0, Int32 value1, MouseButtonUsed value2) {
            if (MouseEventDown != null) MouseEventDown(value0, value1, value2);
        }
        protected void raise_MouseEventUp(Int32 value0, Int32 value1, MouseButtonUsed value2) {
            if (MouseEventUp != null) MouseEventUp(value0, value1, value2);
        }
        protected void raise_MouseEventMove(Int32 value0, Int32 value1, MouseButtonUsed value2) {
            if (MouseEventMove != null) MouseEventMove(value0, value1, value2);
        }
        #endregion

        #region Management of attached elements
        /// <summary>
        /// Moves all six handlers from the current control to ppViewer3dControl, so events from the
        /// old control no longer reach this manager. Passing null detaches from the old control and
        /// leaves mpViewer3dControl null, with no handlers hooked.
        /// </summary>
        public void AttachViewer3dControl(Viewer3dControl ppViewer3dControl)
        {
            #region Event handler
            if (this.mpViewer3dControl != null)
            {
                //Multicast event handler, so if a new control is attached,
                //all new events will use this control, then it's necessary 
                //to unregister all events
                mpViewer3dControl.MouseDown -= new MouseEventHandler(this.mpViewer3dControl_MouseDown);
                mpViewer3dControl.MouseMove -= new MouseEventHandler(this.mpViewer3dControl_MouseMove);
                mpViewer3dControl.MouseUp -= new MouseEventHandler(this.mpViewer3dControl_MouseUp);
                mpViewer3dControl.MouseWheel -= new MouseEventHandler(this.mpViewer3dControl_MouseWheel);
                mpViewer3dControl.MouseEnter -= new EventHandler(this.mpViewer3dControl_MouseEnter);
                mpViewer3dControl.MouseLeave -= new EventHandler(this.mpViewer3dControl_MouseLeave);
            }
            #endregion

            mpViewer3dControl = ppViewer3dControl;

            #region Event handler
            if (ppViewer3dControl != null)
            {
                mpViewer3dControl.MouseDown += new MouseEventHandler(this.mpViewer3dControl_MouseDown);
                mpViewer3dControl.MouseMove += new MouseEventHandler(this.mpViewer3dControl_MouseMove);
                mpViewer3dControl.MouseUp += new MouseEventHandler(this.mpViewer3dControl_MouseUp);
                mpViewer3dControl.MouseWheel += new MouseEventHandler(this.mpViewer3dControl_MouseWheel);
                mpViewer3dControl.MouseEnter += new EventHandler(this.mpViewer3dControl_MouseEnter);
                mpViewer3dControl.MouseLeave += new EventHandler(this.mpViewer3dControl_MouseLeave);
            }
            #endregion
        }
        #endregion

        #region Management of states
        public void EnableMouseClickEvent([MarshalAs(UnmanagedType.U1)] Boolean pEnable)
        {
            mMouseClickEventEnabled = pEnable;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean IsMouseClickEventEnabled()
        {
            return mMouseClickEventEnabled;
        }
        #endregion

        #region Management of mouse coordinates
        /// <summary>
        /// Updated by the mouse-down handler and by MoveIn when pSetMousePoint is true; subclasses
        /// can also write mMousePoint.
        /// </summary>
        public PointF GetMousePoint()
        {
            return mMousePoint;
        }
        public PointF GetMouseDownPoint()
        {
            return mMouseDownPoint;
        }
        /// <summary>
        /// Set by MoveIn to the wheel position whenever the transformation list is not empty.
        /// </summary>
        public PointF GetMouseZoomPoint()
        {
            return mMouseZoomPoint;
        }
        #endregion
        
        #region Management of mouse commands
        /// <summary>
        /// Runs the 3D command with this manager as context, or returns true when none is set.
        /// mpMouseCommand3d and mpMouseCommand2d start null and no method here assigns them, so
        /// subclasses choose the commands.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean ExecuteMouseMode3dCommand(ViewpointManager ppViewpoint, Viewer3dPainter ppPainter, Viewer3dCache ppCache)
        {
            if (mpMouseCommand3d != null) return mpMouseCommand3d.ExecuteCommand(ppViewpoint, ppPainter, this, ppCache);
            return true;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean ExecuteMouseMode2dCommand(ViewpointManager ppViewpoint, Viewer3dPainter ppPainter, Viewer3dCache ppCache)
        {
            if (mpMouseCommand2d != null) return mpMouseCommand2d.ExecuteCommand(ppViewpoint, ppPainter, this, ppCache);
            return true;
        }
        /// <summary>
        /// Same null guard: without a command these calls do nothing.
        /// </summary>
        public void ApplyMouseMode3dCommandTransformation(ViewpointManager ppViewpoint, Viewer3dPainter ppPainter, Viewer3dCache ppCache)
        {
            if (mpMouseCommand3d != null) mpMouseCommand3d.ApplyTransformation(ppViewpoint, ppPainter, this, ppCache);
        }
        public void ApplyMouseMode2dCommandTransformation(ViewpointManager ppViewpoint, Viewer3dPainter ppPainter, Viewer3dCache ppCache)
        {
            if (mpMouseCommand2d != null) mpMouseCommand2d.ApplyTransformation(ppViewpoint, ppPainter, this, ppCache);
        }
        #endregion

        #region Management for building and upodating navigation circle
        /// <summary>
        /// Copies the three stored center floats into prCircleCenter and the radius into
        /// *prRadiusMm. Both pointers must point to writable memory of that size. mpCircleCenter is
        /// null after Dispose, so this must not be called then.
        /// </summary>
        public virtual void GetMouseCircleCenterAndRadius(tvmet.Vector3f* prCircleCenter, Double* prRadiusMm)
        {
            ((Single*)prCircleCenter)[0] = ((Single*)mpCircleCenter)[0];
            ((Single*)prCircleCenter)[1] = ((Single*)mpCircleCenter)[1];
            ((Single*)prCircleCenter)[2] = ((Single*)mpCircleCenter)[2];
            *prRadiusMm = mCircleSizeMm;
        }

        /// <summary>
        /// Reverse of the getter: reads three floats from ppCircleCenter into the stored center.
        /// Only mCircleSizeMm changes; mCircleSize keeps its value.
        /// </summary>
        public virtual void SetMouseCircleCenterAndRadius(Single* ppCircleCenter, Double ppRadiusMm)
        {
            ((Single*)mpCircleCenter)[0] = ppCircleCenter[0];
            ((Single*)mpCircleCenter)[1] = ppCircleCenter[1];
            ((Single*)mpCircleCenter)[2] = ppCircleCenter[2];
            mCircleSizeMm = ppRadiusMm;
        }
        #endregion

        #region Managing related to transformation mode
        public virtual ProcessGui.SpecialKey GetSpecialKeyCode(ModifierKey pKey)
        {
            // ZoomOnRegion maps to Shift and MoveObject maps to Control. Any other modifier maps
            // to None.
            if (pKey == ModifierKey.ZoomOnRegion) return ProcessGui.SpecialKey.Shift;//MoveObject should always be on the CTRL key right now
            else if (pKey == ModifierKey.MoveObject) return ProcessGui.SpecialKey.Ctrl;
            else return ProcessGui.SpecialKey.None;
        }
        /// <summary>
        /// Stores the key on every call but raises SpecialKeyDown only on the first call after a
        /// release, because mSpecialKeyDownEventSend acts as a latch. Example: Shift then Ctrl with
        /// no release in between raises one SpecialKeyDown(Shift), while GetSpecialKeyPressed then
        /// returns Ctrl.
        /// </summary>
        public virtual void SetSpecialKeyDown(ProcessGui.SpecialKey pSpecialKey)
        {
            mSpecialKeyDown = pSpecialKey;
            if (!mSpecialKeyDownEventSend)
            {
                mSpecialKeyDownEventSend = true;
                if (SpecialKeyDown != null) SpecialKeyDown(pSpecialKey);
            }
        }
        public virtual ProcessGui.SpecialKey GetSpecialKeyPressed()
        {
            return mSpecialKeyDown;
        }
        /// <summary>
        /// pSpecialKey is ignored, so any release clears the stored key to None. If a down event
        /// was raised, the latch is cleared and SpecialKeyUp is raised once. A release with no
        /// prior down raises nothing.
        /// </summary>
        public virtual void SetSpecialKeyUp(ProcessGui.SpecialKey pSpecialKey)
        {
            mSpecialKeyDown = ProcessGui.SpecialKey.None;
            if (mSpecialKeyDownEventSend)
            {
                mSpecialKeyDownEventSend = false;
                if (SpecialKeyUp != null) SpecialKeyUp(ProcessGui.SpecialKey.None); //send None on the event to be more consistent with the delegate for "SetSpecialKeyDown"
            }
        }

        /// <summary>
        /// The base never reports a zoom on region in progress; subclasses can override this.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual Boolean IsZoomOnRegionStarted()
        {
            return false;
        }
        #endregion

        #region Management of action text display
        /// <summary>
        /// Selection modes get localized string arrays that are built on first use and cached:
        /// three lines for Rectangle and four for FreeForm and the three brush sizes. The same
        /// array instance is returned on every call, so changes a caller makes to it persist. Any
        /// other mode falls through to the abstract overload.
        /// </summary>
        public virtual string[] GetActionText(SelectionMode pMode)
        {
            if (pMode == SelectionMode.Rectangle)
            {
                if (mpSelectionRectangleActionText == null)
                {
                    mpSelectionRectangleActionText = new string[3];
                    mpSelectionRectangleActionText[0] = mpResourceManager.GetString("MouseManagerRectangleSelectionDrawAction");
                    mpSelectionRectangleActionText[1] = mpResourceManager.GetString("MouseManagerSelectionBackToMouvement");
                    mpSelectionRectangleActionText[2] = mpResourceManager.GetString("MouseManagerSelectionUnselect");
                }
                return mpSelectionRectangleActionText;
            }

            if (pMode == SelectionMode.FreeForm || pMode == SelectionMode.SmallBrush
                || pMode == SelectionMode.MediumBrush || pMode == SelectionMode.LargeBrush)
            {
                if (mpSelectionFreeFormBrushActionText == null)
                {
                    mpSelectionFreeFormBrushActionText = new string[4];
                    mpSelectionFreeFormBrushActionText[0] = mpResourceManager.GetString("MouseManagerBrushFreeFormAddPointAction");
                    mpSelectionFreeFormBrushActionText[1] = mpResourceManager.GetString("MouseManagerBrushFreeFormConfirmAction");
                    mpSelectionFreeFormBrushActionText[2] = mpResourceManager.GetString("MouseManagerSelectionBackToMouvement");
                    mpSelectionFreeFormBrushActionText[3] = mpResourceManager.GetString("MouseManagerSelectionUnselect");
                }
                return mpSelectionFreeFormBrushActionText;
            }

            // pMode is not used on this path; the attached control's ManipulationMode decides the
            // text, so a control must have been attached.
            return GetActionText(mpViewer3dControl.ManipulationMode);
        }

        /// <summary>
        /// Empty in the base; subclasses that draw the navigation circle can override it.
        /// </summary>
        public virtual void UpdateNavigationCircleColor(Color3d ppColor)
        {

        }
        #endregion

        #region Event handler
        /// <summary>
        /// mMouseHaveMoved is cleared before the initialization check, so even a press on an
        /// uninitialized control resets it. The press position is stored before the subclass
        /// MouseDown runs, so that method can read it through mMousePoint or GetMousePoint.
        /// </summary>
        protected void mpViewer3dControl_MouseDown(Object sender, MouseEventArgs e)
        {
            mMouseHaveMoved = false;
            // The field is copied to a local so the null check and the later uses refer to the
            // same control.
            Viewer3dControl lpViewer3dControl = mpViewer3dControl;
            if (lpViewer3dControl != null && lpViewer3dControl.IsInitialized)
            {
                PointF lMousePoint = new PointF(e.X, e.Y);
                mMousePoint = lMousePoint;
                MouseDown(e);
            }
        }
        protected void mpViewer3dControl_MouseMove(Object sender, MouseEventArgs e)
        {
            Viewer3dControl lpViewer3dControl = mpViewer3dControl;
            if (lpViewer3dControl != null && lpViewer3dControl.IsInitialized)
            {
                mMouseHaveMoved = true;
                // Quick rendering is turned on only while a button is held and the control is in
                // Move3D mode. It takes the value of QuickRenderingEnable, so it stays off when
                // that is false.
                if(e.Button != MouseButtons.None)
                {
                    lpViewer3dControl = mpViewer3dControl;
                    if (MoveMode.Move3D == lpViewer3dControl.CurrentMoveMode)
                    {
                        lpViewer3dControl.QuickRendering = lpViewer3dControl.QuickRenderingEnable;
                    }
                }

                // Hover moves with no button also reach the subclass, with mMouseHaveMoved already
                // set.
                MouseMove(e);
            }
        }
        protected void mpViewer3dControl_MouseUp(Object sender, MouseEventArgs e)
        {
            Viewer3dControl lpViewer3dControl = mpViewer3dControl;
            if (lpViewer3dControl != null && lpViewer3dControl.IsInitialized)
            {
                // Quick rendering is turned off and the display redrawn once before the subclass
                // sees the release.
                if (lpViewer3dControl.QuickRendering)
                {
                    lpViewer3dControl.QuickRendering = false;
                    mpViewer3dControl.RefreshDisplay();
                }

                // Releases are forwarded only while mMouseDown is true. In this class only the
                // constructor assigns it, to false, so a subclass's press handling has to set it
                // for MouseUp to run.
                if (mMouseDown)
                {
                    MouseUp(e);
                }
            }
        }
        protected void mpViewer3dControl_MouseWheel(Object sender, MouseEventArgs e)
        {
            // Wheel events are processed only while the pointer is inside the control, as tracked
            // by the MouseEnter and MouseLeave handlers.
            if (mMouseIn == true)
            {
                Viewer3dControl lpViewer3dControl = mpViewer3dControl;
                if (lpViewer3dControl != null && lpViewer3dControl.IsInitialized)
                {
                    if (MoveMode.Move3D == lpViewer3dControl.CurrentMoveMode)
                    {
                        lpViewer3dControl.QuickRendering = lpViewer3dControl.QuickRenderingEnable;
                    }
                    MouseWheel(e);
                }
            }
        }
        protected void mpViewer3dControl_MouseEnter(Object sender, EventArgs e)
        {
            mMouseIn = true;
        }
        protected void mpViewer3dControl_MouseLeave(Object sender, EventArgs e)
        {
            mMouseIn = false;
        }

        /// <summary>
        /// Rebuilds the transformation list for each wheel step. The list is cleared, then
        /// subscribers add ManageTransformation items and fill the projection and model-view
        /// buffers, with no viewport buffer. Without a subscriber the list stays empty and MoveIn
        /// changes nothing, but the display is still refreshed and Mouse3dEventWheel is still
        /// raised.
        /// </summary>
        protected virtual void MouseWheel(MouseEventArgs e)
        {
            mpTransformationsArray.Clear();
            if (TransformationObjectRequest != null) TransformationObjectRequest(mpTransformationsArray, mpProjectionMatrix, mpModelViewMatrix, null);
            // A positive delta such as 120 becomes a step of -1, and a zero or negative delta
            // becomes +1. The size of the delta is not used, so one notch and several notches in
            // one event give the same step.
            if (e.Delta > 0)
            {
                MoveIn(-1, e.X, e.Y, true);
            }
            else
            {
                MoveIn(1, e.X, e.Y, true);
            }
            // Relies on the wheel handler having checked mpViewer3dControl before calling; a
            // subclass calling this directly needs the same guarantee.
            mpViewer3dControl.RefreshDisplay();
            if(Mouse3dEventWheel != null)
                Mouse3dEventWheel(e.Delta);
        }

        /// <summary>
        /// Adds pDelta to the move-in count of each transformation whose CanDoMoveIn is true, then
        /// records the position. With an empty list nothing happens, and the stored points are not
        /// updated. Positions are narrowed from Double to Single to fit PointF.
        /// </summary>
        protected void MoveIn(Single pDelta, Double pPositionX, Double pPositionY, [MarshalAs(UnmanagedType.U1)] Boolean pSetMousePoint)
        {
            if (mpTransformationsArray.Count != 0)
            {
                IEnumerator lEnumerator = mpTransformationsArray.GetEnumerator();
                while (lEnumerator.MoveNext())
                {
                    ManageTransformation lpOneTransformation = (ManageTransformation)lEnumerator.Current;
                    if (lpOneTransformation.CanDoMoveIn())
                    {
                        lpOneTransformation.AddMoveInCount(pDelta);
                    }
                }
                // When pSetMousePoint is true the position also becomes mMousePoint;
                // mMouseZoomPoint is set either way.
                if (pSetMousePoint)
                {
                    Single lY = (Single)pPositionY;
                    Single lX = (Single)pPositionX;
                    mMousePoint = new PointF(lX, lY);
                    mMouseZoomPoint = new PointF(lX, lY);
                }
                mMouseZoomPoint = new PointF((Single)pPositionX, (Single)pPositionY);
            }
        }

        /// <summary>
        /// Overload without a position: it passes -1, -1, so mMouseZoomPoint becomes (-1, -1) if
        /// any transformation is listed. mMousePoint also becomes (-1, -1) when pSetMousePoint is
        /// true.
        /// </summary>
        protected void MoveIn(Single pDelta, [MarshalAs(UnmanagedType.U1)] Boolean pSetMousePoint)
        {
            MoveIn(pDelta, -1, -1, pSetMousePoint);
        }
        /// <summary>
        /// Sets the manipulated flag on each transformation that uses arrows; the others are left
        /// unchanged.
        /// </summary>
        protected void SetArrowManipulated([MarshalAs(UnmanagedType.U1)] Boolean pManipulated)
        {
            if (mpTransformationsArray.Count != 0)
            {
                IEnumerator lEnumerator = mpTransformationsArray.GetEnumerator();
                while (lEnumerator.MoveNext())
                {
                    ManageTransformation lpOneTransformation = (ManageTransformation)lEnumerator.Current;
                    if (lpOneTransformation.IsUsingArrows())
                    {
                        lpOneTransformation.SetArrowManipulated(pManipulated);
                    }
                }
            }
        }
        /// <summary>
        /// Each arrow-using transformation overwrites lManipulated, so the result comes from the
        /// last one in list order. It is false when the list is empty or none uses arrows. Example:
        /// arrow items reporting true and then false give false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected Boolean IsArrowManipulated()
        {
            if (mpTransformationsArray.Count == 0) return false;
            IEnumerator lEnumerator = mpTransformationsArray.GetEnumerator();
            Boolean lManipulated = false;
            while (lEnumerator.MoveNext())
            {
                ManageTransformation lpOneTransformation = (ManageTransformation)lEnumerator.Current;
                if (lpOneTransformation.IsUsingArrows())
                {
                    lManipulated = lpOneTransformation.IsArrowManipulated();
                }
            }
            return lManipulated;
        }
        /// <summary>
        /// Same last-match rule as IsArrowManipulated, applied to the hit test at pX, pY.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected Boolean IsMouseOverArrows(Int32 pX, Int32 pY)
        {
            if (mpTransformationsArray.Count == 0) return false;
            IEnumerator lEnumerator = mpTransformationsArray.GetEnumerator();
            Boolean lOver = false;
            while (lEnumerator.MoveNext())
            {
                ManageTransformation lpTransformation = (ManageTransformation)lEnumerator.Current;
                if (lpTransformation.IsUsingArrows())
                {
                    lOver = lpTransformation.IsMouseOverArrows(pX, pY);
                }
            }
            return lOver;
        }
        /// <summary>
        /// Passes the same delta to each transformation that uses arrows.
        /// </summary>
        protected void MoveManipulationArrows(Double pDeltaX, Double pDeltaY)
        {
            if (mpTransformationsArray.Count != 0)
            {
                IEnumerator lEnumerator = mpTransformationsArray.GetEnumerator();
                while (lEnumerator.MoveNext())
                {
                    ManageTransformation lpOneTransformation = (ManageTransformation)lEnumerator.Current;
                    if (lpOneTransformation.IsUsingArrows())
                    {
                        lpOneTransformation.MoveManipulationArrows(pDeltaX, pDeltaY);
                    }
                }
            }
        }
        #endregion
        #region Functions to determine which button are down
        /// <summary>
        /// Button pairs are tested before single buttons, so holding all three reports LeftRight.
        /// Extra buttons (X1, X2), alone or together with another button, report None.
        /// </summary>
        protected MouseButtonUsed UsingMouseButton(MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left &&
                (e.Button & MouseButtons.Right) == MouseButtons.Right) return MouseButtonUsed.LeftRight;
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left &&
                (e.Button & MouseButtons.Middle) == MouseButtons.Middle) return MouseButtonUsed.LeftMiddle;
            if ((e.Button & MouseButtons.Right) == MouseButtons.Right &&
                (e.Button & MouseButtons.Middle) == MouseButtons.Middle) return MouseButtonUsed.RightMiddle;
            if (e.Button == MouseButtons.Left) return MouseButtonUsed.Left;
            if (e.Button == MouseButtons.Middle) return MouseButtonUsed.Middle;
            if (e.Button == MouseButtons.Right) return MouseButtonUsed.Right;
            return MouseButtonUsed.None;
        }
        #endregion

        #region Functions to implement in the inherited class
        /// <summary>
        /// Tell which mode the manager has.
        /// </summary>
        public abstract Int32 GetMouseMode();

        /// <summary>
        /// Return text action, text string depends of the manager and the mode
        /// </summary>
        public abstract string[] GetActionText(TransformationMode pMode);
        #endregion

        #region Protected Function implemented in the inherited class
        protected abstract void MouseDown(MouseEventArgs e);

        protected abstract void MouseMove(MouseEventArgs e);

        protected abstract void MouseUp(MouseEventArgs e);
        #endregion

        #region Dispose related code
        /// <summary>
        /// Dispose(true) unhooks the control and frees the native buffers, and SuppressFinalize
        /// tells the runtime not to finalize this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Nothing is released when disposing is false, so the native buffers are freed only
        /// through an explicit Dispose call.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            // If disposing equals true, dispose all managed 
            // and unmanaged resources.
            if (disposing) {
                this.Deinitialization();
            }
        }
        #endregion

        #region Class properties
        /// <summary>
        /// Bound to the Viewer3d.StringTable resources in the constructor and read by
        /// GetActionText.
        /// </summary>
        protected ResourceManager mpResourceManager;

        internal Mutex mpUserInterfaceMutex;
        internal Boolean mMouseInCircle;
        internal Boolean mShowCircle;
        internal Boolean mStaticCircle;
        internal Boolean mShowNowPoint;
        internal Boolean mShowCircleCenter;
	    internal Boolean mShowCircleAroundLine;
        /// <summary>
        /// These native vectors start null and are freed in Deinitialization only when non-null.
        /// </summary>
        internal tvmet.Vector3f* mpToClickVectorMm;
        internal tvmet.Vector3f* mpToNowVectorMm;
        internal tvmet.Vector3f* mpCircleNormal;

        protected Viewer3dControl mpViewer3dControl;
        /// <summary>
        /// Set by MouseEnter and cleared by MouseLeave; it gates wheel handling.
        /// </summary>
        protected Boolean mMouseIn;
        protected Boolean mMouseDown;
        protected Boolean mMouseHaveMoved;
        protected Boolean mMouseClickEventEnabled;
        /// <summary>
        /// Latch that lets SetSpecialKeyDown raise at most one SpecialKeyDown until SetSpecialKeyUp
        /// clears it.
        /// </summary>
        protected Boolean mSpecialKeyDownEventSend;
        protected ProcessGui.SpecialKey mSpecialKeyDown;
        /// <summary>
        /// The loops cast each item to ManageTransformation without a type check, so only that type
        /// may be added.
        /// </summary>
        protected ArrayList mpTransformationsArray;
        protected Double* mpProjectionMatrix;
        protected Double* mpModelViewMatrix;
        /// <summary>
        /// mCircleSize is only zeroed in the constructor here; the radius setter writes
        /// mCircleSizeMm instead.
        /// </summary>
        protected Double mCircleSize;
        protected Double mCircleSizeMm;
		/// <summary>
		/// Three-float native buffer owned by this instance; Deinitialization frees it and sets it
		/// to null.
		/// </summary>
		protected tvmet.Vector3f* mpCircleCenter;
        protected MouseModeCommandBase mpMouseCommand3d;
        protected MouseModeCommandBase mpMouseCommand2d;
        protected PointF mMousePoint;
        protected PointF mMouseDownPoint;
        protected PointF mMouseZoomPoint;
        /// <summary>
        /// These text arrays start null and are not filled by any method in this class.
        /// </summary>
        protected String[] mpActionTextMoveViewpoint;
        protected String[] mpActionTextMoveObject;
        protected String[] mpActionTextMoveObjectWithZoom;
        protected String[] mpSelectionRectangleActionText;
        protected String[] mpSelectionFreeFormBrushActionText;
	    #endregion
    }
}
