using System;
using System.Runtime.InteropServices;

// The native functions and module state that Module1's entry points use and that the decompiled
// files do not declare. The engine's functions go to the engine (VxLegacyApi.Module1 in
// stubs/Engine); the OpenGL context calls to the OpenGL stand-in; the C runtime's module start-up,
// which only Module1 itself reaches, comes from the C library as the other parts' modules declare
// it, and is never reached. The API objects' own native code that ends a bridge is written here.
internal unsafe partial class Module1
{
	internal enum __enative_startup_state
	{
		__uninitialized,
		__initializing,
		__initialized
	}

	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state;
	internal static delegate*<void>* __onexitbegin_app_domain;
	internal static delegate*<void>* __onexitend_app_domain;
	internal static uint __exit_list_size_app_domain;
	internal static delegate*<void>* dl;
	internal static delegate*<void>* dm;
	internal static uint dk;
	internal static bool cy;
	internal static bool da;
	internal static bool cl;
	internal static bool de;
	internal static int cq;
	internal static int cg;
	internal static int db;
	internal static b.Progress.State ct;
	internal static b.Progress.State co;
	internal static b.Progress.State cw;
	internal static b.Progress.State cj;

	/// <summary>The one legacy probing API object and the one legacy tracking API object of the process, set by the host's factory.</summary>
	internal static HPSLegacyImplementation* ec;
	internal static VxTrackingLegacyApiImplementation* ie;

	[DllImport("libc", EntryPoint = "_encode_pointer")]
	internal static extern void* _encode_pointer(void* ppPointer);
	[DllImport("libc", EntryPoint = "_app_exit_callback")]
	internal static extern void _app_exit_callback();
	[DllImport("libc", EntryPoint = "_exit_callback")]
	internal static extern void _exit_callback();
	[DllImport("libc", EntryPoint = "_cexit")]
	internal static extern void _cexit();
	[DllImport("libc", EntryPoint = "_atexit_m_appdomain")]
	internal static extern int _atexit_m_appdomain(delegate*<void> ppFunction);
	[DllImport("libc", EntryPoint = "il")]
	internal static extern bool il();
	[DllImport("libc", EntryPoint = "im")]
	internal static extern bool im();
	[DllImport("libc", EntryPoint = "ip")]
	internal static extern void ip();
	[DllImport("libc", EntryPoint = "jh")]
	internal static extern void jh();
	[DllImport("libc", EntryPoint = "jt")]
	internal static extern bool jt();
	[DllImport("libc", EntryPoint = "js")]
	internal static extern void js();
	[DllImport("libc", EntryPoint = "jv")]
	internal static extern void jv();
	[DllImport("libc", EntryPoint = "je")]
	internal static extern void je(b.LanguageSupport* e);
	[DllImport("libc", EntryPoint = "ago")]
	internal static extern void ago(EventHandler ppHandler);
	[DllImport("libc", EntryPoint = "agn")]
	internal static extern void agn([MarshalAs(UnmanagedType.IUnknown)] Exception ppInner, [MarshalAs(UnmanagedType.IUnknown)] Exception ppException);
	[DllImport("libc", EntryPoint = "agl")]
	internal static extern void agl(string ppMessage, [MarshalAs(UnmanagedType.IUnknown)] Exception ppException);

	/// <summary>C++ delete: the C library's free.</summary>
	[DllImport("libc", EntryPoint = "free")]
	internal static extern void delete(void* ppMemory);

	/// <summary>The plain release routine of the engine's blocks (free).</summary>
	[DllImport("libc", EntryPoint = "free")]
	internal static extern void ob(void* ppMemory);

	internal static int HeapFree(void* ppHeap, uint pFlags, void* ppMemory)
	{
		delete(ppMemory);
		return 1;
	}

	/// <summary>
	/// The calling thread's OpenGL device and rendering contexts (the OpenGL stand-in). The entry
	/// points keep them either in 32-bit slots or as pointers: the handle converts to both.
	/// </summary>
	internal struct GlHandle
	{
		internal IntPtr mValue;

