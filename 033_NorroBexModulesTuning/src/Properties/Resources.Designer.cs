namespace NorroBex.Modules.Tuning.Properties {
    using System;
    
    
    /// <summary>
    ///  リソースの検索などを行う、厳密に型指定されたリソース クラス。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder によって自動生成されました
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///  このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NorroBex.Modules.Tuning.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///  厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///  現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string BTN_ADD {
            get {
                return ResourceManager.GetString("BTN_ADD", resourceCulture);
            }
        }
        
        internal static string BTN_AJUST_START {
            get {
                return ResourceManager.GetString("BTN_AJUST_START", resourceCulture);
            }
        }
        
        internal static string BTN_APPLY {
            get {
                return ResourceManager.GetString("BTN_APPLY", resourceCulture);
            }
        }
        
        internal static string BTN_AUTO_AJUST {
            get {
                return ResourceManager.GetString("BTN_AUTO_AJUST", resourceCulture);
            }
        }
        
        internal static string BTN_CANCEL {
            get {
                return ResourceManager.GetString("BTN_CANCEL", resourceCulture);
            }
        }
        
        internal static string BTN_CLOSE_DETAIL {
            get {
                return ResourceManager.GetString("BTN_CLOSE_DETAIL", resourceCulture);
            }
        }
        
        internal static string BTN_CUSTOM {
            get {
                return ResourceManager.GetString("BTN_CUSTOM", resourceCulture);
            }
        }
        
        internal static string BTN_CUSTUM_GAINSW {
            get {
                return ResourceManager.GetString("BTN_CUSTUM_GAINSW", resourceCulture);
            }
        }
        
        internal static string BTN_CUSTUM_ONEPARA {
            get {
                return ResourceManager.GetString("BTN_CUSTUM_ONEPARA", resourceCulture);
            }
        }
        
        internal static string BTN_DELETE {
            get {
                return ResourceManager.GetString("BTN_DELETE", resourceCulture);
            }
        }
        
        internal static string BTN_DETAIL {
            get {
                return ResourceManager.GetString("BTN_DETAIL", resourceCulture);
            }
        }
        
        internal static string BTN_END {
            get {
                return ResourceManager.GetString("BTN_END", resourceCulture);
            }
        }
        
        internal static string BTN_ESTIMATE {
            get {
                return ResourceManager.GetString("BTN_ESTIMATE", resourceCulture);
            }
        }
        
        internal static string BTN_ESTIMATE_REFLECT {
            get {
                return ResourceManager.GetString("BTN_ESTIMATE_REFLECT", resourceCulture);
            }
        }
        
        internal static string BTN_EXIT {
            get {
                return ResourceManager.GetString("BTN_EXIT", resourceCulture);
            }
        }
        
        internal static string BTN_FORMARD {
            get {
                return ResourceManager.GetString("BTN_FORMARD", resourceCulture);
            }
        }
        
        internal static string BTN_NEXT {
            get {
                return ResourceManager.GetString("BTN_NEXT", resourceCulture);
            }
        }
        
        internal static string BTN_NOTE {
            get {
                return ResourceManager.GetString("BTN_NOTE", resourceCulture);
            }
        }
        
        internal static string BTN_OPERATE_CONDITION {
            get {
                return ResourceManager.GetString("BTN_OPERATE_CONDITION", resourceCulture);
            }
        }
        
        internal static string BTN_PAUSE {
            get {
                return ResourceManager.GetString("BTN_PAUSE", resourceCulture);
            }
        }
        
        internal static string BTN_REVERT_DEFAULT {
            get {
                return ResourceManager.GetString("BTN_REVERT_DEFAULT", resourceCulture);
            }
        }
        
        internal static string BTN_SAME_ADD {
            get {
                return ResourceManager.GetString("BTN_SAME_ADD", resourceCulture);
            }
        }
        
        internal static string BTN_SERVO_OFF {
            get {
                return ResourceManager.GetString("BTN_SERVO_OFF", resourceCulture);
            }
        }
        
        internal static string BTN_SERVO_ON {
            get {
                return ResourceManager.GetString("BTN_SERVO_ON", resourceCulture);
            }
        }
        
        internal static string BTN_START {
            get {
                return ResourceManager.GetString("BTN_START", resourceCulture);
            }
        }
        
        internal static string BTN_START_PRGJOG {
            get {
                return ResourceManager.GetString("BTN_START_PRGJOG", resourceCulture);
            }
        }
        
        internal static string BTN_START_WARNING {
            get {
                return ResourceManager.GetString("BTN_START_WARNING", resourceCulture);
            }
        }
        
        internal static string BTN_STOP_WARNING {
            get {
                return ResourceManager.GetString("BTN_STOP_WARNING", resourceCulture);
            }
        }
        
        internal static string BTN_UPDATE_IMAGE {
            get {
                return ResourceManager.GetString("BTN_UPDATE_IMAGE", resourceCulture);
            }
        }
        
        internal static string COL_AFTER_VALUE {
            get {
                return ResourceManager.GetString("COL_AFTER_VALUE", resourceCulture);
            }
        }
        
        internal static string COL_BEFORE_VALUE {
            get {
                return ResourceManager.GetString("COL_BEFORE_VALUE", resourceCulture);
            }
        }
        
        internal static string COL_NIBBLE_ID {
            get {
                return ResourceManager.GetString("COL_NIBBLE_ID", resourceCulture);
            }
        }
        
        internal static string COL_PARAM_ID {
            get {
                return ResourceManager.GetString("COL_PARAM_ID", resourceCulture);
            }
        }
        
        internal static string DN_AJUSTCORRECT_N1 {
            get {
                return ResourceManager.GetString("DN_AJUSTCORRECT_N1", resourceCulture);
            }
        }
        
        internal static string DN_AJUSTCORRECT_N2 {
            get {
                return ResourceManager.GetString("DN_AJUSTCORRECT_N2", resourceCulture);
            }
        }
        
        internal static string DN_AJUSTCORRECT_T1 {
            get {
                return ResourceManager.GetString("DN_AJUSTCORRECT_T1", resourceCulture);
            }
        }
        
        internal static string DN_AJUSTCORRECT_T2 {
            get {
                return ResourceManager.GetString("DN_AJUSTCORRECT_T2", resourceCulture);
            }
        }
        
        internal static string DN_BTN_AJUSTCORRECT {
            get {
                return ResourceManager.GetString("DN_BTN_AJUSTCORRECT", resourceCulture);
            }
        }
        
        internal static string DN_HEAD_NOTE {
            get {
                return ResourceManager.GetString("DN_HEAD_NOTE", resourceCulture);
            }
        }
        
        internal static string DN_ICON_TITLE_CAUTION {
            get {
                return ResourceManager.GetString("DN_ICON_TITLE_CAUTION", resourceCulture);
            }
        }
        
        internal static string DN_ICON_TITLE_DANGER {
            get {
                return ResourceManager.GetString("DN_ICON_TITLE_DANGER", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_AAWITH_N1 {
            get {
                return ResourceManager.GetString("DN_NOTE_AAWITH_N1", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_AAWITH_N2 {
            get {
                return ResourceManager.GetString("DN_NOTE_AAWITH_N2", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_AAWITH_T1 {
            get {
                return ResourceManager.GetString("DN_NOTE_AAWITH_T1", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_AAWITH_T2 {
            get {
                return ResourceManager.GetString("DN_NOTE_AAWITH_T2", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_AAWITHOUT_N1 {
            get {
                return ResourceManager.GetString("DN_NOTE_AAWITHOUT_N1", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_AAWITHOUT_N2 {
            get {
                return ResourceManager.GetString("DN_NOTE_AAWITHOUT_N2", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_AAWITHOUT_T1 {
            get {
                return ResourceManager.GetString("DN_NOTE_AAWITHOUT_T1", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_AAWITHOUT_T2 {
            get {
                return ResourceManager.GetString("DN_NOTE_AAWITHOUT_T2", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_PRECAUTION {
            get {
                return ResourceManager.GetString("DN_NOTE_PRECAUTION", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_PRECAUTION_N1 {
            get {
                return ResourceManager.GetString("DN_NOTE_PRECAUTION_N1", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_PRECAUTION_T1 {
            get {
                return ResourceManager.GetString("DN_NOTE_PRECAUTION_T1", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_START_H1 {
            get {
                return ResourceManager.GetString("DN_NOTE_START_H1", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_START_H5 {
            get {
                return ResourceManager.GetString("DN_NOTE_START_H5", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_START_HEAD {
            get {
                return ResourceManager.GetString("DN_NOTE_START_HEAD", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_START_N1 {
            get {
                return ResourceManager.GetString("DN_NOTE_START_N1", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_START_N2 {
            get {
                return ResourceManager.GetString("DN_NOTE_START_N2", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_START_N3 {
            get {
                return ResourceManager.GetString("DN_NOTE_START_N3", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_START_N4 {
            get {
                return ResourceManager.GetString("DN_NOTE_START_N4", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_START_N5 {
            get {
                return ResourceManager.GetString("DN_NOTE_START_N5", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_START_N6 {
            get {
                return ResourceManager.GetString("DN_NOTE_START_N6", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_START_N7 {
            get {
                return ResourceManager.GetString("DN_NOTE_START_N7", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_START_T1 {
            get {
                return ResourceManager.GetString("DN_NOTE_START_T1", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_START_T2 {
            get {
                return ResourceManager.GetString("DN_NOTE_START_T2", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_START_T3 {
            get {
                return ResourceManager.GetString("DN_NOTE_START_T3", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_START_T4 {
            get {
                return ResourceManager.GetString("DN_NOTE_START_T4", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_START_T5 {
            get {
                return ResourceManager.GetString("DN_NOTE_START_T5", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_START_T6 {
            get {
                return ResourceManager.GetString("DN_NOTE_START_T6", resourceCulture);
            }
        }
        
        internal static string DN_NOTE_START_T7 {
            get {
                return ResourceManager.GetString("DN_NOTE_START_T7", resourceCulture);
            }
        }
        
        internal static string END_MOTION_DIPRESULT {
            get {
                return ResourceManager.GetString("END_MOTION_DIPRESULT", resourceCulture);
            }
        }
        
        internal static string END_MOTION_NEXT {
            get {
                return ResourceManager.GetString("END_MOTION_NEXT", resourceCulture);
            }
        }
        
        internal static string FILE_DIALOG_FILTER_AUTO_WITHOUT {
            get {
                return ResourceManager.GetString("FILE_DIALOG_FILTER_AUTO_WITHOUT", resourceCulture);
            }
        }
        
        internal static string LABEL_ACCELE_TIME {
            get {
                return ResourceManager.GetString("LABEL_ACCELE_TIME", resourceCulture);
            }
        }
        
        internal static string LABEL_ADJUST_RESULT {
            get {
                return ResourceManager.GetString("LABEL_ADJUST_RESULT", resourceCulture);
            }
        }
        
        internal static string LABEL_AJUST_MARGIN {
            get {
                return ResourceManager.GetString("LABEL_AJUST_MARGIN", resourceCulture);
            }
        }
        
        internal static string LABEL_BASIC_SETTING {
            get {
                return ResourceManager.GetString("LABEL_BASIC_SETTING", resourceCulture);
            }
        }
        
        internal static string LABEL_BRACKET_BACK {
            get {
                return ResourceManager.GetString("LABEL_BRACKET_BACK", resourceCulture);
            }
        }
        
        internal static string LABEL_BRACKET_PRE {
            get {
                return ResourceManager.GetString("LABEL_BRACKET_PRE", resourceCulture);
            }
        }
        
        internal static string LABEL_CHANGE_PARAM {
            get {
                return ResourceManager.GetString("LABEL_CHANGE_PARAM", resourceCulture);
            }
        }
        
        internal static string LABEL_CHANGEPARAM_DETAIL {
            get {
                return ResourceManager.GetString("LABEL_CHANGEPARAM_DETAIL", resourceCulture);
            }
        }
        
        internal static string LABEL_CHANGEPARAM_GRP_CHANGE {
            get {
                return ResourceManager.GetString("LABEL_CHANGEPARAM_GRP_CHANGE", resourceCulture);
            }
        }
        
        internal static string LABEL_CHANGEPARAM_GRP_NOW {
            get {
                return ResourceManager.GetString("LABEL_CHANGEPARAM_GRP_NOW", resourceCulture);
            }
        }
        
        internal static string LABEL_CHANGEPARAM_HEADER {
            get {
                return ResourceManager.GetString("LABEL_CHANGEPARAM_HEADER", resourceCulture);
            }
        }
        
        internal static string LABEL_CHANGEPARAM_NIBTITLE {
            get {
                return ResourceManager.GetString("LABEL_CHANGEPARAM_NIBTITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_CHANGEPARAM_RDO_NG {
            get {
                return ResourceManager.GetString("LABEL_CHANGEPARAM_RDO_NG", resourceCulture);
            }
        }
        
        internal static string LABEL_CHANGEPARAM_RDO_OK {
            get {
                return ResourceManager.GetString("LABEL_CHANGEPARAM_RDO_OK", resourceCulture);
            }
        }
        
        internal static string LABEL_CNT_CMT {
            get {
                return ResourceManager.GetString("LABEL_CNT_CMT", resourceCulture);
            }
        }
        
        internal static string LABEL_COIN_INIT {
            get {
                return ResourceManager.GetString("LABEL_COIN_INIT", resourceCulture);
            }
        }
        
        internal static string LABEL_COIN_OUTPUT_ANY {
            get {
                return ResourceManager.GetString("LABEL_COIN_OUTPUT_ANY", resourceCulture);
            }
        }
        
        internal static string LABEL_COIN_OUTPUT_ERROR {
            get {
                return ResourceManager.GetString("LABEL_COIN_OUTPUT_ERROR", resourceCulture);
            }
        }
        
        internal static string LABEL_COIN_OUTPUT_WARNING {
            get {
                return ResourceManager.GetString("LABEL_COIN_OUTPUT_WARNING", resourceCulture);
            }
        }
        
        internal static string LABEL_COIN_PROCESS {
            get {
                return ResourceManager.GetString("LABEL_COIN_PROCESS", resourceCulture);
            }
        }
        
        internal static string LABEL_COIN_WAIT {
            get {
                return ResourceManager.GetString("LABEL_COIN_WAIT", resourceCulture);
            }
        }
        
        internal static string LABEL_COLON {
            get {
                return ResourceManager.GetString("LABEL_COLON", resourceCulture);
            }
        }
        
        internal static string LABEL_COMM_TYPE {
            get {
                return ResourceManager.GetString("LABEL_COMM_TYPE", resourceCulture);
            }
        }
        
        internal static string LABEL_CONFIG_RANGE {
            get {
                return ResourceManager.GetString("LABEL_CONFIG_RANGE", resourceCulture);
            }
        }
        
        internal static string LABEL_DIRVE_PATARN {
            get {
                return ResourceManager.GetString("LABEL_DIRVE_PATARN", resourceCulture);
            }
        }
        
        internal static string LABEL_EQUAL {
            get {
                return ResourceManager.GetString("LABEL_EQUAL", resourceCulture);
            }
        }
        
        internal static string LABEL_ESTIMATE_GAIN {
            get {
                return ResourceManager.GetString("LABEL_ESTIMATE_GAIN", resourceCulture);
            }
        }
        
        internal static string LABEL_EXEC_VIB {
            get {
                return ResourceManager.GetString("LABEL_EXEC_VIB", resourceCulture);
            }
        }
        
        internal static string LABEL_EXTENDED_CONTROL {
            get {
                return ResourceManager.GetString("LABEL_EXTENDED_CONTROL", resourceCulture);
            }
        }
        
        internal static string LABEL_FEEDBACK_LIMIT {
            get {
                return ResourceManager.GetString("LABEL_FEEDBACK_LIMIT", resourceCulture);
            }
        }
        
        internal static string LABEL_FEEDBACK_NOW {
            get {
                return ResourceManager.GetString("LABEL_FEEDBACK_NOW", resourceCulture);
            }
        }
        
        internal static string LABEL_FEEDDFORWARD_LEVEL {
            get {
                return ResourceManager.GetString("LABEL_FEEDDFORWARD_LEVEL", resourceCulture);
            }
        }
        
        internal static string LABEL_GAIN_DESIGNATION {
            get {
                return ResourceManager.GetString("LABEL_GAIN_DESIGNATION", resourceCulture);
            }
        }
        
        internal static string LABEL_GAIN_LIMIT {
            get {
                return ResourceManager.GetString("LABEL_GAIN_LIMIT", resourceCulture);
            }
        }
        
        internal static string LABEL_GRID_NAME {
            get {
                return ResourceManager.GetString("LABEL_GRID_NAME", resourceCulture);
            }
        }
        
        internal static string LABEL_GRID_NO {
            get {
                return ResourceManager.GetString("LABEL_GRID_NO", resourceCulture);
            }
        }
        
        internal static string LABEL_GRID_UNIT {
            get {
                return ResourceManager.GetString("LABEL_GRID_UNIT", resourceCulture);
            }
        }
        
        internal static string LABEL_GRID_VALUE {
            get {
                return ResourceManager.GetString("LABEL_GRID_VALUE", resourceCulture);
            }
        }
        
        internal static string LABEL_GRID_VALUE_CHANGE {
            get {
                return ResourceManager.GetString("LABEL_GRID_VALUE_CHANGE", resourceCulture);
            }
        }
        
        internal static string LABEL_GRP_SV_OPERATION {
            get {
                return ResourceManager.GetString("LABEL_GRP_SV_OPERATION", resourceCulture);
            }
        }
        
        internal static string LABEL_GRP_SV_TUNING {
            get {
                return ResourceManager.GetString("LABEL_GRP_SV_TUNING", resourceCulture);
            }
        }
        
        internal static string LABEL_HYPHEN {
            get {
                return ResourceManager.GetString("LABEL_HYPHEN", resourceCulture);
            }
        }
        
        internal static string LABEL_HZ {
            get {
                return ResourceManager.GetString("LABEL_HZ", resourceCulture);
            }
        }
        
        internal static string LABEL_INERTIAEDIT_HEADER {
            get {
                return ResourceManager.GetString("LABEL_INERTIAEDIT_HEADER", resourceCulture);
            }
        }
        
        internal static string LABEL_IP_CONTROL {
            get {
                return ResourceManager.GetString("LABEL_IP_CONTROL", resourceCulture);
            }
        }
        
        internal static string LABEL_IP_DESIGNATION {
            get {
                return ResourceManager.GetString("LABEL_IP_DESIGNATION", resourceCulture);
            }
        }
        
        internal static string LABEL_LED_NOTCH {
            get {
                return ResourceManager.GetString("LABEL_LED_NOTCH", resourceCulture);
            }
        }
        
        internal static string LABEL_LED_VIB_ATYPE {
            get {
                return ResourceManager.GetString("LABEL_LED_VIB_ATYPE", resourceCulture);
            }
        }
        
        internal static string LABEL_LED_VIB_CTRL {
            get {
                return ResourceManager.GetString("LABEL_LED_VIB_CTRL", resourceCulture);
            }
        }
        
        internal static string LABEL_LINEAR_UNIT {
            get {
                return ResourceManager.GetString("LABEL_LINEAR_UNIT", resourceCulture);
            }
        }
        
        internal static string LABEL_LOAD_CONTROL {
            get {
                return ResourceManager.GetString("LABEL_LOAD_CONTROL", resourceCulture);
            }
        }
        
        internal static string LABEL_LOAD_DESIGNATION {
            get {
                return ResourceManager.GetString("LABEL_LOAD_DESIGNATION", resourceCulture);
            }
        }
        
        internal static string LABEL_MARGIN_DESIGNATION {
            get {
                return ResourceManager.GetString("LABEL_MARGIN_DESIGNATION", resourceCulture);
            }
        }
        
        internal static string LABEL_MOVE_LENGTH {
            get {
                return ResourceManager.GetString("LABEL_MOVE_LENGTH", resourceCulture);
            }
        }
        
        internal static string LABEL_MOVE_SPEED {
            get {
                return ResourceManager.GetString("LABEL_MOVE_SPEED", resourceCulture);
            }
        }
        
        internal static string LABEL_MULTIPLIC {
            get {
                return ResourceManager.GetString("LABEL_MULTIPLIC", resourceCulture);
            }
        }
        
        internal static string LABEL_NUM_MOVEMENTS {
            get {
                return ResourceManager.GetString("LABEL_NUM_MOVEMENTS", resourceCulture);
            }
        }
        
        internal static string LABEL_OPERATE_CONDITION {
            get {
                return ResourceManager.GetString("LABEL_OPERATE_CONDITION", resourceCulture);
            }
        }
        
        internal static string LABEL_OVERSHOOT {
            get {
                return ResourceManager.GetString("LABEL_OVERSHOOT", resourceCulture);
            }
        }
        
        internal static string LABEL_OVERSHOOT_DESIGNATION {
            get {
                return ResourceManager.GetString("LABEL_OVERSHOOT_DESIGNATION", resourceCulture);
            }
        }
        
        internal static string LABEL_OVERSHOOT_TOLERANCE {
            get {
                return ResourceManager.GetString("LABEL_OVERSHOOT_TOLERANCE", resourceCulture);
            }
        }
        
        internal static string LABEL_PATTARN_UNIT {
            get {
                return ResourceManager.GetString("LABEL_PATTARN_UNIT", resourceCulture);
            }
        }
        
        internal static string LABEL_REFERENCE_UNIT {
            get {
                return ResourceManager.GetString("LABEL_REFERENCE_UNIT", resourceCulture);
            }
        }
        
        internal static string LABEL_ROTATION_UNIT {
            get {
                return ResourceManager.GetString("LABEL_ROTATION_UNIT", resourceCulture);
            }
        }
        
        internal static string LABEL_SETTING_TIME {
            get {
                return ResourceManager.GetString("LABEL_SETTING_TIME", resourceCulture);
            }
        }
        
        internal static string LABEL_SYMBOL_SQUARE {
            get {
                return ResourceManager.GetString("LABEL_SYMBOL_SQUARE", resourceCulture);
            }
        }
        
        internal static string LABEL_TUNING_END {
            get {
                return ResourceManager.GetString("LABEL_TUNING_END", resourceCulture);
            }
        }
        
        internal static string LABEL_TUNING_INERTIA {
            get {
                return ResourceManager.GetString("LABEL_TUNING_INERTIA", resourceCulture);
            }
        }
        
        internal static string LABEL_TUNING_WAIT {
            get {
                return ResourceManager.GetString("LABEL_TUNING_WAIT", resourceCulture);
            }
        }
        
        internal static string LABEL_UNIT_MS {
            get {
                return ResourceManager.GetString("LABEL_UNIT_MS", resourceCulture);
            }
        }
        
        internal static string LABEL_VIB_DETECTION {
            get {
                return ResourceManager.GetString("LABEL_VIB_DETECTION", resourceCulture);
            }
        }
        
        internal static string LABEL_VIBE_NOTCH_1 {
            get {
                return ResourceManager.GetString("LABEL_VIBE_NOTCH_1", resourceCulture);
            }
        }
        
        internal static string LABEL_VIBE_NOTCH_2 {
            get {
                return ResourceManager.GetString("LABEL_VIBE_NOTCH_2", resourceCulture);
            }
        }
        
        internal static string LABEL_VIBE_SUPPRESSION_FUNC {
            get {
                return ResourceManager.GetString("LABEL_VIBE_SUPPRESSION_FUNC", resourceCulture);
            }
        }
        
        internal static string LABEL_VIBE_SUPPRESSION_FUNC_B {
            get {
                return ResourceManager.GetString("LABEL_VIBE_SUPPRESSION_FUNC_B", resourceCulture);
            }
        }
        
        internal static string LABEL_WAIT_TIME {
            get {
                return ResourceManager.GetString("LABEL_WAIT_TIME", resourceCulture);
            }
        }
        
        internal static string MSG_AATEX_COIN_OUTPUT_ERROR {
            get {
                return ResourceManager.GetString("MSG_AATEX_COIN_OUTPUT_ERROR", resourceCulture);
            }
        }
        
        internal static string MSG_AATEX_COIN_STS_ERROR {
            get {
                return ResourceManager.GetString("MSG_AATEX_COIN_STS_ERROR", resourceCulture);
            }
        }
        
        internal static string MSG_AATEX_EXEC_NG1 {
            get {
                return ResourceManager.GetString("MSG_AATEX_EXEC_NG1", resourceCulture);
            }
        }
        
        internal static string MSG_AATEX_EXEC_NG3 {
            get {
                return ResourceManager.GetString("MSG_AATEX_EXEC_NG3", resourceCulture);
            }
        }
        
        internal static string MSG_AATEX_OPMODEERROR {
            get {
                return ResourceManager.GetString("MSG_AATEX_OPMODEERROR", resourceCulture);
            }
        }
        
        internal static string MSG_AATEX_RETRY {
            get {
                return ResourceManager.GetString("MSG_AATEX_RETRY", resourceCulture);
            }
        }
        
        internal static string MSG_AATEX_STOP2 {
            get {
                return ResourceManager.GetString("MSG_AATEX_STOP2", resourceCulture);
            }
        }
        
        internal static string MSG_AATEX_TUNE_NG {
            get {
                return ResourceManager.GetString("MSG_AATEX_TUNE_NG", resourceCulture);
            }
        }
        
        internal static string MSG_AATEX_TUNE_NG2 {
            get {
                return ResourceManager.GetString("MSG_AATEX_TUNE_NG2", resourceCulture);
            }
        }
        
        internal static string MSG_ADVT2_NOT_SWRESET {
            get {
                return ResourceManager.GetString("MSG_ADVT2_NOT_SWRESET", resourceCulture);
            }
        }
        
        internal static string MSG_ADVT2_SERVO_ON {
            get {
                return ResourceManager.GetString("MSG_ADVT2_SERVO_ON", resourceCulture);
            }
        }
        
        internal static string MSG_ADVT2_SERVO_ON_TITLE {
            get {
                return ResourceManager.GetString("MSG_ADVT2_SERVO_ON_TITLE", resourceCulture);
            }
        }
        
        internal static string MSG_AUTO_AUTOPARAM {
            get {
                return ResourceManager.GetString("MSG_AUTO_AUTOPARAM", resourceCulture);
            }
        }
        
        internal static string MSG_AUTOAJUST_HEADER {
            get {
                return ResourceManager.GetString("MSG_AUTOAJUST_HEADER", resourceCulture);
            }
        }
        
        internal static string MSG_COMM_WITH {
            get {
                return ResourceManager.GetString("MSG_COMM_WITH", resourceCulture);
            }
        }
        
        internal static string MSG_COMM_WITHOUT {
            get {
                return ResourceManager.GetString("MSG_COMM_WITHOUT", resourceCulture);
            }
        }
        
        internal static string MSG_CONFIGURATION {
            get {
                return ResourceManager.GetString("MSG_CONFIGURATION", resourceCulture);
            }
        }
        
        internal static string MSG_CUSTUM_GAINSW {
            get {
                return ResourceManager.GetString("MSG_CUSTUM_GAINSW", resourceCulture);
            }
        }
        
        internal static string MSG_CUSTUM_ONEPARA {
            get {
                return ResourceManager.GetString("MSG_CUSTUM_ONEPARA", resourceCulture);
            }
        }
        
        internal static string MSG_CUSTUM_STARTUP {
            get {
                return ResourceManager.GetString("MSG_CUSTUM_STARTUP", resourceCulture);
            }
        }
        
        internal static string MSG_DESCRIPTION {
            get {
                return ResourceManager.GetString("MSG_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string MSG_DETAIL_TUNNING {
            get {
                return ResourceManager.GetString("MSG_DETAIL_TUNNING", resourceCulture);
            }
        }
        
        internal static string MSG_DIFFERENT_MOTOR_MULTITUNING {
            get {
                return ResourceManager.GetString("MSG_DIFFERENT_MOTOR_MULTITUNING", resourceCulture);
            }
        }
        
        internal static string MSG_EDIT_CHECK {
            get {
                return ResourceManager.GetString("MSG_EDIT_CHECK", resourceCulture);
            }
        }
        
        internal static string MSG_ESTIMATE_NG {
            get {
                return ResourceManager.GetString("MSG_ESTIMATE_NG", resourceCulture);
            }
        }
        
        internal static string MSG_EXEC_NG {
            get {
                return ResourceManager.GetString("MSG_EXEC_NG", resourceCulture);
            }
        }
        
        internal static string MSG_EXEC_SERVOOFF {
            get {
                return ResourceManager.GetString("MSG_EXEC_SERVOOFF", resourceCulture);
            }
        }
        
        internal static string MSG_EXEC_START {
            get {
                return ResourceManager.GetString("MSG_EXEC_START", resourceCulture);
            }
        }
        
        internal static string MSG_EXEC_STOP {
            get {
                return ResourceManager.GetString("MSG_EXEC_STOP", resourceCulture);
            }
        }
        
        internal static string MSG_INERTIA_CAUTION {
            get {
                return ResourceManager.GetString("MSG_INERTIA_CAUTION", resourceCulture);
            }
        }
        
        internal static string MSG_INERTIA_ERR_DATA {
            get {
                return ResourceManager.GetString("MSG_INERTIA_ERR_DATA", resourceCulture);
            }
        }
        
        internal static string MSG_INITSTART {
            get {
                return ResourceManager.GetString("MSG_INITSTART", resourceCulture);
            }
        }
        
        internal static string MSG_LIMIT_ERR {
            get {
                return ResourceManager.GetString("MSG_LIMIT_ERR", resourceCulture);
            }
        }
        
        internal static string MSG_LOAD_MOMENT_INERTIA {
            get {
                return ResourceManager.GetString("MSG_LOAD_MOMENT_INERTIA", resourceCulture);
            }
        }
        
        internal static string MSG_MAIN_AJUSTEND {
            get {
                return ResourceManager.GetString("MSG_MAIN_AJUSTEND", resourceCulture);
            }
        }
        
        internal static string MSG_MAIN_AUTOADJUST {
            get {
                return ResourceManager.GetString("MSG_MAIN_AUTOADJUST", resourceCulture);
            }
        }
        
        internal static string MSG_MAIN_AUTOADJUST_NO {
            get {
                return ResourceManager.GetString("MSG_MAIN_AUTOADJUST_NO", resourceCulture);
            }
        }
        
        internal static string MSG_MAIN_GAINSW {
            get {
                return ResourceManager.GetString("MSG_MAIN_GAINSW", resourceCulture);
            }
        }
        
        internal static string MSG_MAIN_INERTIA {
            get {
                return ResourceManager.GetString("MSG_MAIN_INERTIA", resourceCulture);
            }
        }
        
        internal static string MSG_MAIN_INERTIA_EDIT {
            get {
                return ResourceManager.GetString("MSG_MAIN_INERTIA_EDIT", resourceCulture);
            }
        }
        
        internal static string MSG_MAIN_NECESS_ADJUST {
            get {
                return ResourceManager.GetString("MSG_MAIN_NECESS_ADJUST", resourceCulture);
            }
        }
        
        internal static string MSG_MAIN_ONEPARA {
            get {
                return ResourceManager.GetString("MSG_MAIN_ONEPARA", resourceCulture);
            }
        }
        
        internal static string MSG_MAIN_RUNNING {
            get {
                return ResourceManager.GetString("MSG_MAIN_RUNNING", resourceCulture);
            }
        }
        
        internal static string MSG_MAIN_START {
            get {
                return ResourceManager.GetString("MSG_MAIN_START", resourceCulture);
            }
        }
        
        internal static string MSG_MECHANISM_SELECT {
            get {
                return ResourceManager.GetString("MSG_MECHANISM_SELECT", resourceCulture);
            }
        }
        
        internal static string MSG_MODE_SELECT {
            get {
                return ResourceManager.GetString("MSG_MODE_SELECT", resourceCulture);
            }
        }
        
        internal static string MSG_MOVE_DISTANCE {
            get {
                return ResourceManager.GetString("MSG_MOVE_DISTANCE", resourceCulture);
            }
        }
        
        internal static string MSG_MOVE_DISTANCE_ANY {
            get {
                return ResourceManager.GetString("MSG_MOVE_DISTANCE_ANY", resourceCulture);
            }
        }
        
        internal static string MSG_MOVE_DISTANCE_DESIGNATION {
            get {
                return ResourceManager.GetString("MSG_MOVE_DISTANCE_DESIGNATION", resourceCulture);
            }
        }
        
        internal static string MSG_NO_MOTOR {
            get {
                return ResourceManager.GetString("MSG_NO_MOTOR", resourceCulture);
            }
        }
        
        internal static string MSG_NO_MOTOR_MULTITUNING {
            get {
                return ResourceManager.GetString("MSG_NO_MOTOR_MULTITUNING", resourceCulture);
            }
        }
        
        internal static string MSG_PARAM_SERVO_OFF {
            get {
                return ResourceManager.GetString("MSG_PARAM_SERVO_OFF", resourceCulture);
            }
        }
        
        internal static string MSG_PATTERN1_DIRECTIVE_CAUTION {
            get {
                return ResourceManager.GetString("MSG_PATTERN1_DIRECTIVE_CAUTION", resourceCulture);
            }
        }
        
        internal static string MSG_PRGJOG_CANCEL {
            get {
                return ResourceManager.GetString("MSG_PRGJOG_CANCEL", resourceCulture);
            }
        }
        
        internal static string MSG_PRGJOG_ERR {
            get {
                return ResourceManager.GetString("MSG_PRGJOG_ERR", resourceCulture);
            }
        }
        
        internal static string MSG_PRGJOG_OVERFLOW {
            get {
                return ResourceManager.GetString("MSG_PRGJOG_OVERFLOW", resourceCulture);
            }
        }
        
        internal static string MSG_PRGJOG_OVERSPEED {
            get {
                return ResourceManager.GetString("MSG_PRGJOG_OVERSPEED", resourceCulture);
            }
        }
        
        internal static string MSG_PRGJOG_SETTINGERR {
            get {
                return ResourceManager.GetString("MSG_PRGJOG_SETTINGERR", resourceCulture);
            }
        }
        
        internal static string MSG_PRGJOG_SETTINGERR_VAL {
            get {
                return ResourceManager.GetString("MSG_PRGJOG_SETTINGERR_VAL", resourceCulture);
            }
        }
        
        internal static string MSG_PRGJOG_WORKING_ERR {
            get {
                return ResourceManager.GetString("MSG_PRGJOG_WORKING_ERR", resourceCulture);
            }
        }
        
        internal static string MSG_RANGE_ERR {
            get {
                return ResourceManager.GetString("MSG_RANGE_ERR", resourceCulture);
            }
        }
        
        internal static string MSG_RANGE_ERR_DD {
            get {
                return ResourceManager.GetString("MSG_RANGE_ERR_DD", resourceCulture);
            }
        }
        
        internal static string MSG_RANGE_ERR_LINEAR {
            get {
                return ResourceManager.GetString("MSG_RANGE_ERR_LINEAR", resourceCulture);
            }
        }
        
        internal static string MSG_RESULT_DISCARD {
            get {
                return ResourceManager.GetString("MSG_RESULT_DISCARD", resourceCulture);
            }
        }
        
        internal static string MSG_SERVO_ON {
            get {
                return ResourceManager.GetString("MSG_SERVO_ON", resourceCulture);
            }
        }
        
        internal static string MSG_STARTSOFTRESET {
            get {
                return ResourceManager.GetString("MSG_STARTSOFTRESET", resourceCulture);
            }
        }
        
        internal static string MSG_STARTSOFTRESET_IPCONTROL {
            get {
                return ResourceManager.GetString("MSG_STARTSOFTRESET_IPCONTROL", resourceCulture);
            }
        }
        
        internal static string MSG_STARTSOFTRESET_MLINK {
            get {
                return ResourceManager.GetString("MSG_STARTSOFTRESET_MLINK", resourceCulture);
            }
        }
        
        internal static string MSG_SWRESET_EXECUTION {
            get {
                return ResourceManager.GetString("MSG_SWRESET_EXECUTION", resourceCulture);
            }
        }
        
        internal static string MSG_SWRESET_WARNING {
            get {
                return ResourceManager.GetString("MSG_SWRESET_WARNING", resourceCulture);
            }
        }
        
        internal static string MSG_TITLE_REAL_INERTIA {
            get {
                return ResourceManager.GetString("MSG_TITLE_REAL_INERTIA", resourceCulture);
            }
        }
        
        internal static string MSG_TUNING_NG {
            get {
                return ResourceManager.GetString("MSG_TUNING_NG", resourceCulture);
            }
        }
        
        internal static string MSG_TUNING_NG_CAUSE {
            get {
                return ResourceManager.GetString("MSG_TUNING_NG_CAUSE", resourceCulture);
            }
        }
        
        internal static string MSG_TUNING_NG_ESTIMATE1 {
            get {
                return ResourceManager.GetString("MSG_TUNING_NG_ESTIMATE1", resourceCulture);
            }
        }
        
        internal static string MSG_TUNING_NG_ESTIMATE2 {
            get {
                return ResourceManager.GetString("MSG_TUNING_NG_ESTIMATE2", resourceCulture);
            }
        }
        
        internal static string MSG_TUNING_NG_EXEC1 {
            get {
                return ResourceManager.GetString("MSG_TUNING_NG_EXEC1", resourceCulture);
            }
        }
        
        internal static string MSG_TUNING_NG_EXEC2 {
            get {
                return ResourceManager.GetString("MSG_TUNING_NG_EXEC2", resourceCulture);
            }
        }
        
        internal static string MSG_TUNING_NG_EXEC3 {
            get {
                return ResourceManager.GetString("MSG_TUNING_NG_EXEC3", resourceCulture);
            }
        }
        
        internal static string MSG_TUNING_NG_STOP {
            get {
                return ResourceManager.GetString("MSG_TUNING_NG_STOP", resourceCulture);
            }
        }
        
        internal static string MSG_TUNING_PARAM {
            get {
                return ResourceManager.GetString("MSG_TUNING_PARAM", resourceCulture);
            }
        }
        
        internal static string MSG_TUNING_PARAM_SHIPMENT {
            get {
                return ResourceManager.GetString("MSG_TUNING_PARAM_SHIPMENT", resourceCulture);
            }
        }
        
        internal static string MSG_TUNINGGUIDE_INERTIA {
            get {
                return ResourceManager.GetString("MSG_TUNINGGUIDE_INERTIA", resourceCulture);
            }
        }
        
        internal static string MSG_TUNINGGUIDE_INERTIA2 {
            get {
                return ResourceManager.GetString("MSG_TUNINGGUIDE_INERTIA2", resourceCulture);
            }
        }
        
        internal static string MSG_USAGE_ERR {
            get {
                return ResourceManager.GetString("MSG_USAGE_ERR", resourceCulture);
            }
        }
        
        internal static string MSG_USAGE_ERR_FORMAT {
            get {
                return ResourceManager.GetString("MSG_USAGE_ERR_FORMAT", resourceCulture);
            }
        }
        
        internal static string MSG_USAGE_PRM_FORMAT {
            get {
                return ResourceManager.GetString("MSG_USAGE_PRM_FORMAT", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_AXIS_GRID_COL_AXIS {
            get {
                return ResourceManager.GetString("MULTITUNING_AXIS_GRID_COL_AXIS", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_AXIS_GRID_COL_DISP {
            get {
                return ResourceManager.GetString("MULTITUNING_AXIS_GRID_COL_DISP", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_AXIS_GRID_COL_MOTORTYPE {
            get {
                return ResourceManager.GetString("MULTITUNING_AXIS_GRID_COL_MOTORTYPE", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_AXIS_GRID_COL_PRMWRT_STAT {
            get {
                return ResourceManager.GetString("MULTITUNING_AXIS_GRID_COL_PRMWRT_STAT", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_AXIS_GRID_COL_SERVO {
            get {
                return ResourceManager.GetString("MULTITUNING_AXIS_GRID_COL_SERVO", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_AXIS_GRID_COL_TARGET {
            get {
                return ResourceManager.GetString("MULTITUNING_AXIS_GRID_COL_TARGET", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_AXIS_GRID_COL_TUNING_STAT {
            get {
                return ResourceManager.GetString("MULTITUNING_AXIS_GRID_COL_TUNING_STAT", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_AXIS_GRID_MOTORTYPE_DD {
            get {
                return ResourceManager.GetString("MULTITUNING_AXIS_GRID_MOTORTYPE_DD", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_AXIS_GRID_MOTORTYPE_LINEAR {
            get {
                return ResourceManager.GetString("MULTITUNING_AXIS_GRID_MOTORTYPE_LINEAR", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_AXIS_GRID_MOTORTYPE_NON {
            get {
                return ResourceManager.GetString("MULTITUNING_AXIS_GRID_MOTORTYPE_NON", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_AXIS_GRID_MOTORTYPE_ROTATION {
            get {
                return ResourceManager.GetString("MULTITUNING_AXIS_GRID_MOTORTYPE_ROTATION", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_BATCH_RESULT_WRITE {
            get {
                return ResourceManager.GetString("MULTITUNING_BATCH_RESULT_WRITE", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_DETAILDLG_CAUTION_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_DETAILDLG_CAUTION_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_DETAILDLG_CAUTION_NOTE_CONDITION_WITH {
            get {
                return ResourceManager.GetString("MULTITUNING_DETAILDLG_CAUTION_NOTE_CONDITION_WITH", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_DETAILDLG_CAUTION_NOTE_CONDITION_WITHOUT {
            get {
                return ResourceManager.GetString("MULTITUNING_DETAILDLG_CAUTION_NOTE_CONDITION_WITHOUT", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_DIRECTIVEMODE_DIRECTIVE_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_DIRECTIVEMODE_DIRECTIVE_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_DIRECTIVEMODE_EXPLANATION_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_DIRECTIVEMODE_EXPLANATION_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_DIRECTIVEMODE_NONDIRECTIVE_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_DIRECTIVEMODE_NONDIRECTIVE_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_EXEC_MSG_COMPLETE {
            get {
                return ResourceManager.GetString("MULTITUNING_EXEC_MSG_COMPLETE", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_FLOW_AXISSETTING_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_FLOW_AXISSETTING_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_FLOW_RUNNING_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_FLOW_RUNNING_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_FLOW_SELECTAXIS_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_FLOW_SELECTAXIS_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_MENU_AXISNUMERR_MSG {
            get {
                return ResourceManager.GetString("MULTITUNING_MENU_AXISNUMERR_MSG", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_NO_REFERENCE_INPUT_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_NO_REFERENCE_INPUT_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_NOTE_START {
            get {
                return ResourceManager.GetString("MULTITUNING_NOTE_START", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_PARAM_WRT_STATUS_COMP {
            get {
                return ResourceManager.GetString("MULTITUNING_PARAM_WRT_STATUS_COMP", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_PARAM_WRT_STATUS_FAIL {
            get {
                return ResourceManager.GetString("MULTITUNING_PARAM_WRT_STATUS_FAIL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_PARAM_WRT_STATUS_NONE {
            get {
                return ResourceManager.GetString("MULTITUNING_PARAM_WRT_STATUS_NONE", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_PARAM_WRT_STATUS_WRITTING {
            get {
                return ResourceManager.GetString("MULTITUNING_PARAM_WRT_STATUS_WRITTING", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_POWER_RESTART {
            get {
                return ResourceManager.GetString("MULTITUNING_POWER_RESTART", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_REFERENCE_INPUT_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_REFERENCE_INPUT_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_RESULT_WRITE {
            get {
                return ResourceManager.GetString("MULTITUNING_RESULT_WRITE", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SELECTAXIS_EXPLANATION_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_SELECTAXIS_EXPLANATION_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SELECTAXIS_EXPLANATION_NOTE_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_SELECTAXIS_EXPLANATION_NOTE_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SELECTION_MODE {
            get {
                return ResourceManager.GetString("MULTITUNING_SELECTION_MODE", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SELECTION_MODE_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_SELECTION_MODE_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SELECTMODE_EXPLANATION_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_SELECTMODE_EXPLANATION_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SELECTMODE_PATTERN1_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_SELECTMODE_PATTERN1_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SELECTMODE_PATTERN1_NOTE_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_SELECTMODE_PATTERN1_NOTE_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SELECTMODE_PATTERN2_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_SELECTMODE_PATTERN2_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SELECTMODE_PATTERN2_NOTE_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_SELECTMODE_PATTERN2_NOTE_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SELECTMODE_PATTERN3_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_SELECTMODE_PATTERN3_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SELECTMODE_PATTERN3_NOTE_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_SELECTMODE_PATTERN3_NOTE_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SETTING_CONFIGURED_VALUE {
            get {
                return ResourceManager.GetString("MULTITUNING_SETTING_CONFIGURED_VALUE", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SETTING_DIRECTIVEINPUTCOL_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_SETTING_DIRECTIVEINPUTCOL_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SETTING_EXISTNOTSET_MSG {
            get {
                return ResourceManager.GetString("MULTITUNING_SETTING_EXISTNOTSET_MSG", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SETTING_EXPLANATION_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_SETTING_EXPLANATION_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SETTING_GROUP_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_SETTING_GROUP_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SETTING_NOTSET_VALUE {
            get {
                return ResourceManager.GetString("MULTITUNING_SETTING_NOTSET_VALUE", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SETTING_PREVWARNING_MSG {
            get {
                return ResourceManager.GetString("MULTITUNING_SETTING_PREVWARNING_MSG", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SETTING_SETTINGALLCOL_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_SETTING_SETTINGALLCOL_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SETTING_SETTINGCOL_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_SETTING_SETTINGCOL_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SETTING_STATUSCOL_LABEL {
            get {
                return ResourceManager.GetString("MULTITUNING_SETTING_STATUSCOL_LABEL", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SETTINGALLDLG_TITLE {
            get {
                return ResourceManager.GetString("MULTITUNING_SETTINGALLDLG_TITLE", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SETTINGDLG_TITLE {
            get {
                return ResourceManager.GetString("MULTITUNING_SETTINGDLG_TITLE", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_SRESET_CAUTION {
            get {
                return ResourceManager.GetString("MULTITUNING_SRESET_CAUTION", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_TUNING_ERROR {
            get {
                return ResourceManager.GetString("MULTITUNING_TUNING_ERROR", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_TUNING_STATUS_ABORT {
            get {
                return ResourceManager.GetString("MULTITUNING_TUNING_STATUS_ABORT", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_TUNING_STATUS_ALLCOMP {
            get {
                return ResourceManager.GetString("MULTITUNING_TUNING_STATUS_ALLCOMP", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_TUNING_STATUS_ERR_COIN {
            get {
                return ResourceManager.GetString("MULTITUNING_TUNING_STATUS_ERR_COIN", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_TUNING_STATUS_ERR_CONNECT {
            get {
                return ResourceManager.GetString("MULTITUNING_TUNING_STATUS_ERR_CONNECT", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_TUNING_STATUS_ERR_ESTIM {
            get {
                return ResourceManager.GetString("MULTITUNING_TUNING_STATUS_ERR_ESTIM", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_TUNING_STATUS_ERR_GAIN {
            get {
                return ResourceManager.GetString("MULTITUNING_TUNING_STATUS_ERR_GAIN", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_TUNING_STATUS_ERR_MOTION {
            get {
                return ResourceManager.GetString("MULTITUNING_TUNING_STATUS_ERR_MOTION", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_TUNING_STATUS_ESTIMATION {
            get {
                return ResourceManager.GetString("MULTITUNING_TUNING_STATUS_ESTIMATION", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_TUNING_STATUS_GAIN {
            get {
                return ResourceManager.GetString("MULTITUNING_TUNING_STATUS_GAIN", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_TUNING_STATUS_INIT {
            get {
                return ResourceManager.GetString("MULTITUNING_TUNING_STATUS_INIT", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_TUNING_STATUS_VIB {
            get {
                return ResourceManager.GetString("MULTITUNING_TUNING_STATUS_VIB", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_TUNING_STATUS_WAIT {
            get {
                return ResourceManager.GetString("MULTITUNING_TUNING_STATUS_WAIT", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_WINDOW_TITLE {
            get {
                return ResourceManager.GetString("MULTITUNING_WINDOW_TITLE", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_WORKSPACE_DELETEERR_MSG {
            get {
                return ResourceManager.GetString("MULTITUNING_WORKSPACE_DELETEERR_MSG", resourceCulture);
            }
        }
        
        internal static string MULTITUNING_WORKSPACE_DISCONNECTERR_MSG {
            get {
                return ResourceManager.GetString("MULTITUNING_WORKSPACE_DISCONNECTERR_MSG", resourceCulture);
            }
        }
        
        internal static string OPTON_END_MOTION {
            get {
                return ResourceManager.GetString("OPTON_END_MOTION", resourceCulture);
            }
        }
        
        internal static string OPTON_START_MOTION {
            get {
                return ResourceManager.GetString("OPTON_START_MOTION", resourceCulture);
            }
        }
        
        internal static string PRGJOG_EXECUTE {
            get {
                return ResourceManager.GetString("PRGJOG_EXECUTE", resourceCulture);
            }
        }
        
        internal static string SC_DVHEAD_OPERATION {
            get {
                return ResourceManager.GetString("SC_DVHEAD_OPERATION", resourceCulture);
            }
        }
        
        internal static string SC_DVHEAD_OPTION {
            get {
                return ResourceManager.GetString("SC_DVHEAD_OPTION", resourceCulture);
            }
        }
        
        internal static string SC_DVHEAD_SETTINGINFO {
            get {
                return ResourceManager.GetString("SC_DVHEAD_SETTINGINFO", resourceCulture);
            }
        }
        
        internal static string SC_DVHEAD_STATE {
            get {
                return ResourceManager.GetString("SC_DVHEAD_STATE", resourceCulture);
            }
        }
        
        internal static string SC_DVHEAD_TARGETMOTOR {
            get {
                return ResourceManager.GetString("SC_DVHEAD_TARGETMOTOR", resourceCulture);
            }
        }
        
        internal static string SC_DVHEAD_TARGETSERVO {
            get {
                return ResourceManager.GetString("SC_DVHEAD_TARGETSERVO", resourceCulture);
            }
        }
        
        internal static string SC_STATE_AWAITING {
            get {
                return ResourceManager.GetString("SC_STATE_AWAITING", resourceCulture);
            }
        }
        
        internal static string SC_STATE_DONE {
            get {
                return ResourceManager.GetString("SC_STATE_DONE", resourceCulture);
            }
        }
        
        internal static string SC_STATE_FAIL {
            get {
                return ResourceManager.GetString("SC_STATE_FAIL", resourceCulture);
            }
        }
        
        internal static string SC_STATE_RUNNING {
            get {
                return ResourceManager.GetString("SC_STATE_RUNNING", resourceCulture);
            }
        }
        
        internal static string SC_STATE_STOP {
            get {
                return ResourceManager.GetString("SC_STATE_STOP", resourceCulture);
            }
        }
        
        internal static string SCHEDULER_TITLE {
            get {
                return ResourceManager.GetString("SCHEDULER_TITLE", resourceCulture);
            }
        }
        
        internal static string START_MOTION_IMMEDIATELY {
            get {
                return ResourceManager.GetString("START_MOTION_IMMEDIATELY", resourceCulture);
            }
        }
        
        internal static string START_MOTION_USER {
            get {
                return ResourceManager.GetString("START_MOTION_USER", resourceCulture);
            }
        }
        
        internal static string String {
            get {
                return ResourceManager.GetString("String", resourceCulture);
            }
        }
        
        internal static string TITLE_AXISAJST {
            get {
                return ResourceManager.GetString("TITLE_AXISAJST", resourceCulture);
            }
        }
        
        internal static string TITLE_EDIT {
            get {
                return ResourceManager.GetString("TITLE_EDIT", resourceCulture);
            }
        }
        
        internal static string TITLE_MAIN {
            get {
                return ResourceManager.GetString("TITLE_MAIN", resourceCulture);
            }
        }
        
        internal static string TITLE_MODE {
            get {
                return ResourceManager.GetString("TITLE_MODE", resourceCulture);
            }
        }
        
        internal static string TITLE_REALTIME_ESTIMATED {
            get {
                return ResourceManager.GetString("TITLE_REALTIME_ESTIMATED", resourceCulture);
            }
        }
        
        internal static string TITLE_SCHEDULER {
            get {
                return ResourceManager.GetString("TITLE_SCHEDULER", resourceCulture);
            }
        }
        
        internal static string TXT_AUTO_MSG {
            get {
                return ResourceManager.GetString("TXT_AUTO_MSG", resourceCulture);
            }
        }
        
        internal static string TXT_AUTO_RADIO_ARI {
            get {
                return ResourceManager.GetString("TXT_AUTO_RADIO_ARI", resourceCulture);
            }
        }
        
        internal static string TXT_AUTO_RADIO_NASHI {
            get {
                return ResourceManager.GetString("TXT_AUTO_RADIO_NASHI", resourceCulture);
            }
        }
        
        internal static string TXT_PRM_INPUT {
            get {
                return ResourceManager.GetString("TXT_PRM_INPUT", resourceCulture);
            }
        }
        
        internal static string TXT_REALTIME_ESTIMATED {
            get {
                return ResourceManager.GetString("TXT_REALTIME_ESTIMATED", resourceCulture);
            }
        }
        
        internal static string TXT_REALTIME_ESTIMATED_NOTES {
            get {
                return ResourceManager.GetString("TXT_REALTIME_ESTIMATED_NOTES", resourceCulture);
            }
        }
        
        internal static string TXT_TUNINGGUIDE_MSG {
            get {
                return ResourceManager.GetString("TXT_TUNINGGUIDE_MSG", resourceCulture);
            }
        }
    }
}
