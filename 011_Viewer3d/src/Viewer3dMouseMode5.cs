/*
 * Maps mouse input to viewpoint actions for a mouse mode that has no middle-drag action. In 3D
 * moves, a left drag moves the manipulation arrows or rotates, and a right drag pans; in 2D moves,
 * events are forwarded. It reports Shift and Ctrl as the modifier keys for moving the object and
 * the viewpoint, and it supplies the action texts for transformation and selection modes. Press,
 * move and release share the base-class fields mMouseDown and mMousePoint, as Mode4 does.
 */
using ProcessGui;

namespace Viewer3d
{
    public unsafe class Viewer3dMouseMode5 : Viewer3dMouseManagerBase
    {
        public Viewer3dMouseMode5(System.Threading.Mutex ppMutex)
            : base(ppMutex)
        {
        }

        /// <summary>
        /// Reports 4 as this manager's mode number.
        /// </summary>
        public override int GetMouseMode()
        {
            return 4;
        }

        /// <summary>
        /// Any other modifier kind maps to SpecialKey.None.
        /// </summary>
        public override SpecialKey GetSpecialKeyCode(ModifierKey pKey)
        {
            switch (pKey){
                case ModifierKey.MoveObject:
                    return SpecialKey.Shift;
                case ModifierKey.MoveViewpoint:
                    return SpecialKey.Ctrl;
            }
            return SpecialKey.None;
        }

        /// <summary>
        /// Arrays are built once from resources and cached in base-class fields. The two object
        /// modes get four entries ending with the back-to-movement text, while any other mode gets
        /// three entries.
        /// </summary>
        public override string[] GetActionText(TransformationMode pMode)
        {
            switch(pMode){
            #region case MoveObject
                case TransformationMode.MoveObject:
                    if(mpActionTextMoveObject == null){
                        mpActionTextMoveObject = new string[4];
                        mpActionTextMoveObject[0] = mpResourceManager.GetString("MouseManagerMode5RotationAction");
                        mpActionTextMoveObject[1] = mpResourceManager.GetString("MouseManagerMode5PanAction");
                        mpActionTextMoveObject[2] = mpResourceManager.GetString("MouseManagerMode5ZoomChangeVolumeSize");
                        mpActionTextMoveObject[3] = mpResourceManager.GetString("MouseManagerSelectionBackToMouvementAlt");
                    }
                    return mpActionTextMoveObject;
                #endregion
                #region case MoveObjectWithZoom
                case TransformationMode.MoveObjectWithZoom:
                    if(mpActionTextMoveObjectWithZoom == null){
                        mpActionTextMoveObjectWithZoom = new string[4];
                        mpActionTextMoveObjectWithZoom[0] = mpResourceManager.GetString("MouseManagerMode5RotationAction");
                        mpActionTextMoveObjectWithZoom[1] = mpResourceManager.GetString("MouseManagerMode5PanAction");
                        mpActionTextMoveObjectWithZoom[2] = mpResourceManager.GetString("MouseManagerMode5ZoomAction");
                        mpActionTextMoveObjectWithZoom[3] = mpResourceManager.GetString("MouseManagerSelectionBackToMouvementAlt");
                    }
                    return mpActionTextMoveObjectWithZoom;
                #endregion
                #region default: case MoveViewpoint
                default:
                    if(mpActionTextMoveViewpoint == null){
                        mpActionTextMoveViewpoint = new string[3];
                        mpActionTextMoveViewpoint[0] = mpResourceManager.GetString("MouseManagerMode5RotationAction");
                        mpActionTextMoveViewpoint[1] = mpResourceManager.GetString("MouseManagerMode5PanAction");
                        mpActionTextMoveViewpoint[2] = mpResourceManager.GetString("MouseManagerMode5ZoomAction");
                    }
                    return mpActionTextMoveViewpoint;
                #endregion
            }
        }

