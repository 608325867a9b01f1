/*
 * Shared constants and static helpers for the table editor: result codes, region names, menu IDs,
 * edit and display type codes, and conversions between display text and raw 32-bit parameter
 * values. Edit type codes come in three forms: plain (1–7), read-only (plain plus 1000), and
 * "common" codes above 10000, where the part below 10000 is the base type and the part above
 * carries a digit setting. The CHECK_ helpers decode these forms. The value helpers parse strings
 * into uint and read or write nibble and bit fields inside a value.
 */
using System;
using System.Globalization;


namespace NorroBex.Modules.TableEdit
{
    internal static class TableEditCommon
    {
        #region No.22-0035 185[HK160] Start 2022/02/07
        public const long YE_OK                 = 1;                        // Success
        public const long YE_NG                 = -1;                       // No data
        public const long YE_API_ERROR          = -2;                       // API fail
        public const long YE_CANCEL             = -3;                       // Cancel
        public const uint  DEF_OPTIONID         = 65533;                    // 未接続時のオプションID
        public const uint  DEF_OPTIONCARD_NONE  = 0xFFFF;                   // 未接続時のオプションカード

        public const string REGION_EDIT         = "TableEditGridRegion";
        public const string REGION_EDIT_VIEWER  = "TableEditViewerGridRegion";
        public const string REGION_MENU         = "TableEditMenuRegion";
        public const string REGION_MENU_VIEWER  = "TableEditViewerMenuRegion";

        public const int MENU_ID_SERVO_ALL_READ     = 11;
        public const int MENU_ID_SERVO_EDIT_WRITE   = 21;
        public const int MENU_ID_SERVO_ALL_WRITE    = 22;
        public const int MENU_ID_SERVO_FLASH_WRITE  = 23;
        public const int MENU_ID_FILE_IMPORT        = 31;
        public const int MENU_ID_FILE_EXPORT        = 32;
        public const int MENU_ID_PROJECT_SAVE       = 41;
        public const int MENU_ID_SERVO_INIT         = 51;     //No.22-0035 186[HK161] Add         // Init
        /// <summary>
        /// Declared after 51 but belongs to the file group with 31 and 32.
        /// </summary>
        public const int MENU_ID_FILE_IMPORT_USR    = 33;

        // メニュー（第1階層）
        public enum TableEditMenuFirstDef
        {
            /// <summary>
            /// FILE (3) and PROJECT (4) match the tens digit of their second-level IDs (31–33 and
            /// 41). SERVO (1) matches read (11), but its write items are 21–23.
            /// </summary>
            SERVO       = 1,                        // サーボ通信
            FILE        = 3,                        // ファイル入出力
            PROJECT     = 4,                        // プロジェクト操作
            /// <summary>
            /// Takes 51 from MENU_ID_SERVO_INIT, so this first-level item shares its number with a
            /// menu ID rather than using a single digit.
            /// </summary>
            SERVO_INIT  = MENU_ID_SERVO_INIT,       // サーボ初期化
        }

        // メニュー（第2階層）
        public enum TableEditMenuSecondDef
        {
            SERVO_ALL_READ      = MENU_ID_SERVO_ALL_READ,       // 全テーブル読込
            SERVO_EDIT_WRITE    = MENU_ID_SERVO_EDIT_WRITE,     // 編集値書込
            SERVO_ALL_WRITE     = MENU_ID_SERVO_ALL_WRITE,      // 全テーブル書込
            SERVO_FLASH_WRITE   = MENU_ID_SERVO_FLASH_WRITE,    // フラッシュ書込
            /// <summary>
            /// The all-axes import uses the plain import ID 31. The selected-axis import uses 33.
            /// </summary>
            FILE_IMPORT_USRS    = MENU_ID_FILE_IMPORT,          // インポート（全軸）
            FILE_IMPORT_USR     = MENU_ID_FILE_IMPORT_USR,      // インポート（選択軸）
            FILE_EXPORT_USRS    = MENU_ID_FILE_EXPORT,          // エクスポート
            PROJECT_SAVE        = MENU_ID_PROJECT_SAVE,         // 上書き保存
        }

        public const string RESOURCE_NAME = "NorroBex.Modules.TableEdit.Properties.Resources";

        public const int OPEN_MODE_USUALLY = 0;
        public const int OPEN_MODE_VIEWER = 1;
        #endregion No.22-0035 185[HK160] End 2022/02/07

