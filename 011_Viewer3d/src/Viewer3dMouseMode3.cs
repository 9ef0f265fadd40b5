/*
 * Turns mouse presses, drags and releases into 3D view manipulation for a second mouse mode, which
 * GetMouseMode reports as 2; the constructor sets mStaticCircle and mShowCircleCenter and a 100 mm
 * circle size. A middle drag rotates or spins depending on whether the pointer is inside the
 * circle, a right drag calls MoveIn while mRightMouseButtonWasUsed is set and Translation
 * otherwise, and a left drag moves grabbed manipulation arrows. Each of these first refills
 * mpTransformationsArray through raise_TransformationObjectRequest. Buttons can overlap, so the
 * three handlers combine mMouseDown with the flags mCenterIsDown, mRightIsDown and the two WasUsed
 * flags, and releasing one button keeps the drag going while another is held. DisableContextMenu
 * raises the context-menu request with a flag derived from the same state.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

using UtilitiesGui;
using ProcessGui;

namespace Viewer3d
{
    // classe de gestion de souris compatible Mode OsiriX
    public class Viewer3dMouseMode3 : Viewer3dMouseManagerBase
    {
        // Permet de savoir si le bouton droit de souris a été utilisé ou non
        bool mRightMouseButtonWasUsed;

        // Permet de savoir si le bouton milieu de souris a été utilisé ou non
        bool mMiddleMouseButtonWasUsed;

        /// <summary>
        /// True from a middle press until its release and set again on every middle drag. While it
        /// is true, a left release or a right release leaves mMouseDown set.
        /// </summary>
        bool mCenterIsDown;

        /// <summary>
        /// True between a right press and its release; a middle release clears mMouseDown only when
        /// this is false.
        /// </summary>
        bool mRightIsDown;

        /// <summary>
        /// Four-int native block from Module1.calloc, freed in on_Dispose and passed with the
        /// matrices into every transformation request.
        /// </summary>
        private unsafe int* mpViewport;

        double mCenterX;

        double mCenterY;
        
        double mCenterZ;

        /// <summary>
        /// If anything throws before lSucceeded becomes true, the finally block calls
        /// Dispose(true), which frees the viewport block if it was allocated.
        /// </summary>
        public unsafe Viewer3dMouseMode3(System.Threading.Mutex ppMutex, Color3d ppNavigationColor): base(ppMutex)
        {
            mRightMouseButtonWasUsed = false;            
            mMiddleMouseButtonWasUsed = false;
            mCenterIsDown = false;            
        
            bool lSucceeded = false;

            try
            {
                mStaticCircle = true;
                mShowCircleCenter = true;
                mCircleSizeMm = (double) 100.0F;

                mpViewport = (int*)Module1.calloc((uint)(4 * sizeof(int)));  

                mpMouseCommand3d = new MouseMode3Command3d(ppNavigationColor);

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
        /// Frees the viewport block once and zeroes the pointer, so later disposals skip the free.
        /// </summary>
        private unsafe void on_Dispose()
        {            
            if((int*)0 != mpViewport ){
                Module1.free(mpViewport);
                mpViewport = (int*)0;
            }
        }
        
        /// <summary>
        /// Identifies this manager to callers as mode 2.
        /// </summary>
        public override int GetMouseMode()
        {
            return 2;
        }

        // 4 janv 2008 - modification du dessin de la sphère
        public override unsafe void SetMouseCircleCenterAndRadius(float* ppCircleCenter, double ppRadiusMm){
            // do nothing
        }
        
        /// <summary>
        /// Same first-request caching as the mode-2 manager, but the rotate, pan and zoom entries
        /// use the Mode3 resource keys; the wheel and selection entries share keys with mode 2.
        /// </summary>
        public override string[] GetActionText(TransformationMode pMode)
        {
            switch (pMode) {

                case TransformationMode.MoveObject :
                {
                    if (mpActionTextMoveObject == null) {
                        mpActionTextMoveObject = new string[5];
                        mpActionTextMoveObject[0] = mpResourceManager.GetString("MouseManagerMode3RotateAction");
                        mpActionTextMoveObject[1] = mpResourceManager.GetString("MouseManagerMode3PanAction");
                        mpActionTextMoveObject[2] = mpResourceManager.GetString("MouseManagerMode3ZoomChangeVolumeSize");
                        mpActionTextMoveObject[3] = mpResourceManager.GetString("MouseManagerWheelChangeVolumeSize");
                        mpActionTextMoveObject[4] = mpResourceManager.GetString("MouseManagerSelectionBackToMouvement");
                    }

                    return mpActionTextMoveObject;
                }
                case TransformationMode.MoveObjectWithZoom :
                {
                    if (mpActionTextMoveObjectWithZoom == null) {
                        mpActionTextMoveObjectWithZoom = new string[5];
                        mpActionTextMoveObjectWithZoom[0] = mpResourceManager.GetString("MouseManagerMode3RotateAction");
                        mpActionTextMoveObjectWithZoom[1] = mpResourceManager.GetString("MouseManagerMode3PanAction");
                        mpActionTextMoveObjectWithZoom[2] = mpResourceManager.GetString("MouseManagerMode3ZoomAction");
                        mpActionTextMoveObjectWithZoom[3] = mpResourceManager.GetString("MouseManagerWheelAction");
                        mpActionTextMoveObjectWithZoom[4] = mpResourceManager.GetString("MouseManagerSelectionBackToMouvement");
                    }

                    return mpActionTextMoveObjectWithZoom;

                }
                default :  // TransformationMode.MoveViewpoint
                {
                    if (mpActionTextMoveViewpoint == null) {
                        mpActionTextMoveViewpoint = new string[4];
                        mpActionTextMoveViewpoint[0] = mpResourceManager.GetString("MouseManagerMode3RotateAction");
                        mpActionTextMoveViewpoint[1] = mpResourceManager.GetString("MouseManagerMode3PanAction");
                        mpActionTextMoveViewpoint[2] = mpResourceManager.GetString("MouseManagerMode3ZoomAction");
                        mpActionTextMoveViewpoint[3] = mpResourceManager.GetString("MouseManagerWheelAction");
                    }

                    return mpActionTextMoveViewpoint;
                }
            }      
        }

        /// <summary>
        /// Replaces the command object with a new one instead of changing the colour of the
        /// existing one.
        /// </summary>
        public override void UpdateNavigationCircleColor( Color3d ppColor )
        {
            // Builds a MouseMode3Command3d, as the constructor does.
            mpMouseCommand3d = new MouseMode3Command3d( ppColor );
        }

        protected override unsafe void MouseDown(MouseEventArgs e)
        {
            // Choix du mode de déplacement
            switch(mpViewer3dControl.CurrentMoveMode) {
                case MoveMode.Move3DMesure :
                {
                    break;
                }
                case MoveMode.Move2D :
                {
                    // Only the button that starts the press raises the 2D down event.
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
                                // A left press records the anchor only when it starts the drag.
                                mMouseDownPoint = new PointF((float)e.X , (float)e.Y);

                                mpTransformationsArray.Clear();

                                this.raise_TransformationObjectRequest(mpTransformationsArray, mpProjectionMatrix, mpModelViewMatrix, mpViewport);
                                this.IsMouseOverArrows(e.X, e.Y);
                            }
                            break;
                        }
                        case MouseButtonUsed.Right :
                        {
                            // Every right press sets both right flags, even when another button is
                            // already held; if one is, only the anchor moves to this point.
                            mRightMouseButtonWasUsed = true;
                            
                            mRightIsDown = true;

                            if(!mMouseDown)
                            {
                                mMouseDown = true;
                            }
                            else
                            {
                                mMouseDownPoint = new PointF((float)e.X , (float)e.Y);
                            }

                            // Raised right away so the request reflects the flags just set by this
                            // press.
                            DisableContextMenu(e.X, e.Y);
                            break;
                        }
                        case MouseButtonUsed.Middle :
                        {
                            // The middle flags are set before the mMouseDown test, so a middle
                            // press while the right button is held still counts as a middle press.
                            mCenterIsDown = true;
                            mMiddleMouseButtonWasUsed = true;
                            
                            if(!mMouseDown)
                            {
                                mMouseDown = true;

                                // The circle is shown and transformations are gathered only when
                                // the middle press starts the drag.
                                mShowCircle = true;

                                DisableContextMenu(e.X, e.Y);

                                mMouseDownPoint = new PointF((float)e.X , (float)e.Y);

                                mpTransformationsArray.Clear();

                                this.raise_TransformationObjectRequest(mpTransformationsArray, mpProjectionMatrix, mpModelViewMatrix, mpViewport);  
                                            
                                this.IsMouseOverArrows(e.X, e.Y);
                            }

                            break;
                        }
                    }

                    break;
                }
            }

            // Set after the switch in every move mode, so the first move measures its delta from
            // the press position.
            mMousePoint = new PointF((float)e.X , (float)e.Y);
            
            mpViewer3dControl.RefreshDisplay();
        }

        protected override unsafe void MouseMove(MouseEventArgs e)
        {
            double yMove;
            double xMove;

            // Delta since the stored point; mMousePoint is advanced only at the end, and only when
            // this delta is non-zero.
            xMove = (double) e.X - (double) mMousePoint.X;
            yMove = (double) e.Y - (double) mMousePoint.Y;

            switch(mpViewer3dControl.CurrentMoveMode) {
                case MoveMode.Move3DMesure :
                {
                    break;
                }
                case MoveMode.Move2D :
                {
                    if (mMouseDown)
                    {
                        raise_MouseEventMove(e.X, e.Y, UsingMouseButton(e));
                    }
                    break;
                }
                default :
                {
                    switch (UsingMouseButton(e)) {
                        case MouseButtonUsed.Left :
                        {
                            // A left drag acts only while the arrows are grabbed, and then gathers
                            // transformations again before moving them.
                            if (IsArrowManipulated()) {
                                mpTransformationsArray.Clear();

                                this.raise_TransformationObjectRequest(mpTransformationsArray, mpProjectionMatrix, mpModelViewMatrix, mpViewport);

                                MoveManipulationArrows(xMove, yMove);
                            }
                            break;
                        }
                        case MouseButtonUsed.Middle :
                        {
                            if (mMouseDown) {

                                // Each middle drag event sets mCenterIsDown again, shows the
                                // circle and hides the current-point marker.
                                mShowNowPoint = false;
                                mShowCircle = true;
                                mCenterIsDown = true;
                                mpTransformationsArray.Clear();


                                // 10 octobre 2008  le 3eme clic souris sur la sphere bricole les scenes 3D
                                // les transformationsArray contiennent des NaN et les TransformationMatrix contiennent de grosses valeurs
                                // on supprime la transformation du centre, sinon on risque des exceptions
                                int indexSphere = mpViewer3dControl.GetTransformationIndice(Viewer3dControl.SPHERE_KEY);
                                // A negative index means no sphere transformation is registered,
                                // so nothing is deleted; the deletion comes before the request is
                                // raised.
                                if (indexSphere >= 0){
                                   mpViewer3dControl.DeleteTransformation(Viewer3dControl.SPHERE_KEY);
                                }


                                this.raise_TransformationObjectRequest(mpTransformationsArray, mpProjectionMatrix, mpModelViewMatrix, mpViewport);  
                                   
                                // Inside the circle the drag rotates and outside it spins, both
                                // using the current pointer position rather than the delta.
                                if(this.IsMouseInCircle()){
                                    RotateTransformations(e.X, e.Y);
                                }
                                else{
                                    SpinTransformations(e.X, e.Y);
                                }

                                DisableContextMenu(e.X, e.Y);
                            }
                            break;
                        }
                        case MouseButtonUsed.Right :
                        {
                            // When no button is held, the right case returns at once and skips the
                            // point update and redraw below.
                            if (mMouseDown) {

                                mpTransformationsArray.Clear();

                                mShowNowPoint = false;

                                mShowCircle = true;

                                DisableContextMenu(e.X, e.Y);

                                
                                this.raise_TransformationObjectRequest(mpTransformationsArray, mpProjectionMatrix, mpModelViewMatrix, mpViewport);  
                                        
                                if(mRightMouseButtonWasUsed){
                                    // The vertical delta is scaled by a tenth and the control
                                    // centre is passed: yMove 25 gives 2.5, and an 801 by 600
                                    // control gives (400, 300), because Width / 2 is integer
                                    // division before the cast.
                                    MoveIn((float) (yMove / 10.0), (double) (mpViewer3dControl.Width / 2), (double) (mpViewer3dControl.Height / 2), false);
                                }
                                else{
                                    Translation(xMove, yMove);
                                }
                            }
                            else
                                return;
                            
                            break;
                        }
                    }

                    break;
                }
            }

            // Only a real move advances mMousePoint and redraws; a zero-delta event changes
            // neither.
            if ((xMove != 0) || (yMove != 0)) {
                mMousePoint = new PointF((float)e.X, (float)e.Y);
                
                mpViewer3dControl.RefreshDisplay();
            }
          
        }

        protected override void MouseUp(MouseEventArgs e)
        {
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
                    switch (UsingMouseButton(e)) {
                        case MouseButtonUsed.Left :
                        {
                            // Any left release hides the circle and the current-point marker.
                            mShowCircle = false;
                            mShowNowPoint = false;

                            // in Mode3 : mMouseDown and not mCenterIsDown
                            if (mMouseDown && !mCenterIsDown){
                                mMouseDown = false;
                                SetArrowManipulated(false);
                                

                                if (mMouseClickEventEnabled && (!mMouseHaveMoved)) {
                                    raise_Mouse3dEventClick(e.X, e.Y, MouseButtonUsed.Left);
                                }
                                else {
                                    raise_Mouse3dEventUp(e.X, e.Y, MouseButtonUsed.Left);
                                }
                            }
                            else if (mCenterIsDown){
                                // If the middle button is still held, a left release keeps the
                                // drag going instead of ending it.
                                mMouseDown = true;
                            }
                                
                            break;
                        }
                        case MouseButtonUsed.Middle :
                        {
                            // Cleared first so that DisableContextMenu below sees the middle
                            // button as up.
                            mCenterIsDown = false;

                            if (mMouseDown) {

                                mShowCircle = false;
                                mShowNowPoint = false;

                                mMiddleMouseButtonWasUsed = false;

                                // mMouseDown stays set while the right button is held, so that
                                // drag continues.
                                if (!mRightIsDown) {
                                    mMouseDown = false;
                                }

                                DisableContextMenu(e.X, e.Y);

                                SetArrowManipulated(false);

                                raise_Mouse3dEventUp(e.X, e.Y, MouseButtonUsed.Middle);
                                    
                            }
                            
                            break;
                        }
                        case MouseButtonUsed.Right :
                        {
                            mShowCircle = false;
                            mShowNowPoint = false;

                            // Both right flags are cleared on every right release, whether or not
                            // a drag was in progress.
                            mRightIsDown = false;
                            mRightMouseButtonWasUsed = false;

                            if(!mRightIsDown){
                                mMiddleMouseButtonWasUsed = false;
                            }
                            

                            if(mMouseDown)
                            {
                                // A right release ends the drag only when the middle button is not
                                // also held.
                                if (mCenterIsDown) {
                                    mMouseDown = true;
                                }
                                else {
                                    mMouseDown = false;
                                }
                            }
                            break;
                        }
                    }

                    break;
                }
            }
            
            // The release point becomes the reference for the next move's delta in every move
            // mode.
            mMousePoint = new PointF((float)e.X , (float)e.Y);
            mpViewer3dControl.RefreshDisplay();
        }

        /// <summary>
        /// Spins every transformation that allows rotation, passing the pointer position; viewpoint
        /// and object transformations are not told apart here.
        /// </summary>
        private void SpinTransformations(int pPositionX, int pPositionY)
        {
            if(mpTransformationsArray.Count != 0){
                
                foreach(ManageTransformation trans in mpTransformationsArray){
                    if(trans.CanDoRotation()){
                        SpinTransformation(trans, pPositionX, pPositionY);
                    }
                }
            }
        }

        /// <summary>
        /// Rotates every transformation that allows rotation with the pointer position, used while
        /// the pointer is inside the circle.
        /// </summary>
        private void RotateTransformations(int pPositionX, int pPositionY)
        {
            if(mpTransformationsArray.Count != 0){
                
                foreach(ManageTransformation trans in mpTransformationsArray){
                    
                    if(trans.CanDoRotation()){
                        RotateTransformation(trans, pPositionX, pPositionY);
                    }
                }
            }
        }

        /// <summary>
        /// Raises the request for the right button with flag true when the middle button is down,
        /// when the right button is not down, or when the middle button has been used. Only a right
        /// button held alone gives false. Example: a right press with the middle button up and
        /// unused gives false, and pressing the middle button then gives true.
        /// </summary>
        private void DisableContextMenu(int pPositionX, int pPositionY)
        {
            if (mCenterIsDown) {
                raise_DisableContextMenuRequested(pPositionX, pPositionY, MouseButtonUsed.Right, true);
            }
            else if (!mRightIsDown) {
                raise_DisableContextMenuRequested(pPositionX, pPositionY, MouseButtonUsed.Right, true);
            }
            else if (mMiddleMouseButtonWasUsed) {
                raise_DisableContextMenuRequested(pPositionX, pPositionY, MouseButtonUsed.Right, true);
            }
            else {
               raise_DisableContextMenuRequested(pPositionX, pPositionY, MouseButtonUsed.Right, false);
            }
        }

        /// <summary>
        /// With disposing true, the viewport block is freed before base.Dispose(true), which runs
        /// in a finally even if freeing throws. With disposing false, only the base is called.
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
