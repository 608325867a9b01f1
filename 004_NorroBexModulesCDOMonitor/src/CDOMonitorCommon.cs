/*
 * Holds the CDO monitor's shared constants and static helpers: result codes, Prism region names,
 * menu command IDs, open modes, edit and display type codes, parameter IDs, a Prism bool event and
 * a write-flag enum. The CHECK_ methods sort an edit type code into a family (signed/unsigned,
 * nibble, decimal, bit, byte, read-only, common). They do this purely from the numeric layout of
 * the EDIT_TYPE_ constants, so any new code must keep that layout. The other methods turn display
 * text into raw uint values and read or replace nibble, bit and 16-bit word fields inside those
 * values. No field here can change; every value is a const and every helper is static and works
 * only on its arguments.
 */
using System;
using Microsoft.Practices.Prism.PubSubEvents;

using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Regions;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Mvvm;
using System.Windows.Media.Animation;
using System.Windows;
using C1.WPF.FlexGridFilter;
using NorroBex.Modules.CDOMonitor.Views;
using static NorroBex.Modules.CDOMonitor.CDOMonitorCommon;
using Microsoft.Practices.ObjectBuilder2;
using System.Diagnostics.Eventing.Reader;
using NorroBex.Modules.CDOMonitor.Interface;
using System.Reflection.Emit;
using System.Security.Permissions;
using System.Globalization;
using CF = NorroBex.Modules.CDOMonitor.CDOMonitorCommon.ModeCangeEvents;

namespace NorroBex.Modules.CDOMonitor
{
    /// <summary>
    /// CDO共通のメッセージとクラス定義
    /// </summary>
    internal static class CDOMonitorCommon
    {
        #region 共通定数

        public const long YE_OK = 1;
        public const long YE_NG = -1;
        public const long YE_API_ERROR = -2;
        public const long YE_CANCEL = -3;

        /// <summary>
        /// Region names come in pairs, a plain one and a _VIEWER one; CDOMonitorModule registers
        /// its views under the three plain names.
        /// </summary>
        public const string REGION_EDIT = "CDOMonitorEditGridRegion";
        public const string REGION_EDIT_VIEWER = "CDOMonitorViewerEditGridRegion";

        public const string REGION_CATEGORY = "CDOMonitorCategoryRegion";
        public const string REGION_CATEGORY_VIEWER = "CDOMonitorViewerCategoryRegion";

        public const string REGION_MENU = "CDOMonitorMenuRegion";
        public const string REGION_MENU_VIEWER = "CDOMonitorViewerMenuRegion";

        /// <summary>
        /// Read IDs take 11–17. Write IDs take 21–28, but FLASH_WRITE is 23 and sits between
        /// ALL_WRITE (22) and ALL_WRITE_BASE (24), so the numeric order does not match the order of
        /// declaration.
        /// </summary>
        public const int MENU_ID_SERVO_EDIT_READ = 11;
        public const int MENU_ID_SERVO_ALL_READ = 12;
        public const int MENU_ID_SERVO_ALL_READ_BASE = 13;
        public const int MENU_ID_SERVO_ALL_READ_ALLAXIS = 14;
        public const int MENU_ID_SERVO_ALL_READ_BASE_MPE = 15;
        public const int MENU_ID_SERVO_ALL_READ_MPE = 16;
        public const int MENU_ID_SERVO_ALL_READ_ALLAXIS_MPE = 17;


        public const int MENU_ID_SERVO_EDIT_WRITE = 21;
        public const int MENU_ID_SERVO_ALL_WRITE = 22;
        public const int MENU_ID_SERVO_ALL_WRITE_BASE = 24;
        public const int MENU_ID_SERVO_ALL_WRITE_ALLAXIS = 25;
        public const int MENU_ID_SERVO_ALL_WRITE_BASE_MPE = 26;
        public const int MENU_ID_SERVO_ALL_WRITE_MPE = 27;
        public const int MENU_ID_SERVO_ALL_WRITE_ALLAXIS_MPE = 28;
        public const int MENU_ID_SERVO_FLASH_WRITE = 23;

        public const int MENU_ID_FILE_IMPORT_BASE = 30;         // USRSファイルを読み込む
        public const int MENU_ID_FILE_IMPORT_USRS = 31;
        public const int MENU_ID_FILE_IMPORT_USR = 32;

        public const int MENU_ID_FILE_IMPORTWITHCONF_USRS = 33;     // USRSファイルを読み込んでサーボ書込み
        public const int MENU_ID_FILE_IMPORTWITHCONF_USR = 34;      // USRファイルを読み込んでサーボ書込み

