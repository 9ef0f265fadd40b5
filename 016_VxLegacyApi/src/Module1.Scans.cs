/*
 * Exposes native-callable entry points that turn a pointer to a native implementation record into
 * calls on a configuration form. Every entry point reads an int id from the record, passes it to
 * VxScanApiBridge.Instance, and then either calls the form that GetConfigurationGuiForm returns or
 * reaches scan data through helpers such as GetScan and GetCurrentSection. Calls that drive the
 * form are wrapped so that, when a flag byte in the record is set, the current WGL device and
 * rendering contexts are stored in the record before the call and made current again afterwards.
 * Form result codes become API result codes through one fixed table, repeated in three methods.
 * Every bool return is marshalled as a single byte.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ConfigurationGui;

internal unsafe partial class Module1
{
	/// <summary>
	/// Reads the 32-bit int stored 4 bytes into the record. Every entry point passes it to
	/// VxScanApiBridge.Instance to find its bridge, so the record must stay valid for the whole
	/// call.
	/// </summary>
	private static int BridgeId(VxScanApiImplementation* e)
	{
		return *(int*)((byte*)e + 4);
	}

	/// <summary>
	/// Any nonzero byte at offset 8 counts as true. When it is false, the wrapped methods neither
	/// read nor write the two saved-context slots.
	/// </summary>
	private static bool PreservesGLContext(VxScanApiImplementation* e)
	{
		return *((byte*)e + 8) != 0;
	}

	/// <summary>
	/// Returns a pointer rather than a value so callers can both store into and read from the slot
	/// at offset 12. The slot is shared by every wrapped call on the same record, so the value
	/// restored is whatever the latest capture stored.
	/// </summary>
	private static int* SavedDeviceContext(VxScanApiImplementation* e)
	{
		return (int*)((byte*)e + 12);
	}

	/// <summary>
	/// Slot at offset 16 for the rendering context handle. If it is zero after the call, no context
	/// was current at capture time and the restore step is skipped.
	/// </summary>
	private static int* SavedRenderingContext(VxScanApiImplementation* e)
	{
		return (int*)((byte*)e + 16);
	}

	/// <summary>
	/// Saves a scanner template to the named file and translates the form's result code. The name
	/// is read as a null-terminated UTF-16 string, and the switch value comes from
	/// SaveScannerTemplate. For example, CanceledByUser yields Cancel and ErrorReadingFile yields
	/// IncompatibleScannerTemplate.
	/// </summary>
	internal static VxScanApiBase.FunctionResult.Type su(VxScanApiImplementation* e, char* ppFileName)
	{
		// The capture must run before the form call, so that the contexts in force on entry are
		// restored, not the ones the form leaves behind.
		if (PreservesGLContext(e))
		{
			*SavedDeviceContext(e) = wglGetCurrentDC();
			*SavedRenderingContext(e) = wglGetCurrentContext();
		}
		VxScanApiBase.FunctionResult.Type result;
		uint renderingContext;
		// The string constructor copies characters up to the first null, so the caller's buffer is
		// no longer needed once this line has run.
		string fileName = new string(ppFileName);
		// Each form code maps to exactly one API code. This table must stay in step with the
		// copies in tb and up, which repeat the same pairs.
		switch (VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().SaveScannerTemplate(fileName))
		{
		case ConfigurationGuiForm.FunctionResult.Ok:
			result = VxScanApiBase.FunctionResult.Type.Success;
			break;
		case ConfigurationGuiForm.FunctionResult.Error:
			result = VxScanApiBase.FunctionResult.Type.Failure;
			break;
		case ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
			result = VxScanApiBase.FunctionResult.Type.InvalidState;
			break;
		case ConfigurationGuiForm.FunctionResult.CanceledByUser:
			result = VxScanApiBase.FunctionResult.Type.Cancel;
			break;
		case ConfigurationGuiForm.FunctionResult.CannotInitializeSensor:
			result = VxScanApiBase.FunctionResult.Type.Wait;
			break;
		case ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
			result = VxScanApiBase.FunctionResult.Type.Busy;
			break;
		case ConfigurationGuiForm.FunctionResult.NoValidScan:
			result = VxScanApiBase.FunctionResult.Type.EmptyScan;
			break;
		case ConfigurationGuiForm.FunctionResult.ConfigurationFileNotFound:
			result = VxScanApiBase.FunctionResult.Type.MissingConfiguration;
			break;
		case ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
			result = VxScanApiBase.FunctionResult.Type.ScannerTemplateInUse;
			break;
		case ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
			result = VxScanApiBase.FunctionResult.Type.IncompatibleScannerTemplate;
			break;
		case ConfigurationGuiForm.FunctionResult.NoSensorSupport:
			result = VxScanApiBase.FunctionResult.Type.UndefinedScannerTemplate;
			break;
		case ConfigurationGuiForm.FunctionResult.NoPositioningObject:
			result = VxScanApiBase.FunctionResult.Type.MissingOptimizableFeature;
			break;
		// Any form code not listed above reports Success.
		default:
			result = VxScanApiBase.FunctionResult.Type.Success;
			break;
		}
		// The saved rendering context is read only after the form call. The assignment inside the
		// condition both tests the value and keeps it for wglMakeCurrent. When the value is zero,
		// nothing is made current, so whatever the form left current stays current.
		if (PreservesGLContext(e) && (renderingContext = (uint)*SavedRenderingContext(e)) != 0)
		{
			wglMakeCurrent(*SavedDeviceContext(e), renderingContext);
		}
		return result;
	}

	/// <summary>
	/// This method and the other boolean queries below only forward one form or bridge call. None
	/// of them is wrapped in the context capture and restore.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool sv(VxScanApiImplementation* e)
	{
		return VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().IsRunning();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool sw(VxScanApiImplementation* e)
	{
		return VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().IsScanValid();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool sx(VxScanApiImplementation* e)
	{
		return VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().IsScannerReady();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool sy(VxScanApiImplementation* e)
	{
		return VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().IsCurrentScanEmpty();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool sz(VxScanApiImplementation* e)
	{
		return VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetSensorTriggerState();
	}

	/// <summary>
	/// Translates the current scan's positioning status into the API enumeration. It returns
	/// Undefined when the form has no scan, and also for any status other than Positioned,
	/// NotEnoughFeatures and Lost.
	/// </summary>
	internal static VxScanApiBase.PositioningStatus.Type ta(VxScanApiImplementation* e)
	{
		// GetScan's result is cast to Scan*. A null here means the form currently holds no scan.
		Scan* scan = (Scan*)VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetScan();
		if (scan != null)
		{
			ScanCommand.PositioningStatus.Type positioningStatus = GetScanPositioningStatus(scan);
			if (positioningStatus == ScanCommand.PositioningStatus.Type.Positioned)
			{
				return VxScanApiBase.PositioningStatus.Type.Positioned;
			}
			if (positioningStatus == ScanCommand.PositioningStatus.Type.NotEnoughFeatures)
			{
				return VxScanApiBase.PositioningStatus.Type.NotEnoughFeatures;
			}
			if (positioningStatus == ScanCommand.PositioningStatus.Type.Lost)
			{
				return VxScanApiBase.PositioningStatus.Type.Lost;
			}
		}
		return VxScanApiBase.PositioningStatus.Type.Undefined;
	}

	/// <summary>
	/// Starts the form through Start(), using the same capture and restore and the same result
	/// table as su. For example, SensorNotInitialized yields Busy and NoValidScan yields EmptyScan.
	/// </summary>
	internal static VxScanApiBase.FunctionResult.Type tb(VxScanApiImplementation* e)
	{
		if (PreservesGLContext(e))
		{
			*SavedDeviceContext(e) = wglGetCurrentDC();
			*SavedRenderingContext(e) = wglGetCurrentContext();
		}
		VxScanApiBase.FunctionResult.Type result;
		switch (VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().Start())
		{
		case ConfigurationGuiForm.FunctionResult.Ok:
			result = VxScanApiBase.FunctionResult.Type.Success;
			break;
		case ConfigurationGuiForm.FunctionResult.Error:
			result = VxScanApiBase.FunctionResult.Type.Failure;
			break;
		case ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
			result = VxScanApiBase.FunctionResult.Type.InvalidState;
			break;
		case ConfigurationGuiForm.FunctionResult.CanceledByUser:
			result = VxScanApiBase.FunctionResult.Type.Cancel;
			break;
		case ConfigurationGuiForm.FunctionResult.CannotInitializeSensor:
			result = VxScanApiBase.FunctionResult.Type.Wait;
			break;
		case ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
			result = VxScanApiBase.FunctionResult.Type.Busy;
			break;
		case ConfigurationGuiForm.FunctionResult.NoValidScan:
			result = VxScanApiBase.FunctionResult.Type.EmptyScan;
			break;
		case ConfigurationGuiForm.FunctionResult.ConfigurationFileNotFound:
			result = VxScanApiBase.FunctionResult.Type.MissingConfiguration;
			break;
		case ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
			result = VxScanApiBase.FunctionResult.Type.ScannerTemplateInUse;
			break;
		case ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
			result = VxScanApiBase.FunctionResult.Type.IncompatibleScannerTemplate;
			break;
		case ConfigurationGuiForm.FunctionResult.NoSensorSupport:
			result = VxScanApiBase.FunctionResult.Type.UndefinedScannerTemplate;
			break;
		case ConfigurationGuiForm.FunctionResult.NoPositioningObject:
			result = VxScanApiBase.FunctionResult.Type.MissingOptimizableFeature;
			break;
		default:
			result = VxScanApiBase.FunctionResult.Type.Success;
			break;
		}
		// The restore runs only after the result has been chosen, so the returned code never
		// depends on whether a context is made current again.
		if (PreservesGLContext(e))
		{
			uint renderingContext = (uint)*SavedRenderingContext(e);
			if (renderingContext != 0)
			{
				wglMakeCurrent(*SavedDeviceContext(e), renderingContext);
			}
		}
		return result;
	}

	/// <summary>
	/// This method and td, te, tf, tg and th each wrap one parameterless form call (Reset, Stop,
	/// Step, Suspend, Resume, Halt) in the same capture and restore, and return nothing to the
	/// caller.
	/// </summary>
	internal static void tc(VxScanApiImplementation* e)
	{
		if (PreservesGLContext(e))
		{
			*SavedDeviceContext(e) = wglGetCurrentDC();
			*SavedRenderingContext(e) = wglGetCurrentContext();
		}
		VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().Reset();
		if (PreservesGLContext(e))
		{
			uint renderingContext = (uint)*SavedRenderingContext(e);
			if (renderingContext != 0)
			{
				wglMakeCurrent(*SavedDeviceContext(e), renderingContext);
			}
		}
	}

	internal static void td(VxScanApiImplementation* e)
	{
		if (PreservesGLContext(e))
		{
			*SavedDeviceContext(e) = wglGetCurrentDC();
			*SavedRenderingContext(e) = wglGetCurrentContext();
		}
		VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().Stop();
		if (PreservesGLContext(e))
		{
			uint renderingContext = (uint)*SavedRenderingContext(e);
			if (renderingContext != 0)
			{
				wglMakeCurrent(*SavedDeviceContext(e), renderingContext);
			}
		}
	}

	internal static void te(VxScanApiImplementation* e)
	{
		if (PreservesGLContext(e))
		{
			*SavedDeviceContext(e) = wglGetCurrentDC();
			*SavedRenderingContext(e) = wglGetCurrentContext();
		}
		VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().Step();
		if (PreservesGLContext(e))
		{
			uint renderingContext = (uint)*SavedRenderingContext(e);
			if (renderingContext != 0)
			{
				wglMakeCurrent(*SavedDeviceContext(e), renderingContext);
			}
		}
	}

	internal static void tf(VxScanApiImplementation* e)
	{
		if (PreservesGLContext(e))
		{
			*SavedDeviceContext(e) = wglGetCurrentDC();
			*SavedRenderingContext(e) = wglGetCurrentContext();
		}
		VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().Suspend();
		if (PreservesGLContext(e))
		{
			uint renderingContext = (uint)*SavedRenderingContext(e);
			if (renderingContext != 0)
			{
				wglMakeCurrent(*SavedDeviceContext(e), renderingContext);
			}
		}
	}

	internal static void tg(VxScanApiImplementation* e)
	{
		if (PreservesGLContext(e))
		{
			*SavedDeviceContext(e) = wglGetCurrentDC();
			*SavedRenderingContext(e) = wglGetCurrentContext();
		}
		VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().Resume();
		if (PreservesGLContext(e))
		{
			uint renderingContext = (uint)*SavedRenderingContext(e);
			if (renderingContext != 0)
			{
				wglMakeCurrent(*SavedDeviceContext(e), renderingContext);
			}
		}
	}

	internal static void th(VxScanApiImplementation* e)
	{
		if (PreservesGLContext(e))
		{
			*SavedDeviceContext(e) = wglGetCurrentDC();
			*SavedRenderingContext(e) = wglGetCurrentContext();
		}
		VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().Halt();
		if (PreservesGLContext(e))
		{
			uint renderingContext = (uint)*SavedRenderingContext(e);
			if (renderingContext != 0)
			{
				wglMakeCurrent(*SavedDeviceContext(e), renderingContext);
			}
		}
	}

	/// <summary>
	/// Sets the form's process mode from the API scan mode. Scan selects Normal. ScanFeatures
	/// selects PositioningOnly only when IsScanFeaturesSupported is true. Every other case,
	/// including ScanFeatures without support, selects Normal.
	/// </summary>
	internal static void ti(VxScanApiImplementation* e, VxScanApiBase.ScanMode.Type pScanMode)
	{
		if (pScanMode == VxScanApiBase.ScanMode.Type.Scan)
		{
			VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().SetProcessMode(ConfigurationGuiForm.ProcessMode.Normal);
		}
		else if (pScanMode == VxScanApiBase.ScanMode.Type.ScanFeatures && VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().IsScanFeaturesSupported())
		{
			VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().SetProcessMode(ConfigurationGuiForm.ProcessMode.PositioningOnly);
		}
		else
		{
			VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().SetProcessMode(ConfigurationGuiForm.ProcessMode.Normal);
		}
	}

	/// <summary>
	/// Maps the process mode back to a scan mode. Only PositioningOnly gives ScanFeatures; Normal
	/// and any other mode give Scan. As a result, ti(ScanFeatures) followed by tj reports
	/// ScanFeatures only on a form that supports it, and reports Scan otherwise.
	/// </summary>
	internal static VxScanApiBase.ScanMode.Type tj(VxScanApiImplementation* e)
	{
		ConfigurationGuiForm.ProcessMode processMode = VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetProcessMode();
		if (processMode == ConfigurationGuiForm.ProcessMode.Normal)
		{
			return VxScanApiBase.ScanMode.Type.Scan;
		}
		if (processMode != ConfigurationGuiForm.ProcessMode.PositioningOnly)
		{
			return VxScanApiBase.ScanMode.Type.Scan;
		}
		return VxScanApiBase.ScanMode.Type.ScanFeatures;
	}

	/// <summary>
	/// True only when the current scan has a current section and that section is active. The
	/// section is looked up twice: once for the null test and once for IsSectionActive. The
	/// &amp;&amp; short-circuit keeps a null section from reaching IsSectionActive.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool tk(VxScanApiImplementation* e)
	{
		return GetCurrentSection((Scan*)VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetScan()) != null && IsSectionActive(GetCurrentSection((Scan*)VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetScan()));
	}

	/// <summary>
	/// Creates a scan without a name through the form. It is wrapped in the usual context capture
	/// and restore.
	/// </summary>
	internal static void tl(VxScanApiImplementation* e)
	{
		if (PreservesGLContext(e))
		{
			*SavedDeviceContext(e) = wglGetCurrentDC();
			*SavedRenderingContext(e) = wglGetCurrentContext();
		}
		VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().CreateScan();
		if (PreservesGLContext(e))
		{
			uint renderingContext = (uint)*SavedRenderingContext(e);
			if (renderingContext != 0)
			{
				wglMakeCurrent(*SavedDeviceContext(e), renderingContext);
			}
		}
	}

	/// <summary>
	/// Narrow-string overload: the name is copied from a null-terminated 8-bit buffer before
	/// CreateScan(string) runs.
	/// </summary>
	internal static void tl(VxScanApiImplementation* e, sbyte* ppScanName)
	{
		if (PreservesGLContext(e))
		{
			*SavedDeviceContext(e) = wglGetCurrentDC();
			*SavedRenderingContext(e) = wglGetCurrentContext();
		}
		// The sbyte* string constructor copies bytes up to the first zero byte, so the caller
		// keeps ownership of its buffer.
		string scanName = new string(ppScanName);
		VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().CreateScan(scanName);
		if (PreservesGLContext(e))
		{
			uint renderingContext = (uint)*SavedRenderingContext(e);
			if (renderingContext != 0)
			{
				wglMakeCurrent(*SavedDeviceContext(e), renderingContext);
			}
		}
	}

	/// <summary>
	/// UTF-16 overload of the named create. Apart from how the name is read, it behaves the same as
	/// the narrow form.
	/// </summary>
	internal static void tl(VxScanApiImplementation* e, char* ppScanName)
	{
		if (PreservesGLContext(e))
		{
			*SavedDeviceContext(e) = wglGetCurrentDC();
			*SavedRenderingContext(e) = wglGetCurrentContext();
		}
		string scanName = new string(ppScanName);
		VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().CreateScan(scanName);
		if (PreservesGLContext(e))
		{
			uint renderingContext = (uint)*SavedRenderingContext(e);
			if (renderingContext != 0)
			{
				wglMakeCurrent(*SavedDeviceContext(e), renderingContext);
			}
		}
	}

	/// <summary>
	/// Removes the scan with the given name through DestroyScan. There is a narrow overload and a
	/// UTF-16 overload, each with the usual capture and restore.
	/// </summary>
	internal static void tm(VxScanApiImplementation* e, sbyte* ppScanName)
	{
		if (PreservesGLContext(e))
		{
			*SavedDeviceContext(e) = wglGetCurrentDC();
			*SavedRenderingContext(e) = wglGetCurrentContext();
		}
		string scanName = new string(ppScanName);
		VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().DestroyScan(scanName);
		if (PreservesGLContext(e))
		{
			uint renderingContext = (uint)*SavedRenderingContext(e);
			if (renderingContext != 0)
			{
				wglMakeCurrent(*SavedDeviceContext(e), renderingContext);
			}
		}
	}

	internal static void tm(VxScanApiImplementation* e, char* ppScanName)
	{
		if (PreservesGLContext(e))
		{
			*SavedDeviceContext(e) = wglGetCurrentDC();
			*SavedRenderingContext(e) = wglGetCurrentContext();
		}
		string scanName = new string(ppScanName);
		VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().DestroyScan(scanName);
		if (PreservesGLContext(e))
		{
			uint renderingContext = (uint)*SavedRenderingContext(e);
			if (renderingContext != 0)
			{
				wglMakeCurrent(*SavedDeviceContext(e), renderingContext);
			}
		}
	}

	/// <summary>
	/// Makes the named scan the form's selected scan through SelectScan. Narrow and UTF-16
	/// overloads follow.
	/// </summary>
	internal static void tn(VxScanApiImplementation* e, sbyte* ppScanName)
	{
		if (PreservesGLContext(e))
		{
			*SavedDeviceContext(e) = wglGetCurrentDC();
			*SavedRenderingContext(e) = wglGetCurrentContext();
		}
		string scanName = new string(ppScanName);
		VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().SelectScan(scanName);
		if (PreservesGLContext(e))
		{
			uint renderingContext = (uint)*SavedRenderingContext(e);
			if (renderingContext != 0)
			{
				wglMakeCurrent(*SavedDeviceContext(e), renderingContext);
			}
		}
	}

	internal static void tn(VxScanApiImplementation* e, char* ppScanName)
	{
		if (PreservesGLContext(e))
		{
			*SavedDeviceContext(e) = wglGetCurrentDC();
			*SavedRenderingContext(e) = wglGetCurrentContext();
		}
		string scanName = new string(ppScanName);
		VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().SelectScan(scanName);
		if (PreservesGLContext(e))
		{
			uint renderingContext = (uint)*SavedRenderingContext(e);
			if (renderingContext != 0)
			{
				wglMakeCurrent(*SavedDeviceContext(e), renderingContext);
			}
		}
	}

	/// <summary>
	/// Renames the current scan. The old name is read from GetScanName at the moment of the call.
	/// For example, if the current scan is A and the new name is B, the form receives RenameScan(A,
	/// B).
	/// </summary>
	internal static void to(VxScanApiImplementation* e, sbyte* ppNewScanName)
	{
		if (PreservesGLContext(e))
		{
			*SavedDeviceContext(e) = wglGetCurrentDC();
			*SavedRenderingContext(e) = wglGetCurrentContext();
		}
		string newScanName = new string(ppNewScanName);
		// Two separate bridge lookups are made here: one to fetch the current name and one to run
		// the rename.
		VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().RenameScan(VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetScanName(), newScanName);
		if (PreservesGLContext(e))
		{
			uint renderingContext = (uint)*SavedRenderingContext(e);
			if (renderingContext != 0)
			{
				wglMakeCurrent(*SavedDeviceContext(e), renderingContext);
			}
		}
	}

	/// <summary>
	/// UTF-16 form of the single-name rename. It also takes the old name from GetScanName.
	/// </summary>
	internal static void to(VxScanApiImplementation* e, char* ppNewScanName)
	{
		if (PreservesGLContext(e))
		{
			*SavedDeviceContext(e) = wglGetCurrentDC();
			*SavedRenderingContext(e) = wglGetCurrentContext();
		}
		string newScanName = new string(ppNewScanName);
		VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().RenameScan(VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetScanName(), newScanName);
		if (PreservesGLContext(e))
		{
			uint renderingContext = (uint)*SavedRenderingContext(e);
			if (renderingContext != 0)
			{
				wglMakeCurrent(*SavedDeviceContext(e), renderingContext);
			}
		}
	}

	/// <summary>
	/// Renames an explicitly named scan. Both names are copied from narrow null-terminated buffers
	/// before the form is called.
	/// </summary>
	internal static void to(VxScanApiImplementation* e, sbyte* ppOldScanName, sbyte* ppNewScanName)
	{
		if (PreservesGLContext(e))
		{
			*SavedDeviceContext(e) = wglGetCurrentDC();
			*SavedRenderingContext(e) = wglGetCurrentContext();
		}
		string oldScanName = new string(ppOldScanName);
		string newScanName = new string(ppNewScanName);
		VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().RenameScan(oldScanName, newScanName);
		if (PreservesGLContext(e))
		{
			uint renderingContext = (uint)*SavedRenderingContext(e);
			if (renderingContext != 0)
			{
				wglMakeCurrent(*SavedDeviceContext(e), renderingContext);
			}
		}
	}

	/// <summary>
	/// UTF-16 form of the two-name rename, with the same capture and restore around RenameScan.
	/// </summary>
	internal static void to(VxScanApiImplementation* e, char* ppOldScanName, char* ppNewScanName)
	{
		if (PreservesGLContext(e))
		{
			*SavedDeviceContext(e) = wglGetCurrentDC();
			*SavedRenderingContext(e) = wglGetCurrentContext();
		}
		string oldScanName = new string(ppOldScanName);
		string newScanName = new string(ppNewScanName);
		VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().RenameScan(oldScanName, newScanName);
		if (PreservesGLContext(e))
		{
			uint renderingContext = (uint)*SavedRenderingContext(e);
			if (renderingContext != 0)
			{
				wglMakeCurrent(*SavedDeviceContext(e), renderingContext);
			}
		}
	}

	/// <summary>
	/// Returns the form's index for the current scan. The overloads that follow return the index
	/// for a scan found by name, in narrow or UTF-16 form.
	/// </summary>
	internal static int tr(VxScanApiImplementation* e)
	{
		return VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetScanIndex();
	}

	internal static int tr(VxScanApiImplementation* e, sbyte* ppScanName)
	{
		string scanName = new string(ppScanName);
		return VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetScanIndex(scanName);
	}

	internal static int tr(VxScanApiImplementation* e, char* ppScanName)
	{
		string scanName = new string(ppScanName);
		return VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetScanIndex(scanName);
	}

	/// <summary>
	/// Returns the form's scan count directly.
	/// </summary>
	internal static int ts(VxScanApiImplementation* e)
	{
		return VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetScanCount();
	}

	/// <summary>
	/// Resets the form's scan only when IsScanValid is true. Otherwise the call does nothing and
	/// reports nothing.
	/// </summary>
	internal static void tt(VxScanApiImplementation* e)
	{
		if (VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().IsScanValid())
		{
			ResetScan((Scan*)VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetScan());
		}
	}

	/// <summary>
	/// Adds a section to the form's scan only when IsScanValid is true. Otherwise nothing happens.
	/// </summary>
	internal static void tu(VxScanApiImplementation* e)
	{
		if (VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().IsScanValid())
		{
			CreateScanSection((Scan*)VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetScan());
		}
	}

	/// <summary>
	/// Fills two caller-supplied out pointers, both of which must be writable. If the form has no
	/// scan, the standoff is set to 0.0 and the flag to false. Otherwise GetSensorStandoff fills
	/// both values from the scan.
	/// </summary>
	internal static void tv(VxScanApiImplementation* e, double* prSensorStandoff, bool* prIsValid)
	{
		if (VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetScan() == null)
		{
			*prSensorStandoff = 0.0;
			*(sbyte*)prIsValid = 0;
			return;
		}
		GetSensorStandoff((Scan*)VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetScan(), prSensorStandoff, prIsValid);
	}

	/// <summary>
	/// Returns the current section's value from GetSectionValue. It returns 0 when there is no scan
	/// or no current section, so a zero result can also mean that either one is missing.
	/// </summary>
	internal static int ub(VxScanApiImplementation* e)
	{
		if (VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetScan() == null)
		{
			return 0;
		}
		ScanSection* section = GetCurrentSection((Scan*)VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetScan());
		if (section == null)
		{
			return 0;
		}
		return GetSectionValue(section);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ud(VxScanApiImplementation* e)
	{
		// True when the features parameters report a nonzero count of supported positioning
		// feature types. Any count of 1 or more gives true.
		return VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetParametersManager().GetFeaturesParameters()
			.GetSupportedPositioningFeatureTypeCount()
			!= 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ue(VxScanApiImplementation* e)
	{
		return VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().IsFeaturesImportSupported();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool uf(VxScanApiImplementation* e)
	{
		// Reaches the features selection through the form's selection manager and returns that
		// selection's own support check.
		return VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetSelectionManager().GetFeaturesSelection()
			.IsFeaturesSelectionSupported();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ug(VxScanApiImplementation* e)
	{
		return VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().IsScanFeaturesSupported();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool uh(VxScanApiImplementation* e)
	{
		return VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().IsFeaturesOptimizable();
	}

	/// <summary>
	/// Returns 0 when the form has no scan or the scan has no current section. Otherwise it reads a
	/// 32-bit int at byte offset 28 of the block returned by GetSectionPositioning.
	/// </summary>
	internal static int ui(VxScanApiImplementation* e)
	{
		if (VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetScan() == null)
		{
			return 0;
		}
		ScanSection* section = GetCurrentSection((Scan*)VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetScan());
		if (section == null)
		{
			return 0;
		}
		// The positioning block is dereferenced without a null test, so GetSectionPositioning must
		// return a valid pointer for any non-null section.
		return *(int*)((byte*)GetSectionPositioning(section) + 28);
	}

	/// <summary>
	/// Forwards the index to the bridge and returns the bridge's narrow name pointer unchanged. ul
	/// is the UTF-16 counterpart.
	/// </summary>
	internal static sbyte* uk(VxScanApiImplementation* e, int pPositioning)
	{
		return VxScanApiBridge.Instance(BridgeId(e)).GetPositioningFeatureName(pPositioning);
	}

	internal static char* ul(VxScanApiImplementation* e, int pPositioning)
	{
		return VxScanApiBridge.Instance(BridgeId(e)).GetPositioningFeatureNameUnicode(pPositioning);
	}

	/// <summary>
	/// Passes the caller's narrow pointer straight to the bridge without copying it to a string
	/// here. The char* overload below does the same for UTF-16 names.
	/// </summary>
	internal static int um(VxScanApiImplementation* e, sbyte* ppFeatureName)
	{
		return VxScanApiBridge.Instance(BridgeId(e)).GetPositioningFeatureIndex(ppFeatureName);
	}

	internal static int um(VxScanApiImplementation* e, char* ppFeatureName)
	{
		return VxScanApiBridge.Instance(BridgeId(e)).GetPositioningFeatureIndex(ppFeatureName);
	}

	/// <summary>
	/// Returns 0 when the form has no scan or the scan has no counters block. Otherwise it reads a
	/// 32-bit int at byte offset 28 of that block.
	/// </summary>
	internal static int un(VxScanApiImplementation* e)
	{
		if (VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetScan() == null)
		{
			return 0;
		}
		if (GetScanCounters((Scan*)VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetScan()) == null)
		{
			return 0;
		}
		// GetScan and GetScanCounters are called again here rather than reused from the checks
		// above, so the value comes from the lookup made on this line.
		return *(int*)((byte*)GetScanCounters((Scan*)VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().GetScan()) + 28);
	}

	/// <summary>
	/// Opens positioning features and translates the result through the same table as su and tb. It
	/// returns directly from each case and skips the context capture and restore. For example,
	/// NoPositioningObject gives MissingOptimizableFeature, and any unlisted code gives Success.
	/// </summary>
	internal static VxScanApiBase.FunctionResult.Type up(VxScanApiImplementation* e)
	{
		switch (VxScanApiBridge.Instance(BridgeId(e)).GetConfigurationGuiForm().OpenPositioningFeatures())
		{
		case ConfigurationGuiForm.FunctionResult.Ok:
			return VxScanApiBase.FunctionResult.Type.Success;
		case ConfigurationGuiForm.FunctionResult.Error:
			return VxScanApiBase.FunctionResult.Type.Failure;
		case ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
			return VxScanApiBase.FunctionResult.Type.InvalidState;
		case ConfigurationGuiForm.FunctionResult.CanceledByUser:
			return VxScanApiBase.FunctionResult.Type.Cancel;
		case ConfigurationGuiForm.FunctionResult.CannotInitializeSensor:
			return VxScanApiBase.FunctionResult.Type.Wait;
		case ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
			return VxScanApiBase.FunctionResult.Type.Busy;
		case ConfigurationGuiForm.FunctionResult.NoValidScan:
			return VxScanApiBase.FunctionResult.Type.EmptyScan;
		case ConfigurationGuiForm.FunctionResult.ConfigurationFileNotFound:
			return VxScanApiBase.FunctionResult.Type.MissingConfiguration;
		case ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
			return VxScanApiBase.FunctionResult.Type.ScannerTemplateInUse;
		case ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
			return VxScanApiBase.FunctionResult.Type.IncompatibleScannerTemplate;
		case ConfigurationGuiForm.FunctionResult.NoSensorSupport:
			return VxScanApiBase.FunctionResult.Type.UndefinedScannerTemplate;
		case ConfigurationGuiForm.FunctionResult.NoPositioningObject:
			return VxScanApiBase.FunctionResult.Type.MissingOptimizableFeature;
		default:
			return VxScanApiBase.FunctionResult.Type.Success;
		}
	}
}
