/*
 * Turns Windows Forms mouse events into viewer actions for this mouse manager, which reports mode
 * 0. In 3D move mode, a left or middle press starts a drag: it refreshes the transformation data
 * and tests for manipulation arrows. Later moves turn the distance from the last stored point into
 * arrow dragging, rotation, spin or translation, and the release raises either a click or an up
 * event. In 2D move mode, down, move and up are forwarded through the raise_MouseEvent methods.
 * mMouseDown links the three handlers, and mMousePoint holds the position each move's delta is
 * measured from.
 */
using System.Text;
using System.Windows.Forms;
using tvmet;
using System.Drawing;

using System.Threading;

namespace Viewer3d
{
    /// <summary>
    /// Relies on its base class for mpViewer3dControl, the raise_ methods, the transformation
    /// array, the matrices and the cached action-text fields.
    /// </summary>
    public class Viewer3dMouseMode1 : Viewer3dMouseManagerBase
    {

        #region constructor

        /// <summary>
        /// The mutex goes straight to the base class; this class declares no state of its own.
        /// </summary>
        public Viewer3dMouseMode1(Mutex ppMutex)
            : base(ppMutex)
        {
        }

        #endregion

        #region public override
        /// <summary>
        /// See inherited method
        /// </summary>
        /// <returns></returns>
        public override int GetMouseMode()
        {
            // Returns 0 as this manager's mode number.
            return 0;
        }

        /// <summary>
        /// This give back the text associated with selected mouvement
        /// </summary>
        /// <param name="pMode">Selected mouvement</param>
        /// <returns>Text associated with selected mouvement.</returns>
        public override string[] GetActionText(TransformationMode pMode)
        {
            // Each text array is built from the resource manager on its first request and reused
            // from its field afterwards, so texts are read only once per instance.
            switch (pMode)
            {
                case TransformationMode.MoveObject:
                    if (mpActionTextMoveObject == null)
                    {
                        // Slot 4 holds the volume-size wheel text; this is the only slot that
                        // differs from the zoom variant below.
                        mpActionTextMoveObject = new string[6];
                        mpActionTextMoveObject[0] = mpResourceManager.GetString("MouseManagerMode1RotateAction");
                        mpActionTextMoveObject[1] = mpResourceManager.GetString("MouseManagerMode1SpinAction");
                        mpActionTextMoveObject[2] = mpResourceManager.GetString("MouseManagerMode1PanAction");
                        mpActionTextMoveObject[3] = mpResourceManager.GetString("MouseManagerMode1CenterAction");
                        mpActionTextMoveObject[4] = mpResourceManager.GetString("MouseManagerWheelChangeVolumeSize");
                        mpActionTextMoveObject[5] = mpResourceManager.GetString("MouseManagerSelectionBackToMouvement");
                    }
                    return mpActionTextMoveObject;
                case TransformationMode.MoveObjectWithZoom:
                    if (mpActionTextMoveObjectWithZoom == null)
                    {
                        mpActionTextMoveObjectWithZoom = new string[6];
                        mpActionTextMoveObjectWithZoom[0] = mpResourceManager.GetString("MouseManagerMode1RotateAction");
                        mpActionTextMoveObjectWithZoom[1] = mpResourceManager.GetString("MouseManagerMode1SpinAction");
                        mpActionTextMoveObjectWithZoom[2] = mpResourceManager.GetString("MouseManagerMode1PanAction");
                        mpActionTextMoveObjectWithZoom[3] = mpResourceManager.GetString("MouseManagerMode1CenterAction");
                        mpActionTextMoveObjectWithZoom[4] = mpResourceManager.GetString("MouseManagerWheelAction");
                        mpActionTextMoveObjectWithZoom[5] = mpResourceManager.GetString("MouseManagerSelectionBackToMouvement");
                    }
                    return mpActionTextMoveObjectWithZoom;
                // Every mode other than the two above gets this five-entry array, which has no
                // selection-back entry.
                default:
                    if (mpActionTextMoveViewpoint == null)
                    {
                        mpActionTextMoveViewpoint = new string[5];
                        mpActionTextMoveViewpoint[0] = mpResourceManager.GetString("MouseManagerMode1RotateAction");
                        mpActionTextMoveViewpoint[1] = mpResourceManager.GetString("MouseManagerMode1SpinAction");
                        mpActionTextMoveViewpoint[2] = mpResourceManager.GetString("MouseManagerMode1PanAction");
                        mpActionTextMoveViewpoint[3] = mpResourceManager.GetString("MouseManagerMode1CenterAction");
                        mpActionTextMoveViewpoint[4] = mpResourceManager.GetString("MouseManagerWheelAction");
                    }
                    return mpActionTextMoveViewpoint;
            }

        }

