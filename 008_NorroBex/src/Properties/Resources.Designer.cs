namespace NorroBex.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("NorroBex.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AddDatabaseFileDuplication {
            get {
                return ResourceManager.GetString("AddDatabaseFileDuplication", resourceCulture);
            }
        }
        
        public static string AddSWDAddErr {
            get {
                return ResourceManager.GetString("AddSWDAddErr", resourceCulture);
            }
        }
        
        public static string AddSWDComplete {
            get {
                return ResourceManager.GetString("AddSWDComplete", resourceCulture);
            }
        }
        
        public static string AddSWDDateErr {
            get {
                return ResourceManager.GetString("AddSWDDateErr", resourceCulture);
            }
        }
        
        public static string AddSWDDBVerErr {
            get {
                return ResourceManager.GetString("AddSWDDBVerErr", resourceCulture);
            }
        }
        
        public static string AddSWDFileCopyErr {
            get {
                return ResourceManager.GetString("AddSWDFileCopyErr", resourceCulture);
            }
        }
        
        public static string AddSWDFileFilter {
            get {
                return ResourceManager.GetString("AddSWDFileFilter", resourceCulture);
            }
        }
        
        public static string AddSWDFileTitle {
            get {
                return ResourceManager.GetString("AddSWDFileTitle", resourceCulture);
            }
        }
        
        public static string AddSWDRestartMsg {
            get {
                return ResourceManager.GetString("AddSWDRestartMsg", resourceCulture);
            }
        }
        
        public static string AddSWDToolVerErr {
            get {
                return ResourceManager.GetString("AddSWDToolVerErr", resourceCulture);
            }
        }
        
        public static string AsmxDBVersionErrorMessage {
            get {
                return ResourceManager.GetString("AsmxDBVersionErrorMessage", resourceCulture);
            }
        }
        
        public static string btnContent_Add {
            get {
                return ResourceManager.GetString("btnContent_Add", resourceCulture);
            }
        }
        
        public static string btnContent_Cancel {
            get {
                return ResourceManager.GetString("btnContent_Cancel", resourceCulture);
            }
        }
        
        public static string btnContent_Close {
            get {
                return ResourceManager.GetString("btnContent_Close", resourceCulture);
            }
        }
        
        public static string btnContent_Create {
            get {
                return ResourceManager.GetString("btnContent_Create", resourceCulture);
            }
        }
        
        public static string btnContent_Delete {
            get {
                return ResourceManager.GetString("btnContent_Delete", resourceCulture);
            }
        }
        
        public static string btnContent_Login {
            get {
                return ResourceManager.GetString("btnContent_Login", resourceCulture);
            }
        }
        
        public static string btnContent_OK {
            get {
                return ResourceManager.GetString("btnContent_OK", resourceCulture);
            }
        }
        
        public static string ConnectMaxNGMsg {
            get {
                return ResourceManager.GetString("ConnectMaxNGMsg", resourceCulture);
            }
        }
        
        public static string CreatingIdeInfoAdd {
            get {
                return ResourceManager.GetString("CreatingIdeInfoAdd", resourceCulture);
            }
        }
        
        public static string DispLangSettingTitle {
            get {
                return ResourceManager.GetString("DispLangSettingTitle", resourceCulture);
            }
        }
        
        public static string ExitConfirmationMPEMsg {
            get {
                return ResourceManager.GetString("ExitConfirmationMPEMsg", resourceCulture);
            }
        }
        
        public static string ExitConfirmationMsg {
            get {
                return ResourceManager.GetString("ExitConfirmationMsg", resourceCulture);
            }
        }
        
        public static string FILE_DIALOG_FILTER_USRS_USR {
            get {
                return ResourceManager.GetString("FILE_DIALOG_FILTER_USRS_USR", resourceCulture);
            }
        }
        
        public static string HomeTitle {
            get {
                return ResourceManager.GetString("HomeTitle", resourceCulture);
            }
        }
        
        public static string InitializeAddExist {
            get {
                return ResourceManager.GetString("InitializeAddExist", resourceCulture);
            }
        }
        
        public static string InitializeDBErr {
            get {
                return ResourceManager.GetString("InitializeDBErr", resourceCulture);
            }
        }
        
        public static string InitializeNoAdd {
            get {
                return ResourceManager.GetString("InitializeNoAdd", resourceCulture);
            }
        }
        
        public static string LangSettingNoteMessage {
            get {
                return ResourceManager.GetString("LangSettingNoteMessage", resourceCulture);
            }
        }
        
        public static string LangSettingOptionMessage {
            get {
                return ResourceManager.GetString("LangSettingOptionMessage", resourceCulture);
            }
        }
        
        public static string LangSettingTitle {
            get {
                return ResourceManager.GetString("LangSettingTitle", resourceCulture);
            }
        }
        
        public static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        public static string Language_Chinese {
            get {
                return ResourceManager.GetString("Language_Chinese", resourceCulture);
            }
        }
        
        public static string Language_English {
            get {
                return ResourceManager.GetString("Language_English", resourceCulture);
            }
        }
        
        public static string Language_Japanese {
            get {
                return ResourceManager.GetString("Language_Japanese", resourceCulture);
            }
        }
        
        public static string LanguageNote {
            get {
                return ResourceManager.GetString("LanguageNote", resourceCulture);
            }
        }
        
        public static string lblLoginUserId {
            get {
                return ResourceManager.GetString("lblLoginUserId", resourceCulture);
            }
        }
        
        public static string lblPassword {
            get {
                return ResourceManager.GetString("lblPassword", resourceCulture);
            }
        }
        
        public static string lblUserId {
            get {
                return ResourceManager.GetString("lblUserId", resourceCulture);
            }
        }
        
        public static string LoginAuthenticationFailure {
            get {
                return ResourceManager.GetString("LoginAuthenticationFailure", resourceCulture);
            }
        }
        
        public static string LoginEmptyUserIdOrPassword {
            get {
                return ResourceManager.GetString("LoginEmptyUserIdOrPassword", resourceCulture);
            }
        }
        
        public static string LoginLoginFailure {
            get {
                return ResourceManager.GetString("LoginLoginFailure", resourceCulture);
            }
        }
        
        public static string LoginNotLogin {
            get {
                return ResourceManager.GetString("LoginNotLogin", resourceCulture);
            }
        }
        
        public static string LoginViewTitle {
            get {
                return ResourceManager.GetString("LoginViewTitle", resourceCulture);
            }
        }
        
        public static string MB_ERR_NOSUPPORT_EXP {
            get {
                return ResourceManager.GetString("MB_ERR_NOSUPPORT_EXP", resourceCulture);
            }
        }
        
        public static string MB_ERR_NOSUPPORT_NODEFINE_EXP {
            get {
                return ResourceManager.GetString("MB_ERR_NOSUPPORT_NODEFINE_EXP", resourceCulture);
            }
        }
        
        public static string MB_ERR_NOSUPPORT_NODEFINE_EXP_MULTI {
            get {
                return ResourceManager.GetString("MB_ERR_NOSUPPORT_NODEFINE_EXP_MULTI", resourceCulture);
            }
        }
        
        public static string MPE720_OpenDataErrMsg {
            get {
                return ResourceManager.GetString("MPE720_OpenDataErrMsg", resourceCulture);
            }
        }
        
        public static string MPE720_OpenProjectErrMsg {
            get {
                return ResourceManager.GetString("MPE720_OpenProjectErrMsg", resourceCulture);
            }
        }
        
        public static string MSG_STOP_TRACE {
            get {
                return ResourceManager.GetString("MSG_STOP_TRACE", resourceCulture);
            }
        }
        
        public static string msgSetLangOK {
            get {
                return ResourceManager.GetString("msgSetLangOK", resourceCulture);
            }
        }
        
        public static string OpenDataErrMsg {
            get {
                return ResourceManager.GetString("OpenDataErrMsg", resourceCulture);
            }
        }
        
        public static string OpenDataTitle {
            get {
                return ResourceManager.GetString("OpenDataTitle", resourceCulture);
            }
        }
        
        public static string OpenParameterDuplication {
            get {
                return ResourceManager.GetString("OpenParameterDuplication", resourceCulture);
            }
        }
        
        public static string OpenParameterPathTooLong {
            get {
                return ResourceManager.GetString("OpenParameterPathTooLong", resourceCulture);
            }
        }
        
        public static string OpenProjectDuplication {
            get {
                return ResourceManager.GetString("OpenProjectDuplication", resourceCulture);
            }
        }
        
        public static string OpenProjectErrMsg {
            get {
                return ResourceManager.GetString("OpenProjectErrMsg", resourceCulture);
            }
        }
        
        public static string OpenProjectPathTooLong {
            get {
                return ResourceManager.GetString("OpenProjectPathTooLong", resourceCulture);
            }
        }
        
        public static string OpenProjectTitle {
            get {
                return ResourceManager.GetString("OpenProjectTitle", resourceCulture);
            }
        }
        
        public static string OpenProjectTotalAxisOverMsg {
            get {
                return ResourceManager.GetString("OpenProjectTotalAxisOverMsg", resourceCulture);
            }
        }
        
        public static string SaveErrMsg {
            get {
                return ResourceManager.GetString("SaveErrMsg", resourceCulture);
            }
        }
        
        public static string SaveMsg {
            get {
                return ResourceManager.GetString("SaveMsg", resourceCulture);
            }
        }
        
        public static string SaveProjectDuplication {
            get {
                return ResourceManager.GetString("SaveProjectDuplication", resourceCulture);
            }
        }
        
        public static string SaveProjectFilter {
            get {
                return ResourceManager.GetString("SaveProjectFilter", resourceCulture);
            }
        }
        
        public static string SaveProjectPathTooLong {
            get {
                return ResourceManager.GetString("SaveProjectPathTooLong", resourceCulture);
            }
        }
        
        public static string SaveProjectTitle {
            get {
                return ResourceManager.GetString("SaveProjectTitle", resourceCulture);
            }
        }
        
        public static string SetLangEnglish {
            get {
                return ResourceManager.GetString("SetLangEnglish", resourceCulture);
            }
        }
        
        public static string SetLangJapanese {
            get {
                return ResourceManager.GetString("SetLangJapanese", resourceCulture);
            }
        }
        
        public static string SetLangZhHans {
            get {
                return ResourceManager.GetString("SetLangZhHans", resourceCulture);
            }
        }
        
        public static string ShellTitle {
            get {
                return ResourceManager.GetString("ShellTitle", resourceCulture);
            }
        }
        
        public static string StartupSigmaWinPlus {
            get {
                return ResourceManager.GetString("StartupSigmaWinPlus", resourceCulture);
            }
        }
        
        public static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        public static string SupportAddFileSame {
            get {
                return ResourceManager.GetString("SupportAddFileSame", resourceCulture);
            }
        }
        
        public static string SupportAddSupportModel {
            get {
                return ResourceManager.GetString("SupportAddSupportModel", resourceCulture);
            }
        }
        
        public static string SupportApplication {
            get {
                return ResourceManager.GetString("SupportApplication", resourceCulture);
            }
        }
        
        public static string SupportButtonAdd {
            get {
                return ResourceManager.GetString("SupportButtonAdd", resourceCulture);
            }
        }
        
        public static string SupportButtonClose {
            get {
                return ResourceManager.GetString("SupportButtonClose", resourceCulture);
            }
        }
        
        public static string SupportButtonLog {
            get {
                return ResourceManager.GetString("SupportButtonLog", resourceCulture);
            }
        }
        
        public static string SupportCancelAddSupportModel {
            get {
                return ResourceManager.GetString("SupportCancelAddSupportModel", resourceCulture);
            }
        }
        
        public static string SupportDatabaseFileError {
            get {
                return ResourceManager.GetString("SupportDatabaseFileError", resourceCulture);
            }
        }
        
        public static string SupportDatabaseOldError {
            get {
                return ResourceManager.GetString("SupportDatabaseOldError", resourceCulture);
            }
        }
        
        public static string SupportDatabaseReadError {
            get {
                return ResourceManager.GetString("SupportDatabaseReadError", resourceCulture);
            }
        }
        
        public static string SupportDatabaseVersionError {
            get {
                return ResourceManager.GetString("SupportDatabaseVersionError", resourceCulture);
            }
        }
        
        public static string SupportDetailExplanation {
            get {
                return ResourceManager.GetString("SupportDetailExplanation", resourceCulture);
            }
        }
        
        public static string SupportDetailItem {
            get {
                return ResourceManager.GetString("SupportDetailItem", resourceCulture);
            }
        }
        
        public static string SupportEnd {
            get {
                return ResourceManager.GetString("SupportEnd", resourceCulture);
            }
        }
        
        public static string SupportEndMessage {
            get {
                return ResourceManager.GetString("SupportEndMessage", resourceCulture);
            }
        }
        
        public static string SupportFailure {
            get {
                return ResourceManager.GetString("SupportFailure", resourceCulture);
            }
        }
        
        public static string SupportFileCheck {
            get {
                return ResourceManager.GetString("SupportFileCheck", resourceCulture);
            }
        }
        
        public static string SupportHeaderCombi {
            get {
                return ResourceManager.GetString("SupportHeaderCombi", resourceCulture);
            }
        }
        
        public static string SupportHeaderKind {
            get {
                return ResourceManager.GetString("SupportHeaderKind", resourceCulture);
            }
        }
        
        public static string SupportHeaderLang {
            get {
                return ResourceManager.GetString("SupportHeaderLang", resourceCulture);
            }
        }
        
        public static string SupportHeaderModel {
            get {
                return ResourceManager.GetString("SupportHeaderModel", resourceCulture);
            }
        }
        
        public static string SupportHeaderStatus {
            get {
                return ResourceManager.GetString("SupportHeaderStatus", resourceCulture);
            }
        }
        
        public static string SupportHeaderToolVer {
            get {
                return ResourceManager.GetString("SupportHeaderToolVer", resourceCulture);
            }
        }
        
        public static string SupportHeaderVer {
            get {
                return ResourceManager.GetString("SupportHeaderVer", resourceCulture);
            }
        }
        
        public static string SupportKindDb_Type3 {
            get {
                return ResourceManager.GetString("SupportKindDb_Type3", resourceCulture);
            }
        }
        
        public static string SupportKindDb_Type4 {
            get {
                return ResourceManager.GetString("SupportKindDb_Type4", resourceCulture);
            }
        }
        
        public static string SupportKindDb_Type5 {
            get {
                return ResourceManager.GetString("SupportKindDb_Type5", resourceCulture);
            }
        }
        
        public static string SupportKindDb_Type6 {
            get {
                return ResourceManager.GetString("SupportKindDb_Type6", resourceCulture);
            }
        }
        
        public static string SupportLogExplanation {
            get {
                return ResourceManager.GetString("SupportLogExplanation", resourceCulture);
            }
        }
        
        public static string SupportLogFileName {
            get {
                return ResourceManager.GetString("SupportLogFileName", resourceCulture);
            }
        }
        
        public static string SupportLogResult {
            get {
                return ResourceManager.GetString("SupportLogResult", resourceCulture);
            }
        }
        
        public static string SupportModelTitle {
            get {
                return ResourceManager.GetString("SupportModelTitle", resourceCulture);
            }
        }
        
        public static string SupportReboot {
            get {
                return ResourceManager.GetString("SupportReboot", resourceCulture);
            }
        }
        
        public static string SupportSaveFileDialogFilter {
            get {
                return ResourceManager.GetString("SupportSaveFileDialogFilter", resourceCulture);
            }
        }
        
        public static string SupportSaveFileDialogTitle {
            get {
                return ResourceManager.GetString("SupportSaveFileDialogTitle", resourceCulture);
            }
        }
        
        public static string SupportSelectFileSame {
            get {
                return ResourceManager.GetString("SupportSelectFileSame", resourceCulture);
            }
        }
        
        public static string SupportSigmaWinVersionError {
            get {
                return ResourceManager.GetString("SupportSigmaWinVersionError", resourceCulture);
            }
        }
        
        public static string SupportStart {
            get {
                return ResourceManager.GetString("SupportStart", resourceCulture);
            }
        }
        
        public static string SupportStatusBeenApplied {
            get {
                return ResourceManager.GetString("SupportStatusBeenApplied", resourceCulture);
            }
        }
        
        public static string SupportStatusRebootEequired {
            get {
                return ResourceManager.GetString("SupportStatusRebootEequired", resourceCulture);
            }
        }
        
        public static string SupportStatusRule {
            get {
                return ResourceManager.GetString("SupportStatusRule", resourceCulture);
            }
        }
        
        public static string SupportSuccess {
            get {
                return ResourceManager.GetString("SupportSuccess", resourceCulture);
            }
        }
        
        public static string SupportTab1 {
            get {
                return ResourceManager.GetString("SupportTab1", resourceCulture);
            }
        }
        
        public static string SupportTab2 {
            get {
                return ResourceManager.GetString("SupportTab2", resourceCulture);
            }
        }
        
        public static string UserAddAdministratorRegistered {
            get {
                return ResourceManager.GetString("UserAddAdministratorRegistered", resourceCulture);
            }
        }
        
        public static string UserAddLblAdministratorCreate {
            get {
                return ResourceManager.GetString("UserAddLblAdministratorCreate", resourceCulture);
            }
        }
        
        public static string UserAddLblCreateUser {
            get {
                return ResourceManager.GetString("UserAddLblCreateUser", resourceCulture);
            }
        }
        
        public static string UserAddLblDeveloperCreate {
            get {
                return ResourceManager.GetString("UserAddLblDeveloperCreate", resourceCulture);
            }
        }
        
        public static string UserAddLblPassword {
            get {
                return ResourceManager.GetString("UserAddLblPassword", resourceCulture);
            }
        }
        
        public static string UserAddLblUserId {
            get {
                return ResourceManager.GetString("UserAddLblUserId", resourceCulture);
            }
        }
        
        public static string UserAddMaxRegistrationUserNumber {
            get {
                return ResourceManager.GetString("UserAddMaxRegistrationUserNumber", resourceCulture);
            }
        }
        
        public static string UserAddRegistrationComplete {
            get {
                return ResourceManager.GetString("UserAddRegistrationComplete", resourceCulture);
            }
        }
        
        public static string UserAddUserIdOrPasswordCharacterLimitUsed {
            get {
                return ResourceManager.GetString("UserAddUserIdOrPasswordCharacterLimitUsed", resourceCulture);
            }
        }
        
        public static string UserAddViewTitle {
            get {
                return ResourceManager.GetString("UserAddViewTitle", resourceCulture);
            }
        }
        
        public static string UserSettingAddDeleteFailure {
            get {
                return ResourceManager.GetString("UserSettingAddDeleteFailure", resourceCulture);
            }
        }
        
        public static string UserSettingConfirmDelete {
            get {
                return ResourceManager.GetString("UserSettingConfirmDelete", resourceCulture);
            }
        }
        
        public static string UserSettingHeaderPassword {
            get {
                return ResourceManager.GetString("UserSettingHeaderPassword", resourceCulture);
            }
        }
        
        public static string UserSettingHeaderUserAuthority {
            get {
                return ResourceManager.GetString("UserSettingHeaderUserAuthority", resourceCulture);
            }
        }
        
        public static string UserSettingHeaderUserId {
            get {
                return ResourceManager.GetString("UserSettingHeaderUserId", resourceCulture);
            }
        }
        
        public static string UserSettingLoginAdministrator {
            get {
                return ResourceManager.GetString("UserSettingLoginAdministrator", resourceCulture);
            }
        }
        
        public static string UserSettingNotMultiCauses {
            get {
                return ResourceManager.GetString("UserSettingNotMultiCauses", resourceCulture);
            }
        }
        
        public static string UserSettingTitle {
            get {
                return ResourceManager.GetString("UserSettingTitle", resourceCulture);
            }
        }
        
        public static string VersionTitle {
            get {
                return ResourceManager.GetString("VersionTitle", resourceCulture);
            }
        }
    }
}
