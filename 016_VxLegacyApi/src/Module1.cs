/*
 * Connects a native C++ module to managed code. The first part tracks process and appdomain
 * start-up and unload state: Initialize stores a failure message, increments db and calls je,
 * while Cleanup and DomainUnload decrement db and run exit callbacks. Load-failure messages live
 * in GCHandles whose raw value sits in the first four bytes of a native object. The rest works on
 * a native HPSLegacyImplementation object: most methods pass its int slot 1 to
 * HPSLegacyBridge.Instance and forward the call, mostly to the tracker manager GUI. The
 * calibration methods and DoEvents save the current OpenGL device and rendering context in that
 * object and make them current again after the GUI work.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;

internal unsafe partial class Module1
{
	/// <summary>
	/// Returns true when __native_dllmain_reason is uint.MaxValue, or when __native_vcclrit_reason
	/// is anything but uint.MaxValue. Otherwise it is true only for a dllmain reason other than 0
	/// and 1. Example: dllmain reason 1 with vcclrit reason uint.MaxValue gives num = 1, num2 = 0
	/// and num3 = 0, so the result is false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSafeForManagedCode()
	{
		int num;
		if (__native_dllmain_reason == uint.MaxValue)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		if (num == 0)
		{
			return true;
		}
		int num2;
		if (__native_vcclrit_reason == uint.MaxValue)
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		if (num2 != 0)
		{
			return true;
		}
		int num3;
		if (__native_dllmain_reason != 1u && __native_dllmain_reason != 0u)
		{
			num3 = 1;
		}
		else
		{
			num3 = 0;
		}
		return num3 != 0;
	}

	/// <summary>
	/// Returns 0 without reading cookie.
	/// </summary>
	internal static int DoNothing(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True when il() holds and cy is false, or when im() holds, da is false and
	/// __native_startup_state still has its default value. The || short-circuits, so im() is not
	/// called when the first pair already holds.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		int num;
		if ((il() && !cy) || (im() && !da && __native_startup_state == default(__enative_startup_state)))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	/// <summary>
	/// Each Reset method below sets one flag or progress state back to its zero value.
	/// ResetUninitializedFlag lets DomainUnload run its body again, since that body runs only while
	/// cg is 0.
	/// </summary>
	internal static void ResetInitializedFlag()
	{
		cq = 0;
	}

	internal static void ResetUninitializedFlag()
	{
		cg = 0;
	}

	internal static void ResetEnteredFlag()
	{
		cl = false;
	}

	internal static void ResetVtablesProgress()
	{
		ct = default(b.Progress.State);
	}

	internal static void ResetNativeProgress()
	{
		co = default(b.Progress.State);
	}

	internal static void ResetPerProcessProgress()
	{
		cw = default(b.Progress.State);
	}

	internal static void ResetPerAppDomainProgress()
	{
		cj = default(b.Progress.State);
	}

	internal static void InitializeDefaultDomain(b.LanguageSupport* msgOut)
	{
		// The message is stored before ip() runs, so if ip() throws, the handle in msgOut names
		// this step; RegisterUnloadEvents and Initialize follow the same order.
		SetMessage((c*)(void*)msgOut, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		ip();
	}

	[DebuggerStepThrough]
	internal static void RegisterUnloadEvents(b.LanguageSupport* msgOut)
	{
		SetMessage((c*)(void*)msgOut, "The C++ module failed to load during registration for the unload events.\n");
		ago(DomainUnload);
	}

	internal static void RunAppExitCallbacks()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs _exit_callback first, then clears cy. _cexit and the reset of __native_startup_state
	/// happen only when de was set, and de is cleared with them, so a second call skips them. da is
	/// cleared in every case, and the result is always 0.
	/// </summary>
	internal static unsafe int UninitializeProcess(void* cookie)
	{
		_exit_callback();
		cy = false;
		if (de)
		{
			_cexit();
			__native_startup_state = default(__enative_startup_state);
			de = false;
		}
		da = false;
		return 0;
	}

	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
		// Interlocked.Exchange admits only the first caller that finds cg at 0, and only while cq
		// is nonzero. Later unload events do nothing until ResetUninitializedFlag clears cg.
		if (cq != 0 && Interlocked.Exchange(ref cg, 1) == 0)
		{
			// The decrement happens before the exit callbacks, but jh() runs after them and only
			// for the caller that brought db to 0. Example: with db at 2, this call leaves 1 and
			// skips jh(); the next decrement to 0 calls it.
			bool num2 = Interlocked.Decrement(ref db) == 0;
			_app_exit_callback();
			if (num2)
			{
				jh();
			}
		}
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal static void Cleanup(b.LanguageSupport* msgOut, Exception innerException)
	{
		try
		{
			// Undoes the increment made in Initialize, in the same order as DomainUnload:
			// decrement, callbacks, then jh() on reaching 0.
			bool num = Interlocked.Decrement(ref db) == 0;
			RunAppExitCallbacks();
			if (num)
			{
				jh();
			}
		}
		catch (Exception arg)
		{
			// Any exception raised while cleaning up goes to agn along with the original
			// innerException. The bare catch below also covers throws that are not Exception
			// objects, and passes null for them.
			agn(innerException, arg);
		}
		catch
		{
			agn(innerException, null);
		}
	}

	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void Initialize(b.LanguageSupport* msgOut)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// The catch blocks report whatever text the handle holds when the exception reaches
			// them: this text, unless a later SetMessage replaced it.
			SetMessage((c*)(void*)msgOut, "The C++ module failed to load.\n");
			// The work sits in the finally of an empty try inside a constrained region, so a
			// thread abort cannot separate the increment from setting flag. The catch blocks
			// therefore call Cleanup exactly when db was incremented.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref db);
				flag = true;
			}
			je(msgOut);
		}
		catch (Exception ex)
		{
			if (flag)
			{
				// Cleanup restores the count before agl reports the failure.
				Cleanup(msgOut, ex);
			}
			agl(GetMessage((c*)(void*)msgOut), ex);
		}
		catch
		{
			if (flag)
			{
				Cleanup(msgOut, null);
			}
			agl(GetMessage((c*)(void*)msgOut), null);
		}
	}

	/// <summary>
	/// Gives the caller's LanguageSupport storage a new GCHandle and returns the same pointer;
	/// DestroyLanguageSupport frees that handle.
	/// </summary>
	internal static b.LanguageSupport* ConstructLanguageSupport(b.LanguageSupport* messageOut)
	{
		AllocateMessageHandle((c*)(void*)messageOut);
		return messageOut;
	}

	internal static void DestroyLanguageSupport(b.LanguageSupport* messageOut)
	{
		FreeMessageHandle((c*)(void*)messageOut);
	}

	[DebuggerStepThrough]
	internal static c* AllocateMessageHandle(c* pThis)
	{
		// The handle starts with a null target. Its raw value is written into the first four bytes
		// of pThis, which SetMessage, GetMessage and FreeMessageHandle read back.
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)pThis = (int)intPtr.ToPointer();
		return pThis;
	}

	[DebuggerStepThrough]
	internal static void FreeMessageHandle(c* pThis)
	{
		// After Free the slot is set to 0 to mark that it holds no handle.
		IntPtr intPtr = new IntPtr(*(int*)pThis);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)pThis = 0;
	}

	[DebuggerStepThrough]
	internal static c* SetMessage(c* pThis, string message)
	{
		IntPtr intPtr = new IntPtr(*(int*)pThis);
		GCHandle gCHandle = (GCHandle)intPtr;
		// One handle per object is reused; each call replaces the previous string as its target.
		gCHandle.Target = message;
		return pThis;
	}

	internal static string GetMessage(c* pThis)
	{
		IntPtr intPtr = new IntPtr(*(int*)pThis);
		GCHandle gCHandle = (GCHandle)intPtr;
		// Returns null if no message was set since allocation, because the handle starts with a
		// null target.
		return (string)gCHandle.Target;
	}

	internal static void RegisterAppDomainCleanup()
	{
		_atexit_m_appdomain(&jv);
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureReady()
	{
		// Calls js() only when jt() first reports false, then asks jt() again, so the result
		// reflects the state after the attempt.
		if (!jt())
		{
			js();
		}
		return jt();
	}

	[DebuggerStepThrough]
	internal static int _initatexit_m()
	{
		bool flag = true;
		int num = 0;
		// Allocates the 128-byte table only when EnsureReady returns true and returns 1 in that
		// case, 0 otherwise. The value stored is the one returned by _encode_pointer, not the raw
		// allocation.
		if (EnsureReady() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			dl = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			dm = dl;
			dk = 32u;
			num = 1;
		}
		return num;
	}

	[DebuggerStepThrough]
	internal static int _initatexit_app_domain()
	{
		bool flag = true;
		if (EnsureReady() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			// Begin and end start equal, so the list is empty, and 32 is recorded as its size: 128
			// bytes at 4 bytes per slot.
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ValueType HandleToValue(b.h* pObj)
	{
		// A zero first int means no handle and yields null; any other value is rebuilt as a
		// GCHandle and returned boxed as a ValueType.
		uint num = (uint)(*(int*)pObj);
		if (num != 0)
		{
			IntPtr intPtr = new IntPtr(num);
			return GCHandle.FromIntPtr(intPtr);
		}
		return null;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(b.ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	internal static delegate*<void*> GetFunctionAddress(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = GetThisModuleHandle();
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}

	internal static void Destruct(tvmet.n* pThis)
	{
	}

	/// <summary>
	/// Returns result unchanged; pThis is not read.
	/// </summary>
	internal static HPSLegacyApi* GetApiResult(HPSLegacyApi* result, HPSLegacyApi* pThis)
	{
		return result;
	}

	internal static void TerminateHPSApiObject()
	{
		// ec is cleared only after km and delete, so later calls skip this block.
		// ApiManager.RemoveInstance runs on every call, even when ec is already null.
		if (ec != null)
		{
			HPSLegacyImplementation* gInstance = ec;
			km(ec);
			delete(gInstance);
			ec = null;
		}
		VxLegacyApi.ApiManager.RemoveInstance();
	}

	internal static void DoEvents(HPSLegacyImplementation* pThis)
	{
		// Byte 8 is the flag set by StartTrackerCalibration and StartProbeCalibration. When it is
		// set, the current OpenGL DC and rendering context are saved in int slots 3 and 4 (bytes
		// 12 and 16) before events are processed.
		if (*((byte*)pThis + 8) != 0)
		{
			*((int*)pThis + 3) = wglGetCurrentDC();
			*((int*)pThis + 4) = wglGetCurrentContext();
		}
		// Int slot 1 (bytes 4 to 7) holds the value passed to HPSLegacyBridge.Instance; every
		// forwarding method below reads it the same way.
		HPSLegacyBridge.Instance(*((int*)pThis + 1)).DoEvents();
		// The saved context is made current again only when a nonzero context was captured,
		// whatever the event processing left current.
		if (*((byte*)pThis + 8) != 0 && *((int*)pThis + 4) != 0)
		{
			wglMakeCurrent(*((int*)pThis + 3), (uint)*((int*)pThis + 4));
		}
	}

	internal static void DisconnectEvents(HPSLegacyImplementation* pThis)
	{
		HPSLegacyBridge.Instance(*((int*)pThis + 1)).DisconnectEvents();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsEventConnected(HPSLegacyImplementation* pThis)
	{
		return HPSLegacyBridge.Instance(*((int*)pThis + 1)).IsEventConnected();
	}

	/// <summary>
	/// SetCallbackN stores the pointer as an int in slot 10 + N, so SetCallback1 writes bytes 44 to
	/// 47 and SetCallback13 writes bytes 92 to 95. Each call overwrites the previous pointer, and
	/// nothing is invoked here.
	/// </summary>
	internal static void SetCallback1(HPSLegacyImplementation* pThis, HPSCallbackBase* ppCallback)
	{
		*((int*)pThis + 11) = (int)ppCallback;
	}

	internal static void SetCallback2(HPSLegacyImplementation* pThis, HPSCallbackBase* ppCallback)
	{
		*((int*)pThis + 12) = (int)ppCallback;
	}

	internal static void SetCallback3(HPSLegacyImplementation* pThis, HPSCallbackBase* ppCallback)
	{
		*((int*)pThis + 13) = (int)ppCallback;
	}

	internal static void SetCallback4(HPSLegacyImplementation* pThis, HPSCallbackBase* ppCallback)
	{
		*((int*)pThis + 14) = (int)ppCallback;
	}

	internal static void SetCallback5(HPSLegacyImplementation* pThis, HPSCallbackBase* ppCallback)
	{
		*((int*)pThis + 15) = (int)ppCallback;
	}

	internal static void SetCallback6(HPSLegacyImplementation* pThis, HPSCallbackBase* ppCallback)
	{
		*((int*)pThis + 16) = (int)ppCallback;
	}

	internal static void SetCallback7(HPSLegacyImplementation* pThis, HPSCallbackBase* ppCallback)
	{
		*((int*)pThis + 17) = (int)ppCallback;
	}

	internal static void SetCallback8(HPSLegacyImplementation* pThis, HPSCallbackBase* ppCallback)
	{
		*((int*)pThis + 18) = (int)ppCallback;
	}

	internal static void SetCallback9(HPSLegacyImplementation* pThis, HPSCallbackBase* ppCallback)
	{
		*((int*)pThis + 19) = (int)ppCallback;
	}

	internal static void SetCallback10(HPSLegacyImplementation* pThis, HPSCallbackBase* ppCallback)
	{
		*((int*)pThis + 20) = (int)ppCallback;
	}

	internal static void SetCallback11(HPSLegacyImplementation* pThis, HPSCallbackBase* ppCallback)
	{
		*((int*)pThis + 21) = (int)ppCallback;
	}

	internal static void SetCallback12(HPSLegacyImplementation* pThis, HPSCallbackBase* ppCallback)
	{
		*((int*)pThis + 22) = (int)ppCallback;
	}

	internal static void SetCallback13(HPSLegacyImplementation* pThis, HPSCallbackBase* ppCallback)
	{
		*((int*)pThis + 23) = (int)ppCallback;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDiagnosticModeEnabled(HPSLegacyImplementation* pThis)
	{
		return HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().IsDiagnosticModeEnable();
	}

	internal static void EnableDiagnosticMode(HPSLegacyImplementation* pThis)
	{
		HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().EnableDiagnosticMode();
	}

	internal static void DisableDiagnosticMode(HPSLegacyImplementation* pThis)
	{
		HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().DisableDiagnosticMode();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsTrackerCreated(HPSLegacyImplementation* pThis)
	{
		return HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().IsTrackerCreated();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsTrackerCalibrationPossible(HPSLegacyImplementation* pThis)
	{
		// Returns false when the configuration form has no tracker manager GUI, before the second
		// lookup is made.
		if (HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui() == null)
		{
			return false;
		}
		return HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().IsTrackerCalibrationPossible();
	}

	/// <summary>
	/// Sets the byte-8 flag and saves the current DC and context before the GUI opens. The flag is
	/// left set, so later DoEvents calls also save and restore. Byte 21 is set here;
	/// StartProbeCalibration sets byte 22 instead.
	/// </summary>
	internal static void StartTrackerCalibration(HPSLegacyImplementation* pThis)
	{
		*((byte*)pThis + 8) = 1;
		*((int*)pThis + 3) = wglGetCurrentDC();
		*((int*)pThis + 4) = wglGetCurrentContext();
		*((byte*)pThis + 21) = 1;
		// The GUI is maximized and shown in TrackerCalibrationOnly mode, calibration runs, then
		// the maximized state is dropped. The context saved above is made current again at the end
		// if it was nonzero.
		HPSLegacyBridge.Instance(*((int*)pThis + 1)).SetGuiMaximized(pMaximized: true);
		HPSLegacyBridge.Instance(*((int*)pThis + 1)).ShowGui(IxviMex.DisplayMode.TrackerCalibrationOnly, pFitToScreen: false);
		HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().StartTrackerCalibration();
		HPSLegacyBridge.Instance(*((int*)pThis + 1)).SetGuiMaximized(pMaximized: false);
		if (*((byte*)pThis + 8) != 0 && *((int*)pThis + 4) != 0)
		{
			wglMakeCurrent(*((int*)pThis + 3), (uint)*((int*)pThis + 4));
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsViewImagePossible(HPSLegacyImplementation* pThis)
	{
		if (HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui() == null)
		{
			return false;
		}
		return HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().IsViewImagePossible();
	}

	internal static void ShowTrackerViewImage(HPSLegacyImplementation* pThis)
	{
		if (HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui() != null)
		{
			HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().ShowTrackerViewImgForm(null);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsReferenceDetected(HPSLegacyImplementation* pThis)
	{
		// True only when the reference detection status form is in the Docked state; every other
		// state gives false.
		return HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().GetReferenceDetectionStatusState() == UtilitiesGui.StatusFormState.Docked;
	}

	/// <summary>
	/// Writes the four colour components as 32-bit ints at byte offsets 0, 4, 8 and 12, in A, R, G,
	/// B order. GetTrackerStatusColor is called once per component.
	/// </summary>
	internal static void GetTrackerStatusColor(HPSLegacyImplementation* pThis, a.aa* ppColor)
	{
		*(int*)ppColor = HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().GetTrackerStatusColor().A;
		*(int*)((byte*)ppColor + 4) = HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().GetTrackerStatusColor().R;
		*(int*)((byte*)ppColor + 8) = HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().GetTrackerStatusColor().G;
		*(int*)((byte*)ppColor + 12) = HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().GetTrackerStatusColor()
			.B;
	}

	internal static HPSLegacyApi.ReferenceMode.Type GetReferenceMode(HPSLegacyImplementation* pThis)
	{
		// Without a valid scan the result is Scanner. With one, Probing maps to Probe and Clamping
		// to Clamping, while Scanner or any other mode ends up as Scanner.
		if (HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().IsScanValid())
		{
			ReferencingMode.Mode mode = agw((Scan*)(void*)HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetScan());
			switch (mode)
			{
			case ReferencingMode.Mode.Scanner:
				break;
			case ReferencingMode.Mode.Probing:
				return HPSLegacyApi.ReferenceMode.Type.Probe;
			default:
				return (mode == ReferencingMode.Mode.Clamping) ? HPSLegacyApi.ReferenceMode.Type.Clamping : HPSLegacyApi.ReferenceMode.Type.Scanner;
			}
		}
		return HPSLegacyApi.ReferenceMode.Type.Scanner;
	}

	internal static void OpenPositioningFeatures(HPSLegacyImplementation* pThis)
	{
		HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().OpenPositioningFeatures();
	}

	internal static void SavePositioningFeatures(HPSLegacyImplementation* pThis)
	{
		HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().SavePositioningFeatures();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSensorReady(HPSLegacyImplementation* pThis)
	{
		return HPSLegacyBridge.Instance(*((int*)pThis + 1)).IsSensorReady();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSensorOptimal(HPSLegacyImplementation* pThis)
	{
		return HPSLegacyBridge.Instance(*((int*)pThis + 1)).IsSensorOptimal();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDetectBad(HPSLegacyImplementation* pThis)
	{
		return HPSLegacyBridge.Instance(*((int*)pThis + 1)).IsDetectBad();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDetectPoor(HPSLegacyImplementation* pThis)
	{
		return HPSLegacyBridge.Instance(*((int*)pThis + 1)).IsDetectPoor();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsProbeCalibrationPossible(HPSLegacyImplementation* pThis)
	{
		if (HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui() == null)
		{
			return false;
		}
		return HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().IsProbeCalibrationPossible();
	}

	/// <summary>
	/// Follows the same save, maximize, show, run, unmaximize and restore sequence as
	/// StartTrackerCalibration, with ProbeCalibrationOnly mode and pTipIndex passed through
	/// unchanged; byte 22 is set instead of 21.
	/// </summary>
	internal static void StartProbeCalibration(HPSLegacyImplementation* pThis, int pTipIndex)
	{
		*((byte*)pThis + 8) = 1;
		*((int*)pThis + 3) = wglGetCurrentDC();
		*((int*)pThis + 4) = wglGetCurrentContext();
		*((byte*)pThis + 22) = 1;
		HPSLegacyBridge.Instance(*((int*)pThis + 1)).SetGuiMaximized(pMaximized: true);
		HPSLegacyBridge.Instance(*((int*)pThis + 1)).ShowGui(IxviMex.DisplayMode.ProbeCalibrationOnly, pFitToScreen: false);
		HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().StartProbeCalibration(pTipIndex);
		HPSLegacyBridge.Instance(*((int*)pThis + 1)).SetGuiMaximized(pMaximized: false);
		if (*((byte*)pThis + 8) != 0 && *((int*)pThis + 4) != 0)
		{
			wglMakeCurrent(*((int*)pThis + 3), (uint)*((int*)pThis + 4));
		}
	}

	/// <summary>
	/// Each tracker probe status maps to the API value of the same name. A missing tracker manager
	/// GUI or an unlisted status gives NotAvailable.
	/// </summary>
	internal static HPSLegacyApi.ProbeStatus.Type GetProbeStatus(HPSLegacyImplementation* pThis)
	{
		if (HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui() != null)
		{
			switch (HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().GetProbingStatus())
			{
			case TrackerGui.ProbeStatus.NotAvailable:
				return HPSLegacyApi.ProbeStatus.Type.NotAvailable;
			case TrackerGui.ProbeStatus.NotCalibrated:
				return HPSLegacyApi.ProbeStatus.Type.NotCalibrated;
			case TrackerGui.ProbeStatus.NotDetected:
				return HPSLegacyApi.ProbeStatus.Type.NotDetected;
			case TrackerGui.ProbeStatus.Healthy:
				return HPSLegacyApi.ProbeStatus.Type.Healthy;
			case TrackerGui.ProbeStatus.Parked:
				return HPSLegacyApi.ProbeStatus.Type.Parked;
			case TrackerGui.ProbeStatus.PartiallyParked:
				return HPSLegacyApi.ProbeStatus.Type.PartiallyParked;
			case TrackerGui.ProbeStatus.MissingMarkers:
				return HPSLegacyApi.ProbeStatus.Type.MissingMarkers;
			case TrackerGui.ProbeStatus.TooCloseToToolshed:
				return HPSLegacyApi.ProbeStatus.Type.TooCloseToToolshed;
			case TrackerGui.ProbeStatus.LowAccuracy:
				return HPSLegacyApi.ProbeStatus.Type.LowAccuracy;
			case TrackerGui.ProbeStatus.TooCloseToSensor:
				return HPSLegacyApi.ProbeStatus.Type.TooCloseToSensor;
			case TrackerGui.ProbeStatus.TooCloseToTracker:
				return HPSLegacyApi.ProbeStatus.Type.TooCloseToTracker;
			case TrackerGui.ProbeStatus.Controlled:
				return HPSLegacyApi.ProbeStatus.Type.Controlled;
			case TrackerGui.ProbeStatus.DebugData:
				return HPSLegacyApi.ProbeStatus.Type.DebugData;
			}
		}
		return HPSLegacyApi.ProbeStatus.Type.NotAvailable;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsProbeDetected(HPSLegacyImplementation* pThis)
	{
		return HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().GetProbeDetectionStatusState() == UtilitiesGui.StatusFormState.Docked;
	}

	internal static void GetProbingStatusColor(HPSLegacyImplementation* pThis, a.aa* ppColor)
	{
		*(int*)ppColor = HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().GetProbingStatusColor().A;
		*(int*)((byte*)ppColor + 4) = HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().GetProbingStatusColor().R;
		*(int*)((byte*)ppColor + 8) = HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().GetProbingStatusColor().G;
		*(int*)((byte*)ppColor + 12) = HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().GetProbingStatusColor()
			.B;
	}

	internal static HPSLegacyApi.ProbingMode.Type GetProbingMode(HPSLegacyImplementation* pThis)
	{
		// The two modes are swapped on the way out: tracker Master is reported as API Slave, and
		// any other tracker mode as API Master. SetProbingMode applies the same swap in the other
		// direction.
		return (HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().GetProbingMode() == TrackerGui.ProbingMode.Master) ? HPSLegacyApi.ProbingMode.Type.Slave : HPSLegacyApi.ProbingMode.Type.Master;
	}

	internal static void SetProbingMode(HPSLegacyImplementation* pThis, HPSLegacyApi.ProbingMode.Type pMode)
	{
		// API Slave sets tracker Master, hides the scan GUI if it is visible, then shows it in
		// ScanWithParameters mode fitted to the screen. API Master sets tracker Slave and only
		// hides the GUI. Any other value changes nothing.
		if (pMode == HPSLegacyApi.ProbingMode.Type.Slave)
		{
			HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().SetProbingMode(TrackerGui.ProbingMode.Master);
			if (HPSLegacyBridge.Instance(*((int*)pThis + 1)).IsScanGuiVisible())
			{
				HPSLegacyBridge.Instance(*((int*)pThis + 1)).HideGui();
			}
			HPSLegacyBridge.Instance(*((int*)pThis + 1)).ShowGui(IxviMex.DisplayMode.ScanWithParameters, pFitToScreen: true);
		}
		else if (pMode == HPSLegacyApi.ProbingMode.Type.Master)
		{
			HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().SetProbingMode(TrackerGui.ProbingMode.Slave);
			if (HPSLegacyBridge.Instance(*((int*)pThis + 1)).IsScanGuiVisible())
			{
				HPSLegacyBridge.Instance(*((int*)pThis + 1)).HideGui();
			}
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsRigidBodyCreationStarted(HPSLegacyImplementation* pThis)
	{
		return HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().IsRigidBodyCreationStarted();
	}

	internal static void ShowTrackerConfiguration(HPSLegacyImplementation* pThis, [MarshalAs(UnmanagedType.U1)] bool pShow)
	{
		// Showing the configuration form requires InvokeSuperUserMode to return true, while hiding
		// needs no such check. Nothing happens without a tracker manager GUI.
		if (HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui() != null)
		{
			if (pShow)
			{
				if (HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().InvokeSuperUserMode())
				{
					HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().ShowTrackerConfigurationForm(null);
				}
			}
			else
			{
				HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().HideTrackerConfigurationForm();
			}
		}
	}

	internal static void ShowProbeAndTips(HPSLegacyImplementation* pThis, [MarshalAs(UnmanagedType.U1)] bool pShow)
	{
		if (HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui() != null)
		{
			if (pShow)
			{
				HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().ShowProbeAndTipsForm(null, true);
			}
			else
			{
				HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().HideProbeAndTipsForm(true);
			}
		}
	}

	/// <summary>
	/// Returns false only when there is no tracker manager GUI; otherwise the index is passed on as
	/// given and true is returned.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool SetActiveTip(HPSLegacyImplementation* pThis, int pIndex)
	{
		if (HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui() == null)
		{
			return false;
		}
		HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().SetActiveTipIndex(pIndex);
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool SetActiveTip(HPSLegacyImplementation* pThis, char* ppName, float pDiameter, [MarshalAs(UnmanagedType.U1)] bool pBended)
	{
		if (HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui() == null)
		{
			return false;
		}
		// ppName must point to a null-terminated UTF-16 string, which new string(char*) reads. The
		// result is true whenever a tracker manager GUI exists, whatever ActivateTip does.
		string text = new string(ppName);
		HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().ActivateTip(text, pDiameter, pBended);
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool RemoveTip(HPSLegacyImplementation* pThis, char* ppName)
	{
		if (HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui() == null)
		{
			return false;
		}
		string text = new string(ppName);
		// Returns false when no tip has this name; otherwise the index to remove is looked up by
		// the same name.
		if (!HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().IsProbeTipAlreadyExist(text))
		{
			return false;
		}
		TrackerGui.TrackerManagerGui trackerManagerGui = HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui();
		// The tip template is not updated (false); true is returned once the call completes
		// whatever the tip manager decided.
		HPSLegacyBridge.Instance(*((int*)pThis + 1)).GetConfigurationGuiForm().GetTrackerManagerGui().RemoveTip(trackerManagerGui.GetTipIndexFromName(text), pUpdateTemplate: false);
		return true;
	}
}
