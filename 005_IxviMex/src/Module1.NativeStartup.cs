using System.Runtime.InteropServices;

// The module state and the C runtime's start-up functions that Module1's helpers use and that the
// decompiled file does not declare. Only Module1 itself reaches them, and nothing in the program
// calls those helpers: they come from the C library as the other parts' modules declare them.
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
    internal static bool ca;
    internal static bool cc;
    internal static bool cg;
    internal static int cd;
    internal static uint cm;
    internal static unsafe delegate*<void>* cn;
    internal static unsafe delegate*<void>* co;

    [DllImport("libc", EntryPoint = "es")]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool es();
    [DllImport("libc", EntryPoint = "et")]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool et();
    [DllImport("libc", EntryPoint = "ev")]
    internal static extern void ev();
    [DllImport("libc", EntryPoint = "fj")]
    internal static extern unsafe void fj(b.LanguageSupport* e);
    [DllImport("libc", EntryPoint = "fm")]
    internal static extern void fm();
    [DllImport("libc", EntryPoint = "fx")]
    internal static extern void fx();
    [DllImport("libc", EntryPoint = "fy")]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool fy();
    [DllImport("libc", EntryPoint = "ga")]
    internal static extern void ga();
    [DllImport("libc", EntryPoint = "gn")]
    internal static extern unsafe void gn(bb* e);
    [DllImport("libc", EntryPoint = "_app_exit_callback")]
    internal static extern void _app_exit_callback();
    [DllImport("libc", EntryPoint = "_exit_callback")]
    internal static extern void _exit_callback();
    [DllImport("libc", EntryPoint = "_atexit_m_appdomain")]
    internal static extern unsafe int _atexit_m_appdomain(delegate*<void> ppFunction);
}
