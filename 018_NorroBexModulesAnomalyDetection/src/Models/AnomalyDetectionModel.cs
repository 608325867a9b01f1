/*
 * Wraps a servo drive's anomaly-detection functions for one selected axis, using services resolved
 * once from a Unity container. It caches per-axis limits, trace-item lists and alarm text, and
 * offers reads and writes of anomaly-detection parameters, trace data and sample (specimen) data.
 * InitModel must run first: it fills the fixed-ID-to-ParamID table that the parameter read/write
 * methods depend on, builds a 2-second DispatcherTimer and loads axis data through GetInfo, which
 * ChangeAxis later repeats for another axis. Most driver calls follow one pattern: a return of 1
 * means success, otherwise the last driver error is fetched and handed to the error service. Long
 * driver operations are started and then polled until an execution status ends them, and the async
 * methods publish Prism events after their worker finishes, passing results through shared fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.PubSubEvents;

using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.AnomalyDetection.DataItem;
using NorroBex.Modules.AnomalyDetection.Events;

namespace NorroBex.Modules.AnomalyDetection.Models
{
    /// <summary>
    /// AnomalyDetectionモデル
    /// </summary>
    public class AnomalyDetectionModel : IDisposable
    {
        // 定数
        #region const
        /// <summary>
        /// 予兆検出用処理を行うファンクションID
        /// </summary>
        private const ushort IDM_SIGMA_ANOMALYDETECTION = 36240;

        /// <summary>
        /// MechaPresso用メモリーモニタ優先度（〜最強:0（External Command 最優先）,1（PAA/SysImp 最優先）,2,3〜,4,5,6〜,7（IO読み込み 最弱）最弱）
        /// </summary>
        private const ushort MESPRO_PRIORITY_HIGHT = 6;

        private const ushort SYSTEM_MON_FUNCID = 0x8D7A; //36218

        /// <summary>
        /// アドレスグルーピング：EEPROMパラメータ予兆検出：ファンクション識別
        /// </summary>
        private const ushort MEANING_GROUPID = 0x0011; // 17

        /// <summary>
        /// EEPROMパラメータ予兆検出：Power ファンクション識別
        /// </summary>
        private const ushort MEANING_FUNCID_Power = 0x003C; // 60

        /// <summary>
        /// EEPROMパラメータ予兆検出：ServoOn ファンクション識別
        /// </summary>
        private const ushort MEANING_FUNCID_ServoOn = 0x003D; // 61

        /// <summary>
        /// EEPROMパラメータ予兆検出：HBB ファンクション識別
        /// </summary>
        private const ushort MEANING_FUNCID_HBB = 0x003E; // 62

        /// <summary>
        /// EEPROMパラメータ予兆検出：ESTP ファンクション識別
        /// </summary>
        private const ushort MEANING_FUNCID_ESTP = 0x003F; // 63

        /// <summary>
        /// EEPROMパラメータ予兆検出：POT ファンクション識別
        /// </summary>
        private const ushort MEANING_FUNCID_POT = 0x0040; // 64

        /// <summary>
        /// EEPROMパラメータ予兆検出：NOT ファンクション識別
        /// </summary>
        private const ushort MEANING_FUNCID_NOT = 0x0041; // 65

        /// <summary>
        /// EEPROMパラメータ予兆検出：Alarm ファンクション識別
        /// </summary>
        private const ushort MEANING_FUNCID_ALARM = 0x0042; // 66
        #endregion const

        #region private field
        /// <summary>
        /// DI コンテナ
        /// </summary>
        private readonly IUnityContainer _container;

        /// <summary>
        /// イベント管理クラス
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// リソースサービスオブジェクト
        /// </summary>
        private readonly IResourceService _resourceService;

        /// <summary>
        /// 予兆検出　ファンクションコール サービス
        /// </summary>
        private readonly IFunctionService _funcCallService;

        /// <summary>
        /// Evlavan_Servo共通インターフェース
        /// </summary>
        private readonly IFunctionServo _functionServo;

        /// <summary>
        /// 互換チェック処理インターフェース
        /// </summary>
        private readonly IFunctionCompatible _functionCompatible;

        /// <summary>
        /// YSBASICが管理する情報群にアクセスするインターフェース
        /// </summary>
        private readonly IComponentService _componentService;

        /// <summary>
        /// メッセージボックスサービス
        /// </summary>
        private readonly IMessageBoxService _messageBoxService;

        /// <summary>
        /// プロセス間通信サービス
        /// </summary>
        private readonly IInterprocessComService _interprocComService;

        /// <summary>
        /// 製品情報サービス
        /// </summary>
        private readonly IProductInfoService _productInfoService;

        /// <summary>
        /// エラークラス
        /// </summary>
        private readonly IErrorService _errorService;

        /// <summary>
        /// 監視タイマー
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_Timer;
        #endregion private field

        #region private field（モデル処理用）
        /// <summary>
        /// 監視対象軸の ComponentID
        /// </summary>
        private uint m_AxisCompID = uint.MaxValue; // 初期値を無効値"0xFFFFFFFF"に設定

        /// <summary>
        /// モデルが保有している ParamID とスロット番号のペア
        /// </summary>        
        private Dictionary<ushort, uint> m_DicParmID = new Dictionary<ushort, uint>();

        /// <summary>
        /// 監視ステータスタイマー（開始１：駆動中でもロック情報の変化以外は更新しない：０ ）
        /// </summary>
        private bool m_TimerStart = false;
        //監視波形データ取得開始/停止
        public bool m_TraceDataTimerStart = true;
        #endregion private field（モデル処理用）

        #region private field（Analog入力監視用）
        /// <summary>
        /// アラーム文字列
        /// </summary>
        private string m_AlarmString = string.Empty;

        /// <summary>
        /// Maximum torque[%]
        /// </summary>
        private uint m_Maxtrqc = 1;

        /// <summary>
        /// Overspeed detection speed [min-1]
        /// </summary>
        private uint m_Osvelcc = 1;

        /// <summary>
        /// Maximum Motor current [0.01A]
        /// </summary>
        private uint m_Maxcur = 1;

        /// <summary>
        /// Accデバイス
        /// </summary>
        private uint m_AccSensor = 1;

        /// <summary>
        /// Analog trace items the drive reports as assignable, replaced as a whole by
        /// GetAnalogTraceItems and searched by GetAnalogInfo on the data field. It starts empty, so
        /// lookups made before GetInfo succeeds find nothing.
        /// </summary>
        private List<EvlavanServoTRACEANALOGTYPE> m_AnalogInfoList = new List<EvlavanServoTRACEANALOGTYPE>();
        /// <summary>
        /// Digital (IO) trace items, replaced by GetIOTraceItems; GetIOInfo searches them by the
        /// data field and GetIOInfoFromValue by the value field.
        /// </summary>
        private List<EvlavanServoTRACEIOTYPE> m_IOInfoList = new List<EvlavanServoTRACEIOTYPE>();
        #endregion private field（Analog入力監視用）


        #region field（グラフ表示設定、グラフ表示項目一覧設定）
        /// <summary>
        /// Last execution status seen while polling the latest-trace transfer.
        /// GetLatestAnomalyDetectionExecuteAsync passes this field by ref into the STATask.Run
        /// delegate, so it is written from inside that delegate while polling runs; uint.MaxValue
        /// means no status has been received yet.
        /// </summary>
        public uint m_execute_status = uint.MaxValue;
        #endregion field（グラフ表示設定、グラフ表示項目一覧設定）

        /// <summary>
        /// Resolves every service once from the container and keeps it for the model's lifetime; no
        /// driver call happens here. If an interface is not registered, Unity's Resolve throws and
        /// the model is not created.
        /// </summary>
        public AnomalyDetectionModel(IUnityContainer container)
        {
            _container = container;
            _eventAggregator = _container.Resolve<IEventAggregator>();
            _resourceService = _container.Resolve<IResourceService>();
            _funcCallService = _container.Resolve<IFunctionService>();
            _functionServo = _container.Resolve<IFunctionServo>();
            _functionCompatible = _container.Resolve<IFunctionCompatible>();
            _componentService = _container.Resolve<IComponentService>();
            _messageBoxService = _container.Resolve<IMessageBoxService>();
            _interprocComService = _container.Resolve<IInterprocessComService>();
            _productInfoService = _container.Resolve<IProductInfoService>();
            _errorService = _container.Resolve<IErrorService>();
        }

        /// <summary>
        /// モデルの初期化
        /// </summary>
        /// <param name="compId">監視対象の軸の ComponentID</param>
        /// <returns></returns>
        public bool InitModel(uint compId)
        {
            bool bRet = false;
            // GetParmID must succeed first, because the fixed-ID read and write methods look
            // ParamIDs up in the table it fills. On failure the axis, timer and cached data are
            // left untouched and false is returned, though table entries resolved before the
            // failure stay cached.
            if (GetParmID(compId))
            {
                m_AxisCompID = compId;

                // Timer
                m_Timer = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Send);
                // The DispatcherTimer is bound to the Dispatcher of the thread that creates it, so
                // InitModel must run on a thread whose Dispatcher processes messages, normally the
                // UI thread; Tick is raised on that same thread every 2 seconds while the timer
                // runs.
                m_Timer.Interval = TimeSpan.FromSeconds(2); // 2秒周期
                m_Timer.Tick += M_Timer_Tick;
                // The timer stays stopped here; ticks begin only after StartStatus.
                m_Timer.Stop();
                // GetInfo's own failures do not reach the return value: InitModel returns true
                // once the ParamID table is ready, even if limits, trace lists or alarm text could
                // not be read.
                GetInfo();
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Switches the monitored axis and reloads its limits, trace lists and alarm text. The
        /// ParamID table from InitModel is not rebuilt. The timer is stopped around the reload and
        /// restarted only if it was running before; m_TraceDataTimerStart keeps its value because
        /// StopStatus and StartStatus are called with their default type 0.
        /// </summary>
        public void ChangeAxis(uint axisCompID)
        {
            bool isTimerStartFlg = m_TimerStart;
            // 監視処理停止
            if (m_TimerStart)
            {
                StopStatus();
            }
            m_AxisCompID = axisCompID;
            GetInfo();
            // 監視処理開始
            if (isTimerStartFlg)
            {
                StartStatus();
            }
        }

        /// <summary>
        /// Loads per-axis data in a fixed chain: limits, then analog trace items, then IO trace
        /// items, then the alarm string. Each step runs only if the previous one succeeded, so a
        /// failure leaves the later fields with their previous values, or their initial values on
        /// first use. The alarm text is requested for the fixed alarm number 2309.
        /// </summary>
        private void GetInfo()
        {
            // 最大トルク、過速度検出速度、過電流検出値取得
            if (SetMaxTrqcOsvelccMaxCur(m_AxisCompID))
            {
                // 波形トレースデータアナログ入力情報格納
                if (GetAnalogTraceItems(m_AxisCompID))
                {
                    // 波形トレースデータデジタル入力情報格納
                    if (GetIOTraceItems(m_AxisCompID))
                    {
                        string retStr = string.Empty;
                        // アラーム取得
                        if (GetAlarmStatus(m_AxisCompID, 2309, ref retStr))
                        {
                            // Only a successful lookup replaces m_AlarmString; on failure the
                            // previous text stays.
                            m_AlarmString = retStr;
                        }
                    }
                }
            }
        }
        #region 予兆検出用処理の実行/終了
        /// <summary>
        /// 予兆検出用処理を開始する
        /// </summary>
        /// <param name="compId"></param>
        /// <returns></returns>
        public bool AnomalyDetectionBegin(uint compId)
        {
            // Locks the anomaly-detection function on the axis's parent component before asking
            // the drive to begin. The lock is taken whether or not the begin call succeeds, and in
            // this class it is released only by AnomalyDetectionEnd, so that call is needed even
            // after a false result.
            bool retflg = false;

            uint ParentCompID = _componentService.GetComponentParentID(compId);
            _funcCallService.FunctionLock(SigmaFuncExecuteID.AnomalyDetection, ParentCompID);

            // Success is a return value of exactly 1; any other value leaves retflg false without
            // recording an error.
            if (_functionServo.YeAnomalyDetectionBeginIF(compId) == 1)
            {
                retflg = true;
            }
            return retflg;
        }

        /// <summary>
        /// 予兆検出用処理を開始する
        /// </summary>
        /// <param name="compIds"></param>
        /// <returns></returns>
        public bool AnomalyDetectionBegin(List<uint> compIds)
        {
            // Same as the single-axis version, but the parent is taken from compIds[0] only, so an
            // empty list throws ArgumentOutOfRangeException before anything is locked.
            bool retflg = false;

            uint ParentCompID = _componentService.GetComponentParentID(compIds[0]);
            _funcCallService.FunctionLock(SigmaFuncExecuteID.AnomalyDetection, ParentCompID);

            bool bSucceeded = true;
            // Begins the axes in list order and stops at the first one that does not return 1;
            // axes begun before it stay begun and later ones are not tried. Example: for [a, b, c]
            // with b failing, a is begun, c is never called and false is returned.
            foreach (uint compid in compIds)
            {
                if (_functionServo.YeAnomalyDetectionBeginIF(compid) != 1)
                {
                    bSucceeded = false;
                    break;
                }
            }
            if (bSucceeded)
            {
                retflg = true;
            }
            return retflg;
        }

        /// <summary>
        /// 予兆検出用処理を終了する
        /// </summary>
        /// <param name="compId"></param>
        public void AnomalyDetectionEnd(uint compId)
        {
            // Ends in a fixed order: end detection on the drive, unlock the parent component, then
            // mark the function as exited for this axis. Return values of these calls are not
            // checked, so each step runs even when an earlier one reports failure.
            _functionServo.YeAnomalyDetectionEndIF(compId);

            // 親CompIDを取得し、予兆検出用処理アンロック
            uint ParentCompID = _componentService.GetComponentParentID(compId);
            _funcCallService.FunctionUnlock(SigmaFuncExecuteID.AnomalyDetection, ParentCompID);

            // Unuse に戻す
            _funcCallService.FuncExit(SigmaFuncExecuteID.AnomalyDetection, compId);
        }

        /// <summary>
        /// 予兆検出用処理を終了する
        /// </summary>
        /// <param name="compIds"></param>
        public void AnomalyDetectionEnd(List<uint> compIds)
        {
            // Every axis is ended first; only then is the shared parent lock, found through
            // compIds[0], released, followed by FuncExit per axis. An empty list passes the first
            // loop and then throws at compIds[0].
            foreach (uint compid in compIds)
            {
                _functionServo.YeAnomalyDetectionEndIF(compid);
            }

            // 親CompIDを取得し、予兆検出用処理アンロック
            uint ParentCompID = _componentService.GetComponentParentID(compIds[0]);
            _funcCallService.FunctionUnlock(SigmaFuncExecuteID.AnomalyDetection, ParentCompID);

            // Unuse に戻す
            foreach (uint compid in compIds)
            {
                _funcCallService.FuncExit(SigmaFuncExecuteID.AnomalyDetection, compid);
            }
        }
        #endregion 予兆検出用処理の実行/終了

        #region モデルが持っている情報の取得要求メソッド
        /// <summary>
        /// ステータス監視を開始する
        /// </summary>
        /// <param name="startTyp">0:監視処理開始、1:監視処理とデータ監視の開始</param>
        public void StartStatus(int startTyp = 0)
        {
            // タイマーを開始  
            if (m_Timer != null)
            {
                // Before InitModel m_Timer is null, so nothing ticks, yet m_TimerStart still
                // becomes true and ChangeAxis will treat monitoring as running.
                m_Timer.Start();
            }
            m_TimerStart = true;
            // Type 1 also raises the public trace-data flag; type 0 leaves m_TraceDataTimerStart
            // as it was.
            if (startTyp == 1)
            {
                m_TraceDataTimerStart = true;
            }
        }

        /// <summary>
        /// ステータス監視を停止する
        /// </summary>
        /// <param name="stopTyp">0:監視処理停止、1:監視処理とデータ監視の停止</param>
        public void StopStatus(int stopTyp = 0)
        {
            // Mirrors StartStatus: type 1 also clears the trace-data flag, type 0 touches only the
            // timer and m_TimerStart.
            if (m_Timer != null) m_Timer.Stop();
            m_TimerStart = false;
            if (stopTyp == 1)
            {
                m_TraceDataTimerStart = false;
            }
        }

        /// <summary>
        /// 引数で指定された ControlVariableの要素のパラメータをEEPROMから読み出す（単数版）
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="fixedID"></param>
        /// <param name="uVal"></param>
        /// <returns></returns>
        public bool GetParmValFromFixedID(uint compId, ushort fixedID, ref uint uVal)
        {
            // Wraps the list version with a one-element request. On success uVal takes the first
            // value read; on failure uVal keeps the caller's value.
            List<uint> valueList = null;
            bool bRet = GetParmValFromFixedID(compId, new List<ushort>() { fixedID }, ref valueList);
            if (bRet)
            {
                uVal = valueList[0];
            }
            return bRet;
        }
        /// <summary>
        /// モデルが保有する ParamID とスロット番号のペアを元にEEPROMから読み出す（複数版）
        /// </summary>
        /// <param name="compId">ComponentID</param>
        /// <param name="fixedIDs">取得するため固定パラメータIDスロット番号</param>
        /// <param name="valueList">取得した値が格納されるリスト</param>
        /// <returns>true:成功／false:失敗</returns>
        public bool GetParmValFromFixedID(uint compId, List<ushort> fixedIDs, ref List<uint> valueList)
        {
            // Translates fixed IDs into ParamIDs through the table GetParmID filled, then reads
            // them in one batch. valueList is always replaced by a new list, so anything the
            // caller put in it beforehand is dropped.
            bool bRet = false;
            List<uint> listParamID = new List<uint>();
            valueList = new List<uint>();

            //--------------------------------------------------
            // 要求リストをいったんバッチ処理に回して登録する
            foreach (ushort fixedID in fixedIDs)
            {
                // The first fixed ID missing from the table ends the translation, so it and every
                // ID after it are not read. Example: for [0x0834, 0x9999, 0x0835], only 0x0834 is
                // requested and valueList holds at most one value.
                if (!(m_DicParmID.ContainsKey(fixedID)))
                    break;
                listParamID.Add(m_DicParmID[fixedID]);
            }
            // EEPROM から設定値を取得する
            bRet = this.ReadServoValue(compId, listParamID, ref valueList);

            return bRet;
        }

        /// <summary>
        /// モデルが保有する ParamID とスロット番号のペアを元に更新パラメータ（でmemAMM)にEEPROMから設定値を書き込む
        /// </summary>
        /// <param name="fixedID">書き込む固定パラメータIDスロット番号</param>
        /// <param name="uVal">新しい値</param>
        /// <returns></returns>
        public bool WriteParmValFromFixedID(uint compId, ushort fixedID, uint uVal)
        {
            // Only fixed IDs present in the table are written; an unknown ID returns false without
            // any driver call or error record. The single value goes through WriteServoValue as a
            // one-element batch.
            bool ret = false;
            List<ItemWriteParm> listWriteParam = new List<ItemWriteParm>();

            if (m_DicParmID.ContainsKey(fixedID))
            {
                // パラメータ書き込み要求を作る
                listWriteParam.Add(
                    new ItemWriteParm()
                    {
                        ParamID = m_DicParmID[fixedID],
                        Value = uVal
                    });

                // EEPROM に設定値を書き込む
                ret = this.WriteServoValue(compId, listWriteParam);
            }
            return ret;
        }

        public bool GetMonValFromFixedID(uint compId, uint  fixedID, ref uint uVal)
        {
            // Reads a monitor value by fixed ID directly, without the ParamID table. On failure
            // the last driver error is recorded and false returned; SetMaxTrqcOsvelccMaxCur stores
            // only values from successful reads.
            bool bRet = false;

            // 関数実行
            if (_functionServo.YeAnomalyDetectionGetMonValFromFixedIDIF(compId, fixedID, ref uVal) != 1)
            {
                uint uiStatus = 0;
                _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                _errorService.SetError(compId, uiStatus); //最終エラーをセット
                return bRet;
            }

            bRet = true;
            return bRet;
        }


        /// <summary>
        /// 波形トレースデータアナログ入力情報取得
        /// </summary>
        /// <param name="targetid"></param>
        /// <returns></returns>
        public EvlavanServoTRACEANALOGTYPE GetAnalogInfo(ushort targetid)
        {
            // Returns the first analog item whose data field equals targetid, or the default of
            // the element type when none matches, which includes every call before GetInfo has
            // filled the list.
            return m_AnalogInfoList.FirstOrDefault(x => x.data == targetid);
        }

        /// <summary>
        /// 波形トレースデータデジタル入力情報取得
        /// </summary>
        /// <param name="targetid"></param>
        /// <returns></returns>
        public EvlavanServoTRACEIOTYPE GetIOInfo(ushort targetid)
        {
            // Same lookup over the IO items, keyed by the data field.
            return m_IOInfoList.FirstOrDefault(x => x.data == targetid);
        }

        /// <summary>
        /// 波形トレースデータデジタル入力情報取得
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public EvlavanServoTRACEIOTYPE GetIOInfoFromValue(ushort val)
        {
            // Keyed by the value field instead of data; when several items share a value, the
            // earliest one in the drive's list is returned.
            return m_IOInfoList.FirstOrDefault(x => x.value == val);
        }

        /// <summary>
        /// 最大トルク、過速度検出速度、過電流検出値取得
        /// </summary>
        /// <param name="maxtrqc">最大トルク</param>
        /// <param name="osvelcc">過速度検出速度</param>
        /// <param name="maxcur">過電流検出値</param>
        public void GetMaxTrqcOsvelccMaxCur(ref uint maxtrqc, ref uint osvelcc, ref uint maxcur)
        {
            // Each output holds the value from the most recent successful read of that limit, or 1
            // if it has never been read.
            maxtrqc = m_Maxtrqc;
            osvelcc = m_Osvelcc;
            maxcur = m_Maxcur;
        }

        /// <summary>
        /// Accデバイス取得
        /// </summary>
        /// <param name="AccSensor">Accデバイス</param>
        public void GetMonitorDataAccSensor(ref uint AccSensor)
        {
            // m_AccSensor is 1 before any load and becomes 0 when the Acc read fails in
            // SetMaxTrqcOsvelccMaxCur, even if an earlier load had read a value.
            AccSensor = m_AccSensor;
        }


        /// <summary>
        /// サーボドライバ電源再投入シーケンス処理
        /// </summary>
        /// <param name="servoCompId"></param>
        /// <param name="compId"></param>
        /// <param name="bMLinkReset"></param>
        /// <returns></returns>
        public bool ExecuteSReset(uint servoCompId, uint compId, bool bMLinkReset)
        {
            // Runs the drive reset on compId, then, only when bMLinkReset is true, re-establishes
            // the MP link; the device-type check uses servoCompId. Returns true only if every step
            // that ran succeeded. Example: bMLinkReset false with a successful reset returns true
            // without MPlinkReset; bMLinkReset true with a failed link reset returns false and
            // skips the USB refresh.
            bool ret = false;

            if (SResetServo(compId))
            {
                if (bMLinkReset == false || MPlinkReset(compId))
                {
                    //ドライバがUSB接続のドライバである場合
                    if (_componentService.GetComponentDeviceType(servoCompId) ==
                        ComponentInfo.DeviceTypeNum.DEVICE_USB)
                    {
                        // Runs only for a drive reached over USB, after both reset steps have
                        // succeeded: the restarted drive is looked up on USB again.
                        _functionServo.YeConnectUSBDeviceUpdateIF(0); // USB or eScope
                    }
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// ドライバ名称を取得（AMPAX追加）
        /// </summary>
        /// <param name="servoCompId"></param>
        /// <returns></returns>
        public string GetServoName(uint servoCompId)
        {
            bool retflg = false;
            string name = string.Empty;

            // Online modes read the display name, offline mode reads the servo name; either
            // failure yields an empty string rather than whatever the service left in name.
            if (_interprocComService.AppExecMode != AppExecMode.YEAPP_MODE_OFFLINE)
            {
                retflg = _productInfoService.GetDispServoName(servoCompId, ref name);
            }
            else
            {
                retflg = _productInfoService.GetServoName(servoCompId, ref name);
            }

            if (retflg == false)
            {
                // 文字クリア
                name = string.Empty;
            }

            return name;
        }

        /// <summary>
        /// モータ名称を取得（AMPAX追加）
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="bOnFlg"></param>
        /// <returns></returns>
        public string GetAxisName(uint compId, bool bOnFlg)
        {
            string retStr = string.Empty;

            // Both branches end in GetMotorTypeName with the current execution mode: the online
            // branch goes through the private overload, which ignores its flag and returns true,
            // so bOnFlg does not change the result.
            if (_interprocComService.AppExecMode == AppExecMode.YEAPP_MODE_OFFLINE)
            {
                retStr = _productInfoService.GetMotorTypeName(_interprocComService.AppExecMode, compId);
            }
            else
            {
                string name = string.Empty;
                if (GetAxisName(compId, bOnFlg, ref name))
                {
                    retStr = name;
                }
            }

            return retStr;
        }

        public bool GetServoOn(uint compId, bool setError = true)
        {
            // Returns true only when the call succeeds and the reported value is 1, so a failed
            // read and a servo that is off both give false; setError false only suppresses error
            // recording.
            bool bRet = false;
            uint value = 0;
            uint status = 0;

            // 関数実行
            if (_functionServo.YeGetServoOnIF(compId, ref value) != 1)
            {
                if (setError)
                {
                    _functionServo.YeGetLastErrorIF(ref status);  //最終状態を取得する
                    _errorService.SetError(compId, status);       //最終エラーをセット
                }
                return bRet;
            }
            if (value == 1)
            {
                bRet = true;
            }
            return bRet;
        }


        /// <summary>
        /// 現在のドライバ状態（연결（Connection）状態or封止（Encapsulation）状態）から、ドライバリセット後のMPリンク再確立シーケンスの実行有無を判定する
        /// </summary>
        /// <param name="servoCompId"></param>
        /// <returns></returns>
        public bool CheckMpMlinkResetNecessary(uint servoCompId)
        {
            bool retBln = false;

            // The axis index of the first component returned by GetComponentList is used as the
            // function-block offset for the support check; an empty list makes compIds[0] throw.
            List<uint> compIds = _componentService.GetComponentList(servoCompId);
            ushort fcb_offset = (ushort)_componentService.GetComponent(compIds[0]).GetAxisIndex();

            // 「MPリンクリセットシーケンス」ファンクションがサポートされているかどうかを取得する
            if (_functionCompatible.IsFunctionSupportIF(fcb_offset, SigmaFuncExecuteID.CONNECT) == true)
            {
                // 「封止モード書き込みシーケンス」実行の必要性の判定に進む
                retBln = CheckMPWriteAutoParamNecessary(servoCompId);
            }
            // False when CONNECT is not supported; otherwise the answer comes from the device-type
            // check in CheckMPWriteAutoParamNecessary.
            return retBln;
        }


        /// <summary>
        /// 現在のドライバ状態（ /封止（ Encapsulation）状態）から、「封止モード書き込みシーケンス」実行の必要性を判定する
        /// </summary>
        /// <param name="servoCompId"></param>
        /// <returns></returns>
        public bool CheckMPWriteAutoParamNecessary(uint servoCompId)
        {
            // True only for a drive of device type DEVICE_MP whose CM device type is one of the
            // four listed in the switch; any other combination, including a non-MP device type,
            // returns false.
            bool retBln = false;

            var monstatus = new EvlavanMONITOR_STATUS();

            // 通信周期で分岐
            if (_componentService.GetComponentDeviceType(servoCompId) ==
                ComponentInfo.DeviceTypeNum.DEVICE_MP)
            {
                switch (_componentService.GetComponentCMDeviceType(servoCompId))
                {
                    case ComponentInfo.CMDeviceTypeNum.DEVICE_MPCONTROLLER:
                    case ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT:
                    case ComponentInfo.CMDeviceTypeNum.DEVICE_PCI:
                    case ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX:
                        retBln = true;
                        break;

                    default:
                        break;
                }
            }
            return retBln;
        }

        public bool ConvertAnalogID(uint compId, ushort targetId, ref ushort analogId)
        {
            // analogId is meaningful only when true is returned. The failure path is the usual one
            // here: fetch the last driver error and record it against compId.
            bool bRet = false;

            // 関数実行
            if (_functionServo.YeAnomalyDetectionCnvAnalogTraceIDIF(compId, targetId, ref analogId) != 1)
            {
                uint uiStatus = 0;
                _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                _errorService.SetError(compId, uiStatus); //最終エラーをセット
                return bRet;
            }

            bRet = true;
            return bRet;
        }

        public bool GetSpecimenReqStopState(uint compId, ref ushort state)
        {
            // state receives the value from YeAnomalyDetectionCheckStateIF; on failure the last
            // error is recorded and false returned.
            bool bRet = false;

            // 関数実行
            if (_functionServo.YeAnomalyDetectionCheckStateIF(compId, ref state) != 1)
            {
                uint uiStatus = 0;
                _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                _errorService.SetError(compId, uiStatus); //最終エラーをセット
                return bRet;
            }

            bRet = true;
            return bRet;
        }

        #endregion モデルが持っている情報の取得要求メソッド

        #region
        /// <summary>
        /// サーボドライバ電源再投入シーケンス処理
        /// </summary>
        /// <param name="axisCmpId"></param>
        /// <returns></returns>
        private bool SResetServo(uint axisCmpId)
        {
            // Runs the reset as a begin/execute/monitor sequence and always ends it with SResetEnd
            // through finally, also when begin or execute fails. Polling sleeps 200 ms before each
            // status read and has no timeout, so the calling thread is blocked until completion,
            // an error status or a failed monitor call. Example: COMPLETION on the third read
            // returns true after about 600 ms.
            bool retBln = false;
            bool error_break = false;
            uint exeState = 0, dataReset = 0;

            try
            {
                // SRESET三点シーケンス開始
                if (!SResetBegin(axisCmpId))
                    return retBln;
                // SRESET三点シーケンス実行
                if (!SResetExecute(axisCmpId))
                    return retBln;
                // SRESET三点シーケンス実行監視
                for (; ; )
                {
                    Thread.Sleep(200);
                    if (!SResetExecuteComplete(axisCmpId, ref exeState, ref dataReset))
                        return retBln;
                    // WAIT and EXECUTION keep polling; COMPLETION succeeds; every other status,
                    // listed or not, ends the loop with false.
                    switch (exeState)
                    {
                        case (uint)ExcutiveStatus.COMPLETION:
                            retBln = true;
                            break;
                        case (uint)ExcutiveStatus.WAIT:
                            error_break = false;
                            break;
                        case (uint)ExcutiveStatus.EXECUTION:
                            error_break = false;
                            break;
                        case (uint)ExcutiveStatus.ERROR:
                        case (uint)ExcutiveStatus.Busy:
                        case (uint)ExcutiveStatus.YECMN_EXEC_NOT_SUPPORTED:
                        case (uint)ExcutiveStatus.YECMN_EXEC_NO_MXCMD:
                        default:
                            error_break = true;
                            break;
                    }

                    if (retBln || error_break)
                    {
                        break;
                    }
                }
            }
            finally
            {
                SResetEnd(axisCmpId);
            }

            return retBln;
        }

        /// <summary>
        /// MPリンク再確立シーケンス処理
        /// </summary>
        /// <param name="axisCmpId"></param>
        /// <returns></returns>
        private bool MPlinkReset(uint axisCmpId)
        {
            // Begins the reset sequence, writes the MP drive's connection information, then
            // re-establishes MP communication; the first failing step returns false, and SResetEnd
            // runs in every case through finally.
            bool retBln = false;

            try
            {
                // SRESET三点シーケンス開始
                if (!SResetBegin(axisCmpId))
                    return retBln;
                // MPドライバ 動的構成（接続）情報書込み
                if (!MPWriteAutoParam(axisCmpId))
                    return retBln;
                // MPドライバ通信再確立
                if (!MPMechatroLinkReset(axisCmpId))
                    return retBln;
                retBln = true;
            }
            finally
            {
                SResetEnd(axisCmpId);
            }

            return retBln;
        }

        /// <summary>
        /// SRESET三点シーケンス開始
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="setError"></param>
        /// <returns></returns>
        private bool SResetBegin(uint compId, bool setError = true)
        {
            // Begin and execute treat 1 as success; setError false skips reading and recording the
            // last driver error.
            bool bRet = false;
            uint uiStatus = 0;

            // 関数実行
            if (_functionServo.YeSResetBeginIF(compId) != 1)
            {
                if (setError)
                {
                    _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                    _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                }
                return bRet;
            }

            bRet = true;
            return bRet;
        }

        /// <summary>
        /// SRESET三点シーケンス終了
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="setError"></param>
        /// <returns></returns>
        private bool SResetEnd(uint compId, bool setError = true)
        {
            // Unlike SResetBegin, a failed end records no error, and both callers ignore its
            // result because it runs from a finally block.
            bool bRet = false;

            // 関数実行
            if (_functionServo.YeSResetEndIF(compId) == 1)
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// SRESET三点シーケンス実行
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="setError"></param>
        /// <returns></returns>
        private bool SResetExecute(uint compId, bool setError = true)
        {
            bool bRet = false;
            uint uiStatus = 0;

            // 関数実行
            if (_functionServo.YeSResetExecuteIF(compId) != 1)
            {
                if (setError)
                {
                    _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                    _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                }
                return bRet;
            }

            bRet = true;
            return bRet;
        }

        /// <summary>
        /// SRESET三点シーケンス実行監視
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="lstatus"></param>
        /// <param name="ldata"></param>
        /// <param name="setError"></param>
        /// <returns></returns>
        private bool SResetExecuteComplete(uint compId, ref uint lstatus, ref uint ldata, bool setError = true)
        {
            // Copies the monitored execute status and data to the ref arguments only on success;
            // on failure they keep their previous values, no error is recorded, and SResetServo
            // then returns false.
            bool bRet = false;
            var monstatus = new EvlavanServoMONITOR_STATUS();

            // 関数実行
            if (_functionServo.YeSResetExecuteCompleteIF(compId, ref monstatus) == 1)
            {
                lstatus = monstatus.execute_status;
                ldata = monstatus.data;
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// MPドライバ 動的構成（接続）情報書込み処理
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="setError"></param>
        /// <returns></returns>
        private bool MPWriteAutoParam(uint compId, bool setError = true)
        {
            // This driver call and YeConnectMPMechatroLinkResetIF report success as 0, not 1 as
            // most calls in this class; any non-zero result is a failure.
            bool bRet = false;
            uint uiStatus = 0;

            // 関数実行
            if (_functionServo.YeConnectMPWriteAutoParamIF(compId) != 0)
            {
                if (setError)
                {
                    _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                    _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                }
                return bRet;
            }

            bRet = true;
            return bRet;
        }

        /// <summary>
        /// MPドライバ通信再確立処理
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="setError"></param>
        /// <returns></returns>
        private bool MPMechatroLinkReset(uint compId, bool setError = true)
        {
            // Same 0-means-success rule as MPWriteAutoParam; MPlinkReset calls it only after that
            // write succeeded.
            bool bRet = false;
            uint uiStatus = 0;

            // 関数実行
            if (_functionServo.YeConnectMPMechatroLinkResetIF(compId) != 0)
            {
                if (setError)
                {
                    _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                    _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                }
                return bRet;
            }

            bRet = true;
            return bRet;
        }

        #region
        /// <summary>
        /// 予兆検出　ファンクション　サンプル番号選択
        /// 指定したサンプル番号のデータ設定名のレスポンスを書き込む
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="spcmNo"></param>
        /// <returns></returns>
        public bool SetSelectSpecimenNo(uint compId, ushort spcmNo)
        {
            // Passes spcmNo to the drive and reports only whether the call returned 1; a failure
            // records the last driver error.
            bool bRet = false;

            // 関数実行
            if (_functionServo.YeAnomalyDetectionSetSelectSpecimenNoIF(compId, spcmNo) != 1)
            {
                uint uiStatus = 0;
                _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                return bRet;
            }
            bRet = true;
            return bRet;
        }

        /// <summary>
        /// 予兆検出　ファンクション　FROM書込み処理
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="spcmNo"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public bool WriteFlashSpecimenInfo(uint compId, ushort spcmNo, EvlavanServoANOMALYDETECTSPECIMDATASETINFO info)
        {
            // This overload takes EvlavanServoANOMALYDETECTSPECIMDATASETINFO and the next one the
            // FromVER7 structure; the compiler picks one from the type of info, and the handling
            // is otherwise identical.
            bool bRet = false;

            // 関数実行
            if (_functionServo.YeAnomalyDetectionSaveFlashIF(compId, spcmNo, info) != 1)
            {
                uint uiStatus = 0;
                _functionServo.YeGetLastErrorIF(ref uiStatus);
                _errorService.SetError(compId, uiStatus);
                return bRet;
            }
            bRet = true;
            return bRet;
        }

        // 211025 下記メソッドを追加
        public bool WriteFlashSpecimenInfo(uint compId, ushort spcmNo, EvlavanServoANOMALYDETECTSPECIMDATASETINFOFromVER7 info)
        {
            bool bRet = false;

            // 関数実行
            if (_functionServo.YeAnomalyDetectionSaveFlashIF(compId, spcmNo, info) != 1)
            {
                uint uiStatus = 0;
                _functionServo.YeGetLastErrorIF(ref uiStatus);
                _errorService.SetError(compId, uiStatus);
                return bRet;
            }
            bRet = true;
            return bRet;
        }

        /// <summary>
        /// 予兆検出　ファンクション　FROM読込み処理
        /// （検出データ更新フラグ、書込み中（フラッシュ書込み中）フラグが OFF になっていること)
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="spcmNo"></param>
        /// <returns></returns>
        public bool ReadFlashSpecimenInfo(uint compId, ushort spcmNo)
        {
            // The summary lists conditions (update flag and flash-writing flag off) that this
            // method does not check itself; it only reports whether the driver call returned 1.
            bool bRet = false;

            // 関数実行
            if (_functionServo.YeAnomalyDetectionReadFlashIF(compId) != 1)
            {
                uint uiStatus = 0;
                _functionServo.YeGetLastErrorIF(ref uiStatus);
                _errorService.SetError(compId, uiStatus);
                return bRet;
            }
            bRet = true;
            return bRet;
        }

        /// <summary>
        /// 予兆検出　ファンクション　サンプル番号指定型　サンプル番号データ設定情報データ転送実行処理
        /// </summary>
        /// <param name="pageId"></param>
        /// <param name="compId"></param>
        /// <param name="spcmNo"></param>
        public async void GetSpecimenInfoAsync(int pageId, uint compId, ushort spcmNo)
        {
            // Start(ModuleModel→ComponentIF→DriverProcess)
            await STATask.Run(() =>
            {
                // The transfer runs through STATask.Run and its bool result is discarded; the
                // outcome reaches subscribers only through m_Ret_GetSpecimenInfo in the published
                // event. Being async void, the method gives callers nothing to await and no way to
                // catch its exceptions, so SpecimenInfoEvent is the only completion signal.
                return TransSpecimenInfoData(compId, spcmNo);
            });

            // モデルからのプロパティ値を更新するように ViewModel に伝える
            _eventAggregator.GetEvent<SpecimenInfoEvent>().Publish(new SpecimenInfoEventArgs()
            {
                AxisCompID = compId,
                SpecimenNo = spcmNo,
                Ret_GetSpecimenInfo = m_Ret_GetSpecimenInfo,
                PageID = pageId
            });
        }

        /// <summary>
        /// Result codes carried in the event payloads: 0 for success, -1 for failure. Each is reset
        /// at the start of its worker and read after the await, so overlapping runs on one model
        /// share one field.
        /// </summary>
        private int m_Ret_GetSpecimenInfo = 0;
        /// <summary>
        /// Set to -1 by the latest-trace worker, by its transfer step and by
        /// GetAnomalyDetectionTraceHeaderAccessCounter; published by
        /// GetLatestAnomalyDetectionExecuteAsync.
        /// </summary>
        private int m_Ret_GetLatestAnomalyDetection = 0;
        /// <summary>
        /// Starts the specimen transfer and polls its monitor until it ends, mapping the outcome to
        /// m_Ret_GetSpecimenInfo as well as to the return value.
        /// </summary>
        private bool TransSpecimenInfoData(uint compId, ushort spcmNo)
        {
            bool bRet = false;
            var monstatus = new EvlavanServoMONITOR_STATUS();
            // Reset at the start of each run, so the published result reflects only this run.
            m_Ret_GetSpecimenInfo = 0;

            // 関数実行
            if (_functionServo.YeAnomalyDetectionTransferSpecimenDataIF(compId, spcmNo) != 1)
            {
                uint uiStatus = 0;
                _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                m_Ret_GetSpecimenInfo = -1;
                return bRet;
            }

            // Polls with no delay or timeout while the status is RUN or UNUSED. Any other status,
            // including ERROR, or a failed monitor call ends the loop as a failure.
            do
            {
                // モニタ関数
                if (_functionServo.YeAnomalyDetectionTransferSpecimenDataMonitorIF(compId, ref monstatus) != 1)
                    break;

                if (monstatus.execute_status == (uint)ExcutiveStatus.COMPLETION)
                {
                    bRet = true;
                    break;
                }
                else if (monstatus.execute_status == (uint)ExcutiveStatus.EXECUTION ||
                            monstatus.execute_status == (uint)ExcutiveStatus.WAIT)
                    continue;

                break;
            } while (true);

            // A failed monitor call or an end status other than COMPLETION reaches here with bRet
            // false; the result becomes -1, but no error is recorded for the polling phase.
            if (bRet == false)
            {
                m_Ret_GetSpecimenInfo = -1;
                return bRet;
            }
            return bRet;
        }

        /// <summary>
        /// 予兆検出　ファンクション　サンプル番号設定情報の取得
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="spcmNo"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public bool GetSpecimenInfoData(uint compId, ushort spcmNo, ref EvlavanServoANOMALYDETECTSPECIMDATASETINFO info)
        {
            // Reads the specimen info for spcmNo and then sets the transfer control mode back to
            // normal; both driver calls must return 1. If the read fails, the mode-reset call is
            // not made.
            bool bRet = false;

            // 関数実行
            if (_functionServo.YeAnomalyDetectionGetSpecimenDataIF(compId, spcmNo, ref info) != 1)
            {
                uint uiStatus = 0;
                _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                return bRet;
            }

            // 予兆検出　ファンクションデータ転送許可／禁止要求（ノーマルに設定）
            if (_functionServo.YeAnomalyDetectSetConrolModeNormalIF(compId) != 1)
            {
                uint uiStatus = 0;
                _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                return bRet;
            }
            bRet = true;

            return bRet;
        }
        // 211025 下記メソッドを追加
        public bool GetSpecimenInfoData(uint compId, ushort spcmNo, ref EvlavanServoANOMALYDETECTSPECIMDATASETINFOFromVER7 info)
        {
            // Same two steps for the FromVER7 structure.
            bool bRet = false;

            // 関数実行
            if (_functionServo.YeAnomalyDetectionGetSpecimenDataIF(compId, spcmNo, ref info) != 1)
            {
                uint uiStatus = 0;
                _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                return bRet;
            }

            // 予兆検出　ファンクションデータ転送許可／禁止要求（ノーマルに設定）
            if (_functionServo.YeAnomalyDetectSetConrolModeNormalIF(compId) != 1)
            {
                uint uiStatus = 0;
                _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                return bRet;
            }
            bRet = true;

            return bRet;
        }
        #endregion


        /// <summary>
        /// 予兆検出　ファンクション　リアルタイムデータ取得： 最新リアルタイムデータ取得処理の実施
        /// </summary>
        /// <param name="iPageId"></param>
        /// <param name="compId"></param>
        /// <param name="bDispErr"></param>
        public async void GetLatestAnomalyDetectionExecuteAsync(int iPageId, uint compId, bool bDispErr = true)
        {
            // Start(ModuleModel→ComponentIF→DriverProcess)
            await STATask.Run(() =>
            {
                // m_execute_status is passed by ref into the worker, so each polled status becomes
                // visible on the model while the transfer runs. When the worker finishes,
                // TranceEndLatestAnomalyDetectionEvent carries m_Ret_GetLatestAnomalyDetection; as
                // an async void method it gives callers nothing to await.
                GetLatestAnomalyDetectionThread(compId, bDispErr, ref m_execute_status);
            });

            // モデルからのプロパティ値を更新するように ViewModel に伝える
            _eventAggregator.GetEvent<TranceEndLatestAnomalyDetectionEvent>().Publish(new TranceEndLatestAnomalyDetectionEventArgs()
            {
                AxisCompID = compId,
                Ret_GetLatestAnomalyDetection = m_Ret_GetLatestAnomalyDetection,
                PageID = iPageId
            });
        }

        /// <summary>
        /// 予兆検出　ファンクション　リアルタイムデータ取得： 最新リアルタイムデータ取得状態からヘッダー情報を取得する
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="head_data"></param>
        /// <param name="bDispErr"></param>
        /// <returns></returns>
        public bool GetLatestAnomalyDetectionTraceHeader(uint compId, ref EvlavanServoANOMALYDETECTTRACEHEADERINFO head_data, bool bDispErr = true)
        {
            // head_data is meaningful only when true is returned; bDispErr false suppresses error
            // recording.
            bool bRet = false;

            // 関数実行
            if (_functionServo.YeAnomalyDetectionGetTraceHeaderDataIF(compId, ref head_data) != 1)
            {
                if (bDispErr)
                {
                    uint uiStatus = 0;
                    _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                    _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                }
                return bRet;
            }
            bRet = true;
            return bRet;
        }

        /// <summary>
        /// 予兆検出　ファンクション　リアルタイムデータ取得： 最新リアルタイムデータ取得状態からトレースデータを取得する
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="taraceno"></param>
        /// <param name="getData"></param>
        /// <returns></returns>
        public bool GetAnomalyDetectionTraceData(uint compId, ushort taraceno, ref double[] getData)
        {
            bool bRet = false;
            // Receives the count of valid samples from the drive alongside getData.
            ushort corrected_data_len = 0;

            // 関数実行
            if (_functionServo.YeAnomalyDetectionGetTraceDataIF(compId, taraceno, ref corrected_data_len, ref  getData) != 1)
            {
                uint uiStatus = 0;
                _functionServo.YeGetLastErrorIF(ref uiStatus);
                _errorService.SetError(compId, uiStatus);
                return bRet;
            }
            // 実データの取得がgetData_lenに満たない場合は、サーボドライバアプリケーションで補完（物理的限界値）を実施している
            // 有効データはgetData[0]からgetData[corrected_data_len -1]までが有効であってgetData[corrected_data_len]からgetData[getData_len -1]の値は不正である
            if (corrected_data_len == 1)
            {
                bRet = true;
                return bRet;
            }
            // Reached when the read succeeded but corrected_data_len is not 1: false is returned
            // and no error is recorded. Example: a corrected length of 500 returns false.
            return bRet;
        }

        /// <summary>
        /// 予兆検出　ファンクション　リアルタイムデータ取得： 最新リアルタイムデータ取得状態から上下限判定波形を取得する
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="judgno"></param>
        /// <param name="getData"></param>
        /// <returns></returns>
        public bool GetAnomalyDetectionMaharaData(uint compId, ushort judgno, ref ushort[] getData)
        {
            // Reads the waveform for judgement number judgno into getData; true only when the
            // driver returns 1, otherwise the last error is recorded.
            bool bRet = false;

            // 関数実行
            if (_functionServo.YeAnomalyDetectionGetMaharaDataIF(compId, judgno, ref  getData) != 1)
            {
                uint uiStatus = 0;
                _functionServo.YeGetLastErrorIF(ref uiStatus);
                _errorService.SetError(compId, uiStatus);
                return bRet;
            }
            bRet = true;
            return bRet;
        }

        /// <summary>
        /// 予兆検出　ファンクション　リアルタイムデータ取得： 最新のトレースデータ取得本体（待ち）処理
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="bDispErr"></param>
        /// <param name="status"></param>
        private void GetLatestAnomalyDetectionThread(uint compId, bool bDispErr, ref uint status)
        {
            // Clears the shared result, then stops the trace, transfers the latest data and
            // restarts the trace, in that order; a failed stop returns before any transfer. When
            // the transfer fails, no restart request is sent and the result is already -1 from
            // TransLatestAnomalyDetectionTraceData.
            m_Ret_GetLatestAnomalyDetection = 0;

            // データ取得前にトレースを強制終了させるようリクエスト
            if (_functionServo.YeAnomalyDetectionRequestTraceStopIF(compId) != 1)
            {
                if (bDispErr)
                {
                    uint uiStatus = 0;
                    _functionServo.YeGetLastErrorIF(ref uiStatus);
                    _errorService.SetError(compId, uiStatus);
                }
                m_Ret_GetLatestAnomalyDetection = -1;
                return;
            }

            // 予兆検出　ファンクション　リアルタイムデータ取得： トレースデータ転送実行
            if (TransLatestAnomalyDetectionTraceData(compId, bDispErr, ref status))
            {
                // 強制終了させていたトレースを再開するようリクエスト
                if (_functionServo.YeAnomalyDetectionRequestTraceStartIF(compId) != 1)
                {
                    if (bDispErr)
                    {
                        uint uiStatus = 0;
                        _functionServo.YeGetLastErrorIF(ref uiStatus);
                        _errorService.SetError(compId, uiStatus);
                    }
                    m_Ret_GetLatestAnomalyDetection = -1;
                    return;
                }
            }
            return;
        }

        /// <summary>
        /// 予兆検出　ファンクション　リアルタイムデータ取得： トレースデータ転送実行
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="bDispErr"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        private bool TransLatestAnomalyDetectionTraceData(uint compId, bool bDispErr, ref uint status)
        {
            // Requests the latest trace transfer and then polls its monitor with no delay or
            // timeout, copying each execute status into the caller's status.
            bool bRet = false;
            var monstatus = new EvlavanServoMONITOR_STATUS();

            // 最新のトレースデータ転送 処理実施
            if (_functionServo.YeAnomalyDetectionTransferTraceDataIF(compId, 1) != 1)
            {
                if (bDispErr)
                {
                    uint uiStatus = 0;
                    _functionServo.YeGetLastErrorIF(ref uiStatus);
                    _errorService.SetError(compId, uiStatus);
                }
                m_Ret_GetLatestAnomalyDetection = -1;
                return bRet;
            }

            do
            {
                // モニタ関数
                if (_functionServo.YeAnomalyDetectionTransferTraceDataMonitorIF(compId, ref monstatus) != 1)
                    break;
                // status is updated before the status check, so the caller sees the final status
                // even when it is an error; a failed monitor call leaves status at the last value
                // read.
                status = monstatus.execute_status;

                // COMPLETION ends with success; EXECUTION and WAIT poll again immediately; any
                // other status ends the loop as a failure.
                if (monstatus.execute_status == (uint)ExcutiveStatus.COMPLETION)
                {
                    bRet = true;
                    break;
                }
                else if (monstatus.execute_status == (uint)ExcutiveStatus.EXECUTION ||
                            monstatus.execute_status == (uint)ExcutiveStatus.WAIT)
                    continue;
                break;
            } while (true);

            // A failed monitor call or any end status except COMPLETION sets the shared result to
            // -1; errors from the polling phase are not recorded, even with bDispErr true.
            if (bRet == false)
            {
                m_Ret_GetLatestAnomalyDetection = -1;
                return bRet;
            }
            return bRet;
        }

        /// <summary>
        /// 予兆検出　ファンクション　リアルタイムデータ取得： トレースデータ転送実行
        /// </summary>
        /// <param name="compId"></param>
        /// <returns></returns>
        public bool CheckTransLatestAnomalyDetectionTraceData(uint compId)
        {
            bool bRet = false;
            var monstatus = new EvlavanServoMONITOR_STATUS();

            // Waits only while the status is RUN, or until the monitor call fails, and always
            // returns true. It does not report whether the transfer completed or failed.
            do
            {
                // モニタ関数
                if (_functionServo.YeAnomalyDetectionTransferTraceDataMonitorIF(compId, ref monstatus) != 1)
                    break;
            } while (monstatus.execute_status == (uint)ExcutiveStatus.EXECUTION);

            bRet = true;
            return bRet;
        }

        /// <summary>
        /// EEPROMパラメータ予兆検出:波形トレースデータアナログ入力情報取得
        /// </summary>
        /// <param name="compId"></param>
        /// <returns></returns>
        private bool GetAnalogTraceItems(uint compId)
        {
            // Asks the drive how many analog items are assignable, allocates that many and has the
            // drive fill them. The cached list is replaced only when both calls succeed; a count
            // of 0 produces an empty list.
            bool bRet = false;
            ushort traceTypeNum = 0;

            // アサイン可能トレース別（アナログ，デジタル）数取得
            if (_functionServo.YeAnomalyDetectionGetTraceTypeNumberIF(compId, 1, ref traceTypeNum) == 1)
            {
                EvlavanServoTRACEANALOGTYPE[] analogInfo = new EvlavanServoTRACEANALOGTYPE[traceTypeNum];
                // Each slot gets a new instance before the list call, so the array handed to the
                // driver holds no null entries.
                for (int i = 0; i < traceTypeNum; i++) analogInfo[i] = new EvlavanServoTRACEANALOGTYPE();
                // アサイン可能トレース別（アナログ，デジタル）毎の種類一覧取得
                if (_functionServo.YeAnomalyDetectionGetTraceTypeListIF(compId, 1, ref analogInfo) == 1)
                {
                    m_AnalogInfoList.Clear();
                    m_AnalogInfoList = analogInfo.ToList().ToList();
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// EEPROMパラメータ予兆検出:波形トレースデータデジタル入力情報取得
        /// </summary>
        /// <param name="compId"></param>
        /// <returns></returns>
        private bool GetIOTraceItems(uint compId)
        {
            // Same count-then-list flow for digital items, filling m_IOInfoList; the list keeps
            // its old content unless both calls succeed.
            bool bRet = false;
            ushort traceTypeNum = 0;

            // アサイン可能トレース別（アナログ，デジタル）数取得
            if (_functionServo.YeAnomalyDetectionGetIOTraceTypeNumberIF(compId, 1, ref traceTypeNum) == 1)
            {
                EvlavanServoTRACEIOTYPE[] ioInfo = new EvlavanServoTRACEIOTYPE[traceTypeNum];
                for (int i = 0; i < traceTypeNum; i++) ioInfo[i] = new EvlavanServoTRACEIOTYPE();
                // アサイン可能トレース別（アナログ，デジタル）毎の種類一覧取得
                if (_functionServo.YeAnomalyDetectionGetIOTraceTypeListIF(compId, 1, ref ioInfo) == 1)
                {
                    m_IOInfoList.Clear();
                    m_IOInfoList = ioInfo.ToList().ToList();
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// 最大トルク、過速度検出速度、過電流検出値取得
        /// </summary>
        /// <param name="compId"></param>
        /// <returns></returns>
        private bool SetMaxTrqcOsvelccMaxCur(uint compId)
        {
            // Reads four monitor values by fixed ID in sequence; the first three are required and
            // each must succeed before the next is read. The Acc read is optional: its failure
            // sets m_AccSensor to 0 and still returns true, although GetMonValFromFixedID has
            // already recorded the error. Example: if the overcurrent read fails, m_Maxtrqc and
            // m_Osvelcc are updated, m_Maxcur keeps its old value and false is returned.
            bool bRet = false;
            uint maxtrqc = 0, osvelcc = 0, maxcur = 0, accsensor = 0;

            // 最大トルク取得
            if (GetMonValFromFixedID(compId, 0x0001, ref maxtrqc))
            {
                m_Maxtrqc = maxtrqc;
                // 過速度検出速度取得
                if (GetMonValFromFixedID(compId, 0x0002, ref osvelcc))
                {
                    m_Osvelcc = osvelcc;
                    // 過電流検出値取得
                    if (GetMonValFromFixedID(compId, 0x1F53, ref maxcur))
                    {
                        m_Maxcur = maxcur;
                        if (GetMonValFromFixedID(compId, 0x1F70, ref accsensor)) //Acc
                        {
                            m_AccSensor = accsensor;
                        }
                        else
                        {
                            m_AccSensor = 0;
                        }
                        bRet = true;
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// 監視タイマ処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void M_Timer_Tick(object sender, EventArgs e)
        {
            // Runs on the Dispatcher thread each interval and only publishes an empty
            // StatusUpdatedEventArgs; subscribers decide what to refresh.
            var args = new StatusUpdatedEventArgs();
            _eventAggregator.GetEvent<StatusUpdatedEvent>().Publish(args);
        }

        /// <summary>
        /// モニタデータ アラーム有無取得関数
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="alarm"></param>
        /// <returns></returns>
        private bool GetMonitorData_Alarm(uint compId, ref uint alarm)
        {
            // Reads monitor fixed ID 0x000A through the direct monitor path, not through the
            // ParamID table.
            return GetMonValFromFixedID(compId, 0x000A, ref alarm);
        }

        /// <summary>
        /// モニタデータ アラーム有無取得関数
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="alarm"></param>
        /// <param name="alarmStr"></param>
        /// <returns></returns>
        private bool GetAlarmStatus(uint compId, uint alarm, ref string alarmStr)
        {
            // alarmStr is cleared first, so a failed lookup returns false with an empty string. On
            // success the text is code name, colon, space, name: a codename of "C1" and a name of
            // "N1" give "C1: N1".
            bool bRet = false;
            var alarminfo = new EvlavanServoALARMINFO();

            alarmStr = string.Empty;

            // 関数実行
            if (_functionServo.YeGetAlarmInfoIF(compId, alarm, ref alarminfo) != 1)
            {
                uint uiStatus = 0;
                _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                return bRet;
            }

            alarmStr = alarminfo.codename + ": " + alarminfo.name;
            bRet = true;
            return bRet;
        }

        /// <summary>
        /// モデルが保有する ParamID とスロット番号のペアを取得する
        /// </summary>
        /// <param name="compId">ComponentID</param>
        /// <returns></returns>
        private bool GetParmID(uint compId)
        {
            // Resolves the ParamID for each anomaly-detection fixed ID and caches it in
            // m_DicParmID, keyed by the fixed ID; each key equals the decimal number passed to the
            // driver, as the trailing comments show. IDs already cached are skipped, so a later
            // call makes driver calls only for the missing ones. The first failing lookup returns
            // false and keeps the entries resolved before it.
            bool bRet = false;
            uint uiParmID = 0;

            // *AnomalyDetectionモデルが保有する ParamID とスロット番号のペアを取得する
            //------------------------------------------------------------------------
            // 予兆検出機能管理モードパラメータ
            uiParmID = 0;
            // The table is keyed by fixed ID alone, not by component, so ParamIDs resolved for the
            // first compId are reused for every compId passed later, including after ChangeAxis.
            if (!m_DicParmID.ContainsKey(0x0834)) // 2100
            {
                if (_functionServo.YeGetUParaIDforFixedIDIF(compId, 2100, ref uiParmID) != 1)
                    return bRet;
                m_DicParmID.Add(0x0834, uiParmID);
            }

            // 予兆検出機能計測条件密度パラメータ
            uiParmID = 0;
            if (!m_DicParmID.ContainsKey(0x0835)) // 2101
            {
                if (_functionServo.YeGetUParaIDforFixedIDIF(compId, 2101, ref uiParmID) != 1)
                    return bRet;
                m_DicParmID.Add(0x0835, uiParmID);
            }

            // 予兆検出機能サンプル数選択パラメータ
            uiParmID = 0;
            if (!m_DicParmID.ContainsKey(0x0837)) // 2103
            {
                if (_functionServo.YeGetUParaIDforFixedIDIF(compId, 2103, ref uiParmID) != 1)
                    return bRet;
                m_DicParmID.Add(0x0837, uiParmID);
            }

            // 予兆検出機能最終データ動作時の記録パラメータ
            uiParmID = 0;
            if (!m_DicParmID.ContainsKey(0x0839)) // 2105
            {
                if (_functionServo.YeGetUParaIDforFixedIDIF(compId, 2105, ref uiParmID) != 1)
                    return bRet;
                m_DicParmID.Add(0x0839, uiParmID);
            }

            // 予兆検出機能波形トレース３前データパラメータ
            uiParmID = 0;
            if (!m_DicParmID.ContainsKey(0x083B)) // 2107
            {
                if (_functionServo.YeGetUParaIDforFixedIDIF(compId, 2107, ref uiParmID) != 1)
                    return bRet;
                m_DicParmID.Add(0x083B, uiParmID);
            }

            // 予兆検出機能波形トレース３後データパラメータ
            uiParmID = 0;
            if (!m_DicParmID.ContainsKey(0x083D)) // 2109
            {
                if (_functionServo.YeGetUParaIDforFixedIDIF(compId, 2109, ref uiParmID) != 1)
                    return bRet;
                m_DicParmID.Add(0x083D, uiParmID);
            }

            // 予兆検出機能波形トレース４前データパラメータ
            uiParmID = 0;
            if (!m_DicParmID.ContainsKey(0x083F)) // 2111
            {
                if (_functionServo.YeGetUParaIDforFixedIDIF(compId, 2111, ref uiParmID) != 1)
                    return bRet;
                m_DicParmID.Add(0x083F, uiParmID);
            }

            // 予兆検出機能計測条件台数パラメータ
            uiParmID = 0;
            if (!m_DicParmID.ContainsKey(0x0836)) // 2102
            {
                if (_functionServo.YeGetUParaIDforFixedIDIF(compId, 2102, ref uiParmID) != 1)
                    return bRet;
                m_DicParmID.Add(0x0836, uiParmID);
            }

            // 予兆検出機能計測条件待機時間ｔａパラメータ
            uiParmID = 0;
            if (!m_DicParmID.ContainsKey(0x0838)) // 2104
            {
                if (_functionServo.YeGetUParaIDforFixedIDIF(compId, 2104, ref uiParmID) != 1)
                    return bRet;
                m_DicParmID.Add(0x0838, uiParmID);
            }

            // 予兆検出機能材料番号選択情報パラメータ
            uiParmID = 0;
            if (!m_DicParmID.ContainsKey(0x083A)) // 2106
            {
                if (_functionServo.YeGetUParaIDforFixedIDIF(compId, 2106, ref uiParmID) != 1)
                    return bRet;
                m_DicParmID.Add(0x083A, uiParmID);
            }

            // 予兆検出機能データ設定名選択情報パラメータ
            uiParmID = 0;
            if (!m_DicParmID.ContainsKey(0x083C)) // 2108
            {
                if (_functionServo.YeGetUParaIDforFixedIDIF(compId, 2108, ref uiParmID) != 1)
                    return bRet;
                m_DicParmID.Add(0x083C, uiParmID);
            }

            // 予兆検出機能計測条件ポジションパラメータ
            uiParmID = 0;
            if (!m_DicParmID.ContainsKey(0x083E)) // 2110
            {
                if (_functionServo.YeGetUParaIDforFixedIDIF(compId, 2110, ref uiParmID) != 1)
                    return bRet;
                m_DicParmID.Add(0x083E, uiParmID);
            }

            // 予兆検出機能波形トレース番号４後データパラメータ
            uiParmID = 0;
            if (!m_DicParmID.ContainsKey(0x0840)) // 2112
            {
                if (_functionServo.YeGetUParaIDforFixedIDIF(compId, 2112, ref uiParmID) != 1)
                    return bRet;
                m_DicParmID.Add(0x0840, uiParmID);
            }
            // Reached only when all thirteen fixed IDs from 2100 to 2112 are in the table.
            bRet = true;

            return bRet;
        }

        /// <summary>
        /// モデルが保有する ParamID とスロット番号のペアを基に EEPROM から設定値を読み出す
        /// </summary>
        /// <param name="compId">対象とする ComponentID</param>
        /// <param name="paramIDList">取得するパラメータ ID のリスト</param>
        /// <param name="valueInfo">取得した値が格納されるリスト</param>
        /// <returns></returns>
        private bool ReadServoValue(uint compId, List<uint> paramIDList, ref List<uint> valueInfo, bool setError = true)
        {
            // Reads a list of ParamIDs as one batch: register the request, poll its completion
            // with no delay, then copy the results. Values are appended to valueInfo, so the list
            // must start empty to hold only this read. A failure to register or poll returns false
            // and adds nothing.
            bool bRet = false;
            bool bFailed = false;
            int Cnt = 0;
            int resCnt = 0;
            ushort IsProcessingBatch = 1;   // リクエストリストバッチ処理の処理状態 (初期値：進行中)
            ushort processingState = (ushort)ExcutiveStatus.WAIT;    // リクエストリストバッチ処理と取得関数の実行状態
            uint[] AP_ParamIDList;                 // パラメータID配列
            IntPtr AP_OldValue = new IntPtr();     // 変更前設定値
            IntPtr AP_NewValue = new IntPtr();     // 変更後設定値
            EvlavanServoPRMVALUEINFO[] AP_RetValue;       // 値読み取り戻り値
            EvlavanServoMONITOR_STATUS monStatus = new EvlavanServoMONITOR_STATUS();    // 戻り値

            // An empty paramIDList is not special-cased: a batch of 0 elements is registered and,
            // on COMPLETION, nothing is added. Cnt is cast to ushort for the driver, so an element
            // count above 65535 wraps.
            Cnt = paramIDList.Count; // リクエスト数
            AP_ParamIDList = new uint[Cnt];   // 最少を指定
            AP_RetValue = new EvlavanServoPRMVALUEINFO[Cnt];
            for (int i = 0; i < Cnt; i++)
            {
                AP_RetValue[i] = new EvlavanServoPRMVALUEINFO(); //instance
                AP_ParamIDList[i] = paramIDList[i];
            }

            // リクエストリストをバッチ処理に回して登録する
            {
                // The same function ID, IDM_SIGMA_ANOMALYDETECTION, is passed when registering the
                // batch and when polling it.
                if (_functionServo.YeGetPrmValueBatchIF(compId,
                    IDM_SIGMA_ANOMALYDETECTION,       // ファンクション識別番号（処理ID）
                                              0,              // 履歴番号
                                              0, //0xffff/0,       // パラメータ番号 or スロット番号
                                              (ushort)Cnt,            // リクエストエレメント数
                                              ref AP_ParamIDList,     // ParamID配列~~
                                              ref AP_OldValue,        // 変更前も（使わず
                                              ref AP_NewValue) != 1)  // 新パラメータ値（使わず）
                {
                    uint uiStatus = 0;
                    _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                    _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                    return bRet;
                }
            }

            // バッチ処理ステータス監視
            do
            {
                // メモリ初期化
                monStatus = null;
                // A new status object is created for each poll, so no field from the previous poll
                // carries into this one.
                monStatus = new EvlavanServoMONITOR_STATUS();

                if (_functionServo.YeGetPrmValueBatchCompleteIF(compId, IDM_SIGMA_ANOMALYDETECTION, ref monStatus, ref processingState) != 1)
                {
                    uint uiStatus = 0;
                    _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                    _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                    IsProcessingBatch = 0;
                    bFailed = true;
                    break;
                }

                // WAIT and EXECUTION continue polling; COMPLETION ends it successfully; ERROR and
                // any other status end it as failed, recording a communication-status error only
                // when setError is true. A failure of the poll call itself records the last driver
                // error regardless of setError.
                switch (monStatus.execute_status)
                {
                    case (ushort)ExcutiveStatus.WAIT:
                    case (ushort)ExcutiveStatus.EXECUTION:
                        IsProcessingBatch = 1;
                        break;
                    case (ushort)ExcutiveStatus.COMPLETION:
                        IsProcessingBatch = 0; // 読み取り完了
                        break;
                    case (ushort)ExcutiveStatus.ERROR:
                    default:
                        IsProcessingBatch = 0;
                        bFailed = true;
                        if (setError)
                        {
                            _errorService.SetCommStatusError(compId, (ExcutiveStatus)monStatus.execute_status);
                        }
                        break;
                }
            } while (IsProcessingBatch == 1);

            if (!bFailed)
            {
                // Copies the batch results into AP_RetValue. It runs only when polling did not hit
                // an error status and the complete-poll call itself did not fail.
                _functionServo.YeGetPrmValueBatchCopyIF(AP_OldValue, AP_NewValue, ref AP_RetValue);

                // 戻り値取得回数算出
                resCnt = 0;
                // With COMPLETION all Cnt values are taken; otherwise values are counted up to,
                // not including, the entry whose ParamID equals monStatus.data. Example: ParamIDs
                // [p1, p2, p3] with data p2 give resCnt 1, so only p1's value is added.
                if (monStatus.execute_status == (ushort)ExcutiveStatus.COMPLETION)
                {
                    resCnt = Cnt;
                }
                else
                {
                    for (int i = 0; i < Cnt; i++)
                    {
                        if (AP_ParamIDList[i] == monStatus.data)
                            break;
                        resCnt++;
                    }
                }

                // 取得値書き込み
                for (int i = 0; i < resCnt; i++)
                {
                    valueInfo.Add(AP_RetValue[i].lValue);
                }
                if (AP_RetValue != null)
                {
                    AP_RetValue = null;
                }

                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// モデルが保有する ParamID とスロット番号のペアを基に 更新パラメータ（でmemAMM)にPC上に仮想展開されたEEPROMに設定値を書き込む
        /// </summary>
        /// <param name="compId">ComponentID</param>
        /// <param name="listWriteParam">書き込む値を保有するリスト</param>
        /// <returns></returns>
        private bool WriteServoValue(uint compId, List<ItemWriteParm> listWriteParam, bool setError = true)
        {
            // Writes the given ParamID/value pairs as one batch and polls until the batch leaves
            // WAIT or EXECUTION. A null or empty list returns false without any driver call or
            // error record.
            bool retBln = false;
            EvlavanServoMONITOR_STATUS monStatus;
            EvlavanServoPRMVALUEINFO[] WriteValue;
            uint[] AP_ParamIDList;
            ushort cnt = 0;
            ushort IsProcessingBatch = 1;   // リクエストリストバッチ処理の処理状態（初期値：進行中)
            ushort processingState = (ushort)ExcutiveStatus.WAIT;    // リクエストリストバッチ処理と取得関数の実行状態
            ushort processingData = 0;
            IntPtr AP_OldValue = new IntPtr(); // 変更前設定値
            IntPtr AP_NewValue = new IntPtr(); // 変更後設定値
            bool bFailed = false;

            if (listWriteParam != null && listWriteParam.Count != 0)
            {
                // The count is narrowed to ushort; with more than 65535 entries it wraps, and the
                // arrays and the fill loop below follow the wrapped count.
                cnt = (ushort)listWriteParam.Count;
                AP_ParamIDList = new uint[cnt];
                WriteValue = new EvlavanServoPRMVALUEINFO[cnt];

                // リクエストリストをバッチ処理に回して登録する
                for (ushort j = 0; j < cnt; j++)
                {
                    WriteValue[j] = new EvlavanServoPRMVALUEINFO();
                    AP_ParamIDList[j] = listWriteParam[j].ParamID;
                    WriteValue[j].lValue = listWriteParam[j].Value;
                }

                if (_functionServo.YeSetPrmValueBatchIF(compId,
                    IDM_SIGMA_ANOMALYDETECTION, // ファンクション識別番号（処理ID）
                                              0,        // 履歴番号
                                              0,        // パラメータ番号 or スロット番号
                                              cnt,      // リクエストエレメント数
                                              ref AP_ParamIDList,  // ParamID配列                要求リストの　ParamIDリスト
                                              ref WriteValue,      // 新パラメータ値             新値のリスト
                                              ref AP_OldValue,     // 変更前も（使わず
                                              ref AP_NewValue) != 1)// 新パラメータ値（使わず）
                {
                    uint uiStatus = 0;
                    _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                    _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                    return retBln;
                }

                // バッチ処理ステータス監視
                do
                {
                    monStatus = null;
                    monStatus = new EvlavanServoMONITOR_STATUS();

                    // Polls with no delay or timeout until the status leaves UNUSED or RUN, or the
                    // poll call fails. A failed poll call sets bFailed, so it returns false.
                    if (_functionServo.YeSetPrmValueBatchCompleteIF(compId,
                        IDM_SIGMA_ANOMALYDETECTION, // ファンクション識別番号（処理ID）
                                                  ref monStatus,
                                                  ref processingState,
                                                  ref processingData) != 1)
                    {
                        uint uiStatus = 0;
                        _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                        _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                        IsProcessingBatch = 0;
                        bFailed = true;
                        break;
                    }

                    switch (monStatus.execute_status)
                    {
                        case (ushort)ExcutiveStatus.WAIT:
                        case (ushort)ExcutiveStatus.EXECUTION:
                            IsProcessingBatch = 1;
                            break;
                        case (ushort)ExcutiveStatus.COMPLETION:
                            IsProcessingBatch = 0; // 読み取り完了
                            break;
                        case (ushort)ExcutiveStatus.ERROR:
                        default:
                            IsProcessingBatch = 0;
                            bFailed = true;
                            if (setError)
                            {
                                _errorService.SetCommStatusError(compId, (ExcutiveStatus)monStatus.execute_status);
                            }
                            break;
                    }
                } while (IsProcessingBatch == 1);

                // Success requires the poll to end on COMPLETION; the written values are not read
                // back.
                if (!bFailed)
                {
                    if (WriteValue != null)
                    {
                        WriteValue = null;
                    }

                    retBln = true;
                }
            }
            return retBln;
        }

        /// <summary>
        /// EEPROMパラメータ予兆検出:加減速処理設定値のみ対応する 軸名称を取得（引数で、ONLINEかOFFLINEのいずれで使用するか指定する。）
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="isOnline"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool GetAxisName(uint compornentId, bool isOnline, ref string name)
        {
            // Ignores isOnline and always returns true; the name comes from GetMotorTypeName for
            // the current execution mode.
            name = _productInfoService.GetMotorTypeName(_interprocComService.AppExecMode, compornentId);
            return true;
        }
        #endregion

        /// <summary>
        /// EEPROMパラメータ予兆検出動作許可判定メソッド
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="value"></param>
        /// <param name="setError"></param>
        /// <returns></returns>
        public bool GetAnomalyDetectionFuncSetting(uint compId, ref uint value, bool setError = true)
        {
            // Locates the parameter and digit that hold nibble switch 532, then reads that
            // parameter and extracts the hexadecimal digit. The two info lookups record errors on
            // failure regardless of setError; setError governs only the final value read. A
            // failure of YeGetPrmInfoIF also ends the method with false.
            bool retflg = false;
            uint prm_id = 0;
            uint rawValue = 0;
            var nibbleInfo = new EvlavanServoNIBBLEPRM_INFO();
            var prmInfo = new EvlavanServoPRMINFO();

            // 引数規定のニブルスイッチ情報取得
            if (_functionServo.YeGetNibbleSwitchInfoIF(compId, 532, ref nibbleInfo) != 1)
            {
                uint uiStatus = 0;
                _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                return retflg;
            }
            prm_id = nibbleInfo.prm_id; // 機能有効無効のあるパラメータ

            // 機能有効無効判定式取得
            if (_functionServo.YeGetPrmInfoIF(compId, prm_id, ref prmInfo) != 1)
            {
                uint uiStatus = 0;
                _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                return retflg;
            }

            // パラメータ値取得
            rawValue = 0;
            if (_functionServo.YeGetPrmValueIF(compId, 0, prm_id, ref rawValue) != 1)
            {
                if (setError)
                {
                    uint uiStatus = 0;
                    _functionServo.YeGetLastErrorIF(ref uiStatus); //最終状態を取得する
                    _errorService.SetError(compId, uiStatus); //最終エラーをセット
                }
                return retflg;
            }

            // Digit n occupies bits 4n to 4n+3, because the shift binds tighter than &. Example:
            // rawValue 0x1234 with digit 2 shifts right by 8 to 0x12 and masks to 2.
            value = (ushort)(rawValue >> nibbleInfo.digit * 4 & 0xF);
            retflg = true;

            return retflg;
        }

        /// <summary>
        /// 予兆検出機能動作許可情報書き込み
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="uNewDigitVal"></param>
        /// <param name="setError"></param>
        /// <returns></returns>
        public bool SetAnomalyDetectionFuncSetting(uint compId, uint uNewDigitVal, bool setError = true)
        {
            // Reads the current parameter as GetAnomalyDetectionFuncSetting does, replaces one
            // digit and writes the result back. The write goes through WriteParmValFromFixedID
            // with fixed ID 0x0834, so it uses the ParamID cached in m_DicParmID rather than
            // prm_id, and returns false if that key was never resolved.
            bool retflg = false;
            uint prm_id = 0; // 機能有効無効のあるパラメータ
            uint rawValue = 0;
            var nibbleInfo = new EvlavanServoNIBBLEPRM_INFO();
            var prmInfo = new EvlavanServoPRMINFO();
            uint iNewVal = 0;

            // 引数規定のニブルスイッチ情報取得
            if (_functionServo.YeGetNibbleSwitchInfoIF(compId, 532, ref nibbleInfo) != 1)
            {
                uint uiStatus = 0;
                _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                return retflg;
            }
            prm_id = nibbleInfo.prm_id;

            // 機能有効無効判定式取得
            if (_functionServo.YeGetPrmInfoIF(compId, prm_id, ref prmInfo) != 1)
            {
                uint uiStatus = 0;
                _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                return retflg;
            }

            // パラメータ値取得
            rawValue = 0;
            if (_functionServo.YeGetPrmValueIF(compId, 0, prm_id, ref rawValue) != 1)
            {
                if (setError)
                {
                    uint uiStatus = 0;
                    _functionServo.YeGetLastErrorIF(ref uiStatus); //最終状態を取得する
                    _errorService.SetError(compId, uiStatus); //最終エラーをセット
                }
                return retflg;
            }

            // Clears the target digit, ORs in the new one and keeps the low 16 bits. Example:
            // rawValue 0x1234, digit 1, uNewDigitVal 7: 0x1234 & ~0xF0 = 0x1204, OR 0x70 = 0x1274.
            // uNewDigitVal is not masked, so any bits above its low four also set bits of higher
            // digits.
            iNewVal = (ushort)((ushort)rawValue & ~(0x000Fu << (nibbleInfo.digit * 4)) | (uNewDigitVal << (nibbleInfo.digit * 4)));
            retflg = WriteParmValFromFixedID(compId, 0x0834, iNewVal);

            return retflg;
        }

        /// <summary>
        /// 予兆検出アラーム情報取得
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="alarmInfo"></param>
        /// <returns></returns>
        public bool GetAlarmAnomalyDetection(uint compId, ref EvlavanServoALARMINFO alarmInfo)
        {
            // Reads the alarm monitor; a failure here returns false without recording an error.
            // The alarm number is taken from monstatus.data only when the status is EXECUTION or
            // COMPLETION; otherwise it stays 0 and cannot match.
            bool bRet = false;
            uint alarm = 0;
            var monstatus = new EvlavanServoMONITOR_STATUS();

            // モニタデータ更新
            if (_functionServo.YeGetAlarmMonitorIF(compId, ref monstatus) != 1)
            {
                return bRet;
            }
            uint iAlarmFlg = monstatus.execute_status;
            if ((iAlarmFlg == (uint)ExcutiveStatus.EXECUTION) ||
                (iAlarmFlg == (uint)ExcutiveStatus.COMPLETION))
            {
                alarm = monstatus.data;
            }
            // Comparing the decimal string with "11111" is the same as alarm == 11111. For data
            // 11111 the alarm info is fetched into a fresh alarmInfo, and true is returned only if
            // that lookup returns 1.
            if (alarm.ToString().Equals("11111"))// 11111はドライバ予兆検知ファンクションであることを示し情報公開レベルで変更ないものになる
            {
                alarmInfo = new EvlavanServoALARMINFO();
                if (_functionServo.YeGetAlarmInfoIF(compId, alarm, ref alarmInfo) == 1)
                {
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// トレース実行許可情報読込処理
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="value"></param>
        /// <param name="setError"></param>
        /// <returns></returns>
        public bool GetWaringTraceExecuteSwitch(uint compId, ref uint value, bool setError = true)
        {
            // Same read-and-extract flow as GetAnomalyDetectionFuncSetting, for nibble switch 533.
            bool retflg = false;

            uint prm_id = 0;
            uint rawValue = 0;
            var nibbleInfo = new EvlavanServoNIBBLEPRM_INFO();
            var prmInfo = new EvlavanServoPRMINFO();

            // 引数規定のニブルスイッチ情報取得
            if (_functionServo.YeGetNibbleSwitchInfoIF(compId, 533, ref nibbleInfo) != 1)
            {
                uint uiStatus = 0;
                _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                return retflg;
            }
            prm_id = nibbleInfo.prm_id;

            // 機能有効無効判定式取得
            if (_functionServo.YeGetPrmInfoIF(compId, prm_id, ref prmInfo) != 1)
            {
                uint uiStatus = 0;
                _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                return retflg;
            }

            // パラメータ値取得
            rawValue = 0;
            if (_functionServo.YeGetPrmValueIF(compId, 0, prm_id, ref rawValue) != 1)
            {
                if (setError)
                {
                    uint uiStatus = 0;
                    _functionServo.YeGetLastErrorIF(ref uiStatus); //最終状態を取得する
                    _errorService.SetError(compId, uiStatus); //最終エラーをセット
                }
                return retflg;
            }

            value = (ushort)(rawValue >> nibbleInfo.digit * 4 & 0xF);
            retflg = true;

            return retflg;
        }

        /// <summary>
        /// トレース実行許可情報書き込み処理
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="uNewDigitVal"></param>
        /// <param name="setError"></param>
        /// <returns></returns>
        public bool SetWaringTraceExecuteSwitch(uint compId, uint uNewDigitVal, bool setError = true)
        {
            // Same read-modify-write flow as SetAnomalyDetectionFuncSetting, for nibble switch
            // 533; it too writes through the ParamID cached for fixed ID 0x0834.
            bool retflg = false;
            uint prm_id = 0;
            uint rawValue = 0;
            var nibbleInfo = new EvlavanServoNIBBLEPRM_INFO();
            var prmInfo = new EvlavanServoPRMINFO();
            int iNewVal = 0;

            // 引数規定のニブルスイッチ情報取得
            if (_functionServo.YeGetNibbleSwitchInfoIF(compId, 533, ref nibbleInfo) != 1)
            {
                uint uiStatus = 0;
                _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                return retflg;
            }
            prm_id = nibbleInfo.prm_id;

            // 機能有効無効判定式取得
            if (_functionServo.YeGetPrmInfoIF(compId, prm_id, ref prmInfo) != 1)
            {
                uint uiStatus = 0;
                _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                return retflg;
            }

            // パラメータ値取得
            rawValue = 0;
            if (_functionServo.YeGetPrmValueIF(compId, 0, prm_id, ref rawValue) != 1)
            {
                if (setError)
                {
                    uint uiStatus = 0;
                    _functionServo.YeGetLastErrorIF(ref uiStatus); //最終状態を取得する
                    _errorService.SetError(compId, uiStatus); //最終エラーをセット
                }
                return retflg;
            }
            iNewVal = (int)rawValue;
            // XOR with 0xFFFF builds a 16-bit mask with the target digit cleared, so bits of
            // rawValue above bit 15 are dropped too. Example: digit 2 gives 0xFFFF ^ 0x0F00 =
            // 0xF0FF; rawValue 0x1234 becomes 0x1034, and uNewDigitVal 5 then gives 0x1534.
            iNewVal = iNewVal & (0xFFFF ^ (0x0F << (nibbleInfo.digit * 4)));
            iNewVal = iNewVal | ((int)uNewDigitVal << (nibbleInfo.digit * 4));
            retflg = WriteParmValFromFixedID(compId, 0x0834, (uint)iNewVal);

            return retflg;
        }

        /// <summary>
        /// EEPROMパラメータ予兆検出 リアルタイムデータ取得アクセスカウンタ取得処理
        /// （スレッドと分離但し、中の処理に（スレッド）非同期で修正）
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="accessCounter"></param>
        /// <param name="bDispErr"></param>
        /// <returns></returns>
        public bool GetAnomalyDetectionTraceHeaderAccessCounter(uint compId, ref uint accessCounter, bool bDispErr = true)
        {
            // Runs the stop, transfer and restart sequence synchronously on the calling thread,
            // then reads the header access counter. A failed stop returns false before any
            // transfer; a failed transfer skips both the restart and the counter read.
            bool retflg = false;

            // データ取得前にトレースを強制終了させるようリクエスト
            if (_functionServo.YeAnomalyDetectionRequestTraceStopIF(compId) != 1)
            {
                if (bDispErr)
                {
                    uint uiStatus = 0;
                    _functionServo.YeGetLastErrorIF(ref uiStatus);
                    _errorService.SetError(compId, uiStatus);
                }
                return retflg;
            }
            // 最新のトレースデータ転送 処理実施
            uint status = 0;
            if (TransLatestAnomalyDetectionTraceData(compId, bDispErr, ref status))
            {
                // 強制終了させていたトレースを再開するようリクエスト
                if (_functionServo.YeAnomalyDetectionRequestTraceStartIF(compId) != 1)
                {
                    if (bDispErr)
                    {
                        uint uiStatus = 0;
                        _functionServo.YeGetLastErrorIF(ref uiStatus);
                        _errorService.SetError(compId, uiStatus);
                    }
                    // Writes the same shared result field as GetLatestAnomalyDetectionThread,
                    // although this method reports through its return value and publishes no
                    // event.
                    m_Ret_GetLatestAnomalyDetection = -1;
                    return retflg;
                }

                // The counter is read after the trace has been restarted.
                if (_functionServo.YeAnomalyDetectionGetTraceHeaderAccessCounterIF(compId, ref accessCounter) != 1)
                {
                    if (bDispErr)
                    {
                        uint uiStatus = 0;
                        _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                        _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                    }
                    return retflg;
                }
                retflg = true;
            }

            return retflg;
        }

        /// <summary>
        /// EEPROMパラメータサンプリング周期情報取得処理
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="samplingtime"></param>
        /// <param name="bDispErr"></param>
        /// <returns></returns>
        public bool GetAnomalyDetectionSamplingTime(uint compId, ref uint samplingtime, bool bDispErr = true)
        {
            // samplingtime is meaningful only when true is returned; bDispErr false suppresses
            // error recording.
            bool retflg = false;
            if (_functionServo.YeAnomalyDetectionGetSamplingTimeIF(compId, ref samplingtime) != 1)
            {
                if (bDispErr)
                {
                    uint uiStatus = 0;
                    _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                    _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                }
                return retflg;
            }
            retflg = true;
            return retflg;
        }

        /// <summary>
        /// EEPROMパラメータサンプル数情報取得
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="counter"></param>
        /// <param name="bDispErr"></param>
        /// <returns></returns>
        public bool GetAnomalyDetectionSpecimenCounter(uint compId, ref uint counter, bool bDispErr = true)
        {
            // Same pattern for the sample counter: true only when the driver returns 1.
            bool retflg = false;
            if (_functionServo.YeAnomalyDetectionGetSpecimenCounterIF(compId, ref counter) != 1)
            {
                if (bDispErr)
                {
                    uint uiStatus = 0;
                    _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                    _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                }
                return retflg;
            }
            retflg = true;
            return retflg;
        }

        /// <summary>
        /// 予兆検出 リアルタイムデータ保存完了の判定処理
        /// </summary>
        /// <param name="compId"></param>
        /// <param name="bDispErr"></param>
        /// <returns></returns>
        public bool CheckOutputAnomalyDetectionTraceData(uint compId, bool bDispErr = true)
        {
            // Returns the readiness flag from the driver. A failed call returns whatever bReady
            // holds afterwards, and it starts false, so the result alone does not tell a failure
            // from not ready.
            bool bReady = false;
            if (_functionServo.YeAnomalyDetectionCheckUpdateConditionsIF(compId, ref bReady) != 1)
            {
                if (bDispErr)
                {
                    uint uiStatus = 0;
                    _functionServo.YeGetLastErrorIF(ref uiStatus);  //最終状態を取得する
                    _errorService.SetError(compId, uiStatus);    //最終エラーをセット
                }
                return bReady;
            }
            return bReady;
        }

        /// <summary>
        /// ソフトウェアバージョン取得（共通IFにて汎用性を持たせる）
        /// </summary>
        /// <param name="softver"></param>
        /// <returns></returns>
        public bool GetSoftVER(ref uint softver)
        {
            // Reads the software version for m_AxisCompID, the axis set by InitModel or
            // ChangeAxis; before either has run, the field's initial uint.MaxValue is passed.
            bool retflg = false;
            // A result of 1 returns true; any other result returns false.
            if (_functionServo.YeGetProductValueIF(m_AxisCompID, (uint)ProductTypeId.GPV_SVVERSION, ref softver) == 1)
            {
                retflg = true;
                return retflg;
            }
            return retflg;
        }

        /// <summary>
        /// 真のサーボIDを取得する
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        public bool GetExAddress(uint compornentId, ref string address)
        {
            bool retflg = false;

            // Delegates to the product info service, which fills address and decides the result.
            retflg = _productInfoService.GetExAddress(compornentId, ref address);

            return retflg;
        }

        #region IDisposable Support
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Cleanup runs once; later calls do nothing. Only the disposing path releases
            // anything, and this class has no finalizer, so cleanup happens only through
            // Dispose().
            if (!disposedValue)
            {
                if (disposing)
                {
                    // ------ Managedリソースを解放 ------
                    // タイマーを廃棄
                    if (m_Timer != null)
                    {
                        m_Timer.Stop();
                        // Removing the handler and dropping the timer stops further
                        // StatusUpdatedEvent publishing from this model.
                        m_Timer.Tick -= M_Timer_Tick;
                        m_Timer = null;
                    }
                    if (m_DicParmID != null)
                    {
                        m_DicParmID.Clear();
                    }
                    // After this, methods that use m_DicParmID (fixed-ID reads and writes and
                    // GetParmID) throw NullReferenceException, so the model must not be used after
                    // Dispose.
                    m_DicParmID = null;

                }
                disposedValue = true;
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion IDisposable Support
    }
}