        public const int DISP_AXIS_MAX = 16;
        public const int PROJECT_SAVEDATA_MAX = 1;

        public const string SERVO_BINDNAME = "ServoVal";
        public const string COMPARE_FLG_BINDNAME = "CompValFlg";
        public const string COLUMN_BINDNAME = "Column";

        /// <summary>
        /// Both this and ERROER_VALUE are full-width characters, not ASCII ':' and '-'.
        /// </summary>
        public const string SEPARETE_MARK_COMBO = "：";
        /// <summary>
        /// Includes a leading space.
        /// </summary>
        public const string HEX_MARK = " H";
        public const string ERROER_VALUE = "－";

        public const string FRAME_KIND_COMMON = "common";
        public const string FRAME_KIND_AXIS = "axis";

        public const string TABLE_LAYOUT_COLUMN = "velocity";
        public const string TABLE_LAYOUT_ROW = "parameter";

        
        #region No.22-0035 185[HK160] Start 2022/02/07
        #region Usrsファイルチェック
        /// <summary>
        /// CANCEL (1), APIERROR (2) and the dump size results (3, 4) are positive, and only ERROR
        /// is negative, so a sign test alone does not separate success from failure. This differs
        /// from the YE_ codes, where cancel is -3.
        /// </summary>
        public const int USRSFILE_CHECK_OK = 0;
        public const int USRSFILE_CHECK_CANCEL = 1;
        public const int USRSFILE_CHECK_ERROR = -1;
        public const int USRSFILE_CHECK_APIERROR = 2;
        public const int SWFM_CHECK_DUMPSIZEOVER = 3;
        public const int SWFM_CHECK_DUMPSIZEUNDER = 4;
        public const int USRSFILE_CHECK_IMPOK = 10;
        #endregion Usrsファイルチェック

        #region 編集種別
        public const int EDIT_TYPE_SIGN = 1;
        public const int EDIT_TYPE_UNSIGN = 2;
        public const int EDIT_TYPE_HEX = 3;
        public const int EDIT_TYPE_NIBBLE = 4;          //該当なし
        public const int EDIT_TYPE_NIBBLEEX = 5;        //該当なし
        public const int EDIT_TYPE_BIT = 6;             //該当なし
        public const int EDIT_TYPE_TEXT = 7;

        public const int EDIT_TYPE_NOVISIBLE = 100;

        //1000番台
        public const int EDIT_TYPE_READONLY = 1000;
        /// <summary>
        /// Each read-only code is its plain code plus 1000. CHECK_ReadOnlyType counts everything
        /// from 1001 up to 10000 as read-only, so EDIT_TYPE_READONLY (1000) itself does not count.
        /// </summary>
        public const int EDIT_TYPE_SIGN_READONLY = 1001;
        public const int EDIT_TYPE_UNSIGN_READONLY = 1002;
        public const int EDIT_TYPE_HEX_READONLY = 1003;
        public const int EDIT_TYPE_NIBBLE_READONLY = 1004;      //該当なし
        public const int EDIT_TYPE_NIBBLEEX_READONLY = 1005;    //該当なし
        public const int EDIT_TYPE_BIT_READONLY = 1006;         //該当なし
        public const int EDIT_TYPE_TEXT_READONLY = 1007;

        //10000番台は桁数指定を行う(頭1桁指定,残りの桁で編集種別を指定する)
        public const int EDIT_TYPE_COMMON_BASE = 10000;
        public const int EDIT_TYPE_COMMON_0DIGIT = 10000;       //通常
        public const int EDIT_TYPE_COMMON_1DIGIT = 20000;       //小数1桁
        public const int EDIT_TYPE_COMMON_2DIGIT = 40000;       //サーボアンプの場合のみ。
        public const int EDIT_TYPE_COMMON_3DIGIT = 80000;

        #endregion 編集種別

        #region 表示種別
        /// <summary>
        /// These numbers differ from the edit types: text is 5 here but 7 there, so the two code
        /// sets cannot be swapped.
        /// </summary>
        public const int DISP_TYPE_SIGN = 1;
        public const int DISP_TYPE_UNSIGN = 2;
        public const int DISP_TYPE_HEX = 3;
        public const int DISP_TYPE_NIBBLE = 4;          //該当なし
        public const int DISP_TYPE_TEXT = 5;
        #endregion 表示種別