        public const int MENU_ID_FILE_EXPORT_BASE = 35;
        public const int MENU_ID_FILE_EXPORT_USRS = 36;
        public const int MENU_ID_FILE_EXPORT_EXCEL = 37;

        public const int MENU_ID_PROJECT_SAVE = 41;
        public const int MENU_ID_PARA_SAVELIST = 42;         // 内部保存
        public const int MENU_ID_PARAM_SAVE_BASE = 43;
        public const int MENU_ID_PARAM_SAVE_SELECTCOLAXIS = 44;       // 内部保存
        public const int MENU_ID_PARAM_SAVE_ALLAXIS = 45;         // 内部保存
        public const int MENU_ID_SHOW_PROJECTFILE = 46;

        public const int MENU_ID_SERVO_BASE = 50;
        public const int MENU_ID_SERVO_INIT = 51;       // サーボ初期化
        public const int MENU_ID_AUTOREFPARAM_UPDATE = 52;       // オートチューニングフィルタ係数更新

        public const int MENU_ID_COMPARE_BASE = 55;
        public const int MENU_ID_COMPARE_SERVO = 56;       // サーボパラメータ比較
        public const int MENU_ID_COMPARE_INIT = 57;       // 機能設定比較
        public const int MENU_ID_COMPARE_CTRL = 58;       // コントローラパラメータ比較
        public const int MENU_ID_COMPARE_OTHERAXIS = 59;       // 他軸パラメータ選択
        public const int MENU_ID_COMPARE_USRSFILE = 60;       // USRSファイル側
        public const int MENU_ID_DEL_LIST = 61;       // DELリスト項目削除

        public const int MENU_ID_DEFAULT_INIT = 62;       // 標準設定
        public const int MENU_ID_ALL_INIT = 63;       // 全設定
        public const int MENU_ID_PROFINET_INIT = 64;        // オブジェクト辞書の初期化
        public const int MENU_ID_PROFINET_INIT_BASE = 65;        // オブジェクト辞書の初期化
        public const int MENU_ID_COMPARE_PROJECTFILE = 66;       // プロジェクトファイル側

        public const int MENU_ID_SNAP_EXCEL = 71;       // エクセル画像出力
        public const int MENU_ID_COPY_DISP_DIFF = 72;
        public const int MENU_ID_COPY_DISP_ALL = 73;
        public const int MENU_ID_COPY_ALLCHECK_ON = 74;
        public const int MENU_ID_COPY_ALLCHECK_OFF = 75;

        public const int MENU_ID_COPY_PARAM = 76;       // 軸間パラメータコピー

        public const int MENU_ID_END_COMPARE = 81;
        public const int MENU_ID_SELECT_AXIS = 82;         // 軸選択処理

        public const int MENU_ID_CTRLVAL_READ_BASE = 100;
        public const int MENU_ID_CTRLVAL_READ_SELECTCOLAXIS = 101;       
        public const int MENU_ID_CTRLVAL_READ_ALLAXIS = 102;       

        public const int MENU_ID_SERVOVAL_WRITE_TO_CTRLVAL_BASE =110;
        public const int MENU_ID_SERVOVAL_WRITE_TO_CTRLVAL_SELECTCOLAXIS = 111;
        public const int MENU_ID_SERVOVAL_WRITE_TO_CTRLVAL_ALLAXIS = 112;

        public const int MENU_ID_CTRLVAL_WRITE_TO_SERVOVAL_BASE = 120;
        public const int MENU_ID_CTRLVAL_WRITE_TO_SERVOVAL_SELECTCOLAXIS = 121;
        public const int MENU_ID_CTRLVAL_WRITE_TO_SERVOVAL_ALLAXIS = 122;

        public const int MENU_ID_VALUE_COPY = 131;

        public const int MENU_ID_SERVO_CELL_READ = 1001;    // グリッド指定サーボ読込
        public const int MENU_ID_SERVO_CELL_WRITE = 1002;    // グリッド指定サーボ書込

        #endregion

        #region リソース名
        public const string RESOURCE_NAME = "NorroBex.Modules.CDOMonitor.Properties.Resources";
        #endregion

        #region 画面起動名
        public const int OPEN_MODE_USUALLY = 0;
        public const int OPEN_MODE_VIEWER = 1;
        public const int OPEN_MODE_IMPORT = 2;
        #endregion

        #region 比較対象IDS
        public const int VAL_SELECT_ID_SERVO =1;
        public const int VAL_SELECT_ID_CTRL = 2;
        public const int VAL_SELECT_ID_BOTH = 0;
        #endregion 


