namespace NorroBex.Modules.SystemTuning.Properties {
    /// <summary>
    ///   厳密に型指定されたリソース クラスなどを検索するために使用される、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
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
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NorroBex.Modules.SystemTuning.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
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

        internal static string ATTENTION_TITLE_DESC {
            get {
                return ResourceManager.GetString("ATTENTION_TITLE_DESC", resourceCulture);
            }
        }
        internal static string AUTOGAIN_PARAM_CHANGE_NG_MASSAGE {
            get {
                return ResourceManager.GetString("AUTOGAIN_PARAM_CHANGE_NG_MASSAGE", resourceCulture);
            }
        }
        internal static string AXIS_DELETE {
            get {
                return ResourceManager.GetString("AXIS_DELETE", resourceCulture);
            }
        }
        internal static string AXIS_SELECTION_COMMENT {
            get {
                return ResourceManager.GetString("AXIS_SELECTION_COMMENT", resourceCulture);
            }
        }
        internal static string AXIS_SELECTION_SET_BTN_NAME {
            get {
                return ResourceManager.GetString("AXIS_SELECTION_SET_BTN_NAME", resourceCulture);
            }
        }
        internal static string AXIS_SELECTION_TITLE {
            get {
                return ResourceManager.GetString("AXIS_SELECTION_TITLE", resourceCulture);
            }
        }
        internal static string AXISSELECTION_BTN_CANCEL {
            get {
                return ResourceManager.GetString("AXISSELECTION_BTN_CANCEL", resourceCulture);
            }
        }
        internal static string AXISSELECTION_LB_SELECTALL {
            get {
                return ResourceManager.GetString("AXISSELECTION_LB_SELECTALL", resourceCulture);
            }
        }
        internal static string AXISSELECTION_LB_SELECTAXIS {
            get {
                return ResourceManager.GetString("AXISSELECTION_LB_SELECTAXIS", resourceCulture);
            }
        }
        internal static string AXISSELECTION_LIST_PARAMETER_OFF {
            get {
                return ResourceManager.GetString("AXISSELECTION_LIST_PARAMETER_OFF", resourceCulture);
            }
        }
        internal static string AXISSELECTION_LIST_PARAMETER_ON {
            get {
                return ResourceManager.GetString("AXISSELECTION_LIST_PARAMETER_ON", resourceCulture);
            }
        }
        internal static string BTN_ADJSTART {
            get {
                return ResourceManager.GetString("BTN_ADJSTART", resourceCulture);
            }
        }
        internal static string BTN_MODIFY {
            get {
                return ResourceManager.GetString("BTN_MODIFY", resourceCulture);
            }
        }
        internal static string BTN_OK {
            get {
                return ResourceManager.GetString("BTN_OK", resourceCulture);
            }
        }
        internal static string BTN_RELEASE {
            get {
                return ResourceManager.GetString("BTN_RELEASE", resourceCulture);
            }
        }
        internal static string BTN_RESTORE {
            get {
                return ResourceManager.GetString("BTN_RESTORE", resourceCulture);
            }
        }
        internal static string CAUTION_TITLE_DESC {
            get {
                return ResourceManager.GetString("CAUTION_TITLE_DESC", resourceCulture);
            }
        }
        internal static string COMPENSATION_PARAM_CHANGE_NG_MASSAG {
            get {
                return ResourceManager.GetString("COMPENSATION_PARAM_CHANGE_NG_MASSAG", resourceCulture);
            }
        }
        internal static string DEVIATIONLESS_PARAM_CHANGE {
            get {
                return ResourceManager.GetString("DEVIATIONLESS_PARAM_CHANGE", resourceCulture);
            }
        }
        internal static string DEVIATIONLESS_PARAM_CHANGE_NG_MASSAGE {
            get {
                return ResourceManager.GetString("DEVIATIONLESS_PARAM_CHANGE_NG_MASSAGE", resourceCulture);
            }
        }
        internal static string DISP_SETTING_AUTO_GAIN_MSG_DESC_NOTE {
            get {
                return ResourceManager.GetString("DISP_SETTING_AUTO_GAIN_MSG_DESC_NOTE", resourceCulture);
            }
        }
        internal static string DISP_SETTING_AUTO_GAIN_MSG_TITLE_DESC {
            get {
                return ResourceManager.GetString("DISP_SETTING_AUTO_GAIN_MSG_TITLE_DESC", resourceCulture);
            }
        }
        internal static string DURINGSTARTUP_MSG_DELETE {
            get {
                return ResourceManager.GetString("DURINGSTARTUP_MSG_DELETE", resourceCulture);
            }
        }
        internal static string DURINGSTARTUP_MSG_DISCONNECT {
            get {
                return ResourceManager.GetString("DURINGSTARTUP_MSG_DISCONNECT", resourceCulture);
            }
        }
        internal static string ERROR_DELETE_MSG {
            get {
                return ResourceManager.GetString("ERROR_DELETE_MSG", resourceCulture);
            }
        }
        internal static string ERROR_NOT_SYNCRO_AXIS {
            get {
                return ResourceManager.GetString("ERROR_NOT_SYNCRO_AXIS", resourceCulture);
            }
        }
        internal static string FEEDFORWARD_PARAM_CHANGE_NG_MASSAGE {
            get {
                return ResourceManager.GetString("FEEDFORWARD_PARAM_CHANGE_NG_MASSAGE", resourceCulture);
            }
        }
        internal static string HEAD_A_VIB {
            get {
                return ResourceManager.GetString("HEAD_A_VIB", resourceCulture);
            }
        }
        internal static string HEAD_NOTCH_FILTER {
            get {
                return ResourceManager.GetString("HEAD_NOTCH_FILTER", resourceCulture);
            }
        }
        internal static string HIGH_LOAD_1_NOTE {
            get {
                return ResourceManager.GetString("HIGH_LOAD_1_NOTE", resourceCulture);
            }
        }
        internal static string HIGH_LOAD_2_NOTE {
            get {
                return ResourceManager.GetString("HIGH_LOAD_2_NOTE", resourceCulture);
            }
        }
        internal static string HIGH_LOAD_3_NOTE {
            get {
                return ResourceManager.GetString("HIGH_LOAD_3_NOTE", resourceCulture);
            }
        }
        internal static string HIGH_LOAD_TITLE {
            get {
                return ResourceManager.GetString("HIGH_LOAD_TITLE", resourceCulture);
            }
        }
        internal static string HIGH_LOAD_TITLE_DESC {
            get {
                return ResourceManager.GetString("HIGH_LOAD_TITLE_DESC", resourceCulture);
            }
        }
        internal static string INITIAL_LEVEL_NAME_CN {
            get {
                return ResourceManager.GetString("INITIAL_LEVEL_NAME_CN", resourceCulture);
            }
        }
        internal static string INITIAL_LEVEL_NAME_FB {
            get {
                return ResourceManager.GetString("INITIAL_LEVEL_NAME_FB", resourceCulture);
            }
        }
        internal static string INITIAL_LEVEL_NAME_FF {
            get {
                return ResourceManager.GetString("INITIAL_LEVEL_NAME_FF", resourceCulture);
            }
        }
        internal static string MASTER_AXIS_ACCORDING {
            get {
                return ResourceManager.GetString("MASTER_AXIS_ACCORDING", resourceCulture);
            }
        }
        internal static string MASTERAXISSELECTION_LABEL {
            get {
                return ResourceManager.GetString("MASTERAXISSELECTION_LABEL", resourceCulture);
            }
        }
        internal static string MASTERAXISSELECTION_MS_DEPENDENT {
            get {
                return ResourceManager.GetString("MASTERAXISSELECTION_MS_DEPENDENT", resourceCulture);
            }
        }
        internal static string MASTERAXISSELECTION_MS_MASTER {
            get {
                return ResourceManager.GetString("MASTERAXISSELECTION_MS_MASTER", resourceCulture);
            }
        }
        internal static string MASTERAXISSELECTION_TITLE {
            get {
                return ResourceManager.GetString("MASTERAXISSELECTION_TITLE", resourceCulture);
            }
        }
        internal static string MENU_TEXT_ADJ_COMPLETED {
            get {
                return ResourceManager.GetString("MENU_TEXT_ADJ_COMPLETED", resourceCulture);
            }
        }
        internal static string MENU_TEXT_HIGH_LOAD {
            get {
                return ResourceManager.GetString("MENU_TEXT_HIGH_LOAD", resourceCulture);
            }
        }
        internal static string MENU_TEXT_NOTES {
            get {
                return ResourceManager.GetString("MENU_TEXT_NOTES", resourceCulture);
            }
        }
        internal static string MENU_TEXT_SELECT {
            get {
                return ResourceManager.GetString("MENU_TEXT_SELECT", resourceCulture);
            }
        }
        internal static string MODESELECTION_BTN_CANCEL {
            get {
                return ResourceManager.GetString("MODESELECTION_BTN_CANCEL", resourceCulture);
            }
        }
        internal static string MODESELECTION_GP_MECHANISMSELECTION {
            get {
                return ResourceManager.GetString("MODESELECTION_GP_MECHANISMSELECTION", resourceCulture);
            }
        }
        internal static string MODESELECTION_GP_OPTION {
            get {
                return ResourceManager.GetString("MODESELECTION_GP_OPTION", resourceCulture);
            }
        }
        internal static string MODESELECTION_GP_TUNINGMODE {
            get {
                return ResourceManager.GetString("MODESELECTION_GP_TUNINGMODE", resourceCulture);
            }
        }
        internal static string MODESELECTION_LB_FRICTION {
            get {
                return ResourceManager.GetString("MODESELECTION_LB_FRICTION", resourceCulture);
            }
        }
        internal static string MODESELECTION_LB_FRICTION_OFF {
            get {
                return ResourceManager.GetString("MODESELECTION_LB_FRICTION_OFF", resourceCulture);
            }
        }
        internal static string MODESELECTION_LB_FRICTION_ON {
            get {
                return ResourceManager.GetString("MODESELECTION_LB_FRICTION_ON", resourceCulture);
            }
        }
        internal static string MODESELECTION_LB_SPEEDCONTROL {
            get {
                return ResourceManager.GetString("MODESELECTION_LB_SPEEDCONTROL", resourceCulture);
            }
        }
        internal static string MODESELECTION_LB_SPEEDCONTROL_IP {
            get {
                return ResourceManager.GetString("MODESELECTION_LB_SPEEDCONTROL_IP", resourceCulture);
            }
        }
        internal static string MODESELECTION_LB_SPEEDCONTROL_PI {
            get {
                return ResourceManager.GetString("MODESELECTION_LB_SPEEDCONTROL_PI", resourceCulture);
            }
        }
        internal static string MSG_ADJUST_AXIS_MAX_ERROR {
            get {
                return ResourceManager.GetString("MSG_ADJUST_AXIS_MAX_ERROR", resourceCulture);
            }
        }
        internal static string MSG_FFTIMEOUT_ERROR {
            get {
                return ResourceManager.GetString("MSG_FFTIMEOUT_ERROR", resourceCulture);
            }
        }
        internal static string MSG_MPWRITEAUTOPARAM_CHECK {
            get {
                return ResourceManager.GetString("MSG_MPWRITEAUTOPARAM_CHECK", resourceCulture);
            }
        }
        internal static string NOTDEVIATIONLESS_PARAM_CHANGE {
            get {
                return ResourceManager.GetString("NOTDEVIATIONLESS_PARAM_CHANGE", resourceCulture);
            }
        }
        internal static string NOTDEVIATIONLESS_PARAM_CHANGE_NG_MASSAGE {
            get {
                return ResourceManager.GetString("NOTDEVIATIONLESS_PARAM_CHANGE_NG_MASSAGE", resourceCulture);
            }
        }
        internal static string NOTE_FORMAT_FRICTION {
            get {
                return ResourceManager.GetString("NOTE_FORMAT_FRICTION", resourceCulture);
            }
        }
        internal static string NOTE_FORMAT_MODE_MECHANISM {
            get {
                return ResourceManager.GetString("NOTE_FORMAT_MODE_MECHANISM", resourceCulture);
            }
        }
        internal static string NOTE_FORMAT_SPEEDCONTROL {
            get {
                return ResourceManager.GetString("NOTE_FORMAT_SPEEDCONTROL", resourceCulture);
            }
        }
        internal static string RANGE_FORMAT {
            get {
                return ResourceManager.GetString("RANGE_FORMAT", resourceCulture);
            }
        }
        internal static string RETURN_EXIT {
            get {
                return ResourceManager.GetString("RETURN_EXIT", resourceCulture);
            }
        }
        internal static string SAVE_CHECK {
            get {
                return ResourceManager.GetString("SAVE_CHECK", resourceCulture);
            }
        }
        internal static string SYSTEMTUNING_TITLE {
            get {
                return ResourceManager.GetString("SYSTEMTUNING_TITLE", resourceCulture);
            }
        }
        internal static string TEXT_TUNINGMODE_TITLE {
            get {
                return ResourceManager.GetString("TEXT_TUNINGMODE_TITLE", resourceCulture);
            }
        }
        internal static string TITLE_BARA {
            get {
                return ResourceManager.GetString("TITLE_BARA", resourceCulture);
            }
        }
        internal static string TITLE_MENU {
            get {
                return ResourceManager.GetString("TITLE_MENU", resourceCulture);
            }
        }
        internal static string TITLE_SYNCHRO {
            get {
                return ResourceManager.GetString("TITLE_SYNCHRO", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_BTN_ADDAXIS {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_BTN_ADDAXIS", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_BTN_CANCEL {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_BTN_CANCEL", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_DISP_CHEACKAXIS {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_DISP_CHEACKAXIS", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_EMS_MOTORRESS {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_EMS_MOTORRESS", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_EMS_NORMAL {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_EMS_NORMAL", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_EMS_TORQUEONLY {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_EMS_TORQUEONLY", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_EMS_TUNINGRESS {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_EMS_TUNINGRESS", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_EMS_TUNINGRESS_NOTUSESOFTRESET {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_EMS_TUNINGRESS_NOTUSESOFTRESET", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_LB_CELLCOLOR {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_LB_CELLCOLOR", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_LB_CHANGEINSTRUCTION {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_LB_CHANGEINSTRUCTION", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_LB_CHECKRESULTTITLE {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_LB_CHECKRESULTTITLE", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_LB_NEEDFIX {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_LB_NEEDFIX", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_LB_PUSHFIXBTN {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_LB_PUSHFIXBTN", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_LB_SERVONAME {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_LB_SERVONAME", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_LISTTITLE_AXISNAME {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_LISTTITLE_AXISNAME", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_LISTTITLE_HELP {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_LISTTITLE_HELP", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_LISTTITLE_PARAMNAME {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_LISTTITLE_PARAMNAME", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_MS_FAILWRITE {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_MS_FAILWRITE", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_MS_SERVO_ON {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_MS_SERVO_ON", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_MS_STARTSOFTRESET {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_MS_STARTSOFTRESET", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_MS_STARTSOFTRESET_MLINK {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_MS_STARTSOFTRESET_MLINK", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_PNM_MOTORRESS {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_PNM_MOTORRESS", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_PNM_TORQUEONLY {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_PNM_TORQUEONLY", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_TITLE {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_TITLE", resourceCulture);
            }
        }
        internal static string TUNINGMODESELECTION_BTN_CANCEL {
            get {
                return ResourceManager.GetString("TUNINGMODESELECTION_BTN_CANCEL", resourceCulture);
            }
        }
        internal static string TUNINGMODESELECTION_BTN_SETVALUE {
            get {
                return ResourceManager.GetString("TUNINGMODESELECTION_BTN_SETVALUE", resourceCulture);
            }
        }
        internal static string TUNINGMODESELECTION_BTN_SYNCHRO {
            get {
                return ResourceManager.GetString("TUNINGMODESELECTION_BTN_SYNCHRO", resourceCulture);
            }
        }
        internal static string TUNINGMODESELECTION_DEV_CONFIRMMLINKRESET {
            get {
                return ResourceManager.GetString("TUNINGMODESELECTION_DEV_CONFIRMMLINKRESET", resourceCulture);
            }
        }
        internal static string TUNINGMODESELECTION_DEV_CONFIRMSOFTWARERESET {
            get {
                return ResourceManager.GetString("TUNINGMODESELECTION_DEV_CONFIRMSOFTWARERESET", resourceCulture);
            }
        }
        internal static string TUNINGMODESELECTION_DEV_POWEROFFON {
            get {
                return ResourceManager.GetString("TUNINGMODESELECTION_DEV_POWEROFFON", resourceCulture);
            }
        }
        internal static string TUNINGMODESELECTION_DISP_NOMAL {
            get {
                return ResourceManager.GetString("TUNINGMODESELECTION_DISP_NOMAL", resourceCulture);
            }
        }
        internal static string TUNINGMODESELECTION_LB_AXISNAME {
            get {
                return ResourceManager.GetString("TUNINGMODESELECTION_LB_AXISNAME", resourceCulture);
            }
        }
        internal static string TUNINGMODESELECTION_LB_SERVONAME {
            get {
                return ResourceManager.GetString("TUNINGMODESELECTION_LB_SERVONAME", resourceCulture);
            }
        }
        internal static string TUNINGMODESELECTION_MSB_CHANGEMODE {
            get {
                return ResourceManager.GetString("TUNINGMODESELECTION_MSB_CHANGEMODE", resourceCulture);
            }
        }
        internal static string TUNINGMODESELECTION_MSB_CONFIRMMLINKRESET {
            get {
                return ResourceManager.GetString("TUNINGMODESELECTION_MSB_CONFIRMMLINKRESET", resourceCulture);
            }
        }
        internal static string TUNINGMODESELECTION_MSB_CONFIRMSOFTWARERESET {
            get {
                return ResourceManager.GetString("TUNINGMODESELECTION_MSB_CONFIRMSOFTWARERESET", resourceCulture);
            }
        }
        internal static string TUNINGMODESELECTION_MSB_POWEROFFON {
            get {
                return ResourceManager.GetString("TUNINGMODESELECTION_MSB_POWEROFFON", resourceCulture);
            }
        }
        internal static string TUNINGMODESELECTION_MSB_SERVOOFFON {
            get {
                return ResourceManager.GetString("TUNINGMODESELECTION_MSB_SERVOOFFON", resourceCulture);
            }
        }
        internal static string TUNINGMODESELECTION_TITLE {
            get {
                return ResourceManager.GetString("TUNINGMODESELECTION_TITLE", resourceCulture);
            }
        }
        internal static string AXISSELECTION_BTN_ADDAXIS {
            get {
                return ResourceManager.GetString("AXISSELECTION_BTN_ADDAXIS", resourceCulture);
            }
        }
        internal static string AXISSELECTION_TITLE {
            get {
                return ResourceManager.GetString("AXISSELECTION_TITLE", resourceCulture);
            }
        }
        internal static string RETURN_DELETE {
            get {
                return ResourceManager.GetString("RETURN_DELETE", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_EMS_ACCESSERROR {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_EMS_ACCESSERROR", resourceCulture);
            }
        }
        internal static string TROUBLESHOOT_EMS_TODISABLE {
            get {
                return ResourceManager.GetString("TROUBLESHOOT_EMS_TODISABLE", resourceCulture);
            }
        }
    }
}
