using System.Runtime.InteropServices;

namespace Viewer3d
{
    /// <summary>
    /// Draws selected Curve model as a list of segments
    /// </summary>
    public partial class DrawCurvesCommand : Viewer3dCommandBase
    {
        /// <summary>
        /// Primitive Types
        /// </summary>
        public enum CurvesPrimitive
        {
            Curves = 0,
            Points = 1
        }

        /// <summary>
        /// Pointer to the scan
        /// </summary>
        private unsafe Scan* mpScan;
        /// <summary>
        /// Primary cuves color 
        /// </summary>
        private Color3d mpPrimaryColor;
        /// <summary>
        /// Current color
        /// </summary>
        private Color3d mpCurrentColor;
        /// <summary>
        /// Secondary color
        /// </summary>
        private Color3d mpSecondaryColor;
        /// <summary>
        /// Curves or Points
        /// </summary>
        private CurvesPrimitive mPrimitive;
        /// <summary>
        /// Show Primary
        /// </summary>
        private bool mShowPrimaryCurves;
        /// <summary>
        /// Show Secondary
        /// </summary>
        private bool mShowSecondaryCurves;
        /// <summary>
        /// Should we detect points that are inside  the current debug bounding box 
        /// before drawing them
        /// </summary>
        private bool mViewCurvesOnlyInDebugBoundingBox;
        /// <summary>
        /// Ratio of nnumber of points to draw to number of points in image.
        /// </summary>
        private float mCurve3dArraySamplingRatio;
        /// <summary>
        /// Indicates the refresh was done with the QuickExecute method
        /// </summary>
        private bool mQuickRefresh;
        /// <summary>
        /// Constructor
        /// </summary>
        public unsafe DrawCurvesCommand(
            Scan* ppScan,
            Color3d ppPrimaryColor,
            Color3d ppCurrentColor,
            Color3d ppSecondaryColor,
            CurvesPrimitive pPrimitive,
            [MarshalAs(UnmanagedType.U1)] bool pShowPrimaryCurves,
            [MarshalAs(UnmanagedType.U1)] bool pShowSecondaryCurves,
            [MarshalAs(UnmanagedType.U1)] bool pViewPointsOnlyInDebugBoundingBox)
            :
        base(false)
        {
            // The scan pointer is stored as given and has to outlive the command.
            mpScan = ppScan;
            mpPrimaryColor = ppPrimaryColor;
            mpCurrentColor = ppCurrentColor;
            mpSecondaryColor = ppSecondaryColor;
            mPrimitive = pPrimitive;
            mShowPrimaryCurves = pShowPrimaryCurves;
            mShowSecondaryCurves = pShowSecondaryCurves;
            // Stored under a curve-oriented name but taken from the points-only parameter; both
            // mean the same flag.
            mViewCurvesOnlyInDebugBoundingBox = pViewPointsOnlyInDebugBoundingBox;
            // 0.05 keeps about 1 point in 20, e.g. 2000 points become 100.
            mCurve3dArraySamplingRatio = 0.05f;
            mQuickRefresh = false;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool ExecuteCommand(ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter, Viewer3dMouseManagerBase ppMouseManager, Viewer3dCache ppCache)
        {
            // The flag is set before the shared drawing code runs, which is how that code tells a
            // full refresh from a quick one.
            mQuickRefresh = false;

            return InternalExecute(ppViewpointManager, ppPainter);
        }

        /// <summary>
        /// Execute the command quickly - no need for serialization.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool QuickExecute(ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter, Viewer3dMouseManagerBase ppMouseManager, Viewer3dCache ppCache)
        {
            // The flag is set before the shared drawing code runs, which is how that code knows
            // this is a quick refresh.
            mQuickRefresh = true;

            return InternalExecute(ppViewpointManager, ppPainter);
        }

    }
}
