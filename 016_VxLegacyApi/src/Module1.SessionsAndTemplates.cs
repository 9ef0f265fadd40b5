/*
 * Wraps session and template operations behind static methods that take a raw
 * VxScanApiImplementation pointer. Each method follows the same order: optionally save the
 * thread's current OpenGL device context and rendering context into the instance, do the work on
 * the configuration form or ApiManager, then make the saved context current again. Methods that
 * return a result then translate the form's FunctionResult into the API's FunctionResult.Type. The
 * instance memory is the state the methods share: the int at byte offset 4 selects the bridge
 * instance, the byte at 8 switches the context handling on, the ints at 12 and 16 hold the saved
 * handles, and the byte at 52 is passed on to template configuration.
 */
using System;
using System.Runtime.CompilerServices;
using ProcessGui;
using ConfigurationGui;
using System.Security;
using VxScanApi;

using VxLegacyApi;

using FunctionResult = ConfigurationGui.ConfigurationGuiForm.FunctionResult;


//! @file VxScanApiImp.cs
//! @brief Contains all the interface implementation functions for VxScanApi
//!
//! This is where the code to perform all actions defined in VxScanApi.h lives


#pragma warning disable 1591

internal unsafe partial class Module1 
{
	//! @brief Load the session files indicated or if no file given invoke the GUI for LoadSession
	internal static VxScanApiBase.FunctionResult.@Type LoadSessionFile(VxScanApiImplementation* pInstance, char* ppFileName)
	{
		// A non-zero byte at offset 8 turns on the context save and restore; when it is zero the
		// form is called with no bookkeeping. The saved handles are stored as 32-bit ints and
		// overwrite whatever an earlier call left in the slots at 12 and 16.
		if(*((byte*)pInstance+8) != 0)
		{ //We need to switch GL contexts back and forth
			*(int*)((byte*)pInstance+12) = (int)wglGetCurrentDC();
			*(int*)((byte*)pInstance+16) = (int)wglGetCurrentContext();
		}

		// new string(char*) copies UTF-16 characters up to the first null character, so ppFileName
		// must point to null-terminated text.
		var str = new string(ppFileName);
		// (int*)pInstance+1 advances one int, so this reads the int at byte offset 4 as the bridge
		// instance index. The form is looked up again on each call, and LoadSessionFile gets true
		// and null as its remaining arguments.
		FunctionResult result = VxScanApiBridge.Instance(*((int*)pInstance+1)).GetConfigurationGuiForm().LoadSessionFile(str, true, null);

		if(*((byte*)pInstance+8) != 0)
		{ //Switch GL contexts back
			// The handle is read back from the instance slot rather than kept in a local, so the
			// restore uses whatever offset 16 holds when the form call returns.
			// wglGetCurrentContext yields zero when no context was current, and in that case
			// nothing is restored.
			uint hrglrc = unchecked((uint)(*(int*)((byte*)pInstance+16)));
			if(hrglrc != 0)
			{
				// wglMakeCurrent acts on the calling thread and pairs the saved device context
				// with the saved rendering context. This restores the caller's binding if the form
				// call made another context current. Its return value is not checked.
				wglMakeCurrent((HDC__*)(*(int*)((byte*)pInstance+12)), (HGLRC__*)hrglrc);
			}
		}

		// This maps the form's results to the API's codes one by one; the form names its results
		// otherwise, so each case reads the form's own name.
		switch(result)
		{
			case FunctionResult.Ok:
				return VxScanApiBase.FunctionResult.Type.Ok;
			case FunctionResult.NoSensorSupport:
				return VxScanApiBase.FunctionResult.Type.NoHardware;
			case FunctionResult.ConfigurationFileNotFound:
				return VxScanApiBase.FunctionResult.Type.NoSessionLoaded;
			case FunctionResult.ErrorProcessMode:
				return VxScanApiBase.FunctionResult.Type.BadStateMachineTransition;
			case FunctionResult.ErrorWritingFile:
				return VxScanApiBase.FunctionResult.Type.VolumeOutOfSphere;
			case FunctionResult.ErrorReadingFile:
				return VxScanApiBase.FunctionResult.Type.VerificationFailed;
			case FunctionResult.CannotInitializeSensor:
				return VxScanApiBase.FunctionResult.Type.CameraFailure;
			case FunctionResult.SensorNotInitialized:
				return VxScanApiBase.FunctionResult.Type.ScannerFailure;
			case FunctionResult.CannotSaveSessionFile:
				return VxScanApiBase.FunctionResult.Type.ProcessingFailure;
			case FunctionResult.LicenseNotFound:
				return VxScanApiBase.FunctionResult.Type.SessionLicenseProhibit;
			case FunctionResult.Error:
				return VxScanApiBase.FunctionResult.Type.GeneralFailure;
			case FunctionResult.CanceledByUser:
				return VxScanApiBase.FunctionResult.Type.Cancelled;
			// Any form result not named above, including values outside the listed cases, comes
			// back to the API caller as Ok.
			default:
				return VxScanApiBase.FunctionResult.Type.Ok;
		}
	}







