/*
 * Maps mouse presses, drags and releases to viewpoint actions for one mouse mode. In 3D moves, a
 * left drag rotates or moves the manipulation arrows, and a right drag zooms or, with Ctrl, calls
 * RotationAroundLookTo. A middle drag pans or, when Ctrl was held at the press, draws a rectangle
 * for zooming on a region. In 2D moves, events are forwarded through the raise_MouseEvent methods.
 * MouseDown, MouseMove and MouseUp share mMouseDown and mMousePoint: the press sets them, moves
 * measure deltas from the stored point, and the release clears the flag.
 */
using System;
using ProcessGui;


namespace Viewer3d
{
    public unsafe partial class Viewer3dMouseMode4 : Viewer3dMouseManagerBase
    {
        /// <summary>
        /// Set by a Ctrl+middle press that opens the region selection, and cleared by the middle
        /// release that finishes it. While it is true, middle drags feed the selection instead of
        /// panning.
        /// </summary>
        private bool mZoomOnRegionStarted = false;
        /// <summary>
        /// Current rectangle selection. It is kept after the release, and it is unsubscribed and
        /// disposed only when the next Ctrl+middle press replaces it.
        /// </summary>
        private Selection2dWrapper mpZoomOnRegionSelection = null;

        public Viewer3dMouseMode4(System.Threading.Mutex ppMutex)
            : base(ppMutex)
        {
        }

