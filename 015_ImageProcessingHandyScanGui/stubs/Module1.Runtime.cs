// Stand-in for the module state and the C/C++ runtime start-up functions that Module1's own helpers use and the decompiled file does not declare: only Module1 itself reaches them and nothing calls those helpers; they come from the C library like Module1's other declarations.
using System.Runtime.InteropServices;
using b;

internal partial class Module1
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
	internal static bool bu;
	internal static bool bw;
	internal static bool cb;
	internal static int bx;
	internal static uint ch;
	internal static unsafe delegate*<void>* ci;
	internal static unsafe delegate*<void>* cj;

	[DllImport("libc", EntryPoint = "ea")]
	internal static extern unsafe void ea(x* e, x* ppSource);
	[DllImport("libc", EntryPoint = "eb")]
	internal static extern unsafe void eb(x* e);
	[DllImport("libc", EntryPoint = "el")]
	internal static extern unsafe void el(w* e, w* ppSource);
	[DllImport("libc", EntryPoint = "em")]
	internal static extern unsafe void em(w* e);
	[DllImport("libc", EntryPoint = "er")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool er();
	[DllImport("libc", EntryPoint = "es")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool es();
	[DllImport("libc", EntryPoint = "eu")]
	internal static extern void eu();
	[DllImport("libc", EntryPoint = "fi")]
	internal static extern unsafe void fi(LanguageSupport* e);
	[DllImport("libc", EntryPoint = "fl")]
	internal static extern void fl();
	[DllImport("libc", EntryPoint = "fw")]
	internal static extern void fw();
	[DllImport("libc", EntryPoint = "fx")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool fx();
	[DllImport("libc", EntryPoint = "fz")]
	internal static extern void fz();
	[DllImport("libc", EntryPoint = "_app_exit_callback")]
	internal static extern void _app_exit_callback();
	[DllImport("libc", EntryPoint = "_exit_callback")]
	internal static extern void _exit_callback();
	[DllImport("libc", EntryPoint = "_atexit_m_appdomain")]
	internal static extern unsafe int _atexit_m_appdomain(delegate*<void> ppFunction);
}
