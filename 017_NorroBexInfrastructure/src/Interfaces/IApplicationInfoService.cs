namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// Folders, registry keys and run-time flags of the application (implemented by
    /// ApplicationInfoService).
    /// </summary>
    public interface IApplicationInfoService
    {
        string GetTempFolderPath();
        string GetVersion();
        string GetApplicationTitle();
        string GetHelpPath();
        string GetManualFolderPath();
        string GetDataFolderRootPath();
        string GetDataFolderPath();
        string GetTempDataFolderRootPath();
        string GetTempDataFolderPath();
        string GetRegistryUserSubkey();
        string GetInitialDirectory();
        void SetInitialDirectory(string path);
        void SetIsShutDown(bool isShutDown);
        bool IsShutDown();
        string GetDatabaseDatPath();
        void SetParameterConfirmNotDispFlag(bool bFlag);
        bool GetParameterConfirmNotDispFlag();
        void SetApplicationMPEStatus(string strMpeStatus);
        string GetApplicationMPEStatus();
        AppExecMode GetAppExecMode();
        /// <summary>
        /// Set by the interprocess service when the programmer starts or connects the application.
        /// </summary>
        AppExecMode AppExecMode { set; }
        bool CheckADE32();
        string GetDBJoin64ExeNm();
        string GetDBJoin64_ModelListNm();
        string GetDBJoin64_SupportModelListNm();
        string GetDBJoin64_AddRegistFileListNm();
        string GetMAExePath();
    }
}
