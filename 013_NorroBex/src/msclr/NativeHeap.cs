using System;
using System.Runtime.InteropServices;

/// <summary>Native heap of the marshaling helpers: frees the blocks they hold (allocated with the HGlobal allocator).</summary>
internal static class NativeHeap
{
    public static unsafe void Delete(void* p)
    {
        if (p != null)
        {
            Marshal.FreeHGlobal((IntPtr)p);
        }
    }
}