        #region バインド定義名
        public const int DISP_AXIS_MAX = 16;
        public const int PROJECT_SAVEDATA_MAX = 10;

        public const string SERVO_BINDNAME = "ServoVal";
        public const string COMPARE_FLG_BINDNAME = "CompValFlg";
        public const string AXIS_BINDNAME = "Axis";
        public const string SEPARETE_MARK_COMBO = "：";
        public const string HEX_MARK = " H";
        public const string ERROER_VALUE = "－";
        public const string CONTROLLER_BINDNAME = "Controller";

        public const string HEADERRROW_TAG_CTRL = "ctrlRow";
        public const string HEADERRROW_TAG_COMP = "compRow";

        #endregion

        #region 値定義
        public const uint DEF_OPTIONID = 0xFFFD;
        public const uint DEF_OPTIONCARD_NONE = 0xFFFF;

        /// <summary>
        /// OK is 0 and error is -1, but cancel (1), API error (2) and import OK (10) are all
        /// positive, so the sign alone does not separate success from failure.
        /// </summary>
        public const int USRSFILE_CHECK_OK = 0;
        public const int USRSFILE_CHECK_CANCEL = 1;
        public const int USRSFILE_CHECK_ERROR = -1;
        public const int USRSFILE_CHECK_APIERROR = 2;
        public const int USRSFILE_CHECK_IMPOK = 10;

        #endregion

        #region 編集タイプ
        /// <summary>
        /// Edit type codes follow a numeric layout. The base kinds are 1–7. Read-only adds 1000
        /// (1001–1007), flash write adds 10 (11–16), safety adds 200 (201–206) and safety read-only
        /// adds 1200 (1201–1206). The value 100 marks an item that is not shown. Every CHECK_
        /// helper below depends on this layout.
        /// </summary>
        public const int EDIT_TYPE_SIGN = 1;
        public const int EDIT_TYPE_UNSIGN = 2;
        public const int EDIT_TYPE_NIBBLE = 3;
        public const int EDIT_TYPE_DEC = 4;
        public const int EDIT_TYPE_NIBBLEEX = 5;
        public const int EDIT_TYPE_BIT = 6;
        public const int EDIT_TYPE_BYTE = 7;
        public const int EDIT_TYPE_NOVISIBLE = 100;

        public const int EDIT_TYPE_SIGN_READONLY = 1001;
        public const int EDIT_TYPE_UNSIGN_READONLY = 1002;
        public const int EDIT_TYPE_NIBBLE_READONLY = 1003;
        public const int EDIT_TYPE_DEC_READONLY = 1004;
        public const int EDIT_TYPE_NIBBLEEX_READONLY = 1005;
        public const int EDIT_TYPE_BIT_READONLY = 1006;
        public const int EDIT_TYPE_BYTE_READONLY = 1007;

        /// <summary>
        /// A common code is one of these offsets plus a base kind, e.g. 20000 + EDIT_TYPE_DEC =
        /// 20004. CHECK_CommonEditType gets the kind back with % 10000, and GET_Common_Digit
        /// derives a number from the offset. COMMON_BASE and COMMON_0DIGIT are both 10000, a value
        /// that CHECK_Common does not treat as common.
        /// </summary>
        public const int EDIT_TYPE_COMMON_BASE = 10000;
        public const int EDIT_TYPE_COMMON_0DIGIT = 10000;
        public const int EDIT_TYPE_COMMON_1DIGIT = 20000;
        public const int EDIT_TYPE_COMMON_2DIGIT = 40000;
        public const int EDIT_TYPE_COMMON_3DIGIT = 80000;

        public const int EDIT_TYPE_SIGN_FLASH_WRITE = 11;
        public const int EDIT_TYPE_UNSIGN_FLASH_WRITE = 12;
        public const int EDIT_TYPE_NIBBLE_FLASH_WRITE = 13;
        public const int EDIT_TYPE_DEC_FLASH_WRITE = 14;
        public const int EDIT_TYPE_NIBBLEEX_FLASH_WRITE = 15;
        public const int EDIT_TYPE_BIT_FLASH_WRITE = 16;

        public const int EDIT_TYPE_SIGN_SAFETY = 201;
        public const int EDIT_TYPE_UNSIGN_SAFETY = 202;
        public const int EDIT_TYPE_NIBBLE_SAFETY = 203;
        public const int EDIT_TYPE_DEC_SAFETY = 204;
        public const int EDIT_TYPE_NIBBLEEX_SAFETY = 205;
        public const int EDIT_TYPE_BIT_SAFETY = 206;

