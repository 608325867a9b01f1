namespace NorroBex.Modules.Trace.MaServiceRef
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MaTraceServoInfo", Namespace="http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    public class MaTraceServoInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ushort axisField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ushort axis_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string axis_strField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string cSerialNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint capacityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MaServoOptionInfo[] clsOptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint en_versionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint encoderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint motorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string motor_strField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint op_versionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint op_y_modField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint optionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string option_strField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint servoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint servo_noField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string servo_strField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string servo_str_fileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ushort spec_verField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint sv_control_typeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint versionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint y_modField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint y_mod_typeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ushort axis {
            get {
                return this.axisField;
            }
            set {
                if ((this.axisField.Equals(value) != true)) {
                    this.axisField = value;
                    this.RaisePropertyChanged("axis");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ushort axis_no {
            get {
                return this.axis_noField;
            }
            set {
                if ((this.axis_noField.Equals(value) != true)) {
                    this.axis_noField = value;
                    this.RaisePropertyChanged("axis_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string axis_str {
            get {
                return this.axis_strField;
            }
            set {
                if ((object.ReferenceEquals(this.axis_strField, value) != true)) {
                    this.axis_strField = value;
                    this.RaisePropertyChanged("axis_str");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cSerialNo {
            get {
                return this.cSerialNoField;
            }
            set {
                if ((object.ReferenceEquals(this.cSerialNoField, value) != true)) {
                    this.cSerialNoField = value;
                    this.RaisePropertyChanged("cSerialNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint capacity {
            get {
                return this.capacityField;
            }
            set {
                if ((this.capacityField.Equals(value) != true)) {
                    this.capacityField = value;
                    this.RaisePropertyChanged("capacity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MaServoOptionInfo[] clsOption {
            get {
                return this.clsOptionField;
            }
            set {
                if ((object.ReferenceEquals(this.clsOptionField, value) != true)) {
                    this.clsOptionField = value;
                    this.RaisePropertyChanged("clsOption");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint en_version {
            get {
                return this.en_versionField;
            }
            set {
                if ((this.en_versionField.Equals(value) != true)) {
                    this.en_versionField = value;
                    this.RaisePropertyChanged("en_version");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint encoder {
            get {
                return this.encoderField;
            }
            set {
                if ((this.encoderField.Equals(value) != true)) {
                    this.encoderField = value;
                    this.RaisePropertyChanged("encoder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint motor {
            get {
                return this.motorField;
            }
            set {
                if ((this.motorField.Equals(value) != true)) {
                    this.motorField = value;
                    this.RaisePropertyChanged("motor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string motor_str {
            get {
                return this.motor_strField;
            }
            set {
                if ((object.ReferenceEquals(this.motor_strField, value) != true)) {
                    this.motor_strField = value;
                    this.RaisePropertyChanged("motor_str");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint op_version {
            get {
                return this.op_versionField;
            }
            set {
                if ((this.op_versionField.Equals(value) != true)) {
                    this.op_versionField = value;
                    this.RaisePropertyChanged("op_version");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint op_y_mod {
            get {
                return this.op_y_modField;
            }
            set {
                if ((this.op_y_modField.Equals(value) != true)) {
                    this.op_y_modField = value;
                    this.RaisePropertyChanged("op_y_mod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint option {
            get {
                return this.optionField;
            }
            set {
                if ((this.optionField.Equals(value) != true)) {
                    this.optionField = value;
                    this.RaisePropertyChanged("option");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string option_str {
            get {
                return this.option_strField;
            }
            set {
                if ((object.ReferenceEquals(this.option_strField, value) != true)) {
                    this.option_strField = value;
                    this.RaisePropertyChanged("option_str");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint servo {
            get {
                return this.servoField;
            }
            set {
                if ((this.servoField.Equals(value) != true)) {
                    this.servoField = value;
                    this.RaisePropertyChanged("servo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint servo_no {
            get {
                return this.servo_noField;
            }
            set {
                if ((this.servo_noField.Equals(value) != true)) {
                    this.servo_noField = value;
                    this.RaisePropertyChanged("servo_no");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string servo_str {
            get {
                return this.servo_strField;
            }
            set {
                if ((object.ReferenceEquals(this.servo_strField, value) != true)) {
                    this.servo_strField = value;
                    this.RaisePropertyChanged("servo_str");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string servo_str_file {
            get {
                return this.servo_str_fileField;
            }
            set {
                if ((object.ReferenceEquals(this.servo_str_fileField, value) != true)) {
                    this.servo_str_fileField = value;
                    this.RaisePropertyChanged("servo_str_file");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ushort spec_ver {
            get {
                return this.spec_verField;
            }
            set {
                if ((this.spec_verField.Equals(value) != true)) {
                    this.spec_verField = value;
                    this.RaisePropertyChanged("spec_ver");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint sv_control_type {
            get {
                return this.sv_control_typeField;
            }
            set {
                if ((this.sv_control_typeField.Equals(value) != true)) {
                    this.sv_control_typeField = value;
                    this.RaisePropertyChanged("sv_control_type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint version {
            get {
                return this.versionField;
            }
            set {
                if ((this.versionField.Equals(value) != true)) {
                    this.versionField = value;
                    this.RaisePropertyChanged("version");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint y_mod {
            get {
                return this.y_modField;
            }
            set {
                if ((this.y_modField.Equals(value) != true)) {
                    this.y_modField = value;
                    this.RaisePropertyChanged("y_mod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint y_mod_type {
            get {
                return this.y_mod_typeField;
            }
            set {
                if ((this.y_mod_typeField.Equals(value) != true)) {
                    this.y_mod_typeField = value;
                    this.RaisePropertyChanged("y_mod_type");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MaUserPrmItem", Namespace="http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    public class MaUserPrmItem : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long PrmIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ushort SizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long ValueField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string No {
            get {
                return this.NoField;
            }
            set {
                if ((object.ReferenceEquals(this.NoField, value) != true)) {
                    this.NoField = value;
                    this.RaisePropertyChanged("No");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long PrmID {
            get {
                return this.PrmIDField;
            }
            set {
                if ((this.PrmIDField.Equals(value) != true)) {
                    this.PrmIDField = value;
                    this.RaisePropertyChanged("PrmID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ushort Size {
            get {
                return this.SizeField;
            }
            set {
                if ((this.SizeField.Equals(value) != true)) {
                    this.SizeField = value;
                    this.RaisePropertyChanged("Size");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Value {
            get {
                return this.ValueField;
            }
            set {
                if ((this.ValueField.Equals(value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MaServoOptionInfo", Namespace="http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    public class MaServoOptionInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ushort nExtensionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ushort nTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint op_supportField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint op_versionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint op_y_modField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint op_ymod_typeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint op_ymod_versionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint optionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string option_strField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ushort nExtension {
            get {
                return this.nExtensionField;
            }
            set {
                if ((this.nExtensionField.Equals(value) != true)) {
                    this.nExtensionField = value;
                    this.RaisePropertyChanged("nExtension");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ushort nType {
            get {
                return this.nTypeField;
            }
            set {
                if ((this.nTypeField.Equals(value) != true)) {
                    this.nTypeField = value;
                    this.RaisePropertyChanged("nType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint op_support {
            get {
                return this.op_supportField;
            }
            set {
                if ((this.op_supportField.Equals(value) != true)) {
                    this.op_supportField = value;
                    this.RaisePropertyChanged("op_support");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint op_version {
            get {
                return this.op_versionField;
            }
            set {
                if ((this.op_versionField.Equals(value) != true)) {
                    this.op_versionField = value;
                    this.RaisePropertyChanged("op_version");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint op_y_mod {
            get {
                return this.op_y_modField;
            }
            set {
                if ((this.op_y_modField.Equals(value) != true)) {
                    this.op_y_modField = value;
                    this.RaisePropertyChanged("op_y_mod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint op_ymod_type {
            get {
                return this.op_ymod_typeField;
            }
            set {
                if ((this.op_ymod_typeField.Equals(value) != true)) {
                    this.op_ymod_typeField = value;
                    this.RaisePropertyChanged("op_ymod_type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint op_ymod_version {
            get {
                return this.op_ymod_versionField;
            }
            set {
                if ((this.op_ymod_versionField.Equals(value) != true)) {
                    this.op_ymod_versionField = value;
                    this.RaisePropertyChanged("op_ymod_version");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint option {
            get {
                return this.optionField;
            }
            set {
                if ((this.optionField.Equals(value) != true)) {
                    this.optionField = value;
                    this.RaisePropertyChanged("option");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string option_str {
            get {
                return this.option_strField;
            }
            set {
                if ((object.ReferenceEquals(this.option_strField, value) != true)) {
                    this.option_strField = value;
                    this.RaisePropertyChanged("option_str");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

namespace NorroBex.Modules.Trace.MaServiceRef
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class MaServiceClient : System.ServiceModel.DuplexClientBase<IMaService>, IMaService {
        
        public MaServiceClient(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }
        
        public MaServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : 
                base(callbackInstance, endpointConfigurationName) {
        }
        
        public MaServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public MaServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public MaServiceClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, binding, remoteAddress) {
        }
        
        public MaReturnCode InitializeService() {
            return base.Channel.InitializeService();
        }
        
        public System.Threading.Tasks.Task<MaReturnCode> InitializeServiceAsync() {
            return base.Channel.InitializeServiceAsync();
        }
        
        public MaReturnCode SetApplicationConfig(NorroBex.Modules.Trace.MaServiceRef.MaApplicationConfig config) {
            return base.Channel.SetApplicationConfig(config);
        }
        
        public System.Threading.Tasks.Task<MaReturnCode> SetApplicationConfigAsync(NorroBex.Modules.Trace.MaServiceRef.MaApplicationConfig config) {
            return base.Channel.SetApplicationConfigAsync(config);
        }
        
        public NorroBex.Modules.Trace.MaServiceRef.MaApplicationConfig GetApplicationConfig() {
            return base.Channel.GetApplicationConfig();
        }
        
        public System.Threading.Tasks.Task<NorroBex.Modules.Trace.MaServiceRef.MaApplicationConfig> GetApplicationConfigAsync() {
            return base.Channel.GetApplicationConfigAsync();
        }
        
        public MaReturnCode SetTraceData(NorroBex.Modules.Trace.MaServiceRef.MaTraceData data) {
            return base.Channel.SetTraceData(data);
        }
        
        public System.Threading.Tasks.Task<MaReturnCode> SetTraceDataAsync(NorroBex.Modules.Trace.MaServiceRef.MaTraceData data) {
            return base.Channel.SetTraceDataAsync(data);
        }
        
        public NorroBex.Modules.Trace.MaServiceRef.MaTraceData GetTraceData() {
            return base.Channel.GetTraceData();
        }
        
        public System.Threading.Tasks.Task<NorroBex.Modules.Trace.MaServiceRef.MaTraceData> GetTraceDataAsync() {
            return base.Channel.GetTraceDataAsync();
        }
        
        public MaReturnCode AddProtData(NorroBex.Modules.Trace.MaServiceRef.MaAddPlotData data) {
            return base.Channel.AddProtData(data);
        }
        
        public System.Threading.Tasks.Task<MaReturnCode> AddProtDataAsync(NorroBex.Modules.Trace.MaServiceRef.MaAddPlotData data) {
            return base.Channel.AddProtDataAsync(data);
        }
        
        public MaReturnCode ExpandData(string appConfigFilePath, string traceDataFilePath) {
            return base.Channel.ExpandData(appConfigFilePath, traceDataFilePath);
        }
        
        public System.Threading.Tasks.Task<MaReturnCode> ExpandDataAsync(string appConfigFilePath, string traceDataFilePath) {
            return base.Channel.ExpandDataAsync(appConfigFilePath, traceDataFilePath);
        }
        
        public MaReturnCode SetModalStatus(bool showModal) {
            return base.Channel.SetModalStatus(showModal);
        }
        
        public System.Threading.Tasks.Task<MaReturnCode> SetModalStatusAsync(bool showModal) {
            return base.Channel.SetModalStatusAsync(showModal);
        }
        
        public MaReturnCode SetServoInfo(NorroBex.Modules.Trace.DataItem.MaServoInfo info, NorroBex.Modules.Trace.DataItem.MaTraceFileData fileData) {
            return base.Channel.SetServoInfo(info, fileData);
        }
        
        public System.Threading.Tasks.Task<MaReturnCode> SetServoInfoAsync(NorroBex.Modules.Trace.DataItem.MaServoInfo info, NorroBex.Modules.Trace.DataItem.MaTraceFileData fileData) {
            return base.Channel.SetServoInfoAsync(info, fileData);
        }
        
        public MaReturnCode SetServoStatus(NorroBex.Modules.Trace.MaServiceRef.MaServoOperationStatus status, NorroBex.Modules.Trace.DataItem.MaServoInfo info) {
            return base.Channel.SetServoStatus(status, info);
        }
        
        public System.Threading.Tasks.Task<MaReturnCode> SetServoStatusAsync(NorroBex.Modules.Trace.MaServiceRef.MaServoOperationStatus status, NorroBex.Modules.Trace.DataItem.MaServoInfo info) {
            return base.Channel.SetServoStatusAsync(status, info);
        }
        
        public void SetSWTraceMessage(uint in_ServoCompID, string in_Msg, bool bTraceStop) {
            base.Channel.SetSWTraceMessage(in_ServoCompID, in_Msg, bTraceStop);
        }
        
        public System.Threading.Tasks.Task SetSWTraceMessageAsync(uint in_ServoCompID, string in_Msg, bool bTraceStop) {
            return base.Channel.SetSWTraceMessageAsync(in_ServoCompID, in_Msg, bTraceStop);
        }
        
        public MaReturnCode MaActive() {
            return base.Channel.MaActive();
        }
        
        public System.Threading.Tasks.Task<MaReturnCode> MaActiveAsync() {
            return base.Channel.MaActiveAsync();
        }
        
        public MaReturnCode CheckDeleteServo(uint in_ServoCompID) {
            return base.Channel.CheckDeleteServo(in_ServoCompID);
        }
        
        public System.Threading.Tasks.Task<MaReturnCode> CheckDeleteServoAsync(uint in_ServoCompID) {
            return base.Channel.CheckDeleteServoAsync(in_ServoCompID);
        }
        
        public MaReturnCode SetSWTraceStatus(uint in_ServoCompID, NorroBex.Modules.Trace.MaServiceRef.MaTraceStatus status) {
            return base.Channel.SetSWTraceStatus(in_ServoCompID, status);
        }
        
        public System.Threading.Tasks.Task<MaReturnCode> SetSWTraceStatusAsync(uint in_ServoCompID, NorroBex.Modules.Trace.MaServiceRef.MaTraceStatus status) {
            return base.Channel.SetSWTraceStatusAsync(in_ServoCompID, status);
        }
        
        public MaReturnCode SetSWTraceData(uint in_ServoCompID, NorroBex.Modules.Trace.DataItem.MaTraceFileData fileData) {
            return base.Channel.SetSWTraceData(in_ServoCompID, fileData);
        }
        
        public System.Threading.Tasks.Task<MaReturnCode> SetSWTraceDataAsync(uint in_ServoCompID, NorroBex.Modules.Trace.DataItem.MaTraceFileData fileData) {
            return base.Channel.SetSWTraceDataAsync(in_ServoCompID, fileData);
        }
        
        public MaReturnCode CanDeleteServo(uint in_ServoCompID) {
            return base.Channel.CanDeleteServo(in_ServoCompID);
        }
        
        public System.Threading.Tasks.Task<MaReturnCode> CanDeleteServoAsync(uint in_ServoCompID) {
            return base.Channel.CanDeleteServoAsync(in_ServoCompID);
        }
        
        public MaReturnCode CanClose() {
            return base.Channel.CanClose();
        }
        
        public System.Threading.Tasks.Task<MaReturnCode> CanCloseAsync() {
            return base.Channel.CanCloseAsync();
        }
    }
}
