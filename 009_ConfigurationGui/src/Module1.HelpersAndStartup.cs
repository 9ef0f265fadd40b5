/*
 * Manages raw memory blocks, computes field and element addresses, and tracks module load and
 * unload state. The block helpers (aiw, aiy, ajc and both air overloads) share one layout: each
 * block starts with a 4-byte header word, and the pointer handed out sits just past it. A header
 * of all ones marks a block from aiw; any other value makes freeing start four bytes earlier. The
 * accessors use fixed byte offsets that assume 4-byte pointers. The startup code shares the
 * counter zc and several flags, keeps load-failure messages in GCHandle slots, and sets up
 * exit-callback lists.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Reads the allocator pointer from the first field of e. When it is zero, ppBlocks goes to
	/// agg. Otherwise the heap handle is read from that allocator and HeapFree gets the block's
	/// start. That start is ppBlocks - 4 when the word before ppBlocks is all ones, and ppBlocks -
	/// 8 for any other value.
	/// </summary>
	internal unsafe static void air(ob* e, MetaPoint2d** ppBlocks)
	{
		uint num = *(uint*)e;
		if (num == 0)
		{
			agg(ppBlocks);
		}
		else
		{
			uint* ptr = (uint*)((byte*)ppBlocks - 4);
			if (*ptr == uint.MaxValue)
			{
				HeapFree(*(void**)num, 0u, ptr);
			}
			else
			{
				HeapFree(*(void**)num, 0u, (byte*)ptr - 4);
			}
		}
	}

	internal unsafe static void ait(MetaPoint2d* e)
	{
	}

	/// <summary>
	/// Resets the ob at e. The zero first field makes both air overloads send blocks to agg instead
	/// of HeapFree, and the field at offset 32 starts at -1.
	/// </summary>
	internal unsafe static ob* aiu(ob* e)
	{
		*(int*)e = 0;
		*(int*)((byte*)e + 8) = 0;
		*(int*)((byte*)e + 12) = 0;
		*(int*)((byte*)e + 16) = 0;
		*(int*)((byte*)e + 20) = 1024;
		*(int*)((byte*)e + 24) = 10;
		*(int*)((byte*)e + 28) = 0;
		*(int*)((byte*)e + 4) = 0;
		*(int*)((byte*)e + 32) = -1;
		return e;
	}

	internal unsafe static void aiv(ob* e)
	{
		aja(e);
	}

	/// <summary>
	/// Requests pSize * 4 + 8 bytes, writes all ones into the first word and returns the address
	/// just past it, so the free helpers release from ptr - 4. For example, pSize 10 requests 48
	/// bytes and returns base + 4.
	/// </summary>
	internal unsafe static MetaPoint2d** aiw(HeapAllocator* e, uint pSize)
	{
		void* ptr = HeapAlloc(*(void**)e, 0u, pSize * 4 + 8u);
		*(int*)ptr = -1;
		ptr = (byte*)ptr + 4;
		return (MetaPoint2d**)ptr;
	}

	internal unsafe static void aiy(HeapAllocator* e, MetaPoint2d** ppPointer)
	{
		uint* ptr = (uint*)((byte*)ppPointer - 4);
		if (*ptr == uint.MaxValue)
		{
			HeapFree(*(void**)e, 0u, ptr);
		}
		else
		{
			HeapFree(*(void**)e, 0u, (byte*)ptr - 4);
		}
	}

	/// <summary>
	/// Uses the same release rule as the two-argument air, but reads the block pointer from offset
	/// 4 of e.
	/// </summary>
	internal unsafe static void air(ob* e)
	{
		uint num = *(uint*)e;
		if (num == 0)
		{
			agg(*(void**)((byte*)e + 4));
		}
		else
		{
			uint* ptr = (uint*)(*(byte**)((byte*)e + 4) - 4);
			if (*ptr == uint.MaxValue)
			{
				HeapFree(*(void**)num, 0u, ptr);
			}
			else
			{
				HeapFree(*(void**)num, 0u, (byte*)ptr - 4);
			}
		}
	}

	internal unsafe static void ajc(HeapAllocator* e, MetaPoint2d* ppPointer)
	{
		uint* ptr = (uint*)((byte*)ppPointer - 4);
		if (*ptr == uint.MaxValue)
		{
			HeapFree(*(void**)e, 0u, ptr);
		}
		else
		{
			HeapFree(*(void**)e, 0u, (byte*)ptr - 4);
		}
	}

	internal unsafe static float* ajd(tvmet.bp* e, uint i)
	{
		return (float*)((byte*)e + i * 4);
	}

	internal unsafe static void aje(tvmet.bp* e)
	{
	}

	internal unsafe static MetaPoint2d* ajf(MetaPoint2d* e)
	{
		*(int*)((byte*)e + 8) = 0;
		return e;
	}

	internal unsafe static tvmet.bp* ajg(tvmet.bp* e)
	{
		return e;
	}

	internal unsafe static MetaInformation* ajh(MetaInformation* e, uint pWord)
	{
		*(int*)e = (int)pWord;
		return e;
	}

	internal unsafe static float* aji(MetaPoint2d* e, int pIndex)
	{
		return (float*)((byte*)e + pIndex * 4);
	}

	internal unsafe static float* ajj(tvmet.bp* e, uint i)
	{
		return (float*)((byte*)e + i * 4);
	}

	internal unsafe static stlp_priv.hc* ajl(stlp_std.ha* e, stlp_priv.hc* i)
	{
		*(int*)i = *(int*)((byte*)e + 8);
		return i;
	}

	/// <summary>
	/// Writes the node e held into i, then moves e on through ayt, so the caller gets the old
	/// position while e has advanced; j is not read.
	/// </summary>
	internal unsafe static stlp_priv.hc* ajm(stlp_priv.hc* e, stlp_priv.hc* i, int j)
	{
		uint num = *(uint*)e;
		*(int*)i = (int)num;
		*(int*)e = (int)ayt((stlp_priv._Rb_tree_node_base*)num);
		return i;
	}

	internal unsafe static stlp_priv.hc* ajn(stlp_priv.he* e, stlp_priv.hc* i)
	{
		*(int*)i = *(int*)((byte*)e + 8);
		return i;
	}

	[SpecialName]
	internal unsafe static stlp_priv.hc* ael(stlp_priv.hc* e, stlp_priv.hc* __it)
	{
		*(int*)e = *(int*)__it;
		return e;
	}

	internal unsafe static stlp_priv.hc* ajm(stlp_priv.hc* e)
	{
		*(int*)e = (int)ayt(*(stlp_priv._Rb_tree_node_base**)e);
		return e;
	}

	internal unsafe static stlp_priv._Rb_tree_node_base** ajo(stlp_priv.he* e)
	{
		return (stlp_priv._Rb_tree_node_base**)((byte*)e + 8);
	}

	internal unsafe static void ajp(ck* e, ck.FeatureState.Type pState)
	{
		*(int*)((byte*)e + 40) = (int)pState;
	}

	internal unsafe static ck.FeatureState.Type ajq(ck* e)
	{
		return (ck.FeatureState.Type)(*(int*)((byte*)e + 40));
	}

	internal unsafe static MetaInformation* ajr(ck* e)
	{
		return (MetaInformation*)((byte*)e + 48);
	}

	/// <summary>
	/// Stores the values row by row, two per row: element (i, j) sits at byte (i * 2 + j) * 4, so
	/// (1, 0) is at byte 8 and (1, 1) at byte 12.
	/// </summary>
	internal unsafe static float* ajs(tvmet.oy* e, uint i, uint j)
	{
		return (float*)((byte*)e + (i * 2 + j) * 4);
	}

	internal unsafe static BgrPixel* ajt(nh* e)
	{
		return *(BgrPixel**)e;
	}

	/// <summary>
	/// Pixels are 3 bytes each, and the int at offset 4 is the row length in pixels. With a row
	/// length of 640, pixel (2, 1) is at byte (1 * 640 + 2) * 3 = 1926.
	/// </summary>
	internal unsafe static BgrPixel* aju(nh* e, uint pX, uint pY)
	{
		return (BgrPixel*)((byte*)*(BgrPixel**)e + ((int)pY * *(int*)((byte*)e + 4) + (int)pX) * 3);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ajv()
	{
		int num;
		if (__native_dllmain_reason != uint.MaxValue)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return (byte)num != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ajw()
	{
		return __native_dllmain_reason == 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ajx()
	{
		return __native_dllmain_reason == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ajy()
	{
		int num;
		if (__native_vcclrit_reason != uint.MaxValue)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return (byte)num != 0;
	}

	/// <summary>
	/// Returns true when no dllmain reason is recorded or when a vcclrit reason is. Otherwise it
	/// returns true only for a dllmain reason other than 0 and 1, so reason 2 gives true and reason
	/// 1 gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ajz()
	{
		if ((byte)((__native_dllmain_reason != uint.MaxValue) ? 1 : 0) == 0)
		{
			return true;
		}
		if ((byte)((__native_vcclrit_reason != uint.MaxValue) ? 1 : 0) != 0)
		{
			return true;
		}
		int num;
		if (__native_dllmain_reason != 1 && __native_dllmain_reason != 0)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return (byte)num != 0;
	}

	internal unsafe static int aka(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool akd()
	{
		int num;
		if ((akb() && !yz) || (akc() && !zb && __native_startup_state == __enative_startup_state.__uninitialized))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return (byte)num != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ake()
	{
		return za;
	}

	internal static void akg()
	{
		yr = 0;
	}

	internal static void akh()
	{
		yh = 0;
	}

	internal static void aki()
	{
		ym = false;
	}

	internal static void akj()
	{
		yu = b.Progress.State.Uninitialized;
	}

	internal static void akk()
	{
		yp = b.Progress.State.Uninitialized;
	}

	internal static void akl()
	{
		yx = b.Progress.State.Uninitialized;
	}

	internal static void akm()
	{
		yk = b.Progress.State.Uninitialized;
	}

	internal unsafe static void ako(b.LanguageSupport* e)
	{
		ale((pi*)e, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		akf();
	}

	[DebuggerStepThrough]
	internal unsafe static void aks(b.LanguageSupport* e)
	{
		ale((pi*)e, "The C++ module failed to load during registration for the unload events.\n");
		baa(akx);
	}

	internal static void aku()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs _exit_callback and clears yz. _cexit and the reset of __native_startup_state happen
	/// only while zk is set, and zk is then cleared so a second call skips them. Returns 0 whatever
	/// cookie is.
	/// </summary>
	internal unsafe static int akv(void* cookie)
	{
		_exit_callback();
		yz = false;
		if (zk)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			zk = false;
		}
		zb = false;
		return 0;
	}

	/// <summary>
	/// Interlocked.Exchange lets only the first caller with nonzero yr through until akh resets yh.
	/// zc is decremented before _app_exit_callback, and akw runs only if that decrement reached
	/// zero; for example, zc 1 becomes 0 and akw follows the callback.
	/// </summary>
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void akx(object source, EventArgs arguments)
	{
		if (yr != 0 && System.Threading.Interlocked.Exchange(ref yh, 1) == 0)
		{
			bool flag = System.Threading.Interlocked.Decrement(ref zc) == 0;
			_app_exit_callback();
			if (flag)
			{
				akw();
			}
		}
	}

	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void aky(b.LanguageSupport* e, Exception innerException)
	{
		try
		{
			bool flag = System.Threading.Interlocked.Decrement(ref zc) == 0;
			aku();
			if (flag)
			{
				akw();
			}
		}
		catch (Exception ex)
		{
			azz(innerException, ex);
		}
	}

	/// <summary>
	/// The increment of zc happens in the finally of an empty constrained region, so a thread abort
	/// cannot separate it from setting flag. The catch undoes the increment through aky only when
	/// it happened, then passes the stored message and the exception to azx.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void akz(b.LanguageSupport* e)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			ale((pi*)e, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				System.Threading.Interlocked.Increment(ref zc);
				flag = true;
			}
			akt(e);
		}
		catch (Exception ex)
		{
			if (flag)
			{
				aky(e, ex);
			}
			azx(alf((pi*)e), ex);
		}
	}

	internal unsafe static b.LanguageSupport* ala(b.LanguageSupport* e)
	{
		alc((pi*)e);
		return e;
	}

	internal unsafe static void alb(b.LanguageSupport* e)
	{
		ald((pi*)e);
	}

	/// <summary>
	/// Stores a new handle with a null target in the first slot of e. ale, alf and ald read it back
	/// from there as a 32-bit value.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static pi* alc(pi* e)
	{
		IntPtr intPtr = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(void**)e = (void*)intPtr;
		return e;
	}

	[DebuggerStepThrough]
	internal unsafe static void ald(pi* e)
	{
		IntPtr value = new IntPtr(*(int*)e);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)value;
		gCHandle.Free();
		*(int*)e = 0;
	}

	[DebuggerStepThrough]
	internal unsafe static pi* ale(pi* e, string t)
	{
		IntPtr value = new IntPtr(*(int*)e);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)value;
		gCHandle.Target = t;
		return e;
	}

	internal unsafe static string alf(pi* e)
	{
		IntPtr value = new IntPtr(*(int*)e);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)value;
		return (string)gCHandle.Target;
	}

	internal unsafe static void all()
	{
		_atexit_m_appdomain(&alm);
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool alp()
	{
		if (!ali())
		{
			alh();
		}
		return ali();
	}

	/// <summary>
	/// Sets up an empty exit list: 128 bytes of unmanaged memory hold 32 slots of 4 bytes, and
	/// begin (zr) equals end (zs). The pointer is stored encoded. Returns 1 on success and 0 when
	/// alp fails.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		if (alp() == flag)
		{
			IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
			zr = (delegate*<void>*)_encode_pointer((void*)intPtr);
			zs = zr;
			zq = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Performs the same setup for the app-domain list, but returns 1 even when alp fails and
	/// nothing is allocated.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		bool flag = true;
		if (alp() == flag)
		{
			IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer((void*)intPtr);
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal unsafe static void alq(b.pm* e, object value)
	{
		*(int*)e = 0;
		alu(e, value);
	}

	[DebuggerStepThrough]
	internal unsafe static ValueType alt(b.pm* e)
	{
		uint num = (uint)(*(int*)e);
		if (num != 0)
		{
			IntPtr value = new IntPtr(num);
			return (ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(value).Target;
		}
		return null;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle alv()
	{
		return typeof(b.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the pointer value as a metadata token in this module, resolves it and returns that
	/// method's native entry point.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> alw(delegate*<void*> methodToken)
	{
		RuntimeMethodHandle methodHandle = alv().ResolveMethodHandle((int)(void*)methodToken);
		IntPtr functionPointer = methodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
