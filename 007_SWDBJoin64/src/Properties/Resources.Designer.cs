namespace SWDBJoin64.Properties {
    using System;
    
    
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
        ///   このクラスによって使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SWDBJoin64.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての resource lookup のスレッドの
        ///   CurrentUICulture プロパティをオーバーライドします。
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
        ///   「Create Ide infomation. Please wait.」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string CreatingIdeInfoAdd {
            get {
                return ResourceManager.GetString("CreatingIdeInfoAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Application wait.」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string ProcessMessageAppWait {
            get {
                return ResourceManager.GetString("ProcessMessageAppWait", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「This file is already imported. */
        ///already imported.」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportAddFileSame {
            get {
                return ResourceManager.GetString("SupportAddFileSame", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Add SupportModel.］ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportAddSupportModel {
            get {
                return ResourceManager.GetString("SupportAddSupportModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「This Tool supports the following SERVOPACK.」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportApplication {
            get {
                return ResourceManager.GetString("SupportApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Add」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportButtonAdd {
            get {
                return ResourceManager.GetString("SupportButtonAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Close」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportButtonClose {
            get {
                return ResourceManager.GetString("SupportButtonClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「LOG」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportButtonLog {
            get {
                return ResourceManager.GetString("SupportButtonLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Add SupportModel has been canceled.」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportCancelAddSupportModel {
            get {
                return ResourceManager.GetString("SupportCancelAddSupportModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Database file error.」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportDatabaseFileError {
            get {
                return ResourceManager.GetString("SupportDatabaseFileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「You try to reload an old database.」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportDatabaseOldError {
            get {
                return ResourceManager.GetString("SupportDatabaseOldError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Database file reading error.」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportDatabaseReadError {
            get {
                return ResourceManager.GetString("SupportDatabaseReadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「you&apos;re trying to install Database which version is behind the one currently installed.」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportDatabaseVersionError {
            get {
                return ResourceManager.GetString("SupportDatabaseVersionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Detail  」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportDetailExplanation {
            get {
                return ResourceManager.GetString("SupportDetailExplanation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Setting item」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportDetailItem {
            get {
                return ResourceManager.GetString("SupportDetailItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「End.」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportEnd {
            get {
                return ResourceManager.GetString("SupportEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Correction of not allowed model. Please reimport data base」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportEndMessage {
            get {
                return ResourceManager.GetString("SupportEndMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Failure.」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportFailure {
            get {
                return ResourceManager.GetString("SupportFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Check the files」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportFileCheck {
            get {
                return ResourceManager.GetString("SupportFileCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Software version」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportHeaderCombi {
            get {
                return ResourceManager.GetString("SupportHeaderCombi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Used by」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportHeaderKind {
            get {
                return ResourceManager.GetString("SupportHeaderKind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Language」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportHeaderLang {
            get {
                return ResourceManager.GetString("SupportHeaderLang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Model」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportHeaderModel {
            get {
                return ResourceManager.GetString("SupportHeaderModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Status」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportHeaderStatus {
            get {
                return ResourceManager.GetString("SupportHeaderStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Tool Version」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportHeaderToolVer {
            get {
                return ResourceManager.GetString("SupportHeaderToolVer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Firmware Version」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportHeaderVer {
            get {
                return ResourceManager.GetString("SupportHeaderVer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Model used in servo drive SERVOPACK」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportKindDb_Type3 {
            get {
                return ResourceManager.GetString("SupportKindDb_Type3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Model used in SigmaWin+ tool.」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportKindDb_Type4 {
            get {
                return ResourceManager.GetString("SupportKindDb_Type4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Model used in servo drive SERVOPACK and SigmaWin+ tool.」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportKindDb_Type5 {
            get {
                return ResourceManager.GetString("SupportKindDb_Type5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Model used in SigmaWin+ personal computer software tool and replacement warning」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportKindDb_Type6 {
            get {
                return ResourceManager.GetString("SupportKindDb_Type6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Contents of the log.」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportLogExplanation {
            get {
                return ResourceManager.GetString("SupportLogExplanation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Log file name」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportLogFileName {
            get {
                return ResourceManager.GetString("SupportLogFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Result」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportLogResult {
            get {
                return ResourceManager.GetString("SupportLogResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Support model」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportModelTitle {
            get {
                return ResourceManager.GetString("SupportModelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Restart SigmaWin+ tool.」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportReboot {
            get {
                return ResourceManager.GetString("SupportReboot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「txt file|*.txt|csv file|*.csv」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportSaveFileDialogFilter {
            get {
                return ResourceManager.GetString("SupportSaveFileDialogFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Save log.」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportSaveFileDialogTitle {
            get {
                return ResourceManager.GetString("SupportSaveFileDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「This file already has been selected.」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportSelectFileSame {
            get {
                return ResourceManager.GetString("SupportSelectFileSame", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「The version of the software is old. Please upgrade to the latest version.」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportSigmaWinVersionError {
            get {
                return ResourceManager.GetString("SupportSigmaWinVersionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Start.」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportStart {
            get {
                return ResourceManager.GetString("SupportStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「It has been applied」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportStatusBeenApplied {
            get {
                return ResourceManager.GetString("SupportStatusBeenApplied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Reboot is required」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportStatusRebootEequired {
            get {
                return ResourceManager.GetString("SupportStatusRebootEequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「You must reboot the application after importing Database.」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportStatusRule {
            get {
                return ResourceManager.GetString("SupportStatusRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Success.」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportSuccess {
            get {
                return ResourceManager.GetString("SupportSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「2.Confirm and register the model number」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportTab1 {
            get {
                return ResourceManager.GetString("SupportTab1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「1.Confirm the type Code Equivalent applicable range」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SupportTab2 {
            get {
                return ResourceManager.GetString("SupportTab2", resourceCulture);
            }
        }
    }
}