        public const int EDIT_TYPE_SIGN_SAFETY_READONLY = 1201;
        public const int EDIT_TYPE_UNSIGN_SAFETY_READONLY = 1202;
        public const int EDIT_TYPE_NIBBLE_SAFETY_READONLY = 1203;
        public const int EDIT_TYPE_DEC_SAFETY_READONLY = 1204;
        public const int EDIT_TYPE_NIBBLEEX_SAFETY_READONLY = 1205;
        public const int EDIT_TYPE_BIT_SAFETY_READONLY = 1206;
        #endregion

        #region 表示タイプ
        /// <summary>
        /// Display types reuse the numbers 1–4 of the base edit kinds; Convert_AxisVal and the
        /// TryParse_ParamVal methods take these display values, not edit codes.
        /// </summary>
        public const int DISP_TYPE_SIGN = 1;
        public const int DISP_TYPE_UNSIGN = 2;
        public const int DISP_TYPE_NIBBLE = 3;
        public const int DISP_TYPE_DEC = 4;
        public const int DISP_TYPE_MAC = 5;
        public const int DISP_TYPE_ASCII = 6;
        #endregion

        #region グループ
        public const int GROUP_VERIFY = 1;
        public const int GROUP_ALL = 2;
        public const int GROUP_CUSTOMIZE = 3;
        #endregion

        #region 範囲定義
        public const ushort SVIDRANGE1 = 36150;
        public const ushort IDM_SIGMA_USERCONST = 36151;

        public const short RANGE_COLUMNS = 3;
        public const int RANGE_TYPE_NON = 0;
        public const int RANGE_TYPE_USE = 1;

        public const string RANGE_KIND_NON = "0";
        public const string RANGE_KIND_PARM = "1";
        public const string RANGE_KIND_MON = "2";

        public const string RANGE_CONV_NON = "0";
        public const string RANGE_CONV_ABS = "1";
        public const string RANGE_CONV_NEG = "2";
        #endregion

        #region パラメータID
        /// <summary>
        /// The setpoint IDs 3072–3087 and the actual IDs 3088–3103 are two runs of 16, and the
        /// mapping ID 3104 follows straight after them.
        /// </summary>
        public const uint PRM_ID_TELEGRAM_MAPPING = 3104;
        public const uint PRM_ID_TELEGRAM_MAPPING_SETPOINT_FIRST = 3072;
        public const uint PRM_ID_TELEGRAM_MAPPING_SETPOINT_LAST = 3087;
        public const uint PRM_ID_TELEGRAM_MAPPING_ACTUAL_FIRST = 3088;
        public const uint PRM_ID_TELEGRAM_MAPPING_ACTUAL_LAST = 3103;

        public const uint PRM_ID_USER_UNIT_2300H = 2816;
        public const uint PRM_ID_USER_UNIT_2301H_NUMER = 2818;
        public const uint PRM_ID_USER_UNIT_2301H_DENOM = 2820;
        public const uint PRM_ID_USER_UNIT_2302H_NUMER = 2822;
        public const uint PRM_ID_USER_UNIT_2302H_DENOM = 2824;
        public const uint PRM_ID_USER_UNIT_2303H_NUMER = 2826;
        public const uint PRM_ID_USER_UNIT_2303H_DENOM = 2828;
        public const uint PRM_ID_USER_UNIT_MAX_MOTO_SPEED = 3056;
        public const uint PRM_ID_USER_UNIT_MAX_MOTO_ACCELERATION = 3058;
        public const uint PRM_ID_USER_UNIT_MAX_MOTO_TORQUE = 3060;

        public const uint PRM_VALUE_TELEMAP_NO_TELEGRAM = 0;
        public const uint PRM_VALUE_TELEMAP_STANDARD_TELEGRAM_1 = 1;
        public const uint PRM_VALUE_TELEMAP_STANDARD_TELEGRAM_2 = 2;
        public const uint PRM_VALUE_TELEMAP_STANDARD_TELEGRAM_7 = 7;
        public const uint PRM_VALUE_TELEMAP_STANDARD_TELEGRAM_9 = 9;
        public const uint PRM_VALUE_TELEMAP_GENERAL_TELEGRAM = 100;
        #endregion


        #region pubsub

        /// <summary>
        /// Prism pub/sub event with a bool payload, aliased as CF in this file; publishers and
        /// subscribers reach it through the event aggregator.
        /// </summary>
        public class ModeCangeEvents : PubSubEvent<bool> { }
        #endregion

        #region 書込みフラグ

