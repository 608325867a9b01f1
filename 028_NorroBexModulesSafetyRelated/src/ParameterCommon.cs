using NorroBex.Modules.SafetyRelated.Interfaces;

namespace NorroBex.Modules.SafetyRelated
{
    /// <summary>
    /// EditParameterアプリケーション内の共通の定数定義クラス
    /// C1.WPF.FlexGridFilter.dllに同じ名称のクラスがあるため、修飾子を「internal」とした
    /// </summary>
    internal static partial class ParameterCommon
    {
        /// <summary>
        /// API共通
        /// </summary>
        public const long YE_OK = 1;
        /// <summary>
        /// Success is the only positive code, and each failure has its own negative value.
        /// </summary>
        public const long YE_NG = -1;
        public const long YE_API_ERROR = -2;
        public const long YE_CANCEL = -3;

        /// <summary>
        /// Σリンク通信コードIN
        /// </summary>
        public const int VAL_SELECT_ID_SERVO = 1;
        public const int VAL_SELECT_ID_CTRL = 2;
        /// <summary>
        /// BOTH is 0 rather than SERVO | CTRL (3), so it cannot be built by combining the other
        /// two.
        /// </summary>
        public const int VAL_SELECT_ID_BOTH = 0;

        /// <summary>
        /// リソース名称
        /// </summary>
        public const string RESOURCE_NAME = "NorroBex.Modules.SafetyRelated.Properties.Resources";

        /// <summary>
        /// 表示軸の上限
        /// APIの制約により、最大数を設定する
        /// </summary>
        public const int DISP_AXIS_MAX = 16;

        /// <summary>
        /// プロジェクトのセーブ可能数の上限
        /// </summary>
        public const int PROJECT_SAVEDATA_MAX = 10;

        /// <summary>
        /// XamDataGrid.DataRecordを捜査するための名称
        /// </summary>
        public const string SERVO_BINDNAME = "ServoVal";
        public const string COMPARE_FLG_BINDNAME = "CompValFlg";
        public const string AXIS_BINDNAME = "Axis";

        /// <summary>
        /// ハイフン
        /// </summary>
        public const string SEPARETE_MARK_COMBO = "：";

        /// <summary>
        /// 表記桁数 ex)HEX or CHARA
        /// </summary>
        public const string HEX_MARK = " H";
        /// <summary>
        /// This is a full-width minus, not the ASCII '-' that marks negative numbers.
        /// </summary>
        public const string ERROER_VALUE = "－";

        //エンコーディング
        public const string USRS_ENCODING = "Shift_JIS";
        public const char DELIMITER_CHARA = ',';
        /// <summary>
        /// Fixed CRLF rather than Environment.NewLine, so line ends do not depend on the platform.
        /// </summary>
        public const string CRLF_CODE = "\r\n";

        /// <summary>
        /// 制御ユニットイベントハンドラ対象バインドパス名称
        /// </summary>
        public const string CONTROLLER_BINDNAME = "Controller";

        /// <summary>
        /// ヘッダー列固定行Tag
        /// </summary>
        public const string HEADERRROW_TAG_CTRL = "ctrlRow";
        public const string HEADERRROW_TAG_COMP = "compRow";

        public const uint DEF_OPTIONID = 0xfffd;   // SigmaLinkII.exe内で定義

        // IU05:何も登録していないとき（無）
        public const uint DEF_OPTIONCARD_NONE = 0xffff;

        /// <summary>
        /// 表示形式:編集欄の数値を符号付10進で表示(-32768～32767）
        /// </summary>
        public const int EDIT_TYPE_SIGN = 1;
        /// <summary>
        /// 表示形式:編集欄の数値を符号無し10進で表示(0～65535）
        /// </summary>
        public const int EDIT_TYPE_UNSIGN = 2;
        /// <summary>
        /// 表示形式:編集欄の数値を16進数4桁(0000～FFFF)で表示する
        /// </summary>
        public const int EDIT_TYPE_NIBBLE = 3;
        /// <summary>
        /// 表示形式:編集欄の数値を符号付10進で表示（-32000～32000）
        /// </summary>
        public const int EDIT_TYPE_DEC = 4;
        /// <summary>
        /// 表示形式:編集欄の数値を16進数5桁(00000～FFFFF)で表示（0～1048575）
        /// </summary>
        public const int EDIT_TYPE_NIBBLEEX = 5;
        /// <summary>
        /// 表示形式:BIT値
        /// </summary>
        public const int EDIT_TYPE_BIT = 6;
        /// <summary>
        /// 表示形式:編集欄の数値を符号無し10進で表示(0～255）
        /// </summary>
        public const int EDIT_TYPE_BYTE = 7;

