/*
 * Holds the IO signal state for one or more servo axis components and moves it between the servo
 * function interface, the parameter model and the grid screens. The load methods query the servo
 * function for parameter ids, parameter info and monitor tables, and keep per-component lists that
 * are indexed in step with ComponentIdList. The update methods pack the row settings in
 * IOSignalStatusList and the other-station lists into nibble or field values inside parameter
 * values, then hand those values to the observable parameter model through AssistantChangeAxisVal.
 * The display methods decode raw monitor status words into on/off text, and the empty virtual
 * hooks let derived classes start and stop monitoring and forced-output mode. A load method must
 * run before any update method, because the update methods only touch parameters that a load has
 * placed in ParamEditValueList.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Modules.IOSignal.Properties;

namespace NorroBex.Modules.IOSignal.DataItem
{
    /// <summary>
    /// IO信号情報格納
    /// </summary>
    public class IOSignalData
    {
        /// <summary>
        /// ロード正常
        /// </summary>
        public const uint LoadOK = 0;

        /// <summary>
        /// ロード異常
        /// </summary>
        public const uint LoadERR = 1;

        /// <summary>
        /// サーボ機能開始完了
        /// </summary>
        public const uint FunctionServoOK = 1;

        /// <summary>
        /// サーボ機能開始失敗
        /// </summary>
        public const uint FunctionServoNG = 0;

        /// <summary>
        /// サーボ機能
        /// </summary>
        protected readonly IFunctionServo _functionServo;

        /// <summary>
        /// 製品情報サービス
        /// </summary>
        protected readonly IProductInfoService _productInfoService;

        /// <summary>
        /// 製品構成サービス
        /// </summary>
        protected readonly IComponentService _componentService;

        /// <summary>
        /// プロセス間通信サービス
        /// </summary>
        protected readonly IInterprocessComService _interprocComService;

        /// <summary>
        /// エラーサービス
        /// </summary>
        protected readonly IErrorService _errorService;

        /// <summary>
        /// パラメータ管理
        /// </summary>
        public List<List<ItemParameterEditValue>> ParamEditValueList;

        /// <summary>
        /// パラメータ操作管理
        /// </summary>
        private IObservableParameterModel _oparameterModel;

        /// <summary>
        /// パラメータ管理editgridviewmodel
        /// </summary>
        private IParameterEditGridViewModel _parameterEditGridViewModel;

        /// <summary>
        /// IO信号パラメータ情報
        /// </summary>
        public List<EvlavanServoPRMINFO> ParamInfoList { get; private set; }

        /// <summary>
        /// 入力情報リスト
        /// </summary>
        public List<EvlavanServoINPUTLIST> InputList { get; set; }

        /// <summary>
        /// 出力情報リスト
        /// </summary>
        public List<EvlavanServoOUTPUTLIST> OutputList { get; set; }

        /// <summary>
        /// 出力物理情報リスト
        /// </summary>
        public List<EvlavanServoOUTPUTPHYSICALINFO> OutputPhysicalInfoList { get; set; }

        /// <summary>
        /// IO信号モニタ情報
        /// </summary>
        public List<List<IOSignaelMoniterData>> monitorInfoList = new List<List<IOSignaelMoniterData>>();

        /// <summary>
        /// IO信号モニタ情報ID
        /// </summary>
        protected List<List<uint>> monitorIdList = new List<List<uint>>();

        /// <summary>
        /// IO検出イベント情報
        /// </summary>
        public EvlavanServoIOCHKLIST[] iocheckInfo;

        /// <summary>
        /// 検出信号数
        /// </summary>
        public ushort IOCheckListNum = 0;

        /// <summary>
        /// 入出力モード
        /// </summary>
        private uint IOMode;

        /// <summary>
        /// IO信号設定情報リスト
        /// </summary>
        public List<IOSignalInfo> IOSignalInfoList { get; private set; }

        /// <summary>
        /// IO信号ステータス情報リスト
        /// </summary>
        public List<IOSignalStatusInfo> IOSignalStatusList { get; private set; }

        /// <summary>
        /// サーボユニットのIDリスト
        /// </summary>
        public List<uint> ServoIdList { get; private set; }

        /// <summary>
        /// サーボ軸のコンポーネントIDリスト
        /// </summary>
        public List<uint> ComponentIdList { get; private set; }

        /// <summary>
        /// IO信号機能IDlist
        /// </summary>
        public List<List<int>> SelectInPutSignal { get; set; }

        /// <summary>
        /// IO信号機能IDlist
        /// </summary>
        public List<List<int>> SelectOutPutSignal { get; set; }

        /// <summary>
        /// 他局IO信号設定情報リスト
        /// </summary>
        public List<IOOtherStationSignalStatusInfo> IOOtherStationSignalStatusList { get; set; }

        /// <summary>
        /// 他局IO信号設定情報リスト
        /// </summary>
        public List<IOOtherStationServoAreaStatusInfo> IOOtherStationServoAreaStatusList { get; set; }

        /// <summary>
        /// 他局IO信号設定情報リスト
        /// </summary>
        public List<IOOtherStationStatusInfo> IOOtherStationStatusList { get; set; }

        /// <summary>
        /// 他局IO信号設定情報リスト
        /// </summary>
        public List<EvlavanServoOTHERSTATIONMONITORLIST> otherStationMonitorList { get; set; }

        /// <summary>
        /// 他局IO信号サーボエリア情報リスト
        /// </summary>
        public List<EvlavanServoOTHERSTATIONMONITORIOLIST> otherStationMonitorIOList { get; set; }

        /// <summary>
        /// 他局IO信号シグナル情報リスト
        /// </summary>
        public List<EvlavanServoOTHERSTATIONMONITORSIGNALLIST> otherStationMonitorSignalList { get; set; }

        /// <summary>
        /// 制御方式 ニブルスイッチ
        /// </summary>
        private ushort PRNBL_CTRL_METHOD = 251;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">DIコンテナ</param>
        /// <param name="svIdList">サーボのIDリスト</param>
        /// <param name="compIdList">サーボ軸のIDリスト</param>
        /// <param name="_oparamModel"> IObservableParameterModel</param>
        /// <param name="_pamEditGridViewModel">IParameterEditGridViewModel</param>
        /// <param name="IOMode">入出力モード</param>
        public IOSignalData(IUnityContainer container, List<uint> svIdList, List<uint> compIdList, IObservableParameterModel _oparamModel, IParameterEditGridViewModel _pamEditGridViewModel, uint IOMode)
        {
            // Both id lists are kept by reference and are not copied. Every per-component list
            // built here and in the load methods is indexed by position in ComponentIdList.
            ServoIdList = svIdList;
            ComponentIdList = compIdList;
            // The five services are resolved from the container once, here. Resolve throws when a
            // type is not registered, so construction fails instead of leaving a service null.
            _functionServo = container.Resolve<IFunctionServo>();
            _productInfoService = container.Resolve<IProductInfoService>();
            _interprocComService = container.Resolve<IInterprocessComService>();
            _componentService = container.Resolve<IComponentService>();
            _errorService = container.Resolve<IErrorService>();

            // These lists start empty. ParamInfoList is refilled by the load methods.
            // IOSignalInfoList and IOSignalStatusList are only created here, so they must be given
            // one entry per grid row before the Update methods index them by row.
            ParamInfoList = new List<EvlavanServoPRMINFO>();
            IOSignalInfoList = new List<IOSignalInfo>();
            IOSignalStatusList = new List<IOSignalStatusInfo>();
            // The parameter model is the only path through which the Update methods write values.
            // Each write goes through AssistantChangeAxisVal and is keyed by component id and
            // parameter id.
            _oparameterModel = _oparamModel;
            _parameterEditGridViewModel = _pamEditGridViewModel;
            //パラメータ設定値保存
            ParamEditValueList = new List<List<ItemParameterEditValue>>();
            // One empty list object is added once per component, so every slot first refers to the
            // same instance. LoadParameter and LoadParameterForOtherStation give each slot a list
            // of its own. Until one of them runs, the Update loops find nothing to write.
            List<ItemParameterEditValue> List = new List<ItemParameterEditValue>();
            for (int i = 0; i < ComponentIdList.Count; i++)
            {
                ParamEditValueList.Add(List);
            }
            // The IO mode decides what the Update methods write: input assignments when it equals
            // IOMode_Info.IN, and output assignments for any other value.
            this.IOMode = IOMode;
        }

        /// <summary>
        /// パラメータ情報ロード
        /// </summary>
        /// <param name="signalIdList"></param>
        /// <returns>ロード結果</returns>
        /// <remarks>機能点id番号</remarks>
        protected uint LoadParameter(List<List<uint>> signalIdList)
        {
            // Components are processed in ComponentIdList order. signalIdList must hold a list at
            // each of these indexes, because signalIdList[servoNum] is read for every parameter
            // that is not a checkbox.
            for (int servoNum = 0; servoNum < ComponentIdList.Count; servoNum++)
            {
                List<ItemParameterEditValue> List = new List<ItemParameterEditValue>();
                //パラメータ最大個数を取得
                uint componentId = 0;
                ushort PrmNumber = 0;
                // A failed count query records the servo's last error against this component and
                // aborts with LoadERR. Slots for earlier components keep their newly loaded lists,
                // and later slots keep their previous contents.
                if (_functionServo.YeGetPrmNumberIF(ComponentIdList[servoNum], ref PrmNumber) != FunctionServoOK)
                {
                    /// 失敗時は、エラー取得
                    _functionServo.YeGetLastErrorIF(ref componentId);
                    _errorService.SetError(ComponentIdList[servoNum], componentId);

                    return LoadERR;
                }

                //パラメータＩＤリストを取得
                uint[] PrmIdList = new uint[PrmNumber];
                // The id list query is skipped when the count is zero. The array then stays empty,
                // the loop below does nothing, and the component ends with an empty edit list.
                if (PrmNumber > 0
                    && _functionServo.YeGetPrmIdListIF(ComponentIdList[servoNum], ref PrmIdList) != FunctionServoOK)
                {
                    /// 失敗時は、エラー取得
                    _functionServo.YeGetLastErrorIF(ref componentId);
                    _errorService.SetError(ComponentIdList[servoNum], componentId);
                    return LoadERR;
                }
                // ParamInfoList is cleared for each component, so after the loop it holds only the
                // matching entries of the last component processed. ParamEditValueList is cleared
                // here and then replaced at the end of this iteration.
                ParamInfoList.Clear();
                ParamEditValueList[servoNum].Clear();
                foreach (uint prm_id in PrmIdList)
                {
                    //パラメータ情報を取得
                    EvlavanServoPRMINFO info = new EvlavanServoPRMINFO();
                    // When one parameter's info cannot be read, the error is recorded and the loop
                    // stops. The parameters gathered so far are still stored, the method moves on
                    // to the next component, and it can still return LoadOK.
                    if (_functionServo.YeGetPrmInfoIF(ComponentIdList[servoNum], prm_id, ref info) != FunctionServoOK)
                    {
                        /// 失敗時は、エラー取得
                        _functionServo.YeGetLastErrorIF(ref componentId);
                        _errorService.SetError(ComponentIdList[servoNum], componentId);
                        break;
                    }
                    // Parameters whose edit_type is 100 are skipped, because the local name marks
                    // that value as the checkbox edit type.
                    int edit_type_CheckBOX = 100;
                    if (info.edit_type != edit_type_CheckBOX)
                    {
                        //リストに追加
                        if (signalIdList[servoNum].Contains(info.id)) //Contains
                        {
                            ParamInfoList.Add(info);

                            ItemParameterEditValue item = new ItemParameterEditValue();
                            // The edit value comes from the parameter model, not from the servo
                            // function, and it replaces the item created on the line above. A null
                            // result leaves the parameter out of the edit list, while its info
                            // stays in ParamInfoList.
                            item = _oparameterModel.AssistantGetParameterInfo(ComponentIdList[servoNum], info.id);

                            if (item != null)
                            {
                                List.Add(item);
                            }
                        }
                    }
                }
                // The slot now refers to this component's own list. The Update methods search that
                // list by ParameterId.
                ParamEditValueList[servoNum] = List;
            }
            return LoadOK;
        }

        /// <summary>
        /// 信号モニタIDロード
        /// </summary>
        protected uint LoadSignalMoniterID(uint idx, ushort io_type)
        {
            // monitorIds and setEditContents stay index-aligned. Each input id gets its monitor
            // name, and each IO-check output gets an empty string; the empty string later selects
            // the ACT monitor type.
            List<uint> monitorIds = new List<uint>();
            List<string> setEditContents = new List<string>();

            //対象信号名の信号モニタIDを取得
            _functionServo.YeMakeMonitorTableIF(ComponentIdList[(int)idx], (ushort)YeServomonIOType.YE_SERVOMON_IO_IN);
            ushort num = 0;
            // A failed count query returns LoadERR without recording an error, whereas the later
            // failures do record one.
            if (_functionServo.YeGetMonitorNumberIF(ComponentIdList[(int)idx], (ushort)YeServomonIOType.YE_SERVOMON_IO_IN, ref num) != FunctionServoOK)
            {
                return LoadERR;
            }

            // With zero inputs the input phase is skipped, and only IO-check outputs can supply
            // monitor ids.
            if (num > 0)
            {
                //入力モニタIDテーブル作成
                EvlavanServoMONINFO[] minfo = new EvlavanServoMONINFO[num];
                for (int i = 0; i < num; i++)
                {
                    minfo[i] = new EvlavanServoMONINFO();
                }

                List<uint> idList = new List<uint>();
                // A failing id lookup stops the collection of inputs. The ids found so far are
                // kept and the method goes on to the IO check tables. Only the monitor name is
                // used from the info fetched here, because full info for every id is fetched again
                // below.
                for (ushort j = 0; j < num; j++)
                {
                    uint id = 0;
                    if (_functionServo.YeGetMonitorIDIF(ComponentIdList[(int)idx], (ushort)YeServomonIOType.YE_SERVOMON_IO_IN, j, ref id) != FunctionServoOK)
                    {
                        break;
                    }
                    idList.Add(id);
                    _functionServo.YeGetMonitorInfoIF(ComponentIdList[(int)idx], id, ref minfo[j]);
                    monitorIds.Add(id);
                    setEditContents.Add(minfo[j].mon_name);

                }
            }

            ////IO検出イベント登録テーブル作成
            _functionServo.YeIOChkBeginIF(ComponentIdList[(int)idx]);
            // The IO check count is written into the shared IOCheckListNum field, and iocheckInfo
            // is replaced. Both therefore reflect the component of the most recent call.
            IOCheckListNum = 0;
            uint componentErrorId = new uint();
            if (_functionServo.YeIOChkGetIONumIF(ComponentIdList[(int)idx], ref IOCheckListNum) != FunctionServoOK)
            {
                /// 失敗時は、エラー取得
                _functionServo.YeGetLastErrorIF(ref componentErrorId);
                // Errors in the IO check steps are recorded against the first component, whichever
                // idx is being loaded.
                _errorService.SetError(ComponentIdList[0], componentErrorId);
                return LoadERR;
            }

            // The array and each of its elements are created before the list call, which fills
            // them through the ref parameter. The count from the previous step sets the array's
            // size.
            iocheckInfo = new EvlavanServoIOCHKLIST[IOCheckListNum];
            for (int index = 0; index < IOCheckListNum; index++)
            {
                iocheckInfo[index] = new EvlavanServoIOCHKLIST();
            }

            if (_functionServo.YeIOChkGetIOListIF(ComponentIdList[(int)idx], IOCheckListNum, ref iocheckInfo) != FunctionServoOK)
            {
                /// 失敗時は、エラー取得
                _functionServo.YeGetLastErrorIF(ref componentErrorId);
                _errorService.SetError(ComponentIdList[0], componentErrorId);
                return LoadERR;
            }

            for (int index = 0; index < IOCheckListNum; index++)
            {
                // Each entry's allocinfo array is sized from the alloc_num that the list call
                // returned, and the alloc-info call below fills it. The list call must therefore
                // come first.
                EvlavanServoALLOCINFO[] alloc_infos = new EvlavanServoALLOCINFO[iocheckInfo[index].alloc_num];
                for (int j = 0; j < iocheckInfo[index].alloc_num; j++)
                {
                    alloc_infos[j] = new EvlavanServoALLOCINFO();
                }
                iocheckInfo[index].allocinfo = alloc_infos;

            }

            if (_functionServo.YeIOChkGetIOAllocInfoIF(ComponentIdList[(int)idx], IOCheckListNum, ref iocheckInfo) != FunctionServoOK)
            {
                /// 失敗時は、エラー取得
                _functionServo.YeGetLastErrorIF(ref componentErrorId);
                _errorService.SetError(ComponentIdList[0], componentErrorId);
                return LoadERR;
            }

            for (int index = 0; index < IOCheckListNum; index++)
            {
                // Only IO check entries of output type add monitor ids. Their empty name makes
                // them ACT items below.
                if (iocheckInfo[index].io_type == (ushort)YeServomonIOType.YE_SERVOMON_IO_OUT)
                {
                    monitorIds.Add(iocheckInfo[index].iomon_id);
                    setEditContents.Add("");
                }
            }

            //IO検出イベントの強制置換が適用している強制出力状態を設定
            if (monitorInfoList[(int)idx].Count > 0)
            {
                foreach (IOSignaelMoniterData inputData in monitorInfoList[(int)idx])
                {
                    for (int index = 0; index < IOCheckListNum; index++)
                    {
                        if (iocheckInfo[index].iomon_id == inputData.id)
                        {
                            // An item whose id matches several check entries keeps the forced_type
                            // of the last match.
                            inputData.ForceType = iocheckInfo[index].forced_type;
                        }
                    }
                }
            }

            // Every collected id gets a fresh info slot. Ids of 0 or uint.MaxValue are not queried
            // and keep the default info. A failed query aborts with LoadERR before anything is
            // appended.
            if (monitorIds.Count > 0)
            {
                //作成
                EvlavanServoMONINFO[] minfo = new EvlavanServoMONINFO[monitorIds.Count];
                for (int i = 0; i < monitorIds.Count; i++)
                {
                    minfo[i] = new EvlavanServoMONINFO();

                }

                //情報取得
                for (ushort j = 0; j < monitorIds.Count; j++)
                {
                    if (uint.MaxValue != monitorIds[j] && monitorIds[j] > 0
                        && _functionServo.YeGetMonitorInfoIF(ComponentIdList[(int)idx], monitorIds[j], ref minfo[j]) != FunctionServoOK)
                    {
                        /// 失敗時は、エラー取得
                        _functionServo.YeGetLastErrorIF(ref componentErrorId);
                        _errorService.SetError(ComponentIdList[0], componentErrorId);
                        return LoadERR;
                    }
                }

                //入力モニタリスト作成
                List<IOSignaelMoniterData> InputMonitorList = new List<IOSignaelMoniterData>();
                for (int i = 0; i < monitorIds.Count; i++)
                {
                    // An empty name produces an ACT item built from the info alone. Any other name
                    // produces a SIGANL item that carries that name.
                    if (setEditContents[i].CompareTo("") == 0)
                    {
                        InputMonitorList.Add(new IOSignaelMoniterData(minfo[i], IOSignaelMoniterData.MonitorType.ACT));
                    }
                    else
                    {
                        InputMonitorList.Add(new IOSignaelMoniterData(minfo[i], IOSignaelMoniterData.MonitorType.SIGANL, setEditContents[i]));
                    }

                    // InputMonitorList starts empty, so InputMonitorList[i] is the item just
                    // added. Items are appended to whatever this index already holds, so calling
                    // again for the same idx adds a second set.
                    monitorInfoList[(int)idx].Add(InputMonitorList[i]);
                }
            }

            // monitorIdList must also already hold a list at idx. It receives the same number of
            // ids, in the same order as the monitor items.
            monitorIdList[(int)idx].AddRange(monitorIds.ToArray());
            return LoadOK;
        }

        /// <summary>
        /// Turns one monitor poll into display data. pMonitorStatus must be index-aligned with
        /// pMonInfoList and at least as long. ACT items get their Status text and are collected in
        /// connectStatusList. SIGANL items go into signalStatusList, keyed by signal name. Both
        /// output collections are cleared first, so they hold only this poll, and an item whose
        /// poll did not complete shows "-".
        /// </summary>
        protected void GetMonitorDispList(List<IOSignaelMoniterData> pMonInfoList, EvlavanServoMONITOR_STATUS[] pMonitorStatus, List<IOSignaelMoniterData> connectStatusList, Dictionary<string, string> signalStatusList, ushort ForceMode = 0)
        {
            connectStatusList.Clear();
            signalStatusList.Clear();

            for (int i = 0; i < pMonInfoList.Count; i++)
            {
                string onOff = "-";
                // Items of neither ACT nor SIGANL type are left out of both outputs.
                if (pMonInfoList[i].Type == IOSignaelMoniterData.MonitorType.ACT)
                {
                    if (pMonitorStatus[i].execute_status == (uint)YeServomonitorExecuteStatus.YE_SERVOMONITOR_COMPLETE)
                    {
                        if (pMonInfoList[i].size != (uint)YeServomonitorSize.YE_SERVOMONITOR_W)
                        {
                            // For sizes other than word, the bit is tested on the full data value.
                            // When ForceMode is nonzero and the item has a forced type, the
                            // IO_FORCEOUT resource text is put in front of the on or off content.
                            pMonInfoList[i].IsHi = ((pMonitorStatus[i].data & (1 << pMonInfoList[i].bit_position)) != 0);
                            if (ForceMode > 0 && pMonInfoList[i].ForceType > 0)
                            {
                                onOff = (pMonInfoList[i].IsHi ? global::NorroBex.Modules.IOSignal.Properties.Resources.IO_FORCEOUT + pMonInfoList[i].on_content : global::NorroBex.Modules.IOSignal.Properties.Resources.IO_FORCEOUT + pMonInfoList[i].off_content);
                            }
                            else
                            {
                            onOff = (pMonInfoList[i].IsHi ? pMonInfoList[i].on_content : pMonInfoList[i].off_content);
                            }
                        }
                        else
                        {
                            // Word-sized data is cut to its low 16 bits before the bit test. For
                            // example, data 0x10001 with bit_position 16 reads Hi in the branch
                            // above, but Lo here, because only 0x0001 remains.
                            short tmp = unchecked((short)pMonitorStatus[i].data);
                            pMonInfoList[i].IsHi = (((ushort)tmp & (1 << pMonInfoList[i].bit_position)) != 0);

                            if (ForceMode > 0 && pMonInfoList[i].ForceType > 0)
                            {
                                onOff = (pMonInfoList[i].IsHi ? global::NorroBex.Modules.IOSignal.Properties.Resources.IO_FORCEOUT + pMonInfoList[i].on_content : global::NorroBex.Modules.IOSignal.Properties.Resources.IO_FORCEOUT + pMonInfoList[i].off_content);
                            }
                            else
                            {
                                onOff = (pMonInfoList[i].IsHi ? pMonInfoList[i].on_content : pMonInfoList[i].off_content);
                            }
                        }
                    }

                    try
                    {
                        // The item itself is stored in the output list, so its new Status and IsHi
                        // are also seen through pMonInfoList.
                        pMonInfoList[i].Status = onOff;
                        connectStatusList.Add(pMonInfoList[i]);
                    }
                    catch
                    {
                        // 重複発生時は、表示しない
                        pMonInfoList[i].Status = "-";
                        connectStatusList.Add(pMonInfoList[i]);
                    }
                }
                else if (pMonInfoList[i].Type == IOSignaelMoniterData.MonitorType.SIGANL)
                {
                    if (pMonitorStatus[i].execute_status == (uint)YeServomonitorExecuteStatus.YE_SERVOMONITOR_COMPLETE)
                    {
                        if (pMonInfoList[i].size != (uint)YeServomonitorSize.YE_SERVOMONITOR_W)
                        {
                            // Signal text starts with Hi: or Lo:. For example, a set bit with
                            // on_content "RUN" gives "Hi:RUN", and an incomplete poll keeps "-".
                            onOff = ((pMonitorStatus[i].data & (1U << pMonInfoList[i].bit_position)) == 0 ? string.Format("Lo:{0}", pMonInfoList[i].off_content) : string.Format("Hi:{0}", pMonInfoList[i].on_content));
                        }
                        else
                        {
                            // Word-sized data is cut to its low 16 bits, as in the ACT branch.
                            short tmp = unchecked((short)pMonitorStatus[i].data);
                            onOff = (((ushort)tmp & (1 << pMonInfoList[i].bit_position)) == 0 ? string.Format("Lo:{0}", pMonInfoList[i].off_content) : string.Format("Hi:{0}", pMonInfoList[i].on_content));
                        }
                    }
                    try
                    {

                        // Dictionary.Add throws on a duplicate signal name. The duplicate is then
                        // stored under the name plus "-OVERLAP" with "-"; a third or later
                        // duplicate sets that same entry again.
                        signalStatusList.Add(pMonInfoList[i].SignalName, onOff);
                    }
                    catch
                    {
                        // 重複発生時は、入出力信号名にOVERLAPを付与
                        signalStatusList[pMonInfoList[i].SignalName + "-OVERLAP"] = "-";
                    }

                }
            }
        }

        /// <summary>
        /// Collects the raw numeric values of ACT monitors for the note rows. Only ACT items whose
        /// poll completed add a value, so NoteValueListt can be shorter than pMonInfoList and its
        /// positions need not match the item positions.
        /// </summary>
        protected void GetInputeNoteValueDispList(List<IOSignaelMoniterData> pMonInfoList, EvlavanServoMONITOR_STATUS[] pMonitorStatus, List<long> NoteValueListt)
        {
            NoteValueListt.Clear();

            for (int i = 0; i < pMonInfoList.Count; i++)
            {
                long NoteValue = 0;
                if (pMonInfoList[i].Type == IOSignaelMoniterData.MonitorType.ACT)
                {
                    //データサイズビットを取得
                    if (pMonitorStatus[i].execute_status == (uint)YeServomonitorExecuteStatus.YE_SERVOMONITOR_COMPLETE)
                    {
                        if (pMonInfoList[i].size != (uint)YeServomonitorSize.YE_SERVOMONITOR_W)
                        {
                            NoteValue = pMonitorStatus[i].data;
                        }
                        else
                        {
                            // Word-sized data is sign-extended through short: data 0xFFFF gives -1
                            // and 0x7FFF gives 32767. Other sizes are copied unchanged.
                            NoteValue = unchecked((short)pMonitorStatus[i].data);
                        }
                        NoteValueListt.Add(NoteValue);
                    }
                }
            }
        }

        /// <summary>
        /// 機能点名称取得
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool GetAxisName(ref string name)
        {
            // Always asks about the first component. The result is the service's success flag, and
            // name is set through ref.
            return _productInfoService.GetDispExAddress(ComponentIdList[0], ref name);
        }

        /// <summary>
        /// サーボ機能名称取得
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool GetServoName(ref string name)
        {
            bool bresult = false;

            // Outside SCIE execution mode the display form of the servo name is requested. In SCIE
            // mode the plain servo name is used. Both requests use the first component.
            if (_interprocComService.AppExecMode != AppExecMode.SCIE)
            {
                bresult = _productInfoService.GetDispServoName(ComponentIdList[0], ref name);
            }
            else
            {
                bresult = _productInfoService.GetServoName(ComponentIdList[0], ref name);
            }
            return bresult;

        }

        /// <summary>
        /// IO信号定義の情報更新 IO信号機能用
        /// </summary>
        /// <param name="index"></param>
        public void UpdateIOSignalStatusInfo(int row, int index)
        {
            // Only stores the chosen signal index for the row. Nothing is written to parameters
            // until one of the UpdateIOSignalParamInfo methods runs.
            IOSignalStatusList[row].IOSignalIndex = index;
        }

        /// <summary>
        /// 入力IO信号機能極性指定の情報更新
        /// </summary>
        /// <param name="index"></param>
        public void UpdateInputIOSignalPolarityInfo(int row, int index)
        {
            // Input rows map the on and off choices to their enabled states. Any other index
            // becomes ID_IO_ALLWAYS_DISABLED.
            switch (index)
            {
                case (int)IOSignalPolarityIndex.INDEX_ON:
                    IOSignalStatusList[row].PolarityStatus = SignalPolarityStatus.ID_IO_ON_ENABLED;
                    break;
                case (int)IOSignalPolarityIndex.INDEX_OFF:
                    IOSignalStatusList[row].PolarityStatus = SignalPolarityStatus.ID_IO_OFF_ENABLED;
                    break;
                default:
                    IOSignalStatusList[row].PolarityStatus = SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED;
                    break;
            }

        }

        /// <summary>
        /// 入力IO信号機能極性指定の情報更新
        /// </summary>
        /// <param name="index"></param>
        public void UpdateInputIOSignalPolarityInfo7W(int row, int index)
        {
            // The 7W input choice list has four entries, including an always-enabled state.
            // Unknown indexes fall back to ID_IO_ALLWAYS_DISABLED, the same result as
            // INDEX_INVALID.
            switch (index)
            {
                case (int)IOSignalPolarityIndex7W.INDEX_INVALID:
                    IOSignalStatusList[row].PolarityStatus = SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED;
                    break;
                case (int)IOSignalPolarityIndex7W.INDEX_ON:
                    IOSignalStatusList[row].PolarityStatus = SignalPolarityStatus.ID_IO_ON_ENABLED;
                    break;
                case (int)IOSignalPolarityIndex7W.INDEX_OFF:
                    IOSignalStatusList[row].PolarityStatus = SignalPolarityStatus.ID_IO_OFF_ENABLED;
                    break;
                case (int)IOSignalPolarityIndex7W.INDEX_ALWAYS:
                    IOSignalStatusList[row].PolarityStatus = SignalPolarityStatus.ID_IO_ALLWAYS_ENABLED;
                    break;
                default:
                    IOSignalStatusList[row].PolarityStatus = SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED;
                    break;
            }

        }


        /// <summary>
        /// 出力IO信号機能極性指定の情報更新
        /// </summary>
        /// <param name="index"></param>
        public void UpdateOutputIOSignalPolarityInfo(int row, int index)
        {
            // Output rows differ from input rows only in the fallback: an unknown index becomes
            // ID_IO_INVALID.
            switch (index)
            {
                case (int)IOSignalPolarityIndex.INDEX_ON:
                    IOSignalStatusList[row].PolarityStatus = SignalPolarityStatus.ID_IO_ON_ENABLED;
                    break;
                case (int)IOSignalPolarityIndex.INDEX_OFF:
                    IOSignalStatusList[row].PolarityStatus = SignalPolarityStatus.ID_IO_OFF_ENABLED;
                    break;
                default:
                    IOSignalStatusList[row].PolarityStatus = SignalPolarityStatus.ID_IO_INVALID;
                    break;
            }
        }

        /// <summary>
        /// 出力IO信号機能極性指定の情報更新
        /// </summary>
        /// <param name="index"></param>
        public void UpdateOutputIOSignalPolarityInfo7W(int row, int index)
        {
            // For 7W outputs, both INDEX_INVALID and any unknown index give ID_IO_INVALID. There
            // is no always-enabled output choice.
            switch (index)
            {
                case (int)IOSignalPolarityIndex7W.INDEX_INVALID:
                    IOSignalStatusList[row].PolarityStatus = SignalPolarityStatus.ID_IO_INVALID;
                    break;
                case (int)IOSignalPolarityIndex7W.INDEX_ON:
                    IOSignalStatusList[row].PolarityStatus = SignalPolarityStatus.ID_IO_ON_ENABLED;
                    break;
                case (int)IOSignalPolarityIndex7W.INDEX_OFF:
                    IOSignalStatusList[row].PolarityStatus = SignalPolarityStatus.ID_IO_OFF_ENABLED;
                    break;
                default:
                    IOSignalStatusList[row].PolarityStatus = SignalPolarityStatus.ID_IO_INVALID;
                    break;
            }
        }

        /// <summary>
        /// IO信号定義の情報更新 IO信号機能用
        /// </summary>
        /// <param name="index"></param>
        public void UpdateIOSignalParamInfo(int row, ObservableCollection<IOGridData> data)
        {

            // Each setting sits in one 4-bit digit of a 16-bit parameter value. mask_openr selects
            // that digit, and flip_openr keeps every other bit.
            int AddVal;
            UInt16 mask_openr = 15;//1111
            UInt16 flip_openr = 0xFFFF;
            uint maskedCh = 0;
            uint maskedChNum = 0;
            uint maskedChAxis = 0;

            List<uint> serialDataList = new List<uint>();
            if (IOMode == (uint)IOMode_Info.IN)
            {
                // For inputs, an off-enabled polarity adds 9 to the signal index before the index
                // is stored, so polarity and index share one nibble. For example, index 3 stores 3
                // when on-enabled and 12 (0xC) when off-enabled.
                if (IOSignalStatusList[row].PolarityStatus == SignalPolarityStatus.ID_IO_OFF_ENABLED)
                {
                    AddVal = 9;
                }
                else
                {
                    AddVal = 0;
                }
                // Every component's edit list is searched for the row's input parameter, but the
                // value is always written to the first component.
                for (int servoNum = 0; servoNum < ComponentIdList.Count; servoNum++)
                {                   
                    foreach (ItemParameterEditValue paramInfo in ParamEditValueList[servoNum])
                    {
                        //パラメータに対して、変更値する信号にする
                        if (InputList[row].id == paramInfo.ParameterId)
                        {
                            mask_openr = 15;//1111     
                            flip_openr = 0xFFFF;
                            // Worked example: digit_place 1, AxisVal 0x1234 and nibble 0xC give
                            // mask 0x00F0 and keep-mask 0xFF0F, so the result is 0x1204 | 0x00C0 =
                            // 0x12C4. Because the keep-mask is 16 bits wide, any AxisVal bits
                            // above bit 15 are dropped.
                            mask_openr <<= ((int)InputList[row].digit_place * 4);
                            flip_openr ^= mask_openr;
                            maskedCh = (paramInfo.AxisVal & flip_openr) | (uint)((IOSignalStatusList[row].IOSignalIndex + AddVal) & 15) << (int)InputList[row].digit_place * 4;
                            _oparameterModel.AssistantChangeAxisVal(ComponentIdList[0], (uint)paramInfo.ParameterId, maskedCh, ref serialDataList);
                        }
                    }
                }                
            }
            else //出力の時
            {
                // Output mode does not use row and rewrites every row. For each row it first
                // writes the signal index into the row's own OutputList parameter, then writes the
                // polarity into the parameter of the physical output the row selects.
                for (int i = 0; i < IOSignalStatusList.Count; i++)
                {
                    for (int servoNum = 0; servoNum < ComponentIdList.Count; servoNum++)
                    {
                        //出力信号機能選択
                        foreach (ItemParameterEditValue paramInfo in ParamEditValueList[servoNum])
                        {
                            //パラメータに対して、変更値する信号にする
                            if (OutputList[i].id == paramInfo.ParameterId)
                            {
                                mask_openr = 15; //1111
                                flip_openr = 0xFFFF;
                                mask_openr <<= ((int)OutputList[i].digit_place * 4);
                                flip_openr ^= mask_openr;
                                // Only the low 4 bits of the index are stored, so index 16 would
                                // store 0.
                                maskedChNum = (paramInfo.AxisVal & flip_openr) | (uint)((IOSignalStatusList[i].IOSignalIndex & 15) << ((int)OutputList[i].digit_place * 4));
                                _oparameterModel.AssistantChangeAxisVal(ComponentIdList[0], (uint)paramInfo.ParameterId, maskedChNum, ref serialDataList);
                            }
                        }

                        //出力論理計算
                        foreach (ItemParameterEditValue paramInfo in ParamEditValueList[servoNum])
                        { 

                            //出力設定をする必要がない場合は、出力論理設定を行わない
                            if (IOSignalStatusList[i].IOSignalIndex == 0)
                            {
                                continue;
                            }
                            if (OutputPhysicalInfoList[IOSignalStatusList[i].IOSignalIndex - 1].id == paramInfo.ParameterId)
                            {
                                mask_openr = 15;//1111
                                flip_openr = 0xFFFF;
                                mask_openr <<= (OutputPhysicalInfoList[IOSignalStatusList[i].IOSignalIndex - 1].digit_place * 4);
                                flip_openr ^= mask_openr;
                                // The numeric value of the PolarityStatus enum, masked to 4 bits,
                                // becomes the digit in the physical output's parameter. The
                                // masking works the same way as in the example for the input case.
                                maskedChAxis = (paramInfo.AxisVal & flip_openr) | ((((uint)IOSignalStatusList[i].PolarityStatus) & 15) << (OutputPhysicalInfoList[IOSignalStatusList[i].IOSignalIndex - 1].digit_place * 4));
                                _oparameterModel.AssistantChangeAxisVal(ComponentIdList[0], (uint)paramInfo.ParameterId, maskedChAxis, ref serialDataList);
                            }
                        }                       
                    }
                }
            }
        }

        /// <summary>
        /// IO信号定義の情報更新 IO信号機能用
        /// </summary>
        /// <param name="index"></param>
        public void UpdateIOSignalParamInfo7WSTD(int row, ObservableCollection<IOGridData> data)
        {
            int AddVal;
            UInt16 mask_openr = 15;//1111
            UInt16 flip_openr = 0xFFFF;
            uint maskedCh = 0;
            uint maskedChNum = 0;
            uint maskedChAxis = 0;

            List<uint> serialDataList = new List<uint>();
            // Uses the same nibble packing as UpdateIOSignalParamInfo, with one difference for
            // inputs: a row is written only to the component whose 1-based position equals
            // InputList[row].ExtAxis, and to that component rather than the first.
            if (IOMode == (uint)IOMode_Info.IN)
            {
                if (IOSignalStatusList[row].PolarityStatus == IOSignal.DataItem.SignalPolarityStatus.ID_IO_OFF_ENABLED)
                {
                    AddVal = 9;
                }
                else
                {
                    AddVal = 0;
                }
                for (int servoNum = 0; servoNum < ComponentIdList.Count; servoNum++)
                {
                    foreach (ItemParameterEditValue paramInfo in ParamEditValueList[servoNum])
                    {
                        //パラメータに対して、変更値する信号にする
                        if (InputList[row].ExtAxis == (servoNum + 1) && InputList[row].id == paramInfo.ParameterId)
                        {
                            mask_openr = 15;//1111     
                            flip_openr = 0xFFFF;
                            mask_openr <<= ((int)InputList[row].digit_place * 4);
                            flip_openr ^= mask_openr;
                            // Same arithmetic as the plain method: for example, index 2 with
                            // off-enabled stores 11 (0xB) in the row's digit.
                            maskedCh = (paramInfo.AxisVal & flip_openr) | (uint)((IOSignalStatusList[row].IOSignalIndex + AddVal) & 15) << (int)InputList[row].digit_place * 4;
                            _oparameterModel.AssistantChangeAxisVal(ComponentIdList[servoNum], (uint)paramInfo.ParameterId, maskedCh, ref serialDataList);
                        }
                    }
                }
            }
            else //出力の時
            {
                for (int i = 0; i < IOSignalStatusList.Count; i++)
                {
                    for (int servoNum = 0; servoNum < ComponentIdList.Count; servoNum++)
                    {
                        //出力信号機能選択
                        if (IOSignalStatusList[row].ExtAxis == (servoNum + 1))
                        {
                            foreach (ItemParameterEditValue paramInfo in ParamEditValueList[servoNum])
                            {
                                if (IOSignalStatusList[i].ExtAxis == 0                      //拡張機能点が設定なしの場合
                                    || IOSignalStatusList[i].ExtAxis == (servoNum + 1))     //拡張機能点が拡張機能点番号上<軸機能点番号> + 1、軸機能点の項番と同じ場合
                                {
                                    //パラメータに対して、変更値する信号にする
                                    if (OutputList[i].id == paramInfo.ParameterId)
                                    {
                                        mask_openr = 15; //1111
                                        flip_openr = 0xFFFF;
                                        mask_openr <<= ((int)OutputList[i].digit_place * 4);
                                        flip_openr ^= mask_openr;
                                        // The signal digit is written to the matching component,
                                        // so each axis keeps its own copy of the output selection.
                                        maskedChNum = (paramInfo.AxisVal & flip_openr) | (uint)((IOSignalStatusList[i].IOSignalIndex & 15) << ((int)OutputList[i].digit_place * 4));
                                        _oparameterModel.AssistantChangeAxisVal(ComponentIdList[servoNum], (uint)paramInfo.ParameterId, maskedChNum, ref serialDataList);
                                    }
                                }
                            }

                            //出力論理計算
                            foreach (ItemParameterEditValue paramInfo in ParamEditValueList[servoNum])
                            {
                                if (IOSignalStatusList[i].ExtAxis == 0                      //拡張機能点が設定なしの場合
                                    || IOSignalStatusList[i].ExtAxis == servoNum + 1)     //拡張機能点が拡張機能点番号上<軸機能点番号> + 1、軸機能点の項番と同じ場合
                                {
                                    //出力設定をする必要がない場合は、出力論理設定を行わない
                                    if (IOSignalStatusList[i].IOSignalIndex == 0)
                                    {
                                        continue;
                                    }
                                    // OutputPhysicalInfoList holds one block of entries per axis,
                                    // and each block is as long as SelectOutPutSignal[0];
                                    // sel_count skips to the row's block. For example, ExtAxis 2
                                    // with 8 choices per axis and IOSignalIndex 3 reads entry 3 +
                                    // 8 - 1 = 10.
                                    int sel_count = (IOSignalStatusList[i].ExtAxis - 1) * SelectOutPutSignal[0].Count;
                                    if (OutputPhysicalInfoList[IOSignalStatusList[i].IOSignalIndex + sel_count - 1].id == paramInfo.ParameterId)
                                    {
                                        mask_openr = 15;//1111
                                        flip_openr = 0xFFFF;
                                        mask_openr <<= (OutputPhysicalInfoList[IOSignalStatusList[i].IOSignalIndex + sel_count - 1].digit_place * 4);
                                        flip_openr ^= mask_openr;
                                        maskedChAxis = (paramInfo.AxisVal & flip_openr) | (((((uint)IOSignalStatusList[i].PolarityStatus)) & 15) << (OutputPhysicalInfoList[IOSignalStatusList[i].IOSignalIndex + sel_count - 1].digit_place * 4));
                                        _oparameterModel.AssistantChangeAxisVal(ComponentIdList[servoNum], (uint)paramInfo.ParameterId, maskedChAxis, ref serialDataList);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 7Wの場合IO信号定義の情報更新 IO信号機能用
        /// </summary>
        /// <param name="FixPos"></param>
        public void UpdateIOSignalParamInfo7W(int row, ObservableCollection<IOGridData> data)
        {
            // Instead of a nibble, the 7W format stores a 12-bit signal code in bits 0–11 and a
            // mode in bits 12–13: 0x1000 for on-enabled, 0x2000 for off-enabled, 0x3000 for
            // always-enabled and no mode bits for always-disabled.
            uint ChParamSet = 0;
            uint ChParamSet2 = 0;

            List<uint> serialDataList = new List<uint>();
            if (IOMode == (uint)IOMode_Info.IN)
            {
                for (int servoNum = 0; servoNum < ComponentIdList.Count; servoNum++)
                {
                    //パラメータに対して、変更値する信号にする
                    foreach (ItemParameterEditValue paramInfo in ParamEditValueList[servoNum])
                    {
                        // Only the component selected by InputList[row].ExtAxis, counted from 1,
                        // is written.
                        if (InputList[row].ExtAxis == (servoNum + 1) && InputList[row].id == paramInfo.ParameterId)
                        {
                            uint _valSum = paramInfo.AxisVal;

                            // Always-enabled and always-disabled keep the current 12-bit code.
                            // On-enabled and off-enabled look up the code in this component's
                            // SelectInPutSignal list, using the index directly as a 0-based
                            // position. For example, code 0x025 with off-enabled gives 0x2025. If
                            // the status matches none of the branches, ChParamSet keeps its
                            // earlier value.
                            if (IOSignalStatusList[row].PolarityStatus == SignalPolarityStatus.ID_IO_ALLWAYS_ENABLED)
                            {
                                ChParamSet = (0x3000 | (paramInfo.AxisVal & 0x3FFF));
                            }
                            else if (IOSignalStatusList[row].PolarityStatus == SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED)
                            {
                                ChParamSet = (paramInfo.AxisVal & 0xFFF);
                            }
                            else if (IOSignalStatusList[row].PolarityStatus == SignalPolarityStatus.ID_IO_ON_ENABLED)
                            {
                                ChParamSet = (uint)(0x1000 | (SelectInPutSignal[servoNum][IOSignalStatusList[row].IOSignalIndex] & 0xFFF));
                            }
                            else if (IOSignalStatusList[row].PolarityStatus == SignalPolarityStatus.ID_IO_OFF_ENABLED)
                            {
                                ChParamSet = (uint)(0x2000 | (SelectInPutSignal[servoNum][IOSignalStatusList[row].IOSignalIndex] & 0xFFF));
                            }
                            // The value goes to the component that matched, not to the first one.
                            _oparameterModel.AssistantChangeAxisVal(ComponentIdList[servoNum], (uint)paramInfo.ParameterId, ChParamSet, ref serialDataList);

                        }
                    }
                }
            }
            else
            {  //Outビットの時

                for (int servoNum = 0; servoNum < ComponentIdList.Count; servoNum++)
                {
                    foreach (ItemParameterEditValue paramInfo in ParamEditValueList[servoNum])
                    {
                        // Rows with ExtAxis 0 are written to every component. Other rows are
                        // written only to the component at that 1-based position.
                        if (IOSignalStatusList[row].ExtAxis == 0                       //拡張機能点が設定なしの場合
                            || IOSignalStatusList[row].ExtAxis == (servoNum + 1))      //拡張機能点が拡張機能点番号上<軸機能点番号> + 1、軸機能点の項番と同じ場合
                        {
                            //パラメータに対して、変更値する信号にする
                            if (OutputList[row].id == paramInfo.ParameterId)
                            {
                                uint _valSum = paramInfo.AxisVal;
                                if (IOSignalStatusList[row].PolarityStatus == SignalPolarityStatus.ID_IO_INVALID)
                                {
                                    // This keeps only the 12-bit code and clears the mode bits:
                                    // AxisVal 0x1ABC gives 0x0ABC.
                                    ChParamSet2 = ((paramInfo.AxisVal | 0xF000) & (paramInfo.AxisVal & 0xFFF));
                                }
                                else if (IOSignalStatusList[row].PolarityStatus == SignalPolarityStatus.ID_IO_ON_ENABLED)
                                {
                                    // Output indexes are 1-based here, so IOSignalIndex 1 reads
                                    // SelectOutPutSignal[servoNum][0].
                                    ChParamSet2 = (uint)(0x1000 | (SelectOutPutSignal[servoNum][IOSignalStatusList[row].IOSignalIndex - 1] & 0xFFF));
                                }
                                else if (IOSignalStatusList[row].PolarityStatus == SignalPolarityStatus.ID_IO_OFF_ENABLED)
                                {
                                    ChParamSet2 = (uint)(0x2000 | (SelectOutPutSignal[servoNum][IOSignalStatusList[row].IOSignalIndex - 1] & 0xFFF));
                                }

                                _oparameterModel.AssistantChangeAxisVal(ComponentIdList[servoNum], (uint)paramInfo.ParameterId, ChParamSet2, ref serialDataList);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// MDUの場合IO信号定義の情報更新 IO信号機能用
        /// </summary>
        /// <param name="FixPos"></param>
        public void UpdateIOSignalParamInfoMD(int row, ObservableCollection<IOGridData> data)
        {
            // Uses the same layout as the 7W method, a 12-bit code plus mode bits. Here the code
            // is the signal index itself rather than a lookup in the selection lists, and inputs
            // have no always-enabled branch.
            uint ChParamSet = 0;
            uint ChParamSet2 = 0;

            List<uint> serialDataList = new List<uint>();
            if (IOMode == (uint)IOMode_Info.IN)
            {
                for (int servoNum = 0; servoNum < ComponentIdList.Count; servoNum++)
                {
                    //パラメータに対して、変更値する信号にする
                    foreach (ItemParameterEditValue paramInfo in ParamEditValueList[servoNum])
                    {
                        if (InputList[row].ExtAxis == (servoNum + 1) && InputList[row].id == paramInfo.ParameterId)
                        {
                            uint _valSum = paramInfo.AxisVal;

                            if (IOSignalStatusList[row].PolarityStatus == SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED)
                            {
                                ChParamSet = (paramInfo.AxisVal & 0xFFF);
                            }
                            else if (IOSignalStatusList[row].PolarityStatus == SignalPolarityStatus.ID_IO_ON_ENABLED)
                            {
                                // For example, on-enabled with IOSignalIndex 5 writes 0x1005.
                                ChParamSet = (uint)(0x1000 | (IOSignalStatusList[row].IOSignalIndex & 0xFFF));
                            }
                            else if (IOSignalStatusList[row].PolarityStatus == SignalPolarityStatus.ID_IO_OFF_ENABLED)
                            {
                                ChParamSet = (uint)(0x2000 | (IOSignalStatusList[row].IOSignalIndex & 0xFFF));
                            }
                            _oparameterModel.AssistantChangeAxisVal(ComponentIdList[servoNum], (uint)paramInfo.ParameterId, ChParamSet, ref serialDataList);

                        }
                    }
                }
            }
            else
            {  //Outビットの時

                for (int servoNum = 0; servoNum < ComponentIdList.Count; servoNum++)
                {
                    foreach (ItemParameterEditValue paramInfo in ParamEditValueList[servoNum])
                    {
                        // Outputs are matched by OutputList[row].ExtAxis, so a row is written only
                        // to the component at that position, and never to all components.
                        if (OutputList[row].ExtAxis == (servoNum + 1) && OutputList[row].id == paramInfo.ParameterId)
                        {
                            uint _valSum = paramInfo.AxisVal;
                            if (IOSignalStatusList[row].PolarityStatus == SignalPolarityStatus.ID_IO_INVALID)
                            {
                                ChParamSet2 = ((paramInfo.AxisVal | 0xF000) & (paramInfo.AxisVal & 0xFFF));
                            }
                            else if (IOSignalStatusList[row].PolarityStatus == SignalPolarityStatus.ID_IO_ON_ENABLED)
                            {
                                // The stored output code is one less than the 1-based index:
                                // IOSignalIndex 5 with off-enabled writes 0x2004.
                                ChParamSet2 = (uint)(0x1000 | ((IOSignalStatusList[row].IOSignalIndex - 1) & 0xFFF));
                            }
                            else if (IOSignalStatusList[row].PolarityStatus == SignalPolarityStatus.ID_IO_OFF_ENABLED)
                            {
                                ChParamSet2 = (uint)(0x2000 | ((IOSignalStatusList[row].IOSignalIndex - 1) & 0xFFF));
                            }

                            _oparameterModel.AssistantChangeAxisVal(ComponentIdList[servoNum], (uint)paramInfo.ParameterId, ChParamSet2, ref serialDataList);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 制御方式(0x0FB)の値を返還
        /// </summary>
        /// <returns></returns>
        public uint GetCtrlMethod()
        {
            var NibbleInfo = new EvlavanServoNIBBLEPRM_INFO();
            var Param = new ItemParameterEditValue();

            uint ctrlMethod = 0;

            // The nibble switch lookup gives the parameter and digit that hold the control method.
            // The component id is cut to 16 bits for this call.
            _functionServo.YeGetNibbleSwitchInfoIF((ushort)ComponentIdList[0], PRNBL_CTRL_METHOD, ref NibbleInfo);
            if (NibbleInfo != null)
            {
                // The value is read from the parameter model, so it reflects edits that have not
                // been sent to the servo.
                Param = _oparameterModel.AssistantGetParameterInfo(ComponentIdList[0], NibbleInfo.prm_id);

                if (Param != null)
                {
                    // The digit is extracted as one nibble: AxisVal 0x0230 with digit 1 gives
                    // (0x0230 >> 4) & 0xF = 3. If the info or the parameter is missing, the method
                    // returns 0.
                    ctrlMethod = ((Param.AxisVal >> (NibbleInfo.digit * 4)) & 0xF);
                }
            }
            return ctrlMethod;
        }

        /// <summary>
        /// IO信号モニタ選択画面のビューモデルが作成された時に呼び出される関数
        /// </summary>
        /// <param name="io_type"></param>
        public virtual void StartFunctionServoMonitorThread(ushort io_type) { }

        /// <summary>
        /// IO信号モニタ
        /// </summary>
        public virtual void StartFunctionServoMonitor(ushort io_type) { }

        /// <summary>
        /// IO信号モニタ選択画面のビューモデルが開放される時に呼び出される関数
        /// </summary>
        public virtual void StopFunctionServoMonitorThread() { }

        /// <summary>
        /// IO信号設定画面/IO信号モニタ選択画面にて強制出力モードへ移行
        /// </summary>
        public virtual void StartFunctionServoForcedMode() { }

        /// <summary>
        /// 強制出力モードからIO信号設定画面/IO信号モニタ選択画面へ復帰する
        /// </summary>
        public virtual void StopFunctionServoForcedMode() { }

        /// <summary>
        /// 他局IOパラメータ情報ロード
        /// </summary>
        /// <returns>ロード結果</returns>
        protected uint LoadParameterForOtherStation()
        {
            // Uses the same loading steps and error handling as LoadParameter. A parameter is kept
            // when its id matches any parameter id in the three other-station descriptor lists, so
            // all three lists must be set before this runs.
            for (int servoNum = 0; servoNum < ComponentIdList.Count; servoNum++)
            {
                List<ItemParameterEditValue> List = new List<ItemParameterEditValue>();
                //パラメータ最大個数を取得
                uint componentId = 0;
                ushort PrmNumber = 0;
                // A failed count query records the error against this component and stops with
                // LoadERR, exactly as in LoadParameter.
                if (_functionServo.YeGetPrmNumberIF(ComponentIdList[servoNum], ref PrmNumber) != FunctionServoOK)
                {
                    /// 失敗時は、エラー取得
                    _functionServo.YeGetLastErrorIF(ref componentId);
                    _errorService.SetError(ComponentIdList[servoNum], componentId);

                    return LoadERR;
                }

                //パラメータＩＤリストを取得
                uint[] PrmIdList = new uint[PrmNumber];

                if (PrmNumber > 0
                    && _functionServo.YeGetPrmIdListIF(ComponentIdList[servoNum], ref PrmIdList) != FunctionServoOK)
                {
                    /// 失敗時は、エラー取得
                    _functionServo.YeGetLastErrorIF(ref componentId);
                    _errorService.SetError(ComponentIdList[servoNum], componentId);
                    return LoadERR;
                }

                // As in LoadParameter, ParamInfoList ends holding only the last component's kept
                // entries.
                ParamInfoList.Clear();
                ParamEditValueList[servoNum].Clear();
                foreach (uint prm_id in PrmIdList)
                {
                    // add_flag gathers matches from all three descriptor lists. Checkbox-type
                    // parameters are not excluded here.
                    bool add_flag = false;
                    //パラメータ情報を取得
                    EvlavanServoPRMINFO info = new EvlavanServoPRMINFO();
                    if (_functionServo.YeGetPrmInfoIF(ComponentIdList[servoNum], prm_id, ref info) != FunctionServoOK)
                    {
                        /// 失敗時は、エラー取得
                        _functionServo.YeGetLastErrorIF(ref componentId);
                        _errorService.SetError(ComponentIdList[servoNum], componentId);
                        break;
                    }

                    for (int i = 0; i < otherStationMonitorList.Count; i++)
                    {
                        if (info.id == otherStationMonitorList[i].station_address_prm_id ||
                            info.id == otherStationMonitorList[i].transmission_bytes_prm_id ||
                            info.id == otherStationMonitorList[i].offset_address_prm_id ||
                            info.id == otherStationMonitorList[i].data_size_prm_id )
                        {
                            add_flag = true;
                        }
                    }
                    for (int i = 0; i < otherStationMonitorIOList.Count; i++)
                    {
                        if (info.id == otherStationMonitorIOList[i].bit_position_prm_id ||
                            info.id == otherStationMonitorIOList[i].select_station_prm_id )
                        {
                            add_flag = true;
                        }
                    }
                    for (int i = 0; i < otherStationMonitorSignalList.Count; i++)
                    {
                        if (info.id == otherStationMonitorSignalList[i].allocation_location_prm_id ||
                            info.id == otherStationMonitorSignalList[i].polarity_prm_id )
                        {
                            add_flag = true;
                        }
                    }

                    // A parameter that matches any descriptor is added once, even when several
                    // descriptors name it.
                    if (add_flag)
                    {
                        //リストに追加
                        ParamInfoList.Add(info);

                        ItemParameterEditValue item = new ItemParameterEditValue();
                        item = _oparameterModel.AssistantGetParameterInfo(ComponentIdList[servoNum], info.id);

                        if (item != null)
                        {
                            List.Add(item);
                        }
                    }
                }
                // The Update methods for other stations search this list, so a parameter left out
                // here is never written.
                ParamEditValueList[servoNum] = List;
            }
            return LoadOK;
        }

        /// <summary>
        /// 他局IO信号定義リスト作成処理
        /// </summary>
        /// <param name="StNum">局アドレス個数</param>
        /// <param name="AreaNum">エリアアドレス個数</param>
        /// <param name="SignalNum">I/O信号情報個数</param>
        public void CreateIOOtherStationList(int StNum, int AreaNum, int SignalNum)
        {
            // All three lists are replaced with new ones, so earlier entries and their settings
            // are discarded.
            IOOtherStationSignalStatusList = new List<IOOtherStationSignalStatusInfo>();
            IOOtherStationServoAreaStatusList = new List<IOOtherStationServoAreaStatusInfo>();
            IOOtherStationStatusList = new List<IOOtherStationStatusInfo>();

            // Entries are created while i stays below AreaNum. All three lists grow while i <
            // StNum, the signal and area lists also grow at i == StNum, and the area list alone
            // grows at i == SignalNum. For example, StNum 2, AreaNum 5 and SignalNum 3 give 2
            // station entries, 3 signal entries and 4 area entries.
            for (int i = 0; i < AreaNum; i++)
            {
                IOOtherStationSignalStatusInfo SigInfo = new IOOtherStationSignalStatusInfo();
                IOOtherStationServoAreaStatusInfo AreaInfo = new IOOtherStationServoAreaStatusInfo();
                IOOtherStationStatusInfo StationInfo = new IOOtherStationStatusInfo();

                //局アドレス個数=エリアアドレス個数 で回す
                if (i < StNum)
                {
                    IOOtherStationSignalStatusList.Add(SigInfo);
                    IOOtherStationServoAreaStatusList.Add(AreaInfo);
                    IOOtherStationStatusList.Add(StationInfo);
                }
                else if (i == StNum)
                {
                    IOOtherStationSignalStatusList.Add(SigInfo);
                    IOOtherStationServoAreaStatusList.Add(AreaInfo);
                }
                else if (i == SignalNum)
                {
                    IOOtherStationServoAreaStatusList.Add(AreaInfo);
                }
            }
        }


        /// <summary>
        /// 各ビット数用の入力値を設定
        /// </summary>
        /// <param name="changeVal">テーブル表示値</param>
        /// <param name="axisVal">軸機能取得値</param>
        /// <param name="databit">ビット数</param>
        /// <param name="digit">桁位置</param>
        /// <param name="inputVal">変更値</param>
        public void CreateInputValue(int changeVal, uint axisVal, int databit, int digit, ref uint inputVal)
        {
            UInt16 flip_open;
            UInt16 flip_mask;
            UInt16 flip_open_chk;
            uint maskedCh = 0;

            // databit chooses the field width: 4, 8 or 12 bits. Any other value falls back to 4.
            switch (databit)
            {
                case 4:
                    flip_open = 15;
                    flip_open_chk = 15;
                    break;
                case 8:
                    flip_open = 255;
                    flip_open_chk = 255;
                    break;
                case 12:
                    flip_open = 4095;
                    flip_open_chk = 4095;
                    break;
                default:
                    flip_open = 15;
                    flip_open_chk = 15;
                    break;
            }
            // The field at digit is cleared, and changeVal, cut to the field width, is inserted
            // there. Example: changeVal 0x25, axisVal 0x1234, databit 8 and digit 1 give keep-mask
            // 0xF00F and 0x1004, then 0x1004 | 0x250 = 0x1254. The 16-bit keep-mask also drops any
            // axisVal bits above bit 15.
            flip_mask = 0xFFFF;
            flip_open <<= (digit * 4);
            flip_mask ^= flip_open;
            maskedCh = (axisVal & flip_mask);
            inputVal = maskedCh | (uint)((changeVal & flip_open_chk) << (digit * 4));
        }

        /// <summary>
        /// 3桁位置で使う入力値を設定
        /// </summary>
        /// <param name="changeVal">テーブル表示値</param>
        /// <param name="axisVal">軸機能取得値</param>
        /// <param name="databit">ビット数</param>
        /// <param name="digit">桁位置</param>
        /// <param name="inputVal">変更値</param>
        public void CreateInputBitPosValue(int changeVal, uint axisVal, int databit, int digit, ref uint inputVal)
        {
            UInt16 flip_open;
            UInt16 flip_mask;
            int inputShift;
            int bitBottom;
            uint maskedCh = 0;

            switch (databit)
            {
                case 4:
                    flip_open = 15;
                    break;
                case 8:
                    flip_open = 255;
                    break;
                case 12:
                    flip_open = 4095;
                    break;
                default:
                    flip_open = 15;
                    break;
            }
            // changeVal is read as two decimal digits. The tens go to bits 4 and up and the units
            // to bits 0–3, whatever digit holds; digit only selects the field that is cleared.
            // Example: 37 with axisVal 0x1200, databit 8 and digit 0 gives 0x1200 | 0x30 | 0x7 =
            // 0x1237.
            inputShift = changeVal / 10;
            bitBottom = changeVal % 10;
            flip_mask = 0xFFFF;
            flip_open <<= (digit * 4);
            flip_mask ^= flip_open;
            maskedCh = (axisVal & flip_mask);
            inputVal = maskedCh | (uint)(inputShift << 4) | (uint)(bitBottom);
        }

        /// <summary>
        /// 極性登録画面の入力値設定
        /// </summary>
        /// <param name="polarity">テーブル表示値</param>
        /// <param name="axisVal">軸機能取得値</param>
        /// <param name="databit">ビット数</param>
        /// <param name="digit">桁位置</param>
        /// <param name="inputVal">変更値</param>
        public void CreateInputPolarityValue(SignalPolarityStatus polarity, uint axisVal, int databit, int digit, ref uint inputVal)
        {
            UInt16 flip_open;
            UInt16 flip_mask;
            UInt16 flip_open_chk;
            uint maskedCh = 0;
            uint convPolarity = 0;

            switch (databit)
            {
                case 4:
                    flip_open = 15;
                    flip_open_chk = 15;
                    break;
                case 8:
                    flip_open = 255;
                    flip_open_chk = 255;
                    break;
                case 12:
                    flip_open = 4095;
                    flip_open_chk = 4095;
                    break;
                default:
                    flip_open = 15;
                    flip_open_chk = 15;
                    break;
            }
            // Polarity becomes a code from 0 to 3: always-disabled 0, on-enabled 1, off-enabled 2
            // and always-enabled 3. Any other status, such as ID_IO_INVALID, leaves 0.
            switch (polarity)
            {
                case SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED:
                    convPolarity = 0;
                    break;
                case SignalPolarityStatus.ID_IO_ON_ENABLED:
                    convPolarity = 1;
                    break;
                case SignalPolarityStatus.ID_IO_OFF_ENABLED:
                    convPolarity = 2;
                    break;
                case SignalPolarityStatus.ID_IO_ALLWAYS_ENABLED:
                    convPolarity = 3;
                    break;
            }
            flip_mask = 0xFFFF;
            flip_open <<= (digit * 4);
            flip_mask ^= flip_open;
            maskedCh = (axisVal & flip_mask);
            // The code is inserted the same way as in CreateInputValue. For example, off-enabled
            // at digit 2 of 0x0105 gives 0x0205.
            inputVal = maskedCh | ((convPolarity & (flip_open_chk)) << (digit * 4));
        }


        /// <summary>
        /// 他局IO信号設定情報の情報更新
        /// </summary>
        public void UpdateOtherStationSignalParamInfo()
        {
            uint ChParamSet1;
            uint ChParamSet2;
            List<uint> serialDataList = new List<uint>();

            // Each kept parameter gets a value built from the descriptors whose parameter ids it
            // matches, and that value is written to the first component. A parameter that matches
            // no descriptor is written with 0.
            for (int servoNum = 0; servoNum < ComponentIdList.Count; servoNum++)
            {
                foreach (ItemParameterEditValue paramInfo in ParamEditValueList[servoNum])
                {

                    ChParamSet1 = 0;
                    ChParamSet2 = 0;

                    // Descriptor i pairs with status entry i, so IOOtherStationStatusList must be
                    // at least as long as otherStationMonitorList. The same holds for the area and
                    // signal lists below.
                    for (int i = 0; i < otherStationMonitorList.Count; i++)
                    {
                        //局アドレス
                        if (paramInfo.ParameterId == otherStationMonitorList[i].station_address_prm_id)
                        {
                            // The station address replaces the whole value, without masking.
                            ChParamSet1 = (uint)IOOtherStationStatusList[i].StationAddress;
                        }

                        //送信データ量
                        if (paramInfo.ParameterId == otherStationMonitorList[i].transmission_bytes_prm_id)
                        {
                            CreateInputValue(IOOtherStationStatusList[i].NumTransByte, paramInfo.AxisVal,
                                otherStationMonitorList[i].transmission_bytes_size * 4, otherStationMonitorList[i].transmission_bytes_digit,
                                ref ChParamSet1);
                        }

                        //読出しオフセット
                        if (paramInfo.ParameterId == otherStationMonitorList[i].offset_address_prm_id)
                        {
                            // Two fields share this parameter. The offset is inserted into AxisVal
                            // first, and the data size is then inserted on top of that result to
                            // give the final ChParamSet1.
                            CreateInputValue(IOOtherStationStatusList[i].OffsetAddress, paramInfo.AxisVal,
                                otherStationMonitorList[i].offset_address_size * 4, otherStationMonitorList[i].offset_address_digit,
                                ref ChParamSet2);

                            CreateInputValue(IOOtherStationStatusList[i].DataSize, ChParamSet2,
                                otherStationMonitorList[i].data_size_size * 4, otherStationMonitorList[i].data_size_digit,
                                ref ChParamSet1);
                        }

                    }

                    //IO設定
                    for (int i = 0; i < otherStationMonitorIOList.Count; i++)
                    {
                        //ビット位置・フィルタータイプ
                        if (paramInfo.ParameterId == otherStationMonitorIOList[i].bit_position_prm_id)
                        {
                            // Bit position and station selection share one parameter, which is
                            // built in two steps as above.
                            CreateInputBitPosValue(IOOtherStationServoAreaStatusList[i].BitPosition, paramInfo.AxisVal,
                                otherStationMonitorIOList[i].bit_position_size * 4, otherStationMonitorIOList[i].bit_position_digit,
                                ref ChParamSet2);

                            CreateInputValue(IOOtherStationServoAreaStatusList[i].OtherStationIndex, ChParamSet2,
                                otherStationMonitorIOList[i].select_station_size * 4, otherStationMonitorIOList[i].select_station_digit,
                                ref ChParamSet1);
                        }
                    }

                    //監視信号設定
                    for (int i = 0; i < otherStationMonitorSignalList.Count; i++)
                    {
                        //割付位置
                        if (paramInfo.ParameterId == otherStationMonitorSignalList[i].allocation_location_prm_id)
                        {
                            // Allocation position and polarity share one parameter, which is built
                            // the same way.
                            CreateInputValue(IOOtherStationSignalStatusList[i].ServoAreaIndex, paramInfo.AxisVal,
                                otherStationMonitorSignalList[i].allocation_location_size * 4, otherStationMonitorSignalList[i].allocation_location_digit,
                                ref ChParamSet2);

                            CreateInputPolarityValue(IOOtherStationSignalStatusList[i].PolarityStatus, ChParamSet2,
                                otherStationMonitorSignalList[i].polarity_size * 4, otherStationMonitorSignalList[i].polarity_digit,
                                ref ChParamSet1);
                        }
                    }
                    // When a parameter matches several descriptors, the last one that assigns
                    // ChParamSet1 decides the value written.
                    _oparameterModel.AssistantChangeAxisVal(ComponentIdList[0], (uint)paramInfo.ParameterId, ChParamSet1, ref serialDataList);
                }
            }
        }

        /// <summary>
        /// 他局設定対応のモニタ情報作成
        /// </summary>
        /// <param name="pMonInfoList"></param>
        /// <param name="pMonitorStatus"></param>
        /// <param name="connectStatusList"></param>
        /// <param name="signalStatusList"></param>
        /// <param name="ForceMode"></param>
        protected void GetOtherStationMonitorDispList(List<IOSignaelMoniterData> pMonInfoList, EvlavanServoMONITOR_STATUS[] pMonitorStatus, List<IOSignaelMoniterData> connectStatusList, List<IOSignalMonitorStatusInfo> signalStatusList, ushort ForceMode = 0)
        {
            // Works like GetMonitorDispList, but signal results go into a list of
            // IOSignalMonitorStatusInfo, so equal names produce separate entries. Each entry
            // carries the monitor id, the name, the on or off content without a Hi:/Lo: prefix,
            // and IoStatusHI.
            connectStatusList.Clear();
            signalStatusList.Clear();

            for (int i = 0; i < pMonInfoList.Count; i++)
            {
                string onOff = "-";
                // state stays false when the poll did not complete, so such a signal shows "-" and
                // counts as Lo.
                bool state = false;
                IOSignalMonitorStatusInfo info = new IOSignalMonitorStatusInfo();

                if (pMonInfoList[i].Type == IOSignaelMoniterData.MonitorType.ACT)
                {
                    if (pMonitorStatus[i].execute_status == (uint)YeServomonitorExecuteStatus.YE_SERVOMONITOR_COMPLETE)
                    {
                        if (pMonInfoList[i].size != (uint)YeServomonitorSize.YE_SERVOMONITOR_W)
                        {
                            pMonInfoList[i].IsHi = ((pMonitorStatus[i].data & (1 << pMonInfoList[i].bit_position)) != 0);
                            if (ForceMode > 0 && pMonInfoList[i].ForceType > 0)
                            {
                                onOff = (pMonInfoList[i].IsHi ? global::NorroBex.Modules.IOSignal.Properties.Resources.IO_FORCEOUT + pMonInfoList[i].on_content : global::NorroBex.Modules.IOSignal.Properties.Resources.IO_FORCEOUT + pMonInfoList[i].off_content);
                            }
                            else
                            {
                                onOff = (pMonInfoList[i].IsHi ? pMonInfoList[i].on_content : pMonInfoList[i].off_content);
                            }
                        }
                        else
                        {
                            short tmp = unchecked((short)pMonitorStatus[i].data);
                            pMonInfoList[i].IsHi = (((ushort)tmp & (1 << pMonInfoList[i].bit_position)) != 0);

                            if (ForceMode > 0 && pMonInfoList[i].ForceType > 0)
                            {
                                onOff = (pMonInfoList[i].IsHi ? global::NorroBex.Modules.IOSignal.Properties.Resources.IO_FORCEOUT + pMonInfoList[i].on_content : global::NorroBex.Modules.IOSignal.Properties.Resources.IO_FORCEOUT + pMonInfoList[i].off_content);
                            }
                            else
                            {
                                onOff = (pMonInfoList[i].IsHi ? pMonInfoList[i].on_content : pMonInfoList[i].off_content);
                            }
                        }
                    }

                    try
                    {
                        pMonInfoList[i].Status = onOff;
                        connectStatusList.Add(pMonInfoList[i]);
                    }
                    catch
                    {
                        // 重複発生時は、表示しない
                        pMonInfoList[i].Status = "-";
                        connectStatusList.Add(pMonInfoList[i]);
                    }
                }
                else if (pMonInfoList[i].Type == IOSignaelMoniterData.MonitorType.SIGANL)
                {
                    if (pMonitorStatus[i].execute_status == (uint)YeServomonitorExecuteStatus.YE_SERVOMONITOR_COMPLETE)
                    {
                        if (pMonInfoList[i].size != (uint)YeServomonitorSize.YE_SERVOMONITOR_W)
                        {
                            // The bit test and the 16-bit cut for word sizes are the same as in
                            // GetMonitorDispList. Only the set bit makes state true.
                            if (((pMonitorStatus[i].data & (1U << pMonInfoList[i].bit_position)) == 0))
                            {
                                onOff = string.Format("{0}", pMonInfoList[i].off_content);
                            }
                            else
                            {
                                onOff = string.Format("{0}", pMonInfoList[i].on_content);
                                state = true;
                            }
                        }
                        else
                        {
                            short tmp = unchecked((short)pMonitorStatus[i].data);

                            if ((((ushort)tmp & (1 << pMonInfoList[i].bit_position)) == 0))
                            {
                                onOff = string.Format("{0}", pMonInfoList[i].off_content);
                            }
                            else
                            {
                                onOff = string.Format("{0}", pMonInfoList[i].on_content);
                                state = true;
                            }
                        }
                    }
                    try
                    {
                        // A new info object is made for each item, so entries never share state.
                        info.MonitorID = pMonInfoList[i].id;
                        info.MonitorName = pMonInfoList[i].SignalName;
                        info.Monitor = onOff;
                        info.IoStatusHI = state;

                        signalStatusList.Add(info);
                    }
                    catch
                    {
                        info.MonitorID = 0;
                        info.MonitorName = pMonInfoList[i].SignalName + "-OVERLAP";
                        info.Monitor = "-";
                        info.IoStatusHI = false;
                        // 重複発生時は、入出力信号名にOVERLAPを付与
                        signalStatusList.Add(info);
                    }
                }
            }
        }
    }
}