	//! @brief Load the session files indicated or if no file given invoke the GUI for LoadSession
	internal static VxScanApiBase.FunctionResult.@Type LoadSessionFile(VxScanApiImplementation* pInstance, sbyte* ppFileName)
	{
		// This 8-bit overload differs from the char* overload above only in how the name is turned
		// into a string. The context steps, the form call and the result table are the same.
		if(*((byte*)pInstance+8) != 0)
		{ //We need to switch GL contexts back and forth
			*(int*)((byte*)pInstance+12) = (int)wglGetCurrentDC();
			*(int*)((byte*)pInstance+16) = (int)wglGetCurrentContext();
		}

		// new string(sbyte*) reads bytes up to the first zero byte and decodes them into a managed
		// string.
		var str = new string(ppFileName);
		FunctionResult result = VxScanApiBridge.Instance(*((int*)pInstance+1)).GetConfigurationGuiForm().LoadSessionFile(str, true, null);

		if(*((byte*)pInstance+8) != 0)
		{ //Switch GL contexts back
			uint hrglrc = unchecked((uint)(*(int*)((byte*)pInstance+16)));
			if(hrglrc != 0)
			{
				wglMakeCurrent((HDC__*)(*(int*)((byte*)pInstance+12)), (HGLRC__*)hrglrc);
			}
		}

		// This table is repeated in every result-returning method of this class. To keep a form
		// result mapped to the same API code everywhere, a change here must be copied to each
		// copy.
		switch(result)
		{
			case FunctionResult.Ok:
				return VxScanApiBase.FunctionResult.Type.Ok;
			case FunctionResult.NoSensorSupport:
				return VxScanApiBase.FunctionResult.Type.NoHardware;
			case FunctionResult.ConfigurationFileNotFound:
				return VxScanApiBase.FunctionResult.Type.NoSessionLoaded;
			case FunctionResult.ErrorProcessMode:
				return VxScanApiBase.FunctionResult.Type.BadStateMachineTransition;
			case FunctionResult.ErrorWritingFile:
				return VxScanApiBase.FunctionResult.Type.VolumeOutOfSphere;
			case FunctionResult.ErrorReadingFile:
				return VxScanApiBase.FunctionResult.Type.VerificationFailed;
			case FunctionResult.CannotInitializeSensor:
				return VxScanApiBase.FunctionResult.Type.CameraFailure;
			case FunctionResult.SensorNotInitialized:
				return VxScanApiBase.FunctionResult.Type.ScannerFailure;
			case FunctionResult.CannotSaveSessionFile:
				return VxScanApiBase.FunctionResult.Type.ProcessingFailure;
			case FunctionResult.LicenseNotFound:
				return VxScanApiBase.FunctionResult.Type.SessionLicenseProhibit;
			case FunctionResult.Error:
				return VxScanApiBase.FunctionResult.Type.GeneralFailure;
			case FunctionResult.CanceledByUser:
				return VxScanApiBase.FunctionResult.Type.Cancelled;
			default:
				return VxScanApiBase.FunctionResult.Type.Ok;
		}
	}


















