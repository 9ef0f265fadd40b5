internal partial class Module1 {

    /// <summary>
    /// Like every field below, this one carries FixedAddressValueType, so the static keeps one
    /// fixed address. OnDomainUnload sets this flag to 1 with Interlocked.Exchange and runs its
    /// teardown only when the old value was 0, so teardown runs once until
    /// ClearAppDomainUninitialized sets it back to 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int appDomainUninitialized;

    /// <summary>
    /// Progress state for vtables. ResetVtablesState puts it back to state value 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress.State vtablesState;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool domainEntered;

    /// <summary>
    /// Progress state for native code. ResetNativeState returns it to state value 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress.State nativeState;
    /// <summary>
    /// OnDomainUnload does nothing while this is 0. ClearAppDomainInitialized writes 0 here.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int appDomainInitialized;
    /// <summary>
    /// Per-process progress state. ResetPerProcessState returns it to state value 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress.State perProcessState;
    /// <summary>
    /// Per-appdomain progress state. ResetPerAppDomainState returns it to state value 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress.State perAppDomainState;

    /// <summary>
    /// Capacity of the appdomain exit list in entries. _initatexit_app_domain sets it to 32, which
    /// fills its 128-byte buffer at 4 bytes per entry.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.i moduleHandleHolder;
    /// <summary>
    /// Start of the appdomain exit list, stored as the value returned by _encode_pointer rather
    /// than the raw buffer address.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    /// <summary>
    /// End of the used part of the appdomain exit list. _initatexit_app_domain makes it equal to
    /// the begin pointer, which marks the list as empty.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Has no managed body. MethodImplOptions.Unmanaged with PreserveSig marks it as implemented in
    /// native code, returning the pointer as is.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _getFiberPtrId();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsSafeForManagedCode() {
        bool dllMainReasonSet = __native_dllmain_reason != uint.MaxValue;
        if (!dllMainReasonSet)
        {
            return true;
        }
        bool vcclritReasonSet = __native_vcclrit_reason != uint.MaxValue;
        if (vcclritReasonSet)
        {
            return true;
        }
        return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
    }

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="_amsg_exit", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)][System.Security.SuppressUnmanagedCodeSecurity]public static extern void _amsg_exit(int p0);

    /// <summary>
    /// Ignores cookie and always returns 0. The only work is passing a boxed constant to
    /// GC.KeepAlive.
    /// </summary>
    internal static unsafe int KeepAliveCallback(void* cookie) {
        System.GC.KeepAlive(2147483647);
        return 0;
    }
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="_cexit", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)][System.Security.SuppressUnmanagedCodeSecurity]public static extern void _cexit();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInitializationNeeded() {
        return (es() && !ca) || (et() && !cc && __native_startup_state == __enative_startup_state.__uninitialized);
    }

    internal static void ClearAppDomainInitialized() {
        appDomainInitialized = 0;
    }

    internal static void ClearAppDomainUninitialized() {
        appDomainUninitialized = 0;
    }
    /// <summary>
    /// Two overloads share the gz entry point, with and without an exception. Initialize uses both
    /// to report the message held in the handle.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="gz", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)][System.Security.SuppressUnmanagedCodeSecurity]public static extern void gz(string p0, System.Exception p1);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="gz", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)][System.Security.SuppressUnmanagedCodeSecurity]public static extern void gz(string p0);

    internal static void ClearDomainEntered() {
        domainEntered = false;
    }

    internal static void ResetPerProcessState() {
        perProcessState = ((b.Progress.State)0);
    }

    internal static void ResetNativeState() {
        nativeState = ((b.Progress.State)0);
    }

    internal static void ResetPerAppDomainState() {
        perAppDomainState = ((b.Progress.State)0);
    }

    internal static void ResetVtablesState() {
        vtablesState = ((b.Progress.State)0);
    }
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="_encode_pointer", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)][System.Security.SuppressUnmanagedCodeSecurity]public static extern unsafe void* _encode_pointer(void* p0);

    /// <summary>
    /// Stores the failure text in the handle of e before calling ev(), so a later GetHandleTarget
    /// on e returns this message.
    /// </summary>
    internal static unsafe void InitializeDefaultAppDomain(b.LanguageSupport* e) {
        SetHandleTarget((d*)e, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        ev();
    }
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="ha", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)][System.Security.SuppressUnmanagedCodeSecurity]public static extern void ha();

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="hb", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)][System.Security.SuppressUnmanagedCodeSecurity]public static extern void hb(System.Exception p0, System.Exception p1);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="hc", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)][System.Security.SuppressUnmanagedCodeSecurity]public static extern void hc(System.EventHandler p0);

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void RegisterUnloadEvents(b.LanguageSupport* e) {
        SetHandleTarget((d*)e, "The C++ module failed to load during registration for the unload events.\n");
        hc(new System.EventHandler(OnDomainUnload));
    }
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="_decode_pointer", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)][System.Security.SuppressUnmanagedCodeSecurity]public static extern unsafe void* _decode_pointer(void* p0);

    internal static void ExitAppDomain() {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback before clearing any flags. When cg is set it also calls _cexit and
    /// returns native startup to __uninitialized, which lets IsInitializationNeeded's second clause
    /// become true again. Always returns 0 and ignores cookie.
    /// </summary>
    internal static unsafe int ExitCallback(void* cookie) {
        _exit_callback();
        ca = false;
        if (cg)
        {
            // _cexit runs first, and only then are the startup state reset and cg cleared, so the
            // reset reflects a finished native exit.
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            cg = false;
        }
        cc = false;
        return 0;
    }

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="_encoded_null", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)][System.Security.SuppressUnmanagedCodeSecurity]public static extern unsafe void* _encoded_null();

    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    internal static void OnDomainUnload(object source, System.EventArgs arguments) {
        if (appDomainInitialized != 0 && System.Threading.Interlocked.Exchange(ref appDomainUninitialized, 1) == 0)
        {
            bool flag;
            // Decrements the shared count cd before the exit callback, so flag records whether
            // this domain was the last. Example: cd 2 becomes 1 and fm is skipped; cd 1 becomes 0
            // and fm runs after _app_exit_callback.
            flag = System.Threading.Interlocked.Decrement(ref cd) == 0;
            _app_exit_callback();
            if (flag)
            {
                fm();
            }
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void Cleanup(b.LanguageSupport* e, System.Exception innerException) {
        try
        {
            bool lastAppDomainUnload;
            lastAppDomainUnload = System.Threading.Interlocked.Decrement(ref cd) == 0;
            ExitAppDomain();
            if (lastAppDomainUnload)
            {
                fm();
            }
        }
        catch (System.Exception exception)
        {
            hb(innerException, exception);
        }
        catch
        {
            hb(innerException, null);
        }
    }
    /// <summary>
    /// The managed name delete maps to the libc free entry point.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="free", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)][System.Security.SuppressUnmanagedCodeSecurity]public static extern unsafe void delete(void* p0);

    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void Initialize(b.LanguageSupport* e) {
        bool flag = false;
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // Sets the generic failure text before anything else, so gz has a message even if the
            // failure comes early.
            SetHandleTarget((d*)e, "The C++ module failed to load.\n");

            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            // The empty try with its work in finally, under PrepareConstrainedRegions, keeps the
            // increment and flag = true from being split by an asynchronous abort.
            try {
            }
            finally
            {
                System.Threading.Interlocked.Increment(ref cd);
                flag = true;
            }
            fj(e);
        }
        catch (System.Exception exception)
        {
            if (flag){
                Cleanup(e, exception);
            }
            // After cleanup, reports the text currently held by the handle of e, which is
            // whichever message was set last, together with the exception.
            gz(GetHandleTarget((d*)e), exception);
        }
        catch
        {
            if (flag){
                Cleanup(e, null);
            }
            gz(GetHandleTarget((d*)e), (System.Exception)null);
        }
    }
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="gx", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)][System.Security.SuppressUnmanagedCodeSecurity]public static extern unsafe void gx(void* p0);

    /// <summary>
    /// Construct and Destruct pair up. Construct gives e its GCHandle, and SetHandleTarget and
    /// GetHandleTarget need that handle present until Destruct frees it.
    /// </summary>
    internal static unsafe b.LanguageSupport* Construct(b.LanguageSupport* e) {
        AllocateHandle((d*)e);
        return e;
    }

    internal static unsafe void Destruct(b.LanguageSupport* e) {
        FreeHandle((d*)e);
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe d* AllocateHandle(d* e) {
        System.IntPtr intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)e = (int)intPtr.ToPointer();
        return e;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeHandle(d* e) {
        System.IntPtr intPtr = new System.IntPtr(*(int*)e);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(int*)e = 0;
    }
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="__FrameUnwindFilter", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)][System.Security.SuppressUnmanagedCodeSecurity]public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe d* SetHandleTarget(d* e, string t) {
        System.IntPtr intPtr = new System.IntPtr(*(int*)e);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Target = t;
        return e;
    }

    /// <summary>
    /// Casts the handle's target back to string, so it returns null while no message has been set.
    /// </summary>
    internal static unsafe string GetHandleTarget(d* e) {
        System.IntPtr intPtr = new System.IntPtr(*(int*)e);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (string)gCHandle.Target;
    }

    /// <summary>
    /// Registers the address of ga with _atexit_m_appdomain so it runs at appdomain exit.
    /// </summary>
    internal static unsafe void RegisterAppDomainExit() {
        _atexit_m_appdomain((delegate*<void>)(&ga));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    [System.Diagnostics.DebuggerStepThrough]
    internal static bool EnsureInitialized() {
        if (!fy()) {
            fx();
        }
        return fy();
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_m() {
        bool flag = true;
        int result = 0;
        if (EnsureInitialized() == flag)
        {
            System.IntPtr intPtr;
            intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            cn = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
            co = cn;
            cm = 32u;
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Win32 Sleep takes its delay in milliseconds.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint="Sleep", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)][System.Security.SuppressUnmanagedCodeSecurity]public static extern void Sleep(uint p0);

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain() {
        bool flag;
        flag = true;
        if (EnsureInitialized() == flag)
        {
            System.IntPtr intPtr;
            intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe System.ValueType HandleFromPointer(b.i* e) {
        uint num = (uint)(*(int*)e);
        if (num != 0u)
        {
            System.IntPtr intPtr = new System.IntPtr(num);
            return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
        }
        return null;
    }
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="__CxxUnregisterExceptionObject", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)][System.Security.SuppressUnmanagedCodeSecurity]public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [System.Diagnostics.DebuggerStepThrough]
    internal static System.ModuleHandle GetThisModuleHandle() {
        return typeof(b.ThisModule).Module.ModuleHandle;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken) {
        System.IntPtr result;
        System.RuntimeMethodHandle runtimeMethodHandle;
        System.ModuleHandle moduleHandle = GetThisModuleHandle();
        runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(void*)methodToken);
        result = runtimeMethodHandle.GetFunctionPointer();
        return (delegate*<void*>)result.ToPointer();
    }

    /// <summary>
    /// The tree header is e. Its root pointer is at offset 4, and each node has a left child at 8,
    /// a right child at 12 and an int key at 16. Returns the node whose key equals *__k, or e
    /// itself when there is no match or the tree is empty.
    /// </summary>
    internal static unsafe stlp_priv._Rb_tree_node_base* LowerBound(stlp_priv.ai* e, int* __k) {
        stlp_priv._Rb_tree_node_base* node = *(stlp_priv._Rb_tree_node_base**)((nint)e + 4);
        stlp_priv._Rb_tree_node_base* result = (stlp_priv._Rb_tree_node_base*)e;
        if (node != null)
        {
            int key = *__k;
            do
            {
                // Descent step: a node with key not less than the search key becomes the candidate
                // and the walk goes left; otherwise it goes right. Example: keys 3, 5, 8 and
                // search 6 end with candidate 8.
                if (!(*(int*)((nint)node + 16) < key))
                {
                    result = node;
                    node = *(stlp_priv._Rb_tree_node_base**)((nint)node + 8);
                }
                else
                {
                    node = *(stlp_priv._Rb_tree_node_base**)((nint)node + 12);
                }
            }
            while (node != null);
            // The candidate is the smallest key not below the search key. If the search key is
            // still less than it, there is no exact match and the header is returned. Example:
            // search 6 against candidate 8 returns e.
            if (result != (stlp_priv._Rb_tree_node_base*)e && key < *(int*)((nint)result + 16))
            {
                result = (stlp_priv._Rb_tree_node_base*)e;
            }
        }
        return result;
    }
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="__CxxDetectRethrow", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)][System.Security.SuppressUnmanagedCodeSecurity]public static extern unsafe int __CxxDetectRethrow(void* p0);

    /// <summary>
    /// Together these report the fixed version 1.1 build 1150.
    /// </summary>
    internal static int GetDllVersionMajor() {
        return 1;
    }

    internal static int GetDllVersionMinor() {
        return 1;
    }

    internal static int GetDllBuildNumber() {
        return 1150;
    }

    internal static unsafe void Release(bb* e) {
        // Delegates entirely to gn with the same pointer.
        gn(e);
    }

    /// <summary>
    /// Empty body, so destroying a point releases nothing.
    /// </summary>
    internal static unsafe void DestroyPoint2d(MetaPoint2d* e) {
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool HasAvailableItems(System.Windows.Forms.ToolStripMenuItem mpMenu) {
        for (int index = 0; index < mpMenu.DropDownItems.Count; index++)
        {
            if (mpMenu.DropDownItems[index].Available)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The first 4 bytes of e select the path. With 0, the blocks pointer goes to gx. Otherwise
    /// that value is a HeapAllocator whose first 4 bytes hold the heap handle used by HeapFree,
    /// called with flags 0.
    /// </summary>
    internal static unsafe void FreeBlocks(bb* e, MetaPoint2d** ppBlocks) {
        uint* block;
        HeapAllocator* allocator;
        uint num = (uint)(*(int*)e);
        if (num == 0u)
        {
            gx((void*)ppBlocks);
        }
        else
        {
            allocator = (HeapAllocator*)num;
            // The int just before ppBlocks tells where the allocation begins. Example: with
            // ppBlocks at 0x1008, a -1 at 0x1004 frees 0x1004; any other value frees 0x1000.
            block = (uint*)((nint)ppBlocks - 4);
            if (*(int*)block == -1)
            {
                HeapFree((void*)(*(int*)allocator), 0u, (void*)block);
            }
            else
            {
                HeapFree((void*)(*(int*)allocator), 0u, (void*)((nint)block - 4));
            }
        }
    }
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="__CxxQueryExceptionSize", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)][System.Security.SuppressUnmanagedCodeSecurity]public static extern int __CxxQueryExceptionSize();

    /// <summary>
    /// Empty body: placement delete has no memory of its own to release.
    /// </summary>
    internal static unsafe void PlacementDelete(void* e, void* m) {
    }

    /// <summary>
    /// Zeroes only the int at offset 8 and returns e. Other bytes of the point keep whatever they
    /// held.
    /// </summary>
    internal static unsafe MetaPoint2d* InitializePoint2d(MetaPoint2d* e) {
        *(int*)((nint)e + 8) = 0;
        return e;
    }
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint="__CxxRegisterExceptionObject", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)][System.Security.SuppressUnmanagedCodeSecurity]public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    /// <summary>
    /// Win32 library loading and unloading, plus HeapFree, all imported with SetLastError so
    /// Marshal.GetLastWin32Error reports their failures.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint="LoadLibraryW", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)][System.Security.SuppressUnmanagedCodeSecurity]public static extern unsafe HINSTANCE__* LoadLibraryW(char* p0);

    [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint="FreeLibrary", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)][System.Security.SuppressUnmanagedCodeSecurity]public static extern unsafe int FreeLibrary(HINSTANCE__* p0);

    [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint="LoadLibraryExW", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)][System.Security.SuppressUnmanagedCodeSecurity]public static extern unsafe HINSTANCE__* LoadLibraryExW(char* p0, void* p1, uint p2);

    [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint="HeapFree", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)][System.Security.SuppressUnmanagedCodeSecurity]public static extern unsafe int HeapFree(void* p0, uint p1, void* p2);
}