        /// <summary>
        /// Each flag is a separate bit (1, 2, 4), so several can be combined with | in one uint and
        /// tested with &amp;.
        /// </summary>
        public enum ProfinetWriteFlg : uint
        {
            Flg2301h = 1,
            Flg2302h = 2,
            Flg2303h = 4,
        }
        #endregion

        //===========================================================================================

        #region 共通メソッド

        #region グリッドアイテムの型種判断

        /// <summary>
        /// 数値型種判断します
        /// </summary>
        /// <param name="etype">変数</param>
        /// <returns>結果判定</returns>
        internal static bool CHECK_NumberType(int etype)
        {
            // True for the signed and unsigned families: the plain, read-only, flash write, safety
            // and safety read-only codes, plus common codes whose remainder is 1 or 2, e.g. 40002.
            // Nibble, decimal, bit and byte codes give false.
            bool rtn = false;
            if (etype == EDIT_TYPE_SIGN
                || etype == EDIT_TYPE_UNSIGN
                || etype == EDIT_TYPE_SIGN_READONLY
                || etype == EDIT_TYPE_UNSIGN_READONLY
                || EDIT_TYPE_SIGN_FLASH_WRITE == etype
                || EDIT_TYPE_UNSIGN_FLASH_WRITE == etype
                || EDIT_TYPE_SIGN_SAFETY == etype
                || EDIT_TYPE_UNSIGN_SAFETY == etype
                || EDIT_TYPE_SIGN_SAFETY_READONLY == etype
                || EDIT_TYPE_UNSIGN_SAFETY_READONLY == etype
                || CHECK_CommonEditType(etype, EDIT_TYPE_SIGN) 
                || CHECK_CommonEditType(etype, EDIT_TYPE_UNSIGN)
               )
            {
                rtn = true;
            }
            return rtn;
        }
        internal static bool CHECK_NibbleType(int etype)
        {
            // The case labels are the NIBBLEEX family (5, 1005, 15, 205, 1205), and the default
            // branch adds common codes with remainder 5. A plain nibble code such as 3 gives false
            // here; CHECK_NibbleExType is the method that matches that family.
            bool rtn = false;
            switch (etype)
            {
                case EDIT_TYPE_NIBBLEEX:
                case EDIT_TYPE_NIBBLEEX_READONLY:
                case EDIT_TYPE_NIBBLEEX_FLASH_WRITE:
                case EDIT_TYPE_NIBBLEEX_SAFETY:
                case EDIT_TYPE_NIBBLEEX_SAFETY_READONLY:
                    rtn = true;
                    break;
                default:
                    // Common部への対応
                    if(CHECK_CommonEditType(etype, EDIT_TYPE_NIBBLEEX))
                    {
                        rtn = true;
                    }
                    break;

            }
            return rtn;
        }
        internal static bool CHECK_NibbleExType(int etype)
        {
            // Matches the plain nibble family (3, 1003, 13, 203, 1203) and common codes with
            // remainder 3, e.g. 20003; NIBBLEEX codes give false here.
            bool rtn = false;
            switch (etype)
            {
                case EDIT_TYPE_NIBBLE:
                case EDIT_TYPE_NIBBLE_READONLY:
                case EDIT_TYPE_NIBBLE_FLASH_WRITE:
                case EDIT_TYPE_NIBBLE_SAFETY:
                case EDIT_TYPE_NIBBLE_SAFETY_READONLY:
                    rtn = true;
                    break;
                default:
                    // Common部への対応
                    if(CHECK_CommonEditType(etype, EDIT_TYPE_NIBBLE))
                    {
                        rtn = true;
                    }
                    break;
            }
            return rtn;
        }
        internal static bool CHECK_DeckType(int etype)
        {
            // Decimal family: 4, 1004, 14, 204, 1204, or a common code with remainder 4.
            bool rtn = false;
            switch (etype)
            {
                case EDIT_TYPE_DEC:
                case EDIT_TYPE_DEC_READONLY:
                case EDIT_TYPE_DEC_FLASH_WRITE:
                case EDIT_TYPE_DEC_SAFETY:
                case EDIT_TYPE_DEC_SAFETY_READONLY:
                    rtn = true;
                    break;
                default:
                    // Common部への対応
                    if(CHECK_CommonEditType(etype, EDIT_TYPE_DEC))
                    {
                        rtn = true;
                    }
                    break;
            }
            return rtn;
        }
        internal static bool CHECK_BitType(int etype)
        {
            // Bit family: 6, 1006, 16, 206, 1206, or a common code with remainder 6.
            bool rtn = false;
            switch (etype)
            {
                case EDIT_TYPE_BIT:
                case EDIT_TYPE_BIT_READONLY:
                case EDIT_TYPE_BIT_FLASH_WRITE:
                case EDIT_TYPE_BIT_SAFETY:
                case EDIT_TYPE_BIT_SAFETY_READONLY:
                    rtn = true;
                    break;
                default:
                    // Common部への対応
                    if (CHECK_CommonEditType(etype, EDIT_TYPE_BIT))
                    {
                        rtn = true;
                    }
                    break;
            }
            return rtn;
        }
        internal static bool CHECK_ByteType(int etype)
        {
            // Only the two byte codes 7 and 1007 match; no flash, safety or common form is tested,
            // so 10007 gives false.
            bool rtn = false;
            if (etype == EDIT_TYPE_BYTE
                || etype == EDIT_TYPE_BYTE_READONLY
                )
            {
                rtn = true;
            }
            return rtn;
        }