	//! @brief Save the session with default values or if none are given invoke the GUI for SaveSession
	internal static VxScanApiBase.FunctionResult.@Type SaveSessionFile(VxScanApiImplementation* pInstance)
	{
		// With no name parameter, this overload passes null as the file name. The file-name
		// overloads below pass the converted string instead.
		if(*((byte*)pInstance+8) != 0)
		{ //We need to switch GL contexts back and forth
			*(int*)((byte*)pInstance+12) = (int)wglGetCurrentDC();
			*(int*)((byte*)pInstance+16) = (int)wglGetCurrentContext();
		}

		// All three SaveSessionFile overloads pass the same values after the name: two unsigned
		// zeros, two zeros and null. Only the first argument changes between them.
		FunctionResult result = VxScanApiBridge.Instance(*((int*)pInstance+1)).GetConfigurationGuiForm().SaveSessionFile(null, unchecked((uint)(0)), unchecked((uint)(0)), 0, 0, null);

		if(*((byte*)pInstance+8) != 0)
		{ //Switch GL contexts back
			// The restore runs only when the flag was set before the call and the saved context
			// handle is non-zero.
			uint hrglrc = unchecked((uint)(*(int*)((byte*)pInstance+16)));
			if(hrglrc != 0)
			{
				wglMakeCurrent((HDC__*)(*(int*)((byte*)pInstance+12)), (HGLRC__*)hrglrc);
			}
		}

		// The result is translated by the same table as LoadSessionFile, so a
		// CannotSaveSessionFile from the form reaches the caller as ProcessingFailure.
		switch(result)
		{
			case FunctionResult.Ok:
				return VxScanApiBase.FunctionResult.Type.Ok;
			case FunctionResult.NoSensorSupport:
				return VxScanApiBase.FunctionResult.Type.NoHardware;
			case FunctionResult.ConfigurationFileNotFound:
				return VxScanApiBase.FunctionResult.Type.NoSessionLoaded;
			case FunctionResult.ErrorProcessMode:
				return VxScanApiBase.FunctionResult.Type.BadStateMachineTransition;
			case FunctionResult.ErrorWritingFile:
				return VxScanApiBase.FunctionResult.Type.VolumeOutOfSphere;
			case FunctionResult.ErrorReadingFile:
				return VxScanApiBase.FunctionResult.Type.VerificationFailed;
			case FunctionResult.CannotInitializeSensor:
				return VxScanApiBase.FunctionResult.Type.CameraFailure;
			case FunctionResult.SensorNotInitialized:
				return VxScanApiBase.FunctionResult.Type.ScannerFailure;
			case FunctionResult.CannotSaveSessionFile:
				return VxScanApiBase.FunctionResult.Type.ProcessingFailure;
			case FunctionResult.LicenseNotFound:
				return VxScanApiBase.FunctionResult.Type.SessionLicenseProhibit;
			case FunctionResult.Error:
				return VxScanApiBase.FunctionResult.Type.GeneralFailure;
			case FunctionResult.CanceledByUser:
				return VxScanApiBase.FunctionResult.Type.Cancelled;
			default:
				return VxScanApiBase.FunctionResult.Type.Ok;
		}
	}


	//! @brief Save the session with default values or if none are given invoke the GUI for SaveSession
	internal static VxScanApiBase.FunctionResult.@Type SaveSessionFile(VxScanApiImplementation* pInstance, sbyte* ppFileName)
	{
		// This is the 8-bit name variant of the save. It converts the name and then makes the same
		// form call as the parameterless overload, with a string in place of null.
		if(*((byte*)pInstance+8) != 0)
		{ //We need to switch GL contexts back and forth
			*(int*)((byte*)pInstance+12) = (int)wglGetCurrentDC();
			*(int*)((byte*)pInstance+16) = (int)wglGetCurrentContext();
		}

		var str = new string(ppFileName);
		// The name string is the only argument that changes. The zeros and null after it match the
		// other SaveSessionFile overloads.
		FunctionResult result = VxScanApiBridge.Instance(*((int*)pInstance+1)).GetConfigurationGuiForm().SaveSessionFile(str, unchecked((uint)(0)), unchecked((uint)(0)), 0, 0, null);

		if(*((byte*)pInstance+8) != 0)
		{ //Switch GL contexts back
			uint hrglrc = unchecked((uint)(*(int*)((byte*)pInstance+16)));
			if(hrglrc != 0)
			{
				wglMakeCurrent((HDC__*)(*(int*)((byte*)pInstance+12)), (HGLRC__*)hrglrc);
			}
		}

		// The mapping is identical to the other copies. For example, LicenseNotFound from the form
		// becomes SessionLicenseProhibit.
		switch(result)
		{
			case FunctionResult.Ok:
				return VxScanApiBase.FunctionResult.Type.Ok;
			case FunctionResult.NoSensorSupport:
				return VxScanApiBase.FunctionResult.Type.NoHardware;
			case FunctionResult.ConfigurationFileNotFound:
				return VxScanApiBase.FunctionResult.Type.NoSessionLoaded;
			case FunctionResult.ErrorProcessMode:
				return VxScanApiBase.FunctionResult.Type.BadStateMachineTransition;
			case FunctionResult.ErrorWritingFile:
				return VxScanApiBase.FunctionResult.Type.VolumeOutOfSphere;
			case FunctionResult.ErrorReadingFile:
				return VxScanApiBase.FunctionResult.Type.VerificationFailed;
			case FunctionResult.CannotInitializeSensor:
				return VxScanApiBase.FunctionResult.Type.CameraFailure;
			case FunctionResult.SensorNotInitialized:
				return VxScanApiBase.FunctionResult.Type.ScannerFailure;
			case FunctionResult.CannotSaveSessionFile:
				return VxScanApiBase.FunctionResult.Type.ProcessingFailure;
			case FunctionResult.LicenseNotFound:
				return VxScanApiBase.FunctionResult.Type.SessionLicenseProhibit;
			case FunctionResult.Error:
				return VxScanApiBase.FunctionResult.Type.GeneralFailure;
			case FunctionResult.CanceledByUser:
				return VxScanApiBase.FunctionResult.Type.Cancelled;
			default:
				return VxScanApiBase.FunctionResult.Type.Ok;
		}
	}


