/*
 * Loads a servo drive's output-signal assignment data, turns it into per-signal layout and
 * polarity entries, and drives the output I/O monitor and forced-output mode.
 * LoadOutputSignalDatat first refreshes the output-assignment parameter IDs and values. It then
 * fetches the logical output list and the physical pins of the first component and filters both by
 * series, allocation type, per-axis allocation mode and amplifier voltage. Finally it runs one of
 * three builder sets (API_SERIES_MODEL_SGDVMD, user allocation, default), which decode parameter
 * nibbles or 12-bit channel fields into IOSignalInfoList and IOSignalStatusList. The monitor
 * methods rebuild per-component monitor lists in component order, and
 * StartFunctionServoMonitorThread must run before GetOutputSignalStatus fills pMonitorStatus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;

namespace NorroBex.Modules.IOSignal.DataItem
{
    /// <summary>
    /// IO出力信号データ
    /// </summary>
    public class IOOutputSignalData : IOSignalData
    {
        /// <summary>
        /// 現在のI/O状態
        /// </summary>
        public List<EvlavanServoMONITOR_STATUS[]> pMonitorStatus;

        /// <summary>
        /// ホスト出力信号選択パラメータIDリスト
        /// </summary>
        private List<List<uint>> OutputSignalParameterIdList { get; set; }

        /// <summary>
        /// 製品型式 MotionSeries
        /// </summary>
        private const uint API_SERIES_MODEL_SGDVMD = 9;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOOutputSignalData(
            IUnityContainer container,
            List<uint> svIdList,
            List<uint> compIdList,
            IObservableParameterModel _oparamModel,
            IParameterEditGridViewModel _pamEditGridViewModel,
            uint IOMode
            ) : base(container, svIdList, compIdList, _oparamModel, _pamEditGridViewModel, IOMode)
        {
            // OutputList and OutputPhysicalInfoList are not declared in this class; they start
            // empty here so that the Clear, Add and AddRange calls in LoadOutputSignalDatat always
            // have a list to work on, even before the first successful load.
            OutputList = new List<EvlavanServoOUTPUTLIST>();
            OutputPhysicalInfoList = new List<EvlavanServoOUTPUTPHYSICALINFO>();
            OutputSignalParameterIdList = new List<List<uint>>();

            // One slot per component keeps OutputSignalParameterIdList[i] aligned with
            // ComponentIdList[i]. LoadOutputSignalParameterID and every builder index by that
            // position. The slots hold no IDs until LoadOutputSignalParameterID stores each
            // component's own list.
            List<uint> paramid = new List<uint>();
            for (int i = 0; i < ComponentIdList.Count; i++)
            {
                OutputSignalParameterIdList.Add(paramid);
            }
        }

        /// <summary>
        /// I/O信号一覧情報取得
        /// </summary>
        /// <param name="alloctype">ユーザー割り付け用モーションSVOPTION種別</param>
        /// <returns>結果</returns>
        public uint LoadOutputSignalDatat(uint alloctype, List<uint> allocmode)
        {
            // ret only receives the driver's last error code so it can be recorded. The method's
            // own result is 1 for any failure and ID_WIN32_NO_ERROR on success.
            uint ret = Constants.ID_WIN32_NO_ERROR;

            //出力割付パラメータ取得
            if (LoadOutputParameter() != Constants.ID_WIN32_NO_ERROR)
            {
                // Parameter IDs and values must be current before anything else, because every
                // builder called at the end reads OutputSignalParameterIdList and
                // ParamEditValueList.
                return 1;
            }

            //出力信号リスト取得
            ushort outputNum = 0;
            // Only the first component is asked for the output list and the physical pins, and
            // every later driver call in this method reuses this cmpid. Other components enter
            // only through the parameter lookups in the builders.
            UInt16 cmpid = (UInt16)ComponentIdList[0];
            // The count comes first so that the array passed to the list call can be sized to
            // outputNum and pre-filled with objects. On failure the last error is recorded against
            // component 0, and nothing already loaded is cleared.
            if (_functionServo.YeGetOutputNumberIF(cmpid, ref outputNum) != Constants.YE_SERVO_OK)
            {
                _functionServo.YeGetLastErrorIF(ref ret);
                _errorService.SetError(ComponentIdList[0], ret);
                return 1;
            }

            // When the drive reports no outputs, this block is skipped entirely and OutputList is
            // not cleared, so it keeps the entries from an earlier call.
            if (outputNum > 0)
            {
                EvlavanServoOUTPUTLIST[] outputInfo = new EvlavanServoOUTPUTLIST[outputNum];
                for (int idx = 0; idx < outputNum; idx++)
                {
                    outputInfo[idx] = new EvlavanServoOUTPUTLIST();
                }

                // svOption stays 0 for any alloctype other than 0. For alloctype 0, GetCtrlMethod
                // supplies the value passed to the list call.
                uint svOption = 0;
                if (alloctype == 0)
                {
                    svOption = GetCtrlMethod();
                }

                if (_functionServo.YeGetOutputListIF(cmpid, svOption, ref outputInfo) != Constants.YE_SERVO_OK)
                {
                    _functionServo.YeGetLastErrorIF(ref ret);
                    _errorService.SetError(ComponentIdList[0], ret);
                    return 1;
                }
                // The clear runs only after the list call succeeded, so a failing call leaves the
                // earlier OutputList intact.
                OutputList.Clear();

                // The series ID chooses the first filter. Otherwise alloctype chooses between the
                // user-allocation filter and the default filter. Because the series test comes
                // first, API_SERIES_MODEL_SGDVMD drives use the first filter whatever alloctype
                // is.
                EvlavanServoAXIS_INFO axisInfo = _componentService.GetComponentAxisInfo(cmpid);
                if (axisInfo.lSeriesID == API_SERIES_MODEL_SGDVMD)
                {
                    // cnt2 counts matches in a first pass so that the result array is sized
                    // exactly. cnt is the write position in the second pass.
                    int cnt = 0;
                    int cnt2 = 0;

                    //軸の数と同じだけリスト作成
                    List<UInt16> group = new List<UInt16>();
                    // Every axis gets group code 102, the same code the user-allocation branch
                    // assigns to ID_EXT_POSITION_MODE axes. On this series only outputs of that
                    // group tied to a real axis are kept.
                    for (int i = 0; i < allocmode.Count; i++)
                    {
                        group.Add(102);
                    }

                    // An entry counts when its group is 102 and its ExtAxis lies between 1 and
                    // allocmode.Count; ExtAxis 0 matches no j and is dropped. Example: with two
                    // allocmode entries, group-102 entries with ExtAxis 0, 1, 2 and 3 give cnt2 =
                    // 2. An ExtAxis equals at most one j + 1, so no entry is counted twice.
                    for (int i = 0; i < outputInfo.Count(); i++)
                    {
                        //割付のないオプショナル信号はどの軸にも属さないと考えて仮想軸に属させる
                        for (int j = 0; j < allocmode.Count; j++)
                        {
                            if (outputInfo[i].group == group[j] && outputInfo[i].ExtAxis == j + 1)
                            {
                                cnt2++;
                            }
                        }
                    }

                    if (cnt2 > 0)
                    {
                        EvlavanServoOUTPUTLIST[] outputList = new EvlavanServoOUTPUTLIST[cnt2];
                        // The second pass applies the same test in the same order, so it writes
                        // exactly cnt2 entries and keeps the drive's ordering.
                        for (int i = 0; i < outputNum; i++)
                        {
                            for (int j = 0; j < allocmode.Count; j++)
                            {
                                if (outputInfo[i].group == group[j] && outputInfo[i].ExtAxis == j + 1)
                                {
                                    outputList[cnt] = new EvlavanServoOUTPUTLIST();
                                    outputList[cnt] = outputInfo[i];
                                    cnt++;
                                }
                            }
                        }

                        // When nothing matched, cnt2 is 0 and nothing is added, leaving OutputList
                        // empty after the clear above.
                        OutputList.AddRange(outputList);
                    }
                }
                else if (alloctype == Constants.ID_ALLOCTYPE_USER && axisInfo.lSeriesID != API_SERIES_MODEL_SGDVMD)
                {
                    uint voltage_mode;
                    int cnt = 0;
                    int cnt2 = 0;
                    List<UInt16> group = new List<UInt16>();

                    // Bit 0x400000 of sv_control_type selects the 400V amplifier ID; otherwise the
                    // 200V ID is used. Entries with mode 0 pass the voltage test in every branch,
                    // so only entries carrying a specific mode are filtered by voltage.
                    if ((axisInfo.sv_control_type & 0x400000) == 0x400000)
                    {
                        voltage_mode = Constants.ID_AMP_VOLTAGE_400V;
                    }
                    else
                    {
                        voltage_mode = Constants.ID_AMP_VOLTAGE_200V;
                    }

                    // group is built in allocmode order, so group[k] holds the group required for
                    // axis k + 1: ID_POSITION for ID_POSITION_MODE and 102 for
                    // ID_EXT_POSITION_MODE. Any other allocmode value adds no entry, so group then
                    // has fewer entries than allocmode.
                    for (int i = 0; i < allocmode.Count; i++)
                    {
                        if (allocmode[i] == Constants.ID_POSITION_MODE)
                        {
                            group.Add(Constants.ID_POSITION);
                        }
                        else if (allocmode[i] == Constants.ID_EXT_POSITION_MODE)
                        {
                            group.Add(102);
                        }
                    }

                    //軸の割付けと、同じ回路タイプのオプション信号だけリスト作成
                    cnt2 = outputInfo.Count(p => (p.group == group[(0 < p.ExtAxis ? p.ExtAxis - 1 : 0)])
                                           && ((p.mode == voltage_mode) || (p.mode == 0)));

                    // Example: allocmode {ID_POSITION_MODE, ID_EXT_POSITION_MODE} gives group
                    // {ID_POSITION, 102}. An entry with ExtAxis 2 is kept only if its group is 102
                    // and its mode equals voltage_mode or 0. An entry with ExtAxis 0 is tested
                    // against group[0].
                    if (cnt2 > 0)
                    {
                        EvlavanServoOUTPUTLIST[] outputList = new EvlavanServoOUTPUTLIST[cnt2];
                        // The loop repeats both tests of the count, group first and then voltage,
                        // so the array receives exactly cnt2 entries in drive order.
                        for (int i = 0; i < outputNum; i++)
                        {
                            if (outputInfo[i].group == group[(0 < outputInfo[i].ExtAxis ? outputInfo[i].ExtAxis - 1 : 0)])
                            {
                                if ((outputInfo[i].mode == voltage_mode) || (outputInfo[i].mode == 0))
                                {
                                    outputList[cnt] = new EvlavanServoOUTPUTLIST();
                                    outputList[cnt] = outputInfo[i];
                                    cnt++;
                                }
                            }
                        }

                        OutputList.AddRange(outputList);
                    }
                }
                else
                {
                    uint voltage_mode;
                    if ((axisInfo.sv_control_type & 0x400000) == 0x400000)
                    {
                        voltage_mode = Constants.ID_AMP_VOLTAGE_400V;
                    }
                    else
                    {
                        voltage_mode = Constants.ID_AMP_VOLTAGE_200V;
                    }

                    int cnt = 0;
                    // If any entry has group 102, only voltage-matching ID_POSITION entries are
                    // counted. Otherwise every voltage-matching entry is counted. In both cases
                    // only ID_POSITION entries reach OutputList.
                    int cnt2 = 0;
                    //拡張位置制御のオプション情報がなければ
                    if (outputInfo.Count(p => p.group == 102) == 0)
                    {
                        //オプション以外と、回路タイプが一致しているオプションのみカウント
                        cnt2 = outputInfo.Count(p => (p.mode == voltage_mode || p.mode == 0));

                        if (cnt2 > 0)
                        {
                            EvlavanServoOUTPUTLIST[] outputList = new EvlavanServoOUTPUTLIST[cnt2];
                            for (int i = 0; i < outputNum; i++)
                            {
                                if ((outputInfo[i].mode == voltage_mode || outputInfo[i].mode == 0))
                                {
                                    outputList[cnt] = new EvlavanServoOUTPUTLIST();
                                    outputList[cnt] = outputInfo[i];
                                    cnt++;
                                    //拡張位置制御オプション以外だけOutputListに登録する
                                    if (outputInfo[i].group == Constants.ID_POSITION)
                                    {
                                        // One Add per matching ID_POSITION entry, in drive order.
                                        // Entries of other groups pass the count but are not added
                                        // to OutputList.
                                        OutputList.Add(outputInfo[i]);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        //オプション以外と、回路タイプが一致している位置制御オプションのみカウント
                        cnt2 = outputInfo.Count(p => (p.mode == voltage_mode || p.mode == 0)
                                                && p.group == Constants.ID_POSITION);

                        // cnt2 here counts exactly the voltage-matching ID_POSITION entries, which
                        // is also the number of entries the loop below adds to OutputList.
                        if (cnt2 > 0)
                        {
                            EvlavanServoOUTPUTLIST[] outputList = new EvlavanServoOUTPUTLIST[cnt2];
                            for (int i = 0; i < outputNum; i++)
                            {
                                if (outputInfo[i].mode == voltage_mode || outputInfo[i].mode == 0)
                                {
                                    //拡張位置制御オプション以外だけOutputListに登録する
                                    if (outputInfo[i].group == Constants.ID_POSITION)
                                    {
                                        outputList[cnt] = new EvlavanServoOUTPUTLIST();
                                        outputList[cnt] = outputInfo[i];
                                        cnt++;
                                        if (outputInfo[i].group == Constants.ID_POSITION)
                                        {
                                            OutputList.Add(outputInfo[i]);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //物理出力信号リスト取得
            ushort outputPhysicalNum = 0;
            // A failure here returns 1 after OutputList has already been rebuilt. OutputList and
            // OutputPhysicalInfoList then come from different loads.
            if (_functionServo.YeGetOutputPhysicalNumberIF(cmpid, ref outputPhysicalNum) != Constants.YE_SERVO_OK)
            {
                _functionServo.YeGetLastErrorIF(ref ret);
                _errorService.SetError(ComponentIdList[0], ret);
                return 1;
            }
            
            // With zero physical pins the block is skipped and OutputPhysicalInfoList keeps its
            // previous contents. The builders then work against that older list.
            if (outputPhysicalNum > 0)
            {
                EvlavanServoOUTPUTPHYSICALINFO[] outputPhysicalInfo = new EvlavanServoOUTPUTPHYSICALINFO[outputPhysicalNum];
                for (int idx = 0; idx < outputPhysicalNum; idx++)
                {
                    outputPhysicalInfo[idx] = new EvlavanServoOUTPUTPHYSICALINFO();
                }
                // The name call fills the pre-created objects. Each entry carries the pinNo text
                // that the relation builders parse, plus the id and digit_place used for the
                // polarity digits.
                if (_functionServo.YeGetOutputPhysicalNameIF(cmpid, ref outputPhysicalInfo) != Constants.YE_SERVO_OK)
                {
                    _functionServo.YeGetLastErrorIF(ref ret);
                    _errorService.SetError(ComponentIdList[0], ret);
                    return 1;
                }
                // Cleared only after the name call succeeded, as with OutputList above.
                OutputPhysicalInfoList.Clear();

                // The three-way choice repeats the one for logical outputs. Group 112 takes the
                // place of 102, and ID_USRASSIGN_POSITION takes the place of ID_POSITION.
                EvlavanServoAXIS_INFO axisInfo = _componentService.GetComponentAxisInfo(cmpid);
                if (axisInfo.lSeriesID == API_SERIES_MODEL_SGDVMD)
                {
                    int cnt = 0;
                    int cnt2 = 0;

                    //軸の数と同じだけリスト作成
                    List<UInt16> group = new List<UInt16>();
                    // Every axis gets group 112, the code the user-allocation branch gives
                    // ID_EXT_POSITION_MODE axes for physical pins.
                    for (int i = 0; i < allocmode.Count; i++)
                    {
                        group.Add(112);
                    }

                    // Example: with two axes, a group-112 pin with ExtAxis 1 or 2 is kept, and one
                    // with ExtAxis 0 or 3 is dropped. Each pin can match at most one axis.
                    for (int i = 0; i < outputPhysicalInfo.Count(); i++)
                    {
                        //割付のないオプショナル信号はどの軸にも属さないと考えて仮想軸に属させる
                        for (int j = 0; j < allocmode.Count; j++)
                        {
                            if (outputPhysicalInfo[i].group == group[j] && outputPhysicalInfo[i].ExtAxis == j + 1)
                            {
                                cnt2++;
                            }
                        }
                    }

                    if (cnt2 > 0)
                    {
                        // The second pass uses the same test in the same order, so the array is
                        // filled exactly and keeps drive order.
                        EvlavanServoOUTPUTPHYSICALINFO[] outputPhysicalList = new EvlavanServoOUTPUTPHYSICALINFO[cnt2];
                        for (int i = 0; i < outputPhysicalNum; i++)
                        {
                            for (int j = 0; j < allocmode.Count; j++)
                            {
                                if (outputPhysicalInfo[i].group == group[j] && outputPhysicalInfo[i].ExtAxis == j + 1)
                                {
                                    outputPhysicalList[cnt] = new EvlavanServoOUTPUTPHYSICALINFO();
                                    outputPhysicalList[cnt] = outputPhysicalInfo[i];
                                    cnt++;
                                }
                            }
                        }

                        OutputPhysicalInfoList.AddRange(outputPhysicalList);
                    }
                }
                else if (alloctype == Constants.ID_ALLOCTYPE_USER && axisInfo.lSeriesID != API_SERIES_MODEL_SGDVMD)
                {
                    uint voltage_mode;
                    int cnt = 0;
                    int cnt2 = 0;
                    List<UInt16> group = new List<UInt16>();

                    if ((axisInfo.sv_control_type & 0x400000) == 0x400000)
                    {
                        voltage_mode = Constants.ID_AMP_VOLTAGE_400V;
                    }
                    else
                    {
                        voltage_mode = Constants.ID_AMP_VOLTAGE_200V;
                    }

                    // Same per-axis construction as for the logical list: ID_USRASSIGN_POSITION
                    // for ID_POSITION_MODE and 112 for ID_EXT_POSITION_MODE. Other modes add no
                    // entry.
                    for (int i = 0; i < allocmode.Count; i++)
                    {
                        if (allocmode[i] == Constants.ID_POSITION_MODE)
                        {
                            group.Add(Constants.ID_USRASSIGN_POSITION);
                        }
                        else if (allocmode[i] == Constants.ID_EXT_POSITION_MODE)
                        {
                            group.Add(112);
                        }
                    }

                    //軸の割付けと、同じ回路タイプのオプション信号だけリスト作成
                    cnt2 = outputPhysicalInfo.Count(p => (p.group == group[(0 < p.ExtAxis ? p.ExtAxis - 1 : 0)])
                                           && ((p.mode == voltage_mode) || (p.mode == 0)));

                    // Pins are kept when their group matches the entry for axis ExtAxis − 1 (axis
                    // index 0 for ExtAxis 0) and their mode is voltage_mode or 0.
                    if (cnt2 > 0)
                    {
                        EvlavanServoOUTPUTPHYSICALINFO[] outputPhysicalList = new EvlavanServoOUTPUTPHYSICALINFO[cnt2];
                        for (int i = 0; i < outputPhysicalNum; i++)
                        {
                            if (outputPhysicalInfo[i].group == group[(0 < outputPhysicalInfo[i].ExtAxis ? outputPhysicalInfo[i].ExtAxis - 1 : 0)])
                            {
                                if ((outputPhysicalInfo[i].mode == voltage_mode) || (outputPhysicalInfo[i].mode == 0))
                                {
                                    outputPhysicalList[cnt] = new EvlavanServoOUTPUTPHYSICALINFO();
                                    outputPhysicalList[cnt] = outputPhysicalInfo[i];
                                    cnt++;
                                }
                            }
                        }

                        OutputPhysicalInfoList.AddRange(outputPhysicalList);
                    }
                }
                else
                {
                    uint voltage_mode;
                    if ((axisInfo.sv_control_type & 0x400000) == 0x400000)
                    {
                        voltage_mode = Constants.ID_AMP_VOLTAGE_400V;
                    }
                    else
                    {
                        voltage_mode = Constants.ID_AMP_VOLTAGE_200V;
                    }

                    // With no group-112 pin, every voltage-matching pin is kept whatever its
                    // group, unlike the logical list, which keeps only ID_POSITION entries. With
                    // group-112 pins present, only voltage-matching ID_USRASSIGN_POSITION pins are
                    // kept.
                    int cnt = 0;
                    int cnt2 = 0;
                    //拡張位置制御のオプション情報がなければ
                    if (outputPhysicalInfo.Count(p => p.group == 112) == 0)
                    {
                        //オプション以外と、回路タイプが一致しているオプションのみカウント
                        cnt2 = outputPhysicalInfo.Count(p => (p.mode == voltage_mode || p.mode == 0));

                        if (cnt2 > 0)
                        {
                            EvlavanServoOUTPUTPHYSICALINFO[] outputPhysicalList = new EvlavanServoOUTPUTPHYSICALINFO[cnt2];
                            for (int i = 0; i < outputPhysicalNum; i++)
                            {
                                if ((outputPhysicalInfo[i].mode == voltage_mode || outputPhysicalInfo[i].mode == 0))
                                {
                                    outputPhysicalList[cnt] = new EvlavanServoOUTPUTPHYSICALINFO();
                                    outputPhysicalList[cnt] = outputPhysicalInfo[i];
                                    cnt++;
                                }
                            }

                            // Pins are added in drive order. This order later decides the
                            // positions in SelectOutPutSignal and in the polarity tables.
                            OutputPhysicalInfoList.AddRange(outputPhysicalList);
                        }
                    }
                    else
                    {
                        //オプション以外と、回路タイプが一致している位置制御オプションのみカウント
                        cnt2 = outputPhysicalInfo.Count(p => (p.mode == voltage_mode || p.mode == 0)
                                               && p.group == Constants.ID_USRASSIGN_POSITION);

                        if (cnt2 > 0)
                        {
                            EvlavanServoOUTPUTPHYSICALINFO[] outputPhysicalList = new EvlavanServoOUTPUTPHYSICALINFO[cnt2];
                            for (int i = 0; i < outputPhysicalNum; i++)
                            {
                                if (outputPhysicalInfo[i].mode == voltage_mode || outputPhysicalInfo[i].mode == 0)
                                {
                                    //拡張位置制御オプション以外だけリストに登録する
                                    if (outputPhysicalInfo[i].group == Constants.ID_USRASSIGN_POSITION)
                                    {
                                        outputPhysicalList[cnt] = new EvlavanServoOUTPUTPHYSICALINFO();
                                        outputPhysicalList[cnt] = outputPhysicalInfo[i];
                                        cnt++;
                                    }
                                }
                            }

                            OutputPhysicalInfoList.AddRange(outputPhysicalList);
                        }
                    }
                }
            }

            // Axis info is read again to choose the builders, with the same
            // series-before-alloctype order as the filters. The MD and 7W paths build
            // SelectOutPutSignal first.
            EvlavanServoAXIS_INFO axis = _componentService.GetComponentAxisInfo(cmpid);
            if (axis.lSeriesID == API_SERIES_MODEL_SGDVMD)
            {
                // The MD relation step replaces SelectOutPutSignal with a single flat list of pin
                // codes. The builders only append to IOSignalInfoList and IOSignalStatusList;
                // nothing in this class clears them.
                MakeOutputRealationParamMD(OutputPhysicalInfoList);//物理出力信号とパラメータの紐づけ
                MakeOutputSignalDispInfoMD(allocmode);//出力割付リスト作成
                MakeOutputSignalStatusDispInfoMD(allocmode);//出力極性リスト作成
            }
            else if (alloctype == Constants.ID_ALLOCTYPE_USER)
            {
                // The 7W builders size their per-component tables from SelectOutPutSignal[id] and
                // look up channel codes in it, so the relation step must run before them.
                MakeOutputRealationParam7W(OutputPhysicalInfoList);//物理出力信号とパラメータの紐づけ
                MakeOutputSignalDispInfo7W(allocmode);//出力割付リスト作成
                MakeOutputSignalStatusDispInfo7W(allocmode);//出力極性リスト作成
            }
            else
            {
                // The default path leaves SelectOutPutSignal unchanged. These builders work only
                // from parameter nibbles, OutputSignalParameterIdList[0] and
                // OutputPhysicalInfoList.
                MakeOutputSignalDispInfo();//出力割付リスト作成
                MakeOutputSignalStatusDispInfo();//出力極性リスト作成
            }

            return Constants.ID_WIN32_NO_ERROR;
        }

        /// <summary>
        /// 出力割付パラメータ情報取得
        /// </summary>
        /// <returns></returns>
        private uint LoadOutputParameter()
        {
            //出力割付パラメータID情報取得
            LoadOutputSignalParameterID();

            // The builders read ParamEditValueList[i][k] at the same position k as
            // OutputSignalParameterIdList[i][k], so they take the values to be in the order of
            // these ID lists.
            LoadParameter(OutputSignalParameterIdList);

            // Always ID_WIN32_NO_ERROR; errors from the ID load are reported only through
            // _errorService.
            return Constants.ID_WIN32_NO_ERROR;
        }

        /// <summary>
        /// 出力割付パラメータID情報取得
        /// </summary>
        /// <returns></returns>
        private uint LoadOutputSignalParameterID()
        {
            //出力信号選択パラメータ取得
            for (int i = 0; i < ComponentIdList.Count; i++)
            {
                // Every slot is emptied first, so a component whose drive reports zero IDs ends
                // with an empty slot rather than its previous IDs.
                OutputSignalParameterIdList[i].Clear();
            }
            for (int j = 0; j < ComponentIdList.Count; j++)
            {
                uint lRet = Constants.ID_WIN32_NO_ERROR;
                ushort lParamIdNum = 0;
                // Count first, then the IDs into an array of that size. The list call is made only
                // when the count is above zero.
                if (_functionServo.YeGetOutputSignalPrmIDNumberIF(ComponentIdList[j], ref lParamIdNum) != Constants.YE_SERVO_OK)
                {
                    _functionServo.YeGetLastErrorIF(ref lRet);
                    _errorService.SetError(ComponentIdList[j], lRet);
                    // Returning at the first failing component leaves the slots of later
                    // components empty for this load.
                    return 1;
                }
                else
                {
                    uint[] lParamIdList = new uint[lParamIdNum];
                    List<UInt32> paramIdList = new List<UInt32>();
                    if (lParamIdNum > 0)
                    {
                        if (_functionServo.YeGetOutputSignalPrmIDListIF(ComponentIdList[j], ref lParamIdList) != Constants.YE_SERVO_OK)
                        {
                            _functionServo.YeGetLastErrorIF(ref lRet);
                            _errorService.SetError(ComponentIdList[j], lRet);
                            return 1;
                        }
                        else
                        {
                            // The slot receives a new list holding the drive's IDs in drive order.
                            // ParamEditValueList positions follow this order in the builders.
                            paramIdList.AddRange(lParamIdList);
                            OutputSignalParameterIdList[j] = paramIdList;
                        }
                    }
                }
            }

            return Constants.ID_WIN32_NO_ERROR;
        }

        /// <summary>
        /// 出力信号割付リスト作成
        /// </summary>
        private void MakeOutputSignalDispInfo()
        {
            // isActiveHIGH[j] holds, for physical pin j, the 4-bit digit at digit_place in that
            // pin's own parameter value, or 0 when no ID matches. Example: AxisVal 0x0310 with
            // digit_place 1 gives (0x0310 >> 4) & 0xF = 1.
            int[] isActiveHIGH = new int[OutputPhysicalInfoList.Count];

            for (int j = 0; j < OutputPhysicalInfoList.Count; j++)
            {
                isActiveHIGH[j] = 0;
                // Only component 0 is searched. The value comes from ParamEditValueList[0] at the
                // same index i as the matching ID, and the first match wins.
                for (int i = 0; i < OutputSignalParameterIdList[0].Count; i++)
                {
                    if (OutputPhysicalInfoList[j].id == OutputSignalParameterIdList[0][i])
                    {
                        isActiveHIGH[j] = (int)ParamEditValueList[0][i].AxisVal >> (OutputPhysicalInfoList[j].digit_place * 4) & 0xf;
                        break;
                    }
                }
            }

            // One IOSignalInfo is added per OutputList entry, in OutputList order. An entry with
            // no matching parameter ID is still added with its default values, so both lists have
            // equal length.
            foreach (EvlavanServoOUTPUTLIST tmp in OutputList)
            {
                IOSignalInfo ioSignalInfo = new IOSignalInfo();
                foreach (ItemParameterEditValue list in ParamEditValueList[0])
                {
                    if (tmp.id == list.ParameterId)
                    {
                        // The digit at digit_place is a 1-based pin number, with 0 meaning
                        // unassigned; subtracting one gives the 0-based pin. Example: AxisVal
                        // 0x0030 with digit_place 1 gives 3, so selPin is 2.
                        int selPin = (int)(list.AxisVal >> (int)(tmp.digit_place * 4) & 0xF) - 1;
                        if (selPin >= 0 && selPin < OutputPhysicalInfoList.Count)
                        {
                            ioSignalInfo.Index = selPin;
                            // The assigned pin's own digit decides the status: 1 shows the signal
                            // as reversed, and any other value shows a plain allocation.
                            if (isActiveHIGH[selPin] == 1)
                            {
                                ioSignalInfo.Status = SignalLayoutStatus.ID_IO_REVERS;
                            }
                            else
                            {
                                ioSignalInfo.Status = SignalLayoutStatus.ID_IO_ALLOC;
                            }
                        }
                        else
                        {
                            // An unassigned or out-of-range digit uses Count, one past the last
                            // pin, as its index, with the signal-off status.
                            ioSignalInfo.Index = OutputPhysicalInfoList.Count;
                            ioSignalInfo.Status = SignalLayoutStatus.ID_IO_SIGNALOFF;
                        }
                        ioSignalInfo.ExtAxis = tmp.ExtAxis;
                        break;
                    }
                }
                IOSignalInfoList.Add(ioSignalInfo);
            }
        }

        /// <summary>
        /// 出力信号有効リスト作成
        /// </summary>
        private void MakeOutputSignalStatusDispInfo()
        {
            // Same pin-digit table as in MakeOutputSignalDispInfo, built from component 0 only.
            int[] isActiveHIGH = new int[OutputPhysicalInfoList.Count];

            for (int j = 0; j < OutputPhysicalInfoList.Count; j++)
            {
                isActiveHIGH[j] = 0;
                for (int i = 0; i < OutputSignalParameterIdList[0].Count; i++)
                {
                    if (OutputPhysicalInfoList[j].id == OutputSignalParameterIdList[0][i])
                    {
                        isActiveHIGH[j] = (int)ParamEditValueList[0][i].AxisVal >> (OutputPhysicalInfoList[j].digit_place * 4) & 0xf;
                        break;
                    }
                }
            }


            // One status entry per OutputList entry, in OutputList order, matching the layout list
            // one to one. Unmatched entries keep their defaults.
            foreach (EvlavanServoOUTPUTLIST tmp in OutputList)
            {
                IOSignalStatusInfo ioSignalStatusInfo = new IOSignalStatusInfo();
                foreach (ItemParameterEditValue list in ParamEditValueList[0])
                {
                    if (tmp.id == list.ParameterId)
                    {
                        // The digit stays 1-based here. Digit 0 gives index 0 and invalid. Digits
                        // 1 to Count give that index, with off-enabled when the pin's digit is 1
                        // and on-enabled otherwise. Larger digits give index −1 and invalid.
                        // Example: with 4 pins, digit 5 gives −1.
                        int selPin = (int)(list.AxisVal >> (int)(tmp.digit_place * 4) & 0xF);
                        if (selPin == 0)
                        {
                            ioSignalStatusInfo.IOSignalIndex = selPin;
                            ioSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_INVALID;
                        }
                        else if (selPin > 0 && selPin < OutputPhysicalInfoList.Count + 1)
                        {
                            ioSignalStatusInfo.IOSignalIndex = selPin;
                            if (isActiveHIGH[selPin - 1] == 1)
                            {
                                ioSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_OFF_ENABLED;
                            }
                            else
                            {
                                ioSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_ON_ENABLED;
                            }
                        }
                        else
                        {
                            ioSignalStatusInfo.IOSignalIndex = -1;
                            ioSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_INVALID;
                        }
                        ioSignalStatusInfo.ExtAxis = tmp.ExtAxis;
                        break;
                    }
                }
                IOSignalStatusList.Add(ioSignalStatusInfo);
            }
        }

        /// <summary>
        /// 出力信号割付リスト作成
        /// </summary>
        private void MakeOutputSignalDispInfo7W(List<uint> allocmode)
        {
            // bNext marks that an entry has found its parameter, so the component loop stops after
            // the first match.
            uint bNext;

            //割付有効値取得
            List<int[]> isActiveHIGH = new List<int[]>();
            // One table per component, sized by that component's SelectOutPutSignal list.
            // MakeOutputRealationParam7W must therefore have produced at least
            // ComponentIdList.Count lists.
            for (int id = 0; id < ComponentIdList.Count; id++)
            {
                int[] active = new int[SelectOutPutSignal[id].Count];
                isActiveHIGH.Add(active);
            }
            // Only ID_POSITION_MODE components get digits. index counts that axis's physical pins,
            // in OutputPhysicalInfoList order, that have a matching parameter ID, so
            // isActiveHIGH[i][n] belongs to the n-th such pin. Other components keep zeros, and
            // allocmode needs an entry per component.
            for (int i = 0; i < ComponentIdList.Count; i++)
            {
                if (allocmode[i] == Constants.ID_POSITION_MODE)
                {
                    int index = 0;
                    for (int j = 0; j < OutputPhysicalInfoList.Count; j++)
                    {
                        for (int k = 0; k < OutputSignalParameterIdList[i].Count; k++)
                        {
                            if (OutputPhysicalInfoList[j].ExtAxis == i + 1 && OutputPhysicalInfoList[j].id == OutputSignalParameterIdList[i][k])
                            {
                                isActiveHIGH[i][index] = (int)ParamEditValueList[i][k].AxisVal >> (OutputPhysicalInfoList[j].digit_place * 4) & 0xf;
                                index++;
                                break;
                            }
                        }
                    }
                }
            }

            foreach (EvlavanServoOUTPUTLIST tmp in OutputList)
            {
                // The entry's axis is ExtAxis − 1, or 0 when ExtAxis is 0. That axis's allocation
                // mode chooses between the nibble decoding below and the channel-code decoding in
                // the else branch.
                if (allocmode[((0 < tmp.ExtAxis) ? tmp.ExtAxis - 1 : 0)] == Constants.ID_POSITION_MODE)
                {
                    bNext = Constants.ID_FALSE;
                    IOSignalInfo ioSignalInfo = new IOSignalInfo();

                    for (int id = 0; id < ComponentIdList.Count; id++)
                    {
                        foreach (ItemParameterEditValue list in ParamEditValueList[id])
                        {
                            // Components are searched in order. An entry with ExtAxis 0 takes the
                            // first component holding its parameter ID; otherwise only component
                            // ExtAxis − 1 can match. Unmatched entries add nothing, so
                            // IOSignalInfoList can be shorter than OutputList.
                            if (((tmp.ExtAxis == 0) || (tmp.ExtAxis == (id + 1))) && (tmp.id == list.ParameterId))
                            {
                                // Example: AxisVal 0x0200 with digit_place 2 gives (0x0200 >> 8) &
                                // 0xF = 2. Index is then 2, 1-based unlike the default builder,
                                // and the status is reversed when isActiveHIGH[axis][1] is 1.
                                int selPin = (int)(list.AxisVal >> (int)(tmp.digit_place * 4) & 0xF);
                                // The upper bound is Count + 1, as in the status list, so a digit
                                // equal to the pin count is a valid assignment.
                                if (selPin > 0 && selPin < OutputPhysicalInfoList.Count + 1)
                                {
                                    ioSignalInfo.Index = selPin;
                                    if (isActiveHIGH[((0 < tmp.ExtAxis) ? tmp.ExtAxis - 1 : 0)][selPin - 1] == 1)
                                    {
                                        ioSignalInfo.Status = SignalLayoutStatus.ID_IO_REVERS;
                                    }
                                    else
                                    {
                                        ioSignalInfo.Status = SignalLayoutStatus.ID_IO_ALLOC;
                                    }
                                }
                                else
                                {
                                    // Index 0 marks "no pin" here, unlike the default builder,
                                    // which uses the pin count.
                                    ioSignalInfo.Index = 0;
                                    ioSignalInfo.Status = SignalLayoutStatus.ID_IO_SIGNALOFF;
                                }
                                // An ExtAxis of 0 is reported as axis 1, so the result always
                                // names a real axis.
                                if (tmp.ExtAxis == 0)
                                {
                                    ioSignalInfo.ExtAxis = 1;
                                }
                                else
                                {
                                    ioSignalInfo.ExtAxis = tmp.ExtAxis;
                                }
                                IOSignalInfoList.Add(ioSignalInfo);
                                bNext = Constants.ID_TRUE;
                                break;
                            }
                        }
                        if (bNext == Constants.ID_TRUE)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    bNext = Constants.ID_FALSE;
                    IOSignalInfo ioSignalInfo = new IOSignalInfo();

                    for (int id = 0; id < ComponentIdList.Count; id++)
                    {
                        foreach (ItemParameterEditValue list in ParamEditValueList[id])
                        {
                            // Same matching rules as the ID_POSITION_MODE branch: the first
                            // component in order, with ExtAxis 0 matching any component.
                            if (((tmp.ExtAxis == 0) || (tmp.ExtAxis == (id + 1))) && (tmp.id == list.ParameterId))
                            {
                                //機器までのチャンネルbit分のみ見る
                                int selPin = (int)(list.AxisVal & 0x0FFF); //下、機器までのチャンネル
                                // The value splits into a 12-bit channel code and a 4-bit enable
                                // field in bits 12 to 15. Example: AxisVal 0x2011 gives channel
                                // 0x011 and enable 2.
                                int enable_pin = (int)(list.AxisVal & 0xF000) >> 12;
                                int index = -1;
                                // The channel code is looked up in this component's
                                // SelectOutPutSignal list; index is its 0-based position, or −1
                                // when absent. Example: list {0x010, 0x011} with channel 0x011
                                // gives index 1, so enable 2 yields Index 2 with reversed status.
                                for (int i = 0; i < SelectOutPutSignal[id].Count; i++)
                                {
                                    if (selPin == SelectOutPutSignal[id][i])
                                    {
                                        index = i;
                                        break;
                                    }
                                }

                                //無効ではない
                                if ((index == Constants.ID_NO_SELECT_CODE_7W) && ((1 == enable_pin) || (2 == enable_pin)))
                                {
                                    ioSignalInfo.Index = 0;
                                    ioSignalInfo.Status = SignalLayoutStatus.ID_IO_ALLOC;
                                }
                                else
                                {
                                    // enable 0 gives index 0, allocated. enable 1 gives index + 1,
                                    // allocated. enable 2 gives index + 1, reversed. Other enable
                                    // values leave the entry's defaults.
                                    switch (enable_pin)
                                    {
                                        case 0:
                                            ioSignalInfo.Index = 0;
                                            ioSignalInfo.Status = SignalLayoutStatus.ID_IO_ALLOC;
                                            break;
                                        case 1:
                                            ioSignalInfo.Index = index + 1;
                                            ioSignalInfo.Status = SignalLayoutStatus.ID_IO_ALLOC;
                                            break;
                                        case 2:
                                            ioSignalInfo.Index = index + 1;
                                            ioSignalInfo.Status = SignalLayoutStatus.ID_IO_REVERS;
                                            break;
                                    }
                                }

                                if (tmp.ExtAxis == 0)
                                {
                                    ioSignalInfo.ExtAxis = 1;
                                }
                                else
                                {
                                    ioSignalInfo.ExtAxis = tmp.ExtAxis;
                                }

                                // 0bit:YE_SERVO_IOMONITOR_READ_ONLY_INPUT
                                // 1bit:YE_SERVO_IOMONITOR_READ_ONLY_CONNECTOR_STATUS

                                // 0より始まる最上位が 1の場合は、個別対応。
                                // 0より始まる最上位が 2の場合はこのままの処理。
                                char[] chr = tmp.help_id.ToCharArray();
                                // help_id drives the read-only flags. If its first character is
                                // not '2', nothing is marked. Otherwise each later '0' at position
                                // k adds key k to ReadOnlyList. Example: "2010" adds keys 1 and 3.
                                // An empty help_id adds nothing.
                                for (int k = 0; k < chr.Length; k++)
                                {
                                    if (k == 0)
                                    {
                                        if (chr[k] == '2')
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                    if (chr[k] == '0')
                                    {
                                        ioSignalInfo.ReadOnlyList.Add(k, 0);
                                    }
                                }
                                IOSignalInfoList.Add(ioSignalInfo);
                                bNext = Constants.ID_TRUE;
                                break;
                            }
                        }
                        if (bNext == Constants.ID_TRUE)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 出力信号有効リスト作成
        /// </summary>
        private void MakeOutputSignalStatusDispInfo7W(List<uint> allocmode)
        {
            // Builds the polarity list with the same tables, matching and axis rules as
            // MakeOutputSignalDispInfo7W, so both lists get entries for the same OutputList items
            // in the same order.
            uint bNext;

            //割付有効値取得
            List<int[]> isActiveHIGH = new List<int[]>();
            for (int id = 0; id < ComponentIdList.Count; id++)
            {
                int[] active = new int[SelectOutPutSignal[id].Count];
                isActiveHIGH.Add(active);
            }
            for (int i = 0; i < ComponentIdList.Count; i++)
            {
                if (allocmode[i] == Constants.ID_POSITION_MODE)
                {
                    int index = 0;
                    for (int j = 0; j < OutputPhysicalInfoList.Count; j++)
                    {
                        for (int k = 0; k < OutputSignalParameterIdList[i].Count; k++)
                        {
                            if (OutputPhysicalInfoList[j].ExtAxis == i + 1 && OutputPhysicalInfoList[j].id == OutputSignalParameterIdList[i][k])
                            {
                                isActiveHIGH[i][index] = (int)ParamEditValueList[i][k].AxisVal >> (OutputPhysicalInfoList[j].digit_place * 4) & 0xf;
                                index++;
                                break;
                            }
                        }
                    }
                }
            }

            foreach (EvlavanServoOUTPUTLIST tmp in OutputList)
            {
                if (allocmode[((0 < tmp.ExtAxis) ? tmp.ExtAxis - 1 : 0)] == Constants.ID_POSITION_MODE)
                {
                    bNext = Constants.ID_FALSE;
                    IOSignalStatusInfo ioSignalStatusInfo = new IOSignalStatusInfo();

                    for (int id = 0; id < ComponentIdList.Count; id++)
                    {
                        foreach (ItemParameterEditValue list in ParamEditValueList[id])
                        {
                            if (((tmp.ExtAxis == 0) || (tmp.ExtAxis == (id + 1))) && (tmp.id == list.ParameterId))
                            {
                                // Digit 0 gives index 0 and invalid. Digits 1 to Count give that
                                // index, off-enabled when the axis table holds 1 at digit − 1 and
                                // on-enabled otherwise. Example: digit 2 reads
                                // isActiveHIGH[axis][1].
                                int selPin = (int)(list.AxisVal >> (int)(tmp.digit_place * 4) & 0xF);
                                if (selPin == 0)
                                {
                                    ioSignalStatusInfo.IOSignalIndex = selPin;
                                    ioSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_INVALID;
                                }
                                else if (selPin > 0 && selPin < OutputPhysicalInfoList.Count + 1)
                                {
                                    ioSignalStatusInfo.IOSignalIndex = selPin;
                                    if (isActiveHIGH[((0 < tmp.ExtAxis) ? tmp.ExtAxis - 1 : 0)][selPin - 1] == 1)
                                    {
                                        ioSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_OFF_ENABLED;
                                    }
                                    else
                                    {
                                        ioSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_ON_ENABLED;
                                    }
                                }
                                else
                                {
                                    // 無効
                                    ioSignalStatusInfo.IOSignalIndex = -1;
                                    // Digits above the physical pin count are reported at index
                                    // −1.
                                    ioSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_INVALID;
                                }

                                if (tmp.ExtAxis == 0)
                                {
                                    ioSignalStatusInfo.ExtAxis = 1;
                                }
                                else
                                {
                                    ioSignalStatusInfo.ExtAxis = tmp.ExtAxis;
                                }
                                IOSignalStatusList.Add(ioSignalStatusInfo);
                                bNext = Constants.ID_TRUE;
                                break;
                            }
                        }
                        if (bNext == Constants.ID_TRUE)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    bNext = Constants.ID_FALSE;
                    IOSignalStatusInfo ioSignalStatusInfo = new IOSignalStatusInfo();

                    for (int id = 0; id < ComponentIdList.Count; id++)
                    {
                        foreach (ItemParameterEditValue list in ParamEditValueList[id])
                        {
                            if (((tmp.ExtAxis == 0) || (tmp.ExtAxis == (id + 1))) && (tmp.id == list.ParameterId))
                            {
                                //機器までのチャンネルbit分のみ見る
                                int selPin = (int)(list.AxisVal & 0x0FFF); //下、機器までのチャンネル
                                // Same 12-bit channel and 4-bit enable split as the layout
                                // builder. Example: AxisVal 0x1011 gives channel 0x011 and enable
                                // 1.
                                int enable_pin = (int)(list.AxisVal & 0xF000) >> 12;
                                int index = -1;
                                for (int i = 0; i < SelectOutPutSignal[id].Count; i++)
                                {
                                    if (selPin == SelectOutPutSignal[id][i])
                                    {
                                        index = i;
                                        break;
                                    }
                                }

                                //無効ではない
                                if ((index == Constants.ID_NO_SELECT_CODE_7W) && ((1 == enable_pin) || (2 == enable_pin)))
                                {
                                    // Even with an enable field of 1 or 2, an index equal to
                                    // ID_NO_SELECT_CODE_7W is reported as invalid at index 0. The
                                    // layout list shows it as allocated at 0.
                                    ioSignalStatusInfo.IOSignalIndex = 0;
                                    ioSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_INVALID;
                                }
                                else
                                {
                                    // enable 0 gives invalid at index 0. enable 1 gives on-enabled
                                    // and enable 2 gives off-enabled, both at index + 1, so enable
                                    // 2 pairs with the reversed layout status.
                                    switch (enable_pin)
                                    {
                                        case 0:
                                            ioSignalStatusInfo.IOSignalIndex = 0;
                                            ioSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_INVALID;
                                            break;
                                        case 1:
                                            ioSignalStatusInfo.IOSignalIndex = index + 1;
                                            ioSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_ON_ENABLED;
                                            break;
                                        case 2:
                                            ioSignalStatusInfo.IOSignalIndex = index + 1;
                                            ioSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_OFF_ENABLED;
                                            break;
                                    }
                                }

                                if (tmp.ExtAxis == 0)
                                {
                                    ioSignalStatusInfo.ExtAxis = 1;
                                }
                                else
                                {
                                    ioSignalStatusInfo.ExtAxis = tmp.ExtAxis;
                                }
                                IOSignalStatusList.Add(ioSignalStatusInfo);
                                bNext = Constants.ID_TRUE;
                                break;
                            }
                        }
                        if (bNext == Constants.ID_TRUE)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 出力信号割付リスト作成
        /// </summary>
        private void MakeOutputSignalDispInfoMD(List<uint> allocmode)
        {
            // Layout builder for the API_SERIES_MODEL_SGDVMD series. The channel field is used
            // directly as a pin number rather than looked up in SelectOutPutSignal.
            uint bNext;

            int[] isActiveHIGH = new int[OutputPhysicalInfoList.Count];
            if (allocmode[0] == Constants.ID_POSITION_MODE || allocmode[1] == Constants.ID_POSITION_MODE)
            {
                for (int j = 0; j < OutputPhysicalInfoList.Count; j++)
                {
                    isActiveHIGH[j] = 0;
                    for (int i = 0; i < ComponentIdList.Count; i++)
                    {
                        for (int k = 0; k < OutputSignalParameterIdList[i].Count; k++)
                        {
                            if (OutputPhysicalInfoList[j].ExtAxis == i + 1 && OutputPhysicalInfoList[j].id == OutputSignalParameterIdList[i][k])
                            {
                                isActiveHIGH[j] = (int)ParamEditValueList[i][k].AxisVal >> (OutputPhysicalInfoList[j].digit_place * 4) & 0xf;
                                break;
                            }
                        }
                    }
                }
            }

            // One IOSignalInfo per OutputList entry that finds its parameter; unmatched entries
            // add nothing.
            foreach (EvlavanServoOUTPUTLIST tmp in OutputList)
            {
                bNext = Constants.ID_FALSE;
                IOSignalInfo ioSignalInfo = new IOSignalInfo();

                for (int id = 0; id < ComponentIdList.Count; id++)
                {
                    foreach (ItemParameterEditValue list in ParamEditValueList[id])
                    {
                        // Only an exact match of ExtAxis with component id + 1 counts, with no
                        // fallback for ExtAxis 0. On this series OutputList holds only entries
                        // with ExtAxis from 1 to allocmode.Count.
                        if (tmp.ExtAxis == id + 1 && tmp.id == list.ParameterId)
                        {
                            //機器までのチャンネルbit分のみ見る
                            uint ch = list.AxisVal & 0x0FFF; //下、機器までのチャンネル
                            // Example: AxisVal 0x1003 gives channel 3 and enable 1, so Index 4,
                            // allocated. AxisVal 0x2003 gives Index 4, reversed. The channel is
                            // treated as 0-based.
                            int enable_pin = (int)(list.AxisVal & 0xF000) >> 12;
                            int inc = (int)ch;

                            //無効ではない
                            if ((inc == Constants.ID_NO_SELECT_CODE_7W) && ((1 == enable_pin) || (2 == enable_pin)))
                            {
                                ioSignalInfo.Index = 0;
                                ioSignalInfo.Status = SignalLayoutStatus.ID_IO_ALLOC;
                            }
                            else
                            {
                                switch (enable_pin)
                                {
                                    case 0:
                                        ioSignalInfo.Index = 0;
                                        ioSignalInfo.Status = SignalLayoutStatus.ID_IO_ALLOC;
                                        break;
                                    case 1:
                                        ioSignalInfo.Index = inc + 1;
                                        ioSignalInfo.Status = SignalLayoutStatus.ID_IO_ALLOC;
                                        break;
                                    case 2:
                                        ioSignalInfo.Index = inc + 1;
                                        ioSignalInfo.Status = SignalLayoutStatus.ID_IO_REVERS;
                                        break;
                                }
                            }

                            ioSignalInfo.ExtAxis = tmp.ExtAxis;

                            // 0bit:YE_SERVO_IOMONITOR_READ_ONLY_INPUT
                            // 1bit:YE_SERVO_IOMONITOR_READ_ONLY_CONNECTOR_STATUS

                            // 0より始まる最上位が 1の場合は、個別対応。
                            // 0より始まる最上位が 2の場合はこのままの処理。
                            char[] chr = tmp.help_id.ToCharArray();
                            for (int k = 0; k < chr.Length; k++)
                            {
                                if (k == 0)
                                {
                                    if (chr[k] == '2')
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                if (chr[k] == '0')
                                {
                                    ioSignalInfo.ReadOnlyList.Add(k, 0);
                                }
                            }
                            IOSignalInfoList.Add(ioSignalInfo);
                            bNext = Constants.ID_TRUE;
                            break;
                        }
                    }
                    if (bNext == Constants.ID_TRUE)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 出力信号割付リスト作成
        /// </summary>
        private void MakeOutputSignalStatusDispInfoMD(List<uint> allocmode)
        {
            // Polarity builder for the API_SERIES_MODEL_SGDVMD series. It uses the same exact axis
            // matching and direct channel numbers as MakeOutputSignalDispInfoMD, so both lists
            // line up entry for entry.
            uint bNext;

            int[] isActiveHIGH = new int[OutputPhysicalInfoList.Count];
            if (allocmode[0] == Constants.ID_POSITION_MODE || allocmode[1] == Constants.ID_POSITION_MODE)
            {
                for (int j = 0; j < OutputPhysicalInfoList.Count; j++)
                {
                    isActiveHIGH[j] = 0;
                    for (int i = 0; i < ComponentIdList.Count; i++)
                    {
                        for (int k = 0; k < OutputSignalParameterIdList[i].Count; k++)
                        {
                            if (OutputPhysicalInfoList[j].ExtAxis == i + 1 && OutputPhysicalInfoList[j].id == OutputSignalParameterIdList[i][k])
                            {
                                isActiveHIGH[j] = (int)ParamEditValueList[i][k].AxisVal >> (OutputPhysicalInfoList[j].digit_place * 4) & 0xf;
                                break;
                            }
                        }
                    }
                }
            }

            foreach (EvlavanServoOUTPUTLIST tmp in OutputList)
            {
                bNext = Constants.ID_FALSE;
                IOSignalStatusInfo ioSignalStatusInfo = new IOSignalStatusInfo();

                for (int id = 0; id < ComponentIdList.Count; id++)
                {
                    foreach (ItemParameterEditValue list in ParamEditValueList[id])
                    {
                        if (tmp.ExtAxis == id + 1 && tmp.id == list.ParameterId)
                        {
                            //機器までのチャンネルbit分のみ見る
                            uint ch = list.AxisVal & 0x0FFF; //下、機器までのチャンネル
                            // Example: AxisVal 0x2003 gives channel 3 and enable 2, so
                            // IOSignalIndex 4 with off-enabled. Enable 0 gives invalid at index 0.
                            int enable_pin = (int)(list.AxisVal & 0xF000) >> 12;
                            int inc = (int)ch;

                            //無効ではない
                            if ((inc == Constants.ID_NO_SELECT_CODE_7W) && ((1 == enable_pin) || (2 == enable_pin)))
                            {
                                ioSignalStatusInfo.IOSignalIndex = 0;
                                ioSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_INVALID;
                            }
                            else
                            {
                                switch (enable_pin)
                                {
                                    case 0:
                                        ioSignalStatusInfo.IOSignalIndex = 0;
                                        ioSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_INVALID;
                                        break;
                                    case 1:
                                        ioSignalStatusInfo.IOSignalIndex = inc + 1;
                                        ioSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_ON_ENABLED;
                                        break;
                                    case 2:
                                        ioSignalStatusInfo.IOSignalIndex = inc + 1;
                                        ioSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_OFF_ENABLED;
                                        break;
                                }
                            }

                            ioSignalStatusInfo.ExtAxis = tmp.ExtAxis;
                            IOSignalStatusList.Add(ioSignalStatusInfo);
                            bNext = Constants.ID_TRUE;
                            break;
                        }
                    }
                    if (bNext == Constants.ID_TRUE)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 出力信号関係リスト作成
        /// </summary>
        /// <param name="physicalInfoList"></param>
        private void MakeOutputRealationParam7W(List<EvlavanServoOUTPUTPHYSICALINFO> physicalInfoList)
        {
            // Groups physical pin codes by axis: selInfoList[a] holds the codes of the pins on
            // axis a + 1, in OutputPhysicalInfoList order. That is the order the 7W builders count
            // pins in.
            List<List<int>> selInfoList = new List<List<int>>();

            for (int i = 0; i < physicalInfoList.Count; i++)
            {
                int value = Constants.ID_NO_SELECT_CODE_7W;
                string strPinNo = string.Empty;
                // pinNo may list several pins separated by commas; only the first is used.
                // Example: "1A,1B" gives "1A", which parses as hexadecimal 26.
                if (physicalInfoList[i].pinNo.Contains(",") == true)
                {
                    string[] strArray = physicalInfoList[i].pinNo.Split(',');
                    if (strArray != null)
                    {
                        strPinNo = strArray[0];
                    }
                }
                else
                {
                    strPinNo = physicalInfoList[i].pinNo;
                }
                // Convert.ToInt32 with base 16 throws FormatException for text that is not
                // hexadecimal, so each pinNo must start with a hex number.
                value = Convert.ToInt32(strPinNo, 16);
                // Lists are added up to the pin's axis. Example: a first pin with ExtAxis 3
                // creates lists for axes 1, 2 and 3, leaving the first two empty until their pins
                // arrive.
                if (selInfoList.Count < physicalInfoList[i].ExtAxis)
                {
                    for (int j = selInfoList.Count; j < physicalInfoList[i].ExtAxis; j++)
                    {
                        List<int> physicalInfo = new List<int>();
                        selInfoList.Add(physicalInfo);
                    }
                }
                // An ExtAxis of 0 gives index −1, on which List throws
                // ArgumentOutOfRangeException.
                selInfoList[physicalInfoList[i].ExtAxis - 1].Add(value);
            }
            // The whole list is replaced. Components above the highest ExtAxis seen get no list,
            // which the 7W builders index by component.
            this.SelectOutPutSignal = selInfoList;
        }

        /// <summary>
        /// 出力信号関係リスト作成
        /// </summary>
        /// <param name="physicalInfoList"></param>
        private void MakeOutputRealationParamMD(List<EvlavanServoOUTPUTPHYSICALINFO> physicalInfoList)
        {
            // Puts every pin of every axis into one list in drive order. Codes equal to
            // ID_NO_SELECT_CODE_7W are dropped, so positions count only selectable pins.
            SelectOutPutSignal = new List<List<int>>();

            List<int> selInfoList = new List<int>();
            for (int i = 0; i < physicalInfoList.Count; i++)
            {
                int value = Constants.ID_NO_SELECT_CODE_7W;
                string strPinNo = string.Empty;
                if (physicalInfoList[i].pinNo.Contains(",") == true)
                {
                    string[] strArray = physicalInfoList[i].pinNo.Split(',');
                    if (strArray != null)
                    {
                        strPinNo = strArray[0];
                    }
                }
                else
                {
                    strPinNo = physicalInfoList[i].pinNo;
                }
                // Same first-entry, base-16 parse as MakeOutputRealationParam7W.
                value = Convert.ToInt32(strPinNo, 16);
                if (value != Constants.ID_NO_SELECT_CODE_7W)
                {
                    selInfoList.Add(value);
                }
            }

            SelectOutPutSignal.Add(selInfoList);
        }

        /// <summary>
        /// モニタ情報取得
        /// </summary>
        public override void StartFunctionServoMonitorThread(UInt16 io_type)
        {
            // connector_ret carries each step's result. The two load steps are checked against
            // different success codes, ID_WIN32_NO_ERROR and YE_IO_MONITOR_LOADCNCT_RET_OK.
            uint connector_ret = Constants.YE_IO_MONITOR_LOADCNCT_RET_OK;
            UInt32 lRet = Constants.ID_WIN32_NO_ERROR;
            //// 現在のI/O状態一括表示用のメモリを確保する。
            pMonitorStatus = new List<EvlavanServoMONITOR_STATUS[]>();

            // For each component the monitor info is loaded before its monitor IDs, and only then
            // is the device monitor started with those IDs.
            for (int i = 0; i < ComponentIdList.Count; i++)
            {
                //モニタ情報取得
                connector_ret = LoadOutputMonitorInfo((UInt32)i);
                // A failure returns before the status arrays are allocated. pMonitorStatus then
                // stays the new empty list, and monitors already started for earlier components
                // stay started.
                if (connector_ret != Constants.ID_WIN32_NO_ERROR)
                {
                    //モニタ信号情報取得エラー
                    return;
                }

                //モニタ信号パラメータID情報取得
                connector_ret = LoadSignalMoniterID((UInt32)i, io_type);
                if (connector_ret != Constants.YE_IO_MONITOR_LOADCNCT_RET_OK)
                {
                    //モニタ信号パラメータID情報取得エラー
                    return;
                }

                //IO一括モニタ開始
                uint[] MonitorId = monitorIdList[i].ToArray();
                // The monitor number 36231 is also used by GetOutputSignalStatus and
                // StopFunctionServoMonitorThread, so all three must agree. A failed start is
                // recorded against component 0, and the loop continues.
                if (_functionServo.YeStartSpecifiedMonitorIF(ComponentIdList[i], 36231, 6, (ushort)monitorInfoList[i].Count, ref MonitorId) != Constants.YE_SERVO_OK)
                {
                    _functionServo.YeGetLastErrorIF(ref lRet);
                    _errorService.SetError(ComponentIdList[0], lRet);
                }
            }
            // One status array per component, sized to its monitor count, in component order.
            // GetOutputSignalStatus fills these arrays.
            for (int i = 0; i < ComponentIdList.Count; i++)
            {
                EvlavanServoMONITOR_STATUS[] pMonSt = new EvlavanServoMONITOR_STATUS[monitorInfoList[i].Count];
                pMonitorStatus.Add(pMonSt);
            }
        }

        /// <summary>
        /// モニタ情報取得
        /// </summary>
        public override void StartFunctionServoMonitor(UInt16 io_type)
        {
            // Reloads the monitor info and IDs for all components without starting the device
            // monitor or touching pMonitorStatus.
            uint connector_ret = Constants.YE_IO_MONITOR_LOADCNCT_RET_OK;

            for (int i = 0; i < ComponentIdList.Count; i++)
            {
                //モニタ情報取得
                connector_ret = LoadOutputMonitorInfo((UInt32)i);
                if (connector_ret != Constants.ID_WIN32_NO_ERROR)
                {
                    //モニタ信号情報取得エラー
                    return;
                }

                //モニタ信号パラメータID情報取得
                connector_ret = LoadSignalMoniterID((UInt32)i, io_type);
                if (connector_ret != Constants.YE_IO_MONITOR_LOADCNCT_RET_OK)
                {
                    //モニタ信号パラメータID情報取得エラー
                    return;
                }
            }
        }

        /// <summary>
        /// モニタ表示用データ取得
        /// </summary>
        /// <param name="monitorData"></param>
        public void GetMonitorData(ref List<EvlavanServoMONITOR_STATUS[]> monitorData)
        {
            monitorData = new List<EvlavanServoMONITOR_STATUS[]>();
            // The caller receives the field's own list, not a copy. Arrays that
            // GetOutputSignalStatus later stores into pMonitorStatus[i] show through it.
            monitorData = pMonitorStatus;
        }

        /// <summary>
        /// モニタ表示用リスト取得
        /// </summary>
        /// <param name="monitorDataInfoList"></param>
        public void GetMonitorInfo(ref List<List<IOSignaelMoniterData>> monitorDataInfoList)
        {
            monitorDataInfoList = new List<List<IOSignaelMoniterData>>();
            // The caller receives monitorInfoList itself, so the clear and refill done by
            // LoadOutputMonitorInfo for component 0 also change the caller's view.
            monitorDataInfoList = monitorInfoList;
        }

        /// <summary>
        /// モニタ数返す
        /// </summary>
        public void GetMonitorInfoNum(ref UInt16 infoListNum)
        {
            // Returns IOCheckListNum as currently held, without any device call.
            infoListNum = IOCheckListNum;
        }

        public void GetIOChkList(ref EvlavanServoIOCHKLIST[] ioChkList)
        {
            // Hands out the iocheckInfo array reference as held.
            ioChkList = iocheckInfo;
        }

        /// <summary>
        /// モニタ信号状態一括取得
        /// </summary>
        public void GetOutputSignalStatus(List<IOSignaelMoniterData> connectStatusList, Dictionary<string, string> signalStatusList)
        {
            // Requires StartFunctionServoMonitorThread to have run, so that pMonitorStatus has an
            // array per component with at least monitorInfoList[i].Count slots.
            UInt32 lRet = Constants.ID_WIN32_NO_ERROR;

            for (int i = 0; i < ComponentIdList.Count; i++)
            {
                EvlavanServoMONITOR_STATUS[] pMonSt = new EvlavanServoMONITOR_STATUS[monitorInfoList[i].Count];

                for (int j = 0; j < monitorInfoList[i].Count; j++)
                {
                    // The slots of the existing array are re-created before the read; the array
                    // itself is then replaced by pMonSt.
                    pMonitorStatus[i][j] = new EvlavanServoMONITOR_STATUS();
                    pMonSt[j] = new EvlavanServoMONITOR_STATUS();
                }
                // The driver fills a fresh array for monitor 36231 of this component.
                uint ret = _functionServo.YeGetSpecifiedMonitorDataIF(ComponentIdList[i], 36231, ref pMonSt);
                // The new array is stored even when the read failed, so the entry then holds the
                // freshly created objects. The error is recorded against component 0, and the loop
                // goes on.
                pMonitorStatus[i] = pMonSt;

                if (ret != Constants.YE_SERVO_OK)
                {
                    //エラー表示
                    _functionServo.YeGetLastErrorIF(ref lRet);
                    _errorService.SetError(ComponentIdList[0], lRet);
                }
            }
        }

        /// <summary>
        /// 出力画面のリストを一括取得します。
        /// </summary>
        public void GetMonitorDispOutputList(List<IOSignaelMoniterData> pMonInfoList, EvlavanServoMONITOR_STATUS[] pMonsts, List<IOSignaelMoniterData> connectStatusList, Dictionary<string, string> signalStatusList, UInt16 ForceMode = 0)
        {
            // Delegates to GetMonitorDispList with the same arguments. ForceMode defaults to 0
            // when the caller omits it.
            GetMonitorDispList(pMonInfoList, pMonsts, connectStatusList, signalStatusList, ForceMode);
        }
        /// <summary>
        /// モニタ終了
        /// </summary>
        public override void StopFunctionServoMonitorThread()
        {
            UInt32 lRet = Constants.ID_WIN32_NO_ERROR;
            //モニタ終了
            for (int i = 0; i < ComponentIdList.Count; i++)
            {
                // Every component is stopped; a failure is recorded against component 0, and the
                // loop continues so later components still stop.
                if (_functionServo.YeStopSpecifiedMonitorIF(ComponentIdList[i], 36231) != Constants.YE_SERVO_OK)
                {
                    _functionServo.YeGetLastErrorIF(ref lRet);
                    _errorService.SetError(ComponentIdList[0], lRet);
                }
            }
        }

        /// <summary>
        /// 出力物理モニタ情報取得
        /// </summary>
        /// <returns></returns>
        private uint LoadOutputMonitorInfo(UInt32 CmpId)
        {
            EvlavanServoAXIS_INFO axis = _componentService.GetComponentAxisInfo(ComponentIdList[(int)CmpId]);
            // Component 0 starts the pass, so the per-component lists are rebuilt in component
            // order. A component reporting 0 monitors adds empty lists, keeping later indexes aligned.
            if (CmpId == 0)
            {
                monitorInfoList.Clear();
                monitorIdList.Clear();
            }
            // A failed count returns 1 before anything is appended for this component. Both Start
            // methods stop at that point.
            UInt16 Num = 0;
            //モニタ信号数取得
            if (_functionServo.YeGetMonitorNumberIF(ComponentIdList[(int)CmpId], Constants.ID_MONITOR_CONNECTOR_GROUP, ref Num) != Constants.YE_SERVO_OK)
            {
                return 1;
            }
            else
            {
                if (Num > 0)
                {
                    EvlavanServoMONINFO[] monitorInfo = new EvlavanServoMONINFO[Num];
                    for (int i = 0; i < Num; i++)
                    {
                        monitorInfo[i] = new EvlavanServoMONINFO();
                    }

                    //モニタ信号情報取得
                    List<UInt32> Id = new List<UInt32>();

                    for (UInt16 idx = 0; idx < Num; idx++)
                    {
                        UInt32 tmpid = 0;
                        if (_functionServo.YeGetMonitorIDIF(ComponentIdList[(int)CmpId], Constants.ID_MONITOR_CONNECTOR_GROUP, idx, ref tmpid) != Constants.YE_SERVO_OK)
                        {
                            // If reading an ID fails, the loop stops. Id then has fewer entries
                            // than Num, while monInfoList below still gets Num entries, the rest
                            // built from the freshly created monitorInfo objects.
                            break;
                        }
                        Id.Add(tmpid);
                        _functionServo.YeGetMonitorInfoIF(ComponentIdList[(int)CmpId], tmpid, ref monitorInfo[idx]);
                    }

                    monitorIdList.Add(Id);

                    List<IOSignaelMoniterData> monInfoList = new List<IOSignaelMoniterData>();
                    for (int i = 0; i < Num; i++)
                    {
                        // Each monitor info is wrapped as a CONNECTOR-type entry, in index order,
                        // so monitorInfoList[i][n] pairs with monitorIdList[i][n].
                        monInfoList.Add(new IOSignaelMoniterData(monitorInfo[i], IOSignaelMoniterData.MonitorType.CONNECTOR));
                    }
                    monitorInfoList.Add(monInfoList);
                }
                else
                {
                    monitorIdList.Add(new List<UInt32>());
                    monitorInfoList.Add(new List<IOSignaelMoniterData>());
                }
            }

            return Constants.ID_WIN32_NO_ERROR;
        }

        /// <summary>
        /// 強制出力モード開始
        /// </summary>
        public override void StartFunctionServoForcedMode()
        {
            // Forced mode is entered on component 0 only; other components in ComponentIdList are
            // not touched.
            uint ret = Constants.ID_WIN32_NO_ERROR;
            bool isIntegrationServo = false;

            // For an integrated servomotor, the I/O check is begun before forced mode starts;
            // otherwise forced mode starts directly. Only the start call's result is checked and
            // recorded.
            _functionServo.YeIsIntegratedServomotorIF(ComponentIdList[0], ref isIntegrationServo);
            if (isIntegrationServo == true)
            {
                _functionServo.YeIOChkBeginIF((UInt16)ComponentIdList[0]);
            }

            if (_functionServo.YeIOChkStartForcedModeIF((UInt16)ComponentIdList[0]) != Constants.YE_SERVO_OK)
            {
                _functionServo.YeGetLastErrorIF(ref ret);
                _errorService.SetError(ComponentIdList[0], ret);
            }
        }

        /// <summary>
        /// 強制出力モード終了
        /// </summary>
        public override void StopFunctionServoForcedMode()
        {
            uint ret = Constants.ID_WIN32_NO_ERROR;
            // Leaves forced mode on component 0 only, the same component
            // StartFunctionServoForcedMode used, and records a failure through _errorService.
            if (_functionServo.YeIOChkStopForcedModeIF((UInt16)ComponentIdList[0]) != Constants.YE_SERVO_OK)
            {
                _functionServo.YeGetLastErrorIF(ref ret);
                _errorService.SetError(ComponentIdList[0], ret);
            }
        }
    }
}