        /// <summary>
        /// 表示形式:「表示しない」
        /// </summary>
        public const int EDIT_TYPE_NOVISIBLE = 100;

        /// <summary>
        /// 表示形式:編集欄の数値を符号付10進で表示 (読取専用)
        /// </summary>
        public const int EDIT_TYPE_SIGN_READONLY = 1001;
        /// <summary>
        /// 表示形式:編集欄の数値を符号無し10進で表示 (読取専用)
        /// </summary>
        public const int EDIT_TYPE_UNSIGN_READONLY = 1002;
        /// <summary>
        /// 表示形式:編集欄の数値を16進数4桁(0000～FFFF)で表示する (読取専用)
        /// </summary>
        public const int EDIT_TYPE_NIBBLE_READONLY = 1003;
        /// <summary>
        /// 表示形式:編集欄の数値を符号付10進で表示（-32000～32000） (読取専用)
        /// </summary>
        public const int EDIT_TYPE_DEC_READONLY = 1004;
        /// <summary>
        /// 表示形式:編集欄の数値を16進数5桁(00000～FFFFF)で表示（0～1048575） (読取専用)
        /// </summary>
        public const int EDIT_TYPE_NIBBLEEX_READONLY = 1005;
        /// <summary>
        /// 表示形式:BIT値 (読取専用)
        /// </summary>
        public const int EDIT_TYPE_BIT_READONLY = 1006;
        /// <summary>
        /// 表示形式:編集欄の数値を符号無し10進で表示(0～255） (読取専用)
        /// </summary>
        public const int EDIT_TYPE_BYTE_READONLY = 1007;

        /// <summary>
        /// 表示形式:編集欄の数値を符号付10進で表示
        /// 安全関連パラメータ対応
        /// </summary>
        public const int EDIT_TYPE_SIGN_SAFETY_RELATED = 501;

        /// <summary>
        /// 表示形式:編集欄の数値を符号無し10進で表示
        /// 安全関連パラメータ対応
        /// </summary>
        public const int EDIT_TYPE_UNSIGN_SAFETY_RELATED = 502;

        /// <summary>
        /// 表示形式:編集欄の数値を16進数4桁(0000～FFFF)で表示する
        /// 安全関連パラメータ対応
        /// </summary>
        public const int EDIT_TYPE_NIBBLE_SAFETY_RELATED = 503;

        /// <summary>
        /// 表示形式:編集欄の数値を符号付10進で表示（-32000～32000）
        /// 安全関連パラメータ対応
        /// </summary>
        public const int EDIT_TYPE_DEC_SAFETY_RELATED = 504;

        /// <summary>
        /// 表示形式:編集欄の数値を16進数5桁(00000～FFFFF)で表示（0～1048575）
        /// 安全関連パラメータ対応
        /// </summary>
        public const int EDIT_TYPE_NIBBLEEX_SAFETY_RELATED = 505;

        /// <summary>
        /// 表示形式:BIT値
        /// 安全関連パラメータ対応
        /// </summary>
        public const int EDIT_TYPE_BIT_SAFETY_RELATED = 506;

        /// <summary>
        /// 表示形式:編集欄の数値を符号付10進で表示 (読取専用)
        /// 安全関連パラメータ対応
        /// </summary>
        public const int EDIT_TYPE_SIGN_READONLY_SAFETY_RELATED = 1501;

        /// <summary>
        /// 表示形式:編集欄の数値を符号無し10進で表示 (読取専用)
        /// 安全関連パラメータ対応
        /// </summary>
        public const int EDIT_TYPE_UNSIGN_READONLY_SAFETY_RELATED = 1502;

        /// <summary>
        /// 表示形式:編集欄の数値を16進数4桁(0000～FFFF)で表示する (読取専用)
        /// 安全関連パラメータ対応
        /// </summary>
        public const int EDIT_TYPE_NIBBLE_READONLY_SAFETY_RELATED = 1503;

        /// <summary>
        /// 表示形式:編集欄の数値を符号付10進で表示（-32000～32000） (読取専用)
        /// 安全関連パラメータ対応
        /// </summary>
        public const int EDIT_TYPE_DEC_READONLY_SAFETY_RELATED = 1504;

        /// <summary>
        /// 表示形式:編集欄の数値を16進数5桁(00000～FFFFF)で表示（0～1048575）(読取専用)
        /// 安全関連パラメータ対応
        /// </summary>
        public const int EDIT_TYPE_NIBBLEEX_READONLY_SAFETY_RELATED = 1505;