        #region No.22-0024 185[HK159] Start 2022/02/03
        public const ushort SVIDRANGE1 = 36150;
        public const ushort IDM_SIGMA_USERCONST = 36151;                    // ユーザパラメータ(オープン)
        #endregion No.22-0024 185[HK159] End 2022/02/03
        #endregion No.22-0035 185[HK160] End 2022/02/07

        // ニブル桁数ごとのマスク
        private static readonly uint[] NIBBLE_MASK = { 0x0, 0xF, 0xFF, 0xFFF, 0xFFFF };

        #region 編集種別判定
        /// <summary>
        /// Accepts signed or unsigned in plain, read-only or common form. Hex is not counted as a
        /// number type.
        /// </summary>
        internal static bool CHECK_NumberType(int etype)
        {
            return etype == EDIT_TYPE_SIGN
                || etype == EDIT_TYPE_UNSIGN
                || etype == EDIT_TYPE_SIGN_READONLY
                || etype == EDIT_TYPE_UNSIGN_READONLY
                || CHECK_CommonEditType(etype, EDIT_TYPE_SIGN)
                || CHECK_CommonEditType(etype, EDIT_TYPE_UNSIGN);
        }

        /// <summary>
        /// Like the other type checks below, this accepts the plain code, its read-only code, or a
        /// common code whose remainder is the plain code.
        /// </summary>
        internal static bool CHECK_NibbleType(int etype)
        {
            return etype == EDIT_TYPE_NIBBLE
                || etype == EDIT_TYPE_NIBBLE_READONLY
                || CHECK_CommonEditType(etype, EDIT_TYPE_NIBBLE);
        }

        internal static bool CHECK_NibbleExType(int etype)
        {
            return etype == EDIT_TYPE_NIBBLEEX
                || etype == EDIT_TYPE_NIBBLEEX_READONLY
                || CHECK_CommonEditType(etype, EDIT_TYPE_NIBBLEEX);
        }

        internal static bool CHECK_HexType(int etype)
        {
            return etype == EDIT_TYPE_HEX
                || etype == EDIT_TYPE_HEX_READONLY
                || CHECK_CommonEditType(etype, EDIT_TYPE_HEX);
        }

        internal static bool CHECK_BitType(int etype)
        {
            return etype == EDIT_TYPE_BIT
                || etype == EDIT_TYPE_BIT_READONLY
                || CHECK_CommonEditType(etype, EDIT_TYPE_BIT);
        }

        internal static bool CHECK_TextType(int etype)
        {
            return etype == EDIT_TYPE_TEXT
                || etype == EDIT_TYPE_TEXT_READONLY
                || CHECK_CommonEditType(etype, EDIT_TYPE_TEXT);
        }

        /// <summary>
        /// Example: 20001 % 10000 = 1, so 20001 matches EDIT_TYPE_SIGN. A common read-only code
        /// such as 21001 leaves 1001 and matches no plain type.
        /// </summary>
        internal static bool CHECK_CommonEditType(int etype, int checkType)
        {
            return CHECK_Common(etype) && (etype % EDIT_TYPE_COMMON_BASE) == checkType;
        }

        internal static bool CHECK_Common(int etype)
        {
            return etype > EDIT_TYPE_COMMON_BASE;
        }

        /// <summary>
        /// Common codes are never read-only, whatever their remainder. Examples: 1003 gives true,
        /// 20003 gives false, 1000 gives false.
        /// </summary>
        internal static bool CHECK_ReadOnlyType(int etype)
        {
            return !CHECK_Common(etype) && etype >= EDIT_TYPE_SIGN_READONLY;
        }
        #endregion 編集種別判定

        #region 値変換
        /// <summary>
        /// Signed text is parsed as int and reinterpreted, so "-1" becomes 0xFFFFFFFF. Hex and
        /// nibble text must be bare digits with no "0x" prefix. Text type (5) falls through to the
        /// decimal parse. Parse throws on malformed or out-of-range input and uses the current
        /// culture.
        /// </summary>
        internal static uint Convert_AxisVal(string dispVal, int dispType)
        {
            uint axisVal;

            switch (dispType)
            {
                case DISP_TYPE_SIGN:
                    axisVal = (uint)int.Parse(dispVal);
                    break;
                case DISP_TYPE_UNSIGN:
                    axisVal = uint.Parse(dispVal);
                    break;
                case DISP_TYPE_HEX:
                case DISP_TYPE_NIBBLE:
                    axisVal = uint.Parse(dispVal, NumberStyles.AllowHexSpecifier);
                    break;
                default:
                    axisVal = uint.Parse(dispVal);
                    break;
            }

            return axisVal;
        }

