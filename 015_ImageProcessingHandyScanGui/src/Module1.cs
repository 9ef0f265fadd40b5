/*
 * Holds module-wide static state and native entry points for an image-processing scan component.
 * It has constant version getters, P/Invoke declarations that pass an ImageProcessingHandyScan or
 * Ellipse pointer as the instance argument, and raw pointer helpers that read and write fields at
 * fixed byte offsets. It also keeps the load and unload bookkeeping that registers exit callbacks
 * and tracks startup. Block-release helpers call the native free or HeapFree depending on whether
 * the owner's first word holds an allocator pointer. Load failures pass their message text through
 * a GCHandle kept in the first word of a LanguageSupport, which fr creates, ft writes, fu reads
 * and fs frees.
 */
using System;
using System.Diagnostics;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using b;
using HandyScan;
using stlp_std;
using tvmet;

internal partial class Module1
{
	/// <summary>
	/// Set from 0 to 1 by fm through Interlocked.Exchange, so the body of the unload handler runs
	/// at most once until ew puts it back to 0. FixedAddressValueType keeps each of these statics
	/// at one address.
	/// </summary>
	[FixedAddressValueType]
	internal static int bc;

	/// <summary>
	/// Progress states bf, bk, bp and bs are reset to NotStarted by fb, ez, ey and fa respectively.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State bf;

	[FixedAddressValueType]
	internal static bool bh;

	[FixedAddressValueType]
	internal static Progress.State bk;

	/// <summary>
	/// Gate for fm: while bm is 0 the unload handler does nothing; ev resets it to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int bm;

	[FixedAddressValueType]
	internal static Progress.State bp;

	[FixedAddressValueType]
	internal static Progress.State bs;

	/// <summary>
	/// Size recorded for the app-domain exit list; _initatexit_app_domain sets it to 32 when it
	/// allocates the 128-byte buffer.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	[FixedAddressValueType]
	internal static ah cf;

	/// <summary>
	/// Encoded start of the app-domain exit list. __onexitend_app_domain starts out equal to it, so
	/// a fresh list has begin equal to end.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// The getters report version 1.1, build 1150; all three return constants and read no state.
	/// </summary>
	internal static int GetDllVersionMajor()
	{
		return 1;
	}

	internal static int GetDllVersionMinor()
	{
		return 1;
	}

	internal static int GetDllBuildNumber()
	{
		return 1150;
	}

