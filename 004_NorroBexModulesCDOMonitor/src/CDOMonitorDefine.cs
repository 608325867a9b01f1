/*
 * Gathers the numeric codes of the CDO monitor module: menu IDs, batch and result states,
 * parameter type codes and axis limits. Most members alias CDOMonitorCommon constants, so an enum
 * value and the matching constant always compare equal, and an int menu ID can be cast straight to
 * ContextMenu or AxisCopyType. Where two members share one value, the enum cannot tell them apart:
 * both compare equal, and one switch cannot list both as case labels.
 */
namespace NorroBex.Modules.CDOMonitor
{
    /// <summary>
    /// ツールバーのメニューID（ToolTipConverter の case ラベル）
    /// CDOMonitorCommon.MENU_ID_* と同じ値
    /// </summary>
    internal static class TopMenuId
    {
        /// <summary>
        /// Constant-to-constant aliases stay compile-time constants, which is what lets
        /// ToolTipConverter use them as case labels.
        /// </summary>
        public const int ServoAllRead = CDOMonitorCommon.MENU_ID_SERVO_ALL_READ;
        public const int ServoAllReadBase = CDOMonitorCommon.MENU_ID_SERVO_ALL_READ_BASE;
        public const int ServoAllReadAllAxis = CDOMonitorCommon.MENU_ID_SERVO_ALL_READ_ALLAXIS;
        public const int FileExportExcel = CDOMonitorCommon.MENU_ID_FILE_EXPORT_EXCEL;
        public const int EditDelete = CDOMonitorCommon.MENU_ID_DEL_LIST;
    }

    /// <summary>
    /// 処理実施確認ウィンドウの処理タイプ（ShowProcessingConfirmationWindow に渡すメニューID）
    /// </summary>
    public enum AxisCopyType : int
    {
        /// <summary>
        /// Each processing type is the menu ID itself, so the ID from a menu command can be passed
        /// on by a cast with no lookup table.
        /// </summary>
        ReadFromAxisToEdit = CDOMonitorCommon.MENU_ID_SERVO_EDIT_READ,
        /// <summary>
        /// Same value as TopMenuId.ServoAllRead and ContextMenu.SERVO_READ_ALL.
        /// </summary>
        ReadFromAxisToAllAxis = CDOMonitorCommon.MENU_ID_SERVO_ALL_READ,
        ReadFromAxisToAllAxisAxis = CDOMonitorCommon.MENU_ID_SERVO_ALL_READ_ALLAXIS,
        WriteEditValToAxis = CDOMonitorCommon.MENU_ID_SERVO_EDIT_WRITE,
        WriteEditValToAxisToAllAxis = CDOMonitorCommon.MENU_ID_SERVO_ALL_WRITE,
        WriteEditValToAxisToAllAxisAxis = CDOMonitorCommon.MENU_ID_SERVO_ALL_WRITE_ALLAXIS,
        ReadFromAxisToMonitor = CDOMonitorCommon.MENU_ID_CTRLVAL_READ_SELECTCOLAXIS,
        ReadFromAxisToMonitorAllAxis = CDOMonitorCommon.MENU_ID_CTRLVAL_READ_ALLAXIS,
        WriteEditValToAxisToMonitor = CDOMonitorCommon.MENU_ID_SERVOVAL_WRITE_TO_CTRLVAL_SELECTCOLAXIS,
        WriteEditValToAxisToMonitorAllAxis = CDOMonitorCommon.MENU_ID_SERVOVAL_WRITE_TO_CTRLVAL_ALLAXIS,
        WriteMonitorValToEdit = CDOMonitorCommon.MENU_ID_CTRLVAL_WRITE_TO_SERVOVAL_SELECTCOLAXIS,
        WriteMonitorValToEditToAllAxis = CDOMonitorCommon.MENU_ID_CTRLVAL_WRITE_TO_SERVOVAL_ALLAXIS,
        ReadFromAxis = CDOMonitorCommon.MENU_ID_SERVO_CELL_READ,
        WriteToAxis = CDOMonitorCommon.MENU_ID_SERVO_CELL_WRITE,
    }

    /// <summary>
    /// パラメータ一括読込の定義
    /// </summary>
    internal static class NvStorageData
    {
        /// <summary>
        /// 親番号（0：パラメータ本体、それ以外はニブル単位番号）
        /// </summary>
        public enum BitClass : uint
        {
            /// <summary>
            /// Zero selects the parameter itself; any other parent number addresses a nibble, per
            /// the summary above.
            /// </summary>
            Parameter = 0,
        }

        /// <summary>
        /// パラメータ毎の取得結果（nSuccess）
        /// </summary>
        public enum CommandExeState : int
        {
            COMMAND_SUCCESS = 1,
        }

        /// <summary>
        /// 取得データタイプ
        /// </summary>
        public enum ConfType : ushort
        {
            CONF_PARAMVALINFO = 1,
        }

