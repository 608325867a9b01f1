/*
 * Holds the parameter module's shared constants and static helpers: result codes, region names,
 * menu command IDs, edit and display type codes, parameter IDs, and the conversions that turn
 * edited text into raw register words and back. Edit type codes form families: 1 to 7 are plain
 * kinds, 11 to 16 flash write, 201 to 206 safety, 1001 to 1007 and 1201 to 1206 read-only, and
 * codes greater than 10000 count as common types whose remainder modulo 10000 gives the kind. The
 * CHECK_ methods sort a code into these families, the GET_ and SET_ methods read or replace a hex
 * digit or bit field inside a 32-bit value, and the TryParse and Convert methods produce that
 * value from text. The only shared state is a Jaltaviacomm instance created on first use to locate
 * the customize folder; every other member is a constant or works only on its arguments.
 */
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Functions.Jaltavia;
using System;
using System.Globalization;
using System.Windows;

using NorroBex.Modules.Parameter.DataItem;

namespace NorroBex.Modules.Parameter
{
    /// <summary>
    /// 共通クラス
    /// </summary>
    internal static class ParameterCommon
    {
        #region 共通定義
        /// <summary>
        /// OK
        /// </summary>
        public const long YE_OK = 1;
        /// <summary>
        /// NG
        /// </summary>
        public const long YE_NG = -1;
        /// <summary>
        /// API上のエラー
        /// </summary>
        public const long YE_API_ERROR = -2;
        /// <summary>
        /// キャンセル
        /// </summary>
        public const long YE_CANCEL = -3;
        /// <summary>
        /// サーボ関数(IF)の正常終了
        /// </summary>
        public const uint YECOMP_SUCCESS = 1;
        /// <summary>
        /// 処理ステータス：成功/エラー
        /// </summary>
        public const long RET_STATUS_SUCCESSFUL = 0;
        /// <summary>
        /// Processing status values are 0 for success and 1 for error, the opposite polarity of
        /// YE_OK (1) and YE_NG (-1), so a result must be compared against the constant from its own
        /// group and not against the other.
        /// </summary>
        public const long RET_STATUS_ERROR = 1;
        /// <summary>
        /// 安全オプション一括書込みの状態(execute_status)：異常なし/処理進行中/処理進行中（完了待ち）
        /// </summary>
        public const uint YE_PARERR_NONE = 0;
        /// <summary>
        /// Values 1 and 2 both describe a batch write that is still running, 2 being the stage that
        /// waits for completion; only YE_PARERR_NONE (0) denotes no error.
        /// </summary>
        public const uint YE_PARERR_INPROGRESS = 1;
        public const uint YE_PARERR_PROGRESS_WAIT = 2;

        /// <summary>
        /// Shared by all calls of GetCustomizeFilePath: it stays null until the first call creates
        /// it and is then kept and reused for later calls.
        /// </summary>
        private static Jaltaviacomm m_jaltaviacomm;

        /// <summary>
        /// 編集画面のリージョン名
        /// </summary>
        public const string REGION_EDIT = "ParameterEditGridRegion";
        /// <summary>
        /// 編集画面のリージョン名（簡易画面用）
        /// </summary>
        public const string REGION_EDIT_VIEWER = "ParameterViewerEditGridRegion";
        /// <summary>
        /// カテゴリー画面のリージョン名
        /// </summary>
        public const string REGION_CATEGORY = "ParameterCategoryRegion";
        /// <summary>
        /// カテゴリー画面のリージョン名（簡易画面用）
        /// </summary>
        public const string REGION_CATEGORY_VIEWER = "ParameterViewerCategoryRegion";
        /// <summary>
        /// 選択メニュー画面のリージョン名
        /// </summary>
        public const string REGION_MENU = "ParameterMenuRegion";
        /// <summary>
        /// 選択メニュー画面のリージョン名（簡易画面用）
        /// </summary>
        public const string REGION_MENU_VIEWER = "ParameterViewerMenuRegion";
        #endregion

        #region IDM_定義
        /// <summary>
        /// ［サーボから読み出し］メニュー押下（編集中軸）
        /// </summary>
        public const int MENU_ID_SERVO_EDIT_READ = 11;
        /// <summary>
        /// ［サーボから読み出し］メニュー押下(全軸)
        /// </summary>
        public const int MENU_ID_SERVO_ALL_READ = 12;
        /// <summary>
        /// ［すべてを読み出し］メニュー押下「ベース」
        /// </summary>
        public const int MENU_ID_SERVO_ALL_READ_BASE = 13;
        /// <summary>
        /// ［すべてを読み出し］メニュー押下「編集中位置決め軸」
        /// </summary>
        public const int MENU_ID_SERVO_ALL_READ_ALLAXIS = 14;
        /// <summary>
        /// ［すべてを読み出し］メニュー押下「ベース」
        /// </summary>
        public const int MENU_ID_SERVO_ALL_READ_BASE_MPE = 15;
        /// <summary>
        /// ［すべてを読み出し］メニュー押下「編集中位置決め軸」
        /// </summary>
        public const int MENU_ID_SERVO_ALL_READ_MPE = 16;
        /// <summary>
        /// ［すべてを読み出し］メニュー押下「編集中位置決め軸」
        /// </summary>
        public const int MENU_ID_SERVO_ALL_READ_ALLAXIS_MPE = 17;

        /// <summary>
        /// ［サーボへ書き込み］メニュー押下（編集中軸）
        /// </summary>
        public const int MENU_ID_SERVO_EDIT_WRITE = 21;
        /// <summary>
        /// ［サーボへ書き込み］メニュー押下（全軸）
        /// </summary>
        public const int MENU_ID_SERVO_ALL_WRITE = 22;
        /// <summary>
        /// ［すべてを書き込み］メニュー押下「ベース」
        /// </summary>
        public const int MENU_ID_SERVO_ALL_WRITE_BASE = 24;
        /// <summary>
        /// ［すべてを書き込み］メニュー押下「編集中位置決め軸」
        /// </summary>
        public const int MENU_ID_SERVO_ALL_WRITE_ALLAXIS = 25;
        /// <summary>
        /// ［すべてを書き込み］メニュー押下「ベース」
        /// </summary>
        public const int MENU_ID_SERVO_ALL_WRITE_BASE_MPE = 26;
        /// <summary>
        /// ［すべてを書き込み］メニュー押下「編集中位置決め軸」
        /// </summary>
        public const int MENU_ID_SERVO_ALL_WRITE_MPE = 27;
        /// <summary>
        /// ［すべてを書き込み］メニュー押下「編集中位置決め軸」
        /// </summary>
        public const int MENU_ID_SERVO_ALL_WRITE_ALLAXIS_MPE = 28;
        /// <summary>
        /// ［書き込み（フラッシュ）］メニュー押下
        /// </summary>
        public const int MENU_ID_SERVO_FLASH_WRITE = 23;

        /// <summary>
        /// ［ファイルから読み出し（ベース）］メニュー押下
        /// </summary>
        public const int MENU_ID_FILE_IMPORT_BASE = 30;
        /// <summary>
        /// ［すべてを読み出し（全軸）］メニュー押下
        /// 全軸ファイルから書込み
        /// </summary>
        public const int MENU_ID_FILE_IMPORT_USRS = 31;
        /// <summary>
        /// ［ファイルから読み出し（編集中軸）］メニュー押下
        /// 編集軸のファイルから書込み
        /// </summary>
        public const int MENU_ID_FILE_IMPORT_USR = 32;
        /// <summary>
        /// ［ファイルから読み出し（全軸、比較ファイル（-WITHCONF.USRS）読込）］メニュー押下
        /// 全軸ファイルから書込み
        /// </summary>
        public const int MENU_ID_FILE_IMPORTWITHCONF_USRS = 33;
        /// <summary>
        /// ［ファイルから読み出し（編集中軸、比較ファイル（-WITHCONF.USRS）読込）］メニュー押下
        /// 編集軸のファイルから書込み
        /// </summary>
        public const int MENU_ID_FILE_IMPORTWITHCONF_USR = 34;