        /// <summary>
        /// 表示形式:BIT値 (読取専用)
        /// 安全関連パラメータ対応
        /// </summary>
        public const int EDIT_TYPE_BIT_READONLY_SAFETY_RELATED = 1506;

        /// <summary>
        /// 表示形式:編集欄の数値を符号無し10進で表示(0～255） (読取専用)
        /// 安全関連パラメータ対応
        /// </summary>
        public const int EDIT_TYPE_BYTE_READONLY_SAFETY_RELATED = 1507;

        /// <summary>
        /// A display-digit type is encoded as base + digits * base + plain type, so 20004 is DEC
        /// with 1 digit. CHECK_Common, CHECK_CommonEditType and GET_Common_Digit rely on every
        /// plain type, including the 1000-series ones, staying below this value. Plain types are
        /// the base codes 1–7 plus offsets: +10 for flash write, +200 for safety, +500 for safety
        /// related and +1000 for read-only. CHECK_ReadOnlyType depends on EDIT_TYPE_NOVISIBLE (100)
        /// and EDIT_TYPE_ASMX (500) staying below 1001. DISP_TYPE_MAC (5) and DISP_TYPE_ASCII (6)
        /// share values with EDIT_TYPE_NIBBLEEX and EDIT_TYPE_BIT, so the family checks cannot tell
        /// them apart.
        /// </summary>
        public const int EDIT_TYPE_COMMON_BASE = 10000;

        /// <summary>
        /// CHECK_Common requires etype to be strictly greater than this value, so a plain type must
        /// be added on top, e.g. 10003 is NIBBLE with 0 digits.
        /// </summary>
        public const int EDIT_TYPE_COMMON_0DIGIT = EDIT_TYPE_COMMON_BASE;
        /// <summary>
        /// 20000, which is base plus base.
        /// </summary>
        public const int EDIT_TYPE_COMMON_1DIGIT = EDIT_TYPE_COMMON_BASE + EDIT_TYPE_COMMON_BASE;
        /// <summary>
        /// 40000, twice EDIT_TYPE_COMMON_1DIGIT.
        /// </summary>
        public const int EDIT_TYPE_COMMON_2DIGIT = EDIT_TYPE_COMMON_1DIGIT + EDIT_TYPE_COMMON_1DIGIT;
        /// <summary>
        /// 80000, twice EDIT_TYPE_COMMON_2DIGIT.
        /// </summary>
        public const int EDIT_TYPE_COMMON_3DIGIT = EDIT_TYPE_COMMON_2DIGIT + EDIT_TYPE_COMMON_2DIGIT;

        /// <summary>
        /// 表示形式:編集欄の数値を符号付10進で表示(-32768～32767）
        /// フラッシュ専用制御対応
        /// </summary>
        public const int EDIT_TYPE_SIGN_FLASH_WRITE = 11;
        /// <summary>
        /// 表示形式:編集欄の数値を符号無し10進で表示(0～65535）
        /// フラッシュ専用制御対応
        /// </summary>
        public const int EDIT_TYPE_UNSIGN_FLASH_WRITE = 12;
        /// <summary>
        /// 表示形式:編集欄の数値を16進数4桁(0000～FFFF)で表示する
        /// フラッシュ専用制御対応
        /// </summary>
        public const int EDIT_TYPE_NIBBLE_FLASH_WRITE = 13;
        /// <summary>
        /// 表示形式:編集欄の数値を符号付10進で表示（-32000～32000）
        /// フラッシュ専用制御対応
        /// </summary>
        public const int EDIT_TYPE_DEC_FLASH_WRITE = 14;
        /// <summary>
        /// 表示形式:編集欄の数値を16進数5桁(00000～FFFFF)で表示（0～1048575）
        /// フラッシュ専用制御対応
        /// </summary>
        public const int EDIT_TYPE_NIBBLEEX_FLASH_WRITE = 15;
        /// <summary>
        /// 表示形式:BIT値
        /// フラッシュ専用制御対応
        /// </summary>
        public const int EDIT_TYPE_BIT_FLASH_WRITE = 16;

        /// <summary>
        /// 表示形式:編集欄の数値を符号付10進で表示
        /// フルクローズド、安全対応
        /// </summary>
        public const int EDIT_TYPE_SIGN_SAFETY = 201;

        /// <summary>
        /// 表示形式:編集欄の数値を符号無し10進で表示
        /// フルクローズド、安全対応
        /// </summary>
        public const int EDIT_TYPE_UNSIGN_SAFETY = 202;

