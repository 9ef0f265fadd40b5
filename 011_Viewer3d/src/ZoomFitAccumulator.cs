using System;
using System.Runtime.InteropServices;
using ProcessGui;
using UtilitiesGui;
// using Utilities; (no such namespace: nothing of it is used here)
using OpenGl;

namespace Viewer3d
{
    /// <summary>
    /// Accumulator computing the center and the distance needed to fit the view
    /// </summary>
    public class ZoomFitAccumulator : System.IDisposable
    {
        #region Attributes
        //---------------------------------------------------------------------
        // Center
        private double[] mpCenterMin;
        /// <summary>
        /// Per-axis minimum and maximum, three entries each. Their midpoint gives the centre.
        /// </summary>
        private double[] mpCenterMax;

        // Size
        private double mXMin;
        /// <summary>
        /// Extents in X and Y only. GetDistance never uses Z.
        /// </summary>
        private double mXMax;
        private double mYMin;
        private double mYMax;

        // Distance selon x:y
        private double mDistance;

        /// <summary>
        /// Starts at 0.
        /// </summary>
        private int mPointCount;

        private ViewpointManager mpViewpointManager; 

        #endregion Attributes

        #region Constructors and Destructors

        //---------------------------------------------------------------------
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="ppViewpointManager">the point of view manager</param>
        public ZoomFitAccumulator(ViewpointManager ppViewpointManager)
        {
            this.mXMin = 0;
            this.mXMax = 0;
            this.mYMin = 0;
            this.mYMax = 0;
            this.mPointCount = 0;
            this.mpViewpointManager = ppViewpointManager;

            // Both arrays start at zero, so the centre is the origin until points are added.
            this.mpCenterMin = new double[3];
            this.mpCenterMax = new double[3];
        }

        #endregion Constructors and Destructors

        #region Public Methods
        
        //---------------------------------------------------------------------
        /// <summary>
        /// Get the number of points
        /// </summary>
        /// <returns>the point count</returns>
        public int GetPointCount()
        {
            return this.mPointCount;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Add a point to frame: it widens the per-axis box of the centre and the extents seen
        /// from the viewpoint (along its right and up axes).
        /// </summary>
        public unsafe void AddPoint(double pX, double pY, double pZ)
        {
            Pose3d* lpPose;
            this.mpViewpointManager.GetViewpointPose(&lpPose);
            double* m = Pose3d.Matrix(lpPose);
            // Up is column 0 and look column 2 of the pose; right = up x look.
            double lRight = (m[4] * m[10] - m[8] * m[6]) * pX + (m[8] * m[2] - m[0] * m[10]) * pY + (m[0] * m[6] - m[4] * m[2]) * pZ;
            double lUp = m[0] * pX + m[4] * pY + m[8] * pZ;
            double[] lPoint = { pX, pY, pZ };

            if (this.mPointCount == 0)
            {
                this.mXMin = this.mXMax = lRight;
                this.mYMin = this.mYMax = lUp;
                for (int i = 0; i < 3; i++)
                {
                    this.mpCenterMin[i] = this.mpCenterMax[i] = lPoint[i];
                }
            }
            this.mXMin = Math.Min(this.mXMin, lRight);
            this.mXMax = Math.Max(this.mXMax, lRight);
            this.mYMin = Math.Min(this.mYMin, lUp);
            this.mYMax = Math.Max(this.mYMax, lUp);
            for (int i = 0; i < 3; i++)
            {
                this.mpCenterMin[i] = Math.Min(this.mpCenterMin[i], lPoint[i]);
                this.mpCenterMax[i] = Math.Max(this.mpCenterMax[i], lPoint[i]);
            }
            this.mPointCount++;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Get the geographic center
        /// </summary>
        /// <returns>Get the geographic center</returns>
        public double[] GetGeographicCenter()
        {
            double[] lCenter = new double[3];

            // Midpoint per axis. For example, min (0,-10,4) and max (10,10,8) give (5,0,6).
            lCenter[0] = (this.mpCenterMax[0] - this.mpCenterMin[0]) * 0.5 + this.mpCenterMin[0];
            lCenter[1] = (this.mpCenterMax[1] - this.mpCenterMin[1]) * 0.5 + this.mpCenterMin[1];
            lCenter[2] = (this.mpCenterMax[2] - this.mpCenterMin[2]) * 0.5 + this.mpCenterMin[2];

            return lCenter;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Get the distance from the point of view to the object
        /// </summary>
        /// <param name="ppPainter">the 3d painter</param>
        /// <returns>Get the distance from the point of view to the object</returns>
        public unsafe double GetDistance(Viewer3dPainter ppPainter)
        {
            double distance;
            double ay;
            double ax;
            double voldiag;
            double rapport;

            // Both spans are widened by 40% as a margin.
            voldiag = Math.Abs(this.mXMax - this.mXMin) * 1.4;
            ay = Math.Abs(this.mYMax - this.mYMin) * 1.4;
            // Span per pixel on each axis, using viewport width (offset 8) and height (offset 12).
            // A zero size gives an infinite ratio.
            ax = voldiag / *(int*)(((IntPtr)ppPainter.GetViewport() + 8).ToPointer());
            rapport = ay / *(int*)(((IntPtr)ppPainter.GetViewport() + 12).ToPointer());

	        // The larger per-pixel span wins, so both axes fit.
	        voldiag = Math.Max(ax, rapport);
	        // The height is halved with integer division: 601 gives 300. For example, spans 100x50
	        // in 800x600 give max(140/800, 70/600) = 0.175, and 300 * 0.175 = 52.5.
	        distance = (*(int*)(((IntPtr)ppPainter.GetViewport() + 12).ToPointer()) / 2) * voldiag;

            // Dividing by the tangent of the field-of-view angle (converted from degrees) gives
            // the distance. For example, 52.5 / tan 30° is about 90.9.
            return distance / Math.Tan(this.mpViewpointManager.GetFovAngle() * Math.PI / 180.0);
        }
        #endregion Public Methods

        #region Internal Methods
        //---------------------------------------------------------------------
        /// <summary>
        /// Release the resources held by the class
        /// </summary>
        private void ReleaseResources()
        {
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Dispose unmanaged resources held by the class
        /// </summary>
        /// <param name="e">e is false if the method is called during a garbage collection</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool e)
        {
            // If e is true we're called by "dispose" otherwise
            // we're called by finalizer
            if (e)
            {
                // Managed state only. The finalizer path does nothing.
                this.ReleaseResources();
            }
        }

        #region IDisposable Membres
        //---------------------------------------------------------------------
        /// <summary>
        /// Releases resources held by the object
        /// </summary>
        public void Dispose()
        {
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            this.Dispose(true);
            // Placed after Dispose(true), so the object stays finalizable if that call throws.
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable Membres

        #endregion Internal Methods
    }
}
