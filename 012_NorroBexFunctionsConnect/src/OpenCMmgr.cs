/*
 * Keeps two kinds of per-process bookkeeping for controller connections. Opened CM port handles
 * live in a Hashtable keyed by IP address or CPU number plus axis, each with a count of the opens
 * that share it. OpenCM adds an entry or raises its count, and CloseCM lowers the count and closes
 * the native port on the last open. Connection ownership comes from the exclusive control service
 * as a Mutex, held once per service id and shared by every axis connection mapped to it.
 * GetOwnershipConnection acquires or reuses that Mutex, ReleaseOwnershipConnection frees it once
 * no mapping refers to it, and Dispose closes any ports still in the table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;

using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Functions.Connect
{
    class OpenCMmgr : IDisposable
    {
        /// <summary>
        /// Open-port entries keyed by MakeOpenCmInfoKey; each value is an OpenCmInfo that belongs
        /// to this table.
        /// </summary>
        private Hashtable m_hashOpenCM;
        /// <summary>
        /// Maps each per-axis connection id from MakeMutexConnectionId to the service id whose
        /// mutex it uses; several keys may share one value.
        /// </summary>
        private Dictionary<string, string> m_dicMutexInfoForConnection;
        /// <summary>
        /// Maps a service id to the Mutex this manager owns for it, with at most one mutex per id.
        /// </summary>
        private Dictionary<string, Mutex> m_dicMutexInfoForConnectionPath;
        IExclusiveControlService m_exclusiveControlService;

        public OpenCMmgr(IExclusiveControlService exclusiveControlService)
        {
            this.m_hashOpenCM = new Hashtable();
            this.m_dicMutexInfoForConnection = new Dictionary<string, string>();
            this.m_dicMutexInfoForConnectionPath = new Dictionary<string, Mutex>();
            this.m_exclusiveControlService = exclusiveControlService;
        }

        /// <summary>
        /// Closes every non-null native handle still registered, disposes the entries and leaves
        /// the table null, so no member that uses the table can run afterwards.
        /// </summary>
        private unsafe void DeleteHashTableCmPort()
        {
            foreach (string key in this.m_hashOpenCM.Keys)
            {
                OpenCmInfo info = (OpenCmInfo)this.m_hashOpenCM[key];
                void* m_hCmHandle = info.m_hCmHandle;
                if (m_hCmHandle != null)
                {
                    Module1.CmPortClose(m_hCmHandle);
                }
                if (info != null)
                {
                    info.Dispose();
                }
            }
            if (this.m_hashOpenCM != null)
            {
                if (this.m_hashOpenCM as IDisposable != null)
                {
                    (this.m_hashOpenCM as IDisposable).Dispose();
                }
            }
            this.m_hashOpenCM = null;
        }

        /// <summary>
        /// Returns 0 when the key was registered and 0xFFFFFFFF when it was not.
        /// </summary>
        public unsafe UInt32 CloseCM(EvlavanServoMP_OPEN_INFO in_openInfo, EvlavanServoAXIS_INFO in_axisInfo, ComponentInfo.CMDeviceTypeNum in_CmDeviceType)
        {
            uint num = 0xffffffff;
            // cmInfo receives a copy of the stored entry, so disposing it in finally leaves the
            // table's entry alone.
            OpenCmInfo cmInfo = new OpenCmInfo();
            try
            {
                string strCmInfoKey = this.MakeOpenCmInfoKey(in_openInfo, in_axisInfo, in_CmDeviceType);        // CMのキーを生成
                if (this.GetOpenCM(strCmInfoKey, cmInfo))                                                       // すでに同じ引数でオープン済かの検索
                {                                                                                               // 開いているCM
                    // The native port is closed only when the stored count is 1 or less. With two
                    // opens of the same axis, the first call only lowers the count to 1, and the
                    // second closes the handle and removes the entry.
                    if (cmInfo.m_dwOpenCounter <= 1)
                    {
                        Module1.CmPortClose(cmInfo.m_hCmHandle);                                                // CM(CCcm)をcloseする
                    }
                    this.SetOpenCM(strCmInfoKey, cmInfo, false);                                                // hashからremove
                    num = 0;
                }
            }
            finally
            {
                cmInfo.Dispose();
            }
            return num;
        }

        /// <summary>
        /// Returns false when the service gives no id, or when this manager already owns that id's
        /// mutex, so this process's own connection is not reported as busy; otherwise the service
        /// decides.
        /// </summary>
        public bool IsInUseConnection(EvlavanServoMP_OPEN_INFO in_mpOpenInfo, EvlavanServoAXIS_INFO in_axisInfo, ComponentInfo.CMDeviceTypeNum in_cmDeviceType)
        {
            string strMutexId;
            var o = new Tuple<ComponentInfo.CMDeviceTypeNum, EvlavanServoMP_OPEN_INFO>(in_cmDeviceType, in_mpOpenInfo);
            strMutexId = m_exclusiveControlService.GetIdString(ExclusiveControlType.Connection, o);

            if (string.IsNullOrEmpty(strMutexId))
            {
                return false;
            }

            //Mutex オブジェクトのパスを取得
            if (this.m_dicMutexInfoForConnectionPath.ContainsKey(strMutexId))
            {
                return false;
            }
            return m_exclusiveControlService.IsInUse(ExclusiveControlType.Connection, o);
        }

        /// <summary>
        /// With in_bSet true, an existing key only gains a count and keeps its first handle and ID,
        /// while a new key gets its own OpenCmInfo with count 1. With false, the count drops by one
        /// and the entry is disposed and removed when it reaches 0; an unknown key is ignored.
        /// </summary>
        private unsafe void SetOpenCM(string in_strCmInfoKey, OpenCmInfo in_CmInfo, [MarshalAs(UnmanagedType.U1)] bool in_bSet)
        {
            if (in_bSet)
            {
                if (this.m_hashOpenCM.ContainsKey(in_strCmInfoKey))
                {
                    OpenCmInfo info = (OpenCmInfo)this.m_hashOpenCM[in_strCmInfoKey];
                    info.m_dwOpenCounter++;
                }
                else
                {
                    OpenCmInfo info2 = new OpenCmInfo();

                    info2.m_hCmHandle = in_CmInfo.m_hCmHandle;
                    info2.m_dwCmID = in_CmInfo.m_dwCmID;
                    info2.m_dwOpenCounter = 1;

                    this.m_hashOpenCM[in_strCmInfoKey] = info2;
                }
            }
            else if (this.m_hashOpenCM.ContainsKey(in_strCmInfoKey))
            {
                OpenCmInfo info = (OpenCmInfo)this.m_hashOpenCM[in_strCmInfoKey];
                uint num = info.m_dwOpenCounter -= 1;
                if (num <= 0)
                {
                    if (info != null)
                    {
                        info.Dispose();
                    }
                    this.m_hashOpenCM.Remove(in_strCmInfoKey);
                }
            }
        }

        /// <summary>
        /// Copies the stored entry into the caller's object and returns true; on a miss it returns
        /// false and leaves out_CmInfo untouched.
        /// </summary>
        private bool GetOpenCM(string in_strCmInfoKey, OpenCmInfo out_CmInfo)
        {
            bool flag = false;
            if (this.m_hashOpenCM.ContainsKey(in_strCmInfoKey))
            {
                OpenCmInfo info = (OpenCmInfo)this.m_hashOpenCM[in_strCmInfoKey];

                out_CmInfo.Copy(info);
                
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// CMを一位に示すKeyを生成する
        /// </summary>
        /// <param name="in_openInfo">メインプロセッサオープン情報</param>
        /// <param name="in_axisInfo">軸指定情報</param>
        /// <param name="in_CmDeviceType">接続したいデバイス種別</param>
        /// <returns>生成したCM一位キー</returns>
        private string MakeOpenCmInfoKey(EvlavanServoMP_OPEN_INFO in_openInfo, EvlavanServoAXIS_INFO in_axisInfo, ComponentInfo.CMDeviceTypeNum in_CmDeviceType)
        {
            string strKey = null;
            uint uiMain, uiAxis;
            UInt16 axis_no = in_axisInfo.axis_no;
            uiMain = (uint)((axis_no >> 8) & 0xFF);     // main軸No
            uiAxis = (uint)((axis_no & 0xFF) + 1);      // axis軸No

            switch (in_CmDeviceType)
            {
                case ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT:
                case ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT_SVD:
                case ComponentInfo.CMDeviceTypeNum.DEVICE_PLC:
                case ComponentInfo.CMDeviceTypeNum.DEVICE_MPCONTROLLER:
                    {
                        // Ethernet接続の場合は IP アドレス_軸No
                        string IPAddress = in_openInfo.IPAddress;
                        strKey = string.Format("{0}_{1:D2}{2:D2}", IPAddress, uiMain, uiAxis);
                        break;
                    }
                case ComponentInfo.CMDeviceTypeNum.DEVICE_PCI:
                case ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX:
                    {
                        // PCIの場合はCPU/ND別番号_軸No
                        strKey = string.Format("{0:X4}_{1:D2}{2:D2}", in_openInfo.nCpuNo, uiMain, uiAxis);
                        break;
                    }
                default:
                    {
                        // Any other device type yields a null key, and the Hashtable calls in the
                        // callers throw ArgumentNullException on a null key.
                        Debug.Assert(false);
                        break;
                    }
            }
            return strKey;
        }

        /// <summary>
        /// The service's connection id, plus an "_MMAA" axis suffix for the listed types only.
        /// DEVICE_PLC, whose id already names the axis, and all other types get no suffix.
        /// </summary>
        private string MakeMutexConnectionId(EvlavanServoMP_OPEN_INFO in_openInfo, EvlavanServoAXIS_INFO in_axisInfo, ComponentInfo.CMDeviceTypeNum in_CmDeviceType)
        {
            string strId = string.Empty;
            UInt16 axis_no = in_axisInfo.axis_no;
            uint uiMain = (uint)((axis_no >> 8) & 0xFF);     // main軸No
            uint uiAxis = (uint)((axis_no & 0xFF) + 1);      // axis軸No
            var o = new Tuple<ComponentInfo.CMDeviceTypeNum, EvlavanServoMP_OPEN_INFO>(in_CmDeviceType, in_openInfo);
            string strMainIds = m_exclusiveControlService.GetIdString(ExclusiveControlType.Connection, o);
            string strAxisId = string.Empty;

            switch (in_CmDeviceType)
            {
                case ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT:
                case ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT_SVD:
                case ComponentInfo.CMDeviceTypeNum.DEVICE_MPCONTROLLER:
                case ComponentInfo.CMDeviceTypeNum.DEVICE_PCI:
                case ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX:
                    {
                        // For axis_no 0x0001 the suffix is _0002, so two axes of one controller
                        // get different connection ids that map to the same service id.
                        strAxisId = string.Format("_{0:D2}{1:D2}", uiMain, uiAxis);
                        break;
                    }
            }

            // A null service id concatenates as empty, which leaves only the suffix.
            strId = strMainIds + strAxisId;

            return strId;
        }

        /// <summary>
        /// 開いたCMを登録する。同じキーで開いている場合は重複open数だけ増やす。
        /// </summary>
        public unsafe void OpenCM(EvlavanServoMP_OPEN_INFO in_openInfo, EvlavanServoAXIS_INFO in_axisInfo, ComponentInfo.CMDeviceTypeNum in_CmDeviceType, void* in_hCmHandle, UInt32 in_dwCmID)
        {
            // The temporary entry only carries the handle and ID; SetOpenCM copies them into a
            // stored object, so disposing this one does not affect the table. If the key is
            // already open, the handle passed in is not stored.
            using (OpenCmInfo cmInfo = new OpenCmInfo())
            {
                cmInfo.m_hCmHandle = in_hCmHandle;
                cmInfo.m_dwCmID = in_dwCmID;
                this.SetOpenCM(this.MakeOpenCmInfoKey(in_openInfo, in_axisInfo, in_CmDeviceType), cmInfo, true);
            }
        }

        /// <summary>
        /// 通信プラットフォームの起動
        /// </summary>
        /// <param name="in_Timeout">タイムアウト[ms]</param>
        /// <returns>0以上:共有メモリのハンドル、1:共有メモリなし指定、-1(0xFFFFFFFF):失敗</returns>
        public uint StartUpComminucationPlatform(int in_Timeout)
        {
            return (uint)Module1.CmPlatformStartUp(in_Timeout);
        }

        /// <summary>
        /// 接続の所有権を取得する。同じコントローラの2軸目以降は取得済みのMutexを共有する。
        /// </summary>
        /// <returns>false:他で使用中</returns>
        public bool GetOwnershipConnection(EvlavanServoMP_OPEN_INFO in_openInfo, EvlavanServoAXIS_INFO in_axisInfo, ComponentInfo.CMDeviceTypeNum in_CmDeviceType)
        {
            var o = new Tuple<ComponentInfo.CMDeviceTypeNum, EvlavanServoMP_OPEN_INFO>(in_CmDeviceType, in_openInfo);
            string strMutexId = m_exclusiveControlService.GetIdString(ExclusiveControlType.Connection, o);
            if (string.IsNullOrEmpty(strMutexId))
            {
                return false;
            }
            // Only the first connection for a service id calls GetOwnership, and later axes reuse
            // the stored Mutex. A null Mutex means the connection is held elsewhere, and the error
            // code is not passed on.
            if (!this.m_dicMutexInfoForConnectionPath.ContainsKey(strMutexId))
            {
                int errorCode = 0;
                Mutex mutex = m_exclusiveControlService.GetOwnership(ExclusiveControlType.Connection, o, ref errorCode);
                if (mutex == null)
                {
                    return false;
                }
                this.m_dicMutexInfoForConnectionPath[strMutexId] = mutex;
            }
            // The per-axis mapping is written on every call, so calling twice for the same axis
            // still leaves a single mapping.
            this.m_dicMutexInfoForConnection[this.MakeMutexConnectionId(in_openInfo, in_axisInfo, in_CmDeviceType)] = strMutexId;
            return true;
        }

        /// <summary>
        /// 接続の所有権を解放する。Mutexはそれを使う最後の接続が解放したときに破棄する。
        /// </summary>
        public void ReleaseOwnershipConnection(EvlavanServoMP_OPEN_INFO in_openInfo, EvlavanServoAXIS_INFO in_axisInfo, ComponentInfo.CMDeviceTypeNum in_CmDeviceType)
        {
            // An unknown connection id returns without touching any mutex.
            string strConnectionId = this.MakeMutexConnectionId(in_openInfo, in_axisInfo, in_CmDeviceType);
            string strMutexId;
            if (!this.m_dicMutexInfoForConnection.TryGetValue(strConnectionId, out strMutexId))
            {
                return;
            }
            this.m_dicMutexInfoForConnection.Remove(strConnectionId);

            Mutex mutex;
            // The mutex is released only when no other connection id still maps to it. For
            // DEVICE_PLC every axis gets the same connection id, so the first release by any axis
            // removes the only mapping and frees the mutex.
            if (!this.m_dicMutexInfoForConnection.ContainsValue(strMutexId)
                && this.m_dicMutexInfoForConnectionPath.TryGetValue(strMutexId, out mutex))
            {
                // ReleaseMutex throws unless it runs on the thread that acquired the mutex.
                mutex.ReleaseMutex();
                mutex.Dispose();
                this.m_dicMutexInfoForConnectionPath.Remove(strMutexId);
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DeleteHashTableCmPort();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