        #region 比較機能
        /// <summary>
        /// ［ベース－USRS］メニュー押下
        /// 比較対象のファイルから書込み
        /// </summary>
        public const int MENU_ID_COMPARE_BASE = 55;
        /// <summary>
        /// ［サーボアンプ］メニュー押下
        /// 比較対象のファイルから書込み
        /// </summary>
        public const int MENU_ID_COMPARE_SERVO = 56;
        /// <summary>
        /// ［コントローラ］メニュー押下
        /// 比較対象のファイルから書込み
        /// </summary>
        public const int MENU_ID_COMPARE_INIT = 57;
        /// <summary>
        /// ［制御機能］メニュー押下
        /// 比較対象のファイルから書込み
        /// </summary>
        public const int MENU_ID_COMPARE_CTRL = 58;
        /// <summary>
        /// ［その他軸設定(Ａ軸～)］メニュー押下
        /// 比較対象のファイルから書込み
        /// </summary>
        public const int MENU_ID_COMPARE_OTHERAXIS = 59;
        /// <summary>
        /// ［USRSファイル］メニュー押下
        /// 比較対象のファイルから書込み
        /// </summary>
        public const int MENU_ID_COMPARE_USRSFILE = 60;
        /// <summary>
        /// ［プロジェクトファイル］メニュー押下
        /// 比較対象のファイルから書込み
        /// </summary>
        public const int MENU_ID_COMPARE_PROJECTFILE = 66;

        /// <summary>
        /// 「比較リストファイルを削除」　メニュー押下 
        /// </summary>
        public const int MENU_ID_DEL_LIST = 61;

        #endregion

        /// <summary>
        /// ［ファイルに書き出し（名称を付けて保存）（ベース）］メニュー押下
        /// 編集中軸をファイルに書き出し（名称を付けて保存）
        /// </summary>
        public const int MENU_ID_FILE_EXPORT_BASE = 35;
        /// <summary>
        /// ［ファイルに書き出し（名称を付けて保存）（全軸）］メニュー押下
        /// 全軸ファイルを書き出し（名称を付けて保存）
        /// </summary>
        public const int MENU_ID_FILE_EXPORT_USRS = 36;
        /// <summary>
        /// ［編集中の値をCSVファイルから取込む（パラメータ）］メニュー押下
        /// </summary>
        public const int MENU_ID_FILE_IMPORT_CSV = 38;
        /// <summary>
        /// 「すべて(指定した軸の)を初期化」メニュー押下
        /// 末端の軸の値を初期化
        /// </summary>
        public const int MENU_ID_DEFAULT_INIT = 62;
        /// <summary>
        /// ［サーボ設定をすべて初期化］メニュー押下
        /// 末端の軸の値を初期化
        /// </summary>
        public const int MENU_ID_ALL_INIT = 63;
        /// <summary>
        /// Two further initialization menu IDs with no description; like every MENU_ID value in
        /// this class they are plain integers, so each must stay different from all the others to
        /// identify a single command.
        /// </summary>
        public const int MENU_ID_PROFINET_INIT = 64;
        public const int MENU_ID_PROFINET_INIT_BASE = 65;
        /// <summary>
        /// ［ファイルに書き出し（名称を付けて保存）（全部）］メニュー押下
        /// 編集中軸をファイルに書き出し（書き出しパラメータ指定ダイアログが出る）
        /// </summary>
        public const int MENU_ID_FILE_EXPORT_EXCEL = 37;

        /// <summary>
        /// ［ファイルに書き出し（CSVファイルへ書き出し）（編集中）（パラメータ）］メニュー押下
        /// </summary>
        public const int MENU_ID_FILE_EXPORT_CSV = 39;
        /// <summary>
        /// １）編集中軸表示画面「プロジェクトの保存」ボタン下の「▼」押下時に表示
        /// 編集軸のファイルから書込み
        /// </summary>
        public const int MENU_ID_PROJECT_SAVE = 41;
        /// <summary>
        /// ２）編集中軸表示画面「プロジェクトの保存」オール押下時に表示
        /// リスト内のすべてのデータを保存ダイアログに表示
        /// </summary>
        public const int MENU_ID_PARA_SAVELIST = 42;
        /// <summary>
        /// ３）編集中軸表示画面「プロジェクトの保存」押下時に表示
        /// ベースの変数を保存(ダイアログの表示はなし）
        /// </summary>
        public const int MENU_ID_PARAM_SAVE_BASE = 43;
        /// <summary>
        /// ４）編集中軸表示画面「プロジェクトの保存」右クリック-［このコラムの軸をすべて保存］押下時に表示
        /// リスト内の編集中軸の当コラムに属するデータを保存ダイアログに表示
        /// </summary>
        public const int MENU_ID_PARAM_SAVE_SELECTCOLAXIS = 44;
        /// <summary>
        /// ５）編集中軸表示画面「プロジェクトの保存」右クリック-［すべての軸を保存］押下時に表示
        /// リスト内の編集中軸に属するデータを保存ダイアログに表示
        /// </summary>
        public const int MENU_ID_PARAM_SAVE_ALLAXIS = 45;

        /// <summary>
        /// ［サーボアンプ（ユーザー定数）の表示選択］押下時
        /// ベース
        /// </summary>
        public const int MENU_ID_SERVO_BASE = 50;
        /// <summary>
        /// ［コントローラ（ユーザー定数）の表示選択］押下時
        /// </summary>
        public const int MENU_ID_SERVO_INIT = 51;
        /// <summary>
        /// ［分配パルス更新］押下時
        /// </summary>
        public const int MENU_ID_AUTOREFPARAM_UPDATE = 52;
        /// <summary>
        /// 「プロジェクトファイルを比較 」押下時
        /// </summary>
        public const int MENU_ID_SHOW_PROJECTFILE = 46;
        /// <summary>
        /// 比較内容クリア　押下時
        /// </summary>
        public const int MENU_ID_END_COMPARE = 81;
        /// <summary>
        /// スナップショット(Excel)
        /// </summary>
        public const int MENU_ID_SNAP_EXCEL = 71;
        /// <summary>
        /// ［編集中値と差があるパラメータを表示　押下時
        /// </summary>
        public const int MENU_ID_COPY_DISP_DIFF = 72;
        /// <summary>
        /// ［編集中値と差があるパラメータを表示　押下時
        /// </summary>
        public const int MENU_ID_COPY_DISP_ALL = 73;
        /// <summary>
        /// ［編集中値と差があるパラメータを表示　押下時
        /// </summary>
        public const int MENU_ID_COPY_ALLCHECK_ON = 74;
        /// <summary>
        /// ［編集中値と差があるパラメータを表示　押下時
        /// </summary>
        public const int MENU_ID_COPY_ALLCHECK_OFF = 75;
        /// <summary>
        /// ［すべての軸をコピー］メニュー押下 
        /// </summary>
        public const int MENU_ID_COPY_PARAM = 76;

        /// <summary>
        /// 「軸を選択」メニュー押下
        /// </summary>
        public const int MENU_ID_SELECT_AXIS = 82;

        /// <summary>
        /// ［モニタ値を読み出し(表示中の軸)］メニュー押下（2019/03/11 追加）
        /// </summary>
        public const int MENU_ID_CTRLVAL_READ_BASE = 100;
        /// <summary>
        /// ［モニタ値を読み出し(１コラム中の軸)］メニュー押下（2019/03/11 追加）
        /// </summary>
        public const int MENU_ID_CTRLVAL_READ_SELECTCOLAXIS = 101;
        /// <summary>
        /// ［モニタ値を読み出し(全軸)］メニュー押下（2019/03/11 追加）
        /// </summary>
        public const int MENU_ID_CTRLVAL_READ_ALLAXIS = 102;


        /// <summary>
        /// ［編集中の軸の制御機能値をサーボアンプへ書き込む (表示中の軸)］押下時
        /// </summary>
        public const int MENU_ID_SERVOVAL_WRITE_TO_CTRLVAL_BASE = 110;
        /// <summary>
        /// ［編集中の軸の制御機能値をサーボアンプへ書き込む (１コラム中の軸)］押下時
        /// </summary>
        public const int MENU_ID_SERVOVAL_WRITE_TO_CTRLVAL_SELECTCOLAXIS = 111;
        /// <summary>
        /// ［編集中の軸の制御機能値をサーボアンプへ書き込む (全軸)］押下時
        /// </summary>
        public const int MENU_ID_SERVOVAL_WRITE_TO_CTRLVAL_ALLAXIS = 112;

        /// <summary>
        /// ［編集中の軸にサーボアンプの値を取込す (表示中の軸)］押下時
        /// </summary>
        public const int MENU_ID_CTRLVAL_WRITE_TO_SERVOVAL_BASE = 120;
        /// <summary>
        /// ［編集中の軸にサーボアンプの値を取込す (１コラム中の軸)］押下時
        /// </summary>
        public const int MENU_ID_CTRLVAL_WRITE_TO_SERVOVAL_SELECTCOLAXIS = 121;
        /// <summary>
        /// ［編集中の軸にサーボアンプの値を取込す (全軸)］押下時
        /// </summary>
        public const int MENU_ID_CTRLVAL_WRITE_TO_SERVOVAL_ALLAXIS = 122;