        /// <summary>
        /// Any dataSize other than 4 is treated as 2 bytes. Every display type except SIGN is
        /// parsed as decimal unsigned, so hex text such as "1A" fails. On failure, nVal stays 0.
        /// </summary>
        internal static bool TryParse_ParamVal(string strVal, int dispType, int dataSize, out uint nVal)
        {
            bool result;
            nVal = 0;

            if (dispType == DISP_TYPE_SIGN)
            {
                if (dataSize == 4)
                {
                    int signedLong;
                    result = int.TryParse(strVal, out signedLong);
                    if (result) nVal = (uint)signedLong;
                }
                else
                {
                    short signedShort;
                    result = short.TryParse(strVal, out signedShort);
                    // The short is sign-extended, so "-1" gives 0xFFFFFFFF, not 0xFFFF.
                    if (result) nVal = (uint)signedShort;
                }
            }
            else
            {
                if (dataSize == 4)
                {
                    uint unsignedLong;
                    result = uint.TryParse(strVal, out unsignedLong);
                    if (result) nVal = unsignedLong;
                }
                else
                {
                    ushort unsignedShort;
                    result = ushort.TryParse(strVal, out unsignedShort);
                    // Range is 0 to 65535; "70000" returns false.
                    if (result) nVal = unsignedShort;
                }
            }

            return result;
        }

        /// <summary>
        /// nibblePos counts 4-bit groups from the low end, and nibbleSize (0–4) indexes
        /// NIBBLE_MASK. A larger size throws IndexOutOfRangeException. Example: 0x1234 with size 2
        /// and position 1 shifts by 4, masks with 0xFF0 to get 0x230, and returns 0x23.
        /// </summary>
        internal static uint GET_nibbleValue(uint value, int nibbleSize, int nibblePos)
        {
            int shift = nibblePos * 4;
            return (value & (NIBBLE_MASK[nibbleSize] << shift)) >> shift;
        }

        /// <summary>
        /// Copies bits bitPos through bitPos+bitSize-1 into the low end in their original order.
        /// Example: 0xB0 with bitPos 4 and bitSize 3 reads bits 6, 5, 4 as 0, 1, 1 and returns 3. A
        /// bitSize of 1 or less takes the single-bit branch.
        /// </summary>
        internal static uint GET_bitValue(uint value, int bitSize, int bitPos)
        {
            uint bitValue = 0;

            if (bitSize > 1)
            {
                int count = 0;
                for (int pos = bitPos + bitSize - 1; pos >= bitPos; pos--)
                {
                    uint bit = (value >> pos) & 1u;
                    bitValue |= bit << (bitSize - 1 - count);
                    count++;
                }
            }
            else
            {
                bitValue = (value >> bitPos) & 1u;
            }

            return bitValue;
        }

        /// <summary>
        /// Example: 20001 gives 10001 / 10000 = 1, and 10002 gives 0.
        /// </summary>
        internal static int GET_Common_Digit(int etype)
        {
            return (etype - EDIT_TYPE_COMMON_BASE) / EDIT_TYPE_COMMON_BASE;
        }

        /// <summary>
        /// Works in 16 bits: oldValue is cast to ushort, so its upper 16 bits are lost. nibbleValue
        /// is ORed in without masking, so it must fit in size nibbles. Example: 0x1234 with size 1,
        /// position 2 and value 0xA clears with 0x0F00 to 0x1034, then returns 0x1A34.
        /// </summary>
        internal static uint SET_nibbleValue(uint oldValue, int size, int pos, uint nibbleValue)
        {
            int shift = pos * 4;
            ushort mask = (ushort)(NIBBLE_MASK[size] << shift);
            ushort cleared = (ushort)((ushort)oldValue & (mask ^ 0xFFFF));
            return cleared | (nibbleValue << shift);
        }

        /// <summary>
        /// The mask is size ones parsed as binary, for example size 3 gives 7. The field is cleared
        /// first, so adding bitValue equals ORing it when it fits in size bits. Example: 0xFF with
        /// size 2, position 4 and value 1 clears to 0xCF, then adds 0x10 to return 0xDF.
        /// </summary>
        internal static uint SET_bitValue(uint oldValue, int size, int pos, uint bitValue)
        {
            uint mask = Convert.ToUInt32(new string('1', size), 2);
            oldValue &= ~(mask << pos);
            return oldValue + (bitValue << pos);
        }
        #endregion 値変換

    }
}
