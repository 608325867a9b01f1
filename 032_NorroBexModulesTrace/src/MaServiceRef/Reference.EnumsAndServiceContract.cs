#pragma warning disable 1591

namespace NorroBex.Modules.Trace.MaServiceRef {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// MaReturnCode に対して .NET Framework のコード ジェネレーターによって生成されたコード。
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="MaReturnCode", Namespace="http://schemas.datacontract.org/2004/07/MAServiceLib.Function.Define")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum MaReturnCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OK = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NG = -1,
    }
    
    /// <summary>
    /// MaServoOperationStatus に対して .NET Framework のコード ジェネレーターによって生成されたコード。
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="MaServoOperationStatus", Namespace="http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum MaServoOperationStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ONLINE = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OFFLINE = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DELETE = 2,
    }
    
    /// <summary>
    /// MaTraceStatus に対して .NET Framework のコード ジェネレーターによって生成されたコード。
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="MaTraceStatus", Namespace="http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum MaTraceStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WAIT_TRACE = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WAIT_TRIGGER = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DETECT_TRIGGER = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ENDOFEXECUTE_TRACE = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TRANS_DATA = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DONE_TRACE = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CONTINUOUS_TRACE = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CANCEL_TRACE = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FAILURE_TRACE = 99,
    }
    
    /// <summary>
    /// MaTraceType に対して .NET Framework のコード ジェネレーターによって生成されたコード。
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="MaTraceType", Namespace="http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum MaTraceType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Single = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Succession = 1,
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="MaServiceRef.IMaService", CallbackContract=typeof(IMaServiceCallback))]
    public interface IMaService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/InitializeService", ReplyAction="http://tempuri.org/IMaService/InitializeServiceResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode InitializeService();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/InitializeService", ReplyAction="http://tempuri.org/IMaService/InitializeServiceResponse")]
        System.Threading.Tasks.Task<NorroBex.Modules.Trace.MaServiceRef.MaReturnCode> InitializeServiceAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/SetApplicationConfig", ReplyAction="http://tempuri.org/IMaService/SetApplicationConfigResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode SetApplicationConfig(NorroBex.Modules.Trace.MaServiceRef.MaApplicationConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/SetApplicationConfig", ReplyAction="http://tempuri.org/IMaService/SetApplicationConfigResponse")]
        System.Threading.Tasks.Task<NorroBex.Modules.Trace.MaServiceRef.MaReturnCode> SetApplicationConfigAsync(NorroBex.Modules.Trace.MaServiceRef.MaApplicationConfig config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/GetApplicationConfig", ReplyAction="http://tempuri.org/IMaService/GetApplicationConfigResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaApplicationConfig GetApplicationConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/GetApplicationConfig", ReplyAction="http://tempuri.org/IMaService/GetApplicationConfigResponse")]
        System.Threading.Tasks.Task<NorroBex.Modules.Trace.MaServiceRef.MaApplicationConfig> GetApplicationConfigAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/SetTraceData", ReplyAction="http://tempuri.org/IMaService/SetTraceDataResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode SetTraceData(NorroBex.Modules.Trace.MaServiceRef.MaTraceData data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/SetTraceData", ReplyAction="http://tempuri.org/IMaService/SetTraceDataResponse")]
        System.Threading.Tasks.Task<NorroBex.Modules.Trace.MaServiceRef.MaReturnCode> SetTraceDataAsync(NorroBex.Modules.Trace.MaServiceRef.MaTraceData data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/GetTraceData", ReplyAction="http://tempuri.org/IMaService/GetTraceDataResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaTraceData GetTraceData();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/GetTraceData", ReplyAction="http://tempuri.org/IMaService/GetTraceDataResponse")]
        System.Threading.Tasks.Task<NorroBex.Modules.Trace.MaServiceRef.MaTraceData> GetTraceDataAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/AddProtData", ReplyAction="http://tempuri.org/IMaService/AddProtDataResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode AddProtData(NorroBex.Modules.Trace.MaServiceRef.MaAddPlotData data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/AddProtData", ReplyAction="http://tempuri.org/IMaService/AddProtDataResponse")]
        System.Threading.Tasks.Task<NorroBex.Modules.Trace.MaServiceRef.MaReturnCode> AddProtDataAsync(NorroBex.Modules.Trace.MaServiceRef.MaAddPlotData data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/ExpandData", ReplyAction="http://tempuri.org/IMaService/ExpandDataResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode ExpandData(string appConfigFilePath, string traceDataFilePath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/ExpandData", ReplyAction="http://tempuri.org/IMaService/ExpandDataResponse")]
        System.Threading.Tasks.Task<NorroBex.Modules.Trace.MaServiceRef.MaReturnCode> ExpandDataAsync(string appConfigFilePath, string traceDataFilePath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/SetModalStatus", ReplyAction="http://tempuri.org/IMaService/SetModalStatusResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode SetModalStatus(bool showModal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/SetModalStatus", ReplyAction="http://tempuri.org/IMaService/SetModalStatusResponse")]
        System.Threading.Tasks.Task<NorroBex.Modules.Trace.MaServiceRef.MaReturnCode> SetModalStatusAsync(bool showModal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/SetServoInfo", ReplyAction="http://tempuri.org/IMaService/SetServoInfoResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode SetServoInfo(NorroBex.Modules.Trace.DataItem.MaServoInfo info, NorroBex.Modules.Trace.DataItem.MaTraceFileData fileData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/SetServoInfo", ReplyAction="http://tempuri.org/IMaService/SetServoInfoResponse")]
        System.Threading.Tasks.Task<NorroBex.Modules.Trace.MaServiceRef.MaReturnCode> SetServoInfoAsync(NorroBex.Modules.Trace.DataItem.MaServoInfo info, NorroBex.Modules.Trace.DataItem.MaTraceFileData fileData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/SetServoStatus", ReplyAction="http://tempuri.org/IMaService/SetServoStatusResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode SetServoStatus(NorroBex.Modules.Trace.MaServiceRef.MaServoOperationStatus status, NorroBex.Modules.Trace.DataItem.MaServoInfo info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/SetServoStatus", ReplyAction="http://tempuri.org/IMaService/SetServoStatusResponse")]
        System.Threading.Tasks.Task<NorroBex.Modules.Trace.MaServiceRef.MaReturnCode> SetServoStatusAsync(NorroBex.Modules.Trace.MaServiceRef.MaServoOperationStatus status, NorroBex.Modules.Trace.DataItem.MaServoInfo info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/SetSWTraceMessage", ReplyAction="http://tempuri.org/IMaService/SetSWTraceMessageResponse")]
        void SetSWTraceMessage(uint in_ServoCompID, string in_Msg, bool bTraceStop);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/SetSWTraceMessage", ReplyAction="http://tempuri.org/IMaService/SetSWTraceMessageResponse")]
        System.Threading.Tasks.Task SetSWTraceMessageAsync(uint in_ServoCompID, string in_Msg, bool bTraceStop);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/MaActive", ReplyAction="http://tempuri.org/IMaService/MaActiveResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode MaActive();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/MaActive", ReplyAction="http://tempuri.org/IMaService/MaActiveResponse")]
        System.Threading.Tasks.Task<NorroBex.Modules.Trace.MaServiceRef.MaReturnCode> MaActiveAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/CheckDeleteServo", ReplyAction="http://tempuri.org/IMaService/CheckDeleteServoResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode CheckDeleteServo(uint in_ServoCompID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/CheckDeleteServo", ReplyAction="http://tempuri.org/IMaService/CheckDeleteServoResponse")]
        System.Threading.Tasks.Task<NorroBex.Modules.Trace.MaServiceRef.MaReturnCode> CheckDeleteServoAsync(uint in_ServoCompID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/SetSWTraceStatus", ReplyAction="http://tempuri.org/IMaService/SetSWTraceStatusResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode SetSWTraceStatus(uint in_ServoCompID, NorroBex.Modules.Trace.MaServiceRef.MaTraceStatus status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/SetSWTraceStatus", ReplyAction="http://tempuri.org/IMaService/SetSWTraceStatusResponse")]
        System.Threading.Tasks.Task<NorroBex.Modules.Trace.MaServiceRef.MaReturnCode> SetSWTraceStatusAsync(uint in_ServoCompID, NorroBex.Modules.Trace.MaServiceRef.MaTraceStatus status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/SetSWTraceData", ReplyAction="http://tempuri.org/IMaService/SetSWTraceDataResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode SetSWTraceData(uint in_ServoCompID, NorroBex.Modules.Trace.DataItem.MaTraceFileData fileData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/SetSWTraceData", ReplyAction="http://tempuri.org/IMaService/SetSWTraceDataResponse")]
        System.Threading.Tasks.Task<NorroBex.Modules.Trace.MaServiceRef.MaReturnCode> SetSWTraceDataAsync(uint in_ServoCompID, NorroBex.Modules.Trace.DataItem.MaTraceFileData fileData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/CanDeleteServo", ReplyAction="http://tempuri.org/IMaService/CanDeleteServoResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode CanDeleteServo(uint in_ServoCompID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/CanDeleteServo", ReplyAction="http://tempuri.org/IMaService/CanDeleteServoResponse")]
        System.Threading.Tasks.Task<NorroBex.Modules.Trace.MaServiceRef.MaReturnCode> CanDeleteServoAsync(uint in_ServoCompID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/CanClose", ReplyAction="http://tempuri.org/IMaService/CanCloseResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode CanClose();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/CanClose", ReplyAction="http://tempuri.org/IMaService/CanCloseResponse")]
        System.Threading.Tasks.Task<NorroBex.Modules.Trace.MaServiceRef.MaReturnCode> CanCloseAsync();
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IMaServiceCallback {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/StartTrace", ReplyAction="http://tempuri.org/IMaService/StartTraceResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode StartTrace();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/StartTraceSW", ReplyAction="http://tempuri.org/IMaService/StartTraceSWResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode StartTraceSW(NorroBex.Modules.Trace.MaServiceRef.MaTraceType[] maType, uint[] startServoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/StopTraceSW", ReplyAction="http://tempuri.org/IMaService/StopTraceSWResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode StopTraceSW(uint[] startServoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/GetSTDFileData", ReplyAction="http://tempuri.org/IMaService/GetSTDFileDataResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode GetSTDFileData(string sFilePath, ref NorroBex.Modules.Trace.DataItem.MaTraceFileData fileData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/DeleteServo", ReplyAction="http://tempuri.org/IMaService/DeleteServoResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode DeleteServo(uint servoCompornentID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/SaveFileDataSW", ReplyAction="http://tempuri.org/IMaService/SaveFileDataSWResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode SaveFileDataSW(string sFilePath, NorroBex.Modules.Trace.DataItem.MaTraceFileData fileData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/SaveCSVDataSW", ReplyAction="http://tempuri.org/IMaService/SaveCSVDataSWResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode SaveCSVDataSW(string sFilePath, string sFileNm, NorroBex.Modules.Trace.DataItem.MaTraceFileData fileData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/BulkExportFileDataSW", ReplyAction="http://tempuri.org/IMaService/BulkExportFileDataSWResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode BulkExportFileDataSW(string sFilePath, NorroBex.Modules.Trace.DataItem.MaTraceFileData fileData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/SetSWTraceSetting", ReplyAction="http://tempuri.org/IMaService/SetSWTraceSettingResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode SetSWTraceSetting(uint[] servoCompornentIDs, ref bool bChange, ref NorroBex.Modules.Trace.DataItem.MaTraceFileData[] fileData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/OpenParamView", ReplyAction="http://tempuri.org/IMaService/OpenParamViewResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode OpenParamView(string sFilePath, NorroBex.Modules.Trace.DataItem.MaTraceFileData data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/OverwriteSaveFileDataSW", ReplyAction="http://tempuri.org/IMaService/OverwriteSaveFileDataSWResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode OverwriteSaveFileDataSW(string sFilePath, NorroBex.Modules.Trace.DataItem.MaTraceFileData fileData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/StopTrace", ReplyAction="http://tempuri.org/IMaService/StopTraceResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode StopTrace();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/SetTraceSetting", ReplyAction="http://tempuri.org/IMaService/SetTraceSettingResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode SetTraceSetting();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMaService/ExitApp", ReplyAction="http://tempuri.org/IMaService/ExitAppResponse")]
        NorroBex.Modules.Trace.MaServiceRef.MaReturnCode ExitApp(NorroBex.Modules.Trace.MaServiceRef.MaApplicationConfig appConfig, NorroBex.Modules.Trace.MaServiceRef.MaTraceData traceData);
    }
}
