/*
 * Holds the shared numbers of the ripple module: command and function IDs, trace data IDs and
 * counts, trigger and edge codes, display status flags, result and LED state codes, time unit
 * factors and default colors. All members are compile-time constants except the brush list and the
 * eight default brushes taken from it. Those are static fields built once, when the type is
 * initialized. Most groups are plain sequential codes. The POWERCYCLE, DATA_STS and LINESTS groups
 * are single bits that can be combined with bitwise OR.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace NorroBex.Modules.Ripple
{
    /// <summary>
    /// Constants are copied into calling code at compile time. The brush fields at the bottom are
    /// read at run time instead.
    /// </summary>
    internal static class RippleCommon
    {
        /// <summary>
        /// The main view uses the same base name, in its own field, to look up resource strings
        /// such as the title.
        /// </summary>
        public const string RESOURCE_NAME = "NorroBex.Modules.Ripple.Properties.Resources";

        public const ushort IDM_SIGMA_RIPPLE = 36226; //PC201 SigmaAPIコマンドID

        // トレースパラメータ
        public const int EDIT_TYPE_NOVISIBLE = 100; //表示しないパラメータ編集

        public const ushort SVPRMFUNCID_ADJUSMENT_RES = 442; //要求応答番号
        public const ushort FUNCID_ISDIRECTIONMODE = 151; //絶対値指令機能
        public const ushort FUNCID_ISMOTORPHASE = 267; //モータ初相

        public const ushort SVPRMID_FUNC_SEQ1 = 0x0000; //機能選択 シーケンス1
        public const ushort SVPRMID_FUNC_SEQ8 = 0x0000; //機能選択 シーケンス8
        /// <summary>
        /// These are single bits 1, 2 and 4, so they combine with OR. For example, PSTV with
        /// START_UP gives 5. ANDing a value with one bit gives nonzero only when that bit is set.
        /// </summary>
        public const ushort POWERCYCLE_SET_PSTV = 1 << 0; //POWERCYCLE_SET_PSTV
        public const ushort POWERCYCLE_SET_NGTV = 1 << 1; //POWERCYCLE_SET_NGTV
        public const ushort POWERCYCLE_START_UP = 1 << 2; //POWERCYCLE_START_UP

        /// <summary>
        /// The six trace data kinds match the six DEF_COL_TRC colors below: three trace IDs, each
        /// with a BEF and an AFT color.
        /// </summary>
        public const ushort DEF_RIPPLE_DATA_NUM = 6; //トレース対象データ 6種類
        public const int DFTRC_NUM_OF_ANALOG_LINE = 3;
        public const int DFTRC_NUM_OF_IO_LINE = 3;
        public const int DFTRC_NUM_OF_TRIGGER = 2;
        public const int DFTRC_EXADDR_SLOT_MAX = 16;
        public const int AXISNUM = 3; //4軸→3軸 AddAxisからトレース取得によるRipple32検知対応(検証結果より)
        public const int AXISNUM_MAX = 16; //(2017.5.19 add)
        /// <summary>
        /// 260 is the classic Windows path length limit in characters, including the terminating
        /// null.
        /// </summary>
        public const int MAX_PATH = 260; //(2017.5.19 add)
        public const int ADJUST_SKIP_BORDER = 5; //(2017.5.19 add) ライン最小長スキップ

        public const int NO_TRIGGER = 0; //トレースOFF
        // トリガ条件
        public const int DEF_NUM_TRG_CONDIT = 3;
        /// <summary>
        /// SINGLE, AND and OR run 1 to 3, and DEF_NUM_TRG_CONDIT above counts them. The value 0 is
        /// left to NO_TRIGGER.
        /// </summary>
        public const int DEF_TRG_SINGLE = 1;
        public const int DEF_TRG_AND = 2;
        public const int DEF_TRG_OR = 3;
        public const int DEF_NUM_OF_TRIGGER = 2;
        public const int DEF_DATA_TRIGGER1 = 0;
        public const int DEF_DATA_TRIGGER2 = 1;
        public const int NO_TRIGGERAXIS = 0; //トリガ軸なし
        public const int EDGENO = 0; //なし(トリガ軸)
        public const int EDGEUP = 1; //立ち上がりエッジ
        public const int EDGEDOWN = 2; //立ち下がりエッジ
        public const int EDGEUPDOWN = 3; //立ち上がり下がりエッジ
        public const int EDGELVABOBE = 4; //レベルあげるが一致
        public const int EDGELVBELOW = 5; //レベルさげるが一致
        /// <summary>
        /// EDGENUM counts the edge codes 0 through 5, so it can size an array indexed by those
        /// codes.
        /// </summary>
        public const int EDGENUM = 6;

        //トレースデータ表示状態
        public const int DATA_STS_DEFAULT = 0x00; //初期状態
        /// <summary>
        /// Each status is its own bit, so one int can hold several at once. For example, DISP with
        /// SELECT gives 0x09, while DEFAULT (0) means no bit is set.
        /// </summary>
        public const int DATA_STS_DISP = 0x01; //グラフ表示
        public const int DATA_STS_CHECKON = 0x02;
        public const int DATA_STS_OVERLAP = 0x04; //グラフオーバーラップ表示
        public const int DATA_STS_SELECT = 0x08; //グラフ選択
        public const int HISTORY_CNT = 10; //履歴数

        public const int DFTRC_NUM_OF_DATA_MAX = 500; //1プロット最大500ms

        public const int DEF_DATA_LENG_USUALLY = 1; //1レングス10000us
        public const int DEF_DATA_LENG_HIRESOLUT = 2; //1レングス2000us

        // "トレース対象データ" のデフォルト（定数の初期値）
        // "トレース対象データ" のデフォルトが変更された場合、以下のIDを使用する
        public const int DEF_RPPL_FDBKSPD_ID = 4;

        /// <summary>
        /// These two and the feedback speed default above repeat TRACE_ID_FDBKSPD, TRACE_ID_TRQ and
        /// TRACE_ID_ELEANG (4, 301, 331), but typed as int rather than ushort.
        /// </summary>
        public const int DEF_RPPL_TRQCMND_ID = 301;
        public const int DEF_RPPL_ELCANGL_ID = 331;

        public const int defDATA_DTRACE1 = 0;
        public const int defDATA_DTRACE2 = 1;
        public const int defDATA_DTRACE3 = 2;
        /// <summary>
        /// 32767 is short.MaxValue, the same number as UNSET_NAMEID (0x7FFF).
        /// </summary>
        public const int defDATA_TRACE_NONE = 32767;
        public const int defDATA_DTRACE_MAX = 32767;

        /// <summary>
        /// Unlike SELECT_COLORS, these are plain ints, not brushes. 0xff00ff and 0x00ff00 read the
        /// same with their bytes reversed, so the reversal noted beside them only changes 0x00a5ff,
        /// 0xebce87, 0xB469FF and 0xffff00.
        /// </summary>
        public const int defCOLOR_PURPLE = 0xff00ff; //紫(戻し値事態が逆の為一致させる)
        public const int defCOLOR_DARKGREEN = 0x00a5ff; //緑(戻し値事態が逆の為一致させる)
        public const int defCOLOR_BLUE = 0xebce87; //青(戻し値事態が逆の為一致させる)
        public const int defCOLOR_GREEN = 0x00ff00; //青緑
        public const int defCOLOR_PINK = 0xB469FF; //ピンク(戻し値事態が逆の為一致させる)
        public const int defCOLOR_CYAN = 0xffff00; //シアン(戻し値事態が逆の為一致させる)

        /// <summary>
        /// Each of the three trace kinds gets one BEF and one AFT color, and all six values differ,
        /// so no two of them collide.
        /// </summary>
        public const int DEF_COL_TRC_FDBKSPD_BEF = defCOLOR_DARKGREEN;
        public const int DEF_COL_TRC_TRQCMND_BEF = defCOLOR_PURPLE;
        public const int DEF_COL_TRC_ELCANGL_BEF = defCOLOR_BLUE;
        public const int DEF_COL_TRC_FDBKSPD_AFT = defCOLOR_GREEN;
        public const int DEF_COL_TRC_TRQCMND_AFT = defCOLOR_PINK;
        public const int DEF_COL_TRC_ELCANGL_AFT = defCOLOR_CYAN;

        //線の表示状態
        public const int LINESTS_DEFAULT = 0x00;
        /// <summary>
        /// Line states are bits as well; DISP with ENABLE gives 0x03.
        /// </summary>
        public const int LINESTS_DISP = 0x01;
        public const int LINESTS_ENABLE = 0x02;

        public const int SELECT_TRACE_BASE = 0; //トレースベースデータ表示
        public const int TRACE_TYPE_ANALOG = 1; //アナログデータ
        public const int TRACE_TYPE_TRIGGER = 3;
        public const int TRACE_TYPE_DISPAXIS = 4; //トレース表示軸

        /// <summary>
        /// TRACE_TYPE_ANA_API shares the value 1 with TRACE_TYPE_ANALOG and TRACE_TYPE_DISAGREE, so
        /// only the group a value is compared against gives it meaning.
        /// </summary>
        public const int TRACE_TYPE_ANA_API = 1; //トレース軸API呼び出し
        public const int TRACE_TYPE_AGREE = 0; //トレース軸情報一致
        public const int TRACE_TYPE_DISAGREE = 1; //プロファイル軸不一致

        public const int TRANSNG = 0;
        public const int TRANSOK = 1;
        public const int TRANSAPIERR = 2;
        public const int TRANSSTSERR = 3;
        public const int TRANSABORT = 4;

        public const int DEF_TRC_COND_PRETRG = 0x00000000;

        // 共通項目-ステータス情報
        public const uint YE_NG = 0x00000000;

        /// <summary>
        /// YE_OK and YE_TRUE are both 1, so a comparison against either accepts the same value.
        /// </summary>
        public const uint YE_OK = 0x00000001;
        public const uint YE_API_ERROR = 0x00000002;
        public const uint YE_TRUE = 0x00000001;
        public const uint UNSET_NAMEID = 0x00007fff;
        public const uint SERVO_MAX = 256;
        public const uint AXIS_MAX = 1;
        public const ushort SV_ADJUST_NO_HALT = 0; //直列分割しない
        public const ushort SV_ADJUST_HALT = 1; //分割する
        public const uint SERVO_OFF = 0x00000000;
        public const uint SERVO_ON = 0x00000001;
        public const uint JOG_PROCESSING = 0x00000000;
        public const uint JOG_COMPLETED = 0x00000001;
        public const uint JOG_ERROR = 0x00000002;
        public const uint JOG_FORWARD = 0x00000000;
        public const uint JOG_REVERSAL = 0x00000001;
        public const uint ORIGIN_PASSED = 0x00000000;
        public const uint ORIGIN_NOTPASSED = 0x00000001;

        //トレース　-開始、停止、トレースなし
        public const int TRACE_NO = -1; //表示無し(Dataに入っているのでDefaultではなく0を使用し±１で)
        public const int TRACE_START = 0; //開始
        public const int TRACE_STOP = 1; //停止

        //強トラ時の使用トレース種類数
        public const int COMPENSATION_NORMAL = 0; //通常
        public const int COMPENSATION_HIGH = 1; //高精度

        public const int VERSION_NEW = 1; //基本10軸以内

        public const int DEF_RPPL_FUNC_OFF = 0;
        public const int DEF_RPPL_FUNC_ON = 1;

        /// <summary>
        /// These are units per second: seconds times TIMEUNIT_MS gives milliseconds, so 0.25 s
        /// becomes 250 ms. Times TIMEUNIT_US, the same 0.25 s becomes 250000 µs.
        /// </summary>
        public const uint TIMEUNIT_SEC = 1;
        public const uint TIMEUNIT_MS = 1000;
        public const uint TIMEUNIT_US = 1000000;

        // ------------------------
        // トレース対象データ から引用
        // 以下のIDは、"トレース対象データ" のデフォルトが変更された場合、プロファイルから動的に取得する
        // ※なお、プロファイルから取得できない場合や、読込まれる値が異常な値の場合、デフォルト値を使用する
        // ------------------------
        public const ushort TRACE_ID_FDBKSPD = 4; //速度FB
        public const ushort TRACE_ID_TRQ = 301; //トルクFB
        public const ushort TRACE_ID_ELEANG = 331; //電気角
        public const ushort TRACE_ID_MACANG = 32805; //機械角
        public const ushort TRACE_ID_ENCPOS = 32808; //エンコーダ位置（インクリメンタル）
        public const ushort TRACE_ID_ENCORIPOS = 32787; //エンコーダ原点位置

        //******************
        // デジタルデータ
        // ※デジタルデータのデフォルトが変更された場合、プロファイルから動的に取得する
        //******************
        public const ushort IOTRACE_ID_DEN = 322;
        public const ushort IOTRACE_ID_CLT = 5;

        //トレースターゲット
        public const ushort TRAGET_FB = 0;
        public const ushort TRAGET_TRQ = 1;
        public const ushort TRAGET_ANGLE = 2;
        public const ushort TRAGET_CLT = 3;
        public const ushort TRAGET_EOP = 1;

        public const ushort MONITOR_ID_UN003 = 28; //現在速度
        public const ushort MONITOR_ID_UN004 = 30; //FB電流モニタ

        public const ushort SERVOFUNCMODE_NORMAL = 1; //通常モード
        
        //トレースLED表示
        public const int LED_NOSETTING = 0; //開始前
        public const int LED_WAIT_TRACE = 1; //トレース待ち
        public const int LED_WAIT_TRIGGER = 2; //トリガ待機中
        public const int LED_DETECT_TRIGGER = 3; //トリガ検出中
        public const int LED_ENDOFEXECUTE_TRACE = 4; //トレース実行終了
        public const int LED_TRANS_DATA = 5; //データ転送中
        public const int LED_DONE_TRACE = 6; //トレース完了

        //継続トレース
        public const int CONTINUOUS_TRACE = 10; // 継続トレース回数

        /// <summary>
        /// Ten brushes at indexes 0 to 9; the default brushes below pick entries from this list by
        /// index.
        /// </summary>
        public static List<SolidColorBrush> SELECT_COLORS = new List<SolidColorBrush>
        {
            new SolidColorBrush(Color.FromArgb(255, 255, 255, 0)), // Yellow
            new SolidColorBrush(Color.FromArgb(255, 255, 0, 255)), // Pink
            new SolidColorBrush(Color.FromArgb(255, 255, 0, 0)), // Red
            new SolidColorBrush(Color.FromArgb(255, 0, 255, 255)), // Cyan
            new SolidColorBrush(Color.FromArgb(255, 0, 255, 0)), // Green
            new SolidColorBrush(Color.FromArgb(255, 255, 105, 180)), // Soft Pink
            new SolidColorBrush(Color.FromArgb(255, 51, 130, 090)), // Soft Green
            new SolidColorBrush(Color.FromArgb(255, 135, 206, 235)), // Sky Blue
            new SolidColorBrush(Color.FromArgb(255, 146, 128, 252)), // Purple
            new SolidColorBrush(Color.FromArgb(255, 246, 098, 000)) // Orange
        };

        /// <summary>
        /// Static initializers run in source order, so SELECT_COLORS must stay above these fields.
        /// Moved below them, the list would still be null here and type initialization would fail.
        /// Each field refers to the same brush object as its list entry; for example, ANALOG1 is
        /// entry 4, the (0,255,0) green.
        /// </summary>
        public static SolidColorBrush COLOR_DEF_ANALOG1 = SELECT_COLORS[4];
        public static SolidColorBrush COLOR_DEF_ANALOG2 = SELECT_COLORS[1];
        public static SolidColorBrush COLOR_DEF_ANALOG3 = SELECT_COLORS[0];
        public static SolidColorBrush COLOR_DEF_ANALOG4 = SELECT_COLORS[7];

        /// <summary>
        /// The IO defaults use entries 2, 3, 5 and 6, none of which are shared with the analog
        /// entries 4, 1, 0 and 7.
        /// </summary>
        public static SolidColorBrush COLOR_DEF_IO1 = SELECT_COLORS[2];
        public static SolidColorBrush COLOR_DEF_IO2 = SELECT_COLORS[3];
        public static SolidColorBrush COLOR_DEF_IO3 = SELECT_COLORS[5];
        public static SolidColorBrush COLOR_DEF_IO4 = SELECT_COLORS[6];
    }
}
