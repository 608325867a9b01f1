/*
 * Holds one opened CM port as OpenCMmgr stores it in its table: the native handle, the CM ID and
 * the number of opens that share it.
 */
using System;

using System.Runtime.InteropServices;

using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Functions.Connect
{
    class OpenCmInfo : IDisposable
    {
        public UInt32 m_dwOpenCounter;              // 重複open数
        public unsafe void* m_hCmHandle;            // CmPort-open時の戻り値
        public UInt32 m_dwCmID;

        public unsafe OpenCmInfo()
        {
            this.m_dwOpenCounter = 0;               // 重複open数 = 0
            this.m_hCmHandle     = (void*)null;     // CmPort-open時の戻り値 = NULL
            this.m_dwCmID        = 0;               // CM ID = 0
        }

        #region IDisposable メンバ

        /// <summary>
        /// Releases nothing; disposing an entry does not close its port, which callers close
        /// through CmPortClose.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // nothing.
            }
        }

        /// <summary>
        /// Copies the raw handle pointer, so both objects refer to the same native port.
        /// </summary>
        public unsafe void Copy(OpenCmInfo in_CmInfo)
        {
            this.m_dwOpenCounter        = in_CmInfo.m_dwOpenCounter;
            this.m_hCmHandle            = in_CmInfo.m_hCmHandle;
            this.m_dwCmID               = in_CmInfo.m_dwCmID;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
