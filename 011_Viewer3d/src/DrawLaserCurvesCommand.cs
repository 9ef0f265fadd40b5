namespace Viewer3d
{
    /// <summary>
    /// Draws Laser Curves
    ///</summary>
    public partial class DrawLaserCurvesCommand : Viewer3dCommandBase
    {
        /// <summary>
        /// Pointer to the image
        /// </summary>
        private unsafe Scan* mpScan;
        /// <summary>
        /// Color of the laser curves
        /// </summary>
        private Color3d mpLaserColor;
        /// <summary>
        /// Ratio by which to skip points to draw when 
        /// number of curves to draw in scan is greater than mNumberOfAutoHighlightCurves
        /// or mNumberOfAutoHighlightCurvesHiRes
        /// </summary>
        private float mCurve3dArraySamplingRatio;
        /// <summary>
        /// Maximum number of curves in the scan to still draw them all (no skipping of points).
        /// Above this value, the sampling ratio is used to reduce the number of curve in the scan 
        /// drawn.
        /// Used by non zoom dependent cases - draw curves (or highlight curves), low res
        /// </summary>
        private uint mNumberOfAutoHighlightCurves;
        /// <summary>
        /// Maximum number of curves in the scan to still draw them all (no skipping of points) - High res
        /// Above this value, the sampling ratio is used to reduce the number of curve in the scan 
        /// drawn.
        /// Used by zoom dependent cases - auto highlight curves, high res
        /// </summary>
        private uint mNumberOfAutoHighlightCurvesHiRes;
        /// <summary>
        /// Indicates the refresh was done with the QuickExecute method
        /// </summary>
        private bool mQuickRefresh;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ppScan">The scan to draw</param> 
        /// <param name="ppLaserColor">Color of the laser curves</param>
        public unsafe DrawLaserCurvesCommand(Scan* ppScan, Color3d ppLaserColor)
            :
        base(false)
        {
            // The scan pointer is stored as given and has to outlive the command.
            mpScan = ppScan;
            mpLaserColor = ppLaserColor;
            // 0.05 keeps about 1 point in 20 when sampling applies, e.g. 2000 points become 100.
            mCurve3dArraySamplingRatio = 0.05f;
            // Stored as 59, so the limit is read as "more than 59" curves, i.e. 60 or more.
            mNumberOfAutoHighlightCurves = 60 - 1;            // Less than 60 laser curves (stored as pixel planes)
            // The high-res limit is tighter: sampling starts at 30 curves instead of 60.
            mNumberOfAutoHighlightCurvesHiRes = 30 - 1;       // Less than 30 laser curves (stored as range reduced hi res)
            mQuickRefresh = false;
        }

        /// <summary>
        /// Execute the command
        /// </summary>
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
