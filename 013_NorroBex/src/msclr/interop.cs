/*
 * Holds native string buffers for interop and frees them on disposal. A marshal_context collects
 * objects in a list and, on explicit Dispose, disposes each one that implements IDisposable.
 * NativeUnicodeString copies a managed string into HGlobal memory as UTF-16, hands the pointer to
 * the caller, and frees that memory on Dispose.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr {
namespace interop {

    internal class context_node_base
    {
        static public Boolean _Needs_Context = true;
    };

    internal class marshal_context : IDisposable
    {
        /// <summary>
        /// Objects in this list that do not implement IDisposable are skipped during cleanup.
        /// </summary>
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public marshal_context()
        {
        }

        void DoCleanup()
        {
            foreach (object elem in _clean_up_list)
            {
                IDisposable disp = elem as IDisposable;
                if (disp != null)
                    disp.Dispose();
            }
        }

        protected virtual void Dispose(Boolean A_0)
        {
            // Cleanup runs only for an explicit Dispose. With false, nothing is released.
            if (A_0)
            {
                //explicit cleanup here.
                DoCleanup();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    };
}// namespace interop
}// namespace msclr

internal class NativeAnsiString : msclr.interop.context_node_base, IDisposable
{
    unsafe sbyte* _ptr;

    unsafe void DoCleanup()
    {
        NativeHeap.Delete(_ptr);
    }

    unsafe void DoCleanupForFinalizer()
    {
        NativeHeap.Delete(_ptr);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual unsafe void Dispose(Boolean A_0)
    {
        if (A_0)
        {
            NativeHeap.Delete(_ptr);
        }
        else
        {
            DoCleanupForFinalizer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
};

internal class NativeUnicodeString : msclr.interop.context_node_base, IDisposable
{
    IntPtr _ip;

    public unsafe NativeUnicodeString(char** _to_object, String _from_object)
    {
        // StringToHGlobalUni allocates a null-terminated UTF-16 copy. The caller's pointer stays
        // valid only until this object is disposed.
        IntPtr _native =
            Marshal.StringToHGlobalUni(_from_object);
        _ip = _native;
        *_to_object = (char*)_ip.ToPointer();
    }

    void DoCleanup()
    {
        DoCleanupForFinalizer();
    }

    void DoCleanupForFinalizer()
    {
        // A zero handle is skipped, so an object with no allocation frees nothing.
        if (_ip != IntPtr.Zero)
            Marshal.FreeHGlobal(_ip);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(Boolean A_0)
    {
        if (A_0)
        {
            DoCleanupForFinalizer();
        }
        else
        {
            DoCleanupForFinalizer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
};
