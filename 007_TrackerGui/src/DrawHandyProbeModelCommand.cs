using System;
using System.Windows.Forms;
using System.Resources;

using Viewer3d;

namespace TrackerGui
{
	/// <summary>
	/// Draws the handheld probe from ModelManager-owned models and stops redrawing itself once its
	/// timeout has elapsed.
	/// </summary>
	public class DrawHandyProbeModelCommand : Viewer3dCommandBase
	{
        unsafe private TriangleModelHeapAllocator* mpProbeModel;			// the default model
		unsafe private TriangleModelHeapAllocator* mpHandyModel;			// the default model
		unsafe private TriangleModelHeapAllocator* mpFaceModel;			// the default model
		unsafe private TriangleModelHeapAllocator* mpTipModel;			// the default model
		unsafe private TriangleModelHeapAllocator* mpProbeModelFlat;		// the ground wire model - flat shading
		unsafe private TriangleModelHeapAllocator* mpHandyModelFlat;		// the handy model - flat shading
		unsafe private TriangleModelHeapAllocator* mpFaceModelFlat;		// the face model - flat shading
		unsafe private TriangleModelHeapAllocator* mpTipModelFlat;		// the tip model - flat shading
 
        unsafe private InternalProbeCalibration* mpProbeCalibration;

        private string mpProbeModelName;		// the ground wire model name
		private string mpHandyModelName;		// the handy model name
		private string mpFaceModelName;		// the face model name
		private string mpTipModelName;		// the tip model name

		private string mpProbeModelFlatName;		// the ground wire model name
		private string mpHandyModelFlatName;		// the handy model name
		private string mpFaceModelFlatName;		// the face model name
		private string mpTipModelFlatName;		// the tip model name

        private bool mFlat;				// flag if capsule should be drawn flat shaded when fast flag is true

		private Viewer3d.Color3d mpProbeColor;
		private Viewer3d.Color3d mpFaceColor;
		private Viewer3d.Color3d mpTipColor;
		private Viewer3d.Color3d mpHandyColor;

        /// <summary>
        /// Draws the probe of the calibration; active from construction until pTimeOutMs elapses.
        /// </summary>
        unsafe public DrawHandyProbeModelCommand( InternalProbeCalibration* ppProbeCalibration, ResourceManager ppModelManager, bool pFlat, int pTimeOutMs ) : base ( true )
        {
            mpProbeCalibration = ppProbeCalibration;
            mFlat = pFlat;
            mTimeout = pTimeOutMs;
            mActiveCommand = true;
        }

        /// <summary>
        /// After mTimeout ms the command deactivates and requests exactly one more redraw; it stays
        /// inactive afterwards unless something reactivates it.
        /// </summary>
        public override unsafe void NeedRefresh( TimeSpan pEllapsedTime, bool *prNeedRefresh ) 
		{ 
			if ( mActiveCommand && pEllapsedTime.TotalMilliseconds > mTimeout )
			{
				mActiveCommand = false;         // stop the service
				*prNeedRefresh = true;         // ask for a new draw cycle
			}
		}

        #region Dispose
        /// <summary>
        /// Empty because ModelManager owns every model pointer held above; freeing them here would
        /// break other users of the same models.
        /// </summary>
        private void CleanUpUnmanaged()
        {
            // ModelManager owns the model so we shouldn't delete it
        }

        private void CleanUpManaged()
        {
            // ModelManager owns the model handles so we don't need to delete them
        }

        private void ShutDown()
        {
            // second stage of destructor - all managed and  unmanaged resources released by Control that calls this
            CleanUpManaged();
            CleanUpUnmanaged();
        }

        /// <summary>
        /// Whether called from Dispose or the finaliser, base.Dispose always runs, last on the
        /// disposing path.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                try
                {
                    ShutDown();
                }
                finally
                {
                    // this must be the last thing to execute because we call GC.SuppressFinalize in this method
                    base.Dispose( disposing );			// delegate to the parent class
                }
            }
            else
            {
                // Must be called by the GC, so do not call GC.SuppressFinalize
                base.Dispose( disposing );			// delegate to the parent class
            }
        }

        #endregion Dispose

	}
}
