/*
 * Defines the data contracts exchanged with a service, in two trees: application settings and
 * trace data. MaApplicationConfig bundles four sections (MaConfig, MaConfigReal, MaConfigWindow
 * and MaConfigXY), and MaConfigReal and MaConfigXY each use MaScale for one X axis and an array of
 * Ys. MaTraceData holds MaHistory items, which in turn hold MaGroup items and an XY array. Every
 * class follows the same pattern: private fields hold the state, DataMember properties expose it
 * to DataContractSerializer, and each setter stores a value and raises PropertyChanged only when
 * it differs. ExtensionData keeps elements the class does not recognise, so they survive a
 * read-modify-write round trip.
 */
namespace NorroBex.Modules.Trace.MaServiceRef {
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="MaApplicationConfig", Namespace="http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    public partial class MaApplicationConfig : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Holds members read during data-contract deserialization that match no DataMember of this
        /// class. They are written back out through ExtensionData on the next serialization.
        /// NonSerialized keeps this field out of field-based [Serializable] serialization, so only
        /// DataContractSerializer carries these unknown members.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField lets field-based serialization read a stream that lacks this field, and
        /// the field is then left null. DataMember defaults to not required, so a missing Config
        /// element also leaves null under DataContractSerializer. Each of the four sections can
        /// therefore be null after a load and needs a null check before use.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private NorroBex.Modules.Trace.MaServiceRef.MaConfig ConfigField;
        
        /// <summary>
        /// Null when the ConfigReal element is absent. No default instance is created for it.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private NorroBex.Modules.Trace.MaServiceRef.MaConfigReal ConfigRealField;
        
        /// <summary>
        /// Null when the ConfigWindow element is absent. This holds even though all of that
        /// section's own members are value types.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private NorroBex.Modules.Trace.MaServiceRef.MaConfigWindow ConfigWindowField;
        
        /// <summary>
        /// Null when the ConfigXY element is absent. It is a separate object from ConfigReal even
        /// though the two section types have the same member list.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private NorroBex.Modules.Trace.MaServiceRef.MaConfigXY ConfigXYField;
        