	/// <summary>
	/// This is the UTF-16 name variant of SaveSessionFile. Apart from using new string(char*) it
	/// matches the sbyte* overload step for step.
	/// </summary>
	internal static VxScanApiBase.FunctionResult.@Type SaveSessionFile(VxScanApiImplementation* pInstance, char* ppFileName)
	{
		if(*((byte*)pInstance+8) != 0)
		{ //We need to switch GL contexts back and forth
			*(int*)((byte*)pInstance+12) = (int)wglGetCurrentDC();
			*(int*)((byte*)pInstance+16) = (int)wglGetCurrentContext();
		}

		// The name must be null-terminated UTF-16 text. The conversion stops at the first null
		// character.
		var str = new string(ppFileName);
		FunctionResult result = VxScanApiBridge.Instance(*((int*)pInstance+1)).GetConfigurationGuiForm().SaveSessionFile(str, unchecked((uint)(0)), unchecked((uint)(0)), 0, 0, null);

		if(*((byte*)pInstance+8) != 0)
		{ //Switch GL contexts back
			uint hrglrc = unchecked((uint)(*(int*)((byte*)pInstance+16)));
			if(hrglrc != 0)
			{
				wglMakeCurrent((HDC__*)(*(int*)((byte*)pInstance+12)), (HGLRC__*)hrglrc);
			}
		}

		// The form's result goes through the shared table. Unlisted values fall to the default and
		// return Ok.
		switch(result)
		{
			case FunctionResult.Ok:
				return VxScanApiBase.FunctionResult.Type.Ok;
			case FunctionResult.NoSensorSupport:
				return VxScanApiBase.FunctionResult.Type.NoHardware;
			case FunctionResult.ConfigurationFileNotFound:
				return VxScanApiBase.FunctionResult.Type.NoSessionLoaded;
			case FunctionResult.ErrorProcessMode:
				return VxScanApiBase.FunctionResult.Type.BadStateMachineTransition;
			case FunctionResult.ErrorWritingFile:
				return VxScanApiBase.FunctionResult.Type.VolumeOutOfSphere;
			case FunctionResult.ErrorReadingFile:
				return VxScanApiBase.FunctionResult.Type.VerificationFailed;
			case FunctionResult.CannotInitializeSensor:
				return VxScanApiBase.FunctionResult.Type.CameraFailure;
			case FunctionResult.SensorNotInitialized:
				return VxScanApiBase.FunctionResult.Type.ScannerFailure;
			case FunctionResult.CannotSaveSessionFile:
				return VxScanApiBase.FunctionResult.Type.ProcessingFailure;
			case FunctionResult.LicenseNotFound:
				return VxScanApiBase.FunctionResult.Type.SessionLicenseProhibit;
			case FunctionResult.Error:
				return VxScanApiBase.FunctionResult.Type.GeneralFailure;
			case FunctionResult.CanceledByUser:
				return VxScanApiBase.FunctionResult.Type.Cancelled;
			default:
				return VxScanApiBase.FunctionResult.Type.Ok;
		}
	}



