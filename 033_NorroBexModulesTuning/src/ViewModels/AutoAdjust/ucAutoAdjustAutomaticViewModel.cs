/*
 * Runs one automatic tuning on an axis in the mode that SetInit received, watches the drive for
 * completion and shows the tuned parameters. SetInit must run first, since m_OrderCommViewNo picks
 * which model calls every later method makes: Nashi_Comm uses the advanced tuning II calls, and
 * other modes use AAT-EX, with Inertia_Edit also starting a program JOG drive. OnStartAjst starts
 * the run through StartAjst and then polls CheckAjstComplete from a 100 ms DispatcherTimer until
 * the drive reports executed or failed. Run state is kept in IC.m_execStatus and
 * IC.m_execPrgJogStatus, which AbortAjst reads to decide what to stop. ReturnParamValue writes the
 * recorded old_data values back through the model.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.Models.AutoAdjust;

namespace NorroBex.Modules.Tuning.ViewModels.AutoAdjust
{
    /// <summary>
    /// 自動調整 実行画面 ViewModel クラス。
    /// 条件画面で選んだモードで調整を実行し（指令入力なし:アドバンストチューニングⅡ、指令入力あり:AAT-EX、
    /// プログラムJOG:AAT-EX＋プログラムJOG運転）、完了を監視して調整結果を表示する。
    /// </summary>
    public class ucAutoAdjustAutomaticViewModel : AutoAdjustBaseViewModel, IDisposable
    {
        #region 定数
        /// <summary>
        /// CheckAjstComplete returns one of these codes, and OnStartAjst reads the same values from
        /// IC.m_execStatus to decide whether its button starts a run or aborts one.
        /// </summary>
        private const int EXEC_STATUS_NOT_RUN = 0;
        private const int EXEC_STATUS_RUNNING = 2;
        private const int EXEC_STATUS_CALCULATED = 3;
        /// <summary>
        /// BUSY is stored only after PrgJogStartDrive succeeds, and AbortAjst halts the JOG drive
        /// only while this status is BUSY.
        /// </summary>
        private const int PRGJOG_STATUS_NOT_RUN = 0;
        private const int PRGJOG_STATUS_BUSY = 2;
        #endregion

        /// <summary>
        /// Resource base name passed to GetResourceString for the status texts.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";

        /// <summary>ウィザード共通データ</summary>
        private ItemCom IC;

        /// <summary>条件画面で選んだモード（ControlState）</summary>
        private int m_OrderCommViewNo;

        /// <summary>完了監視タイマ</summary>
        private DispatcherTimer m_Timer;

        #region プロパティ

        private bool _IsServoOn;
        /// <summary>サーボオン状態</summary>
        public bool IsServoOn
        {
            get { return _IsServoOn; }
            set { SetProperty(ref _IsServoOn, value); }
        }

        private bool _IsStartAjst;
        /// <summary>調整実行中</summary>
        public bool IsStartAjst
        {
            get { return _IsStartAjst; }
            set { SetProperty(ref _IsStartAjst, value); }
        }

        /// <summary>
        /// SetInit sets this true when the servo is on or when the servo button is disabled
        /// (Ari_Comm). After that only a successful servo toggle changes it.
        /// </summary>
        private bool _EnabledStartAjst;
        /// <summary>調整開始ボタン有効</summary>
        public bool EnabledStartAjst
        {
            get { return _EnabledStartAjst; }
            set { SetProperty(ref _EnabledStartAjst, value); }
        }

        private bool _EnabledServoOn;
        /// <summary>サーボオンボタン有効（指令入力ありは上位装置がサーボオンする）</summary>
        public bool EnabledServoOn
        {
            get { return _EnabledServoOn; }
            set { SetProperty(ref _EnabledServoOn, value); }
        }

        /// <summary>
        /// Used only in Inertia_Edit mode, where StartAjst casts it to uint as the drive direction
        /// for PrgJogStartDrive.
        /// </summary>
        private int _DirectionRotation;
        /// <summary>プログラムJOGの運転方向</summary>
        public int DirectionRotation
        {
            get { return _DirectionRotation; }
            set { SetProperty(ref _DirectionRotation, value); }
        }

        private string _StatusText = string.Empty;
        /// <summary>実行状態の表示</summary>
        public string StatusText
        {
            get { return _StatusText; }
            set { SetProperty(ref _StatusText, value); }
        }

        /// <summary>
        /// The list is replaced rather than edited, because a plain List raises no change notice of
        /// its own and only the setter tells the grid to refresh.
        /// </summary>
        private List<ItemGridEditPrm> _ResultList = new List<ItemGridEditPrm>();
        /// <summary>調整パラメータ（調整前→調整後）</summary>
        public List<ItemGridEditPrm> ResultList
        {
            get { return _ResultList; }
            set { SetProperty(ref _ResultList, value); }
        }

        /// <summary>サーボオン／オフ</summary>
        public ICommand CommandServoOn { get; private set; }

        /// <summary>調整開始／中止</summary>
        public ICommand CommandStartAjst { get; private set; }

        #endregion

        public ucAutoAdjustAutomaticViewModel(IUnityContainer container, uint axisCompID, AutoAdjustWizardModel dataM, ItemCom ic, TuningsAjstViewModel ajstVm)
        {
            m_container = container;
            m_resourceService = m_container.Resolve<IResourceService>();
            m_functionServo = m_container.Resolve<IFunctionServo>();
            m_msgboxService = m_container.Resolve<IMessageBoxService>();
            m_errorService = m_container.Resolve<IErrorService>();

            m_AxisCompID = axisCompID;
            m_DataModel = dataM;
            IC = ic;

            // Neither command has a can-execute check, so each handler guards itself, for example
            // OnServoOn returns while IsStartAjst is true.
            CommandServoOn = new DelegateCommand(OnServoOn);
            CommandStartAjst = new DelegateCommand(OnStartAjst);
        }

        /// <summary>
        /// 画面表示の初期化
        /// </summary>
        public void SetViewInit()
        {
            // Stopping the timer ends only the polling. A run already started on the drive is not
            // aborted here.
            StopTimer();
            IsServoOn = false;
            IsStartAjst = false;
            EnabledStartAjst = false;
            EnabledServoOn = false;
            StatusText = string.Empty;
            ResultList = new List<ItemGridEditPrm>();
        }

        /// <summary>
        /// 初期設定（条件画面で選んだモードで表示する）
        /// </summary>
        /// <param name="orderCommViewNo">条件画面のモード（ControlState）</param>
        public void SetInit(int orderCommViewNo)
        {
            SetViewInit();
            m_OrderCommViewNo = orderCommViewNo;
            // The servo button is enabled in every mode except Ari_Comm.
            EnabledServoOn = (orderCommViewNo != (int)ControlState.Ari_Comm);
            IsServoOn = m_DataModel.GetServoOn(m_AxisCompID, false);
            // Example: in Ari_Comm with the servo off, EnabledServoOn is false, so
            // EnabledStartAjst = false || true = true.
            EnabledStartAjst = IsServoOn || !EnabledServoOn;
            // Shows the current old_data values without reading the servo, so the grid has no "->"
            // entries before a run.
            ShowResult(false);
        }

        /// <summary>
        /// サーボオン／オフを切り替える
        /// </summary>
        private void OnServoOn()
        {
            uint monitor = 0;
            bool ret;
            // The servo state cannot be toggled while an adjustment runs.
            if (IsStartAjst)
            {
                return;
            }
            if (m_OrderCommViewNo == (int)ControlState.Inertia_Edit)
            {
                // Program JOG mode switches the servo through the JOG calls, and every other mode
                // uses the advanced tuning calls.
                ret = IsServoOn ? m_DataModel.PrgJogServoOff(m_AxisCompID, ref monitor) : m_DataModel.PrgJogServoOn(m_AxisCompID, ref monitor);
            }
            else
            {
                ret = IsServoOn ? m_DataModel.AdvTune2ServoOff(m_AxisCompID, ref monitor) : m_DataModel.AdvTuneServoOn(m_AxisCompID, ref monitor);
            }
            // On success the state is read back from the drive instead of being toggled locally,
            // and the start button follows it. On failure nothing changes.
            if (ret)
            {
                IsServoOn = m_DataModel.GetServoOn(m_AxisCompID, false);
                EnabledStartAjst = IsServoOn;
            }
        }

        /// <summary>
        /// 調整を開始する（実行中は中止する）
        /// </summary>
        private void OnStartAjst()
        {
            // The same button toggles between start and abort. The decision rests on
            // IC.m_execStatus, not on IsStartAjst.
            if (IC.m_execStatus == EXEC_STATUS_RUNNING)
            {
                AbortAjst();
                return;
            }
            // If StartAjst fails, no state changes and no timer is created.
            if (StartAjst())
            {
                IC.m_execStatus = EXEC_STATUS_RUNNING;
                IsStartAjst = true;
                StatusText = m_resourceService.GetResourceString(_resxName, "MSG_MAIN_RUNNING");
                // A new timer is made for each run. StopTimer drops it when the run ends, aborts
                // or the object is disposed.
                m_Timer = new DispatcherTimer();
                m_Timer.Interval = TimeSpan.FromMilliseconds(100);
                m_Timer.Tick += Timer_Tick;
                m_Timer.Start();
            }
        }

        /// <summary>
        /// モードに応じた調整の実行開始
        /// </summary>
        public bool StartAjst()
        {
            uint status = 0;
            // Advanced tuning II is given the move distance from the condition settings, cast to
            // uint.
            if (m_OrderCommViewNo == (int)ControlState.Nashi_Comm)
            {
                return m_DataModel.AdvTune2Execute(m_AxisCompID, (uint)IC.m_SvSettingCondition.Move.DistMove);
            }
            if (!m_DataModel.AATExExecute(m_AxisCompID, ref status))
            {
                return false;
            }
            if (m_OrderCommViewNo == (int)ControlState.Inertia_Edit)
            {
                // If the JOG drive fails to start, the AAT-EX run that has already started is
                // aborted before false is returned.
                if (!m_DataModel.PrgJogStartDrive(m_AxisCompID, (uint)DirectionRotation))
                {
                    m_DataModel.AATExAbort(m_AxisCompID);
                    return false;
                }
                // Marks the drive as moving so that AbortAjst halts it before aborting AAT-EX.
                IC.m_execPrgJogStatus = PRGJOG_STATUS_BUSY;
            }
            return true;
        }

        /// <summary>
        /// 調整の完了監視
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            // Each tick polls once. While the drive still reports executing, the timer keeps
            // running.
            int result = CheckAjstComplete();
            if (result == EXEC_STATUS_RUNNING)
            {
                return;
            }
            // On failure, CheckAjstComplete has already called AbortAjst, which cleared m_Timer,
            // so this second StopTimer does nothing.
            StopTimer();
            IsStartAjst = false;
            if (result == EXEC_STATUS_CALCULATED)
            {
                StatusText = m_resourceService.GetResourceString(_resxName, "LABEL_TUNING_END");
                // Reads the tuned values from the servo so the grid shows old -> new pairs.
                ShowResult(true);
            }
            else
            {
                StatusText = m_resourceService.GetResourceString(_resxName, "MSG_TUNING_NG");
            }
        }

        /// <summary>
        /// 調整の完了を確認する
        /// </summary>
        /// <returns>2:実行中、3:算出済み、0:失敗（中止済み）</returns>
        public int CheckAjstComplete()
        {
            EvlavanServoMONITOR_STATUS status = new EvlavanServoMONITOR_STATUS();
            ushort[] notch = new ushort[2];
            // The completion query must match the function that StartAjst started, so it is chosen
            // by the same mode test.
            bool ret = (m_OrderCommViewNo == (int)ControlState.Nashi_Comm)
                ? m_DataModel.AdvTune2ExecuteComplete(m_AxisCompID, ref status, ref notch)
                : m_DataModel.AATExExecuteCompleteIF(m_AxisCompID, ref status, ref notch);

            // Running is reported only when the query succeeds and the status is EXECUTING. A
            // failed query counts as a failure, not as still running.
            if (ret && status.execute_status == (uint)MonitorStatusInfo.EXECUTE_STATUS.EXECUTING)
            {
                return EXEC_STATUS_RUNNING;
            }
            // Every finished outcome, good or bad, ends the JOG drive status.
            IC.m_execPrgJogStatus = PRGJOG_STATUS_NOT_RUN;
            if (ret && status.execute_status == (uint)MonitorStatusInfo.EXECUTE_STATUS.EXECUTED)
            {
                IC.m_execStatus = EXEC_STATUS_CALCULATED;
                return EXEC_STATUS_CALCULATED;
            }
            // Any other status, or a failed query, aborts the run, so a caller of this public
            // method can trigger AbortAjst.
            AbortAjst();
            return EXEC_STATUS_NOT_RUN;
        }

        /// <summary>
        /// 調整を中止する
        /// </summary>
        private void AbortAjst()
        {
            // Polling stops before the abort calls so that no further tick queries an aborted run.
            StopTimer();
            if (m_OrderCommViewNo == (int)ControlState.Nashi_Comm)
            {
                m_DataModel.AdvTune2Abort(m_AxisCompID);
            }
            else
            {
                // The JOG drive is halted before AAT-EX is aborted, and only if StartAjst marked
                // it BUSY.
                if (IC.m_execPrgJogStatus == PRGJOG_STATUS_BUSY)
                {
                    m_DataModel.PrgJogHaltDrive(m_AxisCompID);
                }
                m_DataModel.AATExAbort(m_AxisCompID);
            }
            // Both statuses are reset even if the abort calls fail, because their return values
            // are not checked.
            IC.m_execPrgJogStatus = PRGJOG_STATUS_NOT_RUN;
            IC.m_execStatus = EXEC_STATUS_NOT_RUN;
            IsStartAjst = false;
        }

        /// <summary>
        /// Can be called more than once. Removing the Tick handler and the reference means the old
        /// timer can no longer call back.
        /// </summary>
        private void StopTimer()
        {
            if (m_Timer != null)
            {
                m_Timer.Stop();
                m_Timer.Tick -= Timer_Tick;
                m_Timer = null;
            }
        }

        /// <summary>
        /// 調整パラメータを表示する（調整後はサーボから値を読み直す）
        /// </summary>
        private void ShowResult(bool readNewValue)
        {
            var list = new List<ItemGridEditPrm>();
            // A null parameter list gives an empty grid. Otherwise the first IC.m_prmNum entries
            // are shown.
            for (int i = 0; IC.m_SvPacPrmList != null && i < IC.m_prmNum; i++)
            {
                ItemSvPackPrm prm = IC.m_SvPacPrmList[i];
                uint value = (uint)prm.old_data;
                // When a read succeeds, the value is stored into the shared prm.new_data. When it
                // fails, new_data keeps its earlier value.
                if (readNewValue && m_functionServo.YeGetPrmValueIF(m_AxisCompID, 0, (uint)prm.id, ref value) == ForEngineAPI.YE_FN_SUCCESS)
                {
                    prm.new_data = (int)value;
                }
                // Example: with old_data 100 and a read of 120, PrmVal is "100 -> 120" and
                // PrmChangeFlg is true. Without a read, PrmVal is "100".
                list.Add(new ItemGridEditPrm
                {
                    PrmNo = prm.number,
                    PrmNm = prm.name,
                    PrmVal = readNewValue ? prm.old_data + " -> " + prm.new_data : prm.old_data.ToString(),
                    PrmUnit = prm.unit,
                    PrmChangeFlg = readNewValue && prm.old_data != prm.new_data,
                });
            }
            ResultList = list;
        }

        /// <summary>
        /// パラメータを元に戻す
        /// </summary>
        /// <param name="blReturnPrmType">true:開始時の初期値書き込みを戻す、false:調整結果を戻す</param>
        /// <returns>true:成功（戻すものがない場合を含む）</returns>
        public bool ReturnParamValue(bool blReturnPrmType)
        {
            // Undoing the start-up initial values has nothing to do when no initial setting was
            // made, so it counts as success.
            if (blReturnPrmType && !IC.m_AutoAjustInitSetting)
            {
                return true;
            }
            // Both undo types take the old lists when an initial setting was made, and the current
            // lists otherwise.
            ItemSvPackPrm[] prmList = IC.m_AutoAjustInitSetting ? IC.m_OldSvPacPrmList : IC.m_SvPacPrmList;
            uint[] idList = IC.m_AutoAjustInitSetting ? IC.m_OldPrmIdList : IC.m_PrmIdList;
            uint num = IC.m_AutoAjustInitSetting ? IC.m_OldprmNum : IC.m_prmNum;
            if (prmList == null || idList == null)
            {
                return true;
            }

            // Each value is old_data cast to uint, so a negative int keeps its bit pattern (for
            // example -1 becomes 4294967295).
            EvlavanServoPRMVALUEINFO[] valueList = new EvlavanServoPRMVALUEINFO[num];
            for (int i = 0; i < num; i++)
            {
                valueList[i] = new EvlavanServoPRMVALUEINFO();
                valueList[i].lValue = (uint)prmList[i].old_data;
            }
            // The function ID must match the tuning function of the current mode: ADVTUNE for
            // Nashi_Comm, and AATEX otherwise.
            ushort funcId = (m_OrderCommViewNo == (int)ControlState.Nashi_Comm) ? TuningCommon.SIGMA_ADVTUNE : TuningCommon.SIGMA_AATEX;
            return m_DataModel.ReturnParamValue(valueList, (ushort)num, idList, funcId, blReturnPrmType);
        }

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// Disposal only stops the polling timer. A run in progress on the drive is left as it is.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    StopTimer();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
