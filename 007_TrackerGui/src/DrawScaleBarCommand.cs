using System;
using System.Windows.Forms;
using System.Drawing;

using Viewer3d;
using System.Drawing.Drawing2D;


namespace TrackerGui
{
	/// <summary>
	/// Holds colours, a bitmap and a sensor calibration pointer supplied by the caller; this class
	/// releases none of them when disposed.
	/// </summary>
	public class DrawScaleBarCommand : Viewer3dCommandBase
	{
		private Viewer3d.Color3d mpColor;
		private Viewer3d.Color3d mpEndsColor;
		private Viewer3d.Color3d mpOccultedColor;
		private Bitmap mpOverExposedBitmap;
        unsafe private InternalSensorCalibration* mpSensorCalibration;

		unsafe public DrawScaleBarCommand( InternalSensorCalibration * ppSensorCalibration, Viewer3d.Color3d ppBarColor, Viewer3d.Color3d ppEndsColor, Viewer3d.Color3d ppOccultedColor, Bitmap ppOverExposedBitmap ) : base ( true )
		{
			mpColor = ppBarColor;
			mpEndsColor = ppEndsColor;
			mpOccultedColor = ppOccultedColor;
			mpOverExposedBitmap = ppOverExposedBitmap;
			mpSensorCalibration = ppSensorCalibration;
		}

        /// <summary>
        /// Deactivates after mTimeout ms and requests one last redraw.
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
        /// Empty: the bitmap and the calibration pointer belong to the caller, so nothing is freed
        /// here.
        /// </summary>
        private void CleanUpUnmanaged()
        {
        }

        private void CleanUpManaged()
        {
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
