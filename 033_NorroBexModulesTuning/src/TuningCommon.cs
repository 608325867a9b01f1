/*
 * Gathers the tuning module's shared definitions: result and status codes, function and parameter
 * IDs, page, menu, view and state numbers, display strings and edit-type codes, plus small static
 * helpers that interpret them. The CHECK_ methods sort an edit-type code into a value family, and
 * treat codes above EDIT_TYPE_COMMON_BASE as composite codes whose remainder gives the base type.
 * The parse and convert helpers turn display text into a raw 32-bit parameter value. The GET_ and
 * SET_ helpers read or write nibble and bit fields inside that raw value. Every member is static
 * and keeps no state, so the helpers can be called in any order.
 */
using System;

namespace NorroBex.Modules.Tuning
{
    /// <summary>
    ///  調整共通  Tuning調整共通で使われる定義
    /// </summary>
    static class TuningCommon
    {
        /// <summary>
        /// リソース辞書の名称
        /// </summary>
        public const string RESOURCE_NAME = "NorroBex.Modules.Tuning.Properties.Resources";
        /// <summary>
        /// Base name of the infrastructure project's resource set, kept apart from this module's
        /// own set in RESOURCE_NAME.
        /// </summary>
        public const string INFRA_RESOURCE_NAME = "NorroBex.Infrastructure.Properties.Resources";

        /// <summary>
        /// ファンクションの処理結果
        /// </summary>
        public const UInt32 YE_FUNCEXECUTE_OK = 0;
        /// <summary>CLOSE</summary>
        public const UInt32 YE_FUNCEXECUTE_CLOSE = 0x00;
        /// <summary>OPEN</summary>
        public const UInt32 YE_FUNCEXECUTE_OPEN = 0x01;

        /// <summary>失敗</summary>
        public const UInt32 YE_NG = 0;            /// <para>Failure</para>   /// <summary>Failure</summary>

        /// <summary> 成功</summary>
        public const UInt32 YE_OK = 1;            /// <para>Success</para>   /// <summary>Success</summary>

        /// <summary>APIエラー</summary>
        public const UInt32 YE_API_ERROR = 2;     /// <para>API error</para> /// <summary>API error</summary>

        /// <summary>偽</summary>
        public const UInt32 YE_FALSE = 0;

        /// <summary>真</summary>
        public const UInt32 YE_TRUE = 1;

        /// <summary>The maximum number of servo</summary>
        public const UInt32 SERVO_MAX = 256;

        /// <summary>サーボOFF</summary>
        public const UInt32 SERVO_OFF = 0;

        /// <summary>サーボON</summary>
        public const UInt32 SERVO_ON = 1;
        /// <summary>
        /// 動作停止スキップフラグ：なし　
        /// </summary>
        public const UInt16 SV_ADJUST_NO_HALT = 0;

        /// <summary>
        /// 動作停止スキップフラグ：あり　
        /// </summary>
        public const UInt16 SV_ADJUST_HALT = 1;

        /// <summary>
        /// 軸移動量確保が必要なファンクション
        /// </summary>
        public const UInt16 SVIDRANGE1 = 36150;

        /// <summary>
        /// シグマビュートの終了を検知する
        ///</summary>
        public const UInt16 SIGMA_ADVTUNE = 36205;

        /// <summary>
        /// AAGAINチューニングの終了を検知する
        ///</summary>
        public const UInt16 SIGMA_AATEX = 36212;


        /// <summary>
        /// ファンクションの処理結果
        /// </summary>
        /// <summary>待機中</summary>
        public const UInt32 WAITING = 0;       ///<para>Waiting</para>/// <summary>Waiting</summary>

        /// <summary>処理中</summary>
        public const UInt32 PROCESSING = 1;  ///<para>Processing</para>/// <summary>Processing</summary>

        /// <summary>終了</summary>
        public const UInt32 COMPLETED = 2;     ///<para>Finish</para>/// <summary>Finish</summary>

        /// <summary>処理中断</summary>
        public const UInt32 PAUSE = 3;          ///<para>Processing interruption</para>/// <summary>Processing interruption</summary>

        /// <summary>終了中断</summary>
        public const UInt32 ABORTED = 4;        ///<para>Aborted</para>/// <summary>Aborted</summary>

        /// <summary>ユーザーキャンセル</summary>
        public const UInt32 TIMEOUT = 5;        ///<para>Cancel execution</para>/// <summary>Cancel execution</summary>

        /// <summary>データエラー</summary>
        public const UInt32 DATA_ERROR = 6;  ///<para>Data is error</para>/// <summary>Data is error</summary>

        /// <summary>ブレーク</summary>
        public const UInt32 BREAK = 7;          ///<para>Break</para>/// <summary>Break</summary>

        /// <summary>モードエラー</summary>
        public const UInt32 MODEERROR = 8;      ///<para>Mode is error</para>/// <summary>Mode is error</summary>

        /// <summary>バッファーオーバーフロー</summary>
        public const UInt32 BUFOVERFLOW = 9; ///<para>Buffer overflow</para>/// <summary>Buffer overflow</summary>

        /// <summary>軸可動範囲エラー</summary>
        public const UInt32 ROTATELIMIT = 10;  ///<para>Axis range error</para>/// <summary>Axis range error</summary>

        /// <summary>トルク目標値未到達</summary>
        public const UInt32 TORQUELIMIT = 11;  ///<para>Torque target is not goals</para>/// <summary>Torque target is not goals</summary>

        /// <summary>オブジェクトアドレスエラー</summary>
        public const UInt32 ADDR_ERROR = 12;    ///<para>Object address is error</para>/// <summary>Object address is error</summary>

        /// <summary>動作モードエラー</summary>
        public const UInt32 OPMODEERROR = 34;    ///<para>Operation mode is error</para>/// <summary>Operation mode is error</summary>

        /// <summary>ノッチフィルタ１：同調シーケンスに表示が表示されない場合のパスID</summary>
        public const UInt16 NBSW_FUNCID_NOTCH1 = 4;

        /// <summary>ノッチフィルタ２：同調シーケンスに表示が表示されない場合のパスID</summary>
        public const UInt16 NBSW_FUNCID_NOTCH2 = 5;

        /// <summary>摩擦補正切替：同調シーケンスに表示が表示されない場合のパスID</summary>
        public const UInt16 NBSW_FUNCID_FRICTION = 402;

        /// <summary>rigidity</summary>
        public const UInt16 ADVTUNE2_SV_FUNCID = 50;

