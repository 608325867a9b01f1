/*
 * Internal constants and enums shared by the parameter module. They cover servo return codes,
 * batch-run flags, read/write function and command IDs, comparison result flags, menu IDs for
 * confirmation and cell menus, open modes, compare-axis roles, import file kinds and display
 * modes. Many members alias ParameterCommon constants and change with them; the others are literal
 * numbers.
 */
namespace NorroBex.Modules.Parameter
{
    /// <summary>
    /// サーボ処理の戻り値
    /// </summary>
    internal enum retCode : long
    {
        /// <summary>
        /// Return codes use a long base so the ParameterCommon result values can be cast to and
        /// from this enum directly.
        /// </summary>
        OK = ParameterCommon.YE_OK,                     // 正常
        DATA_RANGE_ERR = ParameterCommon.YE_NG,         // 範囲外・データ異常
        ERROR_PROFIDRIVE = ParameterCommon.YE_API_ERROR // 通信(API)異常
    }

    /// <summary>
    /// 一括処理の実行中フラグ
    /// </summary>
    internal static class ExecuteStatus
    {
        public const ushort OFF = 0;    // 終了
        public const ushort ON = 1;     // 実行中
    }

    /// <summary>
    /// パラメータ一括読み書きの機能ID・コマンド
    /// </summary>
    internal static class ConstData
    {
        /// <summary>
        /// The function ID for batch parameter access is taken from ParameterCommon.
        /// </summary>
        public const ushort SOCID_y_prm_value = ParameterCommon.IDM_SIGMA_USERCONST;
        public const ushort COMMAND_R_PARAM = 0;
        public const ushort COMMAND_W_PARAM = 0;
    }

    /// <summary>
    /// サーボ関数の共通定義
    /// </summary>
    internal static class CommonParameterConst
    {
        /// <summary>初期のパラメータ(2560以降)は仕様が異なる</summary>
        public const uint DEF_SRVINV_PARAM_OLD_TRUTH_TESTVALUE = 0xA00;

        /// <summary>
        /// eERROR is 0, so a default-initialised eYFUNC_RET reads as failure.
        /// </summary>
        public enum eYFUNC_RET { eERROR = 0, eSUCCESS = 1 }

        /// <summary>一括処理の状態(MONITOR_STATUS.execute_status)</summary>
        public enum eEXECUTE_STATUS : uint
        {
            STATUS_NOT_COMPLETION_YET = 0,      // データ未着
            STATUS_COMPLETION_NORMAL = 1,       // データ受信中
            STATUS_COMPLETION_ABNORMAL = 2,     // これ以上データは来ない(終了)
            STATUS_REQUEST_ABNORMAL = 3,        // リクエスト異常
        }

        /// <summary>
        /// eONLINE is the zero value, so an unset status of this type equals online.
        /// </summary>
        public enum eEVLAVAN_SERVO_CONNECT_STATUS : uint { eONLINE = 0 }

        /// <summary>
        /// The bit data type reuses the nibble display type code from ParameterCommon.
        /// </summary>
        public enum eDATA_TYPE { DATA_TYPE_BIT = ParameterCommon.DISP_TYPE_NIBBLE }

        /// <summary>IS-SUPPORTED：対応状態の判定を行っていない</summary>
        public enum eERR_UNSUPPORTED : uint { ERRUNSUP_NOREADJUDGMENT = 0 }

        public enum ePRM_ACCESS_LEVEL { OPERATION_STAFF = 15 }

        public enum eYE_YMOFTYPE { eYMOF1 = 1 }
    }

    /// <summary>
    /// コンポーネント定義
    /// </summary>
    internal static class CommonComponetConst
    {
        /// <summary>モジュール毎の軸数(USRSファイル)</summary>
        public const ushort DEF_MODULE_AXIS_COUNT = 1;
    }

