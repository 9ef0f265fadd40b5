using System;
using System.Windows.Forms;
using System.Resources;

using Viewer3d;

namespace TrackerGui
{
	/// <summary>
	/// Draws the probe shadow with inner and outer colours and shares the same timeout-driven
	/// deactivation as the probe model command.
	/// </summary>
	public class DrawHandyProbeShadowModelCommand : Viewer3dCommandBase
	{
        unsafe private TriangleModelHeapAllocator* mpProbeModel;			// the default model
		unsafe private TriangleModelHeapAllocator* mpProbeModelReordered;			// the active model
		unsafe private TriangleModelHeapAllocator* mpProbeModelFlat;		// the ground wire model - flat shading
		unsafe private TriangleModelHeapAllocator* mpProbeModelFlatReordered;		// the ground wire model - flat shading

        unsafe private InternalProbeCalibration* mpProbeCalibration;

        private string mpProbeModelName;		// the ground wire model name
		private string mpProbeModelReorderName;		// the ground wire model name
		private string mpProbeModelFlatName;		// the ground wire model name

        private bool mFlat;				// flag if capsule should be drawn flat shaded when fast flag is true

		private Viewer3d.Color3d mpShadowOutColor;
		private Viewer3d.Color3d mpShadowInColor;

        /// <summary>
        /// Draws the probe's shadow of the calibration; active from construction until pTimeOutMs
        /// elapses.
        /// </summary>
        unsafe public DrawHandyProbeShadowModelCommand( InternalProbeCalibration* ppProbeCalibration, ResourceManager ppModelManager, Viewer3d.Color3d ppShadowInColor, Viewer3d.Color3d ppShadowOutColor, bool pFlat, int pTimeOutMs ) : base ( true )
        {
            mpProbeCalibration = ppProbeCalibration;
            mpShadowInColor = ppShadowInColor;
            mpShadowOutColor = ppShadowOutColor;
            mFlat = pFlat;
            mTimeout = pTimeOutMs;
            mActiveCommand = true;
        }

        /// <summary>
        /// Deactivates once the elapsed time passes mTimeout and requests a single final redraw.
        /// </summary>
        public override unsafe void NeedRefresh( TimeSpan pEllapsedTime, bool *prNeedRefresh ) 
		{ 
			if ( mActiveCommand && pEllapsedTime.TotalMilliseconds > mTimeout )
			{
				mActiveCommand = false;         // stop the service
				*prNeedRefresh = true;         // ask for a new draw cycle
			}
		}

        #region Initialization / Destruction
 
        /// <summary>
        /// Empty because the model pointers belong to ModelManager.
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

        #endregion Initialization / Destruction
	}

}
