// Stand-in for the servo drive's native library, which the function layer calls as Module1.*
// (the decompiled C++/CLI module): the native memory operators (il = new, @new, delete,
// im = delete[]), the library start/stop calls, the last-error call and the connection checks.
// Every Ye* call answers 1 on success and 0 on failure; YeGetLastError then gives the code.
// The simulated drive behind the calls is SimDrive (SimDrive.cs).
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

public static unsafe partial class Module1
{
    /// <summary>The snapshot block of YeSafetyOptionSetPrmValueBatchIF (6-byte entries).</summary>
    public static _tagPRMVALUEINFO* dz;

    /// <summary>operator new: a zeroed native block of size bytes.</summary>
    public static void* il(uint size)
    {
        IntPtr block = Marshal.AllocHGlobal(new IntPtr(size));
        byte* p = (byte*)block;
        for (uint i = 0; i < size; i++)
        {
            p[i] = 0;
        }
        return (void*)block;
    }

    /// <summary>operator new (the same as il).</summary>
    public static void* @new(uint size)
    {
        return il(size);
    }

    /// <summary>Sized operator delete; the size is that of one element and is not needed here.</summary>
    public static void delete(void* p, uint size)
    {
        if (p != null)
        {
            Marshal.FreeHGlobal((IntPtr)p);
        }
    }

    /// <summary>operator delete[].</summary>
    public static void im(void* p)
    {
        if (p != null)
        {
            Marshal.FreeHGlobal((IntPtr)p);
        }
    }

    public static void Sleep(uint milliseconds)
    {
        Thread.Sleep((int)milliseconds);
    }

    /// <summary>Writes s into the native char array dst of size bytes, cut to fit and NUL-ended.</summary>
    public static void PutString(sbyte* dst, string s, int size)
    {
        byte[] bytes = Encoding.Default.GetBytes(s ?? string.Empty);
        int n = Math.Min(bytes.Length, size - 1);
        for (int i = 0; i < n; i++)
        {
            dst[i] = (sbyte)bytes[i];
        }
        dst[n] = 0;
    }

    /// <summary>Reads the NUL-ended native char array src of at most size bytes.</summary>
    public static string GetString(sbyte* src, int size)
    {
        if (src == null)
        {
            return string.Empty;
        }
        int n = 0;
        while (n < size && src[n] != 0)
        {
            n++;
        }
        return new string(src, 0, n, Encoding.Default);
    }

    /// <summary>Starts the library. A_0 is the input source (unused by the simulated drive).</summary>
    public static uint YeDLLInitialAPI(ushort A_0)
    {
        lock (SimDrive.Sync)
        {
            SimDrive.Initialized = true;
            return SimDrive.Ok();
        }
    }

    public static uint YeDLLExitAPI()
    {
        lock (SimDrive.Sync)
        {
            SimDrive.Initialized = false;
            return SimDrive.Ok();
        }
    }

    public static uint YeDLLSetApplicationID(uint A_0)
    {
        lock (SimDrive.Sync)
        {
            SimDrive.ApplicationId = A_0;
            return SimDrive.Ok();
        }
    }

    /// <summary>The code of the last failed call (0 after a success).</summary>
    public static uint YeGetLastError(uint* A_0)
    {
        *A_0 = SimDrive.LastError;
        return 1u;
    }

    /// <summary>Nonzero while an axis (or dummy) is registered at the index.</summary>
    public static int SwIsConnectF7IF(ushort A_0)
    {
        lock (SimDrive.Sync)
        {
            return SimDrive.IsConnected(A_0) ? 1 : 0;
        }
    }

    /// <summary>Drops the axis registered at the index.</summary>
    public static int SwDisConnectF7IF(ushort A_0)
    {
        lock (SimDrive.Sync)
        {
            SimAxis axis = SimDrive.Axis(A_0);
            if (axis != null)
            {
                axis.ServoOn = false;
                SimDrive.Detach(A_0);
            }
            return 1;
        }
    }

    /// <summary>Closes a network controller port handle.</summary>
    public static int CmPortClose(void* A_0)
    {
        lock (SimDrive.Sync)
        {
            SimDrive.NetworkOpen = false;
            return 1;
        }
    }
}
