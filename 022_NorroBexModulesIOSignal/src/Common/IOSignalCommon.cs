/*
 * Compile-time constants shared across the IOSignal module: return codes, grid and menu region
 * names, menu operation IDs, open modes, binding names, display strings, frame and layout keys,
 * check results, and the edit and display type codes used when importing item lists. Nothing here
 * holds state. Every member is const, so its value is substituted into the using code at compile
 * time.
 */
namespace NorroBex.Modules.IOSignal.Common
{
    /// <summary>
    /// IOSignal共通定義クラス
    /// </summary>
    internal static class IOSignalCommon
    {
        //----- リターンコード定義 -----
        public const long YE_OK = 1;             // 正常
        /// <summary>
        /// Success is positive 1 and every failure code is negative, so for these codes a result
        /// below zero means error, API error or cancel.
        /// </summary>
        public const long YE_NG = -1;            // エラー
        public const long YE_API_ERROR = -2;     // APIエラー
        public const long YE_CANCEL = -3;        // キャンセル

        //----- リージョン名定義 -----
        public const string REGION_EDIT = "TableEditGridRegion";             // 編集画面グリッド領域名
        public const string REGION_EDIT_VIEWER = "TableEditViewerGridRegion";// 編集取込み画面グリッド領域名
        public const string REGION_MENU = "TableEditMenuRegion";             // 編集画面メニュー領域名
        public const string REGION_MENU_VIEWER = "TableEditViewerMenuRegion";// 編集取込み画面メニュー領域名

        //----- メニュー項目（パネル操作）種別 -----
        public const int MENU_ID_SERVO_ALL_READ = 11;           // サーボからの全読出し 
        /// <summary>
        /// IDs are grouped by their tens digit: 1x reads from the servo, 2x writes to it, 3x is
        /// file import or export, 4x saves the project and 5x initializes the servo.
        /// </summary>
        public const int MENU_ID_SERVO_EDIT_WRITE = 21;         // サーボへの編集書込み
        public const int MENU_ID_SERVO_ALL_WRITE = 22;          // サーボへの全書込み
        public const int MENU_ID_SERVO_FLASH_WRITE = 23;        // サーボ不揮発性フラッシュメモリ書込み
        public const int MENU_ID_FILE_IMPORT = 31;              // ファイル操作 取込み
        public const int MENU_ID_FILE_EXPORT = 32;              // ファイル操作 取出し
        public const int MENU_ID_PROJECT_SAVE = 41;             // プロジェクトファイル保存
        public const int MENU_ID_SERVO_INIT = 51;               // サーボ初期化（出力信号割付のみ有効）

        // リソース名
        public const string RESOURCE_NAME = "NorroBex.Modules.TableEdit.Properties.Resources";

        // グリッド開始モード
        public const int OPEN_MODE_USUALLY = 0;           // 通常
        /// <summary>
        /// Selects which pair of regions a grid opens in: OPEN_MODE_USUALLY pairs with REGION_EDIT
        /// and REGION_MENU, and OPEN_MODE_VIEWER with their viewer counterparts.
        /// </summary>
        public const int OPEN_MODE_VIEWER = 1;            // 項目一覧取り込み

        // 各グリッドの作成軸数
        public const int DISP_AXIS_MAX = 16;

        // プロジェクトファイルの保存データ数
        public const int PROJECT_SAVEDATA_MAX = 1;

        // 設定値のBind名
        public const string SERVO_BINDNAME = "ServoVal";      // サーボ値
        public const string COMPARE_FLG_BINDNAME = "CompValFlg";  // サーボ値比較フラグ
        public const string COLUMN_BINDNAME = "Column";        // 軸データ

        // コンボボックスの文字列
        public const string SEPARETE_MARK_COMBO = "：";        // セパレータ

        // 16進数の文字列
        public const string HEX_MARK = " H";       // 16進数（引用符なし）

        // エラー時の文字列
        public const string ERROER_VALUE = "－";         // 範囲エラー

        // 定義値
        public const string FRAME_KIND_COMMON = "common";       //フレーム共通
        /// <summary>
        /// Lowercase keys compared as strings; a value differing in case or spelling will not equal
        /// these.
        /// </summary>
        public const string FRAME_KIND_AXIS = "axis";           //フレーム各軸
        public const string TABLE_LAYOUT_COLUMN = "velocity"; 　//編集画面の縦方向が軸、横方向が項目
        public const string TABLE_LAYOUT_ROW = "parameter";   　//編集画面の縦方向が項目、横方向が軸
        /// <summary>
        /// Series model numbers are uint, unlike the int IDs elsewhere in this class, so
        /// comparisons against int values need a cast.
        /// </summary>
        public const uint API_SERIES_MODEL_SGD10 = 13;         　//SGD10
        public const uint API_SERIES_MODEL_SGP10 = 14;         　//SGP10

