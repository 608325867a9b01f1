/*
 * Gathers the assistant module's shared constants in one static class that has no state and no
 * methods. The groups are general and import-check return codes, region names, menu IDs, a
 * resource base name, open modes, screen limits, binding property names, table markers, edit and
 * display type codes, and a few fixed IDs. Several groups reuse the same small numbers, so a value
 * only means something within its own group.
 */
using System.Windows;
using System.Windows.Controls;
using NorroBex.Modules.Assistant.ViewModels;


namespace NorroBex.Modules.Assistant.Common
{
    internal static class AssistantCommon
    {
        //***************************************************************
        // 汎用戻り値
        //***************************************************************
        public const long  YE_OK            =  1;	//／OK
        /// <summary>
        /// The YE_ codes are long, and OK is the only positive one, so success is 1 and NG, API
        /// error and cancel are all negative.
        /// </summary>
        public const long  YE_NG            = -1;	//／NG
        public const long  YE_API_ERROR     = -2;	//／API ERROR
        public const long  YE_CANCEL        = -3;   //／キャンセル
        
        //***************************************************************
        // 画面リージョン名
        //***************************************************************
        public const string  REGION_EDIT         = "TableEditGridRegion";
        /// <summary>
        /// Each of the edit and menu regions has a second name containing Viewer. These are plain
        /// strings, so a typo is not caught at compile time.
        /// </summary>
        public const string  REGION_EDIT_VIEWER  = "TableEditViewerGridRegion";
        public const string  REGION_MENU         = "AssistantMenuRegion";
        public const string  REGION_MENU_VIEWER  = "AssistantViewerMenuRegion";
        
        //***************************************************************
        // メニューID（各リージョン固有）
        //***************************************************************
        // 通常（サーボINIT後）メニューID
        public const int    MENU_ID_SERVO_EDIT_READ  = 11;
        /// <summary>
        /// The IDs group by their tens value: 1x is read, 2x the three write variants, 3x import
        /// and export, 4x save, 5x init, 6x window, 10x allocation and 11x soft reset.
        /// </summary>
        public const int    MENU_ID_SERVO_EDIT_WRITE = 21;
        public const int    MENU_ID_SERVO_ALL_WRITE  = 22;
        public const int    MENU_ID_SERVO_FLASH_WRITE = 23;
        public const int    MENU_ID_FILE_IMPORT      = 31;
        public const int    MENU_ID_FILE_EXPORT      = 32;
        public const int    MENU_ID_PROJECT_SAVE     = 41;
        public const int    MENU_ID_SERVO_INIT       = 51;
        public const int    MENU_ID_WINDOW_DISP      = 61;
        public const int    MENU_ID_ALLOCATION_SET   = 101;
        public const int    MENU_ID_ALLOCATION_MODE  = 102;
        public const int    MENU_ID_ALLOCATION_CONFIRM = 103;
        public const int    MENU_ID_SERVO_SOFT_RESET = 111;
        
        //***************************************************************
        // リソースメッセージ
        //***************************************************************
        // パッケージ名メッセージ
        public const string RESOURCE_NAME        = "NorroBex.Modules.TableEdit.Properties.Resources";
        
        //***************************************************************
        // 画面起動パターンID
        //***************************************************************
        public const int    OPEN_MODE_USUALLY    = 0;
        /// <summary>
        /// Both open modes are int, the same type as the OpenMode property of
        /// IAssistantMenuViewModel.
        /// </summary>
        public const int    OPEN_MODE_VIEWER     = 1;
        
        //***************************************************************
        // 画面定数
        //***************************************************************
        public const int    DISP_AXIS_MAX        = 16;       // 表示軸数最大値(軸名称に設定)
        public const int    PROJECT_SAVEDATA_MAX = 1;        // 取込エラー時リストに表示するデータ数

        //***************************************************************
        // エディットテーブル
        //***************************************************************
        // データバインドプロパティ名
        public const  string  SERVO_BINDNAME        = "ServoVal";           // 値プロパティ名
        /// <summary>
        /// These names are plain strings, so renaming a bound property does not update them, and a
        /// mismatch shows up only at run time.
        /// </summary>
        public const  string  COMPARE_FLG_BINDNAME  = "CompValFlg";         // 比較フラグ名
        public const  string  COLUMN_BINDNAME       = "Column";             // カラム名 

        /// <summary>
        /// The separator is a full-width colon and the error marker is a full-width dash, so splits
        /// or comparisons using ASCII ':' or '-' will not match them. HEX_MARK begins with a space,
        /// so appending it to 1A gives "1A H".
        /// </summary>
        public const  string  SEPARETE_MARK_COMBO   = "：";                                             // テーブルコンボの値区切り記号
        public const  string  HEX_MARK              = " H";                                             // テーブルコンボの16進数識別値
        public const  string  ERROER_VALUE          = "－";                                             // エラー表示用
        /// <summary>
        /// These kind and layout values are lowercase, and C# string equality is case-sensitive by
        /// default, so "Axis" does not equal FRAME_KIND_AXIS.
        /// </summary>
        public const  string  FRAME_KIND_COMMON     = "common";                                         // 共通フレーム
        public const  string  FRAME_KIND_AXIS       = "axis";                                           // 軸フレーム
        public const  string  TABLE_LAYOUT_COLUMN   = "velocity";                                       // カラム配置テーブル

