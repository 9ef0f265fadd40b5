using System;
using System.Windows.Forms;

using Viewer3d;
using UtilitiesGui;


namespace TrackerGui
{
	/// <summary>
	/// Overlays the current and target tip length while the engine waits for start; it is active
	/// from construction until the timeout elapses.
	/// </summary>
	public class DrawTipCalibrationDistanceMeterCommand : Viewer3dCommandBase
	{
        unsafe private InternalProbeCalibration* mpProbeCalibration;

        #region Initialization / Destruction
 
        /// <summary>
        /// A null calibration is accepted; ExecuteCommand then draws nothing.
        /// </summary>
        unsafe public DrawTipCalibrationDistanceMeterCommand( InternalProbeCalibration* ppProbeCalibration, int pTimeOutMs ) : base ( false )
        {
            mpProbeCalibration = ppProbeCalibration;

			// Required if an exception is thrown from the constructor
			bool lInitializationComplete = false;
			try
			{
				mTimeout = pTimeOutMs;                      // remember timeout in ms
				mActiveCommand = true;                      // start it as active
				lInitializationComplete = true;
			}
			finally
			{
				// If exception thrown, must do this, because client won't have reference to this object and won't be 
				// able to call dispose
				if( !lInitializationComplete )
				{
					base.Dispose( true );
				}
			}
        }
 
        #endregion Initialization / Destruction

        #region Command functions
 
        unsafe public override bool ExecuteCommand( ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter, Viewer3dMouseManagerBase ppMouseManager, Viewer3dCache ppCache )
        {
            // if command is inactive return
            if ( !mActiveCommand )
                return true;

            // Guards against a null calibration, which draws nothing but is still reported as
            // handled.
            if ( mpProbeCalibration == null )
                return true;

            if ( mpProbeCalibration->GetStatus() == InternalProbeCalibration.CalibrationStatus.Status.WAITING_FOR_START )
            {
                // enable the light
                ppPainter.EnableLights( mEnableLight );

                // Passes the tip length twice, with the flag false then true.
                ppPainter.DrawOverlayDistanceMeter( mpProbeCalibration->GetCalibrationTipLength( false ), mpProbeCalibration->GetCalibrationTipLength( true ) );
            }
            // Sets the command active again, so once executed it stays active until NeedRefresh
            // sees the timeout.
            mActiveCommand = true;
            return true;
        }

        public override unsafe void NeedRefresh( TimeSpan pEllapsedTime, bool *prNeedRefresh ) 
		{ 
			if ( mActiveCommand && pEllapsedTime.TotalMilliseconds > mTimeout )
			{
				mActiveCommand = false;         // stop the service
				*prNeedRefresh = true;         // ask for a new draw cycle
			}
		}
        #endregion Command functions
	}
}
