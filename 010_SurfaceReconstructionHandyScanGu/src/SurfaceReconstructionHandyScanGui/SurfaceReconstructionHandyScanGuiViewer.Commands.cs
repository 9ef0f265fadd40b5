using System;
using Viewer3d;

namespace SurfaceReconstructionHandyScanGui
{
    /// <summary>
    /// The viewer's binding to its process and the drawing commands that UpdateViewer3dCommands
    /// builds, one method per kind of scene element, each keyed on the display mode.
    /// </summary>
    public partial class SurfaceReconstructionHandyScanGuiViewer
    {
        #region Process
        /// <summary>
        /// Binds the viewer to a process and to the debug box parameters of the control; null for
        /// both detaches it. The viewpoint is reset to the new scan.
        /// </summary>
        public unsafe void AttachProcess(SurfaceReconstructionHandyScan* ppProcess, SurfaceReconstructionUserPararameters ppParameters)
        {
            if (mpDebugBoundingBoxParameters != null)
            {
                mpDebugBoundingBoxParameters.DebugBoundingBoxUserParametersChanged -= new SurfaceReconstructionUserPararameters.DebugBoundingBoxUserParametersChangedDelegate(DebugBoundingBox_ParametersChanged);
            }

            mpProcess = ppProcess;
            mpScan = (ppProcess != null) ? SurfaceReconstructionHandyScan.GetScan(ppProcess) : null;
            mTextureSupported = (ppProcess != null) && SurfaceReconstructionHandyScan.IsTextureSupported(ppProcess);
            mpDebugBoundingBoxParameters = ppParameters;

            if (mpDebugBoundingBoxParameters != null)
            {
                mpDebugBoundingBoxParameters.DebugBoundingBoxUserParametersChanged += new SurfaceReconstructionUserPararameters.DebugBoundingBoxUserParametersChangedDelegate(DebugBoundingBox_ParametersChanged);
            }

            CreateViewpointScanCommand(ResetViewpoint.ToSensorViewpoint);

            Update();
        }
        #endregion

        #region Create Viewer3d Commands
        /// <summary>
        /// Hands the viewer a new scan viewpoint; pResetViewpoint tells it whether to move the
        /// camera.
        /// </summary>
        internal unsafe void CreateViewpointScanCommand(ResetViewpoint pResetViewpoint)
        {
            if (mpViewer != null)
            {
                mpViewer.ChangeViewpointCommand(new SetViewpointScanCommand(mpScan, pResetViewpoint, mRunning));
            }
        }

        /// <summary>
        /// The navigation circle surrounds the reconstruction volume: centred on its origin, with
        /// half its size as radius.
        /// </summary>
        private unsafe void UpdateMouseCircleDate()
        {
            if (mpProcess != null)
            {
                float* aCenter = stackalloc float[3];

                aCenter[0] = aCenter[1] = aCenter[2] = 0.0f;

                mpViewer.GetViewerMouseManager().SetMouseCircleCenterAndRadius(aCenter, SurfaceReconstructionHandyScan.GetVolumeSize(mpProcess) * 0.5);
            }
        }

        private unsafe void CreatePositioningFeaturesCommands()
        {
            if (mpScan != null)
            {
                if ((mDisplayMode == DisplayMode.Scan) || (mDisplayMode == DisplayMode.PositioningFeatures))
                {
                    mpViewer.AddCommand(new DrawPositioningFeaturesCommand(mpScan, mpPositioningFeatureColor3d, mpInactivePositioningFeatureColor3d, mpSelectedPositioningFeatureColor3d, 0.0f, 0.0f, true));

                    // The features the sensor sees are shown only while scanning.
                    if (mRunning)
                    {
                        mpViewer.AddCommand(new DrawObservedPositioningFeaturesCommand(mpScan, mpObservedPositioningFeatureColor3d, 0.0f));
                    }
                }
            }
        }

        /// <summary>
        /// The surface as splats: low resolution while scanning, high resolution once stopped.
        /// </summary>
        private unsafe void CreateSplatsCommands()
        {
            if (mpScan != null)
            {
                if ((mDisplayMode == DisplayMode.Scan) || (mDisplayMode == DisplayMode.Surface))
                {
                    DrawSplatsCommand.SplatsType aType = mRunning ? DrawSplatsCommand.SplatsType.LowRes : DrawSplatsCommand.SplatsType.HighRes;

                    mpViewer.AddCommand(new DrawSplatsCommand(mpScan, mpOutsideSurfaceColor3d, mpInsideSurfaceColor3d, aType));
                }
            }
        }

        private unsafe void CreateCurvesCommand()
        {
            if (mpScan != null)
            {
                if ((mDisplayMode == DisplayMode.Points) || (mDisplayMode == DisplayMode.PointsAndFacets))
                {
                    mpViewer.AddCommand(new DrawCurvesCommand(mpScan, mpPrimarySectionCurveColor3d, mpCurrentSectionCurveColor3d, mpSecondarySectionColor3d, mCurvePrimitive, true, true, mViewPointsOnlyInDebugBoundingBox));
                }
            }
        }

        /// <summary>
        /// The laser lines the sensor sees, only while scanning.
        /// </summary>
        private unsafe void CreateLaserCurvesCommand()
        {
            if ((mpScan != null) && mRunning && (mDisplayMode == DisplayMode.Scan))
            {
                mpViewer.AddCommand(new DrawLaserCurvesCommand(mpScan, mpLaserLineColor3d));
            }
        }

