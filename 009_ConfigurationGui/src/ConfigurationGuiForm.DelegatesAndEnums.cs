/*
 * Declares the callback delegate types and public enums of ConfigurationGuiForm, plus its Dispose
 * override. The update nodes read ProcessMode and GuiState through this form, and Dispose releases
 * the form's managed resources before the base disposal.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using UtilitiesGui;
using PhotoDisplay;
using Viewer3d;
using TrackerGui;
using ProcessGui;
using TrackingGui;
using PhotogrammetryGui;

namespace ConfigurationGui
{
	public partial class ConfigurationGuiForm : Form	{

		#region Callback Delegates

		/// <summary>
		/// Only signatures are declared. Most take no arguments, several take one UInt32, and
		/// UpdateRequested and AiconFormClosed take a bool instead.
		/// </summary>
		public delegate void ProcessModeChangedDelegate();
		public delegate void SensorConfigurationFormOpenedDelegate();
		public delegate void SensorConfigurationFormClosedDelegate();
		public delegate void SensorCalibrationFormOpenedDelegate();
		public delegate void SensorCalibrationFormClosedDelegate();
		public delegate void ViewTextureFormOpenedDelegate();
		public delegate void ViewTextureFormClosedDelegate();
		public delegate void AiconStartRequestedDelegate();
		public delegate void AiconStartCompletedDelegate(UInt32 pData);
		public delegate void AiconStopRequestedDelegate();
		public delegate void AiconStopCompletedDelegate(UInt32 pData);
		public delegate void AiconDataReadyDelegate();
		public delegate void AcquisitionPreviewStartedDelegate();
		public delegate void AcquisitionPreviewStoppedDelegate();
		public delegate void RigidBodyCreationStoppedDelegate();
		public delegate void AcquisitionDataReadyDelegate();
		public delegate void ScanDataReadyDelegate();
		public delegate void ScanInvalidDelegate();
		public delegate void ScanChangedDelegate();
		public delegate void GuiStateChangedDelegate();
		public delegate void ParametersChangedDelegate();
		public delegate void StartRequestedDelegate();
		public delegate void StartCompletedDelegate(UInt32 pData);
		public delegate void StopRequestedDelegate();
		public delegate void StopCompletedDelegate(UInt32 pData);
		public delegate void InternalStartRequestedDelegate();
		public delegate void InternalStartCompletedDelegate(UInt32 pData);
		public delegate void InternalStopRequestedDelegate();
		public delegate void InternalStopCompletedDelegate(UInt32 pData);
		public delegate void UpdateRequestedDelegate(bool pIncludingTreeView);
		public delegate void ResetRequestedDelegate();
		public delegate void ResetCompletedDelegate(UInt32 pData);
		public delegate void SuspendRequestedDelegate();
		public delegate void SuspendCompletedDelegate();
		public delegate void ResumeRequestedDelegate();
		public delegate void ResumeCompletedDelegate();
		public delegate void StepRequestedDelegate();
		public delegate void StepCompletedDelegate(UInt32 pData);
		public delegate void SensorPluggedDelegate(UInt32 pData);
		public delegate void SensorUnpluggedDelegate(UInt32 pData);
		public delegate void HaltRequestedDelegate();
		public delegate void HaltCompletedDelegate(UInt32 pData);
		public delegate void QuitRequestedDelegate();
		public delegate void QuitCompletedDelegate(UInt32 pData);
		public delegate void ExceptionCaughtDelegate(UInt32 pData);
		public delegate void OutOfMemoryDelegate();
		public delegate void VirtualizationChangeCompletedDelegate();
		public delegate void AiconFormOpenedDelegate();
		public delegate void AiconFormClosedDelegate(bool pModelAccepted);

		#endregion

		#region Public Enums

		/// <summary>
		/// Members are numbered 0 to 7 in declaration order; GetScanMode in the update base returns
		/// this type, so reordering changes the numbers behind stored or cast values.
		/// </summary>
		public enum ProcessMode : int
		{
			Normal,
			AcquisitionOnly,
			PositioningOnly,
			CalibrationTarget,
			SensorConfiguration,
			SensorCalibration,
			Photo,
			AcquisitionPhotoOnly
		}

		/// <summary>
		/// Fourteen states numbered 0 to 13. These are separate from AiconForm.AiconState, which
		/// the button nodes test, while GetGuiState forwards this one.
		/// </summary>
		public enum GuiState : int
		{
			AllEnabled,				
			AllDisabled,			
			EntityCreation,		
			Stopped,				
			Running,		
			Suspended,			
			Stepping,				 
			Preview,		
			Probing,				
			Tracking,				
			TrackerCalibration,	
			ProbeCalibration,		
			RigidBodyCreation,
			Photogrammetry
 		}

		/// <summary>
		/// Ok is 0, so a FunctionResult left at its default value reads as Ok.
		/// </summary>
		public enum FunctionResult : int
		{
			Ok,
			CanceledByUser, 
			ErrorReadingFile,
			ErrorWritingFile,
			ConfigurationFileNotFound,
			SensorNotInitialized,
			CannotInitializeSensor,
			LicenseExpired,
			LicenseNotFound,
			NoValidScan,
			NoValidTriangleModel,
			NoPositioningObject,
			ErrorProcessMode,
			NoSensorSupport,
			Error,
			CannotSaveSessionFile
		}

		public enum ExportEntitiesMode : int
		{
			Iges,
			Step
		}
		
		/// <summary>
		/// Sixteen formats numbered 0 to 15 in declaration order; inserting one in the middle
		/// shifts every later value.
		/// </summary>
		public enum SaveFacetsMode : int
		{
			BinarySTL,				
			AsciiSTL,
			Points3DFile,
			Wavefront,
			Zpr,
			VrmlV1,				
			VrmlV2,
			AsciiPly,
			BinaryPly,
			X3dGZip,
			X3dAsciiEmbeded,
			X3dAsciiSeparate,	
			MayaAscii,
			Collada,
			BinaryFxb,		
			BinaryHxb
		}
		
		/// <summary>
		/// Local is 0 and therefore the default value of an unset RemoteMode.
		/// </summary>
		public enum RemoteMode : int
		{
			Local,
			Server,
			Client
		}

		#endregion



		#region Constructor, finalizer and dispose

		/// <summary>
		/// Follows the standard disposing pattern: managed resources are released only when
		/// disposing is true, and base disposal happens on both paths.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeManagedResources();
				}
				finally
				{
					// Runs even if DisposeManagedResources throws, so the base form is still
					// disposed.
					base.Dispose(disposing);
				}
			}
			else
			{
				// On the finalizer path managed objects are not touched, and only the base class
				// cleans up.
				base.Dispose(disposing);
			}
		}

		#endregion
		
	}
}
