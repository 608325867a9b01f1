/*
 * Declares the servo operations the rest of the program calls through one abstraction, grouped by
 * feature. The groups cover library start-up and connection, product lists, parameters, alarms,
 * monitors, I/O, tuning, jog, traces, table editing, safety options and parameter transfer. Most
 * members return a uint result and pass their data back through ref parameters, so each call
 * yields both a result value and its outputs. Recurring shapes tie the calls together: Begin and
 * End brackets around a feature, a start call followed by a Complete or Monitor poll for long
 * work, and a count query paired with a list query.
 */
using System;
namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// Being an interface, it holds no state. Anything that carries over between calls, such as an
    /// open connection, a running monitor or a Begin without its End, is kept by the
    /// implementation. Any ordering between calls is not enforced by the type system and has to be
    /// kept by callers.
    /// </summary>
    public interface IFunctionServo
    {
        /// <summary>
        /// Opens the library lifetime with nSourceID. Its partner YeDLLExitAPIIF takes no
        /// arguments, so whatever start-up sets up has to be held inside the implementation until
        /// exit.
        /// </summary>
        uint YeDLLInitialAPIIF(ushort nSourceID);
        uint YeDLLExitAPIIF();
        uint YeDLLSetApplicationIDIF(uint nApplicationID);
        /// <summary>
        /// Arguments run axis, comm type, protocol, device here, while YeConnectTerminateIF takes
        /// protocol, device, axis. All are ushort, so copying one call's argument list into the
        /// other compiles but silently swaps values; use named arguments when editing either.
        /// </summary>
        uint YeConnectInitializeIF(ushort nAxisIndex, ushort nCommType, ushort nProtocol, ushort nDevice);
        /// <summary>
        /// Open-result entries come back through a ref array, and ref lets the implementation
        /// assign a new array, so read info after the call instead of keeping a reference taken
        /// before it. YeConnectUSBCloseCommIF takes the axis index alone.
        /// </summary>
        uint YeConnectUSBOpenCommIF(ushort nAxisIndex, ref EvlavanServoUSB_OPEN_OUT[] info);
        uint YeConnectUSBCloseCommIF(ushort nAxisIndex);
        /// <summary>
        /// Returns detected entries, a count in nDetectNo and a status array together. An entry of
        /// info has the same type that YeConnectSelectServoIF takes by ref, so a detected entry can
        /// be handed straight to selection.
        /// </summary>
        uint YeConnectUSBAutoDetectServoIF(ref EvlavanServoDETECT_INFO[] info, ref ushort nDetectNo, ref ushort[] nSerchStatus);
        uint YeConnectUSBCheckVerIF(ushort nAxisIndex, ref uint lFlag);
        uint YeConnectUSBDeviceUpdateIF(ushort nFlag);
        /// <summary>
        /// Selection takes a detection record while YeConnectReleaseServoIF takes only an axis
        /// index, so a caller needs the axis index that belongs to a selected servo in order to
        /// release it.
        /// </summary>
        uint YeConnectSelectServoIF(ref EvlavanServoDETECT_INFO info);
        uint YeConnectReleaseServoIF(ushort nAxisIndex);
        uint YeConnectTerminateIF(ushort nProtocol, ushort nDevice, ushort nAxisIndex);
        /// <summary>
        /// The default ntype = 1 belongs to this interface declaration. In C#, a call made through
        /// an IFunctionServo reference uses this default, whereas a call on the concrete class uses
        /// whatever default that class declares, so the two can differ.
        /// </summary>
        uint YeConnectSelectDummyIF(ref EvlavanServoAXIS_INFO axis, ushort ntype = 1);
        uint YeConnectReleaseDummyIF(ushort nAxisIndex);
        /// <summary>
        /// The CM open takes both input and output by ref. The ByOpenInfo variant takes an axis
        /// index, an MP input without ref and an MP output by ref. Their input and output types
        /// differ, so the two are not interchangeable.
        /// </summary>
        uint YeConnectCMOpenCommIF(ref EvlavanServoCM_MESSAGE_MASTER_OPEN_IN openin, ref EvlavanServoCM_MESSAGE_MASTER_OPEN_OUT openout);
        uint YeConnectCMOpenCommByOpenInfoIF(ushort nAxisIndex, EvlavanServoMP_MESSAGE_MASTER_OPEN_IN openin, ref EvlavanServoMP_MESSAGE_MASTER_OPEN_OUT openout);
        uint YeConnectCMCloseCommIF(ushort nAxisIndex);
        /// <summary>
        /// nSlaves and slaveAdrs describe the same slaves through separate arguments, so keep the
        /// count in step with the address array when building the call. Results return through four
        /// ref outputs at once: axis records, axis names, a count no and a status array.
        /// </summary>
        uint YeConnectCMAutoDetectServoIF(ushort nSlaves,
        byte[] slaveAdrs,
        ref EvlavanServoAXIS_INFO[] axis,
        ref EvlavanServoAXIS_NAME[] axisname,
        ref ushort no,
        ref ushort[] status);
        /// <summary>
        /// The real, dummy and HD slot scans fill the same EvlavanServoMP_SLOT_DATA_OUT, so code
        /// reading the result can stay the same whichever scan produced it. The HD variant takes a
        /// folder path string by ref in place of open info.
        /// </summary>
        uint YeConnectCMSlotScanIF(ref EvlavanServoMP_OPEN_INFO lpOpenInfo, ref EvlavanServoMP_SLOT_DATA_OUT info);
        uint YeConnectCMSlotScanDummyIF(ref EvlavanServoMP_OPEN_INFO lpOpenInfo, ref EvlavanServoMP_SLOT_DATA_OUT info);
        uint YeConnectCMSlotScanHDIF(ref string pTempFolderPath, ref EvlavanServoMP_SLOT_DATA_OUT info);



        /*****************************************************************
        Controller List関連IF 
        *******************************************************************/
        uint YeGetProductNameIF(uint accessId, uint id, ref String str);
        /// <summary>
        /// Takes the same accessId and id pair as YeGetProductNameIF but returns a number instead
        /// of a string.
        /// </summary>
        uint YeGetProductValueIF(uint accessId, uint id, ref uint value);
        uint YeGetServopackNumberIF(ref ushort number);
        /// <summary>
        /// Model and option ids come back as two separate arrays, with YeGetServopackNumberIF as
        /// the matching count query. A model and option id from here have the uint types
        /// YeGetServopackNameIF takes together with a capacity.
        /// </summary>
        uint YeGetServopackIdListIF(ref uint[] model, ref uint[] option_id);
        uint YeGetServopackNameIF(uint model, uint capacity, uint option_id, ref string name, ref string comment, ref uint posi);
        /// <summary>
        /// Count half of a count/list pair keyed by model and option. YeGetYmodListIF takes the
        /// same two keys plus a type.
        /// </summary>
        uint YeGetYmodNumberIF(uint model, uint option, ref ushort number);
        uint YeGetYmodListIF(uint model, uint option, ushort type, ref EvlavanServoYMOF_INFO[] y_mod);
        uint YeGetOfflineSvControlTypeMaskValueIF(ushort motortype, ref ushort svcotroltype);
        /// <summary>
        /// Capacity count and list take the same model and option_id keys, so pass identical keys
        /// to both when pairing their results.
        /// </summary>
        uint YeGetCapacityNumberIF(uint model, uint option_id, ref ushort number);
        uint YeGetCapacityListIF(uint model, uint option_id, ref EvlavanServoSVCAPACITYINFO[] info);
        /*****************************************************************
        Parameter読み書きIF 
        *******************************************************************/
        uint YeGetServoOnIF(uint accessId, ref uint monitor);
        /// <summary>
        /// Parameter values cross as raw uint. target appears in both get and set, so a read-back
        /// after a write should reuse the same target.
        /// </summary>
        uint YeGetPrmValueIF(uint accessId, ushort target, uint prm, ref uint value);
        uint YeSetPrmValueIF(uint accessId, ushort target, uint prm, uint value);
        /// <summary>
        /// First step of a chain repeated for the CDO, safety container, range and limit groups: a
        /// count, then an id list, then info for one of those ids. Each group has its own count and
        /// list, so nothing here makes an id from one group valid in another group's info call.
        /// </summary>
        uint YeGetPrmNumberIF(uint accessId, ref ushort number);
        uint YeGetPrmIdListIF(uint accessId, ref uint[] prm);
        uint YeGetPrmInfoIF(uint accessId, uint prm, ref EvlavanServoPRMINFO info);
        uint YeGetPrmCDONumberIF(uint accessId, ref ushort number);
        uint YeGetPrmCDOIdListIF(uint accessId, ref uint[] prm);
        uint YeGetPrmCDOInfoIF(uint accessId, uint prm, ref EvlavanServoPRMINFO info);

        /// <summary>
        /// Safety-container group of the count, id list and info chain. Its info comes back in the
        /// same EvlavanServoPRMINFO as the plain and CDO groups.
        /// </summary>
        uint YeGetPrmContainerSafetyNumberIF(uint accessId, ref ushort number);
        uint YeGetPrmContainerSafetyIdListIF(uint accessId, ref uint[] prm);
        uint YeGetPrmContainerSafetyInfoIF(uint accessId, uint prm, ref EvlavanServoPRMINFO info);

        uint YeGetPrmRangeNumberIF(uint accessId, ref ushort number);
        uint YeGetPrmRangeIdListIF(uint accessId, ref uint[] prm);
        /// <summary>
        /// Range and limit info use their own record types, EvlavanServoPRMRANGEINFO and
        /// EvlavanServoPRMLIMITINFO, unlike the groups above.
        /// </summary>
        uint YeGetPrmRangeInfoIF(uint accessId, uint prm, ref EvlavanServoPRMRANGEINFO info);
        uint YeGetPrmLimitNumberIF(uint accessId, ref ushort number);
        uint YeGetPrmLimitIdListIF(uint accessId, ref uint[] prm);
        uint YeGetPrmLimitInfoIF(uint accessId, uint prm, ref EvlavanServoPRMLIMITINFO info);
        /// <summary>
        /// Nibble entries are keyed by nibble_id rather than a parameter id. The count call and
        /// both info calls take the same nibble_id, and the Base and plain info calls fill the same
        /// array type.
        /// </summary>
        uint YeGetPrmNibbleInfoNumIF(uint accessId, uint nibble_id, ref ushort num);
        uint YeGetPrmNibbleInfoBaseIF(uint accessId, uint nibble_id, ref EvlavanServoNIBBLE_EX_INFO[] info);
        uint YeGetPrmNibbleInfoIF(uint accessId, uint nibble_id, ref EvlavanServoNIBBLE_EX_INFO[] info);

        /*****************************************************************
        Alarm System FB - Monitor 
        *******************************************************************/
        uint YeStartAlarmMonitorIF(uint accessId);
        uint YeStopAlarmMonitorIF(uint accessId);
        uint YeGetAlarmMonitorIF(uint accessId, ref EvlavanServoMONITOR_STATUS status);
        /// <summary>
        /// YeGetAlarmInfoIF and YeGetAlarmInfoDataIF have identical signatures, so the compiler
        /// cannot catch one being called in place of the other.
        /// </summary>
        uint YeGetAlarmInfoIF(uint accessId, uint id, ref EvlavanServoALARMINFO info);
        uint YeGetAlarmInfoDataIF(uint accessId, uint id, ref EvlavanServoALARMINFO info);
        /*****************************************************************
        Monitor IF 
        *******************************************************************/
        uint YeAddMonitorGroupIF(uint group, ushort number, ref EvlavanServoGROUPINFO[] info);
        /// <summary>
        /// Lookup chain: a count per category, then a monitor id for an index number within that
        /// category, then info for that id passed to YeGetMonitorInfoIF. The category must match
        /// between the count and id calls for the index to refer to the same list.
        /// </summary>
        uint YeGetMonitorNumberIF(uint accessId, ushort category, ref ushort number);
        uint YeGetMonitorIDIF(uint accessId, ushort category, ushort number, ref uint monitor);
        uint YeGetMonitorInfoIF(uint accessId, uint monitor, ref EvlavanServoMONINFO info);
        /// <summary>
        /// Builds and clears an I/O monitor table per category. Both calls take the same accessId
        /// and category, so a table made for one category is cleared by passing that same category.
        /// </summary>
        uint YeMakeIOMonitorTableIF(uint accessId, ushort category);
        uint YeClearIOMonitorTableIF(uint accessId, ushort category);
        /// <summary>
        /// Takes no access id or axis, so what it reports is not tied to a particular axis by its
        /// signature.
        /// </summary>
        uint YeGetLastErrorIF(ref uint error);
        /*****************************************************************
        IO Monitor IF 
        *******************************************************************/
        uint YeGetInputSignalPrmIDNumberIF(uint accessId, ref ushort number);
        uint YeGetInputSignalPrmIDListIF(uint accessId, ref uint[] id);
        uint YeGetOutputSignalPrmIDNumberIF(uint accessId, ref ushort id);
        uint YeGetOutputSignalPrmIDListIF(uint accessId, ref uint[] id);
        /// <summary>
        /// The list calls take a mode that the count calls do not, and each list fills its own
        /// record array through ref.
        /// </summary>
        uint YeGetInputNumberIF(uint accessid, ref ushort number);
        uint YeGetInputListIF(uint accessid, uint mode, ref EvlavanServoINPUTLIST[] list);
        /// <summary>
        /// Physical input and output names come as count/list pairs, separate from the
        /// mode-filtered lists.
        /// </summary>
        uint YeGetInputPhysicalNumberIF(uint accessId, ref ushort number);
        uint YeGetInputPhysicalNameIF(uint accessid, ref EvlavanServoINPUTPHYSICALINFO[] info);
        uint YeGetOutputNumberIF(uint accessid, ref ushort number);
        uint YeGetOutputListIF(uint accessid, uint mode, ref EvlavanServoOUTPUTLIST[] list);
        uint YeGetOutputPhysicalNumberIF(uint accessId, ref ushort number);
        uint YeGetOutputPhysicalNameIF(uint accessId, ref EvlavanServoOUTPUTPHYSICALINFO[] info);


        /*****************************************************************
        Function共通
        *******************************************************************/
        uint YeGetMotorCategoryIF(uint accessId, ref ushort category);
        /// <summary>
        /// Select-parameter info comes back as an array addressed by decnum and decdata_id. The
        /// table-edit select list adds func_no to the same pair.
        /// </summary>
        uint YeGetSelectPrmInfoIF(uint accessId, uint decnum, uint decdata_id, ref EvlavanServoSELECTPRMINFO[] info);
        uint YeGetTableEditSelectListInfoIF(uint accessId, uint func_no, uint decnum, uint decdata_id, ref EvlavanServoTableEditSELECTLISTINFO[] info);
        uint YeGetTableEditExtensionInfoIF(uint accessId, uint func_no, ref EvlavanServoTableEditEXTENSIONINFO info);
        //eigen値フォルダ名から追加
        uint YeGetTableEditExtensionInfoIF(uint accessId, string extension, ref EvlavanServoTableEditEXTENSIONINFO info);
        /// <summary>
        /// Takes the access id as ushort where most members use uint, so passing a uint variable
        /// needs an explicit cast. In an unchecked context a value above 65535 keeps only its low
        /// 16 bits; for example, 65536 becomes 0.
        /// </summary>
        uint YeGetExAddrInfoIF(ushort accessid, ref EvlavanServoEXADDR_INFO info);
        uint YeGetAlarmIF(uint accessId, ref uint alarm);
        /*****************************************************************
        シリアルナンバー取得
        *******************************************************************/
        uint YeGetSupportProductSNIF(ushort accessid, uint device, ref ushort result);

        /*****************************************************************
        モニタリング機能関連 
        *******************************************************************/
        uint YeGetMonitorListNumWithCategoryIF(ushort axisIndex, ushort category, ref uint[] number);
        uint YeGetMonitorListWithCategoryIF(ushort axisIndex, ushort category, ref EvlavanServoMONITORSETTING[] info);
        uint YeGetMonitorListNumWithCategory2IF(uint accessId, ushort category, ref uint[] number);
        uint YeGetMonitorListWithCategory2IF(uint accessId, ushort category, ref EvlavanServoMONITORSETTING[] info);
        /*****************************************************************
        モニタリング設定共通 
        *******************************************************************/
        uint YeGetMonitorSettingIF(uint accessId, ushort category, ref EvlavanServoMONITORSETTING[] monsetting);
        uint YeGetMonitorSettingNumIF(uint accessId, ushort category, ref uint[] number);
        uint YeSetMonitorSettingIF(uint accessId, ushort category, uint number, ref EvlavanServoMONITORSETTING[] monsetting);
        uint YeMakeMonitorTableIF(uint accessId, ushort category);
        uint YeClearMonitorGroupIF(uint group);
        /// <summary>
        /// Index-to-item lookup for a single id, returned as one record.
        /// </summary>
        uint YeIdxGetItemInfoIF(uint accessid, uint id, ref EvlavanServoINDEXVALUETOITEM item);
        /*****************************************************************
        Nibble switch 
        *******************************************************************/
        uint YeGetNibbleSwitchInfoIF(uint accessid, ushort func_id, ref EvlavanServoNIBBLEPRM_INFO nibble);
        /*****************************************************************
        機能タイプ取得IF 
        *******************************************************************/
        uint YeGetFuncTypeIF(uint accessId, uint funcid, ref ushort type);
        /*****************************************************************
        未設定チェック関連機能IF 
        *******************************************************************/
        uint YeSettingStatCheckIF(uint accessId, uint group, ref EvlavanServoSETTING_STAT status);
        uint YeSettingStatGetInfoIF(uint accessId, uint group, ushort number, ref EvlavanServoSETTING_STAT_INFO[] info);
        uint YeSettingStatGetMessageIF(uint accessId, ushort func_id, uint group, ref string message);
        /*****************************************************************
        Group Servopack集
        *******************************************************************/
        uint YeGetGroupServopackNumberIF(ushort motortype, ref ushort number);
        uint YeGetGroupServopackIdListIF(ushort motortype, ref uint[] r, ref uint[] option_id);
        /*****************************************************************
        ** パラメータ一括処理機能追加
        *******************************************************************/

        uint YeGetPrmValueBatchIF(uint accessId,
                        ushort funcid,
                        ushort target,
                        ushort mode,
                        ushort num,
                        ref uint[] idList,
                        ref IntPtr ptrParamIDList,
                        ref IntPtr ptrValueList);

        /// <summary>
        /// The CDO batch read has the same shape. Its copy partner by name,
        /// YeGetPrmValueBatchCopy_CDOIF, fills EvlavanServoPRMLONGVALUEINFO rather than
        /// EvlavanServoPRMVALUEINFO; IntPtr carries no type, so mixing handles between the two
        /// copies still compiles.
        /// </summary>
        uint YeGetPrmValueBatch_CDOIF(uint accessId,
                        ushort funcid,
                        ushort target,
                        ushort mode,
                        ushort num,
                        ref uint[] idList,
                        ref IntPtr ptrParamIDList,
                        ref IntPtr ptrValueList);

        /// <summary>
        /// Both handles arrive by value, so this call cannot replace them. valueList is ref, so the
        /// filled array may be a new instance.
        /// </summary>
        uint YeGetPrmValueBatchCopy_CDOIF(IntPtr ptrParamIDList,
                              IntPtr ptrValueList,
                              ref EvlavanServoPRMLONGVALUEINFO[] valueList);

        /// <summary>
        /// Identifies the batch only by accessId and funcid, so pass the same funcid as the batch
        /// call whose progress is being read.
        /// </summary>
        uint YeGetPrmValueBatchCompleteIF(uint accessId,
                                ushort funcid,
                                ref EvlavanServoMONITOR_STATUS status,
                                ref ushort totalnum);

        uint YeGetPrmValueBatchCopyIF(IntPtr ptrParamIDList,
                              IntPtr ptrValueList,
                              ref EvlavanServoPRMVALUEINFO[] valueList);

        /// <summary>
        /// Copy variant that also returns an id list alongside the values.
        /// </summary>
        uint YeGetPrmValueBatchCopyProfiIF(IntPtr ptrParamIDList,
                                   IntPtr ptrValueList,
                                   ref uint[] idList,
                                   ref EvlavanServoPRMVALUEINFO[] valueList);

        /// <summary>
        /// Batch write takes ids and values as ref arrays together with a mode and count. It hands
        /// back the same pair of native handles as the batch read, and YeSetPrmValueBatchCompleteIF
        /// then reports status, totalnum and a target.
        /// </summary>
        uint YeSetPrmValueBatchIF(uint accessId,
                        ushort funcid,
                        ushort target,
                        ushort nmode,
                        ushort nnum,
                        ref uint[] idList,
                        ref EvlavanServoPRMVALUEINFO[] valueList,
                        ref IntPtr ptrParamIDList,
                        ref IntPtr ptrValueList);

        uint YeSetPrmValueBatchCompleteIF(uint accessId,
                                ushort funcid,
                                ref EvlavanServoMONITOR_STATUS status,
                                ref ushort totalnum,
                                ref ushort target);

        /*****************************************************************
        ** 基本情報取得機能追加
        *******************************************************************/

        uint YeGetAxisNameIF(uint accessId, ref string name, ref bool Ex);

        /// <summary>
        /// Option modules fall into three groups, cm, sf and fb. The count call returns all three
        /// counts at once and the list call fills all three arrays at once.
        /// </summary>
        uint YeGetOptionModuleSupportIF(uint servoid, ref ushort type);

        uint YeGetOptionModuleNumberIF(ref ushort cm,
                                       ref ushort sf,
                                       ref ushort fb);

        uint YeGetOptionModuleListIF(ref EvlavanServoOPTION_MODULE[] cm,
                                     ref EvlavanServoOPTION_MODULE[] sf,
                                     ref EvlavanServoOPTION_MODULE[] fb);

        /// <summary>
        /// Option Ymod count/list pair keyed by option and option_type, in the same shape as
        /// YeGetYmodNumberIF and YeGetYmodListIF.
        /// </summary>
        uint YeGetOptionYmodNumberIF(uint option,
                        uint option_type,
                        ref ushort number);

        uint YeGetOptionYmodListIF(uint option,
                        uint option_type,
                        ref EvlavanServoYMOF_INFO[] ymod);

        /*****************************************************************
        意味的な呼び名の機能追加
        *******************************************************************/

        uint YeGetMeaningMonGrpNumIF(uint accessId, ushort accessid, ref ushort grp_id);
        uint YeGetMeaningMonGrpInfoIF(uint accessId, ushort grp_id, ref EvlavanServoMEANINGMON_INFO[] info);

        /*****************************************************************
        モニタリング機能追加
        *******************************************************************/

        uint YeStartSpecifiedMonitorIF(uint accessId, ushort funcid, ushort priority, ushort num, ref uint[] mon_id);
        uint YeStopSpecifiedMonitorIF(uint accessId, ushort funcid);
        uint YeGetSpecifiedMonitorDataIF(uint accessId, ushort funcid, ref EvlavanServoMONITOR_STATUS[] status);

        /*****************************************************************
        オプションカードの名称取得機能追加
        *******************************************************************/
        uint YeGetOptionCardNameIF(ushort type, uint option_id, ref string comment);

        /*****************************************************************
        応用課題用IF追加
        *******************************************************************/
        uint YePrmSaveFlashIF(uint accessId);

        /// <summary>
        /// Online and offline axis info both fill EvlavanServoAXIS_INFO, and
        /// YeConnectCheckOptionConbiInfoIF takes that same type by ref, so a record from either
        /// call can be checked.
        /// </summary>
        uint YeGetConnectAxisInfoIF(ushort nAxis, ref EvlavanServoAXIS_INFO axisinfo);

        uint YeConnectGetOfflineAxisInfoIF(ushort nAxis, ref EvlavanServoAXIS_INFO axisinfo);
        /// <summary>
        /// Offline model info count/list pair with no access id.
        /// </summary>
        uint YeGetOffServopackInfoNumberIF(ref ushort number);
        uint YeGetOffServopackInfoIF(ref EvlavanServoOFF_MODEL_INFO[] list);
        uint YeGetMotorImageNameIF(uint M_code, ref string image_name);
        uint YeGetServoPackImageNameIF(uint servoID, ref string image_name);
        uint YeConnectCheckOptionConbiInfoIF(ref EvlavanServoAXIS_INFO axisinfo);
        uint YeGetSvControlTypeForceReadIF(uint compornentId, ref uint svControlType);
        uint YeGetServoControlTypeIF(uint compornentId, ref uint svServoControlType);

        /*****************************************************************
            アプリチームコール向けIF
        *******************************************************************/
        uint YeUserPrmBeginIF(uint accessId);
        uint YeUserPrmEndIF(uint accessId);
        uint YeUserPrmInitialPrmIF(uint accessId, ushort initializeType);
        uint YeUserPrmInitialPrmMonitorIF(uint accessId, ref EvlavanServoMONITOR_STATUS status, ref ushort target);
        uint YeUserPrmCheckPrmSetIF(uint accessId, uint sv_ver, uint op_ver, ref ushort result);
        uint YeUserPrmGetAddGroupInfoIF(uint accessId, ushort select, ref EvlavanServoUSER_PRM_GPINFO info);
        uint YeUserPrmGetGroupInfoIF(uint accessId, ref EvlavanServoUSER_PRM_GPINFO[] info);
        /// <summary>
        /// Group count and group info array, plus a parameter id list per groupID.
        /// </summary>
        uint YeUserPrmGetGroupNumIF(uint accessId, ref ushort num);
        uint YeUserPrmGetGroupPrmListIF(uint accessId, uint groupID, ref uint[] paramID);

        /*****************************************************************
            応用課題機能追加
        *******************************************************************/
        uint YeGetPrmInitValueBatchIF(uint accessId,
                                      ushort funcid,
                                      ushort target,
                                      ushort mode,
                                      ushort num,
                                      ref uint[] idList,
                                      ref IntPtr ptrParamIDList,
                                      ref IntPtr ptrValueList);

        uint YeGetPrmInitValueBatchCompleteIF(uint accessId,
                                              ushort funcid,
                                              ref EvlavanServoMONITOR_STATUS status,
                                              ref ushort totalnum);

        uint YeGetPrmInitValueBatchCopyIF(IntPtr ptrParamIDList,
                                          IntPtr ptrValueList,
                                          ref EvlavanServoPRMVALUEINFO[] valueList);

        uint YeGetBtoAxisInfoIF(uint accessId, ref EvlavanServoBTO_AXIS_INFO bto_info);

        /*****************************************************************
            パス制御対応アプリ向けIF
        *******************************************************************/
        uint YePassBeginIF(uint accessId);
        uint YePassEndIF(uint accessId);
        uint YePassGetStatusIF(uint accessId, ref ushort status);

        /*****************************************************************
            d-bus対応アプリ向けIF
        *******************************************************************/
        uint YeDBFilesAddIF(String SWDFile, ref short Result, ref short Status);


        /*****************************************************************
            タイプ対応アプリ向けIF
        *******************************************************************/
        uint YeProductBeginIF(uint accessId);
        uint YeProductEndIF(uint accessId);
        uint YeGetServoLatestVersionIF(uint servo_id, uint option_id, ref uint firm_id);
        uint YeGetFeedbackOpLatestVersionIF(uint option_id, ref uint firm_id);
        /// <summary>
        /// Returns bool directly instead of a uint result with ref outputs, so false is the only
        /// negative answer its signature can give.
        /// </summary>
        bool YeConnectCMCheckPanelFlagIF(uint accessId);

        /*****************************************************************
            QS対応アプリ向けIF
        *******************************************************************/
        uint YeGetRefUnitParamInfoNumIF(uint accessId, uint servo_id, uint option_id, ref ushort num);
        uint YeGetRefUnitParamInfoIF(uint accessId, ushort num, uint servo_id, uint option_id, ref EvlavanServoPRMINFO[] info);

        uint YeGetRefUnitMonitorInfoNumIF(uint accessId, uint servo_id, uint option_id, ref ushort num);
        uint YeGetRefUnitMonitorInfoIF(uint accessId, ushort num, uint servo_id, uint option_id, ref EvlavanServoMONINFO[] info);

        /*****************************************************************
        パラメータ設定編集支援アプリ対応IF
        *******************************************************************/
        uint YeTableEditBeginIF(uint accessId);
        uint YeTableEditEndIF(uint accessId);
        uint YeGetTableEditInfoIF(uint accessId, uint func_no, uint prm, ref EvlavanServoTableEditINFO info);
        uint YeGetTableEditLabelInfoIF(uint accessId, uint func_no, uint prm, ref EvlavanServoTableEditLabelINFO info);
        /// <summary>
        /// Layout file records come back as a List passed by ref, so the implementation may replace
        /// the caller's list instance rather than fill it.
        /// </summary>
        uint YeGetTableEditLayoutFileInfoIF(uint accessId, uint ServoId, uint OptionId, uint YmodId, uint YmodType, ref System.Collections.Generic.List<EvlavanServoTableEditLayoutFileINFO> info);
        uint YeGetTableEditSlotRegisterInfoIF(uint accessId, uint func_no, EvlavanServoTableEditSlotRegisterSOURCE source, ref EvlavanServoTableEditSlotRegisterINFO info);
        uint YeTableEditCheckPrmSetIF(uint accessId, uint sv_ver, uint op_ver, ref UInt16 result); //ポートユーザポートのパラメータ組み合わせチェック
        /// <summary>
        /// Batch read and write of table-edit values take a List of targets and a notify argument,
        /// both without ref; read and write use the same list type.
        /// </summary>
        uint YeGetTableEditValueBatchIF(uint accessId, UInt16 nmode, System.Collections.Generic.List<EvlavanServoTableEditRWTargetINFO> paramList, YeTableEditRWNotify notify);
        uint YeSetTableEditValueBatchIF(uint accessId, UInt16 nmode, System.Collections.Generic.List<EvlavanServoTableEditRWTargetINFO> paramList, YeTableEditRWNotify notify);
        uint YeTableEditSaveFlashIF(uint accessId, uint funcNo);
        uint YeSetTableEditValueToFlashAllIF(uint accessId);    //テーブル編集値を全てフラッシュへ保存

        /*****************************************************************
            動的メニュー対応アプリ向けIF
        *******************************************************************/
        uint YeGetDynamicMenuNumberIF(uint accessId, ref UInt16 number);

        uint YeGetDynamicMenuInfoIF(uint accessId, UInt16 number, ref EvlavanServoDynamicMenuInfo[] info);

        /*****************************************************************
            アラームリセット機能追加
        *******************************************************************/
        uint YeAlarmResetAlarmIF(UInt16 axis);
        uint YeAlarmResetAlarmCompleteIF(UInt16 axis,
                                         ref uint result,
                                         ref UInt16 target);

        /*****************************************************************
           安全オプション編集支援アプリ対応IF
       *******************************************************************/
        uint YeExistSecurityPrmIF(uint accessId, ref ushort pSecurity);
        uint YeSafetyOptionSetPrmValueBatchIF(uint accessId,
                                             ushort nmode,
                                             ushort nnum,
                                             ref uint[] idList,
                                             ref EvlavanServoPRMVALUEINFO[] valueList,
                                             ref IntPtr ptrParamIDList,
                                             ref IntPtr ptrValueList);
        uint YeSafetyOptionSetPrmValueBatchCompleteIF(uint accessId,
                                                      ref EvlavanServoMONITOR_STATUS status,
                                                      ref ushort totalnum);
        /// <summary>
        /// Parameter initialisation is a request followed by a completion call that reports status.
        /// </summary>
        uint YeSafetyOptionParamInitIF(uint accessId);
        uint YeSafetyOptionParamInitCompleteIF(uint accessId,
                                               ref EvlavanServoMONITOR_STATUS status);
        uint YeSafetyOptionAlarmClearIF(uint accessId);
        uint YeGetSafetyAccessmodeIF(uint accessId, ref ushort pAccessMode);
        uint YeSetSafetyAccessmodeIF(uint accessId, ushort pAccessMode);

        /// <summary>
        /// The alarm bracket takes a uint axis. The unconformity calls take a UInt32 axis, and the
        /// action call takes a signed Int32 code.
        /// </summary>
        uint YeSafetyOptionAlarmBeginIF(uint axis);
        uint YeSafetyOptionAlarmEndIF(uint axis);
        uint YeSafetyOptionGetUnconformityInfoIF(UInt32 axis, ref EvlavanSafety_Uncorformity_INFO info);
        uint YeSafetyOptionActionUnconformityInfoIF(UInt32 axis, Int32 naction);

        /*****************************************************************
            SWDQP2対応コール向けIF
        *******************************************************************/
        uint YeGetAlarmIDforFixedIDIF(uint accessId, uint fixedId, ref uint Id);
        uint YeGetMormentOfInertiaIDIF(uint accessId, ref uint id);
        uint YeGetPrmNotchFrequencyIDIF(uint accessId, ushort type, ref uint id);
        uint YeGetResidualVibrationFrequencyInfoIF(uint accessId, ref EvlavanDAMPING2_FREQINFO pInfo);
        uint YeGetResidualVibrationFrequencyMonIdIF(uint accessId, ref uint plId);
        /* One-Para */
        uint YeOneParaBeginIF(uint accessId);
        uint YeOneParaCheckNotchIF(uint accessId);
        uint YeOneParaEndIF(uint accessId);

        uint YeOneParaGetDampACompleteIF(uint accessId, ref EvlavanMONITOR_STATUS monitor);

        uint YeOneParaGetFFCompleteIF(uint accessId, ref uint result);

        uint YeOneParaGetFilterTypeIF(uint accessId, ref uint type);
        uint YeOneParaGetFilterTypeListIF(uint accessId, ref EvlavanADVTUNE2_GAINLEVELLIST[] list);
        uint YeOneParaGetFilterTypeNumIF(uint accessId, ref ushort num);

        uint YeOneParaGetLevelIF(uint accessId, ref uint level);

        /// <summary>
        /// Level2 and NctV variants carry two levels, FF and FB, selected by gain_type, where the
        /// plain level call carries one.
        /// </summary>
        uint YeOneParaGetLevel2IF(uint accessId, ushort gain_type, ref uint plFfLevel, ref uint plFbLevel);

        uint YeOneParaGetLevelNctVIF(uint accessId, ushort gain_type, ref uint plFfLevel, ref uint plFbLevel);

        /// <summary>
        /// Ranges: the plain call returns min and max directly, while the 2 and NctV calls return
        /// one EvlavanLEVEL_RANGE each for FF and FB.
        /// </summary>
        uint YeOneParaGetLevelRangeIF(uint accessId, ref uint min, ref uint max);

        uint YeOneParaGetLevelRange2IF(uint accessId, ushort gain_type, ref EvlavanLEVEL_RANGE pFF, ref EvlavanLEVEL_RANGE pFB);
        uint YeOneParaGetLevelRangeNctVIF(uint accessId, ushort gain_type, ref EvlavanLEVEL_RANGE pFF, ref EvlavanLEVEL_RANGE pFB);
        uint YeOneParaGetModeIF(uint accessId, ref uint mode);

        /// <summary>
        /// Mode list count and list take user_level, and the list call also takes the count as
        /// number. NctV versions mirror both.
        /// </summary>
        uint YeOneParaGetModeListIF(uint accessId, ushort user_level, ushort number, ref EvlavanONEPARAMODEINFO[] modeinfo);
        uint YeOneParaGetModeListNctVIF(uint accessId, ushort user_level, ushort number, ref EvlavanONEPARAMODEINFO[] modeinfo);

        uint YeOneParaGetModeListNumIF(uint accessId, ushort user_level, ref ushort number);
        uint YeOneParaGetModeListNumNctVIF(uint accessId, ushort user_level, ref ushort number);
        /// <summary>
        /// Notch results come back as a ushort status array. YeOneParaGetNotchStatIF reads two
        /// notch values for a type.
        /// </summary>
        uint YeOneParaGetNotchIF(uint accessId, ref ushort[] status);
        uint YeOneParaGetNotchCompleteIF(uint accessId, ref EvlavanMONITOR_STATUS monitor);
        uint YeOneParaGetNotchStatIF(uint accessId, ushort type, ref ushort pnNotch1, ref ushort pnNotch2);

        /// <summary>
        /// Parameter ids for a mode come as a count and then an id array, and the id call takes
        /// that count as num.
        /// </summary>
        uint YeOneParaGetPrmIDIF(uint accessId, uint mode, ushort num, ref uint[] prm_id);
        uint YeOneParaGetPrmNumIF(uint accessId, uint mode, ref ushort number);
        uint YeOneParaNotchCancelIF(uint accessId);
        uint YeOneParaNotchManualStartIF(uint accessId);
        uint YeOneParaSaveAndCompleteIF(uint accessId, uint num, ref uint prm, ref uint value);

        uint YeOneParaSetFilterTypeIF(uint accessId, uint type);

        /// <summary>
        /// The set-level calls take a state argument besides the level values.
        /// </summary>
        uint YeOneParaSetLevelIF(uint accessId, uint level, ushort state);

        uint YeOneParaSetLevel2IF(uint accessId, ushort gain_type, uint lFfLevel, uint lFbLevel, ushort state);
        uint YeOneParaSetLevelNctVIF(uint accessId, ushort gain_type, uint lFfLevel, uint lFbLevel, ushort state);
        uint YeOneParaSetModeIF(uint accessId, uint mode);

        uint YeOneParaSetNormalModeIF(uint accessId);

        uint YeOneParaSetTuningFuncModeIF(uint accessId);
        /* S-Reset */
        uint YeSResetBeginIF(uint compornentId);

        uint YeSResetEndIF(uint compornentId);

        uint YeSResetExecuteIF(uint compornentId);

        uint YeSResetExecuteCompleteIF(uint compornentId, ref EvlavanServoMONITOR_STATUS status);

        //アプリによるオートパラセットフラグのON
        uint YeConnectMPWriteAutoParamIF(uint compornentId);

        uint YeConnectMPMechatroLinkResetIF(uint compornentId);
        uint YeGetUParaIDforFixedIDIF(uint compornentId, uint fixedId, ref uint prmId);
        /// <summary>
        /// Returns a manual file name for a function id as a string through ref.
        /// </summary>
        uint YeGetManualInfoIF(uint accessId, uint funcId, ref string manualFileName);

        /*****************************************************************
        IO状態確認/強制ON/OFF対応アプリ向けIF
        *******************************************************************/
        uint YeIOChkBeginIF(uint accessId);
        uint YeIOChkEndIF(uint accessId);
        uint YeIOChkGetIONumIF(uint accessId, ref ushort number);
        uint YeIOChkGetIOListIF(uint accessId, ushort number, ref EvlavanServoIOCHKLIST[] info);/* AccessIDがOpenになってる前提 */
        uint YeIOChkGetIOAllocInfoIF(uint accessId, ushort number, ref EvlavanServoIOCHKLIST[] info);/* AccessIDがClose状態なので引数でConnect情報を渡す */
        uint YeIOChkSetForcedIOIF(uint accessId, ushort signalID, ushort level);
        uint YeIOChkStartForcedModeIF(uint accessId);
        uint YeIOChkStopForcedModeIF(uint accessId);
        uint YeIOChkGetForcedIOIF(uint accessId, ushort signalNum, ref ushort signalID, ref ushort level);

        /*****************************************************************
        機種判定対応アプリ向けIF
        *******************************************************************/
        uint YeIsIntegratedServomotorIF(uint accessId, ref bool pdResult);

        /*****************************************************************
        シリーズ番号取得対応アプリ向けIF
        *******************************************************************/
        uint YeGetSeriesIDIF(uint servoID, ref uint seriesID);

        /*****************************************************************
        他局モニタ機能編集支援アプリ対応IF
        *******************************************************************/
        uint YeGetOtherStationMonitorNumberIF(uint accessId, ref ushort number);
        uint YeGetOtherStationMonitorIONumberIF(uint accessId, ref ushort number);
        uint YeGetOtherStationMonitorSignalNumberIF(uint accessId, ref ushort number);
        uint YeGetOtherStationMonitorListIF(uint accessId, ushort number, ref EvlavanServoOTHERSTATIONMONITORLIST[] info);
        uint YeGetOtherStationMonitorIOListIF(uint accessId, ushort number, ref EvlavanServoOTHERSTATIONMONITORIOLIST[] info);
        uint YeGetOtherStationMonitorSignalListIF(uint accessId, ushort number, ref EvlavanServoOTHERSTATIONMONITORSIGNALLIST[] info);
        /*****************************************************************
         異音診断編集支援アプリ対応IF
        *******************************************************************/
        uint YeAnomalyDetectionBeginIF(uint axis);
        uint YeAnomalyDetectionEndIF(uint axis);
        uint YeAnomalyDetectionGetTraceTypeNumberIF(uint axis, ushort select, ref ushort number);
        uint YeAnomalyDetectionGetTraceTypeListIF(uint axis, ushort select, ref EvlavanServoTRACEANALOGTYPE[] type);
        uint YeAnomalyDetectionGetIOTraceTypeNumberIF(uint axis, ushort select, ref ushort number);
        uint YeAnomalyDetectionGetIOTraceTypeListIF(uint axis, ushort select, ref EvlavanServoTRACEIOTYPE[] type);
        uint YeAnomalyDetectionSetTraceSetupIF(uint axis, ref EvlavanServoTRACE_CONDITION_EX condition, ref EvlavanServoMEASUREAXIS_INFO measure, UInt16 trace_data_disp);
        uint YeAnomalyDetectionStartTraceIF(uint axis, ushort type);
        uint YeAnomalyDetectionStartTraceCompleteIF(uint axis, ref uint result);
        uint YeAnomalyDetectionAbortTraceIF(uint axis);
        uint YeAnomalyDetectionTransferTraceDataIF(uint axis, ushort spcmno);
        uint YeAnomalyDetectionTransferTraceDataMonitorIF(uint axis, ref EvlavanServoMONITOR_STATUS status);
        uint YeAnomalyDetectionGetTraceDataIF(uint axis, ushort select, ref ushort resultChksum, ref double[] trace);
        uint YeGetAnomalyDetectionStatusIF(uint axis, ref uint status);
        /// <summary>
        /// Specimen data and flash save are overloaded on two record types. C# chooses by the
        /// static type of info, so switching record types changes which implementation method runs.
        /// </summary>
        uint YeAnomalyDetectionGetSpecimenDataIF(uint axis, ushort spcmno, ref EvlavanServoANOMALYDETECTSPECIMDATASETINFO info);
        uint YeAnomalyDetectionGetSpecimenDataIF(uint axis, ushort spcmno, ref EvlavanServoANOMALYDETECTSPECIMDATASETINFOFromVER7 info);
        uint YeAnomalyDetectionTransferSpecimenDataIF(uint axis, ushort spcmno);
        uint YeAnomalyDetectionTransferSpecimenDataMonitorIF(uint axis, ref EvlavanServoMONITOR_STATUS status);
        uint YeAnomalyDetectionCheckStateIF(uint axis, ref ushort state);
        uint YeAnomalyDetectionRequestTraceStartIF(uint axis);
        uint YeAnomalyDetectionRequestTraceStopIF(uint axis);
        uint YeAnomalyDetectionGetTraceHeaderDataIF(uint axis, ref EvlavanServoANOMALYDETECTTRACEHEADERINFO header_data);
        uint YeAnomalyDetectionReadFlashIF(uint axis);
        uint YeAnomalyDetectionSaveFlashIF(uint axis, ushort spcmno, EvlavanServoANOMALYDETECTSPECIMDATASETINFO info);
        uint YeAnomalyDetectionSaveFlashIF(uint axis, ushort spcmno, EvlavanServoANOMALYDETECTSPECIMDATASETINFOFromVER7 info);
        uint YeAnomalyDetectionCnvAnalogTraceIDIF(uint axis, ushort targetid, ref ushort analogid);
        uint YeAnomalyDetectionGetMonValFromFixedIDIF(uint axis, uint fixedid, ref uint val);
        uint YeAnomalyDetectionSetSelectSpecimenNoIF(uint axis, ushort spcmno);
        uint YeAnomalyDetectionGetMaharaDataIF(uint axis, ushort judgno, ref ushort[] data);
        uint YeAnomalyDetectSetConrolModeNormalIF(uint axis);
        /// <summary>
        /// Returns nothing, so it gives no result value to check, unlike the uint members around
        /// it. YeDaoTerminateIF is its counterpart by name.
        /// </summary>
        void YeDaoInitializeIF();
        void YeDaoTerminateIF();
        uint YeAnomalyDetectionGetTraceHeaderAccessCounterIF(uint axis, ref uint accessCounter);
        uint YeAnomalyDetectionGetSamplingTimeIF(uint axis, ref uint accessCounter);

        /*****************************************************************
        慣性モーメント推定機能対応アプリ向けIF
        *******************************************************************/
		uint YeInertiaIdentifiedInertiaIF(uint axis, ref uint inertia);
		uint YeInertiaBeginIF(uint accessId);
		uint YeInertiaEndIF(uint accessId);

        /*****************************************************************
        寿命予測対応アプリ向けIF
        *******************************************************************/
        uint YeGetLifeAssessmentInfoIF(UInt16 nAxis, ref EvlavanServoLIFEASSESSMENT_INFO info);     //寿命予測情報を取得

        /*****************************************************************
        異音診断翻訳用コール向けIF
        *******************************************************************/
        uint YeAnomalyDetectionGetSpecimenCounterIF(uint axis, ref uint accessCounter);

        /*****************************************************************
        異常診断表示更新対応アプリ向けIF
        *******************************************************************/
        uint YeAnomalyDetectionCheckUpdateConditionsIF(uint accessId, ref bool update);

        /*****************************************************************
        SigmaLinkII編集支援対応アプリ向けIF
        *******************************************************************/
        uint YeSigmaLinkIIBeginIF(uint accessId);
        uint YeSigmaLinkIIEndIF(uint accessId);

        uint YeSigmaLinkIISetConfigReqIF(uint accessId, uint monId, uint masterNo, uint configReq, ref UInt64 configStatus);
        uint YeSigmaLinkIISetComSetSaveIF(uint accessId, uint monId, uint masterNo, uint comSetSave, ref UInt64 comSetSaveStatus);
        uint YeSigmaLinkIIGetNodeFormatIF(uint accessId, uint monId, uint masterNo, uint nodeNo, ref UInt64 nodeFormat);
        uint YeSigmaLinkIIGetNodeDeviceTypeIF(uint accessId, uint monId, uint masterNo, uint nodeNo, ref UInt64 nodeDeviceType);
        uint YeSigmaLinkIIGetConfigStatusIF(uint accessId, uint monId, uint masterNo, ref UInt64 configStatus);
        uint YeSigmaLinkIIGetComSetSaveStatusIF(uint accessId, uint monId, uint masterNo, ref UInt64 comSetSaveStatus);
        uint YeSigmaLinkIIGetConfigErrIF(uint accessId, uint monId, uint masterNo, ref UInt64 configErr);

        /// <summary>
        /// Argument order here is nodeNo then masterNo. YeSigmaLinkIIGetNodeProductInfoIF takes
        /// masterNo then nodeNo, and the other node calls place monId, masterNo, nodeNo. All are
        /// uint, so a positional mix-up compiles and addresses the wrong node.
        /// </summary>
        uint YeGetNodeModelTypeNameIF(uint accessId, uint nodeNo, uint masterNo, ref string name);
        uint YeSigmaLinkIIGetNodeNumberIF(uint accessId, uint monId, uint masterNo, ref UInt64 nodeNumber);
        uint YeSigmaLinkIIGetNodeProductInfoIF(uint accessId, uint masterNo, uint nodeNo, ref EvlavanServoSIGMALINKII_PRODUCTINFO info);

        /// <summary>
        /// Six parameter-set reads share one shape, an access id and a ref EvlavanServoPRMINFO
        /// array, with no count argument.
        /// </summary>
        uint YeSigmaLinkIIGetEncoderPrmIF(uint accessId, ref EvlavanServoPRMINFO[] info);
        uint YeSigmaLinkIIGetResPrmIF(uint accessId, ref EvlavanServoPRMINFO[] info);
        uint YeSigmaLinkIIGetCmdPrmIF(uint accessId, ref EvlavanServoPRMINFO[] info);
        uint YeSigmaLinkIIGetSeqInPrmIF(uint accessId, ref EvlavanServoPRMINFO[] info);
        uint YeSigmaLinkIIGetSeqOutPrmIF(uint accessId, ref EvlavanServoPRMINFO[] info);
        uint YeSigmaLinkIIGetInputSignalSelPrmIF(uint accessId, ref EvlavanServoPRMINFO[] info);

        uint YeSigmaLinkIIGetNodeInfoIF(uint accessId, uint monId, uint masterNo, uint nodeNo, ref EvlavanServoSIGMALINKII_INFO_NODE info);
        uint YeSigmaLinkIIGetComNodeAlarmIF(uint accessId, uint monId, uint masterNo, ref UInt64 nodeAlarm);

        /*****************************************************************
        AATEx調整支援アプリ対応IF
        *******************************************************************/
        uint YeAATExAbortIF(uint accessId);
        uint YeAATExBeginIF(uint accessId);
        uint YeAATExEndIF(uint accessId);
        uint YeAATExExecuteIF(uint accessId, ref uint sts);
        uint YeAATExExecuteCompleteIF(uint accessId, ref EvlavanServoMONITOR_STATUS status, ref ushort[] notch_status);

        uint YeAATExGetConditionIF(uint accessId, ref EvlavanServoAATEX_CONDITION condition);

        uint YeAATExGetFilterTypeListIF(uint accessId, ref EvlavanServoAATEX_GAINLEVELLIST[] list);
        uint YeAATExGetFilterTypeListNumberIF(uint accessId, ref ushort num);

        uint YeAATExGetGainLevelListIF(uint accessId, ref EvlavanServoAATEX_GAINLEVELLIST[] list);
        uint YeAATExGetGainLevelListNctVIF(uint accessId, ref EvlavanServoAATEX_GAINLEVELLIST[] list);

        uint YeAATExGetGainLevelListNumNctVIF(uint accessId, ref ushort num);
        uint YeAATExGetGainLevelListNumberIF(uint accessId, ref ushort num);

        uint YeAATExGetPrmIDListIF(uint accessId, uint tuneLv, ref uint[] list);
        uint YeAATExGetPrmIDNumberIF(uint accessId, uint tuneLv, ref ushort num);
        /// <summary>
        /// save defaults to 1 in this declaration, and callers through the interface get that
        /// default whatever the implementing class declares.
        /// </summary>
        uint YeAATExSaveAndCompleteIF(uint accessId, ushort save = 1);

        uint YeAATExSetConditionIF(uint accessId, EvlavanServoAATEX_CONDITION condition);
        /*****************************************************************
         Advanced Autotuning2変更アプリ対応IF
        *******************************************************************/
        uint YeAdvTune2BeginIF(uint accessId);
        uint YeAdvTune2EndIF(uint accessId);
        uint YeAdvTune2ServoOnIF(uint accessId, ref uint monitor);
        uint YeAdvTune2ServoOffIF(uint accessId, ref uint monitor);
        uint YeAdvTune2ExecuteIF(uint accessId, uint move_setting);
        uint YeAdvTune2AbortIF(uint accessId);
        uint YeAdvTune2ExecuteCompleteIF(uint accessId, ref EvlavanServoMONITOR_STATUS status, ref UInt16[] notch_status);
        uint YeAdvTune2GetConditionIF(uint accessId, ref EvlavanServoADVTUNE2_CONDITION condition);
        uint YeAdvTune2SetConditionIF(uint accessId, EvlavanServoADVTUNE2_CONDITION condition);
        /// <summary>
        /// Takes the same condition as YeAdvTune2SetConditionIF plus a pattern number.
        /// </summary>
        uint YeAdvTune2SetConditionMultiTuningIF(uint accessId, EvlavanServoADVTUNE2_CONDITION condition, uint pattern);

        uint YeAdvTune2GetModeListNumberIF(uint accessId, ref ushort num);
        uint YeAdvTune2GetModeListIF(uint accessId, ref EvlavanServoADVTUNE2_MODELIST[] list);

        uint YeAdvTune2GetGainLevelListNumberIF(uint accessId, ref ushort num);
        uint YeAdvTune2GetGainLevelListIF(uint accessId, ref EvlavanServoADVTUNE2_GAINLEVELLIST[] list);

        uint YeAdvTune2GetMoveSettingInfoIF(uint accessId, ref EvlavanServoADVTUNE2_MOVEINFO info);

        uint YeAdvTune2GetPrmIDNumberIF(uint accessId, uint tuneLv, ref ushort num);
        uint YeAdvTune2GetPrmIDListIF(uint accessId, uint tuneLv, ref uint[] list);

        /// <summary>
        /// The error range returns as signed int, max first and min second.
        /// </summary>
        uint YeAdvTune2GetErrRangeIF(uint accessId, ref int max, ref int min);

        uint YeAdvTune2SaveAndCompleteIF(uint accessId, ushort save = 1);

        /// <summary>
        /// Takes a double reference and returns a double through protation.
        /// </summary>
        uint YeAdvTune2GetRotationIF(uint accessId, double reference, ref double protation);
        uint YeAdvTune2GetFilterTypeListNumberIF(uint accessId, ref ushort num);
        uint YeAdvTune2GetFilterTypeListIF(uint accessId, ref EvlavanServoADVTUNE2_GAINLEVELLIST[] list);

        uint YeAdvTune2GetGainLevelListNumNctVIF(uint accessId, ref ushort num);
        uint YeAdvTune2GetGainLevelListNctVIF(uint accessId, ref EvlavanServoADVTUNE2_GAINLEVELLIST[] list);
        uint YeGetPrmInertiaBeginningLevelIDIF(uint accessId, ref uint plId);

        /*****************************************************************
        JOG機能支援アプリ対応IF
        *******************************************************************/
        uint YePrgJogBeginIF(uint accessId);
        uint YePrgJogEndIF(uint accessId);
        uint YePrgJogServoOnIF(uint accessId, ref uint monitor);
        uint YePrgJogServoOffIF(uint accessId, ref uint monitor);
        uint YePrgJogStartDriveIF(uint accessId, uint dir);
        uint YePrgJogHaltDriveIF(uint accessId);
        uint YePrgJogGetPrmListNumIF(uint accessId, ref UInt16 num);
        uint YePrgJogGetPrmListIF(uint accessId, ushort num, ref EvlavanServoPJOGPARAM[] list);
        uint YeGetMonValueIF(uint accessId, uint mon, ref uint value);      //パルス単位の現在位置取得
        uint YeGetEncoderResolutionIF(uint accessId, ref uint value, ushort type, ushort motor);     //エンコーダ分解能取得
        uint YeGetFCUsageChangeModeIF(uint accessId, ref bool bFCChange, ref uint nSvControlType);  //SVON時にFCの状態が変更されているかをチェック
        /// <summary>
        /// Reference points come back as an array, built from a type and a settings record passed
        /// without ref, together with a uint pOSVal.
        /// </summary>
        uint YePrgJogGetRefPointsIF(uint accessId, uint type, EvlavanServoPJOGSETTING sSetting, ref EvlavanServoPJOGPOINT[] pPoints, ref uint pOSVal);
        uint YePrgJogGetDrivePatternIF(uint accessId, uint mode, ref string pPattern);

        /*****************************************************************
       Sim変更アプリ対応IF
       *******************************************************************/
        uint YeSimGetCoinTimeIF(uint accessId, ref UInt32 time);

        /*****************************************************************
        JOG変更アプリ対応IF
        *******************************************************************/
        uint YeJogBeginIF(uint accessId);
        uint YeJogEndIF(uint accessId);
        uint YeJogServoOnIF(uint accessId, ref uint monitor);
        uint YeJogServoOffIF(uint accessId, ref uint monitor);
        uint YeJogStartIF(uint accessId, uint dir);
        uint YeJogStopIF(uint accessId);
        uint YeJogStatusCheckIF(uint accessId, ref uint result);
        uint YeJogGetJogSpeedPrmIDIF(uint accessId, ref uint prmID);

        uint YeGetScalePitchValueIF(uint accessId, ref double value);

        /*****************************************************************
        NC用トレース設定変更アプリ対応IF
        *******************************************************************/
        uint YeTraceSetTraceSetupIF(uint accessId, ref EvlavanServoTRACE_CONDITION_EX condition, ref EvlavanServoMEASUREAXIS_INFO measure, UInt16 trace_data_disp);

        /*****************************************************************
        routine変更アプリ対応IF
        *******************************************************************/
        uint YeGetInternalSignalIF(uint accessId, ref uint monitor);
        uint YeGetMotorEncoder2IF(uint accessId, ref uint monitor);
        uint YeGetPowerCycleIF(uint accessId, ref uint monitor);
        uint YeSetPowerCycleIF(uint accessId, uint monitor);
        uint YeSetCompensateRangeIF(uint accessId, uint start, uint end);

        /************************************************************************
            リプル補正機能変更対応
        ************************************************************************/
        uint YeCheckRippleFixSetIF(uint accessId);
        uint YeServoSetFuncmode_RippleFModeWriteIF(uint accsessid, uint enable);
        uint YeCheckRippleFModeWriteIF(uint accsessid, ref uint result);

        /*****************************************************************
        FFT付加パラ変更アプリ対応IF
        *******************************************************************/
        uint YeFFTBeginIF(uint accessId);
        uint YeFFTEndIF(uint accessId);
        uint YeFFTServoOnIF(uint accessId, ref uint monitor);
        uint YeFFTServoOffIF(uint accessId, ref uint monitor);

        /*****************************************************************
        速度テーブル運転対応アプリ向けIF
        *******************************************************************/
        uint YeTableRunBeginIF(uint accessId);
		uint YeTableRunEndIF(uint accessId);
        uint YeTableRunServoOnIF(uint accessId, ref uint monitor);
        uint YeTableRunServoOffIF(uint accessId, ref uint monitor);
		uint YeTableRunSetConditionIF(uint accessId, EvlavanServoTABLERUN_COMMAND_INFO info);
        uint YeTableRunSuspendIF(uint accessId);
		uint YeTableRunMakeRefDataIF(uint accessId, EvlavanServoTABLERUN_COMMAND_INFO info, uint mode);
		uint YeTableRunTransferRefDataIF(uint accessId);
		uint YeTableRunTransferRefDataCompleteIF(uint accessId, ref uint monitor);
		uint YeTableRunStartIF(uint accessId, uint dir, uint runTime);
        uint YeTableRunCompleteIF(uint accessId, ref uint monitor);


		/*****************************************************************
        Advanced Autotuning2対応
		*******************************************************************/
        uint YeAdvTune2GetMonValFromFixedIDIF(uint axis, uint fixedid, ref uint val);

        /*****************************************************************
        Ma拡張機能追加 
        *******************************************************************/
        uint YeMaTraceBeginIF(uint axis);
        uint YeMaTraceEndIF(uint axis);
        uint YeMaTraceGetTraceSizeIF(uint axis, ref ushort size);
        uint YeMaTraceGetCycleIF(uint axis, ref ushort cyclec);
        uint YeMaTraceGetPeriodRangeIF(uint axis, ref ushort min, ref ushort max);
        uint YeMaTraceGetTraceTypeNumberIF(uint axis, ushort select, ref ushort number);
        uint YeMaTraceGetTraceTypeListIF(uint axis, ushort select, ref EvlavanServoTRACEANALOGTYPE[] type);
        uint YeMaTraceGetIOTraceTypeNumberIF(uint axis, ushort select, ref ushort number);
        uint YeMaTraceGetIOTraceTypeListIF(uint axis, ushort select, ref EvlavanServoTRACEIOTYPE[] type);
        uint YeMaTraceSetTraceSetupIF(uint axis, ref EvlavanServoTRACE_CONDITION_EX condition, ref EvlavanServoMEASUREAXIS_INFO measure, UInt16 trace_data_disp);
        uint YeMaTraceGetUnsettingTraceIDIF(uint axis, ref UInt16 pnTraceID, ref UInt16 pnIoID);
        uint YeMaTraceGetTriggerTypeNumberIF(uint axis, UInt16 type, ref UInt16 number);
        uint YeMaTraceGetTriggerTypeListIF(uint axis, UInt16 type, ref EvlavanServoTRIGTYPE[] pinfo);
        uint YeMaTraceStartTraceIF(uint axis, UInt16 type);
        uint YeMaTraceStartTraceCompleteIF(uint axis, ref uint result);
        uint YeMaTraceAbortTraceIF(uint axis);
        uint YeMaTraceTransferTraceDataIF(uint axis, bool bForceTransfer);
        uint YeMaTraceTransferTraceDataMonitorIF(uint axis, ref EvlavanServoMONITOR_STATUS status);
        uint YeMaTraceGetTraceDataIF(uint axis, UInt16 select, UInt16 exaddr, ref double[] trace);
        uint YeMaTraceGetTraceTypeInfoIF(uint axis, UInt16 id, UInt16 size, ref EvlavanServoTRACEANALOGTYPE type);
        uint YeMaTraceGetIOTraceTypeInfoIF(uint axis, UInt16 id, ref EvlavanServoTRACEIOTYPE type, uint S_code, uint SF_code);
        uint YeMaTraceGetTriggerTypeInfoIF(uint axis, UInt16 type, UInt16 id, ref EvlavanServoTRIGTYPE pinfo);
        /// <summary>
        /// The check and conversion take EvlavanServoTRACEIDINFO records without ref and return a
        /// UInt16 through ref. The check takes only a target and no axis.
        /// </summary>
        uint YeMaTraceCheckTraceIDIF(UInt16 nTarget, EvlavanServoTRACEIDINFO IdInfo1, EvlavanServoTRACEIDINFO IdInfo2, ref UInt16 pnResult);
        uint YeMaTraceConvertTraceIDIF(uint nAxis, UInt16 nTarget, EvlavanServoTRACEIDINFO IdInfo2, ref UInt16 pnConvID);
        /// <summary>
        /// Omakase entries come back as two arrays filled together, trace conditions and names.
        /// </summary>
        uint YeMaTraceGetOmakaseNumberIF(uint axis, ref UInt16 number);
        uint YeMaTraceGetOmakaseListIF(uint axis, ref EvlavanServoTRACE_CONDITION_EX[] pInfo, ref String[] pname);
        uint YeMaTraceGetOptionNumberIF(uint axis, ref ushort number);
        uint YeMaTraceGetOptionListIF(uint axis, ref EvlavanServoTRACE_OPTION[] pInfo);
        uint YeMaTraceGetOptionInfoIF(uint axis, uint id, ref EvlavanServoTRACE_OPTION pInfo);
        uint YeMaTraceGetCoinTimeIF(uint axis, UInt16 exaddr, ref UInt32 time);
        uint YeMaTraceGetMeasureAxisInfoIF(uint axis_id, ref EvlavanServoMEASUREAXIS_INFO info);
        /// <summary>
        /// Takes a measure-axis record by ref, of the type YeMaTraceGetMeasureAxisInfoIF fills.
        /// </summary>
        uint YeMaTraceGetMaxTargetIF(uint axis, ref EvlavanServoMEASUREAXIS_INFO info, ref UInt16 maxtarget);
        uint YeMaTraceCheckExecuteIF(uint axis, ref UInt16 result);

        /*****************************************************************
        SingleAxisLimitedMode変更対応アプリ向けIF
        *******************************************************************/
        uint YeMaTraceGetSingleAxisLimitedModeIF(uint axis, ref uint mode);

        /*****************************************************************
        Softサーボ制御支援アプリ対応IF
        *******************************************************************/
        uint YeCheckConnectServoIF(uint compornentId);
        uint YeCheckConnectServoBeginIF(uint compornentId, uint errorCode);
        uint YeCheckConnectServoEndIF(uint compornentId);
        uint YeGetServoConnectStatusIF(uint compornentId, ref uint errorCode);

        /*****************************************************************
        リプル補正トレース変更アプリ対応IF
        *******************************************************************/
        uint YeRippleTraceBeginIF(uint axis);
        uint YeRippleTraceEndIF(uint axis);
        uint YeRippleTraceGetCycleIF(uint axis, ref ushort cyclec);
        uint YeRippleTraceGetPeriodRangeIF(uint axis, ref ushort min, ref ushort max);
        uint YeRippleTraceGetTraceTypeNumberIF(uint axis, ushort select, ref ushort number);
        uint YeRippleTraceGetTraceTypeListIF(uint axis, ushort select, ref EvlavanServoTRACEANALOGTYPE[] type);
        uint YeRippleTraceGetIOTraceTypeNumberIF(uint axis, ushort select, ref ushort number);
        uint YeRippleTraceGetIOTraceTypeListIF(uint axis, ushort select, ref EvlavanServoTRACEIOTYPE[] type);
        uint YeRippleTraceSetTraceSetupIF(uint axis, ref EvlavanServoTRACE_CONDITION_EX condition, ref EvlavanServoMEASUREAXIS_INFO measure, UInt16 trace_data_disp);
        uint YeRippleTraceStartTraceIF(uint axis, ushort mode, ushort type);
        uint YeRippleTraceStartTraceCompleteIF(uint axis, ref uint result);
        uint YeRippleTraceAbortTraceIF(uint axis);
        uint YeRippleTraceTransferTraceDataIF(uint axis, uint type, bool bForceTransfer);
        uint YeRippleTraceTransferTraceDataMonitorIF(uint axis, ref EvlavanServoMONITOR_STATUS status);
        uint YeRippleTraceGetTraceDataIF(uint axis, UInt16 select, UInt16 exaddr, ref double[] trace);
        uint YeRippleFixSetValueIF(uint nAxis, ushort nFix);
        /// <summary>
        /// Fills four double arrays at once and returns a size in pnGetSize. The arrays come in by
        /// ref, so the implementation may hand back new instances.
        /// </summary>
        uint YeRippleGetOneCycleDataIF(uint nAxis, uint nDataNum, ref double[] pdblTrqSrc, ref double[] pdblElcSrc, ref double[] pdblTrqData, ref double[] pdblElcData, ref ushort pnGetSize);
        uint YeRippleGetRippleDataIF(uint nAxis, uint nDataNum, ref double[] pdblTrqData, ref double[] pdblElcData
            , ref EvlavanServoRIPPLE_DATA_INFO[] pstData, uint nVersion, uint nMode, uint nGainValue);
        /// <summary>
        /// The id call and the count call both return num.
        /// </summary>
        uint YeRippleGetRipplePrmIDIF(uint axis, ref uint[] prmid, ref ushort num);
        uint YeRippleGetRipplePrmIDNumIF(uint axis, ref ushort num);
        uint YeRippleSetDumpFilePathIF(ref string pstrFilePath);
        /// <summary>
        /// Ripple values are written as a batch with a mode and a newRipple value, and
        /// YeRippleSetValueBatchCompleteIF reports status and total.
        /// </summary>
        uint YeRippleSetValueBatchIF(uint nAxis, ushort nMode, ref EvlavanServoRIPPLE_DATA_INFO[] pstData, ushort newRipple);
        uint YeRippleSetValueBatchCompleteIF(uint nAxis, ref EvlavanServoMONITOR_STATUS pStatus, ref ushort pnTotalNum);

        /*****************************************************************
        機能ID指定によるレジスタアクセス
        *******************************************************************/
        uint YeGetRegisterDataFromFuncIDIF(uint accessId, uint funcID, ref uint regVal);
        uint YeSetRegisterDataFromFuncIDIF(uint accessId, uint funcID, uint regVal);
        uint YeCheckServoFuncModeIF(UInt16 accessId, UInt16 funcId, uint checkMode, ref uint result);
        uint YeGetRegisterAddressFromFuncIDIF(uint accessId, uint funcID, ref uint regAddress);

        /*****************************************************************
        パラメータ転送支援アプリ対応IF
        *****************************************************************/
        //1.パラメータ転送支援アプリ機能使用開始
        uint YeParameterDownloadUploadBeginIF(ParameterTargetEnum target = ParameterTargetEnum.PARAMETER_DOWNLOAD_UPLOAD_BOTH);
        //4.パラメータのダウンロードを行う
        uint YeParameterDownloadIF(UInt16 accessId, UInt16 device, UInt16 target, UInt16 size, ref String name
            , UInt16 password, ref YeRequestParameterDownloadResponse data, ref byte[] download_data, ref UInt16 error);
        //5.パラメータのアップロードを行う
        uint YeParameterUploadIF(UInt16 accessId, UInt16 device, UInt16 target, ref UInt16 filesize, ref String name
            , UInt16 password, ref YeRequestParameterUploadResponse data, ref byte[] upload_data, ref UInt16 prosize);

        /// <summary>
        /// The routing, error and progress calls address by UInt16 axis and report through ref
        /// outputs.
        /// </summary>
        uint YeRoutingInformation4TransferringIF(UInt16 axis, UInt16 nDLTarget);
        uint YeGetErrorInformationDownloadIF(UInt16 axis, ref UInt32 lErrorCode);
        uint YeGetParameterDownloadProgressIF(UInt16 axis, ref UInt16 nProgress);

        //7.パラメータ転送支援アプリ機能使用終了
        uint YeParameterDownloadUploadEndIF(ParameterTargetEnum target = ParameterTargetEnum.PARAMETER_DOWNLOAD_UPLOAD_BOTH);

        /// <summary>
        /// Trace and table communications share one shape: axis, address, data size, length and a
        /// byte array by ref.
        /// </summary>
        uint YeCommandTraceCommIF(ushort axis, uint address, ushort dsize, uint length, ref byte[] data);
        uint YeCommandTableCommIF(ushort axis, uint address, ushort dsize, uint length, ref byte[] data);
        /// <summary>
        /// Set writes a single uint at an address with a size and priority, while get returns a
        /// byte array.
        /// </summary>
        uint YeCommandSetDataIF(UInt16 accessId, uint address, UInt16 dsize, uint data, UInt16 priority);
        uint YeCommandGetDataIF(UInt16 accessId, uint address, UInt16 dsize, ref byte[] data);

        /*****************************************************************
        CRC算出機能
        *****************************************************************/
        ushort YeCalculateCrc16IF(ref byte[] Message, uint Length, ushort CrcInput);
        /// <summary>
        /// Has no output parameter, so the calculated value can only come back through the uint
        /// return.
        /// </summary>
        uint YeCalculateCrc32IF(ref byte[] Message, uint Length, uint StartValue, ushort CalcDirection);
        /// <summary>
        /// Takes the length before the data, the reverse of the other two CRC calls.
        /// </summary>
        ushort YeCalculateSafetyEncoderCrc16IF(uint length, ref byte[] data);

        /*****************************************************************
        //リアルタイムモニタ対応
        //安全状態取得
        *****************************************************************/
        uint YeGetSafetyStatusIF(uint status);

        /*****************************************************************
        安全デバイスID取得
        *****************************************************************/
        ushort YeGetDeviceIDIF();
    }
}
