/*
 * Adapts a HandyScan parameter struct to the generic sensor parameters base. It owns a parameter
 * control and a calibration control and passes the native parameter pointer to both.
 * AttachParameters also installs four unmanaged callbacks into the struct's scanner communication
 * object, and Dispose clears those callbacks again. Scanner notifications and
 * ShowSensorAnalyseForm are forwarded to the calibration control. The change and calibration
 * events of the child controls are re-raised through the base class.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

using UtilitiesGui;
using ImageDisplay;

namespace SensorParametersHandyScanGui
{
	public class SensorParametersHandyScanGui : ProcessGui.SensorParametersGuiBase
	{
		private SensorParametersHandyScanGuiControl mpControl = null;
		private unsafe SensorParametersHandyScan* mpParameters = null;
		private SensorParametersHandyScanGuiCalibrationControl mpSensorCalibrationControl = null;

		public unsafe SensorParametersHandyScanGui()
		{
			bool initialized = false;
			try{
				// Both child controls must exist before AttachParameters or any forwarding call,
				// which do not check them for null.
				mpControl = new SensorParametersHandyScanGuiControl();
				mpControl.ParametersChanged += new ProcessGui.ParametersChangedDelegate( mpControl_ParametersChanged );
				mpSensorCalibrationControl = new SensorParametersHandyScanGuiCalibrationControl();
				mpSensorCalibrationControl.CalibrationChanged += new SensorParametersHandyScanGuiCalibrationControl.CalibrationChangedDelegate( mpSensorCalibrationControl_CalibrationChanged );
				mpSensorCalibrationControl.CalibrationOptimal += new SensorParametersHandyScanGuiCalibrationControl.CalibrationOptimalDelegate( mpSensorCalibrationControl_CalibrationOptimal );
				initialized = true;
			}
			finally{
				if( !initialized ){
					base.Dispose( true );
				}
			}
		}

		protected unsafe override void Dispose( bool disposing )
		{
			if( disposing ){
				try{
				// Release controls
					if( mpControl != null ){
						mpControl.Dispose();
						mpControl = null;
					}
					if( mpSensorCalibrationControl != null ){
						mpSensorCalibrationControl.Dispose();
						mpSensorCalibrationControl = null;
					}
					// The callbacks are cleared before the pointer is dropped, so the scanner
					// communication object keeps no pointers to this object's callbacks after
					// disposal.
					if( mpParameters != null && mpParameters->pAppObjects != null ){
						mpParameters->pAppObjects->scannerCommunication.tagRecordedCallback = null;
						mpParameters->pAppObjects->scannerCommunication.tagProcessedCallback = null;
						mpParameters->pAppObjects->scannerCommunication.recordCompletedCallback = null;
						mpParameters->pAppObjects->scannerCommunication.processCompletedCallback = null;
					}
					mpParameters = null;
				}
				finally{
					base.Dispose( true );
				}
			}
			else{
				base.Dispose( false );
			}
		}

		public override Control GetControl()
		{
			return mpControl;
		}

		public override unsafe void* GetParameters()
		{
			return mpParameters;
		}

		public override Control GetCalibrationControl()
		{
			return mpSensorCalibrationControl;
		}

		public override unsafe void AttachParameters( void* ppParameters )
		{
			// A null pointer is still passed to both controls, but the callback setup below is
			// skipped.
			mpParameters = (SensorParametersHandyScan*)ppParameters;
			mpControl.AttachParameters( (SensorParametersHandyScan*)ppParameters );
			mpSensorCalibrationControl.AttachParameters( mpParameters );
			if( mpParameters != null && mpParameters->pAppObjects != null ){
				// The unmanaged entry points come from the callback objects, so those objects must
				// outlive this registration until Dispose clears it.
				mpParameters->pAppObjects->scannerCommunication.tagRecordedCallback = (CallbackBase*)mpTagRecordedCallback.GetUnmanagedCallback();
				mpParameters->pAppObjects->scannerCommunication.tagProcessedCallback = (CallbackBase*)mpTagProcessedCallback.GetUnmanagedCallback();
				mpParameters->pAppObjects->scannerCommunication.recordCompletedCallback = (CallbackBase*)mpRecordCompletedCallback.GetUnmanagedCallback();
				mpParameters->pAppObjects->scannerCommunication.processCompletedCallback = (CallbackBase*)mpProcessCompletedCallback.GetUnmanagedCallback();
			}
		}
		public override void ActivateCalibration( [MarshalAs( UnmanagedType.U1 )] bool pAnalyzeEnabled )
		{
			mpSensorCalibrationControl.ActivateCalibration( pAnalyzeEnabled );
			// Pumps window messages until the calibration control becomes enabled again, so this
			// returns only after that happens.
			while( !mpSensorCalibrationControl.Enabled ){
				Application.DoEvents();
			} // End while
		}
		public override void DeactivateCalibration()
		{
			mpSensorCalibrationControl.DeactivateCalibration();
			while( !mpSensorCalibrationControl.Enabled ){
				Application.DoEvents();
			} // End while
		}
		public override void AttachStatusControl( VxGenericToolControl ppScannerStatusControl, VxGenericToolControl ppCalibrationStatusControl )
		{
			mpSensorCalibrationControl.AttachStatusControl( ppScannerStatusControl, ppCalibrationStatusControl );
		}
		/// <summary>
		/// The tag argument is not forwarded; the null-conditional call makes this do nothing once
		/// Dispose has nulled the control.
		/// </summary>
		public override void TagRecordedNotification( int pTag )
		{
			mpSensorCalibrationControl?.TagRecordedNotification();
		}

		public override void TagProcessedNotification( int pTag )
		{
			mpSensorCalibrationControl?.TagProcessedNotification();
		}

		public override void RecordCompletedNotification( int pTag )
		{
			mpSensorCalibrationControl?.RecordCompletedNotification();
		}

		public override void ProcessCompletedNotification( int pTag )
		{
			mpSensorCalibrationControl?.ProcessCompletedNotification();
		}
		public override void ShowSensorAnalyseForm()
		{
			mpSensorCalibrationControl?.ShowSensorAnalyseForm();
		}
		/// <summary>
		/// Not null-checked, so this must not be called after Dispose.
		/// </summary>
		public override void UpdateInterface()
		{
			mpControl.UpdateInterface();
		}

		public override void UpdateParameters()
		{
			mpControl.UpdateParameters();
		}

		/// <summary>
		/// Relays the child control's change through the base class event.
		/// </summary>
		private void mpControl_ParametersChanged()
		{
			raise_ParametersChanged();
		}

		private void mpSensorCalibrationControl_CalibrationChanged()
		{
			raise_CalibrationChanged();
		}
		private void mpSensorCalibrationControl_CalibrationOptimal()
		{
			raise_CalibrationOptimal();
		}
	}
}