        /// <summary>
        /// Reports 3 as this manager's mode number.
        /// </summary>
        public override int GetMouseMode()
        {
            return 3;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool IsZoomOnRegionStarted()
        {
            return mZoomOnRegionStarted;
        }

        /// <summary>
        /// Each array is built from resources on first request and cached in a base-class field, so
        /// later calls return the same instance. Every mode gets five entries. MoveObject uses the
        /// volume-size text at index 3, and any mode other than the two object modes ends with the
        /// zoom-region text instead of the back-to-movement text.
        /// </summary>
        public override string[] GetActionText(TransformationMode pMode)
        {
            switch(pMode)
            {
                #region case MoveObject
                case TransformationMode.MoveObject:
                    if(mpActionTextMoveObject == null){
                        mpActionTextMoveObject = new string[5];
                        mpActionTextMoveObject[0] = mpResourceManager.GetString("MouseManagerMode4RotateAction");
                        mpActionTextMoveObject[1] = mpResourceManager.GetString("MouseManagerMode4SpinAction");
                        mpActionTextMoveObject[2] = mpResourceManager.GetString("MouseManagerMode4PanAction");
                        mpActionTextMoveObject[3] = mpResourceManager.GetString("MouseManagerMode4ZoomChangeVolumeSize");
                        mpActionTextMoveObject[4] = mpResourceManager.GetString("MouseManagerSelectionBackToMouvement");
                    }
                    return mpActionTextMoveObject;
                #endregion
                #region case MoveObjectWithZoom
                case TransformationMode.MoveObjectWithZoom:
                    if(mpActionTextMoveObjectWithZoom == null){
                        mpActionTextMoveObjectWithZoom = new string[5];
                        mpActionTextMoveObjectWithZoom[0] = mpResourceManager.GetString("MouseManagerMode4RotateAction");
                        mpActionTextMoveObjectWithZoom[1] = mpResourceManager.GetString("MouseManagerMode4SpinAction");
                        mpActionTextMoveObjectWithZoom[2] = mpResourceManager.GetString("MouseManagerMode4PanAction");
                        mpActionTextMoveObjectWithZoom[3] = mpResourceManager.GetString("MouseManagerMode4ZoomAction");
                        mpActionTextMoveObjectWithZoom[4] = mpResourceManager.GetString("MouseManagerSelectionBackToMouvement");
                    }
                    return mpActionTextMoveObjectWithZoom;
                #endregion
                #region default: case MoveViewpoint
                default:
                    if(mpActionTextMoveViewpoint == null){
                        mpActionTextMoveViewpoint = new string[5];
                        mpActionTextMoveViewpoint[0] = mpResourceManager.GetString("MouseManagerMode4RotateAction");
                        mpActionTextMoveViewpoint[1] = mpResourceManager.GetString("MouseManagerMode4SpinAction");
                        mpActionTextMoveViewpoint[2] = mpResourceManager.GetString("MouseManagerMode4PanAction");
                        mpActionTextMoveViewpoint[3] = mpResourceManager.GetString("MouseManagerMode4ZoomAction");
                        mpActionTextMoveViewpoint[4] = mpResourceManager.GetString("MouseManagerMode4ZoomRegionAction");
                    }
                    return mpActionTextMoveViewpoint;
                #endregion
            }
        }

        #region Mouse events management

        /// <summary>
        /// A press stores the point and refreshes only when it is handled; an unhandled button or
        /// move mode returns before that.
        /// </summary>
        protected override void MouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            switch(mpViewer3dControl.CurrentMoveMode)
            {
                #region case Move3D
                case MoveMode.Move3D:
                    switch(UsingMouseButton(e))
                    {
                        #region MouseButtonUsed.Left
                        case MouseButtonUsed.Left :
                            // The guard ignores a second button pressed while one is held, though
                            // the press point is still updated below. The transformation array is
                            // emptied and passed with the matrices to the transformation request
                            // before the arrow hit test.
                            if(!mMouseDown){
                                mMouseDown = true;
                                mpTransformationsArray.Clear();
                                raise_TransformationObjectRequest(mpTransformationsArray, mpProjectionMatrix, mpModelViewMatrix, null);
                                IsMouseOverArrows(e.X, e.Y);
                            }
                            break;
                        #endregion
                        #region MouseButtonUsed.Right
                        case MouseButtonUsed.Right :
                            if(!mMouseDown){
                                mMouseDown = true;
                            }
                            break;
                        #endregion
                        #region MouseButtonUsed.Middle
                        case MouseButtonUsed.Middle :
                            if(!mMouseDown){
                                mMouseDown = true;
                                // Ctrl must be held at the press; it is not checked again while
                                // dragging or releasing.
                                if(mSpecialKeyDown == SpecialKey.Ctrl)
                                {
                                    if(mpViewer3dControl!=null)
                                    {
                                        // The old handler is removed before disposing, so the
                                        // discarded selection keeps no link back to this manager.
                                        if(mpZoomOnRegionSelection != null)
                                        {
                                            mpZoomOnRegionSelection.SelectionConfirmed -= new Selection2dWrapper.SelectionConfirmedDelegate(mpZoomOnRegion_SelectionConfirmed);
                                            mpZoomOnRegionSelection.Dispose();
                                        }
                                        if(mpMouseCommand2d != null){
                                            mpMouseCommand2d.Dispose();
                                        }
                                        #pragma warning disable 0168
                                        // The rectangle spans the control's width and height and
                                        // is driven by the middle button alone.
                                        mpZoomOnRegionSelection = new Selection2dWrapper(SelectionMode.Rectangle,
                                            mpViewer3dControl.Width, mpViewer3dControl.Height,
                                            MouseButtonUsed.Middle, MouseButtonUsed.None);
                                        #pragma warning restore 0168
                                        mpZoomOnRegionSelection.SelectionConfirmed+=new Selection2dWrapper.SelectionConfirmedDelegate(mpZoomOnRegion_SelectionConfirmed);
                                        mpMouseCommand2d = new MouseMode4Command2d(mpZoomOnRegionSelection);
                                        // Forwarding the press gives the rectangle its first
                                        // corner at the press point.
                                        mpZoomOnRegionSelection.Mouse2dEventDown(e.X, e.Y, MouseButtonUsed.Middle);
                                        mZoomOnRegionStarted = true;
                                    }
                                }
                            }
                            break;
                        #endregion
                        default:
                            return;
                    }
                    break;
                #endregion
                #region case Move2D
                case MoveMode.Move2D:
                    if(!mMouseDown){
                        mMouseDown = true;
                        // In 2D mode, any button press is forwarded, but only the first one until
                        // a release.
                        raise_MouseEventDown(e.X, e.Y, UsingMouseButton(e));
                    }
                    break;
                #endregion
                default:
                    return;
            }
            mMousePoint = new System.Drawing.PointF(e.X, e.Y);
            mpViewer3dControl.RefreshDisplay();
        }