        /// <summary>
        /// Rectangle selection has three entries. The small, medium and large brushes and free form
        /// share one four-entry array instance.
        /// </summary>
        public override string[] GetActionText(SelectionMode pMode)
        {
            switch(pMode){
            #region case SelectionMode.Rectangle
            case SelectionMode.Rectangle:
                if(mpSelectionRectangleActionText == null)
                {
                    mpSelectionRectangleActionText = new string[3];
                    mpSelectionRectangleActionText[0] = mpResourceManager.GetString("MouseManagerRectangleSelectionDrawAction");
                    mpSelectionRectangleActionText[1] = mpResourceManager.GetString("MouseManagerSelectionBackToMouvementAlt");
                    mpSelectionRectangleActionText[2] = mpResourceManager.GetString("MouseManagerSelectionUnselect");
                }
                return mpSelectionRectangleActionText;
            #endregion
            #region case Brushes
            case SelectionMode.SmallBrush:
            case SelectionMode.MediumBrush:
            case SelectionMode.LargeBrush:
            case SelectionMode.FreeForm:
                if(mpSelectionFreeFormBrushActionText == null)
                {
                    mpSelectionFreeFormBrushActionText = new string[4];
                    mpSelectionFreeFormBrushActionText[0] = mpResourceManager.GetString("MouseManagerBrushFreeFormAddPointAction");
                    mpSelectionFreeFormBrushActionText[1] = mpResourceManager.GetString("MouseManagerBrushFreeFormConfirmAction");
                    mpSelectionFreeFormBrushActionText[2] = mpResourceManager.GetString("MouseManagerSelectionBackToMouvementAlt");
                    mpSelectionFreeFormBrushActionText[3] = mpResourceManager.GetString("MouseManagerSelectionUnselect");
                }
                return mpSelectionFreeFormBrushActionText;
            #endregion
            default:
                // Any other selection mode falls back to the text for the control's current
                // manipulation mode.
                return GetActionText(mpViewer3dControl.ManipulationMode);
            }
        }

        #region Mouse events management

        /// <summary>
        /// There is no middle-button case here, so a middle press in 3D returns without setting
        /// mMouseDown, storing the point or refreshing.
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
                            // Starts a drag only when no button is already down. The
                            // transformation request runs before the arrow hit test, as in Mode4.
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
                        default:
                            return;
                    }
                    break;
                #endregion
                #region case Move2D
                case MoveMode.Move2D:
                    if(!mMouseDown){
                        mMouseDown = true;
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

        /// <summary>
        /// A left drag moves the arrows under the press or rotates, a right drag pans; deltas are
        /// measured from the last stored point, as in Mode4.
        /// </summary>
        protected override void MouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            double deltaX = (double)e.X - mMousePoint.X;
            double deltaY = (double)e.Y - mMousePoint.Y;
            switch(mpViewer3dControl.CurrentMoveMode)
            {
                case MoveMode.Move3D:
                    if(!mMouseDown)
                    {
                        return;
                    }
                    // The transformation request is refreshed on every drag move.
                    mpTransformationsArray.Clear();
                    raise_TransformationObjectRequest(mpTransformationsArray, mpProjectionMatrix, mpModelViewMatrix, null);
                    switch(UsingMouseButton(e))
                    {
                        case MouseButtonUsed.Left :
                            if(IsArrowManipulated()) {
                                MoveManipulationArrows(deltaX, deltaY);
                            }else
                            {
                                Rotation(deltaX, deltaY);
                            }
                            break;
                        case MouseButtonUsed.Right :
                            // A right drag passes the pixel deltas to Translation and raises the
                            // disable-context-menu request at the pointer.
                            Translation(deltaX, deltaY);
                            raise_DisableContextMenuRequested(e.X, e.Y, MouseButtonUsed.Right, true);
                            break;
                        // Middle drags end here without updating the stored point, so the next
                        // handled move measures its delta from the older point.
                        default:
                            return;
                    }
                    break;
                case MoveMode.Move2D:
                    raise_MouseEventMove(e.X, e.Y, UsingMouseButton(e));
                    break;
                default:
                    return;
            }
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
                        #region MouseButtonUsed.Left & MouseButtonUsed.Right
                        // Left and right releases are both reported with MouseButtonUsed.Left, as
                        // a click or an up event, and both reset arrow manipulation.
                        case MouseButtonUsed.Left :
                        case MouseButtonUsed.Right :
                            if(mMouseDown){
                                mMouseDown = false;
                                SetArrowManipulated(false);
                                if(mMouseClickEventEnabled && !mMouseHaveMoved){
                                    raise_Mouse3dEventClick(e.X, e.Y, MouseButtonUsed.Left);
                                }else
                                {
                                    raise_Mouse3dEventUp(e.X, e.Y, MouseButtonUsed.Left);
                                }

                            }
                            break;
                        #endregion
                        #region MouseButtonUsed.Middle
                        // A middle release reports a click when clicks are enabled and nothing
                        // moved, but never an up event. It acts only if another button set
                        // mMouseDown, because a middle press does not set it.
                        case MouseButtonUsed.Middle :
                            if(mMouseDown){
                                mMouseDown = false;
                                SetArrowManipulated(false);
                                if(mMouseClickEventEnabled && !mMouseHaveMoved){
                                    raise_Mouse3dEventClick(e.X, e.Y, MouseButtonUsed.Middle);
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
            // Handled releases store the point and refresh the display, as presses do.
            mMousePoint = new System.Drawing.PointF(e.X, e.Y);
            mpViewer3dControl.RefreshDisplay();
        }
        #endregion
    }
}