	//! @brief Create the scanner template using Wizard defaults
	internal static void CreateScannerTemplate(VxScanApiImplementation* pInstance)
	{
		// CreateScannerTemplate returns nothing, so any outcome of the form call is not passed
		// back to the caller. Only the context save and restore surround it.
		if(*((byte*)pInstance+8) != 0)
		{ //We need to switch GL contexts back and forth
			*(int*)((byte*)pInstance+12) = (int)wglGetCurrentDC();
			*(int*)((byte*)pInstance+16) = (int)wglGetCurrentContext();
		}

		// The form is reached through the same bridge index at byte offset 4 as in the session
		// methods.
		VxScanApiBridge.Instance(*((int*)pInstance+1)).GetConfigurationGuiForm().CreateScannerTemplate();

		if(*((byte*)pInstance+8) != 0)
		{ //Switch GL contexts back
			uint hrglrc = unchecked((uint)(*(int*)((byte*)pInstance+16)));
			if(hrglrc != 0)
			{
				// The saved DC and context are rebound on this thread after the template is
				// created.
				wglMakeCurrent((HDC__*)(*(int*)((byte*)pInstance+12)), (HGLRC__*)hrglrc);
			}
		}
	}
 
	//! @brief Destroy the contents of the current holdings in ProjectManager
	internal static void DestroySession(VxScanApiImplementation* pInstance)
	{
		// DestroySession also returns void. It wraps the form's DestroySession in the same context
		// handling and gives no result code.
		if(*((byte*)pInstance+8) != 0)
		{ //We need to switch GL contexts back and forth
			*(int*)((byte*)pInstance+12) = (int)wglGetCurrentDC();
			*(int*)((byte*)pInstance+16) = (int)wglGetCurrentContext();
		}

		// The form call has no arguments; the bridge index at offset 4 is the only data taken from
		// the instance.
		VxScanApiBridge.Instance(*((int*)pInstance+1)).GetConfigurationGuiForm().DestroySession();

		if(*((byte*)pInstance+8) != 0)
		{ //Switch GL contexts back
			uint hrglrc = unchecked((uint)(*(int*)((byte*)pInstance+16)));
			if(hrglrc != 0)
			{
				wglMakeCurrent((HDC__*)(*(int*)((byte*)pInstance+12)), (HGLRC__*)hrglrc);
			}
		}
	}

	//! @brief Configure the session based on a template
	internal static VxScanApiBase.FunctionResult.@Type ConfigureSessionWithTemplate(VxScanApiImplementation* pInstance)
	{
		// This parameterless overload passes null as the template name. The file-name overloads
		// below pass a converted string.
		if(*((byte*)pInstance+8) != 0)
		{ //We need to switch GL contexts back and forth
			*(int*)((byte*)pInstance+12) = (int)wglGetCurrentDC();
			*(int*)((byte*)pInstance+16) = (int)wglGetCurrentContext();
		}

		// The byte at offset 52 is read at call time and turned into a bool, so the second
		// argument follows whatever the instance holds at that moment. For example, a stored value
		// of 2 passes true.
		var result = VxScanApiBridge.Instance(*((int*)pInstance+1)).GetConfigurationGuiForm().ConfigureSessionWithTemplate(null, *((byte*)pInstance+52) != 0);

		if(*((byte*)pInstance+8) != 0)
		{ //Switch GL contexts back
			uint hrglrc = unchecked((uint)(*(int*)((byte*)pInstance+16)));
			if(hrglrc != 0)
			{
				wglMakeCurrent((HDC__*)(*(int*)((byte*)pInstance+12)), (HGLRC__*)hrglrc);
			}
		}

		// The template result is mapped with the same table; CanceledByUser, for instance, becomes
		// Cancelled.
		switch(result)
		{
			case FunctionResult.Ok:
				return VxScanApiBase.FunctionResult.Type.Ok;
			case FunctionResult.NoSensorSupport:
				return VxScanApiBase.FunctionResult.Type.NoHardware;
			case FunctionResult.ConfigurationFileNotFound:
				return VxScanApiBase.FunctionResult.Type.NoSessionLoaded;
			case FunctionResult.ErrorProcessMode:
				return VxScanApiBase.FunctionResult.Type.BadStateMachineTransition;
			case FunctionResult.ErrorWritingFile:
				return VxScanApiBase.FunctionResult.Type.VolumeOutOfSphere;
			case FunctionResult.ErrorReadingFile:
				return VxScanApiBase.FunctionResult.Type.VerificationFailed;
			case FunctionResult.CannotInitializeSensor:
				return VxScanApiBase.FunctionResult.Type.CameraFailure;
			case FunctionResult.SensorNotInitialized:
				return VxScanApiBase.FunctionResult.Type.ScannerFailure;
			case FunctionResult.CannotSaveSessionFile:
				return VxScanApiBase.FunctionResult.Type.ProcessingFailure;
			case FunctionResult.LicenseNotFound:
				return VxScanApiBase.FunctionResult.Type.SessionLicenseProhibit;
			case FunctionResult.Error:
				return VxScanApiBase.FunctionResult.Type.GeneralFailure;
			case FunctionResult.CanceledByUser:
				return VxScanApiBase.FunctionResult.Type.Cancelled;
			default:
				return VxScanApiBase.FunctionResult.Type.Ok;
		}
	}