        /// <summary>
        /// 表示形式:編集欄の数値を16進数4桁(0000～FFFF)で表示する
        /// フルクローズド、安全対応
        /// </summary>
        public const int EDIT_TYPE_NIBBLE_SAFETY = 203;

        /// <summary>
        /// 表示形式:編集欄の数値を符号付10進で表示（-32000～32000）
        /// フルクローズド、安全対応
        /// </summary>
        public const int EDIT_TYPE_DEC_SAFETY = 204;

        /// <summary>
        /// 表示形式:編集欄の数値を16進数5桁(00000～FFFFF)で表示（0～1048575）
        /// フルクローズド、安全対応
        /// </summary>
        public const int EDIT_TYPE_NIBBLEEX_SAFETY = 205;

        /// <summary>
        /// 表示形式:BIT値
        /// フルクローズド、安全対応
        /// </summary>
        public const int EDIT_TYPE_BIT_SAFETY = 206;

        /// <summary>
        /// 表示形式:編集欄の数値を符号付10進で表示 (読取専用)
        /// フルクローズド、安全対応
        /// </summary>
        public const int EDIT_TYPE_SIGN_SAFETY_READONLY = 1201;

        /// <summary>
        /// 表示形式:編集欄の数値を符号無し10進で表示 (読取専用)
        /// フルクローズド、安全対応
        /// </summary>
        public const int EDIT_TYPE_UNSIGN_SAFETY_READONLY = 1202;

        /// <summary>
        /// 表示形式:編集欄の数値を16進数4桁(0000～FFFF)で表示する (読取専用)
        /// フルクローズド、安全対応
        /// </summary>
        public const int EDIT_TYPE_NIBBLE_SAFETY_READONLY = 1203;

        /// <summary>
        /// 表示形式:編集欄の数値を符号付10進で表示（-32000～32000） (読取専用)
        /// フルクローズド、安全対応
        /// </summary>
        public const int EDIT_TYPE_DEC_SAFETY_READONLY = 1204;

        /// <summary>
        /// 表示形式:編集欄の数値を16進数5桁(00000～FFFFF)で表示（0～1048575） (読取専用)
        /// フルクローズド、安全対応
        /// </summary>
        public const int EDIT_TYPE_NIBBLEEX_SAFETY_READONLY = 1205;

        /// <summary>
        /// 表示形式:BIT値 (読取専用)
        /// フルクローズド、安全対応
        /// </summary>
        public const int EDIT_TYPE_BIT_SAFETY_READONLY = 1206;

        /// <summary>
        /// 「表示形式」列番号 (Common.Param.h)
        /// </summary>
        public const int EDIT_TYPE_READONLY = 1000;

        /// <summary>
        /// ASMXパラメータ
        /// （セルを統合して表示、編集時に条件指定ダイアログを表示する）
        /// </summary>
        public const int EDIT_TYPE_ASMX = 500;

        /// <summary>
        /// 表示形式:編集欄の数値を符号付10進で表示(-32768～32767）
        /// </summary>
        public const int DISP_TYPE_SIGN = 1;
        /// <summary>
        /// 表示形式:編集欄の数値を符号無し10進で表示(0～65535）
        /// </summary>
        public const int DISP_TYPE_UNSIGN = 2;
        /// <summary>
        /// 表示形式:編集欄の数値を16進数4桁(0000～FFFF)で表示する
        /// </summary>
        public const int DISP_TYPE_NIBBLE = 3;
        /// <summary>
        /// 表示形式:編集欄の数値を符号付10進で表示（-32000～32000）    
        /// </summary>
        public const int DISP_TYPE_DEC = 4;
        /// <summary>
        /// 表示形式:MACアドレス
        /// </summary>
        public const int DISP_TYPE_MAC = 5;
        /// <summary>
        /// 表示形式:ASCII型
        /// </summary>
        public const int DISP_TYPE_ASCII = 6;

        /********************/
        /* Load Group 検索  */
        /********************/
        public const int GROUP_VERIFY = 1;  //一致
        public const int GROUP_ALL = 2;     //全て
        public const int GROUP_CUSTOMIZE = 3;   //任意

        /**********************/
        /* ユーザー定数番号範囲  */
        /**********************/
        public const ushort SVIDRANGE1 = 0x8D36;	//36150

        /**********************/
        /* ユーザー定数用メッセージ */
        /**********************/
        public const ushort IDM_SIGMA_USERCONST = 0x8D37;  //36151

    }
}
