/*
 * Runs one servo axis through a ripple-compensation workflow by calling the IFunctionServo device
 * interface: jog and table-run motion, trace setup and capture, cutting one cycle out of the
 * measured data, and writing the computed compensation values back to the drive. A caller first
 * runs AddNewAxis, which opens the ripple trace session and builds m_AxisInfo, and then
 * GetTracePrm, which fills the signal list. StartTraceSW then sets the triggers and sampling
 * period and runs TraceExecuteThread on a background STA task. The result code (5 normal, 2
 * abnormal, 6 setup error, 7 cancel) is stored in TraceResult and read back in TraceEnd when this
 * instance's own TraceEndEvents message arrives. Trace data trimmed by AdjustEfctvData is kept in
 * m_ListMeasureData, which ExeRippleCompensation later turns into compensation values. State such
 * as m_AxisInfo, TraceCancel, m_bTraceProcessing and m_TableRunState is shared between dispatcher
 * callbacks and background tasks, and this class takes no locks.
 */
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NorroBex.Infrastructure.Interfaces;
using static NorroBex.Infrastructure.Service.ProductInfoService;
using NorroBex.Modules.Ripple.DataItem;
using NorroBex.Modules.Ripple.Events;
using static NorroBex.Modules.Ripple.Events.RippleEvents;
using static NorroBex.Modules.Ripple.Events.TraceEvents;
using NorroBex.Modules.Ripple.Controls;
using UserPrmItem = NorroBex.Modules.Trace.DataItem.UserPrmItem;

namespace NorroBex.Modules.Ripple.Models
{
    /// <summary>
    /// アプリケーション整合データ取得管理クラス
    /// </summary>
    public class RippleDataModel : IDisposable
    {
        #region Member ==========================================================

        /// <summary>
        /// リソース名称
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.Ripple.Properties.Resources";

        /// <summary>
        /// サイクル実行時間
        /// </summary>
        private Int32 m_runTime;

        #region ========2015/3/19　Ver1.3.0.0 総合デバッグ QA実施 QAD00196(No12)========
        /// <summary>
        /// Component ID of the axis. Every device call and every error report in this class is
        /// addressed with it. It starts at UInt32 max and is overwritten in the constructor.
        /// </summary>
        private UInt32 m_AxisCompID = 0xFFFFFFFF;
        #endregion

        /// <summary>
        /// 軸情報
        /// </summary>
        private ItemAxisInfo m_AxisInfo = new ItemAxisInfo();

        /// <summary>
        /// トレース計測データ挿入用
        /// </summary>
        private ItemTraceMeasureData m_clsDispData = new ItemTraceMeasureData();

        /// <summary>
        /// サーボパラメータ情報
        /// </summary>
        private EvlavanServoPRMINFO m_info = new EvlavanServoPRMINFO();

        /// <summary>
        /// トレース状態
        /// </summary>
        private Int32 m_nTraceStatus;

        /// <summary>
        /// 共通通読情報
        /// </summary>
        private EvlavanServoRIPPLE_DATA_INFO[] m_rippleInfo = new EvlavanServoRIPPLE_DATA_INFO[21];

        /// <summary>
        /// FB-PP取得前
        /// </summary>
        private List<List<double>> m_ListBeforeAdjust = new List<List<double>>();

        /// <summary>
        /// FB-PP先計測データ
        /// </summary>
        private List<List<double>> m_ListMeasureData = new List<List<double>>();

        private uint m_nExecuteRet;

        /// <summary>
        /// トレース処理中
        /// </summary>
        private bool m_bTraceProcessing;

        /// <summary>
        /// 原点通過フラグ
        /// </summary>
        public volatile UInt32 m_OriginPassing = 1;

        #endregion

        #region Interface =======================================================
        /// <summary>
        /// Container from which the constructor resolves every service field below; no service is
        /// resolved later.
        /// </summary>
        private readonly IUnityContainer _container;

        private readonly IResourceService _resourceService;
        private readonly IFunctionService _funcCallService;
        private readonly IProductInfoService _productInfoService;
        private readonly IInterprocessComService _interprocComService;
        /// <summary>
        /// Carries trace status, trace data, table-run status and trace-end messages to other
        /// modules. This instance also subscribes to TraceEndEvents itself, so what it publishes
        /// comes back to TraceEnd.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        private readonly IComponentService _componentService;
        private readonly IMessageBoxService _msgboxService;
        /// <summary>
        /// Receives the drive's last error code, or an execution status, whenever a device call
        /// fails; entries are keyed by component ID.
        /// </summary>
        private readonly IErrorService _errorService;
        /// <summary>
        /// Device access interface. Most of its calls signal success by returning 1, but the
        /// auto-parameter write, the link reset, RippleFixSetValue, RippleFModeWrite and
        /// CheckRippleFModeWrite calls are checked against 0 instead, so each call site has to keep
        /// its own comparison.
        /// </summary>
        private readonly IFunctionServo _functionServo;
        private readonly IApplicationInfoService _applicationInfoService;
        #endregion

        #region Constructor =======================================================

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        /// <param name="axisCompId">軸コンポーネントID</param>
        public RippleDataModel(IUnityContainer container, uint axisCompId)
        {
            this._container = container;
            ///----------------------------------------
            /// インタフェース生成
            ///----------------------------------------
            this._resourceService = _container.Resolve<IResourceService>();
            this._componentService = _container.Resolve<IComponentService>();
            this._funcCallService = _container.Resolve<IFunctionService>();
            this._eventAggregator = _container.Resolve<IEventAggregator>();
            this._errorService = _container.Resolve<IErrorService>();
            this._productInfoService = _container.Resolve<IProductInfoService>();
            this._interprocComService = _container.Resolve<IInterprocessComService>();
            this._msgboxService = _container.Resolve<IMessageBoxService>();
            this._functionServo = _container.Resolve<IFunctionServo>();
            this._applicationInfoService = _container.Resolve<IApplicationInfoService>();

            // The axis ID is stored before the TraceEnd subscription, so the ID filter in TraceEnd
            // compares against the real axis and not the placeholder value.
            this.m_AxisCompID = axisCompId;

            #region ========2016/07/26 Ver.3.3.0.0 Ripple EventAggregator.Unsubscribeやり忘れ対応 ========
            // EventAggregator 登録
            this._eventAggregator.GetEvent<TraceEndEvents>().Subscribe(TraceEnd, true);
            #endregion
        }

        #endregion

        #region Property ==========================================================

        /// <summary>
        /// トレースのサンプリング数
        /// </summary>
        public UInt32 SamplingCount { get; private set; } = 2048;

        #region ========2014/01/30 Ver1.2.0.0 総合デバッグ 提出No8.========
        /// <summary>
        /// Table-run speed, 25 by default. AdjustEfctvData uses it as the speed threshold for
        /// linear high-precision traces, and the first CheckSamplingCycleLinear overload uses it to
        /// predict travel time.
        /// </summary>
        public UInt32 m_MoveSpd { get; set; } = 25;

        /// <summary>
        /// モータの種類
        /// </summary>
        public MotorType m_MotorType { get; set; }

        /// <summary>
        /// 高精度モードON/OFF
        /// </summary>
        public Boolean m_HighPrecisionMode { get; set; }

        /// <summary>
        /// 相順
        /// </summary>
        public UInt32 IsMotorPhaseSequence { get; set; } = UInt16.MaxValue;

        /// <summary>
        /// When true, CheckSoftRstOrPowerOff never reports the power-cycle bits as set, even when
        /// the register shows them.
        /// </summary>
        public Boolean IsSResetImplement { get; set; }
        #endregion

        /// <summary>
        /// ジョグ動作フラグ
        /// </summary>
        private Boolean BeginJogFlg
        {
            // Private wrapper over the public m_BeginJogFlg field. BeginJog sets it, and EndJog
            // only calls the device while it is set.
            get => m_BeginJogFlg;
            set => m_BeginJogFlg = value;
        }

        /// <summary>
        /// ジョグ動作開始フラグ
        /// </summary>
        public Boolean m_BeginJogFlg = false;

        /// <summary>
        /// テーブル運転　動作フラグ
        /// </summary>
        private Boolean BeginTableRunFlg
        {
            // Same pattern for table runs: BeginTableRun sets it, and EndTableRun does nothing
            // unless it is set.
            get => m_BeginTableRunFlg;
            set => m_BeginTableRunFlg = value;
        }

        /// <summary>
        /// テーブル運転開始フラグ
        /// </summary>
        public Boolean m_BeginTableRunFlg = false;

        /// <summary>
        /// ジョグ逆転出力フラグ
        /// </summary>
        public Boolean IsJogRunNgtv { get; set; }

        /// <summary>
        /// 補正量データ取得判定
        /// </summary>
        public Boolean IsEfctvDataGet { get; set; }

        #region ========2014/01/31 Ver1.2.0.0 総合デバッグ 提出No14.========
        /// <summary>
        /// Set by TransTraceData after a successful trim: it becomes true if any sample of the
        /// fourth trace signal truncates to 0 when cast to UInt32, and it is cleared at the start
        /// of each check.
        /// </summary>
        public Boolean IsTrqueAlarm { get; set; }
        #endregion
        /// <summary>
        /// トルクピークトルク近傍の条件(FB補正前)
        /// </summary>
        public Double m_FbPPBefore { get; set; }

        /// <summary>
        /// トルクピークトルク近傍の条件(FB補正先)
        /// </summary>
        public Double m_FbPPAfter { get; set; }

        /// <summary>
        /// ジョグ速度
        /// </summary>
        public UInt32 m_JogSpd { get; set; }

        /// <summary>
        /// テーブル運転　加速時間
        /// </summary>
        public UInt32 m_AccTime { get; set; }

        /// <summary>
        /// 移動可能範囲　正方向エッジ[pulse]
        /// </summary>
        public Int32 m_MovableRngEdge_Pstv { get; set; }

        /// <summary>
        /// 移動可能範囲　負方向エッジ[pulse]
        /// </summary>
        public Int32 m_MovableRngEdge_Ngtv { get; set; }

        /// <summary>
        /// 回転方向設定
        /// </summary>
        public UInt32 IsDirectionMode { get; set; }

        /// <summary>
        /// テーブル運転状態
        /// </summary>
        public TableRunStatus m_TableRunState { get; set; }

        /// <summary>
        /// 高精度分解能チェック
        /// </summary>
        public Boolean IsCompMeasure { get; set; }

        /// <summary>
        /// リップル補正実行フラグ
        /// </summary>
        public Boolean IsSetRipple { get; set; }

        /// <summary>
        /// テーブル運転中断
        /// </summary>
        public Boolean IsTableRunCancel { get; set; }

        /// <summary>
        /// テーブル運転実行中
        /// </summary>
        public Boolean IsTableRunExecuted { get; set; }

        /// <summary>
        /// 移動可能範囲設定モード中
        /// </summary>
        public Boolean IsMovableRangeSetting_Open { get; set; }

        /// <summary>
        /// Filled only in linear high-precision mode before compensation. It holds the smaller of
        /// the first and last values of the trimmed third signal, compared as int, so it is never
        /// greater than m_edge_end.
        /// </summary>
        public UInt32 m_edge_start { get; set; }
        /// <summary>
        /// The larger of the same two values, paired with m_edge_start.
        /// </summary>
        public UInt32 m_edge_end { get; set; }
        #endregion

        #region Method ============================================================

