namespace NorroBex.Modules.IOSignal.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NorroBex.Modules.IOSignal.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        internal static string ALLOCATION_COMPATIBLE_TEXT {
            get {
                return ResourceManager.GetString("ALLOCATION_COMPATIBLE_TEXT", resourceCulture);
            }
        }
        internal static string ALLOCATION_CUSTOMIZE_TEXT {
            get {
                return ResourceManager.GetString("ALLOCATION_CUSTOMIZE_TEXT", resourceCulture);
            }
        }
        internal static string ALLOCATION_MULTI_TEXT {
            get {
                return ResourceManager.GetString("ALLOCATION_MULTI_TEXT", resourceCulture);
            }
        }
        internal static string ALLOCATION_SGD7_CMPTBL_TEXT {
            get {
                return ResourceManager.GetString("ALLOCATION_SGD7_CMPTBL_TEXT", resourceCulture);
            }
        }
        internal static string ALLOCATION_SLII_TEXT {
            get {
                return ResourceManager.GetString("ALLOCATION_SLII_TEXT", resourceCulture);
            }
        }
        internal static string ALLOCATION_SLII_TEXT_AP {
            get {
                return ResourceManager.GetString("ALLOCATION_SLII_TEXT_AP", resourceCulture);
            }
        }
        internal static string ALLOCATION_STAND_TEXT {
            get {
                return ResourceManager.GetString("ALLOCATION_STAND_TEXT", resourceCulture);
            }
        }
        internal static string IO_ALLOCATION_DISABLE {
            get {
                return ResourceManager.GetString("IO_ALLOCATION_DISABLE", resourceCulture);
            }
        }
        internal static string IO_ALLOCATION_ENABLE {
            get {
                return ResourceManager.GetString("IO_ALLOCATION_ENABLE", resourceCulture);
            }
        }
        internal static string IO_ALLOCATION_NECESSARY {
            get {
                return ResourceManager.GetString("IO_ALLOCATION_NECESSARY", resourceCulture);
            }
        }
        internal static string IO_ALLWAYS_DISABLE {
            get {
                return ResourceManager.GetString("IO_ALLWAYS_DISABLE", resourceCulture);
            }
        }
        internal static string IO_ALLWAYS_ENABLE {
            get {
                return ResourceManager.GetString("IO_ALLWAYS_ENABLE", resourceCulture);
            }
        }
        internal static string IO_BITOFF_ENABLE {
            get {
                return ResourceManager.GetString("IO_BITOFF_ENABLE", resourceCulture);
            }
        }
        internal static string IO_BITON_ENABLE {
            get {
                return ResourceManager.GetString("IO_BITON_ENABLE", resourceCulture);
            }
        }
        internal static string IO_COMBO_FACTOR_BYTE {
            get {
                return ResourceManager.GetString("IO_COMBO_FACTOR_BYTE", resourceCulture);
            }
        }
        internal static string IO_CONFIRM_ALLWAYS {
            get {
                return ResourceManager.GetString("IO_CONFIRM_ALLWAYS", resourceCulture);
            }
        }
        internal static string IO_CONFIRM_DISABLE {
            get {
                return ResourceManager.GetString("IO_CONFIRM_DISABLE", resourceCulture);
            }
        }
        internal static string IO_CONFIRM_ENABLE {
            get {
                return ResourceManager.GetString("IO_CONFIRM_ENABLE", resourceCulture);
            }
        }
        internal static string IO_FORCEOUT {
            get {
                return ResourceManager.GetString("IO_FORCEOUT", resourceCulture);
            }
        }
        internal static string IO_HEADER_ALLOCATION {
            get {
                return ResourceManager.GetString("IO_HEADER_ALLOCATION", resourceCulture);
            }
        }
        internal static string IO_HEADER_AXIS {
            get {
                return ResourceManager.GetString("IO_HEADER_AXIS", resourceCulture);
            }
        }
        internal static string IO_HEADER_BIT {
            get {
                return ResourceManager.GetString("IO_HEADER_BIT", resourceCulture);
            }
        }
        internal static string IO_HEADER_BITPOSITION {
            get {
                return ResourceManager.GetString("IO_HEADER_BITPOSITION", resourceCulture);
            }
        }
        internal static string IO_HEADER_DATASIZE {
            get {
                return ResourceManager.GetString("IO_HEADER_DATASIZE", resourceCulture);
            }
        }
        internal static string IO_HEADER_FORCEDOUT {
            get {
                return ResourceManager.GetString("IO_HEADER_FORCEDOUT", resourceCulture);
            }
        }
        internal static string IO_HEADER_MONITOR {
            get {
                return ResourceManager.GetString("IO_HEADER_MONITOR", resourceCulture);
            }
        }
        internal static string IO_HEADER_NUMTRANSBYTE {
            get {
                return ResourceManager.GetString("IO_HEADER_NUMTRANSBYTE", resourceCulture);
            }
        }
        internal static string IO_HEADER_OFFSET_ADDRESS {
            get {
                return ResourceManager.GetString("IO_HEADER_OFFSET_ADDRESS", resourceCulture);
            }
        }
        internal static string IO_HEADER_OTHER_STATION {
            get {
                return ResourceManager.GetString("IO_HEADER_OTHER_STATION", resourceCulture);
            }
        }
        internal static string IO_HEADER_PINNO {
            get {
                return ResourceManager.GetString("IO_HEADER_PINNO", resourceCulture);
            }
        }
        internal static string IO_HEADER_POLARITY {
            get {
                return ResourceManager.GetString("IO_HEADER_POLARITY", resourceCulture);
            }
        }
        internal static string IO_HEADER_SERVOAREA {
            get {
                return ResourceManager.GetString("IO_HEADER_SERVOAREA", resourceCulture);
            }
        }
        internal static string IO_HEADER_STATION_ADDRESS {
            get {
                return ResourceManager.GetString("IO_HEADER_STATION_ADDRESS", resourceCulture);
            }
        }
        internal static string IO_HEADER_UNIT {
            get {
                return ResourceManager.GetString("IO_HEADER_UNIT", resourceCulture);
            }
        }
        internal static string IO_HEADER_VALUE {
            get {
                return ResourceManager.GetString("IO_HEADER_VALUE", resourceCulture);
            }
        }
        internal static string IO_INVALID {
            get {
                return ResourceManager.GetString("IO_INVALID", resourceCulture);
            }
        }
        internal static string IO_POLARITY_NORMAL_IN {
            get {
                return ResourceManager.GetString("IO_POLARITY_NORMAL_IN", resourceCulture);
            }
        }
        internal static string IO_POLARITY_NORMAL_OUT {
            get {
                return ResourceManager.GetString("IO_POLARITY_NORMAL_OUT", resourceCulture);
            }
        }
        internal static string IO_POLARITY_REVERSAL_IN {
            get {
                return ResourceManager.GetString("IO_POLARITY_REVERSAL_IN", resourceCulture);
            }
        }
        internal static string IO_POLARITY_REVERSAL_OUT {
            get {
                return ResourceManager.GetString("IO_POLARITY_REVERSAL_OUT", resourceCulture);
            }
        }
        internal static string LABEL_COMFIRM_OTHERSTATION {
            get {
                return ResourceManager.GetString("LABEL_COMFIRM_OTHERSTATION", resourceCulture);
            }
        }
        internal static string LABEL_COMFIRM_SIGNALALLOCATE {
            get {
                return ResourceManager.GetString("LABEL_COMFIRM_SIGNALALLOCATE", resourceCulture);
            }
        }
        internal static string LISTITEM1_IOSIGNAL_ALLOCATION_MODE {
            get {
                return ResourceManager.GetString("LISTITEM1_IOSIGNAL_ALLOCATION_MODE", resourceCulture);
            }
        }
        internal static string LISTITEM1_IOSIGNAL_ALLOCATION_MODE_MULTI {
            get {
                return ResourceManager.GetString("LISTITEM1_IOSIGNAL_ALLOCATION_MODE_MULTI", resourceCulture);
            }
        }
        internal static string LISTITEM2_IOSIGNAL_ALLOCATION_MODE {
            get {
                return ResourceManager.GetString("LISTITEM2_IOSIGNAL_ALLOCATION_MODE", resourceCulture);
            }
        }
        internal static string LISTITEM2_IOSIGNAL_ALLOCATION_MODE_MULTI {
            get {
                return ResourceManager.GetString("LISTITEM2_IOSIGNAL_ALLOCATION_MODE_MULTI", resourceCulture);
            }
        }
        internal static string LISTITEM2_IOSIGNAL_ALLOCATION_MODE_SGD7_CMPTBL {
            get {
                return ResourceManager.GetString("LISTITEM2_IOSIGNAL_ALLOCATION_MODE_SGD7_CMPTBL", resourceCulture);
            }
        }
        internal static string LISTITEM2_IOSIGNAL_ALLOCATION_MODE_SLII {
            get {
                return ResourceManager.GetString("LISTITEM2_IOSIGNAL_ALLOCATION_MODE_SLII", resourceCulture);
            }
        }
        internal static string MSG_COMFIRM_NUMTRANSBYTES_EDIT {
            get {
                return ResourceManager.GetString("MSG_COMFIRM_NUMTRANSBYTES_EDIT", resourceCulture);
            }
        }
        internal static string MSG_COMFIRM_STATIONADDRESS_EDIT {
            get {
                return ResourceManager.GetString("MSG_COMFIRM_STATIONADDRESS_EDIT", resourceCulture);
            }
        }
        internal static string MSG_DUPLICATE_STATIONADDRESS {
            get {
                return ResourceManager.GetString("MSG_DUPLICATE_STATIONADDRESS", resourceCulture);
            }
        }
        internal static string MSG_INPUT_NOT_GET_INFO {
            get {
                return ResourceManager.GetString("MSG_INPUT_NOT_GET_INFO", resourceCulture);
            }
        }
        internal static string MSG_IOSIGNAL_ALLOCATION_BTN1 {
            get {
                return ResourceManager.GetString("MSG_IOSIGNAL_ALLOCATION_BTN1", resourceCulture);
            }
        }
        internal static string MSG_IOSIGNAL_ALLOCATION_BTN2 {
            get {
                return ResourceManager.GetString("MSG_IOSIGNAL_ALLOCATION_BTN2", resourceCulture);
            }
        }
        internal static string MSG_IOSIGNAL_CONFIRM_BTN {
            get {
                return ResourceManager.GetString("MSG_IOSIGNAL_CONFIRM_BTN", resourceCulture);
            }
        }
        internal static string MSG_OTHARSTATION_ALLOCATION_ERR {
            get {
                return ResourceManager.GetString("MSG_OTHARSTATION_ALLOCATION_ERR", resourceCulture);
            }
        }
        internal static string MSG_OTHERATATION_FIRSTEDIT {
            get {
                return ResourceManager.GetString("MSG_OTHERATATION_FIRSTEDIT", resourceCulture);
            }
        }
        internal static string MSG_OTHERSTATION_NOT_ALLOCATE {
            get {
                return ResourceManager.GetString("MSG_OTHERSTATION_NOT_ALLOCATE", resourceCulture);
            }
        }
        internal static string MSG_OTHERSTATION_PARAM_ERROR {
            get {
                return ResourceManager.GetString("MSG_OTHERSTATION_PARAM_ERROR", resourceCulture);
            }
        }
        internal static string MSG_OUTPUT_NOT_GET_INFO {
            get {
                return ResourceManager.GetString("MSG_OUTPUT_NOT_GET_INFO", resourceCulture);
            }
        }
        internal static string MSG_OUTRANGE_STATIONADDRESS {
            get {
                return ResourceManager.GetString("MSG_OUTRANGE_STATIONADDRESS", resourceCulture);
            }
        }
        internal static string MSG_STATIONADDRESS_DUPLICATION {
            get {
                return ResourceManager.GetString("MSG_STATIONADDRESS_DUPLICATION", resourceCulture);
            }
        }
        internal static string MSG_TRANSBYTE_ADJUSTMENT {
            get {
                return ResourceManager.GetString("MSG_TRANSBYTE_ADJUSTMENT", resourceCulture);
            }
        }
        internal static string MSG1_IOSIGNAL_ALLOCATION_MODE {
            get {
                return ResourceManager.GetString("MSG1_IOSIGNAL_ALLOCATION_MODE", resourceCulture);
            }
        }
        internal static string MSG1_IOSIGNAL_ALLOCATION_SET {
            get {
                return ResourceManager.GetString("MSG1_IOSIGNAL_ALLOCATION_SET", resourceCulture);
            }
        }
        internal static string MSG2_IOSIGNAL_ALLOCATION_MODE {
            get {
                return ResourceManager.GetString("MSG2_IOSIGNAL_ALLOCATION_MODE", resourceCulture);
            }
        }
        internal static string MSG2_IOSIGNAL_ALLOCATION_SET {
            get {
                return ResourceManager.GetString("MSG2_IOSIGNAL_ALLOCATION_SET", resourceCulture);
            }
        }
        internal static string MSG4_IOSIGNAL_ALLOCATION_MODE {
            get {
                return ResourceManager.GetString("MSG4_IOSIGNAL_ALLOCATION_MODE", resourceCulture);
            }
        }
        internal static string Resources_ja {
            get {
                return ResourceManager.GetString("Resources_ja", resourceCulture);
            }
        }
        internal static string Resources_zh_Hans {
            get {
                return ResourceManager.GetString("Resources_zh_Hans", resourceCulture);
            }
        }
        internal static string TITLE_IO_INPUT_SIGNAL {
            get {
                return ResourceManager.GetString("TITLE_IO_INPUT_SIGNAL", resourceCulture);
            }
        }
        internal static string TITLE_IO_OUTPUT_SIGNAL {
            get {
                return ResourceManager.GetString("TITLE_IO_OUTPUT_SIGNAL", resourceCulture);
            }
        }
        internal static string TITLE_IOSIGNAL_ALLOCATION_MODE {
            get {
                return ResourceManager.GetString("TITLE_IOSIGNAL_ALLOCATION_MODE", resourceCulture);
            }
        }
        internal static string TITLE_IOSIGNAL_ALLOCATION_SET {
            get {
                return ResourceManager.GetString("TITLE_IOSIGNAL_ALLOCATION_SET", resourceCulture);
            }
        }
        internal static string TITLE_IOSIGNAL_COMFIRM_MSG {
            get {
                return ResourceManager.GetString("TITLE_IOSIGNAL_COMFIRM_MSG", resourceCulture);
            }
        }
        internal static string TITLE_IOSIGNAL_MSG {
            get {
                return ResourceManager.GetString("TITLE_IOSIGNAL_MSG", resourceCulture);
            }
        }
    }
}