        #endregion

        #region protected override
        /// <summary>
        /// This method is called when the mouse button is down.<br />
        /// See inherited method
        /// </summary>
        protected override unsafe void MouseDown(MouseEventArgs e)
        {
            PointF oldPoint;

            // Modes other than Move3D and Move2D change no state and skip the refresh.
            switch (mpViewer3dControl.CurrentMoveMode)
            {
                case MoveMode.Move3D:
                    switch (UsingMouseButton(e))
                    {
                        case MouseButtonUsed.Left:
                        case MouseButtonUsed.Middle:
                            // Only the first press of a drag clears the transformations and tests
                            // for arrows. A second button pressed during the drag only updates the
                            // stored point.
                            if (mMouseDown == false)
                            {
                                mMouseDown = true;
                                // update the mpTransformationsArray
                                mpTransformationsArray.Clear();
                                // Clearing first means the array holds only what the request adds
                                // now, together with the current projection and model-view
                                // matrices.
                                raise_TransformationObjectRequest(mpTransformationsArray, mpProjectionMatrix, mpModelViewMatrix, null);
                                // Records whether the press landed on an arrow, which MouseMove
                                // reads through IsArrowManipulated.
                                IsMouseOverArrows( e.X, e.Y);
                            }
                            break;
                        // Right-button presses start no drag but still fall through to store the
                        // point and refresh.
                        case MouseButtonUsed.Right:
                        case MouseButtonUsed.LeftRight:
                            break;
                        default:
                            // Any other button returns before the point is stored.
                            return;
                    }
                    oldPoint = new PointF(e.X, e.Y);
                    mMousePoint = oldPoint;
                    mpViewer3dControl.RefreshDisplay();
                    break;
                case MoveMode.Move2D:
                    // In 2D mode the down event is forwarded once per press sequence, with
                    // whichever button UsingMouseButton reports.
                    if (mMouseDown == false)
                    {
                        mMouseDown = true;
                        raise_MouseEventDown(e.X, e.Y, UsingMouseButton(e));
                    }
                    oldPoint = new PointF(e.X, e.Y);
                    mMousePoint = oldPoint;
                    mpViewer3dControl.RefreshDisplay();
                    break;
            }
        }

