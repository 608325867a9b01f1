namespace NorroBex.Modules.Trace.Properties {
    /// <summary>
    ///   特定の言語などに依存する文字列を色々検索するための、厳密に型付けされたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NorroBex.Modules.Trace.Properties.Resources", typeof(Resources).Assembly);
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
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AXIS_DEFAULTNAME {
            get {
                return ResourceManager.GetString("AXIS_DEFAULTNAME", resourceCulture);
            }
        }
        
        public static string AXIS_X {
            get {
                return ResourceManager.GetString("AXIS_X", resourceCulture);
            }
        }
        
        public static string AXIS_Y {
            get {
                return ResourceManager.GetString("AXIS_Y", resourceCulture);
            }
        }
        
        public static string AXISSELECTDLG_TITLE {
            get {
                return ResourceManager.GetString("AXISSELECTDLG_TITLE", resourceCulture);
            }
        }
        
        public static string AXISSELECTDLG_TITLE_CMIF {
            get {
                return ResourceManager.GetString("AXISSELECTDLG_TITLE_CMIF", resourceCulture);
            }
        }
        
        public static string AXISY_LABEL_CHANNEL {
            get {
                return ResourceManager.GetString("AXISY_LABEL_CHANNEL", resourceCulture);
            }
        }
        
        public static string AXISY_LABEL_CHANNEL_UNIT {
            get {
                return ResourceManager.GetString("AXISY_LABEL_CHANNEL_UNIT", resourceCulture);
            }
        }
        
        public static string BTN_APPLY {
            get {
                return ResourceManager.GetString("BTN_APPLY", resourceCulture);
            }
        }
        
        public static string BTN_CANCEL {
            get {
                return ResourceManager.GetString("BTN_CANCEL", resourceCulture);
            }
        }
        
        public static string BTN_MEASUREAXISSETTING {
            get {
                return ResourceManager.GetString("BTN_MEASUREAXISSETTING", resourceCulture);
            }
        }
        
        public static string BTN_OK {
            get {
                return ResourceManager.GetString("BTN_OK", resourceCulture);
            }
        }
        
        public static string BTN_SETTING {
            get {
                return ResourceManager.GetString("BTN_SETTING", resourceCulture);
            }
        }
        
        public static string CHANNEL_FORMAT {
            get {
                return ResourceManager.GetString("CHANNEL_FORMAT", resourceCulture);
            }
        }
        
        public static string CHART_STATUS_AB {
            get {
                return ResourceManager.GetString("CHART_STATUS_AB", resourceCulture);
            }
        }
        
        public static string CHART_STATUS_AB_CURSOR_CHECK {
            get {
                return ResourceManager.GetString("CHART_STATUS_AB_CURSOR_CHECK", resourceCulture);
            }
        }
        
        public static string CHART_STATUS_AB_FREQUENCY {
            get {
                return ResourceManager.GetString("CHART_STATUS_AB_FREQUENCY", resourceCulture);
            }
        }
        
        public static string CHART_STATUS_CD {
            get {
                return ResourceManager.GetString("CHART_STATUS_CD", resourceCulture);
            }
        }
        
        public static string CHART_STATUS_CD_CURSOR_CHECK {
            get {
                return ResourceManager.GetString("CHART_STATUS_CD_CURSOR_CHECK", resourceCulture);
            }
        }
        
        public static string CHART_STATUS_CHANNEL {
            get {
                return ResourceManager.GetString("CHART_STATUS_CHANNEL", resourceCulture);
            }
        }
        
        public static string CHART_STATUS_INVALID {
            get {
                return ResourceManager.GetString("CHART_STATUS_INVALID", resourceCulture);
            }
        }
        
        public static string CHART_STATUS_XDIV {
            get {
                return ResourceManager.GetString("CHART_STATUS_XDIV", resourceCulture);
            }
        }
        
        public static string CHART_STATUS_YDIV {
            get {
                return ResourceManager.GetString("CHART_STATUS_YDIV", resourceCulture);
            }
        }
        
        public static string CHECKBOX_ADVANCEDTRACETARGET {
            get {
                return ResourceManager.GetString("CHECKBOX_ADVANCEDTRACETARGET", resourceCulture);
            }
        }
        
        public static string CHECKBOX_OPTIONDISP {
            get {
                return ResourceManager.GetString("CHECKBOX_OPTIONDISP", resourceCulture);
            }
        }
        
        public static string CHIART_VALUE_FORMAT {
            get {
                return ResourceManager.GetString("CHIART_VALUE_FORMAT", resourceCulture);
            }
        }
        
        public static string CSVFILE_APP {
            get {
                return ResourceManager.GetString("CSVFILE_APP", resourceCulture);
            }
        }
        
        public static string CSVFILE_DATA_FILE_NAME {
            get {
                return ResourceManager.GetString("CSVFILE_DATA_FILE_NAME", resourceCulture);
            }
        }
        
        public static string CSVFILE_DAY {
            get {
                return ResourceManager.GetString("CSVFILE_DAY", resourceCulture);
            }
        }
        
        public static string CSVFILE_MOTOR {
            get {
                return ResourceManager.GetString("CSVFILE_MOTOR", resourceCulture);
            }
        }
        
        public static string CSVFILE_NOFILE {
            get {
                return ResourceManager.GetString("CSVFILE_NOFILE", resourceCulture);
            }
        }
        
        public static string CSVFILE_PROP_COMMENT {
            get {
                return ResourceManager.GetString("CSVFILE_PROP_COMMENT", resourceCulture);
            }
        }
        
        public static string CSVFILE_SERVO {
            get {
                return ResourceManager.GetString("CSVFILE_SERVO", resourceCulture);
            }
        }
        
        public static string CSVFILE_TIME {
            get {
                return ResourceManager.GetString("CSVFILE_TIME", resourceCulture);
            }
        }
        
        public static string CSVFILE_TRACEDATA {
            get {
                return ResourceManager.GetString("CSVFILE_TRACEDATA", resourceCulture);
            }
        }
        
        public static string DATANAME {
            get {
                return ResourceManager.GetString("DATANAME", resourceCulture);
            }
        }
        
        public static string DELETE {
            get {
                return ResourceManager.GetString("DELETE", resourceCulture);
            }
        }
        
        public static string EDGE_DOWN {
            get {
                return ResourceManager.GetString("EDGE_DOWN", resourceCulture);
            }
        }
        
        public static string EDGE_LVOVER {
            get {
                return ResourceManager.GetString("EDGE_LVOVER", resourceCulture);
            }
        }
        
        public static string EDGE_LVUNDER {
            get {
                return ResourceManager.GetString("EDGE_LVUNDER", resourceCulture);
            }
        }
        
        public static string EDGE_UP {
            get {
                return ResourceManager.GetString("EDGE_UP", resourceCulture);
            }
        }
        
        public static string EDGE_UPDOWN {
            get {
                return ResourceManager.GetString("EDGE_UPDOWN", resourceCulture);
            }
        }
        
        public static string EXPCSV_KIND {
            get {
                return ResourceManager.GetString("EXPCSV_KIND", resourceCulture);
            }
        }
        
        public static string EXPCSV_TITLE {
            get {
                return ResourceManager.GetString("EXPCSV_TITLE", resourceCulture);
            }
        }
        
        public static string EXPCSV_TITLE_CNNINF {
            get {
                return ResourceManager.GetString("EXPCSV_TITLE_CNNINF", resourceCulture);
            }
        }
        
        public static string EXPCSV_TITLE_CTLNAM {
            get {
                return ResourceManager.GetString("EXPCSV_TITLE_CTLNAM", resourceCulture);
            }
        }
        
        public static string EXPCSV_TITLE_DATE {
            get {
                return ResourceManager.GetString("EXPCSV_TITLE_DATE", resourceCulture);
            }
        }
        
        public static string EXPCSV_TITLE_IO_FMT {
            get {
                return ResourceManager.GetString("EXPCSV_TITLE_IO_FMT", resourceCulture);
            }
        }
        
        public static string EXPCSV_TITLE_MOTFMT {
            get {
                return ResourceManager.GetString("EXPCSV_TITLE_MOTFMT", resourceCulture);
            }
        }
        
        public static string EXPCSV_TITLE_PRJPATH {
            get {
                return ResourceManager.GetString("EXPCSV_TITLE_PRJPATH", resourceCulture);
            }
        }
        
        public static string EXPCSV_TITLE_SVFMT {
            get {
                return ResourceManager.GetString("EXPCSV_TITLE_SVFMT", resourceCulture);
            }
        }
        
        public static string EXPCSV_TITLE_TIME {
            get {
                return ResourceManager.GetString("EXPCSV_TITLE_TIME", resourceCulture);
            }
        }
        
        public static string EXPCSV_TITLE_TIME_MS {
            get {
                return ResourceManager.GetString("EXPCSV_TITLE_TIME_MS", resourceCulture);
            }
        }
        
        public static string EXPCSV_TITLE_TRACE_FMT {
            get {
                return ResourceManager.GetString("EXPCSV_TITLE_TRACE_FMT", resourceCulture);
            }
        }
        
        public static string EXPCSV_TITLE_TRCDATA {
            get {
                return ResourceManager.GetString("EXPCSV_TITLE_TRCDATA", resourceCulture);
            }
        }
        
        public static string EXPDATASELECTDLG_BTN_EXPORT {
            get {
                return ResourceManager.GetString("EXPDATASELECTDLG_BTN_EXPORT", resourceCulture);
            }
        }
        
        public static string EXPDATASELECTDLG_TITLE {
            get {
                return ResourceManager.GetString("EXPDATASELECTDLG_TITLE", resourceCulture);
            }
        }
        
        public static string EXPORT_CMIF_KIND {
            get {
                return ResourceManager.GetString("EXPORT_CMIF_KIND", resourceCulture);
            }
        }
        
        public static string EXPORT_FLDDLG_MESSAGE {
            get {
                return ResourceManager.GetString("EXPORT_FLDDLG_MESSAGE", resourceCulture);
            }
        }
        
        public static string EXPORT_KIND {
            get {
                return ResourceManager.GetString("EXPORT_KIND", resourceCulture);
            }
        }
        
        public static string EXPORT_TITLE {
            get {
                return ResourceManager.GetString("EXPORT_TITLE", resourceCulture);
            }
        }
        
        public static string FILTER_SET_FILE {
            get {
                return ResourceManager.GetString("FILTER_SET_FILE", resourceCulture);
            }
        }
        
        public static string GROUP_TEXT_ANALOG {
            get {
                return ResourceManager.GetString("GROUP_TEXT_ANALOG", resourceCulture);
            }
        }
        
        public static string GROUP_TEXT_IO {
            get {
                return ResourceManager.GetString("GROUP_TEXT_IO", resourceCulture);
            }
        }
        
        public static string GROUP_TEXT_SAMPLINGSETTING {
            get {
                return ResourceManager.GetString("GROUP_TEXT_SAMPLINGSETTING", resourceCulture);
            }
        }
        
        public static string GROUP_TEXT_TARGETSETTING {
            get {
                return ResourceManager.GetString("GROUP_TEXT_TARGETSETTING", resourceCulture);
            }
        }
        
        public static string GROUP_TEXT_TRIA {
            get {
                return ResourceManager.GetString("GROUP_TEXT_TRIA", resourceCulture);
            }
        }
        
        public static string GROUP_TEXT_TRIB {
            get {
                return ResourceManager.GetString("GROUP_TEXT_TRIB", resourceCulture);
            }
        }
        
        public static string GROUP_TEXT_TRISETTING {
            get {
                return ResourceManager.GetString("GROUP_TEXT_TRISETTING", resourceCulture);
            }
        }
        
        public static string HISTORYDATA {
            get {
                return ResourceManager.GetString("HISTORYDATA", resourceCulture);
            }
        }
        
        public static string IMPORT_CMIF_KIND {
            get {
                return ResourceManager.GetString("IMPORT_CMIF_KIND", resourceCulture);
            }
        }
        
        public static string IMPORT_HISTORY_FORMAT {
            get {
                return ResourceManager.GetString("IMPORT_HISTORY_FORMAT", resourceCulture);
            }
        }
        
        public static string IMPORT_KIND {
            get {
                return ResourceManager.GetString("IMPORT_KIND", resourceCulture);
            }
        }
        
        public static string IMPORT_TITLE {
            get {
                return ResourceManager.GetString("IMPORT_TITLE", resourceCulture);
            }
        }
        
        public static string ISSHOW {
            get {
                return ResourceManager.GetString("ISSHOW", resourceCulture);
            }
        }
        
        public static string ITEM_UNDEFINE_NAME {
            get {
                return ResourceManager.GetString("ITEM_UNDEFINE_NAME", resourceCulture);
            }
        }
        
        public static string LABEL_TEXT_AN1 {
            get {
                return ResourceManager.GetString("LABEL_TEXT_AN1", resourceCulture);
            }
        }
        
        public static string LABEL_TEXT_AN2 {
            get {
                return ResourceManager.GetString("LABEL_TEXT_AN2", resourceCulture);
            }
        }
        
        public static string LABEL_TEXT_AN3 {
            get {
                return ResourceManager.GetString("LABEL_TEXT_AN3", resourceCulture);
            }
        }
        
        public static string LABEL_TEXT_AN4 {
            get {
                return ResourceManager.GetString("LABEL_TEXT_AN4", resourceCulture);
            }
        }
        
        public static string LABEL_TEXT_AUTOSETTING {
            get {
                return ResourceManager.GetString("LABEL_TEXT_AUTOSETTING", resourceCulture);
            }
        }
        
        public static string LABEL_TEXT_IO1 {
            get {
                return ResourceManager.GetString("LABEL_TEXT_IO1", resourceCulture);
            }
        }
        
        public static string LABEL_TEXT_IO2 {
            get {
                return ResourceManager.GetString("LABEL_TEXT_IO2", resourceCulture);
            }
        }
        
        public static string LABEL_TEXT_IO3 {
            get {
                return ResourceManager.GetString("LABEL_TEXT_IO3", resourceCulture);
            }
        }
        
        public static string LABEL_TEXT_IO4 {
            get {
                return ResourceManager.GetString("LABEL_TEXT_IO4", resourceCulture);
            }
        }
        
        public static string LABEL_TEXT_MEASUREAXIS {
            get {
                return ResourceManager.GetString("LABEL_TEXT_MEASUREAXIS", resourceCulture);
            }
        }
        
        public static string LABEL_TEXT_PRITRI {
            get {
                return ResourceManager.GetString("LABEL_TEXT_PRITRI", resourceCulture);
            }
        }
        
        public static string LABEL_TEXT_SAMPLINGTIME {
            get {
                return ResourceManager.GetString("LABEL_TEXT_SAMPLINGTIME", resourceCulture);
            }
        }
        
        public static string LABEL_TEXT_SAMPLINGUNIT {
            get {
                return ResourceManager.GetString("LABEL_TEXT_SAMPLINGUNIT", resourceCulture);
            }
        }
        
        public static string LABEL_TEXT_TRICONDI {
            get {
                return ResourceManager.GetString("LABEL_TEXT_TRICONDI", resourceCulture);
            }
        }
        
        public static string LABEL_TEXT_TRILEV {
            get {
                return ResourceManager.GetString("LABEL_TEXT_TRILEV", resourceCulture);
            }
        }
        
        public static string LABEL_TEXT_TRITARGET {
            get {
                return ResourceManager.GetString("LABEL_TEXT_TRITARGET", resourceCulture);
            }
        }
        
        public static string LABEL_TEXT_TRITYPE {
            get {
                return ResourceManager.GetString("LABEL_TEXT_TRITYPE", resourceCulture);
            }
        }
        
        public static string LINEMARKER_A {
            get {
                return ResourceManager.GetString("LINEMARKER_A", resourceCulture);
            }
        }
        
        public static string LINEMARKER_B {
            get {
                return ResourceManager.GetString("LINEMARKER_B", resourceCulture);
            }
        }
        
        public static string LINEMARKER_C {
            get {
                return ResourceManager.GetString("LINEMARKER_C", resourceCulture);
            }
        }
        
        public static string LINEMARKER_D {
            get {
                return ResourceManager.GetString("LINEMARKER_D", resourceCulture);
            }
        }
        
        public static string LINEMARKER_FORMAT {
            get {
                return ResourceManager.GetString("LINEMARKER_FORMAT", resourceCulture);
            }
        }
        
        public static string MA_TITLE {
            get {
                return ResourceManager.GetString("MA_TITLE", resourceCulture);
            }
        }
        
        public static string MA_TRMSG_FAILTRACE {
            get {
                return ResourceManager.GetString("MA_TRMSG_FAILTRACE", resourceCulture);
            }
        }
        
        public static string MA_TRMSG_TRACEEND {
            get {
                return ResourceManager.GetString("MA_TRMSG_TRACEEND", resourceCulture);
            }
        }
        
        public static string MA_TRMSG_TRANSDATA {
            get {
                return ResourceManager.GetString("MA_TRMSG_TRANSDATA", resourceCulture);
            }
        }
        
        public static string MA_TRMSG_WAITTRG {
            get {
                return ResourceManager.GetString("MA_TRMSG_WAITTRG", resourceCulture);
            }
        }
        
        public static string MESSAGE_DELETE_CHECK {
            get {
                return ResourceManager.GetString("MESSAGE_DELETE_CHECK", resourceCulture);
            }
        }
        
        public static string MESSAGE_DELETE_HISTORY {
            get {
                return ResourceManager.GetString("MESSAGE_DELETE_HISTORY", resourceCulture);
            }
        }
        
        public static string MESSAGE_EXPORT_FAIL {
            get {
                return ResourceManager.GetString("MESSAGE_EXPORT_FAIL", resourceCulture);
            }
        }
        
        public static string MESSAGE_EXPORT_OVERWRITE {
            get {
                return ResourceManager.GetString("MESSAGE_EXPORT_OVERWRITE", resourceCulture);
            }
        }
        
        public static string MESSAGE_IMPORT_CHECK {
            get {
                return ResourceManager.GetString("MESSAGE_IMPORT_CHECK", resourceCulture);
            }
        }
        
        public static string MESSAGE_IMPORT_FAIL {
            get {
                return ResourceManager.GetString("MESSAGE_IMPORT_FAIL", resourceCulture);
            }
        }
        
        public static string MESSAGE_MAXOVER_PRESERVE {
            get {
                return ResourceManager.GetString("MESSAGE_MAXOVER_PRESERVE", resourceCulture);
            }
        }
        
        public static string MESSAGE_NOTSAVE {
            get {
                return ResourceManager.GetString("MESSAGE_NOTSAVE", resourceCulture);
            }
        }
        
        public static string MESSAGE_OPENTRACE_FAIL {
            get {
                return ResourceManager.GetString("MESSAGE_OPENTRACE_FAIL", resourceCulture);
            }
        }
        
        public static string MESSAGE_SELECTAXISERROR {
            get {
                return ResourceManager.GetString("MESSAGE_SELECTAXISERROR", resourceCulture);
            }
        }
        
        public static string MESSAGE_SELECTAXISERROR_CMIF {
            get {
                return ResourceManager.GetString("MESSAGE_SELECTAXISERROR_CMIF", resourceCulture);
            }
        }
        
        public static string MESSAGE_SELECTAXISERROR_MAXOVER {
            get {
                return ResourceManager.GetString("MESSAGE_SELECTAXISERROR_MAXOVER", resourceCulture);
            }
        }
        
        public static string MESSAGE_SELECTAXISERROR_MAXOVER_CMIF {
            get {
                return ResourceManager.GetString("MESSAGE_SELECTAXISERROR_MAXOVER_CMIF", resourceCulture);
            }
        }
        
        public static string MESSAGE_SELECTEXPTDATAERROR {
            get {
                return ResourceManager.GetString("MESSAGE_SELECTEXPTDATAERROR", resourceCulture);
            }
        }
        
        public static string MSG_DATA_LOWER_ERROR {
            get {
                return ResourceManager.GetString("MSG_DATA_LOWER_ERROR", resourceCulture);
            }
        }
        
        public static string MSG_DATA_UPPER_ERROR {
            get {
                return ResourceManager.GetString("MSG_DATA_UPPER_ERROR", resourceCulture);
            }
        }
        
        public static string MSG_EDIT_CHECK {
            get {
                return ResourceManager.GetString("MSG_EDIT_CHECK", resourceCulture);
            }
        }
        
        public static string MSG_ERR_COPY {
            get {
                return ResourceManager.GetString("MSG_ERR_COPY", resourceCulture);
            }
        }
        
        public static string MSG_ERR_PASTE {
            get {
                return ResourceManager.GetString("MSG_ERR_PASTE", resourceCulture);
            }
        }
        
        public static string MSG_INFO_FILESPEC_UNDER {
            get {
                return ResourceManager.GetString("MSG_INFO_FILESPEC_UNDER", resourceCulture);
            }
        }
        
        public static string MSG_NOMULTIPLE_SAMPLINGVAL {
            get {
                return ResourceManager.GetString("MSG_NOMULTIPLE_SAMPLINGVAL", resourceCulture);
            }
        }
        
        public static string MSG_SELECTAXISERROR {
            get {
                return ResourceManager.GetString("MSG_SELECTAXISERROR", resourceCulture);
            }
        }
        
        public static string MSG_SELECTAXISERROR_MAXOVER {
            get {
                return ResourceManager.GetString("MSG_SELECTAXISERROR_MAXOVER", resourceCulture);
            }
        }
        
        public static string MSG_SET_TRG_EDGGE_BOTH {
            get {
                return ResourceManager.GetString("MSG_SET_TRG_EDGGE_BOTH", resourceCulture);
            }
        }
        
        public static string MSG_SET_TRG_SAME {
            get {
                return ResourceManager.GetString("MSG_SET_TRG_SAME", resourceCulture);
            }
        }
        
        public static string MSG_SETTING_CONTINUE {
            get {
                return ResourceManager.GetString("MSG_SETTING_CONTINUE", resourceCulture);
            }
        }
        
        public static string MSG_SETTING_OP_SET_TIME {
            get {
                return ResourceManager.GetString("MSG_SETTING_OP_SET_TIME", resourceCulture);
            }
        }
        
        public static string MSG_SETTING_SET_CHECK {
            get {
                return ResourceManager.GetString("MSG_SETTING_SET_CHECK", resourceCulture);
            }
        }
        
        public static string MSG_STC_READ_ERROR {
            get {
                return ResourceManager.GetString("MSG_STC_READ_ERROR", resourceCulture);
            }
        }
        
        public static string MSG_STC_SAVE_ERROR {
            get {
                return ResourceManager.GetString("MSG_STC_SAVE_ERROR", resourceCulture);
            }
        }
        
        public static string OPETARGET {
            get {
                return ResourceManager.GetString("OPETARGET", resourceCulture);
            }
        }
        
        public static string OPTION_SETTINGTIME {
            get {
                return ResourceManager.GetString("OPTION_SETTINGTIME", resourceCulture);
            }
        }
        
        public static string PRESERVE {
            get {
                return ResourceManager.GetString("PRESERVE", resourceCulture);
            }
        }
        
        public static string SAMPLINGTIME_UNIT {
            get {
                return ResourceManager.GetString("SAMPLINGTIME_UNIT", resourceCulture);
            }
        }
        
        public static string SCALE {
            get {
                return ResourceManager.GetString("SCALE", resourceCulture);
            }
        }
        
        public static string SCALE_DATA_AUTO {
            get {
                return ResourceManager.GetString("SCALE_DATA_AUTO", resourceCulture);
            }
        }
        
        public static string SCALE_DATA_XN {
            get {
                return ResourceManager.GetString("SCALE_DATA_XN", resourceCulture);
            }
        }
        
        public static string SCALE_TIME_FULL {
            get {
                return ResourceManager.GetString("SCALE_TIME_FULL", resourceCulture);
            }
        }
        
        public static string SCALE_TIME_XN {
            get {
                return ResourceManager.GetString("SCALE_TIME_XN", resourceCulture);
            }
        }
        
        public static string SELECTAXIS {
            get {
                return ResourceManager.GetString("SELECTAXIS", resourceCulture);
            }
        }
        
        public static string SELECTAXIS_CMIF {
            get {
                return ResourceManager.GetString("SELECTAXIS_CMIF", resourceCulture);
            }
        }
        
        public static string SETOFFSETDLG_INPUTERROR {
            get {
                return ResourceManager.GetString("SETOFFSETDLG_INPUTERROR", resourceCulture);
            }
        }
        
        public static string SETOFFSETDLG_OFFSET_X {
            get {
                return ResourceManager.GetString("SETOFFSETDLG_OFFSET_X", resourceCulture);
            }
        }
        
        public static string SETOFFSETDLG_OFFSET_Y {
            get {
                return ResourceManager.GetString("SETOFFSETDLG_OFFSET_Y", resourceCulture);
            }
        }
        
        public static string SETOFFSETDLG_TITLE {
            get {
                return ResourceManager.GetString("SETOFFSETDLG_TITLE", resourceCulture);
            }
        }
        
        public static string SETTING_MENU_COPY {
            get {
                return ResourceManager.GetString("SETTING_MENU_COPY", resourceCulture);
            }
        }
        
        public static string SETTING_MENU_FILEOPEN {
            get {
                return ResourceManager.GetString("SETTING_MENU_FILEOPEN", resourceCulture);
            }
        }
        
        public static string SETTING_MENU_PASTE {
            get {
                return ResourceManager.GetString("SETTING_MENU_PASTE", resourceCulture);
            }
        }
        
        public static string SETTING_MENU_SAVEAS {
            get {
                return ResourceManager.GetString("SETTING_MENU_SAVEAS", resourceCulture);
            }
        }
        
        public static string SW_BTN_CURSOR {
            get {
                return ResourceManager.GetString("SW_BTN_CURSOR", resourceCulture);
            }
        }
        
        public static string SW_BTN_SETTING {
            get {
                return ResourceManager.GetString("SW_BTN_SETTING", resourceCulture);
            }
        }
        
        public static string SW_BTN_STOPTRACE {
            get {
                return ResourceManager.GetString("SW_BTN_STOPTRACE", resourceCulture);
            }
        }
        
        public static string SW_BTN_TITLE_DISPAXIS {
            get {
                return ResourceManager.GetString("SW_BTN_TITLE_DISPAXIS", resourceCulture);
            }
        }
        
        public static string SW_BTN_ZOOM_IN {
            get {
                return ResourceManager.GetString("SW_BTN_ZOOM_IN", resourceCulture);
            }
        }
        
        public static string SW_BTN_ZOOM_OUT {
            get {
                return ResourceManager.GetString("SW_BTN_ZOOM_OUT", resourceCulture);
            }
        }
        
        public static string SW_CB_CONTINUOUS {
            get {
                return ResourceManager.GetString("SW_CB_CONTINUOUS", resourceCulture);
            }
        }
        
        public static string SW_CHART_AXISX_TITLE {
            get {
                return ResourceManager.GetString("SW_CHART_AXISX_TITLE", resourceCulture);
            }
        }
        
        public static string SW_CHART_YTITLE_ANLG1 {
            get {
                return ResourceManager.GetString("SW_CHART_YTITLE_ANLG1", resourceCulture);
            }
        }
        
        public static string SW_CHART_YTITLE_ANLG2 {
            get {
                return ResourceManager.GetString("SW_CHART_YTITLE_ANLG2", resourceCulture);
            }
        }
        
        public static string SW_CHART_YTITLE_ANLG3 {
            get {
                return ResourceManager.GetString("SW_CHART_YTITLE_ANLG3", resourceCulture);
            }
        }
        
        public static string SW_CHART_YTITLE_ANLG4 {
            get {
                return ResourceManager.GetString("SW_CHART_YTITLE_ANLG4", resourceCulture);
            }
        }
        
        public static string SW_CHART_YTITLE_FORMAT_ANLG {
            get {
                return ResourceManager.GetString("SW_CHART_YTITLE_FORMAT_ANLG", resourceCulture);
            }
        }
        
        public static string SW_CURSOR_AB {
            get {
                return ResourceManager.GetString("SW_CURSOR_AB", resourceCulture);
            }
        }
        
        public static string SW_CURSOR_CD {
            get {
                return ResourceManager.GetString("SW_CURSOR_CD", resourceCulture);
            }
        }
        
        public static string SW_CURSOR_COLOR {
            get {
                return ResourceManager.GetString("SW_CURSOR_COLOR", resourceCulture);
            }
        }
        
        public static string SW_CURSOR_DISP_AB {
            get {
                return ResourceManager.GetString("SW_CURSOR_DISP_AB", resourceCulture);
            }
        }
        
        public static string SW_CURSOR_DISP_CD {
            get {
                return ResourceManager.GetString("SW_CURSOR_DISP_CD", resourceCulture);
            }
        }
        
        public static string SW_CURSOR_FIX_AB {
            get {
                return ResourceManager.GetString("SW_CURSOR_FIX_AB", resourceCulture);
            }
        }
        
        public static string SW_CURSOR_FIX_CD {
            get {
                return ResourceManager.GetString("SW_CURSOR_FIX_CD", resourceCulture);
            }
        }
        
        public static string SW_CURSOR_FREQ {
            get {
                return ResourceManager.GetString("SW_CURSOR_FREQ", resourceCulture);
            }
        }
        
        public static string SW_CURSOR_TIME {
            get {
                return ResourceManager.GetString("SW_CURSOR_TIME", resourceCulture);
            }
        }
        
        public static string SW_FBD_DESCRIPTION_BLUKEXPORT {
            get {
                return ResourceManager.GetString("SW_FBD_DESCRIPTION_BLUKEXPORT", resourceCulture);
            }
        }
        
        public static string SW_HEADER_SERVO {
            get {
                return ResourceManager.GetString("SW_HEADER_SERVO", resourceCulture);
            }
        }
        
        public static string SW_HEADER_SERVO_NM {
            get {
                return ResourceManager.GetString("SW_HEADER_SERVO_NM", resourceCulture);
            }
        }
        
        public static string SW_HEADER_TRACE_EXC {
            get {
                return ResourceManager.GetString("SW_HEADER_TRACE_EXC", resourceCulture);
            }
        }
        
        public static string SW_HEADER_TRACE_PRM {
            get {
                return ResourceManager.GetString("SW_HEADER_TRACE_PRM", resourceCulture);
            }
        }
        
        public static string SW_HEADER_TRACE_SETTING {
            get {
                return ResourceManager.GetString("SW_HEADER_TRACE_SETTING", resourceCulture);
            }
        }
        
        public static string SW_HEADER_TRACE_TYPE {
            get {
                return ResourceManager.GetString("SW_HEADER_TRACE_TYPE", resourceCulture);
            }
        }
        
        public static string SW_HEADER_TRACESETTING {
            get {
                return ResourceManager.GetString("SW_HEADER_TRACESETTING", resourceCulture);
            }
        }
        
        public static string SW_HISTRYHEAD_IMPORTFILE {
            get {
                return ResourceManager.GetString("SW_HISTRYHEAD_IMPORTFILE", resourceCulture);
            }
        }
        
        public static string SW_HISTRYHEAD_OVERLAY {
            get {
                return ResourceManager.GetString("SW_HISTRYHEAD_OVERLAY", resourceCulture);
            }
        }
        
        public static string SW_MAINMENU_CLIPBOARD {
            get {
                return ResourceManager.GetString("SW_MAINMENU_CLIPBOARD", resourceCulture);
            }
        }
        
        public static string SW_MAINMENU_CSV {
            get {
                return ResourceManager.GetString("SW_MAINMENU_CSV", resourceCulture);
            }
        }
        
        public static string SW_MAINMENU_OPEN {
            get {
                return ResourceManager.GetString("SW_MAINMENU_OPEN", resourceCulture);
            }
        }
        
        public static string SW_MAINMENU_PARAMVIEW {
            get {
                return ResourceManager.GetString("SW_MAINMENU_PARAMVIEW", resourceCulture);
            }
        }
        
        public static string SW_MAINMENU_SAVE {
            get {
                return ResourceManager.GetString("SW_MAINMENU_SAVE", resourceCulture);
            }
        }
        
        public static string SW_MAINMENU_SAVEAS {
            get {
                return ResourceManager.GetString("SW_MAINMENU_SAVEAS", resourceCulture);
            }
        }
        
        public static string SW_MAINMENU_SYSTEMINFO {
            get {
                return ResourceManager.GetString("SW_MAINMENU_SYSTEMINFO", resourceCulture);
            }
        }
        
        public static string SW_MEASUREINFO_ANLG1 {
            get {
                return ResourceManager.GetString("SW_MEASUREINFO_ANLG1", resourceCulture);
            }
        }
        
        public static string SW_MEASUREINFO_ANLG2 {
            get {
                return ResourceManager.GetString("SW_MEASUREINFO_ANLG2", resourceCulture);
            }
        }
        
        public static string SW_MEASUREINFO_ANLG3 {
            get {
                return ResourceManager.GetString("SW_MEASUREINFO_ANLG3", resourceCulture);
            }
        }
        
        public static string SW_MEASUREINFO_ANLG4 {
            get {
                return ResourceManager.GetString("SW_MEASUREINFO_ANLG4", resourceCulture);
            }
        }
        
        public static string SW_MEASUREINFO_H_DAYTIME {
            get {
                return ResourceManager.GetString("SW_MEASUREINFO_H_DAYTIME", resourceCulture);
            }
        }
        
        public static string SW_MEASUREINFO_H_FILENAME {
            get {
                return ResourceManager.GetString("SW_MEASUREINFO_H_FILENAME", resourceCulture);
            }
        }
        
        public static string SW_MEASUREINFO_H_MOTOR {
            get {
                return ResourceManager.GetString("SW_MEASUREINFO_H_MOTOR", resourceCulture);
            }
        }
        
        public static string SW_MEASUREINFO_H_SAMPLINGTIME {
            get {
                return ResourceManager.GetString("SW_MEASUREINFO_H_SAMPLINGTIME", resourceCulture);
            }
        }
        
        public static string SW_MEASUREINFO_H_SERVO {
            get {
                return ResourceManager.GetString("SW_MEASUREINFO_H_SERVO", resourceCulture);
            }
        }
        
        public static string SW_MEASUREINFO_H_TRACESET {
            get {
                return ResourceManager.GetString("SW_MEASUREINFO_H_TRACESET", resourceCulture);
            }
        }
        
        public static string SW_MEASUREINFO_H_TRICONDI {
            get {
                return ResourceManager.GetString("SW_MEASUREINFO_H_TRICONDI", resourceCulture);
            }
        }
        
        public static string SW_MEASUREINFO_IO1 {
            get {
                return ResourceManager.GetString("SW_MEASUREINFO_IO1", resourceCulture);
            }
        }
        
        public static string SW_MEASUREINFO_IO2 {
            get {
                return ResourceManager.GetString("SW_MEASUREINFO_IO2", resourceCulture);
            }
        }
        
        public static string SW_MEASUREINFO_IO3 {
            get {
                return ResourceManager.GetString("SW_MEASUREINFO_IO3", resourceCulture);
            }
        }
        
        public static string SW_MEASUREINFO_IO4 {
            get {
                return ResourceManager.GetString("SW_MEASUREINFO_IO4", resourceCulture);
            }
        }
        
        public static string SW_MEASUREINFO_PRI {
            get {
                return ResourceManager.GetString("SW_MEASUREINFO_PRI", resourceCulture);
            }
        }
        
        public static string SW_MEASUREINFO_TRICONDI {
            get {
                return ResourceManager.GetString("SW_MEASUREINFO_TRICONDI", resourceCulture);
            }
        }
        
        public static string SW_MEASUREINFO_TRILEV_A {
            get {
                return ResourceManager.GetString("SW_MEASUREINFO_TRILEV_A", resourceCulture);
            }
        }
        
        public static string SW_MEASUREINFO_TRILEV_B {
            get {
                return ResourceManager.GetString("SW_MEASUREINFO_TRILEV_B", resourceCulture);
            }
        }
        
        public static string SW_MEASUREINFO_TRITARGET_A {
            get {
                return ResourceManager.GetString("SW_MEASUREINFO_TRITARGET_A", resourceCulture);
            }
        }
        
        public static string SW_MEASUREINFO_TRITARGET_B {
            get {
                return ResourceManager.GetString("SW_MEASUREINFO_TRITARGET_B", resourceCulture);
            }
        }
        
        public static string SW_MEASUREINFO_TRITYPE_A {
            get {
                return ResourceManager.GetString("SW_MEASUREINFO_TRITYPE_A", resourceCulture);
            }
        }
        
        public static string SW_MEASUREINFO_TRITYPE_B {
            get {
                return ResourceManager.GetString("SW_MEASUREINFO_TRITYPE_B", resourceCulture);
            }
        }
        
        public static string SW_MENU_BLUKEXPORT {
            get {
                return ResourceManager.GetString("SW_MENU_BLUKEXPORT", resourceCulture);
            }
        }
        
        public static string SW_MESSAGE_COMF_SAVE {
            get {
                return ResourceManager.GetString("SW_MESSAGE_COMF_SAVE", resourceCulture);
            }
        }
        
        public static string SW_MESSAGE_CONF_DELETE_HISTORYITEM_NOSAVE {
            get {
                return ResourceManager.GetString("SW_MESSAGE_CONF_DELETE_HISTORYITEM_NOSAVE", resourceCulture);
            }
        }
        
        public static string SW_MESSAGE_CONF_DELETE_NOSAVE {
            get {
                return ResourceManager.GetString("SW_MESSAGE_CONF_DELETE_NOSAVE", resourceCulture);
            }
        }
        
        public static string SW_MESSAGE_ERR_READTRACEFILE {
            get {
                return ResourceManager.GetString("SW_MESSAGE_ERR_READTRACEFILE", resourceCulture);
            }
        }
        
        public static string SW_MESSAGE_ERR_SAVE {
            get {
                return ResourceManager.GetString("SW_MESSAGE_ERR_SAVE", resourceCulture);
            }
        }
        
        public static string SW_MESSAGE_ERR_TRACE {
            get {
                return ResourceManager.GetString("SW_MESSAGE_ERR_TRACE", resourceCulture);
            }
        }
        
        public static string SW_MESSAGE_NOONLINE_SETTING {
            get {
                return ResourceManager.GetString("SW_MESSAGE_NOONLINE_SETTING", resourceCulture);
            }
        }
        
        public static string SW_MESSAGE_NOSELECT_EXCTRACE {
            get {
                return ResourceManager.GetString("SW_MESSAGE_NOSELECT_EXCTRACE", resourceCulture);
            }
        }
        
        public static string SW_MESSAGE_NOSET_STRINGNULL {
            get {
                return ResourceManager.GetString("SW_MESSAGE_NOSET_STRINGNULL", resourceCulture);
            }
        }
        
        public static string SW_MESSAGE_NOTSAVE {
            get {
                return ResourceManager.GetString("SW_MESSAGE_NOTSAVE", resourceCulture);
            }
        }
        
        public static string SW_MESSAGE_OVERDATA_EXCTRACE {
            get {
                return ResourceManager.GetString("SW_MESSAGE_OVERDATA_EXCTRACE", resourceCulture);
            }
        }
        
        public static string SW_MESSAGE_STOPTRACE {
            get {
                return ResourceManager.GetString("SW_MESSAGE_STOPTRACE", resourceCulture);
            }
        }
        
        public static string SW_OFD_TITLE_OPENSTD {
            get {
                return ResourceManager.GetString("SW_OFD_TITLE_OPENSTD", resourceCulture);
            }
        }
        
        public static string SW_PROG_DETECT_TRIGGER {
            get {
                return ResourceManager.GetString("SW_PROG_DETECT_TRIGGER", resourceCulture);
            }
        }
        
        public static string SW_PROG_DONE_TRACE {
            get {
                return ResourceManager.GetString("SW_PROG_DONE_TRACE", resourceCulture);
            }
        }
        
        public static string SW_PROG_ENDOFEXECUTE_TRACE {
            get {
                return ResourceManager.GetString("SW_PROG_ENDOFEXECUTE_TRACE", resourceCulture);
            }
        }
        
        public static string SW_PROG_NOSETTING {
            get {
                return ResourceManager.GetString("SW_PROG_NOSETTING", resourceCulture);
            }
        }
        
        public static string SW_PROG_TRANS_DATA {
            get {
                return ResourceManager.GetString("SW_PROG_TRANS_DATA", resourceCulture);
            }
        }
        
        public static string SW_PROG_WAIT_TRACE {
            get {
                return ResourceManager.GetString("SW_PROG_WAIT_TRACE", resourceCulture);
            }
        }
        
        public static string SW_PROG_WAIT_TRIGGER {
            get {
                return ResourceManager.GetString("SW_PROG_WAIT_TRIGGER", resourceCulture);
            }
        }
        
        public static string SW_STD_KIND {
            get {
                return ResourceManager.GetString("SW_STD_KIND", resourceCulture);
            }
        }
        
        public static string SW_TAB_HISTORY {
            get {
                return ResourceManager.GetString("SW_TAB_HISTORY", resourceCulture);
            }
        }
        
        public static string SW_TAB_SERVO {
            get {
                return ResourceManager.GetString("SW_TAB_SERVO", resourceCulture);
            }
        }
        
        public static string SW_TB_EXCAXIS {
            get {
                return ResourceManager.GetString("SW_TB_EXCAXIS", resourceCulture);
            }
        }
        
        public static string SW_TB_HISTORY {
            get {
                return ResourceManager.GetString("SW_TB_HISTORY", resourceCulture);
            }
        }
        
        public static string SW_TITLE_ANALOG {
            get {
                return ResourceManager.GetString("SW_TITLE_ANALOG", resourceCulture);
            }
        }
        
        public static string SW_TITLE_HIGHPRECISION {
            get {
                return ResourceManager.GetString("SW_TITLE_HIGHPRECISION", resourceCulture);
            }
        }
        
        public static string SW_TITLE_IMPDATA {
            get {
                return ResourceManager.GetString("SW_TITLE_IMPDATA", resourceCulture);
            }
        }
        
        public static string SW_TITLE_IO {
            get {
                return ResourceManager.GetString("SW_TITLE_IO", resourceCulture);
            }
        }
        
        public static string SW_TITLE_NOSAVEDATA {
            get {
                return ResourceManager.GetString("SW_TITLE_NOSAVEDATA", resourceCulture);
            }
        }
        
        public static string SW_TITLE_PERCENT {
            get {
                return ResourceManager.GetString("SW_TITLE_PERCENT", resourceCulture);
            }
        }
        
        public static string SW_TITLE_PRITRI {
            get {
                return ResourceManager.GetString("SW_TITLE_PRITRI", resourceCulture);
            }
        }
        
        public static string SW_TITLE_RENAME {
            get {
                return ResourceManager.GetString("SW_TITLE_RENAME", resourceCulture);
            }
        }
        
        public static string SW_TITLE_SAMPLINGTIME {
            get {
                return ResourceManager.GetString("SW_TITLE_SAMPLINGTIME", resourceCulture);
            }
        }
        
        public static string SW_TITLE_TARGETAXES {
            get {
                return ResourceManager.GetString("SW_TITLE_TARGETAXES", resourceCulture);
            }
        }
        
        public static string SW_TITLE_TRIA {
            get {
                return ResourceManager.GetString("SW_TITLE_TRIA", resourceCulture);
            }
        }
        
        public static string SW_TITLE_TRIB {
            get {
                return ResourceManager.GetString("SW_TITLE_TRIB", resourceCulture);
            }
        }
        
        public static string SW_TITLE_TRICONDI {
            get {
                return ResourceManager.GetString("SW_TITLE_TRICONDI", resourceCulture);
            }
        }
        
        public static string SW_TITLE_TRILEV {
            get {
                return ResourceManager.GetString("SW_TITLE_TRILEV", resourceCulture);
            }
        }
        
        public static string SW_TITLE_TRIPARAM {
            get {
                return ResourceManager.GetString("SW_TITLE_TRIPARAM", resourceCulture);
            }
        }
        
        public static string SW_TITLE_TRITYPE {
            get {
                return ResourceManager.GetString("SW_TITLE_TRITYPE", resourceCulture);
            }
        }
        
        public static string SW_TRACEMODE_SINGLE {
            get {
                return ResourceManager.GetString("SW_TRACEMODE_SINGLE", resourceCulture);
            }
        }
        
        public static string SW_TRACEMODE_SUCCESSION {
            get {
                return ResourceManager.GetString("SW_TRACEMODE_SUCCESSION", resourceCulture);
            }
        }
        
        public static string SW_TREE_CM_ITEMDELETE {
            get {
                return ResourceManager.GetString("SW_TREE_CM_ITEMDELETE", resourceCulture);
            }
        }
        
        public static string SW_TREE_CM_RENAME {
            get {
                return ResourceManager.GetString("SW_TREE_CM_RENAME", resourceCulture);
            }
        }
        
        public static string SW_TRICONDI_A {
            get {
                return ResourceManager.GetString("SW_TRICONDI_A", resourceCulture);
            }
        }
        
        public static string SW_TRICONDI_AANDB {
            get {
                return ResourceManager.GetString("SW_TRICONDI_AANDB", resourceCulture);
            }
        }
        
        public static string SW_TRICONDI_AORB {
            get {
                return ResourceManager.GetString("SW_TRICONDI_AORB", resourceCulture);
            }
        }
        
        public static string SW_TRICONDI_NON {
            get {
                return ResourceManager.GetString("SW_TRICONDI_NON", resourceCulture);
            }
        }
        
        public static string SW_TRIHIPRE_OFF {
            get {
                return ResourceManager.GetString("SW_TRIHIPRE_OFF", resourceCulture);
            }
        }
        
        public static string SW_TRIHIPRE_ON {
            get {
                return ResourceManager.GetString("SW_TRIHIPRE_ON", resourceCulture);
            }
        }
        
        public static string SW_TRMSG_TRACESTART {
            get {
                return ResourceManager.GetString("SW_TRMSG_TRACESTART", resourceCulture);
            }
        }
        
        public static string TITILE_APP_FORMAT {
            get {
                return ResourceManager.GetString("TITILE_APP_FORMAT", resourceCulture);
            }
        }
        
        public static string TO_ZERO {
            get {
                return ResourceManager.GetString("TO_ZERO", resourceCulture);
            }
        }
        
        public static string TOOLTIP_CHART_LINEA {
            get {
                return ResourceManager.GetString("TOOLTIP_CHART_LINEA", resourceCulture);
            }
        }
        
        public static string TOOLTIP_CHART_LINEB {
            get {
                return ResourceManager.GetString("TOOLTIP_CHART_LINEB", resourceCulture);
            }
        }
        
        public static string TOOLTIP_CHART_LINEC {
            get {
                return ResourceManager.GetString("TOOLTIP_CHART_LINEC", resourceCulture);
            }
        }
        
        public static string TOOLTIP_CHART_LINED {
            get {
                return ResourceManager.GetString("TOOLTIP_CHART_LINED", resourceCulture);
            }
        }
        
        public static string TOOLTIP_CHART_SELECTCHANNEL {
            get {
                return ResourceManager.GetString("TOOLTIP_CHART_SELECTCHANNEL", resourceCulture);
            }
        }
        
        public static string TOOLTIP_CHART_STATUS {
            get {
                return ResourceManager.GetString("TOOLTIP_CHART_STATUS", resourceCulture);
            }
        }
        
        public static string TOOLTIP_CHART_TOZERO {
            get {
                return ResourceManager.GetString("TOOLTIP_CHART_TOZERO", resourceCulture);
            }
        }
        
        public static string TOOLTIP_CHART_TOZERO_X {
            get {
                return ResourceManager.GetString("TOOLTIP_CHART_TOZERO_X", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MW_CSV_SAVE {
            get {
                return ResourceManager.GetString("TOOLTIP_MW_CSV_SAVE", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MW_HS_DELETE {
            get {
                return ResourceManager.GetString("TOOLTIP_MW_HS_DELETE", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MW_HS_PRESERVE {
            get {
                return ResourceManager.GetString("TOOLTIP_MW_HS_PRESERVE", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MW_HS_SELECTAXIS {
            get {
                return ResourceManager.GetString("TOOLTIP_MW_HS_SELECTAXIS", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MW_HS_SELECTAXIS_CMIF {
            get {
                return ResourceManager.GetString("TOOLTIP_MW_HS_SELECTAXIS_CMIF", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MW_NV_EXPORT {
            get {
                return ResourceManager.GetString("TOOLTIP_MW_NV_EXPORT", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MW_NV_EXPORTCSV {
            get {
                return ResourceManager.GetString("TOOLTIP_MW_NV_EXPORTCSV", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MW_NV_IMPORT {
            get {
                return ResourceManager.GetString("TOOLTIP_MW_NV_IMPORT", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MW_NV_SETTRACESETTING {
            get {
                return ResourceManager.GetString("TOOLTIP_MW_NV_SETTRACESETTING", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MW_NV_STARTTRACE {
            get {
                return ResourceManager.GetString("TOOLTIP_MW_NV_STARTTRACE", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MW_NV_STOPTRACE {
            get {
                return ResourceManager.GetString("TOOLTIP_MW_NV_STOPTRACE", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MW_NV_TRACEMODE {
            get {
                return ResourceManager.GetString("TOOLTIP_MW_NV_TRACEMODE", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MW_NV_XYMODE {
            get {
                return ResourceManager.GetString("TOOLTIP_MW_NV_XYMODE", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MW_PARAM {
            get {
                return ResourceManager.GetString("TOOLTIP_MW_PARAM", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MW_SAVE {
            get {
                return ResourceManager.GetString("TOOLTIP_MW_SAVE", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MW_TD_SELECTCHANNEL {
            get {
                return ResourceManager.GetString("TOOLTIP_MW_TD_SELECTCHANNEL", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MW_TD_SELECTCOLOR {
            get {
                return ResourceManager.GetString("TOOLTIP_MW_TD_SELECTCOLOR", resourceCulture);
            }
        }
        
        public static string TOOLTIP_MW_TD_SETOFFSET {
            get {
                return ResourceManager.GetString("TOOLTIP_MW_TD_SETOFFSET", resourceCulture);
            }
        }
        
        public static string TOOLTIP_TD_YRANGE {
            get {
                return ResourceManager.GetString("TOOLTIP_TD_YRANGE", resourceCulture);
            }
        }
        
        public static string TRACEDATA {
            get {
                return ResourceManager.GetString("TRACEDATA", resourceCulture);
            }
        }
        
        public static string TRACEDATA_AXISTITLE_FORMAT {
            get {
                return ResourceManager.GetString("TRACEDATA_AXISTITLE_FORMAT", resourceCulture);
            }
        }
        
        public static string TRIGGER_TARGET_NON {
            get {
                return ResourceManager.GetString("TRIGGER_TARGET_NON", resourceCulture);
            }
        }
        
        public static string WINDOW_TITLE_COLLECTIVESETTING {
            get {
                return ResourceManager.GetString("WINDOW_TITLE_COLLECTIVESETTING", resourceCulture);
            }
        }
        
        public static string WINDOW_TITLE_SELECT_MEASUREAXIS {
            get {
                return ResourceManager.GetString("WINDOW_TITLE_SELECT_MEASUREAXIS", resourceCulture);
            }
        }
        
        public static string WINDOW_TITLE_SETTING {
            get {
                return ResourceManager.GetString("WINDOW_TITLE_SETTING", resourceCulture);
            }
        }
    }
}
