namespace TrackerGui
{
    /// <summary>
    /// The native functions the tracker calibration controls call on the sensor calibration.
    /// </summary>
    internal static unsafe class Module1
    {
        /// <summary>Resumes a suspended calibration.</summary>
        internal static void jc(InternalSensorCalibration* ppCalibration) { ppCalibration->Resume(); }

        /// <summary>Suspends a running calibration.</summary>
        internal static void jd(InternalSensorCalibration* ppCalibration) { ppCalibration->Suspend(); }

        /// <summary>Starts the calibration.</summary>
        internal static void je(InternalSensorCalibration* ppCalibration) { ppCalibration->Start(); }

        /// <summary>Cancels the calibration.</summary>
        internal static void jf(InternalSensorCalibration* ppCalibration) { ppCalibration->Cancel(); }

        /// <summary>The latest error message.</summary>
        internal static sbyte* jg(InternalSensorCalibration* ppCalibration) { return ppCalibration->GetErrorMessage(); }

        /// <summary>Resets the calibration to its start.</summary>
        internal static void jh(InternalSensorCalibration* ppCalibration) { ppCalibration->Reset(); }

        internal static void jk(InternalSensorCalibration* ppCalibration, CallbackBase* ppCallback) { ppCalibration->AttachErrorCallback(ppCallback); }

        internal static void jl(InternalSensorCalibration* ppCalibration, CallbackBase* ppCallback) { ppCalibration->AttachProgressCallback(ppCallback); }

        internal static void jm(InternalSensorCalibration* ppCalibration, CallbackBase* ppCallback) { ppCalibration->AttachStatusCallback(ppCallback); }

        /// <summary>True while the calibration waits to be started.</summary>
        internal static bool jn(InternalSensorCalibration* ppCalibration) { return ppCalibration->CanStart(); }

        internal static cts.PublicSensorCalib.State jo(InternalSensorCalibration* ppCalibration) { return ppCalibration->GetState(); }

        /// <summary>The scale-bar orientation the operator is asked for.</summary>
        internal static uint jp(InternalSensorCalibration* ppCalibration) { return ppCalibration->GetScaleBarOrientation(); }
    }
}