	//! @brief Configure the session with the template provided
	internal static VxScanApiBase.FunctionResult.@Type ConfigureSessionWithTemplate(VxScanApiImplementation* pInstance, sbyte* ppFileName)
	{
		// This 8-bit overload builds the template name from ppFileName. It reads the same
		// offset-52 byte as the parameterless overload.
		if(*((byte*)pInstance+8) != 0)
		{ //We need to switch GL contexts back and forth
			*(int*)((byte*)pInstance+12) = (int)wglGetCurrentDC();
			*(int*)((byte*)pInstance+16) = (int)wglGetCurrentContext();
		}

		var str = new string(ppFileName);
		// The name string and the offset-52 flag are the only inputs taken from the caller and the
		// instance.
		FunctionResult result = VxScanApiBridge.Instance(*((int*)pInstance+1)).GetConfigurationGuiForm().ConfigureSessionWithTemplate(str, *((byte*)pInstance+52) != 0);

		if(*((byte*)pInstance+8) != 0)
		{ //Switch GL contexts back
			uint hrglrc = unchecked((uint)(*(int*)((byte*)pInstance+16)));
			if(hrglrc != 0)
			{
				wglMakeCurrent((HDC__*)(*(int*)((byte*)pInstance+12)), (HGLRC__*)hrglrc);
			}
		}

		// The mapping repeats the shared table, so ErrorReadingFile becomes VerificationFailed
		// here as in the other methods.
		switch(result)
		{
			case FunctionResult.Ok:
				return VxScanApiBase.FunctionResult.Type.Ok;
			case FunctionResult.NoSensorSupport:
				return VxScanApiBase.FunctionResult.Type.NoHardware;
			case FunctionResult.ConfigurationFileNotFound:
				return VxScanApiBase.FunctionResult.Type.NoSessionLoaded;
			case FunctionResult.ErrorProcessMode:
				return VxScanApiBase.FunctionResult.Type.BadStateMachineTransition;
			case FunctionResult.ErrorWritingFile:
				return VxScanApiBase.FunctionResult.Type.VolumeOutOfSphere;
			case FunctionResult.ErrorReadingFile:
				return VxScanApiBase.FunctionResult.Type.VerificationFailed;
			case FunctionResult.CannotInitializeSensor:
				return VxScanApiBase.FunctionResult.Type.CameraFailure;
			case FunctionResult.SensorNotInitialized:
				return VxScanApiBase.FunctionResult.Type.ScannerFailure;
			case FunctionResult.CannotSaveSessionFile:
				return VxScanApiBase.FunctionResult.Type.ProcessingFailure;
			case FunctionResult.LicenseNotFound:
				return VxScanApiBase.FunctionResult.Type.SessionLicenseProhibit;
			case FunctionResult.Error:
				return VxScanApiBase.FunctionResult.Type.GeneralFailure;
			case FunctionResult.CanceledByUser:
				return VxScanApiBase.FunctionResult.Type.Cancelled;
			default:
				return VxScanApiBase.FunctionResult.Type.Ok;
		}
	}


