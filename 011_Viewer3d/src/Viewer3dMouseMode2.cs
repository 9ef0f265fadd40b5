/*
 * Turns mouse presses, drags and releases into 3D view manipulation for one mouse mode, which
 * GetMouseMode reports as 1. MouseDown, MouseMove and MouseUp share the base mMouseDown flag and
 * mMousePoint: a press sets the flag, moves act only while it is set, and a release clears it and
 * raises a click or up event. In 2D move mode the events are passed on as plain mouse events, and
 * in the measure mode they are ignored. In any other mode each press and each move first refills
 * mpTransformationsArray through raise_TransformationObjectRequest and then acts on it. A right
 * drag rotates inside the navigation circle, spins outside it and pans with Ctrl; a left or right
 * drag moves the manipulation arrows while they are grabbed.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using UtilitiesGui;
using ProcessGui;

namespace Viewer3d
{
    // classe de gestion de souris compatible version E
    public class Viewer3dMouseMode2 : Viewer3dMouseManagerBase
    {
        
        /// <summary>
        /// Native block of four ints, zero-filled by Module1.calloc in the constructor and freed in
        /// on_Dispose; its address goes with the projection and model-view matrices into every
        /// transformation request.
        /// </summary>
        private unsafe int* mpViewport;

        PointF mExitPoint;

        bool mInCircleIsUsable;

        PointF mEnterPoint;

        bool mOutCircleIsUsable;

        double mCenterX;
        double mCenterY;
        double mCenterZ;

        /// <summary>
        /// Clears mStaticCircle and mShowCircleCenter, allocates the viewport block and builds the
        /// mode-2 command object. If any step throws, lSucceeded stays false and the finally block
        /// runs Dispose(true), so an allocated viewport block is freed before the exception leaves
        /// the constructor.
        /// </summary>
        public unsafe Viewer3dMouseMode2(System.Threading.Mutex ppMutex, Color3d ppNavigationColor): base(ppMutex)
        {
            mInCircleIsUsable = false;
            mOutCircleIsUsable = false;

            bool lSucceeded = false;

            try
            {
                mStaticCircle = false;
                mShowCircleCenter = false;

                mpViewport = (int*)Module1.calloc((uint)(4 * sizeof(int)));  

                mpMouseCommand3d = new MouseMode2Command3d(ppNavigationColor);

                lSucceeded = true;
            }
            finally
            {
                if (!lSucceeded)
                {
                    this.Dispose(true);
                }
            }
        }
        

        /// <summary>
        /// Frees the viewport block and zeroes the pointer, so a second disposal, for example after
        /// a failed constructor, sees zero and skips the free.
        /// </summary>
        private unsafe void on_Dispose()
        {            
            if((int*)0 != mpViewport ){
                Module1.free(mpViewport);
                mpViewport = (int*)0;
            }
        }

        /// <summary>
        /// Mode identifier for callers; the other manager in this document returns 2.
        /// </summary>
        public override int GetMouseMode()
        {
            return 1;
        }
        
        /// <summary>
        /// Each text array is read from the resource manager on the first request and reused after
        /// that. MoveObject and MoveObjectWithZoom get five entries, the fifth about selection
        /// going back to movement, and differ in entries 2 and 3 (volume-size texts versus zoom
        /// texts). Any other mode falls to the four-entry default.
        /// </summary>
        public override string[] GetActionText(TransformationMode pMode)
        {
            switch (pMode) {

                case TransformationMode.MoveObject :
                {
                    if (mpActionTextMoveObject == null) {
                        mpActionTextMoveObject = new string[5];
                        mpActionTextMoveObject[0] = mpResourceManager.GetString("MouseManagerMode2RotateAction");
                        mpActionTextMoveObject[1] = mpResourceManager.GetString("MouseManagerMode2PanAction");
                        mpActionTextMoveObject[2] = mpResourceManager.GetString("MouseManagerMode2ZoomChangeVolumeSize");
                        mpActionTextMoveObject[3] = mpResourceManager.GetString("MouseManagerWheelChangeVolumeSize");
                        mpActionTextMoveObject[4] = mpResourceManager.GetString("MouseManagerSelectionBackToMouvement");
                    }

                    return mpActionTextMoveObject;
                }
                case TransformationMode.MoveObjectWithZoom :
                {
                    if (mpActionTextMoveObjectWithZoom == null) {
                        mpActionTextMoveObjectWithZoom = new string[5];
                        mpActionTextMoveObjectWithZoom[0] = mpResourceManager.GetString("MouseManagerMode2RotateAction");
                        mpActionTextMoveObjectWithZoom[1] = mpResourceManager.GetString("MouseManagerMode2PanAction");
                        mpActionTextMoveObjectWithZoom[2] = mpResourceManager.GetString("MouseManagerMode2ZoomAction");
                        mpActionTextMoveObjectWithZoom[3] = mpResourceManager.GetString("MouseManagerWheelAction");
                        mpActionTextMoveObjectWithZoom[4] = mpResourceManager.GetString("MouseManagerSelectionBackToMouvement");
                    }

                    return mpActionTextMoveObjectWithZoom;
                }
                default :
                {
                    if (mpActionTextMoveViewpoint == null) {
                        mpActionTextMoveViewpoint = new string[4];
                        mpActionTextMoveViewpoint[0] = mpResourceManager.GetString("MouseManagerMode2RotateAction");
                        mpActionTextMoveViewpoint[1] = mpResourceManager.GetString("MouseManagerMode2PanAction");
                        mpActionTextMoveViewpoint[2] = mpResourceManager.GetString("MouseManagerMode2ZoomAction");
                        mpActionTextMoveViewpoint[3] = mpResourceManager.GetString("MouseManagerWheelAction");
                    }

                    return mpActionTextMoveViewpoint;
                }
            }
        }

        /// <summary>
        /// Replaces the command object with a new MouseMode2Command3d built with the new colour
        /// instead of recolouring the existing one.
        /// </summary>
        public override void UpdateNavigationCircleColor( Color3d ppColor )
        {
            mpMouseCommand3d = new MouseMode2Command3d( ppColor );
        }
        
        protected override unsafe void MouseDown(MouseEventArgs e)
        {
            // Both the drag anchor and the last-seen point start at the press position, so the
            // first MouseMove measures its delta from here.
            mMousePoint = new PointF((float)e.X, (float)e.Y);
            mMouseDownPoint = new PointF((float)e.X, (float)e.Y);

            // Choix du mode de déplacement
            switch(mpViewer3dControl.CurrentMoveMode) {
                case MoveMode.Move3DMesure :
                {
                    break;
                }
                case MoveMode.Move2D :
                {
                    // Only the button that starts the press raises the down event; a second button
                    // pressed while one is held is ignored until release.
                    if(!mMouseDown)
                    {
                        mMouseDown = true;

                        raise_MouseEventDown(e.X, e.Y, UsingMouseButton(e));
                    }

                    break;
                }
                default :
                {
                    switch (UsingMouseButton(e)) {
                        case MouseButtonUsed.Left :
                        {
                            if(!mMouseDown)
                            {
                                mMouseDown = true;

                                // Cleared before the request so the array holds only what is
                                // gathered for this press.
                                mpTransformationsArray.Clear();

                                this.raise_TransformationObjectRequest(mpTransformationsArray, mpProjectionMatrix, mpModelViewMatrix, mpViewport); 
                                            
                                // Tests the press against the manipulation arrows; a later drag
                                // moves them only while IsArrowManipulated reports true.
                                this.IsMouseOverArrows(e.X, e.Y);

                            }
                            break;
                        }
                        case MouseButtonUsed.Right :
                        {
                            if(!mMouseDown)
                            {
                                mMouseDown = true;
                                mpTransformationsArray.Clear();

                                // A right press only gathers transformations; rotating, spinning
                                // or panning happens in MouseMove.
                                this.raise_TransformationObjectRequest(mpTransformationsArray, mpProjectionMatrix, mpModelViewMatrix, mpViewport);  
                            }
                            break;
                        }
                        case MouseButtonUsed.Middle :
                        {
                            if(!mMouseDown)
                            {
                                mMouseDown = true;
                                mpTransformationsArray.Clear();

                                this.raise_TransformationObjectRequest(mpTransformationsArray, mpProjectionMatrix, mpModelViewMatrix, mpViewport);   
                                // Copies each transformation's current object and viewpoint poses
                                // into both mouse pose slots at the moment of a middle press.
                                KeepTransformationPose();
                                            
                                this.IsMouseOverArrows(e.X, e.Y);
                            }
                            break;
                        }
                    }

                    break;
                }
            }

            // Redraws after every press, the measure mode included.
            mpViewer3dControl.RefreshDisplay();
        }
        
        protected override unsafe void MouseMove(MouseEventArgs e)
        {
            double yMove;
            double xMove;

            // Delta from the previous event: a move from (100, 50) to (104, 47) gives xMove 4 and
            // yMove -3.
            xMove = (double) e.X - (double) mMousePoint.X;
            yMove = (double) e.Y - (double) mMousePoint.Y;

            // mMousePoint is advanced before acting, so the next delta is measured from this
            // event; a zero delta leaves it unchanged.
            if ((xMove != 0) || (yMove != 0)) {
                mMousePoint = new PointF((float)e.X, (float)e.Y);
            }

            switch(mpViewer3dControl.CurrentMoveMode) {
                case MoveMode.Move3DMesure :
                {
                    break;
                }
                case MoveMode.Move2D :
                {
                    if (mMouseDown)
                    {
                        raise_MouseEventMove(e.X, e.Y,  UsingMouseButton(e));
                    }
                    break;
                }
                default :
                {
                    if (mMouseDown) {

                        // While a button is held, transformations are gathered again on every move
                        // rather than kept from the press.
                        mpTransformationsArray.Clear();

                        this.raise_TransformationObjectRequest(mpTransformationsArray, mpProjectionMatrix, mpModelViewMatrix, mpViewport); 

                        switch (UsingMouseButton(e)) {
                            case MouseButtonUsed.Left :
                            {
                                if (IsArrowManipulated()) {
                                    MoveManipulationArrows(xMove, yMove);
                                }
                                break;
                            }
                            // A middle drag does nothing here; its effect was the pose capture at
                            // press time.
                            case MouseButtonUsed.Middle :
                            {
                                break;
                            }
                            case MouseButtonUsed.Right :
                            {
                                // Right drag order: grabbed arrows win; otherwise Ctrl pans with
                                // the circle hidden; otherwise the circle is shown and the pointer
                                // position picks rotate (inside) or spin (outside).
                                if (IsArrowManipulated()) {
                                    MoveManipulationArrows(xMove, yMove);
                                }
                                else if (mSpecialKeyDown == ProcessGui.SpecialKey.Ctrl) {
                                    mShowCircle = false;
                                    Translation(xMove, yMove);
                                }
                                else {
                                    mShowCircle = true;
                                    if (this.IsMouseInCircle()) {
                                        RotateTransformations();
                                    }
                                    else {
                                        SpinTransformations();
                                    }
                                }

                                break;
                            }
                        }
                    }

                    // Redraws only when the pointer actually moved.
                    if ((xMove != 0) || (yMove != 0)) {
                        mpViewer3dControl.RefreshDisplay();
                    }
                    
                    break;
                }                
            }                       
        }

        protected override void MouseUp(MouseEventArgs e)
        {
            // The release point becomes the reference for the next move's delta.
            mMousePoint = new PointF((float)e.X , (float)e.Y);

            // Choix du mode de déplacement
            switch(mpViewer3dControl.CurrentMoveMode) {
                case MoveMode.Move3DMesure :
                {
                    break;
                }
                case MoveMode.Move2D :
                {
                    if(mMouseDown)
                    {
                        mMouseDown = false;
                        raise_MouseEventUp(e.X, e.Y, UsingMouseButton(e));
                    }
                    
                    break;
                }
                default :
                {
                    // Any release in the default mode hides the circle and resets both circle
                    // flags, even if another button is still held.
                    mShowCircle = false;
                    mInCircleIsUsable = false;
                    mOutCircleIsUsable = false;

                    switch (UsingMouseButton(e)) {
                        case MouseButtonUsed.Left :
                        {   
                            if(mMouseDown)
                            {
                                mMouseDown = false;
                                SetArrowManipulated(false);


                                // A left release with click events enabled and no recorded
                                // movement is reported as a click, otherwise as an up event; the
                                // arrow grab has already ended either way.
                                if (mMouseClickEventEnabled && (!mMouseHaveMoved)) {
                                    raise_Mouse3dEventClick(e.X, e.Y, MouseButtonUsed.Left);
                                }
                                else {
                                    raise_Mouse3dEventUp(e.X, e.Y, MouseButtonUsed.Left);
                                }
                            }

                            break;
                        }
                        case MouseButtonUsed.Middle :
                        {
                            if(mMouseDown)
                            {
                                mMouseDown = false;
                                SetArrowManipulated(false);

                                if (mMouseClickEventEnabled && (!mMouseHaveMoved)) {
                                    raise_Mouse3dEventClick(e.X, e.Y, MouseButtonUsed.Middle);
                                }
                                else {
                                    raise_Mouse3dEventUp(e.X, e.Y, MouseButtonUsed.Middle);
                                }
                            }
                            
                            break;
                        }
                        case MouseButtonUsed.Right :
                        {
                            if(mMouseDown)
                            {
                                // A right release only clears the pressed state and raises no
                                // click or up event.
                                mMouseDown = false;
                            }
                            break;
                        }
                    }

                    break;
                }
            }

            mpViewer3dControl.RefreshDisplay();
        }

        /// <summary>
        /// Skips null entries and passes any exception's message to raise_ErrorRelayEvent, so one
        /// failing transformation does not stop the loop over the rest.
        /// </summary>
        private unsafe void KeepTransformationPose()
        {
            if(mpTransformationsArray.Count != 0){
                
                foreach(ManageTransformation trans in mpTransformationsArray){
                    try{
                        if(trans != null){
                            trans.SetMousePoseOne(trans.GetObjectPose());
                            trans.SetMousePoseTwo(trans.GetObjectPose());                            
                            trans.SetMouseViewpointPoseOne(trans.GetViewpointPose());
                            trans.SetMouseViewpointPoseTwo(trans.GetViewpointPose());
                        }
                    }
                    catch(Exception ex){
                        raise_ErrorRelayEvent(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Spins each transformation that allows rotation, using the viewpoint variant for
        /// viewpoint transformations; an empty array does nothing.
        /// </summary>
        private void SpinTransformations()
        {
            if(mpTransformationsArray.Count != 0){
                
                foreach(ManageTransformation trans in mpTransformationsArray)
                {
                    if(trans.CanDoRotation())
                    {
                        if(trans.IsViewpointTransformation())
                        {
                            SpinViewpoint(trans);
                        }
                        else
                        {
                            SpinTransformation(trans);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same dispatch as SpinTransformations but with the rotate variants, used while the
        /// pointer is inside the circle.
        /// </summary>
        private void RotateTransformations()
        {
            if(mpTransformationsArray.Count != 0){
                
                foreach(ManageTransformation trans in mpTransformationsArray){
                    
                    if(trans.CanDoRotation()){
                        if(trans.IsViewpointTransformation()){
                            RotateViewpoint(trans);
                        }
                        else{
                            RotateTransformation(trans);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With disposing true, the viewport block is freed first and base.Dispose(true) runs in a
        /// finally, so base cleanup happens even if freeing throws. With disposing false, the call
        /// goes straight to the base and the native block is not touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                try {
                    on_Dispose();
                } 
                finally {
                    base.Dispose(true);
                }
            }                 
            else {
                base.Dispose(false);
            }
        }
    }
}