        public const  string  TABLE_LAYOUT_ROW      = "parameter";                                      // ローカル配置テーブル


        //***************************************************************
        // ユーザーズファイルチェック戻り値
        //***************************************************************
        public const int USRSFILE_CHECK_OK              = 0;    // インポート用チェックOK
        /// <summary>
        /// These int codes differ from the YE_ codes: cancel is 1 here but -3 there, and only the
        /// data-integrity error is negative. Do not compare a result against the other family's
        /// constants.
        /// </summary>
        public const int USRSFILE_CHECK_CANCEL          = 1;    // キャンセル
        public const int USRSFILE_CHECK_ERROR           = -1;   // データ整合性NG
        public const int USRSFILE_CHECK_APIERROR        = 2;    // API通信エラー
        public const int SWFM_CHECK_DUMPSIZEOVER        = 3;    // ダンプ三形式最大サイズ超過エラー
        public const int SWFM_CHECK_DUMPSIZEUNDER       = 4;    // ダンプ三形式最小サイズ不足エラー
        public const int USRSFILE_CHECK_IMPOK           = 10;   // インポートチェック成功再取込確認案内用



        //***************************************************************
        // 編集タイプ（エディットテーブル）
        //***************************************************************
        public const int    EDIT_TYPE_SIGN              =   1;          // 符号付きテキスト
        public const int    EDIT_TYPE_UNSIGN            =   2;          // 符号なしテキスト
        public const int    EDIT_TYPE_HEX               =   3;          // 16進数テキスト
        public const int    EDIT_TYPE_NIBBLE            =   4;          // BYTE入力
        public const int    EDIT_TYPE_NIBBLEEX          =   5;          // BYTE入力（拡張）
        public const int    EDIT_TYPE_BIT               =   6;          // BIT入力
        public const int    EDIT_TYPE_TEXT              =   7;          // テキスト入力
        public const int    EDIT_TYPE_NOVISIBLE         =   100;        // 非表示（バイナリ）
        public const int    EDIT_TYPE_READONLY          =   1000;       // 読み取り専用
        /// <summary>
        /// Each read-only type is its editable type plus EDIT_TYPE_READONLY, for example
        /// EDIT_TYPE_HEX 3 + 1000 = 1003.
        /// </summary>
        public const int    EDIT_TYPE_SIGN_READONLY     =   1001;       // 符号付きテキスト（読み取り専用）
        public const int    EDIT_TYPE_UNSIGN_READONLY   =   1002;       // 符号なしテキスト（読み取り専用）
        public const int    EDIT_TYPE_HEX_READONLY      =   1003;       // 16進数テキスト（読み取り専用）
        public const int    EDIT_TYPE_NIBBLE_READONLY   =   1004;       // BYTE入力（読み取り専用）
        public const int    EDIT_TYPE_NIBBLEEX_READONLY =   1005;       // BYTE入力（拡張）（読み取り専用）
        public const int    EDIT_TYPE_BIT_READONLY      =   1006;       // BIT入力（読み取り専用）
        public const int    EDIT_TYPE_TEXT_READONLY     =   1007;       // テキスト入力（読み取り専用）
        public const int    EDIT_TYPE_COMMON_BASE       =   10000;      // 共通編集タイプベース値        
        /// <summary>
        /// The 0-digit value equals the base, and the 1-, 2- and 3-digit values are the base times
        /// 2, 4 and 8.
        /// </summary>
        public const int    EDIT_TYPE_COMMON_0DIGIT     =   10000;      // 共通編集タイプ小数点0桁
        public const int    EDIT_TYPE_COMMON_1DIGIT     =   20000;      // 共通編集タイプ小数点1桁
        public const int    EDIT_TYPE_COMMON_2DIGIT     =   40000;      // 共通編集タイプ小数点2桁
        public const int    EDIT_TYPE_COMMON_3DIGIT     =   80000;      // 共通編集タイプ小数点3桁

        // 分類別表示_種別最大補足件数
        public const int DISP_TYPE_SIGN     = 1;        // 符号付きテキスト
        public const int DISP_TYPE_UNSIGN   = 2;        // 符号なしテキスト
        public const int DISP_TYPE_HEX      = 3;        // 16進数テキスト
        public const int DISP_TYPE_NIBBLE   = 4;        //BYTE入力
        /// <summary>
        /// Display types match the edit types for 1 to 4, but text is 5 here and 7 as an edit type,
        /// so a text edit type cannot be used directly as a display type.
        /// </summary>
        public const int DISP_TYPE_TEXT     = 5;        //テキスト入力

        public const ushort SVIDRANGE1 = 36150;
        public const ushort IDM_SIGMA_USERCONST = 36151;
        public const int SGD7S_10A_ID = 113;
        public const int SGD7S_20A_ID = 114;
    }
}
