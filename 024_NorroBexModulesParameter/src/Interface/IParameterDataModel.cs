/*
 * Declares a disposable data-model contract for parameters, where most methods take a uint
 * compornentId and return lists of category, nibble, range, limit or edit-value items, or a long.
 * File import and export methods take a path, and extra results come back through ref and out
 * arguments. Many boolean, int and uint properties have public setters, so callers and the
 * implementation share them as mutable state between calls. The interface extends IDisposable, so
 * its owner calls Dispose when finished with it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Infrastructure.ViewModels;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Events;

namespace NorroBex.Modules.Parameter.Interface
{
    /// <summary>
    /// Every implementation must also supply Dispose, because the interface extends IDisposable.
    /// </summary>
    public interface IParameterDataModel : IDisposable
    {
        /// <summary>
        /// This overload filters by component id and returns IList. The parameterless overload
        /// below returns a concrete List, for callers that need List members.
        /// </summary>
        IList<ItemParameterCategory> GetCategorylist(uint compornentId);
        List<ItemParameterCategory> GetCategoryList();
        IList<ItemParameterDispFixed> GetParameterDispFixedlist();
        IList<ItemParameterNibble> GetParameterNibblelist(long parameterId);
        /// <summary>
        /// The two overloads differ only in their second argument: a bool flag here, and a file
        /// path string in the next one.
        /// </summary>
        IList<ItemParameterEditValue> GetAxisParameterEditlist(ItemParameterHeader itemHeader, bool projectReadFlag);
        IList<ItemParameterEditValue> GetAxisParameterEditlist(ItemParameterHeader itemHeader, string filePath);

        /// <summary>
        /// KI4141AG DW800 ユーザー単位表示 別プロジェクト流用時の不具合対処
        /// サーボ情報を変換した値を格納するディクショナリ
        /// </summary>
        Dictionary<uint, ItemParameterHeader> AxisInfoDict { get; set; }

        /// <summary>
        /// Despite "Dict" in their names, this method and the next return IList collections per
        /// component, not dictionaries.
        /// </summary>
        IList<ItemParameterRange> GetAxisPrmRangeDict(uint compornentId);
        IList<ItemParameterLimit> GetAxisPrmLimitDict(uint compornentId);
        /// <summary>
        /// ini is a nullable long, so a caller can pass null to give min and max without an initial
        /// value. The result is a bool.
        /// </summary>
        bool SetPrmInfoRange(uint compornentId, long ParameterId, long min, long max, long? ini);
        /// <summary>
        /// range is passed by ref, so the implementation can fill in or replace the caller's
        /// ItemRange from strRange. The bool result reports the outcome.
        /// </summary>
        bool CreateParamRange(uint compornentId, string strRange, ref ItemRange range);
        long GetRangeValue(uint compornentId, ItemRange range);
        /// <summary>
        /// This overload also hands back an ItemParameterEditValue through out, which C# requires
        /// the implementation to assign on every return path.
        /// </summary>
        long GetRangeValue(uint compornentId, ItemRange range, out ItemParameterEditValue axis);
        long ConvRangeValue(string conv, long value);

        ItemParameterEditValue GetParameterInfo(uint compornentId, uint paramId);

        /// <summary>
        /// The following settable properties are shared state between callers and the
        /// implementation. IsYMW7CoopErrorCount is an int despite its Is prefix.
        /// </summary>
        uint UserUnitValue { get; set; }
        bool IsErrorWriteUserUnit { get; set; }
        bool IsWriteTeleMapNoTelegram { get; set; }
        bool IsWriteTeleMapFreeTeleConf { get; set; }
        bool IsWriteTeleMapStandardGeneralTelegramRequest { get; set; }
        bool IsWriteTeleMapStandardGeneralTelegram { get; set; }
        bool IsWriteUserUnitPosition { get; set; }
        bool IsWriteUserUnitVelocity { get; set; }
        bool IsWriteUserUnitAcceleration { get; set; }
        int IsYMW7CoopErrorCount { get; set; }
        void ShowReadUsrsFileErrorMsg_YMW7();

        long ReadServoAllParam(uint compornentId);
        long ReadServoEditParam(uint compornentId);
        long ReadServoProfinetParam(uint compornentId);

        List<ParameterListItem> CreateUserUnitsParameterDataList(uint compornentId);

        long WriteServoAllParam(uint compornentId);
        /// <summary>
        /// infoNonDispFg defaults to false, so a call that passes only the component id uses false.
        /// </summary>
        long WriteServoEditParam(uint compornentId, bool infoNonDispFg = false);
        long FlashWriteServoEditParam(uint componentId);
        long ReadCellParam(uint compornentId, uint paramId);
        long WriteCellParam(uint compornentId, uint paramId);
        /// <summary>
        /// servoParamInfo is passed by ref, so the implementation may replace the caller's list
        /// reference as well as change its contents.
        /// </summary>
        long ReadCompareServoParam(uint compornentId, ref List<ItemParameterEditValue> servoParamInfo);
        long DeleteServoList(List<uint> list);
        long InitServo(uint compornentId, uint initializeType);

        bool DeleteProjectSaveData(uint compornentId, int deleteFileNo);
        long ReadProjectSaveDataValue(uint compornentId, int fileNo);
        long WriteProjectSaveDataValue(uint compornentId, ushort usIsSupported, ushort usIsEdited, bool SafetyParamTarget);
        bool CheckProjectSaveData(uint compornentId);
        int GetProjectSaveDataCount(uint compornentId);
        /// <summary>
        /// nameList is an out argument, so it is assigned on every return path alongside the bool
        /// result.
        /// </summary>
        bool GetProjectSaveDataNameList(uint compornentId, out List<string> nameList);

        /// <summary>
        /// The plural method takes a comment list. Its singular overload ImportUsrFile takes one
        /// comment string. Both return changed ids through a ref list.
        /// </summary>
        long ImportUsrsFile(string filePath, uint compornentId, List<string> commentList, ref List<uint> changeIdList);
        /// <summary>
        /// お気に入りプレイバックリスト用のusrファイル読み込み関数
        /// </summary>
        long ImportUsrFile(string filePath, uint compornentId, string comment, ref List<uint> changeIdList);
        long ExportUsrsFile(string filePath, uint compornentId, List<string> commentList, ushort usIsSupported, ushort usIsEdited, bool SafetyParamTarget);

        long ExportUcs7File(string filePath);
        /// <summary>
        /// dataInfo is an out argument. GetUcs7FileDataInfo returns the same type without a path,
        /// and Ucs7Copy takes one as input.
        /// </summary>
        long ImportUcs7File(string filePath, out Ucs7FileDataInfo dataInfo);
        long Ucs7Copy(Ucs7FileDataInfo copyInfo);
        Ucs7FileDataInfo GetUcs7FileDataInfo();

        /// <summary>
        /// KI4141AG DW800 ユーザー単位表示 コード整理
        /// </summary>
        ItemParameterHeader GetParameterHeader(uint compornentId, string filePath);
        IList<ItemParameterEditValue> GetEditParameterList(uint compornentId);

        long Mpfnc_ExportUsrsFile(bool bOnline, string in_strUsrsFilePath, uint in_unAxisComponentId, ushort in_unIsSupported, ushort in_unIsEdited, bool bMPERead);
        IList<ItemParameterEditValue> Mpfnc_GetAxisParameterEditlist(uint in_unAxisCompId, string filePath);
        /// <summary>
        /// KI4141AG DW800 ユーザー単位表示
        /// </summary>
        void UpdateRefUnitInfo(UpdateRefUnitInfoEventArgs e);
        void UpdateAutoRefParamInfo(UpdateAutoRefParamInfoEventArgs e);

        IList<ItemParameterEditValue> GetAxisEditDict(uint compornentId);

        long ReadCompareControllerParam(uint compornentId, string filePath, ref List<ItemParameterEditValue> compControllerParamInfo);

        /// <summary>
        /// pSecurity is passed by ref, so the caller's ushort can be updated in addition to the
        /// long that is returned.
        /// </summary>
        long GetExistSafetyPrm(uint componentId, ref ushort pSecurity);
        /// <summary>
        /// bPowerOff, bDataErr and sErrMsg are ref outputs that carry extra results back beside the
        /// long return value.
        /// </summary>
        long WriteCtrlValToServo(uint compornentId, List<ItemParameterEditValue> paramList, bool bAllAxis, ref bool bPowerOff, ref bool bDataErr, ref string sErrMsg);
        long ReadServoAllParam_ALLAXIS(uint compornentId);
        /// <summary>
        /// This method uses the same ref-output pattern as WriteCtrlValToServo, with
        /// bParmFlashWrite added.
        /// </summary>
        long WriteServoAllParam_ALLAXIS(uint compornentId, ref bool bPowerOff, ref bool bParmFlashWrite, ref bool bDataErr, ref string sErrMsg);

        /// <summary>
        /// 軸設定項目を返します
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="paramId">パラメータID</param>
        /// <returns>軸設定項目</returns>
        ItemParameterEditValue AssistantGetParameterInfo(uint compornentId, uint paramId);
        /// <summary>
        /// The return type is void, so any changed ids can only reach the caller through the ref
        /// changeIdList.
        /// </summary>
        void AssistantChangeAxisVal(uint compornentId, uint paramId, uint value, ref List<uint> changeIdList);

        /// <summary>
        /// データのコピー
        /// </summary>
        bool CopyAxisData(int iDataSizeSkipMode, int iOutofRangeSkipMode, List<ItemParameterEditValue> listOriginalEditVal, List<uint> listTargetCompId, ref List<ItemAxisCopyCheckInfo> retListCheck, bool bRefUnitSelectedFlg);

        /// <summary>
        /// ペースト時軸への変換値を計算
        /// </summary>
        string GetConvertPasteVal(ItemParameterEditValue target, uint uAxisVal, bool bRefUnitSelectedFlg);

        /// <summary>
        /// nParentID is passed by ref, so the implementation can write a parent id back to the
        /// caller alongside the bool result.
        /// </summary>
        bool AddFileServoWithFile(string sFilePath, ref uint nParentID, bool bCoopYMW7);
        /// <summary>
        /// bReadOnlyChangedFlg defaults to false. The other arguments match CopyAxisData, with
        /// iCompMode added.
        /// </summary>
        bool CopyCompAxisData(int iDataSizeSkipMode, int iOutofRangeSkipMode, int iCompMode, List<ItemParameterEditValue> listEditVal, List<uint> listTargetCompId, ref List<ItemAxisCopyCheckInfo> retListCheck, bool bRefUnitSelectedFlg, bool bReadOnlyChangedFlg = false);

        ItemParameterHeader GetImportFileParameterHeader(uint compornentId, string filePath, bool bDataCreate, bool bCoopYMW7);

        void RemoveComponentImportFileServo(uint servoCompId);

        uint CheckConnectServo(uint servoCmpId);
        void SetConnectServoBegin(uint axisCmpId, uint errorCode);
        void SetConnectServoEnd(uint axisCmpId);
    }
}