        /// <summary>jog ジョギング運転</summary>
        public const UInt16 PRG_JOG_SV_FUNCID = 46;

        /// <summary>振動抑制</summary>
        public const UInt16 AATEX_SV_FUNCID = 57;

        /// <summary>アンチレゾナンス制御</summary>
        public const UInt16 ATYPEVIBE_SV_FUNCID = 421;

        /// <summary>オートチューニング振動抑制制御</summary> 
        public const UInt16 VIBESUPPRESION_SV_FUNCID = 432;

        /// <summary>位置偏差 偏差少
        public const UInt16 SVPRMFUNCID_LESSDEVIATION = 41;

        /// <summary>調整結果表示条件
        public const UInt16 SVPRMFUNCID_ADJUSMENT_RES = 442;

        /// <summary>負荷変動大
        public const UInt16 SVPRMFUNCID_LOAD_FLUCTUATION = 541;

        /// <summary>モデル追従
        public const UInt16 SVPRMFUNCID_MODELFOLLOW = 191;

        /// <summary>モデル追従制御用速度フィードフォワード・トルクフィードフォワードタイプ
        public const UInt16 SVPRMFUNCID_MODELFOLLOWINGCONTROLTYPE = 511;

        /// <summary>トルク指令切り替えフィルタ１
        public const UInt16 SVPRMFUNCID_TORQUWSWITCH_NOTCH1 = 2;

        /// <summary>トルク指令切り替えフィルタ２
        public const UInt16 SVPRMFUNCID_TORQUWSWITCH_NOTCH2 = 3;

        /// <summary>3次元制振制御タイプA
        public const UInt16 SVPRMFUNCID_VIBRATIONCONTROL_TYPEA = 101;

        /// <summary>モデル追従制御－振動抑制制御初期設定
        public const UInt16 SVPRMFUNCID_MODELFOLLOW_VIBSUPPRESSION = 201;

        /// <summary>位置偏差 偏差少本物
        public const UInt16 SVPRMFUNCID_DEVIATION_LESS = 545;

        /// <summary>MultiTuning UCL演算モード
        public const UInt16 MULTITUNING_TUNINGMODE_FUNCID = 4006;

        /// <summary>速度ループゲイン固定データID
        public const UInt16 PRMID_GAINLIMIT = 1344;
        /// <summary>オーバーシュートカウント</summary>  
        public const UInt16 PRMID_OVERSHOOT = 1377;
        /// <summary>IP制御切替比率</summary>  
        public const UInt16 PRMID_IPCONTROL = 267;
        /// <summary>ゲインポジショニング完了</summary>  
        public const UInt16 PRMID_GAINSETTING = 1378;
        /// <summary>ポジショニング完了幅</summary>  
        public const UInt16 PRMID_COMPLETED_WIDTH = 1314;
        /// <summary>モードスイッチ偏差</summary>  
        public const UInt16 PRMID_MODE_SWITCH_DEVIATION = 271;

        /// <summary>速度ループゲイン固定データID</summary>
        public const UInt16 FIXEDID_GAINLIMIT = 1344;
        /// <summary>オーバーシュートカウント</summary>
        public const UInt16 FIXEDID_OVERSHOOT_WIDTH = 1377;
        /// <summary>IP制御切替比率</summary>
        public const UInt16 FIXEDID_IPCONTROL = 267;
        /// <summary>ゲインポジショニング完了</summary>
        public const UInt16 FIXEDID_GAINSETTING = 1378;

        /// <summary>ポジショニング完了幅</summary>  
        public const UInt16 FIXEDID_COMPLETED_WIDTH = 138;

        /// <summary>安定条件設定、１段目ノッチ周波数、１段目ノッチ幅設定、１段目ノッチ深さ（消去したとき）のは調整の条件下とられにくいのでここに書く</summary>
        public const UInt16 FIXEDID_NOTCH_1 = 119;
        /// <summary>２段目ノッチ周波数、２段目ノッチ幅設定、２段目ノッチ深さ</summary>
        public const UInt16 FIXEDID_NOTCH_2 = 504;

        /// <summary>アンチレゾナンス制御障害型レゾナンス周波数推定選択、アンチレゾナンス制御モデル、レソナンス周波数推定スキャン速度選択</summary>
        public const UInt16 FIXEDID_ATYPE_VIBE = 610;
        /// <summary>3次元制振制御のPn605はPn61２で制御対象共振周波数がセットされてからターゲットとなる</summary>
        public const UInt16 FIXEDID_VIBE_SUPP_A = 605;
        /// <summary>3次元制振制御のPn60６はPn61２で制御対象共振周波数がセットされてからターゲットとなる</summary>
        public const UInt16 FIXEDID_VIBE_SUPP_B = 606;

        #region 追加
        /// <summary>位置積分時間</summary>
        public const UInt16 FIXEDID_COINTIME = 8017;
        /// <summary>DRIVE画面オーバーシュート量</summary>
        public const UInt16 FIXEDID_OVERSHOT_AMOUNT = 8018;
        /// <summary>オートチューニング前インダクタンス</summary>
        public const UInt16 FIXEDID_ESTIMATE_VALUE = 8020;
        #endregion