		public static implicit operator int(GlHandle pHandle) { return (int)(long)pHandle.mValue; }
		public static implicit operator HDC__*(GlHandle pHandle) { return (HDC__*)pHandle.mValue; }
		public static implicit operator HGLRC__*(GlHandle pHandle) { return (HGLRC__*)pHandle.mValue; }
	}

	internal static GlHandle wglGetCurrentDC()
	{
		return new GlHandle { mValue = (IntPtr)Graphic.Wgl.wglGetCurrentDC() };
	}

	internal static GlHandle wglGetCurrentContext()
	{
		return new GlHandle { mValue = (IntPtr)Graphic.Wgl.wglGetCurrentContext() };
	}

	internal static int wglMakeCurrent(HDC__* pDC, HGLRC__* pContext)
	{
		return Graphic.Wgl.wglMakeCurrent(pDC, pContext);
	}

	internal static int wglMakeCurrent(int pDC, uint pContext)
	{
		return Graphic.Wgl.wglMakeCurrent((HDC__*)pDC, (HGLRC__*)pContext);
	}

	// The engine (VxLegacyApi.Module1 in stubs/Engine).
	internal static ScanSection* GetCurrentSection(Scan* e) { return VxLegacyApi.Module1.GetCurrentSection(e); }
	internal static bool IsSectionActive(ScanSection* e) { return VxLegacyApi.Module1.IsSectionActive(e); }
	internal static int GetSectionValue(ScanSection* e) { return VxLegacyApi.Module1.GetSectionValue(e); }
	internal static void* GetSectionPositioning(ScanSection* e) { return VxLegacyApi.Module1.GetSectionPositioning(e); }
	internal static void* GetScanCounters(Scan* e) { return VxLegacyApi.Module1.GetScanCounters(e); }
	internal static ScanCommand.PositioningStatus.Type GetScanPositioningStatus(Scan* e) { return VxLegacyApi.Module1.GetScanPositioningStatus(e); }
	internal static void ResetScan(Scan* e) { VxLegacyApi.Module1.ResetScan(e); }
	internal static void CreateScanSection(Scan* e) { VxLegacyApi.Module1.CreateScanSection(e); }
	internal static void GetSensorStandoff(Scan* e, double* prStandoff, bool* prIsValid) { VxLegacyApi.Module1.GetSensorStandoff(e, prStandoff, prIsValid); }
	internal static ReferencingMode.Mode agw(Scan* e) { return e->GetReferencingMode(); }
	internal static void* akc(Scan* e) { return VxLegacyApi.Module1.GetTrackingModels(e); }
	internal static void agg(void* e, uint pCount) { VxLegacyApi.Module1.ResizeTrackingModels(e, pCount); }
	internal static void* ahc(Scan* e) { return VxLegacyApi.Module1.GetCurrentSection(e); }
	internal static Octree* ahq(void* e) { return IxviMex.Module1.GetOctree((ScanSection*)e); }
	internal static void* ahu(Octree* e) { return VxLegacyApi.Module1.GetOctreeBox(e); }
	internal static void* ahw(Octree* e) { return VxLegacyApi.Module1.GetOctreeRange(e); }
	[DllImport("libc", EntryPoint = "adz")]
	internal static extern void adz(aw* e);
	[DllImport("libc", EntryPoint = "aeb")]
	internal static extern void aeb(be* e);

	/// <summary>Ends the legacy probing API object: its bridge is disposed (the object's memory is the caller's to free).</summary>
	internal static void km(HPSLegacyImplementation* e)
	{
		if (e->HPSLegacy != 0)
		{
			HPSLegacyBridge.Instance(e->HPSLegacy).Dispose();
			e->HPSLegacy = 0;
		}
	}

	/// <summary>Ends the legacy tracking API object: its bridge is disposed.</summary>
	internal static void aeu(VxTrackingLegacyApiImplementation* e)
	{
		if (e->mBridge != 0)
		{
			VxTrackingLegacyApiBridge.Instance(e->mBridge).Dispose();
			e->mBridge = 0;
		}
	}
}
