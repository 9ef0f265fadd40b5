using System;
using System.Runtime.InteropServices;

namespace Viewer3d
{
    public partial class DrawCurvesCommand
    {
        /// <summary>
        /// Draws the scan's curves once its primitives are up to date.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe bool InternalExecute(ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter)
        {
            return ExecuteOnScan(mpScan, mEnableLight, ppPainter);
        }

        /// <summary>The laser curves are drawn the same way.</summary>
        internal static unsafe bool ExecuteOnScan(Scan* pScan, bool pEnableLight, Viewer3dPainter ppPainter)
        {
            if (pScan == null)
            {
                return true;
            }
            if (Scan.DoWorkIfNeeded(pScan, 0, 100000) == -1)
            {
                return false;
            }
            if (Scan.GetViewport(pScan) != null)
            {
                ppPainter.EnableLights(pEnableLight);
            }
            Scan.UnlockPrimitives(pScan);
            return true;
        }
    }

    public partial class DrawLaserCurvesCommand
    {
        /// <summary>
        /// Draws the scan's laser curves once its primitives are up to date.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe bool InternalExecute(ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter)
        {
            return DrawCurvesCommand.ExecuteOnScan(mpScan, mEnableLight, ppPainter);
        }
    }

    public partial class DrawPositioningFeaturesCommand
    {
        /// <summary>
        /// One sphere per feature, in the colour chosen for the set, pulled towards the eye by
        /// the offset.
        /// </summary>
        private unsafe void DrawPositioningFeatureSet(Set3d* ppSet, ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter)
        {
            DrawFeatureSpheres(ppSet, ppViewpointManager, ppPainter, Set3d.GetRadius(ppSet), mpAliveColorToUse, mOffsetToUse);
        }

        /// <summary>
        /// With zoom fit enabled, the features of every positioning set are to be framed.
        /// </summary>
        public override unsafe void GetCommandZoomFitInfo(ref ZoomFitAccumulator prZoomFitAccumulator)
        {
            Scan* pScan = mpScan;
            if (!mZoomFitEnabled || (pScan == null))
            {
                return;
            }
            float* lpPoint = stackalloc float[3];
            for (int i = 0; i < Scan.GetNumberOfPositioningFeatureSets(pScan); i++)
            {
                Set3d* lpSet = Strategy.GetFeatureSet(Scan.GetPositioningFeatureSetPointer(pScan, Scan.GetPositioningFeatureSetIndex(pScan, i)));
                for (int j = 0; (lpSet != null) && (j < Set3d.GetCount(lpSet)); j++)
                {
                    Set3d.GetPoint(lpSet, j, lpPoint);
                    prZoomFitAccumulator.AddPoint(lpPoint[0], lpPoint[1], lpPoint[2]);
                }
            }
        }

        /// <summary>
        /// Draws a sphere of the given radius at each feature of the set.
        /// </summary>
        internal static unsafe void DrawFeatureSpheres(Set3d* ppSet, ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter, float pRadius, Color3d ppColor, float pOffset)
        {
            if (ppSet == null)
            {
                return;
            }
            tvmet.Vector3f lFrom, lTo, lUp, lCenter, lOffset;
            double lFov;
            ppViewpointManager.GetViewpoint(&lFrom, &lTo, &lUp, &lFov);
            float* lpFrom = (float*)&lFrom, lpTo = (float*)&lTo, lpOffset = (float*)&lOffset;
            double lLength = Math.Sqrt((lpFrom[0] - lpTo[0]) * (lpFrom[0] - lpTo[0]) + (lpFrom[1] - lpTo[1]) * (lpFrom[1] - lpTo[1]) + (lpFrom[2] - lpTo[2]) * (lpFrom[2] - lpTo[2]));
            for (int i = 0; i < 3; i++)
            {
                lpOffset[i] = (lLength > 0) ? (float)((lpFrom[i] - lpTo[i]) / lLength * pOffset) : 0.0f;
            }
            for (int j = 0; j < Set3d.GetCount(ppSet); j++)
            {
                Set3d.GetPoint(ppSet, j, (float*)&lCenter);
                ppPainter.DrawSphere(&lCenter, pRadius, ppColor, true, false, &lOffset);
            }
        }
    }

    public partial class DrawObservedPositioningFeaturesCommand
    {
        private unsafe void DrawPositioningFeatureSet(Set3d* ppSet, ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter, float pOffset)
        {
            DrawPositioningFeaturesCommand.DrawFeatureSpheres(ppSet, ppViewpointManager, ppPainter, Set3d.GetRadius(ppSet) + mAddToRadius, mpFeatureColor, pOffset);
        }
    }
}
