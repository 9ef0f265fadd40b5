/*
 * Gives the global-namespace Module1 class the startup and exit state fields, memory helpers and
 * native entry points its other code refers to. The helpers do no work of their own: each forwards
 * to the method of the same name in ConfigurationGui.Module1, or to its @new and delete. HeapAlloc
 * and HeapFree ignore the heap and the flags, so any block from either HeapAlloc overload can be
 * released by either HeapFree or by delete. Each extern binds by name to an export of "libc" on
 * its first call.
 */
using System;
using System.Runtime.InteropServices;
using ConfigurationGui;

// The native functions and module state that Module1's helpers use and that the decompiled files
// do not declare. The engine's functions go to the engine (ConfigurationGui.Module1); the C
// runtime's and the module's own native code, which only Module1 itself reaches, come from the C
// library as the other parts' modules declare them, and are never reached.
internal partial class Module1
{
	/// <summary>
	/// The values run in order __uninitialized, __initializing, __initialized; __uninitialized is
	/// 0, so it is what __native_startup_state holds before anything assigns it.
	/// </summary>
	internal enum __enative_startup_state
	{
		__uninitialized,
		__initializing,
		__initialized
	}

	/// <summary>
	/// Both reason fields start at uint.MaxValue rather than 0.
	/// </summary>
	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state;
	/// <summary>
	/// Pointers to runs of function pointers; they stay null until assigned.
	/// </summary>
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;
	internal unsafe static delegate*<void>* __onexitend_app_domain;
	internal static uint __exit_list_size_app_domain;
	internal unsafe static delegate*<void>* zr;
	internal unsafe static delegate*<void>* zs;
	internal static uint zq;
	internal static bool za;
	internal static bool zb;
	internal static bool yz;
	internal static bool zk;
	internal static bool ym;
	internal static int zc;
	internal static int yr;
	internal static int yh;
	internal static b.Progress.State yk;
	internal static b.Progress.State yp;
	internal static b.Progress.State yu;
	internal static b.Progress.State yx;

	/// <summary>
	/// Only pSize is used; the heap handle and flags are dropped.
	/// </summary>
	internal unsafe static void* HeapAlloc(int pHeap, uint pFlags, uint pSize)
	{
		return ConfigurationGui.Module1.@new(pSize);
	}

	/// <summary>
	/// Returns 1 on every call, whatever happens to the memory.
	/// </summary>
	internal unsafe static int HeapFree(int pHeap, uint pFlags, void* ppMemory)
	{
		ConfigurationGui.Module1.delete(ppMemory);
		return 1;
	}

	/// <summary>
	/// Overload for heaps passed as pointers; it behaves exactly like the int-handle version.
	/// </summary>
	internal unsafe static void* HeapAlloc(void* ppHeap, uint pFlags, uint pSize)
	{
		return ConfigurationGui.Module1.@new(pSize);
	}

	internal unsafe static int HeapFree(void* ppHeap, uint pFlags, void* ppMemory)
	{
		ConfigurationGui.Module1.delete(ppMemory);
		return 1;
	}

	/// <summary>
	/// The explicit ConfigurationGui.Module1 qualifier is required: an unqualified delete here
	/// would bind to this method itself and recurse without end.
	/// </summary>
	internal unsafe static void delete(void* ppMemory)
	{
		ConfigurationGui.Module1.delete(ppMemory);
	}

	internal unsafe static void agg(void* ppMemory)
	{
		ConfigurationGui.Module1.delete(ppMemory);
	}

	/// <summary>
	/// The qualified call reaches the same-named method of ConfigurationGui.Module1 rather than
	/// this one.
	/// </summary>
	internal unsafe static void asz(BoundingBox3d* e)
	{
		ConfigurationGui.Module1.asz(e);
	}

	internal unsafe static void avt(Pose3d* e)
	{
		ConfigurationGui.Module1.avt(e);
	}