        /// <summary>
        /// The facets as the display mode wants them: textured when asked, with the selection, the
        /// protected or the recycled facets drawn over them in their editing modes.
        /// </summary>
        private unsafe void CreateFacetsCommands()
        {
            if (mpScan == null)
            {
                return;
            }

            switch (mDisplayMode)
            {
                case DisplayMode.Facets:
                case DisplayMode.EditFacets:
                case DisplayMode.EditFacetsWithSelection:
                case DisplayMode.ProtectFacets:
                case DisplayMode.PointsAndFacets:
                case DisplayMode.Texture:
                case DisplayMode.Entities:
                    if (mShowTexture && mTextureSupported)
                    {
                        mpViewer.AddCommand(new DrawTexturedFacetsCommand(mpScan, mpOutsideFacetsColor3d, mpInsideFacetsColor3d, mSmoothShading, 1, mPrimitiveType, null));
                    }
                    else
                    {
                        mpViewer.AddCommand(new DrawFacetsCommand(mpScan, mpOutsideFacetsColor3d, mpInsideFacetsColor3d, mSmoothShading, 1, mPrimitiveType));
                    }

                    if (mDisplayMode == DisplayMode.EditFacetsWithSelection)
                    {
                        mpViewer.AddCommand(new DrawSelectedFacetsCommand(mpScan, mpSelectedFacetsColor3d, mpSelectedFacetsColor3d, false, 0, mPrimitiveType));
                    }
                    else if (mDisplayMode == DisplayMode.ProtectFacets)
                    {
                        mpViewer.AddCommand(new DrawProtectedFacetsCommand(mpScan, mpProtectedFacetsColor3d, mSmoothShading, 0, mPrimitiveType));
                    }
                    break;

                case DisplayMode.RecycleBin:
                case DisplayMode.DeletedFacets:
                    mpViewer.AddCommand(new DrawFacetsCommand(mpScan, mpUndeletedFacetsColor3d, mpUndeletedFacetsColor3d, mSmoothShading, 1, mPrimitiveType));
                    mpViewer.AddCommand(new DrawDeletedFacetsCommand(mpScan, mpDeletedFacetsColor3d, mpDeletedFacetsColor3d, mDisplayMode == DisplayMode.RecycleBin, 0, mPrimitiveType));
                    break;
            }
        }

        private unsafe void CreateTextureProjectionPrimitiveCommand()
        {
            if ((mpScan != null) && mShowProjectionPrimitive && (mDisplayMode == DisplayMode.Entities))
            {
                mpViewer.AddCommand(new DrawTextureProjectionCommand(mpScan, null, mpTextureProjectionPrimitiveColor3d, mpEditedTextureProjectionPrimitiveColor3d, true));
            }
        }

        private unsafe void CreateScanEntitiesCommand()
        {
            if ((mpScan != null) && (mDisplayMode == DisplayMode.Entities))
            {
                mpViewer.AddCommand(new DrawEntitiesCommand(mpScan, mpEntitiesDefaultColor3d, mpSelectedEntityColor3d, mpEntitiesDefaultColor3d, false));
            }
        }

        private unsafe void CreateOriginCommand()
        {
            if (mpScan != null)
            {
                mpViewer.AddCommand(new DrawScanOriginCommand(mpScan, mRunning, false, null));
            }
        }

        /// <summary>
        /// The debug box the user is editing, drawn over the one in force until it is applied or
        /// cancelled; with arrows while it is being moved.
        /// </summary>
        private unsafe void CreateEditedDebugBoundingBoxCommand()
        {
            if ((mpDebugBoundingBoxParameters != null) && mpDebugBoundingBoxParameters.IsDebugBoundingBoxActivated() && mpDebugBoundingBoxParameters.IsParametersChanged())
            {
                mpViewer.AddCommand(new DrawEditedBoundingBoxCommand(mpDebugBoundingBoxParameters.GetBoundingBox(), mpEditedDebugBoxWireFrameColor3d, mpEditedDebugBoxWireFrameColor3d, true, mpDebugBoundingBoxParameters.IsMovingBoundingBox()));
            }
        }

        /// <summary>
        /// The debug box in force in the process.
        /// </summary>
        private unsafe void CreateDebugBoundingBoxCommand()
        {
            if ((mpScan != null) && (mpProcess != null) && SurfaceReconstructionBase.IsDebugBoundingBoxActive((SurfaceReconstructionBase*)mpProcess))
            {
                mpViewer.AddCommand(new DrawDebugBoundingBoxCommand(mpScan, mpDebugBoxWireFrameColor3d, mpDebugBoxFaceFillColor3d, mpDebugBoxCornerSphereColor3d));
            }
        }

        private unsafe void CreateBoundingBoxCommand()
        {
            if ((mpScan != null) && mShowVolumeBoundingBox)
            {
                mpViewer.AddCommand(new DrawVolumeBoundingBoxCommand(mpScan, mpVolumeBoundingBoxWireColor3d, mpVolumeBoundingBoxFillColor3d, mpVolumeBoundingBoxCornerColor3d));
            }
        }

        private unsafe void CreateClippingPlanesCommand()
        {
            if ((mpScan != null) && mpShowClippingPlanesMenuItem.Checked)
            {
                mpViewer.AddCommand(new DrawClippingPlanesCommand(mpScan, mpClippingPlanesColor3d, mpClippingPlanesFillColor3d));
            }
        }

        private unsafe void CreateDistanceMeterCommand()
        {
            if ((mpScan != null) && mRunning)
            {
                mpViewer.AddCommand(new DrawDistanceMeterCommand(mpScan, mDistanceMeterTimeoutMs));
            }
        }

        /// <summary>
        /// Tells the operator, while scanning, when the sensor has lost its position.
        /// </summary>
        private unsafe void CreatePositionLostCommand()
        {
            if ((mpScan != null) && mRunning)
            {
                mpViewer.AddCommand(new PositionLostCommand(mpScan, true, false, 0, 0, 0, "Position Lost"));
            }
        }
        #endregion
    }
}