        #region  自動Gain切替用
        /// <summary>速度ループゲイン</summary>
        public const UInt16 FIXEDID_FBGAIN = 70;
        /// <summary>速度ループ積分時間定数</summary>
        public const UInt16 FIXEDID_SPEED_LOOP_INTEGRAL_TIME_CONSTANT = 71;
        /// <summary>位置ループゲイン</summary>
        public const UInt16 FIXEDID_POSITION_LOOP_GAIN = 72;
        /// <summary>速度フィードフォワード時間定数</summary>
        public const UInt16 FIXEDID_FFGAIN = 602;
        /// <summary>トルク関連機能選択(トルク指令フィルタ)</summary>
        public const UInt16 FIXEDID_TORQUE_RELATED_FUNCTION_SELECTION = 118;
        /// <summary>第１段ノッチフィルタＱ値</summary>
        public const UInt16 FIXEDID_FIRST_STAGE_NOTCH_FILTER_Q_VALUE = 137;
        /// <summary>第２段ノッチフィルタＱ値</summary>
        public const UInt16 FIXEDID_SECOND_STAGE_NOTCH_FILTER_Q_VALUE = 507;
        /// <summary>アンチレゾナンス制御関連選択</summary>
        public const UInt16 FIXEDID_ANTI_RESONANCE_CONTROL_RELATED_SELECTIONS = 609;
        /// <summary>第１段速度指令フィルタ時定数</summary>
        public const UInt16 FIXEDID_FIRST_STAGE_FIRST_TORQUE_REFERENCE_FILTER_TIMR_CONSTANT = 73;
        /// <summary>摩擦補正ゲイン</summary>
        public const UInt16 FIXEDID_FRICTIONCOMPENSATIONGAIN = 66;
        /// <summary>摩擦補正係数</summary>
        public const UInt16 FIXEDID_FRICTIONCOMPENSATIONCOEFFICIENT = 508;
        /// <summary>摩擦補正ゲイン補正</summary>
        public const UInt16 FIXEDID_FRICTIONCOMPENSATIONGAINCORRECTION = 510;
        /// <summary>モデル追従制御補正</summary>
        public const UInt16 FIXEDID_MODELFOLLOWINGCONTROLCORRECTION = 603;
        /// <summary>モデル追従制御バイアス(正転側)</summary>
        public const UInt16 FIXEDID_MODELFOLLOWINGCONTROLBIAS_FORWARD = 604;
        /// <summary>モデル追従制御バイアス(逆転側)</summary>
        public const UInt16 FIXEDID_MODELFOLLOWINGCONTROLBIAS_REVERSE = 500;
        /// <summary>アンチレゾナンス制御減衰ゲイン</summary>
        public const UInt16 FIXEDID_ANTIRESONANCEDAMPINGGAIN = 611;
        #endregion

        public const UInt16 SV_ADVTUNE2_NON_INA_VAL = 1;

        #region ページ番号
        /// <summary>
        /// Page indices inside the condition screens; REFERENCE_INPUT and AATEX_INPUT both equal 1,
        /// and AUTO and AATEX_AUTO both equal 2, so a page number alone does not tell these pairs
        /// apart.
        /// </summary>
        public const UInt16 PAGENO_CONDITION_MAIN = 0;
        public const UInt16 PAGENO_CONDITION_REFERENCE_INPUT = 1;
        public const UInt16 PAGENO_CONDITION_AUTO = 2;
        public const UInt16 PAGENO_CONDITION_AATEX_INPUT = 1;
        public const UInt16 PAGENO_CONDITION_AATEX_AUTO = 2;
        public const UInt16 PAGENO_CONDITION_DETAIL_CONFIG = 11;
        public const UInt16 PAGENO_CONDITION_DRIVE = 12;
        public const UInt16 PAGENO_INERTIA_EDIT = 13;
        #endregion

        #region 表示
        /// <summary>
        /// Brackets placed around a unit label when it is shown next to a value.
        /// </summary>
        public const string UNIT_FROM = "[";
        public const string UNIT_TO = "]";
        /// <summary>
        /// Inclusive bounds of a nine-digit move distance, ±999,999,999; both lie well inside int
        /// range, so comparing against them cannot overflow.
        /// </summary>
        public const int MOVE_DISTANCE_MAX = 999999999;
        public const int MOVE_DISTANCE_MIN = -999999999;
        /// <summary>
        /// Text shown for an adjustment result that has no value yet; the hyphen and parenthesis
        /// strings after it join a result to its unit.
        /// </summary>
        public const string AJUST_RESULT_INIT = "----";
        public const string AJUST_RESULT_UNIT_HYPHEN = " - ";
        public const string AJUST_RESULT_UNIT_FROM = "(";
        public const string AJUST_RESULT_UNIT_TO = ")";
        public const string PERCENT = "%";
        /// <summary>
        /// Graph axis labels: the per-division suffix and the millisecond time unit.
        /// </summary>
        public const string GRP_UNIT_DIV = "/div";
        public const string GRP_X_UNIT = "ms";
        /// <summary>
        /// Range combo entries are held as literal text, so code that compares a combo selection
        /// against them must match the exact case.
        /// </summary>
        public const string RANGE_COMBO_FULL = "FULL";
        public const string RANGE_COMBO_AUTO = "AUTO";
        #endregion

        /// <summary>
        /// Start-up result codes for AATEX execution; only 0 is a normal end, and the two error
        /// values tell which mode request failed.
        /// </summary>
        public enum AATEX_EXECUTE_ERROR
        {
            /// <summary>正常終了</summary>
            ERROR_AATEX_STANDARD = 0,
            /// <summary>ファンクション起動可能モードエラー</summary>
            ERROR_AATEX_SETFUNCMODE = 1,
            /// <summary>OPモード起動要求OPEエラー</summary>
            ERROR_AATEX_SETOPEMODE = 2
        }

        #region Enum

        /// <summary>
        /// Progress phases spaced by 50. Each NOW_ value is followed by its ENDDED or STOPPED value
        /// 50 higher, and the ladder from 100 to 450 runs through working, execute, write and read
        /// in that order.
        /// </summary>
        public enum PROGRESS_STATUS
        {

            NOW_WORKING = 100,
            ENTRY_STOPPED = 150,
            NOW_EXECUTE = 200,
            EXECUTE_ENDDED = 250,
            NOW_WRITE = 300,
            WRITE_ENDDED = 350,
            NOW_READ = 400,
            READ_ENDDED = 450
        }
        /// <summary>デバック用BROADCAST</summary>
        public const UInt16 BROADCAST_REQUEST = 0;
        /// <summary>
        /// UInt16 constant copies of each PROGRESS_STATUS value, usable where a UInt16 constant is
        /// needed, such as case labels; every value up to 450 fits in 16 bits, and
        /// BROADCAST_REQUEST at 0 sits below all of them.
        /// </summary>
        public const UInt16 BROADCAST_NOW_WORKING = (UInt16)PROGRESS_STATUS.NOW_WORKING;
        public const UInt16 BROADCAST_ENTRY_STOPPED = (UInt16)PROGRESS_STATUS.ENTRY_STOPPED;
        public const UInt16 BROADCAST_NOW_EXECUTE = (UInt16)PROGRESS_STATUS.NOW_EXECUTE;
        public const UInt16 BROADCAST_EXECUTE_ENDDED = (UInt16)PROGRESS_STATUS.EXECUTE_ENDDED;
        public const UInt16 BROADCAST_NOW_WRITE = (UInt16)PROGRESS_STATUS.NOW_WRITE;
        public const UInt16 BROADCAST_WRITE_ENDDED = (UInt16)PROGRESS_STATUS.WRITE_ENDDED;
        public const UInt16 BROADCAST_NOW_READ = (UInt16)PROGRESS_STATUS.NOW_READ;
        public const UInt16 BROADCAST_READ_ENDDED = (UInt16)PROGRESS_STATUS.READ_ENDDED;
        /// <summary>モード</summary>
        public const UInt32 FUNCID_REALTIMEESTIMATE = 999;