        //編集画面のエラー確認定義
        public const int USRSFILE_CHECK_OK = 0;                 // チェック完了
        public const int USRSFILE_CHECK_CANCEL = 1;             // 処理中止（開始前）
        public const int USRSFILE_CHECK_ERROR = -1;             // エラー
        public const int USRSFILE_CHECK_APIERROR = 2;           // エラー
        public const int SWFM_CHECK_DUMPSIZEOVER = 3;           // 上限
        public const int SWFM_CHECK_DUMPSIZEUNDER = 4;          // 下限
        /// <summary>
        /// A successful import check reports 10 rather than USRSFILE_CHECK_OK, so the two successes
        /// can be told apart.
        /// </summary>
        public const int USRSFILE_CHECK_IMPOK = 10;             // チェック完了

        // 一覧取り込み定義 : 編集タイプ
        public const int EDIT_TYPE_SIGN = 1;                    // 符号付きデータ
        public const int EDIT_TYPE_UNSIGN = 2;                  // 符号なしデータ
        public const int EDIT_TYPE_HEX = 3;                     // 16進数データ
        public const int EDIT_TYPE_NIBBLE = 4;                  // ニブル入力データ
        public const int EDIT_TYPE_NIBBLEEX = 5;                // ニブルEX入力データ
        public const int EDIT_TYPE_BIT = 6;                     // ビットデータ
        public const int EDIT_TYPE_TEXT = 7;                    // テキスト入力データ
        /// <summary>
        /// Hidden items use 100, outside the editable range 1 to 7.
        /// </summary>
        public const int EDIT_TYPE_NOVISIBLE = 100;             // 非表示
        /// <summary>
        /// Each read-only type is 1000 plus its editable type, for example HEX 3 gives HEX_READONLY
        /// 1003.
        /// </summary>
        public const int EDIT_TYPE_READONLY = 1000;             // 変更禁止
        public const int EDIT_TYPE_SIGN_READONLY = 1001;        // 符号付きデータ 変更禁止
        public const int EDIT_TYPE_UNSIGN_READONLY = 1002;      // 符号なしデータ 変更禁止
        public const int EDIT_TYPE_HEX_READONLY = 1003;         // 16進数データ 変更禁止
        public const int EDIT_TYPE_NIBBLE_READONLY = 1004;      // ニブル入力データ 変更禁止
        public const int EDIT_TYPE_NIBBLEEX_READONLY = 1005;    // ニブルEX入力データ 変更禁止
        public const int EDIT_TYPE_BIT_READONLY = 1006;         // ビットデータ 変更禁止
        public const int EDIT_TYPE_TEXT_READONLY = 1007;        // テキスト入力データ 変更禁止
        /// <summary>
        /// Base and zero-digit share 10000, and each extra decimal place doubles the value: two
        /// digits gives 10000 × 2 × 2 = 40000.
        /// </summary>
        public const int EDIT_TYPE_COMMON_BASE = 10000;         // 共通入力データ（パラメータの小数点値）
        public const int EDIT_TYPE_COMMON_0DIGIT = 10000;       // 共通入力データ（小数点0桁）
        public const int EDIT_TYPE_COMMON_1DIGIT = 20000;       // 共通入力データ（小数点1桁）
        public const int EDIT_TYPE_COMMON_2DIGIT = 40000;       // 共通入力データ（小数点2桁）
        public const int EDIT_TYPE_COMMON_3DIGIT = 80000;       // 共通入力データ（小数点3桁）

        // 一覧取り込み定義 : 表示タイプ
        public const int DISP_TYPE_SIGN = 1;                    // 符号付きデータ
        public const int DISP_TYPE_UNSIGN = 2;                  // 符号なしデータ
        public const int DISP_TYPE_HEX = 3;                     // 16進数データ
        public const int DISP_TYPE_NIBBLE = 4;                  // ニブル入力データ
        public const int DISP_TYPE_TEXT = 5;                    // テキストデータ

        //編集画面の定義
        public const ushort SVIDRANGE1 = 0x8D36;                //フォーカスの範囲指定

        //ファイル出力の定義
        public const ushort IDM_SIGMA_USERCONST = 0x8D37;       // ファイル出力サーボID
    }
}