	/// <summary>
	/// This UTF-16 overload matches the sbyte* variant except for the string conversion.
	/// </summary>
	internal static VxScanApiBase.FunctionResult.@Type ConfigureSessionWithTemplate(VxScanApiImplementation* pInstance, char* ppFileName)
	{
		if(*((byte*)pInstance+8) != 0)
		{ //We need to switch GL contexts back and forth
			*(int*)((byte*)pInstance+12) = (int)wglGetCurrentDC();
			*(int*)((byte*)pInstance+16) = (int)wglGetCurrentContext();
		}

		var str = new string(ppFileName);
		// The offset-52 byte is passed the same way as in the other two overloads.
		FunctionResult result = VxScanApiBridge.Instance(*((int*)pInstance+1)).GetConfigurationGuiForm().ConfigureSessionWithTemplate(str, *((byte*)pInstance+52) != 0);

		if(*((byte*)pInstance+8) != 0)
		{ //Switch GL contexts back
			uint hrglrc = unchecked((uint)(*(int*)((byte*)pInstance+16)));
			if(hrglrc != 0)
			{
				wglMakeCurrent((HDC__*)(*(int*)((byte*)pInstance+12)), (HGLRC__*)hrglrc);
			}
		}

		// The same translation applies; a result not listed returns Ok.
		switch(result)
		{
			case FunctionResult.Ok:
				return VxScanApiBase.FunctionResult.Type.Ok;
			case FunctionResult.NoSensorSupport:
				return VxScanApiBase.FunctionResult.Type.NoHardware;
			case FunctionResult.ConfigurationFileNotFound:
				return VxScanApiBase.FunctionResult.Type.NoSessionLoaded;
			case FunctionResult.ErrorProcessMode:
				return VxScanApiBase.FunctionResult.Type.BadStateMachineTransition;
			case FunctionResult.ErrorWritingFile:
				return VxScanApiBase.FunctionResult.Type.VolumeOutOfSphere;
			case FunctionResult.ErrorReadingFile:
				return VxScanApiBase.FunctionResult.Type.VerificationFailed;
			case FunctionResult.CannotInitializeSensor:
				return VxScanApiBase.FunctionResult.Type.CameraFailure;
			case FunctionResult.SensorNotInitialized:
				return VxScanApiBase.FunctionResult.Type.ScannerFailure;
			case FunctionResult.CannotSaveSessionFile:
				return VxScanApiBase.FunctionResult.Type.ProcessingFailure;
			case FunctionResult.LicenseNotFound:
				return VxScanApiBase.FunctionResult.Type.SessionLicenseProhibit;
			case FunctionResult.Error:
				return VxScanApiBase.FunctionResult.Type.GeneralFailure;
			case FunctionResult.CanceledByUser:
				return VxScanApiBase.FunctionResult.Type.Cancelled;
			default:
				return VxScanApiBase.FunctionResult.Type.Ok;
		}
	}


	//! @brief Do the old API work of creating a small volume session for the user
	internal static VxScanApiBase.FunctionResult.@Type CreateLegacyApiDefaultScannerSmallSession(VxScanApiImplementation* pInstance)
	{
		// Context handling still depends on the instance flag, even though the work below does not
		// use the bridge.
		if(*((byte*)pInstance+8) != 0)
		{ //We need to switch GL contexts back and forth
			*(int*)((byte*)pInstance+12) = (int)wglGetCurrentDC();
			*(int*)((byte*)pInstance+16) = (int)wglGetCurrentContext();
		}

		// This calls the static ApiManager directly instead of the form found through the bridge
		// index. Here pInstance is used only for the context flag and the saved handle slots.
		var result = ApiManager.CreateSessionFromDefaultTemplates();

		if(*((byte*)pInstance+8) != 0)
		{ //Switch GL contexts back
			uint hrglrc = unchecked((uint)(*(int*)((byte*)pInstance+16)));
			if(hrglrc != 0)
			{
				wglMakeCurrent((HDC__*)(*(int*)((byte*)pInstance+12)), (HGLRC__*)hrglrc);
			}
		}

		// Because the case labels are the form's FunctionResult values, the ApiManager result is
		// translated with the same table as the form results.
		switch(result)
		{
			case FunctionResult.Ok:
				return VxScanApiBase.FunctionResult.Type.Ok;
			case FunctionResult.NoSensorSupport:
				return VxScanApiBase.FunctionResult.Type.NoHardware;
			case FunctionResult.ConfigurationFileNotFound:
				return VxScanApiBase.FunctionResult.Type.NoSessionLoaded;
			case FunctionResult.ErrorProcessMode:
				return VxScanApiBase.FunctionResult.Type.BadStateMachineTransition;
			case FunctionResult.ErrorWritingFile:
				return VxScanApiBase.FunctionResult.Type.VolumeOutOfSphere;
			case FunctionResult.ErrorReadingFile:
				return VxScanApiBase.FunctionResult.Type.VerificationFailed;
			case FunctionResult.CannotInitializeSensor:
				return VxScanApiBase.FunctionResult.Type.CameraFailure;
			case FunctionResult.SensorNotInitialized:
				return VxScanApiBase.FunctionResult.Type.ScannerFailure;
			case FunctionResult.CannotSaveSessionFile:
				return VxScanApiBase.FunctionResult.Type.ProcessingFailure;
			case FunctionResult.LicenseNotFound:
				return VxScanApiBase.FunctionResult.Type.SessionLicenseProhibit;
			case FunctionResult.Error:
				return VxScanApiBase.FunctionResult.Type.GeneralFailure;
			case FunctionResult.CanceledByUser:
				return VxScanApiBase.FunctionResult.Type.Cancelled;
			default:
				return VxScanApiBase.FunctionResult.Type.Ok;
		}
	}



