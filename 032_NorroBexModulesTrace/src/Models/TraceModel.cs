/*
 * Manages waveform tracing for servo drives and converts trace records between three shapes: the
 * in-memory MaTraceFileData, the StdFileInfo file shape and a usrs parameter file. AddNewServo
 * registers a drive in m_ServoInfo; for an online drive it takes the trace function lock and
 * begins trace mode on each axis. DeleteServoInfo and ExitApp end that mode and release the lock.
 * StartTraceSW starts a background run per drive that sets conditions, waits for the trigger, and
 * transfers samples and user parameters. Each run then publishes TraceEndEvents so that TraceEnd
 * reports the outcome. Run result codes are 5 for success, 2 or 6 for failure, and 7 for a cancel
 * requested through StopTraceSW.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Trace.DataItem;
using static NorroBex.Modules.Trace.Events.TraceEvents;
using NorroBex.Modules.Trace.Interface;
using System.IO;
using NorroBex.Infrastructure.Events;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Modules.Trace.Events;
using NorroBex.Modules.Trace.Views;
using System.Windows;
using System.Windows.Media;
using System.Reflection;
using System.Windows.Threading;
using NorroBex.Modules.Trace.Properties;
using MaTraceStatus = NorroBex.Modules.Trace.MaServiceRef.MaTraceStatus;
using MaTraceType = NorroBex.Modules.Trace.MaServiceRef.MaTraceType;

namespace NorroBex.Modules.Trace.Models
{
    /// <summary>
    /// Holds one ItemServoInfo per registered drive. Two threads share these objects: the UI thread
    /// registers drives and builds file records, and the trace worker fills samples, result codes
    /// and cancel flags into the same objects. The constructor subscribes to TraceEndEvents with a
    /// strong reference, so Dispose must run to drop that subscription.
    /// </summary>
    public class TraceModel : IDisposable
    {
        private static Mutex mutexStart = new Mutex();
        private static Mutex mutexCancel = new Mutex();
        #region Field

        /// <summary>
        /// Services resolved once in the constructor. _fileService and _usrsFileService are both
        /// resolved from IUsrsFileService. _funcCallService supplies the trace lock and
        /// _functionServo supplies every device call.
        /// </summary>
        private readonly IUnityContainer _unityContainer;
        private readonly IEventAggregator _eventAggregator;
        private readonly IComponentService _componentService;
        private readonly IFunctionServo _functionServo;
        private readonly IProductInfoService _productInfoService;
        private readonly IResourceService _resourceService;
        private readonly IMessageBoxService _messageBoxService;
        private readonly IApplicationInfoService _applicationInfoService;
        private readonly IFunctionService _funcCallService;
        private readonly IInterprocessComService _interprocComService;
        private readonly IUsrsFileService _fileService;
        private readonly IErrorService _errorService;
        private readonly IFunctionProject _functionProject;
        private readonly IAsmxComponentService _asmxComponentService;
        /// <summary>
        /// Resource base name for this module's own strings: the edge-type display names, the
        /// undefined-item name written by ConvertStdFileInfo, and the file-spec warning shown by
        /// OpenParamView.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.Trace.Properties.Resources";
        /// <summary>
        /// Application-level resource base name. ReadSTDFile and OpenParamView use it for the
        /// component-capacity message and the two unsupported-device messages.
        /// </summary>
        private readonly string resxName = "NorroBex.Properties.Resources";
        /// <summary>
        /// Reads and writes trace files as StdFileInfo. It is created in the constructor and shared
        /// by ReadSTDFile, OpenParamView and the save methods.
        /// </summary>
        private IStdFileAccessModel m_STDFile;
        /// <summary>
        /// Registry of drives keyed by ServoComponentID. AddNewServo swaps in a rebuilt entry,
        /// DeleteServoInfo removes one, and ExitApp clears them all. Every lookup uses
        /// FirstOrDefault on the ID, so the code expects one entry per drive.
        /// </summary>
        public List<ItemServoInfo> m_ServoInfo;
        private readonly IUsrsFileService _usrsFileService;
        private readonly IFunctionConnect _functionConnect;
        /// <summary>
        /// Result of IFunctionConnect.Connect that ReadSTDFile and OpenParamView treat specially:
        /// on a match they show an unsupported-device message instead of passing the code to the
        /// error service.
        /// </summary>
        private const UInt32 UPARA_NO_TABLEDATA1 = 738134084;
        /// <summary>
        /// Parameter numbers and display types that OpenParamView collects from a temporary
        /// connection. ConvertMaFiledata reads it to decide which stored user parameter values
        /// become signed. It stays null until OpenParamView has filled it, and ConvertMaFiledata
        /// then keeps raw values.
        /// </summary>
        private List<UserPrmItem> m_UserPrmItem;
        /// <summary>
        /// Inclusive ID range of parameters that GetPrmID leaves out of every axis's user parameter
        /// list. For example, IDs 7000 and 7999 are dropped and 6999 is kept.
        /// </summary>
        private Int32 SAFETY_PARAMETERID_FIRST = 7000;
        private Int32 SAFETY_PARAMETERID_END = 7999;
        #endregion

        #region ctor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="eventAggregator"></param>
        /// <param name="unityContainer"></param>
        public TraceModel(IEventAggregator eventAggregator, IUnityContainer unityContainer)
        {
            // All dependencies come from the container here rather than through parameters, so
            // every service interface must be registered before this model is built.
            this._unityContainer = unityContainer;
            this._eventAggregator = eventAggregator;
            this._componentService = _unityContainer.Resolve<IComponentService>();
            this._functionServo = _unityContainer.Resolve<IFunctionServo>();
            this._productInfoService = _unityContainer.Resolve<IProductInfoService>();
            this._resourceService = _unityContainer.Resolve<IResourceService>();
            this._messageBoxService = _unityContainer.Resolve<IMessageBoxService>();
            this._applicationInfoService = _unityContainer.Resolve<IApplicationInfoService>();
            this._funcCallService = _unityContainer.Resolve<IFunctionService>();
            this._interprocComService = _unityContainer.Resolve<IInterprocessComService>();
            this._fileService = _unityContainer.Resolve<IUsrsFileService>();
            this._errorService = _unityContainer.Resolve<IErrorService>();
            this._functionProject = _unityContainer.Resolve<IFunctionProject>();
            this._asmxComponentService = unityContainer.Resolve<IAsmxComponentService>();
            // The second argument keeps a strong reference to this model, so the handler stays
            // subscribed until Dispose unsubscribes it. TraceExecuteAsync publishes this event
            // with the drive ID when each trace run finishes.
            _eventAggregator.GetEvent<TraceEndEvents>().Subscribe(TraceEnd, true);
            this._usrsFileService = _unityContainer.Resolve<IUsrsFileService>();
            this._functionConnect = _unityContainer.Resolve<IFunctionConnect>();

            // The registry starts empty, and the file model is created once for the lifetime of
            // this object.
            this.m_ServoInfo = new List<ItemServoInfo>();
            this.m_STDFile = new StdFileAccessModel();
        }

        #endregion

        #region Member method

        /// <summary>
        /// 軸リスト作成、波形監視設定
        /// </summary>
        /// <param name="servoCompId">更新するサーボコンポーネントID</param>
        /// <param name="info">作成したし情報を戻す領域</param>
        /// <param name="data">作成したデータ情報を戻す領域</param>
        /// <returns>
        /// true:  軸リストの作成成功 
        /// false: 軸リストの作成失敗
        /// </returns>
        public bool AddNewServo(UInt32 servoCompId, ref MaServoInfo info, ref MaTraceFileData data)
        {
            // Keeps the component ID the caller asked for. servoCompId may be replaced by the
            // parent below, while tmpCompId still names the requested component for two later
            // steps: the stored-setting lookup, and the single-axis target filter in
            // CreateServoInfo.
            uint tmpCompId = servoCompId;
            bool result = false;
            // A component whose parent is not UInt32.MaxValue is a child. When its axis series ID
            // is 12, its parent is treated as the drive, so the child and the parent both map to
            // the same m_ServoInfo entry.
            if (_componentService.GetComponentParentID(servoCompId) != UInt32.MaxValue)
            {
                if (_componentService.GetComponentAxisInfo(servoCompId).lSeriesID == 12)
                {
                    servoCompId = _componentService.GetComponentParentID(servoCompId);
                }
            }
            // サーボ情報の作成
            ItemServoInfo isi = this.m_ServoInfo.FirstOrDefault(x => x.ServoComponentID == servoCompId);
            // A drive that is already registered and online is left untouched and the method
            // returns false. A missing or offline entry is rebuilt from the current component
            // state and replaces the old one.
            if (isi == null || !isi.IsOnline)
            {
                IComponent servo = this._componentService.GetComponent(servoCompId);
                bool bOnFlg = servo.GetIsOnline();
                string sServoNm = string.Empty;
                GetServoName(servoCompId, ref sServoNm);
                // Copies the component list of the drive. An empty list skips all work and returns
                // false, which also guarantees that CreateServoInfo gets at least one element when
                // it reads compornentList[0].
                List<uint> compornentList = new List<uint>();
                foreach (uint id in _componentService.GetComponentList(servoCompId))
                {
                    compornentList.Add(id);
                }

                if (compornentList.Count > 0)
                {
                    // CreateServoInfo returns null when any device step fails and has already
                    // undone its own lock and trace mode. In that case nothing is registered and
                    // the ref outputs keep the values the caller passed in.
                    ItemServoInfo servoInfo = CreateServoInfo(servoCompId, sServoNm, servo, bOnFlg, compornentList, tmpCompId);
                    if (servoInfo != null)
                    {
                        // Only an online drive restores saved settings. If
                        // CreateSettingOnlyMaFiledata stored a TraceSetting on the requested
                        // component, it replaces the setting just read from the device, and
                        // IsWithSetting records that the setting came from storage.
                        if (bOnFlg)
                        {
                            Object additionalInfo = _componentService.GetComponent(tmpCompId).GetAdditionalInfo("TraceSetting");
                            if (additionalInfo != null && additionalInfo is ItemTraceSetting)
                            {
                                servoInfo.TraceSetting = additionalInfo as ItemTraceSetting;
                                servoInfo.IsWithSetting = true;
                            }
                        }
                        // List.Remove with null simply returns false, so a first registration
                        // works too. The old entry for this drive is swapped out before the file
                        // record is built from the new one.
                        this.m_ServoInfo.Remove(isi);
                        this.m_ServoInfo.Add(servoInfo);

                        // The record is built with bData false: it holds axis descriptions and
                        // settings but no samples. info is filled only when that conversion
                        // succeeds, yet the drive stays registered either way.
                        data = new MaTraceFileData();
                        if (CreateMaFiledata(servoInfo, ref data))
                        {
                            info = new MaServoInfo();
                            info.ServoNm = sServoNm;
                            info.ServoCompornentID = servoCompId;
                            info.CompornentList = compornentList;
                            info.IsOnline = bOnFlg;

                            result = true;
                        }
                    }
                }
            }
            // Returns true only when the drive was rebuilt and both outputs were filled.
            return result;
        }
        /// <summary>
        ///  ItemServoInfo情報の作成
        /// </summary>
        /// <param name="servoCompId">更新するコンポーネントID</param>
        /// <param name="sServoNm">サーボ名</param>
        /// <param name="servo">サーボのデバイス情報</param>
        /// <param name="bOnFlg">オンライン状態かどうか</param>
        /// <param name="compornentList">軸リスト</param>
        /// <param name="tmpCompId">指定された軸のコンポーネントID</param>
        /// <returns>
        /// サーボ情報
        /// </returns>
        private ItemServoInfo CreateServoInfo(UInt32 servoCompId, string sServoNm, IComponent servo, bool bOnFlg, List<uint> compornentList, uint tmpCompId)
        {
            // blnResult turns true only when the do-while(false) block below runs to its end.
            // Every break leaves it false, and that triggers the cleanup after the block.
            bool blnResult = false;
            ItemServoInfo retServoInfo = null;

            ItemServoInfo itemServoInfo = new ItemServoInfo();

            //ItemServoInfoの作成
            EvlavanServoAXIS_INFO axisinfo = servo.GetAxisInfo();
            itemServoInfo.ServoID = axisinfo.servo;
            itemServoInfo.ServoNm = sServoNm;
            itemServoInfo.ServoComponentID = servoCompId;
            itemServoInfo.IsOnline = bOnFlg;
            itemServoInfo.ReserveAxesInfo = new List<TraceAxisInfo>();
            UInt32 ErrCode = 0;
            // The connection check runs only for an online drive whose device type is not 4. On
            // failure, the last error code is fetched, handed to YeCheckConnectServoBeginIF for
            // every axis, and reported. ErrCode stays nonzero, so the locked block below stops
            // right after the matching end calls.
            Int32 thruBoard = (Int32)_componentService.GetComponentDeviceType(servoCompId);
            if (bOnFlg && thruBoard != 4)
            {
                if (_functionServo.YeCheckConnectServoIF(servoCompId) != 1)
                {
                    _functionServo.YeGetLastErrorIF(ref ErrCode);
                    foreach (uint id in compornentList)
                    {
                        _functionServo.YeCheckConnectServoBeginIF(id, ErrCode);
                    }
                    _errorService.SetError(ErrCode);
                }
            }


            // アクセスレベルの取得
            itemServoInfo.AccessLevel = ReadAccessLevel(compornentList[0], bOnFlg);


            //リモート編集の設定
            // リモート編集状態読み込み
            UInt32 remoteMode = 0;

            if (_functionServo.YeMaTraceGetSingleAxisLimitedModeIF(compornentList[0], ref remoteMode) == 1)
            {
                if (remoteMode == 1)
                {
                    itemServoInfo.IsSingleAxisLimitedMode = true;
                }
            }

            // AxisNo numbers the axes 0, 1, 2 in list order, counting only components that
            // resolve. AxisExAddr is the device address that TransTraceData and CreateMaFiledata
            // use to index sample lists. AxisId comes from the component itself.
            UInt16 i = 0;
            foreach (uint compId in compornentList)
            {
                IComponent comp = _componentService.GetComponent(compId);
                if (comp != null)
                {
                    TraceAxisInfo axisInfo = new TraceAxisInfo();
                    axisInfo.AxisComponentId = compId;
                    axisInfo.AxisExAddr = comp.GetAxisInfo().exaddr;
                    axisInfo.AxisId = comp.GetAxisIndex();
                    axisInfo.AxisNo = i++;
                    axisInfo.AccessLevel = itemServoInfo.AccessLevel;
                    // The axis info is cloned, so later changes to the component do not alter the
                    // description kept for file records.
                    axisInfo.AxisInfo = (EvlavanServoAXIS_INFO)comp.GetAxisInfo().Clone();
                    axisInfo.SeriesID = comp.GetAxisInfo().lSeriesID;
                    string axisName = string.Empty;
                    // In the standalone service mode the display name is the full motor type name.
                    // Otherwise GetAxisName supplies the same name with the text Axis removed; if
                    // neither branch applies, the name keeps whatever TraceAxisInfo starts with.
                    if (_interprocComService.AppExecMode == AppExecMode.AsmxStandAlone)
                    {
                        axisInfo.DisplayAxisName = _productInfoService.GetMotorTypeName(_interprocComService.AppExecMode, compId);
                    }
                    else if (GetAxisName(compId, bOnFlg, ref axisName))
                    {
                        axisInfo.DisplayAxisName = axisName;
                    }

                    itemServoInfo.ReserveAxesInfo.Add(axisInfo);
                }
            }

            // The drive's series ID comes from the first resolved axis. At least one component
            // must resolve, because ReserveAxesInfo[0] is also read by every later device call
            // that addresses the drive.
            itemServoInfo.SeriesID = itemServoInfo.ReserveAxesInfo[0].SeriesID;
            // Records only the axes whose trace mode actually began, so a failure partway through
            // the begin loop ends exactly those axes.
            List<uint> begunIds = new List<uint>();

            // The do-while(false) lets each failed device call break to one shared cleanup. An
            // offline drive skips the whole body and succeeds without any TraceSetting being read
            // from the device.
            do
            {
                // オンライン取得
                if (bOnFlg == true)
                {
                    bool result = true;
                    // 関数ロック
                    _funcCallService.FunctionLock(SigmaFuncExecuteID.TRACE, servoCompId);

                    foreach (uint id in compornentList)
                    {
                        // Every axis gets its matching end call for the connection check, even
                        // when the check had failed. Only after that does a recorded error abort
                        // the build.
                        _functionServo.YeCheckConnectServoEndIF(id);
                    }
                    if (ErrCode != 0)
                    {
                        break;
                    }

                    // Trace mode begins axis by axis. The first failure stops the loop, leaving
                    // begunIds with exactly the axes that need YeMaTraceEndIF during cleanup.
                    foreach (uint id in compornentList)
                    {
                        if (_functionServo.YeMaTraceBeginIF(id) != 1)
                        {
                            result = false;
                            break;
                        }
                        begunIds.Add(id);
                    }
                    if (!result)
                    {
                        break;
                    }

                    //波形性能取得
                    // データ長
                    itemServoInfo.TraceSetting = new ItemTraceSetting();
                    itemServoInfo.TraceSetting.DataLength = TraceDataDataLength.Normal;

                    // サンプリング周期
                    UInt16 nFixTrcCycle = 0;
                    // The sampling cycle and the period range are read through the first reserved
                    // axis and apply to the whole drive.
                    if (_functionServo.YeMaTraceGetCycleIF(itemServoInfo.ReserveAxesInfo[0].AxisComponentId, ref nFixTrcCycle) != 1)
                    {
                        break;
                    }
                    itemServoInfo.TraceSetting.SamplingCycle = nFixTrcCycle;

                    // サンプリング回数
                    UInt16 nMinPeriod = 0;
                    UInt16 nMaxPeriod = 0;
                    if (_functionServo.YeMaTraceGetPeriodRangeIF(itemServoInfo.ReserveAxesInfo[0].AxisComponentId, ref nMinPeriod, ref nMaxPeriod) != 1)
                    {
                        break;
                    }
                    itemServoInfo.TraceSetting.MinCycle = nMinPeriod;
                    itemServoInfo.TraceSetting.MaxCycle = nMaxPeriod;

                    //トレース対象情報の取得
                    if (!GetTracePrm(itemServoInfo))
                    {
                        break;
                    }
                    //トレース情報の設定
                    foreach (TraceAxisInfo ai in itemServoInfo.ReserveAxesInfo)
                    {
                        if (itemServoInfo.IsSingleAxisLimitedMode == false || ai.AxisComponentId == tmpCompId)
                        {
                            itemServoInfo.TraceSetting.TargetAxesInfo.Add(ai);
                        }
                    }

                    //おまかせ情報の取得
                    UInt16 nCopyCount = 0;
                    if (_functionServo.YeMaTraceGetOmakaseNumberIF(itemServoInfo.ReserveAxesInfo[0].AxisComponentId, ref nCopyCount) != 1)
                    {
                        break;
                    }
                    EvlavanServoTRACE_CONDITION_EX[] ExCond = new EvlavanServoTRACE_CONDITION_EX[nCopyCount];
                    string[] arrLabel = new string[nCopyCount];
                    for (int j = 0; j < nCopyCount; j++)
                    {
                        ExCond[j] = new EvlavanServoTRACE_CONDITION_EX();
                        arrLabel[j] = new string("".ToCharArray());
                    }
                    if (_functionServo.YeMaTraceGetOmakaseListIF(itemServoInfo.ReserveAxesInfo[0].AxisComponentId, ref ExCond, ref arrLabel) != 1)
                    {
                        break;
                    }
                    TraceDataAutoSetting dataAutoSetting = null;

                    // Each preset becomes an AutoSetting keyed by its position, so Key 0 maps back
                    // to the first condition and label the device returned.
                    for (int j = 0; j < arrLabel.Length; j++)
                    {
                        dataAutoSetting = new TraceDataAutoSetting();
                        dataAutoSetting.Display = arrLabel[j];
                        dataAutoSetting.Key = j;
                        dataAutoSetting.ConditionEx = ExCond[j];

                        itemServoInfo.TraceSetting.AutoSettings.Add(dataAutoSetting);
                    }
                }

                blnResult = true;
            } while (false);

            // Cleanup runs only for an online build that failed. It ends trace mode on the axes
            // that began and releases the lock taken at the start of the block.
            if (blnResult == false && bOnFlg == true)
            {
                foreach (uint id in begunIds)
                {
                    _functionServo.YeMaTraceEndIF(id);
                }
                _funcCallService.FunctionUnlock(SigmaFuncExecuteID.TRACE, servoCompId);
            }

            // A failed build returns null, so AddNewServo registers nothing and returns false.
            if (blnResult == true)
            {
                retServoInfo = itemServoInfo;
            }
            return retServoInfo;
        }


        /// <summary>
        /// 波形データの解像度初期値更新
        /// </summary>
        /// <param name="isi">選択ドライブ情報</param>
        private bool GetTracePrm(ItemServoInfo isi)
        {
            // TargetParamInfo is rebuilt from scratch, with all analog items added before all IO
            // items. SetParameter and TransTraceData rely on this order when they assign slots 1
            // to 4 and 101 to 104.
            bool result = false;
            isi.TraceSetting.TargetParamInfo = new List<TraceDataPrm>();
            // Both slot lists must load. Because of the &&, IO slots are not queried when the
            // analog load fails.
            if (SetAnalogTraceData(isi) && SetIOTraceData(isi))
            {

                for (int i = 0; i < isi.TraceSetting.AnalogTraceData.Count; i++)
                {
                    ItemTraceData itd = isi.TraceSetting.AnalogTraceData[i];
                    // Bit i of an item's Default_flag marks it as the default for slot i, so slot
                    // 0 tests 1 and slot 2 tests 4. An item with Default_flag 5 (binary 101) is
                    // the default for slots 0 and 2.
                    ushort defaultVal = (ushort)Math.Pow(2, i);
                    // The first four slots use the module's analog default colors; any later slot
                    // keeps Cyan.
                    Brush color = Brushes.Cyan;
                    switch (i)
                    {
                        case 0:
                            color = TraceCommon.COLOR_DEF_ANALOG1;
                            break;
                        case 1:
                            color = TraceCommon.COLOR_DEF_ANALOG2;
                            break;
                        case 2:
                            color = TraceCommon.COLOR_DEF_ANALOG3;
                            break;
                        case 3:
                            color = TraceCommon.COLOR_DEF_ANALOG4;
                            break;
                    }

                    List<ItemTraceSetInfoE> dataitems = itd.DataItem;
                    // Analog items must match the current data length exactly, and the first
                    // flagged item in device order wins.
                    var defInfo = dataitems.FirstOrDefault(x => x.CanSelectPrecision.Equals(isi.TraceSetting.DataLength) && ((x.Default_flag & defaultVal) > 0));
                    if (defInfo != null)
                    {
                        itd.SelectTraceVal = defInfo;
                        itd.DataUnit = defInfo.UnitName;

                        // The parameter ID follows the item's precision. GetAnalogTraceItems gives
                        // both IDs the same device code, so for those items either branch yields
                        // the same number.
                        uint id = defInfo.CanSelectPrecision.Equals(TraceDataDataLength.Normal) ? defInfo.Id_Normal : defInfo.Id_High;
                        TraceDataPrm prmItem = new TraceDataPrm();
                        prmItem.PrmType = TracePrmType.Analog;
                        prmItem.Id = (UInt16)id;
                        prmItem.Name = defInfo.DataName;
                        prmItem.Unit = defInfo.UnitName;
                        prmItem.ItemColor = color;

                        isi.TraceSetting.TargetParamInfo.Add(prmItem);
                    }
                    else
                    {
                        // With no flagged default, the item whose Name_id is 32767 is chosen. The
                        // same value marks an unset slot in SetParameter and in the file
                        // converters. If neither item exists, the slot adds no parameter and every
                        // later parameter moves one slot forward.
                        var undefInfo = dataitems.FirstOrDefault(x => x.CanSelectPrecision.Equals(isi.TraceSetting.DataLength) && x.Name_id == 32767);
                        if (undefInfo != null)
                        {
                            itd.SelectTraceVal = undefInfo;
                            itd.DataUnit = undefInfo.UnitName;
                            isi.TraceSetting.TargetParamInfo.Add(new TraceDataPrm { PrmType = TracePrmType.Analog, Id = (UInt16)undefInfo.Name_id, Name = undefInfo.DataName, Unit = undefInfo.UnitName, ItemColor = color });
                        }
                    }
                }
                for (int i = 0; i < isi.TraceSetting.IOTraceData.Count; i++)
                {
                    ItemTraceData itd = isi.TraceSetting.IOTraceData[i];
                    ushort defaultVal = (ushort)Math.Pow(2, i);
                    // The first four IO slots use the module's IO default colors; any later slot
                    // keeps Lime.
                    Brush color = Brushes.Lime;
                    switch (i)
                    {
                        case 0:
                            color = TraceCommon.COLOR_DEF_IO1;
                            break;
                        case 1:
                            color = TraceCommon.COLOR_DEF_IO2;
                            break;
                        case 2:
                            color = TraceCommon.COLOR_DEF_IO3;
                            break;
                        case 3:
                            color = TraceCommon.COLOR_DEF_IO4;
                            break;
                    }

                    List<ItemTraceSetInfoE> dataitems = itd.DataItem;
                    // IO items are created with precision Both, so they are matched by a bit
                    // overlap with the data length rather than by equality.
                    var defInfo = dataitems.FirstOrDefault(x => ((uint)x.CanSelectPrecision & (uint)isi.TraceSetting.DataLength) > 0 && ((x.Default_flag & defaultVal) > 0));
                    if (defInfo != null)
                    {
                        itd.SelectTraceVal = defInfo;
                        itd.DataUnit = defInfo.UnitName;

                        uint id = defInfo.Id_Normal;
                        // IO parameters carry no unit; only the ID, name and color are set.
                        isi.TraceSetting.TargetParamInfo.Add(new TraceDataPrm { PrmType = TracePrmType.IO, Id = (UInt16)id, Name = defInfo.DataName, ItemColor = color });
                    }
                    else
                    {
                        var undefInfo = dataitems.FirstOrDefault(x => ((uint)x.CanSelectPrecision & (uint)isi.TraceSetting.DataLength) > 0 && x.Name_id == 32767);
                        if (undefInfo != null)
                        {
                            itd.SelectTraceVal = undefInfo;
                            itd.DataUnit = undefInfo.UnitName;
                            isi.TraceSetting.TargetParamInfo.Add(new TraceDataPrm { PrmType = TracePrmType.IO, Id = (UInt16)undefInfo.Name_id, Name = undefInfo.DataName, ItemColor = color });
                        }
                    }
                }

                result = true;
            }
            return result;
        }
        /// <summary>
        /// サーボ波形監視用アナログデータ設定
        /// </summary>
        /// <param name="isi">選択ドライブ情報</param>
        private bool SetAnalogTraceData(ItemServoInfo isi)
        {
            // The analog list is replaced on every call. The method returns false when fewer than
            // two slots load.
            bool result = true;
            isi.TraceSetting.AnalogTraceData = new List<ItemTraceData>();
            ushort n = 1;
            // Slots 1 to 4 are queried in order. A missing slot before 4 ends the scan, and a
            // missing slot 4 is filled by querying slot 3 again. For example, if slots 1 to 3
            // answer and 4 does not, the list holds four entries with the last repeating slot 3.
            // If slot 2 fails, only slot 1 is kept and the result is false.
            for (; n <= 4; n++)
            {
                ItemTraceData iwi = GetAnalogTraceItems(isi, n);
                if (iwi == null)
                {
                    if (n != 4)
                    {
                        break;
                    }
                    isi.TraceSetting.AnalogTraceData.Add(GetAnalogTraceItems(isi, 3));
                    continue;
                }
                else
                {
                    isi.TraceSetting.AnalogTraceData.Add(iwi);
                }
            }
            if (isi.TraceSetting.AnalogTraceData.Count < 2)
            {
                result = false;
            }

            return result;
        }
        /// <summary>
        /// サーボ波形監視用アナログデータ取得
        /// </summary>
        /// <param name="isi">選択ドライブ情報</param>
        /// <param name="traceTarge">情報</param>
        /// <returns>
        /// サーボ波形監視用アナログデータ
        /// </returns>
        private ItemTraceData GetAnalogTraceItems(ItemServoInfo isi, UInt16 traceTarge)
        {
            // Returns null when either device call fails or the device reports no types for this
            // slot. Both calls address the first reserved axis.
            ItemTraceData retData = null;

            UInt16 analogTypeNum = 0;
            if (_functionServo.YeMaTraceGetTraceTypeNumberIF(isi.ReserveAxesInfo[0].AxisComponentId, traceTarge, ref analogTypeNum) != 1)
            {
                return retData;
            }

            if (analogTypeNum >= 1)
            {
                // The array is sized to the reported count, and every element is created before
                // the ref call that fills the list.
                EvlavanServoTRACEANALOGTYPE[] analogTypeList = new EvlavanServoTRACEANALOGTYPE[analogTypeNum];
                for (int i = 0; i < analogTypeNum; i++)
                {
                    analogTypeList[i] = new EvlavanServoTRACEANALOGTYPE();
                }
                if (_functionServo.YeMaTraceGetTraceTypeListIF(isi.ReserveAxesInfo[0].AxisComponentId, traceTarge, ref analogTypeList) != 1)
                {
                    return retData;
                }

                retData = new ItemTraceData();
                retData.DataNo = traceTarge.ToString();
                retData.DataItem = new List<ItemTraceSetInfoE>();
                foreach (EvlavanServoTRACEANALOGTYPE analogtype in analogTypeList)
                {
                    // Size 1 maps to precision value 1 and any other size to 2. Id_Normal, Id_High
                    // and Name_id all take the device's data code. Order is 10 here and 1 for IO
                    // items.
                    retData.DataItem.Add(new ItemTraceSetInfoE
                    {
                        PrmType = TracePrmType.Analog,
                        Id_Normal = analogtype.data,
                        Id_High = analogtype.data,
                        Name_id = analogtype.data,
                        IsTraceTarget = true,
                        CanSelectPrecision = (TraceDataDataLength)(uint)(analogtype.size == 1 ? 1 : 2),
                        DataName = analogtype.trace_str,
                        UnitName = analogtype.unit_str,
                        Limit = analogtype.limit,
                        MaxLevel = analogtype.max_level,
                        MinLevel = analogtype.min_level,
                        Order = 10,
                        Default_flag = analogtype.default_flag,
                        Access_level = analogtype.access_level
                    });
                }

                if (retData.DataItem.Count == 0)
                {
                    retData = null;
                }
            }

            return retData;
        }
        /// <summary>
        /// サーボ波形監視用IOデータ設定
        /// </summary>
        /// <param name="isi">選択ドライブ情報</param>
        private bool SetIOTraceData(ItemServoInfo isi)
        {
            // Same scan as SetAnalogTraceData, for IO slots 1 to 4. It stops at the first missing
            // slot before 4, fills a missing slot 4 from slot 3, and returns false when fewer than
            // two entries load.
            bool result = true;
            isi.TraceSetting.IOTraceData = new List<ItemTraceData>();
            ushort iolocation = 1;
            for (; iolocation <= 4; iolocation += 1) //1-4
            {

                ItemTraceData iwi = GetIOTraceItems(isi, iolocation);
                if (iwi == null)
                {
                    if (iolocation != 4)
                    {
                        break;
                    }
                    isi.TraceSetting.IOTraceData.Add(GetIOTraceItems(isi, 3));
                    continue;
                }
                else
                {
                    isi.TraceSetting.IOTraceData.Add(iwi);
                }
            }
            if (isi.TraceSetting.IOTraceData.Count < 2)
            {
                result = false;
            }

            return result;
        }
        /// <summary>
        /// サーボ波形監視用IOデータ取得
        /// </summary>
        /// <param name="isi">選択ドライブ情報</param>
        /// <param name="targetNo">情報</param>
        /// <returns>
        /// サーボ波形監視用IOデータ
        /// </returns>
        private ItemTraceData GetIOTraceItems(ItemServoInfo isi, UInt16 targetNo)
        {
            // Mirrors GetAnalogTraceItems using the IO type calls. Results have precision Both, an
            // empty unit, Order 1 and no limit or level fields.
            ItemTraceData retData = null;

            UInt16 ioTypeNum = 0;
            if (_functionServo.YeMaTraceGetIOTraceTypeNumberIF(isi.ReserveAxesInfo[0].AxisComponentId, targetNo, ref ioTypeNum) != 1)
            {
                return retData;
            }

            if (ioTypeNum >= 1)
            {
                EvlavanServoTRACEIOTYPE[] ioTypeList = new EvlavanServoTRACEIOTYPE[ioTypeNum];
                for (int i = 0; i < ioTypeNum; i++)
                {
                    ioTypeList[i] = new EvlavanServoTRACEIOTYPE();
                }
                if (_functionServo.YeMaTraceGetIOTraceTypeListIF(isi.ReserveAxesInfo[0].AxisComponentId, targetNo, ref ioTypeList) != 1)
                {
                    return retData;
                }

                retData = new ItemTraceData();
                retData.DataNo = targetNo.ToString();
                retData.DataItem = new List<ItemTraceSetInfoE>();
                foreach (EvlavanServoTRACEIOTYPE iotype in ioTypeList)
                {
                    retData.DataItem.Add(new ItemTraceSetInfoE
                    {
                        PrmType = TracePrmType.IO,
                        Id_Normal = iotype.data,
                        Id_High = iotype.data,
                        Name_id = iotype.data,
                        IsTraceTarget = true,
                        CanSelectPrecision = TraceDataDataLength.Both,
                        DataName = iotype.trace_str,
                        UnitName = string.Empty,
                        Order = 1,
                        Default_flag = iotype.default_flag,
                        Access_level = iotype.access_level

                    });
                }
                if (retData.DataItem.Count == 0)
                {
                    retData = null;
                }
            }

            return retData;
        }
        /// <summary>
        /// サーボ名称取得
        /// </summary>
        /// <param name="servoId">サーボID</param>
        /// <param name="name">対象名称</param>
        /// <returns>
        /// true  : サーボ名称取得成功
        /// false : サーボ名称取得失敗
        /// </returns>
        private bool GetServoName(uint servoId, ref string name)
        {
            // The standalone service mode uses the plain servo name, and every other mode uses the
            // display name. AddNewServo ignores the returned flag and uses whatever name was
            // written.
            bool result = false;
            if (_interprocComService.AppExecMode != AppExecMode.AsmxStandAlone)
            {
                result = _productInfoService.GetDispServoName(servoId, ref name);
            }
            else
            {
                result = _productInfoService.GetServoName(servoId, ref name);
            }

            return result;
        }

        /// <summary>
        /// 軸名称取得
        /// </summary>
        /// <param name="compornentId">サーボID</param>
        /// <param name="name">対象名称</param>
        /// <returns>
        /// true  : 名称取得成功
        /// false : 名称取得失敗
        /// </returns>
        private bool GetAxisName(uint compornentId, bool isOnline, ref string name)
        {
            // Always returns true. Every occurrence of Axis is removed from the motor type name,
            // so a name such as Axis1 becomes 1.
            name = _productInfoService.GetMotorTypeName(_interprocComService.AppExecMode, compornentId);
            name = name.Replace("Axis", string.Empty);
            return true;
        }

        /// <summary>
        ///アクセスレベル取得
        /// </summary>
        /// <returns>
        /// オンラインの場合
        ///  Normal : 1
        ///  Change : 0
        ///  Check  : 0
        /// オフラインの場合
        ///  Normal : 1
        ///  Change : 1
        ///  Check  : 1
        /// </returns>
        private UInt16 ReadAccessLevel(UInt32 compornentId, bool IsOnline)
        {
            // Level 1 is the fallback in three cases: an offline drive, a connection error, or a
            // failed status read. Only an online, connected drive reports its own level.
            UInt16 accessLevel = 1;
            UInt32 errCode = 0;
            if (IsOnline == true)
            {
                _functionServo.YeGetServoConnectStatusIF(compornentId, ref errCode);
                if (errCode != 0)
                {
                    accessLevel = 1;
                    return accessLevel;
                }
                // The begin and end calls always pair up, even when the status read between them
                // fails.
                _functionServo.YePassBeginIF(compornentId);
                if (_functionServo.YePassGetStatusIF(compornentId, ref accessLevel) != 1)
                {
                    accessLevel = 1;
                }
                _functionServo.YePassEndIF(compornentId);
            }
            return accessLevel;
        }

        /// <summary>
        ///  MaTraceFileData情報の作成
        /// </summary>
        /// <param name="isi">サーボ情報</param>
        /// <param name="data">MaTraceFileData情報</param>
        /// <param name="bData">トレース結果を含めるかどうか</param>
        public bool CreateMaFiledata(ItemServoInfo isi, ref MaTraceFileData data, bool bData = false)
        {
            // Builds the in-memory trace record. With bData false, it describes every reserved
            // axis and carries no samples. With bData true, it describes only the target axes and
            // adds samples, the record time and forced statuses. For an offline drive it stops
            // after the axis descriptions.
            bool result = false;

            // The version string must have at least four characters, because its first four go
            // into MadeBy.
            string strVer = _applicationInfoService.GetVersion();

            do
            {
                data = new MaTraceFileData();
                // InitOtherMaData supplies defaults for triggers, cursors and view layout. Only
                // the trigger fields are overwritten further down.
                InitOtherMaData(ref data);
                data.FileSpec = 18;
                data.FileType = "Trace Data File";
                data.MadeBy = "Sigma7 Component Ver" + strVer.Substring(0, 4);
                data.Comment = string.Empty;
                if (bData)
                {
                    data.DateTime = isi.TraceSetting.RecDateTime;
                }
                else
                {
                    data.DateTime = string.Empty;
                }

                //作成したサーボ情報
                if (bData)
                {
                    // The lists are pre-filled with nulls so that entries can be set by index.
                    // Here their size follows the target axes.
                    data.ServoInfo = new List<MaTraceServoInfo>(isi.TraceSetting.TargetAxesInfo.Count);
                    data.ServoInfo.AddRange(Enumerable.Repeat<MaTraceServoInfo>(null, isi.TraceSetting.TargetAxesInfo.Count));
                    for (int i = 0; i < isi.TraceSetting.TargetAxesInfo.Count; i++)
                    {
                        data.ServoInfo[i] = new MaTraceServoInfo();
                        data.ServoInfo[i].axis = isi.TraceSetting.TargetAxesInfo[i].AxisNo;
                        // axis_no is one-based: an axis at device address 0 is written as 1.
                        data.ServoInfo[i].axis_no = (ushort)(isi.TraceSetting.TargetAxesInfo[i].AxisExAddr + 1);
                        data.ServoInfo[i].axis_str = isi.TraceSetting.TargetAxesInfo[i].DisplayAxisName;
                        data.ServoInfo[i].servo = isi.ServoID;
                        data.ServoInfo[i].servo_str = isi.ServoNm;
                        data.ServoInfo[i].servo_no = isi.ServoComponentID;
                        // servo_str_file always comes from the first reserved axis, so every entry
                        // carries the same value.
                        data.ServoInfo[i].servo_str_file = isi.ReserveAxesInfo[0].AxisInfo.servo_str;
                        data.ServoInfo[i].y_mod = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.y_mod;
                        data.ServoInfo[i].y_mod_type = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.y_mod_type;
                        data.ServoInfo[i].version = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.version;
                        data.ServoInfo[i].capacity = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.capacity;
                        data.ServoInfo[i].option = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.option;
                        data.ServoInfo[i].option_str = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.option_str;
                        data.ServoInfo[i].op_y_mod = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.op_y_mod;
                        data.ServoInfo[i].op_version = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.op_version;
                        data.ServoInfo[i].motor = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.motor;
                        data.ServoInfo[i].motor_str = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.motor_str;
                        data.ServoInfo[i].encoder = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.encoder;
                        data.ServoInfo[i].en_version = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.en_version;
                        data.ServoInfo[i].spec_ver = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.spec_ver;
                        data.ServoInfo[i].sv_control_type = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.sv_control_type;
                        data.ServoInfo[i].cSerialNo = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.cSerialNo;
                        data.ServoInfo[i].clsOption = new MaServoOptionInfo[isi.TraceSetting.TargetAxesInfo[i].AxisInfo.clsOption.Length];
                        for (int j = 0; j < data.ServoInfo[i].clsOption.Length; j++)
                        {
                            data.ServoInfo[i].clsOption[j] = new MaServoOptionInfo();
                            data.ServoInfo[i].clsOption[j].nType = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.clsOption[j].nType;
                            data.ServoInfo[i].clsOption[j].option = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.clsOption[j].option;
                            data.ServoInfo[i].clsOption[j].op_y_mod = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.clsOption[j].op_y_mod;
                            data.ServoInfo[i].clsOption[j].op_ymod_type = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.clsOption[j].op_ymod_type;
                            data.ServoInfo[i].clsOption[j].op_ymod_version = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.clsOption[j].op_ymod_version;
                            data.ServoInfo[i].clsOption[j].option_str = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.clsOption[j].option_str;
                        }
                    }
                }
                else
                {
                    data.ServoInfo = new List<MaTraceServoInfo>(isi.ReserveAxesInfo.Count);
                    data.ServoInfo.AddRange(Enumerable.Repeat<MaTraceServoInfo>(null, isi.ReserveAxesInfo.Count));
                    for (int i = 0; i < isi.ReserveAxesInfo.Count; i++)
                    {
                        data.ServoInfo[i] = new MaTraceServoInfo();
                        data.ServoInfo[i].axis = isi.ReserveAxesInfo[i].AxisNo;
                        data.ServoInfo[i].axis_no = (ushort)(isi.ReserveAxesInfo[i].AxisExAddr + 1);
                        data.ServoInfo[i].axis_str = isi.ReserveAxesInfo[i].DisplayAxisName;
                        data.ServoInfo[i].servo = isi.ServoID;
                        data.ServoInfo[i].servo_str = isi.ServoNm;
                        data.ServoInfo[i].servo_no = isi.ServoComponentID;
                        data.ServoInfo[i].y_mod = isi.ReserveAxesInfo[i].AxisInfo.y_mod;
                        data.ServoInfo[i].y_mod_type = isi.ReserveAxesInfo[i].AxisInfo.y_mod_type;
                        data.ServoInfo[i].version = isi.ReserveAxesInfo[i].AxisInfo.version;
                        data.ServoInfo[i].capacity = isi.ReserveAxesInfo[i].AxisInfo.capacity;
                        data.ServoInfo[i].option = isi.ReserveAxesInfo[i].AxisInfo.option;
                        data.ServoInfo[i].option_str = isi.ReserveAxesInfo[i].AxisInfo.option_str;
                        data.ServoInfo[i].op_y_mod = isi.ReserveAxesInfo[i].AxisInfo.op_y_mod;
                        data.ServoInfo[i].op_version = isi.ReserveAxesInfo[i].AxisInfo.op_version;
                        data.ServoInfo[i].motor = isi.ReserveAxesInfo[i].AxisInfo.motor;
                        data.ServoInfo[i].motor_str = isi.ReserveAxesInfo[i].AxisInfo.motor_str;
                        data.ServoInfo[i].encoder = isi.ReserveAxesInfo[i].AxisInfo.encoder;
                        data.ServoInfo[i].en_version = isi.ReserveAxesInfo[i].AxisInfo.en_version;
                        data.ServoInfo[i].spec_ver = isi.ReserveAxesInfo[i].AxisInfo.spec_ver;
                        data.ServoInfo[i].sv_control_type = isi.ReserveAxesInfo[i].AxisInfo.sv_control_type;
                        data.ServoInfo[i].cSerialNo = isi.ReserveAxesInfo[i].AxisInfo.cSerialNo;
                        data.ServoInfo[i].clsOption = new MaServoOptionInfo[isi.ReserveAxesInfo[i].AxisInfo.clsOption.Length];
                        for (int j = 0; j < data.ServoInfo[i].clsOption.Length; j++)
                        {
                            data.ServoInfo[i].clsOption[j] = new MaServoOptionInfo();
                            data.ServoInfo[i].clsOption[j].nType = isi.ReserveAxesInfo[i].AxisInfo.clsOption[j].nType;
                            data.ServoInfo[i].clsOption[j].option = isi.ReserveAxesInfo[i].AxisInfo.clsOption[j].option;
                            data.ServoInfo[i].clsOption[j].op_y_mod = isi.ReserveAxesInfo[i].AxisInfo.clsOption[j].op_y_mod;
                            data.ServoInfo[i].clsOption[j].op_ymod_type = isi.ReserveAxesInfo[i].AxisInfo.clsOption[j].op_ymod_type;
                            data.ServoInfo[i].clsOption[j].op_ymod_version = isi.ReserveAxesInfo[i].AxisInfo.clsOption[j].op_ymod_version;
                            data.ServoInfo[i].clsOption[j].option_str = isi.ReserveAxesInfo[i].AxisInfo.clsOption[j].option_str;
                        }

                    }
                }

                //オフライン状態の場合
                if (isi.IsOnline == false)
                {
                    result = true;
                    break;
                }

                //オプションクラスオブジェクト
                data.Options = new List<MaTraceOptionItem>(16);
                data.Options.AddRange(Enumerable.Repeat<MaTraceOptionItem>(null, 16));
                data.Options[0] = new MaTraceOptionItem();
                data.Options[0].Option = (ushort)isi.TraceSetting.DataOption.optionId;
                // lValueList holds one coin time per target axis after a trace. Its first value is
                // stored only when such a value exists and an option other than none is selected.
                if (isi.TraceSetting.DataOption.lValueList.Count > 0 && !(TraceOption.DEF_TRC_OPTION_NONE.Equals(isi.TraceSetting.DataOption.optionId)))
                {
                    data.Options[0].Value = isi.TraceSetting.DataOption.lValueList[0];
                }

                //データ長
                data.DataLength = (ushort)isi.TraceSetting.DataLength;

                int itemcnt = 0;
                int itemcnt_io = 0;

                // Analog items are copied in TargetParamInfo order. Their list index therefore
                // matches the slot number SetParameter gave them, which the trigger object index
                // below depends on.
                itemcnt = isi.TraceSetting.TargetParamInfo.Where(x => x.PrmType.Equals(TracePrmType.Analog)).Count();
                //トレースデータ
                data.DataTrace = new List<MaTraceItem>(itemcnt);
                data.DataTrace.AddRange(Enumerable.Repeat<MaTraceItem>(null, itemcnt));
                foreach (TraceDataPrm tp in isi.TraceSetting.TargetParamInfo.Where(x => x.PrmType.Equals(TracePrmType.Analog)))
                {
                    data.DataTrace[itemcnt_io] = new MaTraceItem();
                    data.DataTrace[itemcnt_io].Id = tp.Id;
                    data.DataTrace[itemcnt_io].Name = tp.Name;
                    // When samples are included, every defined item is marked active with status
                    // 1. The undefined marker 32767, and every item in a setting-only record,
                    // keeps the stored status.
                    if (bData && tp.Id != 32767)
                    {
                        data.DataTrace[itemcnt_io].Status = 1;
                    }
                    else
                    {
                        data.DataTrace[itemcnt_io].Status = tp.Status;
                    }
                    data.DataTrace[itemcnt_io].Unit = tp.Unit;
                    data.DataTrace[itemcnt_io].ItemColor = this.ConvertColor(tp.ItemColor);
                    if (bData)
                    {
                        //トレースデータリスト
                        data.DataTrace[itemcnt_io].PlotY = new List<List<double>>(16);
                        // PlotY has 16 rows indexed by device address. Repeat fills them all with
                        // one shared empty list, and each target axis that has samples gets its
                        // own list below.
                        data.DataTrace[itemcnt_io].PlotY.AddRange(Enumerable.Repeat(new List<double>(), 16));

                        foreach (TraceAxisInfo ti in isi.TraceSetting.TargetAxesInfo)
                        {
                            // Axes without samples for this item are skipped, and their row stays
                            // on the shared empty list. tp.Point.Ys must already hold 16 lists,
                            // which TransTraceData creates on the first axis.
                            if (tp.Point.Ys[ti.AxisExAddr].Count == 0)
                            {
                                continue;
                            }
                            List<double> drawDatalist = new List<double>(tp.Point.Ys[ti.AxisExAddr].Count);
                            drawDatalist.AddRange(Enumerable.Repeat<double>(0.0, tp.Point.Ys[ti.AxisExAddr].Count));
                            // Copies this axis's samples, in order, into its own list at the row
                            // for its device address.
                            for (int j = 0; j < tp.Point.Ys[ti.AxisExAddr].Count; j++)
                            {
                                data.DataTrace[itemcnt_io].PlotY[ti.AxisExAddr] = drawDatalist;
                                data.DataTrace[itemcnt_io].PlotY[ti.AxisExAddr][j] = tp.Point.Ys[ti.AxisExAddr][j];
                            }
                        }
                    }
                    itemcnt_io++;
                }

                itemcnt = 0;
                itemcnt_io = 0;

                // IO items are copied the same way into IOTrace, again in TargetParamInfo order,
                // so IO slot n lands at index n - 1.
                itemcnt = isi.TraceSetting.TargetParamInfo.Where(x => x.PrmType.Equals(TracePrmType.IO)).Count();
                //トレースデータ
                data.IOTrace = new List<MaTraceItem>(itemcnt);
                data.IOTrace.AddRange(Enumerable.Repeat<MaTraceItem>(null, itemcnt));
                foreach (TraceDataPrm tp in isi.TraceSetting.TargetParamInfo.Where(x => x.PrmType.Equals(TracePrmType.IO)))
                {
                    data.IOTrace[itemcnt_io] = new MaTraceItem();
                    data.IOTrace[itemcnt_io].Id = tp.Id;
                    data.IOTrace[itemcnt_io].Name = tp.Name;
                    if (bData && tp.Id != 32767)
                    {
                        data.IOTrace[itemcnt_io].Status = 1;
                    }
                    else
                    {
                        data.IOTrace[itemcnt_io].Status = tp.Status;
                    }
                    data.IOTrace[itemcnt_io].Unit = tp.Unit;
                    data.IOTrace[itemcnt_io].ItemColor = this.ConvertColor(tp.ItemColor);
                    if (bData)
                    {
                        //トレースデータリスト
                        data.IOTrace[itemcnt_io].PlotY = new List<List<double>>(16);
                        data.IOTrace[itemcnt_io].PlotY.AddRange(Enumerable.Repeat(new List<double>(), 16));
                        foreach (TraceAxisInfo ti in isi.TraceSetting.TargetAxesInfo)
                        {
                            if (tp.Point.Ys[ti.AxisExAddr].Count == 0)
                            {
                                continue;
                            }
                            List<double> drawDatalist = new List<double>(tp.Point.Ys[ti.AxisExAddr].Count);
                            drawDatalist.AddRange(Enumerable.Repeat<double>(0.0, tp.Point.Ys[ti.AxisExAddr].Count));
                            for (int j = 0; j < tp.Point.Ys[ti.AxisExAddr].Count; j++)
                            {
                                data.IOTrace[itemcnt_io].PlotY[ti.AxisExAddr] = drawDatalist;
                                data.IOTrace[itemcnt_io].PlotY[ti.AxisExAddr][j] = tp.Point.Ys[ti.AxisExAddr][j];
                            }
                        }
                    }
                    itemcnt_io++;
                }

                // Cycle, count and size values are narrowed to ushort, while SettingCycle is
                // copied unchanged.
                data.SamplingCycle = (ushort)isi.TraceSetting.SamplingCycle;
                data.MinCycle = (ushort)isi.TraceSetting.MinCycle;
                data.MaxCycle = (ushort)isi.TraceSetting.MaxCycle;
                data.SettingCycle = isi.TraceSetting.SettingCycle;
                data.SamplingCount = (ushort)isi.TraceSetting.ReqSamplingCount;
                data.DataSize = (ushort)isi.TraceSetting.DataSize;

                data.TrigCond = (ushort)isi.TraceSetting.TriggerCondition;
                // A trigger is written only when both its axis and its parameter are set.
                // Otherwise the zero and empty defaults from InitOtherMaData remain, and
                // ConvertStdFileInfo writes edge code text from ID 0 as empty.
                TraceServoTrigger trigA = isi.TraceSetting.TriggerA;
                if (trigA.Axis != null && trigA.Prm != null)
                {
                    // The trigger axis is written as a one-based device address. TriggerObject is
                    // the one-based index in DataTrace for an analog item, or that index plus 100
                    // for an IO item; the second IO item gives 102. ConvertMaFiledata decodes the
                    // same scheme.
                    data.TriggerAxisA = (ushort)(trigA.Axis.AxisExAddr + 1);
                    if (trigA.Prm.PrmType.Equals(TracePrmType.Analog))
                    {
                        // When no item has the trigger parameter's ID, TriggerObjectA keeps 0,
                        // which ConvertMaFiledata reads as no object.
                        int dindex = data.DataTrace.ToList().FindIndex(x => x.Id == trigA.Prm.Id);
                        if (dindex >= 0)
                        {
                            data.TriggerObjectA = (ushort)(dindex + 1);
                        }
                    }
                    else if (trigA.Prm.PrmType.Equals(TracePrmType.IO))
                    {
                        int dindex = data.IOTrace.ToList().FindIndex(x => x.Id == trigA.Prm.Id);
                        if (dindex >= 0)
                        {
                            data.TriggerObjectA = (ushort)(dindex + 100 + 1);
                        }
                    }
                    data.TriggerPrmA = trigA.Prm.Name;
                    data.TriggerLevelA = trigA.Level;
                    // Both the localized edge name and the numeric edge ID are kept.
                    // ConvertStdFileInfo writes the ID back as a text code, so the name is for
                    // display only.
                    data.EddgeTypeA = ConvertEdgeTypeName(trigA.EdgeType);
                    data.EddgeIDA = (uint)(trigA.EdgeType);
                }

                // Trigger B uses the same axis, object and edge encoding as trigger A.
                TraceServoTrigger trigB = isi.TraceSetting.TriggerB;
                if (trigB.Axis != null && trigB.Prm != null)
                {
                    data.TriggerAxisB = (ushort)(trigB.Axis.AxisExAddr + 1);
                    if (trigB.Prm.PrmType.Equals(TracePrmType.Analog))
                    {
                        int dindex = data.DataTrace.ToList().FindIndex(x => x.Id == trigB.Prm.Id);
                        if (dindex >= 0)
                        {
                            data.TriggerObjectB = (ushort)(dindex + 1);
                        }
                    }
                    else if (trigB.Prm.PrmType.Equals(TracePrmType.IO))
                    {
                        int dindex = data.IOTrace.ToList().FindIndex(x => x.Id == trigB.Prm.Id);
                        if (dindex >= 0)
                        {
                            data.TriggerObjectB = (ushort)(dindex + 100 + 1);
                        }
                    }
                    data.TriggerPrmB = trigB.Prm.Name;
                    data.TriggerLevelB = trigB.Level;
                    data.EddgeTypeB = ConvertEdgeTypeName(trigB.EdgeType);
                    data.EddgeIDB = (uint)(trigB.EdgeType);
                }

                data.PriTrigger = (ushort)isi.TraceSetting.TriggerPri;
                // Marks whether user parameter values are included. This is true only for records
                // built with samples, after GetPrmID and ReadServoValue have filled them.
                data.IsUserPrmRead = bData;
                // One user parameter list per target axis, copied from each axis's UserPrmInfo,
                // which GetPrmID rebuilds after every trace.
                data.UserParm = new List<List<MaUserPrmItem>>(isi.TraceSetting.TargetAxesInfo.Count);
                data.UserParm.AddRange(Enumerable.Repeat<List<MaUserPrmItem>>(null, isi.TraceSetting.TargetAxesInfo.Count));
                for (int i = 0; i < isi.TraceSetting.TargetAxesInfo.Count; i++)
                {
                    data.UserParm[i] = new List<MaUserPrmItem>(isi.TraceSetting.TargetAxesInfo[i].UserPrmInfo.Count);
                    data.UserParm[i].AddRange(Enumerable.Repeat<MaUserPrmItem>(null, isi.TraceSetting.TargetAxesInfo[i].UserPrmInfo.Count));
                    for (int j = 0; j < isi.TraceSetting.TargetAxesInfo[i].UserPrmInfo.Count; j++)
                    {
                        data.UserParm[i][j] = new MaUserPrmItem();
                        data.UserParm[i][j].No = isi.TraceSetting.TargetAxesInfo[i].UserPrmInfo[j].No;
                        UInt16 to = isi.TraceSetting.TargetAxesInfo[i].UserPrmInfo[j].DispType;
                        // Display type 1 casts the raw value to Int32, so a raw value with the top
                        // bit set is saved as a negative number. Other display types keep the raw
                        // value.
                        if (to == 1) //YPL_DISP_TYPE_DECIMAL
                        {
                            data.UserParm[i][j].Value = (Int32)isi.TraceSetting.TargetAxesInfo[i].UserPrmInfo[j].Value;
                        }
                        else
                        {
                            data.UserParm[i][j].Value = isi.TraceSetting.TargetAxesInfo[i].UserPrmInfo[j].Value;

                        }
                        data.UserParm[i][j].PrmID = isi.TraceSetting.TargetAxesInfo[i].UserPrmInfo[j].PrmID;
                        data.UserParm[i][j].Size = isi.TraceSetting.TargetAxesInfo[i].UserPrmInfo[j].Size;
                    }
                }

                //解析対象データリスト
                data.MeasureAxes = new List<MaMeasureAxisItem>(isi.TraceSetting.TargetAxesInfo.Count);
                data.MeasureAxes.AddRange(Enumerable.Repeat<MaMeasureAxisItem>(null, isi.TraceSetting.TargetAxesInfo.Count));
                for (int i = 0; i < isi.TraceSetting.TargetAxesInfo.Count; i++)
                {
                    data.MeasureAxes[i] = new MaMeasureAxisItem();
                    // Measure axes pair the zero-based AxisNo with a one-based DataNo, so axis 0
                    // gets DataNo 1.
                    data.MeasureAxes[i].No = isi.TraceSetting.TargetAxesInfo[i].AxisNo;
                    data.MeasureAxes[i].DataNo = (ushort)(isi.TraceSetting.TargetAxesInfo[i].AxisNo + 1);
                }

                result = true;

            } while (false);

            return result;
        }

        /// <summary>
        ///  MaTraceFileData情報の作成（設定値のみ）
        /// </summary>
        /// <param name="isi">サーボ情報</param>
        /// <param name="data">MaTraceFileData情報</param>
        public bool CreateSettingOnlyMaFiledata(ItemServoInfo isi, ref MaTraceFileData data)
        {
            // Builds a settings-only record: no samples, an empty date, no user parameters, the
            // stored statuses, and always the target axes. It then stores the TraceSetting on a
            // component so AddNewServo can restore it. There is no offline shortcut, so
            // TraceSetting must be populated.
            bool result = false;

            string strVer = _applicationInfoService.GetVersion();

            do
            {
                data = new MaTraceFileData();
                InitOtherMaData(ref data);
                data.FileSpec = 18;
                data.FileType = "Trace Data File";
                // Same four-character version requirement as CreateMaFiledata.
                data.MadeBy = "Sigma7 Component Ver" + strVer.Substring(0, 4);
                data.Comment = string.Empty;
                data.DateTime = string.Empty;

                //作成したサーボ情報
                data.ServoInfo = new List<MaTraceServoInfo>(isi.TraceSetting.TargetAxesInfo.Count);
                data.ServoInfo.AddRange(Enumerable.Repeat<MaTraceServoInfo>(null, isi.TraceSetting.TargetAxesInfo.Count));
                for (int i = 0; i < isi.TraceSetting.TargetAxesInfo.Count; i++)
                {
                    data.ServoInfo[i] = new MaTraceServoInfo();
                    data.ServoInfo[i].axis = isi.TraceSetting.TargetAxesInfo[i].AxisNo;
                    data.ServoInfo[i].axis_no = (ushort)(isi.TraceSetting.TargetAxesInfo[i].AxisExAddr + 1);
                    data.ServoInfo[i].axis_str = isi.TraceSetting.TargetAxesInfo[i].DisplayAxisName;
                    data.ServoInfo[i].servo = isi.ServoID;
                    data.ServoInfo[i].servo_str = isi.ServoNm;
                    data.ServoInfo[i].servo_no = isi.ServoComponentID;
                    data.ServoInfo[i].servo_str_file = isi.ReserveAxesInfo[0].AxisInfo.servo_str;
                    data.ServoInfo[i].y_mod = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.y_mod;
                    data.ServoInfo[i].y_mod_type = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.y_mod_type;
                    data.ServoInfo[i].version = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.version;
                    data.ServoInfo[i].capacity = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.capacity;
                    data.ServoInfo[i].option = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.option;
                    data.ServoInfo[i].option_str = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.option_str;
                    data.ServoInfo[i].op_y_mod = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.op_y_mod;
                    data.ServoInfo[i].op_version = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.op_version;
                    data.ServoInfo[i].motor = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.motor;
                    data.ServoInfo[i].motor_str = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.motor_str;
                    data.ServoInfo[i].encoder = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.encoder;
                    data.ServoInfo[i].en_version = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.en_version;
                    data.ServoInfo[i].spec_ver = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.spec_ver;
                    data.ServoInfo[i].sv_control_type = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.sv_control_type;
                    data.ServoInfo[i].cSerialNo = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.cSerialNo;
                    data.ServoInfo[i].clsOption = new MaServoOptionInfo[isi.TraceSetting.TargetAxesInfo[i].AxisInfo.clsOption.Length];
                    for (int j = 0; j < data.ServoInfo[i].clsOption.Length; j++)
                    {
                        data.ServoInfo[i].clsOption[j] = new MaServoOptionInfo();
                        data.ServoInfo[i].clsOption[j].nType = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.clsOption[j].nType;
                        data.ServoInfo[i].clsOption[j].option = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.clsOption[j].option;
                        data.ServoInfo[i].clsOption[j].op_y_mod = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.clsOption[j].op_y_mod;
                        data.ServoInfo[i].clsOption[j].op_ymod_type = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.clsOption[j].op_ymod_type;
                        data.ServoInfo[i].clsOption[j].op_ymod_version = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.clsOption[j].op_ymod_version;
                        data.ServoInfo[i].clsOption[j].option_str = isi.TraceSetting.TargetAxesInfo[i].AxisInfo.clsOption[j].option_str;
                    }

                }


                //オプションクラスオブジェクト
                data.Options = new List<MaTraceOptionItem>(16);
                data.Options.AddRange(Enumerable.Repeat<MaTraceOptionItem>(null, 16));
                data.Options[0] = new MaTraceOptionItem();
                // The option, trace item and trigger encoding matches CreateMaFiledata, so both
                // kinds of record pass through ConvertStdFileInfo the same way.
                data.Options[0].Option = (ushort)isi.TraceSetting.DataOption.optionId;
                if (isi.TraceSetting.DataOption.lValueList.Count > 0 && !(TraceOption.DEF_TRC_OPTION_NONE.Equals(isi.TraceSetting.DataOption.optionId)))
                {
                    data.Options[0].Value = isi.TraceSetting.DataOption.lValueList[0];
                }

                //データ長
                data.DataLength = (ushort)isi.TraceSetting.DataLength;

                int itemcnt = 0;
                int itemcnt_io = 0;

                itemcnt = isi.TraceSetting.TargetParamInfo.Where(x => x.PrmType.Equals(TracePrmType.Analog)).Count();

                //トレースデータ
                data.DataTrace = new List<MaTraceItem>(itemcnt);
                data.DataTrace.AddRange(Enumerable.Repeat<MaTraceItem>(null, itemcnt));
                foreach (TraceDataPrm tp in isi.TraceSetting.TargetParamInfo.Where(x => x.PrmType.Equals(TracePrmType.Analog)))
                {
                    data.DataTrace[itemcnt_io] = new MaTraceItem();
                    data.DataTrace[itemcnt_io].Id = tp.Id;
                    data.DataTrace[itemcnt_io].Name = tp.Name;
                    // Statuses are copied as stored; unlike a record with samples, nothing is
                    // forced to 1.
                    data.DataTrace[itemcnt_io].Status = tp.Status;
                    data.DataTrace[itemcnt_io].Unit = tp.Unit;
                    data.DataTrace[itemcnt_io].ItemColor = this.ConvertColor(tp.ItemColor);
                    itemcnt_io++;
                }

                itemcnt = 0;
                itemcnt_io = 0;

                itemcnt = isi.TraceSetting.TargetParamInfo.Where(x => x.PrmType.Equals(TracePrmType.IO)).Count();
                //トレースデータ
                data.IOTrace = new List<MaTraceItem>(itemcnt);
                data.IOTrace.AddRange(Enumerable.Repeat<MaTraceItem>(null, itemcnt));
                foreach (TraceDataPrm tp in isi.TraceSetting.TargetParamInfo.Where(x => x.PrmType.Equals(TracePrmType.IO)))
                {
                    data.IOTrace[itemcnt_io] = new MaTraceItem();
                    data.IOTrace[itemcnt_io].Id = tp.Id;
                    data.IOTrace[itemcnt_io].Name = tp.Name;
                    data.IOTrace[itemcnt_io].Status = tp.Status;
                    data.IOTrace[itemcnt_io].Unit = tp.Unit;
                    data.IOTrace[itemcnt_io].ItemColor = this.ConvertColor(tp.ItemColor);
                    itemcnt_io++;
                }

                data.SamplingCycle = (ushort)isi.TraceSetting.SamplingCycle;
                data.MinCycle = (ushort)isi.TraceSetting.MinCycle;
                data.MaxCycle = (ushort)isi.TraceSetting.MaxCycle;
                data.SettingCycle = isi.TraceSetting.SettingCycle;
                data.SamplingCount = (ushort)isi.TraceSetting.ReqSamplingCount;
                data.DataSize = (ushort)isi.TraceSetting.DataSize;

                data.TrigCond = (ushort)isi.TraceSetting.TriggerCondition;
                TraceServoTrigger trigA = isi.TraceSetting.TriggerA;
                if (trigA.Axis != null && trigA.Prm != null)
                {
                    data.TriggerAxisA = (ushort)(trigA.Axis.AxisExAddr + 1);
                    if (trigA.Prm.PrmType.Equals(TracePrmType.Analog))
                    {
                        int dindex = data.DataTrace.ToList().FindIndex(x => x.Id == trigA.Prm.Id);
                        if (dindex >= 0)
                        {
                            data.TriggerObjectA = (ushort)(dindex + 1);
                        }
                    }
                    else if (trigA.Prm.PrmType.Equals(TracePrmType.IO))
                    {
                        int dindex = data.IOTrace.ToList().FindIndex(x => x.Id == trigA.Prm.Id);
                        if (dindex >= 0)
                        {
                            data.TriggerObjectA = (ushort)(dindex + 100 + 1);
                        }
                    }
                    data.TriggerPrmA = trigA.Prm.Name;
                    data.TriggerLevelA = trigA.Level;
                    data.EddgeTypeA = ConvertEdgeTypeName(trigA.EdgeType);
                    data.EddgeIDA = (uint)(trigA.EdgeType);
                }

                TraceServoTrigger trigB = isi.TraceSetting.TriggerB;
                if (trigB.Axis != null && trigB.Prm != null)
                {
                    data.TriggerAxisB = (ushort)(trigB.Axis.AxisExAddr + 1);
                    if (trigB.Prm.PrmType.Equals(TracePrmType.Analog))
                    {
                        int dindex = data.DataTrace.ToList().FindIndex(x => x.Id == trigB.Prm.Id);
                        if (dindex >= 0)
                        {
                            data.TriggerObjectB = (ushort)(dindex + 1);
                        }
                    }
                    else if (trigB.Prm.PrmType.Equals(TracePrmType.IO))
                    {
                        int dindex = data.IOTrace.ToList().FindIndex(x => x.Id == trigB.Prm.Id);
                        if (dindex >= 0)
                        {
                            data.TriggerObjectB = (ushort)(dindex + 100 + 1);
                        }
                    }
                    data.TriggerPrmB = trigB.Prm.Name;
                    data.TriggerLevelB = trigB.Level;
                    data.EddgeTypeB = ConvertEdgeTypeName(trigB.EdgeType);
                    data.EddgeIDB = (uint)(trigB.EdgeType);
                }

                data.PriTrigger = (ushort)isi.TraceSetting.TriggerPri;

                //解析対象データリスト
                data.MeasureAxes = new List<MaMeasureAxisItem>(isi.TraceSetting.TargetAxesInfo.Count);
                data.MeasureAxes.AddRange(Enumerable.Repeat<MaMeasureAxisItem>(null, isi.TraceSetting.TargetAxesInfo.Count));
                for (int i = 0; i < isi.TraceSetting.TargetAxesInfo.Count; i++)
                {
                    data.MeasureAxes[i] = new MaMeasureAxisItem();
                    data.MeasureAxes[i].No = isi.TraceSetting.TargetAxesInfo[i].AxisNo;
                    data.MeasureAxes[i].DataNo = (ushort)(isi.TraceSetting.TargetAxesInfo[i].AxisNo + 1);
                }

                //コンポーネント情報を更新
                if (!isi.IsSingleAxisLimitedMode)
                {
                    // Normally the setting is attached to the drive component. In single-axis mode
                    // it goes on the first target axis component instead, which requires at least
                    // one target axis. AddNewServo looks it up on the component the caller asked
                    // for.
                    this._componentService.GetComponent(isi.ServoComponentID).SetAdditionalInfo("TraceSetting", isi.TraceSetting);
                }
                else
                {
                    this._componentService.GetComponent(isi.TraceSetting.TargetAxesInfo[0].AxisComponentId).SetAdditionalInfo("TraceSetting", isi.TraceSetting);
                }

                result = true;

            } while (false);

            return result;
        }

        /// <summary>
        ///  ファイルデータ用その他情報の初期化
        /// </summary>
        /// <param name="data">MaTraceFileData情報</param>
        private void InitOtherMaData(ref MaTraceFileData data)
        {
            // Sets every field that the two record builders do not compute: triggers, combo
            // values, view layout and cursor colors. IsUserPrmRead starts true. CreateMaFiledata
            // overwrites it, but CreateSettingOnlyMaFiledata leaves it true.
            data.TriggerAxisA = 0;
            data.TriggerObjectA = 0;
            data.TriggerPrmA = string.Empty;
            data.TriggerLevelA = 0;
            data.EddgeTypeA = string.Empty;
            data.TriggerAxisB = 0;
            data.TriggerObjectB = 0;
            data.TriggerPrmB = string.Empty;
            data.TriggerLevelB = 0;
            data.EddgeTypeB = string.Empty;
            data.PriTrigger = 0;
            data.ComboLeftVal1 = 0;
            data.ComboLeftCycle1 = 0;
            data.ComboLeftVal2 = 0;
            data.ComboLeftCycle2 = 0;
            data.ComboLeftVal3 = 0;
            data.ComboLeftCycle3 = 0;
            data.ComboLeftVal4 = 0;
            data.ComboLeftCycle4 = 0;
            data.ComboBaseVal = 0;
            data.IsUserPrmRead = true;
            // Four slider positions and a three-by-three cursor position grid, all starting at
            // zero.
            data.GDataSliderLeftPos = new List<int>(4);
            data.GDataSliderLeftPos.AddRange(Enumerable.Repeat(0, 4));
            data.GDataScrollBarPos = 0;
            data.GDataIOSelect = 1;
            data.GDataCursolSelect = 0;
            data.GDataButton = 0;
            data.GDataCursolPos = new List<List<double>> { new List<double> { 0.0, 0.0, 0.0 }, new List<double> { 0.0, 0.0, 0.0 }, new List<double> { 0.0, 0.0, 0.0 } };
            // Fixed values carried into every new record and copied through unchanged by both file
            // converters.
            data.GDataintDummy = new List<int> { -2, -3, -4, -5, 0 };
            data.GDatalongDummy = new List<uint>(5);
            data.GDatalongDummy.AddRange(Enumerable.Repeat<uint>(0, 5));
            data.GDatadoubleDummy = new List<double>(5);
            data.GDatadoubleDummy.AddRange(Enumerable.Repeat<double>(0.0, 5));
            data.GDatastringDummy = new List<string>(5);
            data.GDatastringDummy.AddRange(Enumerable.Repeat<string>(string.Empty, 5));
            // Cursor colors are stored as 0xRRGGBB integers. Cyan (0, 255, 255) becomes 65535 and
            // green (0, 255, 0) becomes 65280. Cursors A and C share the first color, and B and D
            // the second.
            data.CursorA_Color = this.ConvertColor(new SolidColorBrush(Color.FromArgb(255, 0, 255, 255)));
            data.CursorB_Color = this.ConvertColor(new SolidColorBrush(Color.FromArgb(255, 0, 255, 0)));
            data.CursorC_Color = this.ConvertColor(new SolidColorBrush(Color.FromArgb(255, 0, 255, 255)));
            data.CursorD_Color = this.ConvertColor(new SolidColorBrush(Color.FromArgb(255, 0, 255, 0)));
        }

        /// <summary>
        /// STDファイル情報をMaTraceFileDataに変換
        /// </summary>
        /// <param name="sFileName">ファイル名</param>
        /// <param name="stdinfo">stdファイル情報</param>
        /// <param name="data">MaTraceFileData情報</param>
        private bool ConvertMaFiledata(string sFileName, StdFileInfo stdinfo, ref MaTraceFileData data)
        {
            // Turns a StdFileInfo read from disk into the in-memory record. MeasureAxes drives the
            // axis loop and is paired by index with ServoInfo, so ServoInfo needs at least as many
            // entries.
            bool result = false;

            do
            {
                data = new MaTraceFileData();
                data.FileSpec = stdinfo.FileSpec;
                data.FileType = stdinfo.FileType;
                data.MadeBy = stdinfo.MadeBy;
                data.DateTime = stdinfo.DateTime;
                data.Comment = stdinfo.Comment;

                //サーボ情報
                data.ServoInfo = new List<MaTraceServoInfo>(stdinfo.MeasureAxes.Count);
                data.ServoInfo.AddRange(Enumerable.Repeat<MaTraceServoInfo>(null, stdinfo.MeasureAxes.Count));

                for (int i = 0; i < stdinfo.MeasureAxes.Count; i++)
                {
                    data.ServoInfo[i] = new MaTraceServoInfo();
                    data.ServoInfo[i].axis = stdinfo.MeasureAxes[i].No;
                    data.ServoInfo[i].axis_no = stdinfo.MeasureAxes[i].DataNo;
                    // Axis labels are built from the measure axis data, not from a motor name: '#'
                    // plus DataNo in two hex digits. DataNo 10 becomes '#0A'.
                    data.ServoInfo[i].axis_str = "#" + stdinfo.MeasureAxes[i].DataNo.ToString("X2");
                    data.ServoInfo[i].servo = stdinfo.ServoInfo[i].servo;
                    data.ServoInfo[i].servo_str = stdinfo.ServoInfo[i].servo_str;
                    // Both the display servo string and the file servo string take the file's
                    // servo string.
                    data.ServoInfo[i].servo_str_file = stdinfo.ServoInfo[i].servo_str;
                    data.ServoInfo[i].y_mod = stdinfo.ServoInfo[i].y_mod;
                    data.ServoInfo[i].y_mod_type = stdinfo.ServoInfo[i].y_mod_type;
                    data.ServoInfo[i].version = stdinfo.ServoInfo[i].version;
                    data.ServoInfo[i].capacity = stdinfo.ServoInfo[i].capacity;
                    data.ServoInfo[i].option = stdinfo.ServoInfo[i].option;
                    data.ServoInfo[i].option_str = stdinfo.ServoInfo[i].option_str;
                    data.ServoInfo[i].op_y_mod = stdinfo.ServoInfo[i].op_y_mod;
                    data.ServoInfo[i].op_version = stdinfo.ServoInfo[i].op_version;
                    data.ServoInfo[i].motor = stdinfo.ServoInfo[i].motor;
                    data.ServoInfo[i].motor_str = stdinfo.ServoInfo[i].motor_str;
                    data.ServoInfo[i].encoder = stdinfo.ServoInfo[i].encoder;
                    data.ServoInfo[i].en_version = stdinfo.ServoInfo[i].en_version;
                    data.ServoInfo[i].spec_ver = stdinfo.ServoInfo[i].spec_ver;
                    data.ServoInfo[i].sv_control_type = stdinfo.ServoInfo[i].sv_control_type;
                    data.ServoInfo[i].cSerialNo = stdinfo.ServoInfo[i].cSerialNo;
                    data.ServoInfo[i].clsOption = new MaServoOptionInfo[stdinfo.ServoInfo[i].clsOption.Length];
                    for (int j = 0; j < data.ServoInfo[i].clsOption.Length; j++)
                    {
                        data.ServoInfo[i].clsOption[j] = new MaServoOptionInfo();
                        data.ServoInfo[i].clsOption[j].nType = stdinfo.ServoInfo[i].clsOption[j].nType;
                        data.ServoInfo[i].clsOption[j].option = stdinfo.ServoInfo[i].clsOption[j].option;
                        data.ServoInfo[i].clsOption[j].op_y_mod = stdinfo.ServoInfo[i].clsOption[j].op_y_mod;
                        data.ServoInfo[i].clsOption[j].op_ymod_type = stdinfo.ServoInfo[i].clsOption[j].op_ymod_type;
                        data.ServoInfo[i].clsOption[j].op_ymod_version = stdinfo.ServoInfo[i].clsOption[j].op_ymod_version;
                        data.ServoInfo[i].clsOption[j].option_str = stdinfo.ServoInfo[i].clsOption[j].option_str;
                    }
                }

                //オプションクラスオブジェクト
                data.Options = new List<MaTraceOptionItem>(stdinfo.Options.Length);
                data.Options.AddRange(Enumerable.Repeat<MaTraceOptionItem>(null, stdinfo.Options.Length));
                for (int i = 0; i < stdinfo.Options.Length; i++)
                {
                    data.Options[i] = new MaTraceOptionItem();
                    data.Options[i].Option = (ushort)stdinfo.Options[i].Option;
                    data.Options[i].Value = stdinfo.Options[i].Value;
                }

                data.DataLength = stdinfo.DataLength;
                //検査データ
                data.DataTrace = new List<MaTraceItem>(stdinfo.DataTrace.Length);
                data.DataTrace.AddRange(Enumerable.Repeat<MaTraceItem>(null, stdinfo.DataTrace.Length));

                // Slots keep their file positions. A slot stays null when its Id is 32767 or 0, or
                // when the file spec is below 17 and the index is above 2; older files therefore
                // keep at most three slots. ConvertStdFileInfo refills null slots with the
                // undefined marker when saving.
                for (int i = 0; i < stdinfo.DataTrace.Length; i++)
                {
                    if (stdinfo.FileSpec >= 17 || i <= 2)
                    {
                        if (stdinfo.DataTrace[i].Id != 32767 && stdinfo.DataTrace[i].Id != 0)
                        {
                            data.DataTrace[i] = new MaTraceItem();
                            data.DataTrace[i].Id = stdinfo.DataTrace[i].Id;
                            data.DataTrace[i].Name = stdinfo.DataTrace[i].Name;
                            data.DataTrace[i].Status = stdinfo.DataTrace[i].Status;
                            data.DataTrace[i].Unit = stdinfo.DataTrace[i].Unit;
                            data.DataTrace[i].ItemColor = this.ConvertColor(stdinfo.DataTrace[i].ItemColor);
                            //検査データリスト
                            data.DataTrace[i].PlotY = new List<List<double>>(stdinfo.DataTrace[i].PlotY.Length);
                            // Each row is pre-filled with one shared empty list and then replaced
                            // by its own list inside the loop.
                            data.DataTrace[i].PlotY.AddRange(Enumerable.Repeat(new List<double>(), stdinfo.DataTrace[i].PlotY.Length));
                            for (int j = 0; j < stdinfo.DataTrace[i].PlotY.Length; j++)
                            {
                                //検査データリスト
                                data.DataTrace[i].PlotY[j] = new List<double>(stdinfo.DataTrace[i].PlotY[j].Count);
                                data.DataTrace[i].PlotY[j].AddRange(Enumerable.Repeat<double>(0.0, stdinfo.DataTrace[i].PlotY[j].Count));
                                for (int k = 0; k < stdinfo.DataTrace[i].PlotY[j].Count; k++)
                                {
                                    // Samples are copied value by value, so the record never
                                    // shares lists with the file model.
                                    data.DataTrace[i].PlotY[j][k] = stdinfo.DataTrace[i].PlotY[j][k];
                                }
                            }
                        }
                    }
                }
                data.IOTrace = new List<MaTraceItem>(stdinfo.IOTrace.Length);
                data.IOTrace.AddRange(Enumerable.Repeat<MaTraceItem>(null, stdinfo.IOTrace.Length));
                for (int i = 0; i < stdinfo.IOTrace.Length; i++)
                {
                    if (stdinfo.FileSpec >= 17 || i <= 2)
                    {
                        if (stdinfo.IOTrace[i].Id != 32767 && stdinfo.IOTrace[i].Id != 0)
                        {
                            data.IOTrace[i] = new MaTraceItem();
                            data.IOTrace[i].Id = stdinfo.IOTrace[i].Id;
                            data.IOTrace[i].Name = stdinfo.IOTrace[i].Name;
                            data.IOTrace[i].Status = stdinfo.IOTrace[i].Status;
                            data.IOTrace[i].Unit = stdinfo.IOTrace[i].Unit;
                            data.IOTrace[i].ItemColor = this.ConvertColor(stdinfo.IOTrace[i].ItemColor);
                            data.IOTrace[i].PlotY = new List<List<double>>(stdinfo.IOTrace[i].PlotY.Length);
                            data.IOTrace[i].PlotY.AddRange(Enumerable.Repeat(new List<double>(), stdinfo.IOTrace[i].PlotY.Length));

                            for (int j = 0; j < stdinfo.IOTrace[i].PlotY.Length; j++)
                            {
                                //検査データリスト
                                data.IOTrace[i].PlotY[j] = new List<double>(stdinfo.IOTrace[i].PlotY[j].Count);
                                data.IOTrace[i].PlotY[j].AddRange(Enumerable.Repeat<double>(0.0, stdinfo.IOTrace[i].PlotY[j].Count));
                                for (int k = 0; k < stdinfo.IOTrace[i].PlotY[j].Count; k++)
                                {
                                    data.IOTrace[i].PlotY[j][k] = stdinfo.IOTrace[i].PlotY[j][k];
                                }
                            }
                        }
                    }
                }

                data.SamplingCycle = stdinfo.SamplingCycle;
                data.MinCycle = stdinfo.MinCycle;
                data.MaxCycle = stdinfo.MaxCycle;
                // The file's SamplingCount field carries the setting cycle, and its DataSize fills
                // both SamplingCount and DataSize here. ConvertStdFileInfo writes SettingCycle
                // back into SamplingCount, so the pair round-trips.
                data.SettingCycle = stdinfo.SamplingCount;
                data.SamplingCount = stdinfo.DataSize;
                data.DataSize = stdinfo.DataSize;
                data.TrigCond = (ushort)stdinfo.TrigCond;
                data.TriggerAxisA = stdinfo.TriggerAxisA;
                data.TriggerObjectA = stdinfo.TriggerObjectA;
                // Decodes the trigger object. 0 means none; 1 to 99 index DataTrace one-based; 100
                // and above index IOTrace after subtracting 101. For example, 102 names the second
                // IO slot.
                if (stdinfo.TriggerObjectA > 0)
                {
                    if (stdinfo.TriggerObjectA < 100)
                    {
                        data.TriggerPrmA = data.DataTrace[stdinfo.TriggerObjectA - 1].Name;

                    }
                    else
                    {
                        data.TriggerPrmA = data.IOTrace[stdinfo.TriggerObjectA - 100 - 1].Name;
                    }
                }
                data.TriggerLevelA = stdinfo.TriggerLevelA;
                // The file stores edges as text codes. Both the localized name and the numeric ID
                // are rebuilt from the code, and an unknown code gives an empty name and ID 0.
                data.EddgeTypeA = ConvertEdgeTypeName(stdinfo.EddgeTypeA);
                data.EddgeIDA = GetEdgeID(stdinfo.EddgeTypeA);
                data.TriggerAxisB = stdinfo.TriggerAxisB;
                data.TriggerObjectB = stdinfo.TriggerObjectB;
                if (stdinfo.TriggerObjectB > 0)
                {
                    if (stdinfo.TriggerObjectB < 100)
                    {
                        data.TriggerPrmB = data.DataTrace[stdinfo.TriggerObjectB - 1].Name;
                    }
                    else
                    {
                        data.TriggerPrmB = data.IOTrace[stdinfo.TriggerObjectB - 100 - 1].Name;
                    }
                }

                data.TriggerLevelB = stdinfo.TriggerLevelB;
                data.EddgeTypeB = ConvertEdgeTypeName(stdinfo.EddgeTypeB);
                data.EddgeIDB = GetEdgeID(stdinfo.EddgeTypeB);
                data.PriTrigger = stdinfo.PriTrigger;
                data.ComboLeftVal1 = stdinfo.ComboLeftVal1;
                data.ComboLeftCycle1 = stdinfo.ComboLeftCycle1;
                data.ComboLeftVal2 = stdinfo.ComboLeftVal2;
                data.ComboLeftCycle2 = stdinfo.ComboLeftCycle2;
                data.ComboLeftVal3 = stdinfo.ComboLeftVal3;
                data.ComboLeftCycle3 = stdinfo.ComboLeftCycle3;
                data.ComboLeftVal4 = stdinfo.ComboLeftVal4;
                data.ComboLeftCycle4 = stdinfo.ComboLeftCycle4;
                data.ComboBaseVal = stdinfo.ComboBaseVal;
                data.IsUserPrmRead = stdinfo.IsUserPrmRead;
                //Userパラメータリスト
                data.UserParm = new List<List<MaUserPrmItem>>(stdinfo.UserParm.Count);
                // Rows are pre-filled with one shared list and then each is replaced by its own
                // list in the loop.
                data.UserParm.AddRange(Enumerable.Repeat(new List<MaUserPrmItem>(), stdinfo.UserParm.Count));

                for (int i = 0; i < stdinfo.UserParm.Count; i++)
                {
                    data.UserParm[i] = new List<MaUserPrmItem>(stdinfo.UserParm[i].Count);
                    data.UserParm[i].AddRange(Enumerable.Repeat<MaUserPrmItem>(null, stdinfo.UserParm[i].Count));
                    for (int j = 0; j < stdinfo.UserParm[i].Count; j++)
                    {
                        data.UserParm[i][j] = new MaUserPrmItem();
                        data.UserParm[i][j].No = stdinfo.UserParm[i][j].No;
                        // If OpenParamView has loaded the connected drive's parameter list, a
                        // matching number with display type 1 has its value cast to Int32. Any
                        // other case keeps the raw file value.
                        if (m_UserPrmItem != null && m_UserPrmItem.Any(x => x.No == stdinfo.UserParm[i][j].No))
                        {
                            ushort ushDispType = m_UserPrmItem.Where(x => x.No == stdinfo.UserParm[i][j].No).FirstOrDefault().DispType;
                            if (ushDispType == 1) //YPL_DISP_TYPE_DECIMAL
                            {
                                data.UserParm[i][j].Value = (Int32)stdinfo.UserParm[i][j].Value;
                            }
                            else
                            {
                                data.UserParm[i][j].Value = stdinfo.UserParm[i][j].Value;
                            }
                        }
                        else
                        {
                            data.UserParm[i][j].Value = stdinfo.UserParm[i][j].Value;
                        }
                        // The parameter ID is parsed from the number text. The five characters
                        // starting at the first 'Pn' have 'Pn' turned into '0x' and are read as
                        // hex, so 'Pn100' gives 256. The text must contain 'Pn' followed by three
                        // more characters.
                        data.UserParm[i][j].PrmID = Convert.ToInt64(stdinfo.UserParm[i][j].No.Substring(stdinfo.UserParm[i][j].No.IndexOf("Pn"), 5).Replace("Pn", "0x"), 16);
                        data.UserParm[i][j].Size = stdinfo.UserParm[i][j].Size;
                    }
                }

                //解析対象データリスト
                data.MeasureAxes = new List<MaMeasureAxisItem>(stdinfo.MeasureAxes.Count);
                data.MeasureAxes.AddRange(Enumerable.Repeat<MaMeasureAxisItem>(null, stdinfo.MeasureAxes.Count));
                for (int i = 0; i < stdinfo.MeasureAxes.Count; i++)
                {
                    data.MeasureAxes[i] = new MaMeasureAxisItem();
                    data.MeasureAxes[i].No = stdinfo.MeasureAxes[i].No;
                    data.MeasureAxes[i].DataNo = stdinfo.MeasureAxes[i].DataNo;
                }

                // Slider positions are copied into a list of the same length as the file's array.
                data.GDataSliderLeftPos = new List<int>(stdinfo.GDataSliderLeftPos.Length);
                data.GDataSliderLeftPos.AddRange(Enumerable.Repeat(0, stdinfo.GDataSliderLeftPos.Length));
                for (int i = 0; i < stdinfo.GDataSliderLeftPos.Length; i++)
                {
                    data.GDataSliderLeftPos[i] = stdinfo.GDataSliderLeftPos[i];
                }

                data.GDataScrollBarPos = stdinfo.GDataScrollBarPos;
                data.GDataIOSelect = stdinfo.GDataIOSelect;
                data.GDataCursolSelect = stdinfo.GDataCursolSelect;
                data.GDataButton = stdinfo.GDataButton;

                // Converts the file's rectangular cursor grid into nested lists of the same shape:
                // rows from dimension 0, columns from dimension 1.
                data.GDataCursolPos = new List<List<double>>(stdinfo.GDataCursolPos.GetLength(0));
                data.GDataCursolPos.AddRange(Enumerable.Repeat(new List<double>(), stdinfo.GDataCursolPos.GetLength(0)));
                for (int i = 0; i < stdinfo.GDataCursolPos.GetLength(0); i++)
                {
                    data.GDataCursolPos[i] = new List<double>(stdinfo.GDataCursolPos.GetLength(1));
                    data.GDataCursolPos[i].AddRange(Enumerable.Repeat<double>(0.0, stdinfo.GDataCursolPos.GetLength(1)));
                    for (int j = 0; j < stdinfo.GDataCursolPos.GetLength(1); j++)
                    {
                        data.GDataCursolPos[i][j] = stdinfo.GDataCursolPos[i, j];
                    }
                }

                // The four filler arrays are copied into lists of matching length so the record
                // round-trips them unchanged.
                data.GDataintDummy = new List<int>(stdinfo.GDataintDummy.Length);
                data.GDataintDummy.AddRange(Enumerable.Repeat<int>(0, stdinfo.GDataintDummy.Length));
                for (int i = 0; i < stdinfo.GDataintDummy.Length; i++)
                {
                    data.GDataintDummy[i] = stdinfo.GDataintDummy[i];
                }

                data.GDatalongDummy = new List<uint>(stdinfo.GDatalongDummy.Length);
                data.GDatalongDummy.AddRange(Enumerable.Repeat<uint>(0, stdinfo.GDatalongDummy.Length));
                for (int i = 0; i < stdinfo.GDatalongDummy.Length; i++)
                {
                    data.GDatalongDummy[i] = stdinfo.GDatalongDummy[i];
                }

                data.GDatadoubleDummy = new List<double>(stdinfo.GDatadoubleDummy.Length);
                data.GDatadoubleDummy.AddRange(Enumerable.Repeat<double>(0.0, stdinfo.GDatadoubleDummy.Length));
                for (int i = 0; i < stdinfo.GDatadoubleDummy.Length; i++)
                {
                    data.GDatadoubleDummy[i] = stdinfo.GDatadoubleDummy[i];
                }

                data.GDatastringDummy = new List<string>(stdinfo.GDatastringDummy.Length);
                data.GDatastringDummy.AddRange(Enumerable.Repeat<string>(string.Empty, stdinfo.GDatastringDummy.Length));
                for (int i = 0; i < stdinfo.GDatastringDummy.Length; i++)
                {
                    data.GDatastringDummy[i] = stdinfo.GDatastringDummy[i];
                }


                data.CursorA_Color = this.ConvertColor(stdinfo.CursorA_Color);
                data.CursorB_Color = this.ConvertColor(stdinfo.CursorB_Color);
                data.CursorC_Color = this.ConvertColor(stdinfo.CursorC_Color);
                data.CursorD_Color = this.ConvertColor(stdinfo.CursorD_Color);
                // A stored color of 0 is replaced by the InitOtherMaData defaults for that cursor,
                // so a cursor saved as black loads as cyan or green.
                if (data.CursorA_Color == 0)
                {
                    data.CursorA_Color = this.ConvertColor(new SolidColorBrush(Color.FromArgb(255, 0, 255, 255)));
                }
                if (data.CursorB_Color == 0)
                {
                    data.CursorB_Color = this.ConvertColor(new SolidColorBrush(Color.FromArgb(255, 0, 255, 0)));
                }

                if (data.CursorC_Color == 0)
                {
                    data.CursorC_Color = this.ConvertColor(new SolidColorBrush(Color.FromArgb(255, 0, 255, 255)));
                }
                if (data.CursorD_Color == 0)
                {
                    data.CursorD_Color = this.ConvertColor(new SolidColorBrush(Color.FromArgb(255, 0, 255, 0)));
                }


                result = true;

            } while (false);

            return result;
        }

        /// <summary>
        /// トリガエッジ（enum）を表示名に変換
        /// </summary>
        /// <param name="edgeType">エッジタイプ</param>
        /// <returns>
        /// 変換したエッジタイプ
        /// </returns>
        private string ConvertEdgeTypeName(TraceTriggerEdgeType edgeType)
        {
            // Maps each edge type to its localized name from this module's resources. Any other
            // value gives an empty string.
            string retId = string.Empty;
            switch (edgeType)
            {
                case TraceTriggerEdgeType.Up:
                    retId = _resourceService.GetResourceString(_resxName, "EDGE_UP");
                    break;
                case TraceTriggerEdgeType.Down:
                    retId = _resourceService.GetResourceString(_resxName, "EDGE_DOWN");
                    break;
                case TraceTriggerEdgeType.UpDown:
                    retId = _resourceService.GetResourceString(_resxName, "EDGE_UPDOWN");
                    break;
                case TraceTriggerEdgeType.LvOver:
                    retId = _resourceService.GetResourceString(_resxName, "EDGE_LVOVER");
                    break;
                case TraceTriggerEdgeType.LvUnder:
                    retId = _resourceService.GetResourceString(_resxName, "EDGE_LVUNDER");
                    break;

            }
            return retId;
        }

        /// <summary>
        /// トリガエッジ（string）を表示名に変換
        /// </summary>
        /// <param name="edgeType">エッジタイプ</param>
        /// <returns>
        /// 変換したエッジタイプ
        /// </returns>
        private string ConvertEdgeTypeName(string edgeType)
        {
            // Same mapping for the text codes used in files. 'LVABOBE' and 'LVBELOW' map to the
            // level-over and level-under names, and an unknown code gives an empty string.
            string retId = string.Empty;
            switch (edgeType)
            {
                case "UP":
                    retId = _resourceService.GetResourceString(_resxName, "EDGE_UP");
                    break;
                case "DOWN":
                    retId = _resourceService.GetResourceString(_resxName, "EDGE_DOWN");
                    break;
                case "UPDOWN":
                    retId = _resourceService.GetResourceString(_resxName, "EDGE_UPDOWN");
                    break;
                case "LVABOBE":
                    retId = _resourceService.GetResourceString(_resxName, "EDGE_LVOVER");
                    break;
                case "LVBELOW":
                    retId = _resourceService.GetResourceString(_resxName, "EDGE_LVUNDER");
                    break;

            }
            return retId;
        }

        private string ConvertEdgeID(uint edgeid)
        {
            // Converts a numeric edge ID to the file's text code: 1 is UP, 2 DOWN, 3 UPDOWN, 4
            // LVABOBE and 5 LVBELOW; anything else is empty. GetEdgeID is its inverse.
            string retId = string.Empty;
            switch (edgeid)
            {
                case 1:
                    retId = "UP";
                    break;
                case 2:
                    retId = "DOWN";
                    break;
                case 3:
                    retId = "UPDOWN";
                    break;
                case 4:
                    retId = "LVABOBE";
                    break;
                case 5:
                    retId = "LVBELOW";
                    break;

            }
            return retId;
        }

        /// <summary>
        /// トリガエッジIDを取得
        /// </summary>
        /// <param name="edgeType">エッジタイプ</param>
        /// <returns>
        /// エッジID
        /// </returns>
        private uint GetEdgeID(string edgeType)
        {
            // Inverse of ConvertEdgeID. An unknown or empty code gives 0, the same value an unset
            // trigger carries.
            uint retId = 0;
            switch (edgeType)
            {
                case "UP":
                    retId = 1;
                    break;
                case "DOWN":
                    retId = 2;
                    break;
                case "UPDOWN":
                    retId = 3;
                    break;
                case "LVABOBE":
                    retId = 4;
                    break;
                case "LVBELOW":
                    retId = 5;
                    break;

            }
            return retId;
        }


        /// <summary>
        /// MaTraceFileDataをStdFileInfo情報に変換
        /// </summary>
        /// <param name="sFileName">ファイル名</param>
        /// <param name="mainfo">MaTraceFileData情報</param>
        /// <param name="data">StdFileInfo情報</param>
        /// <returns>true:変換成功、false:変換失敗</returns>
        private bool ConvertStdFileInfo(string sFileName, MaTraceFileData mainfo, ref StdFileInfo data)
        {
            // Reverse of ConvertMaFiledata, used by every save path. MeasureAxes drives the axis
            // loop and indexes ServoInfo by position. UserParm, MeasureAxes and the cursor grid
            // are written into collections that the new StdFileInfo already holds.
            bool result = false;

            do
            {
                data = new StdFileInfo();
                data.FileSpec = mainfo.FileSpec;
                data.FileType = mainfo.FileType;
                data.MadeBy = mainfo.MadeBy;
                data.DateTime = mainfo.DateTime;
                data.Comment = mainfo.Comment;

                //サーボ情報
                data.ServoInfo = new EvlavanServoAXIS_INFO[mainfo.MeasureAxes.Count];

                for (int i = 0; i < mainfo.MeasureAxes.Count; i++)
                {
                    data.ServoInfo[i] = new EvlavanServoAXIS_INFO();
                    data.ServoInfo[i].axis = mainfo.MeasureAxes[i].No;
                    data.ServoInfo[i].axis_no = mainfo.MeasureAxes[i].DataNo;
                    data.ServoInfo[i].servo = mainfo.ServoInfo[i].servo;
                    // The file gets servo_str_file, the string read from the first reserved axis
                    // or from the file, rather than the display name.
                    data.ServoInfo[i].servo_str = mainfo.ServoInfo[i].servo_str_file;
                    data.ServoInfo[i].y_mod = mainfo.ServoInfo[i].y_mod;
                    data.ServoInfo[i].y_mod_type = mainfo.ServoInfo[i].y_mod_type;
                    data.ServoInfo[i].version = mainfo.ServoInfo[i].version;
                    data.ServoInfo[i].capacity = mainfo.ServoInfo[i].capacity;
                    data.ServoInfo[i].option = mainfo.ServoInfo[i].option;
                    data.ServoInfo[i].option_str = mainfo.ServoInfo[i].option_str;
                    data.ServoInfo[i].op_y_mod = mainfo.ServoInfo[i].op_y_mod;
                    data.ServoInfo[i].op_version = mainfo.ServoInfo[i].op_version;
                    data.ServoInfo[i].motor = mainfo.ServoInfo[i].motor;
                    data.ServoInfo[i].motor_str = mainfo.ServoInfo[i].motor_str;
                    data.ServoInfo[i].encoder = mainfo.ServoInfo[i].encoder;
                    data.ServoInfo[i].en_version = mainfo.ServoInfo[i].en_version;
                    data.ServoInfo[i].spec_ver = mainfo.ServoInfo[i].spec_ver;
                    data.ServoInfo[i].sv_control_type = mainfo.ServoInfo[i].sv_control_type;
                    data.ServoInfo[i].cSerialNo = mainfo.ServoInfo[i].cSerialNo;
                    data.ServoInfo[i].clsOption = new EvlavanServoOPTION_INFO[mainfo.ServoInfo[i].clsOption.Length];
                    for (int j = 0; j < data.ServoInfo[i].clsOption.Length; j++)
                    {
                        data.ServoInfo[i].clsOption[j] = new EvlavanServoOPTION_INFO();
                        data.ServoInfo[i].clsOption[j].nType = mainfo.ServoInfo[i].clsOption[j].nType;
                        data.ServoInfo[i].clsOption[j].option = mainfo.ServoInfo[i].clsOption[j].option;
                        data.ServoInfo[i].clsOption[j].op_y_mod = mainfo.ServoInfo[i].clsOption[j].op_y_mod;
                        data.ServoInfo[i].clsOption[j].op_ymod_type = mainfo.ServoInfo[i].clsOption[j].op_ymod_type;
                        data.ServoInfo[i].clsOption[j].op_ymod_version = mainfo.ServoInfo[i].clsOption[j].op_ymod_version;
                        data.ServoInfo[i].clsOption[j].option_str = mainfo.ServoInfo[i].clsOption[j].option_str;
                    }

                    // The motor serial text is requested with the one-based axis_no as the key.
                    // Whatever the call leaves in motorname is written, even when the call fails.
                    UInt32 axis_key = mainfo.ServoInfo[i].axis_no;
                    string motorname = string.Empty;
                    _functionServo.YeGetProductNameIF(axis_key, 26, ref motorname);
                    data.ServoInfo[i].motor_serial_no = motorname;
                }

                //オプションクラスオブジェクト
                data.Options = new OptionItem[mainfo.Options.Count];
                for (int i = 0; i < mainfo.Options.Count; i++)
                {
                    data.Options[i] = new OptionItem();
                    // Null option slots, such as the fifteen that CreateMaFiledata leaves empty,
                    // become the none option with value UInt32.MaxValue.
                    if (mainfo.Options[i] != null)
                    {
                        data.Options[i].Option = (TraceOption)Enum.ToObject(typeof(TraceOption), mainfo.Options[i].Option);
                        data.Options[i].Value = mainfo.Options[i].Value;
                    }
                    else
                    {
                        data.Options[i].Option = TraceOption.DEF_TRC_OPTION_NONE;
                        data.Options[i].Value = UInt32.MaxValue;
                    }
                }

                data.DataLength = mainfo.DataLength;

                //検査データ
                data.DataTrace = new TraceItem[mainfo.DataTrace.Count];
                for (int i = 0; i < mainfo.DataTrace.Count; i++)
                {
                    data.DataTrace[i] = new TraceItem();
                    // A null slot is written as an undefined item: Id 32767, the localized
                    // undefined name, status 0 and the slot's default color. The file therefore
                    // always has one entry per slot in the record.
                    if (mainfo.DataTrace[i] == null)
                    {
                        data.DataTrace[i].Id = 32767;
                        data.DataTrace[i].Name = _resourceService.GetResourceString(_resxName, "ITEM_UNDEFINE_NAME");
                        data.DataTrace[i].Status = 0;
                        data.DataTrace[i].Unit = string.Empty;

                        Brush color = Brushes.Cyan;
                        switch (i)
                        {
                            case 0:
                                color = TraceCommon.COLOR_DEF_ANALOG1;
                                break;
                            case 1:
                                color = TraceCommon.COLOR_DEF_ANALOG2;
                                break;
                            case 2:
                                color = TraceCommon.COLOR_DEF_ANALOG3;
                                break;
                            case 3:
                                color = TraceCommon.COLOR_DEF_ANALOG4;
                                break;
                        }
                        data.DataTrace[i].ItemColor = color;

                    }
                    else
                    {
                        data.DataTrace[i].Id = mainfo.DataTrace[i].Id;
                        data.DataTrace[i].Name = mainfo.DataTrace[i].Name;
                        // Status is derived rather than copied: 0 for the undefined marker and 1
                        // for every other item.
                        if (data.DataTrace[i].Id == 32767)
                        {
                            data.DataTrace[i].Status = 0;
                        }
                        else
                        {
                            data.DataTrace[i].Status = 1;
                        }
                        data.DataTrace[i].Unit = mainfo.DataTrace[i].Unit;
                        data.DataTrace[i].ItemColor = this.ConvertSolidColorBrushFromInt(mainfo.DataTrace[i].ItemColor);
                        //検査データリスト
                        for (int j = 0; j < mainfo.DataTrace[i].PlotY.Count; j++)
                        {
                            if (mainfo.DataTrace[i].PlotY[j] != null)
                            {
                                for (int k = 0; k < mainfo.DataTrace[i].PlotY[j].Count; k++)
                                {
                                    data.DataTrace[i].PlotY[j].Add(mainfo.DataTrace[i].PlotY[j][k]);
                                }
                            }
                        }

                    }
                }

                data.IOTrace = new TraceItem[mainfo.IOTrace.Count];
                for (int i = 0; i < mainfo.IOTrace.Count; i++)
                {
                    data.IOTrace[i] = new TraceItem();
                    if (mainfo.IOTrace[i] == null)
                    {
                        data.IOTrace[i].Id = 32767;
                        data.IOTrace[i].Name = _resourceService.GetResourceString(_resxName, "ITEM_UNDEFINE_NAME");
                        data.IOTrace[i].Status = 0;
                        data.IOTrace[i].Unit = string.Empty;

                        Brush color = Brushes.Cyan;
                        switch (i)
                        {
                            case 0:
                                color = TraceCommon.COLOR_DEF_IO1;
                                break;
                            case 1:
                                color = TraceCommon.COLOR_DEF_IO2;
                                break;
                            case 2:
                                color = TraceCommon.COLOR_DEF_IO3;
                                break;
                            case 3:
                                color = TraceCommon.COLOR_DEF_IO4;
                                break;
                        }
                        data.IOTrace[i].ItemColor = color;

                    }
                    else
                    {
                        data.IOTrace[i].Id = mainfo.IOTrace[i].Id;
                        data.IOTrace[i].Name = mainfo.IOTrace[i].Name;
                        if (data.IOTrace[i].Id == 32767)
                        {
                            data.IOTrace[i].Status = 0;
                        }
                        else
                        {
                            data.IOTrace[i].Status = 1;
                        }
                        data.IOTrace[i].Unit = mainfo.IOTrace[i].Unit;
                        data.IOTrace[i].ItemColor = this.ConvertSolidColorBrushFromInt(mainfo.IOTrace[i].ItemColor);
                        //検査データ
                        for (int j = 0; j < mainfo.IOTrace[i].PlotY.Count; j++)
                        {
                            if (mainfo.IOTrace[i].PlotY[j] != null)
                            {
                                for (int k = 0; k < mainfo.IOTrace[i].PlotY[j].Count; k++)
                                {
                                    data.IOTrace[i].PlotY[j].Add(mainfo.IOTrace[i].PlotY[j][k]);
                                }
                            }
                        }
                    }
                }

                data.SamplingCycle = mainfo.SamplingCycle;
                data.MinCycle = mainfo.MinCycle;
                data.MaxCycle = mainfo.MaxCycle;
                // SettingCycle goes into the file's SamplingCount field, the counterpart of the
                // mapping in ConvertMaFiledata.
                data.SamplingCount = (UInt16)mainfo.SettingCycle;
                data.DataSize = mainfo.DataSize;
                // TrigCond is converted to TriggerCond by numeric value, without a range check.
                data.TrigCond = (TriggerCond)Enum.ToObject(typeof(TriggerCond), mainfo.TrigCond);
                data.TriggerAxisA = mainfo.TriggerAxisA;
                data.TriggerObjectA = mainfo.TriggerObjectA;
                data.TriggerLevelA = mainfo.TriggerLevelA;
                // Edges are written as text codes derived from the numeric IDs. The stored display
                // names are not used.
                data.EddgeTypeA = this.ConvertEdgeID(mainfo.EddgeIDA);
                data.TriggerAxisB = mainfo.TriggerAxisB;
                data.TriggerObjectB = mainfo.TriggerObjectB;
                data.TriggerLevelB = mainfo.TriggerLevelB;
                data.EddgeTypeB = this.ConvertEdgeID(mainfo.EddgeIDB);



                data.PriTrigger = mainfo.PriTrigger;
                data.ComboLeftVal1 = mainfo.ComboLeftVal1;
                data.ComboLeftCycle1 = mainfo.ComboLeftCycle1;
                data.ComboLeftVal2 = mainfo.ComboLeftVal2;
                data.ComboLeftCycle2 = mainfo.ComboLeftCycle2;
                data.ComboLeftVal3 = mainfo.ComboLeftVal3;
                data.ComboLeftCycle3 = mainfo.ComboLeftCycle3;
                data.ComboLeftVal4 = mainfo.ComboLeftVal4;
                data.ComboLeftCycle4 = mainfo.ComboLeftCycle4;
                data.ComboBaseVal = mainfo.ComboBaseVal;
                data.IsUserPrmRead = mainfo.IsUserPrmRead;
                //Userパラメータリスト
                for (int i = 0; i < mainfo.UserParm.Count; i++)
                {
                    data.UserParm.Add(new List<UserPrmItem>());
                    for (int j = 0; j < mainfo.UserParm[i].Count; j++)
                    {
                        data.UserParm[i].Add(new UserPrmItem());
                        // The parameter number is rebuilt as 'Pn' plus three hex digits, so ID 256
                        // gives 'Pn100', which ConvertMaFiledata parses back to 256.
                        data.UserParm[i][j].No = "Pn"  + mainfo.UserParm[i][j].PrmID.ToString("X3");
                        data.UserParm[i][j].Value = (UInt32)mainfo.UserParm[i][j].Value;
                        data.UserParm[i][j].PrmID = (UInt32)mainfo.UserParm[i][j].PrmID;
                        data.UserParm[i][j].Size = mainfo.UserParm[i][j].Size;
                    }
                }

                // Measure axis numbers are appended in record order, matching the ServoInfo
                // entries written above.
                for (int i = 0; i < mainfo.MeasureAxes.Count; i++)
                {
                    data.MeasureAxes.Add(new MeasureAxisItem());
                    data.MeasureAxes[i].No = mainfo.MeasureAxes[i].No;
                    data.MeasureAxes[i].DataNo = mainfo.MeasureAxes[i].DataNo;
                }

                data.GDataSliderLeftPos = new int[mainfo.GDataSliderLeftPos.Count];
                for (int i = 0; i < mainfo.GDataSliderLeftPos.Count; i++)
                {
                    data.GDataSliderLeftPos[i] = mainfo.GDataSliderLeftPos[i];
                }

                data.GDataScrollBarPos = mainfo.GDataScrollBarPos;
                data.GDataIOSelect = mainfo.GDataIOSelect;
                data.GDataCursolSelect = mainfo.GDataCursolSelect;
                data.GDataButton = mainfo.GDataButton;

                // Copies the nested cursor lists into the file's two-dimensional grid, which must
                // be at least as large in both dimensions.
                for (int i = 0; i < mainfo.GDataCursolPos.Count; i++)
                {
                    for (int j = 0; j < mainfo.GDataCursolPos[i].Count; j++)
                    {
                        data.GDataCursolPos[i, j] = mainfo.GDataCursolPos[i][j];
                    }
                }

                data.GDataintDummy = new int[mainfo.GDataintDummy.Count];
                for (int i = 0; i < mainfo.GDataintDummy.Count; i++)
                {
                    data.GDataintDummy[i] = mainfo.GDataintDummy[i];
                }

                data.GDatalongDummy = new uint[mainfo.GDatalongDummy.Count];
                for (int i = 0; i < mainfo.GDatalongDummy.Count; i++)
                {
                    data.GDatalongDummy[i] = mainfo.GDatalongDummy[i];
                }

                data.GDatadoubleDummy = new double[mainfo.GDatadoubleDummy.Count];
                for (int i = 0; i < mainfo.GDatadoubleDummy.Count; i++)
                {
                    data.GDatadoubleDummy[i] = mainfo.GDatadoubleDummy[i];
                }

                data.GDatastringDummy = new string[mainfo.GDatastringDummy.Count];
                for (int i = 0; i < mainfo.GDatastringDummy.Count; i++)
                {
                    data.GDatastringDummy[i] = mainfo.GDatastringDummy[i];
                }


                // Cursor colors are decoded from 0xRRGGBB integers back into opaque brushes.
                data.CursorA_Color = this.ConvertSolidColorBrushFromInt(mainfo.CursorA_Color);
                data.CursorB_Color = this.ConvertSolidColorBrushFromInt(mainfo.CursorB_Color);
                data.CursorC_Color = this.ConvertSolidColorBrushFromInt(mainfo.CursorC_Color);
                data.CursorD_Color = this.ConvertSolidColorBrushFromInt(mainfo.CursorD_Color);

                result = true;

            } while (false);

            return result;
        }
        /// <summary>
        /// Brushからint型に変換
        /// </summary>
        /// <param name="val">指定したBrush</param>
        /// <returns>
        /// 変換したint型
        /// </returns>
        private int ConvertColor(Brush val)
        {
            // Packs a solid brush into 0xRRGGBB by formatting each channel as two hex digits and
            // parsing the joined text. For example, (0, 255, 255) gives '00FFFF', which is 65535.
            // Alpha is dropped, and any brush that is not a SolidColorBrush gives 0.
            int result = 0;
            SolidColorBrush tval = val as SolidColorBrush;
            if (tval != null)
            {
                result = Convert.ToInt32(Convert.ToInt32(tval.Color.R).ToString("X2") + Convert.ToInt32(tval.Color.G).ToString("X2") + Convert.ToInt32(tval.Color.B).ToString("X2"), 16);
            }
            return result;
        }
        /// <summary>
        /// int型からSolidColorBrushに変換
        /// </summary>
        /// <param name="iColor">指定したint型</param>
        /// <returns>
        /// 変換したSolidColorBrush
        /// </returns>
        private SolidColorBrush ConvertSolidColorBrushFromInt(int iColor)
        {
            // Unpacks bits 16 to 23 as red, 8 to 15 as green and 0 to 7 as blue, with full
            // opacity. For example, 65280 gives (0, 255, 0). This reverses ConvertColor for opaque
            // colors.
            return new SolidColorBrush(Color.FromRgb((byte)((iColor >> 16) & 0xFF), (byte)((iColor >> 8) & 0xFF), (byte)(iColor & 0xFF)));
        }
        /// <summary>
        /// サーボ情報の削除
        /// </summary>
        /// <param name="servoCompID">削除するドライブのコンポーネントID</param>
        public void DeleteServoInfo(UInt32 servoCompID)
        {
            // An unknown ID or an empty registry does nothing. For an online drive, trace mode is
            // ended on every component of the drive and the lock from CreateServoInfo is released
            // before removal. An offline drive is only removed.
            if (this.m_ServoInfo == null || this.m_ServoInfo.Count == 0)
            {
                return;
            }
            ItemServoInfo isi = this.m_ServoInfo.FirstOrDefault(x => x.ServoComponentID == servoCompID);
            if (isi == null)
            {
                return;
            }
            if (isi.IsOnline)
            {
                foreach (UInt32 compID in _componentService.GetComponentList(servoCompID))
                {
                    _functionServo.YeMaTraceEndIF(compID);
                }
                this._funcCallService.FunctionUnlock(SigmaFuncExecuteID.TRACE, servoCompID);
            }

            this.m_ServoInfo.Remove(isi);
        }
        /// <summary>
        /// トレース終了
        /// </summary>
        /// <param name="servoCompId">終了したサーボのコンポーネントID</param>
        private void TraceEnd(UInt32 servoCompId)
        {
            // Handler for TraceEndEvents, which TraceExecuteAsync publishes after every run.
            // Drives that are unknown or offline are ignored.
            ItemServoInfo isi = this.m_ServoInfo.FirstOrDefault(x => x.ServoComponentID == servoCompId && x.IsOnline);
            if (isi != null)
            {
                isi.RunTrace = false;
                // TraceResult 5 means the run delivered samples. 7 marks a cancel, set by
                // TraceExecuteThread or carried from SetTriggerWait, and is reported as cancelled;
                // any other value is reported as failure. After either report the result is reset
                // to 0.
                if (isi.TraceResult != 5)
                {
                    if (isi.TraceResult == 7)
                    {
                        _eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs { ServoCompID = isi.ServoComponentID, status = MaTraceStatus.CANCEL_TRACE });
                    }
                    else
                    {
                        _eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs { ServoCompID = isi.ServoComponentID, status = MaTraceStatus.FAILURE_TRACE });
                    }
                    isi.TraceResult = 0;
                    return;
                }
                // On success, the record is built with samples from the target axes and published
                // together with the done status. If the build fails, failure is reported instead
                // and no data is sent.
                MaTraceFileData data = new MaTraceFileData();
                if (!this.CreateMaFiledata(isi, ref data, true))
                {
                    _eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs { ServoCompID = isi.ServoComponentID, status = MaTraceStatus.FAILURE_TRACE });
                    return;
                }

                _eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs { ServoCompID = isi.ServoComponentID, status = MaTraceStatus.DONE_TRACE });
                _eventAggregator.GetEvent<SetTraceDataEvent>().Publish(new SetTraceDataArgs { ServoCompID = isi.ServoComponentID, data = data });
            }
        }
        /// <summary>
        /// Usrsファイル情報作成
        /// </summary>
        /// <param name="fileData">変換前の波形計測モーションファイル情報</param>
        /// <returns>
        /// 作成したUsrsファイル情報
        /// </returns>
        private UsrsFileDataInfo CreateUsrsFileData(MaTraceFileData fileData)
        {
            // Builds a parameter file from a trace record. The first servo entry and the first
            // measure axis form the header, and each ServoInfo entry then adds an axis paired by
            // index with MeasureAxes and UserParm. Any exception, such as one from an empty
            // record, makes the method return null.
            UsrsFileDataInfo ret = null;
            try
            {
                ret = new UsrsFileDataInfo();
                EvlavanServoAXIS_INFO axisinfo = new EvlavanServoAXIS_INFO();
                axisinfo.axis = fileData.MeasureAxes[0].No;
                axisinfo.axis_no = fileData.MeasureAxes[0].DataNo;
                axisinfo.servo = fileData.ServoInfo[0].servo;
                axisinfo.servo_str = fileData.ServoInfo[0].servo_str_file;
                axisinfo.y_mod = fileData.ServoInfo[0].y_mod;
                axisinfo.y_mod_type = fileData.ServoInfo[0].y_mod_type;
                axisinfo.version = fileData.ServoInfo[0].version;
                axisinfo.capacity = fileData.ServoInfo[0].capacity;
                axisinfo.option = fileData.ServoInfo[0].option;
                axisinfo.option_str = fileData.ServoInfo[0].option_str;
                axisinfo.op_y_mod = fileData.ServoInfo[0].op_y_mod;
                axisinfo.op_version = fileData.ServoInfo[0].op_version;
                axisinfo.motor = fileData.ServoInfo[0].motor;
                axisinfo.motor_str = fileData.ServoInfo[0].motor_str;
                axisinfo.encoder = fileData.ServoInfo[0].encoder;
                axisinfo.en_version = fileData.ServoInfo[0].en_version;
                axisinfo.spec_ver = fileData.ServoInfo[0].spec_ver;
                axisinfo.sv_control_type = fileData.ServoInfo[0].sv_control_type;
                axisinfo.cSerialNo = fileData.ServoInfo[0].cSerialNo;
                axisinfo.clsOption = new EvlavanServoOPTION_INFO[fileData.ServoInfo[0].clsOption.Length];
                for (int j = 0; j < axisinfo.clsOption.Length; j++)
                {
                    axisinfo.clsOption[j] = new EvlavanServoOPTION_INFO();
                    axisinfo.clsOption[j].nType = fileData.ServoInfo[0].clsOption[j].nType;
                    axisinfo.clsOption[j].option = fileData.ServoInfo[0].clsOption[j].option;
                    axisinfo.clsOption[j].op_y_mod = fileData.ServoInfo[0].clsOption[j].op_y_mod;
                    axisinfo.clsOption[j].op_ymod_type = fileData.ServoInfo[0].clsOption[j].op_ymod_type;
                    axisinfo.clsOption[j].op_ymod_version = fileData.ServoInfo[0].clsOption[j].op_ymod_version;
                    axisinfo.clsOption[j].option_str = fileData.ServoInfo[0].clsOption[j].option_str;
                }
                ret.SetServoInfo(axisinfo);
                ret.SetAccessLevel(1);
                ret.SetAxisCount((UInt16)(fileData.MeasureAxes.Count));
                ret.SetBTOInfo(new EvlavanServoBTO_AXIS_INFO());
                // The header is marked supported and not edited, with access level 1 and an empty
                // BTO block.
                ret.SetIsSupported(1);
                ret.SetIsEdited(0);
                int i = 0;
                foreach (MaTraceServoInfo info in fileData.ServoInfo)
                {

                    EvlavanServoAXIS_INFO axinfo = new EvlavanServoAXIS_INFO();
                    axinfo.axis = fileData.MeasureAxes[i].No;
                    axinfo.axis_no = fileData.MeasureAxes[i].DataNo;
                    axinfo.servo = info.servo;
                    axinfo.servo_str = info.servo_str_file;
                    axinfo.y_mod = info.y_mod;
                    axinfo.y_mod_type = info.y_mod_type;
                    axinfo.version = info.version;
                    axinfo.capacity = info.capacity;
                    axinfo.option = info.option;
                    axinfo.option_str = info.option_str;
                    axinfo.op_y_mod = info.op_y_mod;
                    axinfo.op_version = info.op_version;
                    axinfo.motor = info.motor;
                    axinfo.motor_str = info.motor_str;
                    axinfo.encoder = info.encoder;
                    axinfo.en_version = info.en_version;
                    axinfo.spec_ver = info.spec_ver;
                    axinfo.sv_control_type = info.sv_control_type;
                    axinfo.cSerialNo = info.cSerialNo;
                    axinfo.clsOption = new EvlavanServoOPTION_INFO[info.clsOption.Length];
                    for (int j = 0; j < axinfo.clsOption.Length; j++)
                    {
                        axinfo.clsOption[j] = new EvlavanServoOPTION_INFO();
                        axinfo.clsOption[j].nType = info.clsOption[j].nType;
                        axinfo.clsOption[j].option = info.clsOption[j].option;
                        axinfo.clsOption[j].op_y_mod = info.clsOption[j].op_y_mod;
                        axinfo.clsOption[j].op_ymod_type = info.clsOption[j].op_ymod_type;
                        axinfo.clsOption[j].op_ymod_version = info.clsOption[j].op_ymod_version;
                        axinfo.clsOption[j].option_str = info.clsOption[j].option_str;
                    }
                    ret.SetAxisInfo(axinfo);
                    ret.SetAxisComment(new CommentInfoData { AxisComment = string.Empty, Comment = string.Empty });
                    // When the record has fewer user parameter lists than servo entries, the axis
                    // count is cut to the axes already added and the loop stops. For example,
                    // three servo entries with two lists give an axis count of 2.
                    if (fileData.UserParm.Count > i)
                    {
                        List<ParameterInfoData> pinfoData = new List<ParameterInfoData>();
                        foreach (MaUserPrmItem prm in fileData.UserParm[i])
                        {
                            // Parameter numbers are written as three hex digits without the 'Pn'
                            // prefix, so ID 256 becomes '100'. The BTO flag is always '0'.
                            pinfoData.Add(new ParameterInfoData { No = prm.PrmID.ToString("X3"), Value = prm.Value.ToString(), Size = prm.Size.ToString(), BTOFlag = "0" });
                        }
                        ret.SetAxisParam(pinfoData);
                    }
                    else
                    {
                        ret.SetAxisCount((ushort)(i));
                        break;
                    }
                    i++;
                }
            }
            catch
            {
                ret = null;
            }
            return ret;
        }


        /// <summary>
        /// コンポーネントIDを指定したサーボ情報の取得
        /// </summary>
        /// <param name="servoCompID">指定するコンポーネントID</param>
        /// <returns>
        /// 取得したサーボ情報
        /// </returns>
        public ItemServoInfo GetServoInfo(UInt32 servoCompID)
        {
            // Returns null when no drive with that ID is registered. Online and offline entries
            // are both returned.
            return this.m_ServoInfo.FirstOrDefault(x => x.ServoComponentID == servoCompID);
        }

        /// <summary>
        /// STDファイルの読み込み
        /// </summary>
        /// <param name="sFilePath">ファイルパス</param>
        /// <param name="fileData">波形グループ情報</param>
        /// <returns>
        /// true  : STDファイル読み込み成功 
        /// false : STDファイル読み込み失敗
        /// </returns>
        public bool ReadSTDFile(string sFilePath, ref MaTraceFileData fileData)
        {
            // Returns false for a missing file or a failed read. Files with spec below 13 go
            // through a temporary connection that refreshes trace names and units from the device
            // before conversion. Newer files are converted as read.
            bool result = false;
            bool chgMode = false;

            if (File.Exists(sFilePath))
            {
                StdFileInfo stinfo = null;
                if (this.m_STDFile.ReadFileData(sFilePath, out stinfo))
                {
                    // Axis番号を修正する
                    if (stinfo.FileSpec < 13)
                    {
                        // Older files get an extra measure axis, and the first axis is forced to
                        // No 0 and DataNo 1, so at least one axis exists below.
                        MeasureAxisItem mad = new MeasureAxisItem();
                        stinfo.MeasureAxes.Add(mad);
                        stinfo.MeasureAxes[0].No = 0;
                        stinfo.MeasureAxes[0].DataNo = 1;

                        if (stinfo.MeasureAxes.Count < 1)
                        {
                            return result;
                        }
                        // Refuses to add more components than the project allows, and names the
                        // capacity in the error message.
                        if (!_functionProject.CheckAddComponentNum(stinfo.MeasureAxes.Count))
                        {
                            string ConMaxNGMsg = string.Format(_resourceService.GetResourceString(resxName, "ConnectMaxNGMsg"), _componentService.GetComponentCapacity());
                            _messageBoxService.ShowMsg(ConMaxNGMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                            return result;
                        }
                        // Each measure axis becomes a component description cloned from its
                        // ServoInfo entry, with exaddr set to its position in the list.
                        ComponentInfo[] info = new ComponentInfo[stinfo.MeasureAxes.Count];
                        for (int i = 0; i < stinfo.MeasureAxes.Count; i++)
                        {
                            info[i] = new ComponentInfo();
                            info[i].MDLConInfo.AxisInfo = (EvlavanServoAXIS_INFO)stinfo.ServoInfo[i].Clone();
                            info[i].MDLConInfo.AxisInfo.sv_control_type = stinfo.ServoInfo[i].sv_control_type;
                            info[i].MDLConInfo.AxisInfo.exaddr = (ushort)i;
                        }

                        // A temporary drive is added under UInt32.MaxValue and given the first
                        // axis description; then one child is added per axis. Every path after the
                        // connect disconnects and removes this temporary drive.
                        UInt32 servo = this._componentService.AddComponent(UInt32.MaxValue);
                        this._componentService.SetComponentComponentInfo(servo, info[0]);
                        List<uint> cmplist = new List<uint>();
                        cmplist.Add(servo);
                        for (int i = 0; i < info.Length; i++)
                        {
                            UInt32 comp = this._componentService.AddComponent(servo);
                            this._componentService.SetComponentComponentInfo(comp, info[i]);
                        }

                        // A result equal to UPARA_NO_TABLEDATA1 shows the unsupported-device
                        // message, worded differently in the standalone service mode. Any other
                        // nonzero result goes to the error service. Both abort the read and return
                        // false.
                        UInt32 result1 = this._functionConnect.Connect(false, servo, false, ref chgMode, true, false);
                        if (result1 == UPARA_NO_TABLEDATA1)
                        {
                            string msg = _resourceService.GetResourceString(resxName, "MB_ERR_NOSUPPORT_EXP");
                            if (this._interprocComService.AppExecMode == AppExecMode.AsmxStandAlone)
                            {
                                msg = _resourceService.GetResourceString(resxName, "MB_ERR_NOSUPPORT_NODEFINE_EXP");
                            }
                            _messageBoxService.ShowMsg(msg,
                                     System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.None,
                                     System.Windows.Forms.MessageBoxDefaultButton.Button1);
                            this._functionConnect.Disconnect(servo);
                            this._componentService.RemoveComponent(servo);
                            return result;
                        }
                        if (result1 != 0)
                        {
                            _errorService.SetError(result1);
                            this._functionConnect.Disconnect(servo);
                            this._componentService.RemoveComponent(servo);
                            return result;
                        }

                        // For analog slots 1 to 3, a file item with the same ID as a device type
                        // gets that type's current name and unit. A failed query skips the slot.
                        // The file must hold at least three analog and three IO slots.
                        for (UInt16 i = 1; i <= 3; i++)
                        {
                            UInt16 No = 0;

                            if (_functionServo.YeMaTraceGetTraceTypeNumberIF(servo, i, ref No) != 1)
                            {
                                continue;
                            }

                            if (No >= 1)
                            {
                                EvlavanServoTRACEANALOGTYPE[] trace_type = new EvlavanServoTRACEANALOGTYPE[No];

                                for (Int32 j = 0; j < No; j++)
                                {
                                    trace_type[j] = new EvlavanServoTRACEANALOGTYPE();
                                }

                                if (_functionServo.YeMaTraceGetTraceTypeListIF(servo, i, ref trace_type) != 1)
                                {
                                    continue;
                                }

                                EvlavanServoTRACEANALOGTYPE traceinfo = trace_type.Where(x => x.data == stinfo.DataTrace[i - 1].Id).FirstOrDefault();

                                if (traceinfo != null)
                                {
                                    stinfo.DataTrace[i - 1].Name = traceinfo.trace_str;
                                    stinfo.DataTrace[i - 1].Unit = traceinfo.unit_str;

                                    // IO names for a slot are refreshed only when the analog item
                                    // for that slot was found, and only the name is replaced.
                                    UInt16 No_io = 0;


                                    if (_functionServo.YeMaTraceGetIOTraceTypeNumberIF(servo, i, ref No_io) != 1)
                                    {
                                        continue;
                                    }

                                    if (No_io >= 1)
                                    {
                                        EvlavanServoTRACEIOTYPE[] trace_type_io = new EvlavanServoTRACEIOTYPE[No_io];

                                        for (Int32 j = 0; j < No_io; j++)
                                        {
                                            trace_type_io[j] = new EvlavanServoTRACEIOTYPE();
                                        }

                                        if (_functionServo.YeMaTraceGetIOTraceTypeListIF(servo, i, ref trace_type_io) != 1)
                                        {
                                            continue;
                                        }

                                        EvlavanServoTRACEIOTYPE traceinfo_io = trace_type_io.Where(x => x.data == stinfo.IOTrace[i - 1].Id).FirstOrDefault();

                                        if (traceinfo_io != null)
                                        {
                                            stinfo.IOTrace[i - 1].Name = traceinfo_io.trace_str;
                                        }
                                    }


                                }


                            }

                        }
                        // The temporary drive is removed before conversion, so the resulting
                        // record holds only what the file and the refreshed names provide.
                        this._functionConnect.Disconnect(servo);
                        this._componentService.RemoveComponent(servo);

                    }

                    // The base file name is passed along, and the converted record replaces the
                    // caller's fileData through ref.
                    if (this.ConvertMaFiledata(Path.GetFileNameWithoutExtension(sFilePath), stinfo, ref fileData))
                    {
                        result = true;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// パラメータビューの取得
        /// </summary>
        /// <param name="sFilePath">ファイルパス</param>
        /// <param name="fileData">波形グループ情報</param>
        /// <returns>
        /// true  : パラメータビューの取得成功 
        /// false : パラメータビューの取得失敗
        /// </returns>
        public bool OpenParamView(string sFilePath, MaTraceFileData fileData)
        {
            // A file with spec below 17 and more than one measure axis needs the user to confirm
            // the information message first. Cancel returns false and nothing else happens.
            bool result = false;
            if ((fileData.FileSpec >= 17 || fileData.MeasureAxes.Count <= 1)
                  || (_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_INFO_FILESPEC_UNDER"),
                                               System.Windows.Forms.MessageBoxButtons.OKCancel,
                                               System.Windows.Forms.MessageBoxIcon.Information,
                                               System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.OK))
            {
                bool chgMode = false;
                if (File.Exists(sFilePath))
                {
                    StdFileInfo stinfo = null;
                    if (this.m_STDFile.ReadFileData(sFilePath, out stinfo))
                    {
                        // Axis番号を修正する
                        if (stinfo.FileSpec < 13)
                        {
                            MeasureAxisItem mad = new MeasureAxisItem();
                            stinfo.MeasureAxes.Add(mad);
                            stinfo.MeasureAxes[0].No = 0;
                            stinfo.MeasureAxes[0].DataNo = 1;
                        }
                        // Unlike ReadSTDFile, every file spec goes through the temporary
                        // connection here, because the connected drive supplies the parameter
                        // list.
                        if (stinfo.MeasureAxes.Count >= 1)
                        {

                            UInt32 result1;
                            if (!_functionProject.CheckAddComponentNum(stinfo.MeasureAxes.Count))
                            {
                                string ConMaxNGMsg = string.Format(_resourceService.GetResourceString(resxName, "ConnectMaxNGMsg"), _componentService.GetComponentCapacity());
                                _messageBoxService.ShowMsg(ConMaxNGMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                            }
                            else
                            {
                                ComponentInfo[] info = new ComponentInfo[stinfo.MeasureAxes.Count];
                                for (int i = 0; i < stinfo.MeasureAxes.Count; i++)
                                {
                                    info[i] = new ComponentInfo();
                                    info[i].MDLConInfo.AxisInfo = (EvlavanServoAXIS_INFO)stinfo.ServoInfo[i].Clone();
                                    info[i].MDLConInfo.AxisInfo.sv_control_type = stinfo.ServoInfo[i].sv_control_type;
                                    info[i].MDLConInfo.AxisInfo.exaddr = (ushort)i;
                                }
                                UInt32 servo = this._componentService.AddComponent(UInt32.MaxValue);
                                this._componentService.SetComponentComponentInfo(servo, info[0]);
                                List<uint> cmplist = new List<uint>();
                                cmplist.Add(servo);
                                for (int i = 0; i < info.Length; i++)
                                {
                                    UInt32 comp = this._componentService.AddComponent(servo);
                                    this._componentService.SetComponentComponentInfo(comp, info[i]);
                                }

                                result1 = this._functionConnect.Connect(false, servo, false, ref chgMode, true, false);
                                if (result1 == UPARA_NO_TABLEDATA1)
                                {

                                    string msg = _resourceService.GetResourceString(resxName, "MB_ERR_NOSUPPORT_EXP");
                                    if (this._interprocComService.AppExecMode == AppExecMode.AsmxStandAlone)
                                    {
                                        msg = _resourceService.GetResourceString(resxName, "MB_ERR_NOSUPPORT_NODEFINE_EXP");
                                    }
                                    _messageBoxService.ShowMsg(msg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                    this._functionConnect.Disconnect(servo);
                                    this._componentService.RemoveComponent(servo);
                                }
                                else if (result1 != 0)
                                {
                                    _errorService.SetError(result1);
                                    this._functionConnect.Disconnect(servo);
                                    this._componentService.RemoveComponent(servo);
                                }
                                else
                                {
                                    // Collects the drive's parameters whose edit type is not 100
                                    // and whose access level is nonzero into m_UserPrmItem, named
                                    // 'Pn' plus three hex digits and paired with their display
                                    // type. A failed info read stops the scan but keeps what was
                                    // collected.
                                    uint ErrCode = 0;
                                    UInt16 PrmNo = 0;
                                    if (_functionServo.YeGetPrmNumberIF(servo, ref PrmNo) != 1)
                                    {
                                        _functionServo.YeGetLastErrorIF(ref ErrCode);
                                        _errorService.SetError(servo, ErrCode);

                                    }
                                    else
                                    {
                                        uint[] PrmIDList = new uint[PrmNo];
                                        if (_functionServo.YeGetPrmIdListIF(servo, ref PrmIDList) != 1)
                                        {
                                            _functionServo.YeGetLastErrorIF(ref ErrCode);
                                            _errorService.SetError(servo, ErrCode);

                                        }
                                        else
                                        {
                                            m_UserPrmItem = new List<UserPrmItem>();
                                            foreach (uint obj in PrmIDList)
                                            {
                                                EvlavanServoPRMINFO prminfo = new EvlavanServoPRMINFO();
                                                if (_functionServo.YeGetPrmInfoIF(servo, obj, ref prminfo) != 1)
                                                {
                                                    _functionServo.YeGetLastErrorIF(ref ErrCode);
                                                    _errorService.SetError(servo, ErrCode);
                                                    break;
                                                }
                                                else
                                                {
                                                    if (prminfo.edit_type != 100 && prminfo.access_level != 0)
                                                    {
                                                        m_UserPrmItem.Add(new UserPrmItem { No = "Pn" + obj.ToString("X3"), DispType = prminfo.disp_type });
                                                    }
                                                }
                                            }
                                        }

                                    }
                                    // The temporary drive is removed before conversion. fileData
                                    // is not passed by ref, so the converted record replaces only
                                    // this method's copy; the usrs file below uses it, and the
                                    // caller's object is unchanged.
                                    this._functionConnect.Disconnect(servo);
                                    this._componentService.RemoveComponent(servo);
                                    if (this.ConvertMaFiledata(Path.GetFileNameWithoutExtension(sFilePath), stinfo, ref fileData))
                                    {
                                        result = true;
                                    }
                                }
                            }

                        }
                    }

                }
                // Runs whether or not the read succeeded, using the converted record or the
                // caller's. The usrs file goes into the project's temporary trace folder under the
                // file's base name. A successful write publishes the open event with the path and
                // the axis numbers, and result becomes true even if the read failed.
                UsrsFileDataInfo udata = CreateUsrsFileData(fileData);
                if (udata != null)
                {
                    string sDirectoryPath = _functionProject.GetTempSWTraceFolderPath();
                    string sDir = Path.GetFileNameWithoutExtension(sFilePath) + ".usrs";
                    string path = Path.Combine(sDirectoryPath, sDir);
                    if (_fileService.WriteFileData(path, udata))
                    {
                        OpenTraceUsrsFileEventArgs args = new OpenTraceUsrsFileEventArgs();
                        args.FilePath = path;
                        args.MeasureAxesList = new List<ushort>();
                        foreach (MaMeasureAxisItem mad in fileData.MeasureAxes)
                        {
                            args.MeasureAxesList.Add(mad.No);
                        }
                        _eventAggregator.GetEvent<OpenTraceUsrsFileEvent>().Publish(args);
                        result = true;

                    }
                }
            }
            return result;
        }
        /// <summary>
        /// STDファイルの保存
        /// </summary>
        /// <param name="sFilePath">ファイルパス</param>
        /// <param name="fileData">波形グループ情報</param>
        /// <returns>
        /// true  : stdファイルの保存成功 
        /// false : stdファイルの保存失敗
        /// </returns>
        public bool SaveFileDataSW(string sFilePath, MaTraceFileData fileData)
        {
            // Converts the record to the file shape and writes it. The write is skipped when the
            // conversion fails.
            bool result = false;

            StdFileInfo stinfo = null;
            if (this.ConvertStdFileInfo(sFilePath, fileData, ref stinfo) && this.m_STDFile.SaveFileData(sFilePath, stinfo))
            {
                result = true;
            }


            return result;
        }
        /// <summary>
        /// 上書き保存を行う
        /// </summary>
        /// <param name="sFilePath">ファイルパス</param>
        /// <param name="fileData">波形グループ情報</param>
        /// <returns>
        ///  true  : ファイルの上書き 
        ///  false : ファイルが存在しない
        /// </returns>
        public bool OverwriteSaveFileDataSW(string sFilePath, MaTraceFileData fileData)
        {
            // Same as SaveFileDataSW, but only when the file already exists. A missing file
            // returns false without writing.
            bool result = false;

            if (File.Exists(sFilePath))
            {
                StdFileInfo stinfo = null;
                if (this.ConvertStdFileInfo(sFilePath, fileData, ref stinfo))
                {
                    if (this.m_STDFile.SaveFileData(sFilePath, stinfo))
                    {
                        result = true;
                    }
                }
            }
            return result;

        }
        /// <summary>
        /// CSVファイルの保存
        /// </summary>
        /// <param name="sFilePath">ファイルパス</param>
        /// <param name="sFileNm">ファイル名</param>
        /// <param name="fileData">波形グループ情報</param>
        /// <returns>
        /// true  : CSVファイルの保存成功 
        /// false : CSVファイルの保存失敗
        /// </returns>
        public bool SaveCSVDataSW(string sFilePath, string sFileNm, MaTraceFileData fileData)
        {
            // Converts the record and writes it as CSV through the file model, which is also given
            // the resource service.
            bool result = false;

            StdFileInfo stinfo = null;            

            if (this.ConvertStdFileInfo(sFilePath, fileData, ref stinfo) && this.m_STDFile.SaveCSVData(sFilePath, sFileNm, stinfo, _resourceService))
            {
                result = true;
            }

            return result;
        }
        /// <summary>
        /// グラフを一括エクスポート
        /// </summary>
        /// <param name="sFilePath">ファイルパス</param>
        /// <param name="fileData">波形グループ情報</param>
        /// <returns>
        /// true  : stdファイルの保存成功 
        /// false : stdファイルの保存失敗
        /// </returns>
        public bool BulkExportFileDataSW(string sFilePath, MaTraceFileData fileData)
        {
            // Performs the same conversion and file write as SaveFileDataSW.
            bool result = false;

            StdFileInfo stinfo = null;
            if (this.ConvertStdFileInfo(sFilePath, fileData, ref stinfo) && this.m_STDFile.SaveFileData(sFilePath, stinfo))
            {
                result = true;
            }

            return result;
        }
        /// <summary>
        /// トレースの開始
        /// </summary>
        /// <param name="maType">トレースの種類</param>
        /// <param name="startServoID">コンポーネントID</param>
        /// <returns>true:成功、false:失敗</returns>
        public bool StartTraceSW(List<MaTraceType> maType, List<uint> startServoID)
        {
            // maType and startServoID are read at the same index, so maType needs at least as many
            // entries. Unknown or offline drives are skipped. The method returns true in every
            // case, because each run reports its own outcome through TraceEndEvents.
            bool result = true;

            for (int i = 0; i < startServoID.Count; i++)
            {
                ItemServoInfo isi = this.m_ServoInfo.FirstOrDefault(x => x.ServoComponentID == startServoID[i] && x.IsOnline);
                if (isi != null)
                {
                    // Clears any earlier cancel request before the run starts. TraceExecuteAsync
                    // returns at its first await, so runs for several drives overlap.
                    isi.TraceCancel = 0;
                    TraceExecuteAsync(maType[i], isi);
                }
            }

            return result;
        }

        /// <summary>
        /// トレースの停止
        /// </summary>
        /// <param name="startServoID"></param>
        /// <returns></returns>
        public bool StopTraceSW(List<uint> startServoID)
        {
            // Only sets TraceCancel to 1 on matching online drives, queued to the dispatcher at
            // Send priority, so the flag may be set after this method returns. The worker notices
            // it in CheckCancelMode during the trigger wait, or in TraceExecuteThread after a
            // round ends.
            bool result = true;
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
            {
                foreach (uint servoid in startServoID)
                {
                    ItemServoInfo isi = this.m_ServoInfo.FirstOrDefault(x => x.ServoComponentID == servoid && x.IsOnline);
                    if (isi != null)
                    {
                        isi.TraceCancel = 1;
                    }
                }
            }));
            return result;
        }

        /// <summary>
        /// Ten awaited 200 ms delays, about two seconds in total. Because the method is async void,
        /// its caller resumes at the first await and cannot wait for the delay.
        /// </summary>
        private async void SleepSuccession()
        {
            for (int i = 0; i < 10; i++)
            {
                await Task.Delay(200);
            }
        }
        /// <summary>
        /// 終了処理
        /// </summary>
        public void ExitApp()
        {
            // Ends trace mode on every component of each online drive, releases the trace lock for
            // every registered drive (offline ones included), and then empties the registry.
            if (this.m_ServoInfo != null)
            {
                foreach (ItemServoInfo isi in this.m_ServoInfo)
                {
                    if (isi.IsOnline)
                    {
                        foreach (UInt32 compID in _componentService.GetComponentList(isi.ServoComponentID))
                        {
                            _functionServo.YeMaTraceEndIF(compID);
                        }
                    }
                    this._funcCallService.FunctionUnlock(SigmaFuncExecuteID.TRACE, isi.ServoComponentID);
                }

                this.m_ServoInfo.Clear();
            }
        }
        /// <summary>
        /// トレースの実行
        /// </summary>
        /// <param name="traceType">収拾方法</param>
        /// <param name="targetServoInfo">対象のサーボ情報</param>
        private async void TraceExecuteAsync(MaTraceType traceType, ItemServoInfo targetServoInfo)
        {
            // async void, so StartTraceSW moves on at the first await. The worker loop runs on a
            // task from STATask. The finally block publishes TraceEndEvents with the drive ID
            // after the loop ends, so TraceEnd reports a status for every run that finishes.
            try
            {
                await STATask.Run(() =>
                {
                    this.TraceExecuteThread(targetServoInfo, traceType);
                });
            }
            finally
            {
                this._eventAggregator.GetEvent<TraceEndEvents>().Publish(targetServoInfo.ServoComponentID);
            }

        }
        /// <summary>
        /// トレースの実行スレッド
        /// </summary>
        /// <param name="targetServoInfo">対象のサーボ情報</param>
        /// <param name="traceType">収拾方法</param>
        private void TraceExecuteThread(ItemServoInfo targetServoInfo, MaTraceType traceType)
        {
            UInt32 result = 0;
            bool bFirst = true;

            // All device work for this run happens between YeDaoInitializeIF and YeDaoTerminateIF
            // on this worker thread.
            this._functionServo.YeDaoInitializeIF();
            while (true)
            {
                // Each round resets TraceResult, marks the run active, and then stores the round's
                // result code where TraceEnd reads it.
                targetServoInfo.TraceResult = 0;
                targetServoInfo.RunTrace = true;
                result = this.ExecuteTraceStart(targetServoInfo, traceType, bFirst);
                targetServoInfo.TraceResult = result;
                // A single trace ends after one round. A repeated trace continues while rounds
                // return 5 and no cancel is pending. On exit the trace is aborted on the first
                // target axis, and a pending cancel turns the result into 7. A cancel already
                // consumed by CheckCancelMode has cleared the flag but left 7 as the round's
                // result.
                if (traceType.Equals(MaTraceType.Single) || targetServoInfo.TraceCancel == 1 || result != 5)
                {
                    _functionServo.YeMaTraceAbortTraceIF(targetServoInfo.TraceSetting.TargetAxesInfo[0].AxisComponentId);
                    if (targetServoInfo.TraceCancel == 1)
                    {
                        targetServoInfo.TraceResult = 7;
                    }
                    break;
                }
                // Later rounds skip SetParameter and start the device with trace type 2.
                bFirst = false;
            }
            this._functionServo.YeDaoTerminateIF();
            // Clears the cancel flag, so a later StartTraceSW begins without a stale request.
            targetServoInfo.TraceCancel = 0;
        }
        /// <summary>
        /// トレースの実行
        /// </summary>
        /// <param name="targetServoInfo">対象のサーボ情報</param>
        /// <param name="traceType">収拾方法</param>
        /// <param name="bFirst">１回目かどうか</param>
        /// <returns>5:成功、それ以外:失敗</returns>
        private UInt32 ExecuteTraceStart(ItemServoInfo targetServoInfo, MaTraceType traceType, bool bFirst)
        {

            // Returns 5 on success; 6 when conditions could not be set or a coin time could not be
            // read; otherwise the code from SetTriggerWait or TraceDataTrans.
            UInt32 result1 = 0;
            short nTraceType = 0;
            if (bFirst)
            {
                if (!this.SetParameter(targetServoInfo))
                {
                    result1 = 6;
                }
            }

            if (result1 == 0)
            {

                // The first round of a repeated trace uses type 1, later rounds use 2, and a
                // single trace uses 0. The Single test adds nothing beyond the Succession test.
                if (!traceType.Equals(MaTraceType.Single) && traceType.Equals(MaTraceType.Succession))
                {
                    if (bFirst)
                    {
                        nTraceType = 1;
                    }
                    else
                    {
                        nTraceType = 2;
                    }
                }
                else
                {
                    nTraceType = 0;
                }

                result1 = this.SetTriggerWait(targetServoInfo, nTraceType);
                if (result1 == 5)
                {
                    DateTime dtNow = DateTime.Now;
                    // The record time uses the format 'yyyy/MM/dd HH:mm:ss'. It is stored before
                    // the transfer and later copied into the record's DateTime.
                    targetServoInfo.TraceSetting.RecDateTime = dtNow.ToString("yyyy/MM/dd HH:mm:ss");
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        _eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs { ServoCompID = targetServoInfo.ServoComponentID, status = MaTraceStatus.ENDOFEXECUTE_TRACE });
                    }));
                    result1 = this.TraceDataTrans(targetServoInfo);
                    if (result1 == 5)
                    {
                        // One coin time per target axis is read by device address through the
                        // first target axis. A failed read sets 6 and stops, leaving only the
                        // values read so far. The list becomes the option values that
                        // CreateMaFiledata writes.
                        List<uint> listCoinDatas = new List<uint>();
                        foreach (TraceAxisInfo axis_info in targetServoInfo.TraceSetting.TargetAxesInfo)
                        {
                            UInt32 coinTime = 0;
                            if (_functionServo.YeMaTraceGetCoinTimeIF(targetServoInfo.TraceSetting.TargetAxesInfo[0].AxisComponentId, axis_info.AxisExAddr, ref coinTime) != 1)
                            {
                                result1 = 6;
                                break;
                            }
                            listCoinDatas.Add(coinTime);
                        }
                        targetServoInfo.TraceSetting.DataOption.lValueList = listCoinDatas;

                        // A repeated trace publishes each round's record straight away, built on
                        // the UI thread with samples, and then reports waiting. A single trace is
                        // reported later by TraceEnd.
                        if (traceType.Equals(MaTraceType.Succession))
                        {
                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    MaTraceFileData data = new MaTraceFileData();
                                    if (!this.CreateMaFiledata(targetServoInfo, ref data, true))
                                    {
                                        _eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs { ServoCompID = targetServoInfo.ServoComponentID, status = MaTraceStatus.FAILURE_TRACE });
                                        return;
                                    }

                                    _eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs { ServoCompID = targetServoInfo.ServoComponentID, status = MaTraceStatus.CONTINUOUS_TRACE });
                                    //  波形描画を同期にするかどうかのフラグ
                                    _eventAggregator.GetEvent<SetTraceDataEvent>().Publish(new SetTraceDataArgs { ServoCompID = targetServoInfo.ServoComponentID, data = data ,WithoutAWavesheet = true});
                                }));

                            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    _eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs { ServoCompID = targetServoInfo.ServoComponentID, status = MaTraceStatus.WAIT_TRACE });
                                }));
                            // Pauses about one second, in ten 100 ms steps, before the next round
                            // starts.
                            for (int n = 0; n < 10; n++)
                            {
                                System.Threading.Thread.Sleep(100);
                            }
                        }

                    }
                }
            }
            return result1;
        }
        /// <summary>
        /// トレース条件の設定
        /// </summary>
        /// <param name="targetServoInfo">対象のサーボ情報</param>
        /// <returns>true:成功、false:失敗</returns>
        private bool SetParameter(ItemServoInfo targetServoInfo)
        {
            // Builds the trace condition from TraceSetting and sends it through the first target
            // axis. IsTrigger is set whatever the send returns; SetTriggerWait uses it to choose
            // the first status it shows.
            bool ret = true;

            EvlavanServoTRACE_CONDITION_EX condition_ex = new EvlavanServoTRACE_CONDITION_EX();

            EvlavanServoMEASUREAXIS_INFO measureInfo = new EvlavanServoMEASUREAXIS_INFO();


            ushort requestSamplingNo = 0;


            // Trigger axes and target flags use AxisNo, the position in the reserved list, not the
            // device address.
            measureInfo.MaxAxisCount = (ushort)targetServoInfo.ReserveAxesInfo.Count;

            if (targetServoInfo.TraceSetting.TriggerA.Axis != null)
            {
                measureInfo.TriggerAxis_Index = targetServoInfo.TraceSetting.TriggerA.Axis.AxisNo;
            }

            if (targetServoInfo.TraceSetting.TriggerB.Axis != null)
            {
                measureInfo.TriggerAxis2_Index = targetServoInfo.TraceSetting.TriggerB.Axis.AxisNo;
            }

            for (int i = 0; i < targetServoInfo.TraceSetting.TargetAxesInfo.Count; i++)
            {
                // Each target axis is marked by its AxisNo with the value 2 in the measure check
                // array; untargeted axes keep their default.
                measureInfo.check[targetServoInfo.TraceSetting.TargetAxesInfo[i].AxisNo] = 2;
            }

            List<TraceDataPrm> listAnalogPrm = new List<TraceDataPrm>();
            List<TraceDataPrm> listIOPrm = new List<TraceDataPrm>();
            foreach (TraceDataPrm prm in targetServoInfo.TraceSetting.TargetParamInfo)
            {
                if (prm.PrmType.Equals(TracePrmType.Analog))
                {
                    listAnalogPrm.Add(prm);
                }
                else if (prm.PrmType.Equals(TracePrmType.IO))
                {
                    listIOPrm.Add(prm);
                }
            }

            // Analog parameters fill trace1 to trace4 in TargetParamInfo order, and IO parameters
            // fill io_trace1 to io_trace4; unused slots get 32767. With two analog parameters,
            // trace3 and trace4 are 32767. Parameters beyond the fourth of a type are not sent.
            condition_ex.trace1 = 32767;
            if (1 <= listAnalogPrm.Count)
            {
                condition_ex.trace1 = listAnalogPrm[0].Id;
            }

            condition_ex.trace2 = 32767;
            if (2 <= listAnalogPrm.Count)
            {
                condition_ex.trace2 = listAnalogPrm[1].Id;
            }

            condition_ex.trace3 = 32767;
            if (3 <= listAnalogPrm.Count)
            {
                condition_ex.trace3 = listAnalogPrm[2].Id;
            }

            condition_ex.trace4 = 32767;
            if (4 <= listAnalogPrm.Count)
            {
                condition_ex.trace4 = listAnalogPrm[3].Id;
            }

            condition_ex.io_trace1 = 32767;
            if (1 <= listIOPrm.Count)
            {
                condition_ex.io_trace1 = listIOPrm[0].Id;
            }

            condition_ex.io_trace2 = 32767;
            if (2 <= listIOPrm.Count)
            {
                condition_ex.io_trace2 = listIOPrm[1].Id;
            }

            condition_ex.io_trace3 = 32767;
            if (3 <= listIOPrm.Count)
            {
                condition_ex.io_trace3 = listIOPrm[2].Id;
            }

            condition_ex.io_trace4 = 32767;
            if (4 <= listIOPrm.Count)
            {
                condition_ex.io_trace4 = listIOPrm[3].Id;
            }

            bool bExecExCondTrigger = false;

            // サンプリング周期
            condition_ex.period = (UInt16)targetServoInfo.TraceSetting.SettingCycle;

            //データ長
            condition_ex.size = (UInt16)(targetServoInfo.TraceSetting.DataLength);

            // 複合トリガ
            condition_ex.multi_trg = (UInt16)targetServoInfo.TraceSetting.TriggerCondition;


            // The pre-trigger count is TriggerPri taken as a percentage of the requested sample
            // count. For example, 25 with 1000 samples gives 250.
            condition_ex.pre_trig = (UInt16)(((targetServoInfo.TraceSetting.TriggerPri) * (targetServoInfo.TraceSetting.ReqSamplingCount)) / 100);

            if (targetServoInfo.TraceSetting.TriggerA.Axis != null)
            {
                // A trigger counts once its axis is set. ConvertTrgSelId maps its parameter
                // against the slots filled above, so the trace slots must be set before this step.
                UInt16 trgid = ConvertTrgSelId(targetServoInfo.TraceSetting.TriggerA.Prm, condition_ex);
                condition_ex.trg_sel = trgid;
                condition_ex.trg_level = targetServoInfo.TraceSetting.TriggerA.Level;
                condition_ex.trg_edge = (UInt16)targetServoInfo.TraceSetting.TriggerA.EdgeType;
                bExecExCondTrigger = true;
            }
            if (targetServoInfo.TraceSetting.TriggerB.Axis != null)
            {
                UInt16 trgid = ConvertTrgSelId(targetServoInfo.TraceSetting.TriggerB.Prm, condition_ex);
                condition_ex.trg_sel2 = trgid;
                condition_ex.trg_level2 = targetServoInfo.TraceSetting.TriggerB.Level;
                condition_ex.trg_edge2 = (UInt16)targetServoInfo.TraceSetting.TriggerB.EdgeType;
                bExecExCondTrigger = true;

            }
            // The sample request is the requested count multiplied by the numeric data length,
            // narrowed to UInt16.
            requestSamplingNo = (UInt16)(targetServoInfo.TraceSetting.ReqSamplingCount * (condition_ex.size));

            if (_functionServo.YeMaTraceSetTraceSetupIF(targetServoInfo.TraceSetting.TargetAxesInfo[0].AxisComponentId, ref condition_ex, ref measureInfo, requestSamplingNo) != 1)
            {

                ret = false;
            }

            targetServoInfo.IsTrigger = bExecExCondTrigger;

            return ret;
        }

        private ushort ConvertTrgSelId(TraceDataPrm trgPrm, EvlavanServoTRACE_CONDITION_EX traceCondition)
        {
            // Returns the slot that holds the trigger parameter: 1 to 4 for analog, 101 to 104 for
            // IO, or 0 when no slot holds it. For example, an IO parameter in io_trace3 gives 103.
            // This numbering matches the trigger object values that CreateMaFiledata writes.
            ushort trgSelid = 0;
            if (trgPrm.PrmType.Equals(TracePrmType.Analog))
            {
                if (traceCondition.trace1 != 32767 && traceCondition.trace1 == trgPrm.Id)
                    trgSelid = 1;
                else if (traceCondition.trace2 != 32767 && traceCondition.trace2 == trgPrm.Id)
                    trgSelid = 2;
                else if (traceCondition.trace3 != 32767 && traceCondition.trace3 == trgPrm.Id)
                    trgSelid = 3;
                else if (traceCondition.trace4 != 32767 && traceCondition.trace4 == trgPrm.Id)
                    trgSelid = 4;
            }
            else if (trgPrm.PrmType.Equals(TracePrmType.IO))
            {
                if (traceCondition.io_trace1 != 32767 && traceCondition.io_trace1 == trgPrm.Id)
                    trgSelid = 101;
                else if (traceCondition.io_trace2 != 32767 && traceCondition.io_trace2 == trgPrm.Id)
                    trgSelid = 102;
                else if (traceCondition.io_trace3 != 32767 && traceCondition.io_trace3 == trgPrm.Id)
                    trgSelid = 103;
                else if (traceCondition.io_trace4 != 32767 && traceCondition.io_trace4 == trgPrm.Id)
                    trgSelid = 104;
            }

            return trgSelid;

        }

        /// <summary>
        /// トリガの設定
        /// </summary>
        /// <param name="targetServoInfo">対象のサーボ情報</param>
        /// <param name="nTraceType">トレースの種類</param>
        /// <returns>5:成功、2:失敗、7:キャンセル</returns>
        private uint SetTriggerWait(ItemServoInfo targetServoInfo, short nTraceType)
        {
            // Returns 2 when the start or a status poll fails, 7 when a cancel is found, and 5
            // once the device reports status 2.
            uint ret = 0;
            UInt32 taskStatus = 0;

            if (!this.StartTraceStandard(targetServoInfo, nTraceType))
            {
                return 2;
            }

            // With a trigger configured, the UI shows the waiting-for-trigger status. Without one,
            // it shows the trigger as detected straight away.
            if (targetServoInfo.IsTrigger)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                   {
                                       _eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs { ServoCompID = targetServoInfo.ServoComponentID, status = MaTraceStatus.WAIT_TRIGGER });
                                   }));
            }
            else
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                                   {
                                       _eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs { ServoCompID = targetServoInfo.ServoComponentID, status = MaTraceStatus.DETECT_TRIGGER });
                                   }));
            }
            bool emerg = false;
            // Polls with no delay, checking for a cancel both before and after each status read. A
            // cancel aborts the trace and clears the flag inside CheckCancelMode.
            do
            {
                if (!this.CheckCancelMode(targetServoInfo))
                {
                    ret = 7;
                    return ret;
                }

                if (_functionServo.YeMaTraceStartTraceCompleteIF(targetServoInfo.TraceSetting.TargetAxesInfo[0].AxisComponentId, ref taskStatus) != 1)
                {
                    ret = 2;
                    return ret;
                }

                if (!this.CheckCancelMode(targetServoInfo))
                {
                    ret = 7;
                    return ret;
                }

                // Status 42 is reported as a detected trigger once per wait; emerg stops the
                // report from repeating.
                if (taskStatus == 42 && !emerg)//波形計測中止状態
                {
                    emerg = true;
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        _eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs { ServoCompID = targetServoInfo.ServoComponentID, status = MaTraceStatus.DETECT_TRIGGER });
                    }));
                }

            } while (taskStatus != 2);//正常完了
            // Completion is reported here, and ExecuteTraceStart reports it again before the
            // transfer.
            ret = 5;
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                _eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs { ServoCompID = targetServoInfo.ServoComponentID, status = MaTraceStatus.ENDOFEXECUTE_TRACE });
            }));

            return ret;
        }
        /// <summary>
        /// 汎用トレースの開始
        /// </summary>
        /// <param name="targetServoInfo">対象のサーボ情報</param>
        /// <param name="nTraceType">トレースの種類</param>
        /// <returns>true:成功、false:失敗</returns>
        private bool StartTraceStandard(ItemServoInfo targetServoInfo, short nTraceType)
        {
            // Starts the trace on the first target axis with the trace type that ExecuteTraceStart
            // chose.
            bool ret = true;
            if (_functionServo.YeMaTraceStartTraceIF(targetServoInfo.TraceSetting.TargetAxesInfo[0].AxisComponentId, (UInt16)nTraceType) != 1)
            {
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// トレースモードのキャンセルチェック
        /// </summary>
        /// <param name="targetServoInfo">対象のサーボ情報</param>
        /// <returns>
        ///  true  : キャンセル要求なし 
        ///  false : キャンセル要求あり（トレースを中止した）
        ///  </returns>
        private bool CheckCancelMode(ItemServoInfo targetServoInfo)
        {
            // Consumes a pending cancel: it aborts the trace on the first target axis, clears the
            // flag and returns false. With no cancel pending it returns true.
            bool result1 = true;
            if (targetServoInfo.TraceCancel == 1)
            {
                this._functionServo.YeMaTraceAbortTraceIF(targetServoInfo.TraceSetting.TargetAxesInfo[0].AxisComponentId);
                targetServoInfo.TraceCancel = 0;
                result1 = false;
            }
            return result1;
        }
        /// <summary>
        /// 波形データ取得
        /// </summary>
        /// <param name="targetServoInfo">対象のサーボ情報</param>
        /// <returns>5:成功、それ以外:失敗</returns>
        private UInt32 TraceDataTrans(ItemServoInfo targetServoInfo)
        {
            UInt32 result = 0;

            // Samples are transferred first. User parameters are read only when that step returns
            // 5, and their result then becomes the round's result.
            result = this.TransTraceData(targetServoInfo);
            if (result == 5)
            {
                result = this.TransUserPrmData(targetServoInfo);
            }

            return result;
        }
        /// <summary>
        /// トレース結果の取得
        /// </summary>
        /// <param name="targetServoInfo">対象のサーボ情報</param>
        /// <returns>5:成功、2:失敗</returns>
        private UInt32 TransTraceData(ItemServoInfo targetServoInfo)
        {
            UInt16 dataSize = 0;

            EvlavanServoMONITOR_STATUS monitor = new EvlavanServoMONITOR_STATUS();

            // Each item reads DataSize samples per axis, and this same count sizes every buffer
            // below.
            dataSize = (UInt16)targetServoInfo.TraceSetting.DataSize;
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                _eventAggregator.GetEvent<SetTraceStatusEvent>().Publish(new SetTraceStatusArgs { ServoCompID = targetServoInfo.ServoComponentID, status = MaTraceStatus.TRANS_DATA });
            }));
            // 波形データ取得（IF）の実行
            if (_functionServo.YeMaTraceTransferTraceDataIF(targetServoInfo.TraceSetting.TargetAxesInfo[0].AxisComponentId, false) != 1)
            {
                return 2;
            }
            // 応答監視
            do
            {
                // Polls the transfer status with no delay. Status 2 ends the wait, 0 or 1 keeps
                // polling, and any other status fails with 2.
                _functionServo.YeMaTraceTransferTraceDataMonitorIF(targetServoInfo.TraceSetting.TargetAxesInfo[0].AxisComponentId, ref monitor);
                if (monitor.execute_status == 2)
                {
                    break;
                }
                if (monitor.execute_status == 0 || monitor.execute_status == 1)// 処理中の場合は、次の周期を待つ
                {
                    continue;
                }
                return 2;
            } while (true);


            // Parameters are split by type in TargetParamInfo order, so the nth analog item is
            // read from slot n and the nth IO item from slot 100 + n, matching SetParameter.
            List<TraceDataPrm> analogPrms = new List<TraceDataPrm>();
            List<TraceDataPrm> iOPrms = new List<TraceDataPrm>();
            foreach (TraceDataPrm prm in targetServoInfo.TraceSetting.TargetParamInfo)
            {
                if (prm.PrmType.Equals(TracePrmType.Analog))
                {
                    analogPrms.Add(prm);
                }
                else if (prm.PrmType.Equals(TracePrmType.IO))
                {
                    iOPrms.Add(prm);
                }
            }

            int n = 0;
            foreach (TraceAxisInfo ti in targetServoInfo.TraceSetting.TargetAxesInfo)
            {
                UInt16 no = 1;
                foreach (TraceDataPrm tp in analogPrms)
                {
                    double[] tTraceBuf = new Double[dataSize];
                    if (_functionServo.YeMaTraceGetTraceDataIF(targetServoInfo.TraceSetting.TargetAxesInfo[0].AxisComponentId, no++, ti.AxisExAddr, ref tTraceBuf) != 1)
                    {
                        return 2;
                    }

                    // On the first target axis, each item's point lists are reset to 16 empty
                    // lists, one per device address. Later axes append into their own address row.
                    if (n == 0)
                    {
                        tp.Point.Xs.Clear();
                        tp.Point.Ys.Clear();
                        for (int i = 0; i < 16; i++)
                        {
                            tp.Point.Xs.Add(new List<double>());
                            tp.Point.Ys.Add(new List<double>());
                        }
                    }
                    for (int j = 0; j < dataSize; j++)
                    {
                        tp.Point.Ys[ti.AxisExAddr].Add(tTraceBuf[j]);
                        // X is the sample index times SamplingCycle times SettingCycle. With 125
                        // and 2, sample 3 sits at 750.
                        double xvaule = (j * targetServoInfo.TraceSetting.SamplingCycle * targetServoInfo.TraceSetting.SettingCycle);
                        tp.Point.Xs[ti.AxisExAddr].Add(xvaule);
                    }
                    // For series IDs below 10, at most three analog items are read. After slot 3
                    // the counter has moved to 4 and the loop stops, so a fourth item keeps its
                    // previous points.
                    if (no == 4 && targetServoInfo.SeriesID < 10)
                    {
                        break;
                    }
                }
                n++;
            }

            n = 0;
            foreach (TraceAxisInfo ti in targetServoInfo.TraceSetting.TargetAxesInfo)
            {
                // IO items use slots starting at 101, and the same limit stops after slot 103 for
                // series IDs below 10.
                UInt16 no = 101;
                foreach (TraceDataPrm tp in iOPrms)
                {
                    double[] tTraceBuf = new Double[dataSize];
                    if (_functionServo.YeMaTraceGetTraceDataIF(targetServoInfo.TraceSetting.TargetAxesInfo[0].AxisComponentId, no++, ti.AxisExAddr, ref tTraceBuf) != 1)
                    {
                        return 2;
                    }
                    if (n == 0)
                    {
                        tp.Point.Xs.Clear();
                        tp.Point.Ys.Clear();
                        for (int i = 0; i < 16; i++)
                        {
                            tp.Point.Xs.Add(new List<double>());
                            tp.Point.Ys.Add(new List<double>());
                        }
                    }
                    for (int j = 0; j < dataSize; j++)
                    {
                        tp.Point.Ys[ti.AxisExAddr].Add(tTraceBuf[j]);
                        double xvaule = (j * targetServoInfo.TraceSetting.SamplingCycle * targetServoInfo.TraceSetting.SettingCycle);
                        tp.Point.Xs[ti.AxisExAddr].Add(xvaule);
                    }
                    if (no == 104 && targetServoInfo.SeriesID < 10)
                    {
                        break;
                    }
                }
                n++;
            }
            // 5 means every requested item was read for every target axis.
            return 5;
        }

        /// <summary>
        ///ユーザーパラメータの取得
        /// </summary>
        /// <param name="targetServoInfo">対象のサーボ情報</param>
        ///<returns>5:成功、0:失敗</returns>
        private UInt32 TransUserPrmData(ItemServoInfo targetServoInfo)
        {
            // Returns 5 only when both the ID step and the value step report 1; otherwise it
            // returns 0.
            UInt32 result1 = 0;
            if (GetPrmID(targetServoInfo) == 1 && GetPrmVal(targetServoInfo) == 1)
            {
                result1 = 5;
            }
            return result1;
        }
        /// <summary>
        ///ユーザーパラメータIDの取得
        /// </summary>
        /// <param name="targetServoInfo">対象のサーボ情報</param>
        ///<returns>1:成功、それ以外:失敗</returns>
        private UInt32 GetPrmID(ItemServoInfo targetServoInfo)
        {
            // Rebuilds UserPrmInfo on every target axis from the device's parameter list. A failed
            // count or ID-list read stops all axes. A failed info read stops only the current
            // axis. result1 holds the code of the last call made, so a null or empty axis list
            // returns 0.
            UInt32 result1 = 0;
            List<TraceAxisInfo> taxisinfo = targetServoInfo.TraceSetting.TargetAxesInfo;
            if (taxisinfo != null)
            {
                UInt32 ErrorCode = 0;
                UInt16 PrmNo = 0;
                foreach (TraceAxisInfo ti in taxisinfo)
                {
                    UInt32 compID = ti.AxisComponentId;
                    result1 = _functionServo.YeGetPrmNumberIF(compID, ref PrmNo);
                    if (result1 != 1)
                    {
                        _functionServo.YeGetLastErrorIF(ref ErrorCode);
                        _errorService.SetError(compID, ErrorCode);
                        break;
                    }
                    else
                    {
                        UInt32[] PrmIDList = new UInt32[PrmNo];
                        result1 = _functionServo.YeGetPrmIdListIF(compID, ref PrmIDList);
                        if (result1 != 1)
                        {
                            _functionServo.YeGetLastErrorIF(ref ErrorCode);
                            _errorService.SetError(compID, ErrorCode);
                            break;
                        }

                        ti.UserPrmInfo = new List<UserPrmItem>();
                        foreach (UInt32 obj in PrmIDList)
                        {
                            EvlavanServoPRMINFO prminfo = new EvlavanServoPRMINFO();
                            result1 = _functionServo.YeGetPrmInfoIF(compID, obj, ref prminfo);
                            if (result1 != 1)
                            {
                                _functionServo.YeGetLastErrorIF(ref ErrorCode);
                                _errorService.SetError(compID, ErrorCode);
                                break;
                            }
                            else
                            {
                                // A parameter is kept when three things hold: its edit type is not
                                // 100, its access level shares a bit with the axis's level, and
                                // its ID lies outside the excluded range. For example, access
                                // level 3 passes axis level 1, while level 2 does not.
                                if (prminfo.edit_type != 100 && (prminfo.access_level & ti.AccessLevel) != 0)
                                {
                                    if ((prminfo.id < SAFETY_PARAMETERID_FIRST) || (prminfo.id > SAFETY_PARAMETERID_END))
                                    {
                                        // The parameter number is 'Pn' plus three hex digits of
                                        // the ID, the form that ConvertMaFiledata and
                                        // ConvertStdFileInfo also use.
                                        ti.UserPrmInfo.Add(new UserPrmItem { No = "Pn" + obj.ToString("X3"), PrmID = obj, Size = prminfo.size, DispType = prminfo.disp_type });
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result1;
        }
        /// <summary>
        ///ユーザーパラメータ値の取得
        /// </summary>
        /// <param name="targetServoInfo">対象のサーボ情報</param>
        ///<returns>1:成功</returns>
        private UInt32 GetPrmVal(ItemServoInfo targetServoInfo)
        {
            // Reads values axis by axis using each axis's own parameter IDs, and stops at the
            // first axis whose read does not return 1.
            UInt32 result1 = 0;
            foreach (TraceAxisInfo ti in targetServoInfo.TraceSetting.TargetAxesInfo)
            {
                if (ReadServoValue(ti.AxisComponentId, ti.UserPrmInfo.Select(x => x.PrmID).ToArray(), ti.UserPrmInfo) != 1)
                {
                    break;
                }
            }
            result1 = 1;
            return result1;
        }

        private UInt32 ReadServoValue(UInt32 compornentId, UInt32[] paramIDList, List<UserPrmItem> valueInfo)
        {
            // Reads all listed parameter values in one batch and writes them into the matching
            // UserPrmItem entries. An empty ID list returns 1 straight away.
            uint result = 1;
            uint ErrorCode = 0;

            int num = 0;
            UInt16 bloop = 1;
            UInt16 pNum = 0;


            IntPtr pPrmVals = new IntPtr();
            IntPtr pPrm = new IntPtr();
            num = paramIDList.Length;
            if (num < 1)
            {
                return result;
            }
            EvlavanServoMONITOR_STATUS monitor = new EvlavanServoMONITOR_STATUS();
            EvlavanServoPRMVALUEINFO[] PrmValueInfo = new EvlavanServoPRMVALUEINFO[num];
            for (int i = 0; i < num; i++)
            {
                PrmValueInfo[i] = new EvlavanServoPRMVALUEINFO();
            }

            // A failed batch start gives 2 and skips polling, but the copy below still runs.
            result = _functionServo.YeGetPrmValueBatchIF(compornentId, (UInt16)SigmaFuncExecuteID.TRACE, 0, 0, (UInt16)num, ref paramIDList, ref pPrmVals, ref pPrm);
            if (result != 1)
            {
                result = 2;
            }
            else
            {
                // Polls the batch. Status 0 or 1 keeps polling, and 2 or 18 ends it. Any other
                // status ends with result 0 after a communication error is reported. A failed poll
                // call ends with 2 and reports the last error.
                while (bloop != 0)
                {
                    monitor = null;
                    monitor = new EvlavanServoMONITOR_STATUS();
                    result = _functionServo.YeGetPrmValueBatchCompleteIF(compornentId, (UInt16)SigmaFuncExecuteID.TRACE, ref monitor, ref pNum);
                    if (result != 1)
                    {
                        bloop = 0;
                        result = 2;
                        _functionServo.YeGetLastErrorIF(ref ErrorCode);
                        _errorService.SetError(compornentId, ErrorCode);
                    }
                    else
                    {
                        uint temp = monitor.execute_status;
                        switch (temp)
                        {
                            case 0:	//ポーリング継続
                            case 1:	//ポーリング継続
                                bloop = 1;
                                break;
                            case 2:	//ポーリング終了
                            case 18:	//ポーリング終了
                                bloop = 0;
                                break;
                            default: //それ以外はエラー終了
                                bloop = 0;
                                result = 0;
                                _errorService.SetCommStatusError(compornentId, (ExcutiveStatus)monitor.execute_status);
                                break;
                        }
                    }
                }
            }

            // Copies the values from the returned buffers into PrmValueInfo, in request order.
            _functionServo.YeGetPrmValueBatchCopyIF(pPrmVals, pPrm, ref PrmValueInfo);

            int tempNum = 0;

            // Status 2 means every value is valid. Otherwise only the values before the parameter
            // named by monitor.data are taken: IDs 0x100, 0x101 and 0x102 with monitor.data 0x102
            // give two values. If no ID matches, all values are taken.
            if (monitor.execute_status == 2)
            {
                tempNum = num;
            }
            else
            {
                for (int j = 0; j < num; j++)
                {
                    if (paramIDList[j] == monitor.data)
                    {
                        break;
                    }
                    tempNum++;
                }
            }

            for (int j = 0; j < tempNum; j++)
            {
                // Values are matched back to items by parameter ID, so the order of the item list
                // does not matter.
                UserPrmItem info2 = valueInfo.FirstOrDefault(x => x.PrmID == paramIDList[j]);
                if (info2 != null)
                {
                    info2.Value = PrmValueInfo[j].lValue;
                }
            }

            if (PrmValueInfo != null)
                PrmValueInfo = null;

            return result;

        }

        #region IDisposable Support
        /// <summary>
        /// Guards against unsubscribing more than once.
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// 解放処理を実装
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Unsubscribes TraceEnd on the first call, and later calls do nothing. There is no
            // finalizer, so without Dispose the strong subscription from the constructor keeps
            // this model reachable from the event aggregator.
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    _eventAggregator.GetEvent<TraceEndEvents>().Unsubscribe(TraceEnd);
                }

                this.disposedValue = true;
            }
        }
        /// <summary>
        /// IDisposableの実装
        /// </summary>
        public void Dispose()
        {
            // Always passes true, so the managed unsubscribe runs.
            this.Dispose(true);
        }
        #endregion

        #endregion
    }
}