        /// <summary>
        /// 推力調整パラメータ確認
        /// </summary>
        public bool CheckParam(ucParamChangeViewModel pcVM, ref EvlavanServoNIBBLEPRM_INFO nibbleSwInfo, ref EvlavanServoPRMINFO prmInfo)
        {
            // Returns true when the nibble chosen by nibble switch function 0x01BA already holds
            // the required value, or when the parameter data can't be read. It returns false after
            // filling the view model with before/after labels, which tells the caller that a
            // parameter change is needed.
            bool result = true;
            UInt16 curNibVal = 0, max_elem = 0;
            UInt32 regval = 0;
            EvlavanServoNIBBLE_EX_INFO[] nibbleinfo = null;

            // GetParamsInfo fills the switch info, the parameter info, the nibble table and its
            // size, and the current raw value in one chain; every later step here depends on all
            // of them.
            if (GetParamsInfo(0x01BA, ref max_elem, ref nibbleSwInfo, ref prmInfo, ref nibbleinfo, ref regval))
            {
                // Shift binds tighter than &, so the nibble at the switch digit is isolated.
                // Example: regval 0x1234 and digit 2 give (0x1234 >> 8) & 0xF = 0x2.
                curNibVal = (UInt16)(regval >> (nibbleSwInfo.digit * 4) & 0xF);

                if (curNibVal != nibbleSwInfo.value)
                {
                    // The view model gets the parameter number and name only in the mismatch case;
                    // on a match it is left unchanged.
                    pcVM.ParamId = prmInfo.prm_number;
                    pcVM.ParamName = prmInfo.prm_name;

                    #region エレメント情報取得
                    string NibId = string.Empty;
                    EvlavanServoNIBBLE_EX_INFO nibinfo = new EvlavanServoNIBBLE_EX_INFO();
                    // If no nibble entry has pos equal to the digit, NibId stays empty and nibinfo
                    // keeps its default value, so the next lookup finds no element either.
                    if (GetNibbleDigitInfo(nibbleSwInfo.digit, max_elem, nibbleinfo, ref nibinfo) == true)
                    {
                        NibId = string.Format(this._resourceService.GetResourceString(_resxName, @"LABEL_CHANGEPARAM_NIBTITLE"), nibbleSwInfo.digit, nibinfo.nibble_name);
                    }
                    pcVM.NibbleId = NibId;

                    string ValName = string.Empty;
                    EvlavanServoNIBBLE_ELEM elemInfo = new EvlavanServoNIBBLE_ELEM();
                    if (GetNibbleElemValInfo(nibinfo, curNibVal, ref elemInfo) == true)
                    {
                        // Label format is "<value> : <element name>", for example "2 : " followed
                        // by the element's name; the label stays empty when the value is not in
                        // the element list.
                        ValName = curNibVal + @" : " + elemInfo.nibble_val_name;
                    }
                    pcVM.NibbleName = ValName;
                    #endregion

                    #region 変更後のエレメント取得
                    // The change-side labels look up the same digit again, so the header matches
                    // the current one; only the element value differs, because the requested
                    // nibbleSwInfo.value is used instead of curNibVal.
                    NibId = string.Empty;
                    nibinfo = new EvlavanServoNIBBLE_EX_INFO();
                    if (GetNibbleDigitInfo(nibbleSwInfo.digit, max_elem, nibbleinfo, ref nibinfo) == true)
                    {
                        NibId = string.Format(this._resourceService.GetResourceString(_resxName, @"LABEL_CHANGEPARAM_NIBTITLE"), nibbleSwInfo.digit, nibinfo.nibble_name);
                    }
                    pcVM.NibbleIdChange = NibId;

                    ValName = string.Empty;
                    elemInfo = new EvlavanServoNIBBLE_ELEM();
                    if (GetNibbleElemValInfo(nibinfo, nibbleSwInfo.value, ref elemInfo) == true)
                    {
                        ValName = nibbleSwInfo.value + @" : " + elemInfo.nibble_val_name;
                    }
                    pcVM.NibbleNameChange = ValName;
                    #endregion

                    // false tells the caller that the current and requested nibble values differ
                    // and that all four labels have been written.
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// 推力パラメータ設定　ランタイム通読
        /// </summary>
        public bool ChangeParamValue(EvlavanServoPRMINFO prmInfo, EvlavanServoNIBBLEPRM_INFO nibbleSwInfo)
        {
            // Read-modify-write of one 4-bit field: the current value is read, the nibble at
            // nibbleSwInfo.digit is replaced with nibbleSwInfo.value, and the result is written
            // back.
            bool result = false;
            int savedata = 0;

            #region ========2015/3/19　Ver1.3.0.0 総合デバッグ QA実施 QAD00196(No12)========
            uint ulData = 0;
            uint setupErr = 0;
            // 設定値取得
            if (this._functionServo.YeGetPrmValueIF(m_AxisCompID, 0, prmInfo.id, ref ulData) == 1)
            {
                savedata = (int)(ulData);
                // Builds a 16-bit mask with zeros at the target digit. Example: digit 1 gives
                // 0xFFFF ^ 0xF0 = 0xFF0F, and 0x1234 & 0xFF0F = 0x1204.
                savedata &= (UInt16.MaxValue ^ (0xF << (nibbleSwInfo.digit * 4)));
                // Continuing the example, value 7 gives 7 << 4 = 0x70, so the word written back is
                // 0x1204 | 0x70 = 0x1274.
                savedata |= (nibbleSwInfo.value << (nibbleSwInfo.digit * 4));
                // A failed write records the drive's last error against this axis and returns
                // false.
                if (this._functionServo.YeSetPrmValueIF(m_AxisCompID, 0, nibbleSwInfo.prm_id, (uint)savedata) != 1)
                {
                    this._functionServo.YeGetLastErrorIF(ref setupErr);
                    this._errorService.SetError(m_AxisCompID, setupErr);
                    return result;
                }
            }
            #endregion

            result = true;
            return result;
        }

        /// <summary>
        /// セルフリセット実行
        /// </summary>
        public bool SwResetStart()
        {
            // Runs the self-reset sequence begin, execute, poll until finished, end. It returns
            // true only when the drive reports execute_status 2.
            bool result = false;
            bool bFlg = false;

            #region ========2015/3/19　Ver1.3.0.0 総合デバッグ QA実施 QAD00196(No12)========
            uint errCode = 0;
            // If begin fails, the method returns before the try block, so the end call is not made
            // for a session that never opened.
            if (this._functionServo.YeSResetBeginIF(m_AxisCompID) != 1)
            {
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                return result;
            }

            // The try/finally makes sure the end call runs after a successful begin, whichever of
            // the early returns inside is taken.
            try
            {
                if (this._functionServo.YeSResetExecuteIF(m_AxisCompID) != 1)
                {
                    this._functionServo.YeGetLastErrorIF(ref errCode);
                    this._errorService.SetError(m_AxisCompID, errCode);
                    return result;
                }

                var status = new EvlavanServoMONITOR_STATUS();

                do
                {
                    // Polls every 200 ms. The loop has no iteration limit and ends only when the
                    // drive reports a final status or a poll call fails.
                    System.Threading.Thread.Sleep(200);
                    if (this._functionServo.YeSResetExecuteCompleteIF(m_AxisCompID, ref status) != 1)
                    {
                        this._functionServo.YeGetLastErrorIF(ref errCode);
                        this._errorService.SetError(m_AxisCompID, errCode);
                        return result;
                    }
                    // Statuses 0 and 1 keep polling, 2 sets result true, and any other value sets
                    // bFlg so the loop ends with result false.
                    switch (status.execute_status)
                    {
                        case 2:     // 正常終了
                            result = true;
                            break;
                        case 0:     // 実行中
                        case 1:     // 実行中
                            break;
                        default:    // 異常終了・キャンセル・警告
                            bFlg = true;
                            break;
                    }
                } while ((result == false) && (bFlg == false));
            }
            finally
            {
                // The end call's own failure is reported to the error service but does not change
                // the value returned.
                if (this._functionServo.YeSResetEndIF(m_AxisCompID) != 1)
                {
                    this._functionServo.YeGetLastErrorIF(ref errCode);
                    this._errorService.SetError(m_AxisCompID, errCode);
                }
            }

            #endregion
            return result;
        }

        /// <summary>
        /// Mechatrolink通信再接続
        /// </summary>
        public bool MPLinkReset()
        {
            // Reconnects the link inside a self-reset session: begin, write the auto-connect
            // parameters, reset the link, and end in finally. Unlike SwResetStart, begin sits
            // inside the try, so end runs even when begin fails.
            bool result = false;
            uint errCode = 0;

            #region ========2015/3/19　Ver1.3.0.0 総合デバッグ QA実施 QAD00196(No12)========
            try
            {
                if (this._functionServo.YeSResetBeginIF(m_AxisCompID) != 1)
                {
                    this._functionServo.YeGetLastErrorIF(ref errCode);
                    this._errorService.SetError(m_AxisCompID, errCode);
                    return result;
                }
                // This call and the link reset below use 0 as success, unlike the surrounding
                // calls that expect 1.
                if (this._functionServo.YeConnectMPWriteAutoParamIF(m_AxisCompID) != 0)
                {
                    this._functionServo.YeGetLastErrorIF(ref errCode);
                    this._errorService.SetError(m_AxisCompID, errCode);
                    return result;
                }

                if (this._functionServo.YeConnectMPMechatroLinkResetIF(m_AxisCompID) != 0)
                {
                    this._functionServo.YeGetLastErrorIF(ref errCode);
                    this._errorService.SetError(m_AxisCompID, errCode);
                    return result;
                }
            }
            finally
            {
                if (this._functionServo.YeSResetEndIF(m_AxisCompID) != 1)
                {
                    this._functionServo.YeGetLastErrorIF(ref errCode);
                    this._errorService.SetError(m_AxisCompID, errCode);
                }
            }
            #endregion

            // Reached only when begin, the parameter write and the reset all succeeded; the
            // outcome of the end call in finally does not affect it.
            result = true;
            return result;
        }

        /// <summary>
        /// 制御電源投入時自動接続パラメータ書き込み
        /// </summary>
        public bool ConnectMPWriteAutoParam()
        {
            // Writes the auto-connect parameters by themselves, with no self-reset session around
            // the call; 0 means success.
            bool result = false;
            uint errCode = 0;
            #region ========2015/3/19　Ver1.3.0.0 総合デバッグ QA実施 QAD00196(No12)========
            if (this._functionServo.YeConnectMPWriteAutoParamIF(m_AxisCompID) != 0)
            {
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                return result;
            }
            #endregion

            result = true;
            return result;
        }

        #region ========2015/3/19　Ver1.3.0.0 総合デバッグ QA実施 QAD00196(No12)========
        /// <summary>
        /// パラメーター情報取得
        /// </summary>
        /// <param name="nibbleSwFuncId"></param>
        /// <param name="NibNum"></param>
        /// <param name="nibbleSwInfo"></param>
        /// <param name="prmInfo"></param>
        /// <param name="nibbleinfo"></param>
        /// <param name="servoVal"></param>
        /// <returns></returns>
        private bool GetParamsInfo(UInt16 nibbleSwFuncId, ref UInt16 NibNum, ref EvlavanServoNIBBLEPRM_INFO nibbleSwInfo, ref EvlavanServoPRMINFO prmInfo, ref EvlavanServoNIBBLE_EX_INFO[] nibbleinfo, ref UInt32 servoVal)
        {
            // Chains five device calls, each run only after the one before succeeds: switch info,
            // parameter info, nibble count, nibble base table, nibble element details and finally
            // the current value. The ref outputs may be partly filled when it returns false.
            bool result = false;
            if (this._functionServo.YeGetNibbleSwitchInfoIF(m_AxisCompID, nibbleSwFuncId, ref nibbleSwInfo) == 1)
            {
                if (this._functionServo.YeGetPrmInfoIF(m_AxisCompID, nibbleSwInfo.prm_id, ref prmInfo) == 1)
                {
                    // Keeps a copy of the parameter info in m_info as a side effect.
                    m_info = prmInfo;
                    if (this._functionServo.YeGetPrmNibbleInfoNumIF(m_AxisCompID, (uint)prmInfo.nibble_id, ref NibNum) == 1)
                    {
                        // The nibble array and every entry are created here before the base-info
                        // call fills them.
                        nibbleinfo = new EvlavanServoNIBBLE_EX_INFO[NibNum];
                        for (int i = 0; i < NibNum; i++)
                        {
                            nibbleinfo[i] = new EvlavanServoNIBBLE_EX_INFO();
                        }
                        if (this._functionServo.YeGetPrmNibbleInfoBaseIF(m_AxisCompID, (uint)prmInfo.nibble_id, ref nibbleinfo) == 1)
                        {
                            for (int i = 0; i < NibNum; i++)
                            {
                                // After the base info is known, each entry's element array is
                                // sized from the num it reported, so the detailed call that
                                // follows has room for every element.
                                Int32 numVal = nibbleinfo[i].num;
                                nibbleinfo[i].nibble = new EvlavanServoNIBBLE_ELEM[nibbleinfo[i].num];
                                for (int j = 0; j < numVal; j++)
                                {
                                    nibbleinfo[i].nibble[j] = new EvlavanServoNIBBLE_ELEM();
                                }
                            }

                            if (this._functionServo.YeGetPrmNibbleInfoIF(m_AxisCompID, (uint)prmInfo.nibble_id, ref nibbleinfo) == 1)
                            {
                                // Reads the current value of the parameter at index 0; this raw
                                // word is where CheckParam takes the nibble from.
                                if (this._functionServo.YeGetPrmValueIF(m_AxisCompID, 0, prmInfo.id, ref servoVal) == 1)
                                {
                                    result = true;

                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 指定ニブル位置の情報取得
        /// </summary>
        /// <param name="Digit"></param>
        /// <param name="NibNum"></param>
        /// <param name="nibbleinfo"></param>
        /// <param name="infoNib"></param>
        /// <returns></returns>
        private bool GetNibbleDigitInfo(UInt32 Digit, Int32 NibNum, EvlavanServoNIBBLE_EX_INFO[] nibbleinfo, ref EvlavanServoNIBBLE_EX_INFO infoNib)
        {
            // Linear search for the first nibble entry whose pos equals Digit. infoNib is left
            // untouched when none matches, and the method then returns false.
            bool result = false;

            #region 指定桁の情報取得
            // NibNum bounds the loop, so it must not exceed the length of nibbleinfo.
            for (int i = 0; i < NibNum; i++)
            {
                if (nibbleinfo[i].pos == Digit)
                {
                    infoNib = nibbleinfo[i];
                    result = true;
                    break;
                }
            }
            #endregion

            return result;
        }

        /// <summary>
        /// 指定値の情報取得
        /// </summary>
        /// <param name="infoNib"></param>
        /// <param name="value"></param>
        /// <param name="infoElem"></param>
        /// <returns></returns>
        private bool GetNibbleElemValInfo(EvlavanServoNIBBLE_EX_INFO infoNib, Int32 value, ref EvlavanServoNIBBLE_ELEM infoElem)
        {
            // Looks through the element list of one nibble for the first element whose value
            // equals the given value. infoElem is unchanged and false is returned when none
            // matches.
            bool result = false;

            #region 指定桁の情報取得
            for (int i = 0; i < infoNib.num; i++)
            {
                if (infoNib.nibble[i].value == value)
                {
                    infoElem = infoNib.nibble[i];
                    result = true;
                    break;
                }
            }
            #endregion

            return result;

        }
        #endregion

        /// <summary>
        /// ジョグ開始
        /// </summary>
        public bool BeginJog()
        {
            // Opens a jog session on the drive. BeginJogFlg is set only on success, and EndJog
            // relies on that flag.
            bool result = false;

            if (1 != this._functionServo.YeJogBeginIF(m_AxisCompID))
            {
                uint errCode = 0;
                this._functionServo.YeGetLastErrorIF(ref errCode); // この段階では制御電源OFFでERROR
                this._errorService.SetError(m_AxisCompID, errCode);
            }
            else
            {
                this.BeginJogFlg = true;
                result = true;
            }

            return result;
        }

        /// <summary>
        /// ジョグ終了
        /// </summary>
        public bool EndJog()
        {
            // Closes the jog session opened by BeginJog and returns true only when the drive
            // accepts the end call.
            bool result = false;
            if (!this.BeginJogFlg)
            {
                // No device call is made when no session was opened, so calling EndJog twice, or
                // without BeginJog, just returns false.
                return result;  // ジョグ動作未実施
            }
            if (1 != this._functionServo.YeJogEndIF(m_AxisCompID))
            {
                uint errCode = 0;
                this._functionServo.YeGetLastErrorIF(ref errCode); // この段階では制御電源OFFでERROR
                this._errorService.SetError(m_AxisCompID, errCode);
            }
            else
            {
                // The flag is cleared only after a successful end, so a failed end can be retried.
                this.BeginJogFlg = false;
                result = true;
            }

            return result;
        }

        /// <summary>
        /// ジョグサーボONファンクション呼び出し.
        /// </summary>
        /// <param name="Monitor"></param>
        /// <returns></returns>
        public bool JogServoOn(ref uint Monitor)
        {
            // Turns the servo on for jogging. Monitor is shared: the drive writes a monitor value
            // into it, and on failure it is overwritten with the last error code, so after false
            // it holds an error code.
            bool result = false;
            if (1 != this._functionServo.YeJogServoOnIF(m_AxisCompID, ref Monitor))
            {
                this._functionServo.YeGetLastErrorIF(ref Monitor);
                this._errorService.SetError(m_AxisCompID, Monitor);
                return result;
            }
            result = true;
            return result;
        }

        /// <summary>
        /// ジョグサーボOFFファンクション呼び出し.
        /// </summary>
        /// <param name="Monitor"></param>
        /// <returns></returns>
        public bool JogServoOff(ref uint Monitor)
        {
            // Servo-off counterpart of JogServoOn, with the same rule that Monitor holds the error
            // code after a failure.
            bool result = false;
            if (1 != this._functionServo.YeJogServoOffIF(m_AxisCompID, ref Monitor))
            {
                this._functionServo.YeGetLastErrorIF(ref Monitor);
                this._errorService.SetError(m_AxisCompID, Monitor);
                return result;
            }
            result = true;
            return result;
        }

        /// <summary>
        /// ジョグ開始ファンクション呼び出し.
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        public bool JogStartDrive(UInt32 dir)
        {
            // Starts jog motion in direction dir. If the drive refuses, the error is recorded and
            // StopTraceSW is called so that a running ripple trace is cancelled too.
            bool result = false;

            if (1 != this._functionServo.YeJogStartIF(m_AxisCompID, dir))
            {
                uint errCode = 0;
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                // StopTraceSW clears m_bTraceProcessing at once and queues TraceCancel = 1 on the
                // dispatcher, which the trace wait loops then pick up through CheckCancelMode.
                StopTraceSW();  // Ripple処理も中断するため
                return result;
            }
            result = true;
            return result;
        }

        /// <summary>
        /// ジョグ停止ファンクション呼び出し.
        /// </summary>
        /// <returns></returns>
        public bool JogStop()
        {
            // Stops jog motion. A refusal is handled the same way as in JogStartDrive: the error
            // is recorded and the trace is cancelled.
            bool result = false;

            if (1 != this._functionServo.YeJogStopIF(m_AxisCompID))
            {
                uint errCode = 0;
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                StopTraceSW();  // Ripple処理も中断するため
                return result;
            }
            result = true;
            return result;
        }

        /// <summary>
        /// ジョグ状態確認ファンクション呼び出し.
        /// </summary>
        /// <param name="Result"></param>
        /// <returns></returns>
        public bool JogStatusCheck(ref uint Result)
        {
            // Result carries the jog status on success; on failure it is overwritten with the last
            // error code.
            bool result = false;

            if (1 != this._functionServo.YeJogStatusCheckIF(m_AxisCompID, ref Result))
            {
                this._functionServo.YeGetLastErrorIF(ref Result);
                this._errorService.SetError(m_AxisCompID, Result);
                return result;
            }
            result = true;
            return result;
        }

        /// <summary>
        /// サーボオン取得
        /// </summary>
        public bool GetServoOn(Boolean setError = true)
        {
            // Returns true only when the query succeeds and the drive reports status 1. setError =
            // false lets a caller poll without putting errors into the error service.
            bool result = false;
            uint Status = 0;

            uint errCode = 0;
            if (1 != this._functionServo.YeGetServoOnIF(m_AxisCompID, ref Status))
            {
                // With setError false a failed query just returns false and leaves the error
                // service untouched.
                if (setError == true)
                {
                    this._functionServo.YeGetLastErrorIF(ref errCode);
                    this._errorService.SetError(m_AxisCompID, errCode);
                }
            }
            else if (1 == Status)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 軸情報の作成
        /// </summary>
        /// <param name="Axisinfo"></param>
        /// <returns></returns>
        public bool AddNewAxis(ref ItemAxisInfo Axisinfo)
        {
            // Builds the axis description used by every trace method. The servo (parent)
            // component's online state decides whether the trace session and trace settings are
            // created.
            bool result = false;

            // The parent component is asked for its online state, and its ID is recorded as
            // ServoComponentID on the result.
            uint servoComponentID = this._componentService.GetComponentParentID(this.m_AxisCompID);
            Boolean isOnline = this._componentService.GetComponent(servoComponentID).GetIsOnline();
            // CreateAxisInfo returns null on its failure paths, and the ref parameter is
            // overwritten even then, so a caller's previous object is lost on failure.
            Axisinfo = CreateAxisInfo(isOnline);
            if (Axisinfo != null)
            {
                Axisinfo.ServoComponentID = servoComponentID;
                // Only a successful build replaces m_AxisInfo, which GetTracePrm, StartTraceSW,
                // TraceEnd and the sampling checks all read.
                m_AxisInfo = Axisinfo;
                result = true;
            }

            return result;

        }

        #region ========2015/3/19　Ver1.3.0.0 総合デバッグ QA実施 QAD00196(No12)========
        /// <summary>
        /// 軸情報の生成
        /// </summary>
        /// <param name="bOnFlg"></param>
        /// <returns></returns>
        private ItemAxisInfo CreateAxisInfo(bool bOnFlg)
        {
            // Builds an ItemAxisInfo for this axis. When online, it also opens the ripple trace
            // session and fills the trace settings from the drive. It returns null if any online
            // step fails.
            bool result = false;
            ItemAxisInfo returnVal = null;
            ItemAxisInfo taCls = new ItemAxisInfo();
            uint errCode = 0x00000000;
            uint value;
            IComponent cComponent;

            // Repeats until the component service returns a non-null component for this axis,
            // reading the access level again on every pass.
            do
            {
                taCls.ReserveAxesInfo = new TraceAxisInfo();
                value = 0;
                // ReadAccessLevel returns 1 unless an online connection and a successful
                // password-status read give another level.
                taCls.AccessLevel = ReadAccessLevel(this.m_AxisCompID, bOnFlg);

                cComponent = this._componentService.GetComponent(this.m_AxisCompID);
            } while (null == cComponent);

            // A do/while(false) block: every break jumps past result = true, so any failure before
            // the end returns null.
            do
            {
                TraceAxisInfo taiAxisInfo = new TraceAxisInfo();
                taiAxisInfo.AxisComponentId = this.m_AxisCompID;
                taiAxisInfo.AxisExAddr = cComponent.GetAxisInfo().exaddr;
                taiAxisInfo.AxisId = cComponent.GetAxisIndex();
                // AxisNo is set equal to the extended address. SetParameter later uses it as an
                // index into measure.check and as MaxAxisCount - 1.
                taiAxisInfo.AxisNo = taiAxisInfo.AxisExAddr;
                taiAxisInfo.AccessLevel = taCls.AccessLevel;
                // A clone is stored, so later changes to the component's axis info are not seen
                // through this trace object.
                taiAxisInfo.AxisInfo = (EvlavanServoAXIS_INFO)cComponent.GetAxisInfo().Clone();
                taiAxisInfo.SeriesID = cComponent.GetAxisInfo().lSeriesID;

                //// 軸名称
                string allName = string.Empty;
                // In APP_FULL_ONDELAY mode the display name is the product service's motor type
                // name unchanged; otherwise GetAxisName supplies the same name with "Axis"
                // removed.
                if (this._interprocComService.AppExecMode == AppExecMode.APP_FULL_ONDELAY)
                {
                    taiAxisInfo.DisplayAxisName = this._productInfoService.GetMotorTypeName(this._interprocComService.AppExecMode, this.m_AxisCompID);
                }
                else if (GetAxisName(this.m_AxisCompID, bOnFlg, ref allName))
                {
                    taiAxisInfo.DisplayAxisName = allName;
                }
                taCls.ReserveAxesInfo = taiAxisInfo;


                // Offline, TraceSetting is not assigned here and no trace session is opened; the
                // object is still returned, with result true.
                if (bOnFlg)
                {
                    bool bVal = true;

                    this._functionServo.YeCheckConnectServoEndIF(m_AxisCompID); //念のため
                    if (value != 0) { break; }

                    // Opens the ripple trace session on the drive. Its counterpart,
                    // YeRippleTraceEndIF, is called in DeleteAxisInfo. Failure makes the method
                    // return null.
                    uint buffRet = this._functionServo.YeRippleTraceBeginIF(m_AxisCompID);
                    if (buffRet != 1)
                    {
                        bVal = false;
                        break;
                    }

                    if (true == bVal)
                    {
                        taCls.TraceSetting = new ItemTraceSetting();
                        /// サンプリング周期(us)
                        ushort ulCycle = 0;
                        // Reads the drive's base sampling cycle. The sampling calculators later
                        // round the trace period up to a whole multiple of this value.
                        if (this._functionServo.YeRippleTraceGetCycleIF(taCls.ReserveAxesInfo.AxisComponentId, ref ulCycle) != 1)
                        {
                            this._functionServo.YeGetLastErrorIF(ref errCode);
                            this._errorService.SetError(m_AxisCompID, errCode);
                            break;
                        }
                        taCls.TraceSetting.SamplingCycle = ulCycle;
                        #region ========2015/04/15　Ver1.3.0.0 Rev2 総合デバッグ9周目 No.8 ========
                        ushort usMinCycle = 0;
                        ushort usMaxCycle = 0;
                        // Stores the drive's allowed cycle range next to the base cycle; the
                        // calculations in this class do not read it.
                        if (this._functionServo.YeRippleTraceGetPeriodRangeIF(taCls.ReserveAxesInfo.AxisComponentId, ref usMinCycle, ref usMaxCycle) != 1)
                        {
                            this._functionServo.YeGetLastErrorIF(ref errCode);
                            this._errorService.SetError(m_AxisCompID, errCode);
                            break;
                        }
                        taCls.TraceSetting.MinCycle = usMinCycle;
                        taCls.TraceSetting.MaxCycle = usMaxCycle;
                        #endregion
                        // The requested sample count is SamplingCount (2048). DataSize is given
                        // the same value, and TransTraceData allocates one array of this size per
                        // signal.
                        taCls.TraceSetting.ReqSamplingCount = this.SamplingCount;
                        // High data length is also passed to the drive as the sample size in
                        // SetParameter and used as the precision filter in GetTracePrm's fallback.
                        taCls.TraceSetting.DataLength = TraceDataDataLength.High;   // M2対応
                        taCls.TraceSetting.DataSize = taCls.TraceSetting.ReqSamplingCount;
                        // The reserved axis becomes the only target axis; the trace calls later
                        // always address TargetAxesInfo[0].
                        taCls.TraceSetting.TargetAxesInfo.Add(taCls.ReserveAxesInfo);
                    }
                }
                result = true;

            } while (false);
            if (result)
            {
                returnVal = taCls;
            }
            return returnVal;
        }
        #endregion

        #region ========2015/3/19　Ver1.3.0.0 総合デバッグ QA実施 QAD00196(No12)========
        /// <summary>
        /// トレース設定情報取得
        /// </summary>
        /// <param name="iai"></param>
        /// <returns></returns>
        private bool GetTracePrm(ItemAxisInfo iai)
        {
            // Rebuilds TargetParamInfo in a fixed order: three analog signals, then the IO signal.
            // SetTriger reads entries [0] and [2], AdjustEfctvData reads [0] to [3] and TraceEnd
            // reads [0] and [1], so the order must not change.
            bool result = false;
            iai.TraceSetting.TargetParamInfo = new List<TraceDataPrm>();    // ターゲット信号
            // SetIOTraceData always returns true, so this branch is always taken; an empty IO list
            // only means no IO signal is added.
            if (this.SetIOTraceData(iai))
            {
                EvlavanServoTRACEANALOGTYPE anaInfo = new EvlavanServoTRACEANALOGTYPE();
                ushort analogNum = 0;
                System.Windows.Media.Brush itemColor = System.Windows.Media.Brushes.Cyan;

                /// アナログ入力設定情報取得
                for (int i = 0; i < 3; i++)
                {
                    // The analog trace IDs are fixed per slot: 4 for the first and 301 for the
                    // second, while the third depends on the mode below.
                    switch (i)
                    {
                        case 0: // 信号1
                            analogNum = 4;
                            itemColor = RippleCommon.COLOR_DEF_ANALOG1;
                            break;
                        case 1: // 信号2
                            analogNum = 301;
                            itemColor = RippleCommon.COLOR_DEF_ANALOG2;
                            break;
                        case 2: // 信号3
                            // 位置偏差
                            if (m_HighPrecisionMode)
                            {
                                // In high-precision mode the third signal ID depends on the motor
                                // type (32808 for linear, 32805 otherwise); in normal mode it is
                                // 331.
                                switch (m_MotorType)
                                {
                                    case MotorType.LINEAR:
                                        analogNum = 32808;
                                        break;
                                    default:
                                        analogNum = 32805;
                                        break;
                                }
                            }
                            else
                            {
                                analogNum = 331;
                            }
                            itemColor = RippleCommon.COLOR_DEF_ANALOG3;
                            break;
                    }
                    // If the drive has no type info for an ID, the loop stops and the remaining
                    // analog slots are not added, so the IO entry then lands at a lower index.
                    if (this._functionServo.YeMaTraceGetTraceTypeInfoIF(m_AxisCompID, analogNum, 2, ref anaInfo) != 1)
                    {
                        break;
                    }
                    /// アナログ出力情報を設定する
                    TraceDataPrm wItem = new TraceDataPrm();
                    // The name and unit come from the drive's type info; the ID and colour are
                    // chosen by slot above.
                    wItem.PrmType = TracePrmType.Analog;
                    wItem.Id = analogNum;
                    wItem.Name = anaInfo.trace_str;
                    wItem.Unit = anaInfo.unit_str;
                    wItem.ItemColor = itemColor;
                    iai.TraceSetting.TargetParamInfo.Add(wItem);
                }

                /// トレース入力の設定詳細情報を更新する
                for (int i = 0; i < iai.TraceSetting.IOTraceData.Count; i++)
                {
                    // Only the first IO channel gets COLOR_DEF_IO1; any other channel would stay
                    // Lime.
                    ItemTraceData ioInfo = iai.TraceSetting.IOTraceData[i];
                    itemColor = System.Windows.Media.Brushes.Lime;
                    if (i == 0)
                    {
                        itemColor = RippleCommon.COLOR_DEF_IO1;
                    }
                    List<ItemTraceSetInfoE> infoList = ioInfo.DataItem;
                    Boolean bSelect = false;
                    for (int j = 0; j < infoList.Count; j++)
                    {
                        ItemTraceSetInfoE item = infoList[j];
                        int selectId = 0;
                        // Only IO channel 0 has a preferred Name_id (5). For any other index
                        // selectId stays 0.
                        switch (i)
                        {
                            case 0:
                                selectId = 5;
                                break;
                        }
                        // The first item whose Name_id matches becomes the channel's selection,
                        // and its Id_Normal is used as the signal ID.
                        if (item.Name_id == selectId)
                        {
                            bSelect = true;
                            ioInfo.SelectTraceVal = item;
                            ioInfo.DataUnit = item.UnitName;
                            analogNum = (ushort)item.Id_Normal;
                            TraceDataPrm wItem = new TraceDataPrm();
                            wItem.PrmType = TracePrmType.IO;
                            wItem.Id = analogNum;
                            wItem.Name = item.DataName;
                            wItem.ItemColor = itemColor;
                            iai.TraceSetting.TargetParamInfo.Add(wItem);
                            break;
                        }
                    }
                    // Fallback when the preferred item is absent: the first item whose
                    // CanSelectPrecision shares a bit with the trace data length and whose Name_id
                    // is 32767.
                    if (!bSelect)
                    {
                        // データ長が一致する既定トレース番号
                        var FirstItem = infoList.FirstOrDefault(x =>
                            ((uint)x.CanSelectPrecision & (uint)iai.TraceSetting.DataLength) > 0
                            && x.Name_id == 32767);
                        if (FirstItem != null)
                        {
                            ioInfo.SelectTraceVal = FirstItem;
                            ioInfo.DataUnit = FirstItem.UnitName;
                            TraceDataPrm wItem = new TraceDataPrm();
                            wItem.PrmType = TracePrmType.IO;
                            // This uses Name_id, while the preferred path uses Id_Normal.
                            // GetIOTraceItems fills both from the same item.data, so they agree
                            // for lists built there.
                            wItem.Id = (ushort)FirstItem.Name_id;
                            wItem.Name = FirstItem.DataName;
                            wItem.ItemColor = itemColor;
                            iai.TraceSetting.TargetParamInfo.Add(wItem);
                        }
                    }
                }
                // true is returned even when no IO signal was found; callers can't tell from the
                // result how many signals were added.
                result = true;
            }
            return result;
        }

        /// <summary>
        /// トレース設定情報取得
        /// for [高精度・最小分解能検出モード]
        /// </summary>
        /// <returns></returns>
        public bool GetTracePrm()
        {
            // Public entry that works on m_AxisInfo. AddNewAxis must have run while online so that
            // TraceSetting exists.
            return GetTracePrm(m_AxisInfo);
        }
        #endregion

        #region ========2016/07/21 Ver.3.3.0.0 DoActing_AAZ旧方式使用切替方針 ========
        /// <summary>
        /// 高精度モードON/OFF判定のためのトレース設定情報取得
        /// for [高精度・最小分解能検出モード]
        /// </summary>
        /// <param name="iai"></param>
        /// <returns></returns>
        private bool GetTracePrm_ForDecisionHighPrecisionMode(ItemAxisInfo iai)
        {
            // Builds a two-signal analog list (IDs 4 and 32787) with no IO entry, for the trace
            // that decides whether high-precision mode applies. CheckDecisionHighPrecisionMode
            // later reads entry [1] of it.
            bool result = false;
            iai.TraceSetting.TargetParamInfo = new List<TraceDataPrm>();    // ターゲット信号
            EvlavanServoTRACEANALOGTYPE anaInfo = new EvlavanServoTRACEANALOGTYPE();
            ushort analogNum = 0;
            System.Windows.Media.Brush itemColor = System.Windows.Media.Brushes.Cyan;

            /// アナログ入力設定情報取得
            for (int i = 0; i < 2; i++)
            {
                switch (i)
                {
                    case 0: // 信号1
                        analogNum = 4;
                        itemColor = RippleCommon.COLOR_DEF_ANALOG1;
                        break;
                    case 1: // 信号2
                        analogNum = 32787;
                        itemColor = RippleCommon.COLOR_DEF_ANALOG2;
                        break;
                }
                // A failed type lookup stops the loop, so the list may hold fewer than two
                // entries; the method still returns true.
                if (this._functionServo.YeMaTraceGetTraceTypeInfoIF(m_AxisCompID, analogNum, 2, ref anaInfo) != 1)
                {
                    break;
                }
                /// アナログ出力情報を設定する
                TraceDataPrm wItem = new TraceDataPrm();
                wItem.PrmType = TracePrmType.Analog;
                wItem.Id = analogNum;
                wItem.Name = anaInfo.trace_str;
                wItem.Unit = anaInfo.unit_str;
                wItem.ItemColor = itemColor;
                iai.TraceSetting.TargetParamInfo.Add(wItem);
            }
            result = true;

            return result;
        }
        #endregion

        /// <summary>
        /// トレース設定情報取得
        /// for [高精度・最小分解能検出モード]
        /// </summary>
        /// <returns></returns>
        public bool GetTracePrm_ForDecisionHighPrecisionMode()
        {
            // Public entry for the two-signal list, applied to m_AxisInfo.
            return GetTracePrm_ForDecisionHighPrecisionMode(m_AxisInfo);
        }


        /// <summary>
        /// トレースのアナログ出力情報を設定する
        /// </summary>
        /// <param name="iai"></param>
        /// <returns></returns>
        private bool SetAnalogTraceData(ItemAxisInfo iai)
        {
            bool result = true;

            iai.TraceSetting.AnalogTraceData = new List<ItemTraceData>();

            for (ushort i = 1; i <= 3; i++)
            {
                ItemTraceData wTrd = GetAnalogTraceItems(iai, i);
                if (null == wTrd)
                {
                    break;
                }
                iai.TraceSetting.AnalogTraceData.Add(wTrd);
            }

            if (iai.TraceSetting.AnalogTraceData.Count < 2)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// トレースのアナログ出力情報を取得する
        /// </summary>
        /// <param name="iai"></param>
        /// <param name="TraceTarge"></param>
        /// <returns></returns>
        private ItemTraceData GetAnalogTraceItems(ItemAxisInfo iai, ushort TraceTarge)
        {
            ItemTraceData returnVal = null;

            ushort traceNum = 0;
            if (this._functionServo.YeRippleTraceGetTraceTypeNumberIF(iai.ReserveAxesInfo.AxisComponentId, TraceTarge, ref traceNum) == 1)
            {
                if (traceNum >= 1)
                {
                    EvlavanServoTRACEANALOGTYPE[] traceInfo = new EvlavanServoTRACEANALOGTYPE[traceNum];
                    for (int i = 0; i < traceNum; i++)
                    {
                        traceInfo[i] = new EvlavanServoTRACEANALOGTYPE();
                    }

                    if (this._functionServo.YeRippleTraceGetTraceTypeListIF(iai.ReserveAxesInfo.AxisComponentId, TraceTarge, ref traceInfo) == 1)
                    {
                        returnVal = new ItemTraceData();
                        returnVal.DataNo = TraceTarge.ToString();
                        returnVal.DataItem = new List<ItemTraceSetInfoE>();
                        foreach (EvlavanServoTRACEANALOGTYPE item in traceInfo)
                        {
                            returnVal.DataItem.Add(new ItemTraceSetInfoE()
                            {
                                PrmType = TracePrmType.Analog,
                                Id_Normal = item.data,
                                Id_High = item.data,
                                Name_id = item.data,
                                IsTraceTarget = true,
                                CanSelectPrecision = item.size == 1 ? TraceDataDataLength.Normal : TraceDataDataLength.High,
                                DataName = item.trace_str,
                                UnitName = item.unit_str,
                                Limit = item.limit,
                                MaxLevel = item.max_level,
                                MinLevel = item.min_level,
                                Order = 10,
                                Default_flag = item.default_flag,
                                Access_level = item.access_level,
                            });
                        }
                        if (returnVal.DataItem.Count == 0)
                        {
                            returnVal = null;
                        }
                    }
                }
            }

            return returnVal;
        }

        /// <summary>
        /// トレースのIO出力情報設定を行う
        /// </summary>
        /// <param name="iai"></param>
        /// <returns></returns>
        private bool SetIOTraceData(ItemAxisInfo iai)
        {
            // Rebuilds IOTraceData from exactly one IO channel (target 1). If GetIOTraceItems
            // returns null the list stays empty, and true is still returned.
            bool result = true;


            iai.TraceSetting.IOTraceData = new List<ItemTraceData>();

            for (ushort i = 1; i <= 1; i++)
            {
                ItemTraceData wTrd = GetIOTraceItems(iai, i);
                if (null == wTrd)
                {
                    break;
                }
                iai.TraceSetting.IOTraceData.Add(wTrd);
            }

            return result;
        }
        /// <summary>
        /// トレースのIO出力情報を取得する
        /// </summary>
        /// <param name="iai"></param>
        /// <param name="TraceTarge"></param>
        /// <returns></returns>
        private ItemTraceData GetIOTraceItems(ItemAxisInfo iai, ushort TraceTarge)
        {
            // Asks the drive how many IO trace types exist for the target and then for the list of
            // them. Each one becomes a selectable item with Id_Normal, Id_High and Name_id all set
            // to its data value. It returns null if either call fails or the count is 0.
            ItemTraceData returnVal = null;

            ushort traceNum = 0;
            if (this._functionServo.YeRippleTraceGetIOTraceTypeNumberIF(iai.ReserveAxesInfo.AxisComponentId, TraceTarge, ref traceNum) == 1)
            {
                if (traceNum >= 1)
                {
                    // Entries are created before the list call fills them, and the array length
                    // tells the drive how many to return.
                    EvlavanServoTRACEIOTYPE[] traceInfo = new EvlavanServoTRACEIOTYPE[traceNum];
                    for (int i = 0; i < traceNum; i++)
                    {
                        traceInfo[i] = new EvlavanServoTRACEIOTYPE();
                    }

                    if (this._functionServo.YeRippleTraceGetIOTraceTypeListIF(iai.ReserveAxesInfo.AxisComponentId, TraceTarge, ref traceInfo) == 1)
                    {
                        returnVal = new ItemTraceData();
                        returnVal.DataNo = TraceTarge.ToString();
                        returnVal.DataItem = new List<ItemTraceSetInfoE>();
                        foreach (EvlavanServoTRACEIOTYPE item in traceInfo)
                        {
                            returnVal.DataItem.Add(new ItemTraceSetInfoE()
                            {
                                PrmType = TracePrmType.IO,
                                Id_Normal = item.data,
                                Id_High = item.data,
                                Name_id = item.data,
                                IsTraceTarget = true,
                                CanSelectPrecision = TraceDataDataLength.Both,
                                DataName = item.trace_str,
                                UnitName = string.Empty,
                                Order = 1,
                                Default_flag = item.default_flag,
                                Access_level = item.access_level,
                            });
                        }
                        if (returnVal.DataItem.Count == 0)
                        {
                            returnVal = null;
                        }
                    }
                }
            }

            return returnVal;
        }

        /// <summary>
        /// トレースのトリガ条件情報を作成する
        /// </summary>
        /// <param name="iai"></param>
        private bool SetTriger(ItemAxisInfo iai)
        {
            // Configures a two-condition AND trigger: condition A on signal [0] at ±90% of the
            // scaled jog speed, and condition B on signal [2] at level 180 with a rising or
            // falling edge. TargetParamInfo must already hold at least three entries.
            ItemTraceSetting dTrg = iai.TraceSetting;
            #region 流れが変ところそのままにしてあります
            // In movable-range mode the trigger is left as it was; those traces run through
            // SetTableRunWait, which does not wait for a trigger.
            if (IsMovableRangeSetting_Open)
            {
                return true;
            }
            #endregion

            #region ========2018/05/16　AAZ Not implemented 高精度モードON/OFF判定のためのトレース設定情報取得処理の修正 ========
            // Linear high-precision traces also go through the table-run wait, so the trigger is
            // left unchanged here too.
            if (
                (this.m_HighPrecisionMode == true) &&
                (this.m_MotorType == MotorType.LINEAR)
                )
            {
                return true;
            }
            #endregion


            UInt32 parId = 0;
            EvlavanServoPRMINFO prm = new EvlavanServoPRMINFO();
            // The jog-speed parameter's unit_multiplier converts m_JogSpd into the units of the
            // trace signal. If the lookups fail, prm keeps its default value.
            GetJogSpeedPrmID(ref parId);
            GetPrmInfo(parId, ref prm);
            double unit_multi = prm.unit_multiplier;

            // Example: m_JogSpd 1500 with unit_multiplier 1 gives 1500 * 1 * 0.9 = 1350; the
            // negative direction uses -1350.
            int jogSpd = (int)(this.m_JogSpd * unit_multi * 0.9);
            int ITrq_TriggerLevel = 180;
            dTrg.TriggerCondition = TriggerCond.DEF_TRG_AND;
            // Both trigger conditions watch the same reserved axis.
            dTrg.TriggerA.Prm = dTrg.TargetParamInfo[0];
            dTrg.TriggerA.Axis = iai.ReserveAxesInfo;
            dTrg.TriggerB.Prm = dTrg.TargetParamInfo[2];
            dTrg.TriggerB.Axis = iai.ReserveAxesInfo;
            dTrg.TriggerB.Level = ITrq_TriggerLevel;
            // In normal mode, A is LvOver at +level for positive jog and LvUnder at -level for
            // negative jog. B's edge is Down when an even number of these are true: phase sequence
            // not 0, direction mode not 0, negative jog; otherwise it is Up.
            if (!m_HighPrecisionMode)
            {
                #region ========2015/4/9　Ver1.3.0.0 Rev2 総合デバッグ2周目 No.9 ========
                // IsMotorPhaseSequence starts at UInt16.MaxValue and only becomes 0 or 1 through
                // GetMotorPhaseSequence, so an unread phase sequence takes the non-zero branches.
                if (IsMotorPhaseSequence == 0)
                {
                    if (IsDirectionMode == 0)
                    {
                        if (!IsJogRunNgtv)
                        {
                            dTrg.TriggerA.Level = jogSpd;
                            dTrg.TriggerA.EdgeType = TraceTriggerEdgeType.LvOver;
                            dTrg.TriggerB.EdgeType = TraceTriggerEdgeType.Down;
                        }
                        else
                        {
                            dTrg.TriggerA.Level = -1 * jogSpd;
                            dTrg.TriggerA.EdgeType = TraceTriggerEdgeType.LvUnder;
                            dTrg.TriggerB.EdgeType = TraceTriggerEdgeType.Up;
                        }
                    }
                    else
                    {
                        if (!IsJogRunNgtv)
                        {
                            dTrg.TriggerA.Level = jogSpd;
                            dTrg.TriggerA.EdgeType = TraceTriggerEdgeType.LvOver;
                            dTrg.TriggerB.EdgeType = TraceTriggerEdgeType.Up;
                        }
                        else
                        {
                            dTrg.TriggerA.Level = -1 * jogSpd;
                            dTrg.TriggerA.EdgeType = TraceTriggerEdgeType.LvUnder;
                            dTrg.TriggerB.EdgeType = TraceTriggerEdgeType.Down;
                        }
                    }
                }
                else
                {
                    if (IsDirectionMode == 0)
                    {
                        if (!IsJogRunNgtv)
                        {
                            dTrg.TriggerA.Level = jogSpd;
                            dTrg.TriggerA.EdgeType = TraceTriggerEdgeType.LvOver;
                            dTrg.TriggerB.EdgeType = TraceTriggerEdgeType.Up;
                        }
                        else
                        {
                            dTrg.TriggerA.Level = -1 * jogSpd;
                            dTrg.TriggerA.EdgeType = TraceTriggerEdgeType.LvUnder;
                            dTrg.TriggerB.EdgeType = TraceTriggerEdgeType.Down;
                        }
                    }
                    else
                    {
                        if (!IsJogRunNgtv)
                        {
                            dTrg.TriggerA.Level = jogSpd;
                            dTrg.TriggerA.EdgeType = TraceTriggerEdgeType.LvOver;
                            dTrg.TriggerB.EdgeType = TraceTriggerEdgeType.Down;
                        }
                        else
                        {
                            dTrg.TriggerA.Level = -1 * jogSpd;
                            dTrg.TriggerA.EdgeType = TraceTriggerEdgeType.LvUnder;
                            dTrg.TriggerB.EdgeType = TraceTriggerEdgeType.Up;
                        }
                    }
                }
                #endregion
            }
            else
            {
                // In high-precision mode the phase sequence is ignored. B is Down for direction
                // mode 0 with positive jog or non-zero direction mode with negative jog, and Up in
                // the other two cases; A follows the same sign rule as in normal mode.
                if (IsDirectionMode == 0)
                {
                    if (!IsJogRunNgtv)
                    {
                        dTrg.TriggerA.Level = (Int32)(m_JogSpd * unit_multi * 0.9);
                        dTrg.TriggerA.EdgeType = TraceTriggerEdgeType.LvOver;
                        dTrg.TriggerB.Level = ITrq_TriggerLevel;
                        dTrg.TriggerB.EdgeType = TraceTriggerEdgeType.Down;
                    }
                    else
                    {
                        dTrg.TriggerA.Level = -1 * (Int32)(m_JogSpd * unit_multi * 0.9);
                        dTrg.TriggerA.EdgeType = TraceTriggerEdgeType.LvUnder;
                        dTrg.TriggerB.Level = ITrq_TriggerLevel;
                        dTrg.TriggerB.EdgeType = TraceTriggerEdgeType.Up;
                    }
                }
                else
                {
                    if (!IsJogRunNgtv)
                    {
                        dTrg.TriggerA.Level = (Int32)(m_JogSpd * unit_multi * 0.9);
                        dTrg.TriggerA.EdgeType = TraceTriggerEdgeType.LvOver;
                        dTrg.TriggerB.Level = ITrq_TriggerLevel;
                        dTrg.TriggerB.EdgeType = TraceTriggerEdgeType.Up;
                    }
                    else
                    {
                        dTrg.TriggerA.Level = -1 * (Int32)(m_JogSpd * unit_multi * 0.9);
                        dTrg.TriggerA.EdgeType = TraceTriggerEdgeType.LvUnder;
                        dTrg.TriggerB.Level = ITrq_TriggerLevel;
                        dTrg.TriggerB.EdgeType = TraceTriggerEdgeType.Down;
                    }

                }
            }

            return true;
        }

        /// <summary>
        /// モーターの軸名称を取得する
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="isOnline"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool GetAxisName(uint compornentId, bool isOnline, ref string name)
        {
            // Removes every "Axis" substring from the product service's motor type name, so for
            // example "XAxis" becomes "X". The method always returns true.
            name = this._productInfoService.GetMotorTypeName(this._interprocComService.AppExecMode, compornentId).Replace(@"Axis", string.Empty);
            return true;
        }

        /// <summary>
        /// アクセスレベルを読む
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="IsOnline"></param>
        /// <returns></returns>
        private ushort ReadAccessLevel(uint compornentId, bool IsOnline)
        {
            // Access level, 1 by default. It is also 1 when offline, when the connect status is
            // non-zero, or when the status read fails. GetPrmID ANDs it with each parameter's
            // access level.
            ushort result = 1;
            uint status = 0;

            if (IsOnline)
            {
                // オフライン判定
                this._functionServo.YeGetServoConnectStatusIF(compornentId, ref status);
                // A non-zero connect status returns 1 before any password session is opened, so no
                // end call is needed on this path.
                if (0 != status)
                {
                    result = 1;
                    return result;
                }

                this._functionServo.YePassBeginIF(compornentId);
                // The status call writes straight into result; on failure the value is forced back
                // to 1. The end call below always runs once begin has been issued.
                if (1 != this._functionServo.YePassGetStatusIF(compornentId, ref result))
                {
                    result = 1;
                }
                this._functionServo.YePassEndIF(compornentId);
            }

            return result;
        }

        /// <summary>
        /// 軸情報削除
        /// </summary>
        public void DeleteAxisInfo()
        {
            // A null check makes repeated calls harmless once the axis info has been cleared.
            if (m_AxisInfo is null)
            {
                return;
            }
            this._componentService.GetComponent(m_AxisInfo.ServoComponentID);

            #region ========2014/01/30 Ver1.2.0.0 総合デバッグ 提出No15.========
            // Closes the ripple trace session that CreateAxisInfo opened with
            // YeRippleTraceBeginIF.
            this._functionServo.YeRippleTraceEndIF(m_AxisCompID);
            #endregion

            // Methods such as StartTraceSW and TraceEnd dereference m_AxisInfo, so AddNewAxis has
            // to run again before another trace.
            m_AxisInfo = null;
        }

        /// <summary>
        /// トレース開始
        /// </summary>
        /// <param name="isMeasure"></param>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        public bool StartTraceSW(bool isMeasure)
        {
            // Prepares and starts one single-shot trace: it clears the cancel flag, sets the
            // triggers, computes the sampling period for the motor type and mode, optionally
            // enables ripple F-mode, and then launches the background trace. true only means the
            // trace was launched.
            bool result = true;

            int autoSampling_Over = 0;
            // Clears any cancel request left over from an earlier run, so the new trace doesn't
            // abort at its first check.
            m_AxisInfo.TraceCancel = 0;
            this.SetTriger(m_AxisInfo);

            #region ========2014/01/29 Ver1.2.0.0 総合デバッグ 提出No8.========
            // Linear normal mode computes the period from encoder monitor values and can overflow.
            // Linear high-precision computes nothing here, because SetTableRunSetting sets its
            // period. Rotary and other types use the motor formula.
            if (m_MotorType == MotorType.LINEAR)
            {
                if (!m_HighPrecisionMode)
                {
                    this.SetSamplingTimeLinear_ForSigma7(m_AxisInfo, (int)m_JogSpd, ref autoSampling_Over);
                    // A SettingCycle above 65535 can't be passed to the drive, whose period field
                    // is 16 bits, so the user is warned and the trace is not started.
                    if (autoSampling_Over != 0)
                    {
                        //サンプリング周期が257ms以上となるため、サーボトレースが正常に実施できません。[Oe_10020]
                        this._msgboxService.ShowMsg(this._resourceService.GetResourceString(_resxName, @"MSG_SAMPLINGCYCLE_OVER"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        result = false;
                        return result;
                    }
                }
            }
            else
            {
                if (this.m_HighPrecisionMode)
                {
                    // High-precision mode uses the mode-true formula in CalcSamplingValueMotor;
                    // normal mode uses the mode-false formula, which gives a longer period for the
                    // same jog speed.
                    this.SetSamplingTime(this.m_AxisInfo, (int)m_JogSpd);    // サンプリング周期の算出
                }
                else
                {
                    this.SetSamplingTime_ForSigma7(this.m_AxisInfo, (int)m_JogSpd);    // サンプリング周期の算出
                }
            }
            #endregion

            #region ========2015/3/19　Ver1.3.0.0 総合デバッグ QA実施 QAD00196(No12)========
            bool ret = true;

            // パラメータレベルでのRFモード書込み
            if (!isMeasure)
            {
                // Unless this is a plain measurement, ripple F-mode is enabled on the drive before
                // tracing; if that fails the trace is not started.
                ret = this.ServoSetFuncmode_RippleFModeWrite(true);
                if (!ret) // ここで弾く
                {
                    result = false;
                    return result;
                }
            }


            // トレース処理開始
            TraceExecuteAsync(TraceType.Single, m_AxisInfo);
            #endregion

            // The trace result arrives later through TraceEnd; this value only reports whether the
            // setup steps succeeded.
            return result;
        }

        /// <summary>
        /// トレース停止
        /// </summary>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        public bool StopTraceSW()
        {
            // Requests cancellation of a running trace; it doesn't wait for the trace to stop and
            // always returns true.
            bool result = true;
            #region ========2015/3/19　Ver1.3.0.0 総合デバッグ QA実施 QAD00196(No12)========
            // Cleared at once, so WaitStartTrace and other callers polling the flag stop treating
            // the trace as running.
            this.m_bTraceProcessing = false;    // IOタイマ処理を止めるため。
            // TraceCancel is set through BeginInvoke, so it takes effect when the dispatcher runs
            // the queued call; the background loops see it through CheckCancelMode and then abort
            // the trace on the drive.
            Application.Current.Dispatcher.BeginInvoke(() =>
            {
                this.m_AxisInfo.TraceCancel = 1;

            }, System.Windows.Threading.DispatcherPriority.Send);
            #endregion
            return result;
        }
        #region Tracs function=====================================================

        /// <summary>
        /// トレース処理
        /// </summary>
        /// <param name="traceType">トレースタイプ</param>
        /// <param name="targetAxisInfo">対象の軸情報</param>
        private async void TraceExecuteAsync(TraceType traceType, ItemAxisInfo targetAxisInfo)
        {
            #region ========2016/07/22 Ver.3.3.0.0 予防検証不備 ========
            // async void: control returns to the caller at the first await. The trace runs on an
            // STA task, and the finally block makes sure the trace-end message is published
            // however the thread exits.
            try
            {
                await STATask.Run(() =>
                {
                    this.TraceExecuteThread(targetAxisInfo, traceType);
                });
            }
            finally
            {
                this.IsJogRunNgtv = false;  // 計測中途でリセットを実施すると次回始動に影響する(トレースOFF)
                #region ========2017/06/16 Ver.3.7.1.1073 総合デバッグ 5周目 No.12 ========
                // The published axis ID comes back to this instance's TraceEnd subscription, which
                // turns TraceResult into the final status and data events.
                this._eventAggregator.GetEvent<TraceEndEvents>().Publish(this.m_AxisCompID);
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// トレース処理
        /// </summary>
        /// <param name="traceType">トレースタイプ</param>
        /// <param name="targetAxisInfo">対象の軸情報</param>
        public void TraceExecuteThread(ItemAxisInfo targetAxisInfo, TraceType traceType)
        {
            // Runs on the background task: it waits for the origin pass when required, then
            // repeats ExecuteTraceStart until the run is single-shot, cancelled or not fully
            // successful, and aborts the drive trace on exit.
            long traceRet = 0;
            bool bFirst = true;
            // Initialize is paired with the terminate call at the end of the method.
            this._functionServo.YeDaoInitializeIF();

            #region ========2014/01/31 Ver1.2.0.0 総合デバッグ 提出No14.========
            // Ripple計測前に原点通過待ち 移動可能範囲設定モード以外の場合
            if(
                (this.m_MotorType == MotorType.ROTARY) &&
                (this.m_HighPrecisionMode == true) &&
                (IsMovableRangeSetting_Open == false)
                )
            {
                // Rotary high-precision traces outside movable-range mode wait here until
                // m_OriginPassing becomes 0. The field is volatile, so an update made by
                // GetOriginPassing on another thread is seen by this loop.
                while (this.m_OriginPassing == 1)
                {
                    if (targetAxisInfo.TraceCancel == 1)
                    {
                        // Cancelling while waiting publishes CANCEL_TRACE directly and aborts the
                        // drive trace; the finally block in TraceExecuteAsync still publishes the
                        // trace-end message.
                        this._eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs() { AxisCompID = this.m_AxisCompID, status = TraceStatus.CANCEL_TRACE });
                        this._functionServo.YeRippleTraceAbortTraceIF(m_AxisCompID);  // トレースアボート

                        return;
                    }
                }
            }
            #endregion

            do
            {
                targetAxisInfo.TraceResult = 0;
                // RunTrace stays true until TraceEnd clears it; TraceResult is reset first so a
                // stale 5 can't be seen while this pass runs.
                targetAxisInfo.RunTrace = true;
                traceRet = ExecuteTraceStart(targetAxisInfo, traceType, bFirst);
                targetAxisInfo.TraceResult = traceRet;

                // Single traces always stop after one pass. Successive traces continue only while
                // each pass returns 5 and no cancel is pending.
                if (TraceType.Single == traceType || targetAxisInfo.TraceCancel == 1 || traceRet != 5)
                {
                    // The abort is sent on every exit from the loop, including after a normal
                    // single-shot completion.
                    this._functionServo.YeRippleTraceAbortTraceIF(m_AxisCompID);  // トレースアボート
                    break;
                }
                // Later passes skip SetParameter and use trace type 2 instead of 1.
                bFirst = false;
            } while (true);
            this._functionServo.YeDaoTerminateIF();
            // Any cancel still pending is cleared here so the next StartTraceSW begins clean.
            targetAxisInfo.TraceCancel = 0;
        }

        /// <summary>
        /// トレース実行
        /// </summary>
        /// <param name="targetAxisInfo">対象の軸情報</param>
        /// <param name="traceType">トレースタイプ</param>
        /// <returns>トレース計測した結果</returns>
        private uint ExecuteTraceStart(ItemAxisInfo targetAxisInfo, TraceType traceType, bool bFirst)
        {
            // Return codes follow the file's own markers: 6 setup failed, 2 abnormal end, 7
            // cancelled, 5 normal. The code returned after a transfer is the transfer's own
            // result.
            uint retTrace;
            short nTraceType;

            retTrace = 0;
            if (bFirst)
            {
                // Setup is sent to the drive only on the first pass, so the trigger and period in
                // TraceSetting must be final before the trace starts.
                if (!SetParameter(targetAxisInfo))  // トレース条件設定を行う：パラメータ設定
                {
                    retTrace = 6;   // パラメータ設定異常
                    return retTrace;
                }
            }

            // Trace type 0 is a single measurement; successive runs use 1 on the first pass and 2
            // on later passes.
            if (TraceType.Succession == traceType)
            {
                if (bFirst)
                {
                    nTraceType = 1;      // トレース種別:スタート・ポイント①
                }
                else
                {
                    nTraceType = 2;     // 回転数差磁極変動防止：スタート・ポイント(連続計測の2回目以降)③
                }
            }
            else
            {
                nTraceType = 0;      // トレース種別:通常(単発計測)
            }

            #region ========2015/3/19　Ver1.3.0.0 総合デバッグ QA実施 QAD00196(No12)========
            // Movable-range traces and linear high-precision traces wait for a table run to
            // finish; all others wait for the drive's trigger and completion.
            if (this.IsMovableRangeSetting_Open)
            {
                retTrace = this.SetTableRunWait(targetAxisInfo, nTraceType);

            }
            else if ((this.m_MotorType == MotorType.LINEAR) && this.m_HighPrecisionMode)
            {
                // テーブル運転
                retTrace = this.SetTableRunWait(targetAxisInfo, nTraceType);
            }
            else
            {
                retTrace = SetTriggerWait(targetAxisInfo, nTraceType);      // 計測実行開始
            }


            // トレース計測が正常終了、またはテーブル運転完了の時
            if ((retTrace == 5) || m_TableRunState.Equals(TableRunStatus.COMPLETE))
            {
                #region ========2016/07/23 Ver.3.3.0.0 不具合QQE-3067対応 ========
                // イベントの通知
                Application.Current.Dispatcher.BeginInvoke(() =>
                {
                    this._eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs() { AxisCompID = this.m_AxisCompID, status = TraceStatus.ENDOFEXECUTE_TRACE });
                });
                #endregion

                // The transfer result replaces the wait result, so 5 here means the capture and
                // both data transfers succeeded.
                retTrace = TraceDataTrans(targetAxisInfo);                  // 取得データの展開

                // m_bTraceProcessing is cleared only when the whole capture and transfer
                // succeeded; the wait methods also clear it on their own exit.
                if (retTrace == 5)
                {
                    this.m_bTraceProcessing = false;        // 計測完了
                }
            }

            #endregion
            return retTrace;
        }
        /// <summary>
        /// トリガ計測完了まで待ち
        /// </summary>
        /// <param name="targetAxisInfo"></param>
        /// <returns></returns>
        private uint SetTriggerWait(ItemAxisInfo targetAxisInfo, short nTraceType)
        {
            // Starts the drive trace and polls completion until the drive reports status 2. It
            // returns 5 on completion, 7 on cancel and 2 on a failed start or poll.
            uint returnVal = 0;
            uint ulStatus = 0;
            bool isDetectTrigger = false;
            bool isAbort = false;

            if (!StartTraceStandard(targetAxisInfo, nTraceType))
            {
                return 2;   // 異常終了
            }
            #region ========2015/03/11　Ver1.3.0.0 総合デバッグ QA実施 QAD00196(No12)========

            // IsTrigger is set by SetParameter when any trigger axis exists. With a trigger the UI
            // first shows WAIT_TRIGGER; without one it shows DETECT_TRIGGER at once.
            if (targetAxisInfo.IsTrigger)
            {
                Application.Current.Dispatcher.BeginInvoke(() =>
                {
                    // イベントの通知
                    this._eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs() { AxisCompID = this.m_AxisCompID, status = TraceStatus.WAIT_TRIGGER });
                });
            }
            else
            {
                Application.Current.Dispatcher.BeginInvoke(() =>
                {
                    // イベントの通知
                    this._eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs() { AxisCompID = this.m_AxisCompID, status = TraceStatus.DETECT_TRIGGER });
                });
            }

            #endregion

            // The cancel check runs both before and after each completion poll, so a cancel raised
            // during the device call is handled without waiting for another pass.
            do
            {
                #region 挙動確認 不具合修正⑤
                // 2回目の計測以降で押しボタン計測を行ったとき、次回始動時に影響する
                if (!CheckCancelMode(targetAxisInfo))
                {
                    returnVal = 7;  // キャンセル
                    isAbort = true;
                    break;
                }
                #endregion

                // Status is queried on the first target axis, the same component the trace was
                // started on.
                if (this._functionServo.YeRippleTraceStartTraceCompleteIF(targetAxisInfo.TraceSetting.TargetAxesInfo[0].AxisComponentId, ref ulStatus) != 1)
                {
                    returnVal = 2;  // 異常終了
                    isAbort = true;
                    break;
                }
                #region 挙動確認 不具合修正⑤
                if (!CheckCancelMode(targetAxisInfo))
                {
                    returnVal = 7;  // キャンセル
                    isAbort = true;
                    break;
                }
                #endregion

                // The first time the drive reports status 42, DETECT_TRIGGER is published once;
                // isDetectTrigger stops it from repeating on later polls.
                if (ulStatus == 42 && !isDetectTrigger)
                {
                    isDetectTrigger = true;
                    Application.Current.Dispatcher.BeginInvoke(() =>
                    {
                        // イベントの通知
                        this._eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs() { AxisCompID = this.m_AxisCompID, status = TraceStatus.DETECT_TRIGGER });
                    });
                }
            } while (ulStatus != 2);

            // ENDOFEXECUTE_TRACE is published only when the loop ended by reaching status 2.
            if (!isAbort)
            {
                returnVal = 5;  // 正常終了

                Application.Current.Dispatcher.BeginInvoke(() =>
                {
                    // イベントの通知
                    this._eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs() { AxisCompID = this.m_AxisCompID, status = TraceStatus.ENDOFEXECUTE_TRACE });
                });
            }

            // Cleared on every exit after a successful start, including cancel and error, so
            // WaitStartTrace stops treating the trace as running.
            this.m_bTraceProcessing = false;

            return returnVal;
        }


        #region ========2017/06/16 Ver.3.7.1.1073 総合デバッグ 6周目 No.8 ========
        /// <summary>
        /// トレース開始
        /// 操作ガイドのダイアログを表示
        /// </summary>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        public bool StartTraceSW_ForDecisionHighPrecisionMode()
        {
            // Starts the single-shot trace used to decide high-precision mode. It skips the
            // sampling-period calculation and the F-mode write, so it uses whatever
            // SamplingTimeVal and SettingCycle TraceSetting already holds.
            bool result = true;

            m_AxisInfo.TraceCancel = 0;
            this.SetTriger(m_AxisInfo);

            // トレース処理開始
            TraceExecuteAsync(TraceType.Single, m_AxisInfo);

            return result;
        }

        /// <summary>
        /// トレース停止
        /// </summary>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        public bool StopTraceSW_ForDecisionHighPrecisionMode()
        {
            // Stopping works exactly like StopTraceSW.
            return StopTraceSW();
        }
        #endregion


        /// <summary>
        /// テーブル運転完了まで待ち
        /// </summary>
        /// <param name="targetAxisInfo"></param>
        /// <returns></returns>
        private uint SetTableRunWait(ItemAxisInfo targetAxisInfo, short nTraceType)
        {
            // Starts the drive trace without a trigger and then waits until the table run reports
            // COMPLETE or a cancel arrives.
            uint returnVal = 0;
            bool isAbort = false;
            // トレース開始
            if (!StartTraceStandard(targetAxisInfo, nTraceType))
            {
                return 2;   // 異常終了
            }
            // トレース計測にトリガは不要 DETECT_TRIGGER を表示
            Application.Current.Dispatcher.BeginInvoke(() =>
            {
                this._eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs() { AxisCompID = this.m_AxisCompID, status = TraceStatus.DETECT_TRIGGER });
            });

            // Checks for cancel every 10 ms. Only COMPLETE, which TableRunMonitorThread sets, or a
            // cancel ends the loop; an ABNORMAL table-run state does not.
            do
            {
                #region 挙動確認 不具合修正⑤
                // 2回目の計測以降で押しボタン計測を行ったとき、次回始動時に影響する
                if (!CheckCancelMode(targetAxisInfo))
                {
                    returnVal = 7;  // キャンセル
                    isAbort = true;
                    break;
                }
                #endregion
                if (!CheckCancelMode(targetAxisInfo))
                {
                    returnVal = 7;  // キャンセル
                    isAbort = true;
                    break;
                }
                // The 10 ms sleep keeps this loop from spinning while the table run moves the
                // axis.
                System.Threading.Thread.Sleep(10);
            } while (!m_TableRunState.Equals(TableRunStatus.COMPLETE)); // テーブル運転完了まで


            if (!isAbort)
            {
                // ENDOFEXECUTE_TRACE is published only when the loop ended because the table run
                // completed.
                returnVal = 5;  // 正常終了
                // イベントの通知
                Application.Current.Dispatcher.BeginInvoke(() =>
                {
                    this._eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs() { AxisCompID = this.m_AxisCompID, status = TraceStatus.ENDOFEXECUTE_TRACE });
                });
            }

            // Cleared on every exit after the start, as in SetTriggerWait.
            this.m_bTraceProcessing = false;

            return returnVal;
        }

        /// <summary>
        /// 実行開始
        /// トリガ計測までの共通処理のみ実施
        /// </summary>
        /// <param name="targetAxisInfo"></param>
        /// <param name="nTraceType"></param>
        /// <returns></returns>
        private bool StartTraceStandard(ItemAxisInfo targetAxisInfo, short nTraceType)
        {
            // Shared start step for both wait methods. It returns false if the drive refuses to
            // start, and otherwise marks the trace as running.
            bool result = true;
            ushort ushOption = 0;

            #region ========2015/3/19　Ver1.3.0.0 総合デバッグ QA実施 QAD00196(No12)========
            if (m_HighPrecisionMode || IsMovableRangeSetting_Open)
            {
                // Option bit 1 is set for high-precision and movable-range traces and left clear
                // for plain triggered traces.
                ushOption |= 1;     // 位置決めモード
            }
            #endregion

            // 計測の実行開始
            if (this._functionServo.YeRippleTraceStartTraceIF(targetAxisInfo.TraceSetting.TargetAxesInfo[0].AxisComponentId, ushOption, (ushort)nTraceType) != 1)
            {
                result = false;
            }
            if (result)
            {
                // Set only after the drive accepted the start; WaitStartTrace polls this flag to
                // know that tracing has begun.
                this.m_bTraceProcessing = true;
            }


            return result;
        }

        /// <summary>
        /// キャンセルチェック
        /// </summary>
        /// <param name="targetAxisInfo"></param>
        /// <returns></returns>
        private bool CheckCancelMode(ItemAxisInfo targetAxisInfo)
        {
            // Consumes a cancel request: it aborts the drive trace, resets TraceCancel to 0 and
            // returns false so the caller returns 7. Because the flag is reset here,
            // TraceExecuteThread relies on the non-5 result to leave its loop.
            bool bVal = true;
            if (targetAxisInfo.TraceCancel == 1)
            {
                this._functionServo.YeRippleTraceAbortTraceIF(targetAxisInfo.TraceSetting.TargetAxesInfo[0].AxisComponentId);  // トレースアボート
                targetAxisInfo.TraceCancel = 0;
                bVal = false;
            }
            return bVal;
        }

        /// <summary>
        /// トレース終了イベント
        /// </summary>
        /// <param name="axisCompId"></param>
        private void TraceEnd(uint axisCompId)
        {
            // Every instance receives TraceEndEvents, so only the message carrying this axis's ID
            // is handled.
            if (axisCompId == this.m_AxisCompID)
            {
                this.m_AxisInfo.RunTrace = false;

                // 7 publishes CANCEL_TRACE and any other non-5 result publishes FAILURE_TRACE;
                // TraceResult is then reset to 0 and no data is published.
                if (this.m_AxisInfo.TraceResult != 5)
                {
                    if (this.m_AxisInfo.TraceResult == 7)
                    {
                        this._eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs() { AxisCompID = this.m_AxisCompID, status = TraceStatus.CANCEL_TRACE });
                    }
                    else
                    {
                        this._eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs() { AxisCompID = this.m_AxisCompID, status = TraceStatus.FAILURE_TRACE });
                    }
                    this.m_AxisInfo.TraceResult = 0;
                    return;
                }
                else
                {
                    this._eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs() { AxisCompID = this.m_AxisCompID, status = TraceStatus.DONE_TRACE });

                }

                // In normal mode with valid trimmed data, the full untrimmed traces are shown
                // instead. Signals 0 and 1 are swapped for the saved m_ListBeforeAdjust copies and
                // the display size for the full sample count while the data event is published,
                // then the trimmed data is restored.
                List<List<double>> IbkCrt = new List<List<double>>();
                int iSamplingCount = 0;
                if (IsEfctvDataGet)
                {
                    if ((IsMovableRangeSetting_Open == false) && (this.m_HighPrecisionMode == false))
                    {
                        List<double> Org = new List<double>();
                        List<double> Fb = new List<double>();
                        // AdjustEfctvData cuts all four signals with the same range, so signal 1
                        // has at least as many samples as signal 0 and both can be copied in one
                        // loop.
                        for (int i = 0; i < this.m_AxisInfo.TraceSetting.TargetParamInfo[0].Point.Ys[0].Count; i++)
                        {
                            Org.Insert(i, this.m_AxisInfo.TraceSetting.TargetParamInfo[0].Point.Ys[0][i]);
                            Fb.Insert(i, this.m_AxisInfo.TraceSetting.TargetParamInfo[1].Point.Ys[0][i]);
                        }
                        IbkCrt.Insert(0, Org);
                        IbkCrt.Insert(1, Fb);

                        this.m_AxisInfo.TraceSetting.TargetParamInfo[0].Point.Ys[0] = this.m_ListBeforeAdjust[0];
                        this.m_AxisInfo.TraceSetting.TargetParamInfo[1].Point.Ys[0] = this.m_ListBeforeAdjust[1];
                        // The trimmed display size is kept so it can be restored after publishing.
                        iSamplingCount = this.m_AxisInfo.TraceSetting.ChartDispDataSize;
                        this.m_AxisInfo.TraceSetting.ChartDispDataSize = (int)this.m_AxisInfo.TraceSetting.ReqSamplingCount;
                    }
                }

                // Subscribers receive the shared m_AxisInfo object itself, so the restore below
                // changes what they see once it runs.
                this._eventAggregator.GetEvent<SetTraceDataEvent>().Publish(new SetTraceDataArgs() { AxisCompID = this.m_AxisCompID, AxisInfo = m_AxisInfo });

                if (IsEfctvDataGet)
                {
                    if ((IsMovableRangeSetting_Open == false) && (this.m_HighPrecisionMode == false))
                    {
                        // Puts back the trimmed data and size, which later reads such as
                        // GetRippleData's source and the peak-to-peak values correspond to.
                        this.m_AxisInfo.TraceSetting.TargetParamInfo[0].Point.Ys[0] = IbkCrt[0];
                        this.m_AxisInfo.TraceSetting.TargetParamInfo[1].Point.Ys[0] = IbkCrt[1];
                        this.m_AxisInfo.TraceSetting.ChartDispDataSize = iSamplingCount;
                    }
                }

            }
        }

        /// <summary>
        /// 取得したトレースデータを展開する
        /// </summary>
        /// <param name="targetAxisInfo"></param>
        /// <returns></returns>
        private uint TraceDataTrans(ItemAxisInfo targetAxisInfo)
        {
            // Two-stage transfer: the raw trace data first, then the user parameter values; 5 is
            // returned only when both stages succeed.
            uint ret;

            ret = TransTraceData(targetAxisInfo);
            if (ret == 5)
            {
                ret = TransUserPrmData(targetAxisInfo);
            }

            return ret;
        }

        /// <summary>
        /// トレースデータ取得
        /// </summary>
        /// <param name="targetAxisInfo">対象の軸情報</param>
        /// <returns>取得した結果</returns>
        private uint TransTraceData(ItemAxisInfo targetAxisInfo)
        {
            ushort dataSize = 0;
            EvlavanServoMONITOR_STATUS bCheck = new EvlavanServoMONITOR_STATUS();
            // DataSize was set to the requested sample count (2048) in CreateAxisInfo and fits the
            // ushort the device calls take.
            dataSize = (ushort)targetAxisInfo.TraceSetting.DataSize;
            #region ========2015/04/28　Ver.1.3.0.0 Rev2.2 総合デバッグ11周目 No.7 No.8 ========
            Application.Current.Dispatcher.BeginInvoke(() =>
            {
                // イベントの通知
                this._eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs() { AxisCompID = this.m_AxisCompID, status = TraceStatus.TRANS_DATA });
            });
            #endregion

            ushort ushOption = 0;
            // Linear motors set option bit 1 on the transfer request; other motor types send 0.
            if (m_MotorType.Equals(MotorType.LINEAR))
            {
                ushOption |= 1;
            }

            if (this._functionServo.YeRippleTraceTransferTraceDataIF(targetAxisInfo.TraceSetting.TargetAxesInfo[0].AxisComponentId, ushOption, false) != 1)
            {
                return 2;
            }
            // Polls without sleeping until the drive reports status 2; any status other than 0, 1
            // or 2, or a failed poll, returns 2.
            while (true)
            {
                if (this._functionServo.YeRippleTraceTransferTraceDataMonitorIF(targetAxisInfo.TraceSetting.TargetAxesInfo[0].AxisComponentId, ref bCheck) != 1)
                {
                    return 2;
                }
                if (bCheck.execute_status == 2)
                {
                    break;
                }
                if (bCheck.execute_status != 0 && bCheck.execute_status != 1)
                {
                    return 2;
                }
            }

            List<TraceDataPrm> anaTrace = new List<TraceDataPrm>();
            List<TraceDataPrm> ioTrace = new List<TraceDataPrm>();

            foreach (var traceItem in targetAxisInfo.TraceSetting.TargetParamInfo)
            {
                if (traceItem.PrmType.Equals(TracePrmType.Analog))
                {
                    anaTrace.Add(traceItem);
                }
                else if (traceItem.PrmType.Equals(TracePrmType.IO))
                {
                    ioTrace.Add(traceItem);
                }
            }
            // Signal numbers follow the order of TargetParamInfo: analog signals from 1, IO
            // signals from 101, the same numbering ConvertTrgSelId gives the trigger slots.
            ushort analogId = 0;
            int dispCount = 0;
            // One pass per target axis. CreateAxisInfo adds only one axis, so normally a single
            // pass fills every signal.
            foreach (var axInfo in targetAxisInfo.TraceSetting.TargetAxesInfo)
            {
                analogId = 1;
                foreach (var item in anaTrace)
                {
                    double[] analogData = new double[dataSize];
                    // Data is always requested through the first target axis's component, and the
                    // axis is chosen by its AxisExAddr.
                    if (this._functionServo.YeRippleTraceGetTraceDataIF(targetAxisInfo.TraceSetting.TargetAxesInfo[0].AxisComponentId, analogId++, axInfo.AxisExAddr, ref analogData) != 1)
                    {
                        return 2;
                    }

                    // Only for the first axis are the signal's X and Y lists cleared and one
                    // series created; any later axis appends to that same series.
                    if (dispCount == 0)
                    {
                        item.Point.Xs.Clear();
                        item.Point.Ys.Clear();
                        for (int i = 0; i < 1; i++)
                        {
                            item.Point.Xs.Add(new List<double>());
                            item.Point.Ys.Add(new List<double>());
                        }
                    }

                    for (int i = 0; i < dataSize; i++)
                    {
                        item.Point.Ys[0].Add(analogData[i]);
                        // X is the sample index times the base cycle times the setting cycle.
                        // Example: SamplingCycle 125 and SettingCycle 4 put sample 10 at 10 * 125
                        // * 4 = 5000.
                        double unit_25 = (i * targetAxisInfo.TraceSetting.SamplingCycle) * targetAxisInfo.TraceSetting.SettingCycle;     // double
                        item.Point.Xs[0].Add(unit_25);
                    }
                }
                dispCount++;
            }
            dispCount = 0;
            foreach (var axInfo in targetAxisInfo.TraceSetting.TargetAxesInfo)
            {
                // IO signal numbering restarts at 101 for each axis.
                analogId = 101;
                foreach (var item in ioTrace)
                {
                    double[] IoData = new double[dataSize];
                    if (this._functionServo.YeRippleTraceGetTraceDataIF(targetAxisInfo.TraceSetting.TargetAxesInfo[0].AxisComponentId, analogId++, axInfo.AxisExAddr, ref IoData) != 1)
                    {
                        return 2;
                    }

                    if (dispCount == 0)
                    {
                        item.Point.Xs.Clear();
                        item.Point.Ys.Clear();
                        for (int i = 0; i < 1; i++)
                        {
                            item.Point.Xs.Add(new List<double>());
                            item.Point.Ys.Add(new List<double>());
                        }
                    }
                    for (int i = 0; i < dataSize; i++)
                    {
                        item.Point.Ys[0].Add(IoData[i]);
                        double unit_25 = (i * targetAxisInfo.TraceSetting.SamplingCycle) * targetAxisInfo.TraceSetting.SettingCycle;     // double
                        item.Point.Xs[0].Add(unit_25);
                    }
                }
                dispCount++;
            }

            #region ========2018/05/16　AAZ Not implemented 高精度モードON/OFF判定のためのトレース設定情報取得処理の修正 ========
            // Movable-range traces are used only to decide high-precision mode; no trimming,
            // torque alarm or peak-to-peak calculation is done for them.
            if(IsMovableRangeSetting_Open == true)
            {
                // 移動可能範囲中は例外が発生するためチェックのみ行う
                this.CheckDecisionHighPrecisionMode(targetAxisInfo);
            }
            else
            {
                // Only a successful trim goes on to the edge, alarm and peak-to-peak updates;
                // either way the method returns 5.
                if (AdjustEfctvData(targetAxisInfo) == true)
                {
                    #region ========2015/12/4　Ver1.3.0.0 SigmaII+対応 ========
                    // Linear high-precision measurements taken before compensation record the
                    // third signal's range as the compensation edges.
                    if (
                        (this.m_MotorType == MotorType.LINEAR) &&
                        (this.m_HighPrecisionMode == true) &&
                        (IsSetRipple == false)
                        )
                    {
                        // The third signal has already been trimmed by AdjustEfctvData, so these
                        // are the first and last samples of the range it kept.
                        int iNum = targetAxisInfo.TraceSetting.TargetParamInfo[2].Point.Ys[0].Count() - 1;
                        UInt32 edge_start_temp = 0;
                        UInt32 edge_end_temp = 0;

                        edge_start_temp = (UInt32)targetAxisInfo.TraceSetting.TargetParamInfo[2].Point.Ys[0][0];
                        edge_end_temp = (UInt32)targetAxisInfo.TraceSetting.TargetParamInfo[2].Point.Ys[0][iNum];
                        // The values are compared as int and swapped when needed so that
                        // m_edge_start is not above m_edge_end; for example first 5000 and last
                        // 1200 store 1200 and 5000.
                        if ((int)targetAxisInfo.TraceSetting.TargetParamInfo[2].Point.Ys[0][0] > (int)targetAxisInfo.TraceSetting.TargetParamInfo[2].Point.Ys[0][iNum])
                        {
                            UInt32 buff_temp = edge_start_temp;
                            edge_start_temp = edge_end_temp;
                            edge_end_temp = buff_temp;
                        }
                        this.m_edge_start = edge_start_temp;
                        this.m_edge_end = edge_end_temp;
                    }
                    #endregion

                    #region ========2014/01/31 Ver1.2.0.0 総合デバッグ 提出No14.========
                    // The alarm is recomputed from scratch on every successful trim.
                    this.IsTrqueAlarm = false;
                    int iCount = 0;
                    // Normal mode reads the untrimmed fourth signal saved in
                    // m_ListBeforeAdjust[3]; high-precision mode reads the trimmed signal [3]
                    // itself.
                    if (this.m_HighPrecisionMode == false)
                    {
                        iCount = this.m_ListBeforeAdjust[3].Count;
                    }
                    else
                    {
                        iCount = targetAxisInfo.TraceSetting.TargetParamInfo[3].Point.Ys[0].Count;
                    }

                    for (int i = 0; i < iCount; i++)
                    {
                        if (this.m_HighPrecisionMode == false)
                        {
                            // The cast truncates, so for example a sample of 0.7 counts as 0 and
                            // sets the alarm; the loop keeps scanning after a hit.
                            if ((UInt32)this.m_ListBeforeAdjust[3][i] == 0)
                            {
                                this.IsTrqueAlarm = true;
                            }
                        }
                        else
                        {
                            if ((UInt32)targetAxisInfo.TraceSetting.TargetParamInfo[3].Point.Ys[0][i] == 0)
                            {
                                this.IsTrqueAlarm = true;
                            }
                        }
                    }
                    #endregion


                    // Peak-to-peak of trimmed signal 0. Example: max 12.5 and min -3.0 give 15.5.
                    Double fbPPAdj = 0;
                    Double min = targetAxisInfo.TraceSetting.TargetParamInfo[0].Point.Ys[0].Min();
                    fbPPAdj = targetAxisInfo.TraceSetting.TargetParamInfo[0].Point.Ys[0].Max() - min;
                    // Before compensation the value goes to m_FbPPBefore and after it to
                    // m_FbPPAfter, so both are kept for comparison.
                    if (!IsSetRipple)
                    {
                        this.m_FbPPBefore = fbPPAdj;
                    }
                    else
                    {
                        this.m_FbPPAfter = fbPPAdj;
                    }
                }
            }
            #endregion

            // 5 is returned even when trimming found no range; the caller learns about that only
            // through IsEfctvDataGet.
            return 5;
        }

        /// <summary>
        /// 補正量データの有効範囲を抽出する
        /// </summary>
        /// <param name="iai">対象の軸情報</param>
        /// <returns>抽出した結果</returns>
        private bool AdjustEfctvData(ItemAxisInfo iai)
        {
            // Cuts one measurement window from all four trace signals and replaces their Y series
            // in place. It has three strategies: linear high-precision, other high-precision, and
            // normal mode (linear or rotary). It returns true only when a range was found.
            bool ret = false;
            // Reset first, so every early return leaves IsEfctvDataGet false, which TraceEnd
            // checks before swapping in the untrimmed data.
            IsEfctvDataGet = false; // 補正量データ取得判定初期化

            int iStart = 0;
            int iEnd = 0;
            uint sampleCnt = iai.TraceSetting.ReqSamplingCount;

            TraceDataPrm PrmA = iai.TraceSetting.TargetParamInfo[0];  // 速度 
            TraceDataPrm PrmB = iai.TraceSetting.TargetParamInfo[1];  // 位置偏差
            TraceDataPrm PrmC = iai.TraceSetting.TargetParamInfo[2];  // 機械角度
            TraceDataPrm PrmD = iai.TraceSetting.TargetParamInfo[3];  // TIM内トルク指令 
            // Index of the single series created by TransTraceData for each signal.
            int iMonCount = 0;
            #region ========2016/07/22 Ver.3.3.0.0 トレースタイプ追加対応 ========
            if (m_HighPrecisionMode == true)
            {
                if (this.m_MotorType == MotorType.LINEAR)
                {
                    // Linear high-precision: drop one acceleration time at each end by X position,
                    // then keep the samples where signal 0 exceeds m_MoveSpd.
                    int iEdgeStart = 0;
                    int iWkCount = 0;

                    int iNum = PrmB.Point.Ys[iMonCount].Count() - 1;

                    // UnitConvertBtoS multiplies by 1000, so for example m_AccTime 50 gives a
                    // threshold of 50000 in X units.
                    double dAccTime = UnitConvertBtoS(this.m_AccTime);
                    double dCheck = PrmA.Point.Xs[iMonCount][iStart];
                    // Finds the first index whose X lies at least the acceleration threshold after
                    // the first sample; it stays 0 if none does.
                    for (int i = iStart + 1; i < iNum; i++)
                    {
                        if ((PrmA.Point.Xs[iMonCount][i] - dCheck) >= dAccTime)
                        {
                            iEdgeStart = i;
                            break;
                        }
                    }

                    dCheck = PrmA.Point.Xs[iMonCount][iNum];
                    // Scanning from the end, finds the last index whose X lies at least the
                    // threshold before the final sample.
                    for (int i = iNum; i > 0; i--)
                    {
                        if ((dCheck - PrmA.Point.Xs[iMonCount][i]) >= dAccTime)
                        {
                            iWkCount = i;
                            break;
                        }
                    }

                    // Within that window, the first sample where signal 0 exceeds m_MoveSpd marks
                    // the start.
                    for (int i = iEdgeStart; i < iWkCount; i++)
                    {
                        if (this.m_MoveSpd < PrmA.Point.Ys[iMonCount][i])
                        {
                            iStart = i;
                            break;
                        }
                    }

                    // Scanning back from the window end, the last sample above m_MoveSpd marks the
                    // end; iEnd holds that index plus 1.
                    for (int i = iWkCount; i > 0; i--)
                    {
                        if (this.m_MoveSpd < PrmA.Point.Ys[iMonCount][i])
                        {
                            iEnd = i + 1;
                            break;
                        }
                    }
                    // Example: first hit 100 and last hit 900 give iEnd 901; after this step
                    // iStart is 101 and iEnd 900, so just is 799 and the range covers indices 101
                    // to 899.
                    iStart++;
                    iEnd--;
                    int just = iEnd - iStart;

                    // A negative length means no usable window; false is returned and the signals
                    // keep their untrimmed data.
                    if (just < 0)
                    {
                        return ret;
                    }

                    #region 新ロジック
                    // Every signal is cut with the same start and length, so their samples stay
                    // aligned index by index.
                    List<double> aCls = new List<double>(PrmA.Point.Ys[iMonCount].GetRange(iStart, just));
                    List<double> bCls = new List<double>(PrmB.Point.Ys[iMonCount].GetRange(iStart, just));
                    List<double> cCls = new List<double>(PrmC.Point.Ys[iMonCount].GetRange(iStart, just));
                    List<double> dCls = new List<double>(PrmD.Point.Ys[iMonCount].GetRange(iStart, just));
                    PrmA.Point.Ys[iMonCount] = aCls;
                    PrmB.Point.Ys[iMonCount] = bCls;
                    PrmC.Point.Ys[iMonCount] = cCls;
                    PrmD.Point.Ys[iMonCount] = dCls;

                    int iLastCount = PrmC.Point.Ys[0].Count() - 1;

                    int iFirst = 0;
                    int iLast = 0;
                    iFirst = (int)PrmC.Point.Ys[0][0];
                    iLast = (int)PrmC.Point.Ys[0][iLastCount];
                    // If the third signal ends lower than it starts, all four signals are reversed
                    // together so the third runs from low to high.
                    if (iFirst > iLast)
                    {
                        PrmA.Point.Ys[iMonCount] = Enumerable.Reverse(aCls).ToList();
                        PrmB.Point.Ys[iMonCount] = Enumerable.Reverse(bCls).ToList();
                        PrmC.Point.Ys[iMonCount] = Enumerable.Reverse(cCls).ToList();
                        PrmD.Point.Ys[iMonCount] = Enumerable.Reverse(dCls).ToList();
                    }

                    // The display size is iEnd - iStart, the same as just.
                    iai.TraceSetting.ChartDispDataSize = iEnd - iStart;
                    #endregion
                }
                else
                {
                    // Other high-precision traces: find a run of signal [2] that begins at a
                    // sample flooring to at most 5 and ends where the value drops or rises past
                    // the wrap, scanning forward or backward depending on direction.
                    Double iTrq = 0;
                    bool bWk = false;

                    // Forward scan when direction mode 0 runs positive or direction mode 1 runs
                    // negative; every other combination, including direction values other than 0
                    // and 1, scans backward.
                    if ((this.IsDirectionMode == 0 && !this.IsJogRunNgtv) || (this.IsDirectionMode == 1 && this.IsJogRunNgtv))
                    {
                        // Example: [200, 300, 359.5, 2, 100, 358, 1]. The start is at index 3
                        // (floor 2), and the first sample larger than the next is index 5 (358 >
                        // 1), so the range is indices 3 to 5.
                        for (int i = 0; i < sampleCnt - 1; i++)
                        {
                            iTrq = PrmC.Point.Ys[iMonCount][i];
                            Double iCheck = Math.Floor(iTrq);
                            if (bWk == true || !(iCheck > 5))
                            {
                                if (!bWk)
                                {
                                    iStart = i;
                                }
                                bWk = true;
                                if (iTrq > PrmC.Point.Ys[iMonCount][i + 1])
                                {
                                    iEnd = i;
                                    ret = true;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Backward: the last sample flooring to at most 5 becomes iEnd, and the
                        // scan goes down until a sample is larger than the one before it, which
                        // becomes iStart.
                        for (int i = (int)sampleCnt - 1; i > 0; i--)
                        {
                            iTrq = PrmC.Point.Ys[iMonCount][i];
                            Double iCheck = Math.Floor(iTrq);
                            if (bWk == true || !(iCheck > 5))
                            {
                                if (!bWk)
                                {
                                    iEnd = i;
                                }
                                bWk = true;
                                if (iTrq > PrmC.Point.Ys[iMonCount][i - 1])
                                {
                                    iStart = i;
                                    ret = true;
                                    break;
                                }
                                else
                                {
                                    // When the scan reaches index 1 without a rise and sample 0
                                    // floors to at least 359, index 0 becomes the start. Example:
                                    // [359.4, 200, 3] gives the range 0 to 2.
                                    if ((i - 1 == 0) && (Math.Floor(PrmC.Point.Ys[iMonCount][i - 1]) >= 359))
                                    {
                                        iStart = i - 1;
                                        ret = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // No range found: false is returned and the signals keep their full data.
                    if (!ret)
                    {
                        return ret;
                    }
                    #region 新ロジック
                    // Both ends are inclusive here, unlike the linear branch, so the length is
                    // iEnd - iStart + 1.
                    int just = iEnd - iStart + 1;
                    List<double> aCls = new List<double>(PrmA.Point.Ys[iMonCount].GetRange(iStart, just));
                    List<double> bCls = new List<double>(PrmB.Point.Ys[iMonCount].GetRange(iStart, just));
                    List<double> cCls = new List<double>(PrmC.Point.Ys[iMonCount].GetRange(iStart, just));
                    List<double> dCls = new List<double>(PrmD.Point.Ys[iMonCount].GetRange(iStart, just));
                    PrmA.Point.Ys[iMonCount] = aCls;
                    PrmB.Point.Ys[iMonCount] = bCls;
                    PrmC.Point.Ys[iMonCount] = cCls;
                    PrmD.Point.Ys[iMonCount] = dCls;

                    // When trigger B watches a rising edge, all four signals are reversed together
                    // so the cut comes out in the same order as for the falling case.
                    if (iai.TraceSetting.TriggerB.EdgeType == TraceTriggerEdgeType.Up)
                    {
                        PrmA.Point.Ys[iMonCount] = Enumerable.Reverse(aCls).ToList();
                        PrmB.Point.Ys[iMonCount] = Enumerable.Reverse(bCls).ToList();
                        PrmC.Point.Ys[iMonCount] = Enumerable.Reverse(cCls).ToList();
                        PrmD.Point.Ys[iMonCount] = Enumerable.Reverse(dCls).ToList();
                    }

                    iai.TraceSetting.ChartDispDataSize = just;
                    #endregion

                }
            }
            else
            {
                // Normal mode starts with the full sample count as the display size; a successful
                // trim overwrites it.
                iai.TraceSetting.ChartDispDataSize = (int)sampleCnt;

                // The full, untrimmed copies of all four signals go into m_ListBeforeAdjust.
                // TraceEnd displays them and TransTraceData checks the torque alarm on copy [3].
                List<double> Trace0 = new List<double>();
                List<double> Trace1 = new List<double>();
                List<double> Trace2 = new List<double>();
                List<double> Trace3 = new List<double>();

                for (int i = 0; i < PrmA.Point.Ys[0].Count; i++)
                {
                    Trace0.Insert(i, PrmA.Point.Ys[0][i]);
                    Trace1.Insert(i, PrmB.Point.Ys[0][i]);
                    Trace2.Insert(i, PrmC.Point.Ys[0][i]);
                    Trace3.Insert(i, PrmD.Point.Ys[0][i]);
                }

                if (m_ListBeforeAdjust.Count() != 0)
                {
                    m_ListBeforeAdjust.Clear();
                }
                m_ListBeforeAdjust.Insert(0, Trace0);
                m_ListBeforeAdjust.Insert(1, Trace1);
                m_ListBeforeAdjust.Insert(2, Trace2);
                m_ListBeforeAdjust.Insert(3, Trace3);

                // Linear normal mode first limits the search to the part of the trace where signal
                // 0 is beyond the jog speed, then looks for one full cycle of signal [2] inside
                // it.
                if (m_MotorType == MotorType.LINEAR)
                {
                    #region 新ロジック
                    int iStartBuf = 0;
                    int iEndBuf = 0;
                    // The raw m_JogSpd is used here without the unit multiplier that SetTriger
                    // applies to its trigger level.
                    Double jogSpd = m_JogSpd;

                    if (IsJogRunNgtv)
                    {
                        jogSpd *= -1;
                    }

                    // The first sample beyond the jog speed, on the side given by the jog
                    // direction, starts the search window; it stays 0 if none is found.
                    for (int i = 0; i < sampleCnt - 1; i++)
                    {
                        if (IsJogRunNgtv)
                        {
                            if (jogSpd > PrmA.Point.Ys[iMonCount][i])
                            {
                                iStartBuf = i;
                                break;
                            }
                        }
                        else
                        {
                            if (jogSpd < PrmA.Point.Ys[iMonCount][i])
                            {
                                iStartBuf = i;
                                break;
                            }
                        }
                    }

                    // Scanning from the end, the last sample beyond the jog speed closes the
                    // window; if none is found it stays 0, the search loops below don't run and
                    // false is returned.
                    for (int i = (int)sampleCnt - 1; i > 0; i--)
                    {
                        if (IsJogRunNgtv)
                        {
                            if (jogSpd > PrmA.Point.Ys[iMonCount][i])
                            {
                                iEndBuf = i;
                                break;
                            }
                        }
                        else
                        {
                            if (jogSpd < PrmA.Point.Ys[iMonCount][i])
                            {
                                iEndBuf = i;
                                break;
                            }
                        }
                    }

                    Double iTrq = 0;
                    bool bWk = false;
                    bool bWkStart = false;

                    // Falling case: after the first sample that floors to at most 5, the first
                    // drop (a sample larger than the next) sets iStart to the following index and
                    // the second drop sets iEnd, giving one cycle between two wraps.
                    if (iai.TraceSetting.TriggerB.EdgeType == TraceTriggerEdgeType.Down)
                    {
                        for (int i = iStartBuf; i < iEndBuf; i++)
                        {
                            iTrq = PrmC.Point.Ys[iMonCount][i];
                            Double iCheck = Math.Floor(iTrq);
                            if (bWk == true || !(iCheck > 5))
                            {
                                bWk = true;
                                if (iTrq > PrmC.Point.Ys[iMonCount][i + 1])
                                {
                                    if (!bWkStart)
                                    {
                                        bWkStart = true;
                                        iStart = i + 1;
                                    }
                                    else
                                    {
                                        iEnd = i;
                                        ret = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Rising case: the same search, but each sample is compared with the one
                        // before it. The first rise sets iStart, and the next rise sets iEnd one
                        // sample earlier.
                        for (int i = Math.Max(iStartBuf, 1); i < iEndBuf; i++)
                        {
                            iTrq = PrmC.Point.Ys[iMonCount][i];
                            Double iCheck = Math.Floor(iTrq);
                            if (bWk == true || !(iCheck > 5))
                            {
                                bWk = true;
                                // Here the wrap is tested against the previous sample, so the loop
                                // starts at 1 at the earliest.
                                if (iTrq > PrmC.Point.Ys[iMonCount][i - 1])
                                {
                                    if (!bWkStart)
                                    {
                                        bWkStart = true;
                                        iStart = i;
                                    }
                                    else
                                    {
                                        iEnd = i - 1;
                                        ret = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
                else
                {

                    // Rotary normal mode uses the same two-wrap search as the linear one, but over
                    // the whole trace instead of a speed window.
                    Double iTrq = 0;
                    bool bWk = false;
                    bool bWkStart = false;
                    if (iai.TraceSetting.TriggerB.EdgeType == TraceTriggerEdgeType.Down)
                    {
                        // Example: [3, 120, 359, 4, 180, 358, 2]. Index 0 floors to 3, the drop
                        // 359 > 4 sets iStart to 3, and the drop 358 > 2 sets iEnd to 5, so the
                        // range is indices 3 to 5.
                        for (int i = 0; i < sampleCnt - 1; i++)
                        {
                            iTrq = PrmC.Point.Ys[iMonCount][i];
                            Double iCheck = Math.Floor(iTrq);
                            if (bWk == true || !(iCheck > 5))
                            {
                                bWk = true;
                                if (iTrq > PrmC.Point.Ys[iMonCount][i + 1])
                                {
                                    if (!bWkStart)
                                    {
                                        bWkStart = true;
                                        iStart = i + 1;
                                    }
                                    else
                                    {
                                        iEnd = i;
                                        ret = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Example: [1, 350, 180, 3, 357, 200, 4, 359, 100]. Index 3 floors to 3,
                        // the rise 357 > 3 sets iStart to 4, and the rise 359 > 4 sets iEnd to 6,
                        // so the range is indices 4 to 6.
                        for (int i = 1; i < sampleCnt - 1; i++)
                        {
                            iTrq = PrmC.Point.Ys[iMonCount][i];
                            Double iCheck = Math.Floor(iTrq);
                            if (bWk == true || !(iCheck > 5))
                            {
                                bWk = true;
                                if (iTrq > PrmC.Point.Ys[iMonCount][i - 1])
                                {
                                    if (!bWkStart)
                                    {
                                        bWkStart = true;
                                        iStart = i;
                                    }
                                    else
                                    {
                                        iEnd = i - 1;
                                        ret = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // Without a second wrap no range is found; false is returned, and IsEfctvDataGet
                // stays false while m_ListBeforeAdjust has already been updated.
                if (!ret)
                {
                    return ret;
                }


                #region 新ロジック
                // Inclusive range, so the length is iEnd - iStart + 1; in the examples above that
                // gives 3.
                int just = iEnd - iStart + 1;
                List<double> aCls = new List<double>(PrmA.Point.Ys[iMonCount].GetRange(iStart, just));
                List<double> bCls = new List<double>(PrmB.Point.Ys[iMonCount].GetRange(iStart, just));
                List<double> cCls = new List<double>(PrmC.Point.Ys[iMonCount].GetRange(iStart, just));
                List<double> dCls = new List<double>(PrmD.Point.Ys[iMonCount].GetRange(iStart, just));
                PrmA.Point.Ys[iMonCount] = aCls;
                PrmB.Point.Ys[iMonCount] = bCls;
                PrmC.Point.Ys[iMonCount] = cCls;
                PrmD.Point.Ys[iMonCount] = dCls;

                // For the rising case the four cut signals are reversed so the third signal runs
                // in rising order, as in the falling case.
                if (iai.TraceSetting.TriggerB.EdgeType == TraceTriggerEdgeType.Up)
                {
                    PrmA.Point.Ys[iMonCount] = Enumerable.Reverse(aCls).ToList();
                    PrmB.Point.Ys[iMonCount] = Enumerable.Reverse(bCls).ToList();
                    PrmC.Point.Ys[iMonCount] = Enumerable.Reverse(cCls).ToList();
                    PrmD.Point.Ys[iMonCount] = Enumerable.Reverse(dCls).ToList();
                }

                iai.TraceSetting.ChartDispDataSize = just;
                #endregion

            }
            #endregion

            #region ========2016/05/27　Ver.3.2.0.0 実運転時の逆転調整を追加========
            {
                // 実運転時の逆転調整
                if (this.IsDirectionMode == 1)
                {
                    // Direction mode 1 negates every sample of signal [1] in all three branches.
                    // For example 0.4 becomes -0.4; the other signals are not changed.
                    TraceDataPrm IbkCrtCls = iai.TraceSetting.TargetParamInfo[1];
                    List<double> crt = new List<double>(IbkCrtCls.Point.Ys[iMonCount]);
                    for (int i = 0; i < crt.Count; i++)
                    {
                        crt[i] = crt[i] * -1;
                    }
                    IbkCrtCls.Point.Ys[iMonCount] = crt;
                }
            }
            #endregion


            // Only measurements taken before compensation store signals 0, 1 and 2 in
            // m_ListMeasureData, so a check trace after compensation doesn't replace the data
            // GetRippleData computes from.
            if (!this.IsSetRipple)
            {
                List<double> Org = new List<double>();
                List<double> Fb = new List<double>();
                List<double> Rtd = new List<double>();
                for (int i = 0; i < PrmA.Point.Ys[0].Count; i++)
                {
                    Org.Insert(i, PrmA.Point.Ys[0][i]);
                    Fb.Insert(i, iai.TraceSetting.TargetParamInfo[1].Point.Ys[0][i]);
                    Rtd.Insert(i, iai.TraceSetting.TargetParamInfo[2].Point.Ys[0][i]);
                }
                if (m_ListMeasureData.Count() != 0)
                {
                    m_ListMeasureData.Clear();
                }
                m_ListMeasureData.Insert(0, Org);
                m_ListMeasureData.Insert(1, Fb);
                m_ListMeasureData.Insert(2, Rtd);
            }

            // Marks the trimmed data as valid; TraceEnd reads this flag to decide whether to swap
            // in the untrimmed copies for display.
            IsEfctvDataGet = true; // 補正量データ取得判定
            ret = true;

            return ret;
        }

        #region ========2018/05/16　AAZ Not implemented 高精度モードON/OFF判定のためのトレース設定情報取得処理の修正 ========
        /// <summary>
        /// 高精度モード判定
        /// </summary>
        /// <param name="iai"></param>
        private bool CheckDecisionHighPrecisionMode(ItemAxisInfo iai)
        {
            // Decides high-precision mode after a movable-range trace. It is on if the encoder
            // type value is non-zero; otherwise it is on when signal [1] changed at most once and
            // the origin-passing bit reads 0.
            bool returnVal = false;
            double dCheck;

            bool bEncoder = false;
            TraceDataPrm wPrm2 = iai.TraceSetting.TargetParamInfo[1];

            // The mode is cleared first, so a failed encoder query or a failed check leaves it
            // off.
            this.m_HighPrecisionMode = false;
            if ( GetEncoderType(ref bEncoder) == true)
            {
                if (bEncoder == true)
                {
                    m_HighPrecisionMode = true;
                    returnVal =  true;
                }
                else
                {
                    int iInitCount = 0;
                    int iCount = 0;
                    dCheck = 0;
                    // Counts how often adjacent samples differ. For example [5, 5, 6, 6, 6]
                    // changes once and passes the test.
                    for (int i = 0; i < wPrm2.Point.Ys[iInitCount].Count() - 1; i++)
                    {
                        double buff = wPrm2.Point.Ys[iInitCount][i];
                        dCheck = wPrm2.Point.Ys[iInitCount][i + 1];

                        if (buff != dCheck)
                        {
                            iCount++;
                        }
                    }
                    if (iCount <= 1)
                    {
                        // Refreshes m_OriginPassing from the drive; only a successful read
                        // followed by a value of 0 turns the mode on.
                        if (GetOriginPassing() == true)
                        {
                            if (this.m_OriginPassing == 0)
                            {
                                m_HighPrecisionMode = true;
                                returnVal = true;
                            }
                        }
                    }
                }
            }

            return returnVal;
        }
        #endregion

        #region ========2015/3/19　Ver1.3.0.0 総合デバッグ QA実施 QAD00196(No12)========
        /// <summary>
        /// トレース開始中まで待つ
        /// </summary>
        public bool WaitStartTrace()
        {
            // Waits up to 1000 × 10 ms, about 10 s, for StartTraceStandard to set
            // m_bTraceProcessing. It returns false on a cancel or a timeout.
            bool result = false;
            for (UInt32 i = 0; i < 1000; ++i)
            {
                if (this.m_bTraceProcessing == true)
                {
                    result = true;
                    break;
                }
                if (m_AxisInfo.TraceCancel != 0)
                {
                    break;
                }
                System.Threading.Thread.Sleep(10); // 排他的に実行
            }
            return result;
        }

        /// <summary>
        /// 補正範囲設定
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        public bool SetCompensateRange(UInt32 start, UInt32 end)
        {
            // Sends a compensation range to the drive; a refusal is recorded as an error and false
            // is returned.
            bool ret = false;
            UInt32 err = 0;
            if (this._functionServo.YeSetCompensateRangeIF(m_AxisCompID, start, end) != 1)
            {
                this._functionServo.YeGetLastErrorIF(ref err);
                this._errorService.SetError(m_AxisCompID, err);
                return ret;
            }
            ret = true;

            return ret;
        }
        #endregion

        #region ========2014/01/29 Ver1.2.0.0 総合デバッグ 提出No9.========
        /// <summary>
        /// トレースユーザーパラメータ変換
        /// </summary>
        /// <param name="targetAxisInfo">対象の軸情報</param>
        /// <returns>変換した結果</returns>
        private uint TransUserPrmData(ItemAxisInfo targetAxisInfo)
        {
            // Returns 5 only when both the parameter ID list and the value read report 1;
            // otherwise 0, which TraceExecuteThread treats as a stop.
            uint ret = 0;

            if (GetPrmID(targetAxisInfo) == 1)
            {
                if (GetPrmVal(targetAxisInfo) == 1)
                {
                    ret = 5;
                }
            }

            return ret;
        }

        /// <summary>
        /// パラメータID取得
        /// </summary>
        /// <param name="targetAxisInfo">対象の軸情報</param>
        /// <returns>取得した結果</returns>
        private uint GetPrmID(ItemAxisInfo targetAxisInfo)
        {
            // For each target axis, fetches the parameter count, the ID list and the info for
            // every ID, keeping those with edit_type not 100 whose access level overlaps the
            // axis's. It returns the code of the last device call made.
            uint ret = 0;

            List<TraceAxisInfo> taiList = targetAxisInfo.TraceSetting.TargetAxesInfo;
            if (taiList != null)
            {
                uint ulErr = 0;
                ushort ushPrmNum = 0;
                foreach (TraceAxisInfo item in taiList)
                {
                    uint compornentId = item.AxisComponentId;
                    ret = this._functionServo.YeGetPrmNumberIF(compornentId, ref ushPrmNum);
                    if (ret != 1)
                    {
                        this._functionServo.YeGetLastErrorIF(ref ulErr);
                        this._errorService.SetError(compornentId, ulErr);
                        break;
                    }
                    // The ID array is sized from the count the drive just reported, and the list
                    // call fills it.
                    uint[] paramIDList = new uint[ushPrmNum];
                    ret = this._functionServo.YeGetPrmIdListIF(compornentId, ref paramIDList);
                    if (ret != 1)
                    {
                        this._functionServo.YeGetLastErrorIF(ref ulErr);
                        this._errorService.SetError(compornentId, ulErr);
                        break;
                    }
                    item.UserPrmInfo = new List<UserPrmItem>();
                    foreach (uint paramID in paramIDList)
                    {
                        EvlavanServoPRMINFO prmInfo = new EvlavanServoPRMINFO();
                        ret = this._functionServo.YeGetPrmInfoIF(compornentId, paramID, ref prmInfo);
                        if (ret != 1)
                        {
                            this._functionServo.YeGetLastErrorIF(ref ulErr);
                            this._errorService.SetError(compornentId, ulErr);
                            break;
                        }
                        // Access levels are bit masks. Example: a parameter level of 0x3 and an
                        // axis level of 0x2 share a bit, so the parameter is kept; 0x1 and 0x2
                        // share none, so it is skipped.
                        if (prmInfo.edit_type != 100
                            && (prmInfo.access_level & item.AccessLevel) != 0)
                        {
                            item.UserPrmInfo.Add(new UserPrmItem()
                            {
                                No = @"Pn" + paramID.ToString(@"X3"),
                                PrmID = paramID,
                                Size = prmInfo.size,
                            });
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// パラメータ値取得
        /// </summary>
        /// <param name="targetAxisInfo">対象の軸情報</param>
        /// <returns>取得した結果</returns>
        private uint GetPrmVal(ItemAxisInfo targetAxisInfo)
        {
            // Reads the current values of every axis's kept parameters and stops at the first axis
            // whose batch read doesn't return 1. The result is 1 either way, so TransUserPrmData's
            // outcome depends only on GetPrmID.
            uint ret = 0;

            foreach (TraceAxisInfo ital in targetAxisInfo.TraceSetting.TargetAxesInfo)
            {
                if (ReadServoValue(ital.AxisComponentId, ital.UserPrmInfo.Select(x => x.PrmID).ToArray(), ital.UserPrmInfo) != 1)
                {
                    break;
                }
            }

            ret = 1;

            return ret;
        }

        /// <summary>
        /// サーボ値取得バッチ処理
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="paramIDList"></param>
        /// <param name="valueInfo"></param>
        /// <returns></returns>
        private uint ReadServoValue(uint compornentId, uint[] paramIDList, List<UserPrmItem> valueInfo)
        {
            // Reads many parameter values in one batch: start, poll completion, copy the results,
            // then store values only for the IDs the drive confirmed. It returns 1 on success, 2
            // on a failed start or poll, and 0 on an abnormal completion status.
            uint ret = 1;
            uint ulErr = 0;                 // エラーコード
            EvlavanServoMONITOR_STATUS Status;//ステータスチェック用
            EvlavanServoPRMVALUEINFO[] pData;
            int ulPrmNum = 0;
            int validNum = 0;
            int comb = 1;
            ushort err = 0;
            IntPtr pPrmNumber = IntPtr.Zero;
            IntPtr pPrmData = IntPtr.Zero;

            //--- 取得数チェック開始
            ulPrmNum = paramIDList.Length;
            // An empty ID list returns 1 without contacting the drive.
            if (ulPrmNum < 1)
            {
                return ret;//何もして無いので正常
            }


            //--- 値取得
            Status = new EvlavanServoMONITOR_STATUS();
            pData = new EvlavanServoPRMVALUEINFO[ulPrmNum];
            for (int i = 0; i < ulPrmNum; i++)
            {
                pData[i] = new EvlavanServoPRMVALUEINFO();
            }

            // Starts the batch for all IDs at once. 0x8D82 is passed unchanged to both this call
            // and the completion poll.
            ret = this._functionServo.YeGetPrmValueBatchIF(compornentId, 0x8D82, 0, 0, (ushort)ulPrmNum, ref paramIDList, ref pPrmNumber, ref pPrmData);
            if (ret != 1)
            {
                ret = 2;
            }
            else
            {
                // Polls without sleeping: 0 and 1 keep going, 2 ends normally, and any other
                // status ends with 0 and a communication status error.
                do
                {
                    Status = null;
                    Status = new EvlavanServoMONITOR_STATUS();
                    ret = this._functionServo.YeGetPrmValueBatchCompleteIF(compornentId, 0x8D82, ref Status, ref err);
                    if (ret != 1)
                    {
                        comb = 0;   //while抜け
                        ret = 2;
                        this._functionServo.YeGetLastErrorIF(ref ulErr);
                        this._errorService.SetError(compornentId, ulErr);
                        break;
                    }

                    switch (Status.execute_status)  //ステータス判定
                    {
                        case 0:
                        case 1:
                            comb = 1;   //実行中
                            break;
                        case 2:
                            comb = 0;   //正常終了
                            break;
                        default:
                            comb = 0;	//while抜け
                            ret = 0;
                            #region ========2015/3/19　Ver1.3.0.0 総合デバッグ QA実施 QAD00196(No12)========
                            this._errorService.SetCommStatusError(compornentId, (ExcutiveStatus)Status.execute_status);
                            #endregion
                            break;
                    }

                } while (comb != 0);
            }


            // Results are copied into pData on every path, including after a failed start or poll.
            this._functionServo.YeGetPrmValueBatchCopyIF(pPrmNumber, pPrmData, ref pData);
            // On full success every value is valid. Otherwise the count stops at the ID equal to
            // Status.data; for example, IDs [0x100, 0x101, 0x102] with Status.data 0x102 give two
            // valid values.
            if (Status.execute_status == 2)
            {
                validNum = ulPrmNum;
            }
            else
            {
                for (int i = 0; i < ulPrmNum; i++)
                {
                    if (paramIDList[i] == Status.data)
                    {
                        break;
                    }
                    validNum++;
                }
            }
            for (int i = 0; i < validNum; i++)
            {
                // Values are matched by PrmID, so each valid entry goes to the first item in
                // valueInfo with that ID.
                var p = valueInfo.FirstOrDefault(x => x.PrmID == paramIDList[i]);
                if (p != null)
                {
                    p.Value = pData[i].lValue;
                }
            }

            if (pData != null)
            {
                pData = null;
            }

            return ret;
        }
        #endregion

        /// <summary>
        /// トレース条件設定を行う：パラメータ設定
        /// </summary>
        /// <param name="targetAxisInfo">対象の軸情報</param>
        public bool SetParameter(ItemAxisInfo targetAxisInfo)
        {
            // Turns TraceSetting into the drive's trace condition and measurement-axis structures
            // and sends them. IsTrigger records whether any trigger was configured. It returns
            // false if the drive rejects the setup.
            bool ret = true;
            EvlavanServoTRACE_CONDITION_EX traceCondition = new EvlavanServoTRACE_CONDITION_EX();
            EvlavanServoMEASUREAXIS_INFO measure = new EvlavanServoMEASUREAXIS_INFO();  // マルチ軸時対応
            UInt16 allsize = 0;

            //--- 
            measure.MaxAxisCount = (UInt16)(targetAxisInfo.TraceSetting.TargetAxesInfo[0].AxisNo + 1);  // 計測対象の最大軸数:[計測する軸にゼロ開始のナンバーをセットし、それまでのメモリを確保]
            if (targetAxisInfo.TraceSetting.TriggerA.Axis != null)
            {
                measure.TriggerAxis_Index = targetAxisInfo.TraceSetting.TriggerA.Axis.AxisNo;
            }
            if (targetAxisInfo.TraceSetting.TriggerB.Axis != null)
            {
                measure.TriggerAxis2_Index = targetAxisInfo.TraceSetting.TriggerB.Axis.AxisNo;
            }

            //--- 
            foreach (var item in targetAxisInfo.TraceSetting.TargetAxesInfo)
            {
                // Each target axis is marked with 2 in check. AxisNo must be smaller than the
                // length of the check array.
                measure.check[item.AxisNo] = 2;
            }

            List<TraceDataPrm> anaTrace = new List<TraceDataPrm>();
            List<TraceDataPrm> ioTrace = new List<TraceDataPrm>();

            foreach (var traceItem in targetAxisInfo.TraceSetting.TargetParamInfo)
            {
                if (traceItem.PrmType.Equals(TracePrmType.Analog))
                {
                    anaTrace.Add(traceItem);
                }
                else if (traceItem.PrmType.Equals(TracePrmType.IO))
                {
                    ioTrace.Add(traceItem);
                }
            }

            //--- 端子/モニタタイプ
            traceCondition.trace1 = 32767;   //使用デフォルトトレース番号
            // Analog signals fill trace slots 1 to 3 in list order. Any unused slot keeps 32767,
            // which ConvertTrgSelId skips as empty.
            if (1 <= anaTrace.Count) { traceCondition.trace1 = anaTrace[0].Id; }            // 計測対象アナログ出力１
            traceCondition.trace2 = 32767;   //使用デフォルトトレース番号
            if (2 <= anaTrace.Count) { traceCondition.trace2 = anaTrace[1].Id; }            // 計測対象アナログ出力２
            traceCondition.trace3 = 32767;   //使用デフォルトトレース番号
            if (3 <= anaTrace.Count) { traceCondition.trace3 = anaTrace[2].Id; }            // 計測対象アナログ出力３
            // Slot 4 is always empty, so at most three analog signals are traced however many are
            // listed.
            traceCondition.trace4 = 32767;     // 計測対象アナログ出力４ＯＦＦ
            traceCondition.io_trace1 = 32767; //使用デフォルトトレース番号
            // Only the first IO signal is traced; the other IO slots always keep 32767.
            if (1 <= ioTrace.Count) { traceCondition.io_trace1 = ioTrace[0].Id; }              // 計測対象入出力信号モニタ１
            traceCondition.io_trace2 = 32767; //使用デフォルトトレース番号
            traceCondition.io_trace3 = 32767; //使用デフォルトトレース番号
            traceCondition.io_trace4 = 32767; //使用デフォルトトレース番号

            //--- トリガタイミング
            Boolean bTrigger = false;
            // The period is the setting cycle cast to 16 bits, which is why the linear sampling
            // methods reject any SettingCycle above 65535 before a trace starts.
            traceCondition.period = (UInt16)targetAxisInfo.TraceSetting.SettingCycle; //サンプリング周期 = タスク周期
            traceCondition.size = (UInt16)targetAxisInfo.TraceSetting.DataLength;   //計測データサイズ
            traceCondition.multi_trg = (UInt16)targetAxisInfo.TraceSetting.TriggerCondition;
            // The pre-trigger width is TriggerPri percent of the sample count; for example 10% of
            // 2048 gives 204.
            traceCondition.pre_trig = (UInt16)(targetAxisInfo.TraceSetting.TriggerPri * targetAxisInfo.TraceSetting.ReqSamplingCount / 100); //プリトリガ設定幅
            if (targetAxisInfo.TraceSetting.TriggerA.Axis != null)
            { //トリガ条件No.1切り替えタイミング
                // Translates trigger A's signal into the slot number it received above; if the
                // signal is not in any slot the result is 0.
                ushort id = ConvertTrgSelId(targetAxisInfo.TraceSetting.TriggerA.Prm, traceCondition);
                traceCondition.trg_sel = id;
                traceCondition.trg_level = targetAxisInfo.TraceSetting.TriggerA.Level;
                traceCondition.trg_edge = (UInt16)targetAxisInfo.TraceSetting.TriggerA.EdgeType;    //トリガ検出方向
                bTrigger = true;
            }
            if (targetAxisInfo.TraceSetting.TriggerB.Axis != null)
            { //トリガ条件No.2
                ushort id = ConvertTrgSelId(targetAxisInfo.TraceSetting.TriggerB.Prm, traceCondition);
                traceCondition.trg_sel2 = id;
                traceCondition.trg_level2 = targetAxisInfo.TraceSetting.TriggerB.Level;
                traceCondition.trg_edge2 = (UInt16)targetAxisInfo.TraceSetting.TriggerB.EdgeType;   //トリガ検出方向
                bTrigger = true;
            }

            //--- データ長確保
            allsize = (UInt16)(targetAxisInfo.TraceSetting.ReqSamplingCount * traceCondition.size);

            //--- パラメータ設定
            if (this._functionServo.YeRippleTraceSetTraceSetupIF(
                targetAxisInfo.TraceSetting.TargetAxesInfo[0].AxisComponentId,
                ref traceCondition,
                ref measure,
                allsize) != 1)
            {
                ret = false;
            }

            // Stored on the axis info so SetTriggerWait can choose between WAIT_TRIGGER and
            // DETECT_TRIGGER as its first status.
            targetAxisInfo.IsTrigger = bTrigger;

            return ret;
        }

        /// <summary>
        /// ニブルスイッチに関するパラメータ情報取得
        /// </summary>
        /// <param name="funcID"></param>
        /// <param name="nibbleInfo"></param>
        /// <returns></returns>
        public bool GetNibbleSwitchInfo(ushort funcID, ref EvlavanServoNIBBLEPRM_INFO nibbleInfo)
        {
            // Fetches nibble switch info for funcID and records the drive error on failure;
            // GetDirectionMode and GetMotorPhaseSequence build on it.
            bool result = false;

            if (this._functionServo.YeGetNibbleSwitchInfoIF(m_AxisCompID, funcID, ref nibbleInfo) != 1)
            {
                uint errCode = 0;
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                return result;
            }
            result = true;
            return result;
        }

        #region ========2015/3/19　Ver1.3.0.0 総合デバッグ QA実施 QAD00196(No12)========


        /// <summary>
        /// トレースターゲット信号のSelIDを変換
        /// </summary>
        /// <param name="trgPrm"></param>
        /// <param name="traceCondition"></param>
        /// <returns></returns>
        private ushort ConvertTrgSelId(TraceDataPrm trgPrm, EvlavanServoTRACE_CONDITION_EX traceCondition)
        {
            // Maps a trigger signal to the slot number the drive expects: analog slots give 1 to 4
            // and IO slots 101 to 104, matching the numbering TransTraceData uses to read data.
            // Example: an analog signal placed in trace2 gives 2. 0 means no slot matched.
            ushort ret = 0;
            if (trgPrm.PrmType.Equals(TracePrmType.Analog))
            {
                if (traceCondition.trace1 != 32767 && traceCondition.trace1 == trgPrm.Id) { ret = 1; }
                else if (traceCondition.trace2 != 32767 && traceCondition.trace2 == trgPrm.Id) { ret = 2; }
                else if (traceCondition.trace3 != 32767 && traceCondition.trace3 == trgPrm.Id) { ret = 3; }
                else if (traceCondition.trace4 != 32767 && traceCondition.trace4 == trgPrm.Id) { ret = 4; }
            }
            else if (trgPrm.PrmType.Equals(TracePrmType.IO))
            {
                if (traceCondition.io_trace1 != 32767 && traceCondition.io_trace1 == trgPrm.Id) { ret = 101; }
                else if (traceCondition.io_trace2 != 32767 && traceCondition.io_trace2 == trgPrm.Id) { ret = 102; }
                else if (traceCondition.io_trace3 != 32767 && traceCondition.io_trace3 == trgPrm.Id) { ret = 103; }
                else if (traceCondition.io_trace4 != 32767 && traceCondition.io_trace4 == trgPrm.Id) { ret = 104; }
            }
            return ret;
        }
        #endregion
        #endregion

        #endregion

        #region Ripple2 table function=====================================================

        #region ========2015/3/19　Ver1.3.0.0 総合デバッグ QA実施 QAD00196(No12)========
        /// <summary>
        /// テーブル運転 - 開始
        /// </summary>
        public bool BeginTableRun()
        {
            // Opens a table-run session; the flag is set only on success so EndTableRun knows
            // there is a session to close.
            bool result = false;

            if (1 != this._functionServo.YeTableRunBeginIF(m_AxisCompID))
            {
                uint errCode = 0;
                this._functionServo.YeGetLastErrorIF(ref errCode); // この段階では制御電源OFFでERROR
                this._errorService.SetError(m_AxisCompID, errCode);
            }
            else
            {
                this.BeginTableRunFlg = true;
                result = true;
            }

            return result;
        }

        /// <summary>
        /// テーブル運転 - 終了
        /// </summary>
        public bool EndTableRun()
        {
            // Closes the table-run session and returns false without a device call if none was
            // opened.
            bool result = false;
            if (!this.BeginTableRunFlg)
            {
                return result;  // テーブル運転 動作未実施
            }
            if (1 != this._functionServo.YeTableRunEndIF(m_AxisCompID))
            {
                uint errCode = 0;
                this._functionServo.YeGetLastErrorIF(ref errCode); // この段階では制御電源OFFでERROR
                this._errorService.SetError(m_AxisCompID, errCode);
            }
            else
            {
                this.BeginTableRunFlg = false;
                result = true;
            }

            return result;
        }

        /// <summary>
        /// テーブル運転 - サーボオン
        /// </summary>
        /// <param name="Monitor"></param>
        /// <returns></returns>
        public bool TableRunServoOn(ref uint Monitor)
        {
            // As with the jog variant, Monitor receives the drive's value on success and the last
            // error code on failure.
            bool result = false;
            if (1 != this._functionServo.YeTableRunServoOnIF(m_AxisCompID, ref Monitor))
            {
                this._functionServo.YeGetLastErrorIF(ref Monitor);
                this._errorService.SetError(m_AxisCompID, Monitor);
                return result;
            }
            result = true;
            return result;
        }

        /// <summary>
        /// テーブル運転 - サーボオフ
        /// </summary>
        /// <param name="Monitor"></param>
        /// <returns></returns>
        public bool TableRunServoOff(ref uint Monitor)
        {
            bool result = false;
            if (1 != this._functionServo.YeTableRunServoOffIF(m_AxisCompID, ref Monitor))
            {
                this._functionServo.YeGetLastErrorIF(ref Monitor);
                this._errorService.SetError(m_AxisCompID, Monitor);
                return result;
            }
            result = true;
            return result;
        }

        /// <summary>
        /// テーブル運転 - モード別の設定
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="moveSpd"></param>
        /// <param name="accTime"></param>
        /// <returns></returns>
        public bool SetTableRunSetting(TableRunMode mode, uint moveSpd, uint accTime)
        {
            // Prepares a table run for the chosen mode: compute the sampling period and check it,
            // send the run conditions, build a one-way or round-trip command, and transfer it. Any
            // failed step returns false, and a too-long period also shows a warning.
            bool result = false;
            EvlavanServoTABLERUN_COMMAND_INFO info = new EvlavanServoTABLERUN_COMMAND_INFO();
            int move_pulse = 0;
            int samplingCycleOver = 0;


            // Speed and acceleration time are cast to 16 bits for the command structure.
            info.moveSpd = (UInt16)moveSpd;
            info.accTime = (UInt16)accTime;
            // 片道移動･原点帰復
            if (mode.Equals(TableRunMode.MOVE_STARTINGPOINT))
            {
                #region ========2017/06/16　Ver.3.7.1.1073 不具合修正 原点帰復で計測実行しない様不具合対応========
                int mon_pos = 0;
                GetMotorEncoder2IF(ref mon_pos);
                // The one-way move goes from the current position to the negative edge. Example:
                // edge -5000 and position 2000 give a move of -7000.
                move_pulse = m_MovableRngEdge_Ngtv - mon_pos;                        // テーブル運転: 移動量
                #endregion

                info.pulse = move_pulse;
                // The sign only decides the argument order, so the first position passed to
                // SetSamplingTimeLinear is the larger one. A move of 2000 from 1000 to 3000 passes
                // (3000, 1000); the -7000 example passes (2000, -5000).
                if (move_pulse > 0)
                {
                    if (!this.SetSamplingTimeLinear(this.m_AxisInfo, moveSpd, accTime, m_MovableRngEdge_Ngtv, mon_pos, mode, ref samplingCycleOver))
                    {
                        return result;
                    }
                    // A SettingCycle above 65535 would not fit the drive's period field, so the
                    // user is warned and no command is built.
                    if (samplingCycleOver != 0)
                    {
                        //サンプリング周期が257ms以上となるため、サーボトレースが正常に実施できません。[Oe_10020]
                        this._msgboxService.ShowMsg(this._resourceService.GetResourceString(_resxName, @"MSG_SAMPLINGCYCLE_OVER"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        return result;
                    }
                }
                else
                {
                    if (!this.SetSamplingTimeLinear(this.m_AxisInfo, moveSpd, accTime, mon_pos, m_MovableRngEdge_Ngtv, mode, ref samplingCycleOver))
                    {
                        return result;
                    }
                    if (samplingCycleOver != 0)
                    {
                        //サンプリング周期が257ms以上となるため、サーボトレースが正常に実施できません。[Oe_10020]
                        this._msgboxService.ShowMsg(this._resourceService.GetResourceString(_resxName, @"MSG_SAMPLINGCYCLE_OVER"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        return result;
                    }
                }

                // The computed sampling time is sent together with the run conditions in the next
                // step.
                info.nSamplingTime = m_AxisInfo.TraceSetting.SamplingTimeVal;
                if (!this.SetTableRunControlMethod(info))
                {
                    return result;
                }
                if (!this.MakeTableRunCommand_OneWay(info))
                {
                    return result;
                }
            }
            // 往復移動
            else if (mode.Equals(TableRunMode.MOVE_ROUNDTRIP))
            {

                // The round trip spans the whole movable range from the negative edge to the
                // positive edge.
                if (!this.SetSamplingTimeLinear(this.m_AxisInfo, moveSpd, accTime, m_MovableRngEdge_Pstv, m_MovableRngEdge_Ngtv, mode, ref samplingCycleOver))
                {
                    return result;
                }
                if (samplingCycleOver != 0)
                {
                    //サンプリング周期が257ms以上となるため、サーボトレースが正常に実施できません。[Oe_10020]
                    this._msgboxService.ShowMsg(this._resourceService.GetResourceString(_resxName, @"MSG_SAMPLINGCYCLE_OVER"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    return result;
                }
                info.nSamplingTime = m_AxisInfo.TraceSetting.SamplingTimeVal;

                if (!this.SetTableRunControlMethod(info))
                {
                    return result;
                }

                // Example: positive edge 8000 and negative edge -2000 give a move of 10000 pulses.
                move_pulse = m_MovableRngEdge_Pstv - m_MovableRngEdge_Ngtv; // テーブル運転 移動量

                info.pulse = move_pulse;
                if (!this.MakeTableRunCommand_RoundTrip(info))
                {
                    return result;
                }
            }
            // 上記以外
            else
            {
                // Any other mode computes the period as for a round trip over the full range, but
                // builds a one-way command over that range.
                if (!this.SetSamplingTimeLinear(this.m_AxisInfo, moveSpd, accTime, m_MovableRngEdge_Pstv, m_MovableRngEdge_Ngtv, mode, ref samplingCycleOver))
                {
                    return result;
                }
                if (samplingCycleOver != 0)
                {
                    //サンプリング周期が257ms以上となるため、サーボトレースが正常に実施できません。[Oe_10020]
                    this._msgboxService.ShowMsg(this._resourceService.GetResourceString(_resxName, @"MSG_SAMPLINGCYCLE_OVER"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    return result;
                }
                info.nSamplingTime = m_AxisInfo.TraceSetting.SamplingTimeVal;

                if (!this.SetTableRunControlMethod(info))
                {
                    return result;
                }

                move_pulse = m_MovableRngEdge_Pstv - m_MovableRngEdge_Ngtv; // テーブル運転 移動量

                info.pulse = move_pulse;
                if (!this.MakeTableRunCommand_OneWay(info))   //今回は片道のみ利用する
                {
                    return result;
                }
            }

            // The command built above is transferred to the drive only after all checks passed.
            if (!this.SetTableRunCommand())      // テーブル運転 指令生成
            {
                return result;
            }

            result = true;

            return result;
        }

        /// <summary>
        /// テーブル運転 - 計測指令関連パラメータ設定
        /// </summary>
        public bool SetTableRunControlMethod(EvlavanServoTABLERUN_COMMAND_INFO info)
        {
            // Sends the run conditions (speed, acceleration, pulses, sampling time) to the drive;
            // a refusal is recorded and false returned.
            bool result = true;

            if (this._functionServo.YeTableRunSetConditionIF(m_AxisCompID, info) != 1)
            {
                uint errCode = 0;
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// テーブル運転 - 片道指令生成
        /// </summary>
        public bool MakeTableRunCommand_OneWay(EvlavanServoTABLERUN_COMMAND_INFO info)
        {
            // Asks the drive to build the reference data; the final argument 1 requests one-way
            // motion, and MakeTableRunCommand_RoundTrip passes 2.
            bool result = true;

            if (this._functionServo.YeTableRunMakeRefDataIF(m_AxisCompID, info, 1) != 1)
            {
                uint errCode = 0;
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// テーブル運転 - 往復指令生成
        /// </summary>
        public bool MakeTableRunCommand_RoundTrip(EvlavanServoTABLERUN_COMMAND_INFO info)
        {
            // Same as the one-way builder except the final argument 2, which requests the
            // round-trip command.
            bool result = true;

            if (this._functionServo.YeTableRunMakeRefDataIF(m_AxisCompID, info, 2) != 1)
            {
                uint errCode = 0;
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// テーブル運転 - 指令データ送波
        /// </summary>
        public bool SetTableRunCommand()
        {
            // Transfers the built command and polls every 100 ms, at most 50 times (about 5 s).
            // result becomes false only when a device call fails; other statuses are reported to
            // the error service without changing it.
            bool result = true;
            uint status = 0;
            uint i;

            if (this._functionServo.YeTableRunTransferRefDataIF(m_AxisCompID) != 1)
            {
                uint errCode = 0;
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                result = false;
            }
            else
            {
                for (i = 0; i < 50; ++i)
                {
                    System.Threading.Thread.Sleep(100);
                    if (this._functionServo.YeTableRunTransferRefDataCompleteIF(m_AxisCompID, ref status) != 1)
                    {
                        uint errCode = 0;
                        this._functionServo.YeGetLastErrorIF(ref errCode);
                        this._errorService.SetError(m_AxisCompID, errCode);
                        result = false;
                        break;
                    }
                    bool bExit = false;
                    // Status 2 ends the polling; 0 and 1 keep waiting; other values are reported
                    // and polling goes on.
                    switch (status)
                    {
                        case 2:     // 正常終了
                            bExit = true;
                            break;

                        case 0:     // 実行中
                        case 1:
                            break;
                        default:
                            this._errorService.SetCommStatusError(m_AxisCompID, (ExcutiveStatus)status);
                            break;
                    }
                    if (bExit == true)
                    {
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// テーブル運転 - 実行
        /// </summary>
        public bool ExecTableRun()
        {
            // Starts the prepared table run and, on success, launches the background monitor that
            // sets m_TableRunState.
            bool result = true;

            // The flag is set before the start call, so it reads true even when the drive refuses
            // to start.
            IsTableRunExecuted = true;
            // m_runTime is the travel time in ms from the last CalcSamplingValueLinear call, so a
            // period calculation must come before this.
            if (this._functionServo.YeTableRunStartIF(m_AxisCompID, 1, (uint)m_runTime) != 1)
            {
                uint errCode = 0;
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                result = false;
            }
            else
            {
                // The cancel flag is cleared before the monitor starts, so a cancel left over from
                // a previous run doesn't stop it at once.
                IsTableRunCancel = false;
                TableRunMonitorAsync();
            }

            return result;
        }

        /// <summary>
        /// テーブル運転 - 中断
        /// </summary>
        public bool SuspendTableRun()
        {
            // Interrupts a running table run. The monitor stop is requested first, and the trace
            // is cancelled only when the drive accepts the suspend.
            bool result = true;

            // Set before the device call so TableRunMonitorThread returns at its next check,
            // whatever the suspend result.
            IsTableRunCancel = true;
            if (this._functionServo.YeTableRunSuspendIF(m_AxisCompID) != 1)
            {
                uint errCode = 0;
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                result = false;
            }
            else
            {
                // Also cancels the trace, so SetTableRunWait's loop ends through CheckCancelMode
                // instead of waiting for COMPLETE.
                m_AxisInfo.TraceCancel = 1;             // トレース停止
            }

            return result;
        }

        /// <summary>
        /// テーブル運転ステータスチェック
        /// </summary>
        private async void TableRunMonitorAsync()
        {
            #region ========2016/7/26 Ver.3.3.0.0 不具合QQE-3117対応========
            // async void: the caller continues at once while TableRunMonitorThread runs on an STA
            // task.
            await STATask.Run(() =>
            {
                this.TableRunMonitorThread();
            });
            #endregion
        }

        /// <summary>
        /// テーブル運転ステータスチェック
        /// </summary>
        public void TableRunMonitorThread()
        {
            // Polls the table run every 100 ms until it ends or IsTableRunCancel is set. The final
            // state goes into m_TableRunState and is published directly from this thread, not
            // through the dispatcher.
            uint ulStatus = 0;
            uint errCode = 0;
            bool exit = false;
            while (exit == false)
            {
                // Cancel is checked both before and after the sleep, so a suspend during the sleep
                // stops the monitor before it polls the drive again.
                if (IsTableRunCancel)
                {
                    return;
                }
                System.Threading.Thread.Sleep(100);
                if (IsTableRunCancel)
                {
                    return;
                }

                // A failed poll records the error and returns without changing m_TableRunState, so
                // a waiting SetTableRunWait continues until it is cancelled.
                if (this._functionServo.YeTableRunCompleteIF(m_AxisCompID, ref ulStatus) != 1)
                {
                    this._functionServo.YeGetLastErrorIF(ref errCode);
                    this._errorService.SetError(m_AxisCompID, errCode);
                    return;
                }

                switch (ulStatus)
                {
                    case 2:     // テーブル運転完了
                        {
                            exit = true;
                            // The state is set before publishing, so SetTableRunWait, polling
                            // every 10 ms, sees COMPLETE no later than subscribers get the event.
                            this.m_TableRunState = TableRunStatus.COMPLETE;
                            this._eventAggregator.GetEvent<SetTableRunStatusEvent>().Publish(new SetTableRunStatusArgs() { AxisCompID = this.m_AxisCompID, status = TableRunStatus.COMPLETE, subStatus = (ExcutiveStatus)ulStatus });
                        }
                        break;
                    case 0:     // 未実行
                    case 1:     // 実行中
                        break;
                    default:
                        {
                            exit = true;
                            // Any status other than 0, 1 or 2 ends monitoring as ABNORMAL and
                            // sends that raw status as subStatus.
                            this.m_TableRunState = TableRunStatus.ABNORMAL;
                            this._eventAggregator.GetEvent<SetTableRunStatusEvent>().Publish(new SetTableRunStatusArgs() { AxisCompID = this.m_AxisCompID, status = TableRunStatus.ABNORMAL, subStatus = (ExcutiveStatus)ulStatus });
                        }
                        break;
                }
            }

        }

        /// <summary>
        /// テーブル運転のエラーメッセージ取得
        /// </summary>
        public void GetTableRunErrorMsg(ExcutiveStatus status, ref string msg)
        {
            // Fills msg with the resource text for a known table-run status code. For any other
            // code msg is left unchanged and the status goes to the error service.
            switch ((int)status)
            {
                case 10: //プログラムリミットエラー
                    msg = string.Format(this._resourceService.GetResourceString(_resxName, @"MSG_ERROR_LIMIT_ROTATION"));
                    break;
                case 11:   //トルク制限中
                    msg = string.Format(this._resourceService.GetResourceString(_resxName, @"MSG_ERROR_LIMIT_TORQUE"));
                    break;
                case 20:
                    msg = string.Format(this._resourceService.GetResourceString(_resxName, @"MSG_MA_ERR_SERVOOFF"));
                    break;
                case 21:
                    msg = string.Format(this._resourceService.GetResourceString(_resxName, @"MSG_MA_ERR_OVERTRAVEL"));
                    break;
                case 22:
                    msg = string.Format(this._resourceService.GetResourceString(_resxName, @"MSG_MA_ERR_POWEROFF"));
                    break;
                case 19:
                    msg = string.Format(this._resourceService.GetResourceString(_resxName, @"MSG_MA_ERR_ALARM"));
                    break;
                case 23:
                    msg = string.Format(this._resourceService.GetResourceString(_resxName, @"MSG_MA_ERR_DEFAULT"));
                    break;
                default:
                    this._errorService.SetCommStatusError(m_AxisCompID, status);
                    break;
            }
        }

        #endregion

        #endregion

        #region ripple function=====================================================

        /// <summary>
        /// リップル補正実行
        /// </summary>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        public bool ExeRippleCompensation(bool isLinear, uint nGainValue = 0)
        {
            // Computes the compensation values from the stored measurement and then writes them to
            // the drive; both steps must succeed to return true.
            bool result = false;
            if (this.GetRippleData(isLinear, nGainValue) == true)
            {
                if (this.SetRippleData(isLinear) == true)
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// リップル補正データ取得
        /// </summary>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        private bool GetRippleData(bool isLinear, UInt32 nGainValue)
        {
            // Feeds the stored measurement (m_ListMeasureData) to the drive's ripple calculation,
            // which fills m_rippleInfo. It returns false when no samples are stored or the drive
            // rejects the call.
            bool result = false;
            uint errCode = 0;

            if (this.m_ListMeasureData[0].Count != 0)
            {
                // The sample count comes from list 0; lists 1 and 2 were cut to the same length by
                // AdjustEfctvData.
                uint nSampleCount = (uint)this.m_ListMeasureData[0].Count;
                // List 1 is the signal passed as the torque input.
                double[] pdTorque = this.m_ListMeasureData[1].ToArray();
                double[] pdMechangle = new double[nSampleCount];
                // For linear high-precision the angles are made up, spaced evenly over 360: four
                // samples give 0, 90, 180 and 270. Otherwise the stored signal 2 supplies them.
                if (isLinear && this.m_HighPrecisionMode)
                {
                    for (int i = 0; i < nSampleCount; i++)
                    {
                        pdMechangle[i] = (360d / nSampleCount) * i;
                    }
                }else
                {
                    double[] temp = this.m_ListMeasureData[2].ToArray();
                    for (int i = 0; i < nSampleCount; i++)
                    {
                        pdMechangle[i] = temp[i];
                    }
                }

                // All 21 result entries are reset before the drive fills them, so values from an
                // earlier run can't remain.
                for (int i = 0; i < this.m_rippleInfo.Count(); i++)
                {
                    this.m_rippleInfo[i] = new EvlavanServoRIPPLE_DATA_INFO();
                }

                // The gain flag is 1 in high-precision mode and 0 otherwise; nGainValue is passed
                // through unchanged.
                UInt32 gain = this.m_HighPrecisionMode ? 1 : (uint)0;
                if (this._functionServo.YeRippleGetRippleDataIF(m_AxisCompID, nSampleCount, ref pdTorque, ref pdMechangle, ref this.m_rippleInfo, 1, gain, nGainValue) != 1)
                {
                    this._functionServo.YeGetLastErrorIF(ref errCode);
                    this._errorService.SetError(m_AxisCompID, errCode);
                    return result;
                }
                result = true;
            }

            return result;

        }

        /// <summary>
        /// リップル補正設定
        /// </summary>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        private bool SetRippleData(bool isLinear)
        {
            // Copies the computed values into a one-based list and writes it as a batch, then
            // polls until the drive reports a final status. It returns true when a listed final
            // status is reached.
            bool result = false;
            EvlavanServoMONITOR_STATUS Status = new EvlavanServoMONITOR_STATUS();
            ushort err = 0;

            // Both branches use the first 19 of the 21 computed values.
            int len = isLinear ? this.m_rippleInfo.Length - 2 : this.m_rippleInfo.Length - 2;
            uint[] val = new uint[len];

            for (int i = 0; i < len; i++)
            {
                val[i] = this.m_rippleInfo[i].ulValue;
            }

            // Entry 0 stays at its default and the values fill entries 1 to 19: m_rippleInfo[0]
            // goes to list[1], and so on.
            EvlavanServoRIPPLE_DATA_INFO[] list = new EvlavanServoRIPPLE_DATA_INFO[len + 1];
            for (int i = 0; i < len + 1; i++)
            {
                list[i] = new EvlavanServoRIPPLE_DATA_INFO();
            }

            for (int i = 1; i < len + 1; i++)
            {
                list[i].ulValue = val[i - 1];
            }

            if (this._functionServo.YeRippleSetValueBatchIF(m_AxisCompID, 0, ref list, 1) == 1)
            {
                bool bExit = false;
                int iWait = 0;
                // Polls every 100 ms. A failed poll ends the loop with false, and so does running
                // past 10000 polls (about 1000 s).
                while (!bExit)
                {
                    System.Threading.Thread.Sleep(100);
                    if (this._functionServo.YeRippleSetValueBatchCompleteIF(m_AxisCompID, ref Status, ref err) != 1)
                    {
                        break;
                    }
                    // Status 2 and the listed statuses 5, 6, 7, 13, 16, 17 and 18 all end the loop
                    // with result true; any other status keeps polling.
                    switch (Status.execute_status)  //ステータス判定
                    {
                        case 2:     //正常終了
                            bExit = true;
                            break;
                        case 5:
                        case 6:
                        case 7:
                        case 13:
                        case 16:
                        case 17:
                        case 18:
                            bExit = true;
                            break;
                        default:
                            break;
                    }
                    iWait++;
                    if (iWait > 10000)
                    {
                        // 送信リミットオーバー
                        break;
                    }
                }
                if (bExit)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// リップル補正確定
        /// </summary>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        public bool FixRippleCompensation(ushort func)
        {
            // Confirms the written compensation (0 means success) and then checks it (1 means
            // success). Errors are recorded only when func is 0, so other func values fail without
            // a report.
            bool result = false;
            uint errCode = 0;

            if (this._functionServo.YeRippleFixSetValueIF(m_AxisCompID, func) != 0)
            {
                if (func == 0)
                {
                    this._functionServo.YeGetLastErrorIF(ref errCode);
                    this._errorService.SetError(m_AxisCompID, errCode);
                }
                return result;
            }

            if (this._functionServo.YeCheckRippleFixSetIF(m_AxisCompID) != 1)
            {
                if (func == 0)
                {
                    this._functionServo.YeGetLastErrorIF(ref errCode);
                    this._errorService.SetError(m_AxisCompID, errCode);
                }
                return result;
            }

            result = true;

            return result;
        }



        /// <summary>
        /// リップル補正処理パラメータ設定
        /// </summary>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        public bool ServoSetFuncmode_RippleFModeWrite(bool enable)
        {
            // Writes the ripple F-mode switch, 1 for enable and 0 for disable; the drive call uses
            // 0 as success.
            bool result = false;
            uint errCode = 0;
            ushort func = 0;

            if (enable)
            {
                func = 1;
            }
            if (this._functionServo.YeServoSetFuncmode_RippleFModeWriteIF(m_AxisCompID, func) != 0)
            {
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                result = false;
                return result;
            }
            result = true;

            return result;
        }


        /// <summary>
        /// リップル補正処理中チェック
        /// </summary>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        public bool CheckFuncmode_RippleFMode(ref uint result)
        {
            // result receives the drive's F-mode state; the call's own success is returned
            // separately, with 0 meaning success for the device call.
            bool isSucceed = false;
            uint errCode = 0;

            if (this._functionServo.YeCheckRippleFModeWriteIF(m_AxisCompID, ref result) != 0)
            {
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                return isSucceed;
            }
            isSucceed = true;

            return isSucceed;
        }

        /// <summary>
        /// 推力調整関係の関数群
        /// モーター種別を取得する
        /// </summary>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        public bool GetMotorType(ref MotorType mType)
        {
            // Maps the drive's motor category 0, 1 and 2 to ROTARY, LINEAR and TORQUE. For any
            // other code mType is left unchanged and true is still returned.
            bool bResult = false;
            uint errCode = 0;
            ushort type = 0;

            if (this._functionServo.YeGetMotorCategoryIF(m_AxisCompID, ref type) != 1)
            {
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                return bResult;
            }

            switch (type)
            {
                case 0:
                    mType = MotorType.ROTARY;
                    break;
                case 1:
                    mType = MotorType.LINEAR;
                    break;
                case 2:
                    mType = MotorType.TORQUE;
                    break;
                default:
                    break;

            }
            bResult = true;

            return bResult;
        }

        /// <summary>
        /// パラメータIDを取得する
        /// </summary>
        /// <param name="prmId"></param>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        public bool GetJogSpeedPrmID(ref UInt32 prmId)
        {
            // Gets the ID of the jog-speed parameter, whose unit multiplier SetTriger and
            // CalcSamplingValueMotor read.
            bool bResult = false;
            uint errCode = 0;

            if (this._functionServo.YeJogGetJogSpeedPrmIDIF(m_AxisCompID, ref prmId) != 1)
            {
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                return bResult;
            }
            bResult = true;

            return bResult;
        }

        /// <summary>
        /// パラメータ情報を取得する
        /// </summary>
        /// <param name="prmId"></param>
        /// <param name="prmInfo"></param>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        public bool GetPrmInfo(uint prmId, ref EvlavanServoPRMINFO prmInfo)
        {
            // Reads the info record of one parameter, including the unit_multiplier used for speed
            // scaling.
            bool result = false;
            uint errCode = 0;

            if (this._functionServo.YeGetPrmInfoIF(m_AxisCompID, prmId, ref prmInfo) != 1)
            {
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                return result;
            }
            result = true;

            return result;
        }

        /// <summary>
        /// パラメータの値を取得する
        /// </summary>
        /// <param name="prmId"></param>
        /// <param name="prmVal"></param>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        public bool GetPrmInfoValue(uint prmId, ref UInt32 prmVal)
        {
            // Reads a parameter's current value at index 0; a failure is recorded and prmVal is
            // left to whatever the call wrote.
            bool result = false;
            uint errCode = 0;

            if (this._functionServo.YeGetPrmValueIF(m_AxisCompID, 0, prmId, ref prmVal) != 1)
            {
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                return result;
            }
            result = true;

            return result;
        }

        /// <summary>
        /// パラメータの値を書き込む
        /// </summary>
        /// <param name="prmId"></param>
        /// <param name="prmVal"></param>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        public bool SetPrmInfoValue(uint prmId, UInt32 prmVal)
        {
            // Writes a parameter value at index 0; a refusal is recorded against this axis.
            bool result = false;
            uint errCode = 0;

            if (this._functionServo.YeSetPrmValueIF(m_AxisCompID, 0, prmId, prmVal) != 1)
            {
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                return result;
            }
            result = true;

            return result;
        }

        /// <summary>
        /// エンコーダの種類を取得する
        /// </summary>
        /// <param name="isAbso"></param>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        public bool GetEncoderType(ref Boolean isAbso)
        {
            // isAbso is only ever set to true here, never to false, so the caller must start it at
            // false; a product value of 0 leaves it as it was.
            bool result = false;
            uint errCode = 0;

            uint type = 0;
            if (this._functionServo.YeGetProductValueIF(m_AxisCompID, 24, ref type) != 1)
            {
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                return result;
            }

            if (type != 0)
            {
                isAbso = true;
            }
            result = true;

            return result;
        }

        /// <summary>
        /// エンコーダ分解能を取得する
        /// </summary>
        /// <param name="value"></param>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        public bool GetEncoderResolution(ref UInt32 value)
        {
            // The resolution is read with both extra arguments 0, and GetResolutio divides the
            // scale pitch by it.
            bool result = false;
            uint errCode = 0;

            if (this._functionServo.YeGetEncoderResolutionIF(m_AxisCompID, ref value, 0, 0) != 1)
            {
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                return result;
            }
            result = true;

            return result;
        }

        /// <summary>
        /// スケール分解能を取得する
        /// </summary>
        /// <param name="value"></param>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        public bool GetScalePitchValue(ref double value)
        {
            // The pitch is returned unchanged; GetResolutio and the linear sampling formula scale
            // it themselves.
            bool result = false;
            uint errCode = 0;

            if (this._functionServo.YeGetScalePitchValueIF(m_AxisCompID, ref value) != 1)
            {
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                return result;
            }
            result = true;

            return result;
        }

        public bool GetResolutio(ref double value)
        {
            // The ×10^6 and ÷10^6 cancel, so the result is scale pitch / encoder resolution. For
            // example 20 / 256 = 0.078125. It returns false if either read fails.
            bool result = false;
            Double scalePitch = 0;
            uint encoderResolution = 0;

            if (GetScalePitchValue(ref scalePitch) == true)
            {
                if (GetEncoderResolution(ref encoderResolution) == true)
                {
                    double convertScalePitch = scalePitch * Math.Pow(10, 6);
                    value = convertScalePitch / Math.Pow(10, 6) / encoderResolution;
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// FCの使用条件切替機能変更モードを確認する
        /// </summary>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        public bool GetFCUsageChangeMode(ref Boolean bFCChange, ref uint nSvControlType)
        {
            // Both outputs come straight from one drive call; false means neither can be trusted.
            bool result = false;
            uint errCode = 0;
            if (this._functionServo.YeGetFCUsageChangeModeIF(m_AxisCompID, ref bFCChange, ref nSvControlType) != 1)
            {
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                return result;
            }
            result = true;

            return result;
        }

        /// <summary>
        /// 回転方向設定Pn000の値を取得する
        /// </summary>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        public bool GetDirectionMode()
        {
            // Takes the parameter behind nibble switch function 151 and stores its lowest 4 bits
            // in IsDirectionMode. For example 0x0021 gives 1. The digit in the switch info is not
            // used.
            bool bResult = false;
            EvlavanServoNIBBLEPRM_INFO nibbleinfo = new EvlavanServoNIBBLEPRM_INFO();

            if (this.GetNibbleSwitchInfo(151, ref nibbleinfo))
            {
                UInt32 wk = 0;

                if (this.GetPrmInfoValue(nibbleinfo.prm_id, ref wk))
                {
                    this.IsDirectionMode = wk & 15;
                    bResult = true;
                }
            }

            return bResult;
        }

        /// <summary>
        /// 相順Pn080の値を取得する
        /// </summary>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        #region エラー通知追加(通常パターン) 20150514
        public bool GetMotorPhaseSequence()
        {
            // Reads the nibble behind switch function 267 and stores it in IsMotorPhaseSequence
            // only when it is 0 or 1. Any other value is reported as an error but still returns
            // true, leaving the earlier value, which is UInt16.MaxValue if never read.
            bool bResult = false;
            uint errCode = 0;
            EvlavanServoNIBBLEPRM_INFO nibbleinfo = new EvlavanServoNIBBLEPRM_INFO();

            if (this.GetNibbleSwitchInfo(267, ref nibbleinfo))
            {
                UInt32 wk = 0;

                if (this.GetPrmInfoValue(nibbleinfo.prm_id, ref wk))
                {
                    // Shift binds tighter than &. Example: wk 0x0100 at digit 2 gives (0x0100 >>
                    // 8) & 0xF = 1.
                    UInt32 ushDiff = (0xF & wk >> (nibbleinfo.digit * 4));
                    #region ========2016/07/15 Ver.3.3.0.0 * 型式変更追加対応========
                    if (ushDiff == 0 || ushDiff == 1)
                    {
                        IsMotorPhaseSequence = ushDiff;
                    }
                    else
                    {
                        this._functionServo.YeGetLastErrorIF(ref errCode);
                        this._errorService.SetError(m_AxisCompID, errCode);
                    }
                    #endregion
                    bResult = true;
                }
            }

            return bResult;
        }
        /// <summary>
        /// サンプリング間隔の算出
        /// </summary>
        /// <param name="iai"></param>
        /// <param name="jogSpd"></param>
        /// <returns>
        /// True 
        /// </returns>
        public bool SetSamplingTime(ItemAxisInfo iai, int jogSpd)
        {
            // High-precision rotary period: the mode-true motor formula, with the results stored
            // in TraceSetting for SetParameter to send.
            UInt32 reqSamplingCount = iai.TraceSetting.ReqSamplingCount;
            UInt32 samplingCycle = iai.TraceSetting.SamplingCycle;
            UInt32 samplingtimeVal = 0;
            UInt32 settingCycle = 0;

            CalcSamplingValueMotor(true, reqSamplingCount, samplingCycle, jogSpd, ref samplingtimeVal, ref settingCycle);

            iai.TraceSetting.SamplingTimeVal = samplingtimeVal;
            iai.TraceSetting.SettingCycle = settingCycle;

            return true;
        }

        /// <summary>
        /// サンプリング間隔の算出
        /// </summary>
        /// <param name="iai"></param>
        /// <param name="jogSpd"></param>
        /// <returns>
        /// True 
        /// </returns>
        public bool SetSamplingTime_ForSigma7(ItemAxisInfo iai, int jogSpd)
        {
            // Normal-mode period for non-linear motors: the mode-false motor formula.
            UInt32 reqSamplingCount = iai.TraceSetting.ReqSamplingCount;
            UInt32 samplingCycle = iai.TraceSetting.SamplingCycle;
            UInt32 samplingtimeVal = 0;
            UInt32 settingCycle = 0;

            CalcSamplingValueMotor(false, reqSamplingCount, samplingCycle, jogSpd, ref samplingtimeVal, ref settingCycle);

            iai.TraceSetting.SamplingTimeVal = samplingtimeVal;
            iai.TraceSetting.SettingCycle = settingCycle;

            return true;
        }

        /// <summary>
        /// サンプリング間隔の算出
        /// </summary>
        /// <param name="iai"></param>
        /// <param name="moveSpd"></param>
        /// <param name="accTime"></param>
        /// <param name="nUn15B_posi"></param>
        /// <param name="nUn15B_nega"></param>
        /// <param name="mode"></param>
        /// <param name="iSamplingCycleOver"></param>
        /// <returns>
        /// True 
        /// </returns>
        public bool SetSamplingTimeLinear(ItemAxisInfo iai, uint moveSpd, uint accTime, int nUn15B_posi, int nUn15B_nega, TableRunMode mode, ref int iSamplingCycleOver)
        {
            // Linear table-run period computed from positions, speed and acceleration.
            // iSamplingCycleOver is only ever set to 1 here, never cleared, so callers start it at
            // 0.
            UInt32 reqSamplingCount = iai.TraceSetting.ReqSamplingCount;
            UInt32 samplingCycle = iai.TraceSetting.SamplingCycle;
            UInt32 samplingtimeVal = 0;
            UInt32 settingCycle = 0;

            CalcSamplingValueLinear(reqSamplingCount, samplingCycle, moveSpd, accTime, nUn15B_posi, nUn15B_nega, mode, ref samplingtimeVal, ref settingCycle);

            iai.TraceSetting.SamplingTimeVal = samplingtimeVal;
            iai.TraceSetting.SettingCycle = settingCycle;
            // Values above 65535 are still stored; the flag lets callers refuse before
            // SetParameter casts the period to 16 bits.
            if (iai.TraceSetting.SettingCycle > UInt16.MaxValue)
            {
                iSamplingCycleOver = 1;
            }

            return true;
        }

        /// <summary>
        /// サンプリング間隔の算出
        /// </summary>
        /// <param name="iai"></param>
        /// <param name="jogSpd"></param>
        /// <param name="iSamplingCycleOver"></param>
        /// <returns>
        /// True 
        /// </returns>
        public bool SetSamplingTimeLinear_ForSigma7(ItemAxisInfo iai, int jogSpd, ref int iSamplingCycleOver)
        {
            // Linear jog period computed from encoder and scale monitor values, with the same
            // overflow flag as SetSamplingTimeLinear.
            UInt32 reqSamplingCount = iai.TraceSetting.ReqSamplingCount;
            UInt32 samplingCycle = iai.TraceSetting.SamplingCycle;
            UInt32 samplingtimeVal = 0;
            UInt32 settingCycle = 0;

            CalcSamplingValueLinear_ForSigma7(reqSamplingCount, samplingCycle, jogSpd, ref samplingtimeVal, ref settingCycle);

            iai.TraceSetting.SamplingTimeVal = samplingtimeVal;
            iai.TraceSetting.SettingCycle = settingCycle;
            if (iai.TraceSetting.SettingCycle > UInt16.MaxValue)
            {
                iSamplingCycleOver = 1;
            }

            return true;
        }

        /// <summary>
        /// サンプリング間隔の値算出
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="samplingCount"></param>
        /// <param name="samplingCycle"></param>
        /// <param name="jogSpd"></param>
        /// <param name="samplingTimeVal"></param>
        /// <param name="settingCycle"></param>
        public void CalcSamplingValueMotor(Boolean mode, UInt32 samplingCount, UInt32 samplingCycle, int jogSpd,
            ref UInt32 samplingTimeVal, ref UInt32 settingCycle)
        {
            // Computes the period for 2048 samples over one jog cycle plus a 10% margin, rounded
            // up to a multiple of the base cycle. settingCycle is the number of base cycles per
            // sample.
            UInt32 parId = 0;
            EvlavanServoPRMINFO prm = new EvlavanServoPRMINFO();
            GetJogSpeedPrmID(ref parId);
            GetPrmInfo(parId, ref prm);
            double unit_multi = prm.unit_multiplier;
            UInt32 tmp = 0;
            double jog = jogSpd;
            // TORQUE motors scale the jog speed by the parameter's unit multiplier first; other
            // types use it as given.
            if (m_MotorType.Equals(MotorType.TORQUE))
            {
                jog = jog * unit_multi;
            }
            if (mode)
            {
                // Example: jog 60 and 2048 samples give 60/60/2048 × 10^6 × 1.1 ≈ 537.1, truncated
                // to 537.
                tmp = (UInt32)(60 / jog / samplingCount * Math.Pow(10, 6) * 1.1);
            }
            else
            {
                // The mode-false formula equals 100/jog per trace span. Example: jog 60 gives
                // 1.667/2048 × 10^6 × 1.1 ≈ 895.2, truncated to 895.
                tmp = (UInt32)((60 / (3 * jog) * 5) / samplingCount * Math.Pow(10, 6) * 1.1);
            }

            // Decimal division rounds up to whole base cycles. With a base cycle of 125, 537
            // becomes 5 × 125 = 625 (settingCycle 5) and 895 becomes 8 × 125 = 1000 (settingCycle
            // 8).
            samplingTimeVal = (UInt32)Math.Ceiling(tmp / (decimal)samplingCycle) * samplingCycle;
            settingCycle = samplingTimeVal / samplingCycle;
        }

        /// <summary>
        /// サンプリング間隔の値算出
        /// </summary>
        /// <param name="samplingCount"></param>
        /// <param name="samplingCycle"></param>
        /// <param name="moveSpd"></param>
        /// <param name="accTime"></param>
        /// <param name="nUn15B_posi"></param>
        /// <param name="nUn15B_nega"></param>
        /// <param name="mode"></param>
        /// <param name="samplingTimeVal"></param>
        /// <param name="settingCycle"></param>
        public void CalcSamplingValueLinear(UInt32 samplingCount, UInt32 samplingCycle, uint moveSpd, uint accTime
            , int nUn15B_posi, int nUn15B_nega, TableRunMode mode, ref UInt32 samplingTimeVal, ref UInt32 settingCycle)
        {
            // Computes the table-run travel time and the period for a 2048-sample trace covering
            // it. If GetResolutio fails, neither the outputs nor m_runTime are changed.
            double timeofTravel_ms = 0;
            double moveAmount_b = 0;
            double LinearNega = 0;
            double resolutio = 0;

            if (GetResolutio(ref resolutio) == true)
            {
                // Pulse positions are scaled by resolution and divided by 1000. Example: 100000
                // pulses at 0.01 give 1.0.
                double LinearPos = UnitConvertStoB(resolutio * nUn15B_posi);
                LinearNega = UnitConvertStoB(resolutio * nUn15B_nega);
                moveAmount_b = (LinearPos - LinearNega);
                if (mode.Equals(TableRunMode.MOVE_ROUNDTRIP))
                {
                    // Travel time is the acceleration time plus distance / speed × 1000, doubled
                    // for a round trip. Example: 1.0 at speed 100 with acceleration 50 gives 60
                    // one-way or 120 round trip.
                    timeofTravel_ms = ((accTime) + ((moveAmount_b / (moveSpd)) * 1000)) * 2;
                }
                else
                {
                    timeofTravel_ms = ((accTime) + ((moveAmount_b / (moveSpd)) * 1000));
                }

                // Kept for ExecTableRun, which passes it to the drive as the run time; the
                // pre-checks below update it too.
                m_runTime = (int)timeofTravel_ms;
                // Example: 120 / 2048 × 1.1 × 1000 ≈ 64.45, truncated to 64.
                UInt32 cycle_us = (UInt32)UnitConvertBtoS(timeofTravel_ms / samplingCount * 1.1);
                // A very short travel can give 0, which is replaced by one base cycle so the
                // period is never 0.
                if (cycle_us == 0)
                {
                    cycle_us = samplingCycle;
                }
                // Rounded up to whole base cycles: 64 with a base cycle of 125 becomes 125, so
                // settingCycle is 1.
                samplingTimeVal = (UInt32)Math.Ceiling(cycle_us / (decimal)samplingCycle) * samplingCycle;
                settingCycle = samplingTimeVal / samplingCycle;
            }
        }

        /// <summary>
        /// サンプリング間隔の値算出
        /// </summary>
        /// <param name="samplingCount"></param>
        /// <param name="samplingCycle"></param>
        /// <param name="jogSpd"></param>
        /// <param name="samplingTimeVal"></param>
        /// <param name="settingCycle"></param>
        public void CalcSamplingValueLinear_ForSigma7(UInt32 samplingCount, UInt32 samplingCycle, int jogSpd, ref UInt32 samplingTimeVal, ref UInt32 settingCycle)
        {
            // Computes the linear jog period from two monitor values (28 and 30), the encoder
            // resolution and the scale pitch; the results of these reads are not checked.
            UInt32 encAllMotor = 0;
            UInt32 encAllScale = 0;
            UInt32 EncoderResolution = 0;
            Double ScalePitchValue = 0;
            GetMonValue(28, ref encAllMotor);
            GetMonValue(30, ref encAllScale);
            GetEncoderResolution(ref EncoderResolution);
            GetScalePitchValue(ref ScalePitchValue);

            // The pitch is divided by 1000 before use. Example: 20 becomes 0.02.
            ScalePitchValue /= Math.Pow(10, 3);
            // Example: monitor values 1 and 1 give 1 × 360 / 1 = 360.
            Double Fspt = (encAllMotor * 360d) / encAllScale;
            Double timeofpulse_ms = ScalePitchValue / EncoderResolution;
            // Example: 360 × (0.02 / 256) / jog 100 × 5 / 2048 × 10^6 × 1.1 ≈ 0.755, which the
            // next step rounds up to one base cycle.
            double cycle_us = (Fspt * timeofpulse_ms / (jogSpd) * 5 / (samplingCount) * Math.Pow(10, 6) * 1.1);                   // 10%マージン
            samplingTimeVal = (UInt32)Math.Ceiling((decimal)cycle_us / samplingCycle) * samplingCycle;
            settingCycle = samplingTimeVal / samplingCycle;
        }

        /// <summary>
        /// サンプリング周期算出
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public bool CheckSamplingCycleLinear(TableRunMode mode)
        {
            // Pre-check before a table run using the stored speed and acceleration time. It shows
            // the warning and returns false when the period would exceed 65535 base cycles. It
            // also updates m_runTime as a side effect.
            bool result = true;
            uint samplingTimeVal = 0;
            uint settingCycle = 0;

            uint reqSamplingCount = m_AxisInfo.TraceSetting.ReqSamplingCount;
            uint samplingCycle = m_AxisInfo.TraceSetting.SamplingCycle;
            uint moveSpd = m_MoveSpd;
            uint accTime = m_AccTime;
            int Edge_Pstv = m_MovableRngEdge_Pstv;
            int Edge_Ngtv = m_MovableRngEdge_Ngtv;
            CalcSamplingValueLinear(reqSamplingCount, samplingCycle, moveSpd, accTime, Edge_Pstv, Edge_Ngtv, mode, ref samplingTimeVal, ref settingCycle);

            if (settingCycle > UInt16.MaxValue)
            {
                //サンプリング周期が257ms以上となるため、サーボトレースが正常に実施できません。[Oe_10020]
                this._msgboxService.ShowMsg(this._resourceService.GetResourceString(_resxName, @"MSG_SAMPLINGCYCLE_OVER"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// サンプリング周期算出
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="moveSpd"></param>
        /// <param name="accTime"></param>
        /// <returns></returns>
        public bool CheckSamplingCycleLinear(TableRunMode mode, uint moveSpd, uint accTime)
        {
            // Same check with the speed and acceleration time passed in instead of the stored
            // ones.
            bool result = true;
            uint samplingTimeVal = 0;
            uint settingCycle = 0;

            uint reqSamplingCount = m_AxisInfo.TraceSetting.ReqSamplingCount;
            uint samplingCycle = m_AxisInfo.TraceSetting.SamplingCycle;
            int Edge_Pstv = m_MovableRngEdge_Pstv;
            int Edge_Ngtv = m_MovableRngEdge_Ngtv;

            CalcSamplingValueLinear(reqSamplingCount, samplingCycle, moveSpd, accTime, Edge_Pstv, Edge_Ngtv, mode, ref samplingTimeVal, ref settingCycle);

            if (settingCycle > UInt16.MaxValue)
            {
                //サンプリング周期が257ms以上となるため、サーボトレースが正常に実施できません。[Oe_10020]
                this._msgboxService.ShowMsg(this._resourceService.GetResourceString(_resxName, @"MSG_SAMPLINGCYCLE_OVER"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Pre-check for linear jog traces using m_JogSpd, with the same 65535 limit and warning.
        /// </summary>
        public bool CheckSamplingCycleLinear_ForSigma7()
        {
            bool result = true;
            uint samplingTimeVal = 0;
            uint settingCycle = 0;

            uint reqSamplingCount = m_AxisInfo.TraceSetting.ReqSamplingCount;
            uint samplingCycle = m_AxisInfo.TraceSetting.SamplingCycle;
            int jogSpd = (int)m_JogSpd;

            CalcSamplingValueLinear_ForSigma7(reqSamplingCount, samplingCycle, jogSpd, ref samplingTimeVal, ref settingCycle);

            if (settingCycle > UInt16.MaxValue)
            {
                //サンプリング周期が257ms以上となるため、サーボトレースが正常に実施できません。[Oe_10020]
                this._msgboxService.ShowMsg(this._resourceService.GetResourceString(_resxName, @"MSG_SAMPLINGCYCLE_OVER"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                result = false;
            }

            return result;
        }


        /// <summary>
        /// 原点通過完了判定
        /// </summary>
        /// <returns></returns>
        public bool GetOriginPassing()
        {
            // Updates m_OriginPassing from bit 19 of the internal signal register. For example
            // 0x00080000 gives 1 and 0 gives 0. On failure the field is left unchanged.
            bool result = false;
            uint errCode = 0;
            uint getInternalMultufanctionReg = 1;

            if (this._functionServo.YeGetInternalSignalIF(m_AxisCompID, ref getInternalMultufanctionReg) != 1)
            {
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                return result;
            }
            // The field is volatile, so TraceExecuteThread's wait loop sees the new value.
            this.m_OriginPassing = ((getInternalMultufanctionReg >> 19) & 1);
            result = true;

            return result;
        }

        /// <summary>
        /// モータ1回転パルス数の取得
        /// </summary>
        /// <returns></returns>
        public bool GetMotorEncoder2IF(ref int pulse)
        {
            // Reads a position value from the drive as an int; SetTableRunSetting uses it as the
            // current position for the one-way move. Values above int.MaxValue turn negative in
            // the cast.
            bool result = false;
            uint errCode = 0;
            uint value = 0;

            if (this._functionServo.YeGetMotorEncoder2IF(m_AxisCompID, ref value) != 1)
            {
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                return result;
            }
            pulse = (int)value;
            result = true;
            return result;
        }

        /// <summary>
        /// 各種リセットや電源OFF要因によりリミットチェックを実施せずサーボOFFに遷移した事をチェックする.
        /// </summary>
        /// <returns></returns>
        public bool CheckSoftRstOrPowerOff(uint check, ref bool result)
        {
            // result is set to true only when every bit of check is set in the power-cycle
            // register and IsSResetImplement is false; it is never set to false here. The return
            // value reports whether the register could be read. Example: register 0x6 with check
            // 0x4 matches, with check 0x5 it does not.
            uint value = 0;
            Boolean rt = false;

            if (this.GetPowerCycleReg(ref value) == true)
            {
                if (((value & check) == check) && (!this.IsSResetImplement))
                {
                    result = true;
                }
                rt = true;
            }
            return rt;
        }


        /// <summary>
        /// 制御電源投入時要因レジスタ取得.
        /// </summary>
        /// <param name="value"></param>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        public bool GetPowerCycleReg(ref UInt32 value)
        {
            // Reads the power-cycle register raw; CheckSoftRstOrPowerOff and SetPowerCycleReg
            // build on it.
            bool result = false;
            uint errCode = 0;

            if (this._functionServo.YeGetPowerCycleIF(m_AxisCompID, ref value) != 1)
            {
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                return result;
            }
            result = true;
            return result;
        }

        /// <summary>
        /// 制御電源投入時要因レジスタ設定.
        /// </summary>
        /// <param name="value"></param>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        public bool SetPowerCycleReg(uint value, Boolean union = true)
        {
            // With union true the new bits are ORed into the current register; for example current
            // 0x2 and value 0x4 write 0x6. A failed read returns false without writing.
            bool result = false;
            uint errCode = 0;
            uint getValue = 0;

            if (union)
            {
                if (this.GetPowerCycleReg(ref getValue) == true)
                {
                    value |= getValue;
                }
                else
                {
                    return result;
                }
            }

            if (this._functionServo.YeSetPowerCycleIF(m_AxisCompID, value) != 1)
            {
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                return result;
            }
            result = true;

            return result;
        }


        /// <summary>
        /// 単位変換（秒→ｍｓ）
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double UnitConvertBtoS(double value)
        {
            // Multiplies by 1000; for example 0.064 becomes 64.
            return value * Math.Pow(10, 3);
        }

        public double UnitConvertStoB(double value)
        {
            // Divides by 1000, the inverse of UnitConvertBtoS; for example 1000 becomes 1.0.
            return value / Math.Pow(10, 3);
        }

        /// <summary>
        /// サーボ機能情報を取得.
        /// </summary>
        /// <param name="m_MonInfo"></param>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        public bool GetMonitorInfo(ref EvlavanServoMONINFO m_MonInfo)
        {
            // Fills the monitor info structure with the fixed argument 64; a failure is recorded
            // against this axis.
            bool result = false;
            uint errCode = 0;

            if (this._functionServo.YeGetMonitorInfoIF(m_AxisCompID, 64, ref m_MonInfo) != 1)
            {
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                return result;
            }
            result = true;

            return result;
        }

        /// <summary>
        /// サーボ現在値取得.
        /// </summary>
        /// <param name="monId"></param>
        /// <param name="monValue"></param>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        public bool GetMonValue(uint monId, ref uint monValue)
        {
            // Reads one monitor value by ID; CalcSamplingValueLinear_ForSigma7 uses it for IDs 28
            // and 30.
            bool result = false;
            uint errCode = 0;

            if (this._functionServo.YeGetMonValueIF(m_AxisCompID, monId, ref monValue) != 1)
            {
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                return result;
            }
            result = true;

            return result;
        }

        /// <summary>
        /// リミットチェック状態(SERVOOFF)か確認する.
        /// </summary>
        /// <param name="funcId"></param>
        /// <param name="checkMode"></param>
        /// <param name="result"></param>
        /// <returns>
        /// True : Success
        /// False : Failure
        /// </returns>
        public bool CheckServoFuncMode(ushort funcId, uint checkMode, ref uint result)
        {
            // Only the low 16 bits of the component ID are passed, because the call takes a
            // ushort.
            bool rt = false;
            uint errCode = 0;

            if (this._functionServo.YeCheckServoFuncModeIF((ushort)m_AxisCompID, funcId, checkMode, ref result) != 1)
            {
                this._functionServo.YeGetLastErrorIF(ref errCode);
                this._errorService.SetError(m_AxisCompID, errCode);
                return rt;
            }
            rt = true;

            return rt;
        }

        /// <summary>
        /// 正常運転中か確認する.
        /// </summary>
        /// <param name="IsNormal"></param>
        /// <returns></returns>
        public bool CheckNormalMode(ref Boolean IsNormal)
        {
            // Normal operation means that both function 0 and function 1, queried with check mode
            // 1, report 1. IsNormal is cleared first, and the return value only says whether both
            // queries succeeded.
            bool result = false;
            IsNormal = false;
            uint check = 0;
            uint check_t = 0;

            if ((this.CheckServoFuncMode(0, 1, ref check) == true)	//アプリ停止中
                && (this.CheckServoFuncMode(1, 1, ref check_t) == true))  //テーブル運転動作中
            {
                if ((check == 1) && (check_t == 1))	//正常動作中
                {
                    IsNormal = true;
                }
                result = true;
            }

            return result;
        }
        #endregion

        #endregion

        #region ========2016/07/26 Ver.3.3.0.0 Dispose追加 ========
        #region IDisposable Support

        #region localVariable
        /// <summary>
        /// Guards Dispose so the unsubscribe runs only once.
        /// </summary>
        private bool disposedValue = false;
        #endregion


        /// <summary>
        /// リソースを開放する
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // A second Dispose call does nothing.
            if (disposedValue == false)
            {
                if (disposing)
                {
                    #region 登録解除
                    // The constructor subscribed with keepSubscriberReferenceAlive true, so the
                    // aggregator holds a strong reference to TraceEnd until this removes it.
                    this._eventAggregator.GetEvent<TraceEndEvents>().Unsubscribe(TraceEnd);
                    #endregion
                }
                // Marked as disposed even when called with disposing false, in which case the
                // subscription stays in place.
                this.disposedValue = true;
            }
        }


        /// <summary>
        /// リソースを開放する
        /// </summary>
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
        }

        #endregion
        #endregion
    }
}