	//! @brief Save the current Scanner template to a file
	internal static VxScanApiBase.FunctionResult.@Type SaveScannerTemplate(VxScanApiImplementation* pInstance, sbyte* ppFileName)
	{
		// SaveScannerTemplate takes only an 8-bit name. No char* overload is declared in this
		// class.
		if(*((byte*)pInstance+8) != 0)
		{ //We need to switch GL contexts back and forth
			*(int*)((byte*)pInstance+12) = (int)wglGetCurrentDC();
			*(int*)((byte*)pInstance+16) = (int)wglGetCurrentContext();
		}

		var str = new string(ppFileName);
		// The converted name is the form call's only argument, and its FunctionResult is
		// translated below.
		FunctionResult result = VxScanApiBridge.Instance(*((int*)pInstance+1)).GetConfigurationGuiForm().SaveScannerTemplate(str);

		if(*((byte*)pInstance+8) != 0)
		{ //Switch GL contexts back
			uint hrglrc = unchecked((uint)(*(int*)((byte*)pInstance+16)));
			if(hrglrc != 0)
			{
				// The caller's context is made current again before the result is mapped and
				// returned.
				wglMakeCurrent((HDC__*)(*(int*)((byte*)pInstance+12)), (HGLRC__*)hrglrc);
			}
		}

		// The final copy of the table, applied to the template save result; unlisted values return
		// Ok.
		switch(result)
		{
			case FunctionResult.Ok:
				return VxScanApiBase.FunctionResult.Type.Ok;
			case FunctionResult.NoSensorSupport:
				return VxScanApiBase.FunctionResult.Type.NoHardware;
			case FunctionResult.ConfigurationFileNotFound:
				return VxScanApiBase.FunctionResult.Type.NoSessionLoaded;
			case FunctionResult.ErrorProcessMode:
				return VxScanApiBase.FunctionResult.Type.BadStateMachineTransition;
			case FunctionResult.ErrorWritingFile:
				return VxScanApiBase.FunctionResult.Type.VolumeOutOfSphere;
			case FunctionResult.ErrorReadingFile:
				return VxScanApiBase.FunctionResult.Type.VerificationFailed;
			case FunctionResult.CannotInitializeSensor:
				return VxScanApiBase.FunctionResult.Type.CameraFailure;
			case FunctionResult.SensorNotInitialized:
				return VxScanApiBase.FunctionResult.Type.ScannerFailure;
			case FunctionResult.CannotSaveSessionFile:
				return VxScanApiBase.FunctionResult.Type.ProcessingFailure;
			case FunctionResult.LicenseNotFound:
				return VxScanApiBase.FunctionResult.Type.SessionLicenseProhibit;
			case FunctionResult.Error:
				return VxScanApiBase.FunctionResult.Type.GeneralFailure;
			case FunctionResult.CanceledByUser:
				return VxScanApiBase.FunctionResult.Type.Cancelled;
			default:
				return VxScanApiBase.FunctionResult.Type.Ok;
		}
	}

}
#pragma warning restore 1591