        /// <summary>
        /// This method is called when the mouse is moved<br />
        /// See inherited method
        /// </summary>
        protected override unsafe void MouseMove(MouseEventArgs e)
        {
            // Delta from the last stored point: a last point of (100, 50) and a current position
            // of (103, 48) give x = 3 and y = -2.
            double x = e.X - mMousePoint.X;
            double y = e.Y - mMousePoint.Y;
            PointF oldPoint;

            MouseButtonUsed l_specialMouveUsed;
            switch (mpViewer3dControl.CurrentMoveMode)
            {
                case MoveMode.Move3D:
                    // Moving in 3D with no button down does nothing and stores no point, so the
                    // next delta is measured from the last press, move or release.
                    if (mMouseDown == true)
                    {
                        // The transformation data is requested again before every drag step, so
                        // each step starts from fresh data.
                        mpTransformationsArray.Clear();
                        raise_TransformationObjectRequest(mpTransformationsArray, mpProjectionMatrix, mpModelViewMatrix, null);

                        l_specialMouveUsed = UsingMouseButton(e);
                        switch (l_specialMouveUsed)
                        {
                            case MouseButtonUsed.Left:
                                // A left drag that began on an arrow moves the arrow instead of
                                // rotating the view.
                                if (IsArrowManipulated())
                                {
                                    MoveManipulationArrows(x, y);
                                }
                                else
                                {
                                    Rotation(x, y);
                                }
                                break;

                            case MouseButtonUsed.LeftRight:
                                // Holding left and right together turns vertical motion, with its
                                // sign flipped, into a spin around the look-to direction. It also
                                // asks for the context menu at this position to be disabled.
                                RotationAroundLookTo(-y);
                                raise_DisableContextMenuRequested(e.X, e.Y, MouseButtonUsed.LeftRight, true);
                                break;
                            case MouseButtonUsed.Middle:
                                Translation(x, y);
                                break;
                            // Any other button combination during a drag, including right alone,
                            // returns without storing the point.
                            default:
                                return;
                        }
                    }
                    else
                    {
                        return;
                    }
                    break;
                case MoveMode.Move2D:
                    // 2D moves are forwarded whether or not a button is down.
                    raise_MouseEventMove(e.X, e.Y, UsingMouseButton(e));
                    break;
                default:
                    return;
            }
            // Reached by both modes. The point is stored and the display refreshed only when the
            // position changed, so a zero delta leaves both untouched.
            if ((x != 0.0) || (y != 0.0))
            {
                oldPoint = new PointF(e.X, e.Y);
                mMousePoint = oldPoint;
                mpViewer3dControl.RefreshDisplay();
            }
        }

        /// <summary>
        /// This method is called when the mouse button is released<br />
        /// See inherited method
        /// </summary>
        protected override void MouseUp(MouseEventArgs e)
        {
            PointF oldPoint;
            MouseButtonUsed l_specialMouveUsed;

            // A release is handled only for the two move modes; any other mode returns without
            // storing the point.
            switch (mpViewer3dControl.CurrentMoveMode)
            {
                case MoveMode.Move3D:
                    l_specialMouveUsed = UsingMouseButton(e);  
                    switch (l_specialMouveUsed)
                    {
                        case MouseButtonUsed.Left:
                            // A left release raises an event only when it ends a drag that
                            // MouseDown started.
                            if (mMouseDown == true)
                            {
                                mMouseDown = false;
                                //move on a arrow ?
                                SetArrowManipulated(false);
                                //click event
                                if ((mMouseClickEventEnabled) && (!mMouseHaveMoved))
                                {
                                    raise_Mouse3dEventClick(e.X, e.Y, MouseButtonUsed.Left);
                                }
                                else
                                {
                                    raise_Mouse3dEventUp(e.X, e.Y, MouseButtonUsed.Left);
                                }
                            }
                            break;
                        case MouseButtonUsed.Middle:
                            // Middle releases follow the same rules as left releases and report
                            // the middle button.
                            if (mMouseDown == true)
                            {
                                mMouseDown = false;
                                //move on a arrow ?
                                SetArrowManipulated(false);
                                //click event
                                if ((mMouseClickEventEnabled) && (!mMouseHaveMoved))
                                {
                                    raise_Mouse3dEventClick(e.X, e.Y, MouseButtonUsed.Middle);
                                }
                                else
                                {
                                    raise_Mouse3dEventUp(e.X, e.Y, MouseButtonUsed.Middle);
                                }
                            }
                            break;
                        // Releasing right or any other button returns early, leaving mMouseDown
                        // and the stored point unchanged.
                        default:
                            return;
                    }
                    if (mMouseDown)
                    {
                        mMouseDown = false;
                    }
                    break;
                case MoveMode.Move2D:
                    // The 2D up event is forwarded only when a down event was forwarded first.
                    if (mMouseDown == true)
                    {
                        mMouseDown = false;
                        raise_MouseEventUp(e.X, e.Y, UsingMouseButton(e));
                    }
                    break;
                default:
                    return;
            }
            // Every handled release stores the release position, so the next delta starts from
            // here.
            oldPoint = new PointF(e.X, e.Y);
            mMousePoint = oldPoint;
            mpViewer3dControl.RefreshDisplay();
        }

        #endregion
    }
}