	[DllImport("libc", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ck(void* p0);

	[DllImport("libc", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void delete(void* p0);

	/// <summary>
	/// The ThisCall imports pass p0 as the native instance pointer; of this group only go, gn and
	/// gp are called in this file.
	/// </summary>
	[DllImport("libc", EntryPoint = "gj", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern Ellipse* gj(Ellipse* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", EntryPoint = "gk", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	public unsafe static extern void gk(Ellipse* p0);

	[DllImport("libc", EntryPoint = "gl", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern char* gl(o* p0);

	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void* gm(Ellipse* p0, uint p1);

	/// <summary>
	/// Win32 heap release used by di, dl, dp and ds; the heap handle is the first word of the
	/// allocator object, and flags are passed as 0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("kernel32", EntryPoint = "HeapFree", CallingConvention = CallingConvention.StdCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	public unsafe static extern int HeapFree(void* p0, uint p1, void* p2);

	/// <summary>
	/// Win32 heap allocation taking heap handle, flags and byte count in that order.
	/// </summary>
	[DllImport("kernel32", EntryPoint = "HeapAlloc", CallingConvention = CallingConvention.StdCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void* HeapAlloc(void* p0, uint p1, uint p2);

	/// <summary>
	/// dz calls this as gn(destination, source) to copy the object held at offset 52 of one curve
	/// into the other's.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", EntryPoint = "gn", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void gn(ac* p0, ac* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", EntryPoint = "go", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern ac* go(ac* p0);

	/// <summary>
	/// dz calls gp on the object before delete, so gp runs while the memory is still allocated.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", EntryPoint = "gp", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	public unsafe static extern void gp(ac* p0);

	[DllImport("libc", EntryPoint = "gq", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint gq(ImageProcessingHandyScan* p0, int p1);

	[DllImport("libc", EntryPoint = "gr", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint gr(ImageProcessingHandyScan* p0, int p1);

	[DllImport("libc", EntryPoint = "gs", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern uint gs(ImageProcessingHandyScan* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", EntryPoint = "gt", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	public unsafe static extern uint gt(ImageProcessingHandyScan* p0, int p1);

	[DllImport("libc", EntryPoint = "gu", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern aa* gu(ImageProcessingHandyScan* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", EntryPoint = "gv", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern aa* gv(ImageProcessingHandyScan* p0);

	[DllImport("libc", EntryPoint = "gw", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern aa* gw(ImageProcessingHandyScan* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", EntryPoint = "gx", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	public unsafe static extern z* gx(ImageProcessingHandyScan* p0);

	[DllImport("libc", EntryPoint = "gy", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern y* gy(ImageProcessingHandyScan* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", EntryPoint = "gz", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void gz(ImageProcessingHandyScan* p0, char* p1);

	/// <summary>
	/// U1 marshals the bool as a single byte, for ha, hb and the bool-returning hm and hn below.
	/// </summary>
	[DllImport("libc", EntryPoint = "ha", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void ha(ImageProcessingHandyScan* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", EntryPoint = "hb", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	public unsafe static extern void hb(ImageProcessingHandyScan* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", EntryPoint = "hc", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void hc(ImageProcessingHandyScan* p0, uint p1);

	[DllImport("libc", EntryPoint = "hd", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void hd(ImageProcessingHandyScan* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", EntryPoint = "he", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void he(ImageProcessingHandyScan* p0, ImageProcessingHandyScan.InactiveZoneType.Type p1);

	[DllImport("libc", EntryPoint = "hf", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void hf(ImageProcessingHandyScan* p0, uint p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", EntryPoint = "hg", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	public unsafe static extern void hg(ImageProcessingHandyScan* p0, uint p1);

	[DllImport("libc", EntryPoint = "hh", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void hh(ImageProcessingHandyScan* p0, ImageProcessingHandyScan.ActiveZoneType.Type p1);

	[DllImport("libc", EntryPoint = "hi", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void hi(ImageProcessingHandyScan* p0, double p1);

	[DllImport("libc", EntryPoint = "hj", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void hj(ImageProcessingHandyScan* p0, double p1);

	[DllImport("libc", EntryPoint = "hk", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void hk(ImageProcessingHandyScan* p0, uint p1);

	[DllImport("libc", EntryPoint = "hl", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern o* hl(ImageProcessingHandyScan* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", EntryPoint = "hm", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool hm(ImageProcessingHandyScan* p0);

	[DllImport("libc", EntryPoint = "hn", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool hn(ImageProcessingHandyScan* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", EntryPoint = "ho", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	public unsafe static extern uint ho(ImageProcessingHandyScan* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", EntryPoint = "hp", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern uint hp(ImageProcessingHandyScan* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", EntryPoint = "hq", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	public unsafe static extern ImageProcessingHandyScan.InactiveZoneType.Type hq(ImageProcessingHandyScan* p0);

	[DllImport("libc", EntryPoint = "hr", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint hr(ImageProcessingHandyScan* p0);

	[DllImport("libc", EntryPoint = "hs", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint hs(ImageProcessingHandyScan* p0);

	[DllImport("libc", EntryPoint = "ht", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ImageProcessingHandyScan.ActiveZoneType.Type ht(ImageProcessingHandyScan* p0);

	[DllImport("libc", EntryPoint = "hu", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern double hu(ImageProcessingHandyScan* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", EntryPoint = "hv", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern double hv(ImageProcessingHandyScan* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", EntryPoint = "hw", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern uint hw(ImageProcessingHandyScan* p0);

	[DllImport("libc", EntryPoint = "malloc", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* hx(uint p0);

	[DllImport("libc", EntryPoint = "malloc", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void* @new(uint p0);

	[DllImport("libc", EntryPoint = "hy", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern double hy(Ellipse* p0);

	[DllImport("libc", EntryPoint = "hz", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern double hz(Ellipse* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", EntryPoint = "ia", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	public unsafe static extern double ia(Ellipse* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", EntryPoint = "ib", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern double ib(Ellipse* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", EntryPoint = "ic", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern double ic(Ellipse* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", EntryPoint = "id", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	public unsafe static extern uint id(ImageProcessingHandyScan* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", EntryPoint = "ie", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern uint ie(ImageProcessingHandyScan* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", EntryPoint = "ig", CallingConvention = CallingConvention.ThisCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern n* ig(ImageProcessingHandyScan* p0, int p1);

	[PreserveSig]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void* _getFiberPtrId();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", EntryPoint = "_amsg_exit", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void _amsg_exit(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[PreserveSig]
	public static extern void __security_init_cookie();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("kernel32", EntryPoint = "Sleep", CallingConvention = CallingConvention.StdCall, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	public static extern void Sleep(uint p0);

	/// <summary>
	/// fo calls ih with the message read from the LanguageSupport handle and the caught exception,
	/// or null when the thrown object is not an Exception.
	/// </summary>
	[DllImport("libc", EntryPoint = "ih", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void ih(string p0, Exception p1);

	[DllImport("libc", EntryPoint = "ih", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void ih(string p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", EntryPoint = "ii", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ii();

	/// <summary>
	/// fn calls ij with the original load exception and the exception raised during cleanup, or
	/// null in its place.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", EntryPoint = "ij", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void ij(Exception p0, Exception p1);

	/// <summary>
	/// fh passes fm to ik as the handler to register.
	/// </summary>
	[DllImport("libc", EntryPoint = "ik", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ik(EventHandler p0);

	/// <summary>
	/// Called only from fk, and only while cb is set.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", EntryPoint = "_cexit", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void _cexit();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", EntryPoint = "__FrameUnwindFilter", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", EntryPoint = "terminate", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void terminate();

	/// <summary>
	/// _initatexit_m and _initatexit_app_domain store exit-list start pointers only in the encoded
	/// form returned here.
	/// </summary>
	[DllImport("libc", EntryPoint = "_encode_pointer", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _encode_pointer(void* p0);

	[DllImport("libc", EntryPoint = "_decode_pointer", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _decode_pointer(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", EntryPoint = "_encoded_null", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false,
		PreserveSig = true, SetLastError = true)]
	public unsafe static extern void* _encoded_null();

	/// <summary>
	/// This two-argument overload of ck has an empty body; the one-argument extern is the overload
	/// that frees memory.
	/// </summary>
	internal unsafe static void ck(void* e, void* i)
	{
	}

	/// <summary>
	/// Zeroes the 32-bit field at byte offset 8 and returns the same pointer so the call can be
	/// chained; other fields are left unchanged.
	/// </summary>
	internal unsafe static MetaPoint2d* cl(MetaPoint2d* e)
	{
		*(int*)((nint)e + 8) = 0;
		return e;
	}

	/// <summary>
	/// Reinterprets u as x and forwards to eb, so the leading layout of u has to match x.
	/// </summary>
	internal unsafe static void cn(u* e)
	{
		eb((x*)e);
	}

	internal unsafe static void co(p* e)
	{
	}

	internal unsafe static p* cp(p* e)
	{
		return e;
	}

	/// <summary>
	/// Returns the address of the i-th float, i*4 bytes past e; for i = 3 that is e + 12. The
	/// product is computed in uint and the caller keeps i within the array.
	/// </summary>
	internal unsafe static float* cq(p* e, uint i)
	{
		return (float*)((int)(i * 4u) + (nint)e);
	}

	/// <summary>
	/// Reads the 32-bit value at byte offset 28 and returns it as unsigned; da does the same read
	/// on an x.
	/// </summary>
	internal unsafe static uint cr(n* e)
	{
		return (uint)(*(int*)((nint)e + 28));
	}

	internal unsafe static void cz(x* e)
	{
		eb(e);
	}

	internal unsafe static uint da(x* e)
	{
		return (uint)(*(int*)((nint)e + 28));
	}

	/// <summary>
	/// Copies the ints at offsets 36, 40 and 44 and the float at 48 from source to destination,
	/// then lets ea copy the x part of both; it does the same as it.
	/// </summary>
	internal unsafe static void df(u* e, u* ppSourceSet)
	{
		*(int*)((nint)e + 36) = *(int*)((nint)ppSourceSet + 36);
		*(int*)((nint)e + 40) = *(int*)((nint)ppSourceSet + 40);
		*(int*)((nint)e + 44) = *(int*)((nint)ppSourceSet + 44);
		*(float*)((nint)e + 48) = *(float*)((nint)ppSourceSet + 48);
		ea((x*)e, (x*)ppSourceSet);
	}

	internal unsafe static void it(u* e, u* prSourceSet)
	{
		*(int*)((nint)e + 36) = *(int*)((nint)prSourceSet + 36);
		*(int*)((nint)e + 40) = *(int*)((nint)prSourceSet + 40);
		*(int*)((nint)e + 44) = *(int*)((nint)prSourceSet + 44);
		*(float*)((nint)e + 48) = *(float*)((nint)prSourceSet + 48);
		ea((x*)e, (x*)prSourceSet);
	}

	/// <summary>
	/// Releases a block array. If the owner's first word is 0, the pointer goes to free; otherwise
	/// that word is a HeapAllocator pointer whose own first word is the heap handle.
	/// </summary>
	internal unsafe static void di(n* e, u** ppBlocks)
	{
		uint* num;
		HeapAllocator* ptr;
		if ((uint)(*(int*)e) == 0u)
		{
			ck((void*)ppBlocks);
		}
		else
		{
			ptr = (HeapAllocator*)(uint)(*(int*)e);
			// The word just before the data decides where the heap block starts. If it is -1, the
			// block starts at that word, 4 bytes before the data. Any other value means one more
			// 4-byte word sits in front, so the block starts 8 bytes before. With data at 0x1008,
			// marker -1 frees 0x1004; otherwise it frees 0x1000.
			num = (uint*)((byte*)ppBlocks - 4);
			if (*(int*)num == -1)
			{
				HeapFree((void*)*(int*)ptr, 0u, (void*)num);
			}
			else
			{
				HeapFree((void*)*(int*)ptr, 0u, (byte*)num - 4);
			}
		}
	}

	/// <summary>
	/// Same release rule as di, applied to an Ellipse pointer array owned by a v.
	/// </summary>
	internal unsafe static void dl(v* e, Ellipse** ppBlocks)
	{
		uint* num;
		HeapAllocator* ptr;
		if ((uint)(*(int*)e) == 0u)
		{
			ck((void*)ppBlocks);
		}
		else
		{
			ptr = (HeapAllocator*)(uint)(*(int*)e);
			num = (uint*)((byte*)ppBlocks - 4);
			if (*(int*)num == -1)
			{
				HeapFree((void*)*(int*)ptr, 0u, (void*)num);
			}
			else
			{
				HeapFree((void*)*(int*)ptr, 0u, (byte*)num - 4);
			}
		}
	}

	/// <summary>
	/// Same release rule as di, applied to a MetaPoint2d pointer array owned by a w.
	/// </summary>
	internal unsafe static void dp(w* e, MetaPoint2d** ppBlocks)
	{
		uint* num;
		HeapAllocator* ptr;
		if ((uint)(*(int*)e) == 0u)
		{
			ck((void*)ppBlocks);
		}
		else
		{
			ptr = (HeapAllocator*)(uint)(*(int*)e);
			num = (uint*)((byte*)ppBlocks - 4);
			if (*(int*)num == -1)
			{
				HeapFree((void*)*(int*)ptr, 0u, (void*)num);
			}
			else
			{
				HeapFree((void*)*(int*)ptr, 0u, (byte*)num - 4);
			}
		}
	}

	/// <summary>
	/// Same release rule as di, applied to a p pointer array owned by an x.
	/// </summary>
	internal unsafe static void ds(x* e, p** ppBlocks)
	{
		uint* num;
		HeapAllocator* ptr;
		if ((uint)(*(int*)e) == 0u)
		{
			ck((void*)ppBlocks);
		}
		else
		{
			ptr = (HeapAllocator*)(uint)(*(int*)e);
			num = (uint*)((byte*)ppBlocks - 4);
			if (*(int*)num == -1)
			{
				HeapFree((void*)*(int*)ptr, 0u, (void*)num);
			}
			else
			{
				HeapFree((void*)*(int*)ptr, 0u, (byte*)num - 4);
			}
		}
	}

	internal unsafe static void dt(MetaPoint2d* e)
	{
	}

	/// <summary>
	/// Forwards to em; the w view is passed unchanged.
	/// </summary>
	internal unsafe static void dy(w* e)
	{
		em(e);
	}

	/// <summary>
	/// Copies a curve: the same four scalar fields as df, then the w part through el. Only when
	/// pCopyTexture is true is the object held at offset 52 also synchronised.
	/// </summary>
	internal unsafe static void dz(s* e, s* prSourceCurve, [MarshalAs(UnmanagedType.U1)] bool pCopyTexture)
	{
		*(int*)((nint)e + 36) = *(int*)((nint)prSourceCurve + 36);
		*(int*)((nint)e + 40) = *(int*)((nint)prSourceCurve + 40);
		*(int*)((nint)e + 44) = *(int*)((nint)prSourceCurve + 44);
		*(float*)((nint)e + 48) = *(float*)((nint)prSourceCurve + 48);
		el((w*)e, (w*)prSourceCurve);
		if (pCopyTexture)
		{
			// When the source holds an object, the destination needs one too: it is allocated and
			// initialised if its slot is 0, and then filled by gn.
			if (*(int*)((nint)prSourceCurve + 52) != 0)
			{
				if (*(int*)((nint)e + 52) == 0)
				{
					// go runs only on a non-null block. If go throws, flag stays false and the
					// finally deletes the block, so it does not leak. A null allocation sets
					// result to null, so the slot stays 0.
					var num = (ac*)@new(56u);
					var flag = false;
					ac* result;
					try
					{
						if (num != null)
						{
							result = go(num);
							flag = true;
						}
						else
						{
							result = null;
							flag = true;
						}
					}
					finally
					{
						if (!flag)
						{
							delete(num);
						}
					}
					*(int*)((nint)e + 52) = (int)result;
				}
				gn((ac*)*(int*)((nint)e + 52), (ac*)*(int*)((nint)prSourceCurve + 52));
				return;
			}
			// When the source holds no object, any destination object is released with gp and then
			// delete. The slot is set to 0 so a later copy allocates afresh.
			var num2 = (uint)(*(int*)((nint)e + 52));
			if (num2 != 0u)
			{
				var num = (ac*)num2;
				gp(num);
				delete(num);
				*(int*)((nint)e + 52) = 0;
			}
		}
	}

	/// <summary>
	/// Returns true when the DllMain reason is still uint.MaxValue, or when the vcclrit reason has
	/// been set. Otherwise it is true only if the DllMain reason is neither 1 nor 0, so reason 1
	/// gives false and reason 2 gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ep()
	{
		byte dllMainReasonSet = (byte)((__native_dllmain_reason != uint.MaxValue) ? 1 : 0);
		if (dllMainReasonSet == 0)
		{
			return true;
		}
		var vcclritReasonSet = (byte)((__native_vcclrit_reason != uint.MaxValue) ? 1 : 0);
		if (vcclritReasonSet != 0)
		{
			return true;
		}
		return ((__native_dllmain_reason == 1u) ? 1 : 0) == 0 && ((__native_dllmain_reason == 0u) ? 1 : 0) == 0;
	}

	/// <summary>
	/// Ignores the cookie and always returns 0.
	/// </summary>
	internal unsafe static int eq(void* cookie)
	{
		GC.KeepAlive(2147483647);
		return 0;
	}

	/// <summary>
	/// True if er() holds while bu is false, or if es() holds while bw is false and native startup
	/// is still uninitialized.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool et()
	{
		return (er() && !bu) || (es() && !bw && __native_startup_state == __enative_startup_state.__uninitialized);
	}

	/// <summary>
	/// ev through fb each reset one shared static to its starting value: counters to 0, bh to
	/// false, progress states to NotStarted.
	/// </summary>
	internal static void ev()
	{
		bm = 0;
	}

	internal static void ew()
	{
		bc = 0;
	}

	internal static void ex()
	{
		bh = false;
	}

	internal static void ey()
	{
		bp = Progress.State.NotStarted;
	}

	internal static void ez()
	{
		bk = Progress.State.NotStarted;
	}

	internal static void fa()
	{
		bs = Progress.State.NotStarted;
	}

	internal static void fb()
	{
		bf = Progress.State.NotStarted;
	}

	/// <summary>
	/// Stores the failure message in e's handle before calling eu, so fu on e then returns this
	/// text.
	/// </summary>
	internal unsafe static void fd(LanguageSupport* e)
	{
		ft((ad*)e, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		eu();
	}

	/// <summary>
	/// Sets the failure message first, then registers fm through ik.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void fh(LanguageSupport* e)
	{
		ft((ad*)e, "The C++ module failed to load during registration for the unload events.\n");
		ik(fm);
	}

	internal static void fj()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs the exit callback and clears bu. Only if cb is set does it call _cexit, mark native
	/// startup uninitialized and clear cb. bw is cleared last, 0 is returned, and the cookie is not
	/// read.
	/// </summary>
	internal unsafe static int fk(void* cookie)
	{
		_exit_callback();
		bu = false;
		if (cb)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			cb = false;
		}
		bw = false;
		return 0;
	}

	/// <summary>
	/// Unload handler. It acts only when bm is nonzero and this call switches bc from 0 to 1, so
	/// repeated events run the body once. After the app exit callback it calls fl only if its
	/// decrement brought bx to 0.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void fm(object source, EventArgs arguments)
	{
		if (bm != 0 && Interlocked.Exchange(ref bc, 1) == 0)
		{
			// The zero test uses the value left by this decrement: bx going from 1 to 0 runs fl,
			// and from 2 to 1 does not.
			var flag = Interlocked.Decrement(ref bx) == 0;
			_app_exit_callback();
			if (flag)
			{
				fl();
			}
		}
	}

	/// <summary>
	/// Cleanup after a failed load, using the same decrement-and-fl pattern as fm but calling fj.
	/// Any exception raised here goes to ij together with the original one.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void fn(LanguageSupport* e, Exception innerException)
	{
		try
		{
			var flag = Interlocked.Decrement(ref bx) == 0;
			fj();
			if (flag)
			{
				fl();
			}
		}
		catch (Exception aggregateException)
		{
			ij(innerException, aggregateException);
		}
		catch
		{
			ij(innerException, null);
		}
	}

	/// <summary>
	/// Load path: stores a message, increments bx, then calls fi. If anything throws after the
	/// increment, fn undoes it; ih is then called with the current message and the exception.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void fo(LanguageSupport* e)
	{
		var flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			ft((ad*)e, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			// The increment is placed in the finally of an empty constrained try, so no
			// asynchronous exception can fall between the increment and setting flag. The catch
			// blocks read flag to know whether fn must undo the increment.
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref bx);
				flag = true;
			}
			fi(e);
		}
		catch (Exception e2)
		{
			if (flag)
			{
				fn(e, e2);
			}
			// The message comes from fu, so it is the last text any step stored with ft before the
			// failure.
			ih(fu((ad*)e), e2);
		}
		catch
		{
			if (flag)
			{
				fn(e, null);
			}
			ih(fu((ad*)e), null);
		}
	}

	/// <summary>
	/// fp creates the message handle and fq frees it; ft and fu need fp to have run first, and each
	/// fp is matched by one fq.
	/// </summary>
	internal unsafe static LanguageSupport* fp(LanguageSupport* e)
	{
		fr((ad*)e);
		return e;
	}

	internal unsafe static void fq(LanguageSupport* e)
	{
		fs((ad*)e);
	}

	/// <summary>
	/// Allocates a normal GCHandle with no target and stores its value as a 32-bit int in the first
	/// word of e.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static ad* fr(ad* e)
	{
		var ptr = (IntPtr)GCHandle.Alloc(null);
		*(int*)e = (int)ptr;
		return e;
	}

	/// <summary>
	/// Frees the handle recorded in e's first word and then zeroes that word.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void fs(ad* e)
	{
		var ptr = new IntPtr(*(int*)e);
		var gCHandle = (GCHandle)ptr;
		gCHandle.Free();
		*(int*)e = 0;
	}

	/// <summary>
	/// Replaces the handle's target with t, which keeps the string alive, and returns e so the call
	/// can be chained.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static ad* ft(ad* e, string t)
	{
		var ptr = new IntPtr(*(int*)e);
		var gCHandle = (GCHandle)ptr;
		gCHandle.Target = t;
		return e;
	}

	/// <summary>
	/// Returns the handle's current target as a string; this is null if ft has not run since fr.
	/// </summary>
	internal unsafe static string fu(ad* e)
	{
		var ptr = new IntPtr(*(int*)e);
		var gCHandle = (GCHandle)ptr;
		return (string)gCHandle.Target;
	}

	/// <summary>
	/// Registers fz in the app-domain exit list through _atexit_m_appdomain.
	/// </summary>
	internal unsafe static void fy()
	{
		_atexit_m_appdomain(&fz);
	}

	/// <summary>
	/// Calls fw only when fx is false, then calls fx again, so the result reflects the state after
	/// fw.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool gc()
	{
		if (!fx())
		{
			fw();
		}
		return fx();
	}

	/// <summary>
	/// Returns 1 only if gc succeeds. In that case it allocates a 128-byte list, stores the encoded
	/// start in both ci and cj, and sets ch to 32; otherwise it returns 0 and allocates nothing.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		var flag = true;
		var result = 0;
		if (gc() == flag)
		{
			var hGlobal = Marshal.AllocHGlobal(128);
			ci = (delegate*<void>*)_encode_pointer(hGlobal.ToPointer());
			cj = ci;
			ch = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Unlike _initatexit_m, this returns 1 even when gc is false and no list has been allocated.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		var flag = true;
		if (gc() == flag)
		{
			var hGlobal = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(hGlobal.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// Reads a handle value from the first word of e. A value of 0 gives null; otherwise it returns
	/// the GCHandle boxed as a ValueType.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static ValueType gf(ah* e)
	{
		var num = (uint)(*(int*)e);
		if (num != 0u)
		{
			var ptr = new IntPtr(num);
			return GCHandle.FromIntPtr(ptr);
		}
		return null;
	}

	/// <summary>
	/// Module handle of the module that defines ThisModule; gi resolves tokens against it.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle gh()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the pointer value as a metadata method token, resolves it in this module, and returns
	/// the method's native entry point as a function pointer.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> gi(delegate*<void*> methodToken)
	{
		var moduleHandle = gh();
		var runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
		var functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
