/*
 * Turns an exclusive-control type and its type-specific parameter into a named system mutex name,
 * then either tries to take that mutex without waiting (GetOwnership) or checks whether a mutex of
 * that name exists anywhere (IsInUse). Both paths, and GetIdString, go through GetMutexObjectName.
 * It dispatches to builders for file paths, USB axes and motion controller connections, and
 * returns an empty string when the type or parameter is not recognized. A mutex returned by
 * GetOwnership is held by the calling thread and is neither released nor disposed here.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using NorroBex.Infrastructure.Interfaces;
using static NorroBex.Infrastructure.Interfaces.ComponentInfo;
using System.Threading;

namespace NorroBex.Infrastructure.Service
{
    /// <summary>
    /// 排他制御サービス
    /// ※名前付きMutexを用いて、ファイルや接続機器に対する多重アクセスを防止する
    /// </summary>
    public class ExclusiveControlService : IExclusiveControlService
    {
        /// <summary>
        /// Mutex オブジェクト名定義
        /// </summary>
        #region Mutex オブジェクト名定義

        //データベースファイルに対するアクセスを規制する為のMutex のオブジェクト名
        private readonly string MUTEX_NAME_DBFILEACCESS = "NorroBex_DBFileAccessing";
        //PRF, PR0ファイルに対する排他制御処理を行うMutex オブジェクト名の為の文字列（"NorroBex_Pr_"に続いて、ファイルの絶対パスがつなげられる）
        private readonly string MUTEX_NAME_PREFIX_OPENPROJECTFILE = "NorroBex_Pr_";
        //USRファイルに対する排他制御処理を行うMutex オブジェクト名の為の文字列（"NorroBex_Us_"に続いて、ファイルの絶対パスがつなげられる）
        private readonly string MUTEX_NAME_PREFIX_OPENUSRSFILE = "NorroBex_Us_";
        //USBに対する排他制御処理を行うMutex オブジェクト名の為の文字列
        private readonly string MUTEX_NAME_PREFIX_CONNECTUSB = "NorroBex_ConnectUSB_";
        //モーコンに対する排他制御処理を行うMutex オブジェクト名の為の文字列
        private readonly string MUTEX_NAME_PREFIX_CONNECTMP = "NorroBex_ConnectMP_";
        /// <summary>
        /// These sub-prefixes follow the motion controller prefix, so Ethernet, MP, PCI and PLC
        /// connections with the same port and address still get distinct names.
        /// </summary>
        private readonly string MUTEX_NAME_PREFIX_CONNECTMP_ETHERNET = "Ether_";
        private readonly string MUTEX_NAME_PREFIX_CONNECTMP_MP = "MP_";
        private readonly string MUTEX_NAME_PREFIX_CONNECTMP_PCI = "PCI_";
        private readonly string MUTEX_NAME_PREFIX_CONNECTMP_PLC = "PLC_";
        /// <summary>
        /// Mutex オブジェクト名の最大文字数の取得
        /// </summary>
        /// <remarks>
        /// Mutex オブジェクト名の最大文字数 [ MAX_PATH(260) ]
        /// </remarks>
        private readonly int MAX_MUTEX_NAME_LENGTH = 260;
        #endregion

        /// <summary>
        /// 排他制御状態ONの取得
        /// </summary>
        /// <param name="type">排他制御内容を示す値</param>
        /// <param name="param">排他制御内容に応じたパラメータ</param>
        /// <param name="errorCode">処理結果コード（0：正常完了 / 1：最大桁数超過 / -1：取得失敗）</param>
        /// <returns>排他制御状態がONのMutexオブジェクト（NULLの場合は正常に処理ができなかったことを示す）</returns>
        public Mutex GetOwnership(ExclusiveControlType type, object param, ref int errorCode)
        {
            // Reset first, so a successful return reports 0 whatever value the caller passed in.
            errorCode = 0;

            //ミューテックスIDの取得：取得できなかったら、処理結果コードを「-1：取得失敗」で呼出し元に返答する
            string mutexObjectName = this.GetMutexObjectName(type, param);
            // An empty name covers unknown types and parameters that are null or of the wrong
            // type, for example OpenProjectFile with a non-string param.
            if (string.IsNullOrEmpty(mutexObjectName))
            {
                errorCode = -1;//処理結果コードセット
                return null;
            }

            // Checked before creation, so an over-long name gives code 1 without relying on an
            // exception; for example, the 12-character project prefix plus a 250-character path is
            // 262, which exceeds 260.
            if (mutexObjectName.Length > MAX_MUTEX_NAME_LENGTH)
            {//最大桁数超過していたら、何もせずに、処理結果コードを「1：最大桁数超過」で呼出し元に返答する
                errorCode = 1;//処理結果コードセット
                return null;
            }

            Mutex mutex = null;
            try
            {
                // initiallyOwned is false, so creating or opening takes no ownership. WaitOne
                // below decides ownership the same way whether this call created the mutex or it
                // already existed.
                mutex = new Mutex(false, mutexObjectName);
            }
            catch (Exception ex)
            {
                // Name-related exceptions map to code 1, the same as the length check; any other
                // failure maps to -1.
                if (ex is PathTooLongException || ex is ArgumentException)
                {
                    //名前が長すぎて、名前付きMutexを作成できない
                    errorCode = 1;//処理結果コードセット
                    return null;
                }
                else
                {
                    //処理結果コードを「-1：取得失敗」で呼出し元に返答する
                    errorCode = -1;//処理結果コードセット
                    return null;
                }
            }

            try
            {
                // A zero timeout returns at once instead of blocking, and false means another
                // holder owns the mutex. A mutex abandoned by its previous owner makes WaitOne
                // throw AbandonedMutexException, which the catch below turns into -1.
                bool result = mutex.WaitOne(0, false);
                if (result == false)
                {//所有権を取得できない→既に他で使用中→オブジェクトを破棄して、処理結果コードを「-1：取得失敗」として、呼出し元に返答する。
                    // The handle is disposed so a mutex that is not owned is neither returned nor
                    // kept open.
                    mutex.Dispose();
                    mutex = null;
                    errorCode = -1;//処理結果コードセット
                    return null;
                }
            }
            catch
            {
                mutex.Dispose();
                mutex = null;
                errorCode = -1;//処理結果コードセット
                return null;
            }

            // A non-null result means the calling thread owns the mutex, so ReleaseMutex must
            // later be called from that same thread.
            return mutex;
        }

        /// <summary>
        /// 引数で指定されたMutexオブジェクトが使われてるかを返す
        /// </summary>
        /// <param name="type">排他制御内容を示す値</param>
        /// <param name="param">排他制御内容に応じたパラメータ</param>
        /// <returns>true：使用中、false：未使用</returns>
        public bool IsInUse(ExclusiveControlType type, object param)
        {
            string strMutexObjectName = GetMutexObjectName(type, param);

            // Unrecognized input also returns false, so the caller cannot tell invalid parameters
            // apart from a free resource.
            if (string.IsNullOrEmpty(strMutexObjectName))
            {
                //処理が失敗した場合は呼び出しもとに未使用として返す。
                return false;
            }

            Mutex mutex;
            // This succeeds whenever any process still has a handle to the name, even one without
            // ownership. It therefore reports existence, not ownership, and a handle kept by
            // GetOwnership counts as in use.
            if (Mutex.TryOpenExisting(strMutexObjectName, out mutex))
            {//既に存在する→使用中
                // The handle opened only for the check is closed at once, so the check itself does
                // not keep the name alive.
                mutex.Dispose();
                return true;
            }
            //else 存在しない→未使用
            return false;
        }
        #region privateメソッド
        /// <summary>
        /// Mutexオブジェクト名を返す
        /// </summary>
        /// <param name="type">排他制御内容を示す値</param>
        /// <param name="param">排他制御内容に応じたパラメータ</param>
        /// <returns>Mutexオブジェクト名（typeで指定された値が対象となるMutexオブジェクトを表す文字列。不正値やパラメータ誤りの場合はEmptyを返す。）</returns>
        private string GetMutexObjectName(ExclusiveControlType type, object param)
        {
            //Mutexオブジェクト名取得 ※typeで指定された値が対象となるMutexオブジェクトを表す文字列を戻す
            if (type == ExclusiveControlType.DbFileAccess)
            {
                return MUTEX_NAME_DBFILEACCESS;
            }
            else if (type == ExclusiveControlType.OpenProjectFile)
            {
                // The as cast gives null for a non-string param, which falls through to
                // String.Empty.
                string strFullPath = param as string;
                if (!string.IsNullOrEmpty(strFullPath))
                {
                    return GetMutexObjectNameOfFile(MUTEX_NAME_PREFIX_OPENPROJECTFILE, strFullPath);
                }
            }
            else if (type == ExclusiveControlType.OpenParameterFile)
            {
                string strFullPath = param as string;
                if (!string.IsNullOrEmpty(strFullPath))
                {
                    return GetMutexObjectNameOfFile(MUTEX_NAME_PREFIX_OPENUSRSFILE, strFullPath);
                }
            }
            else if (type == ExclusiveControlType.ConnectServoUSB)
            {
                EvlavanServoAXIS_INFO axisInfo = param as EvlavanServoAXIS_INFO;
                if (axisInfo != null)
                {
                    return GetMutexObjectNameOfConnectUSB(axisInfo);
                }
            }
            else if (type == ExclusiveControlType.ConnectServoMP)
            {
                // The param must be exactly this Tuple type; any other shape gives an empty name.
                Tuple<CMDeviceTypeNum, EvlavanServoMP_OPEN_INFO> mpInfo = param as Tuple<CMDeviceTypeNum, EvlavanServoMP_OPEN_INFO>;
                if (mpInfo != null)
                {
                    return GetMutexObjectNameOfConnectMP(mpInfo.Item1, mpInfo.Item2);
                }
            }
            return String.Empty;
        }
        /// <summary>
        /// ファイルを表すMutex取得用の文字列を返す
        /// </summary>
        /// <param name="strPrefix">オブジェクトプレフィックス</param>
        /// <param name="strFullPass">絶対パス（フルパス）</param>
        /// <returns>ファイルを表すオブジェクトを表す文字列</returns>
        private string GetMutexObjectNameOfFile(string strPrefix, string strFullPass)
        {
            //フォルダも含めて排他する
            strFullPass = strFullPass.ToUpper();
            // Upper-casing makes paths that differ only in case share one mutex, and replacing
            // backslashes avoids the separator Windows reserves for mutex namespaces. For example,
            // c:\Work\a.prf becomes NorroBex_Pr_C:/WORK/A.PRF.
            strFullPass = strFullPass.Replace(@"\", "/");
            return strPrefix + strFullPass;
        }
        /// <summary>
        /// USBの軸情報を表すMutex取得用の文字列を返す
        /// </summary>
        /// <param name="axisInfo">USBの軸情報</param>
        /// <returns>USBを表すオブジェクトを表す文字列</returns>
        private string GetMutexObjectNameOfConnectUSB(EvlavanServoAXIS_INFO axisInfo)
        {
            // The result is the prefix, then the axis, then the serial number, so the same axis on
            // two devices with different serial numbers gets separate locks.
            return String.Format(MUTEX_NAME_PREFIX_CONNECTUSB + "{0}_{1}", axisInfo.axis, axisInfo.cSerialNo);
        }
        /// <summary>
        /// モーコンの接続情報を表すMutex取得用の文字列を返す
        /// </summary>
        /// <param name="deviceType">デバイス種別</param>
        /// <param name="mpOpenInfo">モーコンの接続情報</param>
        /// <returns>モーコンを表すオブジェクトを表す文字列</returns>
        private string GetMutexObjectNameOfConnectMP(CMDeviceTypeNum deviceType, EvlavanServoMP_OPEN_INFO mpOpenInfo)
        {
            string ret = String.Empty;
            switch (deviceType)
            {
                case CMDeviceTypeNum.DEVICE_ETHERDIRECT:
                    ret = MUTEX_NAME_PREFIX_CONNECTMP + MUTEX_NAME_PREFIX_CONNECTMP_ETHERNET +
                        String.Format("{0}_{1}", mpOpenInfo.nPortNo, mpOpenInfo.IPAddress);
                    break;
                case CMDeviceTypeNum.DEVICE_MPCONTROLLER:
                case CMDeviceTypeNum.DEVICE_ETHERDIRECT_SVD:
                    // Only the upper byte is used; for example, 0x0201 gives 2, so values
                    // differing only in the low byte share one mutex.
                    byte cpuNo = (byte)((mpOpenInfo.nCpuNo >> 8) & 0xFF);//上位バイト
                    ret = MUTEX_NAME_PREFIX_CONNECTMP + MUTEX_NAME_PREFIX_CONNECTMP_MP +
                        String.Format("{0}_{1}_{2}", mpOpenInfo.nPortNo, mpOpenInfo.IPAddress, cpuNo);
                    break;
                case CMDeviceTypeNum.DEVICE_PCI:
                case CMDeviceTypeNum.DEVICE_PCI_EX:
                    ret = MUTEX_NAME_PREFIX_CONNECTMP + MUTEX_NAME_PREFIX_CONNECTMP_PCI +
                        String.Format("{0}_{1}", mpOpenInfo.nPortNo, mpOpenInfo.nCpuNo);//CpuNoで値判別
                    break;
                case CMDeviceTypeNum.DEVICE_PLC:
                    ret = MUTEX_NAME_PREFIX_CONNECTMP + MUTEX_NAME_PREFIX_CONNECTMP_PLC +
                        String.Format("{0}_{1}_{2}_{3}", mpOpenInfo.nPortNo, mpOpenInfo.IPAddress, mpOpenInfo.nCirNo, mpOpenInfo.nAxisNo);
                    break;
                // DEVICE_NONE and unknown types leave ret empty, which GetOwnership reports as -1
                // and IsInUse as not in use.
                case CMDeviceTypeNum.DEVICE_NONE:
                default:
                    break;
            }
            return ret;
        }
        #endregion
        /// <summary>
        /// Returns the same name used for the mutex, or empty for invalid input, without creating
        /// or opening anything.
        /// </summary>
        public string GetIdString(ExclusiveControlType type, object param)
        {
            return this.GetMutexObjectName(type, param);
        }
    }
}