        internal static bool CHECK_CommonEditType(int etype, int checkType)
        {
            // Applies only to common codes: after the offset is removed, the remainder must equal
            // checkType, e.g. 40004 % 10000 = 4 matches EDIT_TYPE_DEC. A plain code such as 4
            // gives false, which is why the family checks list the plain codes separately.
            bool rtn = false;
            if (CHECK_Common(etype))
            {
                if (etype % EDIT_TYPE_COMMON_BASE == checkType)
                {
                    rtn = true;
                }
            }
            return rtn;

        }

        // CDOMonitorのCommon部に定義している小数点対応の設定識別値になっているかを判定する。
        internal static bool CHECK_Common(int etype)
        {
            // The test is strictly greater than 10000. So 10000 itself, which is COMMON_0DIGIT
            // with no base kind, is not common, while 10001 and above are.
            bool rtn = false;
            if (etype > EDIT_TYPE_COMMON_BASE)
            {
                rtn = true;
            }
            return rtn;
        }


        // Readonlyを判別する

        internal static bool CHECK_ReadOnlyType(int etype)
        {
            // Common codes are excluded first, since they would otherwise pass the >= 1001 test.
            // Of the rest, every value from 1001 up counts as read-only, which covers 1001–1007,
            // 1201–1206 and 10000. Safety codes 201–206 and flash codes 11–16 give false.
            bool rtn = false;
            if (CHECK_Common(etype) == false)
            {
                if (etype >= EDIT_TYPE_SIGN_READONLY)
                {
                    rtn = true;
                }
            }
            return rtn;
        }

        #endregion

        #region 型の変換とBIT値算出

        /// <summary>
        /// 軸の値を取得します
        /// </summary>
        /// <param name="dispVal">文字列</param>
        internal static uint Convert_AxisVal(string dispVal, int dispType)
        {
            // Nibble and decimal display types are both parsed as hex digits without a prefix, so
            // "1A" gives 26 and "10" gives 16. Other types are parsed as a signed 64-bit value and
            // cast to uint in the default unchecked context, so "-1" gives 0xFFFFFFFF. Text that
            // cannot be parsed throws an exception; no status is returned.
            uint rtn = 0;

            if (dispType == DISP_TYPE_NIBBLE || dispType == DISP_TYPE_DEC)
            {

                rtn = uint.Parse(dispVal, NumberStyles.AllowHexSpecifier);
            }
            else
            {
                long Val = Convert.ToInt64(dispVal);

                rtn = (uint)Val;
            }
            return rtn;
        }

