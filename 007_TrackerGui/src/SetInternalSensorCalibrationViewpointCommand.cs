/*
 * Stores a raw InternalSensorCalibration pointer for a static viewpoint command; this class only
 * keeps the pointer and never frees it.
 */
namespace TrackerGui
{
    using System.Runtime.InteropServices;
    using Viewer3d;

    public class SetInternalSensorCalibrationViewpointCommand : SetStaticViewpointCommand
    {
        protected unsafe InternalSensorCalibration* mpSensorCalibration;

        public unsafe SetInternalSensorCalibrationViewpointCommand(InternalSensorCalibration* ppSensorCalibration)
        {
            this.mpSensorCalibration = ppSensorCalibration;
        }

        private void ReleaseResources()
        {
        }

        /// <summary>
        /// With e true, ReleaseResources runs first, and the finally block makes base.Dispose(true)
        /// run even if that throws; with e false only the base part is disposed.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool e)
        {
            if (e)
            {
                try
                {
                    this.ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