        /// <summary>
        /// ［同値コピー］押下時（未使用）
        /// </summary>
        public const int MENU_ID_VALUE_COPY = 131;
        #endregion

        #region IDM定義（改大変特殊なのでここに記載）
        /// <summary>
        /// ［セルから読み出し］メニュー押下
        /// </summary>
        public const int MENU_ID_SERVO_CELL_READ = 1001;
        /// <summary>
        /// ［セルへ書き込み］メニュー押下
        /// </summary>
        public const int MENU_ID_SERVO_CELL_WRITE = 1002;
        /// <summary>
        /// ［編集中の位置決め軸の値を書き込む］メニュー押下
        /// </summary>
        public const int MENU_ID_WRITE_SINGLE_AXIS_EDITING_PARAMETER = 1003;
        /// <summary>
        /// ［編集中の位置決め軸を含めた全位置決め軸の値を書き込む］メニュー押下
        /// </summary>
        public const int MENU_ID_WRITE_ALL_AXIS_EDITING_PARAMETER = 1004;
        /// <summary>
        /// ［カスタマイズ設定］メニュー押下
        /// </summary>
        public const int MENU_ID_CUSTOMIZE = 1005;
        #endregion

        #region 汎用定義の再定義
        #region 定義値
        /// <summary>
        /// サーボからのリード
        /// </summary>
        public const int VAL_SELECT_ID_SERVO = 1;
        /// <summary>
        /// 制御機能からのリード
        /// </summary>
        public const int VAL_SELECT_ID_CTRL = 2;
        /// <summary>
        /// サーボ or 制御
        /// </summary>
        public const int VAL_SELECT_ID_BOTH = 0;
        #endregion
        #endregion

        #region その他定数
        /// <summary>
        /// YResファイル名称
        /// </summary>
        public const string RESOURCE_NAME = "NorroBex.Modules.Parameter.Properties.Resources";

        #region 画面表示系
        /// <summary>
        /// 編集モードで開く
        /// </summary>
        public const int OPEN_MODE_USUALLY = 0;
        /// <summary>
        /// 簡易画面で開く
        /// </summary>
        public const int OPEN_MODE_VIEWER = 1;
        /// <summary>
        /// インポートモードで開く
        /// </summary>
        public const int OPEN_MODE_IMPORT = 2;
        /// <summary>
        /// プロパティの表示軸数
        /// </summary>
        public const int DISP_AXIS_MAX = 16;
        /// <summary>
        /// プロジェクトの保存先最大個数
        /// </summary>
        public const int PROJECT_SAVEDATA_MAX = 10;
        /// <summary>
        /// カスタマイズ用のバインド
        /// </summary>
        public const string CUSTOMIZE_BINDNAME = "CustomizeVal";
        /// <summary>
        /// サーボアンプ(servpDrvArray)用のバインド
        /// </summary>
        public const string SERVO_BINDNAME = "ServoVal";
        /// <summary>
        /// inifData && CompFlg用のバインド
        /// </summary>
        public const string COMPARE_FLG_BINDNAME = "CompValFlg";
        /// <summary>
        /// mchindexArr用のバインド
        /// </summary>
        public const string AXIS_BINDNAME = "Axis";
        /// <summary>
        /// コンボボックス用の名称と番号を分ける文字列
        /// </summary>
        public const string SEPARETE_MARK_COMBO = "：";
        /// <summary>
        /// 16進数入力時のキャプション用
        /// </summary>
        public const string HEX_MARK = " H";
        /// <summary>
        /// エラー表示（2バイト）
        /// </summary>
        public const string ERROER_VALUE = "－";
        /// <summary>
        /// ファイル読み書きのエンコード形式
        /// </summary>
        public const string USRS_ENCODING = "Shift_JIS";
        /// <summary>
        /// CSVデフォルト区切り文字
        /// </summary>
        public const char DELIMITER_CHARA = ',';
        /// <summary>
        /// CRLFコード
        /// </summary>
        public const string CRLF_CODE = "\r\n";
        #endregion

        #region フレームワーク連携系
        /// <summary>
        /// コントローラ情報
        /// </summary>
        public const string CONTROLLER_BINDNAME = "Controller";
        /// <summary>
        /// ヘッダ行判定用ID(制御機能値)
        ///ウィンドウデータ毎の定義が必要
        /// </summary>
        public const string HEADERRROW_TAG_CTRL = "ctrlRow";
        /// <summary>
        /// ヘッダ行判定用ID(比較値)
        /// ウィンドウデータ毎の定義が必要
        /// </summary>
        public const string HEADERRROW_TAG_COMP = "compRow";
        #endregion

        #region YdFunc CustomizeV5.cs からそのまま持ってきています
        /// <summary>
        /// カテゴリIDの基準値
        /// </summary>
        public const ushort CATEGORY_ID_CUSTOMIZE_BASE = 60000;
        /// <summary>
        /// カテゴリIDの設定最小数
        /// </summary>
        public const ushort CATEGORY_ID_CUSTOMIZE_COUNT_MIN = 1;
        /// <summary>
        /// カテゴリIDの設定最大数
        /// </summary>
        public const ushort CATEGORY_ID_CUSTOMIZE_COUNT_MAX = 15;
        /// <summary>
        /// カスタマイズ設定ファイル名
        /// </summary>
        public const string CUSTOMIZE_FILENAME = "customize.ucs7";
        /// <summary>
        /// カスタマイズ設定ファイルのフォルダ名称
        /// </summary>
        public const string CUSTOMIZE_FOLDER_NAME = "CUSTOMIZE";
        /// <summary>
        /// フォルダ区切り文字
        /// </summary>
        public const string PATH_DELIMITER = "\\";
        #endregion

        #region API定数
        /// <summary>
        /// サーボアンプの読み書きを行うための定数
        /// </summary>
        public const uint DEF_OPTIONID = 0xfffd;
        /// <summary>
        /// オプションカード無しを表す定数
        /// </summary>
        public const uint DEF_OPTIONCARD_NONE = 0xffff;
        #endregion

        #region USRSチェック用
        /// <summary>
        /// ファイルチェック結果OK
        /// </summary>
        public const int USRSFILE_CHECK_OK = 0;
        /// <summary>
        /// ファイルチェック結果CANCEL
        /// </summary>
        public const int USRSFILE_CHECK_CANCEL = 1;
        /// <summary>
        /// ファイルチェック結果エラー
        /// </summary>
        public const int USRSFILE_CHECK_ERROR = -1;
        /// <summary>
        /// ファイルチェック結果APIエラー
        /// </summary>
        public const int USRSFILE_CHECK_APIERROR = 2;
        /// <summary>
        /// ファイルチェック結果ファイル書き込み時チェック
        /// CheckUsrsFile.CHKUSRS_CANCEL or CheckUsrsFile.CHKUSRS_ERROR　の場合は EndWrite 判定で NG を返す。
        /// </summary>
        public const int USRSFILE_CHECK_IMPOK = 10;
        #endregion