    /// <summary>
    /// 比較結果(CompValFlg) 2～6
    /// </summary>
    internal enum CompValFlgEnum
    {
        /// <summary>
        /// Flags start at 2, so CompValFlg values 0 and 1 have no name in this enum.
        /// </summary>
        NonData = 2,                // 比較対象なし
        OwnDataEqual = 3,           // 一致
        OwnDataDiff = 4,            // 不一致
        ParentClassDataEqual = 5,   // クラスヘッダー一致
        ParentClassDataDiff = 6,    // クラスヘッダー不一致
    }

    /// <summary>
    /// 処理確認ウィンドウの種別(メニューID)
    /// </summary>
    internal enum ProcessConfirmationType
    {
        /// <summary>
        /// Members equal their menu IDs, so a menu ID can be cast straight to this enum.
        /// </summary>
        SERVO_TO_CTRLALL = ParameterCommon.MENU_ID_SERVOVAL_WRITE_TO_CTRLVAL_ALLAXIS,
        CTRLALL_TO_SERVO = ParameterCommon.MENU_ID_CTRLVAL_WRITE_TO_SERVOVAL_ALLAXIS,
    }

    /// <summary>
    /// セルメニューの処理種別(メニューID)
    /// </summary>
    internal enum SubMenuCallFunctionType
    {
        /// <summary>
        /// Like ProcessConfirmationType, each member is a cell-menu ID, which lets a menu ID be
        /// cast directly.
        /// </summary>
        Read = ParameterCommon.MENU_ID_SERVO_CELL_READ,
        Write = ParameterCommon.MENU_ID_SERVO_CELL_WRITE,
    }

    /// <summary>
    /// パラメータの読込先
    /// </summary>
    internal enum Enum_PARAMETER_OPENMODE
    {
        /// <summary>
        /// OWNER_OPENMODE_MEMORY shares OPEN_MODE_USUALLY with OpenTaskMode.OpenProject.
        /// </summary>
        OWNER_OPENMODE_MEMORY = ParameterCommon.OPEN_MODE_USUALLY,  // メモリ
        OWNER_OPENMODE_FILE = ParameterCommon.OPEN_MODE_IMPORT,     // 取込みファイル
    }

    /// <summary>
    /// 他軸比較の軸の種別(IsDiffOtherAxisTarget)
    /// </summary>
    internal enum Enum_DiffCellState
    {
        BaseOtherAxisState = 0,     // 基準軸
        TargetOtherAxisState = 1,   // 比較対象軸
    }

    /// <summary>
    /// 確認付きインポートのファイル種別
    /// </summary>
    internal enum DataIOType
    {
        /// <summary>
        /// The values are explicit and not contiguous: 2 has no member and CSV is 3.
        /// </summary>
        USR = 0,    // USRS/USRファイル
        FFX = 1,    // USRファイル
        CSV = 3,    // 表形式ファイル
    }

    /// <summary>
    /// 比較表示モード
    /// </summary>
    internal enum CopyDispModeType
    {
        /// <summary>
        /// Master is 0, the default for a field of this type.
        /// </summary>
        Master = 0, // 全軸表示
        Dest = 1,   // コピー軸表示
    }

    /// <summary>
    /// MP接続の種別(MP_OPEN_INFO.ulType)
    /// </summary>
    internal enum Enum_MPI_TYPE : uint
    {
        MPI_MOCON = 0,
    }

    /// <summary>
    /// 比較中の軸選択
    /// </summary>
    internal enum AxisSelectedType
    {
        /// <summary>
        /// COMPARE_ALL is 0, the enum's default value.
        /// </summary>
        COMPARE_ALL = 0,    // 比較なし(全表示)
    }

    /// <summary>
    /// 画面の開き方
    /// </summary>
    internal static class OpenTaskMode
    {
        /// <summary>
        /// Has the same value as Enum_PARAMETER_OPENMODE.OWNER_OPENMODE_MEMORY.
        /// </summary>
        public const int OpenProject = ParameterCommon.OPEN_MODE_USUALLY;
    }
}
