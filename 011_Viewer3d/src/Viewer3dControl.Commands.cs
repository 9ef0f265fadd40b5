using System;
using System.Collections;
using System.Drawing;

namespace Viewer3d
{
    public unsafe partial class Viewer3dControl
    {
        /// <summary>
        /// Name of the transformation of the sphere drawn at the rotation centre.
        /// </summary>
        public const string SPHERE_KEY = "Sphere";

        protected void raise_SpecialKeyDown(ProcessGui.SpecialKey value0)
        {
            if (SpecialKeyDown != null)
                SpecialKeyDown(value0);
        }

        protected void raise_SpecialKeyUp(ProcessGui.SpecialKey value0)
        {
            if (SpecialKeyUp != null)
                SpecialKeyUp(value0);
        }

        /// <summary>
        /// Draws the scene into the active painter: the commands (quickly while quick rendering),
        /// the mouse mode's 3D command, the selection commands in 2D mode, then the mouse mode's
        /// 2D command. Returns false when a command could not draw, so the previous frame stays.
        /// </summary>
        private bool ExecuteViewer3dCommand()
        {
            bool lDrawn = true;
            mpPainter.ResetOpenGlState();

            foreach (Viewer3dCommandBase lpCommand in mpCommandArray)
            {
                if (mReactivateCommand)
                {
                    lpCommand.ActivateCommand();
                }
                bool lResult = mQuickRendering
                    ? lpCommand.QuickExecute(mpViewpointManager, mpPainter, mpViewer3dMouseManager, mpViewerCache)
                    : lpCommand.ExecuteCommand(mpViewpointManager, mpPainter, mpViewer3dMouseManager, mpViewerCache);
                lDrawn = lDrawn && lResult;
                mpPainter.ResetOpenGlState();
            }
            mReactivateCommand = false;

            lDrawn = mpViewer3dMouseManager.ExecuteMouseMode3dCommand(mpViewpointManager, mpPainter, mpViewerCache) && lDrawn;

            if (mCurrentMoveMode == MoveMode.Move2D)
            {
                foreach (Viewer3dCommandBase lpCommand in mpSelectionCommandArray)
                {
                    lDrawn = lpCommand.ExecuteCommand(mpViewpointManager, mpPainter, mpViewer3dMouseManager, mpViewerCache) && lDrawn;
                }
            }

            lDrawn = mpViewer3dMouseManager.ExecuteMouseMode2dCommand(mpViewpointManager, mpPainter, mpViewerCache) && lDrawn;
            return lDrawn;
        }

        /// <summary>
        /// Redraws when a refresh was requested or when a command asks for one after the time
        /// elapsed since the last redraw.
        /// </summary>
        private void mpRefreshTimer_Tick(System.Object eventSender, System.EventArgs eventArgs)
        {
            if (!mInitialized)
            {
                return;
            }
            TimeSpan lElapsed = DateTime.Now.TimeOfDay - mRefreshTime;
            bool lNeedRefresh = mDelayedRefreshNeeded;

            foreach (Viewer3dCommandBase lpCommand in mpCommandArray)
            {
                bool lCommandRefresh = false;
                lpCommand.NeedRefresh(lElapsed, &lCommandRefresh);
                lNeedRefresh = lNeedRefresh || lCommandRefresh;
            }
            bool lViewpointRefresh = false;
            mpViewpointManager.GetViewpointCommand().NeedRefresh(lElapsed, &lViewpointRefresh);

            if (lNeedRefresh || lViewpointRefresh)
            {
                mDelayedRefreshNeeded = false;
                RefreshDisplay();
            }
        }

        /// <summary>
        /// Looks at the viewpoint's target from the given side, keeping the look distance.
        /// </summary>
        public void ChangeViewpoint(MoveViewpointTo pView)
        {
            // Up axis and look axis (from the target towards the eye) of each side.
            double[] lUp = { 0, 0, 1 };
            double[] lLook;
            switch (pView)
            {
                case MoveViewpointTo.Top: lLook = new double[] { 0, 0, 1 }; lUp = new double[] { 0, 1, 0 }; break;
                case MoveViewpointTo.Bottom: lLook = new double[] { 0, 0, -1 }; lUp = new double[] { 0, 1, 0 }; break;
                case MoveViewpointTo.Left: lLook = new double[] { -1, 0, 0 }; break;
                case MoveViewpointTo.Right: lLook = new double[] { 1, 0, 0 }; break;
                case MoveViewpointTo.Front: lLook = new double[] { 0, -1, 0 }; break;
                default: lLook = new double[] { 0, 1, 0 }; break;
            }

            Pose3d* lpCurrent;
            mpViewpointManager.GetViewpointPose(&lpCurrent);
            Pose3d lPose;
            Pose3d.Assign(&lPose, lpCurrent);
            for (int i = 0; i < 3; i++)
            {
                lPose.mMatrix[4 * i] = lUp[i];
                lPose.mMatrix[4 * i + 2] = lLook[i];
            }
            // Second axis: look x up, so that the three axes form a rotation.
            lPose.mMatrix[1] = lLook[1] * lUp[2] - lLook[2] * lUp[1];
            lPose.mMatrix[5] = lLook[2] * lUp[0] - lLook[0] * lUp[2];
            lPose.mMatrix[9] = lLook[0] * lUp[1] - lLook[1] * lUp[0];

            BeginUpdateCommands();
            mpViewpointManager.SetViewpointPose(&lPose);
            EndUpdateCommands();
            RefreshDisplay();
        }

