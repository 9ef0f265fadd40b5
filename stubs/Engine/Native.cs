// Stand-in for the native engine's object model (not the engine itself): a native object that the
// parts see through pointers (Scan*, ScanSection*, ...) is an unmanaged struct whose first field is a
// handle to one managed state object, so that every part's view of it (Scan*, IxviMex.Scan*,
// ConfigurationGui.Scan*) reaches the same state when cast from one to the other.
using System;
using System.Runtime.InteropServices;

namespace Engine
{
    public static unsafe class Native
    {
        /// <summary>Pins a managed state object behind a handle that fits a native struct's first field.</summary>
        public static IntPtr Handle(object state)
        {
            return state == null ? IntPtr.Zero : GCHandle.ToIntPtr(GCHandle.Alloc(state));
        }

        /// <summary>The state object behind a handle, or null for a zero handle.</summary>
        public static T State<T>(IntPtr handle) where T : class
        {
            return handle == IntPtr.Zero ? null : GCHandle.FromIntPtr(handle).Target as T;
        }

        /// <summary>Releases a handle made by Handle.</summary>
        public static void Free(IntPtr handle)
        {
            if (handle != IntPtr.Zero)
            {
                GCHandle.FromIntPtr(handle).Free();
            }
        }

        /// <summary>Allocates a native struct of type T whose leading handle points at state.</summary>
        public static T* New<T>(object state) where T : unmanaged
        {
            T* p = (T*)Marshal.AllocHGlobal(Math.Max(sizeof(T), IntPtr.Size));
            *p = default(T);
            *(IntPtr*)p = Handle(state);
            return p;
        }

        /// <summary>The state behind a native struct's leading handle (null for a null pointer).</summary>
        public static S Of<S>(void* p) where S : class
        {
            return p == null ? null : State<S>(*(IntPtr*)p);
        }
    }
}
