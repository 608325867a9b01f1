/*
 * Loads one servo component's input-signal definitions, physical pin list and parameter values
 * through _functionServo. It filters them by series, allocation type, per-axis group and mode,
 * then turns them into IOSignalInfoList and IOSignalStatusList entries for display.
 * LoadInputSignalDatat drives this: parameters first, then InputList and InputPhysicalInfoList,
 * then one of three builder families, the MD and 7W ones first turning physical pins into
 * SelectInPutSignal. StartFunctionServoMonitorThread sets up monitoring, whose values
 * GetInputSignalStatus later refreshes into pMonitorStatus. LoadOtherStaionPramDatat reads
 * other-station lists, sizes the selection grids and decodes parameter values into station, area
 * and signal status lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Monitor.ViewModels;

namespace NorroBex.Modules.IOSignal.DataItem
{
    /// <summary>
    /// Works on lists it inherits from IOSignalData, such as ComponentIdList, ParamEditValueList,
    /// InputList, SelectInPutSignal and the monitor lists. The per-component lists used here, this
    /// class's own and the inherited ones, are indexed by a component's position in
    /// ComponentIdList.
    /// </summary>
    public class IOInputSignalData : IOSignalData
    {
        /// <summary>
        /// Filled only by LoadInputSignalDatat, which clears it and adds the physical entries that
        /// pass the same series, allocation-type and mode filters used for InputList. The 7W and MD
        /// pin-list builders read it to build SelectInPutSignal.
        /// </summary>
        public List<EvlavanServoINPUTPHYSICALINFO> InputPhysicalInfoList { get; private set; } // 入力信号(物理情報リスト)
        /// <summary>
        /// One parameter-code list per component, in the same order as ComponentIdList. The
        /// constructor gives every slot its own List instance, so LoadInputSignalParameterID
        /// clears and refills each component's list separately.
        /// </summary>
        private List<List<uint>> InputSignalParameterIdList { get; set; } // 入力信号で使用するパラメータコードのリスト
        // その他局モニタ管理リスト
        private MonStatusGridViewModel _monStatusGridViewModel;
        private MonIOGridViewModel _monIOGridViewModel;
        /// <summary>
        /// One status array per component, in ComponentIdList order.
        /// StartFunctionServoMonitorThread creates the list and sizes each array by that
        /// component's monitorInfoList count; GetInputSignalStatus then replaces each array with
        /// fresh readings. It stays null until the first start call.
        /// </summary>
        public List<EvlavanServoMONITOR_STATUS[]> pMonitorStatus; // その他局モニタ状態取得変数
        private Parameter.Interface.IObservableParameterModel _prmModel;
        /// <summary>
        /// Rebuilt from scratch on every LoadInputNoteDatat call, with one row per CN1-type entry
        /// of the I/O check list.
        /// </summary>
        public List<IOInputNoteInfo> inputnoteDataList;
        /// <summary>
        /// Grid of GRIDROW_NUM rows by GRIDCOL_NUM columns, allocated by LoadOtherStaionPramDatat;
        /// InitSelSignal masks every cell with its argument.
        /// </summary>
        public long[,] iSelSignal;
        /// <summary>
        /// Same shape as iSelSignal. SetSignalData writes it one cell at a time and GetSignalData
        /// returns the whole array; both need LoadOtherStaionPramDatat to have allocated it first.
        /// </summary>
        private long[,] iSelSignalData;
        /// <summary>
        /// SIGNAL_NUM rows of two ints each, allocated by LoadOtherStaionPramDatat and zeroed by
        /// InitSelSignal.
        /// </summary>
        public int[,] iSignalPos;
        /// <summary>
        /// One int per other-station signal, zeroed by InitSelSignal.
        /// </summary>
        public int[] iSignalBit;


        /// <summary>
        /// Compared with the lSeriesID of component 0's axis info. A match sends both filtering
        /// passes and the final builder dispatch in LoadInputSignalDatat down the MD paths, ahead
        /// of any alloctype test.
        /// </summary>
        private uint API_SERIES_MODEL_SGDVMD = 9;  // Σ－V MDのSERIES_ID

        /// <summary>
        /// These counts are set together by LoadOtherStaionPramDatat and stay 0 before that. With
        /// them at 0, the loops in InitSelSignal run no iterations and touch none of the
        /// unallocated arrays.
        /// </summary>
        public int OTHERSTATION_NUM;
        public int SIGNAL_NUM;
        public int SERVOAREA_NUM;
        public int GRIDCOL_NUM;
        public int GRIDROW_NUM;
        /// <summary>
        /// Number of grid columns per other station: GRIDCOL_NUM is OTHERSTATION_NUM times this
        /// value.
        /// </summary>
        public int BIT_NUM = 8;
        public int NUMTRANSBYTES_BASE = 16;
        public int NUMTRANSBYTES_NUM = 3;
        /// <summary>
        /// GRIDROW_NUM is this value plus HEADER_ROW_NUM, so 48 + 3 = 51 rows whatever the station
        /// count.
        /// </summary>
        public int NUMTRANSBYTES_MAX = 48;
        public int HEADER_ROW_NUM = 3;
        /// <summary>
        /// Taken from the Min and Max of the first station-address parameter that
        /// MakeOtherSationSignalInfo matches; later matches in the same call do not change them.
        /// </summary>
        public int STATIONADDRESS_MIN;
        public int STATIONADDRESS_MAX;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOInputSignalData(IUnityContainer container, List<uint> svIdList, List<uint> compIdList, Parameter.Interface.IObservableParameterModel _oparamModel, 
            Parameter.Interface.IParameterEditGridViewModel _pamEditGridViewModel, MonStatusGridViewModel _monstGridViewModel, MonIOGridViewModel _monioGridViewModel, uint IOMode) 
            : base (container, svIdList, compIdList, _oparamModel, _pamEditGridViewModel, IOMode) 
        {
            // Creates every list this class fills later, so the Load and Make methods can call
            // Clear and AddRange on them directly.
            InputList = new List<EvlavanServoINPUTLIST>();
            InputPhysicalInfoList = new List<EvlavanServoINPUTPHYSICALINFO>();
            InputSignalParameterIdList = new List<List<uint>>();
            List<uint> paramIdList = new List<uint>();
            for (int cnt = 0; cnt < ComponentIdList.Count; cnt++)
            {
                // One empty list per component, so LoadInputSignalParameterID can clear and refill
                // each slot by component position.
                InputSignalParameterIdList.Add(new List<uint>());
            }
            // その他局モニタ関係変数の初期化
            _monStatusGridViewModel = _monstGridViewModel;
            _monIOGridViewModel = _monioGridViewModel;
            _prmModel = _oparamModel;
            // The other-station lists start empty; LoadOtherStaionPramDatat replaces a list's
            // content only when its count is above zero.
            otherStationMonitorList = new List<EvlavanServoOTHERSTATIONMONITORLIST>();
            otherStationMonitorIOList = new List<EvlavanServoOTHERSTATIONMONITORIOLIST>();
            otherStationMonitorSignalList = new List<EvlavanServoOTHERSTATIONMONITORSIGNALLIST>();
        }

        /// <summary>
        /// 入力信号情報読み込み
        /// </summary>
        public uint LoadInputSignalDatat(uint alloctype, List<uint> allocmode)
        {
            // Returns 0 on success and 1 at the first failed servo call, after storing the code
            // from YeGetLastErrorIF through _errorService. Parameters load before the lists
            // because every builder at the end matches InputList IDs against ParamEditValueList.
            // allocmode holds one entry per axis; its Count bounds the ExtAxis values the MD
            // filters keep, and the 7W filters index it by ExtAxis - 1.
            uint functionError = 0;

            // パラメータ読み込み
            if (LoadInputParameter() != 0)
            {
                return 1;
            }

            // The input and physical lists come from the first component only, even when
            // ComponentIdList holds several.
            ushort cmp_id = (ushort)this.ComponentIdList[0];
            ushort number = 0;
            // Every servo call in this class treats any return other than 1 as failure.
            if (_functionServo.YeGetInputNumberIF(cmp_id, ref number) != 1)
            {
                _functionServo.YeGetLastErrorIF(ref functionError);
                _errorService.SetError(this.ComponentIdList[0], functionError); 
                return 1;
            }

            // With a count of 0 this whole block is skipped, so InputList is neither cleared nor
            // rebuilt.
            if (number > 0)
            {
                // The list call fills a pre-sized array, so each slot is created before the call.
                EvlavanServoINPUTLIST[] InputListWork = new EvlavanServoINPUTLIST[number];
                for (int cnt = 0; cnt < number; cnt++)
                {
                    InputListWork[cnt] = new EvlavanServoINPUTLIST();
                }
                // 入力信号リスト取得
                uint ctrlmode = 0;
                // ctrlmode stays 0 for other allocation types. For base-block allocation it is
                // passed to the list call and also used below as a bit number into each entry's
                // mode.
                if(alloctype == (uint)IOAllocTable.ALLOC_TYPE.ALLOCTYPE_BASEBLOCK)
                {
                    ctrlmode = GetCtrlMethod();
                }
                if (_functionServo.YeGetInputListIF(cmp_id, ctrlmode, ref InputListWork) != 1)
                {
                    _functionServo.YeGetLastErrorIF(ref functionError);
                    _errorService.SetError(this.ComponentIdList[0], functionError);
                    return 1;
                }
                //入力信号（パラメータ取得用リスト）を作成済み状態にする
                InputList.Clear();
                EvlavanServoAXIS_INFO axisInfo = _componentService.GetComponentAxisInfo(cmp_id);
                // For the MD series, only INFORMATION entries whose ExtAxis lies between 1 and
                // allocmode.Count are kept, whatever alloctype says. With allocmode.Count = 2, an
                // INFORMATION entry on axis 1 or 2 is kept, while one on axis 0 or 3 is dropped.
                if (axisInfo.lSeriesID == API_SERIES_MODEL_SGDVMD)
                {
                    int inputListCount = 0;
                    int worklistCount = 0;
                    List<ushort> inputGroup = new List<ushort>();
                    for (int cnt1 = 0; cnt1 < allocmode.Count; cnt1++)
                    {
                        inputGroup.Add((ushort)IOAllocTable.INPUTINFO_GROUP.INFORMATION) ; 
                    }
                    // This first pass only counts matches, so the array below can be sized
                    // exactly. The copy pass applies the identical test; if the two tests differ,
                    // the array ends up with null slots or too few slots.
                    for (int cnt1 = 0; cnt1 < InputListWork.Count(); cnt1++)
                    {
                        for (int cnt2 = 0; cnt2 < allocmode.Count; cnt2++)
                        {
                            if (InputListWork[cnt1].group == inputGroup[cnt2] && InputListWork[cnt1].ExtAxis == cnt2+1)
                            {
                                worklistCount++;
                            }
                        }
                    }
                    if (worklistCount > 0)
                    {
                        // The copy pass walks the raw list in its original order, so InputList
                        // keeps the order the device reported.
                        EvlavanServoINPUTLIST[] WorkInputList = new EvlavanServoINPUTLIST[worklistCount];
                        for (int cnt1 = 0; cnt1 < number; cnt1++)
                        {
                            for (int cnt2 = 0; cnt2 < allocmode.Count; cnt2++)
                            {
                                if (InputListWork[cnt1].group == inputGroup[cnt2] && InputListWork[cnt1].ExtAxis == cnt2+1)
                                {
                                    WorkInputList[inputListCount] = new EvlavanServoINPUTLIST();
                                    WorkInputList[inputListCount] = InputListWork[cnt1];
                                    inputListCount++;
                                }
                            }
                        }
                        this.InputList.AddRange(WorkInputList);
                    }
                }
                else if (alloctype == (uint)IOAllocTable.ALLOC_TYPE.ALLOCTYPE_BASEBLOCK7W)
                {
                    // For 7W allocation, each axis keeps the group its allocmode entry asks for,
                    // and only entries whose mode equals voltage_mode or CAPABILITY_OTHER pass.
                    int inputListCount = 0;
                    int worklistCount = 0;
                    List<ushort> inputGroup = new List<ushort>();
                    uint voltage_mode;
                    // A single bit of sv_control_type decides which value counts as the voltage
                    // mode in the mode test below.
                    if ((axisInfo.sv_control_type & 0x00400000) == 0x00400000)  // Voltage mode of SGDV/SGDX
                    {
                        voltage_mode = 0x20000; // Voltage mode
                    }
                    else
                    {
                        voltage_mode = (uint)IOAllocTable.CAPABILITY.CAPABILITY_ANALOG_VOLTAGE;
                    }
                    // inputGroup[k] is the group wanted on axis k + 1: BBSIGNALALLOC gives SIGNAL
                    // and INFORMATIONALLOC gives INFORMATION. For allocmode [BBSIGNALALLOC,
                    // INFORMATIONALLOC], an entry on axis 1 must be SIGNAL and one on axis 2 must
                    // be INFORMATION.
                    for (int cnt1 = 0; cnt1 < allocmode.Count; cnt1++)
                    {
                        int alloc = (int)allocmode[cnt1];
                        if (alloc == (int)IOAllocTable.ALLOCTYPE_BASEBLOCK7W.BBSIGNALALLOC)
                        {
                            inputGroup.Add((ushort)IOAllocTable.INPUTINFO_GROUP.SIGNAL);
                        }
                        else if (alloc == (int)IOAllocTable.ALLOCTYPE_BASEBLOCK7W.INFORMATIONALLOC)
                        {
                            inputGroup.Add((ushort)IOAllocTable.INPUTINFO_GROUP.INFORMATION);
                        }
                    }
                    // ExtAxis > 0 is tested first, and && short-circuits, so an entry with ExtAxis
                    // 0 is rejected before inputGroup is indexed with -1.
                    worklistCount = InputListWork.Count(p => 0 < p.ExtAxis && p.group == inputGroup[p.ExtAxis - 1] && (p.mode == voltage_mode || p.mode == (uint)IOAllocTable.CAPABILITY.CAPABILITY_OTHER));
                    if (worklistCount > 0)
                    {
                        EvlavanServoINPUTLIST[] WorkInputList = new EvlavanServoINPUTLIST[worklistCount];
                        // Applies the same three tests as the count above, split over two ifs; the
                        // two must stay identical for the array size to fit.
                        for (int cnt1 = 0; cnt1 < number; cnt1++)
                        {
                            if (0 < InputListWork[cnt1].ExtAxis && InputListWork[cnt1].group == inputGroup[InputListWork[cnt1].ExtAxis - 1])
                            {
                                if (InputListWork[cnt1].mode == voltage_mode || InputListWork[cnt1].mode == (uint)IOAllocTable.CAPABILITY.CAPABILITY_OTHER)
                                {
                                    WorkInputList[inputListCount] = new EvlavanServoINPUTLIST();
                                    WorkInputList[inputListCount] = InputListWork[cnt1];
                                    inputListCount++;
                                }
                            }
                        }
                        InputList.AddRange(WorkInputList);
                    }
                }
                else if (alloctype == (uint)IOAllocTable.ALLOC_TYPE.ALLOCTYPE_BASEBLOCK)
                {
                    // For base-block allocation, only SIGNAL-group entries are kept: those whose
                    // mode is CAPABILITY_OTHER, or those whose mode has bit ctrlmode set. With
                    // ctrlmode 2 and mode 6, (6 >> 2) & 1 is 1, so the entry is kept. With mode 3
                    // the result is 0 and the entry is dropped.
                    foreach (EvlavanServoINPUTLIST item in InputListWork)
                    {
                        if (item.mode == (uint)IOAllocTable.CAPABILITY.CAPABILITY_OTHER)
                        {
                            // 制御方式：その他の場合、外部入力１のみ採用
                            if (item.group == (ushort)IOAllocTable.INPUTINFO_GROUP.SIGNAL)
                            {
                                // 外部入力１
                                InputList.Add(item);
                            }
                        }
                        else if (((item.mode >> (int)ctrlmode) & 0x01) == 1) //制御方式ビット
                        {
                            //コントロールモードに対応するビットがONの時、外部入力1のみ採用
                            if (item.group == (ushort)IOAllocTable.INPUTINFO_GROUP.SIGNAL)
                            {
                                InputList.Add(item);

                            }
                        }

                    }
                }
                else
                {
                    // For all other cases, the voltage mode is chosen the same way, and whether
                    // any INFORMATION entry exists decides which filter applies.
                    uint voltage_mode;
                    if ((axisInfo.sv_control_type & 0x00400000) == 0x00400000)  // Voltage mode of SGDV/SGDX
                    {
                        voltage_mode = 0x20000; // Voltage mode
                    }
                    else
                    {
                        voltage_mode = (uint)IOAllocTable.CAPABILITY.CAPABILITY_ANALOG_VOLTAGE;
                    }

                    int inputListCount1 = 0;
                    int worklistCount1 = 0;
                    worklistCount1 = InputListWork.Count(p => p.group == (ushort)IOAllocTable.INPUTINFO_GROUP.INFORMATION);
                    if (worklistCount1 == 0)
                    {
                        // No INFORMATION entry exists, so group is ignored and every voltage-mode
                        // or CAPABILITY_OTHER entry is kept.
                        worklistCount1 = InputListWork.Count(p => (p.mode == voltage_mode || p.mode == (uint)IOAllocTable.CAPABILITY.CAPABILITY_OTHER));
                        if (worklistCount1 > 0)
                        {
                            EvlavanServoINPUTLIST[] WorkInputList2 = new EvlavanServoINPUTLIST[worklistCount1];
                            for (int cnt1 = 0; cnt1 < number; cnt1++)
                            {
                                if (InputListWork[cnt1].mode == voltage_mode || InputListWork[cnt1].mode == (uint)IOAllocTable.CAPABILITY.CAPABILITY_OTHER)
                                {
                                    WorkInputList2[inputListCount1] = new EvlavanServoINPUTLIST();
                                    WorkInputList2[inputListCount1] = InputListWork[cnt1];
                                    inputListCount1++;
                                }
                            }
                            this.InputList.AddRange(WorkInputList2);
                        }
                    }
                    else
                    {
                        // At least one INFORMATION entry exists, so only PHY_SIGNAL entries among
                        // the voltage-mode or CAPABILITY_OTHER ones pass. INFORMATION and SIGNAL
                        // entries are all dropped here.
                        worklistCount1 = InputListWork.Count(p => (p.mode == voltage_mode || p.mode == (uint)IOAllocTable.CAPABILITY.CAPABILITY_OTHER) && p.group == (ushort)IOAllocTable.INPUTINFO_GROUP.PHY_SIGNAL);
                        if (worklistCount1 > 0)
                        {
                            EvlavanServoINPUTLIST[] WorkInputList2 = new EvlavanServoINPUTLIST[worklistCount1];
                            for (int cnt1 = 0; cnt1 < number; cnt1++)
                            {
                                if (InputListWork[cnt1].mode == voltage_mode || InputListWork[cnt1].mode == (uint)IOAllocTable.CAPABILITY.CAPABILITY_OTHER)
                                {
                                    if (InputListWork[cnt1].group == (ushort)IOAllocTable.INPUTINFO_GROUP.PHY_SIGNAL)
                                    {
                                        WorkInputList2[inputListCount1] = new EvlavanServoINPUTLIST();
                                        WorkInputList2[inputListCount1] = InputListWork[cnt1];
                                        inputListCount1++;
                                    }
                                }
                            }
                            this.InputList.AddRange(WorkInputList2);
                        }

                    }
                }
            }
            // 入力信号（物理情報取得リスト）取得
            ushort physicalnumber = 0;
            // The physical list is fetched even when the input count was 0, and a failure here
            // still returns 1.
            if (_functionServo.YeGetInputPhysicalNumberIF(this.ComponentIdList[0], ref physicalnumber) != 1)
            {
                _functionServo.YeGetLastErrorIF(ref functionError);
                _errorService.SetError(this.ComponentIdList[0], functionError);
                return 1;
            }

            if (physicalnumber > 0)
            {
                // Pre-sized and pre-filled for the name call, as done for the input list.
                EvlavanServoINPUTPHYSICALINFO[] PhysicalList = new EvlavanServoINPUTPHYSICALINFO[physicalnumber];
                for (int cnt = 0; cnt < physicalnumber; cnt++)
                {
                    PhysicalList[cnt] = new EvlavanServoINPUTPHYSICALINFO();
                }
                // 入力信号（物理情報取得リスト）取得
                if (_functionServo.YeGetInputPhysicalNameIF(cmp_id, ref PhysicalList) != 1)
                {
                    _functionServo.YeGetLastErrorIF(ref functionError);
                    _errorService.SetError(this.ComponentIdList[0], functionError);
                    return 1;
                }
                // 入力信号（物理情報取得リスト）を作成済み状態にする
                InputPhysicalInfoList.Clear();
                EvlavanServoAXIS_INFO axisInfo = _componentService.GetComponentAxisInfo(cmp_id);
                // Same series test as for InputList, but the MD filter keeps PHY_INFORMATION
                // entries on axes 1 to allocmode.Count.
                if (axisInfo.lSeriesID == API_SERIES_MODEL_SGDVMD)
                {
                    int listCount = 0;
                    int worklistCount = 0;
                    List<ushort> inputGroup = new List<ushort>();
                    for (int cnt1 = 0; cnt1 < allocmode.Count; cnt1++)
                    {
                        inputGroup.Add((ushort)IOAllocTable.INPUTINFO_GROUP.PHY_INFORMATION);
                    }
                    for (int cnt1 = 0; cnt1 < PhysicalList.Count(); cnt1++)
                    {
                        for (int cnt2 = 0; cnt2 < allocmode.Count; cnt2++)
                        {
                            if (PhysicalList[cnt1].group == inputGroup[cnt2] && PhysicalList[cnt1].ExtAxis == cnt2 + 1)
                            {
                                worklistCount++;
                            }
                        }
                    }
                    if (worklistCount > 0)
                    {
                        EvlavanServoINPUTPHYSICALINFO[] inputPhysicalInfo = new EvlavanServoINPUTPHYSICALINFO[worklistCount];
                        for (int cnt1 = 0; cnt1 < physicalnumber; cnt1++)
                        {
                            for (int cnt2 = 0; cnt2 < allocmode.Count; cnt2++)
                            {
                                if (PhysicalList[cnt1].group == inputGroup[cnt2] && PhysicalList[cnt1].ExtAxis == cnt2 + 1)
                                {
                                    inputPhysicalInfo[listCount] = new EvlavanServoINPUTPHYSICALINFO();
                                    inputPhysicalInfo[listCount] = PhysicalList[cnt1];
                                    listCount++;
                                }
                            }
                        }
                        this.InputPhysicalInfoList.AddRange(inputPhysicalInfo);
                    }
                }
                else if ((alloctype == (uint)IOAllocTable.ALLOC_TYPE.ALLOCTYPE_BASEBLOCK7W) && (axisInfo.lSeriesID != API_SERIES_MODEL_SGDVMD))
                {
                    // Mirror of the 7W input filter, with PHY_SIGNAL and PHY_INFORMATION as the
                    // per-axis groups chosen from allocmode.
                    int listCount = 0;
                    int worklistCount = 0;
                    List<ushort> inputGroup = new List<ushort>();
                    uint voltage_mode;
                    if ((axisInfo.sv_control_type & 0x00400000) == 0x00400000)  // Voltage mode of SGDV/SGDX
                    {
                        voltage_mode = 0x20000; // Voltage mode
                    }
                    else
                    {
                        voltage_mode = (uint)IOAllocTable.CAPABILITY.CAPABILITY_ANALOG_VOLTAGE;
                    }
                    for (int cnt1 = 0; cnt1 < allocmode.Count; cnt1++)
                    {
                        int alloc = (int)allocmode[cnt1];
                        if (alloc == (int)IOAllocTable.ALLOCTYPE_BASEBLOCK7W.BBSIGNALALLOC)
                        {
                            inputGroup.Add((ushort)IOAllocTable.INPUTINFO_GROUP.PHY_SIGNAL);
                        }
                        else if (alloc == (int)IOAllocTable.ALLOCTYPE_BASEBLOCK7W.INFORMATIONALLOC)
                        {
                            inputGroup.Add((ushort)IOAllocTable.INPUTINFO_GROUP.PHY_INFORMATION);
                        }
                    }

                    // As in the input filter, ExtAxis > 0 is tested before inputGroup is indexed.
                    worklistCount = PhysicalList.Count(p => 0 < p.ExtAxis && p.group == inputGroup[p.ExtAxis - 1] && (p.mode == voltage_mode || p.mode == (uint)IOAllocTable.CAPABILITY.CAPABILITY_OTHER));
                    
                    if (worklistCount > 0)
                    {
                        EvlavanServoINPUTPHYSICALINFO[] WorkPhysicalList = new EvlavanServoINPUTPHYSICALINFO[worklistCount];

                        for (int cnt1 = 0; cnt1 < physicalnumber; cnt1++)
                        {
                            if (0 < PhysicalList[cnt1].ExtAxis && PhysicalList[cnt1].group == inputGroup[PhysicalList[cnt1].ExtAxis - 1])
                            {
                                if (PhysicalList[cnt1].mode == voltage_mode || PhysicalList[cnt1].mode == (uint)IOAllocTable.CAPABILITY.CAPABILITY_OTHER)
                                {
                                    WorkPhysicalList[listCount] = new EvlavanServoINPUTPHYSICALINFO();
                                    WorkPhysicalList[listCount] = PhysicalList[cnt1];
                                    listCount++;
                                }
                            }
                        }
                        InputPhysicalInfoList.AddRange(WorkPhysicalList);
                    }
                }
                else
                {
                    uint voltage_mode;
                    if ((axisInfo.sv_control_type & 0x00400000) == 0x00400000)  // Voltage mode of SGDV/SGDX
                    {
                        voltage_mode = 0x20000; // Voltage mode
                    }
                    else
                    {
                        voltage_mode = (uint)IOAllocTable.CAPABILITY.CAPABILITY_ANALOG_VOLTAGE;
                    }

                    int listCount = 0;
                    int worklistCount = 0;
                    // Mirror of the fallback input filter, keyed on PHY_INFORMATION. With none
                    // present, every voltage-mode or CAPABILITY_OTHER pin is kept; otherwise only
                    // the PHY_SIGNAL ones are.
                    worklistCount = PhysicalList.Count(p => p.group == (ushort)IOAllocTable.INPUTINFO_GROUP.PHY_INFORMATION);
                    if (worklistCount == 0)
                    {
                        worklistCount = PhysicalList.Count(p => p.mode == voltage_mode || p.mode == (uint)IOAllocTable.CAPABILITY.CAPABILITY_OTHER);
                        if (worklistCount > 0)
                        {
                            EvlavanServoINPUTPHYSICALINFO[] WorkPhysicalList = new EvlavanServoINPUTPHYSICALINFO[worklistCount];

                            for (int cnt1 = 0; cnt1 < physicalnumber; cnt1++)
                            {
                                if (PhysicalList[cnt1].mode == voltage_mode || PhysicalList[cnt1].mode == (uint)IOAllocTable.CAPABILITY.CAPABILITY_OTHER)
                                {
                                    WorkPhysicalList[listCount] = new EvlavanServoINPUTPHYSICALINFO();
                                    WorkPhysicalList[listCount] = PhysicalList[cnt1];
                                    listCount++;
                                }
                            }
                            InputPhysicalInfoList.AddRange(WorkPhysicalList);
                        }
                    }
                    else
                    {
                        worklistCount = PhysicalList.Count(p => (p.mode == voltage_mode || p.mode == (uint)IOAllocTable.CAPABILITY.CAPABILITY_OTHER) && p.group == (ushort)IOAllocTable.INPUTINFO_GROUP.PHY_SIGNAL);
                        if (worklistCount > 0)
                        {
                            EvlavanServoINPUTPHYSICALINFO[] WorkPhysicalList = new EvlavanServoINPUTPHYSICALINFO[worklistCount];

                            for (int cnt1 = 0; cnt1 < physicalnumber; cnt1++)
                            {
                                if (PhysicalList[cnt1].mode == voltage_mode || PhysicalList[cnt1].mode == (uint)IOAllocTable.CAPABILITY.CAPABILITY_OTHER)
                                {
                                    if (PhysicalList[cnt1].group == (ushort)IOAllocTable.INPUTINFO_GROUP.PHY_SIGNAL)
                                    {
                                        WorkPhysicalList[listCount] = new EvlavanServoINPUTPHYSICALINFO();
                                        WorkPhysicalList[listCount] = PhysicalList[cnt1];
                                        listCount++;
                                    }
                                }
                            }
                            InputPhysicalInfoList.AddRange(WorkPhysicalList);
                        }
                    }
                }
            }
            // The series test comes first here too. The MD and 7W families build SelectInPutSignal
            // from InputPhysicalInfoList before running their display builders, which look signals
            // up in it. The last case passes only allocmode[0], so allocmode must hold at least
            // one entry; the builders compare that value with ALLOC_TYPE values.
            if (_componentService.GetComponentAxisInfo(cmp_id).lSeriesID == API_SERIES_MODEL_SGDVMD)
            {
                MakeInputRealationParamMD(InputPhysicalInfoList);
                MakeInputSignalDispInfoMD(allocmode);
                MakeInputSignalStatusDispInfoMD(allocmode);
            }
            else if (alloctype == (uint)IOAllocTable.ALLOC_TYPE.ALLOCTYPE_BASEBLOCK7W)
            {
                MakeInputRealationParam7W(InputPhysicalInfoList);
                MakeInputSignalDispInfo7W(allocmode);
                MakeInputSignalStatusDispInfo7W(allocmode);
            }
            else
            {
                MakeInputSignalDispInfo(allocmode[0]);
                MakeInputSignalStatusDispInfo(allocmode[0]);
            }

            return 0;
        }

        /// <summary>
        /// Builds inputnoteDataList from the first ListNum entries of ioChkList, so ListNum must
        /// not exceed the array length. Only CN1-type entries produce a row. Each row's value
        /// starts as an empty string.
        /// </summary>
        public void LoadInputNoteDatat(List<IOSignaelMoniterData> monitorDataInfoList, EvlavanServoIOCHKLIST[] ioChkList, ushort ListNum)
        {
            inputnoteDataList = new List<IOInputNoteInfo>();
            for (int cnt = 0; cnt < ListNum; cnt++ )
            {
                if (ioChkList[cnt].io_type == (ushort)IOSignaelMoniterData.MonitorType.CN1)
                {
                    IOInputNoteInfo inputNoteInfo = new IOInputNoteInfo();
                    inputNoteInfo.MonitorName = ioChkList[cnt].pinname;
                    for (int i = 0; i < monitorDataInfoList.Count; i++)
                    {
                        // The first monitor with a matching id supplies the unit name, and the
                        // break stops later monitors from overwriting it. If no monitor matches,
                        // UnitName stays as the new object had it.
                        if (ioChkList[cnt].iomon_id == monitorDataInfoList[i].id)
                        {
                            inputNoteInfo.UnitName = monitorDataInfoList[i].unit_name;
                            break;
                        }
                    }
                    inputNoteInfo.value = "";
                    inputnoteDataList.Add(inputNoteInfo);
                }
            }
        }

        /// <summary>
        /// パラメータ情報読み込み
        /// </summary>
        private uint LoadInputParameter()
        {
            // IDs are read first because LoadParameter is handed InputSignalParameterIdList.
            LoadInputSignalParameterID();
            LoadParameter(InputSignalParameterIdList);
            return 0;
        }

        /// <summary>
        /// 入力信号用パラメータIDリスト読み込み
        /// </summary>
        private uint LoadInputSignalParameterID()
        {
            // Stops at the first component whose count or list call fails, leaving the lists of
            // that component and later ones as they were. A count of 0 skips the list call and
            // leaves that component's list empty.
            for (int cnt = 0; cnt < ComponentIdList.Count; cnt++)
            {
                uint functionError = 0;
                ushort number = 0;
                if (_functionServo.YeGetInputSignalPrmIDNumberIF(ComponentIdList[cnt], ref number) != 1)
                {
                    _functionServo.YeGetLastErrorIF(ref functionError);
                    _errorService.SetError(this.ComponentIdList[cnt], functionError);
                    return 1;
                }

                uint[] paramCodeList = new uint[number];
                // The count check runs first, so a zero count never calls the list function with
                // an empty array.
                if (number > 0 && _functionServo.YeGetInputSignalPrmIDListIF(this.ComponentIdList[cnt], ref paramCodeList) != 1)
                {
                    _functionServo.YeGetLastErrorIF(ref functionError);
                    _errorService.SetError(this.ComponentIdList[cnt], functionError); 
                    return 1;
                }

                // Clear followed by AddRange replaces the slot's content while keeping the same
                // List instance.
                InputSignalParameterIdList[cnt].Clear();
                InputSignalParameterIdList[cnt].AddRange(paramCodeList);
            }

            return 0;
        }

        /// <summary>
        /// 入力信号情報
        /// </summary>
        public void MakeInputSignalDispInfo(uint alloctype)
        {
            // Appends one IOSignalInfo per InputList entry that has a parameter with the same id
            // in any component. The search stops at the first match, so an input with no matching
            // parameter adds nothing. As a result, IOSignalInfoList need not line up one-to-one
            // with InputList.
            uint find = 0;
            foreach (EvlavanServoINPUTLIST input in InputList)
            {
                find = 0;
                IOSignalInfo IOSignalInfo = new IOSignalInfo();
                for (int cnt = 0; cnt < ComponentIdList.Count; cnt++)
                {
                    // ParamEditValueList holds one parameter list per component, in
                    // ComponentIdList order.
                    foreach (ItemParameterEditValue value in this.ParamEditValueList[cnt])
                    {
                        if (input.id == value.ParameterId)
                        {
                            int IndexVal = -1;
                            // For base-block allocation the index is the entry's initial_value;
                            // otherwise it is the hex digit at digit_place of the parameter value.
                            // With AxisVal 0x1234 and digit_place 2, the shift is 8, giving 0x12,
                            // which the mask reduces to 2.
                            if (alloctype == (uint)IOAllocTable.ALLOC_TYPE.ALLOCTYPE_BASEBLOCK)
                            {
                                IndexVal = (int)input.initial_value;
                            }
                            else
                            {
                                IndexVal = (int)(value.AxisVal >> (int)input.digit_place * 4) & 0x0F;
                            }
                            // The DISTABLEINIT..REVERSE_INV range maps to ID_IO_ALLOC and the two
                            // always values map to on or off. The DISABLED_FORCE..ENABLED_NONE
                            // range maps to ID_IO_REVERS with 9 taken off the index. A value in
                            // none of these leaves Index and Status as the new object had them.
                            if (IndexVal >= (int)IOAllocTable.INPUT_TABLEINDEX.DISTABLEINIT && IndexVal <= (int)IOAllocTable.INPUT_TABLEINDEX.REVERSE_INV)
                            {
                                IOSignalInfo.Index = IndexVal;
                                IOSignalInfo.Status = SignalLayoutStatus.ID_IO_ALLOC;
                            }
                            else if (IndexVal == (int)IOAllocTable.INPUT_TABLEINDEX.ALLWAYS_ENABLED)
                            {
                                IOSignalInfo.Index = IndexVal;
                                IOSignalInfo.Status = SignalLayoutStatus.ID_IO_SIGNALON;
                            }
                            else if (IndexVal == (int)IOAllocTable.INPUT_TABLEINDEX.ALLWAYS_DISABLED)
                            {
                                IOSignalInfo.Index = IndexVal;
                                IOSignalInfo.Status = SignalLayoutStatus.ID_IO_SIGNALOFF;
                            }
                            else if (IndexVal >= (int)IOAllocTable.INPUT_TABLEINDEX.DISABLED_FORCE && IndexVal <= (int)IOAllocTable.INPUT_TABLEINDEX.ENABLED_NONE)
                            {
                                IOSignalInfo.Index = IndexVal - 9;
                                IOSignalInfo.Status = SignalLayoutStatus.ID_IO_REVERS;
                            }
                            IOSignalInfo.ExtAxis = input.ExtAxis;
                            // help_id is scanned by position, and each character equal to OFFALLOW
                            // marks that position as read-only. At position HELPID_DEC.HELP the
                            // scan ends, unless the character there is SERVO_140; in that case the
                            // position is skipped and the scan continues.
                            char[] helpId = input.help_id.ToCharArray();
                            for (int cnt1 = 0; cnt1 < helpId.Length; cnt1++)
                            {
                                if (cnt1 == (int)IOAllocTable.HELPID_DEC.HELP)
                                {
                                    if (helpId[cnt1] == (int)IOAllocTable.HELPID_CHAR.SERVO_140)
                                    {
                                        continue;
                                    }
                                    break;
                                }
                                else if (helpId[cnt1] == (int)IOAllocTable.HELPID_CHAR.OFFALLOW)
                                {
                                    // Dictionary.Add throws on a duplicate key, but each position
                                    // is visited only once per scan.
                                    IOSignalInfo.ReadOnlyList.Add(cnt1, 0);
                                }
                            }
                            // The entry is appended even when IndexVal fell in no range.
                            this.IOSignalInfoList.Add(IOSignalInfo);
                            find = 1;
                            break;
                        }
                    }
                    // Leaves the component loop once a parameter has matched, so each input yields
                    // at most one entry.
                    if (find == 1)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 入力信号表示ステータス情報取得
        /// </summary>
        public void MakeInputSignalStatusDispInfo(uint alloctype)
        {
            // Same search and index decoding as MakeInputSignalDispInfo, producing
            // IOSignalStatusInfo entries with polarity statuses. The plain range gives
            // ID_IO_ON_ENABLED and the always values give the always statuses. The reversed range
            // gives ID_IO_OFF_ENABLED with 9 subtracted. No help_id data is read.
            uint find = 0;
            foreach (EvlavanServoINPUTLIST input in InputList)
            {
                find = 0;
                IOSignalStatusInfo IOStatusSignalStatusInfo = new IOSignalStatusInfo();
                for (int cnt = 0; cnt < ComponentIdList.Count; cnt++)
                {
                    foreach (ItemParameterEditValue value in this.ParamEditValueList[cnt])
                    {
                        if (input.id == value.ParameterId)
                        {
                            int IndexVal = -1;
                            if (alloctype == (uint)IOAllocTable.ALLOC_TYPE.ALLOCTYPE_BASEBLOCK)
                            {
                                IndexVal = (int)input.initial_value;
                            }
                            else
                            {
                                IndexVal = (int)(value.AxisVal >> (int)input.digit_place * 4) & 0x0F;
                            }
                            if (IndexVal >= (int)IOAllocTable.INPUT_TABLEINDEX.DISTABLEINIT && IndexVal <= (int)IOAllocTable.INPUT_TABLEINDEX.REVERSE_INV)
                            {
                                IOStatusSignalStatusInfo.IOSignalIndex = IndexVal;
                                IOStatusSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_ON_ENABLED;
                            }
                            else if (IndexVal == (int)IOAllocTable.INPUT_TABLEINDEX.ALLWAYS_ENABLED)
                            {
                                IOStatusSignalStatusInfo.IOSignalIndex = IndexVal;
                                IOStatusSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_ALLWAYS_ENABLED;
                            }
                            else if (IndexVal == (int)IOAllocTable.INPUT_TABLEINDEX.ALLWAYS_DISABLED)
                            {
                                IOStatusSignalStatusInfo.IOSignalIndex = IndexVal;
                                IOStatusSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED;
                            }
                            else if (IndexVal >= (int)IOAllocTable.INPUT_TABLEINDEX.DISABLED_FORCE && IndexVal <= (int)IOAllocTable.INPUT_TABLEINDEX.ENABLED_NONE)
                            {
                                // Uses the same minus-9 offset as the layout builder, so both
                                // lists report the same index for one input.
                                IOStatusSignalStatusInfo.IOSignalIndex = IndexVal - 9;
                                IOStatusSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_OFF_ENABLED;
                            }
                            IOStatusSignalStatusInfo.ExtAxis = input.ExtAxis;
                            IOSignalStatusList.Add(IOStatusSignalStatusInfo);
                            find = 1;
                            break;
                        }
                    }
                    if (find == 1)
                    {
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 入力信号情報
        /// </summary>
        private void MakeInputSignalDispInfo7W(List<uint> allocmode)
        {
            // Each input follows the rule of its axis. A signal-allocated axis decodes a single
            // hex digit; any other axis decodes a 12-bit signal and a 4-bit polarity. A match also
            // needs ExtAxis == cnt + 1, so only the component at position ExtAxis - 1 is searched,
            // and an input with ExtAxis 0 matches nothing.
            uint find = 0;
            foreach (EvlavanServoINPUTLIST input in InputList)
            {
                // 信号割り付け
                if (0 < input.ExtAxis && allocmode[input.ExtAxis - 1] == (uint)IOAllocTable.ALLOCTYPE_BASEBLOCK7W.BBSIGNALALLOC)
                {
                    find = 0;
                    IOSignalInfo IOSignalInfo = new IOSignalInfo();
                    for (int cnt = 0; cnt < ComponentIdList.Count; cnt++)
                    {
                        foreach (ItemParameterEditValue value in this.ParamEditValueList[cnt])
                        {
                            if (input.ExtAxis == cnt + 1 && input.id == value.ParameterId)
                            {
                                // The read-only positions are collected before the index is
                                // decoded because they can override the decoded index below.
                                char[] helpId = input.help_id.ToCharArray();
                                for (int cnt1 = 0; cnt1 < helpId.Length; cnt1++)
                                {
                                    if (cnt1 == (int)IOAllocTable.HELPID_DEC.HELP)
                                    {
                                        if (helpId[cnt1] == (int)IOAllocTable.HELPID_CHAR.SERVO_140)
                                        {
                                            continue;
                                        }
                                        break;
                                    }
                                    else if (helpId[cnt1] == (int)IOAllocTable.HELPID_CHAR.OFFALLOW)
                                    {
                                        IOSignalInfo.ReadOnlyList.Add(cnt1, 0);
                                    }
                                }
                                int IndexVal = (int)(value.AxisVal >> (int)input.digit_place * 4) & 0x0F;
                                if (IndexVal >= (int)IOAllocTable.INPUT_TABLEINDEX7W.DISTABLEINIT && IndexVal <= (int)IOAllocTable.INPUT_TABLEINDEX7W.REVERSE_INV)
                                {
                                    // The read-only keys are help_id positions. An index whose
                                    // value plus one is such a position is shown as
                                    // ALLWAYS_DISABLED with ID_IO_SIGNALOFF instead. With OFFALLOW
                                    // at position 3, an IndexVal of 2 is replaced.
                                    if (IOSignalInfo.ReadOnlyList.Count > 0 && IOSignalInfo.ReadOnlyList.ContainsKey(IndexVal + 1))
                                    {
                                        // 許可されていない入力信号は"-"としてgridに表示
                                        IOSignalInfo.Index = (int)IOAllocTable.INPUT_TABLEINDEX7W.ALLWAYS_DISABLED;
                                        IOSignalInfo.Status = SignalLayoutStatus.ID_IO_SIGNALOFF;
                                    }
                                    else
                                    {
                                        IOSignalInfo.Index = IndexVal;
                                        IOSignalInfo.Status = SignalLayoutStatus.ID_IO_ALLOC;
                                    }
                                }
                                else if (IndexVal == (int)IOAllocTable.INPUT_TABLEINDEX7W.ALLWAYS_ENABLED)
                                {
                                    IOSignalInfo.Index = IndexVal;
                                    IOSignalInfo.Status = SignalLayoutStatus.ID_IO_SIGNALON;
                                }
                                else if (IndexVal == (int)IOAllocTable.INPUT_TABLEINDEX7W.ALLWAYS_DISABLED)
                                {
                                    IOSignalInfo.Index = IndexVal;
                                    IOSignalInfo.Status = SignalLayoutStatus.ID_IO_SIGNALOFF;
                                }
                                else if (IndexVal >= (int)IOAllocTable.INPUT_TABLEINDEX7W.DISABLED_FORCE && IndexVal <= (int)IOAllocTable.INPUT_TABLEINDEX7W.ENABLED_NONE)
                                {
                                    // For the reversed range the test uses the index after
                                    // subtracting 9, plus one, so an IndexVal of 11 checks
                                    // position 3.
                                    if (IOSignalInfo.ReadOnlyList.Count > 0 && IOSignalInfo.ReadOnlyList.ContainsKey(IndexVal - 9 + 1))
                                    {
                                        // 許可されていない入力信号は"-"としてgridに表示
                                        IOSignalInfo.Index = (int)IOAllocTable.INPUT_TABLEINDEX7W.ALLWAYS_DISABLED;
                                        IOSignalInfo.Status = SignalLayoutStatus.ID_IO_SIGNALOFF;
                                    }
                                    else
                                    {
                                        IOSignalInfo.Index = IndexVal - 9;
                                        IOSignalInfo.Status = SignalLayoutStatus.ID_IO_REVERS;
                                    }
                                }
                                IOSignalInfo.ExtAxis = input.ExtAxis;
                                IOSignalInfoList.Add(IOSignalInfo);
                                find = 1;
                                break;
                            }
                        }
                        if (find == 1)
                        {
                            break;
                        }
                    }
                }
                // 情報割り付け
                else
                {
                    find = 0;
                    IOSignalInfo IOSignalInfo = new IOSignalInfo();
                    for (int cnt = 0; cnt < ComponentIdList.Count; cnt++)
                    {
                        foreach (ItemParameterEditValue value in this.ParamEditValueList[cnt])
                        {
                            if (input.ExtAxis == cnt + 1 && input.id == value.ParameterId)
                            {
                                // Information allocation packs a signal number into the low 12
                                // bits and a polarity into bits 12 to 15. AxisVal 0x2105 gives
                                // signalVal 0x105 and polarVal 2.
                                int signalVal = (int)(value.AxisVal & 0x000FFF);
                                int polarVal = (int)(value.AxisVal & 0x00F000) >> 12;
                                int signalIndex = -1;
                                // signalIndex becomes the position of signalVal in this
                                // component's SelectInPutSignal list, or stays -1 if the value is
                                // not listed. That list must exist for position cnt.
                                for (int i = 0; i < SelectInPutSignal[cnt].Count; i++)
                                {
                                    if (signalVal == SelectInPutSignal[cnt][i])
                                    {
                                        signalIndex = i;
                                        break;
                                    }
                                }
                                // Two slots past the selectable list are reserved: Count for
                                // always-on and Count + 1 for off. An unlisted signal with
                                // polarity 1 or 2 goes to the off slot, and so does IGNORE. With
                                // three selectable signals, the always slot is 3 and the off slot
                                // is 4.
                                if (signalIndex == -1 && (1 == polarVal || 2 == polarVal))
                                {
                                    IOSignalInfo.Index = SelectInPutSignal[cnt].Count + 1;
                                    IOSignalInfo.Status = SignalLayoutStatus.ID_IO_SIGNALOFF;
                                }
                                else if ((int)IOAllocTable.SIGNAL_POLARITY.IGNORE == polarVal)
                                {
                                    IOSignalInfo.Index = SelectInPutSignal[cnt].Count + 1;
                                    IOSignalInfo.Status = SignalLayoutStatus.ID_IO_SIGNALOFF;
                                }
                                else if ((int)IOAllocTable.SIGNAL_POLARITY.ALLOC == polarVal)
                                {
                                    IOSignalInfo.Index = signalIndex;
                                    IOSignalInfo.Status = SignalLayoutStatus.ID_IO_ALLOC;
                                }
                                else if ((int)IOAllocTable.SIGNAL_POLARITY.INVERT == polarVal)
                                {
                                    IOSignalInfo.Index = signalIndex;
                                    IOSignalInfo.Status = SignalLayoutStatus.ID_IO_REVERS;
                                }
                                else if ((int)IOAllocTable.SIGNAL_POLARITY.ALWAYS == polarVal)
                                {
                                    IOSignalInfo.Index = SelectInPutSignal[cnt].Count;
                                    IOSignalInfo.Status = SignalLayoutStatus.ID_IO_SIGNALON;
                                }
                                IOSignalInfo.ExtAxis = input.ExtAxis;
                                // Read-only positions are recorded here for the grid, but on this
                                // branch they do not override the decoded index.
                                char[] helpId = input.help_id.ToCharArray();
                                for (int cnt1 = 0; cnt1 < helpId.Length; cnt1++)
                                {
                                    if (cnt1 == (int)IOAllocTable.HELPID_DEC.HELP)
                                    {
                                        if (helpId[cnt1] == (int)IOAllocTable.HELPID_CHAR.SERVO_140)
                                        {
                                            continue;
                                        }
                                        break;
                                    }
                                    else if (helpId[cnt1] == (int)IOAllocTable.HELPID_CHAR.OFFALLOW)
                                    {
                                        IOSignalInfo.ReadOnlyList.Add(cnt1, 0);
                                    }
                                }
                                this.IOSignalInfoList.Add(IOSignalInfo);
                                find = 1;
                                break;
                            }
                        }
                        if (find == 1)
                        {
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 入力信号表示ステータス情報取得
        /// </summary>
        private void MakeInputSignalStatusDispInfo7W(List<uint> allocmode)
        {
            uint find = 0;
            foreach (EvlavanServoINPUTLIST input in InputList)
            {
                // 信号割り付け
                if (0 < input.ExtAxis && allocmode[input.ExtAxis - 1] == (uint)IOAllocTable.ALLOCTYPE_BASEBLOCK7W.BBSIGNALALLOC)
                {
                    find = 0;
                    IOSignalStatusInfo IOSignalStatusInfo = new IOSignalStatusInfo();
                    for (int cnt = 0; cnt < ComponentIdList.Count; cnt++)
                    {
                        foreach (ItemParameterEditValue value in this.ParamEditValueList[cnt])
                        {
                            if (input.ExtAxis == cnt + 1 && input.id == value.ParameterId)
                            {
                                // The read-only positions go into a local dictionary that serves
                                // only the override checks below; a hit gives ALLWAYS_DISABLED
                                // with ID_IO_ALLWAYS_DISABLED.
                                char[] helpId = input.help_id.ToCharArray();
                                Dictionary<int, int> dictList = new Dictionary<int, int>();
                                for (int cnt1 = 0; cnt1 < helpId.Length; cnt1++)
                                {
                                    if (cnt1 == (int)IOAllocTable.HELPID_DEC.HELP)
                                    {
                                        if (helpId[cnt1] == (int)IOAllocTable.HELPID_CHAR.SERVO_140)
                                        {
                                            continue;
                                        }
                                        break;
                                    }
                                    else if (helpId[cnt1] == (int)IOAllocTable.HELPID_CHAR.OFFALLOW)
                                    {
                                        dictList.Add(cnt1, 0);
                                    }
                                }
                                int IndexVal = (int)(value.AxisVal >> (int)input.digit_place * 4) & 0x0F;
                                if (IndexVal >= (int)IOAllocTable.INPUT_TABLEINDEX7W.DISTABLEINIT && IndexVal <= (int)IOAllocTable.INPUT_TABLEINDEX7W.REVERSE_INV)
                                {
                                    if (dictList.Count > 0 && dictList.ContainsKey(IndexVal + 1))
                                    {
                                        // 許可されていない入力信号は"-"としてgridに表示
                                        IOSignalStatusInfo.IOSignalIndex = (int)IOAllocTable.INPUT_TABLEINDEX7W.ALLWAYS_DISABLED;
                                        IOSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED;
                                    }
                                    else
                                    {
                                        IOSignalStatusInfo.IOSignalIndex = IndexVal;
                                        IOSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_ON_ENABLED;
                                    }
                                }
                                else if (IndexVal == (int)IOAllocTable.INPUT_TABLEINDEX7W.ALLWAYS_ENABLED)
                                {
                                    IOSignalStatusInfo.IOSignalIndex = IndexVal;
                                    IOSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_ALLWAYS_ENABLED;
                                }
                                else if (IndexVal == (int)IOAllocTable.INPUT_TABLEINDEX7W.ALLWAYS_DISABLED)
                                {
                                    IOSignalStatusInfo.IOSignalIndex = IndexVal;
                                    IOSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED;
                                }
                                else if (IndexVal >= (int)IOAllocTable.INPUT_TABLEINDEX7W.DISABLED_FORCE && IndexVal <= (int)IOAllocTable.INPUT_TABLEINDEX7W.ENABLED_NONE)
                                {
                                    if (dictList.Count > 0 && dictList.ContainsKey(IndexVal - 9 + 1))
                                    {
                                        // 許可されていない入力信号は"-"としてgridに表示
                                        IOSignalStatusInfo.IOSignalIndex = (int)IOAllocTable.INPUT_TABLEINDEX7W.ALLWAYS_DISABLED;
                                        IOSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED;
                                    }
                                    else
                                    {
                                        IOSignalStatusInfo.IOSignalIndex = IndexVal - 9;
                                        IOSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_OFF_ENABLED;
                                    }
                                }
                                IOSignalStatusInfo.ExtAxis = input.ExtAxis;
                                IOSignalStatusList.Add(IOSignalStatusInfo);
                                find = 1;
                                break;
                            }
                        }
                        if (find == 1)
                        {
                            break;
                        }
                    }
                }
                // 情報割り付け
                else
                {
                    find = 0;
                    IOSignalStatusInfo IOSignalStatusInfo = new IOSignalStatusInfo();
                    for (int cnt = 0; cnt < ComponentIdList.Count; cnt++)
                    {
                        foreach (ItemParameterEditValue value in this.ParamEditValueList[cnt])
                        {
                            if (input.ExtAxis == cnt + 1 && input.id == value.ParameterId)
                            {
                                // On information-allocated axes, the off slot Count + 1 and the
                                // always slot Count map to ID_IO_ALLWAYS_DISABLED and
                                // ID_IO_ALLWAYS_ENABLED. ALLOC maps to ID_IO_ON_ENABLED and INVERT
                                // to ID_IO_OFF_ENABLED.
                                int signalVal = (int)(value.AxisVal & 0x000FFF);
                                int polarVal = (int)(value.AxisVal & 0x00F000) >> 12;
                                int signalIndex = -1;
                                for (int i = 0; i < SelectInPutSignal[cnt].Count; i++)
                                {
                                    if (signalVal == SelectInPutSignal[cnt][i])
                                    {
                                        signalIndex = i;
                                        break;
                                    }
                                }
                                if (signalIndex == -1 && (1 == polarVal || 2 == polarVal))
                                {
                                    IOSignalStatusInfo.IOSignalIndex = SelectInPutSignal[cnt].Count + 1;
                                    IOSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED;
                                }
                                else if ((int)IOAllocTable.SIGNAL_POLARITY.IGNORE == polarVal)
                                {
                                    IOSignalStatusInfo.IOSignalIndex = SelectInPutSignal[cnt].Count + 1;
                                    IOSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED;
                                }
                                else if ((int)IOAllocTable.SIGNAL_POLARITY.ALLOC == polarVal)
                                {
                                    IOSignalStatusInfo.IOSignalIndex = signalIndex;
                                    IOSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_ON_ENABLED;
                                }
                                else if ((int)IOAllocTable.SIGNAL_POLARITY.INVERT == polarVal)
                                {
                                    IOSignalStatusInfo.IOSignalIndex = signalIndex;
                                    IOSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_OFF_ENABLED;
                                }
                                else if ((int)IOAllocTable.SIGNAL_POLARITY.ALWAYS == polarVal)
                                {
                                    IOSignalStatusInfo.IOSignalIndex = SelectInPutSignal[cnt].Count;
                                    IOSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_ALLWAYS_ENABLED;
                                }
                                IOSignalStatusInfo.ExtAxis = input.ExtAxis;
                                IOSignalStatusList.Add(IOSignalStatusInfo);
                                find = 1;
                                break;
                            }
                        }
                        if (find == 1)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 入力信号情報
        /// </summary>
        private void MakeInputSignalDispInfoMD(List<uint> allocmode)
        {
            // Every input is decoded as a 12-bit signal and a 4-bit polarity, searching only the
            // component at position ExtAxis - 1. Unlike the 7W builder, the signal number itself
            // becomes the index instead of its position in a list. SelectInPutSignal[0] only
            // supplies the Count used for the always and off slots.
            uint find = 0;
            foreach (EvlavanServoINPUTLIST input in InputList)
            {
                find = 0;
                IOSignalInfo IOSignalInfo = new IOSignalInfo();
                for (int cnt = 0; cnt < ComponentIdList.Count; cnt++)
                {
                    foreach (ItemParameterEditValue value in this.ParamEditValueList[cnt])
                    {
                        if (input.ExtAxis == cnt + 1 && input.id == value.ParameterId)
                        {
                            // With AxisVal 0x1105, signalIndex is 0x105, which is 261, and
                            // polarVal is 1.
                            uint signalVal = value.AxisVal & 0x000FFF;
                            int polarVal = (int)(value.AxisVal & 0x00F000) >> 12;
                            int signalIndex = (int)signalVal;
 
                            if (signalIndex == -1 && (1 == polarVal || 2 == polarVal))
                            {
                                // The off and always slots come from the single list that
                                // MakeInputRealationParamMD builds, so that list must exist before
                                // this runs.
                                IOSignalInfo.Index = SelectInPutSignal[0].Count + 1;
                                IOSignalInfo.Status = SignalLayoutStatus.ID_IO_SIGNALOFF;
                            }
                            else if ((int)IOAllocTable.SIGNAL_POLARITY.IGNORE == polarVal)
                            {
                                IOSignalInfo.Index = SelectInPutSignal[0].Count + 1;
                                IOSignalInfo.Status = SignalLayoutStatus.ID_IO_SIGNALOFF;
                            }
                            else if ((int)IOAllocTable.SIGNAL_POLARITY.ALLOC == polarVal)
                            {
                                IOSignalInfo.Index = signalIndex;
                                IOSignalInfo.Status = SignalLayoutStatus.ID_IO_ALLOC;
                            }
                            else if ((int)IOAllocTable.SIGNAL_POLARITY.INVERT == polarVal)
                            {
                                IOSignalInfo.Index = signalIndex;
                                IOSignalInfo.Status = SignalLayoutStatus.ID_IO_REVERS;
                            }
                            else if ((int)IOAllocTable.SIGNAL_POLARITY.ALWAYS == polarVal)
                            {
                                IOSignalInfo.Index = SelectInPutSignal[0].Count;
                                IOSignalInfo.Status = SignalLayoutStatus.ID_IO_SIGNALON;
                            }
                            IOSignalInfo.ExtAxis = input.ExtAxis;
                            char[] helpId = input.help_id.ToCharArray();
                            for (int cnt1 = 0; cnt1 < helpId.Length; cnt1++)
                            {
                                if (cnt1 == (int)IOAllocTable.HELPID_DEC.HELP)
                                {
                                    if (helpId[cnt1] == (int)IOAllocTable.HELPID_CHAR.SERVO_140)
                                    {
                                        continue;
                                    }
                                    break;
                                }
                                else if (helpId[cnt1] == (int)IOAllocTable.HELPID_CHAR.OFFALLOW)
                                {
                                    IOSignalInfo.ReadOnlyList.Add(cnt1, 0);
                                }
                            }
                            this.IOSignalInfoList.Add(IOSignalInfo);
                            find = 1;
                            break;
                        }
                    }
                    if (find == 1)
                    {
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 入力信号表示ステータス情報取得
        /// </summary>
        private void MakeInputSignalStatusDispInfoMD(List<uint> allocmode)
        {
            // Mirrors MakeInputSignalDispInfoMD but writes polarity statuses: off and IGNORE give
            // always-disabled, ALLOC gives on-enabled, INVERT gives off-enabled and ALWAYS gives
            // always-enabled.
            uint find = 0;
            foreach (EvlavanServoINPUTLIST input in InputList)
            {
                find = 0;
                IOSignalStatusInfo IOSignalStatusInfo = new IOSignalStatusInfo();
                for (int cnt = 0; cnt < ComponentIdList.Count; cnt++)
                {
                    foreach (ItemParameterEditValue value in this.ParamEditValueList[cnt])
                    {
                        if (input.ExtAxis == cnt + 1 && input.id == value.ParameterId)
                        {
                            uint signalVal = value.AxisVal & 0x000FFF;
                            int polarVal = (int)(value.AxisVal & 0x00F000) >> 12;
                            int signalIndex = (int)signalVal;
                            if (signalIndex == -1 && (1 == polarVal || 2 == polarVal))
                            {
                                IOSignalStatusInfo.IOSignalIndex = SelectInPutSignal[0].Count + 1;
                                IOSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED;
                            }
                            else if ((int)IOAllocTable.SIGNAL_POLARITY.IGNORE == polarVal)
                            {
                                IOSignalStatusInfo.IOSignalIndex = SelectInPutSignal[0].Count + 1;
                                IOSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED;
                            }
                            else if ((int)IOAllocTable.SIGNAL_POLARITY.ALLOC == polarVal)
                            {
                                IOSignalStatusInfo.IOSignalIndex = signalIndex;
                                IOSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_ON_ENABLED;
                            }
                            else if ((int)IOAllocTable.SIGNAL_POLARITY.INVERT == polarVal)
                            {
                                IOSignalStatusInfo.IOSignalIndex = signalIndex;
                                IOSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_OFF_ENABLED;
                            }
                            else if ((int)IOAllocTable.SIGNAL_POLARITY.ALWAYS == polarVal)
                            {
                                IOSignalStatusInfo.IOSignalIndex = SelectInPutSignal[0].Count;
                                IOSignalStatusInfo.PolarityStatus = SignalPolarityStatus.ID_IO_ALLWAYS_ENABLED;
                            }
                            IOSignalStatusInfo.ExtAxis = input.ExtAxis;
                            IOSignalStatusList.Add(IOSignalStatusInfo);
                            find = 1;
                            break;
                        }
                    }
                    if (find == 1)
                    {
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 7Wモードの入力信号選択可能リストの作成
        /// </summary>
        private void MakeInputRealationParam7W(List<EvlavanServoINPUTPHYSICALINFO> physicalInfoList)
        {
            // Builds one list of selectable pin numbers per axis. Pins written as "-" are skipped;
            // the rest are parsed as hexadecimal and added to list ExtAxis - 1. The outer list
            // grows on demand up to the highest ExtAxis seen, so an axis with no pins still gets
            // an empty list. Pins "10" on axis 1 and "1A" on axis 3 give [[16], [], [26]].
            List<List<int>> dataList = new List<List<int>>();
            for (int i = 0; i < physicalInfoList.Count; i++)
            {
                if (physicalInfoList[i].pinNo.CompareTo("-") != 0)
                {
                    if (dataList.Count < physicalInfoList[i].ExtAxis)
                    {
                        for (int j = dataList.Count; j < physicalInfoList[i].ExtAxis; j++)
                        {
                            List<int> list = new List<int>();
                            dataList.Add(list);
                        }
                    }
                    // Pin text that is not valid hexadecimal makes Convert.ToInt32 throw, and the
                    // catch drops that pin. An ExtAxis of 0 ends up here as well, through the
                    // index of -1.
                    try
                    {
                        int data = Convert.ToInt32(physicalInfoList[i].pinNo, 16);
                        dataList[physicalInfoList[i].ExtAxis - 1].Add(data);
                    }
                    catch
                    {
                    }
                }
            }
            // Replaces SelectInPutSignal entirely, so the 7W builders see only the pins from this
            // load.
            this.SelectInPutSignal = dataList;
        }

        /// <summary>
        /// Σ－V MDの入力信号選択可能リストの作成
        /// </summary>
        private void MakeInputRealationParamMD(List<EvlavanServoINPUTPHYSICALINFO> physicalInfoList)
        {
            // Produces a single list holding the hexadecimal pin numbers of axis 1 only; other
            // axes and "-" pins are excluded, and unparsable pins are dropped by the catch.
            SelectInPutSignal = new List<List<int>>();
            List<int> dataList = new List<int>();
            for (int i = 0; i < physicalInfoList.Count; i++)
            {
                if (physicalInfoList[i].pinNo.CompareTo("-") != 0 && physicalInfoList[i].ExtAxis == 1)
                {
                    try
                    {
                        int data = Convert.ToInt32(physicalInfoList[i].pinNo, 16);
                        dataList.Add(data);
                    }
                    catch
                    {
                    }
                }
            }
            this.SelectInPutSignal.Add(dataList);
        }

        #region monitor関連
        /// <summary>
        /// その他局モニタ表示開始
        /// </summary>
        public override void StartFunctionServoMonitorThread(ushort io_type)
        {
            // Handles each component in order. If its connect status reads 0, the I/O monitor
            // table is built first. Then the method loads monitor info, matches check-list IDs and
            // starts the specified monitor with that component's monitor IDs. A failure in any of
            // those last three steps returns at once, leaving pMonitorStatus empty.
            uint functionError = 0;

            // その他局モニタ値取得用変数初期化
            pMonitorStatus = new List<EvlavanServoMONITOR_STATUS[]>();
            // その他局モニタの設定と更新開始
            uint servoConnectStatus = 0;
            for (int cnt = 0; cnt < ComponentIdList.Count; cnt++)
            {
                _functionServo.YeGetServoConnectStatusIF(ComponentIdList[cnt], ref servoConnectStatus);
                if (servoConnectStatus == 0)
                {
                    // A table-build failure is recorded, but the loop still loads and starts
                    // monitoring for this component.
                    if (_functionServo.YeMakeIOMonitorTableIF(ComponentIdList[cnt], 3) != 1)
                    {
                        _functionServo.YeGetLastErrorIF(ref functionError);
                        _errorService.SetError(this.ComponentIdList[0], functionError);
                    }
                }
                // モニタ情報の表示
                if (LoadInputMonitorInfo((uint)cnt) != 0)
                {
                    return;
                }

                //IOチェックリストとモニタIDの照合
                if (LoadSignalMoniterID((uint)cnt, io_type) != 0)
                {
                    return;
                }

                // The ID list is copied to an array for the ref parameter. The numeric arguments
                // pass through unchanged, and the same leading number is used again by the data
                // and stop calls.
                uint[] param = monitorIdList[cnt].ToArray();
                if (_functionServo.YeStartSpecifiedMonitorIF(ComponentIdList[cnt],
                    36230,
                    6,
                    (ushort)monitorIdList[cnt].Count,
                    ref param) != 1)
                {
                    _functionServo.YeGetLastErrorIF(ref functionError);
                    _errorService.SetError(this.ComponentIdList[0], functionError);
                    return;
                }
            }
            // Each array is sized by that component's monitor count, so GetInputSignalStatus can
            // write index i for every monitor.
            for (int cnt = 0; cnt < ComponentIdList.Count; cnt++)
            {
                EvlavanServoMONITOR_STATUS[] monsts = new EvlavanServoMONITOR_STATUS[monitorInfoList[cnt].Count];
                pMonitorStatus.Add(monsts);
            }
        }

        /// <summary>
        /// ファンクションサーボのモニタリングのみ
        /// </summary>
        public override void StartFunctionServoMonitor(ushort io_type)
        {
            // Loads monitor info and check-list IDs for every component without building tables or
            // starting monitors, and leaves pMonitorStatus untouched.
            for (int cnt = 0; cnt < ComponentIdList.Count; cnt++)
            {
                // モニタ情報の表示
                if (LoadInputMonitorInfo((uint)cnt) != 0)
                {
                    return;
                }
                //IOチェックリストとモニタIDの照合
                if (LoadSignalMoniterID((uint)cnt, io_type) != 0)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// その他局モニタ値取得
        /// </summary>
        /// <param name="monitorData">モニタ値</param>
        public void GetMonitorData(ref List<EvlavanServoMONITOR_STATUS[]> monitorData)
        {
            // Hands back the pMonitorStatus list object itself, so the caller sees later
            // refreshes; the result is null before any start call.
            monitorData = new List<EvlavanServoMONITOR_STATUS[]>();
            monitorData = pMonitorStatus;
        }

        /// <summary>
        /// その他局モニタ表示リスト取得
        /// </summary>
        /// <param name="monitorDataInfoList">その他局モニタ表示リスト</param>
        public void GetMonitorInfo(ref List<List<IOSignaelMoniterData>> monitorDataInfoList)
        {
            // Returns the inherited monitorInfoList object itself, which LoadInputMonitorInfo
            // clears and refills on the next load.
            monitorDataInfoList = new List<List<IOSignaelMoniterData>>();
            monitorDataInfoList = monitorInfoList;
        }

        /// <summary>
        /// その他局モニタ表示リストリストの数取得
        /// </summary>
        /// <param name="infoListNum">その他局モニタ表示リストの数</param>
        public void GetMonitorInfoNum(ref ushort infoListNum)
        {
            // Copies out the inherited IOCheckListNum value.
            infoListNum = IOCheckListNum;
        }

        /// <summary>
        /// IOチェックリスト情報取得
        /// </summary>
        /// <param name="ioChkList">IOチェックリスト情報</param>
        public void GetIOChkList(ref EvlavanServoIOCHKLIST[] ioChkList)
        {
            // Returns the inherited iocheckInfo array reference, not a copy.
            ioChkList = iocheckInfo;
        }

        /// <summary>
        /// I/O信号表示値取得(モニタによるマッピング処理付き)
        /// </summary>
        /// <param name="connectStatusList">接続状態の表示リスト</param>
        /// <param name="signalStatusList">I/O信号状態の表示リスト</param>
        public void GetInputSignalStatus(List<IOSignaelMoniterData> connectStatusList, Dictionary<string, string> signalStatusList)
        {
            // StartFunctionServoMonitorThread must complete first. pMonitorStatus needs an array
            // per component at least as long as that component's monitor count, or the indexing
            // below throws. Each component's readings go into a fresh array that replaces
            // pMonitorStatus[cnt] even when the read fails; the failure is only recorded.
            uint functionError = 0;
            for (int cnt = 0; cnt < ComponentIdList.Count; cnt++)
            {
                EvlavanServoMONITOR_STATUS[] monsts = new EvlavanServoMONITOR_STATUS[monitorInfoList[cnt].Count];
                for (int i = 0; i < monitorInfoList[cnt].Count; i++)
                {
                    pMonitorStatus[cnt][i] = new EvlavanServoMONITOR_STATUS();
                    monsts[i] = new EvlavanServoMONITOR_STATUS();
                }
                // Reads with the same leading number used by the start and stop calls, filling
                // monsts in place.
                uint ret = _functionServo.YeGetSpecifiedMonitorDataIF(ComponentIdList[cnt],
                    36230,
                    ref monsts);
                pMonitorStatus[cnt] = monsts;
                if (ret != 1)
                {
                    _functionServo.YeGetLastErrorIF(ref functionError);
                    _errorService.SetError(this.ComponentIdList[0], functionError);
                }
            }
        }

        /// <summary>
        /// 入力信号用のその他局モニタ表示取得(モニタによるマッピング処理付き)
        /// </summary>
        /// <param name="pMonInfoList">その他局モニタ表示リスト</param>
        /// <param name="pMonsts">モニタの数値</param>
        /// <param name="connectStatusList">接続状態の表示リスト</param>
        /// <param name="signalStatusList">I/O信号状態の表示リスト</param>
        public void GetMonitorDispInputList(List<IOSignaelMoniterData> pMonInfoList, EvlavanServoMONITOR_STATUS[] pMonsts,
            List<IOSignaelMoniterData> connectStatusList, Dictionary<string, string> signalStatusList)
        {
            // Forwards to the inherited GetMonitorDispList with 0 as the last argument.
            GetMonitorDispList(pMonInfoList, pMonsts, connectStatusList, signalStatusList, 0);
        }

        /// <summary>
        /// 入力用備考欄モニタ表示取得
        /// </summary>
        /// <param name="pMonInfoList">その他局モニタ表示リスト</param>
        /// <param name="pMonsts">モニタの数値</param>
        /// <param name="noteValueList">備考欄の表示値リスト</param>
        public void GetDispInputNoteList(List<IOSignaelMoniterData> pMonInfoList, EvlavanServoMONITOR_STATUS[] pMonsts,
            List<long> noteValueList)
        {
            // Forwards unchanged to the inherited GetInputeNoteValueDispList.
            GetInputeNoteValueDispList(pMonInfoList, pMonsts, noteValueList);
        }

        /// <summary>
        /// その他局モニタ表示終了
        /// </summary>
        public override void StopFunctionServoMonitorThread()
        {
            // For each component, stops the specified monitor, clears the I/O monitor table and
            // ends the I/O check. A failure is recorded without stopping, so every step is tried
            // for every component.
            uint functionError = 0;
            // その他局モニタ終了
            for (int cnt = 0; cnt < ComponentIdList.Count; cnt++)
            {
                if (_functionServo.YeStopSpecifiedMonitorIF(ComponentIdList[cnt],
                    36230) != 1)
                {
                    _functionServo.YeGetLastErrorIF(ref functionError);
                    _errorService.SetError(this.ComponentIdList[0], functionError);
                }
                if (_functionServo.YeClearIOMonitorTableIF(ComponentIdList[cnt], 3) != 1)
                {
                    _functionServo.YeGetLastErrorIF(ref functionError);
                    _errorService.SetError(this.ComponentIdList[0], functionError);
                }

                if (_functionServo.YeIOChkEndIF((ushort)ComponentIdList[cnt]) != 1)
                {
                    _functionServo.YeGetLastErrorIF(ref functionError);
                    _errorService.SetError(this.ComponentIdList[0], functionError);
                }
            }
        }

        /// <summary>
        /// Appends component CmpId's monitor IDs and monitor info to monitorIdList and
        /// monitorInfoList, so position cnt in those lists belongs to component cnt only when calls
        /// go in index order from 0. Returns 1 if the count call fails, otherwise 0.
        /// </summary>
        private uint LoadInputMonitorInfo(uint CmpId)
        {
            EvlavanServoAXIS_INFO axisInfo = _componentService.GetComponentAxisInfo(this.ComponentIdList[(int)CmpId]);

            if (CmpId == 0)
            {
                monitorInfoList.Clear();
                monitorIdList.Clear();
            }
            ushort number = 0;
            // A failed count call returns before anything is added, so the lists fall short of
            // this component's index.
            if (_functionServo.YeGetMonitorNumberIF(
                this.ComponentIdList[(int)CmpId],
                3, ref number) != 1)
            {
                return 1;
            }
            // A component that reports no monitors adds empty lists, so the indexes of all later
            // components stay aligned.
            if (number > 0)
            {
                EvlavanServoMONINFO[] MonitorList = new EvlavanServoMONINFO[number];
                for (int cnt = 0; cnt < number; cnt++)
                {
                    MonitorList[cnt] = new EvlavanServoMONINFO();
                }

                List<uint> paramIdList = new List<uint>();
                for (int cnt = 0; cnt < number; cnt++)
                {
                    uint paramId = 0;
                    if (_functionServo.YeGetMonitorIDIF(this.ComponentIdList[(int)CmpId],
                        3, (ushort)cnt, ref paramId) != 1)
                    {
                        // ID collection stops at the first failed lookup; the info list below is
                        // still built over all number slots.
                        break;
                    }
                    paramIdList.Add(paramId);

                    _functionServo.YeGetMonitorInfoIF(this.ComponentIdList[(int)CmpId], paramId, ref MonitorList[cnt]);
                }
                // Each call that passes the count step adds exactly one entry to each of
                // monitorIdList and monitorInfoList, keeping the two lists in step.
                monitorIdList.Add(paramIdList);
                List<IOSignaelMoniterData> MonitorInfoList = new List<IOSignaelMoniterData>();

                for (int cnt = 0; cnt < number; cnt++)
                {
                    // Every monitor is wrapped as a CONNECTOR-type entry.
                    MonitorInfoList.Add(new IOSignaelMoniterData(MonitorList[cnt], IOSignaelMoniterData.MonitorType.CONNECTOR));
                }
                monitorInfoList.Add(MonitorInfoList);
            }
            else
            {
                monitorIdList.Add(new List<uint>());
                monitorInfoList.Add(new List<IOSignaelMoniterData>());
            }
            return 0;
        }
        #endregion

        /// <summary>
        /// IO信号モニタ表示取得(モニタによるマッピング処理付き)
        /// </summary>
        /// <param name="pMonInfoList">入力・出力モニタ表示リスト</param>
        /// <param name="pMonsts">状態取得変数</param>
        /// <param name="connectStatusList">接続状態の表示リスト</param>
        /// <param name="signalStatusList">表示データリスト</param>
        public void GetMonitorDispOtherStationList(List<IOSignaelMoniterData> pMonInfoList, EvlavanServoMONITOR_STATUS[] pMonsts,
            List<IOSignaelMoniterData> connectStatusList, List<IOSignalMonitorStatusInfo> signalStatusList)
        {
            // Forwards to the inherited GetOtherStationMonitorDispList with 0 as the last
            // argument.
            GetOtherStationMonitorDispList(pMonInfoList, pMonsts, connectStatusList, signalStatusList, 0);
        }

        /// <summary>
        /// グリッドの列番号に対応したデータ領域にデータの格納
        /// </summary>
        /// <param name="row">数値を格納する領域のグリッドの行番号</param>
        /// <param name="col">数値を格納する領域のグリッドの列番号</param>
        /// <param name="data">描画に表示する数値</param>
        public void SetSignalData(int row, int col, long data)
        {
            // row must be below GRIDROW_NUM and col below GRIDCOL_NUM, and the array exists only
            // after LoadOtherStaionPramDatat.
            iSelSignalData[row, col] = data;
        }

        /// <summary>
        /// イベント毎に設定する数値データ領域を返す
        /// </summary>
        /// <returns> 数値データ領域 </returns>
        public long[,] GetSignalData()
        {
            // Returns the array itself, so changes the caller makes show up here.
            return iSelSignalData;
        }

        /// <summary>
        /// 選択信号データ初期化 
        /// <param name="init_value">選択信号データ</param> 
        /// </summary>
        /// 
        public void InitSelSignal(long init_value)
        {
            // ANDs every grid cell with init_value: 0 clears the grid, -1 keeps it, and any bit
            // clear in init_value is cleared in every cell. Then zeroes iSignalPos and iSignalBit.
            for (int gr = 0; gr < GRIDROW_NUM; gr++)
            {
                for (int gc = 0; gc < GRIDCOL_NUM; gc++)
                {
                    iSelSignal[gr, gc] &= init_value;
                }
            }

            for (int n = 0; n < SIGNAL_NUM; n++)
            {
                for (int m = 0; m < 2; m++)
                {
                    iSignalPos[n, m] = 0;
                }
            }

            for (int h = 0; h < SIGNAL_NUM; h++)
            {
                iSignalBit[h] = 0;
            }
        }

        /// <summary>
        /// Reads the station, servo-area and signal lists from component 0, in that order, each
        /// through a count call followed by a list call, and returns 1 at the first failure after
        /// recording it. It then loads the parameters, stores the three counts, allocates the grids
        /// and builds the status lists, with MakeOtherSationSignalInfo running last over them.
        /// </summary>
        public uint LoadOtherStaionPramDatat()
        {
            uint functionError = 0;

            // その他局情報数
            ushort cmp_id = (ushort)this.ComponentIdList[0];
            ushort other_station_number = 0;
            // Count and list calls go to component 0 only; a failure returns before any grid size
            // or array changes.
            if (_functionServo.YeGetOtherStationMonitorNumberIF(cmp_id, ref other_station_number) != 1)
            {
                _functionServo.YeGetLastErrorIF(ref functionError);
                _errorService.SetError(this.ComponentIdList[0], functionError); 
                return 1;
            }
            // A zero count skips the list call and leaves otherStationMonitorList unchanged, which
            // right after construction means empty.
            if (other_station_number > 0)
            {
                EvlavanServoOTHERSTATIONMONITORLIST[] OtherStationMonitorListWork = new EvlavanServoOTHERSTATIONMONITORLIST[other_station_number];
                for (int cnt = 0; cnt < other_station_number; cnt++)
                {
                    OtherStationMonitorListWork[cnt] = new EvlavanServoOTHERSTATIONMONITORLIST();
                }
                //その他局計測経由上位情報リスト取得
                if (_functionServo.YeGetOtherStationMonitorListIF(cmp_id, other_station_number, ref OtherStationMonitorListWork) != 1)
                {
                    _functionServo.YeGetLastErrorIF(ref functionError);
                    _errorService.SetError(this.ComponentIdList[0], functionError);
                    return 1;
                }
                otherStationMonitorList.Clear();
                int listCount = 0;
                // Copies the fetched entries in order into a second array before appending;
                // listCount equals cnt throughout.
                EvlavanServoOTHERSTATIONMONITORLIST[] otherSationWorkList = new EvlavanServoOTHERSTATIONMONITORLIST[other_station_number];
                for (int cnt = 0; cnt < other_station_number; cnt++)
                {
                    otherSationWorkList[listCount] = new EvlavanServoOTHERSTATIONMONITORLIST();
                    otherSationWorkList[listCount] = OtherStationMonitorListWork[cnt];
                    listCount++;
                }
                this.otherStationMonitorList.AddRange(otherSationWorkList);
            }
            ushort other_servo_area_number = 0;
            // Same count, fill and copy pattern for the servo-area list.
            if (_functionServo.YeGetOtherStationMonitorIONumberIF(cmp_id, ref other_servo_area_number) != 1)
            {
                _functionServo.YeGetLastErrorIF(ref functionError);
                _errorService.SetError(this.ComponentIdList[0], functionError); 
                return 1;
            }
            if (other_servo_area_number > 0)
            {
                EvlavanServoOTHERSTATIONMONITORIOLIST[] OtherStationMonitorIOListWork = new EvlavanServoOTHERSTATIONMONITORIOLIST[other_servo_area_number];
                for (int cnt = 0; cnt < other_servo_area_number; cnt++)
                {
                    OtherStationMonitorIOListWork[cnt] = new EvlavanServoOTHERSTATIONMONITORIOLIST();
                }
                //その他局計サーボエリア情報リスト取得
                if (_functionServo.YeGetOtherStationMonitorIOListIF(cmp_id, other_servo_area_number, ref OtherStationMonitorIOListWork) != 1)
                {
                    _functionServo.YeGetLastErrorIF(ref functionError);
                    _errorService.SetError(this.ComponentIdList[0], functionError);
                    return 1;
                }
                this.otherStationMonitorIOList.Clear();
                int listCount = 0;
                EvlavanServoOTHERSTATIONMONITORIOLIST[] otherSationWorkList = new EvlavanServoOTHERSTATIONMONITORIOLIST[other_servo_area_number];
                for (int cnt = 0; cnt < other_servo_area_number; cnt++)
                {
                    otherSationWorkList[listCount] = new EvlavanServoOTHERSTATIONMONITORIOLIST();
                    otherSationWorkList[listCount] = OtherStationMonitorIOListWork[cnt];
                    listCount++;
                }
                this.otherStationMonitorIOList.AddRange(otherSationWorkList);
            }
            ushort monitor_signal_number = 0;
            // Same pattern again for the signal list.
            if (_functionServo.YeGetOtherStationMonitorSignalNumberIF(cmp_id, ref monitor_signal_number) != 1)
            {
                _functionServo.YeGetLastErrorIF(ref functionError);
                _errorService.SetError(this.ComponentIdList[0], functionError); 
                return 1;
            }
            if (monitor_signal_number > 0)
            {
                EvlavanServoOTHERSTATIONMONITORSIGNALLIST[] OtherStationMonitorSignalListWork = new EvlavanServoOTHERSTATIONMONITORSIGNALLIST[monitor_signal_number];
                for (int cnt = 0; cnt < monitor_signal_number; cnt++)
                {
                    OtherStationMonitorSignalListWork[cnt] = new EvlavanServoOTHERSTATIONMONITORSIGNALLIST();
                }
                // その他局計測信号数量表示区分リスト取得
                if(_functionServo.YeGetOtherStationMonitorSignalListIF(cmp_id, monitor_signal_number, ref OtherStationMonitorSignalListWork) != 1)
                {
                    _functionServo.YeGetLastErrorIF(ref functionError);
                    _errorService.SetError(this.ComponentIdList[0], functionError);
                    return 1;
                }
                this.otherStationMonitorSignalList.Clear();
                int listCount = 0;
                EvlavanServoOTHERSTATIONMONITORSIGNALLIST[] otherSignalWorkList = new EvlavanServoOTHERSTATIONMONITORSIGNALLIST[monitor_signal_number];
                for (int cnt = 0; cnt < monitor_signal_number; cnt++)
                {
                    otherSignalWorkList[listCount] = new EvlavanServoOTHERSTATIONMONITORSIGNALLIST();
                    otherSignalWorkList[listCount] = OtherStationMonitorSignalListWork[cnt];
                    listCount++;
                }
                this.otherStationMonitorSignalList.AddRange(otherSignalWorkList);
            }

            // 入力信号、出力信号で必要なパラメータ情報を取得しておく
            if (LoadParameterForOtherStation() != 0)
            {
                return 1;
            }
            // The counts are stored only after parameters have loaded, so any earlier failure
            // leaves the previous sizes and arrays in place.
            OTHERSTATION_NUM = other_station_number;
            SERVOAREA_NUM = other_servo_area_number;
            SIGNAL_NUM = monitor_signal_number;

            // Eight columns per station and a fixed 51 rows: with 2 stations the grids are 51 rows
            // by 16 columns.
            GRIDCOL_NUM = OTHERSTATION_NUM * BIT_NUM;
            GRIDROW_NUM = NUMTRANSBYTES_MAX + HEADER_ROW_NUM;

            // Fresh arrays on every load, so earlier grid contents and signal positions are
            // discarded.
            iSelSignal = new long[GRIDROW_NUM, GRIDCOL_NUM];
            iSelSignalData = new long[GRIDROW_NUM, GRIDCOL_NUM];
            iSignalPos = new int[SIGNAL_NUM, 2];
            iSignalBit = new int[SIGNAL_NUM];

            CreateIOOtherStationList(OTHERSTATION_NUM, SERVOAREA_NUM, SIGNAL_NUM);

            // Runs after CreateIOOtherStationList has been given the three counts, because it
            // writes into the status lists by the same index as the monitor lists.
            MakeOtherSationSignalInfo();

            return 0;
        }

        //その他局情報マスクデータ作成
        public uint SetBitSizeData(ushort bitSize)
        {
            // Builds a mask with the low bitSize hex digits set: bitSize 3 gives 0xFFF and bitSize
            // 0 gives 0. The callers use it to cut a parameter value down to a field of that many
            // digits.
            uint returnVal = 0;
            for (int cnt = 0; cnt < bitSize; cnt++)
            {
                returnVal = returnVal | (0xFu << (cnt * 4));
            }
            return returnVal;
        }
        //表示用I/Oその他局情報リスト作成
        public void MakeOtherSationSignalInfo()
        {
            // Walks every parameter of every component and compares its ID with the parameter IDs
            // named in the three other-station lists. A match writes the decoded field into the
            // status entry at the same index j, so each status list must be at least as long as
            // its monitor list. A parameter that matches nothing changes nothing.
            int Pos;
            bool fFlag = false;
            for (int i = 0; i < ComponentIdList.Count; i++)
            {
                foreach (ItemParameterEditValue value in this.ParamEditValueList[i])
                {

                    for (int j = 0; j < otherStationMonitorList.Count; j++)
                    {
                        if (value.ParameterId == otherStationMonitorList[j].station_address_prm_id)
                        {
                            IOOtherStationStatusList[j].StationAddress = (int)value.AxisVal;
                            if (!fFlag)
                            {
                                // Only the first station-address match sets the range, through
                                // fFlag, even though each station entry still receives its own
                                // address.
                                STATIONADDRESS_MIN = (int)value.Min;
                                STATIONADDRESS_MAX = (int)value.Max;
                                fFlag = true;
                            }
                        }
                        // The transmission byte count is the low transmission_bytes_size digits.
                        // With size 2 and AxisVal 0x0130, the result is 0x30, which is 48.
                        if (value.ParameterId == otherStationMonitorList[j].transmission_bytes_prm_id)
                            IOOtherStationStatusList[j].NumTransByte = (int)(value.AxisVal & SetBitSizeData(otherStationMonitorList[j].transmission_bytes_size));
                        if (value.ParameterId == otherStationMonitorList[j].offset_address_prm_id)
                        {
                            IOOtherStationStatusList[j].OffsetAddress = (int)(value.AxisVal & SetBitSizeData(otherStationMonitorList[j].offset_address_size));

                            // One parameter holds both the offset address, in its low digits, and
                            // the data size, at digit data_size_digit. With AxisVal 0x1020, offset
                            // size 2, data_size_digit 3 and data size 1, the offset is 0x20 (32)
                            // and the data size is 1.
                            IOOtherStationStatusList[j].DataSize = (int)(value.AxisVal >> (otherStationMonitorList[j].data_size_digit * 4)) & (int)SetBitSizeData(otherStationMonitorList[j].data_size_size);
                        }
                    }

                    for (int j = 0; j < otherStationMonitorIOList.Count; j++)
                    {
                        if (value.ParameterId == otherStationMonitorIOList[j].bit_position_prm_id)
                        {
                            // BitPosition reads the two low hex digits as decimal tens and units.
                            // Pos 0x137 gives 3 * 10 + 7 = 37, with the third digit dropped by the
                            // masks. The station index is the field at select_station_digit.
                            Pos = (int)value.AxisVal & 0xFFF;
                            IOOtherStationServoAreaStatusList[j].BitPosition = ((Pos >> 4) & 0x0f) * 10 + (Pos & 0x0f);
                            IOOtherStationServoAreaStatusList[j].OtherStationIndex = (int)(value.AxisVal >> (otherStationMonitorIOList[j].select_station_digit * 4)) & (int)SetBitSizeData(otherStationMonitorIOList[j].select_station_size);
                        }
                    }

                    for (int j = 0; j < otherStationMonitorSignalList.Count; j++)
                    {
                        if (value.ParameterId == otherStationMonitorSignalList[j].allocation_location_prm_id)
                        {
                            // The servo-area index sits in the low digits. The polarity field at
                            // polarity_digit picks the status, and a value outside the four
                            // IOSTATUSPOLAR cases leaves PolarityStatus as it was.
                            IOOtherStationSignalStatusList[j].ServoAreaIndex = (int)(value.AxisVal & SetBitSizeData(otherStationMonitorSignalList[j].allocation_location_size));
                            switch ((value.AxisVal >> (otherStationMonitorSignalList[j].polarity_digit * 4)) & SetBitSizeData(otherStationMonitorSignalList[j].polarity_size))
                            {
                                case (int)IOAllocTable.IOSTATUSPOLAR.IOSTATUSPOLAR_ASON:
                                    IOOtherStationSignalStatusList[j].PolarityStatus = SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED;
                                    break;
                                case (int)IOAllocTable.IOSTATUSPOLAR.IOSTATUSPOLAR_HOT:
                                    IOOtherStationSignalStatusList[j].PolarityStatus = SignalPolarityStatus.ID_IO_ON_ENABLED;
                                    break;
                                case (int)IOAllocTable.IOSTATUSPOLAR.IOSTATUSPOLAR_COLD:
                                    IOOtherStationSignalStatusList[j].PolarityStatus = SignalPolarityStatus.ID_IO_OFF_ENABLED;
                                    break;
                                case (int)IOAllocTable.IOSTATUSPOLAR.IOSTATUSPOLAR_ALWAYS:
                                    IOOtherStationSignalStatusList[j].PolarityStatus = SignalPolarityStatus.ID_IO_ALLWAYS_ENABLED;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
        }
    }
}
