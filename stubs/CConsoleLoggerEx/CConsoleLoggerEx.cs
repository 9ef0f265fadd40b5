// Stand-in for the native console-window logger CConsoleLoggerEx and the VxConsole functions that create, show and hide it: it only holds whether the console is shown.
using System;
using Engine;

/// <summary>The native console logger, seen through a pointer: a leading handle to its state.</summary>
public struct CConsoleLoggerEx
{
    public IntPtr handle;

    public class State
    {
        public bool Visible;
    }
}

public static unsafe class VxConsole
{
    /// <summary>Creates the console window, shown.</summary>
    public static CConsoleLoggerEx* VxConsoleCreate()
    {
        return Native.New<CConsoleLoggerEx>(new CConsoleLoggerEx.State { Visible = true });
    }

    public static void VxConsoleShow(CConsoleLoggerEx* pConsole)
    {
        Native.Of<CConsoleLoggerEx.State>(pConsole).Visible = true;
    }

    public static void VxConsoleHide(CConsoleLoggerEx* pConsole)
    {
        Native.Of<CConsoleLoggerEx.State>(pConsole).Visible = false;
    }
}