        /// <summary>
        /// パラメータ設定値変換処理
        /// </summary>
        /// <param name="strVal">文字列</param>
        /// <param name="dispType">表示タイプ</param>
        /// <param name="dataSize">データサイズ</param>
        /// <param name="nVal">数値</param>
        /// <returns>結果判定</returns>
        internal static bool TryParse_ParamVal(string strVal, int dispType, int dataSize, out uint nVal)
        {
            // Only dataSize 4 is handled as 32-bit; any other size is parsed as 16-bit. The signed
            // display type uses int or short, and every other type uses uint or ushort.
            // Out-of-range text therefore fails, e.g. "70000" with size 2, or "-1" for an unsigned
            // type. nVal is 0 whenever false is returned.
            bool bRet = false;
            short sVal = 0;
            ushort usVal = 0;
            int nTMP = 0;
            uint unVal = 0;

            nVal = 0;


            if (dispType == DISP_TYPE_SIGN)
            {
                // 符号
                if (dataSize == 4)
                {
                    bRet = int.TryParse(strVal, out nTMP);
                    if (bRet)
                    {
                        nVal = (uint)nTMP;
                    }
                }
                else
                {
                    bRet = short.TryParse(strVal, out sVal);
                    if (bRet)
                    {
                        // The short is sign-extended by the cast, so "-1" with size 2 gives
                        // 0xFFFFFFFF, not 0xFFFF.
                        nVal = (uint)sVal;
                    }
                }

            }
            else
            {
                // それ以外
                if (dataSize == 4)
                {
                    bRet = uint.TryParse(strVal, out unVal);
                    if (bRet)
                    {
                        nVal = unVal;
                    }
                }
                else
                {
                    bRet = ushort.TryParse(strVal, out usVal);
                    if (bRet)
                    {
                        nVal = usVal;
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// パラメータ設定値変換処理（丸め処理有り）
        /// </summary>
        /// <param name="strVal">文字列</param>
        /// <param name="dispType">表示タイプ</param>
        /// <param name="dataSize">データサイズ</param>
        /// <param name="nVal">数値</param>
        /// <returns>結果判定</returns>
        internal static bool TryParse_ParamVal_Round(string strVal, int dispType, int dataSize, out uint nVal)
        {
            // Same as TryParse_ParamVal except for unsigned types. There, negative text that fits
            // the next wider signed type is accepted and stored as its two's-complement bit
            // pattern instead of failing; positive overflow still fails.
            bool bRet = false;
            short sVal = 0;
            ushort usVal = 0;
            int nTMP = 0;
            uint unVal = 0;

            nVal = 0;


            if (dispType == DISP_TYPE_SIGN)
            {
                // 符号
                if (dataSize == 4)
                {
                    bRet = int.TryParse(strVal, out nTMP);
                    if (bRet)
                    {
                        nVal = (uint)nTMP;
                    }
                }
                else
                {
                    bRet = short.TryParse(strVal, out sVal);
                    if (bRet)
                    {
                        nVal = (uint)sVal;
                    }
                }

            }
            else
            {
                // それ以外
                if (dataSize == 4)
                {
                    bRet = uint.TryParse(strVal, out unVal);
                    if (bRet)
                    {
                        nVal = unVal;
                    }
                    else
                    {
                        // Example: "-1" fails uint parsing, parses as long -1, and is masked to
                        // 0xFFFFFFFF.
                        long enVal = 0;
                        bRet = long.TryParse(strVal, out enVal);
                        if (bRet)
                        {
                            if (enVal < 0)
                            {
                                nVal = (uint)(enVal & 0xFFFFFFFF);
                            }
                            else
                            {
                                // Non-negative text reaching here was already too large for uint,
                                // e.g. "4294967296", so the result stays false.
                                bRet = false;
                            }
                        }
                    }
                }
                else
                {
                    bRet = ushort.TryParse(strVal, out usVal);
                    if (bRet)
                    {
                        nVal = usVal;
                    }
                    else
                    {
                        // Negative values are masked to 16 bits, not range-checked: "-1" gives
                        // 0xFFFF and "-70000" gives 0xEE90.
                        int initVal = 0;
                        bRet = int.TryParse(strVal, out initVal);
                        if(bRet)
                        {
                            if(initVal < 0)
                            {
                                nVal = (uint)(initVal & 0xFFFF);
                            }
                            else
                            {
                                // Positive text that overflowed ushort, e.g. "70000", stays a
                                // failure.
                                bRet = false;
                            }
                        }
                    }
                }
            }
            return bRet;
        }

        internal static uint GET_nibbleValue(uint value, int nibbleSize, int nibblePos)
        {
            // The array is indexed by the field width in nibbles, so nibbleSize must be 0–4; any
            // other value throws IndexOutOfRangeException, and size 0 always gives 0. Example:
            // value 0x1234, size 2, pos 1 shifts 0xFF to 0xFF0, masks the value to 0x230, then
            // shifts back to 0x23. nibblePos*4 must stay below 32, because C# masks uint shift
            // counts to five bits.
            uint[] toMask = {
                 0           //0000 0000
                , 0xF        //0000 1111
                , 0xFF       //1111 1111
                , 0xFFF      //1111 1111 1111
                , 0xFFFF     //1111 1111 1111 1111

            };

            //指定したニブル（4ビット）の値を取得する
            //指定したニブル（4ビット）以外のビットを全部０にしてから、ニブルポジションを掛けて右シフトしている。
            return ((value & (toMask[nibbleSize] << (nibblePos * 4))) >> (nibblePos * 4));

        }
        internal static uint GET_bitValue(uint value, int bitSize, int bitPos)
        {
            // Extracts bitSize bits starting at bitPos and keeps their order; the result equals
            // value >> bitPos masked to bitSize bits.
            uint rtn = 0;
            uint toBitMask = 1;
            if (1 < bitSize)
            {
                int cnt = 0;
                uint uiTemp;

                // Walks from the field's highest bit down, and cnt places each bit at position
                // bitSize-1-cnt. Example: value 0xB0, size 3, pos 4 reads bits 6, 5 and 4 as 0, 1,
                // 1 and builds 0b011 = 3.
                for (int i2 = bitPos + bitSize - 1; i2 >= bitPos; i2--)
                {
                    uiTemp = ((value & (toBitMask << i2)) >> i2);

                    rtn = rtn | (uiTemp << (bitSize - 1 - cnt));
                    cnt++;
                }
            }
            else
            {
                // Single-bit case; a bitSize of 0 or less also comes here and returns the one bit
                // at bitPos.
                rtn = ((value & (toBitMask << bitPos)) >> bitPos);
            }
            return rtn;
        }

        internal static uint GET_byteValue(uint value, int dataSize, int dataPos)
        {
            // Same steps as GET_bitValue, and dataSize and dataPos also count bits, not bytes:
            // value 0x1234 with size 8 and pos 8 gives 0x12.
            uint rtn = 0;
            uint toBitMask = 1;
            if (1 < dataSize)
            {
                int cnt = 0;
                uint uiTemp;

                for (int i2 = dataPos + dataSize - 1; i2 >= dataPos; i2--)
                {
                    uiTemp = ((value & (toBitMask << i2)) >> i2);

                    rtn = rtn | (uiTemp << (dataSize - 1 - cnt));
                    cnt++;
                }
            }
            else
            {
                rtn = ((value & (toBitMask << dataPos)) >> dataPos);
            }
            return rtn;
        }


        internal static int GET_Common_Digit(int etype)
        {
            // Computes (etype - 10000) / 10000 with integer division: 20004 gives 1, 40004 gives 3
            // and 80004 gives 7. A plain code such as 4 gives 0, because the division truncates.
            return (etype - EDIT_TYPE_COMMON_BASE) / EDIT_TYPE_COMMON_BASE;
        }


        internal static uint SET_nibbleValue(uint oldValue, int size, int pos, uint nibbleValue)
        {
            // Works in 16 bits: the upper half of oldValue is dropped and the result never exceeds
            // 0xFFFF. size must be 0–4 to index this table.
            UInt16[] toMask =
            {
               0
            , 0xF        //0000 1111
            , 0xFF       //1111 1111
            , 0xFFF      //1111 1111 1111
            , 0xFFFF     //1111 1111 1111 1111

            };
            UInt16 usMask = toMask[size];


            UInt16 uiPos = (UInt16)pos;

            usMask = (UInt16)(usMask << uiPos * 4);
            UInt16 uiOldValue = (UInt16)oldValue;
            // XOR with 0xFFFF inverts the shifted mask within 16 bits, giving the bits to keep.
            // Example: size 1, pos 1 gives mask 0xF0 and keep mask 0xFF0F.
            UInt16 clVal = (UInt16)(usMask ^ 0xFFFF);

            // The kept bits are ORed with nibbleValue shifted into place. nibbleValue is not
            // masked, so it must fit in size nibbles or it overwrites the neighbouring ones.
            // Example: old 0x1234 with 0xA at pos 1 gives 0x1204 | 0xA0 = 0x12A4.
            UInt16 uiNewValue = (UInt16)((uiOldValue & clVal) | nibbleValue << uiPos * 4);

            return uiNewValue;
        }
        internal static uint SET_bitValue(uint oldValue, int size, int pos, uint bitValue)
        {

            // Builds a mask of size one-bits by parsing a binary string, e.g. size 3 gives "111" =
            // 7; more than 32 ones overflows the conversion.
            uint mask = Convert.ToUInt32(new string('1', size), 2);

            // The field is cleared before the add, so + acts like OR as long as bitValue fits in
            // size bits; a wider value carries into higher bits. Example: 0xFF, size 3, pos 2,
            // value 5 gives 0xFF & ~0x1C = 0xE3, plus 0x14 = 0xF7.
            oldValue &= ~(mask << pos);
            return oldValue + (bitValue << pos);
        }

        /// <summary>
        /// Low 16 bits: 0x12345678 gives 0x5678.
        /// </summary>
        internal static ushort LOWORD(uint value)
        {
            return (ushort)(value & 0xFFFF);
        }

        /// <summary>
        /// High 16 bits: 0x12345678 gives 0x1234.
        /// </summary>
        internal static ushort HIWORD(uint value)
        {
            return (ushort)((value >> 16) & 0xFFFF);
        }
        #endregion

        #endregion
        //===========================================================================================

    }
}
