/*
 * Declares access locks built on System.Threading.Mutex. The object passed with each
 * ExclusiveControlType is what tells one lock of that kind from another. GetOwnership hands back
 * the Mutex and reports failure through the ref errorCode.
 */
using System.Threading;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// 排他制御サービス（名前付きMutexによる多重アクセス防止）
    /// </summary>
    public interface IExclusiveControlService
    {
        Mutex GetOwnership(ExclusiveControlType type, object param, ref int errorCode);
        bool IsInUse(ExclusiveControlType type, object param);
        /// <summary>
        /// Builds the identifying string for a type and parameter, so callers can see which name a
        /// lock would use.
        /// </summary>
        string GetIdString(ExclusiveControlType type, object param);
    }

    /// <summary>
    /// 排他制御内容
    /// </summary>
    public enum ExclusiveControlType
    {
        DbFileAccess,           // データベースファイル（パラメータなし）
        OpenProjectFile,        // プロジェクトファイル（パラメータ：絶対パス）
        OpenParameterFile,      // パラメータファイル（パラメータ：絶対パス）
        ConnectServoUSB,        // USB接続サーボ（パラメータ：EvlavanServoAXIS_INFO）
        ConnectServoMP,         // コントローラ接続（パラメータ：Tuple<CMDeviceTypeNum, EvlavanServoMP_OPEN_INFO>）
        /// <summary>
        /// These two names share the values of ConnectServoUSB and ConnectServoMP, so they select
        /// the same locks, and a switch over this enum can list only one name per value.
        /// </summary>
        USB = ConnectServoUSB,
        Connection = ConnectServoMP,
    }
}
