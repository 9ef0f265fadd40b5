using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using Viewer3d;

namespace PhotogrammetryGui
{
    /// <summary>
    /// The members of the 3D viewer that the part calls and its files did not hold: the viewpoint
    /// command, picking a target with the mouse and selecting the targets inside a drawn path.
    /// </summary>
    public partial class Viewer3dPhotogrammetry
    {
        // Largest distance, in millimetres, between a clicked point and the target it picks.
        private const float sPickTolerance = 10.0f;

        /// <summary>
        /// Hands the viewer a new viewpoint command with the lock items' states. Resets that the
        /// previous command was asked for and has not run yet are kept.
        /// </summary>
        public unsafe void UpdateViewpointCommand(bool pResetToDefault, bool pResetToSelectedPose, bool pResetToSelectedEntity)
        {
            // Before its first paint the viewer has no viewpoint manager, hence no previous command.
            SetPhotoAcquisitionViewpointCommand lpPrevious = (mpViewer3dControl.GetViewpointManager() == null) ? null : mpViewer3dControl.GetViewpointManager().GetViewpointCommand() as SetPhotoAcquisitionViewpointCommand;
            if (lpPrevious != null)
            {
                lpPrevious.AddUnusedReset(&pResetToDefault, &pResetToSelectedPose, &pResetToSelectedEntity);
            }
            mpViewer3dControl.ChangeViewpointCommand(new SetPhotoAcquisitionViewpointCommand(mpPhotogrammetryManagerGui, this,
                mpPhotogrammetryManagerGui.IsPhotogrammetryAcquisitionStarted(),
                mpLockZoomToolStripMenuItem.Checked,
                mpLockViewpointToolStripMenuItem.Checked,
                pResetToDefault, pResetToSelectedPose, pResetToSelectedEntity));
        }

        /// <summary>
        /// A left click on a target selects it alone.
        /// </summary>
        private void mpViewer3dControl_Mouse3dEventClick(int pX, int pY, MouseButtonUsed pButton)
        {
            PickEntity(pX, pY, pButton, false);
        }

        /// <summary>
        /// A double click also centres the viewpoint on it, as in the features table.
        /// </summary>
        private void mpViewer3dControl_Mouse3dEventDoubleClick(int pX, int pY, MouseButtonUsed pButton)
        {
            PickEntity(pX, pY, pButton, true);
        }

        private unsafe void PickEntity(int pX, int pY, MouseButtonUsed pButton, bool pCenter)
        {
            float* lPoint = stackalloc float[3];
            if (pButton != MouseButtonUsed.Left || !mpPhotogrammetryManagerGui.IsSessionValid() || !mpViewer3dControl.GetPoint3dAt(pX, pY, lPoint))
            {
                return;
            }
            cpe.database* lpDatabase = mpPhotogrammetryManagerGui.GetDatabase();
            cpe.entity_t* lpNearest = null;
            float lBest = sPickTolerance * sPickTolerance;
            cpe.v* lpFeature;
            for (int i = 0; (lpFeature = cpe.database_get_model_feature(lpDatabase, i)) != null; i++)
            {
                tvmet.f p = lpFeature->entity.position;
                float lDistance = (p.x - lPoint[0]) * (p.x - lPoint[0]) + (p.y - lPoint[1]) * (p.y - lPoint[1]) + (p.z - lPoint[2]) * (p.z - lPoint[2]);
                if (lpFeature->entity.status != cpe.status_t.Measure_Removed && lDistance <= lBest)
                {
                    lBest = lDistance;
                    lpNearest = &lpFeature->entity;
                }
            }
            if (lpNearest != null)
            {
                NativeMethods.SelectEntity(NativeMethods.GetSelection(mpPhotogrammetryManagerGui.GetPhotogrammetryManager()), lpNearest, pCenter);
            }
        }

        /// <summary>
        /// Selects the targets whose projection on the screen falls inside the path the user drew.
        /// </summary>
        private unsafe void ClosePathSelectionConfirmed()
        {
            if (!mpPhotogrammetryManagerGui.IsSessionValid() || mpSelectionWrapper == null)
            {
                return;
            }
            GraphicsPath lpPath = mpSelectionWrapper.GetGraphicPath();
            Viewer3dPainter lpPainter = mpViewer3dControl.GetViewerPainter();
            int* lpViewport = lpPainter.GetViewport();
            cpe.database* lpDatabase = mpPhotogrammetryManagerGui.GetDatabase();
            List<IntPtr> lpSelected = new List<IntPtr>();
            cpe.v* lpFeature;
            for (int i = 0; (lpFeature = cpe.database_get_model_feature(lpDatabase, i)) != null; i++)
            {
                double lX, lY, lZ;
                tvmet.f p = lpFeature->entity.position;
                if (lpFeature->entity.status != cpe.status_t.Measure_Removed
                    && OpenGl.Gl.gluProject(p.x, p.y, p.z, lpPainter.GetModelViewMatrix(), lpPainter.GetProjectionMatrix(), lpViewport, &lX, &lY, &lZ) != 0
                    && lpPath.IsVisible((float)lX, (float)(lpViewport[3] - lY)))
                {
                    lpSelected.Add((IntPtr)(&lpFeature->entity));
                }
            }
            NativeMethods.SelectEntities(NativeMethods.GetSelection(mpPhotogrammetryManagerGui.GetPhotogrammetryManager()), lpSelected);
        }
    }
}