        #region 変数(EDIT_TYPE)定数
        #region 数値
        /// <summary>
        /// 符号付き：U1-U9等
        /// </summary>
        public const int EDIT_TYPE_SIGN = 1;
        /// <summary>
        /// 符号なし：p0-p5等
        /// </summary>
        public const int EDIT_TYPE_UNSIGN = 2;
        /// <summary>
        /// バイナリ(16進表記)：r0等
        /// </summary>
        public const int EDIT_TYPE_NIBBLE = 3;
        /// <summary>
        /// 小数：D0、D1
        /// </summary>
        public const int EDIT_TYPE_DEC = 4;
        /// <summary>
        /// Nibbleと同じ
        /// バイナリ(16進表記)：r0等
        /// </summary>
        public const int EDIT_TYPE_NIBBLEEX = 5;
        /// <summary>
        /// バイナリ(2進表記)
        /// </summary>
        public const int EDIT_TYPE_BIT = 6;
        /// <summary>
        /// ビット定数8bit(64個)
        /// </summary>
        public const int EDIT_TYPE_BYTE = 7;
        /// <summary>
        /// 表示無し
        /// </summary>
        public const int EDIT_TYPE_NOVISIBLE = 100;
        /// <summary>
        /// 符号付き：U1-U9等（読み取り専用）
        /// </summary>
        public const int EDIT_TYPE_SIGN_READONLY = 1001;
        /// <summary>
        /// 符号なし：p0-p5等（読み取り専用）
        /// </summary>
        public const int EDIT_TYPE_UNSIGN_READONLY = 1002;
        /// <summary>
        /// バイナリ(16進表記)：r0等（読み取り専用）
        /// </summary>
        public const int EDIT_TYPE_NIBBLE_READONLY = 1003;
        /// <summary>
        /// 小数：D0、D1（読み取り専用）
        /// </summary>
        public const int EDIT_TYPE_DEC_READONLY = 1004;
        /// <summary>
        /// Nibbleと同じ
        /// バイナリ(16進表記)：r0等（読み取り専用）
        /// </summary>
        public const int EDIT_TYPE_NIBBLEEX_READONLY = 1005;
        /// <summary>
        /// ビット定数(2進表記)（読み取り専用）
        /// </summary>
        public const int EDIT_TYPE_BIT_READONLY = 1006;
        /// <summary>
        /// ビット定数8bit(64個)
        /// </summary>
        public const int EDIT_TYPE_BYTE_READONLY = 1007;
        /// <summary>
        /// 共通変数パラメータの基準値
        /// </summary>
        public const int EDIT_TYPE_COMMON_BASE = 10000;
        /// <summary>
        /// 共通変数パラメータ：符号無し桁無し
        /// </summary>
        public const int EDIT_TYPE_COMMON_0DIGIT = (1 * EDIT_TYPE_COMMON_BASE);
        /// <summary>
        /// 共通変数パラメータ：符号無し１桁
        /// </summary>
        public const int EDIT_TYPE_COMMON_1DIGIT = (2 * EDIT_TYPE_COMMON_BASE);
        /// <summary>
        /// 共通変数パラメータ：符号無し２桁
        /// </summary>
        public const int EDIT_TYPE_COMMON_2DIGIT = (4 * EDIT_TYPE_COMMON_BASE);
        /// <summary>
        /// 共通変数パラメータ：符号無し３桁
        /// </summary>
        public const int EDIT_TYPE_COMMON_3DIGIT = (8 * EDIT_TYPE_COMMON_BASE);

        /// <summary>
        /// フラッシュライト用：符号付き：U1-U9等
        /// </summary>
        public const int EDIT_TYPE_SIGN_FLASH_WRITE = 11;
        /// <summary>
        /// フラッシュライト用：符号なし：p0-p5等
        /// </summary>
        public const int EDIT_TYPE_UNSIGN_FLASH_WRITE = 12;
        /// <summary>
        /// フラッシュライト用バイナリ(16進表記)：r0等
        /// </summary>
        public const int EDIT_TYPE_NIBBLE_FLASH_WRITE = 13;
        /// <summary>
        /// フラッシュライト用：小数：D0、D1
        /// </summary>
        public const int EDIT_TYPE_DEC_FLASH_WRITE = 14;
        /// <summary>
        /// フラッシュライト用Nibbleと同じ
        /// バイナリ(16進表記)：r0等
        /// </summary>
        public const int EDIT_TYPE_NIBBLEEX_FLASH_WRITE = 15;
        /// <summary>
        /// フラッシュライト用：バイナリ(2進表記)
        /// </summary>
        public const int EDIT_TYPE_BIT_FLASH_WRITE = 16;

        /// <summary>
        /// フラッシュライトへ無効化可：符号付き
        /// </summary>
        public const int EDIT_TYPE_SIGN_SAFETY = 201;
        /// <summary>
        /// フラッシュライトへ無効化可：符号なし
        /// </summary>
        public const int EDIT_TYPE_UNSIGN_SAFETY = 202;
        /// <summary>
        /// フラッシュライトへ無効化可：バイナリ(16進表記)
        /// </summary>
        public const int EDIT_TYPE_NIBBLE_SAFETY = 203;
        /// <summary>
        /// フラッシュライトへ無効化可：小数
        /// </summary>
        public const int EDIT_TYPE_DEC_SAFETY = 204;
        /// <summary>
        /// フラッシュライト用Nibbleと同じ
        /// フラッシュライトへ無効化可：バイナリ(16進表記)
        /// </summary>
        public const int EDIT_TYPE_NIBBLEEX_SAFETY = 205;
        /// <summary>
        /// フラッシュライトへ無効化可：バイナリ(2進表記)
        /// </summary>
        public const int EDIT_TYPE_BIT_SAFETY = 206;
        /// <summary>
        /// フラッシュライト用：符号付き：U1-U9等(読み取り専用)
        /// </summary>
        public const int EDIT_TYPE_SIGN_SAFETY_READONLY = 1201;
        /// <summary>
        /// フラッシュライト用：符号なし：p0-p5等(読み取り専用)
        /// </summary>
        public const int EDIT_TYPE_UNSIGN_SAFETY_READONLY = 1202;
        /// <summary>
        /// フラッシュライト用バイナリ(16進表記)：r0等(読み取り専用)
        /// </summary>
        public const int EDIT_TYPE_NIBBLE_SAFETY_READONLY = 1203;
        /// <summary>
        /// フラッシュライト用：小数：D0、D1(読み取り専用)
        /// </summary>
        public const int EDIT_TYPE_DEC_SAFETY_READONLY = 1204;
        /// <summary>
        /// フラッシュライト用Nibbleと同じ
        /// バイナリ(16進表記)：r0等(読み取り専用)
        /// </summary>
        public const int EDIT_TYPE_NIBBLEEX_SAFETY_READONLY = 1205;
        /// <summary>
        /// フラッシュライト用：バイナリ(2進表記)(読み取り専用)
        /// </summary>
        public const int EDIT_TYPE_BIT_SAFETY_READONLY = 1206;
        #endregion
        #endregion

        #region 変数(DISP_TYPE)定数
        /// <summary>
        /// 符号付き：U1-U9等
        /// </summary>
        public const int DISP_TYPE_SIGN = 1;
        /// <summary>
        /// 符号なし：p0-p5等
        /// </summary>
        public const int DISP_TYPE_UNSIGN = 2;
        /// <summary>
        /// バイナリ(16進表記)：r0等
        /// </summary>
        public const int DISP_TYPE_NIBBLE = 3;
        /// <summary>
        ///小数：D0、D1
        /// </summary>
        public const int DISP_TYPE_DEC = 4;
        /// <summary>
        /// MACアドレス
        /// </summary>
        public const int DISP_TYPE_MAC = 5;
        /// <summary>
        /// ASCII
        /// </summary>
        public const int DISP_TYPE_ASCII = 6;
        #endregion

        #region FramewordGrid用定数
        /// <summary>
        /// 編集モード：検証モード
        /// </summary>
        public const int GROUP_VERIFY = 1;
        /// <summary>
        /// 編集モード：オールパラメータ
        /// </summary>
        public const int GROUP_ALL = 2;
        /// <summary>
        /// 編集モード：カスタマイズ
        /// </summary>
        public const int GROUP_CUSTOMIZE = 3;
        #endregion
        #region 決め打ち
        /// <summary>
        /// 目標位置偏差更新周波数レンジUP用設定値
        /// </summary>
        public const UInt16 SVIDRANGE1 = 36150;
        /// <summary>
        /// サーボユーザー定数レンジUP用1設定値
        /// </summary>
        public const UInt16 IDM_SIGMA_USERCONST = 36151;

        /// <summary>
        /// レンジ列数
        /// </summary>
        public const Int16 RANGE_COLUMNS = 3;
        /// <summary>
        /// レンジなし
        /// </summary>
        public const int RANGE_TYPE_NON = 0;
        /// <summary>
        /// 使用値
        /// </summary>
        public const int RANGE_TYPE_USE = 1;
        /// <summary>
        /// 種類：0（なし）
        /// </summary>
        public const string RANGE_KIND_NON = "0";
        /// <summary>
        /// 種類：パラメータ
        /// </summary>
        public const string RANGE_KIND_PARM = "1";
        /// <summary>
        /// 種類：モニタ
        /// </summary>
        public const string RANGE_KIND_MON = "2";
        /// <summary>
        /// 変換処理：0（なし）
        /// </summary>
        public const string RANGE_CONV_NON = "0";
        /// <summary>
        /// 変換処理：絶対値
        /// </summary>
        public const string RANGE_CONV_ABS = "1";
        /// <summary>
        /// 変換処理：負数UP
        /// </summary>
        public const string RANGE_CONV_NEG = "2";
        #endregion