        /// <summary>
        /// Execution states of the ADVTUNE run. Inside this enum PAUSE is 4, while the class-level
        /// constant PAUSE is 3, so ADVTUNE_EXEC.PAUSE and a bare PAUSE differ; OP_ERROR 34 equals
        /// OPMODEERROR and AATEX_OPMODEERROR.
        /// </summary>
        public enum ADVTUNE_EXEC
        {
            BEFORE = 0,
            BEGIN_START = 1,
            RUNNING = 2,
            END = 3,
            PAUSE = 4,
            CANCEL = 5,
            ERROR = 9,
            LINK_ERROR = 99,
            OP_ERROR = 34
        }

        /// <summary>
        /// オートチューニング振動抑制制御OPモードエラーデータ
        /// </summary>
        public const int AATEX_OPMODEERROR = 34;
        #endregion


        /// <summary>
        /// The UInt32 backing lets a raw UInt32 status cast straight to this enum; because the
        /// values have gaps, an unlisted number such as 12 still casts but matches no named member.
        /// </summary>
        public enum ParameterCheckErrorStatus : UInt32
        {
            Normal = 0,                             // 正常
            Repairable_TuningRess = 11,             // 回復可能なエラー
            UnRepairable = 80,                      // 回復不可なエラー
            Disconnection = 90,                     // 切断されました
        }

        public enum UseRestrictions : UInt32
        {
            TrqControl = 1,                         // トルクゲイン制御
            AutoGainChange = 10,                    // オートゲインチェンジ
        }

        /// <summary>
        /// Error levels 0, 1, 2 and 9 are the only named members; 9 is kept apart from the low
        /// codes for system errors.
        /// </summary>
        public enum ErrorState : UInt32
        {
            Normal = 0,                             // 正常
            PassError = 1,                          // パスエラー
            OneParaError = 2,                       // 確定エラー
            SystemError = 9,                        // システムエラー
        }

        #region Adjust
        /// <summary>adcテキストボックス</summary>
        public const string EXTENSION_AUTOADJUST_WITHOUT = ".adtc";
        //モード管理
        /// <summary> モード識別情報／軸毎調整</summary>
        public const string MODE_AXISAJST = "0";
        /// <summary> モード識別情報／スケジューラ</summary>
        public const string MODE_SCHEDULER = "1";


        /// <summary>調整メニューID      調整メニューで使われるID</summary>
        public const int MENU_ID_START = 0;
        /// <summary>
        /// Menu IDs grouped by tens: 1 for the guide, the 10s for inertia, the 20s for automatic
        /// adjustment, the 30s for custom tuning and 90 for the adjustment end.
        /// </summary>
        public const int MENU_ID_GUIDE = 1;
        public const int MENU_ID_INERTIA = 10;
        public const int MENU_ID_INERTIA_EDIT = 11;

        public const int MENU_ID_AUTOADJUST = 20;
        public const int MENU_ID_AUTOADJUST_WITH = 21;
        public const int MENU_ID_AUTOADJUST_WITHOUT = 22;
        public const int MENU_ID_AUTOADJUST_PRGJOB = 23;

        /// <summary>
        /// CUSTOM_ADJUST and ONE_PARA share the value 31, so a switch on a menu ID can carry only
        /// one of them as a case label, and both pick the same branch.
        /// </summary>
        public const int MENU_ID_CUSTOM_ADJUST = 31;
        public const int MENU_ID_ONE_PARA = 31;
        public const int MENU_ID_GAIN_SW = 32;
        public const int MENU_ID_AJUSTEND = 90;
        public const int MENU_ID_DETAIL_TUNNING = 33;
        public const int MENU_ID_ESTIMATE = 34;

        /// <summary>シーケンスコンセント
        /// <para>Sequence blocks</para>
        /// <para>シーケンスブロック</para>
        /// </summary>
        public const int SC_STATEID_INIT = 0;
        /// <summary>
        /// Sequence-block states in steps of 10, in the order init, awaiting, running, done, fail.
        /// </summary>
        public const int SC_STATEID_AWAITING = 10;
        public const int SC_STATEID_RUNNING = 20;
        public const int SC_STATEID_DONE = 30;
        public const int SC_STATEID_FAIL = 40;
        // Options
        public const int SC_OPTION_START_IMMEDIATELY = 1;
        /// <summary>
        /// Start options sit at 1 and 2 and end options start at 101, so the hundreds digit shows
        /// which kind an option value is.
        /// </summary>
        public const int SC_OPTION_START_USER = 2;
        public const int SC_OPTION_END_NEXT = 101;
        public const int SC_OPTION_END_DIPRESULT = 102;

        /// <summary>
        /// 表示をswitchするID
        /// </summary>
        public const int VIEW_ID_INERTIA_START = 11;
        /// <summary>
        /// Adjustment-flow views take the consecutive IDs 21 to 29 and the inertia start view takes
        /// 11; a new view in this run needs a number not yet used.
        /// </summary>
        public const int VIEW_ID_ADJUST_START = 21;
        public const int VIEW_ID_ADJUST_CONDITION_WITH = 22;
        public const int VIEW_ID_ADJUST_CONDITION_WITHOUT = 23;
        public const int VIEW_ID_ADJUST_CONDITION_MOVE = 24;
        public const int VIEW_ID_ADJUST_CONDITION_DRIVE = 25;
        public const int VIEW_ID_ADJUST_CONDITION_DETAIL = 26;
        public const int VIEW_ID_ADJUST_CONDITION_AUTO = 27;
        public const int VIEW_ID_ADJUST_CONDITION_INERTIA = 28;
        public const int VIEW_ID_ADJUST_CONDITION_PRGJOB = 29;

        /// <summary>調整のステータスを詰めるステータスを詰められる変数</summary>
        /// <para>Variables that can be state pushed the state packing adjust.</para>
        /// <para>調整のステータスを詰められる変数、ステータスを詰める</para>
        public const int STATE_INIT = 0;
        /// <summary>
        /// Same numeric ladder as the SC_STATEID_ constants (0, 10, 20, 30, 40), so values from
        /// either set compare equal.
        /// </summary>
        public const int STATE_AWAITING = 10;
        public const int STATE_RUNNING = 20;
        public const int STATE_DONE = 30;
        public const int STATE_FAIL = 40;
        #endregion


