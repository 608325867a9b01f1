namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// Legacy function layer of the drive library: which functions an axis supports, and the
    /// start, lock and count of the functions running on it. Axes are addressed by axis index.
    /// </summary>
    public interface IFunctionCompatible
    {
        bool IsFunctionSupportIF(ushort axis, SigmaFuncExecuteID id);
        void SwSetCallSideID(SigmaFuncExecuteID id, ushort axis);
        SigmaReturnCode SigmaFuncExecute(SigmaFuncExecuteID id, ushort axis);
        SigmaReturnCode CanFuncExecute(SigmaFuncExecuteID id, ushort axis);
        SigmaReturnCode SwFunctionLock(SigmaFuncExecuteID id, ushort axis);
        SigmaReturnCode SwFunctionUnlock(SigmaFuncExecuteID id, ushort axis);
        bool SwIsLaunchFunc(SigmaFuncExecuteID id, ushort axis);
        /// <summary>
        /// Number of functions running on the axis.
        /// </summary>
        uint GetFunctionCountIF(ushort axis);
        void SwUpdateAxisInfoIF(ushort axis);
    }

    /// <summary>
    /// 機能実行結果コード
    /// </summary>
    public enum SigmaReturnCode : uint
    {
        SUCCESS = 0,                        // 正常
        MPE_NOT_FUNCEXECUTE = 0xA0A30001,   // Programmer連携中のため実行不可
        IFFUNC_FUNC_RESULT_ERROR_CAN_NOT_EXECUTE = 0xA0A30002,  // 実行不可
        IFFUNC_FUNC_RESULT_ERROR_NOT_AXIS_ACTIVE = 0xA0A30003,  // 軸が有効でない
        IFFUNC_FUNC_RESULT_ERROR_LOCAL_TEST = 0xA0A30004,       // ローカルテスト中
        IFFUNC_FUNC_RESULT_ERROR_TIME_OUT = 0xA0A30005,         // タイムアウト
        IFFUNC_FUNC_RESULT_PARSE_ERROR = 0xA0A30006,            // 解析エラー
        IFFUNC_FUNC_RESULT_ERROR_STILL_RUNNING = 0xA0A30007,    // 他の機能が実行中
        IFFUNC_FUNC_RESULT_OTHERERROR = 0xA0A30008,             // その他のエラー
    }
}