        /// <summary>
        /// DataContractSerializer fills and reads this property through IExtensibleDataObject.
        /// Browsable(false) hides it from designer property grids. Setting it to null or to another
        /// object discards the unknown members that would otherwise be written back on the next
        /// serialization.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// With no Name, the element name equals the property name. With no Order, the serializer
        /// writes members in alphabetical order (Config, ConfigReal, ConfigWindow, ConfigXY).
        /// Renaming a property therefore changes both its element name and the element order.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public NorroBex.Modules.Trace.MaServiceRef.MaConfig Config {
            get {
                return this.ConfigField;
            }
            set {
                // ReferenceEquals compares identity, not content. Assigning a different MaConfig
                // with identical values still stores it and raises PropertyChanged. Changing a
                // property on the current MaConfig raises only that object's own event, not this
                // one.
                if ((object.ReferenceEquals(this.ConfigField, value) != true)) {
                    this.ConfigField = value;
                    // The name passed must match the property name exactly, because listeners such
                    // as WPF bindings compare PropertyChangedEventArgs.PropertyName with the names
                    // they watch.
                    this.RaisePropertyChanged("Config");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public NorroBex.Modules.Trace.MaServiceRef.MaConfigReal ConfigReal {
            get {
                return this.ConfigRealField;
            }
            set {
                // Same identity rule as Config. Assigning null when the field is already null is
                // treated as no change, and nothing is raised.
                if ((object.ReferenceEquals(this.ConfigRealField, value) != true)) {
                    this.ConfigRealField = value;
                    this.RaisePropertyChanged("ConfigReal");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public NorroBex.Modules.Trace.MaServiceRef.MaConfigWindow ConfigWindow {
            get {
                return this.ConfigWindowField;
            }
            set {
                // Replacing the whole MaConfigWindow notifies listeners of ConfigWindow. Editing
                // one of its sizes in place does not.
                if ((object.ReferenceEquals(this.ConfigWindowField, value) != true)) {
                    this.ConfigWindowField = value;
                    this.RaisePropertyChanged("ConfigWindow");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public NorroBex.Modules.Trace.MaServiceRef.MaConfigXY ConfigXY {
            get {
                return this.ConfigXYField;
            }
            set {
                // Because ConfigReal and ConfigXY are compared by reference separately, assigning
                // one MaConfigXY object here raises only ConfigXY, whatever ConfigReal holds.
                if ((object.ReferenceEquals(this.ConfigXYField, value) != true)) {
                    this.ConfigXYField = value;
                    this.RaisePropertyChanged("ConfigXY");
                }
            }
        }
        
        /// <summary>
        /// Raised synchronously, and only from the property setters. Deserialization creates the
        /// object without running a constructor, so this event has no subscribers then, and values
        /// loaded from the wire raise nothing.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Protected, so other parts of this partial class or a derived class can raise
        /// notifications for members they add.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // The delegate is copied to a local before the null test. A handler removed on another
            // thread between the test and the call therefore cannot cause a
            // NullReferenceException.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                // Handlers run on the calling thread in subscription order. An exception thrown by
                // a handler propagates out of the setter after the field has already been updated.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="MaConfig", Namespace="http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    public partial class MaConfig : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// MaConfig holds the two folder path strings ExCSVFolderPath and ImExFolderPath, plus the
        /// usual ExtensionData slot for unrecognised elements.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Both paths are plain strings with no validation or normalisation. Null, empty or
        /// nonexistent paths are stored and serialized exactly as given.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExCSVFolderPathField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ImExFolderPathField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ExCSVFolderPath {
            get {
                return this.ExCSVFolderPathField;
            }
            set {
                // Strings are compared by reference here, not by text. A path built at run time
                // with the same text as the stored one (for example from Path.Combine) is a
                // different instance, so it is stored and still raises PropertyChanged. A matching
                // interned literal is the same instance and raises nothing.
                if ((object.ReferenceEquals(this.ExCSVFolderPathField, value) != true)) {
                    this.ExCSVFolderPathField = value;
                    this.RaisePropertyChanged("ExCSVFolderPath");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ImExFolderPath {
            get {
                return this.ImExFolderPathField;
            }
            set {
                // Same reference rule as ExCSVFolderPath. Assigning null over a stored path counts
                // as a change and raises ImExFolderPath once.
                if ((object.ReferenceEquals(this.ImExFolderPathField, value) != true)) {
                    this.ImExFolderPathField = value;
                    this.RaisePropertyChanged("ImExFolderPath");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // An empty or null name is passed through unchanged. WPF treats an empty PropertyName
            // as meaning that all properties changed.
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="MaConfigReal", Namespace="http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    public partial class MaConfigReal : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// MaConfigReal holds four doubles named ACursor to DCursor, an IsShowInfo flag, one
        /// MaScale for X and an array of MaScale for Ys. MaConfigXY has the identical member list
        /// but is a separate type, so code that reads or copies one does not apply to the other.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// A missing ACursor element leaves 0.0, the default for double. A stored 0.0 therefore
        /// cannot be told apart from an absent value.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double ACursorField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double BCursorField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double CCursorField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double DCursorField;
        
        /// <summary>
        /// A missing element leaves false.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsShowInfoField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private NorroBex.Modules.Trace.MaServiceRef.MaScale XField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private NorroBex.Modules.Trace.MaServiceRef.MaScale[] YsField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double ACursor {
            get {
                return this.ACursorField;
            }
            set {
                // double.Equals treats two NaN values as equal, unlike ==, so setting NaN twice
                // raises PropertyChanged only once. It also treats 0.0 and -0.0 as equal, so
                // assigning -0.0 over 0.0 keeps the stored sign and raises nothing.
                if ((this.ACursorField.Equals(value) != true)) {
                    this.ACursorField = value;
                    this.RaisePropertyChanged("ACursor");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double BCursor {
            get {
                return this.BCursorField;
            }
            set {
                // Same double comparison as ACursor: 1.5 to 1.5 raises nothing, and 1.5 to 2.0
                // stores 2.0 and raises BCursor once.
                if ((this.BCursorField.Equals(value) != true)) {
                    this.BCursorField = value;
                    this.RaisePropertyChanged("BCursor");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double CCursor {
            get {
                return this.CCursorField;
            }
            set {
                // No range check is applied. Any double, including infinities, is stored and later
                // serialized.
                if ((this.CCursorField.Equals(value) != true)) {
                    this.CCursorField = value;
                    this.RaisePropertyChanged("CCursor");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double DCursor {
            get {
                return this.DCursorField;
            }
            set {
                if ((this.DCursorField.Equals(value) != true)) {
                    this.DCursorField = value;
                    this.RaisePropertyChanged("DCursor");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsShowInfo {
            get {
                return this.IsShowInfoField;
            }
            set {
                // bool.Equals means an event fires only on a true/false transition. Setting false
                // on a fresh instance raises nothing.
                if ((this.IsShowInfoField.Equals(value) != true)) {
                    this.IsShowInfoField = value;
                    this.RaisePropertyChanged("IsShowInfo");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public NorroBex.Modules.Trace.MaServiceRef.MaScale X {
            get {
                return this.XField;
            }
            set {
                // X may be null. Replacing it with a new MaScale raises X, but changing Label,
                // Scale or IsShow on the current MaScale raises only that MaScale's own event.
                if ((object.ReferenceEquals(this.XField, value) != true)) {
                    this.XField = value;
                    this.RaisePropertyChanged("X");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public NorroBex.Modules.Trace.MaServiceRef.MaScale[] Ys {
            get {
                return this.YsField;
            }
            set {
                // Only a new array reference counts as a change. Writing Ys[0] directly raises
                // nothing, so listeners see a change only when a new array is assigned. Null and a
                // zero-length array are distinct values and both survive serialization.
                if ((object.ReferenceEquals(this.YsField, value) != true)) {
                    this.YsField = value;
                    this.RaisePropertyChanged("Ys");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="MaConfigWindow", Namespace="http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    public partial class MaConfigWindow : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// MaConfigWindow stores two bool flags and five int values. Nothing clamps them, so zero
        /// or negative sizes pass through unchanged, and a missing element deserializes to 0 or
        /// false.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ChartHeaderExpandedField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HistoryAreaExpandedField;
        
        /// <summary>
        /// A missing HistoryAreaH element leaves 0.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int HistoryAreaHField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int HistoryAreaWField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MainWindowHField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MainWindowSField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MainWindowWField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool ChartHeaderExpanded {
            get {
                return this.ChartHeaderExpandedField;
            }
            set {
                if ((this.ChartHeaderExpandedField.Equals(value) != true)) {
                    this.ChartHeaderExpandedField = value;
                    this.RaisePropertyChanged("ChartHeaderExpanded");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool HistoryAreaExpanded {
            get {
                return this.HistoryAreaExpandedField;
            }
            set {
                if ((this.HistoryAreaExpandedField.Equals(value) != true)) {
                    this.HistoryAreaExpandedField = value;
                    this.RaisePropertyChanged("HistoryAreaExpanded");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int HistoryAreaH {
            get {
                return this.HistoryAreaHField;
            }
            set {
                // int.Equals is plain value equality: setting HistoryAreaH from 300 to 300 raises
                // nothing, and from 300 to 301 stores the value and raises once.
                if ((this.HistoryAreaHField.Equals(value) != true)) {
                    this.HistoryAreaHField = value;
                    this.RaisePropertyChanged("HistoryAreaH");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int HistoryAreaW {
            get {
                return this.HistoryAreaWField;
            }
            set {
                if ((this.HistoryAreaWField.Equals(value) != true)) {
                    this.HistoryAreaWField = value;
                    this.RaisePropertyChanged("HistoryAreaW");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MainWindowH {
            get {
                return this.MainWindowHField;
            }
            set {
                // Same rule as HistoryAreaH: only a different integer is stored and reported.
                if ((this.MainWindowHField.Equals(value) != true)) {
                    this.MainWindowHField = value;
                    this.RaisePropertyChanged("MainWindowH");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MainWindowS {
            get {
                return this.MainWindowSField;
            }
            set {
                // MainWindowS is an int like the sizes, with the same equality check and the same
                // default of 0 when absent.
                if ((this.MainWindowSField.Equals(value) != true)) {
                    this.MainWindowSField = value;
                    this.RaisePropertyChanged("MainWindowS");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MainWindowW {
            get {
                return this.MainWindowWField;
            }
            set {
                if ((this.MainWindowWField.Equals(value) != true)) {
                    this.MainWindowWField = value;
                    this.RaisePropertyChanged("MainWindowW");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="MaConfigXY", Namespace="http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    public partial class MaConfigXY : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// MaConfigXY has the same members, defaults and setter rules as MaConfigReal under its own
        /// contract name. If a caller assigns one MaScale object to X here and in a MaConfigReal,
        /// an in-place edit of it is seen through both.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double ACursorField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double BCursorField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double CCursorField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double DCursorField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsShowInfoField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private NorroBex.Modules.Trace.MaServiceRef.MaScale XField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private NorroBex.Modules.Trace.MaServiceRef.MaScale[] YsField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double ACursor {
            get {
                return this.ACursorField;
            }
            set {
                // Same double comparison as in MaConfigReal: NaN over NaN and -0.0 over 0.0 raise
                // nothing.
                if ((this.ACursorField.Equals(value) != true)) {
                    this.ACursorField = value;
                    this.RaisePropertyChanged("ACursor");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double BCursor {
            get {
                return this.BCursorField;
            }
            set {
                if ((this.BCursorField.Equals(value) != true)) {
                    this.BCursorField = value;
                    this.RaisePropertyChanged("BCursor");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double CCursor {
            get {
                return this.CCursorField;
            }
            set {
                if ((this.CCursorField.Equals(value) != true)) {
                    this.CCursorField = value;
                    this.RaisePropertyChanged("CCursor");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double DCursor {
            get {
                return this.DCursorField;
            }
            set {
                if ((this.DCursorField.Equals(value) != true)) {
                    this.DCursorField = value;
                    this.RaisePropertyChanged("DCursor");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsShowInfo {
            get {
                return this.IsShowInfoField;
            }
            set {
                // Raised only on a true/false transition, independently of the IsShowInfo flag in
                // MaConfigReal.
                if ((this.IsShowInfoField.Equals(value) != true)) {
                    this.IsShowInfoField = value;
                    this.RaisePropertyChanged("IsShowInfo");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public NorroBex.Modules.Trace.MaServiceRef.MaScale X {
            get {
                return this.XField;
            }
            set {
                // Identity comparison, so reassigning the same MaScale object raises nothing.
                if ((object.ReferenceEquals(this.XField, value) != true)) {
                    this.XField = value;
                    this.RaisePropertyChanged("X");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public NorroBex.Modules.Trace.MaServiceRef.MaScale[] Ys {
            get {
                return this.YsField;
            }
            set {
                // Assign a new array to notify listeners. Element writes into the current array
                // raise nothing.
                if ((object.ReferenceEquals(this.YsField, value) != true)) {
                    this.YsField = value;
                    this.RaisePropertyChanged("Ys");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="MaScale", Namespace="http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    public partial class MaScale : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// MaScale is the axis record used for X and each entry of Ys. It holds an IsShow flag, a
        /// Label string and an int named Scale, and missing elements default to false, null and 0.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsShowField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LabelField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ScaleField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsShow {
            get {
                return this.IsShowField;
            }
            set {
                // Raised only on a true/false transition.
                if ((this.IsShowField.Equals(value) != true)) {
                    this.IsShowField = value;
                    this.RaisePropertyChanged("IsShow");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Label {
            get {
                return this.LabelField;
            }
            set {
                // Reference comparison: a Label with the same text but held in a different string
                // instance is still treated as a change.
                if ((object.ReferenceEquals(this.LabelField, value) != true)) {
                    this.LabelField = value;
                    this.RaisePropertyChanged("Label");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Scale {
            get {
                return this.ScaleField;
            }
            set {
                // No range check is applied, so zero or negative values are stored as given.
                if ((this.ScaleField.Equals(value) != true)) {
                    this.ScaleField = value;
                    this.RaisePropertyChanged("Scale");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="MaTraceData", Namespace="http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    public partial class MaTraceData : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// MaTraceData is the root of the trace-data tree. Its only member is the Histories array,
        /// and everything else is nested below it.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private NorroBex.Modules.Trace.MaServiceRef.MaHistory[] HistoriesField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public NorroBex.Modules.Trace.MaServiceRef.MaHistory[] Histories {
            get {
                return this.HistoriesField;
            }
            set {
                // Only assigning a new array raises Histories. Adding data to a contained
                // MaHistory raises nothing at this level.
                if ((object.ReferenceEquals(this.HistoriesField, value) != true)) {
                    this.HistoriesField = value;
                    this.RaisePropertyChanged("Histories");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="MaHistory", Namespace="http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    public partial class MaHistory : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// MaHistory groups an array of MaGroup, an IsShow flag, a Name string and an XY array.
        /// Each array may be null when its element is absent.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private NorroBex.Modules.Trace.MaServiceRef.MaGroup[] GroupsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsShowField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private NorroBex.Modules.Trace.MaServiceRef.MaXY[] XYField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public NorroBex.Modules.Trace.MaServiceRef.MaGroup[] Groups {
            get {
                return this.GroupsField;
            }
            set {
                // Identity comparison of the array, so in-place replacement of a group is not
                // reported.
                if ((object.ReferenceEquals(this.GroupsField, value) != true)) {
                    this.GroupsField = value;
                    this.RaisePropertyChanged("Groups");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsShow {
            get {
                return this.IsShowField;
            }
            set {
                if ((this.IsShowField.Equals(value) != true)) {
                    this.IsShowField = value;
                    this.RaisePropertyChanged("IsShow");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                // Reference comparison: a Name built at run time is a new string instance and
                // raises Name even when its text matches.
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public NorroBex.Modules.Trace.MaServiceRef.MaXY[] XY {
            get {
                return this.XYField;
            }
            set {
                // XY is compared by reference like Groups. Null and an empty array remain distinct
                // values.
                if ((object.ReferenceEquals(this.XYField, value) != true)) {
                    this.XYField = value;
                    this.RaisePropertyChanged("XY");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="MaGroup", Namespace="http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    public partial class MaGroup : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// MaGroup holds an IsSelect flag, a Name string, a Parameters array and an int named
        /// SampringCycle.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSelectField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private NorroBex.Modules.Trace.MaServiceRef.MaParameter[] ParametersField;
        
        /// <summary>
        /// A missing element leaves 0, and no check stops zero or negative values from being
        /// stored.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SampringCycleField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSelect {
            get {
                return this.IsSelectField;
            }
            set {
                // Raised only on a true/false transition of IsSelect.
                if ((this.IsSelectField.Equals(value) != true)) {
                    this.IsSelectField = value;
                    this.RaisePropertyChanged("IsSelect");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public NorroBex.Modules.Trace.MaServiceRef.MaParameter[] Parameters {
            get {
                return this.ParametersField;
            }
            set {
                // Only a new Parameters array raises the event. Element writes into the current
                // array do not.
                if ((object.ReferenceEquals(this.ParametersField, value) != true)) {
                    this.ParametersField = value;
                    this.RaisePropertyChanged("Parameters");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int SampringCycle {
            get {
                return this.SampringCycleField;
            }
            set {
                // int equality: the same value raises nothing, and a different value stores it and
                // raises SampringCycle once.
                if ((this.SampringCycleField.Equals(value) != true)) {
                    this.SampringCycleField = value;
                    this.RaisePropertyChanged("SampringCycle");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // Skips the call when nobody has subscribed, so setters on a freshly deserialized
            // object do no event work.
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