        #region table

        #region コンボ

        /// <summary>
        /// Cell and combo text: a full-width colon separates a code from its label, a full-width
        /// dash is shown for an error value, and " H" is appended to a hexadecimal display.
        /// </summary>
        public const string SEPARETE_MARK_COMBO = "：";
        public const string ERROER_VALUE = "－";
        public const string HEX_MARK = " H";

        /// <summary>符号付き編集タイプ</summary>
        public const int EDIT_TYPE_SIGN = 1;
        /// <summary>符号なし編集タイプ</summary>
        public const int EDIT_TYPE_UNSIGN = 2;
        /// <summary>ニブル編集タイプ</summary>
        public const int EDIT_TYPE_NIBBLE = 3;
        /// <summary>10進編集タイプ</summary>
        public const int EDIT_TYPE_DEC = 4;
        /// <summary>拡張ニブル編集タイプ</summary>
        public const int EDIT_TYPE_NIBBLEEX = 5;
        /// <summary>bit編集タイプ</summary>
        public const int EDIT_TYPE_BIT = 6;
        /// <summary>複数bit編集タイプ</summary>
        public const int EDIT_TYPE_BYTE = 7;
        /// <summary>非表示</summary>
        public const int EDIT_TYPE_NOVISIBLE = 100;

        /// <summary>編集不可編集タイプ</summary>
        public const int EDIT_TYPE_SIGN_READONLY = 1001;
        /// <summary>編集不可編集タイプ</summary>
        public const int EDIT_TYPE_UNSIGN_READONLY = 1002;
        /// <summary>編集不可編集タイプ</summary>
        public const int EDIT_TYPE_NIBBLE_READONLY = 1003;
        /// <summary>編集不可編集タイプ</summary>
        public const int EDIT_TYPE_DEC_READONLY = 1004;
        /// <summary>編集不可編集タイプ</summary>
        public const int EDIT_TYPE_NIBBLEEX_READONLY = 1005;
        /// <summary>編集不可編集タイプ</summary>
        public const int EDIT_TYPE_BIT_READONLY = 1006;
        /// <summary>編集不可編集タイプ</summary>
        public const int EDIT_TYPE_BYTE_READONLY = 1007;

        /// <summary>
        /// Composite edit types are a multiple of 10000 plus a base type from 1 to 7, e.g. 20000 +
        /// EDIT_TYPE_SIGN = 20001. CHECK_Common treats anything above 10000 as composite,
        /// CHECK_CommonEditType recovers the base with % 10000, and GET_Common_Digit reads the
        /// multiple.
        /// </summary>
        public const int EDIT_TYPE_COMMON_BASE = 10000;
        public const int EDIT_TYPE_COMMON_0DIGIT = (0 + 1) * EDIT_TYPE_COMMON_BASE;
        public const int EDIT_TYPE_COMMON_1DIGIT = (1 + 1) * EDIT_TYPE_COMMON_BASE;
        public const int EDIT_TYPE_COMMON_2DIGIT = 4 * EDIT_TYPE_COMMON_BASE;
        public const int EDIT_TYPE_COMMON_3DIGIT = 8 * EDIT_TYPE_COMMON_BASE;

        /// <summary>符号付き編集タイプ</summary>
        public const int EDIT_TYPE_SIGN_FLASH_WRITE = 11;
        /// <summary>符号なし編集タイプ</summary>
        public const int EDIT_TYPE_UNSIGN_FLASH_WRITE = 12;
        /// <summary>ニブル編集タイプ</summary>
        public const int EDIT_TYPE_NIBBLE_FLASH_WRITE = 13;
        /// <summary>10進編集タイプ</summary>
        public const int EDIT_TYPE_DEC_FLASH_WRITE = 14;
        /// <summary>拡張ニブル編集タイプ</summary>
        public const int EDIT_TYPE_NIBBLEEX_FLASH_WRITE = 15;
        /// <summary>bit編集タイプ</summary>
        public const int EDIT_TYPE_BIT_FLASH_WRITE = 16;

        /// <summary>符号付き編集タイプ</summary>
        public const int EDIT_TYPE_SIGN_SAFETY = 201;
        /// <summary>符号なし編集タイプ</summary>
        public const int EDIT_TYPE_UNSIGN_SAFETY = 202;
        /// <summary>ニブル編集タイプ</summary>
        public const int EDIT_TYPE_NIBBLE_SAFETY = 203;
        /// <summary>10進編集タイプ</summary>
        public const int EDIT_TYPE_DEC_SAFETY = 204;
        /// <summary>拡張ニブル編集タイプ</summary>
        public const int EDIT_TYPE_NIBBLEEX_SAFETY = 205;
        /// <summary>bit編集タイプ</summary>
        public const int EDIT_TYPE_BIT_SAFETY = 206;

        /// <summary>編集不可編集タイプ</summary>
        public const int EDIT_TYPE_SIGN_SAFETY_READONLY = 1201;
        /// <summary>編集不可編集タイプ</summary>
        public const int EDIT_TYPE_UNSIGN_SAFETY_READONLY = 1202;
        /// <summary>編集不可編集タイプ</summary>
        public const int EDIT_TYPE_NIBBLE_SAFETY_READONLY = 1203;
        /// <summary>編集不可編集タイプ</summary>
        public const int EDIT_TYPE_DEC_SAFETY_READONLY = 1204;
        /// <summary>編集不可編集タイプ</summary>
        public const int EDIT_TYPE_NIBBLEEX_SAFETY_READONLY = 1205;
        /// <summary>編集不可編集タイプ</summary>
        public const int EDIT_TYPE_BIT_SAFETY_READONLY = 1206;

        /// <summary>符号付き編集表示タイプ</summary>
        public const int DISP_TYPE_SIGN = 1;
        /// <summary>符号なし編集表示タイプ</summary>
        public const int DISP_TYPE_UNSIGN = 2;
        /// <summary>ニブル編集表示タイプ</summary>
        public const int DISP_TYPE_NIBBLE = 3;
        /// <summary>10進編集表示タイプ</summary>
        public const int DISP_TYPE_DEC = 4;
        /// <summary>Macro形式</summary>
        public const int DISP_TYPE_MAC = 5;
        /// <summary>Asciiコード形式</summary>
        public const int DISP_TYPE_ASCII = 6;