        /// <summary>
        /// 一括処理の継続判定とAPIの戻り値（1：成功）
        /// </summary>
        public enum CancelState : int
        {
            /// <summary>
            /// Reset is 0; the two members that follow are both 1, so a success check against
            /// either name gives the same result.
            /// </summary>
            CANCEL_RESET = 0,
            CANCEL_SUCCESS = 1,
            /// <summary>
            /// Shares the value 1 with CANCEL_SUCCESS, so Enum.ToString on 1 may print either name.
            /// </summary>
            RESULT_TRUE = 1,
        }
    }

    /// <summary>
    /// 読込処理の結果（1：正常）
    /// </summary>
    public enum ReadCancelState : int
    {
        CANCEL_SUCCESS = 1,
    }

    /// <summary>
    /// 一括処理の実行状態（execute_status、ExcutiveStatus と同じ値）
    /// 停止(2)は正常に処理を終えた状態で、それ以外の終了は異常として扱われる
    /// </summary>
    public enum MonitorBatchState : uint
    {
        /// <summary>
        /// Values follow execute_status, so a raw status casts directly; only BATCH_CANCEL (2)
        /// counts as a normal end.
        /// </summary>
        BATCH_START = 0,
        BATCH_EXECUTING = 1,
        BATCH_CANCEL = 2,
        BATCH_COMP = 3,
    }

    /// <summary>
    /// 処理結果（API の戻り値：0 失敗）
    /// </summary>
    public enum ProccessResult : uint
    {
        /// <summary>
        /// An API return of 0 is failure; any code other than 0 or 1 has no named member.
        /// </summary>
        FAIL = 0,
        SUCCESS = 1,
    }

    /// <summary>
    /// パラメータの編集タイプ（PRMINFO.edit_type）
    /// </summary>
    public enum EditType : uint
    {
        /// <summary>
        /// These initializers must be constants that fit a uint, because the enum is uint-backed.
        /// </summary>
        EDIT_IDX_NP_0 = CDOMonitorCommon.EDIT_TYPE_SIGN_FLASH_WRITE,
        EDIT_IDX_NP_5 = CDOMonitorCommon.EDIT_TYPE_BIT_FLASH_WRITE,
        EDIT_HIDDEN = CDOMonitorCommon.EDIT_TYPE_NOVISIBLE,
    }

    /// <summary>
    /// アクセスレベル（PRMINFO.access_level と軸のアクセスレベルの論理積）
    /// </summary>
    public enum AccessLevel : uint
    {
        /// <summary>
        /// A zero after ANDing the parameter level with the axis level means no common bit, so the
        /// parameter is not accessible.
        /// </summary>
        ACCESSLEVEL_DISABLE = 0,
    }

    /// <summary>
    /// 不揮発アドレスの種別ビット
    /// </summary>
    public enum NvSetPrm_typ : uint
    {
        /// <summary>
        /// Same bit value as ReadServoPrm_typ.READ_YENV_CSTM_PRM_COM_ADR; the value alone does not
        /// tell a non-volatile address from a volatile one.
        /// </summary>
        SET_YENV_CSTM_PRM = 0x10000000,
    }

    /// <summary>
    /// 揮発アドレスの種別ビット
    /// </summary>
    public enum ReadServoPrm_typ : uint
    {
        READ_YENV_CSTM_PRM_COM_ADR = 0x10000000,
    }

    /// <summary>
    /// オプションのサポート状態（op_support）
    /// </summary>
    public enum SupportState : uint
    {
        /// <summary>
        /// Compared with op_support; a value other than 0 or 1 matches neither member.
        /// </summary>
        ES_NO_USE = 0,
        ES_USE = 1,
    }

    /// <summary>
    /// 軸情報の定義
    /// </summary>
    internal static class YEDEF_AXIS_INFO
    {
        /// <summary>
        /// オプション数（AXIS_INFO.clsOption の要素数）
        /// </summary>
        public const int YEDEF_AXIS_OPTION_MAX = 3;
    }

    /// <summary>
    /// 機種情報コード
    /// </summary>
    internal static class ModelInfoCode
    {
        /// <summary>
        /// Y仕様（y_mod）
        /// </summary>
        public enum YEDRV_DEFINE : uint
        {
            YM_NONE = 0,
        }
    }
}

namespace NorroBex.Modules.CDOMonitor.DataObject
{
    /// <summary>
    /// 比較結果（差異フラグ）：0 と 7 が差異あり
    /// </summary>
    public enum CompareResult : int
    {
        /// <summary>
        /// Per the summary, both 0 and 7 mean a difference, so a caller checking for a difference
        /// has to test both values.
        /// </summary>
        Different = 0,
        SourceNotConvertable = 7,
    }

    /// <summary>
    /// 表示タイプ（PRMINFO.disp_type）：ビットパラメータは16進表示
    /// </summary>
    public enum DispType : int
    {
        /// <summary>
        /// Hex and Bit share one value, so Bit == Hex is true and a switch cannot carry both
        /// labels.
        /// </summary>
        Hex = CDOMonitorCommon.DISP_TYPE_NIBBLE,
        Bit = CDOMonitorCommon.DISP_TYPE_NIBBLE,
    }
}