        #region そのほか
        #region テレグラム
        /// <summary>
        /// テレグラムパラメータのPrmID定義 
        /// </summary>
        public const uint PRM_ID_TELEGRAM_MAPPING = 0xC20;
        /// <summary>
        /// 通信設定テレグラム設定配分の通信からサーボの先頭PrmID 
        /// </summary>
        public const uint PRM_ID_TELEGRAM_MAPPING_SETPOINT_FIRST = 0xC00;
        /// <summary>
        /// 通信設定テレグラム設定配分の通信からサーボの末尾PrmID 
        /// </summary>
        public const uint PRM_ID_TELEGRAM_MAPPING_SETPOINT_LAST = 0xC0F;
        /// <summary>
        /// 通信設定テレグラム設定配分のサーボから通信の先頭PrmID 
        /// </summary>
        public const uint PRM_ID_TELEGRAM_MAPPING_ACTUAL_FIRST = 0xC10;
        /// <summary>
        /// 通信設定テレグラム設定配分のサーボから通信の末尾PrmID 
        /// </summary>
        public const uint PRM_ID_TELEGRAM_MAPPING_ACTUAL_LAST = 0xC1F;

        /// <summary>
        /// PrmID 2300h 
        /// </summary>
        public const uint PRM_ID_USER_UNIT_2300H = 0xB00;
        /// <summary>
        /// PrmID 2301h Numer
        /// </summary>
        public const uint PRM_ID_USER_UNIT_2301H_NUMER = 0xB02;
        /// <summary>
        /// PrmID 2301h Denom
        /// </summary>
        public const uint PRM_ID_USER_UNIT_2301H_DENOM = 0xB04;
        /// <summary>
        /// PrmID 2302h Numer
        /// </summary>
        public const uint PRM_ID_USER_UNIT_2302H_NUMER = 0xB06;
        /// <summary>
        /// PrmID 2302h Denom
        /// </summary>
        public const uint PRM_ID_USER_UNIT_2302H_DENOM = 0xB08;


        /// <summary>
        /// PrmID 2303h Numer
        /// </summary>
        public const uint PRM_ID_USER_UNIT_2303H_NUMER = 0xB0A;
        /// <summary>
        /// PrmID 2303h Denom
        /// </summary>
        public const uint PRM_ID_USER_UNIT_2303H_DENOM = 0xB0C;

        /// <summary>
        /// PrmID 最大回転速度
        /// </summary>
        public const uint PRM_ID_USER_UNIT_MAX_MOTO_SPEED = 0xbf0;

        /// <summary>
        /// PrmID 最大回転加速度
        /// </summary>
        public const uint PRM_ID_USER_UNIT_MAX_MOTO_ACCELERATION = 0xbf2;

        /// <summary>
        /// PrmID 最大トルク
        /// </summary>
        public const uint PRM_ID_USER_UNIT_MAX_MOTO_TORQUE = 0xBF4;


        /// <summary>
        /// 通信なし
        /// </summary>
        public const uint PRM_VALUE_TELEMAP_NO_TELEGRAM = 0x0;
        /// <summary>
        /// 標準テレグラム１
        /// </summary>
        public const uint PRM_VALUE_TELEMAP_STANDARD_TELEGRAM_1 = 0x1;
        /// <summary>
        /// 標準テレグラム２
        /// </summary>
        public const uint PRM_VALUE_TELEMAP_STANDARD_TELEGRAM_2 = 0x2;
        /// <summary>
        /// 標準テレグラム７
        /// </summary>
        public const uint PRM_VALUE_TELEMAP_STANDARD_TELEGRAM_7 = 0x7;
        /// <summary>
        /// 標準テレグラム９
        /// </summary>
        public const uint PRM_VALUE_TELEMAP_STANDARD_TELEGRAM_9 = 0x9;
        /// <summary>
        /// 汎用テレグラム
        /// </summary>
        public const uint PRM_VALUE_TELEMAP_GENERAL_TELEGRAM = 0x64;
        #endregion

        #endregion

        #region メソッド