        #endregion
        #region プログラムジョグ
        /// <summary>
        /// Field IDs for program jog items, in blocks: 1 to 5 and 10, 20 to 23, and 30 to 32; the
        /// names carry parameter numbers as they stand.
        /// </summary>
        public const int PRGJOG_FID_PN531 = 1;
        public const int PRGJOG_FID_PN533 = 2;
        public const int PRGJOG_FID_PN534 = 3;
        public const int PRGJOG_FID_PN535 = 4;
        public const int PRGJOG_FID_PN536 = 5;
        public const int PRGJOG_FID_PN530 = 10;
        public const int PRGJOG_FID_PN202 = 20;
        public const int PRGJOG_FID_PN203 = 21;
        public const int PRGJOG_FID_PN20E = 22;
        public const int PRGJOG_FID_PN210 = 23;

        public const int PRGJOG_FID_PN280 = 30;
        public const int PRGJOG_FID_PN281 = 31;
        public const int PRGJOG_FID_PN280_COFF = 32;

        /// <summary>符号付き編集タイプ</summary>
        public const int PRGJOG_DISP_TYPE_SIGN = 1;
        /// <summary>符号なし編集タイプ</summary>
        public const int PRGJOG_DISP_TYPE_UNSIGN = 2;
        /// <summary>符号付き編集タイプ</summary>
        public const int PRGJOG_NO_DISP_TYPE_SIGN = 101;
        /// <summary>符号なし編集タイプ</summary>
        public const int PRGJOG_NO_DISP_TYPE_UNSIGN = 102;

        /// <summary>縺れ修正終了データ</summary>
        public const int PJOG_FID_EVER_UNMATCH_F = 181;
        public const int PJOG_FID_EVER_UNMATCH_R = 182;

        #endregion
        #endregion


        #region チューニンググループRegionName

        /// <summary>
        /// Region name held as literal text; any code that places views into this region or looks
        /// it up must use the identical string.
        /// </summary>
        public const string REGION_MULTITUNING_CONTENT = "MultiTuningContentRegion";
        #endregion

        #region 編集

        /// <summary>
        /// True for the signed and unsigned families: codes 1 and 2, their read-only (1001, 1002),
        /// flash-write (11, 12), safety (201, 202) and safety read-only (1201, 1202) forms, and any
        /// composite code whose remainder is 1 or 2; e.g. 30002 gives true and 3 gives false.
        /// </summary>
        internal static bool CHECK_NumberType(int etype)
        {
            Boolean chk = false;
            if (EDIT_TYPE_SIGN == etype
                || EDIT_TYPE_UNSIGN == etype
                || EDIT_TYPE_SIGN_READONLY == etype
                || EDIT_TYPE_UNSIGN_READONLY == etype
                || EDIT_TYPE_SIGN_FLASH_WRITE == etype
                || EDIT_TYPE_UNSIGN_FLASH_WRITE == etype
                || EDIT_TYPE_SIGN_SAFETY == etype
                || EDIT_TYPE_UNSIGN_SAFETY == etype
                || EDIT_TYPE_SIGN_SAFETY_READONLY == etype
                || EDIT_TYPE_UNSIGN_SAFETY_READONLY == etype
                || CHECK_CommonEditType(etype, EDIT_TYPE_SIGN)
                || CHECK_CommonEditType(etype, EDIT_TYPE_UNSIGN) != false)
            {
                chk = true;
            }
            return chk;
        }

        /// <summary>
        /// Matches the EDIT_TYPE_NIBBLEEX family: 5, 1005, 15, 205, 1205 and composite codes whose
        /// remainder after % 10000 is 5; e.g. 20005 gives true and 3 gives false.
        /// </summary>
        internal static bool CHECK_NibbleType(int etype)
        {
            Boolean chk = false;
            if (EDIT_TYPE_NIBBLEEX == etype
                || EDIT_TYPE_NIBBLEEX_READONLY == etype
                || EDIT_TYPE_NIBBLEEX_FLASH_WRITE == etype
                || EDIT_TYPE_NIBBLEEX_SAFETY == etype
                || EDIT_TYPE_NIBBLEEX_SAFETY_READONLY == etype
                || CHECK_CommonEditType(etype, EDIT_TYPE_NIBBLEEX))
            {
                chk = true;
            }
            return chk;
        }

        /// <summary>
        /// Matches the EDIT_TYPE_NIBBLE family: 3, 1003, 13, 203, 1203 and composite codes with
        /// remainder 3; e.g. 40003 gives true and 5 gives false.
        /// </summary>
        internal static bool CHECK_NibbleExType(int etype)
        {
            Boolean chk = false;
            if (EDIT_TYPE_NIBBLE == etype
                || EDIT_TYPE_NIBBLE_READONLY == etype
                || EDIT_TYPE_NIBBLE_FLASH_WRITE == etype
                || EDIT_TYPE_NIBBLE_SAFETY == etype
                || EDIT_TYPE_NIBBLE_SAFETY_READONLY == etype
                || CHECK_CommonEditType(etype, EDIT_TYPE_NIBBLE))
            {
                chk = true;
            }
            return chk;
        }

        /// <summary>
        /// Matches the decimal family: 4, 1004, 14, 204, 1204 and composite codes with remainder 4.
        /// </summary>
        internal static bool CHECK_DeckType(int etype)
        {
            Boolean chk = false;
            if (EDIT_TYPE_DEC == etype
                || EDIT_TYPE_DEC_READONLY == etype
                || EDIT_TYPE_DEC_FLASH_WRITE == etype
                || EDIT_TYPE_DEC_SAFETY == etype
                || EDIT_TYPE_DEC_SAFETY_READONLY == etype
                || CHECK_CommonEditType(etype, EDIT_TYPE_DEC))
            {
                chk = true;
            }
            return chk;
        }

        /// <summary>
        /// Matches the bit family: 6, 1006, 16, 206, 1206 and composite codes with remainder 6.
        /// </summary>
        internal static bool CHECK_BitType(int etype)
        {
            Boolean chk = false;
            if (EDIT_TYPE_BIT == etype
                || EDIT_TYPE_BIT_READONLY == etype
                || EDIT_TYPE_BIT_FLASH_WRITE == etype
                || EDIT_TYPE_BIT_SAFETY == etype
                || EDIT_TYPE_BIT_SAFETY_READONLY == etype
                || CHECK_CommonEditType(etype, EDIT_TYPE_BIT))
            {
                chk = true;
            }
            return chk;
        }

