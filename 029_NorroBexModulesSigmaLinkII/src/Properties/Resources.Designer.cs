namespace NorroBex.Modules.SigmaLinkII.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NorroBex.Modules.SigmaLinkII.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string BTN_TEXT_DECISION {
            get {
                return ResourceManager.GetString("BTN_TEXT_DECISION", resourceCulture);
            }
        }
        
        public static string BTN_TEXT_ENCODER {
            get {
                return ResourceManager.GetString("BTN_TEXT_ENCODER", resourceCulture);
            }
        }
        
        public static string BTN_TEXT_EXE_IOS {
            get {
                return ResourceManager.GetString("BTN_TEXT_EXE_IOS", resourceCulture);
            }
        }
        
        public static string BTN_TEXT_EXECUTE {
            get {
                return ResourceManager.GetString("BTN_TEXT_EXECUTE", resourceCulture);
            }
        }
        
        public static string BTN_TEXT_NETWORK_RESET {
            get {
                return ResourceManager.GetString("BTN_TEXT_NETWORK_RESET", resourceCulture);
            }
        }
        
        public static string BTN_TEXT_SENSOR_ALLO {
            get {
                return ResourceManager.GetString("BTN_TEXT_SENSOR_ALLO", resourceCulture);
            }
        }
        
        public static string BTN_TEXT_SENSOR_SEL {
            get {
                return ResourceManager.GetString("BTN_TEXT_SENSOR_SEL", resourceCulture);
            }
        }
        
        public static string BTN_TEXT_SERVO_FLASH_WRITE {
            get {
                return ResourceManager.GetString("BTN_TEXT_SERVO_FLASH_WRITE", resourceCulture);
            }
        }
        
        public static string BTN_TEXT_SUB1_CANCEL {
            get {
                return ResourceManager.GetString("BTN_TEXT_SUB1_CANCEL", resourceCulture);
            }
        }
        
        public static string BTN_TEXT_SUB1_RESET {
            get {
                return ResourceManager.GetString("BTN_TEXT_SUB1_RESET", resourceCulture);
            }
        }
        
        public static string BTN_TEXT_SUB2_EXECUTE {
            get {
                return ResourceManager.GetString("BTN_TEXT_SUB2_EXECUTE", resourceCulture);
            }
        }
        
        public static string BTN_TEXT_SUB2_STOP {
            get {
                return ResourceManager.GetString("BTN_TEXT_SUB2_STOP", resourceCulture);
            }
        }
        
        public static string COMBO_COMMAND {
            get {
                return ResourceManager.GetString("COMBO_COMMAND", resourceCulture);
            }
        }
        
        public static string COMBO_MST_COMMAND {
            get {
                return ResourceManager.GetString("COMBO_MST_COMMAND", resourceCulture);
            }
        }
        
        public static string COMBO_MST_ENCODER {
            get {
                return ResourceManager.GetString("COMBO_MST_ENCODER", resourceCulture);
            }
        }
        
        public static string COMBO_MST_NODE {
            get {
                return ResourceManager.GetString("COMBO_MST_NODE", resourceCulture);
            }
        }
        
        public static string COMBO_MST_RESPONSE {
            get {
                return ResourceManager.GetString("COMBO_MST_RESPONSE", resourceCulture);
            }
        }
        
        public static string COMBO_NO_SENSOR {
            get {
                return ResourceManager.GetString("COMBO_NO_SENSOR", resourceCulture);
            }
        }
        
        public static string COMBO_NODE {
            get {
                return ResourceManager.GetString("COMBO_NODE", resourceCulture);
            }
        }
        
        public static string COMBO_NODE_UNKNOWN {
            get {
                return ResourceManager.GetString("COMBO_NODE_UNKNOWN", resourceCulture);
            }
        }
        
        public static string COMBO_RESPONSE {
            get {
                return ResourceManager.GetString("COMBO_RESPONSE", resourceCulture);
            }
        }
        
        public static string COMBO_SENSOR_SELECT {
            get {
                return ResourceManager.GetString("COMBO_SENSOR_SELECT", resourceCulture);
            }
        }
        
        public static string COMBO_SLII_COMMAND {
            get {
                return ResourceManager.GetString("COMBO_SLII_COMMAND", resourceCulture);
            }
        }
        
        public static string COMBO_SLII_RESPONSE {
            get {
                return ResourceManager.GetString("COMBO_SLII_RESPONSE", resourceCulture);
            }
        }
        
        public static string COMBO_SUB2_ALL_AXIS {
            get {
                return ResourceManager.GetString("COMBO_SUB2_ALL_AXIS", resourceCulture);
            }
        }
        
        public static string COMBO_UNSELECTED {
            get {
                return ResourceManager.GetString("COMBO_UNSELECTED", resourceCulture);
            }
        }
        
        public static string COMBO_UNUSED {
            get {
                return ResourceManager.GetString("COMBO_UNUSED", resourceCulture);
            }
        }
        
        public static string COMBO_VAL_NODATA {
            get {
                return ResourceManager.GetString("COMBO_VAL_NODATA", resourceCulture);
            }
        }
        
        public static string ERR_CORE_NAME_0000 {
            get {
                return ResourceManager.GetString("ERR_CORE_NAME_0000", resourceCulture);
            }
        }
        
        public static string ERR_CORE_NAME_0010 {
            get {
                return ResourceManager.GetString("ERR_CORE_NAME_0010", resourceCulture);
            }
        }
        
        public static string ERR_CORE_NAME_0011 {
            get {
                return ResourceManager.GetString("ERR_CORE_NAME_0011", resourceCulture);
            }
        }
        
        public static string ERR_CORE_NAME_0012 {
            get {
                return ResourceManager.GetString("ERR_CORE_NAME_0012", resourceCulture);
            }
        }
        
        public static string ERR_CORE_NAME_0020 {
            get {
                return ResourceManager.GetString("ERR_CORE_NAME_0020", resourceCulture);
            }
        }
        
        public static string ERR_CORE_NAME_0021 {
            get {
                return ResourceManager.GetString("ERR_CORE_NAME_0021", resourceCulture);
            }
        }
        
        public static string ERR_CORE_NAME_0030 {
            get {
                return ResourceManager.GetString("ERR_CORE_NAME_0030", resourceCulture);
            }
        }
        
        public static string ERR_CORE_NAME_0031 {
            get {
                return ResourceManager.GetString("ERR_CORE_NAME_0031", resourceCulture);
            }
        }
        
        public static string ERR_CORE_NAME_0032 {
            get {
                return ResourceManager.GetString("ERR_CORE_NAME_0032", resourceCulture);
            }
        }
        
        public static string ERR_CORE_NAME_0033 {
            get {
                return ResourceManager.GetString("ERR_CORE_NAME_0033", resourceCulture);
            }
        }
        
        public static string ERR_CORE_NAME_0040 {
            get {
                return ResourceManager.GetString("ERR_CORE_NAME_0040", resourceCulture);
            }
        }
        
        public static string ERR_CORE_NAME_0041 {
            get {
                return ResourceManager.GetString("ERR_CORE_NAME_0041", resourceCulture);
            }
        }
        
        public static string ERR_CORE_NAME_0050 {
            get {
                return ResourceManager.GetString("ERR_CORE_NAME_0050", resourceCulture);
            }
        }
        
        public static string ERR_CORE_NAME_0051 {
            get {
                return ResourceManager.GetString("ERR_CORE_NAME_0051", resourceCulture);
            }
        }
        
        public static string ERR_CORE_NAME_0060 {
            get {
                return ResourceManager.GetString("ERR_CORE_NAME_0060", resourceCulture);
            }
        }
        
        public static string ERR_CORE_NAME_0070 {
            get {
                return ResourceManager.GetString("ERR_CORE_NAME_0070", resourceCulture);
            }
        }
        
        public static string ERR_CORE_NAME_XXXX {
            get {
                return ResourceManager.GetString("ERR_CORE_NAME_XXXX", resourceCulture);
            }
        }
        
        public static string FILE_DIALOG_FILTER_CSV {
            get {
                return ResourceManager.GetString("FILE_DIALOG_FILTER_CSV", resourceCulture);
            }
        }
        
        public static string FORMAT_TYPE_00 {
            get {
                return ResourceManager.GetString("FORMAT_TYPE_00", resourceCulture);
            }
        }
        
        public static string FORMAT_TYPE_10 {
            get {
                return ResourceManager.GetString("FORMAT_TYPE_10", resourceCulture);
            }
        }
        
        public static string FORMAT_TYPE_20 {
            get {
                return ResourceManager.GetString("FORMAT_TYPE_20", resourceCulture);
            }
        }
        
        public static string FORMAT_TYPE_FF {
            get {
                return ResourceManager.GetString("FORMAT_TYPE_FF", resourceCulture);
            }
        }
        
        public static string FORMAT_TYPE_SP {
            get {
                return ResourceManager.GetString("FORMAT_TYPE_SP", resourceCulture);
            }
        }
        
        public static string FORMAT_TYPE_XX {
            get {
                return ResourceManager.GetString("FORMAT_TYPE_XX", resourceCulture);
            }
        }
        
        public static string GRID_CMD {
            get {
                return ResourceManager.GetString("GRID_CMD", resourceCulture);
            }
        }
        
        public static string GRID_CONDITION_EXE {
            get {
                return ResourceManager.GetString("GRID_CONDITION_EXE", resourceCulture);
            }
        }
        
        public static string GRID_CONDITION_EXE_ERROR {
            get {
                return ResourceManager.GetString("GRID_CONDITION_EXE_ERROR", resourceCulture);
            }
        }
        
        public static string GRID_CONDITION_SAVE {
            get {
                return ResourceManager.GetString("GRID_CONDITION_SAVE", resourceCulture);
            }
        }
        
        public static string GRID_CONDITION_SAVE_ERROR {
            get {
                return ResourceManager.GetString("GRID_CONDITION_SAVE_ERROR", resourceCulture);
            }
        }
        
        public static string GRID_FC_ENCODER {
            get {
                return ResourceManager.GetString("GRID_FC_ENCODER", resourceCulture);
            }
        }
        
        public static string GRID_RES {
            get {
                return ResourceManager.GetString("GRID_RES", resourceCulture);
            }
        }
        
        public static string GRID_SC_ENCODER {
            get {
                return ResourceManager.GetString("GRID_SC_ENCODER", resourceCulture);
            }
        }
        
        public static string GRID_SEQ_INPUT1 {
            get {
                return ResourceManager.GetString("GRID_SEQ_INPUT1", resourceCulture);
            }
        }
        
        public static string GRID_SEQ_INPUT2 {
            get {
                return ResourceManager.GetString("GRID_SEQ_INPUT2", resourceCulture);
            }
        }
        
        public static string GRID_SEQ_OUTPUT1 {
            get {
                return ResourceManager.GetString("GRID_SEQ_OUTPUT1", resourceCulture);
            }
        }
        
        public static string GRID_STATUS_ERROR {
            get {
                return ResourceManager.GetString("GRID_STATUS_ERROR", resourceCulture);
            }
        }
        
        public static string GRID_STATUS_NORMAL {
            get {
                return ResourceManager.GetString("GRID_STATUS_NORMAL", resourceCulture);
            }
        }
        
        public static string GRID_STATUS_WARNING {
            get {
                return ResourceManager.GetString("GRID_STATUS_WARNING", resourceCulture);
            }
        }
        
        public static string HEAD_TEXT_ADDRESS {
            get {
                return ResourceManager.GetString("HEAD_TEXT_ADDRESS", resourceCulture);
            }
        }
        
        public static string HEAD_TEXT_AXIS {
            get {
                return ResourceManager.GetString("HEAD_TEXT_AXIS", resourceCulture);
            }
        }
        
        public static string HEAD_TEXT_ENCODER {
            get {
                return ResourceManager.GetString("HEAD_TEXT_ENCODER", resourceCulture);
            }
        }
        
        public static string HEAD_TEXT_MASTER {
            get {
                return ResourceManager.GetString("HEAD_TEXT_MASTER", resourceCulture);
            }
        }
        
        public static string HEAD_TEXT_MODEL {
            get {
                return ResourceManager.GetString("HEAD_TEXT_MODEL", resourceCulture);
            }
        }
        
        public static string HEAD_TEXT_MST_STATUS {
            get {
                return ResourceManager.GetString("HEAD_TEXT_MST_STATUS", resourceCulture);
            }
        }
        
        public static string HEAD_TEXT_NAME {
            get {
                return ResourceManager.GetString("HEAD_TEXT_NAME", resourceCulture);
            }
        }
        
        public static string HEAD_TEXT_NODE {
            get {
                return ResourceManager.GetString("HEAD_TEXT_NODE", resourceCulture);
            }
        }
        
        public static string HEAD_TEXT_NODE_SEL {
            get {
                return ResourceManager.GetString("HEAD_TEXT_NODE_SEL", resourceCulture);
            }
        }
        
        public static string HEAD_TEXT_PARAMETER {
            get {
                return ResourceManager.GetString("HEAD_TEXT_PARAMETER", resourceCulture);
            }
        }
        
        public static string HEAD_TEXT_POWER_CONSUMPTION {
            get {
                return ResourceManager.GetString("HEAD_TEXT_POWER_CONSUMPTION", resourceCulture);
            }
        }
        
        public static string HEAD_TEXT_PRODUCT_VER {
            get {
                return ResourceManager.GetString("HEAD_TEXT_PRODUCT_VER", resourceCulture);
            }
        }
        
        public static string HEAD_TEXT_SENSOR {
            get {
                return ResourceManager.GetString("HEAD_TEXT_SENSOR", resourceCulture);
            }
        }
        
        public static string HEAD_TEXT_SENSOR_CMD {
            get {
                return ResourceManager.GetString("HEAD_TEXT_SENSOR_CMD", resourceCulture);
            }
        }
        
        public static string HEAD_TEXT_SENSOR_NO {
            get {
                return ResourceManager.GetString("HEAD_TEXT_SENSOR_NO", resourceCulture);
            }
        }
        
        public static string HEAD_TEXT_SENSOR_RES {
            get {
                return ResourceManager.GetString("HEAD_TEXT_SENSOR_RES", resourceCulture);
            }
        }
        
        public static string HEAD_TEXT_SERIAL_NO {
            get {
                return ResourceManager.GetString("HEAD_TEXT_SERIAL_NO", resourceCulture);
            }
        }
        
        public static string HEAD_TEXT_SETTINGS {
            get {
                return ResourceManager.GetString("HEAD_TEXT_SETTINGS", resourceCulture);
            }
        }
        
        public static string HEAD_TEXT_STATUS {
            get {
                return ResourceManager.GetString("HEAD_TEXT_STATUS", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_CMD_DATA {
            get {
                return ResourceManager.GetString("LBL_TEXT_CMD_DATA", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_DATA_SELECT {
            get {
                return ResourceManager.GetString("LBL_TEXT_DATA_SELECT", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_ENCODER {
            get {
                return ResourceManager.GetString("LBL_TEXT_ENCODER", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_EXECUTE {
            get {
                return ResourceManager.GetString("LBL_TEXT_EXECUTE", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_FC_ENCODER {
            get {
                return ResourceManager.GetString("LBL_TEXT_FC_ENCODER", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_IO_SIGNAL {
            get {
                return ResourceManager.GetString("LBL_TEXT_IO_SIGNAL", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_MASTER {
            get {
                return ResourceManager.GetString("LBL_TEXT_MASTER", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_MASTER1 {
            get {
                return ResourceManager.GetString("LBL_TEXT_MASTER1", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_MASTER2 {
            get {
                return ResourceManager.GetString("LBL_TEXT_MASTER2", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_NETWORK_RESET {
            get {
                return ResourceManager.GetString("LBL_TEXT_NETWORK_RESET", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_NOT_SET {
            get {
                return ResourceManager.GetString("LBL_TEXT_NOT_SET", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_PRODUCT_INFO {
            get {
                return ResourceManager.GetString("LBL_TEXT_PRODUCT_INFO", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_RES_DATA {
            get {
                return ResourceManager.GetString("LBL_TEXT_RES_DATA", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_SC_ENCODER {
            get {
                return ResourceManager.GetString("LBL_TEXT_SC_ENCODER", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_SELF_CONFIGURATION {
            get {
                return ResourceManager.GetString("LBL_TEXT_SELF_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_SENSOR_ALLO {
            get {
                return ResourceManager.GetString("LBL_TEXT_SENSOR_ALLO", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_SENSOR_SEL {
            get {
                return ResourceManager.GetString("LBL_TEXT_SENSOR_SEL", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_SEQ_INPUT {
            get {
                return ResourceManager.GetString("LBL_TEXT_SEQ_INPUT", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_SEQ_OUTPUT {
            get {
                return ResourceManager.GetString("LBL_TEXT_SEQ_OUTPUT", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_SEQ_SET {
            get {
                return ResourceManager.GetString("LBL_TEXT_SEQ_SET", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_SERVO_FLASH_WRITE {
            get {
                return ResourceManager.GetString("LBL_TEXT_SERVO_FLASH_WRITE", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_SUB1_MESSAGE1 {
            get {
                return ResourceManager.GetString("LBL_TEXT_SUB1_MESSAGE1", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_SUB1_MESSAGE2 {
            get {
                return ResourceManager.GetString("LBL_TEXT_SUB1_MESSAGE2", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_SUB1_WARNING {
            get {
                return ResourceManager.GetString("LBL_TEXT_SUB1_WARNING", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_SUB2_MESSAGE1 {
            get {
                return ResourceManager.GetString("LBL_TEXT_SUB2_MESSAGE1", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_SUB2_MESSAGE2 {
            get {
                return ResourceManager.GetString("LBL_TEXT_SUB2_MESSAGE2", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_SUB2_MESSAGE3 {
            get {
                return ResourceManager.GetString("LBL_TEXT_SUB2_MESSAGE3", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_SUB2_MESSAGE4 {
            get {
                return ResourceManager.GetString("LBL_TEXT_SUB2_MESSAGE4", resourceCulture);
            }
        }
        
        public static string LBL_TEXT_SUB2_MESSAGE5 {
            get {
                return ResourceManager.GetString("LBL_TEXT_SUB2_MESSAGE5", resourceCulture);
            }
        }
        
        public static string MENU_TEXT_COM_SET {
            get {
                return ResourceManager.GetString("MENU_TEXT_COM_SET", resourceCulture);
            }
        }
        
        public static string MENU_TEXT_ENCODER_ALLO {
            get {
                return ResourceManager.GetString("MENU_TEXT_ENCODER_ALLO", resourceCulture);
            }
        }
        
        public static string MENU_TEXT_IO_SIGNAL {
            get {
                return ResourceManager.GetString("MENU_TEXT_IO_SIGNAL", resourceCulture);
            }
        }
        
        public static string MENU_TEXT_SENSOR_ALLO {
            get {
                return ResourceManager.GetString("MENU_TEXT_SENSOR_ALLO", resourceCulture);
            }
        }
        
        public static string MENU_TEXT_SENSOR_SEL {
            get {
                return ResourceManager.GetString("MENU_TEXT_SENSOR_SEL", resourceCulture);
            }
        }
        
        public static string MSG_ALARM_BOOSTERUNIT_NOT_CONNECT {
            get {
                return ResourceManager.GetString("MSG_ALARM_BOOSTERUNIT_NOT_CONNECT", resourceCulture);
            }
        }
        
        public static string MSG_COMP_EXECUTE {
            get {
                return ResourceManager.GetString("MSG_COMP_EXECUTE", resourceCulture);
            }
        }
        
        public static string MSG_COMP_PRM_CHANGE_RESET {
            get {
                return ResourceManager.GetString("MSG_COMP_PRM_CHANGE_RESET", resourceCulture);
            }
        }
        
        public static string MSG_COMP_RESET {
            get {
                return ResourceManager.GetString("MSG_COMP_RESET", resourceCulture);
            }
        }
        
        public static string MSG_COMP_SENSOR_ALLO {
            get {
                return ResourceManager.GetString("MSG_COMP_SENSOR_ALLO", resourceCulture);
            }
        }
        
        public static string MSG_COMP_SENSOR_ALLO_RESET {
            get {
                return ResourceManager.GetString("MSG_COMP_SENSOR_ALLO_RESET", resourceCulture);
            }
        }
        
        public static string MSG_COMP_SENSOR_SEL {
            get {
                return ResourceManager.GetString("MSG_COMP_SENSOR_SEL", resourceCulture);
            }
        }
        
        public static string MSG_COMP_SENSOR_SEL_RESET {
            get {
                return ResourceManager.GetString("MSG_COMP_SENSOR_SEL_RESET", resourceCulture);
            }
        }
        
        public static string MSG_COMP_SERVO_FLASH_WRITE {
            get {
                return ResourceManager.GetString("MSG_COMP_SERVO_FLASH_WRITE", resourceCulture);
            }
        }
        
        public static string MSG_COMP_WRITE_ENCODER {
            get {
                return ResourceManager.GetString("MSG_COMP_WRITE_ENCODER", resourceCulture);
            }
        }
        
        public static string MSG_COMP_WRITE_ENCODER_RESET {
            get {
                return ResourceManager.GetString("MSG_COMP_WRITE_ENCODER_RESET", resourceCulture);
            }
        }
        
        public static string MSG_CONFI_EXECUTE {
            get {
                return ResourceManager.GetString("MSG_CONFI_EXECUTE", resourceCulture);
            }
        }
        
        public static string MSG_CONFI_SENSOR_ALLO {
            get {
                return ResourceManager.GetString("MSG_CONFI_SENSOR_ALLO", resourceCulture);
            }
        }
        
        public static string MSG_CONFI_SENSOR_SEL {
            get {
                return ResourceManager.GetString("MSG_CONFI_SENSOR_SEL", resourceCulture);
            }
        }
        
        public static string MSG_CONFI_SEQ_DECISION {
            get {
                return ResourceManager.GetString("MSG_CONFI_SEQ_DECISION", resourceCulture);
            }
        }
        
        public static string MSG_CONFI_SERVO_FLASH_WRITE {
            get {
                return ResourceManager.GetString("MSG_CONFI_SERVO_FLASH_WRITE", resourceCulture);
            }
        }
        
        public static string MSG_CONFI_WRITE_ENCODER {
            get {
                return ResourceManager.GetString("MSG_CONFI_WRITE_ENCODER", resourceCulture);
            }
        }
        
        public static string MSG_ERR_EXECUTE {
            get {
                return ResourceManager.GetString("MSG_ERR_EXECUTE", resourceCulture);
            }
        }
        
        public static string MSG_ERR_PRM_CHANGE {
            get {
                return ResourceManager.GetString("MSG_ERR_PRM_CHANGE", resourceCulture);
            }
        }
        
        public static string MSG_ERR_RESET {
            get {
                return ResourceManager.GetString("MSG_ERR_RESET", resourceCulture);
            }
        }
        
        public static string MSG_ERR_SENSOR_ALLO {
            get {
                return ResourceManager.GetString("MSG_ERR_SENSOR_ALLO", resourceCulture);
            }
        }
        
        public static string MSG_ERR_SENSOR_SEL {
            get {
                return ResourceManager.GetString("MSG_ERR_SENSOR_SEL", resourceCulture);
            }
        }
        
        public static string MSG_ERR_SEQ_DECISION {
            get {
                return ResourceManager.GetString("MSG_ERR_SEQ_DECISION", resourceCulture);
            }
        }
        
        public static string MSG_ERR_SERVO_FLASH_WRITE {
            get {
                return ResourceManager.GetString("MSG_ERR_SERVO_FLASH_WRITE", resourceCulture);
            }
        }
        
        public static string MSG_ERR_STARTUP {
            get {
                return ResourceManager.GetString("MSG_ERR_STARTUP", resourceCulture);
            }
        }
        
        public static string MSG_ERR_WRITE_ENCODER {
            get {
                return ResourceManager.GetString("MSG_ERR_WRITE_ENCODER", resourceCulture);
            }
        }
        
        public static string MSG_ETC_MODIFY_CANCEL {
            get {
                return ResourceManager.GetString("MSG_ETC_MODIFY_CANCEL", resourceCulture);
            }
        }
        
        public static string MSG_INFEAS_EXECUTE {
            get {
                return ResourceManager.GetString("MSG_INFEAS_EXECUTE", resourceCulture);
            }
        }
        
        public static string MSG_INFEAS_PRM_CHANGE {
            get {
                return ResourceManager.GetString("MSG_INFEAS_PRM_CHANGE", resourceCulture);
            }
        }
        
        public static string MSG_INFEAS_RESET {
            get {
                return ResourceManager.GetString("MSG_INFEAS_RESET", resourceCulture);
            }
        }
        
        public static string MSG_INFEAS_SENSOR_ALLO {
            get {
                return ResourceManager.GetString("MSG_INFEAS_SENSOR_ALLO", resourceCulture);
            }
        }
        
        public static string MSG_INFEAS_SENSOR_SEL {
            get {
                return ResourceManager.GetString("MSG_INFEAS_SENSOR_SEL", resourceCulture);
            }
        }
        
        public static string MSG_INFEAS_SERVO_FLASH_WRITE {
            get {
                return ResourceManager.GetString("MSG_INFEAS_SERVO_FLASH_WRITE", resourceCulture);
            }
        }
        
        public static string MSG_INFEAS_WRITE_ENCODER {
            get {
                return ResourceManager.GetString("MSG_INFEAS_WRITE_ENCODER", resourceCulture);
            }
        }
        
        public static string PARAMETER_8010H {
            get {
                return ResourceManager.GetString("PARAMETER_8010H", resourceCulture);
            }
        }
        
        public static string PARAMETER_8030H {
            get {
                return ResourceManager.GetString("PARAMETER_8030H", resourceCulture);
            }
        }
        
        public static string PARAMETER_8120H {
            get {
                return ResourceManager.GetString("PARAMETER_8120H", resourceCulture);
            }
        }
        
        public static string PARAMETER_8122H {
            get {
                return ResourceManager.GetString("PARAMETER_8122H", resourceCulture);
            }
        }
        
        public static string PARAMETER_8130H {
            get {
                return ResourceManager.GetString("PARAMETER_8130H", resourceCulture);
            }
        }
        
        public static string PARAMETER_9020H {
            get {
                return ResourceManager.GetString("PARAMETER_9020H", resourceCulture);
            }
        }
        
        public static string PARAMETER_9120H {
            get {
                return ResourceManager.GetString("PARAMETER_9120H", resourceCulture);
            }
        }
        
        public static string PARAMETER_9220H {
            get {
                return ResourceManager.GetString("PARAMETER_9220H", resourceCulture);
            }
        }
        
        public static string PARAMETER_9320H {
            get {
                return ResourceManager.GetString("PARAMETER_9320H", resourceCulture);
            }
        }
        
        public static string PARAMETER_XXXXH {
            get {
                return ResourceManager.GetString("PARAMETER_XXXXH", resourceCulture);
            }
        }
        
        public static string POWER_HYPHEN {
            get {
                return ResourceManager.GetString("POWER_HYPHEN", resourceCulture);
            }
        }
        
        public static string TITLE_MAIN {
            get {
                return ResourceManager.GetString("TITLE_MAIN", resourceCulture);
            }
        }
        
        public static string TITLE_SUB1 {
            get {
                return ResourceManager.GetString("TITLE_SUB1", resourceCulture);
            }
        }
        
        public static string TITLE_SUB2 {
            get {
                return ResourceManager.GetString("TITLE_SUB2", resourceCulture);
            }
        }
        
        public static string TITLEAREA_DEVICE {
            get {
                return ResourceManager.GetString("TITLEAREA_DEVICE", resourceCulture);
            }
        }
        
        public static string TITLEAREA_DEVICEPARAM {
            get {
                return ResourceManager.GetString("TITLEAREA_DEVICEPARAM", resourceCulture);
            }
        }
        
        public static string TITLEAREA_IOSIGNAL {
            get {
                return ResourceManager.GetString("TITLEAREA_IOSIGNAL", resourceCulture);
            }
        }
        
        public static string TITLEAREA_LINKIIDATA {
            get {
                return ResourceManager.GetString("TITLEAREA_LINKIIDATA", resourceCulture);
            }
        }
        
        public static string TITLEAREA_SERVO {
            get {
                return ResourceManager.GetString("TITLEAREA_SERVO", resourceCulture);
            }
        }
        
        public static string TITLEAREA_SIO {
            get {
                return ResourceManager.GetString("TITLEAREA_SIO", resourceCulture);
            }
        }
    }
}
