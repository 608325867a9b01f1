// Stand-in for the trace program's service (the IMaService host that MaServiceRef was generated
// from). It keeps what the SW sends (drives, their trace settings, trace status and trace data,
// messages, configuration) and holds the SW's callback channel, through which Program drives the
// SW: start and stop traces, read .std files, save, export, trace settings, parameter view,
// delete a drive, exit.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading.Tasks;
using NorroBex.Modules.Trace.DataItem;
using NorroBex.Modules.Trace.MaServiceRef;
using MaTraceStatus = NorroBex.Modules.Trace.MaServiceRef.MaTraceStatus;
using MaTraceData = NorroBex.Modules.Trace.MaServiceRef.MaTraceData;

namespace MaService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class MaService : IMaService
    {
        // A trace in one of these states has not ended yet.
        private static readonly MaTraceStatus[] Running =
        {
            MaTraceStatus.WAIT_TRACE, MaTraceStatus.WAIT_TRIGGER, MaTraceStatus.DETECT_TRIGGER,
            MaTraceStatus.ENDOFEXECUTE_TRACE, MaTraceStatus.TRANS_DATA, MaTraceStatus.CONTINUOUS_TRACE
        };

        private readonly object _sync = new object();
        private MaApplicationConfig _config = new MaApplicationConfig();
        private MaTraceData _traceData = new MaTraceData();
        private readonly List<MaAddPlotData> _plots = new List<MaAddPlotData>();

        /// <summary>
        /// The binding of the endpoint: net.tcp without security (loopback only), large enough for
        /// the trace data of 16 axes.
        /// </summary>
        public static NetTcpBinding CreateBinding()
        {
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.MaxBufferSize = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            return binding;
        }

        /// <summary>The SW's callback channel (set by InitializeService).</summary>
        public IMaServiceCallback Callback { get; private set; }

        public readonly Dictionary<uint, MaServoInfo> Servos = new Dictionary<uint, MaServoInfo>();
        public readonly Dictionary<uint, MaTraceFileData> Settings = new Dictionary<uint, MaTraceFileData>();
        public readonly Dictionary<uint, MaTraceStatus> Status = new Dictionary<uint, MaTraceStatus>();
        public readonly Dictionary<uint, MaTraceFileData> LatestData = new Dictionary<uint, MaTraceFileData>();
        public readonly List<string> Messages = new List<string>();
        public bool ShowModal { get; private set; }

        /// <summary>Raised with a line of text whenever the SW sends something.</summary>
        public event System.Action<string> Received;

        private MaReturnCode Keep<T>(Dictionary<uint, T> store, uint id, T value, string text)
        {
            lock (_sync)
            {
                store[id] = value;
            }
            Received?.Invoke(text);
            return MaReturnCode.OK;
        }

        /// <summary>True while a trace of the drive has not ended.</summary>
        public bool IsTracing(uint id)
        {
            lock (_sync)
            {
                return Status.TryGetValue(id, out MaTraceStatus status) && Running.Contains(status);
            }
        }

        public MaReturnCode InitializeService()
        {
            Callback = OperationContext.Current.GetCallbackChannel<IMaServiceCallback>();
            Received?.Invoke("SW connected");
            return MaReturnCode.OK;
        }

        public MaReturnCode SetApplicationConfig(MaApplicationConfig config) { _config = config; return MaReturnCode.OK; }

        public MaApplicationConfig GetApplicationConfig() { return _config; }

        public MaReturnCode SetTraceData(MaTraceData data) { _traceData = data; return MaReturnCode.OK; }

        public MaTraceData GetTraceData() { return _traceData; }

        public MaReturnCode AddProtData(MaAddPlotData data)
        {
            lock (_sync)
            {
                _plots.Add(data);
            }
            return MaReturnCode.OK;
        }

        /// <summary>Loads a saved configuration and trace data (DataContract XML files).</summary>
        public MaReturnCode ExpandData(string appConfigFilePath, string traceDataFilePath)
        {
            if (!File.Exists(appConfigFilePath) || !File.Exists(traceDataFilePath))
            {
                return MaReturnCode.NG;
            }
            using (FileStream config = File.OpenRead(appConfigFilePath))
            using (FileStream data = File.OpenRead(traceDataFilePath))
            {
                _config = (MaApplicationConfig)new DataContractSerializer(typeof(MaApplicationConfig)).ReadObject(config);
                _traceData = (MaTraceData)new DataContractSerializer(typeof(MaTraceData)).ReadObject(data);
            }
            return MaReturnCode.OK;
        }

        public MaReturnCode SetModalStatus(bool showModal) { ShowModal = showModal; return MaReturnCode.OK; }

        public MaReturnCode SetServoInfo(MaServoInfo info, MaTraceFileData fileData)
        {
            lock (_sync)
            {
                Settings[info.ServoCompornentID] = fileData;
            }
            return Keep(Servos, info.ServoCompornentID, info, "drive added: " + info.ServoCompornentID + " " + info.ServoNm + (info.IsOnline ? " (online)" : " (offline)"));
        }

        public MaReturnCode SetServoStatus(MaServoOperationStatus status, MaServoInfo info)
        {
            lock (_sync)
            {
                if (status == MaServoOperationStatus.DELETE)
                {
                    Servos.Remove(info.ServoCompornentID);
                    Settings.Remove(info.ServoCompornentID);
                    Status.Remove(info.ServoCompornentID);
                    LatestData.Remove(info.ServoCompornentID);
                }
                else if (Servos.ContainsKey(info.ServoCompornentID))
                {
                    Servos[info.ServoCompornentID].IsOnline = status == MaServoOperationStatus.ONLINE;
                }
            }
            Received?.Invoke("drive " + info.ServoCompornentID + ": " + status);
            return MaReturnCode.OK;
        }

        public void SetSWTraceMessage(uint in_ServoCompID, string in_Msg, bool bTraceStop)
        {
            lock (_sync)
            {
                Messages.Add(in_ServoCompID + ": " + in_Msg);
            }
            Received?.Invoke("message " + in_ServoCompID + ": " + in_Msg);
        }

        public MaReturnCode MaActive() { return MaReturnCode.OK; }

        public MaReturnCode CheckDeleteServo(uint in_ServoCompID) { return IsTracing(in_ServoCompID) ? MaReturnCode.NG : MaReturnCode.OK; }

        public MaReturnCode SetSWTraceStatus(uint in_ServoCompID, MaTraceStatus status)
        {
            return Keep(Status, in_ServoCompID, status, "trace " + in_ServoCompID + ": " + status);
        }

        public MaReturnCode SetSWTraceData(uint in_ServoCompID, MaTraceFileData fileData)
        {
            return Keep(LatestData, in_ServoCompID, fileData, "trace data " + in_ServoCompID + ": " + fileData.DataSize + " samples, " + fileData.DateTime);
        }

        public MaReturnCode CanDeleteServo(uint in_ServoCompID) { return CheckDeleteServo(in_ServoCompID); }

        public MaReturnCode CanClose()
        {
            lock (_sync)
            {
                return Status.Keys.Any(IsTracing) ? MaReturnCode.NG : MaReturnCode.OK;
            }
        }

        public Task<MaReturnCode> InitializeServiceAsync() { return Task.FromResult(InitializeService()); }
        public Task<MaReturnCode> SetApplicationConfigAsync(MaApplicationConfig config) { return Task.FromResult(SetApplicationConfig(config)); }
        public Task<MaApplicationConfig> GetApplicationConfigAsync() { return Task.FromResult(GetApplicationConfig()); }
        public Task<MaReturnCode> SetTraceDataAsync(MaTraceData data) { return Task.FromResult(SetTraceData(data)); }
        public Task<MaTraceData> GetTraceDataAsync() { return Task.FromResult(GetTraceData()); }
        public Task<MaReturnCode> AddProtDataAsync(MaAddPlotData data) { return Task.FromResult(AddProtData(data)); }
        public Task<MaReturnCode> ExpandDataAsync(string appConfigFilePath, string traceDataFilePath) { return Task.FromResult(ExpandData(appConfigFilePath, traceDataFilePath)); }
        public Task<MaReturnCode> SetModalStatusAsync(bool showModal) { return Task.FromResult(SetModalStatus(showModal)); }
        public Task<MaReturnCode> SetServoInfoAsync(MaServoInfo info, MaTraceFileData fileData) { return Task.FromResult(SetServoInfo(info, fileData)); }
        public Task<MaReturnCode> SetServoStatusAsync(MaServoOperationStatus status, MaServoInfo info) { return Task.FromResult(SetServoStatus(status, info)); }
        public Task SetSWTraceMessageAsync(uint in_ServoCompID, string in_Msg, bool bTraceStop) { SetSWTraceMessage(in_ServoCompID, in_Msg, bTraceStop); return Task.FromResult(true); }
        public Task<MaReturnCode> MaActiveAsync() { return Task.FromResult(MaActive()); }
        public Task<MaReturnCode> CheckDeleteServoAsync(uint in_ServoCompID) { return Task.FromResult(CheckDeleteServo(in_ServoCompID)); }
        public Task<MaReturnCode> SetSWTraceStatusAsync(uint in_ServoCompID, MaTraceStatus status) { return Task.FromResult(SetSWTraceStatus(in_ServoCompID, status)); }
        public Task<MaReturnCode> SetSWTraceDataAsync(uint in_ServoCompID, MaTraceFileData fileData) { return Task.FromResult(SetSWTraceData(in_ServoCompID, fileData)); }
        public Task<MaReturnCode> CanDeleteServoAsync(uint in_ServoCompID) { return Task.FromResult(CanDeleteServo(in_ServoCompID)); }
        public Task<MaReturnCode> CanCloseAsync() { return Task.FromResult(CanClose()); }
    }
}