        /// <summary>
        /// Only 7 and 1007 match. This check has no flash-write, safety or composite branch, so
        /// 20007 gives false.
        /// </summary>
        internal static bool CHECK_ByteType(int etype)
        {
            Boolean chk = false;
            if (EDIT_TYPE_BYTE == etype
                || EDIT_TYPE_BYTE_READONLY == etype)
            {
                chk = true;
            }
            return chk;
        }

        /// <summary>
        /// True only when etype is composite and its remainder after % 10000 equals checkType.
        /// Examples: (20006, 6) gives true; (6, 6) gives false because 6 is not above the base;
        /// (20016, 6) gives false because the remainder is 16.
        /// </summary>
        internal static bool CHECK_CommonEditType(int etype, int checkType)
        {
            bool chk = false;
            if (CHECK_Common(etype) && ((etype % EDIT_TYPE_COMMON_BASE) == checkType))
            {
                chk = true;
            }
            return chk;

        }
        /// <summary>
        /// The composite test is a strict comparison: 10001 and above count, while 10000 itself and
        /// every lower code do not.
        /// </summary>
        internal static bool CHECK_Common(int etype)
        {
            bool chk = false;
            if (etype > EDIT_TYPE_COMMON_BASE)
            {
                chk = true;
            }
            return chk;
        }

        /// <summary>
        /// Read-only means any non-composite code of 1001 or more. So 1005 and 1206 give true, 205
        /// and 100 give false, and composite codes such as 21001 give false whatever their
        /// remainder.
        /// </summary>
        internal static bool CHECK_ReadOnlyType(int etype)
        {
            Boolean chk = false;
            if ((false == CHECK_Common(etype)) && (EDIT_TYPE_SIGN_READONLY <= etype))
            {
                chk = true;
            }
            return chk;
        }

        /// <summary>
        /// Turns display text into a raw 32-bit value. Both nibble (3) and decimal (4) display
        /// types read the text as hexadecimal digits, e.g. "1A" gives 26; every other type goes
        /// through a signed 64-bit parse. Bad text throws instead of returning a failure flag,
        /// unlike the TryParse helpers.
        /// </summary>
        internal static uint Convert_AxisVal(String dispVal, int dispType)
        {
            UInt32 result = 0;
            if (DISP_TYPE_NIBBLE == dispType || DISP_TYPE_DEC == dispType)
            {
                // AllowHexSpecifier accepts bare hex digits only; a "0x" prefix, a sign or
                // surrounding spaces make the parse throw.
                result = UInt32.Parse(dispVal, System.Globalization.NumberStyles.AllowHexSpecifier);
            }
            else
            {
                // Parsing as Int64 first lets negative text through; in an unchecked context the
                // cast keeps the low 32 bits, so "-1" gives 0xFFFFFFFF.
                result = (UInt32)Convert.ToInt64(dispVal);
            }
            return result;
        }

        /// <summary>
        /// Parses display text as a raw parameter value without throwing. A dataSize of 4 selects
        /// 32-bit parsing and any other size selects 16-bit; the parse is signed when dispType is
        /// DISP_TYPE_SIGN and unsigned otherwise. On failure it returns false and nVal stays 0.
        /// </summary>
        internal static bool TryParse_ParamVal(string strVal, int dispType, int dataSize, out uint nVal)
        {
            bool result = false;
            Int16 sVal = 0;
            UInt16 uVal = 0;

            Int32 lVal = 0;
            UInt32 lulVal = 0;
            nVal = 0;
            if (DISP_TYPE_SIGN == dispType)
            {
                if (4 == dataSize)
                {
                    result = Int32.TryParse(strVal, out lVal);
                    if (result)
                    {                       
                        // The signed value is stored as its bit pattern, e.g. "-1" gives
                        // 0xFFFFFFFF.
                        nVal = (UInt32)lVal;
                    }

                }
                else
                {
                    result = Int16.TryParse(strVal, out sVal);
                    if (result)
                    {
                        // Widening Int16 to UInt32 sign-extends, so "-2" gives 0xFFFFFFFE, not
                        // 0xFFFE; "40000" fails at this step because it is outside the Int16
                        // range.
                        nVal = (UInt32)sVal;
                    }
                }

            }
            else
            {
                if (4 == dataSize)
                {
                    result = UInt32.TryParse(strVal, out lulVal);
                    if (result)
                    {
                        nVal = lulVal;
                    }
                }
                else
                {
                    // The unsigned 16-bit parse rejects negatives and anything above 65535, which
                    // leaves nVal at 0.
                    result = UInt16.TryParse(strVal, out uVal);
                    if (result)
                    {
                        nVal = uVal;
                    }
                }
            }
            
            
            return result;
        }

        /// <summary>
        /// Works like TryParse_ParamVal, except that the unsigned paths also accept negative text
        /// and keep its two's-complement low bits at the data width; positive text that is too
        /// large still fails.
        /// </summary>
        internal static bool TryParse_ParamVal_Round(string strVal, int dispType, int dataSize, out uint nVal)
        {
            bool result = false;
            Int16 sVal = 0;
            UInt16 uVal = 0;

            Int32 lVal = 0;
            UInt32 lulVal = 0;
            nVal = 0;
            if (DISP_TYPE_SIGN == dispType)
            {
                if (4 == dataSize)
                {
                    result = Int32.TryParse(strVal, out lVal);
                    if (result)
                    {
                        nVal = (UInt32)lVal;
                    }

                }
                else
                {
                    result = Int16.TryParse(strVal, out sVal);
                    if (result)
                    {
                        // The signed 16-bit path still sign-extends to 32 bits, so "-1" gives
                        // 0xFFFFFFFF here, while the unsigned 16-bit fallback below gives 0xFFFF.
                        nVal = (UInt32)sVal;
                    }
                }

            }
            else
            {
                if (4 == dataSize)
                {
                    result = UInt32.TryParse(strVal, out lulVal);
                    if (result)
                    {
                        nVal = lulVal;
                    }
                    else
                    {
                        Int64 lVal64 = 0;
                        // Fallback after the unsigned 32-bit parse fails. A negative Int64 is
                        // masked to 32 bits, e.g. "-1" gives 0xFFFFFFFF and "-4294967296" gives 0.
                        // A positive overflow such as "4294967296" sets the result to false, and
                        // nVal stays 0.
                        result = Int64.TryParse(strVal, out lVal64);
                        if (result)
                        {
                            if (lVal64 < 0)
                            {
                                nVal = (UInt32)(lVal64 & 0xFFFFFFFF);
                            }
                            else
                            {
                                result = false;
                            }
                        }
                    }
                }
                else
                {
                    result = UInt16.TryParse(strVal, out uVal);
                    if (result)
                    {
                        nVal = uVal;
                    }
                    else
                    {
                        Int32 lVal32 = 0;
                        // 16-bit counterpart of the fallback: a negative Int32 is masked to 16
                        // bits, e.g. "-1" gives 0xFFFF and "-65536" gives 0. "70000" parses as an
                        // Int32 but is positive, so the call fails.
                        result = Int32.TryParse(strVal, out lVal32);
                        if (result)
                        {
                            if (lVal32 < 0)
                            {
                                nVal = (UInt32)(lVal32 & 0xFFFF);
                            }
                            else
                            {
                                result = false;
                            }
                        }
                    }
                }
            }

            return result;
        }
        