	/// <summary>
	/// Library and entry point are resolved on the first call, so a missing "libc" or export throws
	/// DllNotFoundException or EntryPointNotFoundException only at that call.
	/// </summary>
	[DllImport("libc", EntryPoint = "_encode_pointer")]
	internal unsafe static extern void* _encode_pointer(void* ppPointer);
	[DllImport("libc", EntryPoint = "_app_exit_callback")]
	internal static extern void _app_exit_callback();
	[DllImport("libc", EntryPoint = "_exit_callback")]
	internal static extern void _exit_callback();
	[DllImport("libc", EntryPoint = "_cexit")]
	internal static extern void _cexit();
	[DllImport("libc", EntryPoint = "_atexit_m_appdomain")]
	internal unsafe static extern int _atexit_m_appdomain(delegate*<void> ppFunction);
	[DllImport("libc", EntryPoint = "amp")]
	internal unsafe static extern void amp(void* e, uint i);
	[DllImport("libc", EntryPoint = "aap")]
	internal unsafe static extern void aap(cb* e);
	[DllImport("libc", EntryPoint = "aao")]
	internal unsafe static extern void aao(ca* e);
	[DllImport("libc", EntryPoint = "aaq")]
	internal unsafe static extern void aaq(cd* e);
	[DllImport("libc", EntryPoint = "ayt")]
	internal unsafe static extern stlp_priv._Rb_tree_node_base* ayt(stlp_priv._Rb_tree_node_base* e);
	[DllImport("libc", EntryPoint = "aha")]
	internal unsafe static extern void aha(hn* e);
	[DllImport("libc", EntryPoint = "afp")]
	internal unsafe static extern void afp(hu* e);
	[DllImport("libc", EntryPoint = "ayb")]
	internal unsafe static extern void ayb(oc* e);
	[DllImport("libc", EntryPoint = "axf")]
	internal unsafe static extern void axf(TextureProjectionPrimitive* e);
	[DllImport("libc", EntryPoint = "aja")]
	internal unsafe static extern void aja(ob* e);
	[DllImport("libc", EntryPoint = "aij")]
	internal unsafe static extern void aij(ob* e, uint i);
	[DllImport("libc", EntryPoint = "ahm")]
	internal unsafe static extern tvmet.ag* ahm(tvmet.ag* lhs, tvmet.mr* rhs);
	[DllImport("libc", EntryPoint = "afn")]
	internal unsafe static extern void afn(hu* e, uint i);
	[DllImport("libc", EntryPoint = "afm")]
	internal unsafe static extern void afm(cb* e, uint i);
	[DllImport("libc", EntryPoint = "afl")]
	internal unsafe static extern void afl(ca* e, uint i);
	[DllImport("libc", EntryPoint = "akt")]
	internal unsafe static extern void akt(b.LanguageSupport* e);
	/// <summary>
	/// The object is passed as a COM IUnknown interface pointer, not as a managed reference.
	/// </summary>
	[DllImport("libc", EntryPoint = "alu")]
	internal unsafe static extern void alu(b.pm* e, [MarshalAs(UnmanagedType.IUnknown)] object value);
	[DllImport("libc", EntryPoint = "alm")]
	internal static extern void alm();
	[DllImport("libc", EntryPoint = "alh")]
	internal static extern void alh();
	/// <summary>
	/// With no MarshalAs, the bool return is read as a four-byte Win32 BOOL, where any nonzero
	/// value means true.
	/// </summary>
	[DllImport("libc", EntryPoint = "ali")]
	internal static extern bool ali();
	[DllImport("libc", EntryPoint = "akb")]
	internal static extern bool akb();
	[DllImport("libc", EntryPoint = "akc")]
	internal static extern bool akc();
	[DllImport("libc", EntryPoint = "akf")]
	internal static extern void akf();
	[DllImport("libc", EntryPoint = "akw")]
	internal static extern void akw();
	/// <summary>
	/// The delegate is marshalled as a native function pointer, which stays valid only while the
	/// caller keeps the delegate alive.
	/// </summary>
	[DllImport("libc", EntryPoint = "baa")]
	internal static extern void baa(EventHandler ppHandler);
	[DllImport("libc", EntryPoint = "azz")]
	internal static extern void azz([MarshalAs(UnmanagedType.IUnknown)] Exception ppInner, [MarshalAs(UnmanagedType.IUnknown)] Exception ppException);
	/// <summary>
	/// The string is marshalled with the default character set, ANSI.
	/// </summary>
	[DllImport("libc", EntryPoint = "azx")]
	internal static extern void azx(string ppMessage, [MarshalAs(UnmanagedType.IUnknown)] Exception ppException);
}