        protected override void MouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            // Deltas are measured from the last stored point: moving from (100, 50) to (104, 47)
            // gives deltaX 4 and deltaY -3.
            double deltaX = (double)e.X - mMousePoint.X;
            double deltaY = (double)e.Y - mMousePoint.Y;
            switch(mpViewer3dControl.CurrentMoveMode)
            {
                #region case Move3D
                case MoveMode.Move3D:
                    if(!mMouseDown)
                    {
                        return;
                    }
                    // The transformation request is rebuilt on every drag move, not only at the
                    // press.
                    mpTransformationsArray.Clear();
                    raise_TransformationObjectRequest(mpTransformationsArray, mpProjectionMatrix, mpModelViewMatrix, null);
                    switch(UsingMouseButton(e))
                    {
                        #region MouseButtonUsed.Left
                        case MouseButtonUsed.Left :
                            if(IsArrowManipulated()) {
                                MoveManipulationArrows(deltaX, deltaY);
                            }else
                            {
                                Rotation(deltaX, deltaY);
                            }
                            break;
                        #endregion
                        #region MouseButtonUsed.Right
                        case MouseButtonUsed.Right :
                            if(mSpecialKeyDown == SpecialKey.Ctrl){
                                RotationAroundLookTo(deltaX);
                                // Both right-drag branches raise the disable-context-menu request
                                // at the pointer.
                                raise_DisableContextMenuRequested(e.X, e.Y, MouseButtonUsed.Right, true);
                            }else if(deltaX > 1 || deltaX < -1
                                || deltaY > 1 || deltaY < -1){
                                // The zoom step is -deltaY/10 about the control's centre: dragging
                                // down 20 pixels gives -2, and dragging up 20 pixels gives 2.
                                MoveIn(((System.Single)(deltaY/-10)),
                                    mpViewer3dControl.Width/2, mpViewer3dControl.Height/2, false);
                                raise_DisableContextMenuRequested(e.X, e.Y, MouseButtonUsed.Right, true);
                            }
                            break;
                        #endregion
                        #region MouseButtonUsed.Middle
                        case MouseButtonUsed.Middle :
                            // Once a region selection is running, middle drags grow the rectangle;
                            // otherwise they pan by the pixel deltas.
                            if(mZoomOnRegionStarted && mpZoomOnRegionSelection != null){
                                #pragma warning disable 0168
                                mpZoomOnRegionSelection.Mouse2dEventMove(e.X, e.Y, MouseButtonUsed.Middle);
                                #pragma warning restore 0168
                            }else
                            {
                                Translation(deltaX, deltaY);
                            }
                            break;
                        #endregion
                        default:
                            return;
                    }
                    break;
                #endregion
                #region case Move2D
                case MoveMode.Move2D:
                    // 2D moves are forwarded even when no button is down.
                    raise_MouseEventMove(e.X, e.Y, UsingMouseButton(e));
                    break;
                #endregion
                default:
                    return;
            }
            // A move with no offset leaves both the stored point and the display unchanged.
            if(deltaX != 0 || deltaY != 0){
                mMousePoint = new System.Drawing.PointF(e.X, e.Y);
                mpViewer3dControl.RefreshDisplay();
            }
        }

        protected override void MouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            switch(mpViewer3dControl.CurrentMoveMode)
            {
                #region case Move3D
                case MoveMode.Move3D:
                    switch(UsingMouseButton(e)){
                        #region MouseButtonUsed.Left
                        case MouseButtonUsed.Left :
                            if(mMouseDown){
                                mMouseDown = false;
                                // Arrow manipulation ends with the left release, so later left
                                // drags rotate until arrow manipulation is set again.
                                SetArrowManipulated(false);
                                // A click is reported only when clicks are enabled and the base
                                // flag mMouseHaveMoved is false; otherwise the release is reported
                                // as an up event.
                                if(mMouseClickEventEnabled && !mMouseHaveMoved){
                                    raise_Mouse3dEventClick(e.X, e.Y, MouseButtonUsed.Left);
                                }else
                                {
                                    raise_Mouse3dEventUp(e.X, e.Y, MouseButtonUsed.Left);
                                }

                            }
                            break;
                        #endregion
                        #region MouseButtonUsed.Right
                        // A right release only clears mMouseDown.
                        case MouseButtonUsed.Right :
                            if(mMouseDown){
                                mMouseDown = false;
                            }
                            break;
                        #endregion
                        #region MouseButtonUsed.Middle
                        case MouseButtonUsed.Middle :
                            if(mMouseDown){
                                mMouseDown = false;
                                if(mZoomOnRegionStarted && mpZoomOnRegionSelection != null){
                                    // The flag is cleared before the release is forwarded, so
                                    // later middle drags pan again. The selection object itself is
                                    // kept.
                                    mZoomOnRegionStarted = false;
                                    mpZoomOnRegionSelection.Mouse2dEventUp(e.X, e.Y, MouseButtonUsed.Middle);
                                }
                            }
                            break;
                        #endregion
                        default:
                            return;
                    }
                    break;
                #endregion
                #region case Move2D
                case MoveMode.Move2D:
                    if(mMouseDown){
                        mMouseDown = false;
                        raise_MouseEventUp(e.X, e.Y, UsingMouseButton(e));
                    }
                    break;
                #endregion
                default:
                    return;
            }
            // As with the press, only handled releases store the point and refresh the display.
            mMousePoint = new System.Drawing.PointF(e.X, e.Y);
            mpViewer3dControl.RefreshDisplay();
        }
        #endregion

      }
}