        /// <summary>
        /// DataType チェック 10進数
        /// </summary>
        /// <param name="etype">DataType</param>
        /// <returns>true:ON/false:OFF</returns>
        internal static bool CHECK_NumberType(int etype)
        {
            // Returns true for the signed and unsigned integer kinds in every variant: plain (1,
            // 2), read-only (1001, 1002), flash write (11, 12), safety (201, 202), safety
            // read-only (1201, 1202), and common codes whose remainder modulo 10000 is 1 or 2, for
            // example 20002. Nibble, fractional decimal, bit and byte kinds all return false, so
            // CheckValueRange range-checks only these codes.
            bool ret = false;

            if ((etype == ParameterCommon.EDIT_TYPE_SIGN) ||                                        //符号付き
                (etype == ParameterCommon.EDIT_TYPE_UNSIGN) ||                                      //符号なし
                (etype == ParameterCommon.EDIT_TYPE_SIGN_READONLY) ||                               //符号付き
                (etype == ParameterCommon.EDIT_TYPE_UNSIGN_READONLY) ||                             //符号なし
                (etype == ParameterCommon.EDIT_TYPE_SIGN_FLASH_WRITE) ||                            //符号付き
                (etype == ParameterCommon.EDIT_TYPE_UNSIGN_FLASH_WRITE) ||                          //符号なし
                (etype == ParameterCommon.EDIT_TYPE_SIGN_SAFETY) ||                                 //符号付き
                (etype == ParameterCommon.EDIT_TYPE_UNSIGN_SAFETY) ||                               //符号なし
                (etype == ParameterCommon.EDIT_TYPE_SIGN_SAFETY_READONLY) ||                        //符号付き
                (etype == ParameterCommon.EDIT_TYPE_UNSIGN_SAFETY_READONLY) ||                      //符号なし
                ParameterCommon.CHECK_CommonEditType(etype, ParameterCommon.EDIT_TYPE_SIGN) || //共通設定：符号付き
                ParameterCommon.CHECK_CommonEditType(etype, ParameterCommon.EDIT_TYPE_UNSIGN)      //共通設定：符号なし
            )
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// DataType チェック 16進数
        /// </summary>
        /// <param name="etype">DataType</param>
        ///<returns>true:ON/false:OFF</returns>
        internal static bool CHECK_NibbleType(int etype)
        {
            bool ret = false;

            // The two last terms go through CHECK_CommonEditType, so a common code such as 10001
            // matches here but 10000 itself does not.
            if ((etype == ParameterCommon.EDIT_TYPE_NIBBLEEX) ||                                    //Nibbleと同じ
                (etype == ParameterCommon.EDIT_TYPE_NIBBLEEX_READONLY) ||                           //Nibbleと同じ
                (etype == ParameterCommon.EDIT_TYPE_NIBBLEEX_FLASH_WRITE) ||                        //Nibbleと同じ
                (etype == ParameterCommon.EDIT_TYPE_NIBBLEEX_SAFETY) ||                             //Nibbleと同じ
                (etype == ParameterCommon.EDIT_TYPE_NIBBLEEX_SAFETY_READONLY) ||                    //Nibbleと同じ
                ParameterCommon.CHECK_CommonEditType(etype, ParameterCommon.EDIT_TYPE_NIBBLEEX)   //共通設定：Nibbleと同じ
                )
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// DataType チェック 16進数 Ex
        /// </summary>
        /// <param name="etype">DataType</param>
        ///<returns>true:ON/false:OFF</returns>
        internal static bool CHECK_NibbleExType(int etype)
        {
            // Matches the family of EDIT_TYPE_NIBBLE (code 3): 3, 1003, 13, 203, 1203 and common
            // codes with remainder 3 modulo 10000, such as 10003.
            bool ret = false;

            if ((etype == ParameterCommon.EDIT_TYPE_NIBBLE) ||                                      //バイナリ(16進表記)
                (etype == ParameterCommon.EDIT_TYPE_NIBBLE_READONLY) ||                             //バイナリ(16進表記)
                (etype == ParameterCommon.EDIT_TYPE_NIBBLE_FLASH_WRITE) ||                          //バイナリ(16進表記)
                (etype == ParameterCommon.EDIT_TYPE_NIBBLE_SAFETY) ||                               //バイナリ(16進表記)
                (etype == ParameterCommon.EDIT_TYPE_NIBBLE_SAFETY_READONLY) ||                      //バイナリ(16進表記)
                ParameterCommon.CHECK_CommonEditType(etype, ParameterCommon.EDIT_TYPE_NIBBLE)     //共通設定：バイナリ(16進表記)
                )
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// DataType チェック 小数
        /// </summary>
        /// <param name="etype">DataType</param>
        ///<returns>true:ON/false:OFF</returns>
        internal static bool CHECK_DeckType(int etype)
        {
            // Matches the fractional decimal family: 4, 1004, 14, 204, 1204 and common codes with
            // remainder 4 modulo 10000, such as 40004.
            bool ret = false;

            if ((etype == ParameterCommon.EDIT_TYPE_DEC) ||                                         //小数
                (etype == ParameterCommon.EDIT_TYPE_DEC_READONLY) ||                                //小数
                (etype == ParameterCommon.EDIT_TYPE_DEC_FLASH_WRITE) ||                             //小数
                (etype == ParameterCommon.EDIT_TYPE_DEC_SAFETY) ||                                  //小数
                (etype == ParameterCommon.EDIT_TYPE_DEC_SAFETY_READONLY) ||                         //小数
                ParameterCommon.CHECK_CommonEditType(etype, ParameterCommon.EDIT_TYPE_DEC)        //共通設定：小数
                )
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// DataType チェック ビット定数
        /// </summary>
        /// <param name="etype">DataType</param>
        ///<returns>true:ON/false:OFF</returns>
        internal static bool CHECK_BitType(int etype)
        {
            // Matches the binary bit family: 6, 1006, 16, 206, 1206 and common codes with
            // remainder 6 modulo 10000, such as 20006.
            bool ret = false;

            if ((etype == ParameterCommon.EDIT_TYPE_BIT) ||                                          //バイナリ(2進表記)
                (etype == ParameterCommon.EDIT_TYPE_BIT_READONLY) ||                                 //バイナリ(2進表記)
                (etype == ParameterCommon.EDIT_TYPE_BIT_FLASH_WRITE) ||                              //バイナリ(2進表記)
                (etype == ParameterCommon.EDIT_TYPE_BIT_SAFETY) ||                                   //バイナリ(2進表記)
                (etype == ParameterCommon.EDIT_TYPE_BIT_SAFETY_READONLY) ||                          //バイナリ(2進表記)
                ParameterCommon.CHECK_CommonEditType(etype, ParameterCommon.EDIT_TYPE_BIT)         //共通設定：バイナリ(2進表記)
                )
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// DataType チェック ビット定数8byte
        /// </summary>
        /// <param name="etype">DataType</param>
        ///<returns>true:ON/false:OFF</returns>
        internal static bool CHECK_ByteType(int etype)
        {
            // Only the plain and read-only byte codes 7 and 1007 match; there are no flash, safety
            // or common byte codes, so for example 10007, though common with remainder 7, returns
            // false.
            bool ret = false;
            if (((etype == ParameterCommon.EDIT_TYPE_BYTE) || (etype == ParameterCommon.EDIT_TYPE_BYTE_READONLY)))
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// DataType 共通チェックメソッド
        /// </summary>
        /// <param name="etype">DataType</param>
        /// <param name="checkType">チェックタイプ</param>
        /// <returns>true:ON/false:OFF</returns>
        internal static bool CHECK_CommonEditType(int etype, int checkType)
        {
            // A code counts only if CHECK_Common accepts it and its remainder modulo 10000 equals
            // checkType. Example: 20004 is above 10000 and 20004 % 10000 = 4 = EDIT_TYPE_DEC, so
            // true; 10000 itself fails CHECK_Common and is false for every checkType.
            bool ret = false;

            if (ParameterCommon.CHECK_Common(etype))
            {
                if (etype % ParameterCommon.EDIT_TYPE_COMMON_BASE == checkType)
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// DataType 共通チェックメソッド
        /// </summary>
        /// <param name="etype">DataType</param>
        /// <returns>true:ON/false:OFF</returns>
        internal static bool CHECK_Common(int etype)
        {
            bool ret = false;

            // The comparison is strict, so EDIT_TYPE_COMMON_BASE (10000) itself and every smaller
            // or negative code are not common, while 10001 and 20000 are.
            if (etype > ParameterCommon.EDIT_TYPE_COMMON_BASE)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 押せない状態のEDIT_TYPEを返す
        /// </summary>
        /// <param name="etype">DataType</param>
        /// <returns>True:読み取りのみ False;読み書き可能</returns>
        internal static bool CHECK_ReadOnlyType(int etype)
        {
            // Common codes are never read-only here; for all other codes any value of 1001 or more
            // is read-only. That covers 1001 to 1007 and 1201 to 1206, leaves flash (11 to 16),
            // safety (201 to 206) and EDIT_TYPE_NOVISIBLE (100) writable, and also makes exactly
            // 10000 read-only because CHECK_Common rejects it.
            bool ret = false;
            if (!ParameterCommon.CHECK_Common(etype))
            {
                //読み込み専用の判定
                if (etype >= ParameterCommon.EDIT_TYPE_SIGN_READONLY)
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// An item is read-only when its edit type code is read-only by CHECK_ReadOnlyType or when
        /// its IsUneditable flag is set, so either source alone locks it; a null argument throws
        /// NullReferenceException.
        /// </summary>
        internal static bool IsReadOnlyParameterItem(ItemParameterEditValue parameterEditValue)
        {
            return CHECK_ReadOnlyType(parameterEditValue.EditType) || parameterEditValue.IsUneditable;
        }

        /// <summary>
        /// サーボ値を数値へ変換(軸用)
        /// </summary>
        /// <param name="dispVal">変換する値</param>
        /// <param name="dispType">入力値の表示タイプ</param>
        /// <returns></returns>
        internal static uint Convert_AxisVal(string dispVal, int dispType)
        {
            // Turns display text into the raw 32-bit value, choosing the parser from dispType;
            // nothing is caught, so malformed or out-of-range text throws to the caller.
            uint reVal = 0;
            if ((dispType == ParameterCommon.DISP_TYPE_NIBBLE) || (dispType == ParameterCommon.DISP_TYPE_DEC))
            {
                // Parsed as bare hexadecimal: "1A" gives 26, "0x1A" throws FormatException, and a
                // value above 0xFFFFFFFF throws OverflowException.
                reVal = uint.Parse(dispVal, NumberStyles.AllowHexSpecifier);
            }
            else
            {
                // Parsed as a 64-bit decimal and then cut to 32 bits, so "-1" becomes 0xFFFFFFFF
                // and 4294967296 becomes 0; a null string yields 0 from Convert.ToInt64.
                reVal = (uint)Convert.ToInt64(dispVal);
            }
            return reVal;
        }

        /// <summary>
        /// ドライバー値の変換
        /// </summary>
        /// <param name="strVal">文字列</param>
        /// <param name="dispType">表示形式</param>
        /// <param name="dataSize">バイト数</param>
        /// <param name="nVal">値</param>
        /// <returns></returns>
        internal static bool TryParse_ParamVal(string strVal, int dispType, int dataSize, out uint nVal)
        {
            // Parses decimal text into a raw register word; dataSize 4 means 32 bits and any other
            // size means 16 bits. Only DISP_TYPE_SIGN selects the signed parsers; every other
            // display type, hexadecimal ones included, is parsed as unsigned decimal, so "1A" and
            // "1.5" fail. On failure nVal stays 0 and false is returned.
            bool ret = false;

            //デフォルトは0
            Int16 nVal16 = 0;
            UInt16 nVal16U = 0;
            Int32 nVal32 = 0;
            UInt32 nVal32U = 0;

            //初期化
            nVal = 0;

            //符号付き
            if (dispType == ParameterCommon.DISP_TYPE_SIGN)
            {
                //2バイト
                if (dataSize == 4)
                {
                    // Accepts -2147483648 to 2147483647; a negative result keeps its
                    // two's-complement bits, so "-1" is stored as 0xFFFFFFFF.
                    ret = Int32.TryParse(strVal, out nVal32);

                    if (ret)
                    {
                        nVal = (uint)nVal32;
                    }
                }
                else
                {
                    ret = Int16.TryParse(strVal, out nVal16);
                    if (ret)
                    {
                        // The short is sign-extended before the cast, so "-1" with a 2-byte size
                        // gives 0xFFFFFFFF, not 0xFFFF, while "40000" fails because it exceeds
                        // Int16.MaxValue.
                        nVal = (uint)nVal16;
                    }
                }
            }
            else
            {
                //符号なし
                if (dataSize == 4)
                {
                    // Rejects negatives and anything above 4294967295, so "-1" returns false on
                    // this path.
                    ret = UInt32.TryParse(strVal, out nVal32U);
                    if (ret)
                    {
                        nVal = nVal32U;
                    }

                }
                else
                {
                    // Rejects negatives and anything above 65535, so "-1" and "70000" both return
                    // false here.
                    ret = UInt16.TryParse(strVal, out nVal16U);
                    if (ret)
                    {
                        nVal = nVal16U;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// ドライバー値の変換(四捨五入した値を返す)
        /// </summary>
        /// <param name="strVal">文字列</param>
        /// <param name="dispType">表示形式</param>
        /// <param name="dataSize">バイト数</param>
        /// <param name="nVal">値</param>
        /// <returns></returns>
        internal static bool TryParse_ParamVal_Round(string strVal, int dispType, int dataSize, out uint nVal)
        {
            // Signed types are handled exactly as in TryParse_ParamVal. For unsigned types a
            // failed parse gets a second try with the next wider signed parser, and only a
            // negative result is accepted, masked to the field width; fractional text such as
            // "1.5" still fails.
            bool ret = false;

            //デフォルトは0
            Int16 nVal16 = 0;
            UInt16 nVal16U = 0;
            Int32 nVal32 = 0;
            UInt32 nVal32U = 0;

            //初期化
            nVal = 0;

            //符号付き
            if (dispType == ParameterCommon.DISP_TYPE_SIGN)
            {
                //2バイト
                if (dataSize == 4)
                {
                    ret = Int32.TryParse(strVal, out nVal32);

                    if (ret)
                    {
                        nVal = (uint)nVal32;
                    }
                }
                else
                {
                    ret = Int16.TryParse(strVal, out nVal16);
                    if (ret)
                    {
                        nVal = (uint)nVal16;
                    }
                }
            }
            else
            {
                //符号なし
                if (dataSize == 4)
                {
                    ret = UInt32.TryParse(strVal, out nVal32U);
                    if (ret)
                    {
                        nVal = nVal32U;
                    }
                    else
                    {
                        //Toliss 算出異常
                        long dVal = 0;
                        // Example: "-1" fails UInt32 but parses as Int64 -1, and -1 & 0xFFFFFFFF
                        // gives 0xFFFFFFFF; "5000000000" parses but is not negative, so ret is
                        // reset to false.
                        ret = Int64.TryParse(strVal, out dVal);
                        if (ret)
                        {
                            if (dVal < 0)
                            {
                                nVal = (uint)(dVal & 0xFFFFFFFF);
                            }
                            else
                            {
                                ret = false;
                            }
                        }
                    }

                }
                else
                {
                    ret = UInt16.TryParse(strVal, out nVal16U);
                    if (ret)
                    {
                        nVal = nVal16U;
                    }
                    else
                    {
                        //Toliss 算出異常
                        Int32 dVal = 0;
                        // For 16-bit fields "-1" gives -1 & 0xFFFF = 0xFFFF, unlike the signed
                        // path which sign-extends to 0xFFFFFFFF; "70000" parses as Int32 but is
                        // positive, so it fails, while "-70000" passes and is masked to 0xEE90.
                        ret = Int32.TryParse(strVal, out dVal);
                        if (ret)
                        {
                            if (dVal < 0)
                            {
                                nVal = (uint)(dVal & 0xFFFF);
                            }
                            else
                            {
                                ret = false;
                            }
                        }
                    }

                }
            }

            return ret;
        }

        /// <summary>
        /// バイナリ(16進表記)のビットの取得
        /// </summary>
        /// <param name="value">数値</param>
        /// <param name="nibbleSize">バイナリ(16進表記)のbyte単位の大きさ</param>
        /// <param name="nibblePos">バイナリ(16進表記)のbyte単位の場所</param>
        /// <returns></returns>
        internal static uint GET_nibbleValue(uint value, int nibbleSize, int nibblePos)
        {
            //16進数:単体だけの際はその値のみ取得
            //FFF等一纏まりの必要があるときは、nibblePos分右へビットシフト
            uint[] nMaskTable = { 0x00, 0x0000000F, 0x000000FF, 0x00000FFF, 0x0000FFFF };
            // Masks nibbleSize hex digits starting at digit nibblePos and shifts them down to bit
            // 0. Example: value 0x1234, size 2, pos 1 uses mask 0xFF << 4 = 0xFF0, giving 0x230 >>
            // 4 = 0x23. nibbleSize must be 0 to 4 or the table index throws
            // IndexOutOfRangeException, and size 0 yields 0.
            return (value & (nMaskTable[nibbleSize] << nibblePos * 4)) >> (nibblePos * 4);
        }

        /// <summary>
        /// ビット定数(2進表記)のビットの取得
        /// </summary>
        /// <param name="value">数値</param>
        /// <param name="bitSize">ビット定数8(2進表記)のbyte単位の大きさ</param>
        /// <param name="bitPos">ビット定数8(2進表記)のbyte単位の場所</param>
        /// <returns></returns>
        internal static uint GET_bitValue(uint value, int bitSize, int bitPos)
        {
            // Extracts bitSize bits starting at bit bitPos, right-aligned, so the result equals
            // (value >> bitPos) masked to bitSize bits.
            uint retType = 0;
            uint maskNum = 0x00000001;
            if (1 < bitSize)
            {
                int wCnt = 0;
                uint wBitBuf;
                // Walks from the highest bit of the field down; wCnt counts the bits done so each
                // one lands at bitSize - 1 - wCnt. Example: value 44 (101100b), size 3, pos 2
                // reads bits 4, 3, 2 as 0, 1, 1 and returns 011b = 3.
                for (int bIdx = bitPos + bitSize - 1; bIdx >= bitPos; bIdx--)
                {
                    wBitBuf = (value & (maskNum << bIdx)) >> bIdx;
                    retType |= (wBitBuf << (bitSize - 1 - wCnt));
                    wCnt++;
                }
            }
            else
            {
                // A size of 0 or 1 takes this branch and returns the single bit at bitPos.
                retType = (value & (maskNum << bitPos)) >> bitPos;
            }
            return retType;
        }

        /// <summary>
        /// ビット定数8byteのビットの取得
        /// </summary>
        /// <param name="value">数値</param>
        /// <param name="dataSize">ビット定数64の大きさ</param>
        /// <param name="dataPos">ビット定数64の場所</param>
        /// <returns></returns>
        internal static uint GET_byteValue(uint value, int dataSize, int dataPos)
        {
            // Same extraction as GET_bitValue, step for step, with dataSize and dataPos in place
            // of bitSize and bitPos; for example value 0xF0, size 4, pos 4 gives 0xF.
            uint retType = 0;
            uint maskNum = 0x00000001;
            if (1 < dataSize)
            {
                int wCnt = 0;
                uint wBitBuf;
                for (int bIdx = dataPos + dataSize - 1; bIdx >= dataPos; bIdx--)
                {
                    wBitBuf = (value & (maskNum << bIdx)) >> bIdx;
                    retType |= (wBitBuf << (dataSize - 1 - wCnt));
                    wCnt++;
                }
            }
            else
            {
                retType = (value & (maskNum << dataPos)) >> dataPos;
            }
            return retType;
        }

        /// <summary>
        /// 桁数を取得
        /// </summary>
        /// <param name="etype">DataType</param>
        /// <returns></returns>
        internal static int GET_Common_Digit(int etype)
        {
            // Subtracts the base and divides by 10000 with integer division: 10003 gives 0, 20003
            // (EDIT_TYPE_COMMON_1DIGIT plus kind 3) gives 1, 40003 gives 3 and 80003 gives 7.
            int retType = (etype - ParameterCommon.EDIT_TYPE_COMMON_BASE) / ParameterCommon.EDIT_TYPE_COMMON_BASE;
            return retType;
        }

        /// <summary>
        /// バイナリ(16進表記)の値セット
        /// </summary>
        /// <param name="oldValue">値</param>
        /// <param name="size">大きさ</param>
        /// <param name="pos">位置</param>
        /// <param name="nibbleValue">値</param>
        /// <returns></returns>
        internal static uint SET_nibbleValue(uint oldValue, int size, int pos, uint nibbleValue)
        {
            // Replaces size hex digits at digit pos with nibbleValue. Example: oldValue 0x1234,
            // size 1, pos 1, nibbleValue 0xA: mask 0xF0, cleared value 0x1204, then OR 0xA0 gives
            // 0x12A4. size must be 0 to 4, else the table index throws.
            uint[] nMaskTable = { 0x00, 0x0000000F, 0x000000FF, 0x00000FFF, 0xFFFF };

            // 先ずマスクから作る
            ushort mask = (ushort)nMaskTable[size];
            ushort bitDeg = (ushort)pos;
            // The compound shift converts back to ushort, so mask bits shifted past bit 15 are
            // dropped; with size 2 and pos 3, 0xFF << 12 keeps only 0xF000, clearing the top digit
            // alone.
            mask <<= (bitDeg * 4);

            // 該当のビット位置を０でマスク
            ushort result = (ushort)((ushort)oldValue & (ushort)(mask ^ 0xffff));

            //nibble値をシフト
            nibbleValue <<= (bitDeg * 4);
            //セットする値を反映する
            oldValue = result | nibbleValue;


            // Callers must pass an oldValue that fits in 16 bits and a nibbleValue that fits in
            // size digits: the ushort step clears the upper 16 bits of oldValue, and a larger
            // nibbleValue is ORed into the digits above pos.
            return oldValue;
        }

        /// <summary>
        /// bit(2進数)値セット
        /// </summary>
        /// <param name="oldValue">値</param>
        /// <param name="size">大きさ</param>
        /// <param name="pos">位置</param>
        /// <param name="bitValue">値</param>
        /// <returns></returns>
        internal static uint SET_bitValue(uint oldValue, int size, int pos, uint bitValue)
        {
            // Builds a mask of size one-bits by parsing a string of size '1' characters in base 2,
            // for example "111" gives 7 for size 3.
            uint mask = Convert.ToUInt32(new String('1', size), 2);
            // Clears the field in place. Example: oldValue 0xF0, size 2, pos 4 gives mask 0x30 and
            // a cleared value of 0xC0.
            oldValue = oldValue & ~(mask << pos);
            // The new bits are added, not ORed, which matches OR only because the field is now
            // zero; a bitValue wider than size bits carries into higher bits. Continuing the
            // example, bitValue 1 gives 0xC0 + 0x10 = 0xD0.
            return oldValue + (bitValue << pos);
        }

        /// <summary>
        /// ワード値をロードする。
        /// </summary>
        /// <param name="value">値</param>
        /// <returns></returns>
        internal static UInt16 LOWORD(UInt32 value)
        {
            // DEF_OPTIONCARD_NONE serves only as the 0xFFFF mask here; 0x12345678 gives 0x5678.
            return (UInt16)(value & ParameterCommon.DEF_OPTIONCARD_NONE);
        }

        /// <summary>
        /// ワード値をロードする。
        /// </summary>
        /// <param name="value">値</param>
        /// <returns></returns>
        internal static UInt16 HIWORD(UInt32 value)
        {
            // Shifts the high half down before masking; 0x12345678 gives 0x1234.
            return (UInt16)((value >> 16) & ParameterCommon.DEF_OPTIONCARD_NONE);
        }

        #region カスタマイズ関連の定数
        /// <summary>
        /// カスタムＩＤのメニューのID取得
        /// カスタマイズ機能では軸ＩＤが引用される
        /// </summary>
        /// <param name="customCount">登録数</param>
        /// <returns></returns>
        internal static ushort GetCustomizeCategoryId(ushort customCount)
        {
            // Adds the count to 60000, so counts 1 to 15 (the MIN and MAX constants) map to 60001
            // to 60015; the count is not range-checked here.
            return (ushort)(ParameterCommon.CATEGORY_ID_CUSTOMIZE_BASE + customCount);
        }

        /// <summary>
        /// カスタマイズ設定ファイルのパスを習得
        /// </summary>
        /// <returns>カスタマイズ設定フォルダのパス</returns>
        public static string GetCustomizeFilePath()
        {
            // The helper is created on the first call and kept in m_jaltaviacomm for later calls.
            if (m_jaltaviacomm == null)
            {
                m_jaltaviacomm = new Jaltaviacomm();
            }

            // Any nonzero result from GetRegInfo is treated as failure and returns the empty
            // string, so callers cannot rely on a trailing separator being present.
            if (m_jaltaviacomm.GetRegInfo(Jaltaviacomm.InstallFolderType.IFT_CUSTOMIZE) != 0)
            {
                //初期値
                return string.Empty;
            }

            // Only the folder with a trailing backslash is returned; CUSTOMIZE_FILENAME is not
            // appended here.
            return m_jaltaviacomm.strCustomizeFolder + ParameterCommon.PATH_DELIMITER;
        }

        /// <summary>
        /// CSV行を作成する（"ID(16進4桁),名称,値,単位"）
        /// </summary>
        internal static string ToCsvLine(ItemParameterCsv csv)
        {
            // Writes the ID as at least four uppercase hex digits without a prefix, for example
            // 0xB02 becomes "0B02", which TryParseCsvLine reads back with HexNumber. Fields are
            // not quoted, so a round trip keeps columns aligned only when name, value and unit
            // contain no comma.
            return csv.ParameterId.ToString("X4") + DELIMITER_CHARA + csv.ParameterName + DELIMITER_CHARA + csv.axisVal + DELIMITER_CHARA + csv.Unit;
        }

        /// <summary>
        /// CSV行を読み取る。IDが16進数でない行・項目数が足りない行は対象外
        /// </summary>
        internal static bool TryParseCsvLine(string line, out ItemParameterCsv csv)
        {
            // csv gets a fresh object even when false is returned, so the out value is never null
            // but carries no data on failure.
            csv = new ItemParameterCsv();
            if (string.IsNullOrEmpty(line))
            {
                return false;
            }
            // Splits on every comma without handling quotes; columns after the fourth are ignored.
            string[] items = line.Split(DELIMITER_CHARA);
            long id;
            // Lines with fewer than four fields or a first field that is not bare hex (no 0x
            // prefix, surrounding spaces allowed) are skipped, so a header such as
            // "ID,Name,Value,Unit" is dropped. Example: "0B02,Name,100,mm" gives id 2818 and value
            // "100".
            if (items.Length < 4 || !long.TryParse(items[0].Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out id))
            {
                return false;
            }
            csv.ParameterId = id;
            csv.ParameterName = items[1];
            // Only the ID and the value are trimmed; name and unit keep their surrounding spaces.
            csv.axisVal = items[2].Trim();
            csv.Unit = items[3];
            return true;
        }

        /// <summary>
        /// 設定値が上下限の範囲内か（10進数型のみ。符号付きは符号付きで比較する）
        /// </summary>
        internal static bool CheckValueRange(ItemParameterEditValue edit, uint value)
        {
            // Only integer kinds accepted by CHECK_NumberType are range-checked; every other type
            // passes.
            if (!CHECK_NumberType(edit.EditType))
            {
                return true;
            }
            // A remainder of 1 modulo 10 marks the signed codes (1, 11, 201, 1001, 1201 and common
            // codes such as 10001), whose raw bits are read as int: 0xFFFFFFF6 becomes -10.
            // Unsigned codes keep the value as is, so the same bits read as 4294967286.
            long val = (edit.EditType % 10 == EDIT_TYPE_SIGN) ? (int)value : value;
            // A check flag of 0 disables that bound. Example: Min -10, Max 10, both flags set:
            // signed 0xFFFFFFF6 passes, while an unsigned code with the same bits fails the upper
            // bound.
            return (edit.MinCheck == 0 || edit.Min <= val) && (edit.MaxCheck == 0 || val <= edit.Max);
        }

        /// <summary>
        /// 表をEXCELで開けるXMLスプレッドシート形式で出力する
        /// </summary>
        internal static void WriteSpreadsheet(string filePath, System.Collections.Generic.IList<string[]> table)
        {
            // Writes the table as a single worksheet named "Parameter" in the XML spreadsheet
            // namespace, with one Row per array and one String-typed cell per entry, so numbers
            // are stored as text. Rows may differ in length.
            const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
            // XmlWriter.Create with a path creates or overwrites the file, and the using block
            // closes it even if writing throws.
            using (var writer = System.Xml.XmlWriter.Create(filePath, new System.Xml.XmlWriterSettings { Indent = true }))
            {
                // Emitted before the Workbook root element, so it sits in the document prolog and
                // marks the file for opening as a spreadsheet.
                writer.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                writer.WriteStartElement("Workbook", ss);
                writer.WriteStartElement("Worksheet", ss);
                writer.WriteAttributeString("Name", ss, "Parameter");
                writer.WriteStartElement("Table", ss);
                foreach (string[] row in table)
                {
                    writer.WriteStartElement("Row", ss);
                    foreach (string cell in row)
                    {
                        writer.WriteStartElement("Cell", ss);
                        writer.WriteStartElement("Data", ss);
                        writer.WriteAttributeString("Type", ss, "String");
                        // A null cell is written as an empty string, so every Cell still holds a
                        // Data element.
                        writer.WriteString(cell ?? string.Empty);
                        // These two calls close Data and then Cell; the end call after the inner
                        // loop closes the Row.
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                // The three closing calls end Table, Worksheet and Workbook, in that order.
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Prism pub-sub event whose payload is a single bool; publishers and subscribers reach it
        /// through the event aggregator by this type.
        /// </summary>
        public class ModeCangeEvents : PubSubEvent<bool> { }

        /// <summary>
        /// 2301hの書き込みフラグビット管理
        /// </summary>
        public enum ProfinetWriteFlg : UInt32
        {
            /// <summary>
            /// 2301h書き込F
            /// </summary>
            Flg2301h = 1, //0ビット目
            /// <summary>
            /// 2302h書き込みフラグ
            /// </summary>
            Flg2302h = 2, //1ビット目
            /// <summary>
            /// 2303H書き込みフラグ
            /// </summary>
            Flg2303h = 4  //2ビット目
        }
    }
}