        /// <summary>
        /// Reads nibbleSize 4-bit digits starting at nibble nibblePos. The mask table covers sizes
        /// 0 to 4, so size 0 returns 0 and a size above 4 throws IndexOutOfRangeException. Example:
        /// value 0x1234, size 2, pos 1 gives mask 0xFF0, 0x230 after masking and 0x23 after the
        /// shift.
        /// </summary>
        internal static uint GET_nibbleValue(uint value, int nibbleSize, int nibblePos)
        {
            UInt32[] nibblebitMsk = { 0, 0x0000000F, 0x000000FF, 0x00000FFF, 0x0000FFFF };
            return (value & (nibblebitMsk[nibbleSize] << (nibblePos * 4))) >> (nibblePos * 4);
        }

        /// <summary>
        /// Extracts bitSize bits starting at bitPos and keeps their order. The loop walks from the
        /// highest bit down and places each at bitSize-1-reversCnt, so the result equals (value
        /// &gt;&gt; bitPos) masked to bitSize bits. Example: value 0xB0, pos 4, size 3 reads bits
        /// 6, 5, 4 as 0, 1, 1 and gives 3. A bitSize of 1 or less reads the single bit at bitPos.
        /// </summary>
        internal static uint GET_bitValue(uint value, int bitSize, int bitPos)
        {
            UInt32 result = 0;
            const UInt32 msk = 0x00000001;

            if (1 < bitSize)
            {
                int reversCnt = 0;
                UInt32 tmpVal = 0;
                for (int i = bitPos + bitSize - 1; bitPos <= i; i--)
                {
                    tmpVal = (value & (msk << i)) >> i;
                    result |= (tmpVal << (bitSize - 1 - reversCnt));
                    reversCnt++;
                }
            }
            else
            {
                result = (value & (msk << bitPos)) >> bitPos;
            }
            return result;
        }

        /// <summary>
        /// Uses the same bit-by-bit extraction as GET_bitValue, with dataSize and dataPos counted
        /// in bits, not bytes; e.g. value 0xF0, pos 4, size 4 gives 0xF.
        /// </summary>
        internal static uint GET_byteValue(uint value, int dataSize, int dataPos)
        {
            UInt32 result = 0;
            const UInt32 msk = 0x00000001;

            if (1 < dataSize)
            {
                int reversCnt = 0;
                UInt32 tmpVal = 0;
                for (int i = dataPos + dataSize - 1; dataPos <= i; i--)
                {
                    tmpVal = (value & (msk << i)) >> i;
                    result |= (tmpVal << (dataSize - 1 - reversCnt));
                    reversCnt++;
                }
            }
            else
            {
                result = (value & (msk << dataPos)) >> dataPos;
            }
            return result;
        }

        /// <summary>
        /// Recovers how many multiples of the composite base lie above the first, by integer
        /// division: 20004 gives 1 and 10001 gives 0, and the base-type remainder is dropped.
        /// </summary>
        internal static int GET_Common_Digit(int etype)
        {
            return ((etype - EDIT_TYPE_COMMON_BASE) / EDIT_TYPE_COMMON_BASE);
        }

        /// <summary>
        /// Writes nibbleValue into size nibbles at nibble pos within a 16-bit word. Example: old
        /// 0x1234, size 1, pos 2, value 0xA gives mask 0x0F00; the inverse 0xF0FF clears the field
        /// to 0x1034, and the OR gives 0x1A34.
        /// </summary>
        internal static uint SET_nibbleValue(uint oldValue, int size, int pos, uint nibbleValue)
        {
            UInt16[] nibblebitMsk = { 0, 0x000F, 0x00FF, 0x0FFF, 0xFFFF };
            UInt16 bitpos = (UInt16)pos;
            UInt16 mask = nibblebitMsk[size];
            // The shift is done in int and stored back into UInt16, so any mask bits pushed past
            // bit 15 are lost.
            mask <<= (bitpos * 4);
            // Only the low 16 bits of oldValue survive the cast. nibbleValue is OR-ed in unmasked,
            // so it must fit in size nibbles to stay inside the field.
            return (UInt16)((UInt16)oldValue & (mask ^ (0xFFFF))) | (nibbleValue << bitpos * 4);
        }

        /// <summary>
        /// Builds an all-ones mask of width size from a string of '1' characters read in base 2,
        /// clears that field at pos, then adds the shifted bitValue. The cleared field is zero, so
        /// the add works as an OR when bitValue fits in size bits. Example: 0xF0, size 2, pos 5,
        /// value 1 gives 0x90 after clearing and 0xB0 after the add. Unlike SET_nibbleValue, this
        /// keeps the upper 16 bits.
        /// </summary>
        internal static uint SET_bitValue(uint oldValue, int size, int pos, uint bitValue)
        {
            uint bit = Convert.ToUInt32(new string('1', size), 2);
            oldValue &= ~(bit << pos);
            return oldValue + (bitValue << pos);
        }

        internal static UInt16 LOWORD(UInt32 value)
        {
            return (UInt16)(value & 0x0000FFFF);
        }

        internal static UInt16 HIWORD(UInt32 value)
        {

            // The shift count is EDIT_TYPE_BIT_FLASH_WRITE, whose value 16 moves the upper
            // half-word down, e.g. 0x12345678 gives 0x1234; changing that constant changes this
            // result.
            return (UInt16)((value >> EDIT_TYPE_BIT_FLASH_WRITE) & 0x0000FFFF);
        }


        #endregion

        public const int PJOG_MAX_PTN = 20;




    }
}
