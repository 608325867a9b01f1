namespace NorroBex.Modules.AnomalyDetection.Properties {
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NorroBex.Modules.AnomalyDetection.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての resource lookup 操作の現在のスレッドに対して CurrentUICulture プロパティをオーバーライドします。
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
        
        /// <summary>
        ///   "戻る" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_ANOMALYDETECT_CONFIG_BACK {
            get {
                return ResourceManager.GetString("BTN_ANOMALYDETECT_CONFIG_BACK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "監視ページ" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_ANOMALYDETECT_MONITOR {
            get {
                return ResourceManager.GetString("BTN_ANOMALYDETECT_MONITOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "監視開始" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_ANOMALYDETECT_START {
            get {
                return ResourceManager.GetString("BTN_ANOMALYDETECT_START", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "監視停止" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_ANOMALYDETECT_STOP {
            get {
                return ResourceManager.GetString("BTN_ANOMALYDETECT_STOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "キャンセル" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_CANCEL {
            get {
                return ResourceManager.GetString("BTN_CANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "設定ページ" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_CONFIG {
            get {
                return ResourceManager.GetString("BTN_CONFIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "データ編集ページに移動" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_CONFIG_EDIT {
            get {
                return ResourceManager.GetString("BTN_CONFIG_EDIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "CSV保存" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_CSV_SAVE {
            get {
                return ResourceManager.GetString("BTN_CSV_SAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "表示ページ" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_DISP {
            get {
                return ResourceManager.GetString("BTN_DISP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "編集ページ" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_EDIT {
            get {
                return ResourceManager.GetString("BTN_EDIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "試験開始" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_MONITOR_START {
            get {
                return ResourceManager.GetString("BTN_MONITOR_START", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "試験停止" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_MONITOR_STOP {
            get {
                return ResourceManager.GetString("BTN_MONITOR_STOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "次へ" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_NEXT {
            get {
                return ResourceManager.GetString("BTN_NEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "OK" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_OK {
            get {
                return ResourceManager.GetString("BTN_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "トレース読込" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_READDATA {
            get {
                return ResourceManager.GetString("BTN_READDATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "現在データ反映" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_REGIST {
            get {
                return ResourceManager.GetString("BTN_REGIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "標準トレースデータ登録変更" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_REGISTDATA {
            get {
                return ResourceManager.GetString("BTN_REGISTDATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "結果出力" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_RESULTSAVE {
            get {
                return ResourceManager.GetString("BTN_RESULTSAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "サーボ読込" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_SERVO_READ {
            get {
                return ResourceManager.GetString("BTN_SERVO_READ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "サーボ書込" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_SERVO_WRITE {
            get {
                return ResourceManager.GetString("BTN_SERVO_WRITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "採用正常データ読込" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_SPECIMENDATA_READ {
            get {
                return ResourceManager.GetString("BTN_SPECIMENDATA_READ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "採用正常データ保存" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_SPECIMENSAVE {
            get {
                return ResourceManager.GetString("BTN_SPECIMENSAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ""BTN_TRACE_REGIST_CONFIG"" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_TRACE_REGIST_CONFIG {
            get {
                return ResourceManager.GetString("BTN_TRACE_REGIST_CONFIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出使用設定" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_USE_ANOMALYDETECT {
            get {
                return ResourceManager.GetString("BTN_USE_ANOMALYDETECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "拡大" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_ZOOM_IN {
            get {
                return ResourceManager.GetString("BTN_ZOOM_IN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "縮小" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string BTN_ZOOM_OUT {
            get {
                return ResourceManager.GetString("BTN_ZOOM_OUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "データポイント配列番号" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string CHART_X_TITLE {
            get {
                return ResourceManager.GetString("CHART_X_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "データポイント配列番号  (n)" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string CHART_X_TITLE_UNIT {
            get {
                return ResourceManager.GetString("CHART_X_TITLE_UNIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出CSVファイル({0})" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string CSV_FILE_ANOMALYDETECTION {
            get {
                return ResourceManager.GetString("CSV_FILE_ANOMALYDETECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   " モータトレースファイルフォーマット" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string CSV_FILE_MOTOR_FORMAT {
            get {
                return ResourceManager.GetString("CSV_FILE_MOTOR_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "出力日：{0}" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string CSV_FILE_OUTPUTDATE {
            get {
                return ResourceManager.GetString("CSV_FILE_OUTPUTDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   " サーボトレースファイルフォーマット" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string CSV_FILE_SERVO_FORMAT {
            get {
                return ResourceManager.GetString("CSV_FILE_SERVO_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "試験結果ファイル({0})" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string CSV_FILE_SPECIMEN_RESULT {
            get {
                return ResourceManager.GetString("CSV_FILE_SPECIMEN_RESULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "サーボ外部異常検出波形表示の軸選択を行ってください。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string DISPPAGE_AXIS_SELECT_EXPLANATION {
            get {
                return ResourceManager.GetString("DISPPAGE_AXIS_SELECT_EXPLANATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "データ１" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string DISPPAGE_GRP_DATA1 {
            get {
                return ResourceManager.GetString("DISPPAGE_GRP_DATA1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "データ２" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string DISPPAGE_GRP_DATA2 {
            get {
                return ResourceManager.GetString("DISPPAGE_GRP_DATA2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出の表示設定" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string DISPPAGE_GRP_SETTING {
            get {
                return ResourceManager.GetString("DISPPAGE_GRP_SETTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "採用正常データ平均" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string DISPPAGE_GRP_SPECIMENDATA_AVE_SARVO {
            get {
                return ResourceManager.GetString("DISPPAGE_GRP_SPECIMENDATA_AVE_SARVO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "採用正常データ分散" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string DISPPAGE_GRP_SPECIMENDATA_VAR_SARVO {
            get {
                return ResourceManager.GetString("DISPPAGE_GRP_SPECIMENDATA_VAR_SARVO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出　表示ページ" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string DISPPAGE_TITLE {
            get {
                return ResourceManager.GetString("DISPPAGE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出区間ポイント数（現在）　：" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string DISPPAGE_TXT_ANOMALYDETECTPOINTS_NOW {
            get {
                return ResourceManager.GetString("DISPPAGE_TXT_ANOMALYDETECTPOINTS_NOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "表示データポイント数　：" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string DISPPAGE_TXT_POINTS_DISP {
            get {
                return ResourceManager.GetString("DISPPAGE_TXT_POINTS_DISP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "平均" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string DISPPAGE_TXT_SPECIMENDATA_AVE {
            get {
                return ResourceManager.GetString("DISPPAGE_TXT_SPECIMENDATA_AVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "分散" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string DISPPAGE_TXT_SPECIMENDATA_VAR {
            get {
                return ResourceManager.GetString("DISPPAGE_TXT_SPECIMENDATA_VAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "下降エッジ" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string EDGE_DOWN {
            get {
                return ResourceManager.GetString("EDGE_DOWN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "閾値超え" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string EDGE_LVOVER {
            get {
                return ResourceManager.GetString("EDGE_LVOVER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "閾値以下" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string EDGE_LVUNDER {
            get {
                return ResourceManager.GetString("EDGE_LVUNDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "上昇エッジ" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string EDGE_UP {
            get {
                return ResourceManager.GetString("EDGE_UP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "両"・"エッジ" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string EDGE_UPDOWN {
            get {
                return ResourceManager.GetString("EDGE_UPDOWN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出条件を設定する波形の軸選択を行ってください。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string EDITPAGE_AXIS_SELECT_EXPLANATION {
            get {
                return ResourceManager.GetString("EDITPAGE_AXIS_SELECT_EXPLANATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "パラメータ表示" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string EDITPAGE_GRD_HEADER {
            get {
                return ResourceManager.GetString("EDITPAGE_GRD_HEADER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "トレース読込" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string EDITPAGE_GRP_READDATA {
            get {
                return ResourceManager.GetString("EDITPAGE_GRP_READDATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "採用正常トレースデータ" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string EDITPAGE_GRP_SPECIMENDATA {
            get {
                return ResourceManager.GetString("EDITPAGE_GRP_SPECIMENDATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出　編集ページ" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string EDITPAGE_TITLE {
            get {
                return ResourceManager.GetString("EDITPAGE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "画面に表示されている波形に対して異常検出を行います。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string EDITPAGE_TXT_READDATA_NOTE {
            get {
                return ResourceManager.GetString("EDITPAGE_TXT_READDATA_NOTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "の表示データを選択" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string EDITPAGE_TXT_READTRACEDATA {
            get {
                return ResourceManager.GetString("EDITPAGE_TXT_READTRACEDATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "データ選択" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string EDITPAGE_TXT_SELECTDATA {
            get {
                return ResourceManager.GetString("EDITPAGE_TXT_SELECTDATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "トレース収集設定情報" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string GRP_TITLE_CONFIG_INFO {
            get {
                return ResourceManager.GetString("GRP_TITLE_CONFIG_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "状態監視" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string GRP_TITLE_SERVOSTATUS {
            get {
                return ResourceManager.GetString("GRP_TITLE_SERVOSTATUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "SW+トレース収集仕様" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string GRP_TITLE_TRACE_EXECUTE_CONFIG {
            get {
                return ResourceManager.GetString("GRP_TITLE_TRACE_EXECUTE_CONFIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "サーボ異常検出監視の軸選択を行ってください。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MONPAGE_AXIS_SELECT_EXPLANATION {
            get {
                return ResourceManager.GetString("MONPAGE_AXIS_SELECT_EXPLANATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "マハラノビス距離表示" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MONPAGE_CB_DISP_MAHALANOBIS_DISTANCE {
            get {
                return ResourceManager.GetString("MONPAGE_CB_DISP_MAHALANOBIS_DISTANCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "採用正常データ平均表示" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MONPAGE_CB_DISP_SPECIMENDATA_AVE {
            get {
                return ResourceManager.GetString("MONPAGE_CB_DISP_SPECIMENDATA_AVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "トレース表示" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MONPAGE_CB_DISP_TRACE {
            get {
                return ResourceManager.GetString("MONPAGE_CB_DISP_TRACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "判定水準" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MONPAGE_CHAR_JUDGMENT_LEV {
            get {
                return ResourceManager.GetString("MONPAGE_CHAR_JUDGMENT_LEV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "マハラノビス距離" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MONPAGE_CHAR_MAHALANOBIS_DISTANCE {
            get {
                return ResourceManager.GetString("MONPAGE_CHAR_MAHALANOBIS_DISTANCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "採用正常データ　平均(N)" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MONPAGE_CHAR_SPECIMENDATA_AVE {
            get {
                return ResourceManager.GetString("MONPAGE_CHAR_SPECIMENDATA_AVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "採用正常データ　分散(N)" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MONPAGE_CHAR_SPECIMENDATA_VER {
            get {
                return ResourceManager.GetString("MONPAGE_CHAR_SPECIMENDATA_VER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "トレース波形(N)" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MONPAGE_CHAR_TRACE {
            get {
                return ResourceManager.GetString("MONPAGE_CHAR_TRACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "試験結果出力" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MONPAGE_GRP_SAVE {
            get {
                return ResourceManager.GetString("MONPAGE_GRP_SAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "採用データ登録" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MONPAGE_SPECIMEN_REGIST_GRP {
            get {
                return ResourceManager.GetString("MONPAGE_SPECIMEN_REGIST_GRP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "トレース登録記録用の設定" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MONPAGE_TRACE_REGIST_CONFIG {
            get {
                return ResourceManager.GetString("MONPAGE_TRACE_REGIST_CONFIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_ANOMARLY_DETECTION {
            get {
                return ResourceManager.GetString("MSG_ANOMARLY_DETECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常データの結果を正常データに追加した結果からモデルを再作成し、&lt;br&gt;差し替えを承認した場合には処理を続行しますが、&lt;br&gt;モデルの調整を行いたい場合には、中止を押下し設定値の調整を行ってください。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_CONFIRM_SPECIMEN_DATA {
            get {
                return ResourceManager.GetString("MSG_CONFIRM_SPECIMEN_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "データの記録は高精度記録ファイルで行われます。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_HIGH_PRECISION_FILE {
            get {
                return ResourceManager.GetString("MSG_HIGH_PRECISION_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出したデータのみ採用正常データに登録できます。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_NOT_ANOMALY_DATA_REGIST {
            get {
                return ResourceManager.GetString("MSG_NOT_ANOMALY_DATA_REGIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "ファイルが一致しません。&lt;br&gt;アタッチファイル：'{0}'。&lt;br&gt;CSVファイル：'{1}'。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_NOT_CONFORM_FILE {
            get {
                return ResourceManager.GetString("MSG_NOT_CONFORM_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出を開始するには取得分岐数を0以上に設定して下さい。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_NOT_PRITRIGGER_ZERO {
            get {
                return ResourceManager.GetString("MSG_NOT_PRITRIGGER_ZERO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出確認トレースデータとスコア判定用トレースデータの取得仕様が異なります。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_NOT_SAME_TRACEDATA {
            get {
                return ResourceManager.GetString("MSG_NOT_SAME_TRACEDATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "ファイルが一致しません。&lt;br&gt;アタッチファイル：'{0}'。&lt;br&gt;CSVファイル：'{1}'。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_NOT_SCORE_TRACEDATA {
            get {
                return ResourceManager.GetString("MSG_NOT_SCORE_TRACEDATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "編集画面が開かれています。先に閉じてください。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_NOT_SETTINGEDIT_WINDOW {
            get {
                return ResourceManager.GetString("MSG_NOT_SETTINGEDIT_WINDOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "採用正常データがありません。&lt;br&gt;このページは使用できません。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_NOT_SPECIMEN_DATA {
            get {
                return ResourceManager.GetString("MSG_NOT_SPECIMEN_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "判定処理周期が{1}ms以上に設定された波形は異常検出判定対象とはなりません。&lt;br&gt;({0})" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_NOTAPPLY_ANOMALY_DETECTION_POINTS {
            get {
                return ResourceManager.GetString("MSG_NOTAPPLY_ANOMALY_DETECTION_POINTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "SW+の電源をリセットして下さい。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_POWER_RESET {
            get {
                return ResourceManager.GetString("MSG_POWER_RESET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "SW+の電源をリセットして下さい。&lt;br&gt;停止ボタンを押下しました。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_POWER_RESET_STOP {
            get {
                return ResourceManager.GetString("MSG_POWER_RESET_STOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "SW+の電源をリセットして下さい。&lt;br&gt;トレース記憶装置の構成を変更しました。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_POWER_RESET_TRACE_CONFIG_SWITCH {
            get {
                return ResourceManager.GetString("MSG_POWER_RESET_TRACE_CONFIG_SWITCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "サーボがオンなので実行できません。&lt;br&gt;サーボオフしてください。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_SERVO_ON {
            get {
                return ResourceManager.GetString("MSG_SERVO_ON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出記録用トレースのサーボがオンであり、設定イニシャライズは未完了のため&lt;br&gt;採用正常データ取得を行えません。&lt;br&gt;サーボオフして採用正常データを取得したのち、&lt;br&gt;異常検出記録用トレースのサーボをオンして監視を開始してください。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_SERVO_ON_GET_ANOMALY_SPECIMEN_DATA {
            get {
                return ResourceManager.GetString("MSG_SERVO_ON_GET_ANOMALY_SPECIMEN_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出記録用トレースのサーボがオンであり、設定イニシャライズは未完了のため&lt;br&gt;採用正常データを書き込めません。&lt;br&gt;異常検出記録用トレースのサーボをオフして、&lt;br&gt;採用正常データ書込を再度実行してください。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_SERVO_ON_SET_ANOMALY_SPECIMEN_DATA {
            get {
                return ResourceManager.GetString("MSG_SERVO_ON_SET_ANOMALY_SPECIMEN_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出記録用トレースのサーボがオンであり、設定イニシャライズは未完了のため&lt;br&gt;トレース記憶装置の構成を変更できません。&lt;br&gt;異常検出記録用トレースのサーボをオフして、&lt;br&gt;トレース記憶装置の構成を再度実行してください。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_SERVO_ON_TRACE_CONFIG_SWITCH {
            get {
                return ResourceManager.GetString("MSG_SERVO_ON_TRACE_CONFIG_SWITCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出記録用トレースのサーボをオンとし、再実行すれば&lt;br&gt;異常検出の監視を再開できます。&lt;br&gt;それとも、SW+の電源をリセットしますか?" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_SOFTWARE_RESET {
            get {
                return ResourceManager.GetString("MSG_SOFTWARE_RESET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "高速アッパ通信ユニットからのレスポンスが対象ユニットの監視時間内に返信されていないため&lt;br&gt;異常検出を監視できません。高速アッパ通信ユニット接続ケーブルを確認後、&lt;br&gt;再度、実行してください。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_SOFTWARE_RESET_MLINK {
            get {
                return ResourceManager.GetString("MSG_SOFTWARE_RESET_MLINK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "高速アッパ通信ユニットからのレスポンスが対象ユニットの監視時間内に返信されていないため&lt;br&gt;異常検出を開始できません。高速アッパ通信ユニット接続ケーブルを確認後、&lt;br&gt;再度、実行してください。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_SOFTWARE_RESET_MLINK_TRACE_CONFIG_SWITCH {
            get {
                return ResourceManager.GetString("MSG_SOFTWARE_RESET_MLINK_TRACE_CONFIG_SWITCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "SW+の電源をリセットする必要がある事項が未解決です。&lt;br&gt;SW+の電源をリセットしてください。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_SOFTWARE_RESET_STOP {
            get {
                return ResourceManager.GetString("MSG_SOFTWARE_RESET_STOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出記録用トレースのサーボをオンとし、異常検出停止後、&lt;br&gt;トレース記憶装置の構成を再度実行してください。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_SOFTWARE_RESET_TRACE_CONFIG_SWITCH {
            get {
                return ResourceManager.GetString("MSG_SOFTWARE_RESET_TRACE_CONFIG_SWITCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "データ編集を行い、変更内容が有効になるように、&lt;br&gt;トレース記憶装置の構成を再度実行してください。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_SPECIMEN_DATA_EDIT_CANCEL {
            get {
                return ResourceManager.GetString("MSG_SPECIMEN_DATA_EDIT_CANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出を実施しています。停止しますか？" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_STOP_ANOMARLY_DETECTION {
            get {
                return ResourceManager.GetString("MSG_STOP_ANOMARLY_DETECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "採用正常データ書込中です。完了後に処理を行ってください。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_WRITING_NOT_PROCESS {
            get {
                return ResourceManager.GetString("MSG_WRITING_NOT_PROCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出記録用トレースのサーボがオンです。&lt;br&gt;採用正常データの取得を行うには、&lt;br&gt;サーボオフして、再実行してください。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string MSG_WRITING_NOT_SPECIMENT_DATA_WRITE {
            get {
                return ResourceManager.GetString("MSG_WRITING_NOT_SPECIMENT_DATA_WRITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "CSVファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string OFD_STD_FILTER {
            get {
                return ResourceManager.GetString("OFD_STD_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "トレース読込ファイル選択" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string OFD_TITLE {
            get {
                return ResourceManager.GetString("OFD_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出編集ページ" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string PAGE_TITLE_EDIT {
            get {
                return ResourceManager.GetString("PAGE_TITLE_EDIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出監視ページ" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string PAGE_TITLE_MON {
            get {
                return ResourceManager.GetString("PAGE_TITLE_MON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "選択" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string PAGE_TITLE_SELECT {
            get {
                return ResourceManager.GetString("PAGE_TITLE_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "CSVファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string SFD_CSV_FILTER {
            get {
                return ResourceManager.GetString("SFD_CSV_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "停止中" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string STATUS_NOT_RUNNING {
            get {
                return ResourceManager.GetString("STATUS_NOT_RUNNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "実行中" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string STATUS_RUNNING {
            get {
                return ResourceManager.GetString("STATUS_RUNNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "試験名" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TEXT_CSVFILE_SPECIMEN_NAME {
            get {
                return ResourceManager.GetString("TEXT_CSVFILE_SPECIMEN_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "選択" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TEXT_SELECT {
            get {
                return ResourceManager.GetString("TEXT_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "{0}テスト名称" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TEXT_SPECIMEN_FORMAT {
            get {
                return ResourceManager.GetString("TEXT_SPECIMEN_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "試験１" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TEXT_SPECIMEN1 {
            get {
                return ResourceManager.GetString("TEXT_SPECIMEN1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "試験２" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TEXT_SPECIMEN2 {
            get {
                return ResourceManager.GetString("TEXT_SPECIMEN2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "SW+異常検出" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TITLE_MAIN {
            get {
                return ResourceManager.GetString("TITLE_MAIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "[A軸]異常検出：記録用波形AND条件" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TRICONDI_A {
            get {
                return ResourceManager.GetString("TRICONDI_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "[A軸]異常検出：AND条件" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TRICONDI_AANDB {
            get {
                return ResourceManager.GetString("TRICONDI_AANDB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "[A軸]異常検出：OR条件" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TRICONDI_AORB {
            get {
                return ResourceManager.GetString("TRICONDI_AORB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "[A軸]異常検出：条件二指定データ数past" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TRICONDI_NON {
            get {
                return ResourceManager.GetString("TRICONDI_NON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_ABNORMAL {
            get {
                return ResourceManager.GetString("TXT_ABNORMAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常スコア" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_ABNORMAL_SCORE {
            get {
                return ResourceManager.GetString("TXT_ABNORMAL_SCORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "採用正常データ読込完了しました&lt;br&gt;トレース記憶装置の設定と合わせるには、&lt;br&gt;トレース記憶装置の構成を再度実行してください。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_ANOMALYDATA_READ {
            get {
                return ResourceManager.GetString("TXT_ANOMALYDATA_READ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "採用正常データの登録処理を完了しました。設定値をトレース記憶装置の構成の影響を受けないように&lt;br&gt;するには、トレース記憶装置の構成を再度実行してください。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_ANOMALYDATA_WRITE {
            get {
                return ResourceManager.GetString("TXT_ANOMALYDATA_WRITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "監視開始時刻：" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_ANOMALYDETECT_START_TIME {
            get {
                return ResourceManager.GetString("TXT_ANOMALYDETECT_START_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出区間ポイント数(N)" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_ANOMALYDETECTPOINTS {
            get {
                return ResourceManager.GetString("TXT_ANOMALYDETECTPOINTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出結果" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_ANOMARLY_DETECTION_RESULT {
            get {
                return ResourceManager.GetString("TXT_ANOMARLY_DETECTION_RESULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "異常検出状態　：" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_ANOMARLY_DETECTION_STATUS {
            get {
                return ResourceManager.GetString("TXT_ANOMARLY_DETECTION_STATUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "AVE" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_AVE {
            get {
                return ResourceManager.GetString("TXT_AVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "AVE = {0}" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_AVE_WITH_PARAM {
            get {
                return ResourceManager.GetString("TXT_AVE_WITH_PARAM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "注意時間：" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_AWARNING_TIME {
            get {
                return ResourceManager.GetString("TXT_AWARNING_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "A軸" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_AXIS_A {
            get {
                return ResourceManager.GetString("TXT_AXIS_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "B軸" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_AXIS_B {
            get {
                return ResourceManager.GetString("TXT_AXIS_B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "[{0}]" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_AXIS_FORMAT {
            get {
                return ResourceManager.GetString("TXT_AXIS_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "波形選択" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_AXIS_SELECT {
            get {
                return ResourceManager.GetString("TXT_AXIS_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "　異常検出区間ポイント数　：" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_CONFIG_INFO_ANOMALYDETECTPOINTS {
            get {
                return ResourceManager.GetString("TXT_CONFIG_INFO_ANOMALYDETECTPOINTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "データ１" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_DATA1 {
            get {
                return ResourceManager.GetString("TXT_DATA1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "データ1-{0}" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_DATA1_WITH_PARAM {
            get {
                return ResourceManager.GetString("TXT_DATA1_WITH_PARAM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "データ２" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_DATA2 {
            get {
                return ResourceManager.GetString("TXT_DATA2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "データ2-{0}" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_DATA2_WITH_PARAM {
            get {
                return ResourceManager.GetString("TXT_DATA2_WITH_PARAM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "高精度" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_HIGHPRECISION {
            get {
                return ResourceManager.GetString("TXT_HIGHPRECISION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "正常" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_NORMAL {
            get {
                return ResourceManager.GetString("TXT_NORMAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "取得分岐数" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_PRITRI {
            get {
                return ResourceManager.GetString("TXT_PRITRI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "取得分割数  (n)" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_PRITRI_UNIT {
            get {
                return ResourceManager.GetString("TXT_PRITRI_UNIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "サンプリング時間" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_SAMPLINGTIME {
            get {
                return ResourceManager.GetString("TXT_SAMPLINGTIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "サンプリング周期" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_SAMPLINGTIME_UNIT {
            get {
                return ResourceManager.GetString("TXT_SAMPLINGTIME_UNIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "監視　データポイント数　：" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_SETTING_POINTS_DISP {
            get {
                return ResourceManager.GetString("TXT_SETTING_POINTS_DISP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "試験番号:" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_SPECIMEN_NO {
            get {
                return ResourceManager.GetString("TXT_SPECIMEN_NO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "トレース収集仕様" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_TRACE_EXECUTE_CONFIG {
            get {
                return ResourceManager.GetString("TXT_TRACE_EXECUTE_CONFIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "トレース収集仕様の設定状態を&lt;br&gt;厳格なトレース収集として記録するように&lt;br&gt;パラメータ設定するか確認する必要があります。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_TRACE_EXECUTE_CONFIG_DESCRIPT {
            get {
                return ResourceManager.GetString("TXT_TRACE_EXECUTE_CONFIG_DESCRIPT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "要対応（0じゃないビットあり）" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_TRACE_EXECUTE_CONFIG_RUN {
            get {
                return ResourceManager.GetString("TXT_TRACE_EXECUTE_CONFIG_RUN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "問題なし" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_TRACE_EXECUTE_CONFIG_STOP {
            get {
                return ResourceManager.GetString("TXT_TRACE_EXECUTE_CONFIG_STOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "[A軸]異常検出：記録用波形" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_TRIGGER_A {
            get {
                return ResourceManager.GetString("TXT_TRIGGER_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "[B軸]異常検出：記録用波形" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_TRIGGER_B {
            get {
                return ResourceManager.GetString("TXT_TRIGGER_B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "[{0}]異常検出：記録用波形条件" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_TRIGGERCONDI {
            get {
                return ResourceManager.GetString("TXT_TRIGGERCONDI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "VAR = {0}" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_VAR_WITH_PARAM {
            get {
                return ResourceManager.GetString("TXT_VAR_WITH_PARAM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "VER" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string TXT_VER {
            get {
                return ResourceManager.GetString("TXT_VER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "取得仕様が異なります。" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string UNMUTCH_CONDITION {
            get {
                return ResourceManager.GetString("UNMUTCH_CONDITION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "未設定" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string UNSET_NAME {
            get {
                return ResourceManager.GetString("UNSET_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "設定編集" のようにローカライズされた文字列を検索します。
        /// </summary>
        public static string WINDOW_TITLE_EDIT {
            get {
                return ResourceManager.GetString("WINDOW_TITLE_EDIT", resourceCulture);
            }
        }
    }
}