        /// <summary>
        /// Frames what the zoom-fit commands show: the view is centred on it and the look
        /// distance set so that it fills the viewport.
        /// </summary>
        public void FitViewpointToScreen()
        {
            if (mpPainter == null)
            {
                return;
            }
            ZoomFitAccumulator lAccumulator = new ZoomFitAccumulator(mpViewpointManager);
            BeginUpdateCommands();
            foreach (Viewer3dCommandBase lpCommand in mpCommandArray)
            {
                lpCommand.GetCommandZoomFitInfo(ref lAccumulator);
            }
            if (lAccumulator.GetPointCount() > 0)
            {
                double[] lCenter = lAccumulator.GetGeographicCenter();
                double lDistance = lAccumulator.GetDistance(mpPainter);
                Pose3d* lpCurrent;
                mpViewpointManager.GetViewpointPose(&lpCurrent);
                Pose3d lPose;
                Pose3d.Assign(&lPose, lpCurrent);
                lPose.mMatrix[3] = lCenter[0];
                lPose.mMatrix[7] = lCenter[1];
                lPose.mMatrix[11] = lCenter[2];
                mpViewpointManager.SetViewpoint(&lPose, (lDistance > 0) ? lDistance : mpViewpointManager.GetLookDistance());
                mpViewpointManager.ResetRotationCenterToViewpointCenter();
            }
            lAccumulator.Dispose();
            EndUpdateCommands();
            RefreshDisplay();
        }

        /// <summary>
        /// Recentres the view on the 3D point under the pointer, if any.
        /// </summary>
        public void CenterOnCoordinate(int pX, int pY)
        {
            float* lpPoint = stackalloc float[3];
            if (GetPoint3dAt(pX, pY, lpPoint))
            {
                Pose3d* lpCurrent;
                mpViewpointManager.GetViewpointPose(&lpCurrent);
                Pose3d lPose;
                Pose3d.Assign(&lPose, lpCurrent);
                lPose.mMatrix[3] = lpPoint[0];
                lPose.mMatrix[7] = lpPoint[1];
                lPose.mMatrix[11] = lpPoint[2];
                BeginUpdateCommands();
                mpViewpointManager.SetViewpointPose(&lPose);
                mpViewpointManager.ResetRotationCenterToViewpointCenter();
                EndUpdateCommands();
                RefreshDisplay();
            }
        }

        /// <summary>
        /// Renders the scene and reads it back: RGB bytes, bottom row first. The caller frees the
        /// data with the C library's free. Nothing is read before the first paint.
        /// </summary>
        public void TakeScreenshot(uint* prWidth, uint* prHeight, byte** ppData, int* prDataLength, bool pRender)
        {
            *prWidth = 0;
            *prHeight = 0;
            *ppData = null;
            *prDataLength = 0;
            if (mpPainter == null)
            {
                return;
            }
            using (Graphics lGraphics = CreateGraphics())
            {
                IntPtr lpHdc = lGraphics.GetHdc();
                mpUserInterfaceMutex.WaitOne();
                mpPainter.Activate(lpHdc, mpViewpointManager);
                if (pRender)
                {
                    ExecuteViewer3dCommand();
                }
                mpPainter.TakeScreenshot(prWidth, prHeight, ppData, prDataLength);
                mpPainter.Deactivate();
                mpUserInterfaceMutex.ReleaseMutex();
                lGraphics.ReleaseHdc(lpHdc);
            }
        }

        /// <summary>
        /// Position in the command list of the command whose transformation has the given name,
        /// or -1.
        /// </summary>
        public int GetTransformationIndice(string ppName)
        {
            for (int i = 0; i < mpCommandArray.Count; i++)
            {
                ManageTransformation lpTransformation = ((Viewer3dCommandBase)mpCommandArray[i]).GetManageTransformation(mpViewpointManager, mpPainter);
                if ((lpTransformation != null) && (lpTransformation.GetTransformationName() == ppName))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Removes the command whose transformation has the given name.
        /// </summary>
        public void DeleteTransformation(string ppName)
        {
            int lIndex = GetTransformationIndice(ppName);
            if (lIndex >= 0)
            {
                mpCommandArray.RemoveAt(lIndex);
            }
        }
    }
}
